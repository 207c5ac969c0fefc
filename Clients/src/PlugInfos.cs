/*
 * Registers the Clients plugin with its host and declares the menu forms, the tabs added to client
 * and member windows, the client-selection and barcode entries, and the plugin's configurable
 * options. GetEntries builds the entry list, each entry tied to one or more rights constants.
 * SetParamsList declares each option's key, type, default and storage location. ApplyParams later
 * reads the values back by key and copies them into OptionClient. Keys and value types in these
 * two methods must stay in step, because ApplyParams casts each value directly to the type of its
 * declared default.
 */
using ObnoTor;
using Clients.Factures;
using PlugIns;
using JaldaNex;
using LectureCodeBarres;
using Clients.Carte;
using RepCommon;
using Client;
using Clients.Masse;

namespace Clients
{
    using ParamXml = TemplateObjet.ParamsControl;
    /// <summary>
    /// The host finds the plugin by the name GetName returns, reads its entries and parameters
    /// through the overrides below, and then pushes the chosen option values back in through
    /// ApplyParams.
    /// </summary>
    public class PlugInfos : Plugin
    {
        #region Overrides
        #region Nom plugin

        /// <summary>
        /// Retourne le nom du plugin.
        /// </summary>
        protected override string GetName() { return "Clients"; }
        #endregion

        /// <summary>
        /// Builds a fresh array on each call. It holds menu forms, tabs hosted inside other
        /// windows, two client-selection actions and one barcode-reading hook. Each entry carries
        /// the rights passed after its type, as read/write pairs or a single right.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // Menu paths are segments joined by "|". With the untranslated text, the first entry's
            // path becomes "&Clients|&Fiche clients". The three "F&idélisation|..." entries add a
            // further level under Clients.
            string strGestionDocLibelle = LoadResources.LoadPack.Translate("&Clients") + "|";
            // Tabs target a host window by its full type name (typeof(X).ToString()) and a
            // container by name. The ListeClients host uses "conteneurTabForm", and ClientsModif
            // and MembreModif use "vTabFormConteneur", so renaming a host type or its container
            // detaches these tabs. ListeClients and ClientsModif each get the same eight tab
            // types. On ClientsModif, ListeComptesAchats also carries the Achats read/write
            // rights. MembreModif gets seven, without ListeMembres. The two PluginSelectClient
            // entries use a translated label without the "Clients|" prefix.
            return new PluginEntry[]
            {
                new VFormPluginEntry(
                    "",
                    strGestionDocLibelle + LoadResources.LoadPack.Translate("&Fiche clients"),
                    "clients",
                    typeof (ListeClients),
                    CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                    new VFormPluginEntry(
                    "", strGestionDocLibelle + LoadResources.LoadPack.Translate("&Edition des factures"),
                    "",
                    typeof(Clients.Factures.Factures),
                    CSTRights.Client_Factures),
                    new VFormPluginEntry(
                    "",strGestionDocLibelle + LoadResources.LoadPack.Translate("&Balance clients"),
                    "",
                    typeof(BalanceClients),
                    CSTRights.Client_Balance),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeMembres),CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeComptesAchats),CSTRights.Client_ReadCompte, CSTRights.Client_WriteCompte),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeCartes),CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeCarteInterne),CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeMemo),CSTRights.Client_ReadMemo),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeAdresses),CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeBons),CSTRights.Bons_Read,CSTRights.Bons_Write),
                new PluginWindowsAddonTab(typeof(ListeClients).ToString(), "conteneurTabForm","-",typeof(ListeFactures),CSTRights.Client_Factures),
                
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeMembres),CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeComptesAchats),CSTRights.Client_ReadCompte, CSTRights.Client_WriteCompte,CSTRights.Client_ReadAchats, CSTRights.Client_WriteAchats),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeCartes),CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeCarteInterne),CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeMemo),CSTRights.Client_ReadMemo),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeAdresses),CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeBons),CSTRights.Bons_Read,CSTRights.Bons_Write),
                new PluginWindowsAddonTab(typeof(ClientsModif).ToString(), "vTabFormConteneur","-",typeof(ListeFactures),CSTRights.Client_Factures),
                
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeComptesAchats),CSTRights.Client_ReadCompte, CSTRights.Client_WriteCompte),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeCartes),CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeCarteInterne),CSTRights.Params_ReadCartePaie, CSTRights.Params_WriteCartePaie),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeMemo),CSTRights.Client_ReadMemo),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeAdresses),CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeBons),CSTRights.Bons_Read,CSTRights.Bons_Write),
                new PluginWindowsAddonTab(typeof(MembreModif).ToString(), "vTabFormConteneur","-",typeof(ListeFactures),CSTRights.Client_Factures),
                
                new VFormPluginEntry("",
                    strGestionDocLibelle + LoadResources.LoadPack.Translate("F&idélisation|&Type des cartes"),
                    "",
                    typeof (ParamTypeCarte),
                    CSTRights.Client_ParametrageCarte),
                new VFormPluginEntry("",
                    strGestionDocLibelle + LoadResources.LoadPack.Translate("F&idélisation|&Chèques cadeaux en automatique"),
                    "",
                    typeof (ChAuto),
                    CSTRights.Client_ChequeAuto),
                new VFormPluginEntry("",
                    strGestionDocLibelle + LoadResources.LoadPack.Translate("F&idélisation|&Liste des cartes"),
                    "",
                    typeof (AllCartes),
                    CSTRights.Client_ReadCarte, CSTRights.Client_WriteCarte),
                new PluginSelectClient(LoadResources.LoadPack.Translate("Fiche clients"),
                    typeof (ListeClients),
                    CSTRights.Client_ReadMembres,
                    CSTRights.Client_WriteMembres),
                new PluginSelectClient(LoadResources.LoadPack.Translate("Modification massive des clients"),
                    typeof (ModificationMassif),
                    CSTRights.Client_ReadMembres,
                    CSTRights.Client_WriteMembres),
                new PluginLectureCode(typeof(PluginCodeClient))
            };
        }
        #region Paramètres


        /// <summary>
        /// Fonction permettant de remplir la liste parametres du plugin et ses valeurs par défaut
        /// </summary>
        public override void SetParamsList(ParamXml.ParamsSet Params)
        {
            // The base class registers its own parameters before the plugin adds its categories
            // and parameters to the same set.
            base.SetParamsList(Params);

            // Client
            Params.AddCategory(new ParamXml.ParamCategory("", "Client", LoadResources.LoadPack.Translate("Fichier client"), "clients"));
            // A parameter's first argument is its category key. This one sits directly under
            // "Client", and its empty text default means no card type is configured.
            Params.AddParam(new ParamXml.Param("Client", "ParamsCarteDefaut", LoadResources.LoadPack.Translate("Type de carte client à créer par défaut"), ParamXml.ParamType.Text, "", ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Définit le type de carte de fidélité crée en même temps que chaque client")));
            // The first argument names the parent category, so this sub-category nests under
            // "Client" and is added after it. The parameters that follow all name it as their
            // category.
            Params.AddCategory(new ParamXml.ParamCategory("Client", "OptionsGeneralesSaisiesClient", 1, LoadResources.LoadPack.Translate("Options de saisie par défaut"), ""));
            // Text default "M." for the title of new clients, stored with the current base like
            // the other CurrentBase options.
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "IdentDefaut", LoadResources.LoadPack.Translate("Titre/Identifiant"), ParamXml.ParamType.Text, "M.", ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Indiquez ici le titre par défaut des nouveaux clients")));
            // Enum parameters take an enum value as their default, here Sexe.Inconnu. ApplyParams
            // casts the value stored under "SexeDefaut" back to Sexe, so the default's type and
            // that cast must match.
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "SexeDefaut", LoadResources.LoadPack.Translate("Genre d'un client"), ParamXml.ParamType.Enum, Sexe.Inconnu, ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Indiquez ici le sexe par défaut des nouveaux clients")));
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "ParamsMailing", LoadResources.LoadPack.Translate("Mailing"), ParamXml.ParamType.Bool, true, ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Détermine si les clients doivent être inclus dans les mailings par défaut")));
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "TypeClientDefaut", LoadResources.LoadPack.Translate("Type d'un client"), ParamXml.ParamType.Enum, TypeClient.Client, ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Indiquez ici le type par défaut des nouveaux clients")));
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "TypeCompteDefaut", LoadResources.LoadPack.Translate("Type de compte"), ParamXml.ParamType.Enum, TypeCompte.Famille, ParamXml.ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Indiquez ici le type de compte par défaut des nouveaux clients")));
            // This option and the next two use ParamLocation.CurrentMachine, so each workstation
            // keeps its own value instead of sharing the base-wide one. The default is text, not a
            // number, and ApplyParams reads it back as a string.
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "TypeCodeBarre", LoadResources.LoadPack.Translate("Type de codes barres"), ParamXml.ParamType.Text, "299999", ParamXml.ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Indiquez ici le type de codes barres sur les cartes de fidélité pré-imprimées")));
            // Bool default false, so barcode entry on client creation stays off until a machine
            // turns it on.
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "SaisieCodeBarre", LoadResources.LoadPack.Translate("Autoriser la saisie du code barres"), ParamXml.ParamType.Bool, false, ParamXml.ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Autoriser la saisie du code barres client lors de sa création")));
            // Bool default false, so city and postal code stay optional on the client form unless
            // a machine sets this option.
            Params.AddParam(new ParamXml.Param("OptionsGeneralesSaisiesClient", "ForceCpVille", LoadResources.LoadPack.Translate("Forcer la saisie d'une ville et d'un code postal sur la fiche client"), ParamXml.ParamType.Bool, false, ParamXml.ParamLocation.CurrentMachine, LoadResources.LoadPack.Translate("Oblige la saisie d'une ville ou d'un code postal lors de la création ou modification d'un client")));
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Fonction récupérant les paramètres du plugin pour la classe infos
        /// </summary>
        public override void ApplyParams(ParamXml.ParamsValues Options)
        {
            // The base class applies its own values first. Each line below then looks up a value
            // by the exact key string used when it was declared, and casts it to the type of that
            // key's default.
            base.ApplyParams(Options);
    // Client
    OptionClient.IdentDefaut = (string)Options["IdentDefaut"];
    // The key and cast pair up with the Sexe.Inconnu default declared for "SexeDefaut". A stored
    // value of another type would not match this cast.
    OptionClient.SexeDefaut = (Sexe)Options["SexeDefaut"];
    // "ParamsTypeMembre" is read with the others, but it is not among the keys declared in
    // SetParamsList above.
    OptionClient.TypeMembre = (RepCommon.Formats.TypeMembre)Options["ParamsTypeMembre"];
            // Copies the membre type onto Options.Comportement as its underlying int, so code that
            // reads Comportement sees the same value as OptionClient.
            Options.Comportement.TypeMembre = (int)OptionClient.TypeMembre;
    OptionClient.Mailing = (bool)Options["ParamsMailing"];
    OptionClient.TypeCompte = (TypeCompte)Options["TypeCompteDefaut"];
    OptionClient.TypeClient = (TypeClient)Options["TypeClientDefaut"];
    OptionClient.CarteDefaut = (string)Options["ParamsCarteDefaut"];
            // Reads back the per-machine barcode type as a string, matching the text default
            // "299999" declared for "TypeCodeBarre".
            OptionClient.TypeCode = (string)Options["TypeCodeBarre"];
            // Like ForceCpVille on the next line, this is a per-machine bool, so each workstation
            // can hold a different value here.
            OptionClient.SaisieCodeBarre = (bool) Options["SaisieCodeBarre"];
            OptionClient.ForceCpVille = (bool) Options["ForceCpVille"];
        }
        #endregion
        #endregion
    }
}
