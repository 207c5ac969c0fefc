/*
 * Shows InfoFiltreSupp entries in a browse list held in memory, one row per entry, with the filter
 * text in cell 0 and the entry in cell 1. When a delete is requested, it sets the SuppFiltre form
 * type and passes itself as the event's browse context.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Listes;
using Parametre;
using mellaNia.Common;
using RepCommon;


namespace Referencier.Objects
{
  public class BSuppFiltre : BrowseMem<InfoFiltreSupp>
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

    public BSuppFiltre()
    {
      InitializeComponent();

      AppelLigneParLigne += new TAppelLigneParLigne(_AppelLigneParLigne);
      EventSuppression += new EventData(BSuppFiltre_EventSuppression);
    }

    void BSuppFiltre_EventSuppression(object sender, BrowseEventDataArgs e)
    {
      TypeFormSaisie = "Referencier.Objects.SuppFiltre, Referencier";
      e.BrowseContext =this;
    }

    void _AppelLigneParLigne(List<InfoFiltreSupp> Liste, InfoFiltreSupp DonneeDansListe, BListViewItem Ligne)
    {
      Ligne.data[0].Donnee = DonneeDansListe.Filtre;
      Ligne.data[1].Donnee = DonneeDansListe;
    }
  }
}
