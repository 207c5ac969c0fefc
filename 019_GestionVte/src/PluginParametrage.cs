using System;
using PlugIns;
using LoadResources;
using ObnoTor;
using JaldaNex;

namespace GestionVte
{
    /// <summary>
    /// Registers the sales menus and the model selections of this module.
    /// </summary>
    public class PluginParametrage : Plugin
    {
        protected override String GetName()
        {
            return "GestionVte";
        }

        protected override PluginEntry[] GetEntries()
        {
            // The "|" separator builds the menu path, so these prefixes nest entries under Ventes
            // and then Remises en banques.
            string baseMenuVentes = LoadPack.Translate("&Ventes") + "|";
            string baseMenuRemisesBanques = LoadPack.Translate("&Remises en banques") + "|";
            // Each entry takes the form type to open followed by the rights it requires; the touch
            // keyboard entry only takes one right.
            return new PluginEntry[]
                       {
                           new VFormPluginEntry(
                           "",
                           baseMenuVentes + LoadPack.Translate("&Bons"),
                           "",
                           typeof(GestionVte.Bons.ListeBon),
                           CSTRights.GestionListe,
                           CSTRights.GestionListeCreerModifier),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + LoadPack.Translate("S&oldes"),
                           "",
                           typeof(GestionVte.Solde.ListeSolde),
                           CSTRights.GestionSolde,
                           CSTRights.SaisieSolde),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + LoadPack.Translate("&Lots, ventes quantitatives et promotions par ensembles"),
                           "",
                           typeof(GestionVte.Lot.GestionLot),
                           CSTRights.GestionLot,
                           CSTRights.SaisieLot),

                    new VFormPluginEntry(
                           "",
                           LoadPack.Translate("&Base de travail") 
                                + "|" + LoadPack.Translate("&Matériels") 
                                + "|" + LoadPack.Translate("Claviers &tactiles"),
                           "",
                           typeof(GestionVte.Tactile.ClaviersTactile),
                           CSTRights.GestionSemaphore),

                    new PluginSelectModele(LoadPack.Translate("Lots, ventes quantitatives et promotions"),
                           typeof(Lot.GestionLot),
                           CSTRights.GestionLot,
                           CSTRights.SaisieLot),

                    new PluginSelectModele(LoadPack.Translate("Gestion des soldes"),
                           typeof(Solde.PlanSoldeBis),
                           CSTRights.SaisieSolde),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + baseMenuRemisesBanques + LoadPack.Translate("&Remises en banques"),
                           "",
                           typeof(RemiseBanque.SaisieRemiseBanque),
                           CSTRights.GestionRemiseBanque,
                           CSTRights.SaisieRemiseBanque),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + baseMenuRemisesBanques + LoadPack.Translate("Liste des remises en ban&ques"),
                           "",
                           typeof(RemiseBanque.ParamRemiseBanque),
                           CSTRights.ListeRemiseBanque,
                           CSTRights.AnnulerRemiseBanque),
                        };
        }

        /// <summary>
        /// Ordering value of this plugin among the loaded plugins.
        /// </summary>
        protected override Int32 GetPriority()
        {
            return 5000;
        }
    }
}
