/*
 * Builds a management form around a browse list: an icon, intro text and a tab page holding the
 * browse. The Create, Modify and Delete buttons are handed to the browse, and a Select button is
 * shown only while OnSelect has subscribers. The constructor lays out the controls, sets browse
 * editing from the current user's rights for the default Connected right, and routes the browse's
 * EventSelection to OnSelect subscribers with the form as sender. Assigning Rights later
 * recomputes that editing flag. UpdateIU repaints the intro label with theme colors, except in
 * design mode.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using JaldaNex;
using MelnoBex;
using LienSGBDM;
using Browse;
using Listes;
using Parametre;
using MelnoBex.Templates;

namespace Templates
{

	/// <summary>ManagingWindow est la fenêtre parente de toutes les fenêtres de gestion. Elles comportent toutes une
	/// browse, une image, un titre un texte explicatif et des boutons.
	/// <para><b><i>Attention!</i></b> Cette fenêtre à un comportement interne très particulier. Se référer 
	/// aux notices.</para></summary>
	public class ManagingWindow : ManagingParent
	{
		#region controls
		protected VSeparator vSeparator1;
		protected VSeparator vSeparator2;

		protected VExplainations vLabelTxt;
		protected VButtonTemplate vButtonClose;
		protected VButtonTemplate vButtonSelect;
		protected VButtonTemplate vButtonCreate;
		protected VButtonTemplate vButtonModify;
		protected VButtonTemplate vButtonDelete;
		protected VPictureBox vPictureBox;
		protected MelnoBex.VTabControl vTabControl;
		protected MelnoBex.VTabPage vTabPageMain;
		/// <summary>
		/// Central list of the form; its Selected index, Items and linked buttons back SelectedRow,
		/// SelectedNo and the selection event.
		/// </summary>
		protected Browse.Browse browse;
		#endregion

		#region Accesseur/Modificateur
		[Browsable(true)]
		[Description("Droits d'écriture nécessités")]
		[Category("Comportement")]
		public CSTRights Rights
		{
			set
			{
				// Setting the right immediately recomputes whether the browse allows editing, from
				// the current user's rights.
				WriteRight = value;
				if (SGBDM.Replicateur.CurrentRights[WriteRight])
					browse.AutorisationDeModification = true;
				else browse.AutorisationDeModification = false;
			}
			get
			{
				return WriteRight;
			}
		}

		[Browsable(true)]
		[Description("Icone de la fenêtre")]
		[Category("Apparence")]
		public string Picture
		{
			get
			{
				return vPictureBox.ImageFromIconPack;
			}
			set
			{
				vPictureBox.ImageFromIconPack = value;
			}
		}

		[Description("Texte d'intro")]
		[Category("Apparence")]
		[Browsable(true)]
		public string Intro
		{
			get
			{
				return vLabelTxt.Text;
			}
			set
			{
				vLabelTxt.Text = value;
			}
		}

		public BListViewItem SelectedRow
		{
			get
			{
				// Selected is negative when no row is selected. Callers then get null instead of
				// an index error.
				if (browse.Selected < 0)
					return null;
				// Only the single index held in Selected is read, even though the browse is set to
				// allow multi-selection.
				return browse.Items[browse.Selected];
			}
		}
		public object SelectedNo
		{
			get
			{
				// Same rule: null when no row is selected.
				if (browse.Selected < 0)
					return null;
				return browse.GetNoReference(browse.Items[browse.Selected]);
			}
		}
		#endregion

		#region OnSelect
		/// <summary>
		/// Backing delegate shared by OnSelect and _OnSelect; EventSelection reads it, so while it
		/// is null browse selections reach no one.
		/// </summary>
		private SelectEventHandler onSelect;

		[Category("Comportement")]
		[Browsable(true)]
		[Description("Comportement de la fenêtre")]
		public override event SelectEventHandler OnSelect
		{
			// The Select button is shown and handed to the browse only while at least one handler
			// is subscribed. It starts hidden, with no button linked.
			add
			{
				onSelect += value;
				if (onSelect == null)
				{
					vButtonSelect.Hide();
					browse.BSelect = null;
				}
				else
				{
					vButtonSelect.Show();
					browse.BSelect = vButtonSelect;
				}
			}
			remove
			{
				// Removing the last handler leaves onSelect null, which hides the Select button again and
				// unlinks it from the browse.
				onSelect -= value;
				if (onSelect == null)
				{
					vButtonSelect.Hide();
					browse.BSelect = null;
				}
				else
				{
					vButtonSelect.Show();
					browse.BSelect = vButtonSelect;
				}
			}
		}
		/// <summary>
		/// Changes the same backing delegate while holding a lock on this instance, but unlike
		/// OnSelect it leaves the Select button's visibility and its link to the browse unchanged.
		/// </summary>
		private event SelectEventHandler _OnSelect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onSelect += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onSelect -= value;
			}
		}
		#endregion

		#region variables d'instance
		ArrayList BrowseModifiers = new ArrayList();

		/// <summary>
		/// Right the current user must hold for the browse to allow editing; stays Connected until
		/// Rights is assigned.
		/// </summary>
		CSTRights WriteRight = CSTRights.Connected;
		#endregion

		public ManagingWindow()
		{
			InitializeComponent();
			this.browse.Focus();
			// Until Rights is assigned, editing depends on the default Connected right.
			browse.AutorisationDeModification = SGBDM.Replicateur.CurrentRights[WriteRight];

			browse.EventSelection += EventSelection;
		}

		/// <summary>
		/// The browse receives the Create, Modify and Delete buttons directly, while BSelect stays
		/// null so that the Select button's wiring is left to OnSelect. Select is the form's
		/// AcceptButton and Close its CancelButton.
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
			this.vTabControl = new MelnoBex.VTabControl();
			this.vTabPageMain = new MelnoBex.VTabPage();
			
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(64, 40);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(376, 16);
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
			this.vSeparator2.Location = new System.Drawing.Point(8, 233);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(432, 16);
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
			this.vButtonClose.Location = new System.Drawing.Point(365, 249);
			this.vButtonClose.MultiLineLabel = true;
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.Size = new System.Drawing.Size(75, 23);
			this.vButtonClose.TabIndex = 8;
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
			this.vButtonSelect.Location = new System.Drawing.Point(268, 249);
			this.vButtonSelect.MultiLineLabel = true;
			this.vButtonSelect.Name = "vButtonSelect";
			this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
			this.vButtonSelect.TabIndex = 7;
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
			this.vButtonCreate.Location = new System.Drawing.Point(8, 249);
			this.vButtonCreate.MultiLineLabel = true;
			this.vButtonCreate.Name = "vButtonCreate";
			this.vButtonCreate.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreate.TabIndex = 4;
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
			this.vButtonModify.Location = new System.Drawing.Point(88, 249);
			this.vButtonModify.MultiLineLabel = true;
			this.vButtonModify.Name = "vButtonModify";
			this.vButtonModify.Size = new System.Drawing.Size(75, 23);
			this.vButtonModify.TabIndex = 5;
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
			this.vButtonDelete.Location = new System.Drawing.Point(168, 249);
			this.vButtonDelete.MultiLineLabel = true;
			this.vButtonDelete.Name = "vButtonDelete";
			this.vButtonDelete.Size = new System.Drawing.Size(83, 23);
			this.vButtonDelete.TabIndex = 6;
			this.vButtonDelete.Text = "&Supprimer";
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.vLabelTxt.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTxt.ColorFix = true;
			this.vLabelTxt.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vLabelTxt.Image = null;
			this.vLabelTxt.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vLabelTxt.Location = new System.Drawing.Point(64, 8);
			this.vLabelTxt.Name = "vLabelTxt";
			this.vLabelTxt.Size = new System.Drawing.Size(368, 40);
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
			this.browse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.browse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browse.BCreer = vButtonCreate;
			this.browse.BLien = null;
			this.browse.BModifier = vButtonModify;
			this.browse.BSelect = null;
			this.browse.BSupprimer = vButtonDelete;
			this.browse.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browse.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browse.ColorGrille = System.Drawing.Color.LightGray;
			this.browse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(250)));
			this.browse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browse.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(219)), ((System.Byte)(248)));
			this.browse.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browse.LinkedTabForms = null;
			this.browse.Location = new System.Drawing.Point(0, 0);
			this.browse.MultiSelect = true;
			this.browse.Name = "browse";
			browse.SelectNiveauTree = 0;
			this.browse.Size = new System.Drawing.Size(424, 151);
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
			// vTabControl
			// 
			this.vTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vTabControl.Controls.Add(this.vTabPageMain);
			this.vTabControl.Location = new System.Drawing.Point(8, 56);
			this.vTabControl.Name = "vTabControl";
			this.vTabControl.SelectedIndex = 0;
			this.vTabControl.ShowToolTips = true;
			this.vTabControl.Size = new System.Drawing.Size(432, 177);
			this.vTabControl.TabIndex = 2;
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.BackColor = System.Drawing.Color.Transparent;
			this.vTabPageMain.Controls.Add(this.browse);
			this.vTabPageMain.Location = new System.Drawing.Point(4, 22);
			this.vTabPageMain.Name = "vTabPageMain";
			this.vTabPageMain.Size = new System.Drawing.Size(424, 151);
			this.vTabPageMain.TabIndex = 0;
			this.vTabPageMain.Text = "Informations de base";
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			this.vTabPageMain.ToolTipText = "Informations principales";
			// 
			// ManagingWindow
			// 
			this.AcceptButton = this.vButtonSelect;
			this.CancelButton = this.vButtonClose;
			this.ClientSize = new System.Drawing.Size(448, 286);
			this.Controls.Add(this.vTabControl);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.vPictureBox);
			this.Controls.Add(this.vLabelTxt);
			this.Controls.Add(this.vButtonDelete);
			this.Controls.Add(this.vButtonModify);
			this.Controls.Add(this.vButtonCreate);
			this.Controls.Add(this.vButtonSelect);
			this.Controls.Add(this.vButtonClose);
			this.Controls.Add(this.vSeparator2);
			this.MinimumSize = new System.Drawing.Size(456, 320);
			this.Name = "ManagingWindow";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		

		#region Interface d'envoi du double click
		// lors d'un double click
		protected virtual void EventSelection(object sender, BrowseEventDataArgs e)
		{
			// Passes the browse selection on to subscribers. With none subscribed, the selection
			// is ignored.
			if (onSelect != null)
				onSelect(this, e);
		}
		#endregion


		/// <summary>
		/// The Close button also carries DialogResult.Cancel, so a caller showing this form modally
		/// gets Cancel.
		/// </summary>
		private void vButtonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		public override void UpdateIU()
		{
			//
			// Petit test pour éviter le streptease en mode design
			//
			if (Params.DesignMode)
				return;

			// Reached only outside design mode, so the designer keeps its default colors.
			base.UpdateIU();

			// Intro label takes the theme's separator color as text color and its first background
			// color, from the current user's settings.
			vLabelTxt.ForeColor = CurrentUser.Params.Theme.ParamsCouleurSeparateur1;
			vLabelTxt.BackColor = CurrentUser.Params.Theme.ParamsCouleurfond1;
		}
	}
}

namespace Templates
{
	/// <summary>
	/// Contract for windows that expose an OnSelect event of ManagingParent's SelectEventHandler
	/// type.
	/// </summary>
	public interface IWinSelect
	{
		event ManagingParent.SelectEventHandler OnSelect;
	}
}
