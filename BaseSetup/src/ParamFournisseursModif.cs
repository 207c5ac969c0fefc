/*
 * Edits one supplier record in a WinForms control, for both a new supplier and an existing one. On
 * creation the fields start from the current user's behaviour settings. On update,
 * ModificationTClassWrite loads _Fournisseur and DataLoaded copies it into the controls. CheckData
 * then validates the screen and Implementation writes the controls back onto the record. Contacts
 * and brand links are edited as clones held in fields and handed back in Implementation. The
 * "create associated brand" checkbox is saved and restored per form through XML hooks attached on
 * Load, and validating the default-brand picker raises DefMarqueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GestionBase.ClassWrite;
using LoadResources;
using Parametre;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateRecord;

namespace BaseSetup
{

	/// <summary>
	/// Table name, priority, titles, loading, checking, writing and deletion are supplied to the
	/// base class through the overrides below.
	/// </summary>
	public class ParamFournisseursModif : RecordTClassWrite
	{
		public delegate void HandlerDefMarqueChanged(string numero);

		/// <summary>
		/// Raised only from avRechFileMarqueDef_DataValidated, and only when at least one handler
		/// is attached.
		/// </summary>
		public event HandlerDefMarqueChanged DefMarqueChanged;

		/// <summary>
		/// Reads the screen rather than _Fournisseur, so it includes edits not yet saved.
		/// </summary>
		public string NomFournisseur => vTextBoxRaisonSociale.Text;

		/// <summary>
		/// Null when the reference is not a string, for instance before a record exists.
		/// </summary>
		public string NoFournisseur => _Reference as string;

		/// <summary>
		/// Reads and writes the picker directly, so an empty choice here is "" and becomes "%nil%"
		/// only when Implementation runs.
		/// </summary>
		public string NoMarqueDefaut
		{
			get
			{
				return avRechFileMarqueDef.Choix;
			}
			set
			{
				avRechFileMarqueDef.Choix = value;
			}
		}

		/// <summary>
		/// Assigned by CreationTClassWrite or ModificationTClassWrite, and null before either runs;
		/// DataLoaded dereferences it.
		/// </summary>
		internal TFournisseur _Fournisseur;
		/// <summary>
		/// Working copies: empty on creation, replaced by clones of the loaded collections in
		/// DataLoaded, and passed to the record in Implementation.
		/// </summary>
		internal TContactFournisseurs _ContactFournisseurs = new TContactFournisseurs();
		internal TLienFourMarques _LienFourMarques = new TLienFourMarques();

		/// <summary>
		/// Only read here, in CheckData; while it is null the brand-link requirement is skipped.
		/// </summary>
		internal Browse.Browse _ListMarque;

		/// <summary>
		/// Kept so the brand-list marker can be closed on the next CheckData or before the XML
		/// save.
		/// </summary>
		private ObnoTor.VCtrlHotSpot _VCtrlHotSpot;

		private System.ComponentModel.IContainer components;
		private ObnoTor.FormFlottante.ConteneurTabForm vTabFormConteneur;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxRaisonSociale;
		private MelnoBex.VGroupBox vGroupBoxTels;
		private MelnoBex.VLabel vLabelTelBureau;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSU;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSL;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSC;
		private MelnoBex.VLabel vLabelFax;
		private MelnoBex.VLabel vLabelTelPortable;
		private MelnoBex.VLabel vLabelEmailSU;
		private MelnoBex.VLabel vLabelEmailSL;
		private MelnoBex.VLabel vLabelEmailSC;
		private MelnoBex.VLabel vLabelPays;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxVille;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxCP;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr3;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr2;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr1;
		private MelnoBex.VLabel vLabelVille;
		private MelnoBex.VLabel vLabelCP;
		private MelnoBex.VLabel vLabelAdresse;
		private Browse.BrowseColumnHeader browseColumnHeaderMarque1;
		private Browse.BrowseColumnHeader browseColumnHeaderContact1;
		private MelnoBex.VLabel vLabelEnseigne;
		private MelnoBex.VGroupBox vGroupBoxMult;
		private MelnoBex.VLabel vLabelCodeClient;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeClient;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownMult;
		private MelnoBex.VLabel vLabelCodeCompta;
		private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeCompta;
		private MelnoBex.VLabel vLabelMult;
		private RenraLix.AvRechFile avPays1;
		private MelnoBex.VGroupBox vGroupMain;
		private MelnoBex.VLabel vLabelMarqueDef;
		private RenraLix.AvRechFile avRechFileMarqueDef;
		private MelnoBex.VCheckBox vCheckBoxAsso;
		private RenraLix.AvPhone avPhoneTelPortable;
		private RenraLix.AvPhone avPhoneFax;
		private RenraLix.AvPhone avPhoneTelBureau;

		public ParamFournisseursModif()
		{
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();
		}

		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			return RepCommon.Constantes.RepPriorities.High;
		}

		protected override string GetSQLTableName()
		{
			return "fournisseur";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'un fournisseur");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'un fournisseur");
		}

		/// <summary>
		/// The XML save and restore handlers need the hosting VForm. That form is only reachable
		/// through FindForm once the control is loaded, so they are attached here rather than in
		/// the constructor.
		/// </summary>
		private void ParamFournisseursModif_Load(object sender, EventArgs e)
		{
			// Requires the control to be hosted on an ObnoTor.VForm, since the cast is
			// unconditional.
			ObnoTor.VForm vForm = (ObnoTor.VForm)FindForm();

			vForm.AvantSauvegardXml += new EventHandler(this.form_AvantSauvegardXml);
			vForm.ApresLectureXml += new EventHandler(this.form_ApresLectureXml);

		}

		/// <summary>
		/// New suppliers start from the user's behaviour settings for country, multiplier and brand
		/// creation.
		/// </summary>
		protected override void OnOpeningCreation()
		{
			// The base runs first, so these user defaults overwrite whatever it sets.
			base.OnOpeningCreation();

			avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			vNumericUpDownMult.Value = Parametre.CurrentUser.Params.Comportement.MultFourDefaut;
			vCheckBoxAsso.Checked = Parametre.CurrentUser.Params.Comportement.CreaFourMarqAssocie;

			// Called last on every opening path (creation, update, load), once the fields hold
			// their values.
			vTabFormConteneur.PublishContextChanged(this);
		}

		protected override void OnOpeningUpdate()
		{
			base.OnOpeningUpdate();

			vCheckBoxAsso.Visible = false;
			// The checkbox only matters on creation. Once it is hidden, the tab container grows by
			// its height to take over the freed space.
			vTabFormConteneur.Height = vTabFormConteneur.Height + vCheckBoxAsso.Height;

			vTabFormConteneur.PublishContextChanged(this);
		}

		private void form_ApresLectureXml(object sender, EventArgs e)
		{
			ObnoTor.VForm vForm = (ObnoTor.VForm)FindForm();

			// Restores the user's last choice for brand creation, saved under this form's backup
			// name. It defaults to true when nothing was saved yet.
			vCheckBoxAsso.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(vForm.NomDeSauveGarde, "CreerMarque", true);

		}

		/// <summary>
		/// Saves the checkbox state under the same key that form_ApresLectureXml reads. It also
		/// closes any open hotspot before the form state is written.
		/// </summary>
		private void form_AvantSauvegardXml(object sender, EventArgs e)
		{
			ObnoTor.VForm vForm = (ObnoTor.VForm)FindForm();

			Parametre.CurrentUser.ConfortParams.SetParam(vForm.NomDeSauveGarde, "CreerMarque", vCheckBoxAsso.Checked);

			if (_VCtrlHotSpot != null)
				_VCtrlHotSpot.Close();

			// Cleared even when already null, so the next CheckData starts with no marker.
			_VCtrlHotSpot = null;
		}

		protected override TClassWrite CreationTClassWrite()
		{
			// Implementation treats this record's empty No_Interne as a new supplier when deciding
			// on brand creation.
			_Fournisseur = new TFournisseur();
			return _Fournisseur;
		}

		protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
		{
			// _Reference holds the key of the record being edited; the supplier is read through
			// the reader passed by the caller.
			_Fournisseur = TFournisseur.CreateFournisseur(_Reference as string, LoadingTraitment);
			return _Fournisseur;
		}

		/// <summary>
		/// Fills every field from _Fournisseur, which ModificationTClassWrite set just before.
		/// </summary>
		protected override void DataLoaded(
#pragma warning disable RCS1163 // Unused parameter.
object LoadedData)
#pragma warning restore RCS1163 // Unused parameter.
		{
			// Appends the supplier name to the group caption. This builds on the designer text, so
			// it assumes a single load per instance.
			vGroupMain.Text += " " + _Fournisseur.Nom;

			avRechFileMarqueDef.Enabled = true;
			// Restricts the default-brand search to brands linked to this supplier through the
			// lienfourmarque join declared on the picker. It needs No_Interne, so it is set only
			// once a record is loaded. On creation the picker keeps its designer state, Enabled =
			// false.
			avRechFileMarqueDef.SQLAddCondition = " AND lf.no_fournisseur = " +
				_Fournisseur.No_Interne;
			// The same supplier number is also handed to the picker as its filter.
			avRechFileMarqueDef.Filtre = _Fournisseur.No_Interne;

			vTextBoxRaisonSociale.Text = _Fournisseur.Nom;

			vTextBoxAdr1.Text = _Fournisseur.Adresse1;
			vTextBoxAdr2.Text = _Fournisseur.Adresse2;
			vTextBoxAdr3.Text = _Fournisseur.Adresse3;
			vTextBoxCP.Text = _Fournisseur.Code_Postal;
			vTextBoxVille.Text = _Fournisseur.Ville;

			avPhoneTelBureau.Number = _Fournisseur.Tel1;
			avPhoneTelPortable.Number = _Fournisseur.Tel2;
			avPhoneFax.Number = _Fournisseur.Fax;

			vTextBoxEmailSC.Text = _Fournisseur.Mail_SC;
			vTextBoxEmailSL.Text = _Fournisseur.Mail_SL;
			vTextBoxEmailSU.Text = _Fournisseur.Mail_SU;

			vNumericUpDownMult.Value = _Fournisseur.Mult;
			vTextBoxCodeCompta.Text = _Fournisseur.Code_Compta;
			vTextBoxCodeClient.Text = _Fournisseur.Code_Client;

			avPays1.Choix = _Fournisseur.No_Pays;

			// A null, empty or "%nil%" brand number all mean no default brand, so the picker is
			// cleared for any of the three.
			if (_Fournisseur.No_Marque == null || _Fournisseur.No_Marque == "%nil%" || _Fournisseur.No_Marque == "")
			{
				avRechFileMarqueDef.Choix = "";
			}
			else
			{
				avRechFileMarqueDef.Choix = _Fournisseur.No_Marque;
			}

			// Contacts and brand links are edited on clones. The loaded supplier is left untouched
			// until Implementation copies them back.
			_ContactFournisseurs = (TContactFournisseurs) _Fournisseur.ContactFournisseurs.Clone();
			_LienFourMarques = (TLienFourMarques) _Fournisseur.LienFourMarques.Clone();

			vTabFormConteneur.PublishContextChanged(this);
		}

		protected override bool CheckData()
		{
			// Any hotspot left from an earlier check is closed first, so that only markers for the
			// current errors remain.
			if (_VCtrlHotSpot != null)
				_VCtrlHotSpot.Close();
			_VCtrlHotSpot = null;
			// Starts true and only ever turns false, so one failing check is enough to reject the
			// data.
			bool CheckData = true;

			// Each check runs even after an earlier one fails, so every invalid field is marked in
			// one pass.
			if (avPays1.CheckMustExist(true) == false)
				CheckData = false;

			if (vTextBoxRaisonSociale.Text == "")
			{
				new ObnoTor.VCtrlHotSpot(vTextBoxRaisonSociale, 150994945);
				CheckData = false;
			}
			// When a brand list is attached, the supplier must either get an auto-created brand or
			// already have at least one brand link. With zero links and the box unchecked, the
			// list is flagged and validation fails.
			if (_ListMarque != null && vCheckBoxAsso.Checked==false && _LienFourMarques.Count == 0)
			{
				_VCtrlHotSpot = new ObnoTor.VCtrlHotSpot(_ListMarque, 150994945);
				CheckData = false;
			}

			return CheckData;
		}

		/// <summary>
		/// Copies every field back onto the record to be written. It mirrors DataLoaded field for
		/// field.
		/// </summary>
		protected override void Implementation(TClassWrite TModule)
		{
			// The cast assumes the record is the one built by CreationTClassWrite or
			// ModificationTClassWrite.
			TFournisseur Fournisseur = (TFournisseur)TModule;

			Fournisseur.Nom = vTextBoxRaisonSociale.Text;
			Fournisseur.Adresse1 = vTextBoxAdr1.Text;
			Fournisseur.Adresse2 = vTextBoxAdr2.Text;
			Fournisseur.Adresse3 = vTextBoxAdr3.Text;
			Fournisseur.Code_Postal = vTextBoxCP.Text;
			Fournisseur.Ville = vTextBoxVille.Text;

			Fournisseur.No_Pays = avPays1.Choix;

			Fournisseur.Tel1 = avPhoneTelBureau.Number;
			Fournisseur.Tel2 = avPhoneTelPortable.Number;
			Fournisseur.Fax = avPhoneFax.Number;

			Fournisseur.Mail_SC = vTextBoxEmailSC.Text;
			Fournisseur.Mail_SL = vTextBoxEmailSL.Text;
			Fournisseur.Mail_SU = vTextBoxEmailSU.Text;

			Fournisseur.Mult = vNumericUpDownMult.Value;
			Fournisseur.Code_Compta = vTextBoxCodeCompta.Text;
			Fournisseur.Code_Client = vTextBoxCodeClient.Text;

			// An empty choice is stored as "%nil%" rather than "", the same marker that DataLoaded
			// turns back into an empty picker.
			if (avRechFileMarqueDef.Choix == "")
			{
				Fournisseur.No_Marque = "%nil%";
			}
			else
			{
				Fournisseur.No_Marque = avRechFileMarqueDef.Choix;
			}

			// The edited clones are handed to the record's own collections, so changes made on the
			// tabs reach the record only here.
			Fournisseur.ContactFournisseurs.Implementation(_ContactFournisseurs);
			Fournisseur.LienFourMarques.Implementation(_LienFourMarques);

			// A matching brand is built only for a new supplier (empty No_Interne) with the box
			// checked. It copies the supplier's name, address, country, phones and e-mails from
			// the screen.
			if (vCheckBoxAsso.Checked == true && Fournisseur.No_Interne == "")
			{
				TMarque vMarque = new TMarque();

				vMarque.Nom = vTextBoxRaisonSociale.Text;
				vMarque.Adresse1 = vTextBoxAdr1.Text;
				vMarque.Adresse2 = vTextBoxAdr2.Text;
				vMarque.Adresse3 = vTextBoxAdr3.Text;
				vMarque.Code_Postal = vTextBoxCP.Text;
				vMarque.Ville = vTextBoxVille.Text;

				vMarque.No_Pays = avPays1.Choix;

				vMarque.Tel1 = avPhoneTelBureau.Number;
				vMarque.Tel2 = avPhoneTelPortable.Number;
				vMarque.Fax = avPhoneFax.Number;

				vMarque.Mail_SC = vTextBoxEmailSC.Text;
				vMarque.Mail_SL = vTextBoxEmailSL.Text;
				vMarque.Mail_SU = vTextBoxEmailSU.Text;

				// The brand travels with the supplier record and is not written separately here.
				Fournisseur.Marque = vMarque;
			}
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Deletion is built by GestionBase.Delete, which receives the reference and quarantine
			// value unchanged.
			return GestionBase.Delete.Fournisseur(reference, Quarantaine);
		}

		/// <summary>
		/// Listeners receive the picker's current choice, which can be empty when no brand is
		/// selected.
		/// </summary>
		private void avRechFileMarqueDef_DataValidated(object sender, EventArgs e)
		{
			if (DefMarqueChanged != null)
				DefMarqueChanged(avRechFileMarqueDef.Choix);
		}

		/// <summary>Nettoyage des ressources utilisées.</summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing is true; the base class is
			// always called last.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Each bound SchemaTextBox names its column in Champs against the base
		/// class's TableSchema, and the three e-mail boxes force lower case. The brand picker
		/// starts disabled and joins lienfourmarque, which DataLoaded filters by supplier. The Load
		/// and DataValidated handlers used above are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vLabelPays = new MelnoBex.VLabel();
			this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelVille = new MelnoBex.VLabel();
			this.vLabelCP = new MelnoBex.VLabel();
			this.vLabelAdresse = new MelnoBex.VLabel();
			this.vTextBoxRaisonSociale = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelEnseigne = new MelnoBex.VLabel();
			this.vGroupBoxTels = new MelnoBex.VGroupBox();
			this.avPhoneTelPortable = new RenraLix.AvPhone();
			this.avPhoneFax = new RenraLix.AvPhone();
			this.avPhoneTelBureau = new RenraLix.AvPhone();
			this.vLabelFax = new MelnoBex.VLabel();
			this.vLabelTelPortable = new MelnoBex.VLabel();
			this.vLabelEmailSU = new MelnoBex.VLabel();
			this.vLabelEmailSL = new MelnoBex.VLabel();
			this.vLabelEmailSC = new MelnoBex.VLabel();
			this.vTextBoxEmailSU = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxEmailSL = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxEmailSC = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelTelBureau = new MelnoBex.VLabel();
			this.browseColumnHeaderMarque1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeaderContact1 = new Browse.BrowseColumnHeader();
			this.vGroupBoxMult = new MelnoBex.VGroupBox();
			this.vLabelMarqueDef = new MelnoBex.VLabel();
			this.avRechFileMarqueDef = new RenraLix.AvRechFile();
			this.vLabelCodeClient = new MelnoBex.VLabel();
			this.vTextBoxCodeClient = new LienSGBDM.UIs.SchemaTextBox();
			this.vNumericUpDownMult = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabelCodeCompta = new MelnoBex.VLabel();
			this.vTextBoxCodeCompta = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelMult = new MelnoBex.VLabel();
			this.vTabFormConteneur = new ObnoTor.FormFlottante.ConteneurTabForm();
			this.avPays1 = new RenraLix.AvRechFile();
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.vCheckBoxAsso = new MelnoBex.VCheckBox();
			this.vGroupBoxTels.SuspendLayout();
			this.vGroupBoxMult.SuspendLayout();
			this.vGroupMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vLabelPays
			// 
			this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
			this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPays.Location = new System.Drawing.Point(6, 161);
			this.vLabelPays.Name = "vLabelPays";
			this.vLabelPays.Size = new System.Drawing.Size(40, 16);
			this.vLabelPays.TabIndex = 10;
			this.vLabelPays.Text = "Pa&ys";
			this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vTextBoxVille
			// 
			this.vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Upper;
			this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxVille.Champs = "ville";
			this.vTextBoxVille.FileSchema = TableSchema;
			this.vTextBoxVille.ForceColor = false;
			this.vTextBoxVille.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxVille.Location = new System.Drawing.Point(214, 135);
			this.vTextBoxVille.Name = "vTextBoxVille";
			this.vTextBoxVille.Size = new System.Drawing.Size(111, 20);
			this.vTextBoxVille.TabIndex = 9;
			// 
			// vTextBoxCP
			// 
			this.vTextBoxCP.Champs = "code_postal";
			this.vTextBoxCP.FileSchema = TableSchema;
			this.vTextBoxCP.ForceColor = false;
			this.vTextBoxCP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxCP.Location = new System.Drawing.Point(84, 135);
			this.vTextBoxCP.Name = "vTextBoxCP";
			this.vTextBoxCP.Size = new System.Drawing.Size(74, 20);
			this.vTextBoxCP.TabIndex = 7;
			// 
			// vTextBoxAdr3
			// 
			this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr3.Champs = "adresse3";
			this.vTextBoxAdr3.FileSchema = TableSchema;
			this.vTextBoxAdr3.ForceColor = false;
			this.vTextBoxAdr3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 109);
			this.vTextBoxAdr3.Name = "vTextBoxAdr3";
			this.vTextBoxAdr3.Size = new System.Drawing.Size(316, 20);
			this.vTextBoxAdr3.TabIndex = 5;
			// 
			// vTextBoxAdr2
			// 
			this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr2.Champs = "adresse2";
			this.vTextBoxAdr2.FileSchema = TableSchema;
			this.vTextBoxAdr2.ForceColor = false;
			this.vTextBoxAdr2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 85);
			this.vTextBoxAdr2.Name = "vTextBoxAdr2";
			this.vTextBoxAdr2.Size = new System.Drawing.Size(316, 20);
			this.vTextBoxAdr2.TabIndex = 4;
			// 
			// vTextBoxAdr1
			// 
			this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr1.Champs = "adresse1";
			this.vTextBoxAdr1.FileSchema = TableSchema;
			this.vTextBoxAdr1.ForceColor = false;
			this.vTextBoxAdr1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 61);
			this.vTextBoxAdr1.Name = "vTextBoxAdr1";
			this.vTextBoxAdr1.Size = new System.Drawing.Size(316, 20);
			this.vTextBoxAdr1.TabIndex = 3;
			// 
			// vLabelVille
			// 
			this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
			this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelVille.Location = new System.Drawing.Point(176, 136);
			this.vLabelVille.Name = "vLabelVille";
			this.vLabelVille.Size = new System.Drawing.Size(32, 16);
			this.vLabelVille.TabIndex = 8;
			this.vLabelVille.Text = "Vi&lle";
			this.vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelCP
			// 
			this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCP.Location = new System.Drawing.Point(6, 136);
			this.vLabelCP.Name = "vLabelCP";
			this.vLabelCP.Size = new System.Drawing.Size(72, 16);
			this.vLabelCP.TabIndex = 6;
			this.vLabelCP.Text = "&Code postal";
			this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelAdresse
			// 
			this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
			this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelAdresse.Location = new System.Drawing.Point(6, 42);
			this.vLabelAdresse.Name = "vLabelAdresse";
			this.vLabelAdresse.Size = new System.Drawing.Size(100, 16);
			this.vLabelAdresse.TabIndex = 2;
			this.vLabelAdresse.Text = "A&dresse";
			this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vTextBoxRaisonSociale
			// 
			this.vTextBoxRaisonSociale.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxRaisonSociale.Champs = "nom";
			this.vTextBoxRaisonSociale.FileSchema = TableSchema;
			this.vTextBoxRaisonSociale.ForceColor = false;
			this.vTextBoxRaisonSociale.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxRaisonSociale.Location = new System.Drawing.Point(84, 19);
			this.vTextBoxRaisonSociale.Name = "vTextBoxRaisonSociale";
			this.vTextBoxRaisonSociale.Size = new System.Drawing.Size(241, 20);
			this.vTextBoxRaisonSociale.TabIndex = 1;
			// 
			// vLabelEnseigne
			// 
			this.vLabelEnseigne.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEnseigne.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEnseigne.Location = new System.Drawing.Point(6, 20);
			this.vLabelEnseigne.Name = "vLabelEnseigne";
			this.vLabelEnseigne.Size = new System.Drawing.Size(71, 16);
			this.vLabelEnseigne.TabIndex = 0;
			this.vLabelEnseigne.Text = "&Enseigne";
			this.vLabelEnseigne.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vGroupBoxTels
			// 
			this.vGroupBoxTels.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxTels.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelPortable);
			this.vGroupBoxTels.Controls.Add(this.avPhoneFax);
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelBureau);
			this.vGroupBoxTels.Controls.Add(this.vLabelFax);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelPortable);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmailSU);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmailSL);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmailSC);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmailSU);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmailSL);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmailSC);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelBureau);
			this.vGroupBoxTels.Location = new System.Drawing.Point(337, 0);
			this.vGroupBoxTels.Name = "vGroupBoxTels";
			this.vGroupBoxTels.Size = new System.Drawing.Size(331, 193);
			this.vGroupBoxTels.TabIndex = 1;
			this.vGroupBoxTels.TabStop = false;
			this.vGroupBoxTels.Text = "Coordonnées téléphoniques";
			// 
			// avPhoneTelPortable
			// 
			this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneTelPortable.ForceColor = false;
			this.avPhoneTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.avPhoneTelPortable.Location = new System.Drawing.Point(133, 45);
			this.avPhoneTelPortable.Name = "avPhoneTelPortable";
			this.avPhoneTelPortable.Number = "";
			this.avPhoneTelPortable.Size = new System.Drawing.Size(192, 20);
			this.avPhoneTelPortable.TabIndex = 3;
			// 
			// avPhoneFax
			// 
			this.avPhoneFax.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneFax.ForceColor = false;
			this.avPhoneFax.ForeColor = System.Drawing.SystemColors.WindowText;
			this.avPhoneFax.Location = new System.Drawing.Point(133, 71);
			this.avPhoneFax.Name = "avPhoneFax";
			this.avPhoneFax.Number = "";
			this.avPhoneFax.Size = new System.Drawing.Size(192, 20);
			this.avPhoneFax.TabIndex = 5;
			// 
			// avPhoneTelBureau
			// 
			this.avPhoneTelBureau.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneTelBureau.ForceColor = false;
			this.avPhoneTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
			this.avPhoneTelBureau.Location = new System.Drawing.Point(133, 19);
			this.avPhoneTelBureau.Name = "avPhoneTelBureau";
			this.avPhoneTelBureau.Number = "";
			this.avPhoneTelBureau.Size = new System.Drawing.Size(192, 20);
			this.avPhoneTelBureau.TabIndex = 1;
			// 
			// vLabelFax
			// 
			this.vLabelFax.BackColor = System.Drawing.Color.Transparent;
			this.vLabelFax.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelFax.Location = new System.Drawing.Point(6, 72);
			this.vLabelFax.Name = "vLabelFax";
			this.vLabelFax.Size = new System.Drawing.Size(72, 16);
			this.vLabelFax.TabIndex = 4;
			this.vLabelFax.Text = "&Fax";
			this.vLabelFax.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelTelPortable
			// 
			this.vLabelTelPortable.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTelPortable.Location = new System.Drawing.Point(6, 46);
			this.vLabelTelPortable.Name = "vLabelTelPortable";
			this.vLabelTelPortable.Size = new System.Drawing.Size(98, 16);
			this.vLabelTelPortable.TabIndex = 2;
			this.vLabelTelPortable.Text = "&Tél. portable";
			this.vLabelTelPortable.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelEmailSU
			// 
			this.vLabelEmailSU.AutoSize = true;
			this.vLabelEmailSU.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEmailSU.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEmailSU.Location = new System.Drawing.Point(6, 151);
			this.vLabelEmailSU.Name = "vLabelEmailSU";
			this.vLabelEmailSU.Size = new System.Drawing.Size(73, 13);
			this.vLabelEmailSU.TabIndex = 10;
			this.vLabelEmailSU.Text = "EMail Supp&ort";
			// 
			// vLabelEmailSL
			// 
			this.vLabelEmailSL.AutoSize = true;
			this.vLabelEmailSL.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEmailSL.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEmailSL.Location = new System.Drawing.Point(6, 125);
			this.vLabelEmailSL.Name = "vLabelEmailSL";
			this.vLabelEmailSL.Size = new System.Drawing.Size(106, 13);
			this.vLabelEmailSL.TabIndex = 8;
			this.vLabelEmailSL.Text = "EMail Se&rv. Livraison";
			// 
			// vLabelEmailSC
			// 
			this.vLabelEmailSC.AutoSize = true;
			this.vLabelEmailSC.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEmailSC.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEmailSC.Location = new System.Drawing.Point(6, 99);
			this.vLabelEmailSC.Name = "vLabelEmailSC";
			this.vLabelEmailSC.Size = new System.Drawing.Size(118, 13);
			this.vLabelEmailSC.TabIndex = 6;
			this.vLabelEmailSC.Text = "EMail &Serv. Commercial";
			// 
			// vTextBoxEmailSU
			// 
			this.vTextBoxEmailSU.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
			this.vTextBoxEmailSU.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxEmailSU.Champs = "mail_su";
			this.vTextBoxEmailSU.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.vTextBoxEmailSU.FileSchema = TableSchema;
			this.vTextBoxEmailSU.ForceColor = false;
			this.vTextBoxEmailSU.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxEmailSU.Location = new System.Drawing.Point(133, 148);
			this.vTextBoxEmailSU.Name = "vTextBoxEmailSU";
			this.vTextBoxEmailSU.Size = new System.Drawing.Size(192, 20);
			this.vTextBoxEmailSU.TabIndex = 11;
			// 
			// vTextBoxEmailSL
			// 
			this.vTextBoxEmailSL.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
			this.vTextBoxEmailSL.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxEmailSL.Champs = "mail_sl";
			this.vTextBoxEmailSL.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.vTextBoxEmailSL.FileSchema = TableSchema;
			this.vTextBoxEmailSL.ForceColor = false;
			this.vTextBoxEmailSL.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxEmailSL.Location = new System.Drawing.Point(133, 122);
			this.vTextBoxEmailSL.Name = "vTextBoxEmailSL";
			this.vTextBoxEmailSL.Size = new System.Drawing.Size(192, 20);
			this.vTextBoxEmailSL.TabIndex = 9;
			// 
			// vTextBoxEmailSC
			// 
			this.vTextBoxEmailSC.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
			this.vTextBoxEmailSC.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxEmailSC.Champs = "mail_sc";
			this.vTextBoxEmailSC.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.vTextBoxEmailSC.FileSchema = TableSchema;
			this.vTextBoxEmailSC.ForceColor = false;
			this.vTextBoxEmailSC.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxEmailSC.Location = new System.Drawing.Point(133, 96);
			this.vTextBoxEmailSC.Name = "vTextBoxEmailSC";
			this.vTextBoxEmailSC.Size = new System.Drawing.Size(192, 20);
			this.vTextBoxEmailSC.TabIndex = 7;
			// 
			// vLabelTelBureau
			// 
			this.vLabelTelBureau.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTelBureau.Location = new System.Drawing.Point(6, 20);
			this.vLabelTelBureau.Name = "vLabelTelBureau";
			this.vLabelTelBureau.Size = new System.Drawing.Size(72, 16);
			this.vLabelTelBureau.TabIndex = 0;
			this.vLabelTelBureau.Text = "Tél. &bureau";
			this.vLabelTelBureau.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// browseColumnHeaderMarque1
			// 
			this.browseColumnHeaderMarque1.ChampSQL = "nom";
			this.browseColumnHeaderMarque1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.browseColumnHeaderMarque1.ColForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeaderMarque1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeaderMarque1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeaderMarque1.IconPackImg = null;
			this.browseColumnHeaderMarque1.ImageIndex = 1;
			this.browseColumnHeaderMarque1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMarque1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderMarque1.Width = 140;
			// 
			// browseColumnHeaderContact1
			// 
			this.browseColumnHeaderContact1.ChampSQL = "nom";
			this.browseColumnHeaderContact1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.browseColumnHeaderContact1.ColForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeaderContact1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.browseColumnHeaderContact1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeaderContact1.IconPackImg = null;
			this.browseColumnHeaderContact1.ImageIndex = 1;
			this.browseColumnHeaderContact1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderContact1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderContact1.Width = 140;
			// 
			// vGroupBoxMult
			// 
			this.vGroupBoxMult.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxMult.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxMult.Controls.Add(this.vLabelMarqueDef);
			this.vGroupBoxMult.Controls.Add(this.avRechFileMarqueDef);
			this.vGroupBoxMult.Controls.Add(this.vLabelCodeClient);
			this.vGroupBoxMult.Controls.Add(this.vTextBoxCodeClient);
			this.vGroupBoxMult.Controls.Add(this.vNumericUpDownMult);
			this.vGroupBoxMult.Controls.Add(this.vLabelCodeCompta);
			this.vGroupBoxMult.Controls.Add(this.vTextBoxCodeCompta);
			this.vGroupBoxMult.Controls.Add(this.vLabelMult);
			this.vGroupBoxMult.Location = new System.Drawing.Point(0, 199);
			this.vGroupBoxMult.Name = "vGroupBoxMult";
			this.vGroupBoxMult.Size = new System.Drawing.Size(668, 69);
			this.vGroupBoxMult.TabIndex = 2;
			this.vGroupBoxMult.TabStop = false;
			this.vGroupBoxMult.Text = "Informations complémentaires";
			// 
			// vLabelMarqueDef
			// 
			this.vLabelMarqueDef.AutoSize = true;
			this.vLabelMarqueDef.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMarqueDef.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMarqueDef.Location = new System.Drawing.Point(516, 23);
			this.vLabelMarqueDef.Name = "vLabelMarqueDef";
			this.vLabelMarqueDef.Size = new System.Drawing.Size(94, 13);
			this.vLabelMarqueDef.TabIndex = 6;
			this.vLabelMarqueDef.Text = "Mar&que par défaut";
			// 
			// avRechFileMarqueDef
			// 
			this.avRechFileMarqueDef.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileMarqueDef.Enabled = false;
			this.avRechFileMarqueDef.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileMarqueDef.IgnoreRef = "";
			this.avRechFileMarqueDef.Location = new System.Drawing.Point(519, 40);
			this.avRechFileMarqueDef.Name = "avRechFileMarqueDef";
			this.avRechFileMarqueDef.PreActiveRechereche = false;
			this.avRechFileMarqueDef.SQLAddJointure = "LEFT JOIN lienfourmarque As lf ON(lf.no_marque = marque.no_marque)";
			this.avRechFileMarqueDef.Size = new System.Drawing.Size(143, 21);
			this.avRechFileMarqueDef.TabIndex = 7;
			this.avRechFileMarqueDef.TableToUse = RenraLix.AvRechFile.table.Marque;
			this.avRechFileMarqueDef.Titre = "";
			this.avRechFileMarqueDef.DataValidated += new System.EventHandler(this.avRechFileMarqueDef_DataValidated);
			// 
			// vLabelCodeClient
			// 
			this.vLabelCodeClient.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vLabelCodeClient.AutoSize = true;
			this.vLabelCodeClient.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCodeClient.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCodeClient.Location = new System.Drawing.Point(342, 23);
			this.vLabelCodeClient.Name = "vLabelCodeClient";
			this.vLabelCodeClient.Size = new System.Drawing.Size(60, 13);
			this.vLabelCodeClient.TabIndex = 4;
			this.vLabelCodeClient.Text = "Code cl&ient";
			// 
			// vTextBoxCodeClient
			// 
			this.vTextBoxCodeClient.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxCodeClient.Champs = "code_client";
			this.vTextBoxCodeClient.FileSchema = TableSchema;
			this.vTextBoxCodeClient.ForceColor = false;
			this.vTextBoxCodeClient.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxCodeClient.Location = new System.Drawing.Point(345, 40);
			this.vTextBoxCodeClient.Name = "vTextBoxCodeClient";
			this.vTextBoxCodeClient.Size = new System.Drawing.Size(120, 20);
			this.vTextBoxCodeClient.TabIndex = 5;
			// 
			// vNumericUpDownMult
			// 
			this.vNumericUpDownMult.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownMult.Champs = "mult";
			this.vNumericUpDownMult.FileSchema = TableSchema;
			this.vNumericUpDownMult.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownMult.Increment = new decimal(new int[] { 1, 0, 0, 65536});
			this.vNumericUpDownMult.Location = new System.Drawing.Point(9, 39);
			this.vNumericUpDownMult.Name = "vNumericUpDownMult";
			this.vNumericUpDownMult.Size = new System.Drawing.Size(110, 21);
			this.vNumericUpDownMult.TabIndex = 1;
			// 
			// vLabelCodeCompta
			// 
			this.vLabelCodeCompta.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top));
			this.vLabelCodeCompta.AutoSize = true;
			this.vLabelCodeCompta.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCodeCompta.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCodeCompta.Location = new System.Drawing.Point(169, 23);
			this.vLabelCodeCompta.Name = "vLabelCodeCompta";
			this.vLabelCodeCompta.Size = new System.Drawing.Size(70, 13);
			this.vLabelCodeCompta.TabIndex = 2;
			this.vLabelCodeCompta.Text = "Code com&pta";
			// 
			// vTextBoxCodeCompta
			// 
			this.vTextBoxCodeCompta.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top));
			this.vTextBoxCodeCompta.Champs = "code_compta";
			this.vTextBoxCodeCompta.FileSchema = TableSchema;
			this.vTextBoxCodeCompta.ForceColor = false;
			this.vTextBoxCodeCompta.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTextBoxCodeCompta.Location = new System.Drawing.Point(172, 40);
			this.vTextBoxCodeCompta.Name = "vTextBoxCodeCompta";
			this.vTextBoxCodeCompta.Size = new System.Drawing.Size(120, 20);
			this.vTextBoxCodeCompta.TabIndex = 3;
			// 
			// vLabelMult
			// 
			this.vLabelMult.AutoSize = true;
			this.vLabelMult.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMult.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMult.Location = new System.Drawing.Point(6, 23);
			this.vLabelMult.Name = "vLabelMult";
			this.vLabelMult.Size = new System.Drawing.Size(97, 13);
			this.vLabelMult.TabIndex = 0;
			this.vLabelMult.Text = "&Multiplicateur usuel";
			// 
			// vTabFormConteneur
			// 
			this.vTabFormConteneur.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
								| System.Windows.Forms.AnchorStyles.Left)
								| System.Windows.Forms.AnchorStyles.Right)));
			this.vTabFormConteneur.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTabFormConteneur.Location = new System.Drawing.Point(0, 274);
			this.vTabFormConteneur.Name = "vTabFormConteneur";
			this.vTabFormConteneur.SelectedIndex = 0;
			this.vTabFormConteneur.Size = new System.Drawing.Size(668, 213);
			this.vTabFormConteneur.TabIndex = 3;
			// 
			// avPays1
			// 
			this.avPays1.BackColor = System.Drawing.SystemColors.Control;
			this.avPays1.FormSize = new System.Drawing.Size(0, 0);
			this.avPays1.IgnoreRef = "";
			this.avPays1.Location = new System.Drawing.Point(84, 161);
			this.avPays1.Name = "avPays1";
			this.avPays1.PreActiveRechereche = false;
			this.avPays1.Size = new System.Drawing.Size(241, 21);
			this.avPays1.TabIndex = 11;
			this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
			this.avPays1.Titre = "";
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.avPays1);
			this.vGroupMain.Controls.Add(this.vLabelPays);
			this.vGroupMain.Controls.Add(this.vTextBoxVille);
			this.vGroupMain.Controls.Add(this.vTextBoxCP);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr3);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr2);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr1);
			this.vGroupMain.Controls.Add(this.vLabelVille);
			this.vGroupMain.Controls.Add(this.vLabelCP);
			this.vGroupMain.Controls.Add(this.vLabelAdresse);
			this.vGroupMain.Controls.Add(this.vTextBoxRaisonSociale);
			this.vGroupMain.Controls.Add(this.vLabelEnseigne);
			this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(331, 193);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Coordonnées du fournisseur";
			// 
			// vCheckBoxAsso
			// 
			this.vCheckBoxAsso.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vCheckBoxAsso.AutoSize = true;
			this.vCheckBoxAsso.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxAsso.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCheckBoxAsso.ImageFromIconPack = null;
			this.vCheckBoxAsso.Location = new System.Drawing.Point(0, 493);
			this.vCheckBoxAsso.Name = "vCheckBoxAsso";
			this.vCheckBoxAsso.Size = new System.Drawing.Size(229, 17);
			this.vCheckBoxAsso.TabIndex = 4;
			this.vCheckBoxAsso.Text = "Créer a&utomatiquement la marque associée";
			this.vCheckBoxAsso.UseVisualStyleBackColor = false;
			// 
			// ParamFournisseursModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vCheckBoxAsso);
			this.Controls.Add(this.vGroupMain);
			this.Controls.Add(this.vGroupBoxTels);
			this.Controls.Add(this.vGroupBoxMult);
			this.Controls.Add(this.vTabFormConteneur);
			this.MinimumSize = new System.Drawing.Size(668, 450);
			this.Name = "ParamFournisseursModif";
			this.Size = new System.Drawing.Size(668, 510);
			this.Load += new System.EventHandler(this.ParamFournisseursModif_Load);
			this.vGroupBoxTels.ResumeLayout(false);
			this.vGroupBoxTels.PerformLayout();
			this.vGroupBoxMult.ResumeLayout(false);
			this.vGroupBoxMult.PerformLayout();
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
