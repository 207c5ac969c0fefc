/*
 * A tax group with its list of taxes. The list is filtered by a reference country and date, and
 * the group converts prices between tax-excluded and tax-included amounts. The two factories
 * assign the reader, country and date before calling Read, which runs last. One factory takes the
 * country directly. The other first looks up the country of a store.
 */
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;
using System.Data;

namespace GestionBase.ClassWrite
{
    public class LGroupe_Taxe : TClassWrite
    {
        #region "Variables"
        internal String _I_No_Groupe_Taxe = "";
        internal String _C_Libelle;
        /// <summary>
        /// The tax list owns the reference date and country; the properties below only forward to
        /// it.
        /// </summary>
        internal LTaxes _Taxes = new LTaxes();
        #endregion

        #region "Propriétés"

        public LTaxes Taxes
        {
            get { return _Taxes; }
        }

        public DateTime Date_Ref
        {
            get { return _Taxes.Date_Ref; }
            set { _Taxes.Date_Ref = value; }
        }

        public String Pays_Ref
        {
            get { return _Taxes._Pays_Ref; }
            // The country is passed to the tax list together with this row's table alias.
            set { _Taxes.SetPays_Ref(value, this.GetAliasTable()); }
        }


        public String Libelle
        {
            get { return _C_Libelle; }
            set { if (_C_Libelle != value) { _C_Libelle = value; _Modifier = true; } }
        }

        #endregion


        #region "Methodes"

        public decimal CalculHT(decimal PV, int Round)
        {
            // Only the first tax of type Inclus is used, and Taux is taken as a fraction. For
            // example, PV 120 with Taux 0.2 and Round 2 gives 120 / 1.2 = 100.00. With no Inclus
            // tax, PV comes back unrounded.
            foreach (LTaxe Tax in _Taxes)
                if (Tax.TypeTaxe == TypeTaxe.Inclus)
                {
                    return Math.Round(PV / (Tax.TauxTaxe.Taux + 1), Round);
                }
            return PV;
        }
        public decimal CalculTTC(decimal PV, int Round)
        {
            // Only the first Exclus tax applies. For example, PV 100 with Taux 0.2 gives 120.00.
            // Without one, PV is returned unchanged and unrounded.
            foreach (LTaxe Tax in _Taxes)
                if (Tax.TypeTaxe == TypeTaxe.Exclus)
                {
                    return Math.Round(PV * (Tax.TauxTaxe.Taux + 1), Round);
                }
            return PV;
        }

        #endregion




        public static LGroupe_Taxe CreateOnGroupe_Taxe(String No_Groupe_Taxe, String No_Pays, DateTime Date_Vte, SQLDirectReader Source)
        {
            LGroupe_Taxe x = new LGroupe_Taxe();
            x.Traitment = Source;
            x.Pays_Ref = No_Pays;
            x.Date_Ref = Date_Vte;
            // A null number becomes an empty string, and quotes are doubled, so O'B becomes O''B
            // inside the literal.
            x.Read(String.Format("groupe_taxe.no_groupe_taxe = '{0}'", (No_Groupe_Taxe ?? "").Replace("'", "''")));

            return x;
        }
        public static LGroupe_Taxe CreateOnGroupe_Taxe(String No_Groupe_Taxe, DateTime Date_Vte, String No_Magasin, SQLDirectReader Source)
        {
            String Pays = "";
            // The store's country is read with a scalar query. A missing row or a NULL value
            // converts to an empty string.
            IDbCommand Cmd = Source.CreateCommand(String.Format("SELECT no_pays FROM magasin WHERE no_magasin = '{0}'", (No_Magasin ?? "").Replace("'", "''")));
            try
            {
                Pays = Convert.ToString(Cmd.ExecuteScalar());
            }
            finally
            {
                // The command is closed even when the query throws.
                Source.CloseCommand(Cmd);
            }

            LGroupe_Taxe x = new LGroupe_Taxe();
            x.Traitment = Source;
            x.Pays_Ref = Pays;
            x.Date_Ref = Date_Vte;
            x.Read(String.Format("groupe_taxe.no_groupe_taxe = '{0}'", (No_Groupe_Taxe ?? "").Replace("'", "''")));

            return x;
        }
    }
}
