/*
 * Shows, in a tab, the scheduled tasks stored in the crontab table for one profile.
 * InitializeComponent builds a grid over crontab joined to rep_replicateur and profil, with six
 * columns. The constructor then gives three of those columns formatting callbacks.
 * OnInstructionsCreate empties the list for a new record, and OnInstructionsDataLoading filters it
 * by the loaded profile key. Both queue a grid refresh on the main window.
 */
using System;
using MelnoBex;
using Templates;
using RepGestionBase;
using TemplateObjet;
using PlugIns;
using Browse;
using Listes;

namespace CronDesigner
{
	public class CronTabUserList : TemplateRecord.TabFormInstructionsPlugin
	{	
		private System.ComponentModel.IContainer components;
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private Browse.BrowseColumnHeader browseColumnHeader3;
		private Browse.BrowseColumnHeader browseColumnHeader4;
		private Browse.BrowseColumnHeader browseColumnHeader5;
		private Browse.BrowseColumnHeader browseColumnHeader6;
		private Browse.BrowseColumnHeader browseColumnHeader7;
		private Browse.Browse browse;
		private MelnoBex.Templates.VExplainations vExplainations1;

		/// <summary>
		/// Releases the designer's component container before the base control cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// A column's ChampSQL may name several fields, which reach its formatting callback
		/// together as one array: "r.url, r.port" arrives as data[0] and data[1].
		/// </summary>
		private void InitializeComponent()
		{
			this.browse = new Browse.Browse();
			this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
			this.vExplainations1 = new MelnoBex.Templates.VExplainations();
			this.SuspendLayout();
			// 
			// browse
			// 
			this.browse.AllowDrop = true;
			this.browse.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse.BCreer = null;
			this.browse.BLien = null;
			this.browse.BModifier = null;
			this.browse.BSelect = null;
			this.browse.BSupprimer = null;
			this.browse.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse.ColorGrille = System.Drawing.Color.LightGray;
			this.browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(237)), ((System.Byte)(245)));
			this.browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(185)), ((System.Byte)(203)), ((System.Byte)(231)));
			this.browse.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
																			this.browseColumnHeader5,
																			this.browseColumnHeader2,
																			this.browseColumnHeader3,
																			this.browseColumnHeader4,
																			this.browseColumnHeader7,
																			this.browseColumnHeader6});
			this.browse.DropBeforeItem = null;
			this.browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse.LinkedTabForms = null;
			this.browse.Location = new System.Drawing.Point(3, 30);
			this.browse.Name = "browse";
			this.browse.Size = new System.Drawing.Size(442, 253);
			this.browse.SqlAddTable = "crontab AS ct LEFT JOIN rep_replicateur AS r ON (r.no_rep_replicateur = ct.no_rep_" +
				"replicateur) LEFT JOIN profil AS p ON (p.no_profil = ct.no_profil)";
			this.browse.SqlChampDeReference = "ct.no_crontab";
			this.browse.SQLLien = "";
			this.browse.SqlUseDistinct = false;
			this.browse.SupportLocalization = false;
			this.browse.TabIndex = 0;
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TreeColumn = null;
			this.browse.TypeFormSaisie = "";
			// 
			// browseColumnHeader5
			// 
			this.browseColumnHeader5.ChampSQL = "UPPER(ct.nextexecution)";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.Upper;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.ImageIndex = 1;
			this.browseColumnHeader5.ListView = this.browse;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.PosIndex = 0;
			this.browseColumnHeader5.Text = "Prochaine exécution";
			this.browseColumnHeader5.Width = 90;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "r.url, r.port";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = 1;
			this.browseColumnHeader2.Text = "Service d\'exécution";
			this.browseColumnHeader2.Width = 120;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "ct.Libelle";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.PosIndex = 2;
			this.browseColumnHeader3.Text = "Nom de la tâche";
			this.browseColumnHeader3.Width = 180;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "ct.operation";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.PosIndex = 3;
			this.browseColumnHeader4.Text = "Tâche";
			this.browseColumnHeader4.Width = 60;
			// 
			// browseColumnHeader7
			// 
			this.browseColumnHeader7.ChampSQL = "ct.minutes, ct.heures, ct.jom, ct.mois, ct.annee, ct.jos";
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.UnknowNull;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ListView = this.browse;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.PosIndex = 4;
			this.browseColumnHeader7.Text = "Paramétrage d\'exécution";
			this.browseColumnHeader7.Width = 200;
			// 
			// browseColumnHeader6
			// 
			this.browseColumnHeader6.ChampSQL = "UPPER(ct.lastexecution)";
			this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Upper;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.ListView = this.browse;
			this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.PosIndex = 5;
			this.browseColumnHeader6.Text = "Dernière exécution";
			this.browseColumnHeader6.Width = 90;
			// 
			// vExplainations1
			// 
			this.vExplainations1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.ColorFix = true;
			this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vExplainations1.Image = null;
			this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vExplainations1.Location = new System.Drawing.Point(3, 4);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(442, 23);
			this.vExplainations1.TabIndex = 1;
			this.vExplainations1.Text = "A titre informatif, voici les tâches automatisées associées à ce profil :";
			this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vExplainations1, "");
			// 
			// CronTabUserList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.browse);
			this.Name = "CronTabUserList";
			this.Size = new System.Drawing.Size(448, 286);
			this.Titre = "Tâches auto.";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The callbacks are attached after InitializeComponent because the column objects only
		/// exist once it has run.
		/// </summary>
		public CronTabUserList()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent ();
			
			this.browseColumnHeader2.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatReplicateur);
			this.browseColumnHeader4.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatOperationType);
			this.browseColumnHeader4.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatOperationType);
			this.browseColumnHeader7.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatTimeParam);
		}

		private string FormatOperationType(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] RawData)
		{
			// The operation column arrives as the entry name of the task's plug-in, looked up as
			// the general list does; an entry no loaded plug-in has shows as unknown.
			PluginEntry p = PluginManager.DefaultManager.SearchCronTaskByEntryName(Convert.ToString(RawData[0]));
			return p == null ? LoadResources.LoadPack.Translate("Inconnue") : p.Name;
		}

		/// <summary>
		/// A url of "host" and a port of 8080 give "host : 8080"; a null in either part shows as
		/// empty text.
		/// </summary>
		private string FormatReplicateur(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] data)
		{
			// Joins the service url and port as "url : port".
			return data[0] + " : " + Convert.ToString(data[1]);
		}

		/// <summary>
		/// The array fills the six placeholders in order, so values 0, 6, *, *, *, 1 read "0 6 * *
		/// * 1"; fewer than six values make string.Format throw.
		/// </summary>
		private string FormatTimeParam(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] data)
		{
			// Expects the six schedule fields in ChampSQL order: minutes, hours, day of month,
			// month, year, day of week.
			return string.Format("{0} {1} {2} {3} {4} {5}", data);
		}

		public override void OnInstructionsCreate(object Source, RepGestionBase.Replication.Instructions Instrs)
		{
			// "0=1" matches no row, so a new record shows an empty list until a profile is loaded.
			browse.SqlAddWhere = "0=1";
			// The refresh is queued on the main window through BeginInvoke, so it runs on the UI
			// thread and this call does not wait for it.
			ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new System.Threading.ThreadStart(browse.Refresh));
		}

		/// <summary>
		/// Reference must be a string or null, otherwise the cast throws.
		/// </summary>
		public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			string no_profil = (string)Reference;
			// Shows only this profile's tasks whose options lack the UserPlanning bit, so
			// user-planned tasks stay out. The profile key is put inside quotes with each quote
			// doubled; a null reference becomes an empty key.
			browse.SqlAddWhere = "(ct.options & " + Convert.ToString( Convert.ToInt32(RepGestionBase.Utilitaire.TacheCron.CronTabOptions.SystemTask)) + ") = 0 AND ct.no_profil = '" + (no_profil ?? "").Replace("'", "''") + "'";
			// Queued like the create refresh, so the grid reloads under the new filter.
			ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new System.Threading.ThreadStart(browse.Refresh));
		}

	}

}
