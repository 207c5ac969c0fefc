/*
 * A tax collection that forwards its reference date and its country to DonneeDeRef as query
 * filters.
 */
using System;
using System.Windows;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class LTaxes : TClassWrites<LTaxe>
    {
        internal string _Pays_Ref = "0";

        public DateTime Date_Ref
        {
            get { return DonneeDeRef.TauxTaxe.Date_Ref; }
            set { DonneeDeRef.TauxTaxe.SetDate_Ref(value, GetAliasTable()); }
        }

        public string Pays_Ref
        {
            get { return _Pays_Ref; }
        }

        public void SetPays_Ref(string Pays_Ref, string AliasGroupeTaxe)
        {
            _Pays_Ref = Pays_Ref;
            // The stored country code is kept as given. Only the copy placed in the filter has its
            // apostrophes doubled, and a null becomes an empty literal.
            DonneeDeRef.AddOn = string.Format("{1}.no_pays = '{0}'", (_Pays_Ref ?? "").Replace("'", "''"), DonneeDeRef.GetAliasTable(), AliasGroupeTaxe);
        }
    }
}
