/*
 * Registers a plugin named cyvaVia with one cron task entry, and defines the option types that
 * task uses. CronArgsGueltes pairs report options, whose default name is set at construction, with
 * result options. Palier holds an integer threshold and a gain, and can be ordered by threshold.
 */
using System;
using System.Xml.Serialization;

using LoadResources;

using PlugIns;
using JaldaNex;
using TemplateObjet;
using RepGestionBase.Utilitaire;
using VReport;
using Filters;
using RepDaemon;
using RepGestionSQL;
using RepGestionBase.Utilitaire.TacheCron;

namespace cyvaVia
{
    public class PlugInfos : Plugin
    {
        protected override string GetName()
        {
            return "cyvaVia";
        }

        protected override PluginEntry[] GetEntries()
        {
            PluginEntry[] Entries = new PluginEntry[1];
            // The single entry links the translated title to CronTaskGueltesResults, passes the
            // configuration name as a string, files it under the translated Editions label, and
            // lists the Gueltes right.
            Entries[0] = new PluginCronTache(LoadPack.Translate("Résultats des plans d'intéressements"),
                typeof(CronTaskGueltesResults), "Gueltes.ArgsGueltesResultsConf",
                LoadPack.Translate("Editions"),
                new CSTRights[] { CSTRights.Gueltes });

            return Entries;
        }
    }

    public class CronArgsGueltes : SerializableXml<CronArgsGueltes>
    {
        public CronArgsReport ReportOptions = new RepGestionBase.Utilitaire.TacheCron.CronArgsReport();
        public ResultsGueltesOptions GueltesOptions = new ResultsGueltesOptions();

        public CronArgsGueltes()
        {
            // Braced placeholders stay literal here, giving the product name, a dash, the
            // translated title, then -{y}-{m}-{d}-{h}-{i}.
            ReportOptions.Name = LoadPack.ProductName + "-" + LoadPack.Translate("Résultats des gueltes") + "-{y}-{m}-{d}-{h}-{i}";
        }
    }


    public class Palier
    {
        public int Valeur;
        public Decimal Gain;
        public bool Deleted;
        public string NoPalier = "";
        public Palier(int Valeur)
        {
            this.Valeur = Valeur;
        }
        /// <summary>
        /// Sorts by Valeur ascending, and equal values return 0; for example 5 against 10 returns
        /// -1. Comparing instead of subtracting keeps extreme ints from overflowing.
        /// </summary>
        static public int SortByQte(Palier x, Palier y)
        {
            if (x.Valeur < y.Valeur) return -1;
            if (x.Valeur > y.Valeur) return 1;
            return 0;
        }
    }

    public class ResultsGueltesOptions
    {
        // la page est par commerciaux au lieu de lignes
        public bool UnePageParEntite;
        public bool Detailed = true;
        public BeneficiaireGueltes Beneficiaire = BeneficiaireGueltes.Vendeur;
    }
}
