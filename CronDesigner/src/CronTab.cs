/*
 * Shows CRON tasks in a browse grid, joined to their execution service and owner profile. Three
 * columns go through formatting callbacks, and system tasks stay hidden unless the show-all box is
 * checked. The constructor saves the grid's base WHERE clause and applies the filter.
 * RefreshFilter rebuilds the clause from that saved value each time it runs. The Run button sends
 * a LAUNCHCRON query for each selected task in a background Traitment. The static
 * CreateNewCronTask opens a preset entry form for a new task.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TemplateObjet;
using JaldaNex;
using LienSGBDM;
using NetworkLayer.Comm;
using LanveTo;
using LoadResources;
using TemplateRecord;
using Templates;
using RepClient;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase;
using RepCommon;
using Parametre;
using DesignProgress;
using PlugIns;
using ObnoTor;
using MelnoBex;

namespace CronDesigner
{
	/// <summary>
	/// Browsable list of CRON tasks joined to their service and owning profile; subclasses narrow
	/// the base filter through _WhereSQL before calling RefreshFilter.
	/// </summary>
	public class CronTab : ManagingWindow
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts as an empty string and is overwritten in the constructor with the grid's
		/// SqlAddWhere, so it must be set before the first RefreshFilter call.
		/// </summary>
		protected string _WhereSQL = "";
		protected Browse.BrowseColumnHeader browseColumnHeader1;
		protected Browse.BrowseColumnHeader browseColumnHeader2;
		protected Browse.BrowseColumnHeader browseColumnHeader3;
		protected Browse.BrowseColumnHeader browseColumnHeader4;
		protected Browse.BrowseColumnHeader browseColumnHeader5;
		protected Browse.BrowseColumnHeader browseColumnHeader6;
		private Browse.BrowseColumnHeader browseColumnHeader7;
		/// <summary>
		/// The constructor unchecks and hides this box for any token whose original kind is not
		/// Central.
		/// </summary>
		protected internal VCheckBox vCheckBoxShowAll;
		/// <summary>
		/// Enabled only while the grid holds a valid selection; see browse_SelectedIndexChanged.
		/// </summary>
		private VButton vButtonRun;

		public CronTab()
		{
			InitializeComponent();


            // These procStyle hooks turn the raw SQL fields of columns 2, 4 and 7 into one display
            // string per cell.
            this.browseColumnHeader2.procStyle = new ProcedureFormatage.PTransform(this.FormatReplicateur);
            this.browseColumnHeader4.procStyle = new ProcedureFormatage.PTransform(this.FormatOperationType);
            this.browseColumnHeader7.procStyle = new ProcedureFormatage.PTransform(this.FormatTimeParam);

            // Keeps the designer's base filter so every RefreshFilter rebuilds from it instead of
            // appending the system clause again.
            _WhereSQL = browse.SqlAddWhere;

            // Only admin tokens may reveal system tasks; everyone else always gets the non-system
            // filter.
            if (SGBDM.Replicateur.CurrentToken.OriginalToken.Kind != TokenKind.Central)
            {
                // Unchecking before hiding means RefreshFilter always takes the branch that adds
                // the options test.
                this.vCheckBoxShowAll.Checked = false;
                this.vCheckBoxShowAll.Visible = false;
            }

            // False because the window is not shown yet; the list loads later with the filter
            // already in place.
            RefreshFilter(false);

		}

        /// <summary>
        /// The plugin type and XML arguments are preset on the record before its window is created
        /// under Parent and its data is loaded.
        /// </summary>
        public static void CreateNewCronTask(VForm Parent, PluginCronTache CronType, string XmlArgs)
        {
            CronTabRecord wr = new CronTabRecord();
            wr.SetPreRecordedParams(CronType, XmlArgs);
            wr.CreateRecordWindow(Parent);
            wr.LoadData("");
        }


        /// <summary>
        /// Looks up the stored operation name in the default plugin manager on each call.
        /// </summary>
        private string FormatOperationType(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] RawData)
        {
            // RawData[0] is ct.operation; an entry name with no loaded plugin shows as unknown
            // rather than failing.
            PluginEntry p = PluginManager.DefaultManager.SearchCronTaskByEntryName(Convert.ToString(RawData[0]));

            if (p == null)
                return LoadPack.Translate("Inconnue");
            else
                return p.Name;
        }


        private string FormatReplicateur(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] data)
        {
            // data holds the two fields of "r.url, r.port", e.g. "host : 8080".
            return data[0] + " : " + Convert.ToString(data[1]);
        }


        /// <summary>
        /// string.Format receives data as its argument array, so fewer than six items raises a
        /// FormatException.
        /// </summary>
        private string FormatTimeParam(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] data)
        {
            // Expects the six schedule fields in ChampSQL order: minutes, hours, day of month,
            // month, year, day of week.
            return string.Format("{0} {1} {2} {3} {4} {5}", data);
        }


        /// <summary>
        /// Passes true so the grid reloads at once if the window is visible.
        /// </summary>
        private void vCheckBoxShowAll_CheckedChanged(object sender, System.EventArgs e)
        {
            RefreshFilter(true);
        }


        /// <summary>
        /// With Immediate false, only SqlAddWhere is updated; the list itself is left as it was.
        /// </summary>
        public void RefreshFilter(bool Immediate)
        {
            if (this.vCheckBoxShowAll.Checked)
            {
                // Montrer toutes les tâches
                this.browse.SqlAddWhere = _WhereSQL;
            }
            else
            {
                // Montrer que les tâches non-systèmes
                this.browse.SqlAddWhere = _WhereSQL;

                // Prefixes AND only when a base filter exists, so an empty base yields just the
                // options test.
                if (this.browse.SqlAddWhere != "")
                    this.browse.SqlAddWhere += " AND ";

                // Bit test on the options flags: a row is hidden when its Systeme bit is set, e.g.
                // options 5 with Systeme 4 gives 4, not 0.
                this.browse.SqlAddWhere += "(ct.options & " + Convert.ToString(Convert.ToInt32(CronTabOptions.SystemTask)) + ") = 0";
            }

            // Skips reloading while hidden; the list is generated when the window appears.
            if (Immediate && this.Visible)
            {
                // Re-queries the grid so the new SqlAddWhere takes effect.
                this.browse.GeneListe();
            }
        }


        private void vButtonRun_Click(object sender, System.EventArgs e)
        {
            // Without a valid selection the click does nothing.
            if (this.browse.SelectValide())
            {
                // Internal numbers are ct.no_crontab values, the browse reference field.
                string[] SelectedItems = this.browse.GetSelectedNoInterne();

                // An empty selection returns before any Traitment is created.
                if (SelectedItems.Length <= 0)
                    return ;

                // The Traitment has one progress step, and its work runs in TraitmentProc once
                // BeginExecute is called.
                Traitment trt = new Traitment();
                trt.Title = LoadPack.Translate("Lancement immédiat de la tâche");
                trt.Stats.AddStep(new TemplateObjet.ProgressStep(LoadPack.Translate("Lancement de la tâche..."), LoadPack.Translate("La tâche CRON est programmée pour une exécution immédiate et va bientôt démarrer..."), false));
                // SelectedItems is captured by this delegate, so the tasks sent are those selected
                // at click time.
                trt.TraitmentProc += delegate(Traitment Source, TemplateObjet.ProgressStats Stats) {

                    // The single step is marked done before sending, so progress does not track
                    // each task.
                    Stats.ChangeToStep(1, 3);
                    Stats.CurrentNbMade++;

                    foreach (string no_crontab in SelectedItems)
                    {
                        // Tasks are sent one by one; the first refused answer throws and the rest
                        // are not sent.
                        RepMessage rm = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("LAUNCHCRON", no_crontab));

                        // A non-OK answer throws a RepException built from the reply. Tasks
                        // earlier in the loop have already been sent by then.
                        if (rm.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepException(rm);
                    }
                };
                // ExceptionHandled is never set here, so error handling stays with the Traitment.
                trt.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled) {

                    // Success alert only; on error the exception is left to the Traitment's own
                    // handling.
                    if (Error == null)
                    {
                        // The alert is created but not stored, and its display time comes from the
                        // current user's behaviour parameters.
                        new GeneralAlertWindow("", LoadPack.Translate("La tâche a bien été programmée sur le service et va débuter immédiatement !"), Parametre.CurrentUser.Params.Comportement.AlertDurationSec);
                    }
                };
                
                // The containing form is passed as the owner, with an empty argument array.
                trt.BeginExecute(this.FindForm(), new object[0] { });
            }
        }

        /// <summary>
        /// Run stays disabled without a valid selection.
        /// </summary>
        private void browse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.browse.SelectValide())
            {
                this.vButtonRun.Enabled = true;
            }
            else
            {
                this.vButtonRun.Enabled = false;
            }
        }

        
        /// <summary>
        /// The designer container is disposed only when disposing is true; base.Dispose always runs
        /// afterwards.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( null != components )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode dans l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
			this.vCheckBoxShowAll = new MelnoBex.VCheckBox();
			this.vButtonRun = new MelnoBex.VButton();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(646, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Size = new System.Drawing.Size(702, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(638, 40);
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(635, 249);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(457, 249);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			// 
			// vButtonCreate
			// 
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(702, 177);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(694, 151);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Browse.BrowseColumnHeader[] {
																			 this.browseColumnHeader5,
																			 this.browseColumnHeader1,
																			 this.browseColumnHeader2,
																			 this.browseColumnHeader3,
																			 this.browseColumnHeader4,
																			 this.browseColumnHeader6,
																			 this.browseColumnHeader7});
			this.browse.Rights = ((JaldaNex.CSTRights)(JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write));
			this.browse.Size = new System.Drawing.Size(694, 151);
			this.browse.SqlAddColSelect = "\'\'";
			this.browse.SqlAddTable = "crontab AS ct LEFT JOIN rep_replicateur AS r ON (r.no_rep_replicateur = ct.no_rep_" +
				"replicateur) LEFT JOIN profil AS p ON (p.no_profil = ct.no_profil)";
			this.browse.SqlChampDeReference = "ct.no_crontab";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "CronDesigner.CronTabRecord, CronDesigner";
			this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "p.Utilisateur";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader1.Text = "Propriétaire";
			this.browseColumnHeader1.Width = 120;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "r.url, r.port";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader2.Text = "Service d\'exécution";
			this.browseColumnHeader2.Width = 120;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "ct.Libelle";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader3.Text = "Nom de la tâche";
			this.browseColumnHeader3.Width = 180;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "ct.operation";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader4.Text = "Tâche";
			this.browseColumnHeader4.Width = 60;
			// 
			// browseColumnHeader5
			// 
			this.browseColumnHeader5.ChampSQL = "UPPER(ct.nextexecution)";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.TimestampISO;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.ImageIndex = 1;
			this.browseColumnHeader5.ListView = this.browse;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader5.Text = "Prochaine exécution";
			this.browseColumnHeader5.Width = 90;
			// 
			// browseColumnHeader6
			// 
			this.browseColumnHeader6.ChampSQL = "UPPER(ct.lastexecution)";
			this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.TimestampISO;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.ListView = this.browse;
			this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader6.Text = "Dernière exécution";
			this.browseColumnHeader6.Width = 90;
			// 
			// browseColumnHeader7
			// 
			this.browseColumnHeader7.ChampSQL = "ct.minutes, ct.heures, ct.jom, ct.mois, ct.annee, ct.jos";
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ListView = this.browse;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeader7.Text = "Paramétrage d\'exécution";
			this.browseColumnHeader7.Width = 200;
			// 
			// vCheckBoxShowAll
			// 
			this.vCheckBoxShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vCheckBoxShowAll.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxShowAll.ImageFromIconPack = null;
			this.vCheckBoxShowAll.Location = new System.Drawing.Point(257, 253);
			this.vCheckBoxShowAll.Name = "vCheckBoxShowAll";
			this.vCheckBoxShowAll.Size = new System.Drawing.Size(194, 17);
			this.vCheckBoxShowAll.TabIndex = 3;
			this.vCheckBoxShowAll.Text = "Montrer les tâches systèmes";
			this.vToolTip.SetToolTip(this.vCheckBoxShowAll, "");
			this.vCheckBoxShowAll.UseVisualStyleBackColor = true;
			this.vCheckBoxShowAll.CheckedChanged += new System.EventHandler(this.vCheckBoxShowAll_CheckedChanged);
			// 
			// vButtonRun
			// 
			this.vButtonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonRun.IconSize = 32;
			this.vButtonRun.ImageFromIconPack = null;
			this.vButtonRun.Location = new System.Drawing.Point(554, 249);
			this.vButtonRun.MultiLineLabel = true;
			this.vButtonRun.Name = "vButtonRun";
			this.vButtonRun.Size = new System.Drawing.Size(75, 23);
			this.vButtonRun.TabIndex = 6010;
			this.vButtonRun.Text = "Démarrer";
			this.vToolTip.SetToolTip(this.vButtonRun, "Démarrer la tâche automatisée maintenant");
			this.vButtonRun.UseVisualStyleBackColor = true;
			this.vButtonRun.Click += new System.EventHandler(this.vButtonRun_Click);
			// 
			// CronTab
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(718, 286);
			this.Controls.Add(this.vButtonRun);
			this.Controls.Add(this.vCheckBoxShowAll);
			this.MinimumSize = new System.Drawing.Size(700, 320);
			this.Name = "CronTab";
			this.Rights = ((JaldaNex.CSTRights)(JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write | JaldaNex.CSTRights.Admin_TacheCron_Write));
			this.Text = "CronTab";
			this.vToolTip.SetToolTip(this, "");
			this.Controls.SetChildIndex(this.vSeparator2, 0);
			this.Controls.SetChildIndex(this.vButtonClose, 0);
			this.Controls.SetChildIndex(this.vButtonSelect, 0);
			this.Controls.SetChildIndex(this.vButtonCreate, 0);
			this.Controls.SetChildIndex(this.vButtonModify, 0);
			this.Controls.SetChildIndex(this.vButtonDelete, 0);
			this.Controls.SetChildIndex(this.vLabelTxt, 0);
			this.Controls.SetChildIndex(this.vPictureBox, 0);
			this.Controls.SetChildIndex(this.vSeparator1, 0);
			this.Controls.SetChildIndex(this.vTabControl, 0);
			this.Controls.SetChildIndex(this.vCheckBoxShowAll, 0);
			this.Controls.SetChildIndex(this.vButtonRun, 0);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
