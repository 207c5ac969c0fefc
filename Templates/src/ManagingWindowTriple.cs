/*
 * Builds a management window with three linked lists: a main list on the left, and a detail list
 * above a sub-detail list on the right. Each list has its own create, modify and delete buttons.
 * The constructor lays out the controls, applies the write right to all three lists and routes the
 * main list's selection to OnSelect subscribers. Setting Rights later repeats the rights check for
 * all three lists together, and the OnSelect accessors show or hide the Select button as handlers
 * come and go. UpdateIU repaints the intro label from the current user's theme outside design
 * mode.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Parametre;
using Browse;

namespace Templates
{
	/// <summary>
	/// Description résumée de ManagingWindowTriple.
	/// </summary>
	public class ManagingWindowTriple : ManagingParent
	{
		#region Composants
		//abstracted
		protected MelnoBex.VSeparator vSeparator1;
		/// <summary>
		/// Header and footer controls: the icon and intro label at the top, the two separators, and
		/// the Close and Select buttons along the bottom.
		/// </summary>
		protected MelnoBex.VSeparator vSeparator2;
		protected MelnoBex.Templates.VExplainations vLabelTxt;
		protected MelnoBex.Templates.VButtonTemplate vButtonClose;
		protected MelnoBex.Templates.VButtonTemplate vButtonSelect;
		protected MelnoBex.Templates.VButtonTemplate vButtonCreate;
		protected MelnoBex.Templates.VButtonTemplate vButtonModify;
		protected MelnoBex.Templates.VButtonTemplate vButtonDelete;
		protected MelnoBex.VPictureBox vPictureBox;

		//not abstracted
		protected MelnoBex.VTabControl vTabControl;
		/// <summary>
		/// Left pane: the main list and its buttons sit on one tab page inside vTabControl, in
		/// Panel1 of vSplitContainer1.
		/// </summary>
		protected MelnoBex.VTabPage vTabPageMain;
		protected Browse.Browse browse;
		/// <summary>
		/// browseSD is the only list created with ActiveLecture set to false; the other two keep
		/// their default.
		/// </summary>
		protected Browse.Browse browseSD;
		protected MelnoBex.Templates.VButtonTemplate vButtonDeleteSD;
		protected MelnoBex.Templates.VButtonTemplate vButtonModifySD;
		protected MelnoBex.Templates.VButtonTemplate vButtonCreateSD;
		/// <summary>
		/// Splits the window side by side at 271 pixels, with vSplitContainer2 in Panel2; each
		/// panel keeps at least 80 pixels and scrolls below 270 by 80.
		/// </summary>
		protected MelnoBex.VSplitContainer vSplitContainer1;
		protected MelnoBex.VTabControl vTabControlSD;
		protected MelnoBex.VTabPage vTabPageMainSD;

		/// <summary>
		/// Stacks the detail list (Panel1, vTabControlSD) above the sub-detail list (Panel2,
		/// vTabControl3), using Horizontal orientation and a split at 181 pixels.
		/// </summary>
		protected MelnoBex.VSplitContainer vSplitContainer2;
		protected MelnoBex.VTabControl vTabControl3;
		protected MelnoBex.VTabPage vTabPageMain3;
		protected MelnoBex.Templates.VButtonTemplate vButtonDelete3;
		protected MelnoBex.Templates.VButtonTemplate vButtonModify3;
		protected MelnoBex.Templates.VButtonTemplate vButtonCreate3;
		protected Browse.Browse browse3;

        /// <summary>
        /// Backing store for OnSelect. Use the accessors, not this field, so the button state stays
        /// in step with the subscribers.
        /// </summary>
        private event SelectEventHandler _OnSelect;
		#endregion

		#region Constructeur
		/// <summary>
		/// constructeur
		/// </summary>
		public ManagingWindowTriple()
		{
			//IHM
			InitializeComponent();
			
			// Only the main list is asked for focus here, and this happens before the form is
			// shown.
			this.browse.Focus();

			//Autorisation de modifier
			this.browse.AutorisationDeModification=LienSGBDM.SGBDM.Replicateur.CurrentRights[this.WriteRight];
			// Rights are read here with the default Connected level. Setting Rights later
			// evaluates them again for all three lists.
			this.browseSD.AutorisationDeModification=LienSGBDM.SGBDM.Replicateur.CurrentRights[this.WriteRight];
			this.browse3.AutorisationDeModification=LienSGBDM.SGBDM.Replicateur.CurrentRights[this.WriteRight];

			//Evenements
			this.browse.EventSelection+=new Listes.EventData(browse_EventSelection);

		}
    #endregion Constructeur

    #region IHM
    /// <summary>
    /// The lists are chained through BLien: browse drives browseSD, browseSD drives browse3, and
    /// browse3 has no BLien, which ends the chain. Only browse gets BSelect, and that is set when
    /// OnSelect handlers are attached.
    /// </summary>
    private void InitializeComponent()
		{
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCreate = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModify = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDelete = new MelnoBex.Templates.VButtonTemplate();
			this.vLabelTxt = new MelnoBex.Templates.VExplainations();
			this.vPictureBox = new MelnoBex.VPictureBox();
			this.browse = new Browse.Browse();
			this.browseSD = new Browse.Browse();
			this.vButtonCreateSD = new MelnoBex.Templates.VButtonTemplate();
			this.browse3 = new Browse.Browse();
			this.vButtonCreate3 = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModify3 = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDelete3 = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModifySD = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDeleteSD = new MelnoBex.Templates.VButtonTemplate();
			this.vTabControl = new MelnoBex.VTabControl();
			this.vTabPageMain = new MelnoBex.VTabPage();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vSplitContainer2 = new MelnoBex.VSplitContainer();
			this.vTabControlSD = new MelnoBex.VTabControl();
			this.vTabPageMainSD = new MelnoBex.VTabPage();
			this.vTabControl3 = new MelnoBex.VTabControl();
			this.vTabPageMain3 = new MelnoBex.VTabPage();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vSplitContainer2.Panel1.SuspendLayout();
			this.vSplitContainer2.Panel2.SuspendLayout();
			this.vSplitContainer2.SuspendLayout();
			this.vTabControlSD.SuspendLayout();
			this.vTabPageMainSD.SuspendLayout();
			this.vTabControl3.SuspendLayout();
			this.vTabPageMain3.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(64, 40);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(498, 16);
			this.vSeparator1.TabIndex = 1;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(8, 425);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(554, 4);
			this.vSeparator2.TabIndex = 3;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonClose.IconSize = 32;
			this.vButtonClose.Image = null;
			this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonClose.ImageFromIconPack = "Fermer";
			this.vButtonClose.Location = new System.Drawing.Point(487, 435);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 5;
			this.vButtonClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
			this.vButtonSelect.IconSize = 32;
			this.vButtonSelect.Image = null;
			this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonSelect.ImageFromIconPack = "Ok";
			this.vButtonSelect.Location = new System.Drawing.Point(390, 435);
			this.vButtonSelect.MultiLineLabel = true;
			this.vButtonSelect.Name = "vButtonSelect";
			this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
			this.vButtonSelect.TabIndex = 4;
			this.vButtonSelect.Text = "Sé&lectionner";
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			this.vButtonSelect.Visible = false;
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreate.IconSize = 32;
			this.vButtonCreate.Image = null;
			this.vButtonCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreate.ImageFromIconPack = "Creer";
			this.vButtonCreate.Location = new System.Drawing.Point(0, 308);
			this.vButtonCreate.MultiLineLabel = true;
			this.vButtonCreate.Name = "vButtonCreate";
			this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreate.TabIndex = 1;
			this.vButtonCreate.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vButtonModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModify.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModify.IconSize = 32;
			this.vButtonModify.Image = null;
			this.vButtonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModify.ImageFromIconPack = "Modifier";
			this.vButtonModify.Location = new System.Drawing.Point(81, 308);
			this.vButtonModify.MultiLineLabel = true;
			this.vButtonModify.Name = "vButtonModify";
			this.vButtonModify.Size = new System.Drawing.Size(75, 23);
			this.vButtonModify.TabIndex = 2;
			this.vButtonModify.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDelete.IconSize = 32;
			this.vButtonDelete.Image = null;
			this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDelete.ImageFromIconPack = "Supprimer";
			this.vButtonDelete.Location = new System.Drawing.Point(162, 308);
			this.vButtonDelete.MultiLineLabel = true;
			this.vButtonDelete.Name = "vButtonDelete";
			this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelete.TabIndex = 3;
			this.vButtonDelete.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelTxt.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTxt.ColorFix = true;
			this.vLabelTxt.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vLabelTxt.Image = null;
			this.vLabelTxt.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vLabelTxt.Location = new System.Drawing.Point(64, 8);
			this.vLabelTxt.Name = "vLabelTxt";
			this.vLabelTxt.Size = new System.Drawing.Size(498, 40);
			this.vLabelTxt.TabIndex = 0;
			this.vLabelTxt.Text = "-";
			this.vLabelTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vPictureBox
			// 
			this.vPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.vPictureBox.ImageFromIconPack = null;
			this.vPictureBox.Location = new System.Drawing.Point(8, 4);
			this.vPictureBox.Name = "vPictureBox";
			this.vPictureBox.Size = new System.Drawing.Size(48, 48);
			this.vPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.vPictureBox.TabIndex = 6009;
			this.vPictureBox.TabStop = false;
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// browse
			// 
			this.browse.AllowDrop = true;
			this.browse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse.BCreer = this.vButtonCreate;
			this.browse.BLien = this.browseSD;
			this.browse.BModifier = this.vButtonModify;
			this.browse.BSelect = null;
			this.browse.BSupprimer = this.vButtonDelete;
			this.browse.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse.ColorGrille = System.Drawing.Color.LightGray;
			this.browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse.LinkedTabForms = null;
			this.browse.Location = new System.Drawing.Point(0, 0);
			this.browse.MultiSelect = true;
			this.browse.Name = "browse";
			this.browse.SelectNiveauTree = 0;
			this.browse.Size = new System.Drawing.Size(263, 302);
			this.browse.SqlAddWhereAvancer = "";
			this.browse.SqlHavingFiltre = "";
			this.browse.SQLLien = "";
			this.browse.SupportLocalization = false;
			this.browse.TabIndex = 0;
			this.browse.TailleHeader = 6;
			this.browse.Tailleligne = 4;
			this.browse.TailleSupHeader = 6;
			this.browse.Text = "browse";
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TreeColumn = null;
			this.browse.TypeFormSaisie = "";
			// 
			// browseSD
			// 
			this.browseSD.ActiveLecture = false;
			this.browseSD.AllowDrop = true;
			this.browseSD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browseSD.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browseSD.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseSD.BCreer = this.vButtonCreateSD;
			this.browseSD.BLien = this.browse3;
			this.browseSD.BModifier = this.vButtonModifySD;
			this.browseSD.BSelect = null;
			this.browseSD.BSupprimer = this.vButtonDeleteSD;
			this.browseSD.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseSD.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseSD.ColorGrille = System.Drawing.Color.LightGray;
			this.browseSD.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browseSD.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseSD.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browseSD.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseSD.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseSD.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseSD.LinkedTabForms = null;
			this.browseSD.Location = new System.Drawing.Point(0, 0);
			this.browseSD.MultiSelect = true;
			this.browseSD.Name = "browseSD";
			this.browseSD.SelectNiveauTree = 0;
			this.browseSD.Size = new System.Drawing.Size(271, 126);
			this.browseSD.SqlAddWhereAvancer = "";
			this.browseSD.SqlHavingFiltre = "";
			this.browseSD.SQLLien = "";
			this.browseSD.SupportLocalization = false;
			this.browseSD.TabIndex = 0;
			this.browseSD.TailleHeader = 6;
			this.browseSD.Tailleligne = 4;
			this.browseSD.TailleSupHeader = 6;
			this.browseSD.Text = "browseSD";
			this.vToolTip.SetToolTip(this.browseSD, "");
			this.browseSD.TreeColumn = null;
			this.browseSD.TypeFormSaisie = "";
			// 
			// vButtonCreateSD
			// 
			this.vButtonCreateSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreateSD.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreateSD.IconSize = 32;
			this.vButtonCreateSD.Image = null;
			this.vButtonCreateSD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreateSD.ImageFromIconPack = "Creer";
			this.vButtonCreateSD.Location = new System.Drawing.Point(0, 132);
			this.vButtonCreateSD.MultiLineLabel = true;
			this.vButtonCreateSD.Name = "vButtonCreateSD";
			this.vButtonCreateSD.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreateSD.TabIndex = 1;
			this.vButtonCreateSD.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreateSD, "Crée un nouvel enregistrement");
			this.vButtonCreateSD.UseVisualStyleBackColor = true;
			// 
			// browse3
			// 
			this.browse3.AllowDrop = true;
			this.browse3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.browse3.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.browse3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse3.BCreer = this.vButtonCreate3;
			this.browse3.BLien = null;
			this.browse3.BModifier = this.vButtonModify3;
			this.browse3.BSelect = null;
			this.browse3.BSupprimer = this.vButtonDelete3;
			this.browse3.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse3.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse3.ColorGrille = System.Drawing.Color.LightGray;
			this.browse3.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
			this.browse3.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse3.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
			this.browse3.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse3.LinkedTabForms = null;
			this.browse3.Location = new System.Drawing.Point(0, 0);
			this.browse3.MultiSelect = true;
			this.browse3.Name = "browse3";
			this.browse3.SelectNiveauTree = 0;
			this.browse3.Size = new System.Drawing.Size(271, 117);
			this.browse3.SqlAddWhereAvancer = "";
			this.browse3.SqlHavingFiltre = "";
			this.browse3.SQLLien = "";
			this.browse3.SupportLocalization = false;
			this.browse3.TabIndex = 0;
			this.browse3.TailleHeader = 6;
			this.browse3.Tailleligne = 4;
			this.browse3.TailleSupHeader = 6;
			this.browse3.Text = "browse1";
			this.vToolTip.SetToolTip(this.browse3, "");
			this.browse3.TreeColumn = null;
			this.browse3.TypeFormSaisie = "";
			// 
			// vButtonCreate3
			// 
			this.vButtonCreate3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonCreate3.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreate3.IconSize = 32;
			this.vButtonCreate3.Image = null;
			this.vButtonCreate3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreate3.ImageFromIconPack = "Creer";
			this.vButtonCreate3.Location = new System.Drawing.Point(0, 123);
			this.vButtonCreate3.MultiLineLabel = true;
			this.vButtonCreate3.Name = "vButtonCreate3";
			this.vButtonCreate3.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreate3.TabIndex = 1;
			this.vButtonCreate3.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreate3, "Crée un nouvel enregistrement");
			this.vButtonCreate3.UseVisualStyleBackColor = true;
			// 
			// vButtonModify3
			// 
			this.vButtonModify3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModify3.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModify3.IconSize = 32;
			this.vButtonModify3.Image = null;
			this.vButtonModify3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModify3.ImageFromIconPack = "Modifier";
			this.vButtonModify3.Location = new System.Drawing.Point(81, 123);
			this.vButtonModify3.MultiLineLabel = true;
			this.vButtonModify3.Name = "vButtonModify3";
			this.vButtonModify3.Size = new System.Drawing.Size(75, 23);
			this.vButtonModify3.TabIndex = 2;
			this.vButtonModify3.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModify3, "Modifie l\'enregistrement actuellement sélectionné");
			this.vButtonModify3.UseVisualStyleBackColor = true;
			// 
			// vButtonDelete3
			// 
			this.vButtonDelete3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDelete3.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDelete3.IconSize = 32;
			this.vButtonDelete3.Image = null;
			this.vButtonDelete3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDelete3.ImageFromIconPack = "Supprimer";
			this.vButtonDelete3.Location = new System.Drawing.Point(162, 123);
			this.vButtonDelete3.MultiLineLabel = true;
			this.vButtonDelete3.Name = "vButtonDelete3";
			this.vButtonDelete3.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelete3.TabIndex = 3;
			this.vButtonDelete3.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelete3, "Supprime l\'enregistrement actuellement sélectionné");
			this.vButtonDelete3.UseVisualStyleBackColor = true;
			// 
			// vButtonModifySD
			// 
			this.vButtonModifySD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModifySD.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModifySD.IconSize = 32;
			this.vButtonModifySD.Image = null;
			this.vButtonModifySD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModifySD.ImageFromIconPack = "Modifier";
			this.vButtonModifySD.Location = new System.Drawing.Point(81, 132);
			this.vButtonModifySD.MultiLineLabel = true;
			this.vButtonModifySD.Name = "vButtonModifySD";
			this.vButtonModifySD.Size = new System.Drawing.Size(75, 23);
			this.vButtonModifySD.TabIndex = 2;
			this.vButtonModifySD.Text = "&Modifier";
			this.vToolTip.SetToolTip(this.vButtonModifySD, "Modifie l\'enregistrement actuellement sélectionné");
			this.vButtonModifySD.UseVisualStyleBackColor = true;
			// 
			// vButtonDeleteSD
			// 
			this.vButtonDeleteSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonDeleteSD.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonDeleteSD.IconSize = 32;
			this.vButtonDeleteSD.Image = null;
			this.vButtonDeleteSD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonDeleteSD.ImageFromIconPack = "Supprimer";
			this.vButtonDeleteSD.Location = new System.Drawing.Point(162, 132);
			this.vButtonDeleteSD.MultiLineLabel = true;
			this.vButtonDeleteSD.Name = "vButtonDeleteSD";
			this.vButtonDeleteSD.Size = new System.Drawing.Size(83, 23);
			this.vButtonDeleteSD.TabIndex = 3;
			this.vButtonDeleteSD.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDeleteSD, "Supprime l\'enregistrement actuellement sélectionné");
			this.vButtonDeleteSD.UseVisualStyleBackColor = true;
			// 
			// vTabControl
			// 
			this.vTabControl.Controls.Add(this.vTabPageMain);
			this.vTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl.Location = new System.Drawing.Point(0, 0);
			this.vTabControl.Name = "vTabControl";
			this.vTabControl.SelectedIndex = 0;
			this.vTabControl.ShowToolTips = true;
			this.vTabControl.Size = new System.Drawing.Size(271, 357);
			this.vTabControl.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.BackColor = System.Drawing.Color.Transparent;
			this.vTabPageMain.Controls.Add(this.vButtonDelete);
			this.vTabPageMain.Controls.Add(this.browse);
			this.vTabPageMain.Controls.Add(this.vButtonModify);
			this.vTabPageMain.Controls.Add(this.vButtonCreate);
			this.vTabPageMain.Location = new System.Drawing.Point(4, 22);
			this.vTabPageMain.Name = "vTabPageMain";
			this.vTabPageMain.Size = new System.Drawing.Size(263, 331);
			this.vTabPageMain.TabIndex = 0;
			this.vTabPageMain.Text = "Informations de base";
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			this.vTabPageMain.ToolTipText = "Informations principales";
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Location = new System.Drawing.Point(8, 62);
			this.vSplitContainer1.Name = "vSplitContainer1";
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.AutoScroll = true;
			this.vSplitContainer1.Panel1.AutoScrollMinSize = new System.Drawing.Size(270, 80);
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
			this.vSplitContainer1.Panel1MinSize = 80;
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.AutoScroll = true;
			this.vSplitContainer1.Panel2.AutoScrollMinSize = new System.Drawing.Size(270, 80);
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vSplitContainer2);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Panel2MinSize = 80;
			this.vSplitContainer1.Size = new System.Drawing.Size(554, 357);
			this.vSplitContainer1.SplitterDistance = 271;
			this.vSplitContainer1.TabIndex = 2;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// 
			// vSplitContainer2
			// 
			this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.vSplitContainer2.Name = "vSplitContainer2";
			this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vSplitContainer2.Panel1
			// 
			this.vSplitContainer2.Panel1.AutoScroll = true;
			this.vSplitContainer2.Panel1.AutoScrollMinSize = new System.Drawing.Size(270, 80);
			this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel1.Controls.Add(this.vTabControlSD);
			this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
			this.vSplitContainer2.Panel1MinSize = 80;
			// 
			// vSplitContainer2.Panel2
			// 
			this.vSplitContainer2.Panel2.AutoScroll = true;
			this.vSplitContainer2.Panel2.AutoScrollMinSize = new System.Drawing.Size(270, 80);
			this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel2.Controls.Add(this.vTabControl3);
			this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
			this.vSplitContainer2.Panel2MinSize = 80;
			this.vSplitContainer2.Size = new System.Drawing.Size(279, 357);
			this.vSplitContainer2.SplitterDistance = 181;
			this.vSplitContainer2.TabIndex = 0;
			this.vSplitContainer2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer2, "");
			// 
			// vTabControlSD
			// 
			this.vTabControlSD.Controls.Add(this.vTabPageMainSD);
			this.vTabControlSD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControlSD.Location = new System.Drawing.Point(0, 0);
			this.vTabControlSD.Name = "vTabControlSD";
			this.vTabControlSD.SelectedIndex = 0;
			this.vTabControlSD.Size = new System.Drawing.Size(279, 181);
			this.vTabControlSD.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControlSD, "");
			// 
			// vTabPageMainSD
			// 
			this.vTabPageMainSD.Controls.Add(this.browseSD);
			this.vTabPageMainSD.Controls.Add(this.vButtonDeleteSD);
			this.vTabPageMainSD.Controls.Add(this.vButtonCreateSD);
			this.vTabPageMainSD.Controls.Add(this.vButtonModifySD);
			this.vTabPageMainSD.Location = new System.Drawing.Point(4, 22);
			this.vTabPageMainSD.Name = "vTabPageMainSD";
			this.vTabPageMainSD.Size = new System.Drawing.Size(271, 155);
			this.vTabPageMainSD.TabIndex = 0;
			this.vTabPageMainSD.Text = "Informations de base";
			this.vToolTip.SetToolTip(this.vTabPageMainSD, "");
			// 
			// vTabControl3
			// 
			this.vTabControl3.Controls.Add(this.vTabPageMain3);
			this.vTabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl3.Location = new System.Drawing.Point(0, 0);
			this.vTabControl3.Name = "vTabControl3";
			this.vTabControl3.SelectedIndex = 0;
			this.vTabControl3.Size = new System.Drawing.Size(279, 172);
			this.vTabControl3.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTabControl3, "");
			// 
			// vTabPageMain3
			// 
			this.vTabPageMain3.AutoScroll = true;
			this.vTabPageMain3.Controls.Add(this.vButtonDelete3);
			this.vTabPageMain3.Controls.Add(this.vButtonModify3);
			this.vTabPageMain3.Controls.Add(this.vButtonCreate3);
			this.vTabPageMain3.Controls.Add(this.browse3);
			this.vTabPageMain3.Location = new System.Drawing.Point(4, 22);
			this.vTabPageMain3.Name = "vTabPageMain3";
			this.vTabPageMain3.Size = new System.Drawing.Size(271, 146);
			this.vTabPageMain3.TabIndex = 0;
			this.vTabPageMain3.Text = "Informations de Base";
			this.vToolTip.SetToolTip(this.vTabPageMain3, "");
			// 
			// ManagingWindowTriple
			// 
			this.AcceptButton = this.vButtonSelect;
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(570, 461);
			this.Controls.Add(this.vSplitContainer1);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vPictureBox);
			this.Controls.Add(this.vLabelTxt);
			this.Controls.Add(this.vButtonSelect);
			this.Controls.Add(this.vButtonClose);
			this.Controls.Add(this.vSeparator2);
			this.MinimumSize = new System.Drawing.Size(456, 320);
			this.Name = "ManagingWindowTriple";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vSplitContainer2.Panel1.ResumeLayout(false);
			this.vSplitContainer2.Panel2.ResumeLayout(false);
			this.vSplitContainer2.ResumeLayout(false);
			this.vTabControlSD.ResumeLayout(false);
			this.vTabPageMainSD.ResumeLayout(false);
			this.vTabControl3.ResumeLayout(false);
			this.vTabPageMain3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion IHM

		#region Propriétés

		private System.Collections.ArrayList BrowseModifiers=new ArrayList();
		/// <summary>
		/// Default level used by the constructor before any Rights assignment.
		/// </summary>
		private JaldaNex.CSTRights WriteRight= JaldaNex.CSTRights.Connected;

        /// <summary>
		/// Permet de définir le niveau de droit en écriture nécessaire pour avoir accès aux boutons de modifications (créer, associer, modifier, supprimer)
		/// </summary>
		[ 
		Description("Droits d'écriture nécessités"),
		Category("Comportement"),
		Browsable(true)
		]
		public JaldaNex.CSTRights Rights
		{
			set
			{
				// Stored before the lookup, so the getter reports the level just assigned whatever
				// the lookup returns.
				WriteRight=value;
				// One rights lookup governs all three lists, so main, detail and sub-detail are
				// always editable together or not at all.
				if (LienSGBDM.SGBDM.Replicateur.CurrentRights[WriteRight])
				{
					browse.AutorisationDeModification=true;
					browseSD.AutorisationDeModification=true;
					browse3.AutorisationDeModification=true;
				}
				else
				{
					browse.AutorisationDeModification=false;
					browseSD.AutorisationDeModification=false;
					browse3.AutorisationDeModification=false;
				}
			}
			// Returns the stored level without a new rights check; it stays Connected until Rights
			// is set.
			get
			{
				return WriteRight;
			}
		}


        /// <summary>
        /// Image de la fenêtre
        /// </summary>
        [
        Description("Icone de la fenêtre"),
        Browsable(true),
        Category("Apparence")
        ]
        public string Picture
        {
            set
            {
                // There is no separate field: the picture box holds the icon-pack name, and the
                // getter reads it back from the picture box.
                this.vPictureBox.ImageFromIconPack = value;
            }
            get
            {
                return this.vPictureBox.ImageFromIconPack;
            }
        }

        /// <summary>
        /// Texte d'intro
        /// </summary>
        [
        Browsable(true),
        Description("Texte d'intro"),
        Category("Apparence")
        ]
        public string Intro
        {
            set
            {
                // The label's Text is the only store, so until Intro is set the getter returns the
                // designer's "-".
                this.vLabelTxt.Text = value;
            }
            get
            {
                return this.vLabelTxt.Text;
            }
        }

        #endregion Propriétés

        #region Evenements
        /// <summary>
        /// Evenement sélection
        /// </summary>
        [
        Browsable(true),
        Description("Comportement de la fenêtre"),
        Category("Comportement")
        ]
        public override event SelectEventHandler OnSelect
        {
            // Handlers are kept in the private _OnSelect, which browse_EventSelection raises.
            add
            {
                _OnSelect += value;
                // Runs after every add, so the Select button and the main list's BSelect always
                // follow whether any handler is attached. Adding a null handler leaves _OnSelect
                // null and keeps the button hidden.
                if (_OnSelect == null)
                {
                    this.vButtonSelect.Hide();
                    this.browse.BSelect = null;
                }
                else
                {
                    this.vButtonSelect.Show();
                    this.browse.BSelect = this.vButtonSelect;
                }
            }
            remove
            {
                _OnSelect -= value;
                // Mirrors add: once the last handler is removed, the Select button hides and the
                // main list stops driving it, so Enter (AcceptButton) has no visible target.
                if (_OnSelect == null)
                {
                    this.vButtonSelect.Hide();
                    this.browse.BSelect = null;
                }
                else
                {
                    this.vButtonSelect.Show();
                    this.browse.BSelect = this.vButtonSelect;
                }
            }
        }

        private void browse_EventSelection(object sender, Listes.BrowseEventDataArgs e)
        {
            // With no subscriber, a selection in the main list is dropped silently.
            if (_OnSelect != null)
            {
                // The window is passed as sender instead of the list, and the list's event data is
                // passed on unchanged.
                _OnSelect(this, e);
            }
        }

        private void vButtonClose_Click(object sender, System.EventArgs e)
        {
            // This button also carries DialogResult.Cancel and is the form's CancelButton, so
            // Escape closes the form the same way.
            this.Close();
        }
        #endregion Evenements

        /// <summary>
        /// Reapplies theme colours to the intro label after the base class has run its own update.
        /// </summary>
        public override void UpdateIU()
        {
            // In design mode this returns before base.UpdateIU and before the current user's theme
            // colours are read.
            if (Parametre.Params.DesignMode) return;
            // Called before the label colours are set, so the theme values below override anything
            // the base applies to this label.
            base.UpdateIU();
            // These theme colours replace the Highlight foreground and Transparent background set
            // in InitializeComponent.
            this.vLabelTxt.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurSeparateur1;
            this.vLabelTxt.BackColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurfond1;
        }
    }
}
