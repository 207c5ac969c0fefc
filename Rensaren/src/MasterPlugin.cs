/*
 * Supplies the system and utilities menus to the plug-in manager and tracks new-message counts
 * pushed by the replication service. NewMsgAlerter parses each NEWMSG notice. If a user with a
 * profile is logged in, it marshals DisplayNewMsg onto the main window's thread. Otherwise it
 * parks the count in _PreLoginMsg, which AfterLogin replays and BeforeDisconnect clears.
 * DisplayNewMsg shows an alert and writes the count onto the mail entry that GetEntries creates
 * and keeps. ApplyParams pushes saved settings back into the running program and restarts the
 * current display.
 */
using System;
using System.Configuration;
using Microsoft.Win32;

using RepClient;
using LienSGBDM;
using Rensaren.Configuration;
using Rensaren.Utilitaires;
using Rensaren.GestionConnexions;

using ObnoTor;
using ImpressionDirect;
using ImpressionDirect.Afficheur;
using System.Windows.Forms;

using LoadResources;
using IMailer;
using JaldaNex;

using BaseSetup;
using BaseSetup.Profils;

using CronDesigner;
using SqlPhotosCollection.MiniPhoto;

using NetworkLayer.Comm;
using NetworkLayer;

using logger;

using ParamXml;
using PlugIns;
using LogApplicatif;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;

namespace Rensaren
{
    public class MasterPlugin : Plugin
    {
        /// <summary>
        /// Matches DisplayNewMsg so it can be queued through BeginInvoke with the count as its only
        /// argument.
        /// </summary>
        private delegate void MsgDisplayer(int NbMsg);
        /// <summary>
        /// Created by GetEntries and reused by DisplayNewMsg and NewSessionStarted, so the badge
        /// and the launch act on the same menu entry; DisplayNewMsg skips the badge while it is
        /// still null.
        /// </summary>
        private PluginEntry _MailPluginEntry = null;

        protected override int GetPriority()
        {
            return 100;
        }

        protected override string GetName()
        {
            return "system";
        }

        /// <summary>
        /// Count received while no profiled user was logged in; 0 means nothing is waiting to be
        /// shown.
        /// </summary>
        private int _PreLoginMsg = 0;
        /// <summary>
        /// Last count parsed from a NEWMSG notice, including 0; NewSessionStarted reads it to
        /// decide whether to open the mailbox, then resets it.
        /// </summary>
        private int LastNbMessages = 0;

        /// <summary>
        /// The notice and login hooks are attached only on a full registration; otherwise the
        /// plug-in gets the base registration alone and does not track messages.
        /// </summary>
        public override void Registering(PlugIns.PluginManager Manager, bool FullRegister)
        {
            base.Registering(Manager, FullRegister);
            if (FullRegister)
            {
                // NEWMSG notices carry the unread count as their text and are routed to
                // NewMsgAlerter.
                SGBDM.Replicateur.InterceptNotice("NEWMSG", NewMsgAlerter);
                SGBDM.Replicateur.AfterLogin += new RepClient.RepClientLoginEventHandler(Replicateur_AfterLogin);
                SGBDM.Replicateur.BeforeDisconnect += new RepClient.RepClientEventHandler(Replicateur_BeforeDisconnect);
            }
        }

        /// <summary>
        /// Dropping the parked count on disconnect keeps a count meant for the session being closed
        /// from being shown after the next login.
        /// </summary>
        private void Replicateur_BeforeDisconnect(RepStream Replicateur)
        {
            _PreLoginMsg = 0;
        }

        /// <summary>
        /// Replays a count that arrived before login, now that a user is known.
        /// </summary>
        private void Replicateur_AfterLogin(ProgressTraitment Traitment, RepStream Replicateur, RepClient.RepMessaging.RepConnectedUser Infos)
        {
            if (_PreLoginMsg > 0)
            {
                // BeginInvoke queues DisplayNewMsg on the main window's thread without waiting, as
                // WinForms controls must be touched from the thread that owns them.
                WindowsManager.Manager.MainWindow.BeginInvoke(new MsgDisplayer(DisplayNewMsg), _PreLoginMsg);
                // Reset so the same parked count is not shown again at a later login.
                _PreLoginMsg = 0;
            }
        }

        private bool NewMsgAlerter(VNWClient Client, string NoticeHead, string NoticeMsg)
        {
            // Convert.ToInt32 turns the notice text into the count, e.g. "3" gives 3 and null
            // gives 0; text that is not an integer throws FormatException out of this handler.
            LastNbMessages = System.Convert.ToInt32(NoticeMsg);
            // A count of 0 or less stops here: no alert is shown, the mail entry's text is left as
            // it was, and the parked count is kept.
            if (LastNbMessages > 0)
            {
                // A logged-in user needs a non-empty profile number to be alerted at once; without
                // one the count is parked instead. A later notice replaces a parked count rather
                // than adding to it, e.g. "2" then "5" before login leaves 5.
                if ((SGBDM.Replicateur.CurrentUser != null) && (SGBDM.Replicateur.CurrentUser.No_Profil != ""))
                {
                    WindowsManager.Manager.MainWindow.BeginInvoke(new MsgDisplayer(DisplayNewMsg), LastNbMessages);
                }
                else
                {
                    _PreLoginMsg = LastNbMessages;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs on the UI thread, queued from NewMsgAlerter or AfterLogin; the alert is shown only
        /// for a positive count, but the badge is written whenever the mail entry exists.
        /// </summary>
        private void DisplayNewMsg(int NbMsg)
        {
            if (NbMsg > 0)
            {
                string Titre = "";
                // 1 selects the singular wording; 4 gives "Vous avez 4 nouveaux messages" through
                // StringFormat.
                if (NbMsg < 2)
                {
                    Titre = LoadPack.Translate("Vous avez un nouveau message");
                }
                else
                {
                    Titre = LoadPack.StringFormat("Vous avez {0} nouveaux messages", NbMsg);
                }
                // Uses the "mail" icon key, as the mail entry does, and the current user's alert
                // duration in seconds.
                GeneralAlertWindow Alerte = new GeneralAlertWindow("mail", Titre, Parametre.CurrentUser.Params.Comportement.AlertDurationSec);
            }
            if (_MailPluginEntry != null)
            {
                PluginEntry.CustomInfosEventArgs CustomInfos = new PluginEntry.CustomInfosEventArgs();
                // The badge text is the count as a string, e.g. "4", or an empty string when the
                // count is not positive.
                if (NbMsg > 0)
                {
                    CustomInfos.TextInfos = NbMsg.ToString();
                }
                else
                {
                    CustomInfos.TextInfos = "";
                }
                _MailPluginEntry.PostCustomInfos(CustomInfos);
            }
        }
        /// <summary>
        /// If the last notice announced messages, the mailbox is opened when the session starts;
        /// resetting afterwards keeps the next session from reopening it for the same count.
        /// </summary>
        public override void NewSessionStarted()
        {
            base.NewSessionStarted();
            if (LastNbMessages > 0)
            {
                _MailPluginEntry.Launch();
            }
            LastNbMessages = 0;
        }
        protected override PluginEntry[] GetEntries()
        {
            // Menu paths are translated segments joined by "|", e.g. "S&ystème|&Fenêtres actives",
            // and "&" marks the WinForms access key of a segment.
            string CurrentMenu = LoadPack.Translate("S&ystème") + "|";
            string SubCurrentMenu = CurrentMenu + LoadPack.Translate("&Configuration") + "|";

            VFormPluginEntry FenetreActive = new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Fenêtres actives"), "", typeof(FenetreActive), CSTRights.NoRightsNeeded);
            // Lets the FenetreActive class react when its menu item is built, through its static
            // handler.
            FenetreActive.EvCreationMenuItem += new System.EventHandler(Rensaren.Utilitaires.FenetreActive.EvCreationMenuItem);

            // Kept in a field so the message alert can set its badge and NewSessionStarted can
            // launch it.
            this._MailPluginEntry = new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Ma messagerie"), "mail", typeof(MsgReceiptBox), CSTRights.Connected);

            // The array order is the menu order. Most separators carry a right matching the
            // entries of the group they precede, e.g. LogApplicatif_Read before the system
            // journal. The disconnect and quit items run DecoClass and QuitClass. The last entry
            // is an add-on tab rather than a menu item: it places CronTabUserList in the
            // vContainer of BaseSetup.ParamProfilsModif.
            return new PluginEntry[] 
            {
                FenetreActive,
                new PluginMenuSeparator(CurrentMenu, CSTRights.NoRightsNeeded),

                _MailPluginEntry,
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("Mes tâches &automatisées..."), "", typeof(UserCronTab), CSTRights.Admin_TacheCron_Read, CSTRights.Admin_TacheCron_Write),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Changer mon mot de passe"), "", typeof(ChangePassword), CSTRights.Connected),

                new PluginMenuSeparator("", CurrentMenu, CSTRights.Connected),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("&Paramétrages"), "", typeof(Parametrage.WinParams), CSTRights.Connected),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("&Schéma de la réplication"), "", typeof(VisualRepConf), CSTRights.Admin_ViewRep, CSTRights.Admin_ConfigRep),
                new PluginMenuSeparator("", CurrentMenu, CSTRights.Admin_ChangeProfils),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("Gestion des &groupes d'utilisateurs"), "", typeof(ParamGroupeProfils), CSTRights.GroupeDroits),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("Gestion des &utilisateurs"), "", typeof(ParamProfils), CSTRights.Admin_ChangeProfils),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("Gestion des &tâches automatisées..."), "", typeof(GeneralCronTab), CSTRights.Admin_ChangeProfils),

                new PluginMenuSeparator("", CurrentMenu, CSTRights.LogApplicatif_Read),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Journaux du système"), "journal_appli", typeof(ListeLog), CSTRights.LogApplicatif_Read),

                new PluginMenuSeparator("", CurrentMenu, CSTRights.Connected),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("Se &connecter..."), typeof(ConnectionUtilisateur), false),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("Se &déconnecter..."), typeof(DecoClass), false, CSTRights.Connected),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("&Quitter"), typeof(QuitClass), false),

                new PluginWindowsAddonTab("BaseSetup.ParamProfilsModif", "vContainer", "-", typeof(CronTabUserList), CSTRights.Connected)
            };
        }
        /// <summary>
        /// Both parameters are stored for the current machine; the support server's default is the
        /// value currently held by ListeLog.ServeurSMTPSupport.
        /// </summary>
        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);
            Params.AddParam(new Param("OptionsGenerales", "GeneralEnableNotifyIcon", LoadPack.Translate("Montrer l'icône de notification"), 
                ParamType.Bool, false, ParamLocation.CurrentMachine, 
                LoadPack.Translate("Rensaren doit-il apparaître dans la barre des icônes de notifications ?")));
            // The relay that mails the reports to the support (SupportForm, 052's journal), a machine
            // setting; its port is the SMTP one of the program's configuration (mailSettings), 25.
            Params.AddParam(new Param("Network", "ParamsServeurSMTPSupport", LoadPack.Translate("Serveur de courrier du support"),
                ParamType.Text, LogApplicatif.ListeLog.ServeurSMTPSupport, ParamLocation.CurrentMachine,
                LoadPack.Translate("Serveur SMTP par lequel partent les rapports envoyés au support")));
        }
        /// <summary>
        /// Applied settings reach the main window, the support mail server and the icon pack.
        /// </summary>
        public override void ApplyParams(ParamsValues Options)
        {
            base.ApplyParams(Options);
            // The cast requires the main window to be a formRensaren; any other type throws
            // InvalidCastException before any setting is applied.
            formRensaren MainWin = (formRensaren)WindowsManager.Manager.MainWindow;
            MainWin.EnableNotify(Options.GetBool("GeneralEnableNotifyIcon"));
            // Writing the static back also changes the default that the next SetParamsList offers
            // for this parameter.
            LogApplicatif.ListeLog.ServeurSMTPSupport = Options.GetString("ParamsServeurSMTPSupport");
            // Cancels, ends and begins the current display again with the main window as owner,
            // restarting it after the settings change.
            GestionAfficheur.AfficheurEnCours.SystemCancel();
            GestionAfficheur.AfficheurEnCours.EndExecute();
            GestionAfficheur.AfficheurEnCours.BeginExecute(WindowsManager.Manager.MainWindow);
            try
            {
                string LangPack = "";
                try
                {
                    // Maps the stored value to its enum member name and reads the assembly from
                    // that member's IconPackDllAttribute. An undefined value gives a null name and
                    // makes GetField throw, and a member without the attribute makes the [0] index
                    // throw. Both failures are swallowed, leaving LangPack empty.
                    string ItemString = Enum.GetName(typeof(TypeParametre.IconPacks), Options["ParamsIconPack"]);
                    System.Reflection.FieldInfo EnumInfo = typeof(TypeParametre.IconPacks).GetField(ItemString);
                    TypeParametre.IconPackDllAttribute Att = (TypeParametre.IconPackDllAttribute)EnumInfo.GetCustomAttributes(typeof(TypeParametre.IconPackDllAttribute), false)[0];
                    LangPack = Att.Assembly;
                }
                catch
                {
                }
                // The pack is switched only when one was resolved and differs from the loaded one,
                // so applying unchanged settings does not reload icons.
                if ((LangPack != "") && (LoadPack.CurrentIconPack != LangPack))
                {
                    MainWin.ChangeIconPack(LangPack);
                }
            }
            catch (Exception Ex)
            {
                // Errors from ChangeIconPack are logged instead of thrown, so UpdateLogsLayer
                // below still runs.
                logger.RensarenLogs.logs.AddError(Ex);
            }
            MainWin.UpdateLogsLayer();
        }
    }

    /// <summary>
    /// Supplies the Utilitaires menu with its Base de données and Pocket PC submenus. Its priority
    /// is 9999, against 100 for MasterPlugin.
    /// </summary>
    public class UtilsPlugin : Plugin
    {
        protected override int GetPriority()
        {
            return 9999;
        }

        protected override string GetName()
        {
            return "Utils0";
        }

        protected override PluginEntry[] GetEntries()
        {
            string CurrentMenu = LoadPack.Translate("&Utilitaires") + "|";

            // Both submenu paths start with the same translated root, so they nest under the
            // Utilitaires menu built from CurrentMenu.
            string BaseMenu = LoadPack.Translate("&Utilitaires") + "|" + LoadPack.Translate("&Base de données") + "|";
            string PocketMenu = LoadPack.Translate("&Utilitaires") + "|" + LoadPack.Translate("&Pocket PC") + "|";

            // "&&" in a translated text shows a literal "&" in a WinForms menu rather than an
            // access key. Entries such as Impression écran and Support technique pass no right at
            // all.
            return new PluginEntry[] 
            {
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Chercher les mises à jour..."), "", typeof(SearchUpdates), CSTRights.Admin_SearchUpdates),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("Mise à &jour du système de gestion de bases de données"), "", typeof(Rensaren.Utilitaires.Upgrade_db), CSTRights.Connected),
                new PluginMenuSeparator("", CurrentMenu, CSTRights.Admin_SearchUpdates),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Impression écran"), "printscreen", typeof(Screenshot)),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Support technique"), "", typeof(SupportForm)),
                new PluginMenuSeparator("", CurrentMenu),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Infos service"), "", typeof(WhoisBox), CSTRights.Connected),
                new PluginMenuSeparator("", CurrentMenu, CSTRights.Connected),
                new PluginMenuEntry("", BaseMenu + LoadPack.Translate("&Sauvegarde de la base"), "", typeof(SaveBDD), CSTRights.Admin_SaveBDD),
                new PluginMenuEntry("", BaseMenu + LoadPack.Translate("&Mode test/isolation"), "", typeof(GestionIsolation), CSTRights.Admin_ControlIsolation),
                new PluginMenuEntry("", BaseMenu + LoadPack.Translate("&Resynchronisation totale && générale"), "", typeof(Resync), CSTRights.Admin_Resync),
                new PluginMenuSeparator("", BaseMenu, CSTRights.Admin_LocalResync),
                new PluginMenuEntry("", BaseMenu + LoadPack.Translate("&Resynchronisation du service local"), "", typeof(LocalResync), CSTRights.Admin_LocalResync),
                new PluginMenuSeparator("", BaseMenu, CSTRights.Admin_RestoreBDD),
                new PluginMenuEntry("", BaseMenu + LoadPack.Translate("R&estauration de la base"), "", typeof(RestoreBDD), CSTRights.Admin_RestoreBDD),
                new PluginMenuSeparator("", BaseMenu, CSTRights.Connected),
                new VFormPluginEntry("", BaseMenu + LoadPack.Translate("&Schéma de la base"), "", typeof(FormBaseInfo), CSTRights.Admin_ChangeOtherRigths),
                new VFormPluginEntry("", BaseMenu + LoadPack.Translate("&Benchmark SGBDM"), "", typeof(SGBDMBenchMark), CSTRights.Connected),
                new PluginMenuSeparator("", CurrentMenu, CSTRights.ImportExport_Themes),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("Exporter mon &thème graphique..."), "", typeof(Parametrage.ExportTheme), CSTRights.ImportExport_Themes),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("Importer un &thème graphique..."), "", typeof(Parametrage.ImportTheme), CSTRights.ImportExport_Themes),
                new PluginMenuSeparator(CurrentMenu),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Diffuser un message instantané"), "", typeof(SendLiveMsg), CSTRights.Admin_SayMsg),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("&Annuaire"), "annuaire", typeof(Annuaire), CSTRights.Connected),
                new VFormPluginEntry("", CurrentMenu + LoadPack.Translate("Mini &Photos"), "miniphoto", typeof(MiniPhoto), CSTRights.Photo_Read),
                new PluginMenuSeparator(CurrentMenu),
                new PluginMenuEntry("", PocketMenu + LoadPack.Translate("&Communication"), "propa_in", typeof(SolveRio.SolveRio), CSTRights.SolveRio_Use),
                new PluginMenuSeparator(CurrentMenu),
                new PluginMenuEntry("", CurrentMenu + LoadPack.Translate("&Préparations d'impression"), "", typeof(CronDesigner.PreparationImpression.PrepasImpression), CSTRights.PrepaImpression_Gestion)
            };
        }
    }
}
