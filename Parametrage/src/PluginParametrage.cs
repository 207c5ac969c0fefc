/*
 * Declares this plugin's settings tree and later copies the chosen values onto the theme and
 * behaviour objects held by the settings values. SetParamsList builds categories linked by parent
 * key. It registers each setting with a key, a translated label, a type, a default, a storage
 * location and a description. The toolbox setting also gets a sorted list of menu entries gathered
 * from every plugin in the default plugin manager. ApplyParams reads the same keys back, passes
 * every colour through Drawsplus.AlphaToSolidColor, turns the alert transparency percentage into a
 * 0–255 value and sets a few fields to constants. The string keys are the only link between the
 * declarations and the reads, so both methods must agree on them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObnoTor;
using PlugIns;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;
using Listes;
using logger;
using utilitaires;
using LoadResources;
using TemplateObjet;
using LanveTo;

namespace Parametrage
{
    /// <summary>
    /// Plugin reporting the name "Utils2" that contributes settings but no menu entries. All of its
    /// behaviour sits in the two parameter overrides.
    /// </summary>
    public class PluginParametrage : Plugin
    {
        /// <summary>
        /// Each ParamCategory takes a parent key, its own key, a translated label, and a fourth
        /// string that is non-empty only for the top-level categories (those with parent ""). Each
        /// Param takes the key of its category, its own key, a label, a ParamType, a default value,
        /// a storage location and a description. The toolbox composition also takes an array of
        /// choices. Translate() is called on each literal while this method runs, so labels are
        /// produced at declaration time.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            // Runs the base registration first, so its entries are already in Params before this
            // tree is added.
            base.SetParamsList(Params);

            // Top-level system branch: the empty parent key places it at the root, and "System" is
            // the parent key used by LogParams on the next line.
            Params.AddCategory(new ParamCategory("",                            "System",                       "Paramétrage"                       .Translate(), "paramSysteme"));
            // Sub-category under "System"; the three log-level settings below all name "LogParams"
            // as their category.
            Params.AddCategory(new ParamCategory("System",                      "LogParams",                    "Gestion des journaux (log)"        .Translate(), ""));

            // The three log settings are enums of logger.LogType stored with the base
            // (ParamLocation.CurrentBase), unlike the theme settings further down, which are kept
            // per machine (CurrentMachine).
            Params.AddParam(new Param("LogParams",                              "ParamsVegaLogsWin",            "Journal d'application fenêtré"     .Translate(), ParamType.Enum, logger.LogType.Debug, ParamLocation.CurrentBase, "Règle la sensibilité du journal d'application."          .Translate()));
            // Default Info for modal messages, separate from the windowed log (Debug) above and
            // the disk log (Error) below, so each output has its own level.
            Params.AddParam(new Param("LogParams",                              "ParamsVegaLogsMsg",            "Messages de l'application"         .Translate(), ParamType.Enum, logger.LogType.Info,  ParamLocation.CurrentBase, "Règle la sensibilité du déclenchement des messages modaux." .Translate()));
            // Disk log defaults to Error. Like the other two log settings, it is stored with the
            // base, so every machine on that base shares it.
            Params.AddParam(new Param("LogParams",                              "ParamsVegaLogsDisk",           "Journal d'application disque"      .Translate(), ParamType.Enum, logger.LogType.Error, ParamLocation.CurrentBase, "Règle la sensibilité du journal d'application stocké sur le disque." .Translate()));
            
            // Theme settings are all stored per machine. Each colour key declared from here down is
            // read back by the same key in ApplyParams, so renaming a key means changing both
            // places.
            Params.AddCategory(new ParamCategory("",                            "Theme",                        "Environnement graphique"           .Translate(), "paramTheme"));
            // Error-bubble settings under "Theme". Their three keys feed
            // ParamsTransparencyUserAlert, ParamsCouleurUserAlertTBack and
            // ParamsCouleurUserAlertTitle in ApplyParams, whose field names differ from these
            // keys.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeUserAlerts",              "Bulles d'erreur"                   .Translate(), ""));
            // Integer percentage, default 20. ApplyParams turns it into 255 - 2.55 × value, so the
            // default becomes 204 and 0 becomes 255.
            Params.AddParam(new Param("ThemeUserAlerts",                        "ParamsUserAlertTransparency",  "Transparence"                      .Translate(), ParamType.Integer, 20, ParamLocation.CurrentMachine,  "Degré de transparence (en pourcentage) des bulles"                       .Translate()));
            // Bubble background, default Crimson; read back under this key and stored as
            // ParamsCouleurUserAlertTBack.
            Params.AddParam(new Param("ThemeUserAlerts",                        "ParamsUserAlertBackColor",     "Couleur des bulles"                .Translate(), ParamType.Color  , Color.Crimson, ParamLocation.CurrentMachine,  "Couleur de fond des bulles d'erreur"                                    .Translate()));
            // Bubble title text colour, default White; stored as ParamsCouleurUserAlertTitle in
            // ApplyParams.
            Params.AddParam(new Param("ThemeUserAlerts",                        "ParamsUserAlertTitleForeColor","Couleur du titre"                  .Translate(), ParamType.Color  , Color.White, ParamLocation.CurrentMachine,  "Couleur d'écriture du titre des bulles d'erreur"                       .Translate()));

            // Groups three sub-categories (text and input, totals, markers) and holds no setting
            // of its own.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeColors",                  "Couleurs générales"                .Translate(), ""));
            // The doubled ampersand is the Windows Forms escape for a literal '&' in text shown by
            // controls that treat '&' as a mnemonic prefix.
            Params.AddCategory(new ParamCategory("ThemeColors",                 "ThemeColorsSaisie",            "Texte && Saisie"                   .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeColors",                 "ThemeColorsTotaux",            "Totaux"                            .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeColors",                 "ThemeColorsMark",              "Marqueurs"                         .Translate(), ""));
            // Input text and normal text both default to SystemColors.WindowText, so they follow
            // the Windows colour scheme until a user changes them.
            Params.AddParam(new Param("ThemeColorsSaisie",                      "ParamsCouleurSaisie",          "Saisie"                            .Translate(), ParamType.Color , SystemColors.WindowText   , ParamLocation.CurrentMachine, "Couleur dans les zones de saisies"                                          .Translate()));
            Params.AddParam(new Param("ThemeColorsSaisie",                      "ParamsCouleurText",            "Normal"                            .Translate(), ParamType.Color , SystemColors.WindowText   , ParamLocation.CurrentMachine, "Couleur d'écriture normale"                                                 .Translate()));
            // Totals use Firebrick text on a SystemColors.Window background (next line) by
            // default.
            Params.AddParam(new Param("ThemeColorsTotaux",                      "ParamsCouleurTextTotal",       "Totalisations"                     .Translate(), ParamType.Color , Color.Firebrick           , ParamLocation.CurrentMachine, "Couleur d'écriture des totalisations"                                        .Translate()));
            Params.AddParam(new Param("ThemeColorsTotaux",                      "ParamsCouleurFondTotal",       "Fond des totalisations"            .Translate(), ParamType.Color , SystemColors.Window       , ParamLocation.CurrentMachine, "Couleur de fond des totalisations"                                           .Translate()));
            // The three marker colours map one to one onto theme.ParamsCouleurImportant1..3 in
            // ApplyParams.
            Params.AddParam(new Param("ThemeColorsMark",                        "ParamsCouleurImportant1",      "Maximum"                           .Translate(), ParamType.Color , Color.Firebrick           , ParamLocation.CurrentMachine, "Couleur du plus grand nombre dans une liste"                                 .Translate()));
            Params.AddParam(new Param("ThemeColorsMark",                        "ParamsCouleurImportant2",      "Alerte"                            .Translate(), ParamType.Color , Color.Red                 , ParamLocation.CurrentMachine, "Couleur des textes importants"                                               .Translate()));
            Params.AddParam(new Param("ThemeColorsMark",                        "ParamsCouleurImportant3",      "Marqueur"                          .Translate(), ParamType.Color , Color.Black               , ParamLocation.CurrentMachine, "Couleur de texte des marqueurs"                                              .Translate()));

            // Lists branch with three sub-categories (colours, other, fonts), each added before
            // any param that names it.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeListes",                  "Couleurs des listes"               .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeListes",                 "ThemeListesColors",            "Couleurs"                          .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeListes",                 "ThemeListesOther",             "Autres"                            .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeListes",                 "ThemeListesFonts",             "Ecriture"                          .Translate(), ""));
            // List text colour, default SystemColors.WindowText; stored as
            // theme.ParamsCouleurEcriture.
            Params.AddParam(new Param("ThemeListesColors",                      "ParamsCouleurEcriture",        "Couleur d'écriture"                .Translate(), ParamType.Color, SystemColors.WindowText, ParamLocation.CurrentMachine , "Couleur d'écriture dans les listes"                                       .Translate()));
            // Mind the numbering: ParamsCouleurLigne2 is the list background (default White), and
            // ParamsCouleurLigne1 on the next line is the alternating row colour.
            Params.AddParam(new Param("ThemeListesColors",                      "ParamsCouleurLigne2",          "Couleur de fond de la liste"       .Translate(), ParamType.Color, Color.White           , ParamLocation.CurrentMachine , "Couleur de fond de la liste"                                                .Translate()));
            // The only default in this method with a partial alpha: FromArgb(76, 211, 211, 211)
            // has alpha 76 out of 255 and equal red, green and blue of 211. ApplyParams sends it
            // through Drawsplus.AlphaToSolidColor like every other colour before it reaches the
            // theme.
            Params.AddParam(new Param("ThemeListesColors",                      "ParamsCouleurLigne1",          "Ligne alternative"                 .Translate(), ParamType.Color, Color.FromArgb(76,211,211,211),ParamLocation.CurrentMachine , "Couleur de la ligne alternative dans les listes"                                    .Translate()));
            // List selection defaults to DarkOrange, the same default as menu selection
            // (ParamsCouleurSelecteMenu).
            Params.AddParam(new Param("ThemeListesColors",                      "ParamsCouleurSelect",          "Couleur de sélection"              .Translate(), ParamType.Color, Color.DarkOrange      , ParamLocation.CurrentMachine , "Couleur de sélection dans les liste"                                        .Translate()));
            // Grid line colour, default Silver; stored as theme.ParamsCouleurGrille.
            Params.AddParam(new Param("ThemeListesColors",                      "ParamsCouleurGrille",          "Couleur de la grille"              .Translate(), ParamType.Color, Color.Silver          , ParamLocation.CurrentMachine , "Couleur du cadrillage dans les listes"                                      .Translate()));
            // Header and row fonts default to Control.DefaultFont, the Windows Forms default font.
            // ApplyParams casts the stored value straight to Font.
            Params.AddParam(new Param("ThemeListesFonts",                       "ParamsFontEntete",             "Police de caractères des entêtes"  .Translate(), ParamType.Font , Control.DefaultFont ,ParamLocation.CurrentMachine , "Police de caractères des entêtes des listes"                               .Translate()));
            Params.AddParam(new Param("ThemeListesFonts",                       "ParamsFontLigne",              "Police de caractères des lignes"   .Translate(), ParamType.Font , Control.DefaultFont ,ParamLocation.CurrentMachine , "Police de caractères des menus des lignes des listes"                          .Translate()));
            // Alternating-row toggle, default on. ApplyParams stores it as
            // theme.ParamsUneligneSur2 next to the two row colours.
            Params.AddParam(new Param("ThemeListesOther",                       "ParamsUneligneSur2",           "Alternance des couleurs"           .Translate(), ParamType.Bool, true               , ParamLocation.CurrentMachine , "Active l'affichage d'une ligne sur deux de couleurs différentes dans les listes"    .Translate()));

            // Window background branch: a gradient toggle, two background colours and the icon
            // pack choice.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeWindows",                 "Couleurs des fenêtres"             .Translate(), ""));
            // Gradient toggle, default on. It is read with a direct bool cast in ApplyParams.
            Params.AddParam(new Param("ThemeWindows",                           "ParamsDegrade",                "Dégradé dans la fenêtre"            .Translate(), ParamType.Bool, true               , ParamLocation.CurrentMachine , "Active le dégadé de couleur pour le fond de la fenêtre"                     .Translate()));
            // Plain window background, default LightGray; stored as theme.ParamsCouleurfond1.
            Params.AddParam(new Param("ThemeWindows",                           "ParamsCouleurfond1",           "Couleur de fond de la fenêtre"     .Translate(), ParamType.Color   , Color.LightGray    , ParamLocation.CurrentMachine , "Couleur de fond de la fenêtre"                                              .Translate()));
            // Gradient start colour, default SystemColors.ControlLightLight; stored as
            // theme.ParamsCouleurfond2.
            Params.AddParam(new Param("ThemeWindows",                           "ParamsCouleurfond2",           "Couleur de début du dégradé"       .Translate(), ParamType.Color   , SystemColors.ControlLightLight, ParamLocation.CurrentMachine, "Couleur de début du dégradé du fond de la fenêtre"                        .Translate()));
            // Enum whose default is TypeParametre.IconPacks.Normal. TypeParametre is the alias for
            // TemplateObjet.ParamsControl.TypeParametre set in the using directives.
            Params.AddParam(new Param("ThemeWindows",                           "ParamsIconPack",               "Pack d'icônes"                     .Translate(), ParamType.Enum   , TypeParametre.IconPacks.Normal, ParamLocation.CurrentMachine, "Choix du pack d'icônes à utiliser"                                              .Translate()));

            // Menus branch, split into menu style and the vertical side bar.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeMenus",                   "Couleurs des menus"                .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeMenus",                  "ThemeMenusColors",             "Style des menus"                   .Translate(), ""));
            Params.AddCategory(new ParamCategory("ThemeMenus",                  "ThemeMenusStyleBar",           "Barre verticale des menus"         .Translate(), ""));
            // Side bar toggle, default on; stored as theme.ParamsBar. Its colour is on the next
            // line.
            Params.AddParam(new Param("ThemeMenusStyleBar",                     "ParamsBar",                    "Barre de couleur"                  .Translate(), ParamType.Bool, true               , ParamLocation.CurrentMachine , "Affiche une barre de couleur sur le coté du menu"                           .Translate()));
            Params.AddParam(new Param("ThemeMenusStyleBar",                     "ParamsCouleurBarMenu",         "Couleur de la barre"               .Translate(), ParamType.Color   , Color.Gainsboro    , ParamLocation.CurrentMachine , "Couleur de la barre sur le coté du menu"                                    .Translate()));
            // Menu font, default Control.DefaultFont; read back with a direct Font cast.
            Params.AddParam(new Param("ThemeMenusColors",                       "ParamsFontMenu",               "Police de caractères"              .Translate(), ParamType.Font    , Control.DefaultFont, ParamLocation.CurrentMachine , "Police de caractères des menus"                                       .Translate()));
            // Menu text and background default to SystemColors.MenuText and SystemColors.Menu,
            // matching the Windows menu scheme until changed.
            Params.AddParam(new Param("ThemeMenusColors",                       "ParamsCouleurTextMenu",        "Couleur des textes des menus"      .Translate(), ParamType.Color   , SystemColors.MenuText  , ParamLocation.CurrentMachine, "Couleur des textes des menus"                                       .Translate()));
            Params.AddParam(new Param("ThemeMenusColors",                       "ParamsCouleurFondMenu",        "Couleur de fond des menus"         .Translate(), ParamType.Color   , SystemColors.Menu      , ParamLocation.CurrentMachine  , "Couleur de fond des menus"                                             .Translate()));
            Params.AddParam(new Param("ThemeMenusColors",                       "ParamsCouleurSelecteMenu",     "Couleur de sélection"              .Translate(), ParamType.Color   , Color.DarkOrange   , ParamLocation.CurrentMachine , "Couleur de sélection dans les menus"                                .Translate()));

            // Separator lines use a start and an end colour, which map to
            // theme.ParamsCouleurSeparateur1 and 2.
            Params.AddCategory(new ParamCategory("Theme",                       "ThemeSeparators",              "Traits de séparation"              .Translate(), ""));
            // Start colour defaults to SystemColors.ActiveCaption and end colour to
            // SystemColors.Control.
            Params.AddParam(new Param("ThemeSeparators",                        "ParamsCouleurSeparateur1",     "Couleur de début"                  .Translate(), ParamType.Color   , SystemColors.ActiveCaption, ParamLocation.CurrentMachine, "Couleur de début du trait de séparation"               .Translate()));
            Params.AddParam(new Param("ThemeSeparators",                        "ParamsCouleurSeparateur2",     "Couleur de fin"                    .Translate(), ParamType.Color   , SystemColors.Control   , ParamLocation.CurrentMachine , "Couleur de fin du trait de séparation"                    .Translate()));

            // 3D chart colours. In ApplyParams each key gains "Graph" in its theme field name, for
            // example ParamsCouleurBackground becomes ParamsCouleurGraphBackground.
            Params.AddCategory(new ParamCategory("Theme",                       "Graph3D",                      "Graphiques en 3D"                  .Translate(), ""));
            Params.AddParam(new Param("Graph3D",                                "ParamsCouleurBackground",      "Arrière plan"                      .Translate(), ParamType.Color, Color.White                 , ParamLocation.CurrentMachine, "Couleur d'arrière plan du graphique"                                          .Translate()));
            Params.AddParam(new Param("Graph3D",                                "ParamsCouleurBase",            "Base du graphique"                 .Translate(), ParamType.Color, Color.Moccasin              , ParamLocation.CurrentMachine, "Couleur de la base du graphique"                                              .Translate()));
            Params.AddParam(new Param("Graph3D",                                "ParamsCouleurNiveauZero",      "Niveau Zéro"                       .Translate(), ParamType.Color, Color.SteelBlue             , ParamLocation.CurrentMachine, "Couleur du niveau zéro"                                                       .Translate()));
            Params.AddParam(new Param("Graph3D",                                "ParamsCouleurPans",            "Couleur des pans"                  .Translate(), ParamType.Color, Color.Silver                , ParamLocation.CurrentMachine, "Couleur des pans du graphique"                                                .Translate()));
            
            // Category keyed "Web" but labelled "Informations". Its keys end in "Html", as do the
            // theme fields they are copied to.
            Params.AddCategory(new ParamCategory("Theme",                       "Web",                          "Informations"                      .Translate(), ""));
            Params.AddParam(new Param("Web",                                    "ParamsCouleurFondTitreHtml",   "Couleur de fond des titres"        .Translate(), ParamType.Color, Color.RoyalBlue             , ParamLocation.CurrentMachine, "Couleur de fond des titres"                                                   .Translate()));
            Params.AddParam(new Param("Web",                                    "ParamsCouleurEcritureTitreHtml","Couleur des titres"               .Translate(), ParamType.Color, Color.White                 , ParamLocation.CurrentMachine, "Couleur des titres"                                                           .Translate()));
            // The three alert colours default to Crimson, Orange and Blue in that order; each
            // description simply repeats its label.
            Params.AddParam(new Param("Web",                                    "ParamsCouleurAlert1Html",      "Alerte 1"                          .Translate(), ParamType.Color, Color.Crimson               , ParamLocation.CurrentMachine, "Alerte 1"                                                                     .Translate()));
            Params.AddParam(new Param("Web",                                    "ParamsCouleurAlert2Html",      "Alerte 2"                          .Translate(), ParamType.Color, Color.Orange                , ParamLocation.CurrentMachine, "Alerte 2"                                                                     .Translate()));
            Params.AddParam(new Param("Web",                                    "ParamsCouleurAlert3Html",      "Alerte 3"                          .Translate(), ParamType.Color, Color.Blue                  , ParamLocation.CurrentMachine, "Alerte 3"                                                                     .Translate()));
            Params.AddParam(new Param("Web",                                    "ParamsCouleurBordureHtml",     "Bordure"                           .Translate(), ParamType.Color, Color.Silver                , ParamLocation.CurrentMachine, "Bordure"                                                                      .Translate()));

            // Top-level general options branch, whose fourth argument is "paramSaisie".
            Params.AddCategory(new ParamCategory(""                   ,         "OptionsGenerales",             "Options générales"                 .Translate(), "paramSaisie"));
            // Seconds, default 20; copied to comportement.AlertDurationSec.
            Params.AddParam(new Param("OptionsGenerales",                       "AlertDurationSec",             "Durée (en secondes) des alertes visuelles".Translate(), ParamType.Integer, 20, ParamLocation.CurrentMachine, "Indiquez ici une durée en secondes".Translate()));
            // Seconds, default 10; copied to comportement.ErrorBullDurationSec.
            Params.AddParam(new Param("OptionsGenerales",                       "ErrorBullDurationSec",         "Durée (en secondes) d'affichage des bulles d'erreur".Translate(), ParamType.Integer, 10, ParamLocation.CurrentMachine, "Indiquez ici une durée en secondes".Translate()));
            Params.AddCategory(new ParamCategory("OptionsGenerales",            "Gestiontailles",               "Gestion des «Tailles»"             .Translate(), ""));
            // Stored with the base, unlike the column width on the next line, which is per
            // machine, so every machine on a base shares this grid size. Its label and description
            // both warn against lowering it. ApplyParams copies it to
            // comportement.NombreMaxTaille.
            Params.AddParam(new Param("Gestiontailles",                         "param_taillegt",               "Nombre de tailles : consultez votre revendeur avant de modifier ce paramètre !".Translate(), ParamType.Integer, 20, ParamLocation.CurrentBase, "Nombre maximum de tailles dans une grille de tailles. Attention : il n'est pas toujours possible de diminuer ce paramètre".Translate() ));
            // Default column width 40, per machine; copied to comportement.TailleDefaut.
            Params.AddParam(new Param("Gestiontailles",                         "param_tailledefaut",           "Largeur des colonnes de tailles par défaut dans les listes".Translate(), ParamType.Integer, 40, ParamLocation.CurrentMachine, "Largeur des colonnes de tailles par défaut dans les listes".Translate()));
            // Slideshow options. All four settings below are stored with the base.
            Params.AddCategory(new ParamCategory("OptionsGenerales",            "OptionsGeneralesDiapo",        "Options de diaporama"              .Translate(), ""));
            // Default true; copied to comportement.DiaporamaModificationEnLigne.
            Params.AddParam(new Param("OptionsGeneralesDiapo",                  "ParamsDiversSqlPhotoDE",       "Autoriser la modification directe des photos".Translate(), ParamType.Bool, true, ParamLocation.CurrentBase , "Si cette option est cochée, le système autorisera les utilisateurs à modifier les collections de photos depuis n'importe quelle fenêtre"       .Translate()));
            // Seconds per photo, default 3; copied to comportement.DiaporamaDefaultSlideTime.
            Params.AddParam(new Param("OptionsGeneralesDiapo",                  "ParamsDiversSqlPhotoST",       "Temps (en sec.) d'affichage des photos".Translate(), ParamType.Integer, 3, ParamLocation.CurrentBase , "Indiquez ici le temps pendant lesquels vos photos resteront affichées avant de passer à la photo suivante"       .Translate()));
            // Default 1024 pixels; its description says larger photos are resized when stored.
            // Copied to comportement.DiaporamaInsertPhotoMaxSize.
            Params.AddParam(new Param("OptionsGeneralesDiapo",                  "ParamsDiversSqlPhotoMAXSIZE",  "Taille maximum de stockage des photos (en pixels)".Translate(), ParamType.Integer, 1024, ParamLocation.CurrentBase , "Indiquez ici la taille en pixels maximum d'enregistrement des photos.\nAu delà, elles seront automatiquement redimensionnées"       .Translate()));
            // Default 0, which the label says means the default size. ApplyParams copies 0
            // unchanged into DiaporamaInsertClientPhotoMaxSize, so any handling of zero takes
            // place wherever that field is used.
            Params.AddParam(new Param("OptionsGeneralesDiapo",                  "ParamsDiversSqlClientPhotoMAXSIZE",  "Taille maximum de stockage des photos pour les clients (en pixels) (Zéro pour défaut)".Translate(), ParamType.Integer, 0, ParamLocation.CurrentBase , "Indiquez ici la taille en pixels maximum d'enregistrement des photos pour la fiche client.\nAu delà, elles seront automatiquement redimensionnées"       .Translate()));
            // Top-level list options branch, whose fourth argument is "paramListe".
            Params.AddCategory(new ParamCategory(""                   ,         "OptionsListes",                "Paramétrage listes"                .Translate(), "paramListe"));
            Params.AddCategory(new ParamCategory("OptionsListes",               "OptionsListesKB",              "Latence de frappe clavier"         .Translate(), ""));
            // Milliseconds, per the description: 100 ms after a line change and 500 ms after
            // typing (next line) before a request goes to the server.
            Params.AddParam(new Param("OptionsListesKB",                        "LatenceDeChangementDeLigne",   "Attente de relachement"            .Translate(), ParamType.Integer, 100, ParamLocation.CurrentMachine , "Délais d'attente de répétition avant l'envoie de la requête au serveur (en ms)"       .Translate()));
            Params.AddParam(new Param("OptionsListesKB",                        "LatenceDeSaisie",              "Attente saisie"                    .Translate(), ParamType.Integer, 500, ParamLocation.CurrentMachine , "Délais d'attente de fin de saisie avant l'envoie de la requête au serveur (en ms)"       .Translate()));
            // Auto-deselection is off by default; its delay on the next line defaults to 2000 ms.
            Params.AddParam(new Param("OptionsListesKB",                        "ActiveRechercheAvancer",       "Active l'auto désélection"         .Translate(), ParamType.Bool, false, ParamLocation.CurrentMachine , "Active l'auto désélection lors d'une recherche"                                    .Translate()));
            Params.AddParam(new Param("OptionsListesKB",                        "LantenceRechercheAvancer",     "Attente d'auto désélection"        .Translate(), ParamType.Integer, 2000,ParamLocation.CurrentMachine , "Délais d'attente avant l'annulation de la recherche (en ms)"                        .Translate()));
            // Refresh period in milliseconds, default 5000; it applies only where a browse offers
            // automatic refresh, according to its label.
            Params.AddParam(new Param("OptionsListesKB",                        "RefreshBrowseAuto",            "Temps entre deux rafraichissements automatiques des browses (si l'option disponible)".Translate(), ParamType.Integer, 5000, ParamLocation.CurrentMachine , "Délais entre deux rafraichissements automatiques des browses(en ms)"                        .Translate()));
            // Sits directly under the top-level "OptionsListes" category rather than a
            // sub-category; default true, copied to comportement.PreChargementListe.
            Params.AddParam(new Param("OptionsListes",                          "PreChargementListe",           "Préchargement de la liste des modèles"                    .Translate(), ParamType.Bool, true, ParamLocation.CurrentMachine, "Préchargement de la liste des modèles dans la recherche par modèle"  .Translate()));

            // Toolbox sub-category under general options. Its two params are added only after the
            // entry list below is built, because the composition param needs that list.
            Params.AddCategory(new ParamCategory("OptionsGenerales",            "OptionsToolBox",               "Boîte à outils"                   .Translate(), ""));
            // Default toolbox layout: one entry per line, each line holding a name and a dotted
            // identifier separated by '|'. Every line ends with \n, including the last, and the
            // final empty literal adds nothing. This string becomes the default value of the
            // SortedMultiList param ToolBarCompo.
            string compositionParDefaut = "system|IMailer.MsgReceiptBox\n"
                        +"Mouvements de stock|Mouvements.ListeCommandes\n"
                        +"Mouvements de stock|Mouvements.ListeReceptions\n"
                        +"Mouvements de stock|Mouvements.ListeTransferts\n"
                        +"Mouvements de stock|Mouvements.Etiquettes.UIEtiquettesLivEdit\n"
                        +"Ventes|Ventes.ListeVentes\n"
                        +"Ventes|Ventes.AutoVente\n"
                        +"MReportDesigner|MReportDesigner.UI.Manager.ReportBuilder\n"
                        +"AnalysesParGraph|AnalysesParGraph.StatsWindow\n"
                        +"Analyses|FicheStock.FSMere\n"
                        +"Clients|Clients.ListeClients\n"
                        +"system|LogApplicatif.ListeLog\n"
                        +"Utils0|IMailer.Annuaire\n"
                        +"";

            // Toolbox choices, taken from the plugins registered with PluginManager.DefaultManager
            // at the moment this method runs. Plugins registered later are not in this list.
            System.Collections.Generic.List<PluginMenuEntry> Entries = new System.Collections.Generic.List<PluginMenuEntry>();
            // Keeps only PluginMenuEntry items whose title does not start with '-' (separators)
            // and that have an icon, and skips any already in the list. Substring(0, 1) needs a
            // title at least one character long: an empty title throws ArgumentOutOfRangeException
            // and a null title throws NullReferenceException. Duplicates are found by
            // List.Contains, which uses the entry type's Equals.
            foreach (Plugin plug in PluginManager.DefaultManager)
                foreach (PluginEntry entry in plug)
                    if (entry is ObnoTor.PluginMenuEntry)
                        if (((ObnoTor.PluginMenuEntry)entry).Title.Substring(0, 1) != "-") // Exclure les séparateurs
                            if (((PluginMenuEntry)entry).pIcon != null)  // Exlure ceux sans icônes case #2423
                                if (!Entries.Contains((PluginMenuEntry)entry))
                                    Entries.Add((PluginMenuEntry)entry);

            // Orders the choices with the PluginMenuEntry.SortByTitle comparer. List.Sort is not
            // stable, so entries the comparer rates as equal may come out in any order.
            Entries.Sort(new PluginMenuEntry.SortByTitle());

            // Icon size enum, default PluginMenuEntry.IconSize.Normal, stored per machine.
            Params.AddParam(new Param("OptionsToolBox",                         "ToolBarSize",                  "Format des icônes"                 .Translate(), ParamType.Enum, ObnoTor.PluginMenuEntry.IconSize.Normal, ParamLocation.CurrentMachine , "Format d'affichage des icônes."                                    .Translate()));
            // The only Param given a choices argument: the filtered, sorted entries become its
            // options, and compositionParDefaut is its default.
            Params.AddParam(new Param("OptionsToolBox",                         "ToolBarCompo",                 "Composition de la barre d'outils"  .Translate(), ParamType.SortedMultiList, compositionParDefaut, ParamLocation.CurrentMachine , "Disposition et composition de votre boite à outils."     .Translate(), Entries.ToArray()));
        }

        /// <summary>
        /// Copies stored values onto Options.Theme and Options.Comportement key by key. Theme
        /// values are read with the indexer and direct casts, so each key must hold a value of the
        /// type declared in SetParamsList. Behaviour values go through GetInt and GetBool instead.
        /// Renaming a key in either method without the other breaks the read.
        /// </summary>
        public override void ApplyParams(ParamsValues Options)
        {
            // Lets the base class apply its values first, before this plugin sets the theme and
            // behaviour fields.
            base.ApplyParams(Options);
            
            // thèmes
            #region theme
            TemplateObjet.ParamsControl.PreParamsTheme theme = Options.Theme;
            // Every colour read here goes through Drawsplus.AlphaToSolidColor before it is
            // assigned. This matters most for ParamsCouleurLigne1, whose default is the only one
            // declared with a partial alpha (76).
            theme.ParamsCouleurLigne1               = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurLigne1"]);
            // Unboxing cast: the stored value must be a bool. A null or another type throws, just
            // as the Color casts in this region do.
            theme.ParamsUneligneSur2                = (bool)Options["ParamsUneligneSur2"];
            theme.ParamsCouleurLigne2               = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurLigne2"]);
            theme.ParamsCouleurText                 = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurText"]);
            theme.ParamsCouleurTextTotal            = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurTextTotal"]);
            theme.ParamsCouleurfond1                = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurfond1"]);
            theme.ParamsDegrade                     = (bool)Options["ParamsDegrade"];
            theme.ParamsCouleurfond2                = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurfond2"]);
            theme.ParamsCouleurSelect               = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurSelect"]);
            theme.ParamsCouleurGrille               = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurGrille"]);
            theme.ParamsCouleurEcriture             = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurEcriture"]);
            theme.ParamsCouleurSaisie               = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurSaisie"]);
            theme.ParamsCouleurTextMenu             = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurTextMenu"]);
            theme.ParamsCouleurSelecteMenu          = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurSelecteMenu"]);
            theme.ParamsBar                         = (bool)Options["ParamsBar"];
            // Not taken from Options: ParamsThemeXp is set to true on every call, and no Param
            // with that key is declared in SetParamsList.
            theme.ParamsThemeXp                     = true;
            theme.ParamsCouleurBarMenu              = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurBarMenu"]);
            theme.ParamsCouleurFondMenu             = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurFondMenu"]);
            theme.ParamsCouleurSeparateur1          = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurSeparateur1"]);
            theme.ParamsCouleurSeparateur2          = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurSeparateur2"]);
            theme.ParamsCouleurFondTotal            = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurFondTotal"]);
            theme.ParamsCouleurImportant1           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurImportant1"]);
            theme.ParamsCouleurImportant2           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurImportant2"]);
            theme.ParamsCouleurImportant3           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurImportant3"]);
            // Font is a reference type, so these casts pass a null value through, whereas the
            // Color and bool casts above are unboxing conversions that need a value of exactly
            // that type.
            theme.ParamsFontEntete                  = (Font)Options["ParamsFontEntete"];
            theme.ParamsFontLigne                   = (Font)Options["ParamsFontLigne"];
            theme.ParamsFontMenu                    = (Font)Options["ParamsFontMenu"];
            theme.ParamsTransparencyUserAlert       = (Int32)(255 - 2.55f * Convert.ToDouble(Options["ParamsUserAlertTransparency"]));
            // Key and field names differ here: ParamsUserAlertBackColor goes to
            // ParamsCouleurUserAlertTBack, and ParamsUserAlertTitleForeColor goes to
            // ParamsCouleurUserAlertTitle on the next line.
            theme.ParamsCouleurUserAlertTBack       = Drawsplus.AlphaToSolidColor((Color)Options["ParamsUserAlertBackColor"]);
            theme.ParamsCouleurUserAlertTitle       = Drawsplus.AlphaToSolidColor((Color)Options["ParamsUserAlertTitleForeColor"]);
            // The four Graph3D keys map to fields that insert "Graph" after "ParamsCouleur".
            theme.ParamsCouleurGraphBackground      = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurBackground"]);
            theme.ParamsCouleurGraphBase            = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurBase"]);
            theme.ParamsCouleurGraphNiveauZero      = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurNiveauZero"]);
            theme.ParamsCouleurGraphPans            = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurPans"]);
            // The six "Web" colours keep their key names as field names.
            theme.ParamsCouleurFondTitreHtml        = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurFondTitreHtml"]);
            theme.ParamsCouleurEcritureTitreHtml    = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurEcritureTitreHtml"]);
            theme.ParamsCouleurAlert1Html           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurAlert1Html"]);
            theme.ParamsCouleurAlert2Html           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurAlert2Html"]);
            theme.ParamsCouleurAlert3Html           = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurAlert3Html"]);
            theme.ParamsCouleurBordureHtml          = Drawsplus.AlphaToSolidColor((Color)Options["ParamsCouleurBordureHtml"]);
            #endregion theme
            
            // options
            #region comportement
            TemplateObjet.ParamsControl.PreParamsComportement comportement = Options.Comportement;
            // Behaviour values use the typed getters GetInt and GetBool rather than casts, each
            // looked up by the same string key.
            comportement.IdleMaxTime                = Options.GetInt("IdleMaxTime");
            comportement.AlertDurationSec           = Options.GetInt("AlertDurationSec");
            // ActiveLimiteDeBrowse is set to false and LimteDeBrowse to 1000 on every call.
            // Neither is tied to a Param declared in SetParamsList.
            comportement.ActiveLimiteDeBrowse       = false;
            comportement.LatenceDeChangementDeLigne = Options.GetInt("LatenceDeChangementDeLigne");
            comportement.LatenceDeSaisie            = Options.GetInt("LatenceDeSaisie");
            comportement.LimteDeBrowse              = 1000;
            comportement.ActiveRechercheAvancer     = Options.GetBool("ActiveRechercheAvancer");
            comportement.LantenceRechercheAvancer   = Options.GetInt("LantenceRechercheAvancer");
            // The four slideshow keys ParamsDiversSqlPhoto* and ParamsDiversSqlClientPhotoMAXSIZE
            // map to fields prefixed Diaporama.
            comportement.DiaporamaModificationEnLigne= Options.GetBool("ParamsDiversSqlPhotoDE");
            comportement.DiaporamaDefaultSlideTime  = Options.GetInt("ParamsDiversSqlPhotoST");
            comportement.DiaporamaInsertPhotoMaxSize= Options.GetInt("ParamsDiversSqlPhotoMAXSIZE");
            comportement.DiaporamaInsertClientPhotoMaxSize= Options.GetInt("ParamsDiversSqlClientPhotoMAXSIZE");
            // param_tailledefaut feeds TailleDefaut and param_taillegt feeds NombreMaxTaille; the
            // field names do not follow the key names.
            comportement.TailleDefaut               = Options.GetInt("param_tailledefaut");
            comportement.NombreMaxTaille            = Options.GetInt("param_taillegt");
            comportement.ErrorBullDurationSec       = Options.GetInt("ErrorBullDurationSec");
            comportement.PreChargementListe         = Options.GetBool("PreChargementListe");
            #endregion comportement
        }

        /// <summary>
        /// The plugin reports this fixed string as its name, independent of the class name
        /// PluginParametrage.
        /// </summary>
        protected override String GetName()
        {
            return "Utils2";
        }

        /// <summary>
        /// Exposes no entries, so this plugin adds no menu items. When SetParamsList walks every
        /// plugin for toolbox choices, this one contributes nothing.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // A new zero-length array rather than null, so a foreach over this plugin's entries,
            // like the one in SetParamsList, simply runs zero times.
            return new PluginEntry[0]; ;
        }
    }
}
