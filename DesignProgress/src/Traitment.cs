using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using ObnoTor;

namespace DesignProgress
{
    /// <summary>
    /// objet de traitement liée à la thread
    /// </summary>
    public class Traitment : TemplateObjet.ProgressTraitment
    {
        public delegate void TraitmentEventHandler(Traitment Source, TemplateObjet.ProgressStats Stats);
        public delegate void TraitmentCompleteEventHandler(Traitment Source, Exception Error, ref bool ExceptionHandled);
        public delegate void TraitmentEventProgressWindowGetVisibleHandler(Traitment Source, ObnoTor.VForm ProgressWindow);
        private delegate void EndInvokeTraitmentProc(Exception ex);
        private delegate void ReturnInvokeTraitmentProc();

        /// <summary>
        /// le mutex pour la classe de traitement
        /// </summary>
        public Mutex MutexTraitement = new Mutex();
        /// <summary>
        /// A Windows Forms timer, so LaunchWaitWindow fires on the thread that owns the message
        /// loop where BeginExecute started it, not on the worker thread.
        /// </summary>
        private System.Windows.Forms.Timer _Timer = new System.Windows.Forms.Timer();
        private bool _Cacher = false;
        public bool Cacher
        {
            get { return _Cacher; }
            set { 
                _Cacher = value;
                // Marshals to the parent window's thread because the progress form may only be
                // touched there; with no parent window only the flag is stored.
                if (this._InvokeCtrl != null)
                {
                    this._InvokeCtrl.Invoke(new ThreadStart(delegate() {
                        this._GestionCacheCache();
                    }));
                }
            }
        }
        protected Exception _InvokeErr = null;

        /// <summary>
        /// applique la variable CACHER à la fenetre de progression
        /// </summary>
        private void _GestionCacheCache()
        {
            if (this._Cacher)
            {
                if (this._ProgressForm != null)
                {
                    this._ProgressForm.Visible = false;
                }
            }
            else
            {
                if (this._ProgressForm != null)
                {
                    // ForceVisible runs before Visible is set to true, so a form kept hidden by
                    // its own visibility rules can be shown again.
                    this._ProgressForm.ForceVisible();
                    this._ProgressForm.Visible = true;
                }
            }
        }

        /// <summary>
        /// le titre de avertissement (fenetre d'attente) par défaut
        /// </summary>
        static private string _DefaultMainTitle = "";
        /// <summary>
        /// le titre déscription (fenetre d'attente) de l'action en cours par défaut
        /// </summary>
        static private string _DefaultDescTitle = "";
        /// <summary>
        ///  la déscription (fenetre d'attente) de l'action en cours par défaut
        /// </summary>
        static private string _DefaultDescExplain = "";

        /// <summary>
        /// Loads the default titles once, before any instance can read _DefaultMainTitle as its
        /// initial title.
        /// </summary>
        static Traitment()
        {
            ReloadTitlesCache();
        }

        /// <summary>
        /// quand le chargement des ressources changent on recharge aussi les libellés
        /// </summary>
        static public void ReloadTitlesCache()
        { 
            // Each instance copies _DefaultMainTitle when it is built, so a reload reaches only
            // the instances created after it.
            Traitment._DefaultMainTitle = LoadResources.LoadPack.Translate("Traitement de données");
            Traitment._DefaultDescTitle = LoadResources.LoadPack.Translate("Traitement de données");
            Traitment._DefaultDescExplain = LoadResources.LoadPack.Translate("Le programme est en train de traiter des données, cette opération peut prendre un peu de temps, merci de bien vouloir patienter...");
        }

        /// <summary>
        /// evenement levé à chaque tour de traitement
        /// </summary>
        public event TraitmentEventHandler TraitmentProc;
        /// <summary>
        /// evenement levé à chaque tour de traitement
        /// </summary>
        public event TraitmentEventHandler GraphicProc;
        /// <summary>
        /// evênement déclenché à la fin d'un traitement
        /// </summary>
        public event TraitmentCompleteEventHandler TraitmentComplete;
        /// <summary>
        /// evenement déclenché aVANT la mise en visible de la fenetre de progression
        /// </summary>
        public event TraitmentEventProgressWindowGetVisibleHandler ProgressWindowGetVisible;

        /// <summary>
        /// renvoi les données du contexte
        /// </summary>
        public object[] ContextDatas { get { return (object[])base.ContextData; } }
        /// <summary>
        /// renvoi les données de retour du contexte
        /// </summary>
        public object[] ContextReturnDatas { get { return (object[])base.ContextReturnData; } }
        /// <summary>
        /// fenetre de progression associée
        /// </summary>
        public ObnoTor.VForm ProgressWindow { get { return _ProgressForm; } }
        /// <summary>
        /// control associé à l'invocation du controle
        /// </summary>
        public Control GraphicsInvokeControl { get { return this._InvokeCtrl; } }
        /// <summary>
        /// vrai si le traitment est en cours d'execution
        /// </summary>
        public bool Executing { get { return this._TraitmentThread != null; } }
        /// <summary>
        /// le delay d'attente avant apparition de la fenetre de progression (en milliseconde)
        /// </summary>
        public int QuietTime { get { return _quietTime; } set { _quietTime = value; } }
        /// <summary>
        /// la possibilité de desactiver de force les composants SAISIE même avec un this Invoke controle personnalisé
        /// </summary>
        public bool DeactiveLesSaisie = true;
        /// <summary>
        /// Le manual reset event pour la synchro de début de thread
        /// </summary>
        private ManualResetEvent _ManualResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// durée en milliseconde avant le déclenchemenet de l'affichage de la boite de progression
        /// </summary>
        private int _quietTime = 2000;
        /// <summary>
        /// le titre du process
        /// </summary>
        public override string Title { get { return _Title; } set { _Title = value; } }
        /// <summary>
        /// la fenetre de progression
        /// </summary>
        private ObnoTor.VForm _ProgressForm;
        /// <summary>
        /// vrai si la fenetre de progression est affichée
        /// </summary>
        public bool ProgressWindowVisible { get { return this._ProgressForm != null; } }
        /// <summary>
        /// la thread liée au traitement
        /// </summary>
        private Thread _TraitmentThread = null;
        /// <summary>
        /// vrai si le traitement tourne dans une thread créée par BeginExecute
        /// </summary>
        private bool _ThreadDediee = false;
        /// <summary>
        /// prévu pour ne lever l'exception d'un traitement uniquement 
        /// si la thread appelante est en attente de la fin du traitement
        /// </summary>
        private bool _ThrowErrors;
        /// <summary>
        /// prévu pour ne lever l'exception d'un traitement uniquement 
        /// si la thread appelante est en attente de la fin du traitement
        /// </summary>
        public bool ThrowErrors { get { return _ThrowErrors; } set { _ThrowErrors = value; } }
        /// <summary>
        /// ferme la fenetre parent en cas d'erreur
        /// </summary>
        bool _CloseParentWindowOnError=false;
        /// <summary>
        /// ferme la fenetre parent en cas d'erreur
        /// </summary>
        public bool CloseParentWindowOnError { get{return _CloseParentWindowOnError;}set{_CloseParentWindowOnError=value;} }

        /// <summary>
        /// le titre du traitement
        /// </summary>
        protected string _Title=_DefaultMainTitle;
        /// <summary>
        /// la fenetre parent
        /// </summary>
        protected Form _InvokeCtrl = null;
        /// <summary>
        /// le verrou
        /// </summary>
        protected Mutex _verrou = new Mutex();
        /// <summary>
        /// flag si oui ou non la progression doit etre affichée
        /// </summary>
        protected bool _showProgress = true;

        /// <summary>
        /// constructeur par défaut des traitements
        /// </summary>
        public Traitment()
        {
            // Releases the input lock taken in BeginExecute once a cancel is requested; EndOfProc
            // and EndExecute call DecInterface again, so the count must tolerate these extra
            // decrements.
            Canceling += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (this._InvokeCtrl != null)
                {
                    Form ff = this._InvokeCtrl.FindForm();
                    if (ff != null && ff is ObnoTor.ThemeForm && this.DeactiveLesSaisie)
                    {
                        (this._InvokeCtrl as ObnoTor.ThemeForm).DecInterface(this);
                    }
                }

            }
            );
        }

        /// <summary>
        /// Chains to the default constructor so the cancel handler is attached before the title is
        /// replaced.
        /// </summary>
        public Traitment(string Title) : this() { this._Title = Title; }

        /// <summary>
        /// invocation du controle conforme pour le traitement graphique associé au traitement
        /// </summary>
        private void GraphicProcInvokation()
        {
            Exception ExInvoke = null;
            try
            {
                // Runs on the main window's thread through Invoke; an error is kept in _InvokeErr
                // instead of being thrown, so the worker thread decides how to report it.
                this.GraphicProc.Invoke(this, this.Stats);
            }
            catch (Exception Ex)
            {
                // Only the latest error is kept; each run overwrites _InvokeErr, and a successful
                // run sets it back to null.
                ExInvoke = Ex;
            }
            // on remonte l'exception pour la fenetre appelante
            this._InvokeErr = ExInvoke;
        }


        /// <summary>
        /// procèdure de thread
        /// </summary>
        private void ThreadProc()
        {
            // Holds the first error of the run; it is handed to EndOfProc and is null when the run
            // succeeds.
            Exception ex = null;
            // on attend que l'on soit autorisé à demarrer
            MutexTraitement.WaitOne();
            // MutexTraitement keeps runs of this instance from overlapping; it is released in the
            // finally so a failed run does not block the next one.
            try
            {
                // on signale que l'on peut partir
                _ManualResetEvent.Set();
                // on specifie que il n'ya pas d'annulation
                base._CancelFlag = TemplateObjet.ProgressTraitment.CancelExecutionFlag.NoAbort;
                // execution du traitement
                try
                {
                    // remise à zero des statistiques
                    this.Stats.Reset();

                    // execution de la methode traitement
                    OnTraitment();
                    // on verifie si on a pas clické
                    CancelCheck();
                }
                catch (Exception TraitmentEx)
                {
                    // The worker's own error wins over a later cancel check, because CancelCheck
                    // is skipped when OnTraitment throws.
                    ex = TraitmentEx;
                }
                // affectation le cas echerant des erreurs d'invocation de formulaire a l'exception
                if (this._InvokeErr != null)
                {
                    // A cancel error takes priority over a stored GraphicProc error, so the user's
                    // cancel is what gets reported.
                    try
                    {
                        // on verifie en premier de pas etre sur une erreur d'annulation ...
                        CancelCheck();
                        // sinon on affecte normalement l'erreur d'invocation
                        ex = this._InvokeErr;
                    }
                    catch (Exception CancelEx)
                    {
                        ex = CancelEx;
                    }
                }
            }
            finally
            {
                // deverrouille le mutex traitement
                MutexTraitement.ReleaseMutex();
            }

            // on ferme la fenetre de progression eventuelle
            try
            {
                // Blocks a pending timer tick from creating the progress window after the work has
                // finished.
                this._showProgress = false;
                // on lance l'execution de la fin de traitement proprement dite
                if (this._InvokeCtrl != null)
                {
                    // par l'appel du delegate associé à la fin de traitement
                    if (!ObnoTor.WindowsManager.Manager.MainWindow.IsDisposed)
                    {
                        // EndOfProc is queued on the main window with BeginInvoke, so the worker
                        // does not wait for it; if the main window is disposed, EndOfProc never
                        // runs and the progress window and input lock stay in place.
                        ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new EndInvokeTraitmentProc(EndOfProc), new object[] { ex });
                    }
                    // Rethrown only for a synchronous run, on the caller's thread; the finally
                    // still clears _TraitmentThread.
                    if (ex != null && _ThrowErrors && !_ThreadDediee)
                    {
                        throw ex;
                    }
                }
                else
                {
                    // With no parent window EndOfProc runs on this thread, so in the synchronous
                    // Execute path the caller sees any error it throws.
                    this.EndOfProc(ex);
                }
            }
            finally
            {
                // Clearing the thread marks the run as over; Executing, EndExecute and
                // OnStartExecute all read this field.
                this._TraitmentThread = null;
            }
        }

        /// <summary>
        /// ferme la fenetre de progression eventuelle
        /// </summary>
        public void CloseProgressWindow()
        {
            // Stopping the timer first keeps a tick from creating a new window while this one is
            // closing.
            this._Timer.Stop();
            this._showProgress = false;
            ObnoTor.VForm MYTempo = null;
            try
            {
                this._verrou.WaitOne();
                // The window is taken and the field cleared under _verrou, then Kill runs outside
                // the lock, so LaunchWaitWindow never reads a half-closed form.
                MYTempo = this._ProgressForm;
                this._ProgressForm = null;
            }
            finally
            {
                this._verrou.ReleaseMutex();
            }
            if (MYTempo != null)
            {
                MYTempo.Kill();
            }
        }


        /// <summary>
        /// methode déclenchée à la fin du traitement
        /// </summary>
        /// <param name="Err"></param>
        private void EndOfProc(Exception  Err)
        {
            // Set by TraitmentComplete handlers through the ref argument; when true, the error
            // below is neither thrown nor logged.
            bool ExceptionHandled = false;
            try
            {
                try
                {
                    if (this._InvokeCtrl != null)
                    {
                        // Detaches the handler added in BeginExecute so closing the parent after
                        // the run does not start a cancel.
                        this._InvokeCtrl.FormClosed -= new FormClosedEventHandler(Traitment_FormClosed);
                    }
                    // on termine la fenetre de progression
                    this.CloseProgressWindow();

                    // appel de l'event complete eventuel
                    try
                    {
                        if (this.TraitmentComplete != null)
                        {
                            this.TraitmentComplete.Invoke(this, Err, ref ExceptionHandled);
                        }
                    }
                    catch (Exception TraitmentEx)
                    {
                        // An error in a completion handler is wrapped and caught by the outer
                        // catch, where it is logged as Critical; the parent window is then not
                        // closed.
                        throw new Exception(LoadResources.LoadPack.Translate("Erreur à la terminaison d'un traitement"), TraitmentEx);
                    }
                    // Fermeture de la fenetre parent si il ya eu une erreur
                    if (Err != null && this._CloseParentWindowOnError)
                    {
                        try
                        {
                            if (this._InvokeCtrl != null)
                            {
                                if (this._InvokeCtrl is ObnoTor.VForm) { (this._InvokeCtrl as ObnoTor.VForm).Kill(); }
                                else { this._InvokeCtrl.Close(); }
                            }
                        }
                        catch (Exception catchEx)
                        {
                            logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, catchEx);
                        }
                    }
                }
                catch (Exception EndEx)
                {
                    logger.RensarenLogs.logs.AddEntry(logger.LogType.Critical, EndEx);
                }
                // si on a quand meme eu une erreur on l'affiche
                if (Err != null && !ExceptionHandled)
                {
                    // With ThrowErrors the error is thrown only without a parent window; otherwise
                    // it is neither thrown nor logged here.
                    if (_ThrowErrors)
                    {
                        // on ne remonte pas l'erreur en cas de lancement InterThread
                        // c'est charge au programmeur de gerer les invokations
                        // mais dans le cas d'execution synchrone par contre on la remonte.
                        if (this._InvokeCtrl == null)
                        {
                            throw Err;
                        }
                    }
                    else
                    {
                        // on log l'erreur
                        if (Err is TemplateObjet.CancelException)
                        {
                            // A cancel is logged at Error level, any other failure at Critical.
                            logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, Err);
                        }
                        else
                        {
                            logger.RensarenLogs.logs.AddEntry(logger.LogType.Critical, Err);
                        }
                    }
                }

            }
            finally
            {
                // Always releases the input lock, even when Err is thrown above.
                if (this._InvokeCtrl != null)
                {
                    Form ff = this._InvokeCtrl.FindForm();
                    if (ff != null && ff is ObnoTor.ThemeForm && this.DeactiveLesSaisie)
                    {
                        (this._InvokeCtrl as ObnoTor.ThemeForm).DecInterface(this);
                    }
                }
            }
        }

        /// <summary>
        /// procedure de poireatage DEBUG uniquement
        /// </summary>
        [Obsolete("La fonction poireautage n'est conseillée que pour des tests en mode DEBUG")]
        public void Poireautage()
        {
            // 100 rounds of 50 ms is about 5 seconds, with a cancel check each round.
            int i = 100;
            while (i > 0)
            {
                Thread.Sleep(50);
                --i;
                CancelCheck();
            }
        }
        /// <summary>
        /// on attend que la fenetre associé au traitement soit bien creer ou recréer
        /// </summary>
        public void WaitControlInvoke()
        {
            // Runs only on the window's own thread; from another thread it returns at once without
            // waiting.
            if (_InvokeCtrl != null && !_InvokeCtrl.InvokeRequired)
            {
                // 400 rounds of 10 ms gives about 4 seconds before the TimeoutException.
                int CptScrut = 400;
                // on attent que la fenetre soit bien crée (c'est long quand meme 4 secondes !)
                while (!this._InvokeCtrl.IsHandleCreated &&
                        this._CancelFlag == TemplateObjet.ProgressTraitment.CancelExecutionFlag.NoAbort)
                {
                    Thread.Sleep(10);
                    if (CptScrut-- < 0)
                    {
                        throw new System.TimeoutException(LoadResources.LoadPack.Translate("La création de fenêtre pour le traitement n'a pas aboutie dans les délais impartis !"));
                    }
                }
                // Throws if the wait ended because a cancel was asked, not because the handle
                // exists.
                this.CancelCheck();
            }
        }

        public override void Execute(params object[] Donnees)
        {
            // cas special de l'execution avec un control sait on jamais
            // comtexte d'execution en premier
            Form ParentControl = null;
            // A leading Control is removed from the data and the form containing it is taken as
            // the parent.
            if (Donnees.Length > 0 && Donnees[0] is Control)
            {
                ParentControl = ((Control)Donnees[0]).FindForm();
                object[] Donnees1 = new object[Donnees.Length - 1];
                if (Donnees1.Length > 0)
                {
                    Array.Copy(Donnees, 1, Donnees1, 0, Donnees1.Length);
                }
                Donnees = Donnees1;
            }
            Execute(ParentControl, Donnees);
        }

        public override void Execute(TemplateObjet.ProgressTraitment Traitment, params object[] Donnees)
        {
            // Registers with the given treatment for the length of this run; Unregister runs even
            // when the run throws.
            Traitment.Register(this);
            try
            {
                this.Execute((Form)null, Donnees);
            }
            finally
            {
                Traitment.Unregister(this);
            }
        }

        /// <summary>
        /// Runs ThreadProc on the calling thread; the current thread is recorded so Executing and
        /// OnStartExecute see the run as active.
        /// </summary>
        private void Execute(Form ParentControl, params object[] Donnees)
        {
            if (Donnees != null && Donnees.Length > 0)
            {
                // Empty data leaves the previous ContextData in place.
                ContextData = Donnees;
            }

            try
            {
                _verrou.WaitOne();
                // Throws when a run is already active; it runs inside the lock so two callers
                // cannot both pass the check.
                OnStartExecute();
                _InvokeCtrl = ParentControl;
                this._ThreadDediee = false;
                this._TraitmentThread = Thread.CurrentThread;
            }
            finally
            {
                _verrou.ReleaseMutex();
            }
            ThreadProc();
        }

        public void Restart(Form Window, int TimeOut)
        {
            // Monitor on this makes parallel Restart calls wait their turn; a TimeoutException
            // from EndExecute skips the new start.
            Monitor.Enter(this);
            try
            {
                EndExecute(TimeOut);
                this.BeginExecute(Window, new object[0]);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void BeginExecute(Form ParentWindow,params object[] Donnees)
        {
            if (ParentWindow != null)
            {
                // Locks the parent's input before the run starts; EndOfProc and EndExecute release
                // it.
                if (ParentWindow.FindForm() is ObnoTor.ThemeForm && this.DeactiveLesSaisie)
                {
                    (ParentWindow.FindForm() as ObnoTor.ThemeForm).IncInterface(this);
                }
            }
            try
            {

                // Donnees must not be null, since its Length is read.
                if (Donnees.Length > 0)
                {
                    ContextData = Donnees;
                }
                _verrou.WaitOne();
                _showProgress = true;
                OnStartExecute();
                _ProgressForm = null;
                _InvokeCtrl = ParentWindow;
                if (_InvokeCtrl != null)
                {
                    _InvokeCtrl.FormClosed+=new FormClosedEventHandler(Traitment_FormClosed);
                }
                // on demarre le traitement dans une thread
                this._ThreadDediee = true;
                this._TraitmentThread = new Thread(new ThreadStart(this.ThreadProc));
            }
            finally
            {
                _verrou.ReleaseMutex();
            }
            // The thread starts outside _verrou so ThreadProc does not wait on a lock held here.
            this._TraitmentThread.Start();
            // on attend que la thread soit bien parti avant d'envoyer l'utilisateur en attente
            _ManualResetEvent.WaitOne();
            // si on à pas sur execution en mode synchrone et que le quiet time est plus grand que 0
            // on demarre le timer de lancement de l'attente...
            if (_quietTime != -1 && _quietTime > 0 && this._InvokeCtrl != null)
            {
                // Adds another Tick handler on every call; after n runs each tick calls
                // LaunchWaitWindow n times, and the checks below keep it to one window.
                this._Timer.Tick+=new EventHandler(LaunchWaitWindow);
                this._Timer.Interval = _quietTime;
                this._Timer.Start();
            }
        }

        private void Traitment_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the parent only asks for a cancel; the worker stops at its next CancelCheck.
            this.BeginCancel();
        }

        public void EndExecute()
        { 
            this.EndExecute(-1);
        }
        /// <summary>
        /// methode appelée pour attendre la fin d'un traitement
        /// </summary>
        /// <param name="TimeOut"></param>
        public void EndExecute(int TimeOut)
        {
            try
            {
                // -1 waits without limit; DoEvents keeps the message loop running so the EndOfProc
                // queued with BeginInvoke can run.
                if (TimeOut == -1)
                {
                    while (this._TraitmentThread != null)
                    {
                        System.Threading.Thread.Sleep(50);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                else
                {
                    DateTime OldTime = DateTime.Now;
                    // Time is measured with DateTime.Now, so a clock change shortens or lengthens
                    // the wait.
                    while (this._TraitmentThread != null && ((DateTime.Now - OldTime).TotalMilliseconds <TimeOut))
                    {
                        System.Threading.Thread.Sleep(50);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    if (this._TraitmentThread!=null)
                    {
                        throw new System.TimeoutException();
                    }
                }
            }
            finally
            {
                if (this._InvokeCtrl != null)
                {
                    Form ff = this._InvokeCtrl.FindForm();
                    if (ff != null && ff is ObnoTor.ThemeForm && this.DeactiveLesSaisie)
                    {
                        (this._InvokeCtrl as ObnoTor.ThemeForm).DecInterface(this);
                    }
                }
            }
        }

        public void EndCancel()
        {
            this.EndCancel(-1);
        }

        public void EndCancel(int TimeOut)
        {
            this.EndExecute(TimeOut);
        }

        public void Cancel()
        { 
            base.BeginCancel();
            this.EndCancel();
        }
        public void BeginCancelUnsafe()
        {
            base.BeginCancel();
            // Clears the thread field without waiting, so Executing turns false and a new run may
            // start while the old worker still runs.
            this._TraitmentThread = null;
        }

        /// <summary>
        /// lancement d'un timer pour decider d'afficher la fenetre de progression
        /// </summary>
        private void LaunchWaitWindow(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer)sender).Stop();
            VTraitmentProgressWin ProgressForm = null;
            // on lance la fenetre seulement si il s'agit d'un travail interfacé 
            // et que la fenêtre n'a pas été crée
            try
            {
                _verrou.WaitOne();
                // The window is created only for a live run that has none yet and has not
                // finished.
                if (_TraitmentThread != null && _ProgressForm == null && this._showProgress)
                {
                    // Effet pour afficher un petit message
                    if (this.Stats.NbSteps < 1)
                    {
                        // With no steps yet, one default step is added and advanced so the box
                        // shows a message and some progress.
                        this.Stats.AddStep(new TemplateObjet.ProgressStep(_DefaultDescTitle, _DefaultDescExplain, false));
                        this.Stats.ChangeToStep(0, 3);
                        base.Stats.CurrentNbMade += 1;
                    }
                    ProgressForm = new VTraitmentProgressWin();
                    if (this.ProgressWindowGetVisible!=null)
                    {
                        ((Form)ProgressForm).Shown+=new EventHandler(myProgressShow_Shown);
                    }
                    ProgressForm.Text = this._Title;
                    ProgressForm.vProgressBox.ProcessTitle = _Title;
                    ProgressForm.Owner = this._InvokeCtrl;
                    // on reduit la hauteur de la fenetre
                    ProgressForm.Size = new Size(ProgressForm.Size.Width, 200);
                    // on mets l'objet statistique dans la barre de statut
                    ProgressForm.vProgressBox.ProgressStats = this.Stats;
                    // on affecte les evenements de la barre de progression 
                    // aux evenements du formulaire...
                    ProgressForm.vProgressBox.CancelAsked +=new VProgressBoxStdEventHandler(vProgressBox_CancelAsked);
                    // Applies Cacher when the form is created; later changes go through
                    // _GestionCacheCache.
                    ProgressForm.AutoVisible = !this._Cacher;
                    // on affecte la boite de progression à cette fenetre 
                    _ProgressForm = ProgressForm;
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, new Exception(LoadResources.LoadPack.Translate("Impossible de créer la fenêtre de progression"), ex));
            }
            finally
            {
                _verrou.ReleaseMutex();
            }
            // apres affectation on affiche la fenetre de progression
            try
            {
                if (ProgressForm != null)
                {
                    // Shown outside _verrou so handlers of the Shown event can call back into this
                    // object without waiting on the lock.
                    ProgressForm.ShowOwned();
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddEntry(logger.LogType.Error, new Exception(LoadResources.LoadPack.Translate("Impossible de créer la fenêtre de progression"), ex));
            }
        }

        private void myProgressShow_Shown(object sender, EventArgs e)
        {
            if (this.ProgressWindowGetVisible != null)
            {
                this.ProgressWindowGetVisible.Invoke(this, (ObnoTor.VForm)sender);   
            }
        }

        private void vProgressBox_CancelAsked(VProgressControl Source)
        {
            UserCancel();
        }

        #region de base
        /// <summary>
        /// appelée pour effectuer le traitement
        /// </summary>
        protected virtual void OnStartExecute()
        {
            // _TraitmentThread is set only after this check, so a second start while a run is
            // active throws.
            if (_TraitmentThread != null)
            {
                throw new Exception(LoadResources.LoadPack.Translate("Traitement déjà en cours!"));
            }
        }
        /// <summary>
        /// appel l'evenement de traitement
        /// </summary>
        protected virtual void OnTraitment()
        {
            // appel la methode soit dans la fenetre appelante
            if (TraitmentProc != null)
            {
                // Called on the worker thread; handlers must marshal any window access themselves.
                TraitmentProc(this, this.Stats);
            }
            // soit on appel la methode graphicproc
            if (this.GraphicProc != null)
            {
                // With a disposed parent window, GraphicProc is skipped for this round.
                if (this._InvokeCtrl == null ||
                    (this._InvokeCtrl != null && !this._InvokeCtrl.IsDisposed))
                {
                    // Invoke blocks the worker until GraphicProc has run on the main window's
                    // thread.
                    ObnoTor.WindowsManager.Manager.MainWindow.Invoke(new ReturnInvokeTraitmentProc(this.GraphicProcInvokation), null);
                }
            }
        }

        /// <summary>
        /// methode d'abonnement à l'evenement do
        /// </summary>
        /// <param name="callBack"></param>
        public Traitment OnDo(TraitmentEventHandler callBack)
        {
            this.TraitmentProc += callBack;
            return this;
        }


        public Traitment OnEnd(TraitmentCompleteEventHandler callBack)
        {
            this.TraitmentComplete += callBack;
            return this;
        }


        #endregion

    }
}
