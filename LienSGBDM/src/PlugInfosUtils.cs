/*
 * Declares the "Utilitaires" plugin's settings and pushes two of them into the SGBDM connection
 * layer. SetParamsList builds a tree of categories: System sits at the root, with Replication and
 * Network under it, and RepConnect and RepConnectAuto under Replication. It then attaches typed
 * params with defaults, storage locations and translated help texts, and links some of them with
 * dependencies. ApplyParams later reads the stored values back by key. The plugin contributes no
 * entries.
 */
using System;
using PlugIns;
using TemplateObjet.ParamsControl;
using VReport;

namespace LienSGBDM
{
    public class PlugInfosUtils : Plugin
    {
        /// <summary>
        /// The base list is filled first. Each category is added before any child category or param
        /// that names it as parent.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);
            // The first string is the parent key and the second is this category's key, so an
            // empty parent places System at the root.
            Params.AddCategory(new ParamCategory("", "System", LoadResources.LoadPack.Translate("Paramétrage"), "paramSysteme"));
            Params.AddCategory(new ParamCategory("System", "Replication", LoadResources.LoadPack.Translate("Service de réplication"), ""));
            Params.AddCategory(new ParamCategory("System", "Network", LoadResources.LoadPack.Translate("Options réseau"), ""));

            Params.AddCategory(new ParamCategory("Replication", "RepConnect", 1000, LoadResources.LoadPack.Translate("Réplicateur usuel"), ""));
            // The value is an integer in minutes, where 0 disables it, and it defaults to 20. It
            // is stored in the current base, while the other params here are stored per machine.
            Params.AddParam(new Param("Replication", "IdleMaxTime", LoadResources.LoadPack.Translate("Temps maximum d'inactivité"), ParamType.Integer, 20, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Définit le temps d'inactivité maximum en minutes au bout duquel le profil est déconnecté pour des raisons de sécurité. 0 = désactivé.")));

            Params.AddParam(new Param("Network", "ParamsProxy", LoadResources.LoadPack.Translate("Mandataire, si existant"),ParamType.Text, "", ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("URL complète du mandataire, si votre réseau en est pourvu et que vous ne pouvez pas le contourner")));
            Params.AddParam(new Param("RepConnect", "ParamsRepLinkHost", LoadResources.LoadPack.Translate("Adresse ou nom d'hôte"), ParamType.Text, "localhost", ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Indiquez ici l'adresse IP ou le nom de la machine qui héberge votre service de réplication")));
            // The port is held as text, not as an integer, with "3000" as its default.
            Params.AddParam(new Param("RepConnect", "ParamsRepLinkPort", LoadResources.LoadPack.Translate("Port du service"), ParamType.Text, "3000", ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Indiquez ici le port du service sur la machine distante")));

            Params.AddParam(new Param("RepConnect", "ParamsRepLinkActivateZip", LoadResources.LoadPack.Translate("Activer le support de compression"), ParamType.Bool, false, ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("En cochant cette case, le terminal d'accès dialoguera avec votre service de réplication en mode compressé")));
            Params.AddParam(new Param("Replication", "ParamsRepAutoReconnect", LoadResources.LoadPack.Translate("Reconnexion automatique"), ParamType.Bool, false, ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Cochez cette case si vous désirez que lors d'une déconnexion, le logiciel vous propose de vous reconnecter...")));
            Params.AddParam(new Param("Replication", "ParamsRepAutoReconnectAskPassword", LoadResources.LoadPack.Translate("Reconnexion automatique : demander le mot de passe"), ParamType.Bool, true, ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Cochez cette case si vous désirez que lors d'une reconnexion automatique, le logiciel vous demande le mot de passe...")));

            // This declares the ask-password option as depending on the auto-reconnect option,
            // with true as the third argument. The auto-connect profile and password are linked
            // the same way at the end of this method.
            Params.AddDependency(new ParamDependency("ParamsRepAutoReconnectAskPassword", "ParamsRepAutoReconnect", true));

            Params.AddCategory(new ParamCategory("Replication", "RepConnectAuto", LoadResources.LoadPack.Translate("Connexion automatique"), ""));
            Params.AddParam(new Param("RepConnectAuto", "ParamsAutoConnect", 1000, LoadResources.LoadPack.Translate("Se connecter automatiquement"), ParamType.Bool, false, ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Cochez cette case pour se connecter automatiquement au démarrage du logiciel")));
            Params.AddParam(new Param("RepConnectAuto", "ParamsAutoConnectProfil", 1001, LoadResources.LoadPack.Translate("Nom du profil"), ParamType.Text, "", ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Spécifiez le nom d'utilisateur à utiliser pour la connexion")));
            // The Password type is used so that the value is entered as a password rather than
            // plain text.
            Params.AddParam(new Param("RepConnectAuto", "ParamsAutoConnectPassword", 1002, LoadResources.LoadPack.Translate("Mot de passe"), ParamType.Password, "", ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Mot de passe associé à l'utilisateur")));

            // The default of 4 becomes MaxConcurrentConnect in ApplyParams.
            Params.AddParam(new Param("Replication", "ParamsRepSQLLinks", 1003, LoadResources.LoadPack.Translate("Nombre de liens SQL"), ParamType.Integer, 4, ParamLocation.CurrentMachine,
                LoadResources.LoadPack.Translate("Plus ce nombre est grand (par exemple 5), et plus l'utilisation du programme sera fluide. Demandez à votre administrateur réseau en cas de doute.")));

            Params.AddDependency(new ParamDependency("ParamsAutoConnectProfil", "ParamsAutoConnect", true));
            Params.AddDependency(new ParamDependency("ParamsAutoConnectPassword", "ParamsAutoConnect", true));
        }

        /// <summary>
        /// The casts unbox the stored objects. A value that is not a boxed bool or int throws
        /// InvalidCastException.
        /// </summary>
        public override void ApplyParams(ParamsValues Options)
        {
            base.ApplyParams(Options);
            // The flag is inverted: with the default "ask" set to true, StorePassword becomes
            // false.
            SGBDM.Replicateur.StorePassword = !(bool)Options["ParamsRepAutoReconnectAskPassword"];
            // With the default of 4, the connection list allows 4 concurrent connections.
            SGBDM.ListeConnexions.MaxConcurrentConnect = (int)Options["ParamsRepSQLLinks"];
        }

        protected override string GetName()
        {
            return "Utilitaires";
        }

        /// <summary>
        /// A zero-length array, so the plugin exposes no entries.
        /// </summary>
        protected override PlugIns.PluginEntry[] GetEntries()
        {
            return new PlugIns.PluginEntry[0];
        }
    }
}
