/*
 * A dialog that fills one parcel of a customer order and saves it. Scanned barcodes and the add,
 * remove and empty buttons change quantities on the shared _Colis, and each change calls
 * GeneListe, which runs LoadBrowse to rebuild the rows from the order and the parcel. Valider and
 * Envoyer both go through SaveAndClose, which checks the carrier and then runs a background
 * Traitment. That Traitment attaches the parcel to the order, optionally confirms the sending, and
 * records the order through the owning PrepareCde. It can then build invoices and queue a mail
 * from the recorded parcel before the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using RenraLix;
using DesignProgress;
using EditionsSpec.Facture;
using Listes;
using LoadResources;
using logger;
using LienSGBDM;
using LienSGBDM.Impressions;
using Parametre;
using sydaZo.Bons;
using sydaZo.GestionCdes;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using InfosReaders;
using Templates;
using TemplateObjet;
using MelnoBex;
using VReport;

namespace iCatalog.UserInterface
{
	public class PrepareColis:VForm
	{
		#region private variables
		private VLabel vLabelTransporteur;
		private VLabel vLabelIDColis;
		private VTextBox vTextBoxIDColis;
		private VButton vButtonValider;
		private VButton vButtonAnnuler;
		private VLabel vLabelCB;
		private VGroupBox vGroupBoxDetailsColis;
		private VButton vButtonRetirerQte;
		private ListeAvecBouton browseDetailsColis;
		private BColumnHeader bColCodeMod;
		private BColumnHeader bColQteLivree;
		private BColumnHeader bColTaille;
		private BColumnHeader bColCritere;
		private VButton vButtonVider;
		private VButton vButtonAjouterQte;
		private VTextBox vTextBoxCB;
		private BColumnHeader bColResteALivrer;
		private BStyle bStyle1;
		private VButton vButtonBonPrepa;
		private VButton vButtonEnvoiColis;
		private RenraLix.AvRechFile avRechFileTransporteur;
		/// <summary>
		/// The parcel being edited. Every quantity handler changes it, LoadBrowse reads its
		/// per-line quantities, and SaveAndClose fills in its carrier, address and profile before
		/// adding it to the order.
		/// </summary>
		private Colis _Colis;
		private InfosMagasin _CurrentMagasin = InfosMagasin.Empty;
		#endregion
		
		#region ctor
		/// <summary>
		/// InitializeComponent must run first, because the lines after it set properties on
		/// controls it creates.
		/// </summary>
		public PrepareColis(CommandeClient cdeclient, InfosMagasin currentMagasin)
		{
			InitializeComponent();
			_Colis = new Colis(cdeclient);
			_CurrentMagasin = currentMagasin;
			// Registers LoadBrowse as the list's fill routine, so every GeneListe call in this
			// form goes through it.
			browseDetailsColis.ThreadStart = new ListeAvecBouton.ListDelegateOrder(LoadBrowse);
			bStyle1.ForeColor = CurrentUser.Params.Theme.ParamsCouleurImportant1;
			this.Text = LoadPack.StringFormat("Préparation des colis de la commande n° {0}", cdeclient.CodeCdeFormated);
			// Preselects the order's carrier; the user may change it before saving.
			avRechFileTransporteur.Choix = cdeclient.Transporteur.NoTransporteur;
		}

		/// <summary>
		/// The given colis replaces the one built by the chained constructor, and its carrier
		/// overrides the order's carrier.
		/// </summary>
		public PrepareColis(CommandeClient cdeclient, InfosMagasin currentMagasin, Colis colis) : this(cdeclient, currentMagasin)
		{
			_Colis = colis;
			avRechFileTransporteur.Choix = colis.Transporteur.NoTransporteur;
			// Shows the existing parcel ID, so saving keeps it unless the user edits the field.
			vTextBoxIDColis.Text = colis.IdColis;
		}
		#endregion	
		
		#region IContainer, Dispose
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Designer layout. Valider is the AcceptButton and Annuler the CancelButton, and Ajouter
		/// and Retirer start disabled until a row is selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.vLabelTransporteur = new VLabel();
			this.vLabelIDColis = new VLabel();
			this.vTextBoxIDColis = new VTextBox();
			this.vButtonValider = new VButton();
			this.vButtonAnnuler = new VButton();
			this.vLabelCB = new VLabel();
			this.vGroupBoxDetailsColis = new VGroupBox();
			this.vTextBoxCB = new VTextBox();
			this.vButtonAjouterQte = new VButton();
			this.vButtonVider = new VButton();
			this.browseDetailsColis = new Listes.ListeAvecBouton();
			this.bColCodeMod = new BColumnHeader();
			this.bColCritere = new BColumnHeader();
			this.bColTaille = new BColumnHeader();
			this.bColQteLivree = new BColumnHeader();
			this.bColResteALivrer = new BColumnHeader();
			this.bStyle1 = new BStyle();
			this.vButtonRetirerQte = new VButton();
			this.vButtonBonPrepa = new VButton();
			this.vButtonEnvoiColis = new VButton();
			this.avRechFileTransporteur = new RenraLix.AvRechFile();
			this.vGroupBoxDetailsColis.SuspendLayout();
			this.SuspendLayout();
			// 
			// vLabelTransporteur
			// 
			this.vLabelTransporteur.AutoSize = true;
			this.vLabelTransporteur.BackColor = Color.Transparent;
			this.vLabelTransporteur.ForeColor = SystemColors.WindowText;
			this.vLabelTransporteur.Location = new Point(9, 24);
			this.vLabelTransporteur.Name = "vLabelTransporteur";
			this.vLabelTransporteur.Size = new Size(67, 13);
			this.vLabelTransporteur.TabIndex = 0;
			this.vLabelTransporteur.Text = "&Transporteur";
			this.vToolTip.SetToolTip(this.vLabelTransporteur, "");
			// 
			// vLabelIDColis
			// 
			this.vLabelIDColis.AutoSize = true;
			this.vLabelIDColis.BackColor = Color.Transparent;
			this.vLabelIDColis.ForeColor = SystemColors.WindowText;
			this.vLabelIDColis.Location = new Point(191, 24);
			this.vLabelIDColis.Name = "vLabelIDColis";
			this.vLabelIDColis.Size = new Size(57, 13);
			this.vLabelIDColis.TabIndex = 2;
			this.vLabelIDColis.Text = "&ID du colis";
			this.vToolTip.SetToolTip(this.vLabelIDColis, "");
			// 
			// vTextBoxIDColis
			// 
			this.vTextBoxIDColis.ForceColor = false;
			this.vTextBoxIDColis.Location = new Point(194, 40);
			this.vTextBoxIDColis.Name = "vTextBoxIDColis";
			this.vTextBoxIDColis.Size = new Size(152, 20);
			this.vTextBoxIDColis.TabIndex = 3;
			this.vToolTip.SetToolTip(this.vTextBoxIDColis, "");
			// 
			// vButtonValider
			// 
			this.vButtonValider.Anchor = AnchorStyles.Bottom |  AnchorStyles.Right;
			this.vButtonValider.IconSize = 32;
			this.vButtonValider.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonValider.ImageFromIconPack = "Ok";
			this.vButtonValider.Location = new Point(338, 263);
			this.vButtonValider.MultiLineLabel = true;
			this.vButtonValider.Name = "vButtonValider";
			this.vButtonValider.Size = new Size(75, 23);
			this.vButtonValider.TabIndex = 6;
			this.vButtonValider.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vButtonValider, "");
			this.vButtonValider.UseVisualStyleBackColor = true;
			this.vButtonValider.Click += new EventHandler(this.vButtonValider_Click);
			// 
			// vButtonAnnuler
			// 
			this.vButtonAnnuler.Anchor = AnchorStyles.Bottom |  AnchorStyles.Right;
			this.vButtonAnnuler.DialogResult = DialogResult.Cancel;
			this.vButtonAnnuler.IconSize = 32;
			this.vButtonAnnuler.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonAnnuler.ImageFromIconPack = "Annuler";
			this.vButtonAnnuler.Location = new Point(419, 263);
			this.vButtonAnnuler.MultiLineLabel = true;
			this.vButtonAnnuler.Name = "vButtonAnnuler";
			this.vButtonAnnuler.Size = new Size(75, 23);
			this.vButtonAnnuler.TabIndex = 7;
			this.vButtonAnnuler.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonAnnuler, "");
			this.vButtonAnnuler.UseVisualStyleBackColor = true;
			this.vButtonAnnuler.Click += new EventHandler(this.vButtonAnnuler_Click);
			// 
			// vLabelCB
			// 
			this.vLabelCB.Anchor = AnchorStyles.Top |  AnchorStyles.Right;
			this.vLabelCB.AutoSize = true;
			this.vLabelCB.BackColor = Color.Transparent;
			this.vLabelCB.ForeColor = SystemColors.WindowText;
			this.vLabelCB.Location = new Point(154, 22);
			this.vLabelCB.Name = "vLabelCB";
			this.vLabelCB.Size = new Size(64, 13);
			this.vLabelCB.TabIndex = 0;
			this.vLabelCB.Text = "&Code barres";
			this.vToolTip.SetToolTip(this.vLabelCB, "");
			// 
			// vGroupBoxDetailsColis
			// 
			this.vGroupBoxDetailsColis.Anchor = AnchorStyles.Top |  AnchorStyles.Bottom |  AnchorStyles.Left |  AnchorStyles.Right;
			this.vGroupBoxDetailsColis.BackColor = Color.Transparent;
			this.vGroupBoxDetailsColis.Controls.Add(this.vTextBoxCB);
			this.vGroupBoxDetailsColis.Controls.Add(this.vButtonAjouterQte);
			this.vGroupBoxDetailsColis.Controls.Add(this.vButtonVider);
			this.vGroupBoxDetailsColis.Controls.Add(this.browseDetailsColis);
			this.vGroupBoxDetailsColis.Controls.Add(this.vButtonRetirerQte);
			this.vGroupBoxDetailsColis.Controls.Add(this.vLabelCB);
			this.vGroupBoxDetailsColis.Location = new Point(12, 76);
			this.vGroupBoxDetailsColis.Name = "vGroupBoxDetailsColis";
			this.vGroupBoxDetailsColis.Size = new Size(482, 181);
			this.vGroupBoxDetailsColis.TabIndex = 4;
			this.vGroupBoxDetailsColis.TabStop = false;
			this.vGroupBoxDetailsColis.Text = "Détails du colis";
			this.vToolTip.SetToolTip(this.vGroupBoxDetailsColis, "");
			// 
			// vTextBoxCB
			// 
			this.vTextBoxCB.Anchor = AnchorStyles.Top |  AnchorStyles.Left |  AnchorStyles.Right;
			this.vTextBoxCB.ForceColor = false;
			this.vTextBoxCB.Location = new Point(225, 19);
			this.vTextBoxCB.Name = "vTextBoxCB";
			this.vTextBoxCB.Size = new Size(251, 20);
			this.vTextBoxCB.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vTextBoxCB, "");
			this.vTextBoxCB.Validated += new EventHandler(this.vTextBoxCB_Validated);
			// 
			// vButtonAjouterQte
			// 
			this.vButtonAjouterQte.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.vButtonAjouterQte.Enabled = false;
			this.vButtonAjouterQte.IconSize = 32;
			this.vButtonAjouterQte.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonAjouterQte.ImageFromIconPack = "Creer";
			this.vButtonAjouterQte.Location = new System.Drawing.Point(6, 152);
			this.vButtonAjouterQte.MultiLineLabel = true;
			this.vButtonAjouterQte.Name = "vButtonAjouterQte";
			this.vButtonAjouterQte.Size = new System.Drawing.Size(75, 23);
			this.vButtonAjouterQte.TabIndex = 3;
			this.vButtonAjouterQte.Text = "A&jouter 1";
			this.vToolTip.SetToolTip(this.vButtonAjouterQte, "");
			this.vButtonAjouterQte.UseVisualStyleBackColor = true;
			this.vButtonAjouterQte.Click += new System.EventHandler(this.vButtonAjouterQte_Click);
			// 
			// vButtonVider
			// 
			this.vButtonVider.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.vButtonVider.IconSize = 32;
			this.vButtonVider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonVider.ImageFromIconPack = "Supprimer";
			this.vButtonVider.Location = new System.Drawing.Point(168, 152);
			this.vButtonVider.MultiLineLabel = true;
			this.vButtonVider.Name = "vButtonVider";
			this.vButtonVider.Size = new System.Drawing.Size(97, 23);
			this.vButtonVider.TabIndex = 5;
			this.vButtonVider.Text = "Vi&der le colis";
			this.vToolTip.SetToolTip(this.vButtonVider, "");
			this.vButtonVider.UseVisualStyleBackColor = true;
			this.vButtonVider.Click += new System.EventHandler(this.vButtonVider_Click);
			// 
			// browseDetailsColis
			// 
			this.browseDetailsColis.AllowDrop = true;
			this.browseDetailsColis.Anchor = AnchorStyles.Top |  AnchorStyles.Bottom |  AnchorStyles.Left |  AnchorStyles.Right;
			this.browseDetailsColis.BackColor_ligne1 = Color.FromArgb(((System.Int32)((System.Byte)(220))), ((System.Int32)((System.Byte)(232))), ((System.Int32)((System.Byte)(255))));
			this.browseDetailsColis.BackColor_ligne2 = SystemColors.Window;
			this.browseDetailsColis.BCreer = null;
			this.browseDetailsColis.BModifier = null;
			this.browseDetailsColis.BSelect = null;
			this.browseDetailsColis.BSupprimer = null;
			this.browseDetailsColis.ColorDisable = SystemColors.GrayText;
			this.browseDetailsColis.ColorFondTotal = SystemColors.Window;
			this.browseDetailsColis.ColorGrille = Color.LightGray;
			this.browseDetailsColis.ColorPreSelectFond = Color.FromArgb(((System.Int32)((System.Byte)(231))), ((System.Int32)((System.Byte)(237))), ((System.Int32)((System.Byte)(245))));
			this.browseDetailsColis.ColorSelectContour = SystemColors.Highlight;
			this.browseDetailsColis.ColorSelectFond = Color.FromArgb(((System.Int32)((System.Byte)(185))), ((System.Int32)((System.Byte)(203))), ((System.Int32)((System.Byte)(231))));
			this.browseDetailsColis.ColorTotal = SystemColors.WindowText;
			this.browseDetailsColis.Columns.AddRange(new BColumnHeader[] {
				this.bColCodeMod,
				this.bColCritere,
				this.bColTaille,
				this.bColQteLivree,
				this.bColResteALivrer});
			this.browseDetailsColis.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseDetailsColis.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseDetailsColis.Location = new System.Drawing.Point(6, 45);
			this.browseDetailsColis.Name = "browseDetailsColis";
			this.browseDetailsColis.SelectNiveauTree = 0;
			this.browseDetailsColis.Size = new System.Drawing.Size(470, 101);
			this.browseDetailsColis.StyleCase.AddRange(new Listes.BStyle[] {
				this.bStyle1});
			this.browseDetailsColis.TabIndex = 2;
			this.browseDetailsColis.TailleHeader = 20;
			this.browseDetailsColis.Tailleligne = 18;
			this.browseDetailsColis.TailleSupHeader = 20;
			this.browseDetailsColis.Text = "bListView1";
			this.vToolTip.SetToolTip(this.browseDetailsColis, "");
			this.browseDetailsColis.TreeColumn = null;
			this.browseDetailsColis.TypeFormSaisie = "";
			this.browseDetailsColis.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewDetailsColis_SelectedIndexChanged);
			this.browseDetailsColis.ApresConstructionListe += new Listes.EventBrowse(this.browseDetailsColis_ApresConstructionListe);
			// 
			// bColCodeMod
			// 
			this.bColCodeMod.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCodeMod.ColForeColor = System.Drawing.Color.Black;
			this.bColCodeMod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCodeMod.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCodeMod.IconPackImg = null;
			this.bColCodeMod.ListView = this.browseDetailsColis;
			this.bColCodeMod.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCodeMod.PosIndex = 0;
			this.bColCodeMod.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCodeMod.Text = "Code modèle";
			this.bColCodeMod.Width = 120;
			// 
			// bColCritere
			// 
			this.bColCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCritere.ColForeColor = System.Drawing.Color.Black;
			this.bColCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCritere.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCritere.IconPackImg = null;
			this.bColCritere.ListView = this.browseDetailsColis;
			this.bColCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCritere.PosIndex = 1;
			this.bColCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColCritere.Text = "Critère";
			this.bColCritere.Width = 120;
			// 
			// bColTaille
			// 
			this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTaille.ColForeColor = System.Drawing.Color.Black;
			this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColTaille.FormatChamp = Listes.ColumnCasing.Upper;
			this.bColTaille.IconPackImg = null;
			this.bColTaille.ListView = this.browseDetailsColis;
			this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColTaille.PosIndex = 2;
			this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColTaille.Text = "Taille";
			this.bColTaille.Width = 40;
			// 
			// bColQteLivree
			// 
			this.bColQteLivree.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColQteLivree.ColForeColor = System.Drawing.Color.Black;
			this.bColQteLivree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColQteLivree.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColQteLivree.FormatChamp = Listes.ColumnCasing.Numeric;
			this.bColQteLivree.IconPackImg = null;
			this.bColQteLivree.ListView = this.browseDetailsColis;
			this.bColQteLivree.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColQteLivree.PosIndex = 3;
			this.bColQteLivree.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColQteLivree.Text = "Qté. livrée";
			this.bColQteLivree.Width = 70;
			// 
			// bColResteALivrer
			// 
			this.bColResteALivrer.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColResteALivrer.ColForeColor = System.Drawing.Color.Black;
			this.bColResteALivrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColResteALivrer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColResteALivrer.FormatChamp = Listes.ColumnCasing.Numeric;
			this.bColResteALivrer.IconPackImg = null;
			this.bColResteALivrer.ListView = this.browseDetailsColis;
			this.bColResteALivrer.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColResteALivrer.PosIndex = 4;
			this.bColResteALivrer.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColResteALivrer.Text = "Reste à livrer";
			this.bColResteALivrer.Width = 70;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.CadreColor = System.Drawing.Color.Black;
			this.bStyle1.EcritureStyleDefaut = false;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,  System.Drawing.FontStyle.Regular,  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vButtonRetirerQte
			// 
			this.vButtonRetirerQte.Anchor = AnchorStyles.Bottom |  AnchorStyles.Left;
			this.vButtonRetirerQte.Enabled = false;
			this.vButtonRetirerQte.IconSize = 32;
			this.vButtonRetirerQte.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonRetirerQte.ImageFromIconPack = "invert";
			this.vButtonRetirerQte.Location = new System.Drawing.Point(87, 152);
			this.vButtonRetirerQte.MultiLineLabel = true;
			this.vButtonRetirerQte.Name = "vButtonRetirerQte";
			this.vButtonRetirerQte.Size = new System.Drawing.Size(75, 23);
			this.vButtonRetirerQte.TabIndex = 4;
			this.vButtonRetirerQte.Text = "&Retirer 1";
			this.vToolTip.SetToolTip(this.vButtonRetirerQte, "");
			this.vButtonRetirerQte.UseVisualStyleBackColor = true;
			this.vButtonRetirerQte.Click += new System.EventHandler(this.vButtonRetirerQte_Click);
			// 
			// vButtonBonPrepa
			// 
			this.vButtonBonPrepa.Anchor = AnchorStyles.Bottom |  AnchorStyles.Left;
			this.vButtonBonPrepa.IconSize = 32;
			this.vButtonBonPrepa.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonBonPrepa.ImageFromIconPack = "imprimer";
			this.vButtonBonPrepa.Location = new Point(12, 263);
			this.vButtonBonPrepa.MultiLineLabel = true;
			this.vButtonBonPrepa.Name = "vButtonBonPrepa";
			this.vButtonBonPrepa.Size = new System.Drawing.Size(124, 23);
			this.vButtonBonPrepa.TabIndex = 6;
			this.vButtonBonPrepa.Text = "Bon de préparation";
			this.vToolTip.SetToolTip(this.vButtonBonPrepa, "");
			this.vButtonBonPrepa.UseVisualStyleBackColor = true;
			this.vButtonBonPrepa.Click += new System.EventHandler(this.vButtonBonPrepa_Click);
			// 
			// vButtonEnvoiColis
			// 
			this.vButtonEnvoiColis.Anchor = AnchorStyles.Bottom |  AnchorStyles.Right;
			this.vButtonEnvoiColis.IconSize = 32;
			this.vButtonEnvoiColis.ImageAlign = ContentAlignment.MiddleLeft;
			this.vButtonEnvoiColis.ImageFromIconPack = "export";
			this.vButtonEnvoiColis.Location = new Point(257, 263);
			this.vButtonEnvoiColis.MultiLineLabel = true;
			this.vButtonEnvoiColis.Name = "vButtonEnvoiColis";
			this.vButtonEnvoiColis.Size = new System.Drawing.Size(75, 23);
			this.vButtonEnvoiColis.TabIndex = 20;
			this.vButtonEnvoiColis.Text = "&Envoyer";
			this.vToolTip.SetToolTip(this.vButtonEnvoiColis, "");
			this.vButtonEnvoiColis.UseVisualStyleBackColor = true;
			this.vButtonEnvoiColis.Click += new EventHandler(this.vButtonEnvoiColis_Click);
			// 
			// avRechFileTransporteur
			// 
			this.avRechFileTransporteur.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileTransporteur.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileTransporteur.IgnoreRef = "";
			this.avRechFileTransporteur.Location = new Point(12, 40);
			this.avRechFileTransporteur.Name = "avRechFileTransporteur";
			this.avRechFileTransporteur.Size = new System.Drawing.Size(176, 21);
			this.avRechFileTransporteur.TabIndex = 1;
			this.avRechFileTransporteur.TableToUse = AvRechFile.table.Transporteur;
			this.avRechFileTransporteur.Titre = "";
			this.vToolTip.SetToolTip(this.avRechFileTransporteur, "");
			// 
			// PrepareColis
			// 
			this.AcceptButton = this.vButtonValider;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.vButtonAnnuler;
			this.ClientSize = new System.Drawing.Size(506, 298);
			this.Controls.Add(this.avRechFileTransporteur);
			this.Controls.Add(this.vButtonEnvoiColis);
			this.Controls.Add(this.vButtonBonPrepa);
			this.Controls.Add(this.vGroupBoxDetailsColis);
			this.Controls.Add(this.vButtonAnnuler);
			this.Controls.Add(this.vButtonValider);
			this.Controls.Add(this.vTextBoxIDColis);
			this.Controls.Add(this.vLabelIDColis);
			this.Controls.Add(this.vLabelTransporteur);
			this.Name = "PrepareColis";
			this.Text = "Préparation de colis";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBoxDetailsColis.ResumeLayout(false);
			this.vGroupBoxDetailsColis.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		/// <summary>
		/// A scanner ends its code with Return: in the barcode field Return reads the code as Tab
		/// does (one scan, one article, the field ready for the next), not as the Valider button.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return && msg.HWnd == vTextBoxCB.Handle)
			{
				vTextBoxCB_Validated(vTextBoxCB, EventArgs.Empty);
				// Returning true marks the key as handled, so the base class never passes Return
				// on to the AcceptButton.
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#region events handler

		/// <summary>
		/// Focus returns to the barcode field after each rebuild so scanning can go on.
		/// </summary>
		private void browseDetailsColis_ApresConstructionListe(object sender, EventBrowseArgs e)
		{
			vTextBoxCB.Focus();
		}

		/// <summary>
		/// Also called directly from ProcessCmdKey when Return is pressed in this field, not only
		/// on the Validated event.
		/// </summary>
		private void vTextBoxCB_Validated(object sender, EventArgs e)
		{
			// An empty or blank scan is ignored, so leaving the empty field does not beep.
			if (vTextBoxCB.Text.Trim() == "")
				return;

			// A known barcode adds one unit for its criterion and size; an unknown one keeps the
			// text and flags the field so it can be corrected.
			InfosCodeBarres cb = _Colis.Commande.GetInfosBarCode(vTextBoxCB.Text.Trim());
			if (cb != null)
			{
				// Uses the criterion-and-size overload of ChangeQty, so the scan credits whichever
				// detail line matches, with no list selection needed.
				_Colis.ChangeQty(cb.Critere.NoCritmod, cb.Taille.NoLibTaille, 1);
				// The rebuild raises ApresConstructionListe, which also refocuses the barcode
				// field.
				browseDetailsColis.GeneListe();

				// The exclamation sound confirms a hit, while the plain beep in the else branch
				// marks an unknown code.
				System.Media.SystemSounds.Exclamation.Play();

				// The field is cleared and refocused so the next scan can follow straight away.
				vTextBoxCB.Text = "";
				vTextBoxCB.Focus();
			}
			else
			{
				new VCtrlHotSpot(vTextBoxCB, 150995001);
				System.Media.SystemSounds.Beep.Play();
			}
		}

		private void bListViewDetailsColis_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (browseDetailsColis.SelectValide())
			{
				// The Tag is the DetailLigneCommandeClient that LoadBrowse stored for this row.
				DetailLigneCommandeClient dlc = (DetailLigneCommandeClient)browseDetailsColis.Items[browseDetailsColis.Selected].Tag;
				// Removing is allowed only while this parcel holds some of the line; adding only
				// while less has been shipped than ordered.
				if (_Colis.QueryQty(dlc) > 0)
					vButtonRetirerQte.Enabled = true;
				else
					vButtonRetirerQte.Enabled = false;

				// For example, with 5 ordered and 3 shipped Ajouter is enabled; once 5 are shipped
				// it is disabled.
				if (dlc.Qte_exp < dlc.Qte_cde)
					vButtonAjouterQte.Enabled = true;
				else
					vButtonAjouterQte.Enabled = false;
			}
			else
			{
				vButtonRetirerQte.Enabled = false;
				vButtonAjouterQte.Enabled = false;
			}
		}

		private void vButtonAjouterQte_Click(object sender, EventArgs e)
		{
			try
			{
				// Errors from ChangeQty or the rebuild are logged instead of being shown to the
				// user.
				UpdateQty(1);
			}
			catch (Exception err)
			{
				RensarenLogs.logs.AddError(err);
			}
		}

		private void vButtonRetirerQte_Click(object sender, EventArgs e)
		{
			try
			{
				UpdateQty(-1);
			}
			catch (Exception err)
			{
				RensarenLogs.logs.AddError(err);
			}
		}
		
		/// <summary>
		/// qte is +1 or -1 from the buttons; with no valid selection nothing changes.
		/// </summary>
		private void UpdateQty(int qte)
		{
			if (!browseDetailsColis.SelectValide())
				return;

			DetailLigneCommandeClient dlc = (DetailLigneCommandeClient)browseDetailsColis.Items[browseDetailsColis.Selected].Tag;
			// Uses the detail-line overload, with the signed step passed as given.
			_Colis.ChangeQty(dlc, qte);
			browseDetailsColis.GeneListe();
		}

		private void vButtonVider_Click(object sender, EventArgs e)
		{
			// No is the default button, so a stray Enter does not empty the parcel.
			if (MessageBox.Show(LoadPack.Translate("Vous êtes sur le point de vider le colis. Souhaitez-vous continuer ?"),
			                    LoadPack.Translate("Attention"),
			                    MessageBoxButtons.YesNo,
			                    MessageBoxIcon.Question,
			                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				_Colis.Vider();
				// The rebuild shows zero in the parcel column for every row once the parcel is
				// emptied.
				browseDetailsColis.GeneListe();
			}
		}
		
		private void vButtonBonPrepa_Click(object sender, EventArgs e)
		{
			// The preparation note covers the whole order, not only this parcel.
			BonsPreparation archiveBPR = new BonsPreparation(CurrentUser.Params, new CommandeClient[] {_Colis.Commande});
			
			VReporter.BuildAndPreview(this, archiveBPR, LoadPack.CurrentCulture);
		}
				
		private void vButtonEnvoiColis_Click(object sender, EventArgs e)
		{
			SaveAndClose(true);
		}
		
		/// <summary>
		/// SendColis is true for Envoyer and false for Valider. It decides whether the sending is
		/// confirmed and whether DialogResult is set on success.
		/// </summary>
		private void SaveAndClose(bool SendColis)
		{
			// Nothing is saved unless the chosen carrier exists.
			if (!this.avRechFileTransporteur.CheckMustExist(true))
				return;

			//Enregistrement de l'ID du colis
			this._Colis.IdColis = this.vTextBoxIDColis.Text;
			try
			{
				Traitment traitment = new Traitment();
				// Declared outside both delegates, so the completion handler can preview the
				// invoices the processing delegate produced.
				Factures factures = null;
				string no_transporteur = this.avRechFileTransporteur.Choix;
				// Owner is cast to PrepareCde without a check, so this form must be shown with a
				// PrepareCde as owner or the cast throws before any work starts.
				PrepareCde commande = (PrepareCde)Owner;
				
				// Runs inside the Traitment started by BeginExecute; the carrier number is read
				// from the control beforehand so the delegate does not touch that control.
				traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					//INfos du transporteur
					this._Colis.Transporteur = InfosTransporteur.CreateFromNo(Source, SGBDM.ListeConnexions, no_transporteur);
		
					//La livraison se fait a l'adresse de la commande client
					this._Colis.AdresseExpedition = this._Colis.Commande.AdresseLivraison;
					
					//profil d'expedition commande
					this._Colis.ProfilExpediteur = this._Colis.Commande.CurrentProfil;
		
					//Création du colis
					this._Colis.Commande.AddColis(this._Colis);
					
					//Pour Confirmer l'envoi des colis
					if (SendColis)
						this._Colis.Commande.ConfirmationEnvoiColis(Source,
					                                           CurrentUser.Params,
					                                           SGBDM.ListeConnexions,
					                                           this._Colis);
					//FACTURATION AUTOMATIQUE
					NoReturns nr = commande.RecordCommande(Source);
					// The colis is looked up again by its internal number after RecordCommande, so
					// invoices and the mail are built from the recorded colis, not from _Colis;
					// when no colis is found, neither is produced.
					string no_colis = nr.ReturnNo_Interne("si_colis");
					Colis colis = commande.CurrentCde.FindColisByNo(no_colis);
					if (colis != null)
					{
						// Invoices are built only when the user parameter AutoGenerateFacture is
						// set; otherwise factures stays null and nothing is previewed.
						if (Parametre.CurrentUser.Params.GetBool("AutoGenerateFacture"))
							factures = colis.GetFactures(Source, CurrentUser.Params, SGBDM.ListeConnexions);
						
						//ENVOIE DE MAIL
						RepEMail  mail = colis.GetMailEnvoi(Source, CurrentUser.Params, SGBDM.ListeConnexions);
						// The mail is queued for the replicator only when the parcel produced one.
						if (mail != null)
							SGBDM.Replicateur.EnqueueWork(Source, mail);
					}
				};
				
				// The form closes only when the processing ended without error; on error it stays
				// open. The invoices are previewed after Close, and only when AutoGenerateFacture
				// produced them.
				traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
				{
					if (Error == null)
					{
						if (!SendColis)
							this.DialogResult = DialogResult.OK;
						this.Close();
						if (factures != null)
							VReporter.BuildAndPreview(this, factures, LoadPack.CurrentCulture);
					}
				};
				
				// Starts the processing with this form as owner. The catch below covers setup and
				// start; failures inside the processing reach TraitmentComplete as Error.
				traitment.BeginExecute(this);
			}
			catch (Exception err)
			{
				RensarenLogs.logs.AddError(err);
			}
		}

		private void vButtonValider_Click(object sender, EventArgs e)
		{
			// DialogResult is set to OK only once the save has completed without error;
			// Envoyer leaves it unset.
			SaveAndClose(false);
		}
		
		private void vButtonAnnuler_Click(object sender, EventArgs e)
		{
			// DialogResult is Cancel here, through the button's DialogResult property.
			Close();
		}
		#endregion
		
		#region LoadBrowse


		/// <summary>
		/// Rebuilds every row on each GeneListe; lines with no ordered quantity are skipped.
		/// </summary>
		private void LoadBrowse(ref BListViewItem Selected, BListViewItemCollection Items)
		{
			// Rows are cleared and rebuilt from scratch on every call, so the counts always come
			// from the current _Colis.
			Items.Clear();

			foreach (LigneCommandeClient lc in _Colis.Commande)
			{
				foreach (DetailLigneCommandeClient dlc in lc)
				{
					if (dlc.Qte_cde > 0)
					{
						// Five cells, one per column in PosIndex order: model code, criterion,
						// size, shipped in this parcel, and remaining.
						BListViewItem bitem = new BListViewItem(5);
						bitem.Tag = dlc;
						
						bitem.data[0].donnee = lc.Produit.CodeModele;
						bitem.data[1].donnee = lc.Produit.FormatCritere(CurrentUser.Params);
						bitem.data[2].donnee = dlc.Taille.Libelle;

						// Column 3 shows this parcel's share and column 4 the line's remaining
						// quantity. For example, with 4 ordered, 1 in this parcel and 2 remaining,
						// the row shows 1 and 2 and is styled as still to deliver.
						bitem.data[3].donnee = _Colis.QueryQty(dlc);
						bitem.data[4].donnee = dlc.Qte_restante;
						
						// Rows still to deliver get style 2 on every column, drawn with bStyle1
						// whose colour is set from the theme in the constructor.
						if (dlc.Qte_restante > 0)
						{
							for (int i = 0; i < browseDetailsColis.Columns.Count; i++)
							{
								bitem.data[i].Apparence = 2;
							}
						}
						
						
						// The row is added before the selection check, so Selected can point to it
						// right away.
						Items.Add(bitem);					
						// The selection is carried over by NoDetail, since the rows are new
						// objects after each rebuild.
						if (Selected != null && ((DetailLigneCommandeClient)Selected.Tag).NoDetail == dlc.NoDetail)
								Selected = bitem;
					}
				}
			}
		}
		#endregion
	}
}
