/*
 * Holds the settings of a scheduled bon edition job and serializes them to XML through its base
 * class. Alongside the bon type, edition type and price options, it carries a CronArgsReport for
 * output and delivery. It also carries an array of PlageBon ranges, each of which renders its own
 * SQL condition on a numbered field.
 */
using System;
using NetworkLayer.Utilitaires;
using System.ComponentModel;

namespace RepGestionBase.Utilitaire.TacheCron
{
    [Serializable]
    public class CronArgsBon : TemplateObjet.SerializableXml<CronArgsBon>
    {
        public enum TypeEditionBon
        {
            [Description("Bon")]
            Bon = 0,
            [Description("Relance")]
            Reliquats = 1,
            [Description("Annulation")]
            Annulation = 2,
            [Description("Déjà reçu")]
            Reception = 3
        }
        public RepCommon.TypeBon TBon;
        public TypeEditionBon TEditionBon;
        public RepCommon.ParamMvtEdition Options = RepCommon.ParamMvtEdition.PVTTC;
        public bool TraPrixHT = false;
        public bool TraPrixReception = false;
        public CronArgsReport ReportOptions = new CronArgsReport();
        public string NoCollection = "";
        
        public class PlageBon
        {
            public string Start;
            public string End;

            /// <summary>
            /// Builds the condition by splitting Start into a masked part (Start &amp;
            /// ConstId.Masque) and a shifted part (Start &gt;&gt; ConstId.DecalageDroit). A single
            /// bon must match both parts exactly. A range keeps the masked part of Start and bounds
            /// the shifted part, inclusive, between those of Start and End. Convert.ToInt64 throws
            /// on an empty or non-numeric string, so the values set by the parameterless
            /// constructor cannot be rendered as they are.
            /// </summary>
            public string GetSQL(string FieldNo)
            {
                Int64 noDebut = Convert.ToInt64(this.Start);
                Int64 numBonSL = noDebut & (Int64)RepCommon.ConstId.Masque;
                Int64 numBonM = noDebut >> (int)RepCommon.ConstId.DecalageDroit;
                // The test compares the strings, not the numbers, so "5" and "05" take the range
                // branch, which then produces equal lower and upper bounds.
                if (Start == End)
                {
                    return "(" + FieldNo + "&" + Convert.ToInt32(RepCommon.ConstId.Masque).ToString() + " = " + numBonSL.ToString() +
                           " AND " + FieldNo + ">>" + Convert.ToInt32(RepCommon.ConstId.DecalageDroit).ToString() + " = " + numBonM.ToString() + ")";
                }
                else
                {
                    Int64 noFin = Convert.ToInt64(End);
                    Int64 numBonMFin = noFin >> (int)RepCommon.ConstId.DecalageDroit;
                    return "(" + FieldNo + "&" + Convert.ToInt32(RepCommon.ConstId.Masque).ToString() + " = " + numBonSL.ToString() +
                        " AND " + FieldNo + ">>" + Convert.ToInt32(RepCommon.ConstId.DecalageDroit).ToString() + " >= " + numBonM.ToString() +
                        " AND " + FieldNo + ">>" + Convert.ToInt32(RepCommon.ConstId.DecalageDroit).ToString() + " <= " + numBonMFin.ToString() + ")";
                }
            }
            public PlageBon(string Start, string End)
            {
                this.Start = Start;
                this.End = End;
            }
            public PlageBon(string Bon)
            {
                this.Start = Bon;
                this.End = Bon;
            }
            public PlageBon()
            {
                this.Start = "";
                this.End = "";
            }
        }
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        public PlageBon[] NoBons = new PlageBon[0];

        public CronArgsBon()
        {

            ReportOptions.Name = LoadResources.LoadPack.ProductName + "-" + LoadResources.LoadPack.Translate("Bons de mouvement") + "-{y}-{m}-{d}-{h}-{i}";
        }
    }
}
