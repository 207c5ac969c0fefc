/*
 * Lets the user apply a discount percentage to the articles of one inventory that match a filter
 * they build. Validating builds a SQL query limited to the inventory's number, adds the filter's
 * clause, and starts a two-step background job with that query and the chosen percentage. The job
 * reads the matching rows, grouped by store, through the reader callback. It then sends update
 * instructions to the replicator in batches, one store at a time. If the job ends without error,
 * the form closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using Filters;
using RepGestionSQL;
using RepGestionBase.Utilitaire.Inventaires;
using DesignProgress;
using TemplateObjet;
using RepGestionBase.Replication;
using RepCommon.Constantes;
using RepGestionBase;
using RepClient;

namespace Inventaires
{
	/// <summary>
	/// Utilitaire permettant d'attribuer une décôte aux articles en fonction de critères retreints.
	/// </summary>
	internal class SaisieDecote : VForm
	{
		#region Class privée
		/// <summary>
		/// Result of the read step: how many rows were read, and the invarticle numbers grouped by
		/// store number. selectArt_DatasTraitment fills it and applyDecote_TraitmentProc gets it
		/// back through ContextReturnData.
		/// </summary>
		private class DecoteInfos
		{
			public int NbTotal = 0;
			public Dictionary<string, List<string>> NoInvArticleByMags = new Dictionary<string, List<string>>();
		}
		#endregion

		#region Constantes
		/// <summary>
		/// A batch is sent as soon as it holds more than this many instructions, so each full batch
		/// carries 51 updates, for example 120 articles in one store go out as 51, 51, then 18.
		/// </summary>
		internal const int NbArticlesOnInstructions = 50;
		#endregion

		#region Champs Privés
		private System.ComponentModel.IContainer components;
		private MelnoBex.VGroupBox vGroupBox2;
		private ExtractionWindow.FiltersControl filtersControl1;
		private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateValid;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VNumericUpDown vNumericUpDown1;
		private MelnoBex.VSeparator vSeparator1;
		#endregion

		#region Champs Publics En Lecture Seule
		/// <summary>
		/// Set only by the parameterized constructor; its NoInvent limits the query and its Private
		/// flag chooses the replication job type.
		/// </summary>
		public readonly Inventaire Inventaire;
		#endregion

		#region Méthodes Protégées
		/// <summary>
		/// Libérer les ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Méthodes Privées
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieDecote));
			this.vGroupBox2 = new MelnoBex.VGroupBox();
			this.filtersControl1 = new ExtractionWindow.FiltersControl();
			this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonTemplateValid = new MelnoBex.Templates.VButtonTemplate();
			this.vExplainations1 = new MelnoBex.Templates.VExplainations();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBox2
			// 
			this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox2.Controls.Add(this.filtersControl1);
			this.vGroupBox2.Location = new System.Drawing.Point(12, 114);
			this.vGroupBox2.Name = "vGroupBox2";
			this.vGroupBox2.Size = new System.Drawing.Size(523, 264);
			this.vGroupBox2.TabIndex = 4;
			this.vGroupBox2.TabStop = false;
			this.vGroupBox2.Text = "Filtre d\'extraction pour l\'attribution de la décôte";
			this.vToolTip.SetToolTip(this.vGroupBox2, "");
			// 
			// filtersControl1
			// 
			this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
			this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filtersControl1.ExtractComponent = this.frontEndFilterComponent1;
			this.filtersControl1.Location = new System.Drawing.Point(3, 16);
			this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
			this.filtersControl1.Name = "filtersControl1";
			this.filtersControl1.Size = new System.Drawing.Size(517, 245);
			this.filtersControl1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.filtersControl1, "");
			// 
			// frontEndFilterComponent1
			// 
			this.frontEndFilterComponent1.IncludeQuarantineDatas = ((Filters.Extractor.Filters.QuarantineState)(0));
			this.frontEndFilterComponent1.Name_OwnedFilter = "";
			this.frontEndFilterComponent1.No_OwnedFilter = "";
			this.frontEndFilterComponent1.XMLFilter = "";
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
			this.vButtonTemplateCancel.Location = new System.Drawing.Point(460, 384);
			this.vButtonTemplateCancel.MultiLineLabel = true;
			this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
			this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateCancel.TabIndex = 6;
			this.vButtonTemplateCancel.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
			this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
			// 
			// vButtonTemplateValid
			// 
			this.vButtonTemplateValid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonTemplateValid.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			((System.Windows.Forms.Button)this.vButtonTemplateValid).DialogResult = System.Windows.Forms.DialogResult.None;
			this.vButtonTemplateValid.IconSize = 32;
			this.vButtonTemplateValid.Image = null;
			this.vButtonTemplateValid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplateValid.ImageFromIconPack = "Ok";
			this.vButtonTemplateValid.Location = new System.Drawing.Point(379, 384);
			this.vButtonTemplateValid.MultiLineLabel = true;
			this.vButtonTemplateValid.Name = "vButtonTemplateValid";
			this.vButtonTemplateValid.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplateValid.TabIndex = 5;
			this.vButtonTemplateValid.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonTemplateValid, "Valide les modifications et ferme la fenêtre");
			this.vButtonTemplateValid.UseVisualStyleBackColor = true;
			this.vButtonTemplateValid.Click += new System.EventHandler(this.vButtonTemplateValid_Click);
			// 
			// vExplainations1
			// 
			this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.ColorFix = true;
			this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vExplainations1.Image = null;
			this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vExplainations1.Location = new System.Drawing.Point(12, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(520, 55);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
			this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vExplainations1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(216, 91);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(173, 13);
			this.vLabel1.TabIndex = 2;
			this.vLabel1.Text = "Pourcentage de décôte à affecter :";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vNumericUpDown1
			// 
			this.vNumericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown1.DecimalPlaces = 2;
			this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown1.Increment = new decimal(new int[] {
									1,
									0,
									0,
									131072});
			this.vNumericUpDown1.Location = new System.Drawing.Point(395, 87);
			this.vNumericUpDown1.Maximum = new decimal(new int[] {
									100,
									0,
									0,
									0});
			this.vNumericUpDown1.Minimum = new decimal(new int[] {
									0,
									0,
									0,
									0});
			this.vNumericUpDown1.Name = "vNumericUpDown1";
			this.vNumericUpDown1.SelectionLength = 0;
			this.vNumericUpDown1.SelectionStart = 0;
			this.vNumericUpDown1.Size = new System.Drawing.Size(140, 21);
			this.vNumericUpDown1.TabIndex = 3;
			this.vToolTip.SetToolTip(this.vNumericUpDown1, "");
			this.vNumericUpDown1.Value = new decimal(new int[] {
									0,
									0,
									0,
									0});
			this.vNumericUpDown1.ValueDouble = 0;
			this.vNumericUpDown1.ValueInt = 0;
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.InverseColor = true;
			this.vSeparator1.Location = new System.Drawing.Point(12, 67);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(523, 11);
			this.vSeparator1.TabIndex = 1;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// SaisieDecote
			// 
			this.AcceptButton = this.vButtonTemplateValid;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplateCancel;
			this.ClientSize = new System.Drawing.Size(547, 419);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vNumericUpDown1);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.vButtonTemplateValid);
			this.Controls.Add(this.vButtonTemplateCancel);
			this.Controls.Add(this.vGroupBox2);
			this.MinimumSize = new System.Drawing.Size(555, 453);
			this.Name = "SaisieDecote";
			this.Text = "Utilitaire d\'affectation de la décôte";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Gestionnaires d'événements
		private void vButtonTemplateCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void vButtonTemplateValid_Click(object sender, System.EventArgs e)
		{
			//Extraire les articles
			string sqlQuery = 
				string.Format(
					"SELECT ia.no_invarticle, art.no_magasin FROM invarticle AS ia "+
					"LEFT JOIN article AS art ON (art.no_article = ia.no_article) "+
					"LEFT JOIN critmod AS c ON (c.no_critmod = art.no_critmod) "+
					"LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "+
					"WHERE ia.no_invent = '{0}'",
					Convert.ToString((object)Inventaire.NoInvent).Replace("'", "''"));
			// The filter component gets the base query before SQLFilter is read; when the clause
			// is empty nothing is appended, and every article of the inventory is updated.
			this.frontEndFilterComponent1.FilterQuery(sqlQuery);
			if (this.frontEndFilterComponent1.SQLFilter != "") 
				sqlQuery += " AND " + this.frontEndFilterComponent1.SQLFilter;

			//Créer les traitements
			Traitment traitMent = new Traitment();
			traitMent.Title = LoadResources.LoadPack.Translate("Application de la décôte");
			traitMent.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Identification des articles concernés"), LoadResources.LoadPack.Translate("Le programme passe en revue les articles pouvant convenir à vos critères de recherche"), false));
			traitMent.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Mise à jour des décôtes"), LoadResources.LoadPack.Translate("Les décôtes de tous les articles trouvés sont mises à jour"), true));
			traitMent.TraitmentComplete+=new Traitment.TraitmentCompleteEventHandler(applyDecote_TraitmentComplete);
			traitMent.TraitmentProc+=new Traitment.TraitmentEventHandler(applyDecote_TraitmentProc);
			// The query and the percentage go out in this order and come back as ContextData[0]
			// and [1] in applyDecote_TraitmentProc, so both sides must keep the same order.
			traitMent.BeginExecute(this, sqlQuery, this.vNumericUpDown1.Value);
		}

		private void applyDecote_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			//Créer une liste par magasin
			string sqlQuery = (string)((object[])Source.ContextData)[0];
			// The spinner holds a percentage from 0 to 100 with two decimals; 12.50 becomes 0.125
			// before it is written to the decote field.
			decimal decote = (decimal)((object[])Source.ContextData)[1] / (decimal)100;
			// Step 0 is given a total of 3, but only one increment is made here before the move to
			// step 1.
			Stats.ChangeToStep(0, 3);
			Stats.CurrentNbMade++;

			//Extraire toutes les lignes
			SQLDirectReader selectArt = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, sqlQuery);
			selectArt.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(selectArt_DatasTraitment);
			selectArt.Execute(Source);
			DecoteInfos infos = (DecoteInfos)selectArt.ContextReturnData;
			// The second step's total is the row count, so each CurrentNbMade++ in the loop below
			// counts one article.
			Stats.ChangeToStep(1, infos.NbTotal);

			//Créer les instructions
			Instructions instructions = new Instructions();
			RepMessage answer;
			foreach (KeyValuePair<string, List<string>> entry in infos.NoInvArticleByMags)
			{
				foreach (string noInvArticle in entry.Value)
				{
					instructions.Add(new InstructionUpdate("InvArticle", new Field[] { new Field("decote", decote) }, noInvArticle));
					if (instructions.Count > NbArticlesOnInstructions)
					{
						// The cancel check runs before each send, so a cancel stops between
						// batches; batches already sent stay applied.
						Source.CancelCheck();
						RepJob repJob = new RepJob(instructions);
						repJob.Priority = RepPriorities.High;
						// Every job targets only the store of the current group, which is why a
						// batch never mixes stores and any remainder is sent after each store.
						repJob.No_Magasins = new string[] {entry.Key};
						if (this.Inventaire.Private)
							repJob.JobType = JobTypes.Private;
						else
							repJob.JobType = JobTypes.Standard;
						answer = LienSGBDM.SGBDM.SendToReplicateur(Source, repJob);
						// A non-OK answer throws, which stops the remaining stores and reaches
						// applyDecote_TraitmentComplete as Error.
						if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
							throw new RepException(answer);
						instructions = new Instructions();
					}
					Stats.CurrentNbMade++;
				}
				//Exécuter la dernière après chaque magasin
				if (instructions.Count > 0)
				{
					RepJob repJob = new RepJob(instructions);
					repJob.Priority = RepPriorities.High;
					repJob.No_Magasins = new string[] {entry.Key};
					if (this.Inventaire.Private)
						repJob.JobType = JobTypes.Private;
					else
						repJob.JobType = JobTypes.Standard;
					answer = LienSGBDM.SGBDM.SendToReplicateur(Source, repJob);
					if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
						throw new RepException(answer);
					instructions = new Instructions();
				}
			}
		}

		/// <summary>
		/// Column 0 is the invarticle number and column 1 the store number, following the SELECT
		/// order in vButtonTemplateValid_Click.
		/// </summary>
		private void selectArt_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			DecoteInfos infos = new DecoteInfos();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string noMagasin = SqlDataResult.DataReader.GetString(1);
				List<string> noInvArticles;
				// Rows from the same store are added to one shared list, so each store makes one
				// group whatever the row order.
				if (infos.NoInvArticleByMags.ContainsKey(noMagasin))
					noInvArticles = infos.NoInvArticleByMags[noMagasin];
				else
				{
					noInvArticles = new List<string>();
					infos.NoInvArticleByMags.Add(noMagasin, noInvArticles);
				}
				noInvArticles.Add(SqlDataResult.DataReader.GetString(0));
				infos.NbTotal++;
			}
			Reader.ContextReturnData = infos;
		}

		private void applyDecote_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error the form stays open and ExceptionHandled is left as it is.
			if (Error == null)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}
		#endregion
		#endregion

		#region Constructeurs
		/// <summary>
		/// Constructeur de la Classe
		/// </summary>
		public SaisieDecote()
		{
			InitializeComponent();
			// Names the tables the user's filter may refer to, the same tables the validate query
			// joins.
			this.frontEndFilterComponent1.FilterQuery("FROM article, critmod, modele");
		}

		public SaisieDecote(RepGestionBase.Utilitaire.Inventaires.Inventaire Inventaire):this()
		{
			// Chained to this(), so the controls and the filter setup exist before the inventory
			// is stored.
			this.Inventaire = Inventaire;
		}
		#endregion
	}
}
