/*
 * Lists every concrete IUtilitaires subclass of this assembly, lets the user pick a replication
 * service, and runs the chosen utility on a background thread. A launch shows the utility's
 * optional dialog, asks it for a log title, then hands it to Executer, which registers it under a
 * fresh ProgressTraitment. That traitment, kept in _Traitment, doubles as the busy flag: while it
 * is set, no second launch starts and Annuler cancels it. Utilities report through AddLog and
 * DoProgress, which pass every UI change through Invoquer so the worker thread can call them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RepClient;
using TemplateObjet;
using LoadResources;

namespace TechUtils
{
    /// <summary>
    /// Fenêtre principale : liste des utilitaires (toutes les classes IUtilitaires de l'exécutable),
    /// lancement de l'utilitaire choisi dans un thread, progression et journal.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Service chosen in cmbServices; it stays null until a selection, and a launch is refused
        /// while it is null.
        /// </summary>
        private RepConfig _Configuration;
        /// <summary>Traitement parent de l'utilitaire en cours, null quand rien ne tourne</summary>
        private ProgressTraitment _Traitment;

        /// <summary>
        /// Lit les services de réplication de la machine dans le fichier donné par l'argument
        /// «conf=», sinon dans /etc/rensaren/repdconf.xml, comme la console du service.
        /// </summary>
        public MainForm()
            : this(null)
        {
            string ConfPath = Path.DirectorySeparatorChar + "etc" + Path.DirectorySeparatorChar + "rensaren" + Path.DirectorySeparatorChar + "repdconf.xml";
            // The prefix test ignores case but the path keeps its own. When several conf=
            // arguments are given, the last one wins.
            foreach (string arg in Environment.GetCommandLineArgs())
                if (arg.ToLower().StartsWith("conf="))
                    ConfPath = arg.Substring("conf=".Length);
            try
            {
                // The chained constructor received null and skipped SetConfigurations, so the
                // services are loaded here instead.
                SetConfigurations(RepConfigsCollection.LoadFromXmlFileWithError(ConfPath));
            }
            catch (Exception E)
            {
                // A failed read is logged and the form still opens; with no service selected,
                // Lancer stays disabled.
                AddLog(LoadPack.StringFormat("Impossible de lire la configuration «{0}» : {1}", ConfPath, E.Message), IUtilitaires.LogType.Titre);
            }
        }

        public MainForm(RepConfigsCollection Configurations)
        {
            InitializeComponent();

            List<IUtilitaires> Utilitaires = new List<IUtilitaires>();
            // Each found type needs a public parameterless constructor, or CreateInstance throws
            // and the form cannot be built.
            foreach (Type T in typeof(IUtilitaires).Assembly.GetTypes())
                if (T.IsSubclassOf(typeof(IUtilitaires)) && !T.IsAbstract)
                    Utilitaires.Add((IUtilitaires)Activator.CreateInstance(T));
            // Sorted by ToString, which is also the text the ListBox shows. These instances only
            // serve as list entries; each launch creates a new one.
            Utilitaires.Sort(delegate(IUtilitaires a, IUtilitaires b) { return String.Compare(a.ToString(), b.ToString()); });
            lstUtilitaires.Items.AddRange(Utilitaires.ToArray());

            // Stays disabled until a service is selected.
            btnLancer.Enabled = false;
            if (Configurations != null)
                SetConfigurations(Configurations);
        }

        /// <summary>Un service par entrée de la liste ; les utilitaires travaillent sur celui choisi</summary>
        private void SetConfigurations(RepConfigsCollection Configurations)
        {
            // Setting index 0 raises SelectedIndexChanged, which fills _Configuration and enables
            // Lancer. An empty collection leaves both unset.
            cmbServices.Items.AddRange(Configurations.RepServices.ToArray());
            if (cmbServices.Items.Count > 0)
                cmbServices.SelectedIndex = 0;
        }

        private void cmbServices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Configuration = (RepConfig)cmbServices.SelectedItem;
            lblConfiguration.Text = LoadPack.StringFormat("Base {0}:{1}/{2}",
                _Configuration.SQLServerURL.Host, _Configuration.SQLServerURL.Port, _Configuration.SQLServerURL.Path);
            // Only re-enabled when no utility is running; otherwise the worker's finally does it.
            btnLancer.Enabled = _Traitment == null;
        }

        private void btnLancer_Click(object sender, EventArgs e)
        {
            // The list's DoubleClick shares this handler and ignores the button's Enabled state,
            // so these checks are what actually block a second or unconfigured launch.
            if (lstUtilitaires.SelectedItem == null || _Traitment != null || _Configuration == null)
                return;
            // Une nouvelle instance à chaque lancement : un traitement annulé le reste.
            IUtilitaires Utilitaire = (IUtilitaires)Activator.CreateInstance(lstUtilitaires.SelectedItem.GetType());
            // Set before OnUserInterfaceLaunch, because that hook may already read Configuration
            // (RestoreBDD checks IsMasterRep there).
            Utilitaire.Configuration = _Configuration;
            Utilitaire.ParentForm = this;
            string Titre;
            try
            {
                Form Interface = Utilitaire.OnUserInterfaceLaunch();
                try
                {
                    // Any dialog result other than OK cancels the launch, and the finally still
                    // disposes the dialog.
                    if (Interface != null && Interface.ShowDialog(this) != DialogResult.OK)
                        return;
                    // Read before the dialog is disposed, since the hook copies the user's input
                    // out of it.
                    Titre = Utilitaire.OnUserInterfaceLaunched(Interface);
                }
                finally
                {
                    if (Interface != null)
                        Interface.Dispose();
                }
            }
            catch (Exception E)
            {
                // An exception from either hook stops the launch. For example, RestoreBDD on a
                // secondary service ends here with its message.
                MessageBox.Show(this, E.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Executer(Utilitaire, Titre);
        }

        /// <summary>
        /// Lance l'utilitaire, déjà paramétré, dans un thread ; Annuler arrête le traitement parent
        /// et donc l'utilitaire à son prochain CancelCheck.
        /// </summary>
        internal void Executer(IUtilitaires Utilitaire, string Titre)
        {
            ProgressTraitment Traitment = new ProgressTraitment();
            Traitment.Register(Utilitaire);
            // Set on the UI thread before the worker starts, so a click arriving immediately after
            // is already refused.
            _Traitment = Traitment;
            btnLancer.Enabled = false;
            btnAnnuler.Enabled = true;
            progressBar.Value = 0;
            AddLog(Titre, IUtilitaires.LogType.Titre);

            Thread Execution = new Thread(delegate()
            {
                try
                {
                    Utilitaire.Run(Traitment);
                }
                catch (CancelException)
                {
                    AddLog(LoadPack.Translate("Utilitaire annulé !"), IUtilitaires.LogType.Titre);
                }
                catch (Exception E)
                {
                    AddLog(LoadPack.StringFormat("Erreur : {0}", E.Message), IUtilitaires.LogType.Titre);
                    // Each nested cause gets its own gray line. For example, a failed GRANT in
                    // RestoreBDD shows the wrapper's message in bold and the SQL error beneath it.
                    for (Exception Inner = E.InnerException; Inner != null; Inner = Inner.InnerException)
                        AddLog(Inner.Message, IUtilitaires.LogType.Infos);
                }
                finally
                {
                    // Runs after success, cancellation or error alike, restoring the idle state on
                    // the UI thread.
                    Invoquer(delegate()
                    {
                        _Traitment = null;
                        btnLancer.Enabled = true;
                        btnAnnuler.Enabled = false;
                        progressBar.Value = 0;
                    });
                }
            });
            // A background thread does not keep the process alive, so closing the form ends a
            // running utility with it.
            Execution.IsBackground = true;
            Execution.Start();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            // This only requests cancellation; the utility stops at its next CancelCheck, and the
            // buttons are reset by the worker's finally.
            if (_Traitment != null)
                _Traitment.UserCancel();
        }

        /// <summary>Avancement de l'utilitaire en cours, en pourcentage</summary>
        public void DoProgress(int Pourcent)
        {
            // Pourcent must lie within the bar's default range of 0 to 100, or setting Value
            // throws on the UI thread.
            Invoquer(delegate() { progressBar.Value = Pourcent; });
        }

        /// <summary>Ajoute une ligne au journal : titres en gras, informations en gris et en retrait</summary>
        public void AddLog(string Texte, IUtilitaires.LogType Type)
        {
            Invoquer(delegate()
            {
                // Infos lines are indented by four spaces; Step lines keep the default font and
                // color.
                ListViewItem Item = new ListViewItem(Type == IUtilitaires.LogType.Infos ? "    " + Texte : Texte);
                if (Type == IUtilitaires.LogType.Titre)
                    Item.Font = new Font(lvLog.Font, FontStyle.Bold);
                else if (Type == IUtilitaires.LogType.Infos)
                    Item.ForeColor = Color.Gray;
                lvLog.Items.Add(Item);
                Item.EnsureVisible();
            });
        }

        private void Invoquer(MethodInvoker Action)
        {
            // Until the handle exists, BeginInvoke cannot be used, so the action runs directly, as
            // with the constructor's log of a configuration error. BeginInvoke queues without
            // waiting, so the worker never blocks on the UI.
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(Action);
            else
                Action();
        }
    }
}
