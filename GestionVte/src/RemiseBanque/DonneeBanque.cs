/*
 * Plain holder for one bank deposit entry: bank, amount, member, store, company, payment mode and
 * flags, all public fields with no logic.
 */
using System;

namespace GestionVte.RemiseBanque
{
   internal class DonneeBanque
    {
       public string NomBanque = "";
       public string No_Banque = "";
       public decimal Montant;
       public string Nom = "";
       public     string Prenom = "";
       public     string No_Membre = "";
       public     string Note = "";
       public TypeDonneeBanque Type;
       /// <summary>
       /// Dates default to DateTime.MinValue, since DateTime is a value type and cannot be null.
       /// </summary>
       public DateTime Date_Vte = DateTime.MinValue;
       public string Symbole = "";
       public string NomMagasin = "";
       public int Code_magasin = 0;
	   public string Ville = "";
       public string NomSociete = "";
       public bool NotEdit = false;
       public string No_ModReg = "";
       public string No_RemiseBanque = "";
       public bool Modif = false;
       public DateTime DateDif = DateTime.MinValue;
    }
}
