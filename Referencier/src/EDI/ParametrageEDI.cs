/*
 * A dialog where the user picks an EDI message type and a file, parses the file in the background,
 * and maps its segments and elements to CSV output columns. Analyse builds a NextGenEDI parser and
 * a ConstructionEDI, which fills the tree in bListViewEDI. That construction object is then shared
 * by the click, tooltip, edit and reorder handlers, which pass it the three list views so it can
 * refresh the CSV preview and the column order. The edit, reorder and Load handlers call it
 * directly, so they rely on an analysis having completed first. After Valider, the caller reads
 * the mapping back through SaveParamXml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using DesignProgress;
using Listes;
using Listes.DragDroppers;
using mellaNia.Common;
using mellaNia.NextGenEDI;
using mellaNia.NextGenEDI.Structure;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace Referencier.EDI
{
	/// <summary>
	/// Description résumée de ParametrageEDI.
	/// </summary>
	public class ParametrageEDI : VForm
	{
		/// <summary>
		/// Parser for the chosen message type, created by vAnalyse_Click and kept across analyses
		/// unless the type changes; SaveParamXml and the Sauve/Load buttons read and write its
		/// mapping.
		/// </summary>
		private NextGenEDI _NextGenEDI = null;

		/// <summary>
		/// Null until a background analysis finishes without error; the tooltip and click handlers
		/// test for null before calling it.
		/// </summary>
		private ConstructionEDI _ConstructionEDI = null;

		/// <summary>
		/// Passed to every ConstructionEDI as the index of the hidden data slot that holds each
		/// row's segment, block or element.
		/// </summary>
		private int _TailleLigne;

		/// <summary>
		/// Type used by the last analysis; compared with the combo selection to decide whether to
		/// rebuild the parser, while the null test on _NextGenEDI covers the first run.
		/// </summary>
		private TypeEDIImport _OldTypeEDIImport;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private VButtonTemplate vClose;
		private BListView bListViewEDI;
		private BColumnHeader bTrie;
		private BColumnHeader bValue;
		private BStyle bNormal;
		private BStyle bImportant;
		private BStyle bFacultatif;
		private BStyle bErreur;
		private BListView bListViewCSV;
		private VSplitContainer vSplitContainer1;
		private System.Windows.Forms.ImageList imageList1;
		private BStyle bVide;
		private BStyle bEnteteNonSelect;
		private BStyle bEnteteSelect;
		private VTooltip vTooltip1;
		private BStyle bNewLigneOFF;
		private BStyle bNewLigneOn;
		private BStyle bNewLigneRetourOn;
		private BColumnHeader bInfo;
		private BStyle bStyle1;
		private BStyle bStyle2;
		private VSplitContainer vSplitContainer2;
		private BrowseOrdre browseOrdre1;
		private BoutonSwap boutonSwap1;
		private ListDragDropper listDragDropper1;
		private VLabel vLabel1;
		private RenraLix.AvFichier avFichier1;
		private VButton vAnalyse;
		private VButton vOrdre;
		private VCheckBox vSeg;
		private VCheckBox vSSeg;
		private VLabel vLabel2;
		private VButton vButton1;
		private VButton vButton2;
		private VButtonTemplate vOk;
		private AvComboBoxEnum avComboBoxEnum1;
		/// <summary>
		/// Default constructor: all four types, no saved XML, and no Valider button, so the dialog
		/// can only be closed.
		/// </summary>
		public ParametrageEDI()
			: this("PRICAT,ORDERS,ORDRSP,DESADV", "")
		{
			// The chained constructor has already run InitializeComponent, so this only hides the
			// button it created.
			vOk.Visible = false;
			// vAnalyse_Click compares the selection with the previous type only while the combo is
			// enabled.
			avComboBoxEnum1.Enabled = true;
		}
        /// <summary>
        /// Last hovered row, starting at -1 so the first hover over any cell shows a tooltip.
        /// </summary>
        private int _OldPreSelect = -1;
        /// <summary>
        /// Last hovered column, also starting at -1 for the same reason.
        /// </summary>
        private int _OldPreColSelect = -1;
        /// <summary>
        /// Read from avFichier1 on each analysis and handed to the background job.
        /// </summary>
        private string _FileName = "";
		private string _EdiType = "";
		/// <summary>
		/// Mapping supplied by the caller and reloaded on every analysis; an empty value means
		/// there is nothing to load.
		/// </summary>
		private string _ParamXML = "";
		/// <summary>
		/// In-memory copy written by Sauve and read back by Load; it does not outlive the form.
		/// </summary>
		string sav = "";


		/// <summary>
		/// EdiType is a comma list such as "ORDERS,DESADV": the combo then offers only those two
		/// types, with ORDERS selected. Parsing ignores case.
		/// </summary>
		public ParametrageEDI(string EdiType, string ParamXML)
		{
			_EdiType = EdiType;
			_ParamXML = ParamXML;

			InitializeComponent();

			// Captured right after InitializeComponent, so it holds the three designer columns;
			// the object attached to each row is read from data at this same index
			// (Columns.Count), one past the last visible column.
			this._TailleLigne = bListViewEDI.Columns.Count;

			bListViewEDI.PanelPrincipal.MouseMove += delegate (object sender, MouseEventArgs e)
			{

                // PreSelect can be out of range while the mouse is over empty space or before any
                // analysis, so the tooltip is skipped then.
                if (bListViewEDI.PreSelect >= 0 && bListViewEDI.PreSelect < bListViewEDI.Items.Count && _ConstructionEDI != null)
                {
                    // The tooltip is shown again only when the hovered cell changes, which avoids
                    // flicker on every mouse move.
                    if (this._OldPreSelect != this.bListViewEDI.PreSelect || this._OldPreColSelect != this.bListViewEDI.PreColSelect)
                    {
                        string Titre = "";
                        string s = this._ConstructionEDI.ToolTip(bListViewEDI.Items[bListViewEDI.PreSelect], ref Titre, bListViewEDI.PreColSelect);
                        vTooltip1.ToolTipTitle = Titre;
                        // The offset of 10 pixels keeps the tooltip from sitting under the cursor;
                        // int.MaxValue keeps it visible until MouseLeave hides it.
                        vTooltip1.Show(s, this.bListViewEDI.PanelPrincipal, this.bListViewEDI.PanelPrincipal.PointToClient(new Point(Control.MousePosition.X + 10, Control.MousePosition.Y + 10)), int.MaxValue);
                    }
                    this._OldPreSelect = this.bListViewEDI.PreSelect;
                    this._OldPreColSelect = this.bListViewEDI.PreColSelect;
                }
			};
	
			bListViewEDI.PanelPrincipal.MouseLeave += delegate (object sender, EventArgs e)
			{
				vTooltip1.Hide(this.bListViewEDI.PanelPrincipal);
			};

			// Removes the search entry the designer attached to bTrie.
			bListViewEDI.ColonnesRecherche.Clear();

			// The inherited tooltip stays up as long as the pointer remains on its control.
			this.vToolTip.AutoPopDelay = int.MaxValue;

			// The order of these six images matters: the ImageIndex values 0 to 5 set on bVide
			// through bNewLigneRetourOn in the designer refer to these positions.
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("vide32"));
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("IPlus"));
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("IMoins"));
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("ModService32"));
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("ModNormal32"));
			this.imageList1.Images.Add(LoadResources.LoadPack.GetImage("ModLot32"));

			// The column-order panel starts hidden, and vOrdre toggles it.
			vSplitContainer2.Panel2Collapsed = true;

			(((EditBoxSaisie)bListViewEDI.ControlSaisies[0]).Edit as TextBox).CharacterCasing = CharacterCasing.Upper;

			avComboBoxEnum1.Enabled = true;


			// The first listed type becomes the default selection; any name that is not a
			// TypeEDIImport member makes Enum.Parse throw.
			string[] ss =EdiType.Split(',');
			List<TypeEDIImport> liter = new List<TypeEDIImport>();
			// The list built here holds the types that are not allowed, so IFilter gets everything
			// except the requested ones.
			foreach (Enum SS in Enum.GetValues(typeof(TypeEDIImport)))
				liter.Add((TypeEDIImport)SS);
			// A name repeated in EdiType is harmless, because the second Remove finds nothing to
			// remove.
			foreach (string ElementE in ss)
				liter.Remove((TypeEDIImport)Enum.Parse(typeof(TypeEDIImport), ElementE, true));

			avComboBoxEnum1.IFilter(liter);
			avComboBoxEnum1.SelectedItem = Enum.Parse(typeof(TypeEDIImport),ss[0], true);


		}
		

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.bTrie = new Listes.BColumnHeader();
            this.bListViewEDI = new Listes.BListView();
            this.bValue = new Listes.BColumnHeader();
            this.bInfo = new Listes.BColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bNormal = new Listes.BStyle();
            this.bImportant = new Listes.BStyle();
            this.bFacultatif = new Listes.BStyle();
            this.bErreur = new Listes.BStyle();
            this.bVide = new Listes.BStyle();
            this.bEnteteNonSelect = new Listes.BStyle();
            this.bEnteteSelect = new Listes.BStyle();
            this.bNewLigneOFF = new Listes.BStyle();
            this.bNewLigneOn = new Listes.BStyle();
            this.bNewLigneRetourOn = new Listes.BStyle();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.bListViewCSV = new Listes.BListView();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.browseOrdre1 = new Referencier.EDI.BrowseOrdre();
            this.boutonSwap1 = new Listes.DragDroppers.BoutonSwap();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avFichier1 = new RenraLix.AvFichier();
            this.vAnalyse = new MelnoBex.VButton();
            this.vOrdre = new MelnoBex.VButton();
            this.vSeg = new MelnoBex.VCheckBox();
            this.vSSeg = new MelnoBex.VCheckBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vButton1 = new MelnoBex.VButton();
            this.vButton2 = new MelnoBex.VButton();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.listDragDropper1 = new Listes.DragDroppers.ListDragDropper();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTrie
            // 
            this.bTrie.AutoTrie = false;
            this.bTrie.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTrie.ColForeColor = System.Drawing.Color.Black;
            this.bTrie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTrie.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTrie.FormatChamp = Listes.ColumnCasing.Upper;
            this.bTrie.IconPackImg = null;
            this.bTrie.ListView = this.bListViewEDI;
            this.bTrie.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTrie.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTrie.Text = "Champs EDI";
            this.bTrie.Width = 358;
            // 
            // bListViewEDI
            // 
            this.bListViewEDI.AllowDrop = true;
            this.bListViewEDI.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewEDI.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            oRecherche1.ColonneRecherche = this.bTrie;
            oRecherche1.OrdreCroissant = true;
            this.bListViewEDI.ColonnesRecherche.Add(oRecherche1);
            this.bListViewEDI.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewEDI.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewEDI.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewEDI.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListViewEDI.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewEDI.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListViewEDI.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewEDI.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bTrie,
            this.bValue,
            this.bInfo});
            this.bListViewEDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewEDI.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewEDI.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewEDI.HeaderCliquable = false;
            this.bListViewEDI.Location = new System.Drawing.Point(0, 0);
            this.bListViewEDI.Name = "bListViewEDI";
            this.bListViewEDI.SaisieBox = true;
            this.bListViewEDI.Size = new System.Drawing.Size(292, 469);
            this.bListViewEDI.SmallImageList = this.imageList1;
            this.bListViewEDI.StyleCase.AddRange(new Listes.BStyle[] {
            this.bNormal,
            this.bImportant,
            this.bFacultatif,
            this.bErreur,
            this.bVide,
            this.bEnteteNonSelect,
            this.bEnteteSelect,
            this.bNewLigneOFF,
            this.bNewLigneOn,
            this.bNewLigneRetourOn});
            this.bListViewEDI.TabIndex = 1;
            this.bListViewEDI.TailleHeader = 20;
            this.bListViewEDI.Tailleligne = 18;
            this.bListViewEDI.TailleSupHeader = 20;
            this.bListViewEDI.Text = "bListView1";
            this.vTooltip1.SetToolTip(this.bListViewEDI, "");
            this.vToolTip.SetToolTip(this.bListViewEDI, "");
            this.bListViewEDI.TreeColumn = this.bTrie;
            this.bListViewEDI.Click += new System.EventHandler(this.bListViewEDI_Click);
            this.bListViewEDI.EvColonneEdit += new Listes.BListView.PEdit(this.bListViewEDI_EvColonneEdit);
            this.bListViewEDI.ValideChampSaisie += new Listes.BListView.PEdit(this.bListViewEDI_ValideChampSaisie);
            // 
            // bValue
            // 
            this.bValue.AutoTrie = false;
            this.bValue.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bValue.ColForeColor = System.Drawing.Color.Black;
            this.bValue.ColonneEdit = true;
            this.bValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bValue.FormatChamp = Listes.ColumnCasing.Upper;
            this.bValue.IconPackImg = null;
            this.bValue.ListView = this.bListViewEDI;
            this.bValue.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bValue.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bValue.Text = "Valeurs";
            this.bValue.Width = 90;
            // 
            // bInfo
            // 
            this.bInfo.AutoTrie = false;
            this.bInfo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bInfo.ColForeColor = System.Drawing.Color.Black;
            this.bInfo.ColonneEdit = true;
            this.bInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bInfo.FormatChamp = Listes.ColumnCasing.Upper;
            this.bInfo.IconPackImg = null;
            this.bInfo.ListView = this.bListViewEDI;
            this.bInfo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bInfo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bInfo.Text = "Informations";
            this.bInfo.Width = 60;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bNormal
            // 
            this.bNormal.BackColor = System.Drawing.Color.White;
            this.bNormal.CadreColor = System.Drawing.Color.Black;
            this.bNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNormal.IconPackImg = null;
            this.bNormal.IconSize = 32;
            this.bNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bImportant
            // 
            this.bImportant.BackColor = System.Drawing.Color.White;
            this.bImportant.CadreColor = System.Drawing.Color.Black;
            this.bImportant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bImportant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bImportant.IconPackImg = null;
            this.bImportant.IconSize = 32;
            this.bImportant.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bImportant.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bImportant.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bFacultatif
            // 
            this.bFacultatif.BackColor = System.Drawing.Color.White;
            this.bFacultatif.CadreColor = System.Drawing.Color.Black;
            this.bFacultatif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic);
            this.bFacultatif.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bFacultatif.IconPackImg = null;
            this.bFacultatif.IconSize = 32;
            this.bFacultatif.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bFacultatif.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bFacultatif.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bErreur
            // 
            this.bErreur.BackColor = System.Drawing.Color.White;
            this.bErreur.CadreColor = System.Drawing.Color.Black;
            this.bErreur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bErreur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bErreur.IconPackImg = null;
            this.bErreur.IconSize = 32;
            this.bErreur.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bErreur.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bErreur.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bVide
            // 
            this.bVide.BackColor = System.Drawing.Color.White;
            this.bVide.CadreColor = System.Drawing.Color.Black;
            this.bVide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bVide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bVide.IconPackImg = null;
            this.bVide.IconSize = 32;
            this.bVide.ImageIndex = 0;
            this.bVide.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bVide.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bVide.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bEnteteNonSelect
            // 
            this.bEnteteNonSelect.BackColor = System.Drawing.Color.White;
            this.bEnteteNonSelect.CadreColor = System.Drawing.Color.Black;
            this.bEnteteNonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bEnteteNonSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bEnteteNonSelect.IconPackImg = null;
            this.bEnteteNonSelect.IconSize = 32;
            this.bEnteteNonSelect.ImageIndex = 1;
            this.bEnteteNonSelect.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bEnteteNonSelect.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bEnteteNonSelect.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bEnteteSelect
            // 
            this.bEnteteSelect.BackColor = System.Drawing.Color.White;
            this.bEnteteSelect.CadreColor = System.Drawing.Color.Black;
            this.bEnteteSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bEnteteSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bEnteteSelect.IconPackImg = null;
            this.bEnteteSelect.IconSize = 32;
            this.bEnteteSelect.ImageIndex = 2;
            this.bEnteteSelect.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bEnteteSelect.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bEnteteSelect.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bNewLigneOFF
            // 
            this.bNewLigneOFF.BackColor = System.Drawing.Color.White;
            this.bNewLigneOFF.CadreColor = System.Drawing.Color.Black;
            this.bNewLigneOFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneOFF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNewLigneOFF.IconPackImg = null;
            this.bNewLigneOFF.IconSize = 32;
            this.bNewLigneOFF.ImageIndex = 3;
            this.bNewLigneOFF.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bNewLigneOFF.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneOFF.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bNewLigneOn
            // 
            this.bNewLigneOn.BackColor = System.Drawing.Color.White;
            this.bNewLigneOn.CadreColor = System.Drawing.Color.Black;
            this.bNewLigneOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNewLigneOn.IconPackImg = null;
            this.bNewLigneOn.IconSize = 32;
            this.bNewLigneOn.ImageIndex = 4;
            this.bNewLigneOn.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bNewLigneOn.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneOn.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bNewLigneRetourOn
            // 
            this.bNewLigneRetourOn.BackColor = System.Drawing.Color.White;
            this.bNewLigneRetourOn.CadreColor = System.Drawing.Color.Black;
            this.bNewLigneRetourOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneRetourOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNewLigneRetourOn.IconPackImg = null;
            this.bNewLigneRetourOn.IconSize = 32;
            this.bNewLigneRetourOn.ImageIndex = 5;
            this.bNewLigneRetourOn.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bNewLigneRetourOn.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNewLigneRetourOn.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(895, 513);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 0;
            this.vClose.Text = "&Fermer";
            this.vTooltip1.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // bListViewCSV
            // 
            this.bListViewCSV.AllowDrop = true;
            this.bListViewCSV.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewCSV.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewCSV.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewCSV.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewCSV.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewCSV.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListViewCSV.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewCSV.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListViewCSV.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewCSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewCSV.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewCSV.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewCSV.Location = new System.Drawing.Point(0, 0);
            this.bListViewCSV.Name = "bListViewCSV";
            this.bListViewCSV.Size = new System.Drawing.Size(290, 469);
            this.bListViewCSV.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.bListViewCSV.TabIndex = 2;
            this.bListViewCSV.TailleHeader = 6;
            this.bListViewCSV.Tailleligne = 4;
            this.bListViewCSV.TailleSupHeader = 6;
            this.bListViewCSV.Text = "bListView2";
            this.vTooltip1.SetToolTip(this.bListViewCSV, "");
            this.vToolTip.SetToolTip(this.bListViewCSV, "");
            this.bListViewCSV.TreeColumn = null;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.bListViewEDI);
            this.vTooltip1.SetToolTip(this.vSplitContainer1.Panel1, "");
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.bListViewCSV);
            this.vTooltip1.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(586, 469);
            this.vSplitContainer1.SplitterDistance = 292;
            this.vSplitContainer1.TabIndex = 3;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            this.vTooltip1.SetToolTip(this.vSplitContainer1, "");
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer2.Location = new System.Drawing.Point(12, 38);
            this.vSplitContainer2.Name = "vSplitContainer2";
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.vSplitContainer1);
            this.vTooltip1.SetToolTip(this.vSplitContainer2.Panel1, "");
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.browseOrdre1);
            this.vSplitContainer2.Panel2.Controls.Add(this.boutonSwap1);
            this.vTooltip1.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(958, 469);
            this.vSplitContainer2.SplitterDistance = 586;
            this.vSplitContainer2.TabIndex = 4;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            this.vTooltip1.SetToolTip(this.vSplitContainer2, "");
            // 
            // browseOrdre1
            // 
            this.browseOrdre1.ActiveColleEntete = true;
            this.browseOrdre1.AllowDrop = true;
            this.browseOrdre1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseOrdre1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseOrdre1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseOrdre1.BCreer = null;
            this.browseOrdre1.BModifier = null;
            this.browseOrdre1.BSelect = null;
            this.browseOrdre1.BSupprimer = null;
            this.browseOrdre1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseOrdre1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseOrdre1.ColorGrille = System.Drawing.Color.LightGray;
            this.browseOrdre1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseOrdre1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseOrdre1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseOrdre1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseOrdre1.ColumnMove = false;
            this.browseOrdre1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseOrdre1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseOrdre1.HeaderCliquable = false;
            this.browseOrdre1.Location = new System.Drawing.Point(2, 0);
            this.browseOrdre1.Name = "browseOrdre1";
            this.browseOrdre1.SelectNiveauTree = 0;
            this.browseOrdre1.Size = new System.Drawing.Size(340, 469);
            this.browseOrdre1.TabIndex = 1;
            this.browseOrdre1.TailleHeader = 20;
            this.browseOrdre1.Tailleligne = 18;
            this.browseOrdre1.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browseOrdre1, "");
            this.vTooltip1.SetToolTip(this.browseOrdre1, "");
            this.browseOrdre1.TreeColumn = null;
            this.browseOrdre1.TypeFormSaisie = "";
            // 
            // boutonSwap1
            // 
            this.boutonSwap1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.boutonSwap1.BackColor = System.Drawing.SystemColors.Control;
            this.boutonSwap1.Liste = this.browseOrdre1;
            this.boutonSwap1.Location = new System.Drawing.Point(348, 3);
            this.boutonSwap1.Name = "boutonSwap1";
            this.boutonSwap1.Size = new System.Drawing.Size(20, 48);
            this.boutonSwap1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.boutonSwap1, "");
            this.vToolTip.SetToolTip(this.boutonSwap1, "");
            this.boutonSwap1.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(this.list_EvAvantSwap);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Location = new System.Drawing.Point(12, 15);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(59, 13);
            this.vLabel1.TabIndex = 6;
            this.vLabel1.Text = "Fichier EDI";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // avFichier1
            // 
            this.avFichier1.BackColor = System.Drawing.SystemColors.Control;
            this.avFichier1.Location = new System.Drawing.Point(148, 12);
            this.avFichier1.Name = "avFichier1";
            this.avFichier1.Size = new System.Drawing.Size(450, 20);
            this.avFichier1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.avFichier1, "");
            this.vTooltip1.SetToolTip(this.avFichier1, "");
            // 
            // vAnalyse
            // 
            this.vAnalyse.IconSize = 32;
            this.vAnalyse.ImageFromIconPack = null;
            this.vAnalyse.Location = new System.Drawing.Point(731, 10);
            this.vAnalyse.MultiLineLabel = true;
            this.vAnalyse.Name = "vAnalyse";
            this.vAnalyse.Size = new System.Drawing.Size(75, 23);
            this.vAnalyse.TabIndex = 8;
            this.vAnalyse.Text = "&Analyse";
            this.vTooltip1.SetToolTip(this.vAnalyse, "");
            this.vToolTip.SetToolTip(this.vAnalyse, "Analyse du fichier EDI");
            this.vAnalyse.UseVisualStyleBackColor = true;
            this.vAnalyse.Click += new System.EventHandler(this.vAnalyse_Click);
            // 
            // vOrdre
            // 
            this.vOrdre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vOrdre.IconSize = 32;
            this.vOrdre.ImageFromIconPack = null;
            this.vOrdre.Location = new System.Drawing.Point(895, 9);
            this.vOrdre.MultiLineLabel = true;
            this.vOrdre.Name = "vOrdre";
            this.vOrdre.Size = new System.Drawing.Size(75, 23);
            this.vOrdre.TabIndex = 9;
            this.vOrdre.Text = "&Ordre";
            this.vTooltip1.SetToolTip(this.vOrdre, "");
            this.vToolTip.SetToolTip(this.vOrdre, "Ordre des colonnes");
            this.vOrdre.UseVisualStyleBackColor = true;
            this.vOrdre.Click += new System.EventHandler(this.vOrdre_Click);
            // 
            // vSeg
            // 
            this.vSeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSeg.AutoSize = true;
            this.vSeg.BackColor = System.Drawing.Color.Transparent;
            this.vSeg.ImageFromIconPack = null;
            this.vSeg.Location = new System.Drawing.Point(12, 517);
            this.vSeg.Name = "vSeg";
            this.vSeg.Size = new System.Drawing.Size(99, 17);
            this.vSeg.TabIndex = 10;
            this.vSeg.Text = "Segments vide ";
            this.vToolTip.SetToolTip(this.vSeg, "");
            this.vTooltip1.SetToolTip(this.vSeg, "");
            this.vSeg.UseVisualStyleBackColor = true;
            this.vSeg.CheckedChanged += new System.EventHandler(this.vSeg_CheckedChanged);
            // 
            // vSSeg
            // 
            this.vSSeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSSeg.AutoSize = true;
            this.vSSeg.BackColor = System.Drawing.Color.Transparent;
            this.vSSeg.Enabled = false;
            this.vSSeg.ImageFromIconPack = null;
            this.vSSeg.Location = new System.Drawing.Point(117, 517);
            this.vSSeg.Name = "vSSeg";
            this.vSSeg.Size = new System.Drawing.Size(185, 17);
            this.vSSeg.TabIndex = 11;
            this.vSSeg.Text = "Sous-Segments et élements vides";
            this.vToolTip.SetToolTip(this.vSSeg, "");
            this.vTooltip1.SetToolTip(this.vSSeg, "");
            this.vSSeg.UseVisualStyleBackColor = true;
            this.vSSeg.EnabledChanged += new System.EventHandler(this.vSSeg_EnabledChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.Location = new System.Drawing.Point(308, 517);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(500, 17);
            this.vLabel2.TabIndex = 12;
            this.vLabel2.Text = "(Sélectionner ces options sur les fichier supérieur à 1 mo)";
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vButton1
            // 
            this.vButton1.IconSize = 32;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(604, 517);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 13;
            this.vButton1.Text = "Sauve";
            this.vToolTip.SetToolTip(this.vButton1, "Analyse du fichier EDI");
            this.vTooltip1.SetToolTip(this.vButton1, "");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Visible = false;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vButton2
            // 
            this.vButton2.IconSize = 32;
            this.vButton2.ImageFromIconPack = null;
            this.vButton2.Location = new System.Drawing.Point(685, 517);
            this.vButton2.MultiLineLabel = true;
            this.vButton2.Name = "vButton2";
            this.vButton2.Size = new System.Drawing.Size(75, 23);
            this.vButton2.TabIndex = 14;
            this.vButton2.Text = "Load";
            this.vTooltip1.SetToolTip(this.vButton2, "");
            this.vToolTip.SetToolTip(this.vButton2, "Analyse du fichier EDI");
            this.vButton2.UseVisualStyleBackColor = true;
            this.vButton2.Visible = false;
            this.vButton2.Click += new System.EventHandler(this.vButton2_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(814, 513);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 15;
            this.vOk.Text = "&Valider";
            this.vTooltip1.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 87;
            this.avComboBoxEnum1.Enumeration = "mellaNia.Common.TypeEDIImport, piu-Referencier";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(604, 12);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(121, 21);
            this.avComboBoxEnum1.TabIndex = 16;
            this.vToolTip.SetToolTip(this.avComboBoxEnum1, "");
            this.vTooltip1.SetToolTip(this.avComboBoxEnum1, "");
            // 
            // listDragDropper1
            // 
            this.listDragDropper1.ParentListView = this.browseOrdre1;
            this.listDragDropper1.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptAll;
            this.listDragDropper1.EvAvantSwap += new System.EventHandler<Listes.DragDroppers.SwapEventArgs>(this.list_EvAvantSwap);
            // 
            // ParametrageEDI
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(982, 548);
            this.Controls.Add(this.avComboBoxEnum1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vButton2);
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vSSeg);
            this.Controls.Add(this.vSeg);
            this.Controls.Add(this.vOrdre);
            this.Controls.Add(this.vAnalyse);
            this.Controls.Add(this.avFichier1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vSplitContainer2);
            this.Controls.Add(this.vClose);
            this.Name = "ParametrageEDI";
            this.Text = "Paramétrage EDI";
            this.vTooltip1.SetToolTip(this, "");
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public override void UpdateIU()
		{
			// In design mode this returns before base.UpdateIU and before reading the current
			// user's theme.
			if (Parametre.Params.DesignMode)
				return;
			base.UpdateIU();
			
			//on affiche en gras les champs surlignés (donnée requise)
			bImportant.EcritureStyleDefaut = false;
			bFacultatif.EcritureStyleDefaut = false;
			// The styles are rebuilt from the theme font on each call, so a theme change reaches
			// the bold, italic and error rows.
			bImportant.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Bold);
			bFacultatif.Font=new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne,FontStyle.Italic);
			bImportant.SelectFont = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Bold);
			bFacultatif.SelectFont=new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne,FontStyle.Italic);


			bErreur.EcritureStyleDefaut = false;
			// Error rows are red italic in both the normal and the selected state.
			bErreur.ForeColor=Color.Red;
			bErreur.SelectFont =new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Italic);
			bErreur.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, FontStyle.Italic);
		}

		private void vClose_Click(object sender, System.EventArgs e)
		{
			// vClose also carries DialogResult.Cancel, so the caller sees Cancel.
			this.Close();
		}

		private void bListViewEDI_Click(object sender, EventArgs e)
		{
			// bValue.PosIndex tells the construction which column holds the values when it
			// highlights the matching CSV output.
			if (_ConstructionEDI != null)
				_ConstructionEDI.CommentOnExporte(bListViewEDI, bListViewCSV, browseOrdre1, bValue.PosIndex);
		}

		private void bListViewEDI_EvColonneEdit(object sender, EventArgsEdit e)
		{
			// e.Colonne is matched against each column's PosIndex; the BGM test below must stay in
			// step with the same test in bListViewEDI_ValideChampSaisie.
			if (e.Colonne == bValue.PosIndex)
			{
				// The segment object sits in the extra data slot after the visible columns; only a
				// BGM segment or a BloqueSegment may have its value edited, every other row is
				// read-only in this column.
				object o = bListViewEDI.Items[e.Ligne].data[bListViewEDI.Columns.Count].donnee;
				e.Valide = false;
				if (o is Segment)
				{
					if ((o as Segment).Code == NextGenEDI.SegmentBGM)
						e.Valide = true;
				}
				else if (o is BloqueSegment)
					e.Valide = true;
			}
			else if (e.Colonne == bInfo.PosIndex)
			{
				// In the information column only Element rows are editable.
				object o = bListViewEDI.Items[e.Ligne].data[bListViewEDI.Columns.Count].donnee;
				e.Valide = false;
				if (o is Element)
					e.Valide = true;
			}
			else
				e.Valide = false;
		}

		private void bListViewEDI_ValideChampSaisie(object sender, EventArgsEdit e)
		{
			if (e.Colonne == bValue.PosIndex)
			{
				object o = bListViewEDI.Items[e.Ligne].data[bListViewEDI.Columns.Count].donnee;
				bool flag = false;
				if (o is Segment)
				{
					if ((o as Segment).Code == NextGenEDI.SegmentBGM)
						flag = true;
				}
				else if (o is BloqueSegment)
					flag = true;

				// A null entry is treated as an empty string and the value is stored upper-cased
				// before it is applied, matching the UpperCase column format.
				string value = (string)e.ControlSaisie.Donnee;
				if (value == null)
					value = "";
				// For example, typing "abc" stores "ABC", and that upper-cased text is what
				// SetChampNewLigne receives.
				e.ControlSaisie.Donnee = value.ToUpper();

				if (flag)
					_ConstructionEDI.SetChampNewLigne(bListViewEDI.Items[e.Ligne],(string) e.ControlSaisie.Donnee, bListViewEDI, bListViewCSV,browseOrdre1);
			}
			else if (e.Colonne == bInfo.PosIndex)
			{
				object o = bListViewEDI.Items[e.Ligne].data[bListViewEDI.Columns.Count].donnee;
				// The cell's current text, read before the edit is committed, so it can be
				// compared with the new entry.
				string s = (string)bListViewEDI.Items[e.Ligne].data[bInfo.Index].Donnee;
				bool flag = false;
				// The element is rebuilt only when the text actually changed, so leaving the
				// editor without edits does not recompute the CSV preview.
				if (o is Element && s != (string)e.ControlSaisie.Donnee)
					flag = true;

				if (flag)
					_ConstructionEDI.SetChampNewLigne(bListViewEDI.Items[e.Ligne], (string)e.ControlSaisie.Donnee, bListViewEDI, bListViewCSV,browseOrdre1);
			}
		}

		private void list_EvAvantSwap(object sender, SwapEventArgs e)
		{
			// The export name travels in the data slot after browseOrdre1's visible columns; both
			// the swap button and the drag-dropper route through here so the new order reaches the
			// construction.
			string exportName = (string)e.Item.data[browseOrdre1.Columns.Count].donnee;
			// e.Index is the position the item is moving to, which SerOrdre applies to the CSV
			// column order.
			_ConstructionEDI.SerOrdre(bListViewCSV, browseOrdre1, exportName, e.Index);
		}



		private void vOrdre_Click(object sender, EventArgs e)
		{
			vSplitContainer2.Panel2Collapsed = !vSplitContainer2.Panel2Collapsed;
		}



		private void vAnalyse_Click(object sender, EventArgs Args)
		{
			// The path is taken at click time, so changing the file box afterwards only affects
			// the next analysis.
			_FileName = avFichier1.Fichier;
            // The parser is rebuilt only when the chosen type changed or none exists yet;
            // otherwise settings already loaded into it are kept.
            if ((this.avComboBoxEnum1.Enabled && this._OldTypeEDIImport != ((TypeEDIImport)this.avComboBoxEnum1.SelectedItem)) || this._NextGenEDI == null)
                this._NextGenEDI = new NextGenEDI(((TypeEDIImport)this.avComboBoxEnum1.SelectedItem).ToString());
			this._OldTypeEDIImport = ((TypeEDIImport)this.avComboBoxEnum1.SelectedItem);
			// The XML passed to the constructor is reapplied on every analysis, on top of whatever
			// the current parser holds.
			if (this._ParamXML != "")
				this._NextGenEDI.LoadParamXml(this._ParamXML);
			// Indexes 1 to 9 follow the order in which StyleCase is filled in the designer
			// (bImportant is 1, bNewLigneRetourOn is 9), so reordering that array changes which
			// style each row gets.
			ConstructionEDI constructionEDI = new ConstructionEDI(_NextGenEDI,_TailleLigne,bTrie.Index,bValue.Index,bInfo.Index,1,2,3,4,5,6,7,8,9);
			// Shared by the two delegates below; it stays null if Construction throws, and the
			// completion handler then skips it.
			BListViewItemCollection e =null;
			Traitment t = new Traitment();
			// Runs on the Traitment worker; it only fills a local collection and leaves the list
			// views alone.
			t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) { e = constructionEDI.Construction(Source, this._FileName, this.vSeg.Checked, this.vSSeg.Checked); };
			t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
						     { if ((Error == null))
						     {

								 // The list and _ConstructionEDI are replaced only on success, so
								 // a failed analysis keeps the previous tree and mapping intact.
								 bListViewEDI.Items = e;
								 _ConstructionEDI = constructionEDI;
								 // The CSV preview and the order list are recomputed from the new
								 // construction once its tree is in place.
								 _ConstructionEDI.CalculListCSV(bListViewCSV, browseOrdre1, true);
						     }};
			// Control continues in the two delegates above, and the list views change only in
			// TraitmentComplete.
			t.BeginExecute(this.FindForm());

			
		}

		private void vSeg_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking vSeg disables vSSeg, which raises EnabledChanged and clears it.
			vSSeg.Enabled = vSeg.Checked;
		}

		private void vSSeg_EnabledChanged(object sender, EventArgs e)
		{
			// Clearing it when disabled ensures the sub-segment option never applies without the
			// segment option.
			if (!vSeg.Checked)
				vSSeg.Checked = false;
		}


		private void vButton1_Click(object sender, EventArgs e)
		{
			// Keeps the current mapping in sav; this requires an analysis to have created the
			// parser.
			sav = this._NextGenEDI.SaveParamXml();
		}

		private void vButton2_Click(object sender, EventArgs e)
		{
            // Reapplies the saved mapping to the existing parser, then recomputes the CSV preview
            // so the restored mapping shows at once; this needs an earlier analysis.
            this._NextGenEDI.LoadParamXml(sav);
            this._ConstructionEDI.CalculListCSV(bListViewCSV, browseOrdre1, true);
		}

		/// <summary>
		/// Returns the current mapping, or an empty string if no analysis has been run.
		/// </summary>
		public string SaveParamXml()
		{
			// Null until the first Analyse, which is why this returns an empty string in that
			// case.
			if (this._NextGenEDI != null)
                return this._NextGenEDI.SaveParamXml();
			else
				return "";
		}

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			// The caller sees OK and then reads the mapping through SaveParamXml.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
