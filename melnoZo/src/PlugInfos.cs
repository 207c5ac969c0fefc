/*
 * Declares the plugin that needs the passage-counter licence option and exposes a single scheduled
 * task, TacheCompter, guarded by the cron-task write right.
 */
using PlugIns;
using JaldaNex;
using LoadResources;
using RepGestionBase;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using GestionBase;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
using logger;
using GestionBase.ClassWrite;
using melnoZo.GestionCompter;

namespace melnoZo
{
    public class PlugInfos : Plugin
    {

        override protected string GetName() { return "pui-CompteurPassage"; }
        override protected JaldaNexOptions[] GetLicenceNeed() { return new JaldaNexOptions[] { JaldaNexOptions.OptionCompteursPassages }; }
        override protected PluginEntry[] GetEntries()
        {
            // Fills the counter-type registry while the entries are built, so the names
            // TacheCompter.Run looks up are there to be found.
            TypeCompters.BuildinCompter();

            return new PluginEntry[] { 
                    new PluginCronTache(
                        LoadPack.Translate("Compteurs de passages"),
                        typeof(TacheCompter),
                        "CompteurPassage.ArgsCompter, CompteurPassage",
                        new CSTRights[] { CSTRights.Admin_TacheCron_Write }
                    )
                }; 
        }

    }
}
