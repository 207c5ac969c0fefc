/*
 * Hosts a record editor inside a form and drives its lifecycle through overridable hooks. LoadData
 * chooses creation or update from the reference. For an update, a Traitment runs LoadingData and
 * the addons that take messages, and its completion calls DataLoaded and the addons' DataShow
 * messages before the window opens. SaveData runs PrepareData and CheckData, then a first
 * Traitment whose completion calls PrepareSaving, then a second one that calls WritingData, raises
 * DataWrited and may close the form. DeleteRecord runs DeletingData in a Traitment and then calls
 * back its caller, while the reference, creation flag and validated flag are shared across these
 * paths.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using LoadResources;
using Parametre;
using RepGestionBase.Replication;

using ObnoTor;
using TemplateObjet;
using DesignProgress;
using LienSGBDM;
using RepGestionSQL;
using RepCommon.Constantes;

using GestionBase;

using PlugIns;

using Listes;
using MelnoBex;
using PlugIns.Addons;
using logger;

namespace TemplateRecord
{
	/// <summary>
	/// Correspond à UsrCadre pour IRecordFlottant
	/// Permet l'écriture d'enregistrements en BDD par le biais d'un IRecordFlottant
	/// </summary>
    public partial class RecordObjectControl : VUserControl, IBrowseRecordFormTemplate
    {
        /// <summary>
        /// Handlers receive the control and a mutable argument object, and the values they leave in
        /// it decide, after a successful write, whether the form closes and whether creation mode
        /// is kept.
        /// </summary>
        public delegate void DataWritedEventHandler(RecordObjectControl Source, DataWritedEventArgs Args);
        public class DataWritedEventArgs
        {
            /// <summary>
            /// Seeded from CloseWindowAfterSave before handlers run; if it is still true
            /// afterwards, the form is closed with ForceClose set.
            /// </summary>
            public bool CloseWindow = true;
            /// <summary>
            /// While this stays true, _CreationMode is left untouched after a save; a handler must
            /// set it to false to move the control to update mode.
            /// </summary>
            public bool KeepInCreation = true;
        }
        /// <summary>
        /// Backing delegate for DataWrited; it is null while no handler is attached, which
        /// traitment_TraitmentComplete checks before invoking it.
        /// </summary>
        private DataWritedEventHandler DataWritedEvent;
        [Category("RecordObjectControl"), Description("Cet évènement se déclenche une fois l'écriture terminée"), Browsable(true)]
        public event DataWritedEventHandler DataWrited
        {
            add
            {
                this.DataWritedEvent = (DataWritedEventHandler)Delegate.Combine(this.DataWritedEvent, value);
            }
            remove
            {
                this.DataWritedEvent = (DataWritedEventHandler)Delegate.Remove(this.DataWritedEvent, value);
            }
        }
        /// <summary>
        /// Raised from OnFirstShow with a null EventArgs, so handlers must not read their second
        /// argument.
        /// </summary>
        [Description("Cet évènement se déclenche à la première ouverture de la fenêtre qui contient l'instance de cet objet RecordObjectControl"), Browsable(true), Category("RecordObjectControl")]
        public new event EventHandler ContainerShown;
        [Description("Evènement AvantSauvegardXml de la fenêtre mére"), Browsable(true), Category("RecordObjectControl")]
        public event EventHandler AvantSauvegardXml;
        [Browsable(true), Description("Evènement ApresLectureXml de la fenêtre mére"), Category("RecordObjectControl")]
        public event EventHandler ApresLectureXml;
        #region propriétés modifiables

        /// <summary>
        /// Shared by ParentResizable and IsResizable; because the field is internal, writing it
        /// directly skips the form adjustments made by the setter.
        /// </summary>
        internal bool _IsResizable;
        [Browsable(true), Description("Obtient ou définit si le parent doit être redimensionnable ou non"), Category("Comportement")]
        public bool ParentResizable
        {
            get { return _IsResizable; }
            set
            {
                _IsResizable = value;
                // With no hosting form yet, the setter only stores the flag and applies nothing to
                // a form.
                Form f = this.FindForm();
                if (f != null)
                {
                    if (_IsResizable)
                    {//si on souhaite mettre le parent en redimensionnable
                        f.FormBorderStyle = FormBorderStyle.Sizable;
                        f.MaximizeBox = true;
                        f.MinimizeBox = true;
                    }
                    else
                    {//sinon, on le met à taille fixe
                        f.FormBorderStyle = FormBorderStyle.FixedDialog;
                        f.MaximizeBox = false;
                        f.MinimizeBox = false;
                        // Pinning the control's minimum and maximum to its current size makes the
                        // form limits computed below equal, so the window cannot be resized.
                        this.MinimumSize = this.Size;//le minimum du contrôle est sa taille actuelle
                        this.MaximumSize = this.Size;//et son max est aussi sa taille actuelle
                    }
                    // The form must be a RecordObjectContainer or this cast throws
                    // InvalidCastException. dx and dy are the extra width and height the form adds
                    // around its docked element, plus 2 pixels: a 400x300 form around a 380x260
                    // element gives dx 22 and dy 42, so a control minimum of 179x83 becomes a form
                    // minimum of 201x125.
                    Control c = ((RecordObjectContainer)f).GetDockableElement();
                    int dx = f.Width - c.Width + 2;
                    int dy = f.Height - c.Height + 2;
                    if (this.MinimumSize.Width > 0)
                        f.MinimumSize = new Size(this.MinimumSize.Width + dx, this.MinimumSize.Height + dy);//par précaution, on calcule un décalge en pixel entre la fenêtre et son contrôle qui l'occupe;
                    // A zero maximum width is kept as zero, which WinForms treats as no limit on
                    // that dimension; a zero maximum height leaves the form's maximum unchanged.
                    if (this.MaximumSize.Height > 0)
                        f.MaximumSize = new Size(this.MaximumSize.Width > 0 ? this.MaximumSize.Width + dx : 0, this.MaximumSize.Height + dy);
                }
            }
        }
        [Browsable(true), Description("Obtient ou définit le comportement à adopter après la lecture : ouvrir ou non la fenêtre"), Category("Comportement")]
        public bool OpenAfterLoad
        {
            get { return _OpenAfterLoad; }
            set { _OpenAfterLoad = value; }
        }
        bool _CloseWindowAfterSave = true;
        bool _OpenAfterLoad = true;

        [Browsable(true), Description("Obtient ou définit le comportement à adopter après la sauvegarde : fermer ou pas la fenêtre"), Category("Comportement")]
        public bool CloseWindowAfterSave
        {
            get { return _CloseWindowAfterSave; }
            set { _CloseWindowAfterSave = value; }
        }
        #endregion
        /// <summary>
        /// LoadData resets this on every call, and afterwards only a save whose handlers cleared
        /// KeepInCreation changes it.
        /// </summary>
        protected bool _CreationMode = true;
        public bool IsInCreation
        {
            get { return _CreationMode; }
        }

        [Browsable(false)]
        public IBrowseRecordFormTemplateContainer MainContainer
        {
            get
            {
                // FindForm returns null when the control is not hosted, and the is test then
                // fails, so this throws ArgumentException both when there is no form and when the
                // form is of another type.
                Form f = this.FindForm();
                if (f is IBrowseRecordFormTemplateContainer)
                    return f as IBrowseRecordFormTemplateContainer;
                else
                    throw new ArgumentException("No IBrowseRecordFormTemplateContainer!!");
            }
        }

        /// <summary>
        /// LoadData treats this empty-string default the same as null, as a creation request.
        /// </summary>
        protected object _Reference = "";
        /// <summary>
        /// Cleared by every LoadData and set only after a successful write; GetIfRecordValidated
        /// reports it.
        /// </summary>
        protected bool _ValidatedRecord = false;
        public bool IsResizable
        {
            get { return _IsResizable; }
        }

        protected virtual string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'enregistrement");
        }
        protected virtual string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Mise à jour d'enregistrement");
        }
        public virtual void SetBrowseContext(object Data)
        {
            //rien
        }

        /// <summary>
        /// Préparation du contenu, insertion par défaut etc..
        /// </summary>
        protected virtual void PrepareData()
        {
            //rien
        }
        /// <summary>
        /// Eléments à effectuer après l'ouveture, spécifique à la création
        /// </summary>
        protected virtual void OnOpeningCreation()
        {
            //rien
        }
        /// <summary>
        /// Eléments à effectuer après l'ouveture, spécifique à la mise à jour
        /// </summary>
        protected virtual void OnOpeningUpdate()
        {
            //rien
        }

        public virtual bool ContainHasBeenModified()
        {
            //non, je ne sais pas faire.
            return false;
        }

        protected virtual void SetControlWithFocus()
        {
            //rien
        }

        protected virtual bool CheckData()
        {
            return true;
        }

        /// <summary>
        /// Called from the completion of the first save stage. Setting Cancel to true stops the
        /// write, and the returned object reaches WritingData as the second Traitment's
        /// ContextData.
        /// </summary>
        protected virtual object PrepareSaving(ref bool Cancel)
        {
            return null;
        }
        /// <summary>
        /// Read once by the constructor, outside design mode, to set TableSchema.Table.
        /// </summary>
        protected virtual string GetSQLTableName()
        {
            return "";
        }

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut, pour utilisation en RecordObjectControl
        /// </summary>
        /// <remarks>QuickBase.RecordObjectControl</remarks>
        public RecordObjectControl()
        {
            //appel par le concepteur
            InitializeComponent();
            // GetSQLTableName is virtual, so a derived override runs here before the derived
            // constructor body and may only rely on what is already set up at that point.
            if (!Params.DesignMode)
            {
                //si on est pas en mode Conception alors affecter la table au contrôle TableSchema
                TableSchema.Table = GetSQLTableName();
            }
            // These styles let the control itself receive focus and raise Enter, where
            // RecordObjectControl_Enter forwards focus to its first child.
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.Selectable, true);
        }
        #endregion

        #region Construction d'une fenêtre
        /// <summary>
        /// Obtient un nouvelle fenêtre à utiliser avec cet objet
        /// </summary>
        /// <returns>Un nouvelle instance d'une fenêtre permettant l'insertion de ce type d'objet</returns>
        /// <remarks>Enchaînés de début à Listes.IBrowseRecordFormTemplate.GetRecordWindow</remarks>
        public virtual RecordObjectContainer GetNewRecordWindow()
        {
            // Overridable factory used by CreateRecordWindow; by default it wraps this control in
            // a RecordStdObjectContainer.
            return new RecordStdObjectContainer(this);
        }
        /// <summary>
        /// Obtient un nouvelle fenêtre à utiliser avec cet objet
        /// </summary>
        /// <param name="Parent"></param>
        /// <returns>Un nouvelle instance d'une fenêtre permettant l'insertion de ce type d'objet</returns>
        /// <remarks>Enchaînés de début à Listes.IBrowseRecordFormTemplate.GetRecordWindow</remarks>
        public virtual VForm CreateRecordWindow(Form Parent)
        {
            RecordObjectContainer ret = this.GetNewRecordWindow();
            ret.Owner = Parent;
            // Handlers are attached to GetWindow(), the VForm found by FindForm, and not directly
            // to ret. RecordObjectControl_FormClosed removes all four, so a later call after
            // closing does not stack duplicate handlers.
            this.GetWindow().Shown += RecordObjectControl_Shown;
            this.GetWindow().AvantSauvegardXml += RecordObjectControl_AvantSauvegardXml;
            this.GetWindow().ApresLectureXml += RecordObjectControl_ApresLectureXml;
            this.GetWindow().FormClosed += RecordObjectControl_FormClosed;
            return ret;
        }
        private void RecordObjectControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            GetWindow().Shown -= RecordObjectControl_Shown;
            GetWindow().AvantSauvegardXml -= RecordObjectControl_AvantSauvegardXml;
            GetWindow().ApresLectureXml -= RecordObjectControl_ApresLectureXml;
            GetWindow().FormClosed -= RecordObjectControl_FormClosed;
        }

        /// <summary>
        /// Forwards the host form's XML events to this control's subscribers, with the form rather
        /// than the control as sender.
        /// </summary>
        protected void RecordObjectControl_ApresLectureXml(object sender, EventArgs e)
        {
            if (ApresLectureXml != null)
                ApresLectureXml(GetWindow(), EventArgs.Empty);
        }

        protected void RecordObjectControl_AvantSauvegardXml(object sender, EventArgs e)
        {
            if (AvantSauvegardXml != null)
                AvantSauvegardXml(GetWindow(), EventArgs.Empty);
        }

        /// <summary>
        /// Runs on each Shown of the host form. ContainerShown subscribers go first and
        /// SetControlWithFocus runs after them, so focus set by the override comes last.
        /// </summary>
        protected void OnFirstShow()
        {
            if (this.ContainerShown != null)
                this.ContainerShown(this, null);
            SetControlWithFocus();
        }
        #endregion

        #region Lire les data
        public VForm GetWindow()
        {
            return this.FindForm() as VForm;
        }

        /// <summary>
        /// Action à effectuer une fois que les données ont été lues et avant d'ouvrir la fenêtre
        /// </summary>
        /// <remarks>void usr_Load Enchaînés de fin Listes.IBrowseRecordFormTemplate.LoadData</remarks>
        protected virtual void OnUpdateOpened()
        {
        }

        /// <summary>
        /// Charge les données du Tclasswrite et les affiche 
        /// Fonction redéfinie pour GED.
        /// </summary>
        /// <param name="Ref">Ref de la ligne </param>
        public virtual void LoadData(object Ref)
        {
            //assigner le titre
            VForm MainWindow = GetWindow();
            // The addons must be built before loading, since traitment_Load and its completion
            // both iterate LoadedAddons.
            MainWindow.ConstructPluginsAddons();//appliquer aux pluginadons du paramétrage

            IBrowseRecordFormTemplateContainer oCont = MainContainer;
            _ValidatedRecord = false;
            _Reference = Ref;
            // A null reference, or one whose text is empty, selects creation; any other value,
            // including 0 (whose text is "0"), selects update.
            if (_Reference == null || _Reference.ToString() == "")
            {//si référence nulle ou vide, création
                oCont.SetTitle(this.GetTitleOnCreate());
                _CreationMode = true;
                this.OnOpeningCreation();
                // In creation the window is shown here, before InitGetBack; in update it is shown
                // only by traitment_LoadComplete once the data has been read.
                if (this._OpenAfterLoad) MainWindow.ShowOwned();
                oCont.InitGetBack();
            }
            else
            {
                _CreationMode = false;
                oCont.InitGetBack();
                this.OnOpeningUpdate();
                Traitment oTr2 = new Traitment();
                oTr2.Title = LoadPack.Translate("Chargement des données...");
                oTr2.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement principal"), LoadPack.Translate("Le logiciel charge les données principales depuis la base, merci de bien vouloir patienter.")));
                // The second progress step exists only when there are addons, matching
                // ChangeToStep(1, 3) in traitment_Load, which has the same guard.
                if (MainWindow.LoadedAddons.Length > 0)
                    oTr2.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargements secondaires"), LoadPack.Translate("Le logiciel charge les données des extensions depuis la base, merci de bien vouloir patienter.")));
                oTr2.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_LoadComplete);
                oTr2.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_Load);
                // The progress is owned by the record window's owner, since the record window
                // itself has not been shown yet on this path.
                oTr2.BeginExecute(MainWindow.Owner);
            }
        }

        private void traitment_Load(Traitment Source, TemplateObjet.ProgressStats stats)
        {
            //obtention des infos de chargement
            object[] PlugWorks = GetWindow().LoadedAddons;
            // Slot 0 holds LoadingData's result, followed by one slot for each addon that
            // implements IPluginSupportMessage, in LoadedAddons order; slots for the other addons
            // stay null at the end. With three addons of which two take messages, Ret has four
            // slots and slots 0 to 2 are filled.
            object[] Ret = new object[PlugWorks.Length + 1];
            int i = 0;
            // The array is stored before it is filled, so traitment_LoadComplete can read it
            // through ContextData.
            Source.ContextData = Ret;

            //on change l'étape
            stats.ChangeToStep(0, 3);
            stats.CurrentNbMade++;
            Ret[i++] = this.LoadingData(Source);

            //Vérification si des plugins sont là...
            VForm MainWindow = GetWindow();
            if (MainWindow.LoadedAddons.Length > 0)
            {
                stats.ChangeToStep(1, 3);
                stats.CurrentNbMade++;
                foreach (object Addon in MainWindow.LoadedAddons)
                {
                    if (Addon is IPluginSupportMessage)
                        Ret[i++] = (Addon as IPluginSupportMessage).GetPluginParentMessage(Source, this, PluginMessage.DataLoad, this._Reference);
                }
            }
        }

        private void traitment_LoadComplete(Traitment Source, Exception ex, ref bool ExHandled)
        {
            //à la fin de traitment_Load (c un thread a part)
            VForm MainWindow = GetWindow();
            // On failure the window is killed, any exception from Kill is swallowed, and ExHandled
            // is left as it was received.
            if (ex != null)
            {
                //pour killer ça au premier coup
                try
                {
                    if (MainWindow != null)
                        MainWindow.Kill();
                }
                catch { }
            }
            else
            {
                //si c bon alors lire les résultats...
                object[] data = (object[])Source.ContextData;
                // Index 1 holds the first addon result. The loop below walks LoadedAddons in the
                // same order and skips the same addons as traitment_Load, so each addon gets back
                // the value it returned during loading.
                int i = 1;
                DataLoaded(data[0]);

                if (data.Length > 1)
                {
                    //Si des plugins on été exécutés auparavant, leur dire la fin de la lecture
                    foreach (object Addon in GetWindow().LoadedAddons)
                    {
                        if (Addon is IPluginSupportMessage)
                            (Addon as IPluginSupportMessage).GetPluginParentMessage(Source, this, PluginMessage.DataShow, data[i++]);
                    }
                }
                // Setting the title, PrepareData and showing the window come only after DataLoaded
                // and the DataShow messages, so overrides see the loaded data. OnUpdateOpened runs
                // last, after the window is shown when OpenAfterLoad is true.
                MainContainer.SetTitle(this.GetTitleOnUpdate());
                PrepareData();
                if (this._OpenAfterLoad == true) MainWindow.ShowOwned();
                this.OnUpdateOpened();
            }
        }
        private void RecordObjectControl_Shown(object sender, EventArgs e)
        {
            this.OnFirstShow();
        }

        //Fonction redéfinie pour GED.
        protected virtual object LoadingData(Traitment ReadingTraitment)
        {
            return null;
        }

        //Fonction redéfinie pour GED.
        protected virtual void DataLoaded(object LoadedData)
        {
        }
        #endregion

        #region Enregistrer les data
        public virtual void SaveData()
        {
            // recupérer les données, effectuer les tests de validité et continuer l'enregistrements à une autre fonction qui sera effectuée dans un Traitment...
            this.PrepareData();
            // A failed validation stops here, before any Traitment is started.
            if (this.CheckData() == false)
                return;
            Traitment t = new Traitment();
            t.QuietTime = 300;
            t.TraitmentProc += ThreadLecture_TraitmentProc;
            t.TraitmentComplete += ThreadLecture_TraitmentComplete;
            t.BeginExecute(GetWindow());
        }
        /// <summary>
        /// Runs when the first save stage ends. If that stage reported an error, nothing is saved;
        /// otherwise PrepareSaving's result is carried to traitment_Traitment through ContextData.
        /// </summary>
        protected virtual void ThreadLecture_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                bool cancel = false;
                object Data = this.PrepareSaving(ref cancel);
                if (!cancel)
                {
                    Traitment traitment = new Traitment();
                    traitment.QuietTime = 300;
                    traitment.Title = LoadPack.Translate("Enregistrement des modifications...");
                    traitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Enregistrement"), LoadPack.Translate("Le logiciel envoie vos modifications vers le service de réplication.") + LoadPack.Translate("Cette opération peut prendre jusqu'à quelques minutes, merci de bien vouloir patienter.")));
                    traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_TraitmentComplete);
                    traitment.ContextData = Data;
                    traitment.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_Traitment);
                    traitment.BeginExecute(GetWindow());
                }
            }
        }
        /// <summary>
        /// Body of the first save stage. It is empty by default, so that stage normally does no
        /// work before PrepareSaving is called.
        /// </summary>
        protected virtual void ThreadLecture_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            //rien
        }

        private void traitment_Traitment(Traitment Source, TemplateObjet.ProgressStats stats)
        {
            stats.ChangeToStep(0, 3);
            stats.CurrentNbMade++;
            this.WritingData(Source, Source.ContextData);
        }

        private void traitment_TraitmentComplete(Traitment Source, Exception ex, ref bool ExHandled)
        {
            if (ex == null)
            {
                // Set before DataWrited is raised, so handlers that call GetIfRecordValidated
                // already see true.
                _ValidatedRecord = true;//pour la récupération WhenRecordValidated
                DataWritedEventArgs e = new DataWritedEventArgs();
                e.CloseWindow = _CloseWindowAfterSave;
                if (DataWritedEvent != null)
                    DataWritedEvent(this, e);
                // KeepInCreation defaults to true, so creation mode changes only when a handler
                // sets it to false.
                if (!e.KeepInCreation)
                    _CreationMode = false;
                //fermer la fenêtre
                if (e.CloseWindow)
                {
                    try
                    {
                        // ForceClose is set before Close. When there is no window, GetWindow()
                        // returns null and this line throws NullReferenceException, which is
                        // logged as a warning instead of propagating.
                        GetWindow().ForceClose = true;
                        GetWindow().Close();
                    }
                    catch (NullReferenceException)
                    {
                        RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Impossible de fermer une fenêtre inexistante !")));
                    }
                }
            }
        }

        /// <summary>
        /// Ecriture des données préparées
        /// </summary>
        protected virtual void WritingData(Traitment WritingTraitment, object Data)
        {
        }
        #endregion

        #region Suppression

        //supprimer des enregistrements lancés depuis le BrowseInterface.BrowseRecordFormTemplate.Delete
        public void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
        {
            VForm MainWindow = GetWindow();
            MainWindow.ConstructPluginsAddons(); //appliquer aux pluginadons du paramétrage

            Traitment Trait = new Traitment();
            Trait.Title = LoadPack.Translate("Isolation d'un enregistrement...");
            Trait.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise à jour de la quarantaine"), LoadPack.Translate("Le logiciel demande au service de réplication d'appliquer vos modifications, merci de bien vouloir patienter.")));
            // The reference, quarantine list and callback travel to both Traitment handlers in a
            // single ContextData object.
            Trait.ContextData = new DeleteDataInfos(reference, Quarantaine, WhenFinishCall);
            Trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(traitment_DeleteComplete);
            Trait.TraitmentProc += new Traitment.TraitmentEventHandler(traitment_Delete);
            // Owned by the record window's owner, as in LoadData.
            Trait.BeginExecute(MainWindow.Owner);
        }
        protected class DeleteDataInfos
        {
            public readonly object[] Reference;
            public readonly object[] Quarantaine;
            public readonly EventHandler WhenFinishCall;
            public DeleteDataInfos(object[] Ref, object[] Quarantine, EventHandler EndHandler)
            {
                Reference = Ref;
                Quarantaine = Quarantine;
                WhenFinishCall = EndHandler;
            }
        }

        private void traitment_Delete(Traitment Source, TemplateObjet.ProgressStats stats)
        {
            //on change l'étape
            stats.ChangeToStep(0, 3);
            stats.CurrentNbMade++;
            this.DeletingData(Source, ((DeleteDataInfos)Source.ContextData).Reference, ((DeleteDataInfos)Source.ContextData).Quarantaine);
        }

        private void traitment_DeleteComplete(Traitment Source, Exception ex, ref bool ExHandled)
        {
            //voir qui a appelé le BrowseRecordTemplate
            //pour rappeler le BrowseInterface.BrowseRecordFormTemplate.Delete -> BrowseInterface
            //BrowseInterface va rappeler celui du dessus
            DeleteDataInfos ddi = (DeleteDataInfos)Source.ContextData;
            // Called whether or not DeletingData raised an exception, with this control as sender
            // and null arguments.
            ddi.WhenFinishCall(this, null);
        }

        //Fonction redéfinie pour GED.
        protected virtual void DeletingData(Traitment DeleteTraitment, object[] reference, object[] Quarantaine)
        {
        }
        #endregion

        #region Requêtes externe
        public bool GetIfRecordValidated()
        {
            return this._ValidatedRecord;
        }
        public bool GetIfWantToBeRecalled()
        {
            // The recall flag lives in the container, so this and SetAgainFlag throw
            // ArgumentException from MainContainer when no container form hosts the control.
            return this.MainContainer.GetCanGetBack();
        }
        public object GetActiveReference()
        {
            return this._Reference;
        }
        public void SetAgainFlag(bool Value)
        {
            this.MainContainer.SetCanGetBack(Value);
        }
        #endregion

        protected virtual RepPriorities GetOpPriority()
        {
            return RepPriorities.High;
        }

        public virtual string[] No_Magasins
        {
            get { return null; }
        }

        /// <summary>
        /// Acts only when the VForm's focused child is this control itself. It then focuses the
        /// direct child with the lowest TabIndex that can take focus; on ties the strict comparison
        /// keeps the earlier child in Controls order. With children at TabIndex 2, 0 and 1, the
        /// child at 0 gets focus.
        /// </summary>
        private void RecordObjectControl_Enter(object sender, EventArgs e)
        {
            //focus sur le premier contrôle
            //si au chargement, le contrôle conteneur est focusé
            if (((VForm)FindForm()).GetChildFocus() == this)
            {
                Control firstControlInForm = null;
                int firstTabIndex = int.MaxValue;
                foreach (Control c in this.Controls)
                {
                    if (c.TabIndex < firstTabIndex && c.CanFocus)
                    {
                        firstTabIndex = c.TabIndex;
                        firstControlInForm = c;
                    }
                }
                if (firstControlInForm != null)
                {
                    firstControlInForm.Focus();
                    firstControlInForm.Select();
                }
            }
        }
    }
}
