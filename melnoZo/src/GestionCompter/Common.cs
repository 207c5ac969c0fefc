/*
 * Registers the counter types available to the import task and defines the writable record of one
 * passage count. TypeCompters exposes one static reader that BuildinCompter fills from the
 * executing assembly, and TacheCompter later looks types up in it by name. TCompterPassage keeps
 * each value in an internal backing field behind a property whose setter sets _Modifier only on an
 * actual change. InstructionWrite turns the current values into one instruction against the
 * compterpassage table.
 */
using System;

using RepGestionBase;
using logger;


using GestionBase;
using GestionBase.ClassWrite;
using TemplateObjet;
using RepGestionBase.Replication;
using System.Xml.Serialization;
using RepCommon;

namespace melnoZo.GestionCompter
{
    /// <summary>
    /// Shared registry of counter type descriptions (InfoCompter); TacheCompter.Run looks entries
    /// up in DicDonnee by OptionCompter.Nom and throws when the name is absent.
    /// </summary>
    public class TypeCompters : TemplateObjet.SerializableRessouces.LecteurXML<InfoCompter>
    {

        public static TypeCompters Compters = new TypeCompters();

        /// <summary>
        /// Registers the executing assembly under the name "Compter"; it is called from
        /// PlugInfos.GetEntries, and a counter name missing from the registry makes the import task
        /// fail.
        /// </summary>
        public static void BuildinCompter()
        {
            Compters.AddAssembly(System.Reflection.Assembly.GetExecutingAssembly(), "Compter");
        }
    }


#region TCompterPassage : écriture d'un Unitaire

    /// <summary>
    /// Définit un objet écrivable
    /// </summary>
    public class TCompterPassages : TClassWrites<TCompterPassage>
    {

    }

    /// <summary>
    /// Définit l'object représentant l'enregistrement d'une compter
    /// </summary>
    public class TCompterPassage : TClassWrite
    {
        #region Champs

        internal string _I_No_CompterPassage = "";

        #region No_Magasin
        internal string _C_No_Magasin = "";
        /// <summary>
        /// Each setter marks the record modified only when the new value differs, so assigning an
        /// unchanged value leaves _Modifier as it was.
        /// </summary>
        public string No_Magasin
        {
            get { return _C_No_Magasin; }
            set { if (_C_No_Magasin != value) { _C_No_Magasin = value; _Modifier = true; } }
        }
        #endregion

        #region IdMachine
        internal int _C_IdMachine = 0;
        public int IdMachine
        {
            get { return _C_IdMachine; }
            set { if (_C_IdMachine != value) { _C_IdMachine = value; _Modifier = true; } }
        }
        #endregion

        #region IdCapteur
        internal int _C_IdCapteur = 0;
        public int IdCapteur
        {
            get { return _C_IdCapteur; }
            set { if (_C_IdCapteur != value) { _C_IdCapteur = value; _Modifier = true; } }
        }
        #endregion

        #region Sens
        internal int _C_Sens = 0;
        /// <summary>
        /// Stored as the enum's int value and cast back in the getter; casting an int to an enum
        /// never throws, so an out-of-range stored value comes back as an unnamed TSens value.
        /// </summary>
        public TSens Sens
        {
            get { return (TSens)_C_Sens; }
            set { if (_C_Sens != (int)value) { _C_Sens = (int)value; _Modifier = true; } }
        }
        #endregion

        #region Date
        internal DateTime _C_Date = DateTime.MinValue;
        public DateTime Date
        {
            get { return _C_Date; }
            set { if (_C_Date != value) { _C_Date = value; _Modifier = true; } }
        }
        #endregion

        #region Heure
        internal DateTime _C_Heure = DateTime.MinValue;
        public DateTime Heure
        {
            get { return _C_Heure; }
            set { if (_C_Heure != value) { _C_Heure = value; _Modifier = true; } }
        }
        #endregion

        #region Passage
        internal int _C_Passage = 0;
        public int Passage
        {
            get { return _C_Passage; }
            set { if (_C_Passage != value) { _C_Passage = value; _Modifier = true; } }
        }
        #endregion

        #region Quarantaine
        internal int _C_Quarantaine = 0;
        public TypeQuarantaine Quarantaine
        {
            get { return (TypeQuarantaine)_C_Quarantaine; }
            set
            {
                if (_C_Quarantaine != (int)value)
                {
                    _C_Quarantaine = (int)value;
                    _Modifier = true;
                }
            }
        }
        #endregion

        #endregion

        public override Instructions InstructionWrite()
        {
            this.AutoClean();

            Fields Champss = new Fields();
            this.AutoFields(Champss);

            // The generated heure field is overwritten with the full date-time formatted by
            // StringSQL.FormatSQLDateTime, so the written value comes from Heure in that format
            // rather than from AutoFields.
            Field Champ = Champss.ReturnObject("heure");
            Champ.Value = StringSQL.FormatSQLDateTime(this.Heure);

            // One instruction against table compterpassage, built from the filled fields, with
            // no_magasin, idmachine, idcapteur, date and heure passed as its column list.
            InstInsToUpdate Update = new InstInsToUpdate(
                "compterpassage",
                new String[] { "no_magasin", "idmachine", "idcapteur", "date", "heure" },
                Champss
            );

            Instructions Instructions = new Instructions();
    
            Instructions.Add(Update);
            return Instructions;
        }

    }
    #endregion

}
