/*
 * Edits one purchase row of the "achats" table for one member. The member number and names come
 * either from SetBrowseContext or from the row that ReceiptSQLData loads. CheckData checks the
 * store and sub-family pickers and copies the brand and size choices into working fields.
 * InstructionAdd and InstructionUpdate read those fields, so they reflect the current choices only
 * after CheckData has run. The size picker starts disabled and is enabled and filtered to a grid
 * each time a size grid is validated.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using RepGestionBase.Replication;
using TemplateRecord;
using MelnoBex;
using RepCommon;
using TemplateObjet.API;
using RenraLix;
using LoadResources;

namespace Clients
{
	/// <summary>
	/// Achat
	/// </summary>
	public class ModifAchat : RecordSQLObject
	{
		/// <summary>
		/// Owns the components created with it, such as filemembre, and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private VLabel vLabelNom;
		private VLabel vLabelMagasin;
		private AvRechFile avRechFileMagasin;
		private VGroupBox vGroupBoxMembre;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxNom;
		private VGroupBox vGroupBoxAchat;
		private AvRechFile avRechFileSsFamille;
		private VLabel vLabelSsFamille;
		private ObnoTor.AvDate avDateAchat;
		private VLabel vLabelDate;
		private VLabel vLabelQte;
		private AvRechFile avRechFileGT;
		private VLabel vLabelGT;
		private AvRechFile avRechFileMarque;
		private VLabel vLabelMarque;
		private VLabel vLabelPVtotal;
		private VLabel vLabelPV;
		private VLabel vLabelTaille;
		private AvRecherche avRechercheTaille;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxPrenom;
		private VLabel vLabelPrenom;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownPVtotal;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownPV;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownQte;
		/// <summary>
		/// Binds the two read-only name boxes to the "membre" table, while the quantity and price
		/// boxes are bound to this panel's own TableSchema.
		/// </summary>
		private LienSGBDM.UIs.FileSchema filemembre;

		//Variable de travail//
		///////////////////////
		private string 		_No_Membre	= "";												//No du tblMembre&Vendeur&Kilo&etc dans la liste.
		/// <summary>
		/// "%nil%" marks a value that was never chosen and is passed unchanged to the database
		/// instruction.
		/// </summary>
		private string		_LibTaille		= "%nil%";										  
		/// <summary>
		/// Filled only by CheckData from the size picker's choice; it keeps "%nil%" when no size is
		/// chosen.
		/// </summary>
		private string		_No_LibTaille	= "%nil%";										  
		/// <summary>
		/// Filled only by CheckData from the brand picker, so an empty brand choice leaves the last
		/// value.
		/// </summary>
		private string		_No_Marque	= "%nil%";										  

		/// <summary>
		/// Builds and lays out every child control; the browse context or a loaded row is applied
		/// afterwards.
		/// </summary>
		public ModifAchat()
		{
			InitializeComponent();
		}
		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifAchat));
            this.vGroupBoxMembre = new VGroupBox();
            this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelPrenom = new VLabel();
            this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelNom = new VLabel();
            this.vLabelMagasin = new VLabel();
            this.avRechFileMagasin = new AvRechFile();
            this.vGroupBoxAchat = new VGroupBox();
            this.vNumericUpDownPVtotal = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownPV = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownQte = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.avRechercheTaille = new RenraLix.AvRecherche();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vLabelTaille = new VLabel();
            this.vLabelPVtotal = new VLabel();
            this.vLabelPV = new VLabel();
            this.avRechFileGT = new AvRechFile();
            this.vLabelGT = new VLabel();
            this.avRechFileMarque = new AvRechFile();
            this.vLabelMarque = new VLabel();
            this.avRechFileSsFamille = new AvRechFile();
            this.vLabelSsFamille = new VLabel();
            this.avDateAchat = new ObnoTor.AvDate();
            this.vLabelDate = new VLabel();
            this.vLabelQte = new VLabel();
            this.filemembre = new LienSGBDM.UIs.FileSchema(this.components);
            this.vGroupBoxMembre.SuspendLayout();
            this.vGroupBoxAchat.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxMembre
            // 
            this.vGroupBoxMembre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxMembre.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxMembre.Controls.Add(this.vTextBoxPrenom);
            this.vGroupBoxMembre.Controls.Add(this.vLabelPrenom);
            this.vGroupBoxMembre.Controls.Add(this.vTextBoxNom);
            this.vGroupBoxMembre.Controls.Add(this.vLabelNom);
            this.vGroupBoxMembre.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxMembre.Name = "vGroupBoxMembre";
            this.vGroupBoxMembre.Size = new System.Drawing.Size(295, 68);
            this.vGroupBoxMembre.TabIndex = 0;
            this.vGroupBoxMembre.TabStop = false;
            this.vGroupBoxMembre.Text = "Membre";
            // 
            // vTextBoxPrenom
            // 
            this.vTextBoxPrenom.Champs = "prenom";
            this.vTextBoxPrenom.Enabled = false;
            this.vTextBoxPrenom.FileSchema = this.filemembre;
            this.vTextBoxPrenom.ForceColor = false;
            this.vTextBoxPrenom.Location = new System.Drawing.Point(150, 40);
            this.vTextBoxPrenom.Name = "vTextBoxPrenom";
            this.vTextBoxPrenom.Size = new System.Drawing.Size(135, 20);
            this.vTextBoxPrenom.TabIndex = 3;
            // 
            // vLabelPrenom
            // 
            this.vLabelPrenom.AutoSize = true;
            this.vLabelPrenom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPrenom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPrenom.Location = new System.Drawing.Point(147, 22);
            this.vLabelPrenom.Name = "vLabelPrenom";
            this.vLabelPrenom.Size = new System.Drawing.Size(43, 13);
            this.vLabelPrenom.TabIndex = 2;
            this.vLabelPrenom.Text = "&Prénom";
            // 
            // vTextBoxNom
            // 
            this.vTextBoxNom.Champs = "nom";
            this.vTextBoxNom.Enabled = false;
            this.vTextBoxNom.FileSchema = this.filemembre;
            this.vTextBoxNom.ForceColor = false;
            this.vTextBoxNom.Location = new System.Drawing.Point(9, 40);
            this.vTextBoxNom.Name = "vTextBoxNom";
            this.vTextBoxNom.Size = new System.Drawing.Size(135, 20);
            this.vTextBoxNom.TabIndex = 1;
            // 
            // vLabelNom
            // 
            this.vLabelNom.AutoSize = true;
            this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNom.Location = new System.Drawing.Point(6, 22);
            this.vLabelNom.Name = "vLabelNom";
            this.vLabelNom.Size = new System.Drawing.Size(29, 13);
            this.vLabelNom.TabIndex = 0;
            this.vLabelNom.Text = "&Nom";
            // 
            // vLabelMagasin
            // 
            this.vLabelMagasin.AutoSize = true;
            this.vLabelMagasin.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMagasin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMagasin.Location = new System.Drawing.Point(6, 24);
            this.vLabelMagasin.Name = "vLabelMagasin";
            this.vLabelMagasin.Size = new System.Drawing.Size(47, 13);
            this.vLabelMagasin.TabIndex = 0;
            this.vLabelMagasin.Text = "&Magasin";
            // 
            // avRechFileMagasin
            // 
            this.avRechFileMagasin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMagasin.IgnoreRef = "";
            this.avRechFileMagasin.Location = new System.Drawing.Point(9, 41);
            this.avRechFileMagasin.Name = "avRechFileMagasin";
            this.avRechFileMagasin.Size = new System.Drawing.Size(135, 21);
            this.avRechFileMagasin.TabIndex = 1;
            this.avRechFileMagasin.TableToUse = AvRechFile.table.Magasin;
            this.avRechFileMagasin.Titre = "";
            // 
            // vGroupBoxAchat
            // 
            this.vGroupBoxAchat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxAchat.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxAchat.Controls.Add(this.vNumericUpDownPVtotal);
            this.vGroupBoxAchat.Controls.Add(this.vNumericUpDownPV);
            this.vGroupBoxAchat.Controls.Add(this.vNumericUpDownQte);
            this.vGroupBoxAchat.Controls.Add(this.avRechercheTaille);
            this.vGroupBoxAchat.Controls.Add(this.vLabelTaille);
            this.vGroupBoxAchat.Controls.Add(this.vLabelMagasin);
            this.vGroupBoxAchat.Controls.Add(this.vLabelPVtotal);
            this.vGroupBoxAchat.Controls.Add(this.avRechFileMagasin);
            this.vGroupBoxAchat.Controls.Add(this.vLabelPV);
            this.vGroupBoxAchat.Controls.Add(this.avRechFileGT);
            this.vGroupBoxAchat.Controls.Add(this.vLabelGT);
            this.vGroupBoxAchat.Controls.Add(this.avRechFileMarque);
            this.vGroupBoxAchat.Controls.Add(this.vLabelMarque);
            this.vGroupBoxAchat.Controls.Add(this.avRechFileSsFamille);
            this.vGroupBoxAchat.Controls.Add(this.vLabelSsFamille);
            this.vGroupBoxAchat.Controls.Add(this.avDateAchat);
            this.vGroupBoxAchat.Controls.Add(this.vLabelDate);
            this.vGroupBoxAchat.Controls.Add(this.vLabelQte);
            this.vGroupBoxAchat.Location = new System.Drawing.Point(0, 74);
            this.vGroupBoxAchat.Name = "vGroupBoxAchat";
            this.vGroupBoxAchat.Size = new System.Drawing.Size(295, 210);
            this.vGroupBoxAchat.TabIndex = 1;
            this.vGroupBoxAchat.TabStop = false;
            this.vGroupBoxAchat.Text = "Achat";
            // 
            // vNumericUpDownPVtotal
            // 
            this.vNumericUpDownPVtotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownPVtotal.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownPVtotal.Champs = "pvt";
            this.vNumericUpDownPVtotal.FileSchema = this.TableSchema;
            this.vNumericUpDownPVtotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownPVtotal.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownPVtotal.Location = new System.Drawing.Point(208, 177);
            this.vNumericUpDownPVtotal.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.vNumericUpDownPVtotal.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownPVtotal.Name = "vNumericUpDownPVtotal";
            this.vNumericUpDownPVtotal.Negatif = true;
            this.vNumericUpDownPVtotal.SelectionLength = 0;
            this.vNumericUpDownPVtotal.SelectionStart = 0;
            this.vNumericUpDownPVtotal.Size = new System.Drawing.Size(77, 20);
            this.vNumericUpDownPVtotal.TabIndex = 17;
            this.vNumericUpDownPVtotal.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownPVtotal.ValueDouble = 0;
            this.vNumericUpDownPVtotal.ValueInt = 0;
            // 
            // vNumericUpDownPV
            // 
            this.vNumericUpDownPV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownPV.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownPV.Champs = "pv";
            this.vNumericUpDownPV.FileSchema = this.TableSchema;
            this.vNumericUpDownPV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownPV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownPV.Location = new System.Drawing.Point(108, 177);
            this.vNumericUpDownPV.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.vNumericUpDownPV.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownPV.Name = "vNumericUpDownPV";
            this.vNumericUpDownPV.SelectionLength = 0;
            this.vNumericUpDownPV.SelectionStart = 0;
            this.vNumericUpDownPV.Size = new System.Drawing.Size(77, 20);
            this.vNumericUpDownPV.TabIndex = 15;
            this.vNumericUpDownPV.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownPV.ValueDouble = 0;
            this.vNumericUpDownPV.ValueInt = 0;
            // 
            // vNumericUpDownQte
            // 
            this.vNumericUpDownQte.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownQte.Champs = "qt_vte";
            this.vNumericUpDownQte.FileSchema = this.TableSchema;
            this.vNumericUpDownQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownQte.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownQte.Location = new System.Drawing.Point(9, 177);
            this.vNumericUpDownQte.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericUpDownQte.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownQte.Name = "vNumericUpDownQte";
            this.vNumericUpDownQte.Negatif = true;
            this.vNumericUpDownQte.SelectionLength = 0;
            this.vNumericUpDownQte.SelectionStart = 0;
            this.vNumericUpDownQte.Size = new System.Drawing.Size(71, 20);
            this.vNumericUpDownQte.TabIndex = 13;
            this.vNumericUpDownQte.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownQte.ValueDouble = 0;
            this.vNumericUpDownQte.ValueInt = 0;
            // 
            // avRechercheTaille
            // 
            this.avRechercheTaille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheTaille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheTaille.BaseModifier = "";
            this.avRechercheTaille.Champ = "libelle";
            this.avRechercheTaille.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.avRechercheTaille.Enabled = false;
            this.avRechercheTaille.FormSize = new System.Drawing.Size(300, 200);
            this.avRechercheTaille.IgnoreRef = "";
            this.avRechercheTaille.Location = new System.Drawing.Point(150, 131);
            this.avRechercheTaille.Name = "avRechercheTaille";
            this.avRechercheTaille.RefInterne = "no_libtaille";
            this.avRechercheTaille.Size = new System.Drawing.Size(135, 21);
            this.avRechercheTaille.SqlAddTable = "libtaille";
            this.avRechercheTaille.SqlChampDeReference = "no_libtaille";
            this.avRechercheTaille.TabIndex = 11;
            this.avRechercheTaille.Table = "libtaille";
            this.avRechercheTaille.Titre = "Sélection d\'une taille";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = -1;
            this.browseColumnHeader1.Text = "Libellé";
            this.browseColumnHeader1.Width = 120;
            // 
            // vLabelTaille
            // 
            this.vLabelTaille.AutoSize = true;
            this.vLabelTaille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTaille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTaille.Location = new System.Drawing.Point(146, 114);
            this.vLabelTaille.Name = "vLabelTaille";
            this.vLabelTaille.Size = new System.Drawing.Size(32, 13);
            this.vLabelTaille.TabIndex = 10;
            this.vLabelTaille.Text = "&Taille";
            // 
            // vLabelPVtotal
            // 
            this.vLabelPVtotal.AutoSize = true;
            this.vLabelPVtotal.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPVtotal.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPVtotal.Location = new System.Drawing.Point(205, 161);
            this.vLabelPVtotal.Name = "vLabelPVtotal";
            this.vLabelPVtotal.Size = new System.Drawing.Size(70, 13);
            this.vLabelPVtotal.TabIndex = 16;
            this.vLabelPVtotal.Text = "P.V. total &réel";
            // 
            // vLabelPV
            // 
            this.vLabelPV.AutoSize = true;
            this.vLabelPV.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPV.Location = new System.Drawing.Point(105, 161);
            this.vLabelPV.Name = "vLabelPV";
            this.vLabelPV.Size = new System.Drawing.Size(27, 13);
            this.vLabelPV.TabIndex = 14;
            this.vLabelPV.Text = "P.&V.";
            // 
            // avRechFileGT
            // 
            this.avRechFileGT.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileGT.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileGT.IgnoreRef = "";
            this.avRechFileGT.Location = new System.Drawing.Point(9, 131);
            this.avRechFileGT.Name = "avRechFileGT";
            this.avRechFileGT.Size = new System.Drawing.Size(135, 21);
            this.avRechFileGT.TabIndex = 9;
            this.avRechFileGT.TableToUse = AvRechFile.table.Grille_tailles;
            this.avRechFileGT.Titre = "";
            this.avRechFileGT.DataValidated += new System.EventHandler(this.avRechFileGT_DataValidated);
            // 
            // vLabelGT
            // 
            this.vLabelGT.AutoSize = true;
            this.vLabelGT.BackColor = System.Drawing.Color.Transparent;
            this.vLabelGT.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelGT.Location = new System.Drawing.Point(6, 114);
            this.vLabelGT.Name = "vLabelGT";
            this.vLabelGT.Size = new System.Drawing.Size(74, 13);
            this.vLabelGT.TabIndex = 8;
            this.vLabelGT.Text = "&Grille de tailles";
            // 
            // avRechFileMarque
            // 
            this.avRechFileMarque.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMarque.IgnoreRef = "";
            this.avRechFileMarque.Location = new System.Drawing.Point(150, 85);
            this.avRechFileMarque.Name = "avRechFileMarque";
            this.avRechFileMarque.Size = new System.Drawing.Size(135, 21);
            this.avRechFileMarque.TabIndex = 7;
            this.avRechFileMarque.TableToUse = AvRechFile.table.Marque;
            this.avRechFileMarque.Titre = "";
            // 
            // vLabelMarque
            // 
            this.vLabelMarque.AutoSize = true;
            this.vLabelMarque.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMarque.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMarque.Location = new System.Drawing.Point(147, 68);
            this.vLabelMarque.Name = "vLabelMarque";
            this.vLabelMarque.Size = new System.Drawing.Size(43, 13);
            this.vLabelMarque.TabIndex = 6;
            this.vLabelMarque.Text = "&Marque";
            // 
            // avRechFileSsFamille
            // 
            this.avRechFileSsFamille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSsFamille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSsFamille.IgnoreRef = "";
            this.avRechFileSsFamille.Location = new System.Drawing.Point(150, 41);
            this.avRechFileSsFamille.Name = "avRechFileSsFamille";
            this.avRechFileSsFamille.Size = new System.Drawing.Size(135, 21);
            this.avRechFileSsFamille.TabIndex = 3;
            this.avRechFileSsFamille.TableToUse = AvRechFile.table.SousFamille;
            this.avRechFileSsFamille.Titre = "";
            // 
            // vLabelSsFamille
            // 
            this.vLabelSsFamille.AutoSize = true;
            this.vLabelSsFamille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSsFamille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSsFamille.Location = new System.Drawing.Point(147, 24);
            this.vLabelSsFamille.Name = "vLabelSsFamille";
            this.vLabelSsFamille.Size = new System.Drawing.Size(63, 13);
            this.vLabelSsFamille.TabIndex = 2;
            this.vLabelSsFamille.Text = "&Sous famille";
            // 
            // avDateAchat
            // 
            this.avDateAchat.BackColor = System.Drawing.SystemColors.Control;
            this.avDateAchat.DateMin = ((ObnoTor.AvDate)(null));
            this.avDateAchat.Location = new System.Drawing.Point(9, 86);
            this.avDateAchat.Name = "avDateAchat";
            this.avDateAchat.Size = new System.Drawing.Size(135, 21);
            this.avDateAchat.TabIndex = 5;
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(5, 69);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(68, 13);
            this.vLabelDate.TabIndex = 4;
            this.vLabelDate.Text = "&Date d\'achat";
            // 
            // vLabelQte
            // 
            this.vLabelQte.AutoSize = true;
            this.vLabelQte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelQte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelQte.Location = new System.Drawing.Point(6, 161);
            this.vLabelQte.Name = "vLabelQte";
            this.vLabelQte.Size = new System.Drawing.Size(47, 13);
            this.vLabelQte.TabIndex = 12;
            this.vLabelQte.Text = "&Quantité";
            // 
            // filemembre
            // 
            this.filemembre.Table = "membre";
            // 
            // ModifAchat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vGroupBoxAchat);
            this.Controls.Add(this.vGroupBoxMembre);
            this.IdTable = "a.no_achats";
            this.MinimumSize = new System.Drawing.Size(295, 284);
            this.Name = "ModifAchat";
            this.Size = new System.Drawing.Size(295, 284);
            this.SqlSelect = resources.GetString("$this.SqlSelect");
            this.vGroupBoxMembre.ResumeLayout(false);
            this.vGroupBoxMembre.PerformLayout();
            this.vGroupBoxAchat.ResumeLayout(false);
            this.vGroupBoxAchat.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Variables TemplateRecord
		/// <summary>
		/// The table name the record base class works against; the select and id column are set in
		/// InitializeComponent.
		/// </summary>
		protected override string GetSQLTableName()
		{
			return "achats";
		}

		protected override string GetTitleOnCreate()
		{
			// The title is passed through LoadPack.Translate, so it follows the loaded language
			// pack.
			return LoadPack.Translate("Création d'un achat");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'un achat");
		}

		/// <summary>
		/// Only the member number and the name boxes are set here; the purchase fields keep
		/// whatever they held.
		/// </summary>
		public override void SetBrowseContext(object Data)
		{
			// Data must be a string array with at least three entries: member number, last name,
			// first name.
			string[] Donnees = (string[]) Data;	
			_No_Membre						= Donnees[0];
			// The last name is shown in upper case and the first name through FormatString.Style,
			// the same way as in ReceiptSQLData.
			vTextBoxNom.Text					= Donnees[1].ToUpper();										
			vTextBoxPrenom.Text				= FormatString.Style(Donnees[2]);
		}

		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			base.ReceiptSQLData (SqlDatas);
			// Indexes follow the column order of SqlSelect; reordering that query shifts every
			// field below.
			_No_Membre						= SqlDatas[ 0];
			vTextBoxNom.Text					= SqlDatas[ 1].ToUpper();
			vTextBoxPrenom.Text				= FormatString.Style(SqlDatas[ 2]);
			avRechFileSsFamille.Choix			= SqlDatas[ 3]; 
			avRechFileMarque.Choix			= SqlDatas[ 4]; 
			avRechFileMagasin.Choix			= SqlDatas[ 5]; 
			// The date text is read through StringSQL, so it must be in the format that helper
			// expects.
			avDateAchat.Date					= StringSQL.FromSQLDateTime(SqlDatas[6]); 
			// Convert throws if the quantity column is empty or not numeric.
			vNumericUpDownQte.Value			= Convert.ToInt32(SqlDatas[7]);
			vNumericUpDownPV.Value			= Convert.ToDecimal(SqlDatas[8]); 
			vNumericUpDownPVtotal.Value		= Convert.ToDecimal(SqlDatas[9]); 
			// Restoring the size choice lets a later CheckData copy it into _No_LibTaille and
			// replace _LibTaille with the picker's text.
			avRechercheTaille.Choix 			= SqlDatas[10];
			// The size label is kept as loaded, so an update without a new size sends it back
			// unchanged.
			_LibTaille						= SqlDatas[11]; 
			avRechFileGT.Choix 				= SqlDatas[12];
		}
        #endregion

        #region Variables TemplateRecord
        /// <summary>
        /// Vérifie la validité des données avant la saisie.
        /// </summary>
        /// <returns>Retourne True si cela est valide.</returns> 
        protected override bool CheckData()
        {
            // Starts valid and turns false if either required picker fails its existence check.
            bool IsValid = true;
            // Both checks always run, without short-circuiting, so the store and sub-family fields
            // each flag their own error in one pass.
            if((avRechFileMagasin.CheckMustExist(true)) == false)
                IsValid = false;
            if((avRechFileSsFamille.CheckMustExist(true)) == false)
                IsValid = false;
            // An empty brand or size leaves the previous value, so "%nil%" is sent when none was
            // ever chosen.
            if(avRechFileMarque.Choix != "")
                _No_Marque = avRechFileMarque.Choix;
            if(avRechercheTaille.Choix != "")
            {
                _No_LibTaille = avRechercheTaille.Choix;
                _LibTaille = avRechercheTaille.Text;
            }
            // Brand and size never make the data invalid; only the store and sub-family checks
            // decide the result.
            return IsValid;
        }

        /// <summary>
        /// The quantity is sent as an int, converted from the control's decimal value.
        /// </summary>
        protected override Instruction InstructionAdd()
        {
            // The argument order must match GestionBase.Add.Achats; the four fixed "%nil%" values
            // fill columns this panel never edits.
            return GestionBase.Add.Achats(_No_Membre,avRechFileSsFamille.Choix,_No_Marque,
                avRechFileMagasin.Choix,"%nil%","%nil%",avDateAchat.Date,"%nil%","%nil%",
                Convert.ToInt32(vNumericUpDownQte.Value),
                vNumericUpDownPV.Value,
                vNumericUpDownPVtotal.Value,_LibTaille,_No_LibTaille);
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            // The same arguments as the add, plus the record reference taken from _Reference.
            return GestionBase.Update.Achats(_No_Membre, avRechFileSsFamille.Choix, _No_Marque,
                avRechFileMagasin.Choix, "%nil%", "%nil%", avDateAchat.Date, "%nil%", "%nil%",
                Convert.ToInt32(vNumericUpDownQte.Value),
                vNumericUpDownPV.Value,
                vNumericUpDownPVtotal.Value, _LibTaille, _No_LibTaille, _Reference.ToString());
        }

        /// <summary>
        /// The reference and quarantine values are passed straight through to the delete
        /// instruction.
        /// </summary>
        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Achats(reference, Quarantaine);
        }
        #endregion

        #region Fonctions Internes
        /// <summary>
        /// Wired to the grid picker's DataValidated event in InitializeComponent.
        /// </summary>
        private void avRechFileGT_DataValidated(object sender, System.EventArgs e)
        {
            ValidationGT();
        }

        /// <summary>
        /// Enables the size picker and limits it to the validated grid. For example, grid choice 7
        /// gives the filter "no_grille_taille = '7'".
        /// </summary>
        private void ValidationGT()
        {
            // A size already picked belongs to the previous grid, so it is cleared before the new
            // filter applies; on the first validation the field is still disabled and keeps its
            // value.
            if (avRechercheTaille.Enabled == true)
                avRechercheTaille.ResetObject();
            // From here on, a later grid validation finds the picker enabled and clears the old
            // size.
            avRechercheTaille.Enabled = true;
            // The size list is limited to the chosen grid; doubling quotes keeps the literal
            // intact, and a null choice filters on an empty grid number.
            avRechercheTaille.SqlAddWhere = string.Format("no_grille_taille = '{0}'", (avRechFileGT.Choix ?? "").Replace("'", "''"));
        }
        #endregion
    }
}
