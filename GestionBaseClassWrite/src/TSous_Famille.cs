/*
 * Concrete ASous_Familles whose factory builds an instance, sets Source as its Traitment, and
 * reads the row whose no_sous_famille equals the null-coalesced, quote-doubled key.
 */
using System;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class TSous_Famille : ASous_Familles
    {
    	public static TSous_Famille CreateToSousFamille(string No_Sous_Famille, SQLDirectReader Source)
        {
            TSous_Famille Produit = new TSous_Famille();
            Produit.Traitment = Source;
            Produit.Read(string.Format("sous_famille.no_sous_famille = '{0}'", (No_Sous_Famille ?? "").Replace("'", "''")));
            return Produit;
        }
    }
}
