/*
 * Shows a list of criteria with a photo slideshow and a set of plug-in tabs for the selected
 * criterion. Selecting a criterion loads its photo sequence into the slideshow, then runs a
 * background Traitment that gives the criterion to every plug-in tab implementing
 * IRecordInstructionsPlugin. Add, update, remove and restore events from the list are raised again
 * through this tab's own events. Criteria added through the list are also hooked, so their
 * rendered instructions reach the plug-ins as create or update calls. In the other direction,
 * slideshow bindings and the shared-sequence check box push photo sequence numbers into the list,
 * whose data comes from one of the SetInitialisationDatas overloads.
 */
namespace FicheStock
{
    using LanveTo;
    using ObnoTor.FormFlottante;
    using Browse;
    using DesignProgress;
    using GestionBase;
    using GestionBase.ClassWrite;
    using GestionBase.ClassWrite.StuctureTable;
    using Listes;
    using SqlPhotosCollection;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using TemplateObjet;
    using TemplateRecord;
    using MelnoBex;

    /// <summary>
    /// Derives from TabForm and uses its vToolTip, FormAutoScroll, Titre and EvLoadConteneur during
    /// setup. Data checks, criterion storage and sequence assignment are all handed to
    /// avListeCriteres1.
    /// </summary>
    public class TabFormCriteres : TabForm
    {
        private BrowseColumnHeader browseColumnHeaderCarte1;
        private IContainer components;
        private BStyle bStyle1;
        /// <summary>
        /// The backing delegates for the four public events stay null until a handler is added,
        /// which is why every forwarding handler below checks for null before invoking.
        /// </summary>
        private EventHandler afterCritereAdded;
        private EventUpdateOnCritere afterCritereUpdated;
        private EventHandler afterCritereRemoved;
        private EventHandler afterCritereRestored;
        /// <summary>
        /// Shows the photo sequence of the selected criterion, and reports back to the list
        /// whenever it is bound to a sequence.
        /// </summary>
        private Diaporama diaporama1;
        private AvListeCriteres avListeCriteres1;
        private VRetractGroup2 vRetractGroup2Criteres;
        private VRetractGroup2 vRetractGroup2InfosCriteres;
        private ConteneurTabForm vContainerInfoComp;
        private TabPage tabPage1;
        private VCheckBox vCheckBoxUseSameDiapo;

        /// <summary>
        /// Tab container holding the plug-in tabs that load and save criterion details, next to the
        /// Photo page.
        /// </summary>
        public ConteneurTabForm PluginContainer =>
            this.vContainerInfoComp;

        /// <summary>
        /// Raised with the updated criterion and the one it replaced; the accessors are
        /// synchronized so adding and removing handlers from several threads do not lose one
        /// another.
        /// </summary>
        public event EventUpdateOnCritere EvAfterCritereUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.afterCritereUpdated = (EventUpdateOnCritere) Delegate.Combine(this.afterCritereUpdated, (EventUpdateOnCritere) value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.afterCritereUpdated = (EventUpdateOnCritere) Delegate.Remove(this.afterCritereUpdated, (EventUpdateOnCritere) value);
            }
        }

        /// <summary>
        /// Raised after a criterion is added, with that criterion as sender.
        /// </summary>
        public event EventHandler EvAfterCritereAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.afterCritereAdded = (EventHandler) Delegate.Combine(this.afterCritereAdded, (EventHandler) value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.afterCritereAdded = (EventHandler) Delegate.Remove(this.afterCritereAdded, (EventHandler) value);
            }
        }

        /// <summary>
        /// Raised after a criterion is removed, with that criterion as sender.
        /// </summary>
        public event EventHandler EvAfterCritereRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.afterCritereRemoved = (EventHandler) Delegate.Combine(this.afterCritereRemoved, (EventHandler) value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.afterCritereRemoved = (EventHandler) Delegate.Remove(this.afterCritereRemoved, (EventHandler) value);
            }
        }

        /// <summary>
        /// Raised after a removed criterion is restored, with that criterion as sender.
        /// </summary>
        public event EventHandler EvAfterCritereRestored
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.afterCritereRestored = (EventHandler) Delegate.Combine(this.afterCritereRestored, (EventHandler) value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.afterCritereRestored = (EventHandler) Delegate.Remove(this.afterCritereRestored, (EventHandler) value);
            }
        }

        /// <summary>
        /// Builds only the controls and their event wiring; the list stays empty until one of the
        /// SetInitialisationDatas overloads is called.
        /// </summary>
        public TabFormCriteres()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// True when the criteria list accepts its current data.
        /// </summary>
        public bool CheckDatas() => 
            this.avListeCriteres1.CheckDatas();

        /// <summary>
        /// The components container is disposed only when disposing is true, meaning an explicit
        /// Dispose rather than finalization; the base class is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the Criteres property of the list, so callers see the same collection the list
        /// edits rather than one built here.
        /// </summary>
        public TCritMods GetAllCriteres() => 
            this.avListeCriteres1.Criteres;

        /// <summary>
        /// Passes instructions rendered for a criterion to every plug-in tab that implements
        /// IRecordInstructionsPlugin; other tabs are skipped.
        /// </summary>
        public void InstructionsRendered(TCritMod critere, TClassWrite.InstructionsRenderedEventArgs Args)
        {
            // The Photo page is laid out in InitializeComponent and plug-in tabs come from the
            // container, so only tabs implementing the plug-in interface get the loading and save
            // calls.
            foreach (object tab in this.PluginContainer.TabForms)
            {
                if (tab is IRecordInstructionsPlugin)
                {
                    IRecordInstructionsPlugin plugin = (IRecordInstructionsPlugin) tab;
                    // Plug-ins are given the criterion through OnInstructionsDataLoading before
                    // the create or update call, with no progress object and no number.
                    plugin.OnInstructionsDataLoading(this, null, null, new object[] { critere });
                    // An empty No_Interne marks a criterion not yet saved, so plug-ins get a
                    // create call; any other value updates the existing record under that number.
                    if (critere.No_Interne == "")
                    {
                        plugin.OnInstructionsCreate(this, Args.RenderedInstructions);
                        // Skips the update call, so each plug-in gets exactly one of create or
                        // update for a given rendering.
                        continue;
                    }
                    plugin.OnInstructionsUpdate(this, critere.No_Interne, Args.RenderedInstructions);
                }
            }
        }

        /// <summary>
        /// Layout is suspended on the tab page, both retract groups with their inner panels, the
        /// plug-in container and this tab before any property is set. It is resumed in the same
        /// nesting at the end, so sizes and docking settle in one pass. Besides layout, this wires
        /// the slideshow binding, the check box, the five list events and the container-load event
        /// that the rest of the class depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.diaporama1 = new Diaporama();
            this.vCheckBoxUseSameDiapo = new VCheckBox();
            this.bStyle1 = new BStyle();
            this.browseColumnHeaderCarte1 = new BrowseColumnHeader();
            this.vRetractGroup2Criteres = new VRetractGroup2();
            this.avListeCriteres1 = new AvListeCriteres();
            this.vRetractGroup2InfosCriteres = new VRetractGroup2();
            this.vContainerInfoComp = new ConteneurTabForm();
            this.tabPage1 = new TabPage();
            this.vRetractGroup2Criteres.vPanelContainer.SuspendLayout();
            this.vRetractGroup2Criteres.SuspendLayout();
            this.vRetractGroup2InfosCriteres.vPanelContainer.SuspendLayout();
            this.vRetractGroup2InfosCriteres.SuspendLayout();
            this.vContainerInfoComp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            base.SuspendLayout();
            this.diaporama1.AllowDrop = true;
            this.diaporama1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.diaporama1.BackColor = SystemColors.Window;
            this.diaporama1.Location = new Point(3, 3);
            this.diaporama1.Modifiable = DiaporamaModifiableState.Always;
            this.diaporama1.Name = "diaporama1";
            this.diaporama1.OnePictureOnly = false;
            this.diaporama1.PhotosSizeMax = 0;
            this.diaporama1.Size = new Size(0x13a, 0xab);
            this.diaporama1.SlideTime = 0x7d0;
            this.diaporama1.TabIndex = 0;
            this.diaporama1.TabStop = false;
            this.diaporama1.TitleDiaporamaByDefault = "Diaporama";
            base.vToolTip.SetToolTip(this.diaporama1, "");
            this.diaporama1.DiaporamaBinded += new StdDiaporamaEvent(this.diaporama1_DiaporamaBinded);
            this.vCheckBoxUseSameDiapo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vCheckBoxUseSameDiapo.BackColor = Color.Transparent;
            this.vCheckBoxUseSameDiapo.ImageFromIconPack = null;
            this.vCheckBoxUseSameDiapo.Location = new Point(3, 180);
            this.vCheckBoxUseSameDiapo.Name = "vCheckBoxUseSameDiapo";
            this.vCheckBoxUseSameDiapo.Size = new Size(0x13a, 0x16);
            this.vCheckBoxUseSameDiapo.TabIndex = 1;
            this.vCheckBoxUseSameDiapo.Text = "Utiliser la même séquence de photos pour tous les critères";
            base.vToolTip.SetToolTip(this.vCheckBoxUseSameDiapo, "");
            this.vCheckBoxUseSameDiapo.UseVisualStyleBackColor = true;
            this.vCheckBoxUseSameDiapo.CheckedChanged += new EventHandler(this.vCheckBoxUseSameDiapo_CheckedChanged);
            this.bStyle1.BackColor = Color.Red;
            this.bStyle1.CadreColor = Color.Black;
            this.bStyle1.ColorStyleDefaut = false;
            this.bStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bStyle1.ForeColor = SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 0x20;
            this.bStyle1.SelectBackColor = Color.Red;
            this.bStyle1.SelectFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bStyle1.SelectForeColor = SystemColors.ControlText;
            this.browseColumnHeaderCarte1.ChampSQL = "no_carte";
            this.browseColumnHeaderCarte1.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.browseColumnHeaderCarte1.ColForeColor = SystemColors.WindowText;
            this.browseColumnHeaderCarte1.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.browseColumnHeaderCarte1.ForeColor = SystemColors.WindowText;
            this.browseColumnHeaderCarte1.IconPackImg = null;
            this.browseColumnHeaderCarte1.ImageIndex = 1;
            this.browseColumnHeaderCarte1.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCarte1.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeaderCarte1.Width = 140;
            this.vRetractGroup2Criteres.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2Criteres.BackColor = SystemColors.Control;
            this.vRetractGroup2Criteres.Dock = DockStyle.Top;
            this.vRetractGroup2Criteres.Location = new Point(0, 0);
            this.vRetractGroup2Criteres.MinimumSize = new Size(1, 1);
            this.vRetractGroup2Criteres.Name = "vRetractGroup2Criteres";
            this.vRetractGroup2Criteres.ProvideGrip = true;
            this.vRetractGroup2Criteres.Size = new Size(0x15a, 0xb6);
            this.vRetractGroup2Criteres.TabIndex = 3;
            this.vRetractGroup2Criteres.Title = "Liste des critères";
            base.vToolTip.SetToolTip(this.vRetractGroup2Criteres, "");
            this.vRetractGroup2Criteres.vPanelContainer.BackColor = SystemColors.Control;
            this.vRetractGroup2Criteres.vPanelContainer.Controls.Add(this.avListeCriteres1);
            this.vRetractGroup2Criteres.vPanelContainer.Location = new Point(0x12, 0x15);
            this.vRetractGroup2Criteres.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2Criteres.vPanelContainer.Size = new Size(0x148, 0x99);
            this.vRetractGroup2Criteres.vPanelContainer.TabIndex = 2;
            base.vToolTip.SetToolTip(this.vRetractGroup2Criteres.vPanelContainer, "");
            this.avListeCriteres1.DisplayMemesCriteres = false;
            this.avListeCriteres1.Dock = DockStyle.Fill;
            this.avListeCriteres1.EditCheckBox = true;
            this.avListeCriteres1.EditExistingCritere = true;
            this.avListeCriteres1.Location = new Point(0, 0);
            this.avListeCriteres1.Name = "avListeCriteres1";
            this.avListeCriteres1.Size = new Size(0x148, 0x99);
            this.avListeCriteres1.TabIndex = 0;
            base.vToolTip.SetToolTip(this.avListeCriteres1, "");
            this.avListeCriteres1.EvCritereAdded += new EventHandler(this.avListeCriteres1_EvCritereAdded);
            this.avListeCriteres1.EvCritereUpdated += new AvListeCriteres.EventUpdateOnCritere(this.avListeCriteres1_EvCritereUpdated);
            this.avListeCriteres1.SelectedIndexChanged += new EventHandler(this.avListeCriteres1_SelectedIndexChanged);
            this.avListeCriteres1.EvCritereRestored += new EventHandler(this.avListeCriteres1_EvCritereRestored);
            this.avListeCriteres1.EvCritereRemoved += new EventHandler(this.avListeCriteres1_EvCritereRemoved);
            this.vRetractGroup2InfosCriteres.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup2InfosCriteres.BackColor = SystemColors.Control;
            this.vRetractGroup2InfosCriteres.Dock = DockStyle.Fill;
            this.vRetractGroup2InfosCriteres.Location = new Point(0, 0xb6);
            this.vRetractGroup2InfosCriteres.MinimumSize = new Size(1, 1);
            this.vRetractGroup2InfosCriteres.Name = "vRetractGroup2InfosCriteres";
            this.vRetractGroup2InfosCriteres.Size = new Size(0x15a, 0x102);
            this.vRetractGroup2InfosCriteres.TabIndex = 4;
            this.vRetractGroup2InfosCriteres.Title = "Informations sur le critère sélectionné";
            base.vToolTip.SetToolTip(this.vRetractGroup2InfosCriteres, "");
            this.vRetractGroup2InfosCriteres.vPanelContainer.BackColor = SystemColors.Control;
            this.vRetractGroup2InfosCriteres.vPanelContainer.Controls.Add(this.vContainerInfoComp);
            this.vRetractGroup2InfosCriteres.vPanelContainer.Location = new Point(0x12, 0x15);
            this.vRetractGroup2InfosCriteres.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup2InfosCriteres.vPanelContainer.Size = new Size(0x148, 0xed);
            this.vRetractGroup2InfosCriteres.vPanelContainer.TabIndex = 2;
            base.vToolTip.SetToolTip(this.vRetractGroup2InfosCriteres.vPanelContainer, "");
            this.vContainerInfoComp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vContainerInfoComp.Controls.Add(this.tabPage1);
            this.vContainerInfoComp.Location = new Point(0, 2);
            this.vContainerInfoComp.Name = "vContainerInfoComp";
            this.vContainerInfoComp.SelectedIndex = 0;
            this.vContainerInfoComp.Size = new Size(0x148, 0xe8);
            this.vContainerInfoComp.TabIndex = 3;
            base.vToolTip.SetToolTip(this.vContainerInfoComp, "");
            this.tabPage1.Controls.Add(this.vCheckBoxUseSameDiapo);
            this.tabPage1.Controls.Add(this.diaporama1);
            this.tabPage1.Location = new Point(4, 0x17);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(320, 0xcd);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Photo";
            base.vToolTip.SetToolTip(this.tabPage1, "");
            this.tabPage1.UseVisualStyleBackColor = true;
            base.AutoScroll = true;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.vRetractGroup2InfosCriteres);
            base.Controls.Add(this.vRetractGroup2Criteres);
            base.FormAutoScroll = true;
            base.Name = "TabFormCriteres";
            base.Size = new Size(0x15a, 440);
            this.Titre = "Critères";
            base.vToolTip.SetToolTip(this, "");
            base.EvLoadConteneur += new EventHandler(this.TabFormCriteres_EvLoadConteneur);
            this.vRetractGroup2Criteres.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2Criteres.ResumeLayout(false);
            this.vRetractGroup2Criteres.PerformLayout();
            this.vRetractGroup2InfosCriteres.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup2InfosCriteres.ResumeLayout(false);
            this.vRetractGroup2InfosCriteres.PerformLayout();
            this.vContainerInfoComp.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Attached only to criteria raised by the list's add event, so the sender is always a
        /// TCritMod and the cast holds for every call that reaches here.
        /// </summary>
        private void newCritere_InstructionsRendered(TClassWrite Source, TClassWrite.InstructionsRenderedEventArgs Args)
        {
            this.InstructionsRendered((TCritMod) Source, Args);
        }

        /// <summary>
        /// Fills the list from a running Traitment and a season number, forwarding both unchanged.
        /// </summary>
        public void SetInitialisationDatas(Traitment Source, string No_Saison)
        {
            this.avListeCriteres1.InitialisationDatas(Source, No_Saison);
        }

        /// <summary>
        /// Fills the list from a number and an existing criteria collection, forwarding both
        /// unchanged.
        /// </summary>
        public void SetInitialisationDatas(string noRfs, TCritMods critmods)
        {
            this.avListeCriteres1.InitialisationDatas(noRfs, critmods);
        }

        /// <summary>
        /// The form is only known once the tab is placed in its container, so the close hook is
        /// attached here rather than in the constructor.
        /// </summary>
        private void TabFormCriteres_EvLoadConteneur(object sender, EventArgs e)
        {
            // Assumes the tab already sits on a form when the container loads it, since the result
            // of FindForm is used directly.
            base.FindForm().FormClosed += new FormClosedEventHandler(this.TabFormCriteres_FormClosed);
        }

        /// <summary>
        /// Drops the slideshow binding handler when the form closes, so no binding reaches the
        /// criteria list after that.
        /// </summary>
        private void TabFormCriteres_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.diaporama1.DiaporamaBinded -= new StdDiaporamaEvent(this.diaporama1_DiaporamaBinded);
        }

        private void vCheckBoxUseSameDiapo_CheckedChanged(object sender, EventArgs e)
        {
            // The toggle does nothing while no criterion is selected, because the shared sequence
            // is taken from the selected one.
            if ((this.avListeCriteres1 != null) && (this.avListeCriteres1.CritmodSelected != null))
            {
                if (this.vCheckBoxUseSameDiapo.Checked)
                {
                    // Checked: every criterion takes the photo sequence number of the selected
                    // criterion.
                    this.avListeCriteres1.AffectSameDiaporamaToAllCritere(this.avListeCriteres1.CritmodSelected.No_SequencePhoto);
                }
                else
                {
                    // Unchecked: criteria get their own sequences back, and the slideshow is
                    // reloaded from the selected criterion's number, which the restore may have
                    // changed.
                    this.avListeCriteres1.RestoreDiaporamaToAllCritere();
                    this.diaporama1.SetNoDiaporama(this.avListeCriteres1.CritmodSelected.No_SequencePhoto);
                }
            }
        }

        private void avListeCriteres1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast requires the list to raise SelectedIndexChanged with a BrowseClassWrites as
            // sender; SelectValide then keeps the handler from reading a row when nothing valid is
            // selected.
            BrowseClassWrites writes = (BrowseClassWrites) sender;
            if (writes.SelectValide())
            {
                // The criterion object is not a visible column: it sits in the data cell just past
                // the last column, at index Columns.Count.
                TCritMod critere = (TCritMod) writes.SelectedItem.data[writes.Columns.Count].donnee;
                // The slideshow switches to the new criterion before the plug-in loading starts,
                // so the photos change even while plug-ins are still loading.
                this.diaporama1.SetNoDiaporama(critere.No_SequencePhoto);
                Traitment traitement = new Traitment();
                // The plug-in loading runs through a Traitment started with BeginExecute, so each
                // plug-in receives the ProgressTraitment as its source and can report progress
                // while it loads the selected criterion.
                traitement.TraitmentProc += new Traitment.TraitmentEventHandler((Source, Stats) => {
                    foreach (object form in this.PluginContainer.TabForms)
                    {
                        if (form is IRecordInstructionsPlugin)
                        {
                            (form as IRecordInstructionsPlugin).OnInstructionsDataLoading(this, (ProgressTraitment) Source, critere.No_Interne, new object[] { critere });
                        }
                    }
                });
                // The criterion is passed both as the Traitment argument and through the lambda's
                // captured variable; the plug-ins read the captured one. Unlike the save path,
                // loading always passes No_Interne, even when it is empty for an unsaved
                // criterion.
                traitement.BeginExecute(base.FindForm(), new object[] { critere });
            }
        }

        /// <summary>
        /// Re-raises the list's update with the new criterion first and the replaced one second,
        /// the same order as the list delivers them; with no subscriber nothing happens.
        /// </summary>
        private void avListeCriteres1_EvCritereUpdated(TCritMod critereUpdated, TCritMod critereOrigine)
        {
            if (this.afterCritereUpdated != null)
            {
                this.afterCritereUpdated(critereUpdated, critereOrigine);
            }
        }

        private void avListeCriteres1_EvCritereAdded(object sender, EventArgs e)
        {
            TCritMod critere = (TCritMod) sender;
            // Only criteria added through the list are hooked here, so only they forward rendered
            // instructions to the plug-in tabs.
            critere.InstructionsRendered += new TClassWrite.InstructionsRenderedEventHandler(this.newCritere_InstructionsRendered);
            // The outside event fires only after the hook above is attached, so subscribers
            // already see a criterion whose rendered instructions will reach the plug-ins.
            if (this.afterCritereAdded != null)
            {
                this.afterCritereAdded(critere, EventArgs.Empty);
            }
        }

        private void avListeCriteres1_EvCritereRemoved(object sender, EventArgs e)
        {
            // Removal and restore are forwarded as they come, with the criterion as sender and no
            // extra data; no plug-in call is made for them here.
            TCritMod critere = (TCritMod) sender;
            if (this.afterCritereRemoved != null)
            {
                this.afterCritereRemoved(critere, EventArgs.Empty);
            }
        }

        private void avListeCriteres1_EvCritereRestored(object sender, EventArgs e)
        {
            TCritMod critere = (TCritMod) sender;
            if (this.afterCritereRestored != null)
            {
                this.afterCritereRestored(critere, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When the slideshow is bound to a sequence, its number is handed to the criteria list so
        /// the list can record it on its criteria.
        /// </summary>
        private void diaporama1_DiaporamaBinded(Diaporama Source)
        {
            // The number is read back from the slideshow itself, not from the event source, which
            // is always diaporama1 because that is the only control this handler is attached to.
            this.avListeCriteres1.BindWithDiaporama(this.diaporama1.GetNoDiaporama());
        }

        /// <summary>
        /// Signature of EvAfterCritereUpdated. It is a separate type from
        /// AvListeCriteres.EventUpdateOnCritere, so the list's event cannot be passed through
        /// directly and avListeCriteres1_EvCritereUpdated has to forward between the two.
        /// </summary>
        public delegate void EventUpdateOnCritere(TCritMod critereUpdated, TCritMod critereOrigine);
    }
}
