/*
 * Shows a waiting window while the payment terminal exchange runs. A 100 ms timer reads the step
 * (_Typecom) and action text (_Action) of the linked CommunicationTpe and copies them into two
 * labels. The Cancel button passes an abort message to that object's Erreur method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using ObnoTor;

namespace ProtConcert
{
	/// <summary>
	/// Fenêtre d'attente ouverte par CommunicationTpe.Run pendant l'échange avec le TPE : l'étape
	/// en cours (caisse, attente, TPE) et son libellé (_Action), relus pendant que le fil de
	/// l'échange avance ; Annuler arrête l'échange. CommunicationTpe la ferme à la fin (CloseFrom).
	/// </summary>
	public class FormTpe : VForm
	{
		internal CommunicationTpe _CommunicationTpe;

		private System.ComponentModel.IContainer components = null;
		private Label vLabelEtape;
		private Label vLabelAction;
		private MelnoBex.Templates.VButtonTemplate vButtonAnnuler;
		private Timer vTimer;

		public FormTpe()
		{
			InitializeComponent();
		}

		private void vTimer_Tick(object sender, EventArgs e)
		{
			// Until the internal field is assigned from outside, ticks leave both labels as they
			// are.
			if (_CommunicationTpe == null)
				return;
			// Any other step value leaves the step label unchanged, while the action text below
			// still updates.
			switch (_CommunicationTpe._Typecom)
			{
				case TypeCom.TPV:
					vLabelEtape.Text = LoadPack.Translate("Caisse");
					break;
				case TypeCom.Attente:
					vLabelEtape.Text = LoadPack.Translate("Attente");
					break;
				case TypeCom.TPE:
					vLabelEtape.Text = LoadPack.Translate("TPE");
					break;
			}
			vLabelAction.Text = _CommunicationTpe._Action;
		}

		private void vButtonAnnuler_Click(object sender, EventArgs e)
		{
			if (_CommunicationTpe != null)
				_CommunicationTpe.Erreur(LoadPack.Translate("Abandon de l'opération"));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// One refresh runs before the timer starts, so the labels show current values at once
			// rather than after the first 100 ms.
			vTimer_Tick(this, EventArgs.Empty);
			vTimer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vLabelEtape = new Label();
			this.vLabelAction = new Label();
			this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
			this.vTimer = new Timer(this.components);
			this.SuspendLayout();
			// 
			// vLabelEtape
			// 
			this.vLabelEtape.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
			this.vLabelEtape.Location = new Point(12, 12);
			this.vLabelEtape.Name = "vLabelEtape";
			this.vLabelEtape.Size = new Size(300, 24);
			this.vLabelEtape.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// vLabelAction
			// 
			this.vLabelAction.Location = new Point(12, 44);
			this.vLabelAction.Name = "vLabelAction";
			this.vLabelAction.Size = new Size(300, 40);
			this.vLabelAction.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// vButtonAnnuler
			// 
			this.vButtonAnnuler.Location = new Point(112, 92);
			this.vButtonAnnuler.Name = "vButtonAnnuler";
			this.vButtonAnnuler.Size = new Size(100, 28);
			this.vButtonAnnuler.Text = LoadPack.Translate("Annuler");
			this.vButtonAnnuler.Click += new EventHandler(this.vButtonAnnuler_Click);
			// 
			// vTimer
			// 
			this.vTimer.Interval = 100;
			this.vTimer.Tick += new EventHandler(this.vTimer_Tick);
			// 
			// FormTpe
			// 
			this.ClientSize = new Size(324, 132);
			this.Controls.Add(this.vLabelEtape);
			this.Controls.Add(this.vLabelAction);
			this.Controls.Add(this.vButtonAnnuler);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FormTpe";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LoadPack.Translate("Terminal de payement");
			this.ResumeLayout(false);
		}
	}
}
