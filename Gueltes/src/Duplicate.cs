/*
 * Reconducts a guelte plan to a new date. The constructor starts a background Traitment that loads
 * the plan by its number into _PlanGuelte, and when that load succeeds the date picker is
 * prefilled. Clicking OK starts a second Traitment that passes the chosen date to
 * DuplicatePlanGueltes and sends the result to the replication server. The form closes only when
 * that step reports no error. Both steps work on the same _PlanGuelte, so duplication uses
 * whatever the load step put there.
 */
namespace Gueltes
{
	#region using
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using ObnoTor;
	using RenraLix;
	using DesignProgress;
	using RepGestionBase;
	using RepClient;
	using TemplateObjet;
	using Parametre;
	using Listes;

	using cyvaVia;
	#endregion

	/// <summary>
	/// Permet de reconduire un plan de guelte
	/// </summary>
	public class Duplicate : VForm
	{
		private System.ComponentModel.IContainer components;
		private MelnoBex.VLabel vLabelReconduite;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateOk;
		private AvDate avDate1;
		/// <summary>
		/// Plan shared by the load and duplicate handlers; only loadGuelte_TraitmentProc fills it.
		/// </summary>
		private ManageGuelte _PlanGuelte=new ManageGuelte(CurrentUser.Params);

		#region public Duplicate (string No_PlanGuelte)
		/// <summary>
		/// Constructeur du form
		/// </summary>
		public Duplicate ( string No_PlanGuelte ) : base ()
		{
			InitializeComponent ();

			// The plan number travels in ContextData and is read back inside the proc handler,
			// which runs through Traitment rather than directly in the constructor.
			Traitment traitment = new Traitment ();
			traitment.TraitmentProc += new Traitment.TraitmentEventHandler( loadGuelte_TraitmentProc );
			traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler( loadGuelte_TraitmentComplete );
			traitment.ContextData = No_PlanGuelte;
			traitment.BeginExecute ( FindForm () );
		}
		#endregion

		#region private void loadGuelte_TraitmentProc( Traitment Source, ProgressStats Stats)
		/// <summary>
		/// Traitement en tache de fond de chargement du  plan guelte indiqué
		/// </summary>
		private void loadGuelte_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// ContextData holds the plan number given to the constructor, converted back to a
			// string.
			_PlanGuelte.LoadFromNoPlanGuelte(Source, LienSGBDM.SGBDM.ListeConnexions, Convert.ToString(Source.ContextData));
		}
		#endregion

		#region private void loadGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		/// <summary>
		/// Action post chargement du plan guelte
		/// </summary>
		private void loadGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// If the load failed, the date control keeps its designer default.
			if(Error==null)
			{
				// An already ended plan proposes today; otherwise the day after its end, so a plan
				// ending on day 10 proposes day 11.
				if(Convert.ToDateTime(_PlanGuelte.DateFin)<DateTime.Now)
					avDate1.Date=DateTime.Now;
				else
					avDate1.Date=Convert.ToDateTime(_PlanGuelte.DateFin).AddDays(1);
			}
		}
		#endregion

		#region private void vButtonTemplateOk_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Duplique le plan courant vers une nouvelle date
		/// </summary>
		private void vButtonTemplateOk_Click(object sender, EventArgs e)
		{
			Traitment traitment = new Traitment ();

			traitment.TraitmentProc += new Traitment.TraitmentEventHandler(duplicGuelte_TraitmentProc);
			traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(duplicGuelte_TraitmentComplete);
			// The date is captured at click time; later edits to the control do not affect this
			// run.
			traitment.ContextData = avDate1.Date;

			traitment.BeginExecute(FindForm());				
		}
		#endregion

		#region private void duplicGuelte_TraitmentProc(Traitment Source, ProgressStats Stats)
		private void duplicGuelte_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// Envoi au serveur de réplication
			RepMessage msg=LienSGBDM.SGBDM.SendToReplicateur(Source, _PlanGuelte.DuplicatePlanGueltes(Source, Convert.ToDateTime(Source.ContextData)));									
			// Any answer other than OK becomes a RepException, which reaches
			// duplicGuelte_TraitmentComplete as Error.
			if(msg.AnswerCode!=RepClient.RepMessaging.RepProtocol.OK)
				throw new RepException(msg);
		}
		#endregion

		#region private void duplicGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		private void duplicGuelte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error the form stays open, so the date can be changed and OK clicked again.
			if(Error==null)
				Close();
		}
		#endregion

		#region private void vButtonTemplateCancel_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Ferme la fenêtre sans dupliquer
		/// </summary>
		private void vButtonTemplateCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the base class handles the rest.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>

		#region private void InitializeComponent()
		private void InitializeComponent() {
			this.vLabelReconduite = new MelnoBex.VLabel();
			this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonTemplateOk = new MelnoBex.Templates.VButtonTemplate();
			this.avDate1 = new ObnoTor.AvDate();
			this.SuspendLayout();
			// 
			// vLabelReconduite
			// 
			this.vLabelReconduite.AutoSize = true;
			this.vLabelReconduite.BackColor = System.Drawing.Color.Transparent;
			this.vLabelReconduite.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelReconduite.Location = new System.Drawing.Point(12, 25);
			this.vLabelReconduite.Name = "vLabelReconduite";
			this.vLabelReconduite.Size = new System.Drawing.Size(142, 13);
			this.vLabelReconduite.TabIndex = 0;
			this.vLabelReconduite.Text = "Reconduire ce plan jusqu\'au";
			this.vToolTip.SetToolTip(this.vLabelReconduite, "");
			// 
			// vButtonTemplateCancel
			// 
			this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplateCancel.IconSize = 32;
			this.vButtonTemplateCancel.Image = null;
			this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
			this.vButtonTemplateCancel.Location = new System.Drawing.Point(182, 59);
			this.vButtonTemplateCancel.MultiLineLabel = true;
			this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
			this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateCancel.TabIndex = 1;
			this.vButtonTemplateCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
			this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
			// 
			// vButtonTemplateOk
			// 
			this.vButtonTemplateOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonTemplateOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonTemplateOk.IconSize = 32;
			this.vButtonTemplateOk.Image = null;
			this.vButtonTemplateOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateOk.ImageFromIconPack = "Ok";
			this.vButtonTemplateOk.Location = new System.Drawing.Point(101, 59);
			this.vButtonTemplateOk.MultiLineLabel = true;
			this.vButtonTemplateOk.Name = "vButtonTemplateOk";
			this.vButtonTemplateOk.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateOk.TabIndex = 2;
			this.vButtonTemplateOk.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonTemplateOk, "Valide les modifications et ferme la fenêtre");
			this.vButtonTemplateOk.UseVisualStyleBackColor = true;
			this.vButtonTemplateOk.Click += new System.EventHandler(this.vButtonTemplateOk_Click);
			// 
			// avDate1
			// 
			this.avDate1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avDate1.BackColor = System.Drawing.SystemColors.Control;
			this.avDate1.DateMin = null;
			this.avDate1.Location = new System.Drawing.Point(160, 21);
			this.avDate1.Name = "avDate1";
			this.avDate1.Size = new System.Drawing.Size(97, 21);
			this.avDate1.TabIndex = 3;
			this.vToolTip.SetToolTip(this.avDate1, "");
			// 
			// Duplicate
			// 
			this.AcceptButton = this.vButtonTemplateOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplateCancel;
			this.ClientSize = new System.Drawing.Size(269, 94);
			this.Controls.Add(this.avDate1);
			this.Controls.Add(this.vButtonTemplateOk);
			this.Controls.Add(this.vButtonTemplateCancel);
			this.Controls.Add(this.vLabelReconduite);
			this.MinimumSize = new System.Drawing.Size(285, 130);
			this.Name = "Duplicate";
			this.Text = "Dupliquer un plan";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
