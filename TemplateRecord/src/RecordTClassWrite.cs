/*
 * A base form control that edits one record through a TClassWrite object and saves it as
 * replicator instructions. Opening in creation calls CreationTClassWrite. Loading runs an
 * SQLDirectReader whose raw callback calls ModificationTClassWrite. On save, a clone of the
 * TClassWrite is filled by Implementation and turned into Instructions. WritingData then sends
 * these to the replicator and raises events carrying the returned numbers. Loaded addons
 * implementing IRecordInstructionsPlugin are notified at each stage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RepGestionBase.Replication;
using DesignProgress;
using RepGestionSQL;
using TemplateObjet;
using LienSGBDM;
using logger;
using Parametre;
using GestionBase.ClassWrite;
using PlugIns.Addons;
using MelnoBex;
using RepClient;

namespace TemplateRecord
{
    /// <summary>
    /// Derived classes supply CreationTClassWrite, ModificationTClassWrite, Implementation and
    /// InstructionDelete; the base versions throw UEG_Exception naming the method.
    /// </summary>
    public class RecordTClassWrite : RecordObjectControl
    {
        /// <summary>
        /// Stays null until OnOpeningCreation or the loading callback sets it. Saving and change
        /// checks pass a Clone of it to Implementation, never the field itself.
        /// </summary>
        protected TClassWrite _ClassWrite;
        /// <summary>
        /// Set to true after a successful write, after which ContainHasBeenModified always reports
        /// false; nothing here resets it.
        /// </summary>
        protected Boolean _EnregistrementFait = false;


        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification
        /// </summary>
        [Browsable(true), Description("Evènement généré lorsque une nouvelle donnée enregistré correctement en création ou modification"), Category("Comportement")]
        public event EventHandler<EventArgsNoReturns> AfterEnregistrement;

        /// <summary>
        /// Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur
        /// </summary>
        [Category("Comportement"), Description("Evènement généré lorsque une nouvelle donnée a été créée correctement sur le réplicateur"), Browsable(true)]
        public event EventHandler<EventArgsNoReturns> AfterCreation;

        /// <summary>
        /// Evènement généré lorsque une écriture reusi ou non de l'enregistrement
        /// </summary>
        [Category("Comportement"), Description("Evènement généré lorsque une écriture reusi ou non de l'enregistrement"), Browsable(true)]
        public event EventHandler AfterTentativeEnregistrement;

        /// <summary>
        /// Relays InstructionsRendered from whichever _ClassWrite is current; the relay is
        /// subscribed wherever _ClassWrite is assigned.
        /// </summary>
        public event TClassWrite.InstructionsRenderedEventHandler ClassWriteInstructionsRendered;

        /// <summary>
        /// Must copy the form's values into TModule. It runs on every ContainHasBeenModified call
        /// as well as on save.
        /// </summary>
        protected virtual void Implementation(TClassWrite TModule)
        {
            throw new UEG_Exception(0x100001B, new object[] { "Implementation" });
        }

        /// <summary>
        /// Builds the instructions to save, and sets Cancel when there is nothing to write or an
        /// error occurs. WritingData reads its Data parameter as Instructions, matching this return
        /// value.
        /// </summary>
        protected override object PrepareSaving(ref bool Cancel)
        {
            try
            {
                // Raised when neither creation nor loading has run; the catch below wraps it like
                // any other failure.
                if (_ClassWrite == null)
                {
                    throw new UEG_Exception(0x100001A);
                }

                // Working on a clone keeps _ClassWrite as loaded or created while Implementation
                // applies the form's values.
                TClassWrite CopyClassWrite = (TClassWrite)_ClassWrite.Clone();
                Implementation(CopyClassWrite);
                Instructions instructions = CopyClassWrite.InstructionWrite();

                // The subclass hook runs before the addons, so addons see its extra instructions
                // too.
                AddInstructions(instructions);
                foreach (object AddOn in GetWindow().LoadedAddons)
                {
                    if (AddOn is IRecordInstructionsPlugin)
                    {
                        // An update passes the record's No_Interne as the reference; a creation
                        // has none to pass.
                        if (IsInCreation)
                        {
                            (AddOn as IRecordInstructionsPlugin).OnInstructionsCreate(this, instructions);
                        }
                        else
                        {
                            (AddOn as IRecordInstructionsPlugin).OnInstructionsUpdate(this, _ClassWrite.No_Interne, instructions);
                        }
                    }
                }
                // With no instructions, the save is cancelled and the window closes if
                // CloseWindowAfterSave is set; the empty list is still returned.
                if (instructions != null && instructions.Count == 0)
                {
                    Cancel = true;
                    if (CloseWindowAfterSave)
                    {
                        GetWindow().Close();
                    }
                }
                return instructions;
            }
            catch (Exception Ex)
            {
                // Any failure, including the null check above, cancels the save and kills the
                // window, then rethrows wrapped with the original exception.
                Cancel = true;
                GetWindow().Kill();
                throw new UEG_Exception(Ex, 0x100002D);
            }
        }

        /// <summary>
        /// Hook for extra instructions; it does nothing by default and is also called by
        /// ContainHasBeenModified.
        /// </summary>
        protected virtual void AddInstructions(Instructions instruction)
        {
        }

        /// <summary>
        /// The base opening runs first, then the new object is created and wired, and only then are
        /// addons told, receiving it as the single element of DataCreated.
        /// </summary>
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            _ClassWrite = CreationTClassWrite();
            _ClassWrite.InstructionsRendered += OnClassWriteInstructionsRendered;
            foreach (object AddOn in GetWindow().LoadedAddons)
            {
                if (AddOn is IRecordInstructionsPlugin)
                {
                    (AddOn as IRecordInstructionsPlugin).OnPluginInserted(this);
                    (AddOn as IRecordInstructionsPlugin).OnNewInitialized(this, new object[] { _ClassWrite });
                }
            }
        }

        public void OnClassWriteInstructionsRendered(TClassWrite Source, TClassWrite.InstructionsRenderedEventArgs Args)
        {
            if (ClassWriteInstructionsRendered != null)
            {
                ClassWriteInstructionsRendered(Source, Args);
            }
        }

        protected virtual TClassWrite CreationTClassWrite()
        {
            throw new UEG_Exception(0x100001B, new object[] { "CreationTClassWrite" });
        }

        /// <summary>
        /// Addons are told of insertion before reading starts. The reader's callback sets
        /// _ClassWrite, then addons get its No_Interne and the object itself.
        /// </summary>
        protected override object LoadingData(DesignProgress.Traitment ReadingTraitment)
        {
            foreach (object AddOn in GetWindow().LoadedAddons)
            {
                if (AddOn is IRecordInstructionsPlugin)
                {
                    (AddOn as IRecordInstructionsPlugin).OnPluginInserted(this);
                }
            }
            // Each raw callback replaces _ClassWrite, so if it fires several times the last row
            // read wins.
            SQLDirectReader readall = new SQLDirectReader(SGBDM.ListeConnexions);
            readall.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readall_RawTraitement);
            readall.Execute(ReadingTraitment);

            foreach (object AddOn in GetWindow().LoadedAddons)
            {
                if (AddOn is IRecordInstructionsPlugin)
                {
                    (AddOn as IRecordInstructionsPlugin).OnInstructionsDataLoading(this, ReadingTraitment, _ClassWrite.No_Interne, new object[] { _ClassWrite });
                }
            }
            return _ClassWrite;
        }

        private void readall_RawTraitement(SQLDirectReader Reader)
        {
            _ClassWrite = ModificationTClassWrite(Reader);
            _ClassWrite.InstructionsRendered += new TClassWrite.InstructionsRenderedEventHandler(OnClassWriteInstructionsRendered);
        }

        /// <summary>
        /// Builds the TClassWrite from the reader's current data.
        /// </summary>
        protected virtual TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
        {
            throw new UEG_Exception(0x100001B, new object[] { "ModificationTClassWrite" });
        }

        /// <summary>
        /// Nothing happens in design mode, not even AfterTentativeEnregistrement. A non-OK answer
        /// throws RepException before any event is raised.
        /// </summary>
        protected override void WritingData(DesignProgress.Traitment WritingTraitment, object Data)
        {
            if (!Params.DesignMode)
            {
                Instructions instructions = Data as Instructions;
                if (instructions.Count >= 0)
                {
                    RepMessage answer = SGBDM.SendToReplicateur(WritingTraitment, GetOpPriority(), instructions, No_Magasins);
                    if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        throw new RepGestionBase.RepException(answer);
                    }
                    // The success payload comes back in StrErr as XML and is read into NoReturns.
                    NoReturns srvReturns = SerializableXml<NoReturns>.LoadFromXML(answer.StrErr);
                    if (IsInCreation)
                    {
                        // The number the server gave the new row of this table; an empty string
                        // leaves _Reference unchanged.
                        string retour = srvReturns.ReturnNo_Interne(GetSQLTableName());
                        if (retour.Length != 0)
                        {
                            _Reference = retour;
                        }
                    }
                    // Addons receive _Reference after it has been updated, so a new record reports
                    // its number from the server.
                    foreach (object addon in GetWindow().LoadedAddons)
                    {
                        if (addon is PlugIns.Addons.IPluginSupportMessage)
                        {
                            (addon as PlugIns.Addons.IPluginSupportMessage).GetPluginParentMessage(WritingTraitment, this, PluginMessage.DataSaved, _Reference);
                        }
                    }
                    // Setting the flag before raising events means any handler that calls
                    // ContainHasBeenModified sees false.
                    _EnregistrementFait = true;
                    if (AfterEnregistrement != null)
                    {
                        AfterEnregistrement(this, new EventArgsNoReturns(srvReturns, WritingTraitment));
                    }
                    // AfterCreation follows AfterEnregistrement, and only for a new record.
                    if (IsInCreation)
                    {
                        if (AfterCreation != null)
                        {
                            AfterCreation(this, new EventArgsNoReturns(srvReturns, WritingTraitment));
                        }
                    }
                }
                // Raised after every completed attempt outside design mode; an exception thrown
                // above skips it.
                if (AfterTentativeEnregistrement != null)
                {
                    AfterTentativeEnregistrement(this, EventArgs.Empty);
                }
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RecordTModules
            // 
            this.ClientSize = new System.Drawing.Size(301, 149);
            this.Name = "RecordTModules";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        /// <summary>
        /// reference and Quarantaine are parallel arrays read by the same index, so Quarantaine
        /// must be at least as long. For three references, three delete instructions are built and
        /// addons are called three times, each time seeing the list as it has grown so far. All of
        /// them go to the replicator in one send.
        /// </summary>
        protected override void DeletingData(DesignProgress.Traitment DeleteTraitment,
                                            object[] reference, object[] Quarantaine)
        {
            Instructions instructions = new Instructions();
            for (int i = 0; i < reference.Length; i++)
            {
                // Convert.ToString turns a null entry into an empty string.
                instructions.Add(InstructionDelete(Convert.ToString(reference[i]), Convert.ToString(Quarantaine[i])));
                foreach (object addon in GetWindow().LoadedAddons)
                {
                    if (addon is IRecordInstructionsPlugin)
                    {
                        (addon as IRecordInstructionsPlugin).OnInstructionsDelete(this, DeleteTraitment, reference[i], instructions);
                    }
                }
            }
            RepMessage answer = SGBDM.SendToReplicateur(DeleteTraitment, GetOpPriority(), instructions, No_Magasins);
            if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepGestionBase.RepException(answer);
            }
        }

        /// <summary>
        /// Builds the delete instruction for one reference.
        /// </summary>
        protected virtual Instruction InstructionDelete(string reference, string Quarantaine)
        {
            throw new UEG_Exception(0x100001B, new object[] { "InstructionDelete" });
        }

        /// <summary>
        /// Repeats PrepareSaving's clone, Implementation and AddInstructions steps, but without
        /// addons, cancelling or closing. It reports false once a save has succeeded, when there is
        /// no object, or when there are no instructions. A record whose No_Interne is empty counts
        /// as modified only if the clone's IsGetModif returns true.
        /// </summary>
        public override bool ContainHasBeenModified()
        {
            try
            {
                if (this._EnregistrementFait)
                {
                    return false;
                }
                if (_ClassWrite == null)
                {
                    return false;
                }
                TClassWrite CopyClassWrite = (TClassWrite)_ClassWrite.Clone();
                Implementation(CopyClassWrite);
                Instructions instructions = CopyClassWrite.InstructionWrite();
                AddInstructions(instructions);
                if (instructions.Count == 0)
                {
                    return false;
                }
                if (_ClassWrite.No_Interne == "" && !CopyClassWrite.IsGetModif())
                {
                    return false;
                }
                return true;
            }
            catch (Exception Ex)
            {
                // As in PrepareSaving, a failure kills the window and rethrows wrapped.
                GetWindow().Kill();
                throw new UEG_Exception(Ex, 0x100002D);
            }
        }
        /// <summary>
        /// Lets subclasses raise AfterEnregistrement with their own returns, using the
        /// EventArgsNoReturns constructor that takes no Traitment.
        /// </summary>
        protected void OnAfterEnregistrement(NoReturns noReturns)
        {
            if (AfterEnregistrement != null)
            {
                AfterEnregistrement(this, new EventArgsNoReturns(noReturns));
            }
        }
        /// <summary>
        /// Has no effect unless the record is in creation, matching WritingData.
        /// </summary>
        protected void OnAfterCreation(NoReturns noReturns)
        {
            if (IsInCreation)
            {
                if (AfterCreation != null)
                {
                    AfterCreation(this, new EventArgsNoReturns(noReturns));
                }
            }
        }
    }
}
