using System;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security;

namespace JaldaNex
{
    /// <summary>
    /// Référence une option de la licence
    /// </summary>
    public enum JaldaNexOptions {
        /// <summary>
        /// Version de la licence
        /// </summary>
        [Description("Version de la licence")]
        Version,
        /// <summary>
        /// Phrase aléatoire pour la vérification par internet
        /// </summary>
        [Description("Une phrase aléatoire pour la vérification par internet")]
        Passphrase,
        /// <summary>
        /// Version accordée
        /// </summary>
        [Description("Version accordée")]
        Release,
        /// <summary>
        /// Numéro de la licence
        /// </summary>
        [Description("Numéro de la licence")]
        Serial,
        /// <summary>
        /// Propriétaire
        /// </summary>
        [Description("Propriétaire")]
        Name,
        /// <summary>
        /// Nbre de boutiques/magasins
        /// </summary>
        [Description("Nombre de boutiques/magasins")]
        NbMagasins,
        /// <summary>
        /// Nombre de jetons caisses
        /// </summary>
        [Description("Nombre de jetons caisses")]
        NbCaisses,
        /// <summary>
        /// Nombre de jetons de poste de gestion
        /// </summary>
        [Description("Nombre de jetons de postes de gestion")]
        NbPosteGestions,
        /// <summary>
        /// Nombre de jetons de poste de consultation
        /// </summary>
        [Description("Nombre de jetons de postes de consultation")]
        NbPosteConsultations,
        /// <summary>
        /// Nombre de jetons de showroom
        /// </summary>
        [Description("Nombre de jetons de showroom")]
        NbShowRooms,
        /// <summary>
        /// Nbre de postes consoles
        /// </summary>
        [Description("Nombre de poste consoles")]
        NbConsoles,
        /// <summary>
        /// Option de site internet
        /// </summary>
        [Description("Option de site internet")]
        OptionSiteInternet,
        /// <summary>
        /// Option d'exportation des éléments d'éditions modifié
        /// </summary>
        [Description("Option d'exportation des éléments d'éditions modifiés")]
        OptionExportEditionElements,
        /// <summary>
        /// Nbre de réplicateurs autorisés
        /// </summary>
        [Description("Nombre de réplicateurs autorisés")]
        OptionNbReplicateurs,
        /// <summary>
        /// Option de création d'étiquettes
        /// </summary>
        [Description("Option de création d'étiquettes")]
        OptionCreateEtiquette,
        /// <summary>
        /// Pocket PC
        /// </summary>
        [Description("Pocket PC")]
        OptionPocketPC,
        /// <summary>
        /// Portable d'inventaire
        /// </summary>
        [Description("Portable d'inventaire")]
        OptionPortableInvent,
        /// <summary>
        /// Import d'inventaires
        /// </summary>
        [Description("Importation d'inventaires")]
        OptionImportInvent,
        /// <summary>
        /// Export de données via SQL
        /// </summary>
        [Description("Exportation de données via SQL")]
        PluginDataExport,
        /// <summary>
        /// Export de rapports en csv
        /// </summary>
        [Description("Exportation de rapports en csv")]
        OptionCsvExportReports,
        /// <summary>
        /// Import de données
        /// </summary>
        [Description("Importation de données")]
        PluginDataImport,
        /// <summary>
        /// Spécifiques accordés
        /// </summary>
        [Description("Spécifiques accordés")]
        Specifics,
        /// <summary>
        /// Compteurs de passage
        /// </summary>
        [Description("Compteurs de passages")]
        OptionCompteursPassages,
        /// <summary>
        /// Nbre de caisses négoces
        /// </summary>
        [Description("Nombre de jetons de consoles négoces")]
        NbNegoces,
         /// <summary>
        /// Date d'expiration de la licence
        /// </summary>
        [Description("Expiration de la licence")]
        ExpirationDate,
        /// <summary>
        /// Option des tarifications multiples
        /// </summary>
        [Description("Tarifications multiples")]
        OptionMultiTarification,
        /// <summary>
        /// Option iRensarenStore
        /// </summary>
        [Description("Option iRensaren Store")]
        OptionIRensarenStore,
        /// <summary>
        /// Option de l'interface web
        /// </summary>
        [Description("Interface web")]
        OptionElectryon,
        // Named by 077 sydaZo (FIAnet_SAC.Submit sends orders only when it is "3").
        [Description("Contrôle FIA-NET des commandes internet")]
        OptionsFianet,
        // Named by 029 MReportDesigner: the report-elements plug-in, adding columns, the "new
        // analysis" entry and the import of unsigned distributions.
        [Description("Gestionnaire des éléments d'analyses")]
        hcReportManager,
        [Description("Conception des analyses")]
        ReportDesigner,
        [Description("Version LITE")]
        Version_LITE,
        [Description("Import de distributions non signées")]
        RepConc
    }

    /// <summary>
    /// Type de jeton disponible
    /// </summary>
    public enum TokenKind {
        /// <summary>
        /// Jeton caisse
        /// </summary>
        [Description("Caisse")]
        Caisse,
        /// <summary>
        /// Jeton central
        /// </summary>
        [Description("Central")]
        Central,
        /// <summary>
        /// Jeton poste de gestion
        /// </summary>
        [Description("Poste de gestion")]
        Gestion,
        /// <summary>
        /// Jeton console
        /// </summary>
        [Description("Console")]
        Console,
        /// <summary>
        /// Jeton showroom
        /// </summary>
        [Description("Showroom")]
        Showroom,
        /// <summary>
        /// Jeton poste de consultation
        /// </summary>
        [Description("Poste de consultation")]
        Consultation,
        /// <summary>
        /// Jeton console négoce
        /// </summary>
        [Description("Console de négoce")]
        Negoce
    }

    /// <summary>
    /// Etats de jetons
    /// </summary>
    [Flags]
    public enum TokenState {
        /// <summary>
        /// Disponible
        /// </summary>
        Available = 0x01,
        /// <summary>
        /// En cours d'utilisation
        /// </summary>
        Used = 0x02,
        /// <summary>
        /// Disponible pour remplacement
        /// </summary>
        ReplaceMode = 0x08
    }

    /// <summary>
    /// Kind of modifier that can be attached to a licence option. The type has no Flags attribute,
    /// so a value stands for exactly one modifier and is not meant to be combined. Only ValidUntil
    /// is declared, so a value outside the declared set has no named meaning and code reading it
    /// should not assume it maps to a member.
    /// </summary>
    public enum OptionModifierType {
        /// <summary>
        /// The explicit value 1 leaves 0 unnamed, so default(OptionModifierType), an uninitialised
        /// field or a failed parse yields 0 rather than ValidUntil. That lets "no modifier" be told
        /// apart from a real one. Keep this number stable if values are stored or exchanged as
        /// integers, since renumbering would change the meaning of existing data.
        /// </summary>
        ValidUntil = 1
    }
}
