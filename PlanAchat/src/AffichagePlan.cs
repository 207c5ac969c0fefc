/*
 * Shows the purchase plan in an InfoPlan control and keeps it current through static InfoPlan
 * state shared with that control. Timer ticks poll the modification state of "entplan, detplan"
 * through SGBDM. When the returned date is newer than InfoPlan.DateDernierModif, the plan is
 * reloaded with ResetLecture. The recalculation button runs CalculPlan on the default plan and
 * rereads it on completion. The refresh button reloads immediately.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using TelleLio;
using RenraLix;
using Browse;
using TemplateRecord;
using utilitaires;
using MelnoBex;
using MelnoBex.Templates;
using LienSGBDM;
using RepCommon;
#endregion

namespace PlanAchat
{
    /// <summary>
    /// Affichage du plan d'achats.
    /// </summary>
    public class AffichagePlan : ObnoTor.VForm
    {
        /// <summary>
        /// Owns timer1, which is created with this container, so disposing the container also
        /// disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private InfoPlan infoPlan1;
        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.VButton vButton1;
        private MelnoBex.VButton vButton2;
        /// <summary>
        /// Enabled from construction with a 5000 ms interval until UpdateIU applies the user
        /// setting.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not on the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.vButton1 = new MelnoBex.VButton();
            this.vButton2 = new MelnoBex.VButton();
            this.infoPlan1 = new PlanAchat.InfoPlan();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(643, 332);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 1;
            this.vClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Traitement";
            this.vButton1.Location = new System.Drawing.Point(12, 332);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(135, 23);
            this.vButton1.TabIndex = 2;
            this.vButton1.Text = "Re-&calcul du plan";
            this.vToolTip.SetToolTip(this.vButton1, "Re-calcul les données de quatités commandées et reçues");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vButton2
            // 
            this.vButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButton2.IconSize = 32;
            this.vButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton2.ImageFromIconPack = "Reload";
            this.vButton2.Location = new System.Drawing.Point(153, 332);
            this.vButton2.MultiLineLabel = true;
            this.vButton2.Name = "vButton2";
            this.vButton2.Size = new System.Drawing.Size(163, 23);
            this.vButton2.TabIndex = 3;
            this.vButton2.Text = "Forcer le &rafraichissement ";
            this.vToolTip.SetToolTip(this.vButton2, "Force le plan d\'achats en cours à ce rafraichir");
            this.vButton2.UseVisualStyleBackColor = true;
            this.vButton2.Click += new System.EventHandler(this.vButton2_Click);
            // 
            // infoPlan1
            // 
            this.infoPlan1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoPlan1.BackColor = System.Drawing.SystemColors.Control;
            this.infoPlan1.Location = new System.Drawing.Point(12, 12);
            this.infoPlan1.Name = "infoPlan1";
            this.infoPlan1.Size = new System.Drawing.Size(706, 314);
            this.infoPlan1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.infoPlan1, "");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AffichagePlan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(730, 367);
            this.Controls.Add(this.vButton2);
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.vClose);
            this.Controls.Add(this.infoPlan1);
            this.Name = "AffichagePlan";
            this.Text = "Budget et Achats";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.AffichagePlan_Load);
            this.ResumeLayout(false);

        }
        #endregion

        public AffichagePlan()
        {
            InitializeComponent();
        }

        private void AffichagePlan_Load(object sender, EventArgs e)
        {
            // Runs once when the form first loads, before the user can use the buttons.
            InfoPlan.OnEvChangeDefaut();
        }

        public override void UpdateIU()
        {
            // Returning here also skips base.UpdateIU, so nothing is refreshed in the designer.
            if (Parametre.Params.DesignMode)
            {
                return;
            }

            base.UpdateIU();
            // Runs after base.UpdateIU and replaces the 5000 ms designer interval with the current
            // user's refresh setting. Design mode returns before this, so the designer value
            // stays.
            this.timer1.Interval = Parametre.CurrentUser.Params.Comportement.RefreshBrowseAuto;
        }

        private void vClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // With no default plan set, the button does nothing.
            if (InfoPlan.PlanAchatDefaut != "")
            {
                // This form hosts the processing, and the handler runs after the calculation
                // completes.
                InfoPlan.CalculPlan(this, InfoPlan.PlanAchatDefaut, new DesignProgress.Traitment.TraitmentCompleteEventHandler(calculplan_TraitmentComplete));
            }
          }

        private void calculplan_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // Rereads the default plan once the calculation has finished, using the form that
            // hosted the processing.
            InfoPlan.LecturePlan((Form)Source.GraphicsInvokeControl, InfoPlan.PlanAchatDefaut, "", System.DateTime.MinValue, "", "", "", "", "", "", "", "", "", "", "");
        }

        private void vButton2_Click(object sender, EventArgs e)
        {
            // Reloads unconditionally and leaves DateDernierModif unchanged, so the next tick
            // still compares against the previous date.
            InfoPlan.ResetLecture();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Polls only while the form is enabled and visible; the answer arrives in
            // traiment_TraitmentComplete.
            if (this.Enabled && this.Visible)
            { 
                // FindForm on a form returns the form itself, and both tables go in one
                // comma-separated string.
                LienSGBDM.SGBDM.ModificationFichier(this.FindForm(), "entplan, detplan", new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.traiment_TraitmentComplete));
            }
        }

      private void traiment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)       {
            // The first returned element is the file modification date, or null when none came
            // back. The plan reloads only when that date is newer than the last one stored, so
            // repeated ticks with the same date do nothing.
            if (((object[])Source.ContextReturnDatas)[0] != null)
            {
                // A non-null first element must be a DateTime, or this cast throws.
                DateTime t = (System.DateTime)((object[])Source.ContextReturnDatas)[0];
                if (InfoPlan.DateDernierModif < t)
                {
                    // Stored before ResetLecture, so a tick arriving during the reload compares
                    // against the new date.
                    InfoPlan.DateDernierModif = t;
                    InfoPlan.ResetLecture();
                }
            }
           
        }
    }
}
