/*
 * Builds the read-only list of slips attached to one payment schedule and shows each one as a row
 * of six columns. GetListForEntech runs two queries, receptions first and then orders, and turns
 * each row into a BonEcheancierInfo. The constructor hooks the row callback that copies each
 * entry's fields into its BListViewItem cells.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionSQL;
using DesignProgress;
using RepGestionBase;
using TemplateObjet;
using LoadResources;
using ExtractionWindow;
using LienSGBDM;
using System.Data.Common;
using System.Data.Odbc;
using System.Windows.Forms;
using RepGestionBase.Replication;
using Listes;

namespace Echeancier
{
    public class BrowseMemListeBons : BrowseMem<BonEcheancierInfo>
    {
        #region Constructeur
        public BrowseMemListeBons()
        {
            AppelLigneParLigne += new TAppelLigneParLigne(BrowseMemListeBons_AppelLigneParLigne);
        }
        #endregion

        #region Methode evennementielle
        /// <summary>
        /// Cells are filled by position, so the order here must match the column order of the list:
        /// type, collection, slip code, quantity, purchase price, label.
        /// </summary>
        void BrowseMemListeBons_AppelLigneParLigne(List<BonEcheancierInfo> Liste, BonEcheancierInfo DonneeDansListe, BListViewItem Ligne)
        {
            Ligne.data[0].donnee = DonneeDansListe.Type;
            Ligne.data[1].donnee = DonneeDansListe.Collection;
            Ligne.data[2].donnee = DonneeDansListe.Code_Ent;
            Ligne.data[3].donnee = DonneeDansListe.Qte;
            Ligne.data[4].donnee = DonneeDansListe.PA;
            Ligne.data[5].donnee = DonneeDansListe.Libelle;
        }
        #endregion

        #region Methode static
        /// <summary>
        /// NoEntEch goes through SqlTexte.Nombre, so a non-numeric value becomes NULL in the WHERE
        /// clause and matches no rows. The result holds every reception row and then every order
        /// row. Both readers use SGBDM.ListeConnexions and share the same Source.
        /// </summary>
        public static List<BonEcheancierInfo> GetListForEntech(DesignProgress.Traitment Source, string NoEntEch)
        {
            List<BonEcheancierInfo> res = new List<BonEcheancierInfo>();

            string qryEntMvt = string.Format("SELECT c.libelle, e.code_ent, e.qt_liv, e.pa, e.libelle FROM entmvt AS e LEFT JOIN collection AS c ON (e.no_collection = c.no_collection) WHERE e.no_entech = {0}", SqlTexte.Nombre(NoEntEch));
            SQLDirectReader ReadEntMvt = new SQLDirectReader(SGBDM.ListeConnexions, qryEntMvt);
            // The handler appends to the captured res list, which is filled by the handler
            // callbacks.
            ReadEntMvt.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    BonEcheancierInfo be = new BonEcheancierInfo();
                    be.Type = LoadResources.LoadPack.Translate("Réception");
                    be.Collection = SqlDataResult.DataReader.GetString(0);
                    // The low 14 bits of code_ent come before the dash and the higher bits are
                    // zero-padded to six digits. For example, 81923 (5 × 16384 + 3) gives
                    // "3-000005".
                    be.Code_Ent = string.Format("{0}-{1:000000}", SqlDataResult.DataReader.GetInt64(1) & 16383, SqlDataResult.DataReader.GetInt64(1) >> 14);
                    be.Qte = SqlDataResult.DataReader.GetInt32(2);
                    be.PA = SqlDataResult.DataReader.GetDecimal(3);
                    be.Libelle = SqlDataResult.DataReader.GetString(4);
                    res.Add(be);
                }
            };

            ReadEntMvt.Execute(Source);

            // For orders the quantity shown is ordered minus cancelled. For example, qt_cde 10 and
            // qt_ann 3 give 7.
            string qryEntCde = string.Format("SELECT c.libelle, e.code_ent, e.qt_cde - e.qt_ann, e.pa, e.libelle FROM entcde AS e LEFT JOIN collection AS c ON (e.no_collection = c.no_collection) WHERE e.no_entech = {0}", SqlTexte.Nombre(NoEntEch));
            SQLDirectReader ReadEntCde = new SQLDirectReader(SGBDM.ListeConnexions, qryEntCde);
            ReadEntCde.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    BonEcheancierInfo be = new BonEcheancierInfo();
                    be.Type = LoadResources.LoadPack.Translate("Commande");
                    be.Collection = SqlDataResult.DataReader.GetString(0);
                    be.Code_Ent = string.Format("{0}-{1:000000}", SqlDataResult.DataReader.GetInt64(1) & 16383, SqlDataResult.DataReader.GetInt64(1) >> 14);
                    be.Qte = SqlDataResult.DataReader.GetInt32(2);
                    be.PA = SqlDataResult.DataReader.GetDecimal(3);
                    be.Libelle = SqlDataResult.DataReader.GetString(4);
                    res.Add(be);
                }
            };

            ReadEntCde.Execute(Source);
            

            return res;
        }
        #endregion
    }

    /// <summary>
    /// Informations sur un bon (réception ou commande)
    /// </summary>
    public class BonEcheancierInfo
    {
        /// <summary>
        /// Type holds the translated label "Réception" or "Commande" set by GetListForEntech, not a
        /// code.
        /// </summary>
        public string Type;
        public string Collection;
        public string Code_Ent;
        public int Qte;
        public decimal PA;
        public string Libelle;
    }
}
