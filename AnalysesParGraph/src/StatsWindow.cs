/*
 * Hosts a split window listing available statistics on the left and the selected statistic's
 * control on the right. On load, AddStatistics registers each display name with its
 * FilteredStatistique subclass as a two-cell list item; selecting an item reads those cells back,
 * builds a new instance of the type, places it in the right-hand panel and calls its Compute,
 * while the title label shows the selected name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Listes;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using GraphStat;

namespace AnalysesParGraph
{
	/// <summary>
	/// Description résumée de StatsWindow.
	/// </summary>
	public class StatsWindow : ObnoTor.VForm
	{
		/// <summary>
		/// Optional date range; both bounds start disabled, with the start seven days before
		/// construction time and the end at construction time.
		/// </summary>
		public class Dates
		{
			public Dates()
			{
				UseDebut = false;
				UseFin = false;
				DateDebut = DateTime.Now.AddDays(-7);
				DateFin = DateTime.Now;
			}
			public bool UseDebut;
			public bool UseFin;
			public DateTime DateDebut;
			public DateTime DateFin;		
		}
		 
		private VPanel vPanelStatList;
		private VPanel vPanelMainFrame;
		private BListView bListView1;
		private BColumnHeader bColumnHeaderStatName;
		private VButton vButtonOk;
		private VLabel vLabelTitre;
		private VSeparator vSeparator1;
		private VPanel vPanelObjStat;
		private VSplitContainer vSplitContainer1;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Created with the window, so its default range is relative to when the window was built.
		/// </summary>
		Dates _Dates = new Dates();

		public StatsWindow()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Cell 0 holds the display name and cell 1 the Type; bListView1_SelectedIndexChanged reads
		/// them back by these indexes. IsSubclassOf is false for FilteredStatistique itself, so
		/// only derived types are accepted and anything else throws.
		/// </summary>
		private void AddStatistics(string Name, Type type)
		{
			if(type.IsSubclassOf(typeof(FilteredStatistique)))
			{
				BListViewItem stat = null;
				stat = new BListViewItem();
				stat.data = new BListViewModule[2];
				stat.data[0].donnee = Name;
				stat.data[1].donnee = type;
				bListView1.Items.Add(stat);
			}
			else
				throw new Exception(LoadResources.LoadPack.StringFormat("La méthode AddStatistics ne prend en charge que les données de type FilteredStatistique. Le type '{0}' n'est pas un FilteredStatistique!", type.Name));
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
      this.vPanelStatList = new MelnoBex.VPanel();
      this.bListView1 = new Listes.BListView();
      this.bColumnHeaderStatName = new Listes.BColumnHeader();
      this.vPanelMainFrame = new MelnoBex.VPanel();
      this.vSeparator1 = new MelnoBex.VSeparator();
      this.vLabelTitre = new MelnoBex.VLabel();
      this.vButtonOk = new MelnoBex.VButton();
      this.vPanelObjStat = new MelnoBex.VPanel();
      this.vSplitContainer1 = new MelnoBex.VSplitContainer();
      this.vPanelStatList.SuspendLayout();
      this.vPanelMainFrame.SuspendLayout();
      this.vSplitContainer1.Panel1.SuspendLayout();
      this.vSplitContainer1.Panel2.SuspendLayout();
      this.vSplitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // vPanelStatList
      // 
      this.vPanelStatList.BackColor = System.Drawing.SystemColors.Control;
      this.vPanelStatList.Controls.Add(this.bListView1);
      this.vPanelStatList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vPanelStatList.Location = new System.Drawing.Point(0, 0);
      this.vPanelStatList.Name = "vPanelStatList";
      this.vPanelStatList.Size = new System.Drawing.Size(173, 364);
      this.vPanelStatList.TabIndex = 0;
      this.vToolTip.SetToolTip(this.vPanelStatList, "");
      // 
      // bListView1
      // 
      this.bListView1.AllowDrop = true;
      this.bListView1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.bListView1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int) (((byte) (220)))), ((int) (((byte) (232)))), ((int) (((byte) (255)))));
      this.bListView1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
      this.bListView1.ColorDisable = System.Drawing.SystemColors.GrayText;
      this.bListView1.ColorFondTotal = System.Drawing.SystemColors.Window;
      this.bListView1.ColorGrille = System.Drawing.Color.LightGray;
      this.bListView1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (233)))), ((int) (((byte) (242)))), ((int) (((byte) (250)))));
      this.bListView1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
      this.bListView1.ColorSelectFond = System.Drawing.Color.FromArgb(((int) (((byte) (189)))), ((int) (((byte) (219)))), ((int) (((byte) (248)))));
      this.bListView1.ColorTotal = System.Drawing.SystemColors.WindowText;
      this.bListView1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeaderStatName});
      this.bListView1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
      this.bListView1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
      this.bListView1.Location = new System.Drawing.Point(8, 8);
      this.bListView1.Name = "bListView1";
      this.bListView1.Size = new System.Drawing.Size(165, 350);
      this.bListView1.TabIndex = 0;
      this.bListView1.TailleHeader = 20;
      this.bListView1.Tailleligne = 18;
      this.bListView1.TailleSupHeader = 20;
      this.bListView1.Text = "bListView1";
      this.vToolTip.SetToolTip(this.bListView1, "");
      this.bListView1.TreeColumn = null;
      this.bListView1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListView1_SelectedIndexChanged);
      // 
      // bColumnHeaderStatName
      // 
      this.bColumnHeaderStatName.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.bColumnHeaderStatName.ColForeColor = System.Drawing.Color.Black;
      this.bColumnHeaderStatName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.bColumnHeaderStatName.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bColumnHeaderStatName.IconPackImg = null;
      this.bColumnHeaderStatName.ListView = this.bListView1;
      this.bColumnHeaderStatName.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
      this.bColumnHeaderStatName.PosIndex = 0;
      this.bColumnHeaderStatName.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.bColumnHeaderStatName.Text = "Statistiques disponibles";
      this.bColumnHeaderStatName.Width = 160;
      // 
      // vPanelMainFrame
      // 
      this.vPanelMainFrame.BackColor = System.Drawing.SystemColors.Control;
      this.vPanelMainFrame.Controls.Add(this.vSeparator1);
      this.vPanelMainFrame.Controls.Add(this.vLabelTitre);
      this.vPanelMainFrame.Controls.Add(this.vButtonOk);
      this.vPanelMainFrame.Controls.Add(this.vPanelObjStat);
      this.vPanelMainFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vPanelMainFrame.Location = new System.Drawing.Point(0, 0);
      this.vPanelMainFrame.Name = "vPanelMainFrame";
      this.vPanelMainFrame.Size = new System.Drawing.Size(573, 364);
      this.vPanelMainFrame.TabIndex = 2;
      this.vToolTip.SetToolTip(this.vPanelMainFrame, "");
      // 
      // vSeparator1
      // 
      this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
      this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
      this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
      this.vSeparator1.InverseColor = true;
      this.vSeparator1.Location = new System.Drawing.Point(8, 32);
      this.vSeparator1.Name = "vSeparator1";
      this.vSeparator1.Size = new System.Drawing.Size(557, 8);
      this.vSeparator1.TabIndex = 3;
      this.vSeparator1.TabStop = false;
      this.vToolTip.SetToolTip(this.vSeparator1, "");
      // 
      // vLabelTitre
      // 
      this.vLabelTitre.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vLabelTitre.BackColor = System.Drawing.Color.Transparent;
      this.vLabelTitre.ColorFix = true;
      this.vLabelTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.vLabelTitre.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.vLabelTitre.Location = new System.Drawing.Point(8, 8);
      this.vLabelTitre.Name = "vLabelTitre";
      this.vLabelTitre.Size = new System.Drawing.Size(557, 23);
      this.vLabelTitre.TabIndex = 2;
      this.vLabelTitre.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.vToolTip.SetToolTip(this.vLabelTitre, "");
      // 
      // vButtonOk
      // 
      this.vButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.vButtonOk.IconSize = 32;
      this.vButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.vButtonOk.ImageFromIconPack = "Fermer";
      this.vButtonOk.Location = new System.Drawing.Point(488, 334);
      this.vButtonOk.MultiLineLabel = true;
      this.vButtonOk.Name = "vButtonOk";
      this.vButtonOk.Size = new System.Drawing.Size(75, 23);
      this.vButtonOk.TabIndex = 1;
      this.vButtonOk.Text = "&Fermer";
      this.vToolTip.SetToolTip(this.vButtonOk, "Ferme la fenêtre");
      this.vButtonOk.Click += new System.EventHandler(this.vButtonOk_Click);
      // 
      // vPanelObjStat
      // 
      this.vPanelObjStat.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.vPanelObjStat.BackColor = System.Drawing.SystemColors.Control;
      this.vPanelObjStat.Location = new System.Drawing.Point(0, 40);
      this.vPanelObjStat.Name = "vPanelObjStat";
      this.vPanelObjStat.Size = new System.Drawing.Size(565, 286);
      this.vPanelObjStat.TabIndex = 0;
      this.vToolTip.SetToolTip(this.vPanelObjStat, "");
      // 
      // vSplitContainer1
      // 
      this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
      this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
      this.vSplitContainer1.Name = "vSplitContainer1";
      // 
      // vSplitContainer1.Panel1
      // 
      this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
      this.vSplitContainer1.Panel1.Controls.Add(this.vPanelStatList);
      this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
      // 
      // vSplitContainer1.Panel2
      // 
      this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.vSplitContainer1.Panel2.Controls.Add(this.vPanelMainFrame);
      this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
      this.vSplitContainer1.Size = new System.Drawing.Size(750, 364);
      this.vSplitContainer1.SplitterDistance = 173;
      this.vSplitContainer1.TabIndex = 3;
      this.vSplitContainer1.TabStop = false;
      this.vToolTip.SetToolTip(this.vSplitContainer1, "");
      // 
      // StatsWindow
      // 
      this.ClientSize = new System.Drawing.Size(750, 364);
      this.Controls.Add(this.vSplitContainer1);
      this.MinimumSize = new System.Drawing.Size(750, 400);
      this.Name = "StatsWindow";
      this.Text = "Fenêtre de statistiques";
      this.vToolTip.SetToolTip(this, "");
      this.Load += new System.EventHandler(this.StatsWindow_Load);
      this.vPanelStatList.ResumeLayout(false);
      this.vPanelMainFrame.ResumeLayout(false);
      this.vSplitContainer1.Panel1.ResumeLayout(false);
      this.vSplitContainer1.Panel2.ResumeLayout(false);
      this.vSplitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

		void vButtonOk_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bListView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			BListView list = (BListView)sender;

			// Skips a selection of -1 or one past the item count.
			if(list.Selected >-1 && list.Selected < list.Items.Count)
			{
				BListViewItem item = list.Items[list.Selected];
				vLabelTitre.Text = (string)item.data[0].donnee;

				try
				{
					vPanelObjStat.SuspendLayout();
					// Removes the previously shown statistic before the new one is added.
					vPanelObjStat.Controls.Clear();
					Type objStat = (Type)item.data[1].donnee;
					// A fresh instance is made on each selection from the type's full name in its
					// own assembly, which needs a public parameterless constructor; the cast
					// relies on the check in AddStatistics.
					FilteredStatistique stat = (FilteredStatistique)objStat.Assembly.CreateInstance(objStat.FullName);
					// Added before Compute because the statistics' Compute passes FindForm() to
					// the Traitment, and FindForm finds no form until the control has a parent on
					// one.
					vPanelObjStat.Controls.Add(stat);
					stat.Compute();
				}
				finally
				{
					// Runs even if creation or Compute throws, so the panel's layout is always
					// resumed.
					vPanelObjStat.ResumeLayout(true);
				}
			}
		}

		private void StatsWindow_Load(object sender, System.EventArgs e)
		{
			try
			{
				bListView1.SuspendLayout();
				// Starts from an empty list, so the entries are exactly those registered below, in
				// this order.
				bListView1.Items.Clear();
				AddStatistics(LoadPack.Translate("C.A. en temps réel"), typeof(CATempsReel));
				AddStatistics(LoadPack.Translate("C.A. horaire moyen"), typeof(AnalysesParGraph.CA.CAHoraire));
				AddStatistics(LoadPack.Translate("C.A. quotidien moyen"), typeof(AnalysesParGraph.CA.CAHebdo));
				AddStatistics(LoadPack.Translate("C.A. mensuel moyen"), typeof(AnalysesParGraph.CA.CAMensuel));
				AddStatistics(LoadPack.Translate("C.A. annuel moyen"), typeof(AnalysesParGraph.CA.CAAnnuel));
				AddStatistics(LoadPack.Translate("Fréquentation horaire moyenne"), typeof(AnalysesParGraph.Frequentation.FrequentationHoraire));
				AddStatistics(LoadPack.Translate("Fréquentation quotidienne moyenne"), typeof(AnalysesParGraph.Frequentation.FrequentationHebdo));
				AddStatistics(LoadPack.Translate("Fréquentation mensuelle moyenne"), typeof(AnalysesParGraph.Frequentation.FrequentationMensuel));
				AddStatistics(LoadPack.Translate("Fréquentation annuelle moyenne"), typeof(AnalysesParGraph.Frequentation.FrequentationAnnuel));
				// Selects the first registered entry, the real-time C.A. statistic.
				bListView1.Selected = 0;
			}
			finally
			{
				bListView1.ResumeLayout(true);
			}
		}
	}
}
