/*
 * Shows InfoFiltre entries in a browse list held in memory, filling the cells of each row from its
 * entry. When a delete is requested, it names the SuppBFiltres form type and passes itself to the
 * event as the browse context.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Listes;
using Parametre;
using mellaNia.Common;
using RepCommon;


namespace Referencier.Objects
{
  public class BFiltres : BrowseMem<InfoFiltre>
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

    public BFiltres()
    {
      InitializeComponent();

      AppelLigneParLigne += new TAppelLigneParLigne(_AppelLigneParLigne);
      EventSuppression += new EventData(BFiltres_EventSuppression);
    }

    void BFiltres_EventSuppression(object sender, BrowseEventDataArgs e)
    {
      TypeFormSaisie = "Referencier.Objects.SuppBFiltres, Referencier";
      e.BrowseContext = this;
    }

    /// <summary>
    /// Cell 0 gets the raw field, cell 1 the filtered field and cell 2 the entry itself.
    /// </summary>
    void _AppelLigneParLigne(List<InfoFiltre> Liste, InfoFiltre DonneeDansListe, BListViewItem Ligne)
    {
      Ligne.data[0].Donnee = DonneeDansListe.ChampBrut;
      Ligne.data[1].Donnee = DonneeDansListe.ChampFiltrer;
      Ligne.data[2].Donnee = DonneeDansListe;
    }
  }
}
