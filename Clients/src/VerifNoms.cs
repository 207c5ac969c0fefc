/*
 * A small dialog edits a surname and a first name in two text boxes. The caller reads NomToSend
 * and PrenomToSend once it closes, and only the OK button sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex;
using MelnoBex.Templates;

namespace Clients
{
	/// <summary>
	/// Vérification du nom et du prénom saisis sur une fiche client ou membre (bouton de
	/// ClientsModif et MembreModif) : l'utilisateur les corrige ou les inverse ; à la fermeture,
	/// NomToSend et PrenomToSend portent les noms validés, ou ceux d'origine si la fenêtre est
	/// fermée sans validation.
	/// </summary>
	public class VerifNoms : ObnoTor.VForm
	{
		private VLabel vLabelNom;
		private VLabel vLabelPrenom;
		private VTextBox vTextBoxNom;
		private VTextBox vTextBoxPrenom;
		private VButtonTemplate vButtonInverser;
		private VButtonTemplate vButtonOk;
		private VButtonTemplate vButtonAnnuler;

		public string NomToSend;
		public string PrenomToSend;

		public VerifNoms(string Nom, string Prenom)
		{
			InitializeComponent();
			// The fields keep the values exactly as passed, untrimmed, so closing with Annuler
			// hands them back unchanged.
			NomToSend = Nom;
			PrenomToSend = Prenom;
			vTextBoxNom.Text = Nom.Trim();
			vTextBoxPrenom.Text = Prenom.Trim();
		}

		private void vButtonInverser_Click(object sender, EventArgs e)
		{
			string Nom = vTextBoxNom.Text;
			vTextBoxNom.Text = vTextBoxPrenom.Text;
			vTextBoxPrenom.Text = Nom;
		}

		private void vButtonOk_Click(object sender, EventArgs e)
		{
			// Only here are the edited boxes copied out, trimmed on both ends, so spaces typed
			// around a name are not kept.
			NomToSend = vTextBoxNom.Text.Trim();
			PrenomToSend = vTextBoxPrenom.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vButtonAnnuler_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.vLabelNom = new VLabel();
			this.vLabelPrenom = new VLabel();
			this.vTextBoxNom = new VTextBox();
			this.vTextBoxPrenom = new VTextBox();
			this.vButtonInverser = new VButtonTemplate();
			this.vButtonOk = new VButtonTemplate();
			this.vButtonAnnuler = new VButtonTemplate();
			this.SuspendLayout();
			this.vLabelNom.Location = new Point(8, 12);
			this.vLabelNom.Size = new Size(70, 17);
			this.vLabelNom.Text = "Nom :";
			this.vTextBoxNom.Location = new Point(80, 9);
			this.vTextBoxNom.Name = "vTextBoxNom";
			this.vTextBoxNom.Size = new Size(200, 20);
			this.vLabelPrenom.Location = new Point(8, 40);
			this.vLabelPrenom.Size = new Size(70, 17);
			this.vLabelPrenom.Text = "Prénom :";
			this.vTextBoxPrenom.Location = new Point(80, 37);
			this.vTextBoxPrenom.Name = "vTextBoxPrenom";
			this.vTextBoxPrenom.Size = new Size(200, 20);
			this.vButtonInverser.Location = new Point(288, 20);
			this.vButtonInverser.Name = "vButtonInverser";
			this.vButtonInverser.Size = new Size(80, 26);
			this.vButtonInverser.Text = "Inverser";
			this.vButtonInverser.Click += new EventHandler(this.vButtonInverser_Click);
			this.vButtonOk.ButtonTemplate = VButtonTemplateType.OK;
			this.vButtonOk.Location = new Point(180, 70);
			this.vButtonOk.Name = "vButtonOk";
			this.vButtonOk.Size = new Size(90, 28);
			this.vButtonOk.Click += new EventHandler(this.vButtonOk_Click);
			this.vButtonAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
			this.vButtonAnnuler.Location = new Point(278, 70);
			this.vButtonAnnuler.Name = "vButtonAnnuler";
			this.vButtonAnnuler.Size = new Size(90, 28);
			this.vButtonAnnuler.Click += new EventHandler(this.vButtonAnnuler_Click);
			this.ClientSize = new Size(376, 106);
			this.Controls.Add(this.vLabelNom);
			this.Controls.Add(this.vTextBoxNom);
			this.Controls.Add(this.vLabelPrenom);
			this.Controls.Add(this.vTextBoxPrenom);
			this.Controls.Add(this.vButtonInverser);
			this.Controls.Add(this.vButtonOk);
			this.Controls.Add(this.vButtonAnnuler);
			this.Name = "VerifNoms";
			this.Text = "Vérification des noms";
			this.ResumeLayout(false);
		}
	}
}
