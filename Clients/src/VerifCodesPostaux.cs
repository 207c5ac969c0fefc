/*
 * The constructor stores the caller's values and runs a first search. Rechercher fills the list,
 * and choosing a row copies its pair into the two text boxes. OK writes the trimmed text boxes to
 * the public fields, while Annuler only closes, leaving the values first given. The caller reads
 * CPtoSend and VilleToSend once the form has closed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LienSGBDM;
using LoadResources;
using MelnoBex;
using MelnoBex.Templates;

namespace Clients
{
	/// <summary>
	/// Vérification du code postal et de la ville saisis (bouton de la fiche client de la caisse,
	/// 093 UtilitaireCaisse) : les couples connus de la table code_postal pour ce code postal (ou,
	/// sans code postal, pour cette ville) sont listés ; l'utilisateur en choisit un ou corrige
	/// les champs. A la fermeture, CPtoSend et VilleToSend portent le couple validé, ou ceux
	/// d'origine si la fenêtre est fermée sans validation (comme VerifNoms pour les noms).
	/// </summary>
	public class VerifCodesPostaux : ObnoTor.VForm
	{
		private VLabel vLabelCP;
		private VLabel vLabelVille;
		private VTextBox vTextBoxCP;
		private VTextBox vTextBoxVille;
		private VButton vButtonRechercher;
		private ListBox listBoxVilles;
		private VButtonTemplate vButtonOk;
		private VButtonTemplate vButtonAnnuler;

		public string CPtoSend;
		public string VilleToSend;

		public VerifCodesPostaux(string CP, string Ville)
		{
			InitializeComponent();
			// Kept untrimmed, so closing without OK hands the values back exactly as received.
			CPtoSend = CP;
			VilleToSend = Ville;
			vTextBoxCP.Text = (CP ?? "").Trim();
			vTextBoxVille.Text = (Ville ?? "").Trim();
			Rechercher();
		}

		/// <summary>
		/// Liste les couples code postal / ville connus : ceux du code postal saisi, sinon ceux de
		/// la ville saisie.
		/// </summary>
		private void Rechercher()
		{
			listBoxVilles.Items.Clear();
			string CP = vTextBoxCP.Text.Trim();
			string Ville = vTextBoxVille.Text.Trim();
			// With both fields empty no query runs and the list stays empty.
			if (CP == "" && Ville == "")
				return;

			IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
			try
			{
				IDbCommand Cmd = Connexion.CreateCommand();
				// The postcode wins: with postcode "75001" and any town typed, only code_poste is
				// matched. A town alone is compared case-insensitively, and rows with a null
				// quarantine count as 0.
				Cmd.CommandText = "SELECT code_poste, ville FROM code_postal WHERE COALESCE(quarantaine, 0) = 0 AND "
					+ (CP != "" ? "code_poste = :valeur" : "lower(ville) = lower(:valeur)") + " ORDER BY code_poste, ville";
				IDbDataParameter Param = Cmd.CreateParameter();
				Param.ParameterName = "valeur";
				Param.Value = CP != "" ? CP : Ville;
				Cmd.Parameters.Add(Param);
				using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
					while (Reader.Read())
						listBoxVilles.Items.Add(new CodePostalVille(Reader.GetString(0), Reader.GetString(1)));
			}
			finally
			{
				// Runs in finally, so the connection is handed back even when the query or the
				// reading throws.
				SGBDM.ListeConnexions.Delock(Connexion);
			}
			// Selecting the first row fires SelectedIndexChanged, which replaces what was typed
			// with that row's pair.
			if (listBoxVilles.Items.Count > 0)
				listBoxVilles.SelectedIndex = 0;
		}

		private void vButtonRechercher_Click(object sender, EventArgs e)
		{
			Rechercher();
		}

		private void listBoxVilles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The cast yields null when nothing is selected, so the text boxes keep their
			// contents.
			CodePostalVille Choix = listBoxVilles.SelectedItem as CodePostalVille;
			if (Choix == null)
				return;
			vTextBoxCP.Text = Choix.CP;
			vTextBoxVille.Text = Choix.Ville;
		}

		private void vButtonOk_Click(object sender, EventArgs e)
		{
			// Reads the text boxes, not the list, so edits made after choosing a row are kept.
			CPtoSend = vTextBoxCP.Text.Trim();
			VilleToSend = vTextBoxVille.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vButtonAnnuler_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>Un couple code postal / ville de la liste.</summary>
		private class CodePostalVille
		{
			public readonly string CP;
			public readonly string Ville;

			public CodePostalVille(string CP, string Ville)
			{
				this.CP = CP ?? "";
				// The town is reformatted through FormatString.Style while the postcode is kept
				// raw, so choosing a row can change how the town reads.
				this.Ville = TemplateObjet.API.FormatString.Style(Ville ?? "");
			}

			public override string ToString()
			{
				return CP + " " + Ville;
			}
		}

		private void InitializeComponent()
		{
			this.vLabelCP = new VLabel();
			this.vLabelVille = new VLabel();
			this.vTextBoxCP = new VTextBox();
			this.vTextBoxVille = new VTextBox();
			this.vButtonRechercher = new VButton();
			this.listBoxVilles = new ListBox();
			this.vButtonOk = new VButtonTemplate();
			this.vButtonAnnuler = new VButtonTemplate();
			this.SuspendLayout();
			this.vLabelCP.Location = new Point(8, 12);
			this.vLabelCP.Size = new Size(80, 17);
			this.vLabelCP.Text = "Code postal :";
			this.vTextBoxCP.Location = new Point(90, 9);
			this.vTextBoxCP.Name = "vTextBoxCP";
			this.vTextBoxCP.Size = new Size(80, 20);
			this.vLabelVille.Location = new Point(8, 40);
			this.vLabelVille.Size = new Size(80, 17);
			this.vLabelVille.Text = "Ville :";
			this.vTextBoxVille.Location = new Point(90, 37);
			this.vTextBoxVille.Name = "vTextBoxVille";
			this.vTextBoxVille.Size = new Size(190, 20);
			this.vButtonRechercher.Location = new Point(288, 20);
			this.vButtonRechercher.Name = "vButtonRechercher";
			this.vButtonRechercher.Size = new Size(80, 26);
			this.vButtonRechercher.Text = LoadPack.Translate("Rechercher");
			this.vButtonRechercher.Click += new EventHandler(this.vButtonRechercher_Click);
			this.listBoxVilles.Location = new Point(8, 66);
			this.listBoxVilles.Name = "listBoxVilles";
			this.listBoxVilles.Size = new Size(360, 108);
			this.listBoxVilles.SelectedIndexChanged += new EventHandler(this.listBoxVilles_SelectedIndexChanged);
			this.vButtonOk.ButtonTemplate = VButtonTemplateType.OK;
			this.vButtonOk.Location = new Point(180, 182);
			this.vButtonOk.Name = "vButtonOk";
			this.vButtonOk.Size = new Size(90, 28);
			this.vButtonOk.Click += new EventHandler(this.vButtonOk_Click);
			this.vButtonAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
			this.vButtonAnnuler.Location = new Point(278, 182);
			this.vButtonAnnuler.Name = "vButtonAnnuler";
			this.vButtonAnnuler.Size = new Size(90, 28);
			this.vButtonAnnuler.Click += new EventHandler(this.vButtonAnnuler_Click);
			this.ClientSize = new Size(376, 218);
			this.Controls.Add(this.vLabelCP);
			this.Controls.Add(this.vTextBoxCP);
			this.Controls.Add(this.vLabelVille);
			this.Controls.Add(this.vTextBoxVille);
			this.Controls.Add(this.vButtonRechercher);
			this.Controls.Add(this.listBoxVilles);
			this.Controls.Add(this.vButtonOk);
			this.Controls.Add(this.vButtonAnnuler);
			this.Name = "VerifCodesPostaux";
			this.Text = "Vérification du code postal";
			this.ResumeLayout(false);
		}
	}
}
