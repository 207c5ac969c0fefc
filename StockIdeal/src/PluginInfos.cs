/*
 * Declares the StockIdeal plugin: its name, a fixed priority and its menu entries, each requiring
 * the StockIdeal right. Four entries open forms under one shared menu path, one adds a separator,
 * and one registers SaisieManuelle for model selection.
 */
using PlugIns;
using ObnoTor;
using Parametre;
using LoadResources;
using JaldaNex;

namespace StockIdeal
{
    public class PluginInfos : Plugin
    {
        protected override string GetName()
        {
            return "StockIdeal";
        }

        protected override int GetPriority()
        {
            return 7001;
        }

        protected override PluginEntry[] GetEntries()
        {
            // Built once so the four form entries share the same pipe-joined prefix, each adding
            // its own last segment.
            string strMenu = LoadPack.Translate("&Stock") + "|" + LoadPack.Translate("Stock d'&alerte") + "|";
            PluginEntry oSepartor = new PluginMenuSeparator(LoadPack.Translate("&Stock") + "|", new CSTRights[] { CSTRights.StockIdeal });
            VFormPluginEntry oManuelle = new VFormPluginEntry("", strMenu + LoadPack.Translate("Saisie &manuelle"), "", typeof(SaisieManuelle), new CSTRights[] { CSTRights.StockIdeal });
            VFormPluginEntry oReappro = new VFormPluginEntry("", strMenu + LoadPack.Translate("&Réapprovisionnement"), "", typeof(SaisieReappro), new CSTRights[] { CSTRights.StockIdeal });
            VFormPluginEntry oAlertes = new VFormPluginEntry("", strMenu + LoadPack.Translate("&Saisie dynamique"), "", typeof(StockIdeal.Alertes), new CSTRights[] { CSTRights.StockIdeal });
            VFormPluginEntry oJournal = new VFormPluginEntry("", strMenu + LoadPack.Translate("&Journal des alertes"), "", typeof(StockIdeal.StockAlerte.JournalAlertes), new CSTRights[] { CSTRights.StockIdeal });
            // Takes a title rather than a menu path, and opens the same SaisieManuelle form as
            // oManuelle.
            PluginSelectModele oSelectModele = new PluginSelectModele(LoadPack.Translate("Saisie manuelle des stocks idéaux"), typeof(SaisieManuelle), new CSTRights[]{CSTRights.StockIdeal});
            return new PluginEntry[] { oSepartor, oManuelle, oReappro, oAlertes, oJournal, oSelectModele };
        }
    }
}
