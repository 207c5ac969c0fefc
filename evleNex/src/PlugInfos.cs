namespace evleNex
{
    using System.Resources;
    using LoadResources;
    using PlugIns;
    using TemplateObjet.ParamsControl;

    /// <summary>
    /// Contient les informations permettant la gestion du plugin.
    /// </summary>
    public class PlugInfos : Plugin
    {
        /// <summary>
        /// Declares this plug-in's settings on top of those from the base class. Each key belongs
        /// to the "Ralvemex" category, so the category must be added before the parameters that
        /// reference it.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            // Calls the base first so the shared settings stay registered; skipping it would leave
            // only the Ralvemex entries.
            base.SetParamsList(Params);
            Params.AddCategory(new ParamCategory("OptionsGenerales", "Ralvemex", LoadResources.LoadPack.Translate("Option Ralvemex"), ""));
            // The item, order and transfer file counters each start at 1 and are stored on the
            // server. Every store therefore reads and advances the same value.
            Params.AddParam(new Param("Ralvemex", "ralvemexcptarticle", LoadResources.LoadPack.Translate("Compteur de fichier article"), ParamType.Integer, 1, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""), new object[0]));
            Params.AddParam(new Param("Ralvemex", "ralvemexcptcde", LoadResources.LoadPack.Translate("Compteur de fichier commande"), ParamType.Integer, 1, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""), new object[0]));
            Params.AddParam(new Param("Ralvemex", "ralvemexcpttra", LoadResources.LoadPack.Translate("Compteur de fichier transfert"), ParamType.Integer, 1, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""), new object[0]));
            // The loyalty card setting is a command-type parameter whose default is given as the
            // string "16384", not as an integer like the counters.
            Params.AddParam(new Param("Ralvemex", "ralvemexcarte", LoadResources.LoadPack.Translate("Carte privilège"), ParamType.TypeCarte, "16384", ParamLocation.CurrentBase, LoadResources.LoadPack.Translate(""), new object[0]));
        }

        /// <summary>
        /// Donne le nom tu plugin.
        /// </summary>
        /// <returns>Nom tu plugin.</returns>
        protected override string GetName()
        {
            // This name identifies the plug-in, so changing it makes settings saved under the old
            // name unreachable.
            return "piu-Ralvemex";
        }

        /// <summary>
        /// Donne la spécialité du produit.
        /// </summary>
        protected override string GetSpecificsNeed()
        {
            // The plug-in depends on the "Ralvemex" specific, and this value is matched against
            // that requirement.
            return "Ralvemex";
        }

        /// <summary>
        /// Donne la liste des points d'entrée du plugin.
        /// </summary>
        /// <returns>Liste des points d'entrée du plugin.</returns>
        protected override PluginEntry[] GetEntries()
        {
            // Each scheduled task binds a task type to its argument class by assembly-qualified
            // name, in the form "Type, Assembly". A renamed class or assembly breaks only at load
            // time. Every task demands the combined consult, create, modify and delete rights.
            return new PluginEntry[] {
                new PluginCronTache(LoadPack.Translate("Ralvemex exportation SED"),typeof(TacheRalvemex), "Ralvemex.ArgsRalvemex, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique}),
                new PluginCronTache(LoadPack.Translate("Ralvemex mise à jour de transfert"),typeof(TacheRalvemexImport), "Ralvemex.ArgsRalvemexImport, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique}),
                new PluginCronTache(LoadPack.Translate("Ralvemex exportation des clients"),typeof(TacheRalvemexClient), "Ralvemex.ArgsRalvemexClient, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique}),
                new PluginCronTache(LoadPack.Translate("Ralvemex exportation des ventes"),typeof(TacheRalvemexVente), "Ralvemex.ArgsRalvemexVente, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique}),
                new PluginCronTache(LoadPack.Translate("Ralvemex importation des clients"),typeof(TacheRalvemexImportClient), "Ralvemex.ArgsRalvemexImportClient, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique}),
                new PluginCronTache(LoadPack.Translate("Ralvemex importation des ventes"),typeof(TacheRalvemexImportVente), "Ralvemex.ArgsRalvemexImportVente, Ralvemex", LoadPack.Translate("Ralvemex"), new JaldaNex.CSTRights[] {JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique | JaldaNex.CSTRights.Specifique})
            };
        }

    }
}
