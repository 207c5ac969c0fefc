/*
 * Shows stores in an editable list and writes edits straight back to each row's RefMagasins
 * object. Column 0 holds the store description and the active checkbox, columns 1 to 5 the five
 * store codes, and column 6 the RefMagasins object itself. Each handler looks the object up in
 * that column. Check scans all rows to decide whether anything can be exported for a given EDI
 * type. Every handler closes the current hot spot.
 */
using System;
using System.Collections.Generic;
using Listes;
using ObnoTor;
using mellaNia;
using ExportationEDI = mellaNia.ExportationEDI;

namespace Referencier.Utilitaires
{
  class BMagasin : BrowseMem<RefMagasins>
  {
    VCtrlHotSpot _VCtrlHotSpot1;

    public BMagasin()
    {
      AppelLigneParLigne += new TAppelLigneParLigne(BMagasin_AppelLigneParLigne);
      EvCheckBoxChange += new EventHandler<EventArgsCheckBox>(BMagasin_EvCheckBoxChange);
      ValideChampSaisie += new BListView.PEdit(BMagasin_ValideChampSaisie);
    }

    private void BMagasin_ValideChampSaisie(object sender, EventArgsEdit e)
    {
      // Column 6 holds the RefMagasins object set in BMagasin_AppelLigneParLigne.
      RefMagasins Ligne = (RefMagasins)Items[e.Ligne].data[6].donnee;
      // Column indexes 1 to 5 match the fields filled in BMagasin_AppelLigneParLigne; any other
      // column changes nothing.
      switch (Columns[e.Colonne].Index)
      {
        case 1: Ligne.Magasin.IdentificationDuMagasin = (string)e.ControlSaisie.Donnee; break;
        case 2: Ligne.Magasin.CodeInterne_API = (string)e.ControlSaisie.Donnee; break;
        case 3: Ligne.Magasin.CodeArticle_ZZZ = (string)e.ControlSaisie.Donnee; break;
        case 4: Ligne.Magasin.CodeVte_FG = (string)e.ControlSaisie.Donnee; break;
        case 5: Ligne.Magasin.Code_X47 = (string)e.ControlSaisie.Donnee; break;
      }
      if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
      _VCtrlHotSpot1 = null;
    }

    private void BMagasin_EvCheckBoxChange(object sender, EventArgsCheckBox e)
    {
      // Every row's Actif is copied back from its checkbox, not only the row that changed.
      foreach (BListViewItem Ligne in Items)
      {
        RefMagasins Client = (RefMagasins)Ligne.data[6].donnee;

        Client.Magasin.Actif = Ligne.data[0].Check == System.Windows.Forms.CheckState.Checked;
      }

      if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
      _VCtrlHotSpot1 = null;
    }

    private void BMagasin_AppelLigneParLigne(List<RefMagasins> Liste, RefMagasins DonneeDansListe, BListViewItem Ligne)
    {
      Ligne.data[0].donnee = new object[] { DonneeDansListe.Code_Magasin, DonneeDansListe.Nom, DonneeDansListe.Ville, DonneeDansListe.Societe };
      if (DonneeDansListe.Magasin.Actif) Ligne.data[0].Check = System.Windows.Forms.CheckState.Checked;
      else Ligne.data[0].Check = System.Windows.Forms.CheckState.Unchecked;
      Ligne.data[1].donnee = DonneeDansListe.Magasin.IdentificationDuMagasin;
      Ligne.data[2].donnee = DonneeDansListe.Magasin.CodeInterne_API;
      Ligne.data[3].donnee = DonneeDansListe.Magasin.CodeArticle_ZZZ;
      Ligne.data[4].donnee = DonneeDansListe.Magasin.CodeVte_FG;
      Ligne.data[5].donnee = DonneeDansListe.Magasin.Code_X47;
      Ligne.data[6].donnee = DonneeDansListe;

      if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
      _VCtrlHotSpot1 = null;
    }

    public bool Check(ExportationEDI.TypeExportEdit TypeExportEdit)
    {
      if (_VCtrlHotSpot1 != null) _VCtrlHotSpot1.Close();
      _VCtrlHotSpot1 = null;

      bool MesClientsExportables = false;

      foreach (BListViewItem Ligne in Items)
      {
        RefMagasins Client = (RefMagasins)Ligne.data[6].donnee;

        // A row qualifies when it is active and has an identification, whatever the export type.
        if (Client.Magasin.Actif && Client.Magasin.IdentificationDuMagasin != "")
          MesClientsExportables = true;

        switch (TypeExportEdit)
        {
          // For these two types a row also qualifies on its type-specific codes alone, even when
          // it is inactive.
          case ExportationEDI.TypeExportEdit.Invrpt_35:
            if (Client.Magasin.CodeInterne_API != "" || Client.Magasin.CodeArticle_ZZZ != "")
              MesClientsExportables = true;
            break;
          case ExportationEDI.TypeExportEdit.Slsrpt:
            if (Client.Magasin.CodeVte_FG != "" || Client.Magasin.Code_X47 != "")
              MesClientsExportables = true;
            break;
        }

      }

      // When any row qualifies, a hot spot is attached to the list before true is returned.
      if (MesClientsExportables) _VCtrlHotSpot1 = new VCtrlHotSpot(this, 150994945);

      return MesClientsExportables;
    }
  }
}
