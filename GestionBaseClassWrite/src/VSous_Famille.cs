/*
 * Reads a sub-family together with its tax group, taxes and tax rates for a given country and sale
 * date.
 */
using System;

using RepCommon;
using RepGestionSQL;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class VSous_Famille : ASous_Familles
    {
        internal LGroupe_Taxe _Groupe_Taxe = new LGroupe_Taxe();
        public LGroupe_Taxe Groupe_Taxe { get { return _Groupe_Taxe; } }

        public VSous_Famille()
            : base()
        {
            // The tax group, its taxes and their rates each get a distinct table alias in the
            // constructor.
            _Groupe_Taxe.AliasTable = "rfs_gt";
            _Groupe_Taxe._Taxes.AliasTable = "rfs_t";
            _Groupe_Taxe._Taxes.DonneeDeRef._TauxTaxe.AliasTable = "rfs_tt";
        }

        public static VSous_Famille CreateToSousFamille(string No_Sous_Famille, string No_Pays, DateTime Date_Vte, SQLDirectReader Source)
        {
            VSous_Famille SousFamille = new VSous_Famille();

            SousFamille.Traitment = Source;
            // Pays_Ref and Date_Ref are set before Read, so the tax group read uses the given
            // country and date; the key is quote-doubled and a null is taken as empty.
            SousFamille._Groupe_Taxe.Pays_Ref = No_Pays;
            SousFamille._Groupe_Taxe.Date_Ref = Date_Vte;
            SousFamille.Read(String.Format("sous_famille.no_sous_famille = '{0}'", (No_Sous_Famille ?? "").Replace("'", "''")));

            return SousFamille;
        }
    }
}
