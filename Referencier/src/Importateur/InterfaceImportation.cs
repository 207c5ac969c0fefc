/*
 * Imports a chosen file through a referencier profile, with one tab for each import kind: models,
 * orders, receptions, receptions on orders, price changes, transfers, sales and a set of other
 * tables. When a referencier is validated, a background query loads its import options, its
 * supplier and how many brands that supplier has. Those values then enable or disable the default
 * inputs, so fields that come from the file are not asked for. Every import button goes through
 * _Importation: inputs are checked, an extractor is built for the kind, and a check pass runs
 * before a separate import pass. Model imports then open the flagged reference-table screens one
 * at a time and finish with a save pass. Some choices are saved to and read back from the user's
 * settings around the form's XML save and load.
 */
namespace Referencier.Importateur
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	using System.Data;
	using System.Data.SqlClient;
	using MelnoBex;
	
	using DesignProgress;
	using TemplateObjet;
	using mellaNia;
	using mellaNia.Utilitaire;	
	using ObnoTor;
	using ObnoTor.VirtualForms;
	using RenraLix;
	using logger;
	
	using T=Templates;
	using DesignProgress;
	using RepGestionBase.Utilitaire;
	using RepGestionSQL;
	using RepCommon;
	using LoadResources;
	using Referencier.Utilitaires;
	using LIST_LOG=LogApplicatif.ListeLog;
	using Common=mellaNia.Common;
	using Parametre;

	/// <summary>
	/// Members such as vToolTip, NomDeSauveGarde and the ApresLectureXml and AvantSauvegardXml
	/// events are not declared in this class, so they come from the VForm base.
	/// </summary>
	public class InterfaceImportation : ObnoTor.VForm
	{
		/// <summary>
		/// fileEntcde and fileEntmvt are created with this container, so they are released with it
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private MelnoBex.Templates.VButtonTemplate vClose;
		private MelnoBex.VTabControl vTabControl1;
		private MelnoBex.VTabPage vTabPage1;
		private MelnoBex.VTabPage vTabPage2;
		private MelnoBex.VTabPage vTabPage3;
		private MelnoBex.VTabPage vTabPage4;
		private MelnoBex.VTabPage vTabPage5;
		private MelnoBex.VTabPage vTabPage6;
		/// <summary>
		/// The path of the file to import; _Verification flags it when it is empty or does not
		/// exist, and _Importation passes it to both passes through the context array.
		/// </summary>
		private RenraLix.AvFichier avFichier1;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VLabel vLabel2;
		/// <summary>
		/// Its DataValidated event starts the query that loads the referencier's options, its
		/// supplier and its brand count.
		/// </summary>
		private RenraLix.AvRechFile avReferencier;
		private MelnoBex.VButton vBModele;
		private MelnoBex.VButton vBCde;
		private MelnoBex.VButton vBRec;
		private MelnoBex.VButton vRecCde;
		private MelnoBex.VButton vBPrix;
		private MelnoBex.VButton vBVente;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VLabel vLabel3;
		private RenraLix.AvRechFile avCollection;
		private RenraLix.AvRechFile avSaison;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VLabel vLabel5;
		/// <summary>
		/// Store selection for the models tab; when its list is rebuilt, BrowseGenerated calls
		/// _ControlAffichage so the field state is applied again.
		/// </summary>
		private LanveTo.AvMultiMag avMultiMagModele;
		private MelnoBex.VLabel vLabel6;
		private RenraLix.AvRechFile avMagasinCde;
		/// <summary>
		/// This numeric input and the other coefficient and fee inputs name a column through Champs
		/// and a table description through FileSchema. All three coefficient inputs are set to 1 in
		/// the constructor.
		/// </summary>
		private LienSGBDM.UIs.SchemaNumericUpDown vCoef_PaCde;
		private ObnoTor.AvDate avDateLivPre;
		private MelnoBex.VLabel vLabel8;
		private ObnoTor.AvDate avDateCde;
		private MelnoBex.VLabel vLabel7;
		/// <summary>
		/// These table descriptions are only pointed to by the numeric inputs: entcde for the order
		/// coefficient, and entmvt for the reception coefficients and fees.
		/// </summary>
		private LienSGBDM.UIs.FileSchema fileEntcde;
		private LienSGBDM.UIs.FileSchema fileEntmvt;
		private MelnoBex.VLabel vLabel10;
		private MelnoBex.VSeparator vSeparator4;
		private MelnoBex.VSeparator vSeparator3;
		private MelnoBex.VSeparator vSeparator2;
		private MelnoBex.VSeparator vSeparator5;
		private MelnoBex.VSeparator vSeparator6;
		private MelnoBex.VLabel vLabel14;
		private MelnoBex.VSeparator vSeparator7;
		private MelnoBex.VLabel vLabel15;
		private MelnoBex.VLabel vLabel11;
		private RenraLix.AvRechFile avMagasinRec;		
		private LienSGBDM.UIs.SchemaNumericUpDown vCoef_PaRec;
		private ObnoTor.AvDate avDateRec;
		private MelnoBex.VLabel vLabel13;
		private LienSGBDM.UIs.SchemaNumericUpDown vFraisRec;
		private MelnoBex.VSeparator vSeparator13;
		private MelnoBex.VLabel vLabel21;
		private LienSGBDM.UIs.SchemaNumericUpDown vFraisRecCde;
		private MelnoBex.VLabel vLabel23;
		private MelnoBex.VSeparator vSeparator11;
		private MelnoBex.VSeparator vSeparator12;
		private MelnoBex.VLabel vLabel22;
		private ObnoTor.AvDate avDateRecCde;
		private LienSGBDM.UIs.SchemaNumericUpDown vCoef_PaRecCde;
		private MelnoBex.VLabel vLabel24;
		private RenraLix.AvRechFile avMagasinRecCde;
		private LanveTo.AvMultiMag avMultiMagPrix;
		private MelnoBex.VLabel vLabel16;
		private MelnoBex.VLabel vLabel17;
		/// <summary>
		/// The brand lookup joins lienfourmarque. Once a referencier is loaded it is narrowed to
		/// that referencier's supplier, and it is filled in and disabled when that supplier has a
		/// single brand.
		/// </summary>
		private RenraLix.AvRecherche avMarque;
		/// <summary>
		/// Its SelectedItem is unboxed straight to TypeCde in _Importation, so an order type must
		/// be selected before an order import.
		/// </summary>
		private MelnoBex.AvComboBoxEnum avTypeCde;
		private MelnoBex.VLabel vLabel18;
		private ObnoTor.AvDate avDatePrix;
		private MelnoBex.VLabel vLabel9;
		private RenraLix.AvRechFile avRechSousFamille;
		private MelnoBex.VLabel vLabel12;
		/// <summary>
		/// This box, vCheckModif and vSansModifStock are passed as they stand to the sales
		/// extractor; the form reads them nowhere else.
		/// </summary>
		private MelnoBex.VCheckBox vCheckVente;
		private MelnoBex.VCheckBox vCheckModif;
		private RenraLix.AvRechFile avVendeur;
		private MelnoBex.VLabel vLabel19;
		private MelnoBex.VTabPage vTabPage7;
		/// <summary>
		/// Options on the Autres tab. vAutres_Click starts one _Importation for each option that is
		/// checked, in a fixed order.
		/// </summary>
		private MelnoBex.VRadioButton vCheckRFS;
		private MelnoBex.VRadioButton vCheckMagasin;
		private MelnoBex.VRadioButton vCheckMarque;
		private MelnoBex.VRadioButton vCheckCollection;
		private MelnoBex.VRadioButton vCheckSaison;
		private MelnoBex.VRadioButton vCheckCat4;
		private MelnoBex.VRadioButton vCheckCat3;
		private MelnoBex.VRadioButton vCheckCat2;
		private MelnoBex.VRadioButton vCheckCat1;
		private MelnoBex.VButton vAutres;
		/// <summary>
		/// Ticking it enables avRechMonnaies. Both are then passed to most extractors and restored
		/// from the user settings after the XML is read.
		/// </summary>
		private MelnoBex.VCheckBox vCheckMonnaies;
		/// <summary>
		/// Disabled at design time; only vCheckMonnaies_CheckedChanged enables it.
		/// </summary>
		private RenraLix.AvRechFile avRechMonnaies;
		private MelnoBex.VButton vCal;
		private MelnoBex.VButton vButton1;
		private MelnoBex.VButton vButton2;

		/// <summary>
		/// Last inputs of the coefficient calculator, one array per tab: 0 for orders (vCal), 1 for
		/// receptions (vButton1), 2 for receptions on orders (vButton2). Each stays null until the
		/// calculator has returned OK once for its tab.
		/// </summary>
		private decimal[] _Values0;
		private decimal[] _Values1;
		private decimal[] _Values2;

		/// <summary>
		/// Each is filled by reference by CalCulCoef.GetValues together with the matching _Values
		/// array.
		/// </summary>
		private int _TagValeurs0;
		private int _TagValeurs1;
		private int _TagValeurs2;
		private MelnoBex.VCheckBox vSansModifStock;

		/// <summary>
		/// Closed and set back to null at the start of each _Verification and when the form closes.
		/// </summary>
		private VCtrlHotSpot _VCtrlHotSpot1;
		private VCtrlHotSpot _VCtrlHotSpot2;
		private MelnoBex.VRadioButton vRadioRef;
		private MelnoBex.VRadioButton vRadioCarteP;
		private MelnoBex.VRadioButton vRadioInventaire;
		private MelnoBex.VRadioButton vRadioChCad;
		private MelnoBex.VTabPage vTabPage8;
		/// <summary>
		/// Transfer kind over RepCommon.OpTra. _Importation unboxes its SelectedItem to OpTra, so a
		/// kind must be selected before a transfer import.
		/// </summary>
		private MelnoBex.AvComboBoxEnum avOptra;
		private MelnoBex.VLabel vLabel20;
		private MelnoBex.VLabel vLabel25;
		/// <summary>
		/// The receiving store and the sending store below are disabled at design time.
		/// _ControlAffichage enables each one only when the referencier options do not mark it as
		/// taken from the file.
		/// </summary>
		private RenraLix.AvRechFile avMagasinR;
		private RenraLix.AvRechFile avMagasinE;
		private MelnoBex.VLabel vLabel26;
		private MelnoBex.VButton vBTransfert;

		/// <summary>
		/// Import options of the validated referencier, built from its stored XML. It stays null
		/// until the first lookup succeeds, and while it is null _ControlAffichage changes nothing.
		/// Every extractor receives it as it stands.
		/// </summary>
		private Common.OptionImp _OptionImp;
		/// <summary>
		/// Number of brands linked to the referencier's supplier. A value of 1 means
		/// _MarqueSiUnique holds that brand and the brand field gets locked.
		/// </summary>
		private int _NombreMarque;
		private string _MarqueSiUnique = "";
		/// <summary>
		/// The referencier's supplier number, used both as the brand lookup filter and in its extra
		/// SQL condition.
		/// </summary>
		private string _No_Fournisseur = "";

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose call; the base class is
			// called on both paths.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vClose = new MelnoBex.Templates.VButtonTemplate();
			this.vTabControl1 = new MelnoBex.VTabControl();
			this.vTabPage1 = new MelnoBex.VTabPage();
			this.vLabel5 = new MelnoBex.VLabel();
			this.avMultiMagModele = new LanveTo.AvMultiMag();
			this.avSaison = new RenraLix.AvRechFile();
			this.vBModele = new MelnoBex.VButton();
			this.vLabel4 = new MelnoBex.VLabel();
			this.vTabPage2 = new MelnoBex.VTabPage();
			this.vCal = new MelnoBex.VButton();
			this.avTypeCde = new MelnoBex.AvComboBoxEnum();
			this.vLabel18 = new MelnoBex.VLabel();
			this.vSeparator4 = new MelnoBex.VSeparator();
			this.vSeparator3 = new MelnoBex.VSeparator();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vLabel10 = new MelnoBex.VLabel();
			this.vCoef_PaCde = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.fileEntcde = new LienSGBDM.UIs.FileSchema(this.components);
			this.avDateLivPre = new ObnoTor.AvDate();
			this.vLabel8 = new MelnoBex.VLabel();
			this.avDateCde = new ObnoTor.AvDate();
			this.vLabel7 = new MelnoBex.VLabel();
			this.avMagasinCde = new RenraLix.AvRechFile();
			this.vLabel6 = new MelnoBex.VLabel();
			this.vBCde = new MelnoBex.VButton();
			this.vTabPage3 = new MelnoBex.VTabPage();
			this.vButton1 = new MelnoBex.VButton();
			this.vLabel13 = new MelnoBex.VLabel();
			this.vFraisRec = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.fileEntmvt = new LienSGBDM.UIs.FileSchema(this.components);
			this.vSeparator5 = new MelnoBex.VSeparator();
			this.vBRec = new MelnoBex.VButton();
			this.vSeparator6 = new MelnoBex.VSeparator();
			this.vLabel14 = new MelnoBex.VLabel();
			this.vSeparator7 = new MelnoBex.VSeparator();
			this.vLabel15 = new MelnoBex.VLabel();
			this.vLabel11 = new MelnoBex.VLabel();
			this.avMagasinRec = new RenraLix.AvRechFile();
			this.vCoef_PaRec = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.avDateRec = new ObnoTor.AvDate();
			this.vTabPage4 = new MelnoBex.VTabPage();
			this.vButton2 = new MelnoBex.VButton();
			this.vSeparator13 = new MelnoBex.VSeparator();
			this.vLabel21 = new MelnoBex.VLabel();
			this.vRecCde = new MelnoBex.VButton();
			this.vFraisRecCde = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabel23 = new MelnoBex.VLabel();
			this.vSeparator11 = new MelnoBex.VSeparator();
			this.vSeparator12 = new MelnoBex.VSeparator();
			this.vLabel22 = new MelnoBex.VLabel();
			this.avDateRecCde = new ObnoTor.AvDate();
			this.vCoef_PaRecCde = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabel24 = new MelnoBex.VLabel();
			this.avMagasinRecCde = new RenraLix.AvRechFile();
			this.vTabPage5 = new MelnoBex.VTabPage();
			this.avDatePrix = new ObnoTor.AvDate();
			this.avMultiMagPrix = new LanveTo.AvMultiMag();
			this.vLabel9 = new MelnoBex.VLabel();
			this.vLabel16 = new MelnoBex.VLabel();
			this.vBPrix = new MelnoBex.VButton();
			this.vTabPage8 = new MelnoBex.VTabPage();
			this.vBTransfert = new MelnoBex.VButton();
			this.avOptra = new MelnoBex.AvComboBoxEnum();
			this.vLabel20 = new MelnoBex.VLabel();
			this.vLabel25 = new MelnoBex.VLabel();
			this.avMagasinR = new RenraLix.AvRechFile();
			this.avMagasinE = new RenraLix.AvRechFile();
			this.vLabel26 = new MelnoBex.VLabel();
			this.vTabPage6 = new MelnoBex.VTabPage();
			this.vSansModifStock = new MelnoBex.VCheckBox();
			this.avVendeur = new RenraLix.AvRechFile();
			this.vLabel19 = new MelnoBex.VLabel();
			this.vCheckModif = new MelnoBex.VCheckBox();
			this.avRechSousFamille = new RenraLix.AvRechFile();
			this.vLabel12 = new MelnoBex.VLabel();
			this.vCheckVente = new MelnoBex.VCheckBox();
			this.vBVente = new MelnoBex.VButton();
			this.vTabPage7 = new MelnoBex.VTabPage();
			this.vRadioChCad = new MelnoBex.VRadioButton();
			this.vRadioInventaire = new MelnoBex.VRadioButton();
			this.vRadioCarteP = new MelnoBex.VRadioButton();
			this.vRadioRef = new MelnoBex.VRadioButton();
			this.vCheckRFS = new MelnoBex.VRadioButton();
			this.vCheckMagasin = new MelnoBex.VRadioButton();
			this.vCheckMarque = new MelnoBex.VRadioButton();
			this.vCheckCollection = new MelnoBex.VRadioButton();
			this.vCheckSaison = new MelnoBex.VRadioButton();
			this.vCheckCat4 = new MelnoBex.VRadioButton();
			this.vCheckCat3 = new MelnoBex.VRadioButton();
			this.vCheckCat2 = new MelnoBex.VRadioButton();
			this.vCheckCat1 = new MelnoBex.VRadioButton();
			this.vAutres = new MelnoBex.VButton();
			this.avCollection = new RenraLix.AvRechFile();
			this.avFichier1 = new RenraLix.AvFichier();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vLabel2 = new MelnoBex.VLabel();
			this.avReferencier = new RenraLix.AvRechFile();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vLabel17 = new MelnoBex.VLabel();
			this.avMarque = new RenraLix.AvRecherche();
			this.vCheckMonnaies = new MelnoBex.VCheckBox();
			this.avRechMonnaies = new RenraLix.AvRechFile();
			this.vTabControl1.SuspendLayout();
			this.vTabPage1.SuspendLayout();
			this.vTabPage2.SuspendLayout();
			this.vTabPage3.SuspendLayout();
			this.vTabPage4.SuspendLayout();
			this.vTabPage5.SuspendLayout();
			this.vTabPage8.SuspendLayout();
			this.vTabPage6.SuspendLayout();
			this.vTabPage7.SuspendLayout();
			this.SuspendLayout();
			// 
			// vClose
			// 
			this.vClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vClose.IconSize = 32;
			this.vClose.Image = null;
			this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vClose.ImageFromIconPack = "Fermer";
			this.vClose.Location = new System.Drawing.Point(497, 379);
			this.vClose.MultiLineLabel = true;
			this.vClose.Name = "vClose";
			this.vClose.Size = new System.Drawing.Size(75, 23);
			this.vClose.TabIndex = 8;
			this.vClose.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
			this.vClose.UseVisualStyleBackColor = true;
			this.vClose.Click += new System.EventHandler(this.vClose_Click);
			// 
			// vTabControl1
			// 
			this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTabControl1.Controls.Add(this.vTabPage1);
			this.vTabControl1.Controls.Add(this.vTabPage2);
			this.vTabControl1.Controls.Add(this.vTabPage3);
			this.vTabControl1.Controls.Add(this.vTabPage4);
			this.vTabControl1.Controls.Add(this.vTabPage5);
			this.vTabControl1.Controls.Add(this.vTabPage8);
			this.vTabControl1.Controls.Add(this.vTabPage6);
			this.vTabControl1.Controls.Add(this.vTabPage7);
			this.vTabControl1.Location = new System.Drawing.Point(12, 115);
			this.vTabControl1.Name = "vTabControl1";
			this.vTabControl1.SelectedIndex = 0;
			this.vTabControl1.Size = new System.Drawing.Size(560, 258);
			this.vTabControl1.TabIndex = 7;
			this.vToolTip.SetToolTip(this.vTabControl1, "");
			this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
			// 
			// vTabPage1
			// 
			this.vTabPage1.Controls.Add(this.vLabel5);
			this.vTabPage1.Controls.Add(this.avMultiMagModele);
			this.vTabPage1.Controls.Add(this.avSaison);
			this.vTabPage1.Controls.Add(this.vBModele);
			this.vTabPage1.Controls.Add(this.vLabel4);
			this.vTabPage1.Location = new System.Drawing.Point(4, 22);
			this.vTabPage1.Name = "vTabPage1";
			this.vTabPage1.Size = new System.Drawing.Size(552, 232);
			this.vTabPage1.TabIndex = 0;
			this.vTabPage1.Text = "Modèles";
			this.vToolTip.SetToolTip(this.vTabPage1, "");
			// 
			// vLabel5
			// 
			this.vLabel5.BackColor = System.Drawing.Color.Transparent;
			this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel5.Location = new System.Drawing.Point(0, 32);
			this.vLabel5.Name = "vLabel5";
			this.vLabel5.Size = new System.Drawing.Size(302, 21);
			this.vLabel5.TabIndex = 2;
			this.vLabel5.Text = "Sélection des magasins par défaut";
			this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel5, "");
			// 
			// avMultiMagModele
			// 
			this.avMultiMagModele.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avMultiMagModele.BackColor = System.Drawing.SystemColors.Control;
			this.avMultiMagModele.Location = new System.Drawing.Point(3, 56);
			this.avMultiMagModele.Name = "avMultiMagModele";
			this.avMultiMagModele.Size = new System.Drawing.Size(546, 144);
			this.avMultiMagModele.TabIndex = 3;
			this.vToolTip.SetToolTip(this.avMultiMagModele, "");
			this.avMultiMagModele.BrowseGenerated += new System.EventHandler(this.avMultiMagModele_BrowseGenerated);
			// 
			// avSaison
			// 
			this.avSaison.BackColor = System.Drawing.SystemColors.Control;
			this.avSaison.FormSize = new System.Drawing.Size(0, 0);
			this.avSaison.IgnoreRef = "";
			this.avSaison.Location = new System.Drawing.Point(129, 8);
			this.avSaison.Name = "avSaison";
			this.avSaison.PreActiveRechereche = false;
			this.avSaison.Size = new System.Drawing.Size(176, 21);
			this.avSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
			this.avSaison.TabIndex = 1;
			this.avSaison.Titre = "";
			this.vToolTip.SetToolTip(this.avSaison, "");
			// 
			// vBModele
			// 
			this.vBModele.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBModele.IconSize = 32;
			this.vBModele.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBModele.ImageFromIconPack = "import";
			this.vBModele.Location = new System.Drawing.Point(451, 206);
			this.vBModele.MultiLineLabel = true;
			this.vBModele.Name = "vBModele";
			this.vBModele.Size = new System.Drawing.Size(98, 23);
			this.vBModele.TabIndex = 4;
			this.vBModele.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBModele, "");
			this.vBModele.UseVisualStyleBackColor = true;
			this.vBModele.Click += new System.EventHandler(this.vBModele_Click);
			// 
			// vLabel4
			// 
			this.vLabel4.BackColor = System.Drawing.Color.Transparent;
			this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel4.Location = new System.Drawing.Point(0, 8);
			this.vLabel4.Name = "vLabel4";
			this.vLabel4.Size = new System.Drawing.Size(110, 21);
			this.vLabel4.TabIndex = 0;
			this.vLabel4.Text = "Saison par défaut";
			this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel4, "");
			// 
			// vTabPage2
			// 
			this.vTabPage2.Controls.Add(this.vCal);
			this.vTabPage2.Controls.Add(this.avTypeCde);
			this.vTabPage2.Controls.Add(this.vLabel18);
			this.vTabPage2.Controls.Add(this.vSeparator4);
			this.vTabPage2.Controls.Add(this.vSeparator3);
			this.vTabPage2.Controls.Add(this.vSeparator2);
			this.vTabPage2.Controls.Add(this.vLabel10);
			this.vTabPage2.Controls.Add(this.vCoef_PaCde);
			this.vTabPage2.Controls.Add(this.avDateLivPre);
			this.vTabPage2.Controls.Add(this.vLabel8);
			this.vTabPage2.Controls.Add(this.avDateCde);
			this.vTabPage2.Controls.Add(this.vLabel7);
			this.vTabPage2.Controls.Add(this.avMagasinCde);
			this.vTabPage2.Controls.Add(this.vLabel6);
			this.vTabPage2.Controls.Add(this.vBCde);
			this.vTabPage2.Location = new System.Drawing.Point(4, 22);
			this.vTabPage2.Name = "vTabPage2";
			this.vTabPage2.Size = new System.Drawing.Size(552, 232);
			this.vTabPage2.TabIndex = 1;
			this.vTabPage2.Text = "Commandes";
			this.vToolTip.SetToolTip(this.vTabPage2, "");
			// 
			// vCal
			// 
			this.vCal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vCal.IconSize = 32;
			this.vCal.ImageFromIconPack = "paramCalc16";
			this.vCal.Location = new System.Drawing.Point(391, 118);
			this.vCal.MultiLineLabel = true;
			this.vCal.Name = "vCal";
			this.vCal.Size = new System.Drawing.Size(21, 21);
			this.vCal.TabIndex = 16;
			this.vToolTip.SetToolTip(this.vCal, "Calcul du coefficient sur prix d\'achat");
			this.vCal.UseVisualStyleBackColor = true;
			this.vCal.Click += new System.EventHandler(this.vCal_Click);
			// 
			// avTypeCde
			// 
			this.avTypeCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.avTypeCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avTypeCde.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avTypeCde.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avTypeCde.DropDownWidth = 304;
			this.avTypeCde.Enumeration = "RepCommon.TypeCde, RepCommon";
			this.avTypeCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avTypeCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avTypeCde.FormattingEnabled = true;
			this.avTypeCde.Location = new System.Drawing.Point(245, 145);
			this.avTypeCde.Name = "avTypeCde";
			this.avTypeCde.Size = new System.Drawing.Size(140, 21);
			this.avTypeCde.TabIndex = 15;
			this.vToolTip.SetToolTip(this.avTypeCde, "");
			// 
			// vLabel18
			// 
			this.vLabel18.BackColor = System.Drawing.Color.Transparent;
			this.vLabel18.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel18.Location = new System.Drawing.Point(0, 145);
			this.vLabel18.Name = "vLabel18";
			this.vLabel18.Size = new System.Drawing.Size(239, 21);
			this.vLabel18.TabIndex = 14;
			this.vLabel18.Text = "Type de commandes";
			this.vLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel18, "");
			// 
			// vSeparator4
			// 
			this.vSeparator4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator4.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator4.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator4.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator4.Location = new System.Drawing.Point(3, 105);
			this.vSeparator4.Name = "vSeparator4";
			this.vSeparator4.Size = new System.Drawing.Size(546, 10);
			this.vSeparator4.TabIndex = 7;
			this.vSeparator4.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator4, "");
			// 
			// vSeparator3
			// 
			this.vSeparator3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator3.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator3.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator3.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator3.Location = new System.Drawing.Point(6, 35);
			this.vSeparator3.Name = "vSeparator3";
			this.vSeparator3.Size = new System.Drawing.Size(546, 10);
			this.vSeparator3.TabIndex = 2;
			this.vSeparator3.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator3, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(3, 172);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(546, 10);
			this.vSeparator2.TabIndex = 12;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabel10
			// 
			this.vLabel10.BackColor = System.Drawing.Color.Transparent;
			this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel10.Location = new System.Drawing.Point(0, 118);
			this.vLabel10.Name = "vLabel10";
			this.vLabel10.Size = new System.Drawing.Size(239, 21);
			this.vLabel10.TabIndex = 10;
			this.vLabel10.Text = "Coefficient sur prix d\'achats";
			this.vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel10, "");
			// 
			// vCoef_PaCde
			// 
			this.vCoef_PaCde.BackColor = System.Drawing.SystemColors.Window;
			this.vCoef_PaCde.Champs = "coef_pa";
			this.vCoef_PaCde.FileSchema = this.fileEntcde;
			this.vCoef_PaCde.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCoef_PaCde.Location = new System.Drawing.Point(245, 118);
			this.vCoef_PaCde.Name = "vCoef_PaCde";
			this.vCoef_PaCde.Size = new System.Drawing.Size(140, 21);
			this.vCoef_PaCde.TabIndex = 11;
			this.vToolTip.SetToolTip(this.vCoef_PaCde, "");
			// 
			// fileEntcde
			// 
			this.fileEntcde.Table = "entcde";
			// 
			// avDateLivPre
			// 
			this.avDateLivPre.BackColor = System.Drawing.SystemColors.Control;
			this.avDateLivPre.DateMin = null;
			this.avDateLivPre.Location = new System.Drawing.Point(248, 78);
			this.avDateLivPre.Name = "avDateLivPre";
			this.avDateLivPre.Size = new System.Drawing.Size(105, 21);
			this.avDateLivPre.TabIndex = 6;
			this.vToolTip.SetToolTip(this.avDateLivPre, "");
			// 
			// vLabel8
			// 
			this.vLabel8.BackColor = System.Drawing.Color.Transparent;
			this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel8.Location = new System.Drawing.Point(3, 78);
			this.vLabel8.Name = "vLabel8";
			this.vLabel8.Size = new System.Drawing.Size(239, 21);
			this.vLabel8.TabIndex = 5;
			this.vLabel8.Text = "Date de réception prévisionnelle par défaut ";
			this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel8, "");
			// 
			// avDateCde
			// 
			this.avDateCde.BackColor = System.Drawing.SystemColors.Control;
			this.avDateCde.DateMin = null;
			this.avDateCde.Location = new System.Drawing.Point(248, 51);
			this.avDateCde.Name = "avDateCde";
			this.avDateCde.Size = new System.Drawing.Size(105, 21);
			this.avDateCde.TabIndex = 4;
			this.vToolTip.SetToolTip(this.avDateCde, "");
			// 
			// vLabel7
			// 
			this.vLabel7.BackColor = System.Drawing.Color.Transparent;
			this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel7.Location = new System.Drawing.Point(3, 51);
			this.vLabel7.Name = "vLabel7";
			this.vLabel7.Size = new System.Drawing.Size(186, 21);
			this.vLabel7.TabIndex = 3;
			this.vLabel7.Text = "Date de la commande par défaut";
			this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel7, "");
			// 
			// avMagasinCde
			// 
			this.avMagasinCde.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasinCde.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasinCde.IgnoreRef = "";
			this.avMagasinCde.Location = new System.Drawing.Point(248, 8);
			this.avMagasinCde.Name = "avMagasinCde";
			this.avMagasinCde.PreActiveRechereche = false;
			this.avMagasinCde.Size = new System.Drawing.Size(176, 21);
			this.avMagasinCde.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasinCde.TabIndex = 1;
			this.avMagasinCde.Titre = "";
			this.vToolTip.SetToolTip(this.avMagasinCde, "");
			// 
			// vLabel6
			// 
			this.vLabel6.BackColor = System.Drawing.Color.Transparent;
			this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel6.Location = new System.Drawing.Point(3, 8);
			this.vLabel6.Name = "vLabel6";
			this.vLabel6.Size = new System.Drawing.Size(120, 21);
			this.vLabel6.TabIndex = 0;
			this.vLabel6.Text = "Magasin par défaut";
			this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel6, "");
			// 
			// vBCde
			// 
			this.vBCde.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBCde.IconSize = 32;
			this.vBCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBCde.ImageFromIconPack = "import";
			this.vBCde.Location = new System.Drawing.Point(454, 206);
			this.vBCde.MultiLineLabel = true;
			this.vBCde.Name = "vBCde";
			this.vBCde.Size = new System.Drawing.Size(98, 23);
			this.vBCde.TabIndex = 13;
			this.vBCde.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBCde, "");
			this.vBCde.UseVisualStyleBackColor = true;
			this.vBCde.Click += new System.EventHandler(this.vBCde_Click);
			// 
			// vTabPage3
			// 
			this.vTabPage3.Controls.Add(this.vButton1);
			this.vTabPage3.Controls.Add(this.vLabel13);
			this.vTabPage3.Controls.Add(this.vFraisRec);
			this.vTabPage3.Controls.Add(this.vSeparator5);
			this.vTabPage3.Controls.Add(this.vBRec);
			this.vTabPage3.Controls.Add(this.vSeparator6);
			this.vTabPage3.Controls.Add(this.vLabel14);
			this.vTabPage3.Controls.Add(this.vSeparator7);
			this.vTabPage3.Controls.Add(this.vLabel15);
			this.vTabPage3.Controls.Add(this.vLabel11);
			this.vTabPage3.Controls.Add(this.avMagasinRec);
			this.vTabPage3.Controls.Add(this.vCoef_PaRec);
			this.vTabPage3.Controls.Add(this.avDateRec);
			this.vTabPage3.Location = new System.Drawing.Point(4, 22);
			this.vTabPage3.Name = "vTabPage3";
			this.vTabPage3.Size = new System.Drawing.Size(552, 232);
			this.vTabPage3.TabIndex = 2;
			this.vTabPage3.Text = "Réceptions";
			this.vToolTip.SetToolTip(this.vTabPage3, "");
			// 
			// vButton1
			// 
			this.vButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vButton1.IconSize = 32;
			this.vButton1.ImageFromIconPack = "paramCalc16";
			this.vButton1.Location = new System.Drawing.Point(394, 118);
			this.vButton1.MultiLineLabel = true;
			this.vButton1.Name = "vButton1";
			this.vButton1.Size = new System.Drawing.Size(21, 21);
			this.vButton1.TabIndex = 14;
			this.vToolTip.SetToolTip(this.vButton1, "Calcul du coefficient sur prix d\'achat");
			this.vButton1.UseVisualStyleBackColor = true;
			this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
			// 
			// vLabel13
			// 
			this.vLabel13.BackColor = System.Drawing.Color.Transparent;
			this.vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel13.Location = new System.Drawing.Point(3, 91);
			this.vLabel13.Name = "vLabel13";
			this.vLabel13.Size = new System.Drawing.Size(239, 21);
			this.vLabel13.TabIndex = 8;
			this.vLabel13.Text = "Frais de gestion";
			this.vLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel13, "");
			// 
			// vFraisRec
			// 
			this.vFraisRec.BackColor = System.Drawing.SystemColors.Window;
			this.vFraisRec.Champs = "frais";
			this.vFraisRec.FileSchema = this.fileEntmvt;
			this.vFraisRec.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vFraisRec.Location = new System.Drawing.Point(248, 91);
			this.vFraisRec.Name = "vFraisRec";
			this.vFraisRec.Size = new System.Drawing.Size(140, 21);
			this.vFraisRec.TabIndex = 9;
			this.vToolTip.SetToolTip(this.vFraisRec, "");
			// 
			// fileEntmvt
			// 
			this.fileEntmvt.Table = "entmvt";
			// 
			// vSeparator5
			// 
			this.vSeparator5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator5.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator5.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator5.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator5.Location = new System.Drawing.Point(6, 78);
			this.vSeparator5.Name = "vSeparator5";
			this.vSeparator5.Size = new System.Drawing.Size(543, 10);
			this.vSeparator5.TabIndex = 5;
			this.vSeparator5.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator5, "");
			// 
			// vBRec
			// 
			this.vBRec.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBRec.IconSize = 32;
			this.vBRec.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBRec.ImageFromIconPack = "import";
			this.vBRec.Location = new System.Drawing.Point(454, 209);
			this.vBRec.MultiLineLabel = true;
			this.vBRec.Name = "vBRec";
			this.vBRec.Size = new System.Drawing.Size(98, 23);
			this.vBRec.TabIndex = 13;
			this.vBRec.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBRec, "");
			this.vBRec.UseVisualStyleBackColor = true;
			this.vBRec.Click += new System.EventHandler(this.vBRec_Click);
			// 
			// vSeparator6
			// 
			this.vSeparator6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator6.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator6.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator6.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator6.Location = new System.Drawing.Point(6, 35);
			this.vSeparator6.Name = "vSeparator6";
			this.vSeparator6.Size = new System.Drawing.Size(543, 10);
			this.vSeparator6.TabIndex = 2;
			this.vSeparator6.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator6, "");
			// 
			// vLabel14
			// 
			this.vLabel14.BackColor = System.Drawing.Color.Transparent;
			this.vLabel14.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel14.Location = new System.Drawing.Point(3, 51);
			this.vLabel14.Name = "vLabel14";
			this.vLabel14.Size = new System.Drawing.Size(186, 21);
			this.vLabel14.TabIndex = 3;
			this.vLabel14.Text = "Date de la réception par défaut";
			this.vLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel14, "");
			// 
			// vSeparator7
			// 
			this.vSeparator7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator7.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator7.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator7.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator7.Location = new System.Drawing.Point(-4, 145);
			this.vSeparator7.Name = "vSeparator7";
			this.vSeparator7.Size = new System.Drawing.Size(553, 10);
			this.vSeparator7.TabIndex = 12;
			this.vSeparator7.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator7, "");
			// 
			// vLabel15
			// 
			this.vLabel15.BackColor = System.Drawing.Color.Transparent;
			this.vLabel15.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel15.Location = new System.Drawing.Point(3, 8);
			this.vLabel15.Name = "vLabel15";
			this.vLabel15.Size = new System.Drawing.Size(120, 21);
			this.vLabel15.TabIndex = 0;
			this.vLabel15.Text = "Magasin par défaut";
			this.vLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel15, "");
			// 
			// vLabel11
			// 
			this.vLabel11.BackColor = System.Drawing.Color.Transparent;
			this.vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel11.Location = new System.Drawing.Point(3, 118);
			this.vLabel11.Name = "vLabel11";
			this.vLabel11.Size = new System.Drawing.Size(239, 21);
			this.vLabel11.TabIndex = 10;
			this.vLabel11.Text = "Coefficient sur prix d\'achats";
			this.vLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel11, "");
			// 
			// avMagasinRec
			// 
			this.avMagasinRec.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasinRec.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasinRec.IgnoreRef = "";
			this.avMagasinRec.Location = new System.Drawing.Point(248, 8);
			this.avMagasinRec.Name = "avMagasinRec";
			this.avMagasinRec.PreActiveRechereche = false;
			this.avMagasinRec.Size = new System.Drawing.Size(176, 21);
			this.avMagasinRec.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasinRec.TabIndex = 1;
			this.avMagasinRec.Titre = "";
			this.vToolTip.SetToolTip(this.avMagasinRec, "");
			// 
			// vCoef_PaRec
			// 
			this.vCoef_PaRec.BackColor = System.Drawing.SystemColors.Window;
			this.vCoef_PaRec.Champs = "coef_pa";
			this.vCoef_PaRec.FileSchema = this.fileEntmvt;
			this.vCoef_PaRec.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCoef_PaRec.Location = new System.Drawing.Point(248, 118);
			this.vCoef_PaRec.Name = "vCoef_PaRec";
			this.vCoef_PaRec.Size = new System.Drawing.Size(140, 21);
			this.vCoef_PaRec.TabIndex = 11;
			this.vToolTip.SetToolTip(this.vCoef_PaRec, "");
			// 
			// avDateRec
			// 
			this.avDateRec.BackColor = System.Drawing.SystemColors.Control;
			this.avDateRec.DateMin = null;
			this.avDateRec.Location = new System.Drawing.Point(248, 51);
			this.avDateRec.Name = "avDateRec";
			this.avDateRec.Size = new System.Drawing.Size(105, 21);
			this.avDateRec.TabIndex = 4;
			this.vToolTip.SetToolTip(this.avDateRec, "");
			// 
			// vTabPage4
			// 
			this.vTabPage4.Controls.Add(this.vButton2);
			this.vTabPage4.Controls.Add(this.vSeparator13);
			this.vTabPage4.Controls.Add(this.vLabel21);
			this.vTabPage4.Controls.Add(this.vRecCde);
			this.vTabPage4.Controls.Add(this.vFraisRecCde);
			this.vTabPage4.Controls.Add(this.vLabel23);
			this.vTabPage4.Controls.Add(this.vSeparator11);
			this.vTabPage4.Controls.Add(this.vSeparator12);
			this.vTabPage4.Controls.Add(this.vLabel22);
			this.vTabPage4.Controls.Add(this.avDateRecCde);
			this.vTabPage4.Controls.Add(this.vCoef_PaRecCde);
			this.vTabPage4.Controls.Add(this.vLabel24);
			this.vTabPage4.Controls.Add(this.avMagasinRecCde);
			this.vTabPage4.Location = new System.Drawing.Point(4, 22);
			this.vTabPage4.Name = "vTabPage4";
			this.vTabPage4.Size = new System.Drawing.Size(552, 232);
			this.vTabPage4.TabIndex = 3;
			this.vTabPage4.Text = "Réceptions sur commandes";
			this.vToolTip.SetToolTip(this.vTabPage4, "");
			// 
			// vButton2
			// 
			this.vButton2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.vButton2.IconSize = 32;
			this.vButton2.ImageFromIconPack = "paramCalc16";
			this.vButton2.Location = new System.Drawing.Point(394, 118);
			this.vButton2.MultiLineLabel = true;
			this.vButton2.Name = "vButton2";
			this.vButton2.Size = new System.Drawing.Size(21, 21);
			this.vButton2.TabIndex = 14;
			this.vToolTip.SetToolTip(this.vButton2, "Calcul du coefficient sur prix d\'achat");
			this.vButton2.UseVisualStyleBackColor = true;
			this.vButton2.Click += new System.EventHandler(this.vButton2_Click);
			// 
			// vSeparator13
			// 
			this.vSeparator13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator13.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator13.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator13.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator13.Location = new System.Drawing.Point(0, 145);
			this.vSeparator13.Name = "vSeparator13";
			this.vSeparator13.Size = new System.Drawing.Size(549, 11);
			this.vSeparator13.TabIndex = 12;
			this.vSeparator13.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator13, "");
			// 
			// vLabel21
			// 
			this.vLabel21.BackColor = System.Drawing.Color.Transparent;
			this.vLabel21.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel21.Location = new System.Drawing.Point(3, 91);
			this.vLabel21.Name = "vLabel21";
			this.vLabel21.Size = new System.Drawing.Size(239, 21);
			this.vLabel21.TabIndex = 8;
			this.vLabel21.Text = "Frais de gestion";
			this.vLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel21, "");
			// 
			// vRecCde
			// 
			this.vRecCde.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vRecCde.IconSize = 32;
			this.vRecCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vRecCde.ImageFromIconPack = "import";
			this.vRecCde.Location = new System.Drawing.Point(451, 209);
			this.vRecCde.MultiLineLabel = true;
			this.vRecCde.Name = "vRecCde";
			this.vRecCde.Size = new System.Drawing.Size(98, 23);
			this.vRecCde.TabIndex = 13;
			this.vRecCde.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vRecCde, "");
			this.vRecCde.UseVisualStyleBackColor = true;
			this.vRecCde.Click += new System.EventHandler(this.vRecCde_Click);
			// 
			// vFraisRecCde
			// 
			this.vFraisRecCde.BackColor = System.Drawing.SystemColors.Window;
			this.vFraisRecCde.Champs = "frais";
			this.vFraisRecCde.FileSchema = this.fileEntmvt;
			this.vFraisRecCde.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vFraisRecCde.Location = new System.Drawing.Point(248, 91);
			this.vFraisRecCde.Name = "vFraisRecCde";
			this.vFraisRecCde.Size = new System.Drawing.Size(140, 21);
			this.vFraisRecCde.TabIndex = 9;
			this.vToolTip.SetToolTip(this.vFraisRecCde, "");
			// 
			// vLabel23
			// 
			this.vLabel23.BackColor = System.Drawing.Color.Transparent;
			this.vLabel23.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel23.Location = new System.Drawing.Point(3, 8);
			this.vLabel23.Name = "vLabel23";
			this.vLabel23.Size = new System.Drawing.Size(120, 21);
			this.vLabel23.TabIndex = 0;
			this.vLabel23.Text = "Magasin par défaut";
			this.vLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel23, "");
			// 
			// vSeparator11
			// 
			this.vSeparator11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator11.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator11.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator11.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator11.Location = new System.Drawing.Point(6, 78);
			this.vSeparator11.Name = "vSeparator11";
			this.vSeparator11.Size = new System.Drawing.Size(543, 10);
			this.vSeparator11.TabIndex = 5;
			this.vSeparator11.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator11, "");
			// 
			// vSeparator12
			// 
			this.vSeparator12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator12.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator12.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator12.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator12.Location = new System.Drawing.Point(6, 35);
			this.vSeparator12.Name = "vSeparator12";
			this.vSeparator12.Size = new System.Drawing.Size(543, 10);
			this.vSeparator12.TabIndex = 2;
			this.vSeparator12.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator12, "");
			// 
			// vLabel22
			// 
			this.vLabel22.BackColor = System.Drawing.Color.Transparent;
			this.vLabel22.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel22.Location = new System.Drawing.Point(3, 51);
			this.vLabel22.Name = "vLabel22";
			this.vLabel22.Size = new System.Drawing.Size(186, 21);
			this.vLabel22.TabIndex = 3;
			this.vLabel22.Text = "Date de la réception par défaut";
			this.vLabel22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel22, "");
			// 
			// avDateRecCde
			// 
			this.avDateRecCde.BackColor = System.Drawing.SystemColors.Control;
			this.avDateRecCde.DateMin = null;
			this.avDateRecCde.Location = new System.Drawing.Point(248, 51);
			this.avDateRecCde.Name = "avDateRecCde";
			this.avDateRecCde.Size = new System.Drawing.Size(105, 21);
			this.avDateRecCde.TabIndex = 4;
			this.vToolTip.SetToolTip(this.avDateRecCde, "");
			// 
			// vCoef_PaRecCde
			// 
			this.vCoef_PaRecCde.BackColor = System.Drawing.SystemColors.Window;
			this.vCoef_PaRecCde.Champs = "coef_pa";
			this.vCoef_PaRecCde.FileSchema = this.fileEntmvt;
			this.vCoef_PaRecCde.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCoef_PaRecCde.Location = new System.Drawing.Point(248, 118);
			this.vCoef_PaRecCde.Name = "vCoef_PaRecCde";
			this.vCoef_PaRecCde.Size = new System.Drawing.Size(140, 21);
			this.vCoef_PaRecCde.TabIndex = 11;
			this.vToolTip.SetToolTip(this.vCoef_PaRecCde, "");
			// 
			// vLabel24
			// 
			this.vLabel24.BackColor = System.Drawing.Color.Transparent;
			this.vLabel24.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel24.Location = new System.Drawing.Point(3, 118);
			this.vLabel24.Name = "vLabel24";
			this.vLabel24.Size = new System.Drawing.Size(239, 21);
			this.vLabel24.TabIndex = 10;
			this.vLabel24.Text = "Coefficient sur prix d\'achats";
			this.vLabel24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel24, "");
			// 
			// avMagasinRecCde
			// 
			this.avMagasinRecCde.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasinRecCde.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasinRecCde.IgnoreRef = "";
			this.avMagasinRecCde.Location = new System.Drawing.Point(248, 8);
			this.avMagasinRecCde.Name = "avMagasinRecCde";
			this.avMagasinRecCde.PreActiveRechereche = false;
			this.avMagasinRecCde.Size = new System.Drawing.Size(176, 21);
			this.avMagasinRecCde.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasinRecCde.TabIndex = 1;
			this.avMagasinRecCde.Titre = "";
			this.vToolTip.SetToolTip(this.avMagasinRecCde, "");
			// 
			// vTabPage5
			// 
			this.vTabPage5.Controls.Add(this.avDatePrix);
			this.vTabPage5.Controls.Add(this.avMultiMagPrix);
			this.vTabPage5.Controls.Add(this.vLabel9);
			this.vTabPage5.Controls.Add(this.vLabel16);
			this.vTabPage5.Controls.Add(this.vBPrix);
			this.vTabPage5.Location = new System.Drawing.Point(4, 22);
			this.vTabPage5.Name = "vTabPage5";
			this.vTabPage5.Size = new System.Drawing.Size(552, 232);
			this.vTabPage5.TabIndex = 4;
			this.vTabPage5.Text = "Tarifications";
			this.vToolTip.SetToolTip(this.vTabPage5, "");
			// 
			// avDatePrix
			// 
			this.avDatePrix.BackColor = System.Drawing.SystemColors.Control;
			this.avDatePrix.DateMin = null;
			this.avDatePrix.Location = new System.Drawing.Point(195, 9);
			this.avDatePrix.Name = "avDatePrix";
			this.avDatePrix.Size = new System.Drawing.Size(105, 21);
			this.avDatePrix.TabIndex = 1;
			this.vToolTip.SetToolTip(this.avDatePrix, "");
			// 
			// avMultiMagPrix
			// 
			this.avMultiMagPrix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avMultiMagPrix.BackColor = System.Drawing.SystemColors.Control;
			this.avMultiMagPrix.Location = new System.Drawing.Point(3, 57);
			this.avMultiMagPrix.Name = "avMultiMagPrix";
			this.avMultiMagPrix.Size = new System.Drawing.Size(549, 146);
			this.avMultiMagPrix.TabIndex = 3;
			this.vToolTip.SetToolTip(this.avMultiMagPrix, "");
			this.avMultiMagPrix.BrowseGenerated += new System.EventHandler(this.avMultiMagPrix_BrowseGenerated);
			// 
			// vLabel9
			// 
			this.vLabel9.BackColor = System.Drawing.Color.Transparent;
			this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel9.Location = new System.Drawing.Point(3, 9);
			this.vLabel9.Name = "vLabel9";
			this.vLabel9.Size = new System.Drawing.Size(186, 21);
			this.vLabel9.TabIndex = 0;
			this.vLabel9.Text = "Date du changement de prix";
			this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel9, "");
			// 
			// vLabel16
			// 
			this.vLabel16.BackColor = System.Drawing.Color.Transparent;
			this.vLabel16.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel16.Location = new System.Drawing.Point(3, 33);
			this.vLabel16.Name = "vLabel16";
			this.vLabel16.Size = new System.Drawing.Size(302, 21);
			this.vLabel16.TabIndex = 2;
			this.vLabel16.Text = "Sélection des magasins par défaut";
			this.vLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel16, "");
			// 
			// vBPrix
			// 
			this.vBPrix.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBPrix.IconSize = 32;
			this.vBPrix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBPrix.ImageFromIconPack = "import";
			this.vBPrix.Location = new System.Drawing.Point(454, 209);
			this.vBPrix.MultiLineLabel = true;
			this.vBPrix.Name = "vBPrix";
			this.vBPrix.Size = new System.Drawing.Size(98, 23);
			this.vBPrix.TabIndex = 4;
			this.vBPrix.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBPrix, "");
			this.vBPrix.UseVisualStyleBackColor = true;
			this.vBPrix.Click += new System.EventHandler(this.vBPrix_Click);
			// 
			// vTabPage8
			// 
			this.vTabPage8.Controls.Add(this.vBTransfert);
			this.vTabPage8.Controls.Add(this.avOptra);
			this.vTabPage8.Controls.Add(this.vLabel20);
			this.vTabPage8.Controls.Add(this.vLabel25);
			this.vTabPage8.Controls.Add(this.avMagasinR);
			this.vTabPage8.Controls.Add(this.avMagasinE);
			this.vTabPage8.Controls.Add(this.vLabel26);
			this.vTabPage8.Location = new System.Drawing.Point(4, 22);
			this.vTabPage8.Name = "vTabPage8";
			this.vTabPage8.Size = new System.Drawing.Size(552, 232);
			this.vTabPage8.TabIndex = 7;
			this.vTabPage8.Text = "Transferts";
			this.vToolTip.SetToolTip(this.vTabPage8, "");
			// 
			// vBTransfert
			// 
			this.vBTransfert.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBTransfert.IconSize = 32;
			this.vBTransfert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBTransfert.ImageFromIconPack = "import";
			this.vBTransfert.Location = new System.Drawing.Point(451, 206);
			this.vBTransfert.MultiLineLabel = true;
			this.vBTransfert.Name = "vBTransfert";
			this.vBTransfert.Size = new System.Drawing.Size(98, 23);
			this.vBTransfert.TabIndex = 36;
			this.vBTransfert.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBTransfert, "");
			this.vBTransfert.UseVisualStyleBackColor = true;
			this.vBTransfert.Click += new System.EventHandler(this.vBTransfert_Click);
			// 
			// avOptra
			// 
			this.avOptra.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.avOptra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avOptra.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avOptra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avOptra.DropDownWidth = 263;
			this.avOptra.Enumeration = "RepCommon.OpTra, RepCommon";
			this.avOptra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avOptra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avOptra.FormattingEnabled = true;
			this.avOptra.Location = new System.Drawing.Point(198, 64);
			this.avOptra.Name = "avOptra";
			this.avOptra.Size = new System.Drawing.Size(155, 21);
			this.avOptra.TabIndex = 35;
			this.vToolTip.SetToolTip(this.avOptra, "");
			// 
			// vLabel20
			// 
			this.vLabel20.BackColor = System.Drawing.Color.Transparent;
			this.vLabel20.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel20.Location = new System.Drawing.Point(3, 63);
			this.vLabel20.Name = "vLabel20";
			this.vLabel20.Size = new System.Drawing.Size(140, 21);
			this.vLabel20.TabIndex = 34;
			this.vLabel20.Text = "Type de transferts";
			this.vLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel20, "");
			// 
			// vLabel25
			// 
			this.vLabel25.BackColor = System.Drawing.Color.Transparent;
			this.vLabel25.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel25.Location = new System.Drawing.Point(3, 36);
			this.vLabel25.Name = "vLabel25";
			this.vLabel25.Size = new System.Drawing.Size(120, 21);
			this.vLabel25.TabIndex = 33;
			this.vLabel25.Text = "Magasin récepteur";
			this.vLabel25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel25, "");
			// 
			// avMagasinR
			// 
			this.avMagasinR.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasinR.Enabled = false;
			this.avMagasinR.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasinR.IgnoreRef = "";
			this.avMagasinR.Location = new System.Drawing.Point(198, 36);
			this.avMagasinR.Name = "avMagasinR";
			this.avMagasinR.PreActiveRechereche = false;
			this.avMagasinR.Size = new System.Drawing.Size(155, 21);
			this.avMagasinR.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasinR.TabIndex = 32;
			this.avMagasinR.Titre = "";
			this.vToolTip.SetToolTip(this.avMagasinR, "");
			// 
			// avMagasinE
			// 
			this.avMagasinE.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasinE.Enabled = false;
			this.avMagasinE.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasinE.IgnoreRef = "";
			this.avMagasinE.Location = new System.Drawing.Point(198, 9);
			this.avMagasinE.Name = "avMagasinE";
			this.avMagasinE.PreActiveRechereche = false;
			this.avMagasinE.Size = new System.Drawing.Size(155, 21);
			this.avMagasinE.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasinE.TabIndex = 31;
			this.avMagasinE.Titre = "";
			this.vToolTip.SetToolTip(this.avMagasinE, "");
			// 
			// vLabel26
			// 
			this.vLabel26.BackColor = System.Drawing.Color.Transparent;
			this.vLabel26.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel26.Location = new System.Drawing.Point(3, 9);
			this.vLabel26.Name = "vLabel26";
			this.vLabel26.Size = new System.Drawing.Size(120, 21);
			this.vLabel26.TabIndex = 30;
			this.vLabel26.Text = "Magasin émetteur";
			this.vLabel26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel26, "");
			// 
			// vTabPage6
			// 
			this.vTabPage6.Controls.Add(this.vSansModifStock);
			this.vTabPage6.Controls.Add(this.avVendeur);
			this.vTabPage6.Controls.Add(this.vLabel19);
			this.vTabPage6.Controls.Add(this.vCheckModif);
			this.vTabPage6.Controls.Add(this.avRechSousFamille);
			this.vTabPage6.Controls.Add(this.vLabel12);
			this.vTabPage6.Controls.Add(this.vCheckVente);
			this.vTabPage6.Controls.Add(this.vBVente);
			this.vTabPage6.Location = new System.Drawing.Point(4, 22);
			this.vTabPage6.Name = "vTabPage6";
			this.vTabPage6.Size = new System.Drawing.Size(552, 232);
			this.vTabPage6.TabIndex = 5;
			this.vTabPage6.Text = "Ventes";
			this.vToolTip.SetToolTip(this.vTabPage6, "");
			// 
			// vSansModifStock
			// 
			this.vSansModifStock.AutoSize = true;
			this.vSansModifStock.BackColor = System.Drawing.Color.Transparent;
			this.vSansModifStock.ImageFromIconPack = null;
			this.vSansModifStock.Location = new System.Drawing.Point(3, 113);
			this.vSansModifStock.Name = "vSansModifStock";
			this.vSansModifStock.Size = new System.Drawing.Size(282, 17);
			this.vSansModifStock.TabIndex = 7;
			this.vSansModifStock.Text = "Forcer la mise à jour des ventes sans changer le stock";
			this.vToolTip.SetToolTip(this.vSansModifStock, "");
			this.vSansModifStock.UseVisualStyleBackColor = true;
			// 
			// avVendeur
			// 
			this.avVendeur.BackColor = System.Drawing.SystemColors.Control;
			this.avVendeur.FormSize = new System.Drawing.Size(0, 0);
			this.avVendeur.IgnoreRef = "";
			this.avVendeur.Location = new System.Drawing.Point(188, 86);
			this.avVendeur.Name = "avVendeur";
			this.avVendeur.PreActiveRechereche = false;
			this.avVendeur.Size = new System.Drawing.Size(176, 21);
			this.avVendeur.TableToUse = RenraLix.AvRechFile.table.Vendeur;
			this.avVendeur.TabIndex = 6;
			this.avVendeur.Titre = "";
			this.vToolTip.SetToolTip(this.avVendeur, "");
			// 
			// vLabel19
			// 
			this.vLabel19.BackColor = System.Drawing.Color.Transparent;
			this.vLabel19.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel19.Location = new System.Drawing.Point(0, 86);
			this.vLabel19.Name = "vLabel19";
			this.vLabel19.Size = new System.Drawing.Size(151, 21);
			this.vLabel19.TabIndex = 5;
			this.vLabel19.Text = "Vendeur par défaut";
			this.vLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel19, "");
			// 
			// vCheckModif
			// 
			this.vCheckModif.AutoSize = true;
			this.vCheckModif.BackColor = System.Drawing.Color.Transparent;
			this.vCheckModif.ImageFromIconPack = null;
			this.vCheckModif.Location = new System.Drawing.Point(3, 36);
			this.vCheckModif.Name = "vCheckModif";
			this.vCheckModif.Size = new System.Drawing.Size(242, 17);
			this.vCheckModif.TabIndex = 4;
			this.vCheckModif.Text = "Modifier les ventes si elles sont déjà importées";
			this.vToolTip.SetToolTip(this.vCheckModif, "");
			this.vCheckModif.UseVisualStyleBackColor = true;
			// 
			// avRechSousFamille
			// 
			this.avRechSousFamille.BackColor = System.Drawing.SystemColors.Control;
			this.avRechSousFamille.FormSize = new System.Drawing.Size(0, 0);
			this.avRechSousFamille.IgnoreRef = "";
			this.avRechSousFamille.Location = new System.Drawing.Point(188, 59);
			this.avRechSousFamille.Name = "avRechSousFamille";
			this.avRechSousFamille.PreActiveRechereche = false;
			this.avRechSousFamille.Size = new System.Drawing.Size(176, 21);
			this.avRechSousFamille.TableToUse = RenraLix.AvRechFile.table.SousFamille;
			this.avRechSousFamille.TabIndex = 2;
			this.avRechSousFamille.Titre = "";
			this.vToolTip.SetToolTip(this.avRechSousFamille, "");
			// 
			// vLabel12
			// 
			this.vLabel12.BackColor = System.Drawing.Color.Transparent;
			this.vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel12.Location = new System.Drawing.Point(0, 59);
			this.vLabel12.Name = "vLabel12";
			this.vLabel12.Size = new System.Drawing.Size(157, 21);
			this.vLabel12.TabIndex = 1;
			this.vLabel12.Text = "Sous-famille d\'auto correction";
			this.vLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel12, "");
			// 
			// vCheckVente
			// 
			this.vCheckVente.AutoSize = true;
			this.vCheckVente.BackColor = System.Drawing.Color.Transparent;
			this.vCheckVente.ImageFromIconPack = null;
			this.vCheckVente.Location = new System.Drawing.Point(3, 13);
			this.vCheckVente.Name = "vCheckVente";
			this.vCheckVente.Size = new System.Drawing.Size(309, 17);
			this.vCheckVente.TabIndex = 0;
			this.vCheckVente.Text = "Forcer la mise à jour des ventes sans erreur(Auto Correction)";
			this.vToolTip.SetToolTip(this.vCheckVente, "");
			this.vCheckVente.UseVisualStyleBackColor = true;
			// 
			// vBVente
			// 
			this.vBVente.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vBVente.IconSize = 32;
			this.vBVente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vBVente.ImageFromIconPack = "import";
			this.vBVente.Location = new System.Drawing.Point(454, 209);
			this.vBVente.MultiLineLabel = true;
			this.vBVente.Name = "vBVente";
			this.vBVente.Size = new System.Drawing.Size(98, 23);
			this.vBVente.TabIndex = 3;
			this.vBVente.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vBVente, "");
			this.vBVente.UseVisualStyleBackColor = true;
			this.vBVente.Click += new System.EventHandler(this.vBVente_Click);
			// 
			// vTabPage7
			// 
			this.vTabPage7.Controls.Add(this.vRadioChCad);
			this.vTabPage7.Controls.Add(this.vRadioInventaire);
			this.vTabPage7.Controls.Add(this.vRadioCarteP);
			this.vTabPage7.Controls.Add(this.vRadioRef);
			this.vTabPage7.Controls.Add(this.vCheckRFS);
			this.vTabPage7.Controls.Add(this.vCheckMagasin);
			this.vTabPage7.Controls.Add(this.vCheckMarque);
			this.vTabPage7.Controls.Add(this.vCheckCollection);
			this.vTabPage7.Controls.Add(this.vCheckSaison);
			this.vTabPage7.Controls.Add(this.vCheckCat4);
			this.vTabPage7.Controls.Add(this.vCheckCat3);
			this.vTabPage7.Controls.Add(this.vCheckCat2);
			this.vTabPage7.Controls.Add(this.vCheckCat1);
			this.vTabPage7.Controls.Add(this.vAutres);
			this.vTabPage7.Location = new System.Drawing.Point(4, 22);
			this.vTabPage7.Name = "vTabPage7";
			this.vTabPage7.Size = new System.Drawing.Size(552, 232);
			this.vTabPage7.TabIndex = 6;
			this.vTabPage7.Text = "Autres";
			this.vToolTip.SetToolTip(this.vTabPage7, "");
			// 
			// vRadioChCad
			// 
			this.vRadioChCad.AutoSize = true;
			this.vRadioChCad.BackColor = System.Drawing.Color.Transparent;
			this.vRadioChCad.Location = new System.Drawing.Point(154, 87);
			this.vRadioChCad.Name = "vRadioChCad";
			this.vRadioChCad.Size = new System.Drawing.Size(180, 17);
			this.vRadioChCad.TabIndex = 24;
			this.vRadioChCad.Text = "Importation de chèques cadeaux";
			this.vToolTip.SetToolTip(this.vRadioChCad, "Import de fichier d\'inventaire");
			this.vRadioChCad.UseVisualStyleBackColor = true;
			// 
			// vRadioInventaire
			// 
			this.vRadioInventaire.AutoSize = true;
			this.vRadioInventaire.BackColor = System.Drawing.Color.Transparent;
			this.vRadioInventaire.Location = new System.Drawing.Point(154, 64);
			this.vRadioInventaire.Name = "vRadioInventaire";
			this.vRadioInventaire.Size = new System.Drawing.Size(127, 17);
			this.vRadioInventaire.TabIndex = 23;
			this.vRadioInventaire.Text = "Importation Inventaire";
			this.vToolTip.SetToolTip(this.vRadioInventaire, "Import de fichier d\'inventaire");
			this.vRadioInventaire.UseVisualStyleBackColor = true;
			// 
			// vRadioCarteP
			// 
			this.vRadioCarteP.AutoSize = true;
			this.vRadioCarteP.BackColor = System.Drawing.Color.Transparent;
			this.vRadioCarteP.Enabled = false;
			this.vRadioCarteP.Location = new System.Drawing.Point(154, 41);
			this.vRadioCarteP.Name = "vRadioCarteP";
			this.vRadioCarteP.Size = new System.Drawing.Size(110, 17);
			this.vRadioCarteP.TabIndex = 22;
			this.vRadioCarteP.Text = "Cartes pré-payées";
			this.vToolTip.SetToolTip(this.vRadioCarteP, "Import de cartes pré-payées");
			this.vRadioCarteP.UseVisualStyleBackColor = true;
			// 
			// vRadioRef
			// 
			this.vRadioRef.AutoSize = true;
			this.vRadioRef.BackColor = System.Drawing.Color.Transparent;
			this.vRadioRef.Location = new System.Drawing.Point(154, 18);
			this.vRadioRef.Name = "vRadioRef";
			this.vRadioRef.Size = new System.Drawing.Size(85, 17);
			this.vRadioRef.TabIndex = 21;
			this.vRadioRef.Text = "Référenciers";
			this.vToolTip.SetToolTip(this.vRadioRef, "Importe les nouveaux paramétres du référencier");
			this.vRadioRef.UseVisualStyleBackColor = true;
			// 
			// vCheckRFS
			// 
			this.vCheckRFS.AutoSize = true;
			this.vCheckRFS.BackColor = System.Drawing.Color.Transparent;
			this.vCheckRFS.Location = new System.Drawing.Point(17, 202);
			this.vCheckRFS.Name = "vCheckRFS";
			this.vCheckRFS.Size = new System.Drawing.Size(86, 17);
			this.vCheckRFS.TabIndex = 20;
			this.vCheckRFS.Text = "Sous-familles";
			this.vToolTip.SetToolTip(this.vCheckRFS, "");
			this.vCheckRFS.UseVisualStyleBackColor = true;
			// 
			// vCheckMagasin
			// 
			this.vCheckMagasin.AutoSize = true;
			this.vCheckMagasin.BackColor = System.Drawing.Color.Transparent;
			this.vCheckMagasin.Location = new System.Drawing.Point(17, 156);
			this.vCheckMagasin.Name = "vCheckMagasin";
			this.vCheckMagasin.Size = new System.Drawing.Size(70, 17);
			this.vCheckMagasin.TabIndex = 19;
			this.vCheckMagasin.Text = "Magasins";
			this.vToolTip.SetToolTip(this.vCheckMagasin, "");
			this.vCheckMagasin.UseVisualStyleBackColor = true;
			// 
			// vCheckMarque
			// 
			this.vCheckMarque.AutoSize = true;
			this.vCheckMarque.BackColor = System.Drawing.Color.Transparent;
			this.vCheckMarque.Location = new System.Drawing.Point(17, 179);
			this.vCheckMarque.Name = "vCheckMarque";
			this.vCheckMarque.Size = new System.Drawing.Size(66, 17);
			this.vCheckMarque.TabIndex = 18;
			this.vCheckMarque.Text = "Marques";
			this.vToolTip.SetToolTip(this.vCheckMarque, "");
			this.vCheckMarque.UseVisualStyleBackColor = true;
			// 
			// vCheckCollection
			// 
			this.vCheckCollection.AutoSize = true;
			this.vCheckCollection.BackColor = System.Drawing.Color.Transparent;
			this.vCheckCollection.Location = new System.Drawing.Point(17, 133);
			this.vCheckCollection.Name = "vCheckCollection";
			this.vCheckCollection.Size = new System.Drawing.Size(76, 17);
			this.vCheckCollection.TabIndex = 17;
			this.vCheckCollection.Text = "Collections";
			this.vToolTip.SetToolTip(this.vCheckCollection, "");
			this.vCheckCollection.UseVisualStyleBackColor = true;
			// 
			// vCheckSaison
			// 
			this.vCheckSaison.AutoSize = true;
			this.vCheckSaison.BackColor = System.Drawing.Color.Transparent;
			this.vCheckSaison.Location = new System.Drawing.Point(17, 110);
			this.vCheckSaison.Name = "vCheckSaison";
			this.vCheckSaison.Size = new System.Drawing.Size(62, 17);
			this.vCheckSaison.TabIndex = 16;
			this.vCheckSaison.Text = "Saisons";
			this.vToolTip.SetToolTip(this.vCheckSaison, "");
			this.vCheckSaison.UseVisualStyleBackColor = true;
			// 
			// vCheckCat4
			// 
			this.vCheckCat4.AutoSize = true;
			this.vCheckCat4.BackColor = System.Drawing.Color.Transparent;
			this.vCheckCat4.Location = new System.Drawing.Point(17, 87);
			this.vCheckCat4.Name = "vCheckCat4";
			this.vCheckCat4.Size = new System.Drawing.Size(84, 17);
			this.vCheckCat4.TabIndex = 15;
			this.vCheckCat4.Text = "Catégories 4";
			this.vToolTip.SetToolTip(this.vCheckCat4, "");
			this.vCheckCat4.UseVisualStyleBackColor = true;
			// 
			// vCheckCat3
			// 
			this.vCheckCat3.AutoSize = true;
			this.vCheckCat3.BackColor = System.Drawing.Color.Transparent;
			this.vCheckCat3.Location = new System.Drawing.Point(17, 64);
			this.vCheckCat3.Name = "vCheckCat3";
			this.vCheckCat3.Size = new System.Drawing.Size(84, 17);
			this.vCheckCat3.TabIndex = 14;
			this.vCheckCat3.Text = "Catégories 3";
			this.vToolTip.SetToolTip(this.vCheckCat3, "");
			this.vCheckCat3.UseVisualStyleBackColor = true;
			// 
			// vCheckCat2
			// 
			this.vCheckCat2.AutoSize = true;
			this.vCheckCat2.BackColor = System.Drawing.Color.Transparent;
			this.vCheckCat2.Location = new System.Drawing.Point(17, 41);
			this.vCheckCat2.Name = "vCheckCat2";
			this.vCheckCat2.Size = new System.Drawing.Size(84, 17);
			this.vCheckCat2.TabIndex = 13;
			this.vCheckCat2.Text = "Catégories 2";
			this.vToolTip.SetToolTip(this.vCheckCat2, "");
			this.vCheckCat2.UseVisualStyleBackColor = true;
			// 
			// vCheckCat1
			// 
			this.vCheckCat1.AutoSize = true;
			this.vCheckCat1.BackColor = System.Drawing.Color.Transparent;
			this.vCheckCat1.Location = new System.Drawing.Point(17, 18);
			this.vCheckCat1.Name = "vCheckCat1";
			this.vCheckCat1.Size = new System.Drawing.Size(84, 17);
			this.vCheckCat1.TabIndex = 12;
			this.vCheckCat1.Text = "Catégories 1";
			this.vToolTip.SetToolTip(this.vCheckCat1, "");
			this.vCheckCat1.UseVisualStyleBackColor = true;
			// 
			// vAutres
			// 
			this.vAutres.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.vAutres.IconSize = 32;
			this.vAutres.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAutres.ImageFromIconPack = "import";
			this.vAutres.Location = new System.Drawing.Point(451, 206);
			this.vAutres.MultiLineLabel = true;
			this.vAutres.Name = "vAutres";
			this.vAutres.Size = new System.Drawing.Size(98, 23);
			this.vAutres.TabIndex = 11;
			this.vAutres.Text = "I&mportation";
			this.vToolTip.SetToolTip(this.vAutres, "");
			this.vAutres.UseVisualStyleBackColor = true;
			this.vAutres.Click += new System.EventHandler(this.vAutres_Click);
			// 
			// avCollection
			// 
			this.avCollection.BackColor = System.Drawing.SystemColors.Control;
			this.avCollection.FormSize = new System.Drawing.Size(0, 0);
			this.avCollection.IgnoreRef = "";
			this.avCollection.Location = new System.Drawing.Point(145, 81);
			this.avCollection.Name = "avCollection";
			this.avCollection.PreActiveRechereche = false;
			this.avCollection.Size = new System.Drawing.Size(176, 21);
			this.avCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
			this.avCollection.TabIndex = 6;
			this.avCollection.Titre = "";
			this.vToolTip.SetToolTip(this.avCollection, "");
			// 
			// avFichier1
			// 
			this.avFichier1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avFichier1.BackColor = System.Drawing.SystemColors.Control;
			this.avFichier1.Location = new System.Drawing.Point(145, 39);
			this.avFichier1.Name = "avFichier1";
			this.avFichier1.Size = new System.Drawing.Size(427, 20);
			this.avFichier1.TabIndex = 3;
			this.vToolTip.SetToolTip(this.avFichier1, "");
			// 
			// vLabel1
			// 
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(13, 12);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(126, 21);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = "Type de réferencier";
			this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(13, 39);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(126, 20);
			this.vLabel2.TabIndex = 2;
			this.vLabel2.Text = "Fichier à importer";
			this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel2, "");
			// 
			// avReferencier
			// 
			this.avReferencier.BackColor = System.Drawing.SystemColors.Control;
			this.avReferencier.FormSize = new System.Drawing.Size(0, 0);
			this.avReferencier.IgnoreRef = "";
			this.avReferencier.Location = new System.Drawing.Point(145, 12);
			this.avReferencier.Name = "avReferencier";
			this.avReferencier.PreActiveRechereche = false;
			this.avReferencier.Size = new System.Drawing.Size(176, 21);
			this.avReferencier.SqlAddTable = "si_site";
			this.avReferencier.SqlChampDeReference = "no_si_site";
			this.avReferencier.TableToUse = RenraLix.AvRechFile.table.ParamReferencier;
			this.avReferencier.TabIndex = 1;
			this.avReferencier.Titre = "";
			this.vToolTip.SetToolTip(this.avReferencier, "");
			this.avReferencier.DataValidated += new System.EventHandler(this.avReferencier_DataValidated);
			// 
			// vSeparator1
			// 
			this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(12, 65);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(560, 10);
			this.vSeparator1.TabIndex = 4;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vLabel3
			// 
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(13, 81);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(126, 21);
			this.vLabel3.TabIndex = 5;
			this.vLabel3.Text = "Collection";
			this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel3, "");
			// 
			// vLabel17
			// 
			this.vLabel17.BackColor = System.Drawing.Color.Transparent;
			this.vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel17.Location = new System.Drawing.Point(327, 12);
			this.vLabel17.Name = "vLabel17";
			this.vLabel17.Size = new System.Drawing.Size(55, 21);
			this.vLabel17.TabIndex = 9;
			this.vLabel17.Text = "Marque";
			this.vLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel17, "");
			// 
			// avMarque
			// 
			this.avMarque.BackColor = System.Drawing.SystemColors.Control;
			this.avMarque.BaseModifier = "BaseSetup.ParamMarques, BaseSetup";
			this.avMarque.Champ = "nom";
			this.avMarque.Distinct = true;
			this.avMarque.FormSize = new System.Drawing.Size(0, 0);
			this.avMarque.IgnoreRef = "";
			this.avMarque.Location = new System.Drawing.Point(419, 12);
			this.avMarque.Name = "avMarque";
			this.avMarque.PreActiveRechereche = false;
			this.avMarque.RefInterne = "marque.no_marque";
			this.avMarque.Size = new System.Drawing.Size(153, 21);
			this.avMarque.SQLAddJointure = "LEFT JOIN lienfourmarque AS lfm ON(marque.no_marque = lfm.no_marque)";
			this.avMarque.SqlAddTable = "marque AS m LEFT JOIN lienfourmarque AS lfm ON (m.no_marque = lfm.no_marque)";
			this.avMarque.SqlChampDeReference = "m.no_marque";
			this.avMarque.Table = "marque";
			this.avMarque.TabIndex = 10;
			this.avMarque.Titre = "Sélection d\'une marque";
			this.vToolTip.SetToolTip(this.avMarque, "");
			// 
			// vCheckMonnaies
			// 
			this.vCheckMonnaies.BackColor = System.Drawing.Color.Transparent;
			this.vCheckMonnaies.ImageFromIconPack = null;
			this.vCheckMonnaies.Location = new System.Drawing.Point(327, 81);
			this.vCheckMonnaies.Name = "vCheckMonnaies";
			this.vCheckMonnaies.Size = new System.Drawing.Size(86, 21);
			this.vCheckMonnaies.TabIndex = 11;
			this.vCheckMonnaies.Text = "Monnaies";
			this.vToolTip.SetToolTip(this.vCheckMonnaies, "Monnaies du référencier");
			this.vCheckMonnaies.UseVisualStyleBackColor = true;
			this.vCheckMonnaies.CheckedChanged += new System.EventHandler(this.vCheckMonnaies_CheckedChanged);
			// 
			// avRechMonnaies
			// 
			this.avRechMonnaies.BackColor = System.Drawing.SystemColors.Control;
			this.avRechMonnaies.Enabled = false;
			this.avRechMonnaies.FormSize = new System.Drawing.Size(0, 0);
			this.avRechMonnaies.IgnoreRef = "";
			this.avRechMonnaies.Location = new System.Drawing.Point(419, 81);
			this.avRechMonnaies.Name = "avRechMonnaies";
			this.avRechMonnaies.PreActiveRechereche = false;
			this.avRechMonnaies.Size = new System.Drawing.Size(153, 21);
			this.avRechMonnaies.TableToUse = RenraLix.AvRechFile.table.Monnaie;
			this.avRechMonnaies.TabIndex = 12;
			this.avRechMonnaies.Titre = "";
			this.vToolTip.SetToolTip(this.avRechMonnaies, "");
			// 
			// InterfaceImportation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.vClose;
			this.ClientSize = new System.Drawing.Size(584, 414);
			this.Controls.Add(this.avRechMonnaies);
			this.Controls.Add(this.vCheckMonnaies);
			this.Controls.Add(this.avMarque);
			this.Controls.Add(this.vLabel17);
			this.Controls.Add(this.avCollection);
			this.Controls.Add(this.vLabel3);
			this.Controls.Add(this.vSeparator1);
			this.Controls.Add(this.avReferencier);
			this.Controls.Add(this.vLabel2);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.avFichier1);
			this.Controls.Add(this.vTabControl1);
			this.Controls.Add(this.vClose);
			this.MinimumSize = new System.Drawing.Size(600, 450);
			this.Name = "InterfaceImportation";
			this.Text = "Importations...";
			this.vToolTip.SetToolTip(this, "");
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InterfaceImportation_FormClosed);
			this.Load += new System.EventHandler(this.InterfaceImportation_Load);
			this.ApresLectureXml += new System.EventHandler(this.InterfaceImportation_ApresLectureXml);
			this.AvantSauvegardXml += new System.EventHandler(this.InterfaceImportation_AvantSauvegardXml);
			this.vTabControl1.ResumeLayout(false);
			this.vTabPage1.ResumeLayout(false);
			this.vTabPage2.ResumeLayout(false);
			this.vTabPage3.ResumeLayout(false);
			this.vTabPage4.ResumeLayout(false);
			this.vTabPage5.ResumeLayout(false);
			this.vTabPage8.ResumeLayout(false);
			this.vTabPage6.ResumeLayout(false);
			this.vTabPage6.PerformLayout();
			this.vTabPage7.ResumeLayout(false);
			this.vTabPage7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Constructeur
		/// </summary>
		public InterfaceImportation()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			//			
			vCoef_PaCde.Value = 1;
			// Together with the order coefficient above, all three coefficients start at 1, and
			// _Verification rejects a coefficient of 0.
			vCoef_PaRec.Value = 1;
			vCoef_PaRecCde.Value = 1;
			// Both combo boxes hide the listed numeric values.
			avTypeCde.Filter(new object[]{(TypeCde)256});
			avOptra.Filter(new object[]{(OpTra)1, (OpTra)2});
			
			//Desactive l'import d'inventaires
			if (!LienSGBDM.SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNex.JaldaNexOptions.OptionImportInvent))
				vRadioInventaire.CheckedChanged += new EventHandler(vRadioInventaire_CheckedChanged);

		}

		/// <summary>
		/// Attached only when the licence lacks the inventory option, so choosing that radio button
		/// shows the notice and unchecks it at once.
		/// </summary>
		private void vRadioInventaire_CheckedChanged(object sender, EventArgs e)
		{
			if (vRadioInventaire.Checked)
			{
				MessageBox.Show(FindForm(), LoadPack.Translate("L'import d'inventaires est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."), LoadPack.Translate("Option indisponible"));
				// Unchecking fires this handler again, but it does nothing while the radio button
				// is unchecked.
				vRadioInventaire.Checked = false;
			}
		}
		
		private void InterfaceImportation_Load(object sender, System.EventArgs e)
		{
				// Starts the collection from the user's default behaviour setting before any saved
				// form state is applied.
				avCollection.Choix = CurrentUser.Params.Comportement.CollectionDefaut;
		}


		private void vClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void vBModele_Click(object sender, System.EventArgs e)
		{
			// Each import button only passes its kind to _Importation; the kind selects both the
			// checks that run and the extractor that is built.
			_Importation(Common.TImp.Modele);
		}

		
		/// <summary>
		/// Contrôle de saisie
		/// </summary>
		/// <returns>True si des infos ne sont pas correctes</returns>
		private bool _Verification(Common.TImp TImp)
		{
			// Markers left over from an earlier check are closed before a new check is run.
			if (_VCtrlHotSpot1 != null)
				_VCtrlHotSpot1.Close();
			_VCtrlHotSpot1 = null;

			if (_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();
			_VCtrlHotSpot2 = null;
			// Err collects the result of every check below and is returned as it stands, so true
			// means at least one field was marked.
			bool Err = false;

			// Each CheckMustExist(true) or ControlSaisie(true) call flags its own field. All
			// checks run, rather than stopping at the first one, so every faulty field is marked
			// at once.
			if (avCollection.Enabled && !avCollection.CheckMustExist(true))
				Err = true;

			if (avMarque.Enabled && !avMarque.CheckMustExist(true))
				Err = true;

			// The referencier is checked with no Enabled guard because every extractor built in
			// _Importation receives its number.
			if (!avReferencier.CheckMustExist(true))
				Err = true;

			// The currency is required only while the box is ticked, which is also the only time
			// the lookup is enabled.
			if (vCheckMonnaies.Checked && !avRechMonnaies.CheckMustExist(true))
				Err = true;

			// An empty path is flagged here. The existence test further down is skipped for it, so
			// the same field is not flagged twice.
			if (avFichier1.Fichier == "")
			{
				new VCtrlHotSpot(avFichier1, 150994945);
				Err = true;
			}
				

			// Kinds with no case here, such as the category, season, collection, store, brand,
			// sub-family, referencier, inventory and gift voucher imports, get only the common
			// checks above.
			switch (TImp)
			{
				case Common.TImp.Modele :
					// ControlSaisie returns true when the store selection is faulty, which is the
					// reverse of CheckMustExist, so it is not negated.
					if (avMultiMagModele.Enabled && avMultiMagModele.ControlSaisie(true))
						Err = true;

					if (avSaison.Enabled && !avSaison.CheckMustExist(true))
						Err = true;
					break;
				case Common.TImp.Commande :
					if (avMagasinCde.Enabled && !avMagasinCde.CheckMustExist(true))
						Err = true;
					// A coefficient of zero is rejected only while the field is enabled in
					// practice. When the file supplies it, the control keeps its value of 1 set in
					// the constructor.
					if (vCoef_PaCde.Value == 0)
					{
						new VCtrlHotSpot(vCoef_PaCde, 150994945);
						Err = true;		
					}
					break;
				case Common.TImp.Reception:
					if (avMagasinRec.Enabled && !avMagasinRec.CheckMustExist(true))
						Err = true;
					if (vCoef_PaRec.Value == 0)
					{
						new VCtrlHotSpot(vCoef_PaRec, 150994945);
						Err = true;		
					}
					break;
				case Common.TImp.RecCde :
					if (avMagasinRecCde.Enabled && !avMagasinRecCde.CheckMustExist(true))
						Err = true;
					if (vCoef_PaRecCde.Value == 0)
					{
						new VCtrlHotSpot(vCoef_PaRecCde, 150994945);
						Err = true;		
					}
					break;
				case Common.TImp.ChangementPrix :
					if (avMultiMagPrix.Enabled && avMultiMagPrix.ControlSaisie(true))
						Err = true;
					break;
				case Common.TImp.Vente :
					// Sales always require a salesperson and an auto-correction sub-family,
					// because _ControlAffichage never disables either field.
					if (!avVendeur.CheckMustExist(true))
						Err = true;
					if (!avRechSousFamille.CheckMustExist(true))
						Err = true;
					break;
				// Only the two stores are checked here; the reception date and coefficient that
				// transfers reuse are checked only by a reception import.
				case Common.TImp.Transfert:
					if (avMagasinE.Enabled && !avMagasinE.CheckMustExist(true))
						Err = true;
					if (avMagasinR.Enabled && !avMagasinR.CheckMustExist(true))
						Err = true;
					break;
			}

			// File.Exists can throw on a malformed path. Any exception is treated the same as a
			// missing file.
			try
			{
				// The empty case was already flagged above, so only a path that was filled in gets
				// the existence test.
				if (avFichier1.Fichier != "" && !File.Exists(avFichier1.Fichier))
				{
					new VCtrlHotSpot(avFichier1, 150995000);
					Err = true;
				}
			}
			catch
			{
				new VCtrlHotSpot(avFichier1, 150995000);
				Err = true;
			}
			return Err;
		}

		
		/// <summary>
		/// Runs on the UI thread. After the checks pass it only builds objects and starts the check
		/// pass; the file is read later, on the Traitment's worker.
		/// </summary>
		private void _Importation(Common.TImp TImp)
		{
			
			// _Verification returns true when something is wrong, so the import stops here.
			if (_Verification(TImp))
				return;
			// tr is the import pass. It is only started by verication_TraitmentComplete after the
			// already-imported check, and it is passed to that check at context index 3.
			Traitment tr = new Traitment();
			// The client is shared by both passes. Each pass sets its SqlConnection before working
			// and clears it afterwards.
			IEClient ie = new IEClient(tr, null);
			Extracteur Extracteur=null;
			

			switch(TImp)
			{
				// Every extractor gets the client, the user's parameters, the referencier options
				// and the referencier number; arguments specific to the kind follow.
				case Common.TImp.Modele:
					Extracteur = new mellaNia.Importateur.IModele(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix, avSaison.Choix, avMultiMagModele.GetListMags(), vCheckMonnaies.Checked, avRechMonnaies.Choix);
					break;
				case Common.TImp.Commande:
					// Both dates, the coefficient and the expected reception date are read from
					// the orders tab at the moment the button is clicked.
					Extracteur = new mellaNia.Importateur.ICommande(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix, avMagasinCde.Choix, avDateCde.Date, vCoef_PaCde.Value, avDateLivPre.Date, (TypeCde)avTypeCde.SelectedItem, vCheckMonnaies.Checked, avRechMonnaies.Choix);
					break;
				case Common.TImp.Reception:
					// Receptions also pass the management fee from the receptions tab, next to the
					// date and coefficient.
					Extracteur = new mellaNia.Importateur.IReception(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix, avMagasinRec.Choix, avDateRec.Date, vCoef_PaRec.Value, vFraisRec.Value, vCheckMonnaies.Checked, avRechMonnaies.Choix);
					break;
				case Common.TImp.RecCde:
					Extracteur = new mellaNia.Importateur.IRecCde(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix, avMagasinRecCde.Choix, avDateRecCde.Date, vCoef_PaRecCde.Value, vFraisRecCde.Value, vCheckMonnaies.Checked, avRechMonnaies.Choix);
					break;
				case Common.TImp.ChangementPrix:
					// The store list and the price change date are both taken from the pricing
					// tab.
					Extracteur = new mellaNia.Importateur.IPrix(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix,
						avMultiMagPrix.GetListMags(), avDatePrix.Date, vCheckMonnaies.Checked, avRechMonnaies.Choix);
					break;
				case Common.TImp.Vente:
					// Sales take no collection, brand or store; they carry the three check boxes
					// from the sales tab, the sub-family and the salesperson instead.
					Extracteur = new mellaNia.Importateur.IVente(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, vCheckVente.Checked, avRechSousFamille.Choix, vCheckModif.Checked, avVendeur.Choix, vCheckMonnaies.Checked, avRechMonnaies.Choix, vSansModifStock.Checked);
					break;

				case Common.TImp.Cat1:
					Extracteur = new mellaNia.Importateur.ICategorie1(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Cat2:
					Extracteur = new mellaNia.Importateur.ICategorie2(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Cat3:
					Extracteur = new mellaNia.Importateur.ICategorie3(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Cat4:
					Extracteur = new mellaNia.Importateur.ICategorie4(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Saison:
					Extracteur = new mellaNia.Importateur.ISaison(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Collection:
					Extracteur = new mellaNia.Importateur.ICollection(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Magasin:
					Extracteur = new mellaNia.Importateur.IMagasin(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Marque:
					Extracteur = new mellaNia.Importateur.IMarque(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.RFS:
					Extracteur = new mellaNia.Importateur.ISous_Famille(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Referencier:
					Extracteur = new mellaNia.Importateur.IReferencier(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Inventaire:
					{
						// The licence is checked again here, independently of the radio button
						// handler attached in the constructor.
						if (LienSGBDM.SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNex.JaldaNexOptions.OptionImportInvent))
							Extracteur = new mellaNia.Importateur.IInventaireBarres(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
						else
						{
							MessageBox.Show(FindForm(), LoadPack.Translate("L'import d'inventaires est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."), LoadPack.Translate("Option indisponible"));
							// Without the licence option nothing is started.
							return;
						}
						break;
					}
				case Common.TImp.ChequeCad:
					Extracteur = new mellaNia.Importateur.IChequeCad(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix);
					break;
				case Common.TImp.Transfert:
					// Transfers reuse the reception date and coefficient from the receptions tab.
					Extracteur = new mellaNia.Importateur.ITransfert(ie, CurrentUser.Params, _OptionImp, avReferencier.Choix, avCollection.Choix, avMarque.Choix, avMagasinE.Choix, avMagasinR.Choix, avDateRec.Date, vCoef_PaRec.Value, (OpTra)avOptra.SelectedItem);
					break;
				default:
					break;
			}

			// tr1 is the check pass. Its worker runs verification_TraitmentProc, and its
			// completion decides whether tr starts.
			Traitment tr1 = new Traitment();
			tr1.TraitmentProc += new Traitment.TraitmentEventHandler(this.verification_TraitmentProc);
			tr1.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.verication_TraitmentComplete);
			// Context layout shared by both passes: 0 client, 1 extractor, 2 file path, 3 import
			// Traitment.
			tr1.BeginExecute(this, new object[]{ie, Extracteur, avFichier1.Fichier, tr});
		}

		private void verication_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// When the check pass fails, nothing is started and ExceptionHandled is not set here.
			if (Error == null)
			{
				// The check pass returns true when the file was already imported; the user's
				// answer is turned around so that Importer ends up false when the import should go
				// ahead, and only that false value starts the second pass.
				bool Importer = (bool)Source.ContextReturnData;
				if (Importer)
					Importer = MessageBox.Show(this, LoadPack.StringFormat("Le fichier \"{0}\" a déjà été importé.\nVoulez-vous le retraiter?", new object[]{new FileInfo((string)((object[])Source.ContextDatas)[2]).Name.ToUpper()}), LoadPack.Translate("Tentative de réimportation"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No;
				// Importer is false here either when the file is new or when the user chose Yes to
				// reprocess it; "No" in the dialog leaves it true and nothing runs.
				if (Importer == false)
				{
					// The second Traitment is the one created in _Importation and carried through
					// the context array at index 3. It only gets its handlers attached here, so it
					// never starts if the user declines.
					Traitment tr = (Traitment)((object[])Source.ContextDatas)[3];
					tr.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.Modele_TraitmentComplete);
					tr.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.reader_TraitmentProc);
					// Only the first three context entries are handed on; reader_TraitmentProc
					// reads them back at the same indices 0 to 2.
					tr.BeginExecute(this, new object[]{(IEClient)((object[])Source.ContextDatas)[0], (Extracteur)((object[])Source.ContextDatas)[1], (string)((object[])Source.ContextDatas)[2]});
				}
			}
		}

		private void verification_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			// Context indices match the array built at the end of _Importation.
			IEClient ie = (IEClient)((object[])Source.ContextDatas)[0];
			Extracteur Extracteur = (Extracteur)((object[])Source.ContextDatas)[1];
			// Model imports skip the already-imported check and always report the file as new.
			// They go straight to the import pass and then on to the reference-table screens.
			if (Extracteur.TypeImport == Common.TImp.Modele)
			{		
				Source.ContextReturnData = false;
				return;
			}
			// A pooled connection is taken for the background work and must be handed back with
			// Delock in the finally block even if the file check throws; it is cleared so later
			// passes do not reuse a released connection.
			ie.SqlConnection = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Source);
			try
			{
				// Reads the path from the context array instead of the file control, so the path
				// checked is the one captured when the import started.
				Source.ContextReturnData = Extracteur.ControleDuFichier(Source, (string)((object[])Source.ContextDatas)[2]);
			}
			finally
			{
				if (ie.SqlConnection != null)
				{
					LienSGBDM.SGBDM.ListeConnexions.Delock(ie.SqlConnection);
				}
				ie.SqlConnection = null;
			}
		}

		/// <summary>
		/// Runs when the import pass finishes. When Error is set, neither the reference screens nor
		/// the log are shown.
		/// </summary>
		private void Modele_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{		

			// For model imports, the reference tables flagged by the extractor are walked first,
			// and the error log is shown only after the final save pass. The other import types
			// show the log straight away.
			if (Error == null && ((object[])Source.ContextDatas)[1] is mellaNia.Importateur.IModele)
				_ApresTraitement(Source);
			else if (Error == null)
			{
				// The extractor's No_Log and Typeligne select the log that ControlErreur shows
				// over this form.
				string No_Log = ((Extracteur)((object[])Source.ContextDatas)[1]).No_Log;
				Typeligne Typeligne = ((Extracteur)((object[])Source.ContextDatas)[1]).Typeligne;
				LIST_LOG _List_Log = new LIST_LOG();		
				_List_Log.ControlErreur(No_Log, Typeligne, this, false);
			}
		}
		
		/// <summary>
		/// Called once by Modele_TraitmentComplete and then again each time a reference screen
		/// closes. Each call either opens one screen or starts the save pass.
		/// </summary>
		private void _ApresTraitement(DesignProgress.Traitment Source)
		{
			// The cast holds because only an IModele extractor is passed here, as tested in
			// Modele_TraitmentComplete; the same object travels through every step of the chain.
			mellaNia.Importateur.IModele Extracteur = (mellaNia.Importateur.IModele)((object[])Source.ContextDatas)[1];
			Referencier.TableRef.RefCategorie1 refcat1;
			// Only one reference screen opens at a time. Its flag is cleared before it is shown,
			// and when that screen closes, _ApresParentReactive calls this method again so the
			// next flagged table is handled. Once every flag is false, the save pass runs. The
			// order is category 1 to 4, collection, store, brand, season, sub-family.
			if (Extracteur.OpenCategorie1)
			{
				Extracteur.OpenCategorie1 = false;
				refcat1 = new Referencier.TableRef.RefCategorie1();
				// Every screen is filtered on the extractor's referencier number.
				refcat1.Filtre(Extracteur.No_Param_Referencier);
				// The Traitment is stored in Tag so _ApresParentReactive can pass it back here and
				// recover the extractor from ContextDatas[1].
				refcat1.Tag = Source;
				refcat1.ApresParentReactive += new EventHandler(_ApresParentReactive);
				// Each screen's owner is the form that hosts the Traitment's graphics control.
				refcat1.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
			}
			else 
			{
				Referencier.TableRef.RefCategorie2 refcat2;
				if (Extracteur.OpenCategorie2)
				{
					Extracteur.OpenCategorie2 = false;
					refcat2 = new Referencier.TableRef.RefCategorie2();
					refcat2.Filtre(Extracteur.No_Param_Referencier);
					refcat2.Tag = Source;
					refcat2.ApresParentReactive += new EventHandler(_ApresParentReactive);
					refcat2.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
				}
				else
				{
					Referencier.TableRef.RefCategorie3 refcat3;
					if (Extracteur.OpenCategorie3)
					{
						Extracteur.OpenCategorie3 = false;
						refcat3 = new Referencier.TableRef.RefCategorie3();
						refcat3.Filtre(Extracteur.No_Param_Referencier);
						refcat3.Tag = Source;
						refcat3.ApresParentReactive += new EventHandler(_ApresParentReactive);
						refcat3.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
					}
					else
					{
						Referencier.TableRef.RefCategorie4 refcat4;
						if (Extracteur.OpenCategorie4)
						{
							Extracteur.OpenCategorie4 = false;
							refcat4 = new Referencier.TableRef.RefCategorie4();
							refcat4.Filtre(Extracteur.No_Param_Referencier);
							refcat4.Tag = Source;
							refcat4.ApresParentReactive += new EventHandler(_ApresParentReactive);
							refcat4.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
						}
						else
						{
							// Example: if only OpenCategorie2 and OpenMarque are set, the first
							// call shows the category 2 screen, closing it shows the brand screen,
							// and closing that one starts the save pass.
							Referencier.TableRef.RefCollection refcollection;
							if (Extracteur.OpenCollection)
							{
								Extracteur.OpenCollection = false;
								refcollection = new Referencier.TableRef.RefCollection();
								refcollection.Filtre(Extracteur.No_Param_Referencier);
								refcollection.Tag = Source;
								refcollection.ApresParentReactive += new EventHandler(_ApresParentReactive);
								refcollection.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
							}
							else
							{
								Referencier.TableRef.RefMagasin refmagasin;
								if (Extracteur.OpenMagasin)
								{
									Extracteur.OpenMagasin = false;
									refmagasin = new Referencier.TableRef.RefMagasin();
									refmagasin.Filtre(Extracteur.No_Param_Referencier);
									refmagasin.Tag = Source;
									refmagasin.ApresParentReactive += new EventHandler(_ApresParentReactive);
									refmagasin.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
								}
								else
								{
									Referencier.TableRef.RefMarque refmarque;
									if (Extracteur.OpenMarque)
									{
										Extracteur.OpenMarque = false;
										refmarque = new Referencier.TableRef.RefMarque();
										refmarque.Filtre(Extracteur.No_Param_Referencier);
										refmarque.Tag = Source;
										refmarque.ApresParentReactive += new EventHandler(_ApresParentReactive);
										refmarque.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
									}
									else
									{
										Referencier.TableRef.RefSaison refsaison;
										if (Extracteur.OpenSaison)
										{
											Extracteur.OpenSaison = false;
											refsaison = new Referencier.TableRef.RefSaison();
											refsaison.Filtre(Extracteur.No_Param_Referencier);
											refsaison.Tag = Source;
											refsaison.ApresParentReactive += new EventHandler(_ApresParentReactive);
											refsaison.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
										}
										else
										{
											Referencier.TableRef.RefRFS refrfs;
											if (Extracteur.OpenSous_Famille)
											{
												Extracteur.OpenSous_Famille = false;
												refrfs = new Referencier.TableRef.RefRFS();
												refrfs.Filtre(Extracteur.No_Param_Referencier);
												refrfs.Tag = Source;
												refrfs.ApresParentReactive += new EventHandler(_ApresParentReactive);
												refrfs.ShowOwned(((DesignProgress.Traitment)Source).GraphicsInvokeControl.FindForm());
											}
											else
											{
												// The save pass gets the extractor at index 0 of its
												// context, not index 1 as in the earlier passes.
												Traitment tr = new Traitment();
												tr.TraitmentProc += new Traitment.TraitmentEventHandler(this.TraitmentModele_TraitmentProc);
												tr.TraitmentComplete +=new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.TraitmentModele_TraitmentComplete);
												// The save pass runs only once, after every flag has
												// been cleared.
												tr.BeginExecute(this, new object[]{Extracteur});
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs when the model save pass finishes. When Error is set, nothing is shown.
		/// </summary>
		private void TraitmentModele_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				mellaNia.Importateur.IModele Extracteur = (mellaNia.Importateur.IModele)((object[])Source.ContextDatas)[0];
		
				// The manual-import screen opens only when the save produced no log lines and left
				// models to resolve. Otherwise the log is shown.
				if (Extracteur.Typeligne == Typeligne.Information && Extracteur.DicListeModele.Count > 0)
				{
					// The extractor is kept in Tag, so importmanuel_ApresParentReactive can show
					// its log once the manual screen closes.
					ImportManuel importmanuel = new ImportManuel(Extracteur, _OptionImp);			
					importmanuel.Tag = Extracteur;
					importmanuel.ApresParentReactive +=new EventHandler(importmanuel_ApresParentReactive);
					importmanuel.ShowOwned(this);
				}
				else
				{
					string No_Log = Extracteur.No_Log;
					Typeligne Typeligne = Extracteur.Typeligne;
					LIST_LOG _List_Log = new LIST_LOG();		
					_List_Log.ControlErreur(No_Log, Typeligne, this, false);
				}	
			}
		}

		private void importmanuel_ApresParentReactive(object sender, EventArgs e)
		{
			// The log is shown when the manual-import screen hands control back, whatever result
			// that screen ended with.
			Extracteur _Extracteur=(Extracteur)((ImportManuel)sender).Tag;			
			string No_Log = _Extracteur.No_Log;
			Typeligne Typeligne = _Extracteur.Typeligne;
			LIST_LOG _List_Log = new LIST_LOG();		
			_List_Log.ControlErreur(No_Log, Typeligne, this, false);
		}

		private void TraitmentModele_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			mellaNia.Importateur.IModele Extracteur = (mellaNia.Importateur.IModele)((object[])Source.ContextDatas)[0];
			// The lock keeps two save passes from running at once on the same extractor and its
			// shared connection slot.
			lock (Extracteur)
			{
				// The connection is placed on the extractor's IExtracteur, which is the object
				// Enregistrement works through.
				Extracteur.IExtracteur.SqlConnection = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Source);
				try
				{
					Extracteur.Enregistrement(Source);
				}
				catch (Exception err)
				{
					// Exceptions are written to the extractor's log instead of rethrown, so
					// TraitmentComplete sees no error and the log is still shown.
					Extracteur.WriteException(err);
				}
				finally
				{										
					if (Extracteur.IExtracteur.SqlConnection != null)
					{						
						LienSGBDM.SGBDM.ListeConnexions.Delock(Extracteur.IExtracteur.SqlConnection);
					}
					Extracteur.IExtracteur.SqlConnection = null;						
					// The log is written in finally, after the connection is released, so it is
					// saved even when Enregistrement fails.
					Extracteur.IExtracteur.WriteLog(Source);
				}
			}
		}

		/// <summary>
		/// Shared by every reference screen opened in _ApresTraitement.
		/// </summary>
		private void _ApresParentReactive(object sender, System.EventArgs e)
		{
			// Each screen's Tag holds the Traitment stored when it was opened. Passing it back
			// resumes the chain at the next table that is still flagged.
			_ApresTraitement((DesignProgress.Traitment)((VForm)sender).Tag);
		}

		/// <summary>
		/// Worker of the import pass. It has the same connection handling as the check pass.
		/// </summary>
		private void reader_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			IEClient Reader = (IEClient)((object[])Source.ContextDatas)[0];
			Extracteur Extracteur = (Extracteur)((object[])Source.ContextDatas)[1];
			string Fichier = (string)((object[])Source.ContextDatas)[2];
			Reader.SqlConnection = LienSGBDM.SGBDM.ListeConnexions.GetConnection(Source);
			try
			{
				// An exception thrown here still releases the connection, then reaches
				// Modele_TraitmentComplete as Error, so no log is shown for that run.
				Extracteur.Importer(Fichier, Source);
			}
			finally
			{
				if (Reader.SqlConnection != null)
				{			
					LienSGBDM.SGBDM.ListeConnexions.Delock(Reader.SqlConnection);
				}
				Reader.SqlConnection = null;			
			}
		}
		
		private void avReferencier_DataValidated(object sender, System.EventArgs e)
		{
			// Each validation starts its own lookup; the results are applied in
			// Traitement_TraitmentComplete.
			Traitment Tr = new Traitment();
			Tr.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.Traitement_TraitmentComplete);
			Tr.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.Traitement_TraitmentProc);
			// The referencier number is captured now and handed to the worker through the context.
			Tr.BeginExecute(this, new object[]{avReferencier.Choix});
		}

		private void Traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			string No_Param_Referencier = (string)((object[])Source.ContextDatas)[0];
			// Single quotes are doubled because the value is put straight into the SQL text below.
			if (No_Param_Referencier != null)
				No_Param_Referencier = No_Param_Referencier.Replace("'", "''");
			// The LEFT JOIN and count give the number of brands linked to the supplier.
			// min(no_marque) is the brand to preselect when that count is 1.
			SQLDirectReader Reader = new SQLDirectReader((ISqlConnectionsPool)LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT pr.donneexml, count(m.no_marque), min(m.no_marque), pr.no_fournisseur FROM param_referencier AS pr LEFT JOIN lienfourmarque AS m ON(m.no_fournisseur  = pr.no_fournisseur )  WHERE pr.no_param_referencier = '{0}' GROUP BY pr.donneexml, pr.no_fournisseur", No_Param_Referencier));
			// reader_DatasTraitment reads the result row and fills the reader's return data, which
			// is then copied to the Traitment.
			Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			Reader.Execute(Source, new object[0]);
			Source.ContextReturnData = Reader.ContextReturnData;
		}

		private void Traitement_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				// ContextReturnDatas holds the array built in reader_DatasTraitment: options,
				// brand count, single brand and supplier number, in that order.
				_OptionImp = (Common.OptionImp)((object[])Source.ContextReturnDatas)[0];
				// Example: a supplier linked to brands A and B gives count 2 and min A, so the
				// brand field is reset and left editable. With brand A alone the count is 1, so A
				// is filled in and locked.
				_NombreMarque = (int)((object[])Source.ContextReturnDatas)[1];
				_MarqueSiUnique = (string)((object[])Source.ContextReturnDatas)[2];
				_No_Fournisseur = (string)((object[])Source.ContextReturnDatas)[3];
				// Filtre and SQLAddCondition both narrow the brand lookup to this supplier.
				avMarque.Filtre = _No_Fournisseur;
				// Limits brand lookup to brands linked to the chosen supplier. The supplier number
				// is quote-escaped for the same reason as above.
				avMarque.SQLAddCondition = string.Format("AND lfm.no_fournisseur = '{0}'", _No_Fournisseur == null ? null : _No_Fournisseur.Replace("'", "''"));
				// When the supplier has exactly one brand it is filled in, and _ControlAffichage
				// then disables the brand field.
				if (_NombreMarque == 1)				
					avMarque.Choix = _MarqueSiUnique;
				else
					avMarque.ResetObject();
				// Applies the field states for the options that were just loaded.
				_ControlAffichage();
			}
		}

		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{			
			// The WHERE clause picks one referencier and only the first row is read. When no row
			// comes back, the exception reaches the completion handler as Error, and the options
			// loaded before stay in place.
			if (SqlDataResult.DataReader.Read())
			{
				Common.OptionImp OptionImp;
				// The first column holds the referencier's options as XML; LoadFromXML returns
				// null when they cannot be built.
				OptionImp = Common.OptionImp.LoadFromXML(SqlDataResult.DataReader.GetString(0));
				// The result array is set before the null check, but the exception below still
				// stops the completion handler from using it.
				Reader.ContextReturnData = new object[]{OptionImp, SqlDataResult.DataReader.GetInt32(1), SqlDataResult.DataReader.GetString(2), SqlDataResult.DataReader.GetString(3)};
				// The row exists but its XML options could not be loaded; the exception stops the
				// completion handler from using the result.
				if (OptionImp == null)
					throw new UEG_Exception(16777322, new object[0]);
			}
			else	
				throw new UEG_Exception(16777320, new object[0]);
		}

		/// <summary>
		/// Called after each referencier lookup, on each tab change and after each store list is
		/// rebuilt. Each tab reads its own InfoImportation from _OptionImp.
		/// </summary>
		private void _ControlAffichage()
		{
			// Nothing is changed until a referencier has been chosen and its options loaded.
			if (_OptionImp == null)
				return;
			//modele
			Common.InfoImportation II = _OptionImp[Common.TImp.Modele];
			// A field marked active in the referencier options comes from the file, so the
			// matching default input is disabled. _Verification skips disabled inputs.
			if (II[Common.ChampDImportation.Saison].Actif)
				avSaison.Enabled = false;
			else
				avSaison.Enabled = true;
			//Marque
			if (II[Common.ChampDImportation.Marque].Actif || _NombreMarque == 1)
				avMarque.Enabled = false;
			else
				avMarque.Enabled = true;
			//MultiMags
			if (II[Common.ChampDImportation.Magasin].Actif)
				avMultiMagModele.Enabled = false;
			else
				avMultiMagModele.Enabled = true;

			//Commande
			II = _OptionImp[Common.TImp.Commande];
			if (II[Common.ChampDImportation.Magasin].Actif)
				avMagasinCde.Enabled = false;
			else
				avMagasinCde.Enabled = true;
			// When PA_Reel is active for orders, the coefficient input is disabled; its value
			// stays whatever it last held.
			if (II[Common.ChampDImportation.PA_Reel].Actif)
				vCoef_PaCde.Enabled = false;
			else
				vCoef_PaCde.Enabled = true;
			
			//Reception
			II = _OptionImp[Common.TImp.Reception];
			if (II[Common.ChampDImportation.Magasin].Actif)
				avMagasinRec.Enabled = false;
			else
				avMagasinRec.Enabled = true;
			if (II[Common.ChampDImportation.PA_Reel].Actif)
				vCoef_PaRec.Enabled = false;
			else
				vCoef_PaRec.Enabled = true;

			//Reception sur commande
			II = _OptionImp[Common.TImp.RecCde];
			if (II[Common.ChampDImportation.Magasin].Actif)
				avMagasinRecCde.Enabled = false;
			else
				avMagasinRecCde.Enabled = true;
			if (II[Common.ChampDImportation.PA_Reel].Actif)
				vCoef_PaRecCde.Enabled = false;
			else
				vCoef_PaRecCde.Enabled = true;

			//Tarification
			II = _OptionImp[Common.TImp.ChangementPrix];
			if (II[Common.ChampDImportation.Magasin].Actif)
				avMultiMagPrix.Enabled = false;
			else
				avMultiMagPrix.Enabled = true;

			// Transfers use their own MagasinE and MagasinR flags rather than the Magasin flag
			// read for the other tabs.
			II = _OptionImp[Common.TImp.Transfert];
			if (II[Common.ChampDImportation.MagasinE].Actif)
				avMagasinE.Enabled = false;
			else
				avMagasinE.Enabled = true;
			if (II[Common.ChampDImportation.MagasinR].Actif)
				avMagasinR.Enabled = false;
			else
				avMagasinR.Enabled = true;

		}

		private void InterfaceImportation_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closes any marker still open so that none outlives the form.
			if (_VCtrlHotSpot1 != null)
				_VCtrlHotSpot1.Close();
			_VCtrlHotSpot1 = null;

			if (_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();
			_VCtrlHotSpot2 = null;
		}

		private void vBPrix_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.ChangementPrix);
		}

		private void vRecCde_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.RecCde);
		}

		private void vBRec_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.Reception);
		}

		private void vBCde_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.Commande);
		}

		private void vBVente_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.Vente);
		}

		/// <summary>
		/// The order is sub-families, categories 1 to 4, seasons, collections, stores, brands, then
		/// the four options on the right of the tab.
		/// </summary>
		private void vAutres_Click(object sender, System.EventArgs e)
		{
			// Several checked options each start their own import of the same file, one after
			// another.
			if (vCheckRFS.Checked)
				_Importation(Common.TImp.RFS);
			if (vCheckCat1.Checked)
				_Importation(Common.TImp.Cat1);
			if (vCheckCat2.Checked)
				_Importation(Common.TImp.Cat2);
			if (vCheckCat3.Checked)
				_Importation(Common.TImp.Cat3);
			if (vCheckCat4.Checked)
				_Importation(Common.TImp.Cat4);
			if (vCheckSaison.Checked)
				_Importation(Common.TImp.Saison);
			if (vCheckCollection.Checked)
				_Importation(Common.TImp.Collection);
			if (vCheckMagasin.Checked)
				_Importation(Common.TImp.Magasin);
			if (vCheckMarque.Checked)
				_Importation(Common.TImp.Marque);
			if (vRadioRef.Checked)
				_Importation(Common.TImp.Referencier);
			if (vRadioCarteP.Checked)
				_Importation(Common.TImp.CartesPrepayées);
			// Without the licence option this radio button has already been unchecked by its
			// handler, and _Importation checks the licence again.
			if (vRadioInventaire.Checked)
				_Importation(Common.TImp.Inventaire);
			if (vRadioChCad.Checked)
				_Importation(Common.TImp.ChequeCad);
		}

		private void vCheckMonnaies_CheckedChanged(object sender, System.EventArgs e)
		{
			// The currency lookup is editable only while the box is ticked, which matches the
			// condition _Verification checks.
			avRechMonnaies.Enabled = vCheckMonnaies.Checked;
		}

		private void InterfaceImportation_ApresLectureXml(object sender, System.EventArgs e)
		{			
			// The saved choices for currency, season and collection are restored after the XML is
			// read, so the saved collection overrides the user default set on Load.
			avRechMonnaies.Choix = (string)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "avRechMonnaies", "");
			// Setting Checked raises vCheckMonnaies_CheckedChanged, so the currency lookup's
			// enabled state follows the restored value.
			vCheckMonnaies.Checked = (bool)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckMonnaies", false);
			avSaison.Choix =  (string)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "avSaison", "");
			avCollection.Choix = (string)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "avCollection", "");
		}

		private void InterfaceImportation_AvantSauvegardXml(object sender, System.EventArgs e)
		{
			// Writes the same four keys under NomDeSauveGarde that ApresLectureXml reads back.
			CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "avRechMonnaies", avRechMonnaies.Choix);
			CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckMonnaies", vCheckMonnaies.Checked);
			CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "avSaison", avSaison.Choix);
			CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "avCollection", avCollection.Choix);
		}

		private void vButton2_Click(object sender, System.EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef CalCulCoef = new Mouvements.Utilitaires.CalCulCoef();
			CalCulCoef.ApresParentReactive += new EventHandler(CalCulCoef_ApresParentReactive2);
			// The first time, this passes null, because _Values2 is filled only after the
			// calculator has returned OK.
			CalCulCoef.SetValues(_Values2);
			CalCulCoef.ShowOwned(FindForm());
		}

		private void CalCulCoef_ApresParentReactive2(object sender, EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef Sender = (Mouvements.Utilitaires.CalCulCoef)sender;
			// Any result other than OK leaves both the coefficient and the stored inputs
			// unchanged.
			if (Sender.DialogResult == DialogResult.OK)
			{
				vCoef_PaRecCde.Value = Sender.Coef;
				// The values entered in the calculator are kept per tab, so the next time it opens
				// it shows the last inputs.
				_Values2 = Sender.GetValues(ref _TagValeurs2);
			}
		}

		/// <summary>
		/// Same flow as vButton2_Click, for the receptions tab, using _Values1 and vCoef_PaRec.
		/// </summary>
		private void vButton1_Click(object sender, System.EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef CalCulCoef = new Mouvements.Utilitaires.CalCulCoef();
			CalCulCoef.ApresParentReactive += new EventHandler(CalCulCoef_ApresParentReactive1);
			CalCulCoef.SetValues(_Values1);
			CalCulCoef.ShowOwned(FindForm());
		}

		private void CalCulCoef_ApresParentReactive1(object sender, EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef Sender = (Mouvements.Utilitaires.CalCulCoef)sender;
			if (Sender.DialogResult == DialogResult.OK)
			{
				vCoef_PaRec.Value = Sender.Coef;
				_Values1 = Sender.GetValues(ref _TagValeurs1);
			}
		}

		/// <summary>
		/// Same flow for the orders tab, using _Values0 and vCoef_PaCde.
		/// </summary>
		private void vCal_Click(object sender, System.EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef CalCulCoef = new Mouvements.Utilitaires.CalCulCoef();
			CalCulCoef.ApresParentReactive += new EventHandler(CalCulCoef_ApresParentReactive0);
			CalCulCoef.SetValues(_Values0);
			CalCulCoef.ShowOwned(FindForm());
		}

		private void CalCulCoef_ApresParentReactive0(object sender, EventArgs e)
		{
			Mouvements.Utilitaires.CalCulCoef Sender = (Mouvements.Utilitaires.CalCulCoef)sender;
			if (Sender.DialogResult == DialogResult.OK)
			{
				vCoef_PaCde.Value = Sender.Coef;
				_Values0 = Sender.GetValues(ref _TagValeurs0);
			}
		}

		private void vBTransfert_Click(object sender, System.EventArgs e)
		{
			_Importation(Common.TImp.Transfert);
		}

		/// <summary>
		/// Field states are refreshed whenever the tab changes or a store list is rebuilt, so the
		/// rebuilt controls follow the options again.
		/// </summary>
		private void vTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Disabled inputs keep their values; only their Enabled state changes here.
			_ControlAffichage();
		}

		private void avMultiMagPrix_BrowseGenerated(object sender, System.EventArgs e)
		{
			_ControlAffichage();
		}

		private void avMultiMagModele_BrowseGenerated(object sender, System.EventArgs e)
		{
			_ControlAffichage();
		}
	}
}
