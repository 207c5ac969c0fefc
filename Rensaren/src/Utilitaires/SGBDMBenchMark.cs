/*
 * Times three operations on the database connections held by SGBDM.ListeConnexions and shows the
 * averages in a read-only text box. The Start button disables itself and launches a Traitment. Its
 * worker method repeats each measurement NbEssais times, averages the elapsed milliseconds, and
 * returns the text through ContextReturnData. The completion handler re-enables the button and
 * shows the text only when no error occurred. Resultats exposes whatever the box holds.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DesignProgress;
using LoadResources;
using LienSGBDM;
using ObnoTor;
using TemplateObjet;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Benchmark SGBDM (menu Utilitaires|Base de données) : mesure, sur la base de données que le
	/// service a donnée au poste (SGBDM.ListeConnexions), l'ouverture d'une connexion, l'aller et
	/// retour d'une requête simple et la lecture du catalogue, et affiche les temps moyens.
	/// </summary>
	public class SGBDMBenchMark : VForm
	{
		/// <summary>Nombre de répétitions de chaque mesure</summary>
		const int NbEssais = 20;

		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VTextBox vTextResultats;
		private MelnoBex.VButton vButtonStart;
		private MelnoBex.Templates.VButtonTemplate vButtonClose;

		public SGBDMBenchMark()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Résultats de la dernière mesure
		/// </summary>
		public string Resultats
		{
			get { return vTextResultats.Text; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vTextResultats = new MelnoBex.VTextBox();
			this.vButtonStart = new MelnoBex.VButton();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vTextResultats
			// 
			this.vTextResultats.Location = new System.Drawing.Point(12, 12);
			this.vTextResultats.Multiline = true;
			this.vTextResultats.Name = "vTextResultats";
			this.vTextResultats.ReadOnly = true;
			this.vTextResultats.Size = new System.Drawing.Size(380, 120);
			this.vTextResultats.TabIndex = 0;
			// 
			// vButtonStart
			// 
			this.vButtonStart.Location = new System.Drawing.Point(212, 140);
			this.vButtonStart.Name = "vButtonStart";
			this.vButtonStart.Size = new System.Drawing.Size(99, 23);
			this.vButtonStart.TabIndex = 1;
			this.vButtonStart.Text = LoadPack.Translate("&Lancer");
			this.vButtonStart.Click += new System.EventHandler(this.vButtonStart_Click);
			// 
			// vButtonClose
			// 
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.Location = new System.Drawing.Point(317, 140);
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.TabIndex = 2;
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// SGBDMBenchMark
			// 
			this.ClientSize = new System.Drawing.Size(404, 174);
			this.Controls.Add(this.vTextResultats);
			this.Controls.Add(this.vButtonStart);
			this.Controls.Add(this.vButtonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SGBDMBenchMark";
			this.Text = LoadPack.Translate("Benchmark SGBDM");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void vButtonStart_Click(object sender, EventArgs e)
		{
			vButtonStart.Enabled = false;
			Traitment Mesure = new Traitment();
			Mesure.Title = LoadPack.Translate("Benchmark SGBDM");
			Mesure.TraitmentProc += new Traitment.TraitmentEventHandler(Mesure_TraitmentProc);
			Mesure.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Mesure_TraitmentComplete);
			Mesure.BeginExecute(this);
		}

		void Mesure_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			StringBuilder Texte = new StringBuilder();
			Stopwatch Chrono = Stopwatch.StartNew();
			// Each pass both obtains and closes a connection, so the average covers the pair; for
			// example, 20 passes totalling 50 ms print 2.50 ms.
			for (int i = 0; i < NbEssais; i++)
				SGBDM.ListeConnexions.Close(SGBDM.ListeConnexions.GetConnection(Source));
			Texte.AppendLine(LoadPack.StringFormat("Connexion : {0:0.00} ms", Chrono.Elapsed.TotalMilliseconds / NbEssais));

			// A single connection serves both query timings and is closed in the finally block
			// even if a query throws.
			IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(Source);
			try
			{
				Texte.AppendLine(LoadPack.StringFormat("Requête simple : {0:0.00} ms", _Mesure(Connexion, "SELECT 1")));
				Texte.AppendLine(LoadPack.StringFormat("Lecture du catalogue : {0:0.00} ms", _Mesure(Connexion, "SELECT count(*) FROM information_schema.columns")));
			}
			finally
			{
				SGBDM.ListeConnexions.Close(Connexion);
			}
			Source.ContextReturnData = Texte.ToString();
		}

		static double _Mesure(IDbConnection Connexion, string Requete)
		{
			// One command is reused for every run, so the first execution's cost is averaged in
			// with the rest. ExecuteScalar reads only the first cell of each result.
			IDbCommand Cmd = Connexion.CreateCommand();
			Cmd.CommandText = Requete;
			Stopwatch Chrono = Stopwatch.StartNew();
			for (int i = 0; i < NbEssais; i++)
				Cmd.ExecuteScalar();
			return Chrono.Elapsed.TotalMilliseconds / NbEssais;
		}

		void Mesure_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			vButtonStart.Enabled = true;
			if (Error == null)
				vTextResultats.Text = (string)Source.ContextReturnData;
		}

		private void vButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
