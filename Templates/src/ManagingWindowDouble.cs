/*
 * Builds a two-level management window: a master list in the upper pane of a horizontal split and
 * a detail list in the lower pane, each given its own create, modify and delete buttons. The
 * master list's BLien points at the detail list, while the detail list has no link of its own.
 * Edit permission on both lists is set from the current rights table, first by the constructor and
 * again whenever Rights is assigned. OnSelect's accessors show or hide the select button as
 * handlers come and go, and selection events from the master list reach those handlers through
 * browse_EventSelection.
 */
using System.Collections;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using JaldaNex;
using LienSGBDM;
using Parametre;
using System;
namespace Templates
{
	/// <summary>
	/// Master list on top and linked detail list below, each with its own create, modify and delete
	/// buttons. The master list is bound to the detail list through BLien.
	/// </summary>
	public class ManagingWindowDouble : ManagingParent
	{
		protected MelnoBex.VSeparator vSeparator1;
		protected MelnoBex.VSeparator vSeparator2;
		protected MelnoBex.Templates.VExplainations vLabelTxt;
		protected MelnoBex.Templates.VButtonTemplate vButtonClose;
		protected MelnoBex.Templates.VButtonTemplate vButtonSelect;
		protected MelnoBex.Templates.VButtonTemplate vButtonCreate;
		protected MelnoBex.Templates.VButtonTemplate vButtonModify;
		protected MelnoBex.Templates.VButtonTemplate vButtonDelete;
		protected MelnoBex.VPictureBox vPictureBox;
		protected MelnoBex.VTabControl vTabControl;
		protected MelnoBex.VTabPage vTabPageMain;
		/// <summary>
		/// Master list: InitializeComponent sets its BLien to browseSD and gives it the upper
		/// create, modify and delete buttons.
		/// </summary>
		protected Browse.Browse browse;
		/// <summary>
		/// Detail list: its BLien is null, so the link chain ends here, and it drives the buttons
		/// whose names end in SD.
		/// </summary>
		protected Browse.Browse browseSD;
		protected MelnoBex.Templates.VButtonTemplate vButtonDeleteSD;
		protected MelnoBex.Templates.VButtonTemplate vButtonModifySD;
		protected MelnoBex.Templates.VButtonTemplate vButtonCreateSD;
		protected MelnoBex.VSplitContainer vSplitContainer1;
		protected MelnoBex.VTabControl vTabControlSD;
		protected MelnoBex.VTabPage vTabPageMainSD;
		/// <summary>
		/// Droits d'écriture nécessités
		/// </summary>
		[System.ComponentModel.Description("Droits d'écriture nécessités")]
		[System.ComponentModel.Category("Comportement")]
		[System.ComponentModel.Browsable(true)]
		public CSTRights Rights
		{
			get
			{
				return this.WriteRight;
			}
			set
			{
				this.WriteRight = value;

				// Both lists get the same edit permission; it is recomputed each time Rights is
				// set, so the setter must run after both lists exist.
				if (SGBDM.Replicateur.CurrentRights[this.WriteRight] == true)
				{
					this.browse.AutorisationDeModification = true;
					this.browseSD.AutorisationDeModification = true;
				}
				else
				{
					this.browse.AutorisationDeModification = false;
					this.browseSD.AutorisationDeModification = false;
				}
			}//set
		}
		/// <summary>
		/// Icone de la fenêtre
		/// </summary>
		[System.ComponentModel.Description("Icone de la fenêtre")]
		[System.ComponentModel.Category("Apparence")]
		[System.ComponentModel.Browsable(true)]
		public string Picture
		{
			get
			{
				return this.vPictureBox.ImageFromIconPack;
			}
			set
			{
				this.vPictureBox.ImageFromIconPack = value;
			}
		}

		/// <summary>
		/// Texte d'intro
		/// </summary>
		[System.ComponentModel.Description("Texte d'intro")]
		[System.ComponentModel.Category("Apparence")]
		[System.ComponentModel.Browsable(true)]
		public string Intro
		{
			get
			{
				// The intro text is held by vLabelTxt, which starts as "-" until Intro is set.
				return this.vLabelTxt.Text;
			}
			set
			{
				this.vLabelTxt.Text = value;
			}
		}

		/// <summary>
		/// Comportement de la fenêtre
		/// </summary>
		[System.ComponentModel.Description("Comportement de la fenêtre")]
		[System.ComponentModel.Category("Comportement")]
		[System.ComponentModel.Browsable(true)]
		public override event ManagingParent.SelectEventHandler OnSelect
		{
			add
			{
				this._OnSelect += value;

				// The select button and the list's link to it follow the subscriber list: hidden
				// and unlinked when no handler is left, shown and linked once one exists, so it
				// tracks every add and remove.
				if (this._OnSelect == null)
				{
					this.vButtonSelect.Hide();
					// With BSelect cleared, the list no longer drives the hidden select button.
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
				// Same toggle as add: removing the last handler hides the button again, and
				// removing a handler that was never added leaves the handlers unchanged but still
				// reapplies the state.
				this._OnSelect -= value;

				if (this._OnSelect == null)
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

		/// <summary>
		/// Backing delegate for OnSelect; the accessors above combine into it, and
		/// browse_EventSelection is the only place that invokes it.
		/// </summary>
		private event ManagingParent.SelectEventHandler _OnSelect;

		ArrayList BrowseModifiers = new ArrayList();
		/// <summary>
		/// Key looked up in SGBDM.Replicateur.CurrentRights; Rights reads and writes it.
		/// </summary>
		CSTRights WriteRight = CSTRights.Connected;

		public ManagingWindowDouble()
		{
			// Must come first, because browse and browseSD are created here and the rights check
			// below writes to both.
			InitializeComponent();

			//gestion des droits
			this.browse.Focus();

			// Until Rights is set, edit permission comes from the default CSTRights.Connected.
			if (SGBDM.Replicateur.CurrentRights[this.WriteRight] == true)
			{
				this.browse.AutorisationDeModification = true;
				this.browseSD.AutorisationDeModification = true;
			}
			else
			{
				this.browse.AutorisationDeModification = false;
				this.browseSD.AutorisationDeModification = false;
			}

			//déclenchement si double click sur liste
			this.browse.EventSelection += new Listes.EventData(browse_EventSelection);
		}//Constructeur

		/// <summary>
		/// The select button starts hidden, matching an empty _OnSelect. The close button is the
		/// form's CancelButton, so Escape closes the window.
		/// </summary>
		void InitializeComponent()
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
			this.vButtonModifySD = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonDeleteSD = new MelnoBex.Templates.VButtonTemplate();
			this.vTabControl = new MelnoBex.VTabControl();
			this.vTabPageMain = new MelnoBex.VTabPage();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vTabControlSD = new MelnoBex.VTabControl();
			this.vTabPageMainSD = new MelnoBex.VTabPage();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vTabControlSD.SuspendLayout();
			this.vTabPageMainSD.SuspendLayout();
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
			this.vSeparator1.Size = new System.Drawing.Size(436, 16);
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
			this.vSeparator2.Location = new System.Drawing.Point(8, 324);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(492, 4);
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
			this.vButtonClose.Location = new System.Drawing.Point(425, 334);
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
			this.vButtonSelect.Location = new System.Drawing.Point(328, 334);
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
			this.vButtonCreate.Location = new System.Drawing.Point(0, 81);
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
			this.vButtonModify.Location = new System.Drawing.Point(81, 81);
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
			this.vButtonDelete.Location = new System.Drawing.Point(162, 81);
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
			this.vLabelTxt.Size = new System.Drawing.Size(428, 40);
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
			this.browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse.BCreer = this.vButtonCreate;
			this.browse.BLien = browseSD;
			this.browse.BModifier = this.vButtonModify;
			this.browse.BSelect = null;
			this.browse.BSupprimer = this.vButtonDelete;
			this.browse.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse.ColorGrille = System.Drawing.Color.LightGray;
			this.browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(250)));
			this.browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(219)), ((System.Byte)(248)));
			this.browse.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse.LinkedTabForms = null;
			this.browse.Location = new System.Drawing.Point(0, 0);
			this.browse.MultiSelect = true;
			this.browse.Name = "browse";
			this.browse.SelectNiveauTree = 0;
			this.browse.Size = new System.Drawing.Size(484, 75);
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
			this.browseSD.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.browseSD.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseSD.BCreer = this.vButtonCreateSD;
			this.browseSD.BLien = null;
			this.browseSD.BModifier = this.vButtonModifySD;
			this.browseSD.BSelect = null;
			this.browseSD.BSupprimer = this.vButtonDeleteSD;
			this.browseSD.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseSD.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseSD.ColorGrille = System.Drawing.Color.LightGray;
			this.browseSD.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(250)));
			this.browseSD.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseSD.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(219)), ((System.Byte)(248)));
			this.browseSD.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseSD.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseSD.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseSD.LinkedTabForms = null;
			this.browseSD.Location = new System.Drawing.Point(0, 0);
			this.browseSD.MultiSelect = true;
			this.browseSD.Name = "browseSD";
			this.browseSD.SelectNiveauTree = 0;
			this.browseSD.Size = new System.Drawing.Size(484, 67);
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
			this.vButtonCreateSD.Location = new System.Drawing.Point(0, 73);
			this.vButtonCreateSD.MultiLineLabel = true;
			this.vButtonCreateSD.Name = "vButtonCreateSD";
			this.vButtonCreateSD.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreateSD.TabIndex = 1;
			this.vButtonCreateSD.Text = "&Créer";
			this.vToolTip.SetToolTip(this.vButtonCreateSD, "Crée un nouvel enregistrement");
			this.vButtonCreateSD.UseVisualStyleBackColor = true;
			// 
			// vButtonModifySD
			// 
			this.vButtonModifySD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vButtonModifySD.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModifySD.IconSize = 32;
			this.vButtonModifySD.Image = null;
			this.vButtonModifySD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonModifySD.ImageFromIconPack = "Modifier";
			this.vButtonModifySD.Location = new System.Drawing.Point(81, 73);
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
			this.vButtonDeleteSD.Location = new System.Drawing.Point(162, 73);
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
			this.vTabControl.Size = new System.Drawing.Size(492, 130);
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
			this.vTabPageMain.Size = new System.Drawing.Size(484, 104);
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
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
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
			this.vSplitContainer1.Panel2.Controls.Add(this.vTabControlSD);
			this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
			this.vSplitContainer1.Panel2MinSize = 80;
			this.vSplitContainer1.Size = new System.Drawing.Size(492, 256);
			this.vSplitContainer1.SplitterDistance = 130;
			this.vSplitContainer1.TabIndex = 2;
			this.vSplitContainer1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSplitContainer1, "");
			// 
			// vTabControlSD
			// 
			this.vTabControlSD.Controls.Add(this.vTabPageMainSD);
			this.vTabControlSD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControlSD.Location = new System.Drawing.Point(0, 0);
			this.vTabControlSD.Name = "vTabControlSD";
			this.vTabControlSD.SelectedIndex = 0;
			this.vTabControlSD.Size = new System.Drawing.Size(492, 122);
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
			this.vTabPageMainSD.Size = new System.Drawing.Size(484, 96);
			this.vTabPageMainSD.TabIndex = 0;
			this.vTabPageMainSD.Text = "Informations de base";
			this.vToolTip.SetToolTip(this.vTabPageMainSD, "");
			// 
			// ManagingWindowDouble
			// 
			this.AcceptButton = this.vButtonSelect;
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(508, 360);
			this.Controls.Add(this.vSplitContainer1);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vPictureBox);
			this.Controls.Add(this.vLabelTxt);
			this.Controls.Add(this.vButtonSelect);
			this.Controls.Add(this.vButtonClose);
			this.Controls.Add(this.vSeparator2);
			this.MinimumSize = new System.Drawing.Size(456, 320);
			this.Name = "ManagingWindowDouble";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vTabControlSD.ResumeLayout(false);
			this.vTabPageMainSD.ResumeLayout(false);
			this.ResumeLayout(false);

		}//fin Code généré par le Concepteur Windows Form

		#region Gestion des événements
		private void browse_EventSelection(Object sender, Listes.BrowseEventDataArgs e)
		{
			// A double click on the master list raises OnSelect only when a handler is subscribed;
			// without one it does nothing here.
			if (this._OnSelect != null)
			{
				// The list's event arguments are passed on unchanged, with this window as sender.
				this._OnSelect(this, e);
			}
		}

		private void vButtonClose_Click(Object sender, System.EventArgs e)
		{
			// vButtonClose also carries DialogResult.Cancel, so a caller that showed this window
			// modally gets Cancel back.
			this.Close();
		}
		#endregion
	
		#region Fonction d'interfaces de IU
		/// <summary>
		/// Applies the current user's theme colours to the intro label after the base update.
		/// </summary>
		public override void UpdateIU()
		{
			//fonction de mise à jour de l'environement graphique

			if (Params.DesignMode == true)
			{
				// In design mode, return before the base update and before the user theme is read.
				return;
			}

			base.UpdateIU();

			// Theme colours replace the fixed Highlight colour set at design time.
			this.vLabelTxt.ForeColor = CurrentUser.Params.Theme.ParamsCouleurSeparateur1;
			this.vLabelTxt.BackColor = CurrentUser.Params.Theme.ParamsCouleurfond1;
		}//fin fonction d'update de l'IU
		#endregion
	}//fin classe
}//fin namespace
