/*
 * Edits the barcode rows that the embedded avGencods1 control holds for one No_CritMod. On
 * Valider, once codes pass the uniqueness check, every non-empty row becomes a replication
 * instruction, and the batch is sent in a background treatment. The form closes when the send
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelleLio.Gencod
{
    internal partial class Gencods : ObnoTor.VForm
    {

        #region Properties

        /// <summary>
        /// Setting this reloads the control's rows through LectureCritMod, so assign it after
        /// construction.
        /// </summary>
        public string No_CritMod
        {
            get { return _No_CritMod; }
            set
            {
                _No_CritMod = value;
                avGencods1.LectureCritMod(_No_CritMod);
            }
        }
        private string _No_CritMod = "";

        /// <summary>
        /// Becomes true once the replicator accepts a send; ContainHasBeenModified then reports no
        /// pending changes.
        /// </summary>
        private bool _EngOK = false;

        #endregion

        #region Constructors

        public Gencods()
        {
            InitializeComponent();
        }

        #endregion

        #region Private methods

        private void vAnnule_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // When this check fails nothing is sent and the dialog stays open.
            if (avGencods1.ControleUniqueCode())
            {
                
                DesignProgress.Traitment Trt = new DesignProgress.Traitment();
                Trt.TraitmentProc += delegate (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                {
                    RepGestionBase.Replication.Instructions _Instructions = (RepGestionBase.Replication.Instructions)((object[])Source.ContextDatas)[0];
                    if (_Instructions.Count > 0)
                    {
                        RepClient.RepMessage ans = LienSGBDM.SGBDM.SendToReplicateur(Source, _Instructions);
                        // A non-OK answer is thrown, so _EngOK stays false and TraitmentComplete
                        // gets the error instead of closing.
                        if (ans.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepGestionBase.RepException(ans);
                        _EngOK = true;
                    }
                };
                Trt.TraitmentComplete += delegate (DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
                {
                    if (Error == null)
                        this.Close();
                };

                // An empty instruction list sends nothing, but the treatment still completes
                // without error and closes the form.
                Trt.BeginExecute(this, _Implementation());
            }
        }

        private RepGestionBase.Replication.Instructions _Implementation()
        {
            GestionBase.ClassWrite.TGencods TabGencod = new GestionBase.ClassWrite.TGencods();
            foreach (List<TypeGencod> Page in avGencods1.PageGencod)
            {
                foreach (TypeGencod Gencod in Page)
                {
                    // Rows with both an empty gencod and an empty No_Code are skipped.
                    if (Gencod.Gencod != "" || Gencod.No_Code != "")
                    {
                        GestionBase.ClassWrite.TGencod g = new GestionBase.ClassWrite.TGencod();
                        g.No_CritMod = avGencods1.No_CritMod;
                        g.No_LibTaille = Gencod.No_LibTaille;
                        // Code holds RefGencod before ForceNew and the entered Gencod after it;
                        // keep this order.
                        g.Code = Gencod.RefGencod;
                        g.SetNo_Code(Gencod.No_Code);
                        g.ForceNew();
                        g.Code = Gencod.Gencod;
                        TabGencod.Add(g);
                    }
                }
            }
            return TabGencod.InstructionWrite(); ;
        }

        protected override bool ContainHasBeenModified()
        {
            // Rebuilds the full instruction list on each call unless a send already succeeded.
            return _EngOK ? false : _Implementation().Count > 0;
        }

        #endregion

        #region Events gestion

        private void avGencods1_EvModificationLibelle(object sender, EventArgs e)
        {
            vLabel1.Text = avGencods1.Libelle;
            // The tooltip repeats the label because AutoEllipsis can cut long text.
            vToolTip.SetToolTip(vLabel1, vLabel1.Text);
        }

        #endregion

    }
}
