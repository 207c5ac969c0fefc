/*
 * Key checker that accepts a record only when no_societe, no_familleclient, no_membre,
 * no_reglement and no_groupe_taxe all equal "%nil%" and lien is not "6". It replaces the inherited
 * check and does not call it.
 */
using RepGestionBase.Replication;

namespace RepGestionBase.ControlCle
{
  public class K_Societe_Lien:K_Magasin_Lien
  {
    public K_Societe_Lien(Fields Fields) : base(Fields)
    {
    }

    public override bool Verifie()
    {
      string No_Societe=RetourneValeur("no_societe");
      string No_Famille=RetourneValeur("no_familleclient");
      string No_Membre=RetourneValeur("no_membre");
      string No_Regl=RetourneValeur("no_reglement");
      string No_GroupeTaxe=RetourneValeur("no_groupe_taxe");
      string No_LienTiers=RetourneValeur("lien");

      if(No_Societe!="%nil%") return false;
      if(No_Famille!="%nil%") return false;
      if(No_Membre!="%nil%") return false;
      if(No_Regl!="%nil%") return false;
      if(No_GroupeTaxe!="%nil%") return false;
      // The lien test is separate: a value of "6" rejects the record even when every other field
      // is "%nil%".
      if(No_LienTiers=="6") return false;

      return true;
    }
  }
}
