/*
 * Declares the module's plugin, which gives a fixed name, a priority and the list of entries for
 * its menus and model selections. GetEntries builds each menu path by joining translated segments
 * with "|", then pairs the path with a form type and the rights that gate it. Most entries sit
 * under the Ventes menu. One sits under the work base hardware menu, and two are model selections
 * rather than menu forms.
 */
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
            // The name is returned as a fixed, untranslated string, unlike the menu labels below.
            return "GestionVte";
        }

        /// <summary>
        /// A new array is built on every call, and every label goes through LoadPack.Translate each
        /// time GetEntries runs.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // The "|" separator builds the menu path, so these prefixes nest entries under Ventes
            // and then Remises en banques.
            string baseMenuVentes = LoadPack.Translate("&Ventes") + "|";
            // Both prefixes end with the separator, so the last two entries join them directly:
            // Ventes + "|" + Remises en banques + "|" + label gives a third-level path.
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
                           CSTRights.Bons_Read,
                           CSTRights.Bons_Write),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + LoadPack.Translate("S&oldes"),
                           "",
                           typeof(GestionVte.Solde.ListeSolde),
                           CSTRights.Solde_Read,
                           CSTRights.Solde_Write),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + LoadPack.Translate("&Lots, ventes quantitatives et promotions par ensembles"),
                           "",
                           typeof(GestionVte.Lot.GestionLot),
                           CSTRights.Lot_Read,
                           CSTRights.Lot_Write),

                    new VFormPluginEntry(
                           "",
                           LoadPack.Translate("&Base de travail") 
                                + "|" + LoadPack.Translate("&Matériels") 
                                + "|" + LoadPack.Translate("Claviers &tactiles"),
                           "",
                           typeof(GestionVte.Tactile.ClaviersTactile),
                           CSTRights.Designer_ClavierTactil),

                    new PluginSelectModele(LoadPack.Translate("Lots, ventes quantitatives et promotions"),
                           typeof(Lot.GestionLot),
                           CSTRights.Lot_Read,
                           CSTRights.Lot_Write),

                    new PluginSelectModele(LoadPack.Translate("Gestion des soldes"),
                           typeof(Solde.PlanSoldeBis),
                           CSTRights.Solde_Write),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + baseMenuRemisesBanques + LoadPack.Translate("&Remises en banques"),
                           "",
                           typeof(RemiseBanque.SaisieRemiseBanque),
                           CSTRights.RemiseBanque_Read,
                           CSTRights.RemiseBanque_Write),

                    new VFormPluginEntry(
                           "",
                           baseMenuVentes + baseMenuRemisesBanques + LoadPack.Translate("Liste des remises en ban&ques"),
                           "",
                           typeof(RemiseBanque.ParamRemiseBanque),
                           CSTRights.Params_ReadListeRemiseBanque,
                           CSTRights.Params_WriteListRemiseBanque),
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
