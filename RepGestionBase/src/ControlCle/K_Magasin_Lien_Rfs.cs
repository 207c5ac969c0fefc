/*
 * Key checker that accepts a record only when its no_sous_famille value is the literal "%nil%".
 */
using RepGestionBase.Replication;

namespace RepGestionBase.ControlCle
{
  public class K_Magasin_Lien_Rfs:ControleurCle
  {
    public K_Magasin_Lien_Rfs(Fields Fields) : base(Fields)
    {
    }

    public override bool Verifie()
    {
      string No_SFamille=base.RetourneValeur("no_sous_famille");
      if(No_SFamille!="%nil%") return false;
      return true;
    }
  }
}
