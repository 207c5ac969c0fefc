/*
 * Lets a profile editor tick the report elements a profile may view, and turns the ticks into
 * writes to mr_element_right. Loading the record runs a query whose rows Rights_DatasTraitment
 * stores in RightElements, and the list-built handler then sets each row's checkbox from that map.
 * On save, OnInstructionsUpdate (and OnInstructionsCreate through it) compares each checkbox with
 * the map and adds one InstInsToUpdate per changed row. GetPluginParentMessage builds the same
 * comparison as a new list. OnInstructionsPosted then copies the checkboxes into the map, so the
 * map and the boxes agree between saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using PlugIns;
using PlugIns.Addons;
using TemplateObjet;
using static LienSGBDM.SGBDM;
using RepGestionBase.Replication;
using RepGestionSQL;
using Listes;
using Browse;

namespace MReportDesigner.UI
{
	public class ProfilCompletePage : TemplateRecord.TabFormInstructionsPlugin
	{
		private System.ComponentModel.IContainer components;
		private Browse.Browse browse1;
		private MelnoBex.VLabel vLabel1;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader2;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Column 0 is the only checkbox column, so bi.data[0].Check below is this column.
		/// SqlChampDeReference makes GetChampDeReference(i) return row i's e.no_mr_element.
		/// </summary>
		private void InitializeComponent()
		{
			this.browse1 = new Browse.Browse();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.vLabel1 = new MelnoBex.VLabel();
			this.SuspendLayout();
			// 
			// browse1
			// 
			this.browse1.AllowDrop = true;
			this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse1.BCreer = null;
			this.browse1.BLien = null;
			this.browse1.BModifier = null;
			this.browse1.BSelect = null;
			this.browse1.BSupprimer = null;
			this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse1.ColorGrille = System.Drawing.Color.LightGray;
			this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
			this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
			this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
				this.browseColumnHeader1,
				this.browseColumnHeader2});
			this.browse1.FenetrePop = false;
			this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse1.LinkedTabForms = null;
			this.browse1.Location = new System.Drawing.Point(3, 37);
			this.browse1.Name = "browse1";
			this.browse1.Size = new System.Drawing.Size(267, 186);
			this.browse1.SqlAddTable = "mr_element AS e";
			this.browse1.SqlChampDeReference = "e.no_mr_element";
			this.browse1.SQLLien = "";
			this.browse1.SupportLocalization = false;
			this.browse1.TabIndex = 0;
			this.browse1.TailleHeader = 20;
			this.browse1.Tailleligne = 18;
			this.browse1.Text = "browse1";
			this.vToolTip.SetToolTip(this.browse1, "");
			this.browse1.TreeColumn = null;
			this.browse1.TypeFormSaisie = "";
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "libelle";
			this.browseColumnHeader1.CheckBox = true;
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ListView = this.browse1;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.Text = "Donnée d'édition";
			this.browseColumnHeader1.Width = 180;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "loc_titre";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Upper;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse1;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = 1;
			this.browseColumnHeader2.Text = "Abréviation";
			this.browseColumnHeader2.Width = 90;
			// 
			// vLabel1
			// 
			this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(3, 6);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(267, 28);
			this.vLabel1.TabIndex = 1;
			this.vLabel1.Text = "Cochez dans la liste ci-dessous les données d'éditions qui pourront être consultées par ce profil :";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// ProfilCompletePage
			// 
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.browse1);
			this.Name = "ProfilCompletePage";
			this.Size = new System.Drawing.Size(273, 226);
			this.Titre = "Droits d'édition";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Element id to stored "can" right for the edited profile. Saves compare the checkboxes
        /// against this, so only changed rows are written.
        /// </summary>
        private Dictionary<string, bool> RightElements = new Dictionary<string, bool>();

        public ProfilCompletePage()
        {
            InitializeComponent();

            // Any profile but "16384" lists only elements that have a right row for the current
            // user's profile, whatever its can value.
            if (Replicateur.CurrentUser.No_Profil != "16384")
            {
                browse1.SqlAddTable = "mr_element AS e LEFT JOIN mr_element_right AS r ON (" +
                                          "r.no_profil = '" + SqlText(Replicateur.CurrentUser.No_Profil) + "' AND r.no_mr_element = e.no_mr_element)";
                browse1.SqlAddWhere = "r.can IS NOT NULL";
            }

            // The handler sets the checks from RightElements each time the list raises this event,
            // so a reload of the list shows the loaded rights again.
            browse1.ApresConstructionListe += new EventBrowse(browse1_ApresConstructionListe);
        }

		/// <summary>
		/// Doubles single quotes so a value stays inside one SQL literal, e.g. O'Neil becomes
		/// O''Neil. Null gives an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value == null)
				return "";
			return value.Replace("'", "''");
		}

		private void browse1_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			// i advances with Items, so GetChampDeReference(i) reads the element id of the same
			// row.
			int i=0;
			string no_mr_element;
			foreach(BListViewItem bi in ((BListView)browse1).Items)
			{
				no_mr_element = browse1.GetChampDeReference(i) as string;
				// Reset first, so rows with no stored right, or a false one, show unchecked.
				bi.data[0].Check = CheckState.Unchecked;
				if(RightElements.ContainsKey(no_mr_element) &&
					RightElements[no_mr_element] == true)
					bi.data[0].Check = CheckState.Checked;
				i++;
			}
		}

		/// <summary>
		/// Execute hands the result rows to Rights_DatasTraitment, which rebuilds RightElements
		/// before the list's checks are set from it.
		/// </summary>
		public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
		{
			// Reads the rights of the profile being edited (Reference), not those of the current
			// user.
			SQLDirectReader Right = new SQLDirectReader(
				(ISqlConnectionsPool)LienSGBDM.SGBDM.ListeConnexions, 
				"SELECT no_mr_element, can FROM mr_element_right "+
					"WHERE no_profil = '"+ SqlText((string)Reference) +"'");
			Right.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Rights_DatasTraitment);
			Right.Execute(LoadingTraitment);
		}

		public override void OnInstructionsCreate(object Source, RepGestionBase.Replication.Instructions Instrs)
		{
			// Creation reuses the update diff with "" as the profile reference.
			OnInstructionsUpdate(Source, "", Instrs);
		}

		/// <summary>
		/// The comparison is made against RightElements, so it is only correct once that map holds
		/// the rights of this profile. With an empty map, such as for a new profile, only the
		/// checked rows are written, each with can "1". Rows left unchecked write nothing.
		/// </summary>
		public override void OnInstructionsUpdate(object Source, object Reference, RepGestionBase.Replication.Instructions Instrs)
		{
			// Rows are appended to the first instruction set that the caller passes in.
			Instructions Insts = Instrs[0].Instructions;
			int i=0;
			string no_mr_element;
			bool DB,FRM;
			string Data;
			foreach(BListViewItem bi in ((BListView)browse1).Items)
			{
				no_mr_element = browse1.GetChampDeReference(i) as string;
				DB = false; FRM = false;
				if(bi.data[0].Check == CheckState.Checked)
					FRM = true;
				if(RightElements.ContainsKey(no_mr_element) &&
					RightElements[no_mr_element] == true)
					DB = true;
				// Only rows whose box differs from the stored right are written, as can "1" or
				// "0". For example, stored false and now checked gives one row with "1".
				if(DB != FRM)
				{
					if(FRM)
						Data = "1";
					else
						Data = "0";
					Insts.Add(new InstInsToUpdate("mr_element_right",
						new Field("no_profil", (string)Reference),
						new Field("no_mr_element", no_mr_element),
						new Field("can", Data)));
				}
				i++;
			}
		}

		/// <summary>
		/// Every listed row gets an entry, and unchecked rows get false. In the comparison a false
		/// entry behaves the same as a missing one.
		/// </summary>
		public override void OnInstructionsPosted(object Source, ProgressTraitment PostingTraitment, object Reference, NoReturns No)
		{
			int i=0;
			string no_mr_element;
			bool can;
			foreach(BListViewItem bi in ((BListView)browse1).Items)
			{
				no_mr_element = browse1.GetChampDeReference(i) as string;
				can = false;
				if(bi.data[0].Check == CheckState.Checked)
					can = true;
				// After posting, the map mirrors the boxes, so the next save sends only new
				// changes.
				RightElements[no_mr_element] = can;
				i++;
			}
		}

		/// <summary>
		/// Builds the same diff as OnInstructionsUpdate into a fresh list, taking the profile from
		/// Context. Other messages return null.
		/// </summary>
		public object GetPluginParentMessage(ProgressTraitment Traitment, object Source, PluginMessage Message, object Context)
		{
			// A Context that is not a string gives null here, and that null goes into the
			// no_profil field.
			string no_profil = Context as string;
			int i=0;
			switch(Message)
			{
				// Creation and saving build the same list. RightElements is not modified here, so
				// repeated calls return the same rows until OnInstructionsPosted runs.
				case PluginMessage.DataCreate:
				case PluginMessage.DataSave:
					Instructions Insts = new Instructions();
					string no_mr_element;
					bool DB, FRM;
					string Data;
					foreach(BListViewItem bi in ((BListView)browse1).Items)
					{
						no_mr_element = browse1.GetChampDeReference(i) as string;
						DB = false; FRM = false;
						if(bi.data[0].Check == CheckState.Checked)
							FRM = true;
						if(RightElements.ContainsKey(no_mr_element) &&
							RightElements[no_mr_element] == true)
							DB = true;
						if(DB != FRM)
						{
							if(FRM)
								Data = "1";
							else
								Data = "0";
							Insts.Add(new InstInsToUpdate("mr_element_right",
								new Field("no_profil", no_profil),
								new Field("no_mr_element", no_mr_element),
								new Field("can", Data)));
						}
						i++;
					}
					return Insts;
			}
			return null;
		}

		private void Rights_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// Cleared so rights of a previously loaded profile don't linger. Add throws if the
			// result holds the same element twice.
			RightElements.Clear();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				// The element id is read as a string, the same key type that GetChampDeReference
				// returns, so the lookups in the other methods can match it.
				string no_mr_element = SqlDataResult.DataReader.GetString(0);
				bool can = false;
				// Any positive value grants the right. Zero or negative denies it.
				if (SqlDataResult.DataReader.GetInt16(1) > 0)
					can = true;
				RightElements.Add(no_mr_element, can);
			}
		}
	}
}
