/*
 * Lists InfoParam entries in a browse list held in memory. Each entry's import option becomes a
 * readable label, and the row also keeps the entry itself. The constructor registers nine input
 * controls in a fixed order, and ReturnSaisisseur maps a TypeParam to a number tied to that order.
 * UpdateIU rebuilds the list on the calling thread unless design mode is on.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Listes;
using Parametre;
using mellaNia.Common;
using RepCommon;
using TemplateObjet;


namespace Referencier.Objects
{
  public class BInfoParam : BrowseMem<InfoParam>
  {
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }

    public BInfoParam()
    {
      this.InitializeComponent();

      AppelLigneParLigne += new TAppelLigneParLigne(_AppelLigneParLigne);
      // ReturnSaisisseur's numbers follow this order, counting from 1: Entier gives 1 for
      // SNumeric, String gives 2 for SText, Bouton gives 5 for SBouton and ChequeCad gives 9 for
      // the TType_Bon enum.
      ControlSaisies.Add(new SNumeric());
      ControlSaisies.Add(new SText());
      ControlSaisies.Add(new SEnum(typeof(TBool)));
      ControlSaisies.Add(new SEnum(typeof(TSeparateur)));
      ControlSaisies.Add(new SBouton());
      ControlSaisies.Add(new SEnum(typeof(TEncoding)));
      ControlSaisies.Add(new SEnum(typeof(TDate)));
      ControlSaisies.Add(new SEnum(typeof(NormeEDI)));
      ControlSaisies.Add(new SEnum(typeof(TType_Bon)));
    }


    #region IUpdateIU Membres

    public override void UpdateIU()
    {
      if (Params.DesignMode)
        return;

      base.UpdateIU();
      this.GeneListeNonThread();
    }
    #endregion
    /// <summary>
    /// The label is the description of the entry's import option, with &lt;Cat1&gt; to &lt;Cat4&gt;
    /// and &lt;Niv1&gt; to &lt;Niv4&gt; replaced by the current user's category and level names.
    /// For example, a description containing &lt;Cat2&gt; shows Comportement.Categorie2. Cell 1
    /// holds a one-element array wrapping the entry.
    /// </summary>
    void _AppelLigneParLigne(List<InfoParam> Liste, InfoParam DonneeDansListe, BListViewItem Ligne)
    {
      string sLibelle = EnumDescription.ReturnDescription(DonneeDansListe.OptionImportion);

      sLibelle = sLibelle.Replace("<Cat1>", CurrentUser.Params.Comportement.Categorie1);
      sLibelle = sLibelle.Replace("<Cat2>", CurrentUser.Params.Comportement.Categorie2);
      sLibelle = sLibelle.Replace("<Cat3>", CurrentUser.Params.Comportement.Categorie3);
      sLibelle = sLibelle.Replace("<Cat4>", CurrentUser.Params.Comportement.Categorie4);

      sLibelle = sLibelle.Replace("<Niv1>", CurrentUser.Params.Comportement.Niveau1);
      sLibelle = sLibelle.Replace("<Niv2>", CurrentUser.Params.Comportement.Niveau2);
      sLibelle = sLibelle.Replace("<Niv3>", CurrentUser.Params.Comportement.Niveau3);
      sLibelle = sLibelle.Replace("<Niv4>", CurrentUser.Params.Comportement.Niveau4);

      Ligne.data[0].Donnee = sLibelle;
      Ligne.data[1].Donnee = new object[]{DonneeDansListe};
      Ligne.data[2].Donnee = DonneeDansListe;
    }

    /// <summary>
    /// Retourne l'index du saisisseur
    /// </summary>
    public int ReturnSaisisseur(TypeParam TypeParam)
    {

      switch (TypeParam)
      {
        case TypeParam.Entier:
          return 1;

        case TypeParam.Bouton:
          return 5;

        case TypeParam.String:
          return 2;

        case TypeParam.Boolean:
          return 3;

        case TypeParam.Separateur:
          return 4;

        case TypeParam.Encoding:
          return 6;

        case TypeParam.Date:
          return 7;

        case TypeParam.NormeEDI:
          return 8;
        case TypeParam.ChequeCad:
          return 9;

        // Any TypeParam not listed above maps to 0.
        default:
          return 0;
      }

    }
  }
}
