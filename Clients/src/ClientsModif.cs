/*
 * Builds the form that creates or modifies a client, stored as a family record that holds its
 * members, a shared address and, on creation, one loyalty card. In creation, CreationTClassWrite
 * builds an empty family and starts an asynchronous read of the default card type's options. Its
 * callback reader_DatasReady fills the controls with the configured defaults and then runs
 * Implementation and ForceNew. In modification, ModificationTClassWrite loads the family for the
 * reference and DataLoaded copies it into the controls; CheckData and then Implementation copy the
 * controls back. SetBrowseContext may supply a code, a card type or a password before creation,
 * kept in fields that CreationTClassWrite, reader_DatasReady and Implementation read.
 * Implementation also sends any new postal code / city pair to the replicator in a background
 * task.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Runtime;
using System.Text;
using GestionBase;
using System.Data;
using System.Data.Common;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using System.Drawing;
using logger;
using RepCommon;
using LienSGBDM;
using TemplateRecord;
using LoadResources;
using RenraLix;
using ObnoTor;
using MelnoBex;
using norteRo.GeoLocalisation;

namespace Clients
{
	/// <summary>
	/// Description résumée de ClientsModif.
	/// </summary>
	public class ClientsModif : RecordTClassWrite
	{
        /// <summary>
        /// Nombre de jours max 31
        /// </summary>
        public const int MaxDay = 31;
        /// <summary>
        /// Année minimum 1850
        /// </summary>
        public const int MinYear = 1850;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxPrenom;
        private MelnoBex.VLabel vLabelPrenom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxNom;
        private MelnoBex.VLabel vLabelNom;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxIdent;
        private MelnoBex.VLabel vLabelIdent;
        private MelnoBex.VLabel vLabelPays;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr3;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr2;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr1;
        private MelnoBex.VLabel vLabelCP;
        private MelnoBex.VLabel vLabelAdresse;
        private MelnoBex.VGroupBox vGroupBoxInfosComp;
        private MelnoBex.VLabel vLabelTel;
        private MelnoBex.VLabel vLabelTel2;
        private MelnoBex.VLabel vLabelNee;
        private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownCrit3;
        private MelnoBex.VLabel vLabelEvt1;
        private MelnoBex.VLabel vLabelEvt2;
        private MelnoBex.VRadioButton vRadioButtonFemme;
        private MelnoBex.VRadioButton vRadioButtonInconnu;
        private MelnoBex.VRadioButton vRadioButtonHomme;
        private MelnoBex.VGroupBox vGroupBoxCoordTel;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEMail;
        private MelnoBex.VLabel vLabelEMail;
        private MelnoBex.VLabel vLabelAge;
        private MelnoBex.VLabel vLabelTel3;
        private MelnoBex.VGroupBox vGroupBoxCoord;
        private MelnoBex.VGroupBox vGroupBoxSexe;
        private MelnoBex.VLabel vLabelMagasin;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCodeClient;
        private MelnoBex.VLabel vLabelCodeClient;
        private MelnoBex.VLabel vLabelDateCrea;
        private RenraLix.AvRechFile avRechercheMagasin;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Country code cache keyed by country number and shared by every instance. Implementation
        /// reads it when building a new code_postal row: on a hit it uses the cached code, and on a
        /// miss it queries the pays table.
        /// </summary>
        private static Dictionary<string, string> _paysCodeIso = new Dictionary<string, string>();
        /// <summary>
        /// Combo box entry carrying a label, a tag and a postal code. ToString returns only the
        /// label, so a ComboBox displays that text.
        /// </summary>
        public class vComboboxItem
        {
            public string libelle = "";
            public string tag = "";
            public string cp = "";
            public vComboboxItem(string lib, string tag, string cp)
            {
                this.libelle = lib;
                this.tag = tag;
                this.cp = cp;
            }

            public override string ToString()
            {
                return libelle;
            }
        }
        private MelnoBex.VButton vButtonCheckNames;
		private RenraLix.AvRechFile avPays1;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownAA3;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownJJ3;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownAA2;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownJJ2;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownAA1;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownJJ1;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownCrit1;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownCrit2;
		private MelnoBex.VLabel vLabelFax;
		private MelnoBex.VGroupBox vGroupBoxTarif;
		private RenraLix.AvRechFile avRechercheTarification;
		private LienSGBDM.UIs.FileSchema TableSchemaFamilleClient;
		private ObnoTor.AvDate avDateCrea;
		private MelnoBex.VNumericUpDown vNumericUpDownAge;
		private MelnoBex.VTabPage vTabPage1;
		private MelnoBex.VGroupBox vGroupBoxCriteres;
		private RenraLix.AvRechFile avRechFileSecCom;
		private SqlPhotosCollection.Diaporama diaporama1;
		private RenraLix.AvComboMonth avComboMonthMM1;
		private RenraLix.AvComboMonth avComboMonthMM2;
		private RenraLix.AvComboMonth avComboMonthMM3;
		private MelnoBex.VLabel vLabelTypeClient;
		private MelnoBex.AvComboBoxEnum vCombTypeClient;
		private MelnoBex.VGroupBox vGroupMain;
		private MelnoBex.VGroupBox vGroupBoxSecteurCom;
		private MelnoBex.VLabel vLabelCrit3;
		private MelnoBex.VLabel vLabelCrit2;
		private MelnoBex.VLabel vLabelCrit1;
		private MelnoBex.VCheckBox vCheckSecteur;
		internal MelnoBex.VCheckBox vCheckCompte;
		private MelnoBex.VCheckBox vCheckBoxMailing;
		private Browse.BrowseColumnHeader browseColumnHeaderVille;
		private MelnoBex.VGroupBox vGroupeCarte;
		private RenraLix.AvRechFile avRechFileCarte;
		private LienSGBDM.UIs.FileSchema SchemaAdresses;
		private MelnoBex.VSplitContainer vSplitContainer1;
	    private RenraLix.AvPhone avPhoneFax;
	    private RenraLix.AvPhone avPhoneTelPortable;
	    private RenraLix.AvPhone avPhoneTelBureau;
	    private RenraLix.AvPhone avPhoneTelAutre;
	    private LienSGBDM.UIs.FileSchema fileCode;
	    private Browse.BrowseColumnHeader browseColumnHeaderCP;
	    private LienSGBDM.UIs.FileSchema fileCode_Postal;
	    private Browse.BrowseColumnHeader browseColumnHeaderVil;
	    private Browse.BrowseColumnHeader browseColumnHeaderCode;
	    private Browse.BrowseColumnHeader browseColumnHeaderCPCP;
	    private Browse.BrowseColumnHeader browseColumnHeaderCPVille;
	    private Browse.BrowseColumnHeader browseColumnHeaderVilleCP;
	    private Browse.BrowseColumnHeader browseColumnHeaderVilleVille;
	    private RenraLix.AvRechFile avRechFileCPVille;
	    private Browse.BrowseColumnHeader browseColumnHeaderCPVilleCP;
	    private Browse.BrowseColumnHeader browseColumnHeaderCPVilleVille;
	    private ObnoTor.FormFlottante.ConteneurTabForm vTabFormConteneur;
		/// <summary>
		/// Constructeur
		/// </summary>
		public ClientsModif()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();

			// désactiver la saisie sur la date de création
			avDateCrea.Enabled = false;

			// The client code box stays read-only here. CreationTClassWrite or SetBrowseContext
			// enables it later only when manual barcode entry is allowed and no code was supplied.
			vTextBoxCodeClient.Enabled = false;


			// The event date labels take their captions from the current user's behaviour
			// settings, replacing the designer texts.
			this.vLabelEvt1.Text = Parametre.CurrentUser.Params.Comportement.EvtClient1;
			this.vLabelEvt2.Text = Parametre.CurrentUser.Params.Comportement.EvtClient2;
			 
			//si le string est vide, interdiction de faire une nouvelle création
			if (OptionClient.CarteDefaut == "")
			{
				// Construction fails when no default card type is configured, because creation
				// puts it in _No_Carte and avRechFileCarte. The two checks below do the same with
				// a different translated subject for the tariff and the country that
				// reader_DatasReady preselects.
				throw new UEG_Exception(150994989, LoadPack.Translate("la carte de fidèlité"));
			}

			if (Parametre.CurrentUser.Params.Comportement.TarificationDefaut == "")
			{
				throw new UEG_Exception(150994989, LoadPack.Translate("la tarification"));
			}

			if (Parametre.CurrentUser.Params.Comportement.PaysDefaut == "")
			{
				throw new UEG_Exception(150994989, LoadPack.Translate("le pays"));
			}

		    // The postal code / city lookup reads code_poste and ville from code_postal, with
		    // no_code_postal as its reference. Implementation later splits the displayed text at
		    // its first space back into the two parts.
		    this.avRechFileCPVille.Champ = "code_poste, ville";
            this.avRechFileCPVille.BaseModifier = "BaseSetup.ParamCP,BaseSetup";
			this.avRechFileCPVille.RefInterne = "no_code_postal";
			this.avRechFileCPVille.Table = "code_postal";
		    this.avRechFileCPVille.ProStyle = RepCommon.ProcedureFormatage.PCodePostal;
		    // Caps the photo size accepted by the slideshow using the user's configured maximum.
		    this.diaporama1.PhotosSizeMax = Parametre.CurrentUser.Params.Comportement.DiaporamaInsertClientPhotoMaxSize;

		}

		/// <summary>
		/// Record reference as a string. It is null when _Reference holds a value that is not a
		/// string.
		/// </summary>
		public string Reference
		{
			get
			{
				return this._Reference as string;
			}
		}


		/// <summary>
		/// Retourne le nom de la table
		/// </summary>
		/// <returns></returns>
		protected override string GetSQLTableName()
		{
			// Member rows live in the membre table, the same table TableSchema is bound to in
			// InitializeComponent.
			return "membre";
		}

		/// <summary>
		/// création ou lecture de l'objet à créer
		/// </summary>
		/// <returns></returns>
		protected override GestionBase.ClassWrite.TClassWrite CreationTClassWrite()
		{
			//création de l'objet
			_FamilleClient = GestionBase.ClassWrite.TFamilleClient.CreateFamilleClient();

			// Reads the serialized options of the card type in _No_Carte. The result arrives later
			// in reader_DatasReady, so the defaults are applied only after this method has already
			// returned the empty family.
			LienSGBDM.SQLReader Reader = new LienSGBDM.SQLReader("SELECT paramobject FROM typecarte "
																+ "WHERE no_typecarte = '" + StringSQL.AddSlash(_No_Carte) + "'");

			LienSGBDM.SQLReader.DataReadyEventHandler DatasPrepareQuery = new LienSGBDM.SQLReader.DataReadyEventHandler(reader_DatasReady);

			Reader.DatasReady += DatasPrepareQuery;

			Reader.BeginExecute(this.FindForm());

            // Manual code entry is enabled only when the option allows it and no code came from
            // SetBrowseContext. For example, a scanned code in mode 0 fills _CodeBarreCarte, so
            // the box stays disabled.
            if (OptionClient.SaisieCodeBarre
                && _CodeBarreCarte == "")
                vTextBoxCodeClient.Enabled = true;
            else
                vTextBoxCodeClient.Enabled = false;
			return _FamilleClient;
		}
		/// <summary>
		/// Card type for the new card. It starts at the configured default, SetBrowseContext modes
		/// 1 and 2 replace it, and DataLoaded shows it in the card field.
		/// </summary>
		string _No_Carte = OptionClient.CarteDefaut;
		/// <summary>
		/// Hex MD5 hash of the password passed in SetBrowseContext mode 2, empty otherwise.
		/// Implementation stores it on the member only during creation.
		/// </summary>
		String _ModPasse = "";
        /// <summary>
        /// Code passed through SetBrowseContext, reset on each call. When it is non-empty,
        /// Implementation writes it to the new card's first code instead of the typed client code.
        /// </summary>
        string _CodeBarreCarte = "";

		/// <summary>
		/// Finishes creation once the card type row arrives. A missing row throws; otherwise it
		/// parses the options, fills every default, and copies them into _FamilleClient.
		/// </summary>
		private void reader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			if (!SqlDataResult.DataReader.Read())
			{
				throw new UEG_Exception(16777257);
			}

			Reader.CancelCheck();

			// The first column holds the XML of a SerialiseurOption. Its OptionCarte is kept for
			// ModifCarte.Create in Implementation and is replaced whenever the card type changes.
			_OptionCarteSelect = TemplateObjet.SerializableXml<GestionBase.Carte.SerialiseurOption>.LoadFromXML(SqlDataResult.DataReader.GetString(0)).OptionCarte;

			avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			avRechercheTarification.Choix = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;

			avRechercheMagasin.AucunFiltre = true;
			// The store defaults to the one in the current replication token. AucunFiltre is set
			// before Choix, in the same order DataLoaded uses.
			avRechercheMagasin.Choix = LienSGBDM.SGBDM.Replicateur.CurrentToken.NoMagasin;


			vTextBoxIdent.Text = OptionClient.IdentDefaut;

			// Selecting the default title lets the first keystroke replace it.
			vTextBoxIdent.SelectAll();
            vTextBoxCodeClient.Text = _CodeBarreCarte;


			// Any SexeDefaut other than Homme or Femme checks Inconnu.
			switch (OptionClient.SexeDefaut)
			{
				case Sexe.Homme:
					vRadioButtonHomme.Checked = true;
					break;
				case Sexe.Femme:
					vRadioButtonFemme.Checked = true;
					break;
				case Sexe.Inconnu:
				default:
					vRadioButtonInconnu.Checked = true;
					break;
			}

			vCombTypeClient.SelectedItem = OptionClient.TypeClient;
			vCheckCompte.Checked = (OptionClient.TypeCompte == TypeCompte.Membre);

			vCheckBoxMailing.Checked = OptionClient.Mailing;
			avRechFileCarte.Choix = _No_Carte;
			avComboMonthMM1.Value = 0;
			avComboMonthMM2.Value = 0;
			avComboMonthMM3.Value = 0;
			vCheckCompte.Checked = true;

			// Order matters here: the defaults are copied into the object before ForceNew, and the
			// tab container is told the context changed only afterwards.
			this.Implementation(_FamilleClient);
			_FamilleClient.ForceNew();
			vTabFormConteneur.PublishContextChanged(this);
		}

		/// <summary>
		/// création ou lecture de l'objet à modifier
		/// </summary>
		/// <returns></returns>
		protected override GestionBase.ClassWrite.TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
		{
			// Loads the family that owns the member reference, then picks that member out of it.
			// _Membre is what CheckData and Implementation test with ReadOk.
			_FamilleClient = GestionBase.ClassWrite.TFamilleClient.CreateFamilleClientToMembre(_Reference as string, LoadingTraitment);
			_Membre = _FamilleClient.Membres.RetClassWrite(_Reference as string);
			// comme en création, la lecture sert de référence : une carte non modifiée ici n'est pas
			// réécrite (les codes ajoutés depuis l'onglet Cartes restent liés)
			_FamilleClient.ForceNew();

			return _FamilleClient;
		}

		protected override string GetTitleOnCreate()
		{
			// Both title overrides also enable maximise on the parent form, which goes with
			// ParentResizable being set in the designer.
			ParentForm.MaximizeBox = true;
			return LoadPack.Translate("Création d'un client");
		}

		protected override string GetTitleOnUpdate()
		{
			ParentForm.MaximizeBox = true;
			return LoadPack.Translate("Modification d'un client");
		}


		#region "Handles"
		/// <summary>
		/// Derives the sex from the title when the field loses focus, ignoring case. For example,
		/// 'mme.' becomes 'MME.' and checks Femme, while any unlisted text, including empty, checks
		/// Inconnu.
		/// </summary>
		private void vTextBoxIdent_Leave(object sender, System.EventArgs e)
		{
			string id = vTextBoxIdent.Text.ToUpper();
			switch (id)
			{
				case "M":
				case "MR":
				case "M.":
				case "MR.":
					vRadioButtonHomme.Checked = true;
					break;
				case "MME":
				case "MLLE":
				case "MRS":
				case "MISS":
				case "MME.":
				case "MLLE.":
				case "MRS.":
				case "MISS.":
					vRadioButtonFemme.Checked = true;
					break;
				default:
					vRadioButtonInconnu.Checked = true;
					break;
			}
		}


		/// <summary>
		/// Opens the name checker only when the surname or the first name is non-blank; otherwise
		/// it flags the first name box. The checked names come back when the dialog closes.
		/// </summary>
		private void vButtonCheckNames_Click(object sender, System.EventArgs e)
		{
			if (vTextBoxNom.Text.Trim() == "" && vTextBoxPrenom.Text.Trim() == "")
			{
				new VCtrlHotSpot(vTextBoxPrenom, 150994945);
				return;
			}
			VerifNoms verif = new VerifNoms(vTextBoxNom.Text, vTextBoxPrenom.Text);
			verif.FormClosing += new FormClosingEventHandler(NewVerifNoms_FormClosing);
			verif.Owner = GetWindow();
			verif.ShowOwned();
		}

		/// <summary>
		/// Copies both names back however the dialog is closed.
		/// </summary>
		private void NewVerifNoms_FormClosing(object sender, FormClosingEventArgs e)
		{
			vTextBoxNom.Text = ((VerifNoms)sender).NomToSend;
			vTextBoxPrenom.Text = ((VerifNoms)sender).PrenomToSend;
		}
		#endregion

		#region "Vérification"

		/// <summary>
		/// Runs every check without stopping at the first failure, so each faulty field gets its
		/// own hot spot. It returns false if any check failed.
		/// </summary>
		protected override bool CheckData()
		{
			bool CheckIsGood = true;

			// Only an exactly empty surname is rejected.
			if (vTextBoxNom.Text == "")
			{
				new VCtrlHotSpot(vTextBoxNom, 150994945);
				CheckIsGood = false;
			}

			//vérification des dates
			if (vNumericUpDownAA1.Value < 1901 && vNumericUpDownAA1.Value != 00)
			{
				// A year of 0 means not entered. Any other year below 1901 fails: 1899 fails and
				// 1901 passes. A year from 1850 to 1900 therefore passes the ValueChanged check
				// but is refused here.
				new VCtrlHotSpot(vTextBoxNom, 150994997);
				CheckIsGood = false;
			}
			if (vNumericUpDownAA2.Value < 1901 && vNumericUpDownAA2.Value != 00)
			{
				new VCtrlHotSpot(vTextBoxNom, 150994997);
				CheckIsGood = false;
			}
			if (vNumericUpDownAA3.Value < 1901 && vNumericUpDownAA3.Value != 00)
			{
				new VCtrlHotSpot(vTextBoxNom, 150994997);
				CheckIsGood = false;
			}

			// Pour le pays, on vérifie que la saisie est valide
			// si elle ne l'est pas, on remet l'affichage en couleur noir, 
			// le focus sur ce champ et on retourne false
			if (!avPays1.CheckMustExist(true))
			{
				CheckIsGood = false;
			}
			// Pour le magasin, on vérifie que la saisie est valide
			// si elle ne l'est pas, on remet l'affichage en couleur noir, 
			// le focus sur ce champ et on retourne false
			if (!avRechercheMagasin.CheckMustExist(true))
			{
				CheckIsGood = false;
			}

			// Pour la tarification, on vérifie que la saisie est valide
			// si elle ne l'est pas, on remet l'affichage en couleur noir, 
			// le focus sur ce champ et on retourne false
			if (!avRechercheTarification.CheckMustExist(true))
			{
				CheckIsGood = false;
			}

			// Pour le type de carte, on vérifie que la saisie est valide
			// si elle ne l'est pas, on remet l'affichage en couleur noir, 
			// le focus sur ce champ et on retourne false
			if (!avRechFileCarte.CheckMustExist(true))
			{
				CheckIsGood = false;
			}

			// Pour le secteur commercial, on vérifie que la saisie est valide
			// si elle ne l'est pas, on remet l'affichage en couleur noir, 
			// le focus sur ce champ et on retourne false
			if (vCheckSecteur.Checked &&  !avRechFileSecCom.CheckMustExist(true))
			{
				// The sector is checked only when its box is ticked, which matches Implementation
				// storing '%nil%' when it is unticked.
				CheckIsGood = false;
			}

		    // A typed code is checked only when barcode entry is on, the member was never read,
		    // and the box is not empty. It must pass Ean13.Numeric and then Ean13.VerificationKey,
		    // and both failures use the same message.
		    if (OptionClient.SaisieCodeBarre && !_Membre.ReadOk() && vTextBoxCodeClient.Text != "")
		    {
                if (Ean13.Numeric(vTextBoxCodeClient.Text))
                {
                    if (!Ean13.VerificationKey(vTextBoxCodeClient.Text))
                    {
                        new VCtrlHotSpot(vTextBoxCodeClient, 150995001);
                        CheckIsGood = false;
                    }
                }
                else
                {
                    new VCtrlHotSpot(vTextBoxCodeClient, 150995001);
                    CheckIsGood = false;
                }
		    }

		    // When no list entry was chosen, free text must contain a space that is neither first
		    // nor last, which is the form Implementation splits. '75001 paris' passes; '75001', '
		    // paris' and '75001 ' fail. Empty text fails only when ForceCpVille is set.
		    if (avRechFileCPVille.Choix == "")
		    {
                 if (avRechFileCPVille.Text != "")
                 {
                     int resultPosSpace = avRechFileCPVille.Text.IndexOf(' ');
                     if (resultPosSpace != -1 && resultPosSpace > 0)
                     {
                         if (resultPosSpace >= avRechFileCPVille.Text.Length - 1)
                         {
                             new VCtrlHotSpot(avRechFileCPVille, 150995030);
                             CheckIsGood = false;
                         }
                     }
                     else
                     {
                         new VCtrlHotSpot(avRechFileCPVille, 150995030);
                         CheckIsGood = false;
                     }
                 }
                 else if (OptionClient.ForceCpVille)
                 {
                     new VCtrlHotSpot(avRechFileCPVille, 150994945);
                     CheckIsGood = false;
                 }
             }
			return CheckIsGood;
		}

		#endregion

		// evenement validant la saisie de la date en jj
		private void vNumericUpDownJJ1_ValueChanged(object sender, System.EventArgs e)
		{
			// A day above MaxDay (31) is flagged with MsgError but left in the field. CheckData
			// does not recheck days.
			if (vNumericUpDownJJ1.Value > MaxDay)
			{
				new VCtrlHotSpot(vNumericUpDownJJ1, MsgError);
			}
		}

		// evenement validant la saisie de la date en jj
		private void vNumericUpDownJJ2_ValueChanged(object sender, System.EventArgs e)
		{
			if (vNumericUpDownJJ2.Value > MaxDay)
			{
				new VCtrlHotSpot(vNumericUpDownJJ2, MsgError);
			}
		}

		// evenement validant la saisie de la date en jj
		private void vNumericUpDownJJ3_ValueChanged(object sender, System.EventArgs e)
		{
			if (vNumericUpDownJJ3.Value > MaxDay)
			{
				new VCtrlHotSpot(vNumericUpDownJJ3, MsgError);
			}
		}

		// evenement validant la saisie de la date en mois
		private void avComboMonth1_DataChanged(object sender, System.EventArgs e)
		{
			// Recomputes the age from the first date when its month changes. The AA1 handler does
			// the same when the year changes, but a change of day does not recompute it.
			vNumericUpDownAge.ValueInt = FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);
		}

		// evenement validant la saisie de la date en aa
		private void vNumericUpDownAA1_ValueChanged(object sender, System.EventArgs e)
		{
			// A year of 0 counts as unset. Any other year must lie between MinYear and the current
			// year: 1849 or next year is flagged, 1850 is not.
			if (vNumericUpDownAA1.Value != 0)
			{
				if (vNumericUpDownAA1.Value < MinYear || vNumericUpDownAA1.Value > DateTime.Now.Year)
				{
					new VCtrlHotSpot(vNumericUpDownAA1, MsgError);
				}
			}
			// The age is recomputed even when the year was just flagged.
			vNumericUpDownAge.ValueInt = FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);
		}

		// evenement validant la saisie de la date en aaaa
		private void vNumericUpDownAA2_ValueChanged(object sender, System.EventArgs e)
		{
			// Same range rule as the first year, but this date does not feed the age.
			if (vNumericUpDownAA2.Value != 0)
			{
				if (vNumericUpDownAA2.Value < MinYear || vNumericUpDownAA2.Value > DateTime.Now.Year)
				{
					new VCtrlHotSpot(vNumericUpDownAA2, MsgError);
				}
			}
		}
		// evenement validant la saisie de la date en aaaa
		private void vNumericUpDownAA3_ValueChanged(object sender, System.EventArgs e)
		{
			if (vNumericUpDownAA3.Value != 0)
			{
				if (vNumericUpDownAA3.Value < MinYear || vNumericUpDownAA3.Value > DateTime.Now.Year)
				{
					new VCtrlHotSpot(vNumericUpDownAA3, MsgError);
				}
			}
		}

		/// <summary>
		/// Affiche les données
		/// </summary>
		/// <param name="LoadedData"></param>
		protected override void DataLoaded(object LoadedData)
		{
			// Copies the referenced member, the family and its shared address into the controls.
			GestionBase.ClassWrite.TMembre data = _FamilleClient.Membres.RetClassWrite(_Reference as string);
			vTabFormConteneur.PublishContextChanged(this);
			vTextBoxIdent.Text = data.Ident;
			vTextBoxNom.Text = data.Nom;
			vTextBoxPrenom.Text = data.Prenom;

            // Tel2 goes to the office phone and Tel1 to the mobile; Implementation writes them
            // back the same way.
            avPhoneTelBureau.Number = data.Tel2;
            avPhoneTelPortable.Number = data.Tel1;

			vTextBoxEMail.Text = data.Mail;

            

			// Setting these values fires the day and year ValueChanged handlers, so stored values
			// out of range are flagged as they load.
			vNumericUpDownJJ1.Value = data.JJ1;
			vNumericUpDownJJ2.Value = data.JJ2;
			vNumericUpDownJJ3.Value = data.JJ3;

			avComboMonthMM1.Value = data.MM1;
			avComboMonthMM2.Value = data.MM2;
			avComboMonthMM3.Value = data.MM3;

			vNumericUpDownAA1.Value = data.AA1;
			vNumericUpDownAA2.Value = data.AA2;
			vNumericUpDownAA3.Value = data.AA3;

			vNumericUpDownCrit1.Value = data.Crit1;
			vNumericUpDownCrit2.Value = data.Crit2;
			vNumericUpDownCrit3.Value = data.Crit3;

			vTextBoxAdr1.Text = _FamilleClient.Adresses.Adresse1;
			vTextBoxAdr2.Text = _FamilleClient.Adresses.Adresse2;
			vTextBoxAdr3.Text = _FamilleClient.Adresses.Adresse3;
			// The postal code and city are joined by one space only when both are present, so
			// Implementation can split them again. When one is missing, the other is shown alone,
			// e.g. '75001'.
			if (_FamilleClient.Adresses.Code_Postal != "" && _FamilleClient.Adresses.Ville != "")
			{
                avRechFileCPVille.FixeValeur("0", _FamilleClient.Adresses.Code_Postal + " " + _FamilleClient.Adresses.Ville);
			}
			else
			{
                avRechFileCPVille.FixeValeur("0", _FamilleClient.Adresses.Code_Postal + _FamilleClient.Adresses.Ville);
			}
		    
            avPhoneTelAutre.Number = _FamilleClient.Adresses.Tel1;
            avPhoneFax.Number = _FamilleClient.Adresses.Fax;
			
            avDateCrea.Date = _FamilleClient.Date_Create;
			avPays1.Choix = _FamilleClient.Adresses.No_Pays;

			avRechercheMagasin.AucunFiltre = true;
			avRechercheMagasin.Choix = _FamilleClient.No_Magasin;

			vCombTypeClient.SelectedItem = _FamilleClient.TClient;
			vCheckCompte.Checked = (_FamilleClient.TCompte == TypeCompte.Membre);

			avRechercheTarification.Choix = data.No_Tarification;

			// '%nil%' marks no sector, the same marker Implementation writes when the sector box
			// is unticked.
			if (_FamilleClient.No_SecteurCom != null && _FamilleClient.No_SecteurCom != "%nil%")
			{
				vCheckSecteur.Checked = true;
				avRechFileSecCom.Choix = _FamilleClient.No_SecteurCom;
			}
			else
			{
				vCheckSecteur.Checked = false;
			}


			switch (data.Sexe)
			{
				case Sexe.Homme:
					vRadioButtonHomme.Checked = true;
					break;
				case Sexe.Femme:
					vRadioButtonFemme.Checked = true;
					break;
				case Sexe.Inconnu:
				default:
					vRadioButtonInconnu.Checked = true;
					break;
			}
			if (data.TypeMailingMembre == TypeMailingMembre.Mailling)
			{
				vCheckBoxMailing.Checked = true;
			}
			else
			{
				vCheckBoxMailing.Checked = false;
			}

			// on a besoin des vNumericUpDown pour calculer l'age, on le fait donc avant
			vNumericUpDownAge.ValueInt = FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);
			//mise à jour du diaporama
			if (data.No_SequencePhoto != null && data.No_SequencePhoto != "" && data.No_SequencePhoto != "%nil%")
			{
				// Null, empty and '%nil%' all mean the member has no photo sequence, and the
				// slideshow is left untouched.
				diaporama1.SetNoDiaporama(data.No_SequencePhoto);
			}

			// The card type cannot be changed for an existing client, so its group is disabled.
			// Creation leaves it enabled unless SetBrowseContext fixed the type.
			vGroupeCarte.Enabled = false;

			// si vous n'êtes pas en mode administarteur vous ne pouvez pas changer de mag
			if (LienSGBDM.SGBDM.Replicateur.CurrentUser.ProfilToken == JaldaNex.TokenKind.Gestion)
				avRechercheMagasin.Enabled = false;
			avRechFileCarte.Choix = _No_Carte;
		}

		/// <summary>
		/// Copies the controls into the family object passed in, not into the field of the same
		/// name, which the local below shadows. It edits the referenced member, or the first member
		/// when the reference is empty.
		/// </summary>
		protected override void Implementation(GestionBase.ClassWrite.TClassWrite TModule)
		{
			GestionBase.ClassWrite.TFamilleClient _FamilleClient = (GestionBase.ClassWrite.TFamilleClient)TModule;

			GestionBase.ClassWrite.TMembre data_membre = null;

			if ((this._Reference as string).Length != 0)
			{
				data_membre = _FamilleClient.Membres.RetClassWrite(_Reference as string);
			}
			else
			{
				data_membre = _FamilleClient.Membres[0];
			}

			//récupère les datas des contrôles et les met dans l'objet

			data_membre.Ident = vTextBoxIdent.Text;
			data_membre.Nom = vTextBoxNom.Text;
			data_membre.Prenom = vTextBoxPrenom.Text;

            data_membre.Tel2 = avPhoneTelBureau.Number;
		    data_membre.Tel1 = avPhoneTelPortable.Number;

			data_membre.Mail = vTextBoxEMail.Text;

			data_membre.JJ1 = vNumericUpDownJJ1.ValueInt;
			data_membre.JJ2 = vNumericUpDownJJ2.ValueInt;
			data_membre.JJ3 = vNumericUpDownJJ3.ValueInt;

			data_membre.MM1 = avComboMonthMM1.Value;
			data_membre.MM2 = avComboMonthMM2.Value;
			data_membre.MM3 = avComboMonthMM3.Value;

			data_membre.AA1 = vNumericUpDownAA1.ValueInt;
			data_membre.AA2 = vNumericUpDownAA2.ValueInt;
			data_membre.AA3 = vNumericUpDownAA3.ValueInt;

			data_membre.Crit1 = vNumericUpDownCrit1.ValueInt;
			data_membre.Crit2 = vNumericUpDownCrit2.ValueInt;
			data_membre.Crit3 = vNumericUpDownCrit3.ValueInt;

			// The password hash from SetBrowseContext is applied only in creation and only when
			// one was given.
			if (IsInCreation && _ModPasse != "")
			{
				data_membre.ModifMotDePasse = true;
				data_membre.MotDePasse = this._ModPasse;
			}

			// A member never read from the database is made head of the family.
			if (data_membre.ReadOk() == false)
			{
				data_membre.Chef = true;
			}

            data_membre.No_Tarification = avRechercheTarification.Choix;
			
			_FamilleClient.Adresses.Adresse1 = vTextBoxAdr1.Text;
			_FamilleClient.Adresses.Adresse2 = vTextBoxAdr2.Text;
			_FamilleClient.Adresses.Adresse3 = vTextBoxAdr3.Text;

		    // The previous postal code and city are kept so that code_postal is consulted only
		    // when the pair changed.
		    string cpAvant = _FamilleClient.Adresses.Code_Postal, villeAvant = _FamilleClient.Adresses.Ville;
		    // The text is split at its first space: '75001 Saint Denis' gives cp '75001' and ville
		    // 'saint denis'. Without a space, both address fields are cleared.
		    int posSpace = avRechFileCPVille.Text.IndexOf(' ');
		    string cp = "";
		    string ville = "";
		    if (posSpace != -1)
		    {
                cp = avRechFileCPVille.Text.Substring(0, posSpace);
                ville = avRechFileCPVille.Text.Substring(posSpace + 1).ToLower();
                _FamilleClient.Adresses.Code_Postal = cp;
                _FamilleClient.Adresses.Ville = ville;
		    }
		    else
		    {
                _FamilleClient.Adresses.Code_Postal = "";
                _FamilleClient.Adresses.Ville = "";
		    }


            _FamilleClient.Adresses.Tel1 = avPhoneTelAutre.Number;
            _FamilleClient.Adresses.Fax = avPhoneFax.Number;

			_FamilleClient.Date_Create = avDateCrea.Date;

			_FamilleClient.Adresses.No_Pays = avPays1.Choix;
			_FamilleClient.No_Magasin = avRechercheMagasin.Choix;

			_FamilleClient.TClient = (TypeClient)vCombTypeClient.SelectedItem;
			// Ticked means TypeCompte.Membre and unticked TypeCompte.Famille, the reverse of the
			// mapping in DataLoaded.
			if (vCheckCompte.Checked)
			{
				_FamilleClient.TCompte = TypeCompte.Membre;
			}
			else
			{
				_FamilleClient.TCompte = TypeCompte.Famille;
			}

			if (vCheckSecteur.Checked)
			{
				_FamilleClient.No_SecteurCom = avRechFileSecCom.Choix;
			}
			else
			{
				_FamilleClient.No_SecteurCom = "%nil%";
			}

			if (vRadioButtonHomme.Checked)
			{
                data_membre.Sexe = Sexe.Homme;
			}
			else if (vRadioButtonFemme.Checked)
			{
				data_membre.Sexe = Sexe.Femme;
			}
			else
			{
                data_membre.Sexe = Sexe.Inconnu;
			}

			if (vCheckBoxMailing.Checked)
			{
				data_membre.TypeMailingMembre = TypeMailingMembre.Mailling;
			}
			else
			{
				data_membre.TypeMailingMembre = TypeMailingMembre.PasMailling;
			}

			// In creation, the call from reader_DatasReady sets _Membre here. The card branch
			// below and CheckData then read it.
			_Membre = data_membre;

			vTabFormConteneur.ReturnControls(this);

			// mise à jour des datas pour le diaporama
			
			if (diaporama1.NoDiaporama != 0)
			{
				// A slideshow number of 0 stores '%nil%', which DataLoaded treats as no photo.
				data_membre.No_SequencePhoto = diaporama1.GetNoDiaporama();
			}
			else
			{
				data_membre.No_SequencePhoto = "%nil%";
			}

			// ajouter une nouvelle carte fidélité au membre
			if (IsInCreation)
			{
				// Creation fills the member's first card. Its type comes from the card field and
				// its contents from ModifCarte.Create with the options read for that type. Its
				// first code comes from the supplied code or, failing that, from the typed client
				// code.
				GestionBase.ClassWrite.TCarte NouvelleCarte = data_membre.Cartes[0];

				NouvelleCarte.No_TypeCarte = avRechFileCarte.Choix;

				ModifCarte.Create(ref NouvelleCarte, _OptionCarteSelect);
			    if (_CodeBarreCarte != "")
			    {
                    NouvelleCarte.CodeCartes[0].Code.Code = _CodeBarreCarte;
			    }
			    else
                    if (OptionClient.SaisieCodeBarre && !_Membre.ReadOk())
                {
                    // _Membre is the same member as data_membre at this point, having been
                    // assigned above.
                    _Membre.Cartes[0].CodeCartes[0].Code.Code = vTextBoxCodeClient.Text;
                }

			}

			// ajout ou mofidication de la base "code_postal"
			if (cp != "" && ville != "")
			{
				// code_postal is consulted only when both parts exist and at least one differs
				// from the stored address. For example, keeping '75001 paris' unchanged does
				// nothing.
				if (cp != cpAvant || ville != villeAvant)
				{
					// test de la validité du couple cp / ville
					string query = "SELECT no_code_postal FROM code_postal as cp WHERE code_poste ='" + StringSQL.AddSlash(cp) + "' AND ville='" + StringSQL.AddSlash(ville) + "'";
					bool exist = false;

					// The existence query runs synchronously, so exist is final when it is tested
					// below.
					RepGestionSQL.SQLDirectReader Reader = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query);
					Reader.DatasTraitment += delegate(SQLDirectReader pReader, SQLReaderResult SqlDataResult)
												 {
													 if (SqlDataResult.DataReader.Read())
													 {
														 exist = true;
													 }
												 };
					DesignProgress.Traitment mytraitment = new DesignProgress.Traitment();
					Reader.Execute(mytraitment);
					if (!exist)
					{
						// le cp / ville n'est pas présent on le créer

                        RepGestionBase.Replication.InstructionInsert insertCodePostal = null;

                        DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                        // The insert runs in a background task. It finds the country's code,
                        // geolocates the city, and sends an InstructionInsert for code_postal to
                        // the replicator.
                        traitment.TraitmentProc += delegate(DesignProgress.Traitment Source, ProgressStats Stats)
                        {
                            string code_iso = "";
                            if (!_paysCodeIso.ContainsKey(avPays1.Choix))
                            {
                                string query_Iso = "SELECT codeiso FROM pays WHERE no_pays='" + StringSQL.AddSlash(avPays1.Choix) + "'";
                                var tmpReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, query_Iso);
                                tmpReader.DatasTraitment += delegate(SQLDirectReader isoReader, SQLReaderResult SqlDataResult)
                                {
                                    if (SqlDataResult.DataReader.Read())
                                    {
                                        // Keeps the two characters at positions 3 and 4 of the
                                        // stored codeiso, lower-cased.
                                        code_iso = SqlDataResult.DataReader.GetString(0).Substring(3, 2).ToLower();
                                    }
                                };

                                tmpReader.Execute(Source as ProgressTraitment);
                            }
                            else
                            {
                                // A cached code shorter than 5 characters leaves code_iso empty,
                                // which skips the insert.
                                if (_paysCodeIso[avPays1.Choix].Length > 4)
                                    code_iso = _paysCodeIso[avPays1.Choix].Substring(3, 2).ToLower();
                            }

                            // Without a country code, nothing is geolocated or sent.
                            if (code_iso != "")
                            {
                                GeoLocalisation gc = new GeoLocalisation(cp, ville, avPays1.Text, code_iso);
                                Localisation loc = gc.LocaliseVille();
                                RepGestionBase.Replication.Fields champs = new RepGestionBase.Replication.Fields();
                                champs.Add(new RepGestionBase.Replication.Field("code_poste", cp.Trim()));
                                champs.Add(new RepGestionBase.Replication.Field("ville", ville.ToLower().Trim()));
                                champs.Add(new RepGestionBase.Replication.Field("lat", loc.lat));
                                champs.Add(new RepGestionBase.Replication.Field("lng", loc.lng));
                                champs.Add(new RepGestionBase.Replication.Field("bureau", 0));
                                champs.Add(new RepGestionBase.Replication.Field("no_pays", avPays1.Choix));
                                insertCodePostal = new RepGestionBase.Replication.InstructionInsert("code_postal", champs);
                            }
                            if (insertCodePostal != null)
                            {
                                LienSGBDM.SGBDM.SendToReplicateur(Source as ProgressTraitment,insertCodePostal);
                            }
                        };
                        // Started without waiting, so Implementation returns before the insert is
                        // sent.
                        traitment.BeginExecute(this.FindForm());
                    }
				}
			}
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Deletion is delegated to GestionBase.Delete.Membre with the reference and the
			// quarantine value.
			return GestionBase.Delete.Membre(reference, Quarantaine);
		}


		/// <summary>
		/// The sector lookup is editable only while its box is ticked, which matches what CheckData
		/// and Implementation expect.
		/// </summary>
		private void vCheckSecteur_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vCheckSecteur.Checked)
			{
				avRechFileSecCom.Enabled = true;
			}
			else
			{
				avRechFileSecCom.Enabled = false;
			}
		}


        /// <summary>
        /// When the user picks another card type, its options are reloaded so that
        /// _OptionCarteSelect matches the type Implementation writes on the new card. An empty
        /// choice keeps the previous options.
        /// </summary>
        private void avRechFileCarte_DataValidated(object sender, System.EventArgs e)
		{
			// renseigne la typecarte sélectionnée pour faire la comparaison entre les autorisations
			// et l'état de l'option carte sélectionnée
			if (avRechFileCarte.Choix != "")
			{
				LienSGBDM.SQLReader Reader = new LienSGBDM.SQLReader("SELECT paramobject FROM typecarte "
																	+ "WHERE no_typecarte = '" + StringSQL.AddSlash(avRechFileCarte.Choix) + "'");
				Reader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(cartereader_DatasReady);
				Reader.BeginExecute(this.FindForm());
			}
		}

		private void cartereader_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			if (!SqlDataResult.DataReader.Read())
			{
				// A missing card type row throws, just as reader_DatasReady does with its own
				// message code.
				throw new UEG_Exception(16777258);
			}

			Reader.CancelCheck();

			_OptionCarteSelect = TemplateObjet.SerializableXml<GestionBase.Carte.SerialiseurOption>.LoadFromXML(SqlDataResult.DataReader.GetString(0)).OptionCarte;
		}




        /// <summary>
        /// Lays the header row out in four equal columns with 6-pixel gaps. For the designer width
        /// of 620, (620 − 32) / 4 = 147 each, and each label sits 3 pixels left of its control.
        /// </summary>
        private void ClientsModif_Resize(object sender, System.EventArgs e)
        {
            // redimentionence des contrôles
            int width = (vGroupMain.Width - 32) / 4;

            vTextBoxCodeClient.Width = width;
            avDateCrea.Width = width;
            avRechercheMagasin.Width = width;
            vCombTypeClient.Width = width;
            avDateCrea.Location = new Point(vTextBoxCodeClient.Right + 6, avDateCrea.Location.Y);
            vLabelDateCrea.Location = new Point(avDateCrea.Location.X - 3, vLabelDateCrea.Location.Y);
            avRechercheMagasin.Location = new Point(avDateCrea.Right + 6, avRechercheMagasin.Location.Y);
            vLabelMagasin.Location = new Point(avRechercheMagasin.Location.X - 3, vLabelMagasin.Location.Y);
            vCombTypeClient.Location = new Point(avRechercheMagasin.Right + 6, vCombTypeClient.Location.Y);
            vLabelTypeClient.Location = new Point(vCombTypeClient.Location.X - 3, vLabelTypeClient.Location.Y);


            // redimentionence des contrôles
            width = (vGroupBoxCoordTel.Width - 21) / 2; // le carrée chargé d'afficher les champs téléphone

            // Phones use two columns: at the designer width of 304, (304 − 21) / 2 = 141. The fax
            // is aligned under the mobile.
            avPhoneTelBureau.Width = width;
            avPhoneTelPortable.Width = width;
            avPhoneTelAutre.Width = width;
            avPhoneFax.Width = width;

            // repositionnement des téléphones pour les ajuster à la taille
            avPhoneTelPortable.Location = new Point(avPhoneTelBureau.Right + 6, avPhoneTelPortable.Location.Y);
            vLabelTel2.Location = new Point(avPhoneTelPortable.Location.X - 3, vLabelTel2.Location.Y);

            avPhoneFax.Location = new Point(avPhoneTelPortable.Location.X, avPhoneFax.Location.Y);
            vLabelFax.Location = new Point(avPhoneFax.Location.X, vLabelFax.Location.Y);


            // redimentionence des contrôles
            width = (vGroupBoxCriteres.Width - 27) / 3; // chaque groupe de 3 critères

            // Criteria use three columns: at the designer width of 304, (304 − 27) / 3 = 92.
            vNumericUpDownCrit1.Width = width;
            vNumericUpDownCrit2.Width = width;
            vNumericUpDownCrit3.Width = width;

            // repositionnement des critères pour les ajuster à la taille
            vNumericUpDownCrit2.Location = new Point(vNumericUpDownCrit1.Right + 6, vNumericUpDownCrit2.Location.Y);
            vLabelCrit2.Location = new Point(vNumericUpDownCrit2.Location.X - 3, vLabelCrit2.Location.Y);

            vNumericUpDownCrit3.Location = new Point(vNumericUpDownCrit2.Right + 6, vNumericUpDownCrit3.Location.Y);
            vLabelCrit3.Location = new Point(vNumericUpDownCrit3.Location.X - 3, vLabelCrit3.Location.Y);

        }


        /// <summary>
        /// Pre-fills a translated title only when the title is empty, so an existing title is kept.
        /// </summary>
        private void vRadioButtonHomme_CheckedChanged(object sender, System.EventArgs e)
        {
            if (vRadioButtonHomme.Checked && vTextBoxIdent.Text == "")
            {
                vTextBoxIdent.Text = LoadResources.LoadPack.Translate("M.");
            }
        }

        private void vRadioButtonFemme_CheckedChanged(object sender, System.EventArgs e)
        {
            if (vRadioButtonFemme.Checked && vTextBoxIdent.Text == "")
            {
                vTextBoxIdent.Text = LoadResources.LoadPack.Translate("Mme");
            }
        }

        /// <summary>
        /// Data is an object array. Item 0 selects the mode, item 1 carries the code or password
        /// text, and item 2 the card type in modes 1 and 2. The code and password are cleared
        /// first, so an unknown mode leaves both empty.
        /// </summary>
        public override void SetBrowseContext(object Data)
        {
            object[] tData = (object[])Data;
            string mode = (string)tData[0];
            _CodeBarreCarte = "";
            _ModPasse = "";
            switch (mode)
            {
                case "0":// création par code-barre classique d'un client
                    _CodeBarreCarte = (string)tData[1];
                    if (IsInCreation)
                    {
                        // Same rule as CreationTClassWrite: manual entry only when it is allowed
                        // and no code was supplied.
                        if (OptionClient.SaisieCodeBarre && _CodeBarreCarte == "")
                        {
                            vTextBoxCodeClient.Enabled = true;
                        }
                        else
                        {
                            vTextBoxCodeClient.Enabled = false;
                        }
                    }
                    break;
                case "1":// création par opale ou code barre sécurisé
                    _CodeBarreCarte = (string)tData[1];
                    if (IsInCreation)
                    {
                        vTextBoxCodeClient.Enabled = false;
                        avRechFileCarte.Enabled = false;
                        avRechFileCarte.Choix = (string)tData[2];
                        _No_Carte = (string)tData[2];
                    }
                    break;
                case "2":// création par mot de passe
                    _CodeBarreCarte = (string)tData[1];
                    if (IsInCreation)
                    {
                        // The trimmed item 1 is hashed as UTF-8 with MD5 into hex. The same text
                        // also becomes _CodeBarreCarte, so it is written as the new card's code.
                        this._ModPasse = JaldaNex.Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes(((string)tData[1]).Trim()));
                        vTextBoxCodeClient.Enabled = false;
                        avRechFileCarte.Enabled = false;
                        avRechFileCarte.Choix = (string)tData[2];
                        _No_Carte = (string)tData[2];
                    }
                    break;
            }
        }

        /// <summary>
        /// After a creation, if automatic label printing is on and the returned numbers include a
        /// card, prints a client label for that card in a background task owned by the main window.
        /// </summary>
        private void ClientsModif_AfterCreation(object sender, TemplateRecord.EventArgsNoReturns e)
        {
            if (ImpressionDirect.ParamIDirect.OptionIDirect.EltronAutoCli)
            {
                string noCarte = e.NoReturns.ReturnNo_Interne("carte");
                if (noCarte != null && noCarte != "")
                {
                    DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                    traitment.TraitmentProc += delegate(DesignProgress.Traitment Source, ProgressStats Stats)
                    {
                        // The card number reaches the task through ContextDatas, as the first
                        // element of the array given to BeginExecute.
                        ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCli.PrintEtiquetteClient(((object[])Source.ContextDatas)[0] as Port.OptionClients, Source as ProgressTraitment);
                    };

                    traitment.BeginExecute(ObnoTor.WindowsManager.Manager.MainWindow, new object[] { new Port.OptionClients(noCarte) });
                }
            }
        }







        // ===================== CODE GÉNÉRÉ PAR LE CONCEPTEUR WINDOWS FORM ===============================================



        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vTabFormConteneur = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vGroupeCarte = new MelnoBex.VGroupBox();
            this.avRechFileCarte = new RenraLix.AvRechFile();
            this.vCheckSecteur = new MelnoBex.VCheckBox();
            this.vCheckBoxMailing = new MelnoBex.VCheckBox();
            this.vCheckCompte = new MelnoBex.VCheckBox();
            this.vGroupBoxSecteurCom = new MelnoBex.VGroupBox();
            this.avRechFileSecCom = new RenraLix.AvRechFile();
            this.diaporama1 = new SqlPhotosCollection.Diaporama();
            this.vGroupBoxInfosComp = new MelnoBex.VGroupBox();
            this.avComboMonthMM3 = new RenraLix.AvComboMonth();
            this.avComboMonthMM2 = new RenraLix.AvComboMonth();
            this.avComboMonthMM1 = new RenraLix.AvComboMonth();
            this.vNumericUpDownAge = new MelnoBex.VNumericUpDown();
            this.vNumericUpDownAA1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelEvt1 = new MelnoBex.VLabel();
            this.vNumericUpDownJJ1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownAA3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelAge = new MelnoBex.VLabel();
            this.vLabelNee = new MelnoBex.VLabel();
            this.vLabelEvt2 = new MelnoBex.VLabel();
            this.vNumericUpDownJJ2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownAA2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownJJ3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vGroupBoxTarif = new MelnoBex.VGroupBox();
            this.avRechercheTarification = new RenraLix.AvRechFile();
            this.vGroupBoxSexe = new MelnoBex.VGroupBox();
            this.vRadioButtonFemme = new MelnoBex.VRadioButton();
            this.vRadioButtonInconnu = new MelnoBex.VRadioButton();
            this.vRadioButtonHomme = new MelnoBex.VRadioButton();
            this.vGroupBoxCriteres = new MelnoBex.VGroupBox();
            this.vLabelCrit3 = new MelnoBex.VLabel();
            this.vLabelCrit2 = new MelnoBex.VLabel();
            this.vLabelCrit1 = new MelnoBex.VLabel();
            this.vNumericUpDownCrit3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownCrit1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownCrit2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelPrenom = new MelnoBex.VLabel();
            this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelNom = new MelnoBex.VLabel();
            this.vTextBoxIdent = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelIdent = new MelnoBex.VLabel();
            this.vLabelPays = new MelnoBex.VLabel();
            this.SchemaAdresses = new LienSGBDM.UIs.FileSchema(this.components);
            this.TableSchemaFamilleClient = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelCP = new MelnoBex.VLabel();
            this.vLabelAdresse = new MelnoBex.VLabel();
            this.vLabelTel2 = new MelnoBex.VLabel();
            this.vLabelTel = new MelnoBex.VLabel();
            this.vGroupBoxCoordTel = new MelnoBex.VGroupBox();
            this.avPhoneFax = new RenraLix.AvPhone();
            this.avPhoneTelPortable = new RenraLix.AvPhone();
            this.avPhoneTelBureau = new RenraLix.AvPhone();
            this.avPhoneTelAutre = new RenraLix.AvPhone();
            this.vLabelFax = new MelnoBex.VLabel();
            this.vLabelTel3 = new MelnoBex.VLabel();
            this.vTextBoxEMail = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelEMail = new MelnoBex.VLabel();
            this.vGroupBoxCoord = new MelnoBex.VGroupBox();
            this.avRechFileCPVille = new RenraLix.AvRechFile();
            this.browseColumnHeaderCPVilleCP = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderCPVilleVille = new Browse.BrowseColumnHeader();
            this.avPays1 = new RenraLix.AvRechFile();
            this.vButtonCheckNames = new MelnoBex.VButton();
            this.browseColumnHeaderCPCP = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderCPVille = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderVilleCP = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderVilleVille = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderVil = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderCode = new Browse.BrowseColumnHeader();
            this.fileCode_Postal = new LienSGBDM.UIs.FileSchema(this.components);
            this.browseColumnHeaderCP = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderVille = new Browse.BrowseColumnHeader();
            this.vLabelMagasin = new MelnoBex.VLabel();
            this.vTextBoxCodeClient = new LienSGBDM.UIs.SchemaTextBox();
            this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabelCodeClient = new MelnoBex.VLabel();
            this.vLabelDateCrea = new MelnoBex.VLabel();
            this.avDateCrea = new ObnoTor.AvDate();
            this.vLabelTypeClient = new MelnoBex.VLabel();
            this.vCombTypeClient = new MelnoBex.AvComboBoxEnum();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avRechercheMagasin = new RenraLix.AvRechFile();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vTabFormConteneur.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vGroupeCarte.SuspendLayout();
            this.vGroupBoxSecteurCom.SuspendLayout();
            this.vGroupBoxInfosComp.SuspendLayout();
            this.vGroupBoxTarif.SuspendLayout();
            this.vGroupBoxSexe.SuspendLayout();
            this.vGroupBoxCriteres.SuspendLayout();
            this.vGroupBoxCoordTel.SuspendLayout();
            this.vGroupBoxCoord.SuspendLayout();
            this.vGroupMain.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // 
            // 
            this.TableSchema.Table = "membre";
            // 
            // vTabFormConteneur
            // 
            this.vTabFormConteneur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabFormConteneur.Controls.Add(this.vTabPage1);
            this.vTabFormConteneur.Location = new System.Drawing.Point(0, 267);
            this.vTabFormConteneur.Name = "vTabFormConteneur";
            this.vTabFormConteneur.SelectedIndex = 0;
            this.vTabFormConteneur.Size = new System.Drawing.Size(620, 236);
            this.vTabFormConteneur.TabIndex = 1;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vGroupeCarte);
            this.vTabPage1.Controls.Add(this.vCheckSecteur);
            this.vTabPage1.Controls.Add(this.vCheckBoxMailing);
            this.vTabPage1.Controls.Add(this.vCheckCompte);
            this.vTabPage1.Controls.Add(this.vGroupBoxSecteurCom);
            this.vTabPage1.Controls.Add(this.diaporama1);
            this.vTabPage1.Controls.Add(this.vGroupBoxInfosComp);
            this.vTabPage1.Controls.Add(this.vGroupBoxTarif);
            this.vTabPage1.Controls.Add(this.vGroupBoxSexe);
            this.vTabPage1.Location = new System.Drawing.Point(4, 23);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(612, 209);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Informations complémentaires";
            // 
            // vGroupeCarte
            // 
            this.vGroupeCarte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupeCarte.BackColor = System.Drawing.Color.Transparent;
            this.vGroupeCarte.Controls.Add(this.avRechFileCarte);
            this.vGroupeCarte.Location = new System.Drawing.Point(423, 126);
            this.vGroupeCarte.Name = "vGroupeCarte";
            this.vGroupeCarte.Size = new System.Drawing.Size(190, 51);
            this.vGroupeCarte.TabIndex = 3;
            this.vGroupeCarte.TabStop = false;
            this.vGroupeCarte.Text = "T&ype de carte client par défaut";
            this.vGroupeCarte.UseCompatibleTextRendering = true;
            // 
            // avRechFileCarte
            // 
            this.avRechFileCarte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileCarte.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileCarte.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileCarte.IgnoreRef = "";
            this.avRechFileCarte.Location = new System.Drawing.Point(9, 19);
            this.avRechFileCarte.Name = "avRechFileCarte";
            this.avRechFileCarte.PreActiveRechereche = false;
            this.avRechFileCarte.Size = new System.Drawing.Size(176, 21);
            this.avRechFileCarte.TabIndex = 0;
            this.avRechFileCarte.TableToUse = RenraLix.AvRechFile.table.TypeCarte;
            this.avRechFileCarte.Titre = "";
            this.avRechFileCarte.DataValidated += new System.EventHandler(this.avRechFileCarte_DataValidated);
            // 
            // vCheckSecteur
            // 
            this.vCheckSecteur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckSecteur.AutoSize = true;
            this.vCheckSecteur.BackColor = System.Drawing.Color.Transparent;
            this.vCheckSecteur.ImageFromIconPack = null;
            this.vCheckSecteur.Location = new System.Drawing.Point(207, 129);
            this.vCheckSecteur.Name = "vCheckSecteur";
            this.vCheckSecteur.Size = new System.Drawing.Size(15, 14);
            this.vCheckSecteur.TabIndex = 4;
            this.vCheckSecteur.UseCompatibleTextRendering = true;
            this.vCheckSecteur.UseVisualStyleBackColor = true;
            this.vCheckSecteur.CheckedChanged += new System.EventHandler(this.vCheckSecteur_CheckedChanged);
            // 
            // vCheckBoxMailing
            // 
            this.vCheckBoxMailing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckBoxMailing.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMailing.ImageFromIconPack = null;
            this.vCheckBoxMailing.Location = new System.Drawing.Point(306, 183);
            this.vCheckBoxMailing.Name = "vCheckBoxMailing";
            this.vCheckBoxMailing.Size = new System.Drawing.Size(303, 23);
            this.vCheckBoxMailing.TabIndex = 8;
            this.vCheckBoxMailing.Text = "Le client souhaite recevoir les mailin&gs";
            this.vCheckBoxMailing.UseVisualStyleBackColor = true;
            // 
            // vCheckCompte
            // 
            this.vCheckCompte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckCompte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCompte.ImageFromIconPack = null;
            this.vCheckCompte.Location = new System.Drawing.Point(0, 183);
            this.vCheckCompte.Name = "vCheckCompte";
            this.vCheckCompte.Size = new System.Drawing.Size(303, 23);
            this.vCheckCompte.TabIndex = 7;
            this.vCheckCompte.Text = "&Utiliser le même compte pour les membres";
            this.vCheckCompte.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxSecteurCom
            // 
            this.vGroupBoxSecteurCom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBoxSecteurCom.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSecteurCom.Controls.Add(this.avRechFileSecCom);
            this.vGroupBoxSecteurCom.Location = new System.Drawing.Point(216, 126);
            this.vGroupBoxSecteurCom.Name = "vGroupBoxSecteurCom";
            this.vGroupBoxSecteurCom.Size = new System.Drawing.Size(198, 51);
            this.vGroupBoxSecteurCom.TabIndex = 5;
            this.vGroupBoxSecteurCom.TabStop = false;
            this.vGroupBoxSecteurCom.Text = "  Secteur commercial";
            this.vGroupBoxSecteurCom.UseCompatibleTextRendering = true;
            // 
            // avRechFileSecCom
            // 
            this.avRechFileSecCom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileSecCom.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSecCom.Enabled = false;
            this.avRechFileSecCom.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSecCom.IgnoreRef = "";
            this.avRechFileSecCom.Location = new System.Drawing.Point(6, 19);
            this.avRechFileSecCom.Name = "avRechFileSecCom";
            this.avRechFileSecCom.PreActiveRechereche = false;
            this.avRechFileSecCom.Size = new System.Drawing.Size(183, 21);
            this.avRechFileSecCom.TabIndex = 0;
            this.avRechFileSecCom.TableToUse = RenraLix.AvRechFile.table.SecteurCom;
            this.avRechFileSecCom.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileSecCom, "Précise le secteur commercial et par extension, le commercial, auxquels est affect" +
        "é le client");
            // 
            // diaporama1
            // 
            this.diaporama1.AllowDrop = true;
            this.diaporama1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diaporama1.BackColor = System.Drawing.SystemColors.Window;
            this.diaporama1.Location = new System.Drawing.Point(419, 3);
            this.diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.diaporama1.Name = "diaporama1";
            this.diaporama1.OnePictureOnly = true;
            this.diaporama1.PhotosSizeMax = 0;
            this.diaporama1.Size = new System.Drawing.Size(193, 117);
            this.diaporama1.SlideTime = 2000;
            this.diaporama1.TabIndex = 6;
            this.diaporama1.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vGroupBoxInfosComp
            // 
            this.vGroupBoxInfosComp.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM3);
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM2);
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAge);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA1);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelEvt1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA3);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelAge);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelNee);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelEvt2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ3);
            this.vGroupBoxInfosComp.Location = new System.Drawing.Point(87, 0);
            this.vGroupBoxInfosComp.Name = "vGroupBoxInfosComp";
            this.vGroupBoxInfosComp.Size = new System.Drawing.Size(327, 123);
            this.vGroupBoxInfosComp.TabIndex = 1;
            this.vGroupBoxInfosComp.TabStop = false;
            this.vGroupBoxInfosComp.Text = "Principales &dates";
            this.vGroupBoxInfosComp.UseCompatibleTextRendering = true;
            // 
            // avComboMonthMM3
            // 
            this.avComboMonthMM3.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM3.Location = new System.Drawing.Point(171, 96);
            this.avComboMonthMM3.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM3.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM3.Name = "avComboMonthMM3";
            this.avComboMonthMM3.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM3.TabIndex = 12;
            // 
            // avComboMonthMM2
            // 
            this.avComboMonthMM2.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM2.Location = new System.Drawing.Point(171, 70);
            this.avComboMonthMM2.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM2.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM2.Name = "avComboMonthMM2";
            this.avComboMonthMM2.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM2.TabIndex = 8;
            // 
            // avComboMonthMM1
            // 
            this.avComboMonthMM1.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM1.Location = new System.Drawing.Point(171, 19);
            this.avComboMonthMM1.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM1.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM1.Name = "avComboMonthMM1";
            this.avComboMonthMM1.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM1.TabIndex = 2;
            this.avComboMonthMM1.DataChanged += new System.EventHandler(this.avComboMonth1_DataChanged);
            // 
            // vNumericUpDownAge
            // 
            this.vNumericUpDownAge.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAge.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAge.Location = new System.Drawing.Point(119, 43);
            this.vNumericUpDownAge.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.vNumericUpDownAge.Name = "vNumericUpDownAge";
            this.vNumericUpDownAge.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownAge.TabIndex = 5;
            // 
            // vNumericUpDownAA1
            // 
            this.vNumericUpDownAA1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA1.Champs = "aa1";
            this.vNumericUpDownAA1.FileSchema = this.TableSchema;
            this.vNumericUpDownAA1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA1.Location = new System.Drawing.Point(271, 20);
            this.vNumericUpDownAA1.Name = "vNumericUpDownAA1";
            this.vNumericUpDownAA1.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA1.TabIndex = 3;
            this.vNumericUpDownAA1.ThousandsSeparator = false;
            this.vNumericUpDownAA1.ValueChanged += new System.EventHandler(this.vNumericUpDownAA1_ValueChanged);
            // 
            // vLabelEvt1
            // 
            this.vLabelEvt1.AutoSize = true;
            this.vLabelEvt1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEvt1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEvt1.Location = new System.Drawing.Point(6, 69);
            this.vLabelEvt1.Name = "vLabelEvt1";
            this.vLabelEvt1.Size = new System.Drawing.Size(60, 20);
            this.vLabelEvt1.TabIndex = 6;
            this.vLabelEvt1.Text = "Evènement 1";
            this.vLabelEvt1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelEvt1.UseCompatibleTextRendering = true;
            // 
            // vNumericUpDownJJ1
            // 
            this.vNumericUpDownJJ1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ1.Champs = "jj1";
            this.vNumericUpDownJJ1.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ1.Location = new System.Drawing.Point(119, 19);
            this.vNumericUpDownJJ1.Name = "vNumericUpDownJJ1";
            this.vNumericUpDownJJ1.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ1.TabIndex = 1;
            this.vNumericUpDownJJ1.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ1_ValueChanged);
            // 
            // vNumericUpDownAA3
            // 
            this.vNumericUpDownAA3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA3.Champs = "aa3";
            this.vNumericUpDownAA3.FileSchema = this.TableSchema;
            this.vNumericUpDownAA3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA3.Location = new System.Drawing.Point(271, 96);
            this.vNumericUpDownAA3.Name = "vNumericUpDownAA3";
            this.vNumericUpDownAA3.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA3.TabIndex = 13;
            this.vNumericUpDownAA3.ThousandsSeparator = false;
            this.vNumericUpDownAA3.ValueChanged += new System.EventHandler(this.vNumericUpDownAA3_ValueChanged);
            // 
            // vLabelAge
            // 
            this.vLabelAge.AutoSize = true;
            this.vLabelAge.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAge.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAge.Location = new System.Drawing.Point(6, 43);
            this.vLabelAge.Name = "vLabelAge";
            this.vLabelAge.Size = new System.Drawing.Size(24, 20);
            this.vLabelAge.TabIndex = 4;
            this.vLabelAge.Text = "Age";
            this.vLabelAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelAge.UseCompatibleTextRendering = true;
            // 
            // vLabelNee
            // 
            this.vLabelNee.AutoSize = true;
            this.vLabelNee.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNee.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNee.Location = new System.Drawing.Point(6, 19);
            this.vLabelNee.Name = "vLabelNee";
            this.vLabelNee.Size = new System.Drawing.Size(47, 20);
            this.vLabelNee.TabIndex = 0;
            this.vLabelNee.Text = "Né(e) le";
            this.vLabelNee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelNee.UseCompatibleTextRendering = true;
            // 
            // vLabelEvt2
            // 
            this.vLabelEvt2.AutoSize = true;
            this.vLabelEvt2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEvt2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEvt2.Location = new System.Drawing.Point(6, 97);
            this.vLabelEvt2.Name = "vLabelEvt2";
            this.vLabelEvt2.Size = new System.Drawing.Size(60, 20);
            this.vLabelEvt2.TabIndex = 10;
            this.vLabelEvt2.Text = "Evènement 2";
            this.vLabelEvt2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelEvt2.UseCompatibleTextRendering = true;
            // 
            // vNumericUpDownJJ2
            // 
            this.vNumericUpDownJJ2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ2.Champs = "jj2";
            this.vNumericUpDownJJ2.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ2.Location = new System.Drawing.Point(119, 69);
            this.vNumericUpDownJJ2.Name = "vNumericUpDownJJ2";
            this.vNumericUpDownJJ2.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ2.TabIndex = 7;
            this.vNumericUpDownJJ2.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ2_ValueChanged);
            // 
            // vNumericUpDownAA2
            // 
            this.vNumericUpDownAA2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA2.Champs = "mm3";
            this.vNumericUpDownAA2.FileSchema = this.TableSchema;
            this.vNumericUpDownAA2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA2.Location = new System.Drawing.Point(271, 70);
            this.vNumericUpDownAA2.Name = "vNumericUpDownAA2";
            this.vNumericUpDownAA2.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA2.TabIndex = 9;
            this.vNumericUpDownAA2.ThousandsSeparator = false;
            this.vNumericUpDownAA2.ValueChanged += new System.EventHandler(this.vNumericUpDownAA2_ValueChanged);
            // 
            // vNumericUpDownJJ3
            // 
            this.vNumericUpDownJJ3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ3.Champs = "jj3";
            this.vNumericUpDownJJ3.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ3.Location = new System.Drawing.Point(119, 97);
            this.vNumericUpDownJJ3.Name = "vNumericUpDownJJ3";
            this.vNumericUpDownJJ3.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ3.TabIndex = 11;
            this.vNumericUpDownJJ3.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ3_ValueChanged);
            // 
            // vGroupBoxTarif
            // 
            this.vGroupBoxTarif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBoxTarif.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxTarif.Controls.Add(this.avRechercheTarification);
            this.vGroupBoxTarif.Location = new System.Drawing.Point(0, 126);
            this.vGroupBoxTarif.Name = "vGroupBoxTarif";
            this.vGroupBoxTarif.Size = new System.Drawing.Size(201, 51);
            this.vGroupBoxTarif.TabIndex = 2;
            this.vGroupBoxTarif.TabStop = false;
            this.vGroupBoxTarif.Text = "Tarificati&on";
            this.vGroupBoxTarif.UseCompatibleTextRendering = true;
            // 
            // avRechercheTarification
            // 
            this.avRechercheTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheTarification.IgnoreRef = "";
            this.avRechercheTarification.Location = new System.Drawing.Point(6, 19);
            this.avRechercheTarification.Name = "avRechercheTarification";
            this.avRechercheTarification.PreActiveRechereche = false;
            this.avRechercheTarification.Size = new System.Drawing.Size(189, 21);
            this.avRechercheTarification.TabIndex = 0;
            this.avRechercheTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechercheTarification.Titre = "";
            // 
            // vGroupBoxSexe
            // 
            this.vGroupBoxSexe.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonFemme);
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonInconnu);
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonHomme);
            this.vGroupBoxSexe.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxSexe.Name = "vGroupBoxSexe";
            this.vGroupBoxSexe.Size = new System.Drawing.Size(81, 123);
            this.vGroupBoxSexe.TabIndex = 0;
            this.vGroupBoxSexe.TabStop = false;
            this.vGroupBoxSexe.Text = "Sexe";
            this.vGroupBoxSexe.UseCompatibleTextRendering = true;
            // 
            // vRadioButtonFemme
            // 
            this.vRadioButtonFemme.AutoSize = true;
            this.vRadioButtonFemme.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFemme.Location = new System.Drawing.Point(9, 95);
            this.vRadioButtonFemme.Name = "vRadioButtonFemme";
            this.vRadioButtonFemme.Size = new System.Drawing.Size(59, 17);
            this.vRadioButtonFemme.TabIndex = 2;
            this.vRadioButtonFemme.TabStop = true;
            this.vRadioButtonFemme.Tag = "2";
            this.vRadioButtonFemme.Text = "&Femme";
            this.vRadioButtonFemme.UseCompatibleTextRendering = true;
            this.vRadioButtonFemme.UseVisualStyleBackColor = false;
            this.vRadioButtonFemme.CheckedChanged += new System.EventHandler(this.vRadioButtonFemme_CheckedChanged);
            // 
            // vRadioButtonInconnu
            // 
            this.vRadioButtonInconnu.AutoSize = true;
            this.vRadioButtonInconnu.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonInconnu.Location = new System.Drawing.Point(9, 19);
            this.vRadioButtonInconnu.Name = "vRadioButtonInconnu";
            this.vRadioButtonInconnu.Size = new System.Drawing.Size(64, 17);
            this.vRadioButtonInconnu.TabIndex = 0;
            this.vRadioButtonInconnu.TabStop = true;
            this.vRadioButtonInconnu.Tag = "0";
            this.vRadioButtonInconnu.Text = "&Inconnu";
            this.vRadioButtonInconnu.UseCompatibleTextRendering = true;
            this.vRadioButtonInconnu.UseVisualStyleBackColor = false;
            // 
            // vRadioButtonHomme
            // 
            this.vRadioButtonHomme.AutoSize = true;
            this.vRadioButtonHomme.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonHomme.Location = new System.Drawing.Point(9, 57);
            this.vRadioButtonHomme.Name = "vRadioButtonHomme";
            this.vRadioButtonHomme.Size = new System.Drawing.Size(61, 17);
            this.vRadioButtonHomme.TabIndex = 1;
            this.vRadioButtonHomme.TabStop = true;
            this.vRadioButtonHomme.Tag = "1";
            this.vRadioButtonHomme.Text = "&Homme";
            this.vRadioButtonHomme.UseCompatibleTextRendering = true;
            this.vRadioButtonHomme.UseVisualStyleBackColor = false;
            this.vRadioButtonHomme.CheckedChanged += new System.EventHandler(this.vRadioButtonHomme_CheckedChanged);
            // 
            // vGroupBoxCriteres
            // 
            this.vGroupBoxCriteres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCriteres.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit3);
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit2);
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit1);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit3);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit1);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit2);
            this.vGroupBoxCriteres.Location = new System.Drawing.Point(2, 159);
            this.vGroupBoxCriteres.Name = "vGroupBoxCriteres";
            this.vGroupBoxCriteres.Size = new System.Drawing.Size(304, 51);
            this.vGroupBoxCriteres.TabIndex = 1;
            this.vGroupBoxCriteres.TabStop = false;
            this.vGroupBoxCriteres.UseCompatibleTextRendering = true;
            // 
            // vLabelCrit3
            // 
            this.vLabelCrit3.AutoSize = true;
            this.vLabelCrit3.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit3.Location = new System.Drawing.Point(192, 4);
            this.vLabelCrit3.Name = "vLabelCrit3";
            this.vLabelCrit3.Size = new System.Drawing.Size(40, 17);
            this.vLabelCrit3.TabIndex = 4;
            this.vLabelCrit3.Text = "Critère 3";
            this.vLabelCrit3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelCrit3.UseCompatibleTextRendering = true;
            // 
            // vLabelCrit2
            // 
            this.vLabelCrit2.AutoSize = true;
            this.vLabelCrit2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit2.Location = new System.Drawing.Point(99, 4);
            this.vLabelCrit2.Name = "vLabelCrit2";
            this.vLabelCrit2.Size = new System.Drawing.Size(40, 17);
            this.vLabelCrit2.TabIndex = 2;
            this.vLabelCrit2.Text = "Critère 2";
            this.vLabelCrit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelCrit2.UseCompatibleTextRendering = true;
            // 
            // vLabelCrit1
            // 
            this.vLabelCrit1.AutoSize = true;
            this.vLabelCrit1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit1.Location = new System.Drawing.Point(6, 4);
            this.vLabelCrit1.Name = "vLabelCrit1";
            this.vLabelCrit1.Size = new System.Drawing.Size(40, 17);
            this.vLabelCrit1.TabIndex = 0;
            this.vLabelCrit1.Text = "C&ritère 1";
            this.vLabelCrit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelCrit1.UseCompatibleTextRendering = true;
            // 
            // vNumericUpDownCrit3
            // 
            this.vNumericUpDownCrit3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownCrit3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit3.Champs = "crit3";
            this.vNumericUpDownCrit3.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit3.Location = new System.Drawing.Point(195, 24);
            this.vNumericUpDownCrit3.Name = "vNumericUpDownCrit3";
            this.vNumericUpDownCrit3.Size = new System.Drawing.Size(103, 21);
            this.vNumericUpDownCrit3.TabIndex = 5;
            // 
            // vNumericUpDownCrit1
            // 
            this.vNumericUpDownCrit1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit1.Champs = "crit1";
            this.vNumericUpDownCrit1.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit1.Location = new System.Drawing.Point(9, 24);
            this.vNumericUpDownCrit1.Name = "vNumericUpDownCrit1";
            this.vNumericUpDownCrit1.Size = new System.Drawing.Size(87, 21);
            this.vNumericUpDownCrit1.TabIndex = 1;
            // 
            // vNumericUpDownCrit2
            // 
            this.vNumericUpDownCrit2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit2.Champs = "crit2";
            this.vNumericUpDownCrit2.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit2.Location = new System.Drawing.Point(102, 24);
            this.vNumericUpDownCrit2.Name = "vNumericUpDownCrit2";
            this.vNumericUpDownCrit2.Size = new System.Drawing.Size(87, 21);
            this.vNumericUpDownCrit2.TabIndex = 3;
            // 
            // vTextBoxPrenom
            // 
            this.vTextBoxPrenom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Prenom;
            this.vTextBoxPrenom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxPrenom.Champs = "prenom";
            this.vTextBoxPrenom.FileSchema = this.TableSchema;
            this.vTextBoxPrenom.ForceColor = false;
            this.vTextBoxPrenom.Location = new System.Drawing.Point(199, 35);
            this.vTextBoxPrenom.Name = "vTextBoxPrenom";
            this.vTextBoxPrenom.Size = new System.Drawing.Size(105, 20);
            this.vTextBoxPrenom.TabIndex = 6;
            // 
            // vLabelPrenom
            // 
            this.vLabelPrenom.AutoSize = true;
            this.vLabelPrenom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPrenom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPrenom.Location = new System.Drawing.Point(196, 16);
            this.vLabelPrenom.Name = "vLabelPrenom";
            this.vLabelPrenom.Size = new System.Drawing.Size(44, 16);
            this.vLabelPrenom.TabIndex = 2;
            this.vLabelPrenom.Text = "&Prénom";
            this.vLabelPrenom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelPrenom.UseCompatibleTextRendering = true;
            // 
            // vTextBoxNom
            // 
            this.vTextBoxNom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Upper;
            this.vTextBoxNom.Champs = "nom";
            this.vTextBoxNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.vTextBoxNom.FileSchema = this.TableSchema;
            this.vTextBoxNom.ForceColor = false;
            this.vTextBoxNom.Location = new System.Drawing.Point(65, 35);
            this.vTextBoxNom.Name = "vTextBoxNom";
            this.vTextBoxNom.Size = new System.Drawing.Size(103, 20);
            this.vTextBoxNom.TabIndex = 4;
            // 
            // vLabelNom
            // 
            this.vLabelNom.AutoSize = true;
            this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNom.Location = new System.Drawing.Point(62, 16);
            this.vLabelNom.Name = "vLabelNom";
            this.vLabelNom.Size = new System.Drawing.Size(42, 16);
            this.vLabelNom.TabIndex = 1;
            this.vLabelNom.Text = "&Nom";
            this.vLabelNom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelNom.UseCompatibleTextRendering = true;
            // 
            // vTextBoxIdent
            // 
            this.vTextBoxIdent.Champs = "ident";
            this.vTextBoxIdent.FileSchema = this.TableSchema;
            this.vTextBoxIdent.ForceColor = false;
            this.vTextBoxIdent.Location = new System.Drawing.Point(9, 35);
            this.vTextBoxIdent.Name = "vTextBoxIdent";
            this.vTextBoxIdent.Size = new System.Drawing.Size(50, 20);
            this.vTextBoxIdent.TabIndex = 3;
            this.vTextBoxIdent.Leave += new System.EventHandler(this.vTextBoxIdent_Leave);
            // 
            // vLabelIdent
            // 
            this.vLabelIdent.AutoSize = true;
            this.vLabelIdent.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIdent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelIdent.Location = new System.Drawing.Point(6, 16);
            this.vLabelIdent.Name = "vLabelIdent";
            this.vLabelIdent.Size = new System.Drawing.Size(30, 16);
            this.vLabelIdent.TabIndex = 0;
            this.vLabelIdent.Text = "Id&ent.";
            this.vLabelIdent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelIdent.UseCompatibleTextRendering = true;
            // 
            // vLabelPays
            // 
            this.vLabelPays.AutoSize = true;
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(6, 184);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(33, 21);
            this.vLabelPays.TabIndex = 16;
            this.vLabelPays.Text = "Pay&s";
            this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelPays.UseCompatibleTextRendering = true;
            // 
            // SchemaAdresses
            // 
            this.SchemaAdresses.Table = "adresses";
            // 
            // TableSchemaFamilleClient
            // 
            this.TableSchemaFamilleClient.Table = "familleclient";
            // 
            // vTextBoxAdr3
            // 
            this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr3.Champs = "adresse3";
            this.vTextBoxAdr3.FileSchema = this.SchemaAdresses;
            this.vTextBoxAdr3.ForceColor = false;
            this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 125);
            this.vTextBoxAdr3.Name = "vTextBoxAdr3";
            this.vTextBoxAdr3.Size = new System.Drawing.Size(295, 20);
            this.vTextBoxAdr3.TabIndex = 10;
            // 
            // vTextBoxAdr2
            // 
            this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr2.Champs = "adresse2";
            this.vTextBoxAdr2.FileSchema = this.SchemaAdresses;
            this.vTextBoxAdr2.ForceColor = false;
            this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 102);
            this.vTextBoxAdr2.Name = "vTextBoxAdr2";
            this.vTextBoxAdr2.Size = new System.Drawing.Size(295, 20);
            this.vTextBoxAdr2.TabIndex = 9;
            // 
            // vTextBoxAdr1
            // 
            this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr1.Champs = "adresse1";
            this.vTextBoxAdr1.FileSchema = this.SchemaAdresses;
            this.vTextBoxAdr1.ForceColor = false;
            this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 79);
            this.vTextBoxAdr1.Name = "vTextBoxAdr1";
            this.vTextBoxAdr1.Size = new System.Drawing.Size(295, 20);
            this.vTextBoxAdr1.TabIndex = 8;
            // 
            // vLabelCP
            // 
            this.vLabelCP.AutoSize = true;
            this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCP.Location = new System.Drawing.Point(6, 158);
            this.vLabelCP.Name = "vLabelCP";
            this.vLabelCP.Size = new System.Drawing.Size(101, 16);
            this.vLabelCP.TabIndex = 14;
            this.vLabelCP.Text = "&Code postal et ville";
            this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelCP.UseCompatibleTextRendering = true;
            // 
            // vLabelAdresse
            // 
            this.vLabelAdresse.AutoSize = true;
            this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAdresse.Location = new System.Drawing.Point(6, 60);
            this.vLabelAdresse.Name = "vLabelAdresse";
            this.vLabelAdresse.Size = new System.Drawing.Size(63, 16);
            this.vLabelAdresse.TabIndex = 7;
            this.vLabelAdresse.Text = "&Adresse";
            this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelAdresse.UseCompatibleTextRendering = true;
            // 
            // vLabelTel2
            // 
            this.vLabelTel2.AutoSize = true;
            this.vLabelTel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTel2.Location = new System.Drawing.Point(153, 16);
            this.vLabelTel2.Name = "vLabelTel2";
            this.vLabelTel2.Size = new System.Drawing.Size(56, 16);
            this.vLabelTel2.TabIndex = 1;
            this.vLabelTel2.Text = "Tél. portable";
            this.vLabelTel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelTel2.UseCompatibleTextRendering = true;
            // 
            // vLabelTel
            // 
            this.vLabelTel.AutoSize = true;
            this.vLabelTel.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTel.Location = new System.Drawing.Point(6, 16);
            this.vLabelTel.Name = "vLabelTel";
            this.vLabelTel.Size = new System.Drawing.Size(57, 16);
            this.vLabelTel.TabIndex = 0;
            this.vLabelTel.Text = "Téléphone";
            this.vLabelTel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelTel.UseCompatibleTextRendering = true;
            // 
            // vGroupBoxCoordTel
            // 
            this.vGroupBoxCoordTel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCoordTel.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneFax);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelPortable);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelBureau);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelAutre);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelFax);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTel3);
            this.vGroupBoxCoordTel.Controls.Add(this.vTextBoxEMail);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelEMail);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTel);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTel2);
            this.vGroupBoxCoordTel.Location = new System.Drawing.Point(2, 0);
            this.vGroupBoxCoordTel.Name = "vGroupBoxCoordTel";
            this.vGroupBoxCoordTel.Size = new System.Drawing.Size(304, 153);
            this.vGroupBoxCoordTel.TabIndex = 0;
            this.vGroupBoxCoordTel.TabStop = false;
            this.vGroupBoxCoordTel.Text = "Coordonnées téléphoni&ques";
            this.vGroupBoxCoordTel.UseCompatibleTextRendering = true;
            // 
            // avPhoneFax
            // 
            this.avPhoneFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avPhoneFax.Champs = "fax";
            this.avPhoneFax.FileSchema = this.SchemaAdresses;
            this.avPhoneFax.ForceColor = false;
            this.avPhoneFax.Location = new System.Drawing.Point(156, 74);
            this.avPhoneFax.Name = "avPhoneFax";
            this.avPhoneFax.Number = "";
            this.avPhoneFax.Size = new System.Drawing.Size(142, 20);
            this.avPhoneFax.TabIndex = 7;
            // 
            // avPhoneTelPortable
            // 
            this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avPhoneTelPortable.Champs = "tel1";
            this.avPhoneTelPortable.FileSchema = this.TableSchema;
            this.avPhoneTelPortable.ForceColor = false;
            this.avPhoneTelPortable.Location = new System.Drawing.Point(156, 35);
            this.avPhoneTelPortable.Name = "avPhoneTelPortable";
            this.avPhoneTelPortable.Number = "";
            this.avPhoneTelPortable.Size = new System.Drawing.Size(142, 20);
            this.avPhoneTelPortable.TabIndex = 3;
            // 
            // avPhoneTelBureau
            // 
            this.avPhoneTelBureau.Champs = "tel2";
            this.avPhoneTelBureau.FileSchema = this.TableSchema;
            this.avPhoneTelBureau.ForceColor = false;
            this.avPhoneTelBureau.Location = new System.Drawing.Point(9, 35);
            this.avPhoneTelBureau.Name = "avPhoneTelBureau";
            this.avPhoneTelBureau.Number = "";
            this.avPhoneTelBureau.Size = new System.Drawing.Size(141, 20);
            this.avPhoneTelBureau.TabIndex = 2;
            // 
            // avPhoneTelAutre
            // 
            this.avPhoneTelAutre.Champs = "tel1";
            this.avPhoneTelAutre.FileSchema = this.SchemaAdresses;
            this.avPhoneTelAutre.ForceColor = false;
            this.avPhoneTelAutre.Location = new System.Drawing.Point(9, 74);
            this.avPhoneTelAutre.Name = "avPhoneTelAutre";
            this.avPhoneTelAutre.Number = "";
            this.avPhoneTelAutre.Size = new System.Drawing.Size(141, 20);
            this.avPhoneTelAutre.TabIndex = 6;
            // 
            // vLabelFax
            // 
            this.vLabelFax.AutoSize = true;
            this.vLabelFax.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFax.Location = new System.Drawing.Point(153, 56);
            this.vLabelFax.Name = "vLabelFax";
            this.vLabelFax.Size = new System.Drawing.Size(22, 16);
            this.vLabelFax.TabIndex = 5;
            this.vLabelFax.Text = "Fax";
            this.vLabelFax.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.vLabelFax.UseCompatibleTextRendering = true;
            // 
            // vLabelTel3
            // 
            this.vLabelTel3.AutoSize = true;
            this.vLabelTel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTel3.Location = new System.Drawing.Point(6, 57);
            this.vLabelTel3.Name = "vLabelTel3";
            this.vLabelTel3.Size = new System.Drawing.Size(103, 20);
            this.vLabelTel3.TabIndex = 4;
            this.vLabelTel3.Text = "Téléphone (autre)";
            this.vLabelTel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vLabelTel3.UseCompatibleTextRendering = true;
            // 
            // vTextBoxEMail
            // 
            this.vTextBoxEMail.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
            this.vTextBoxEMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxEMail.ForceColor = false;
            this.vTextBoxEMail.Location = new System.Drawing.Point(9, 114);
            this.vTextBoxEMail.Name = "vTextBoxEMail";
            this.vTextBoxEMail.Size = new System.Drawing.Size(289, 20);
            this.vTextBoxEMail.TabIndex = 9;
            // 
            // vLabelEMail
            // 
            this.vLabelEMail.AutoSize = true;
            this.vLabelEMail.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEMail.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEMail.Location = new System.Drawing.Point(6, 95);
            this.vLabelEMail.Name = "vLabelEMail";
            this.vLabelEMail.Size = new System.Drawing.Size(40, 15);
            this.vLabelEMail.TabIndex = 8;
            this.vLabelEMail.Text = "E-Mai&l";
            this.vLabelEMail.UseCompatibleTextRendering = true;
            // 
            // vGroupBoxCoord
            // 
            this.vGroupBoxCoord.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCoord.Controls.Add(this.avRechFileCPVille);
            this.vGroupBoxCoord.Controls.Add(this.avPays1);
            this.vGroupBoxCoord.Controls.Add(this.vButtonCheckNames);
            this.vGroupBoxCoord.Controls.Add(this.vLabelIdent);
            this.vGroupBoxCoord.Controls.Add(this.vLabelPays);
            this.vGroupBoxCoord.Controls.Add(this.vLabelNom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxNom);
            this.vGroupBoxCoord.Controls.Add(this.vLabelPrenom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr3);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxPrenom);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr2);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxIdent);
            this.vGroupBoxCoord.Controls.Add(this.vTextBoxAdr1);
            this.vGroupBoxCoord.Controls.Add(this.vLabelAdresse);
            this.vGroupBoxCoord.Controls.Add(this.vLabelCP);
            this.vGroupBoxCoord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxCoord.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxCoord.Name = "vGroupBoxCoord";
            this.vGroupBoxCoord.Size = new System.Drawing.Size(310, 211);
            this.vGroupBoxCoord.TabIndex = 0;
            this.vGroupBoxCoord.TabStop = false;
            this.vGroupBoxCoord.Text = "Coordonnées postales";
            this.vGroupBoxCoord.UseCompatibleTextRendering = true;
            // 
            // avRechFileCPVille
            // 
            this.avRechFileCPVille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileCPVille.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeaderCPVilleCP,
            this.browseColumnHeaderCPVilleVille});
            this.avRechFileCPVille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileCPVille.IgnoreRef = "";
            this.avRechFileCPVille.Location = new System.Drawing.Point(109, 156);
            this.avRechFileCPVille.ModeCreation = true;
            this.avRechFileCPVille.Name = "avRechFileCPVille";
            this.avRechFileCPVille.PreActiveRechereche = false;
            this.avRechFileCPVille.Size = new System.Drawing.Size(195, 21);
            this.avRechFileCPVille.TabIndex = 11;
            this.avRechFileCPVille.Titre = "";
            // 
            // browseColumnHeaderCPVilleCP
            // 
            this.browseColumnHeaderCPVilleCP.ChampSQL = "code_poste";
            this.browseColumnHeaderCPVilleCP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVilleCP.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCPVilleCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVilleCP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCPVilleCP.IconPackImg = null;
            this.browseColumnHeaderCPVilleCP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCPVilleCP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeaderCPVilleVille
            // 
            this.browseColumnHeaderCPVilleVille.ChampSQL = "ville";
            this.browseColumnHeaderCPVilleVille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVilleVille.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCPVilleVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVilleVille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCPVilleVille.IconPackImg = null;
            this.browseColumnHeaderCPVilleVille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCPVilleVille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // avPays1
            // 
            this.avPays1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avPays1.BackColor = System.Drawing.SystemColors.Control;
            this.avPays1.FormSize = new System.Drawing.Size(0, 0);
            this.avPays1.IgnoreRef = "";
            this.avPays1.Location = new System.Drawing.Point(79, 184);
            this.avPays1.Name = "avPays1";
            this.avPays1.PreActiveRechereche = false;
            this.avPays1.Size = new System.Drawing.Size(225, 21);
            this.avPays1.TabIndex = 13;
            this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avPays1.Titre = "";
            // 
            // vButtonCheckNames
            // 
            this.vButtonCheckNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonCheckNames.IconSize = 32;
            this.vButtonCheckNames.ImageFromIconPack = null;
            this.vButtonCheckNames.Location = new System.Drawing.Point(174, 34);
            this.vButtonCheckNames.MultiLineLabel = true;
            this.vButtonCheckNames.Name = "vButtonCheckNames";
            this.vButtonCheckNames.Size = new System.Drawing.Size(21, 21);
            this.vButtonCheckNames.TabIndex = 5;
            this.vButtonCheckNames.TabStop = false;
            this.vButtonCheckNames.Text = "?";
            this.vButtonCheckNames.UseCompatibleTextRendering = true;
            this.vButtonCheckNames.UseVisualStyleBackColor = true;
            this.vButtonCheckNames.Click += new System.EventHandler(this.vButtonCheckNames_Click);
            // 
            // browseColumnHeaderCPCP
            // 
            this.browseColumnHeaderCPCP.ChampSQL = "code_poste";
            this.browseColumnHeaderCPCP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPCP.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCPCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPCP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCPCP.IconPackImg = null;
            this.browseColumnHeaderCPCP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCPCP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeaderCPVille
            // 
            this.browseColumnHeaderCPVille.ChampSQL = "ville";
            this.browseColumnHeaderCPVille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVille.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCPVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCPVille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCPVille.IconPackImg = null;
            this.browseColumnHeaderCPVille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCPVille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeaderVilleCP
            // 
            this.browseColumnHeaderVilleCP.ChampSQL = "code_poste";
            this.browseColumnHeaderVilleCP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVilleCP.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderVilleCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVilleCP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderVilleCP.IconPackImg = null;
            this.browseColumnHeaderVilleCP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderVilleCP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeaderVilleVille
            // 
            this.browseColumnHeaderVilleVille.ChampSQL = "ville";
            this.browseColumnHeaderVilleVille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVilleVille.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderVilleVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVilleVille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderVilleVille.IconPackImg = null;
            this.browseColumnHeaderVilleVille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderVilleVille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // browseColumnHeaderVil
            // 
            this.browseColumnHeaderVil.ChampSQL = "ville";
            this.browseColumnHeaderVil.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVil.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderVil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVil.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderVil.IconPackImg = null;
            this.browseColumnHeaderVil.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderVil.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVil.Text = "Ville";
            // 
            // browseColumnHeaderCode
            // 
            this.browseColumnHeaderCode.ChampSQL = "code_poste";
            this.browseColumnHeaderCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCode.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCode.IconPackImg = null;
            this.browseColumnHeaderCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCode.Text = "Code postal";
            // 
            // fileCode_Postal
            // 
            this.fileCode_Postal.Table = "code_postal";
            // 
            // browseColumnHeaderCP
            // 
            this.browseColumnHeaderCP.ChampSQL = "code_poste";
            this.browseColumnHeaderCP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCP.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderCP.IconPackImg = null;
            this.browseColumnHeaderCP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderCP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderCP.Text = "Code postal";
            // 
            // browseColumnHeaderVille
            // 
            this.browseColumnHeaderVille.ChampSQL = "ville";
            this.browseColumnHeaderVille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVille.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderVille.IconPackImg = null;
            this.browseColumnHeaderVille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderVille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderVille.Text = "Ville";
            // 
            // vLabelMagasin
            // 
            this.vLabelMagasin.AutoSize = true;
            this.vLabelMagasin.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMagasin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMagasin.Location = new System.Drawing.Point(312, 4);
            this.vLabelMagasin.Name = "vLabelMagasin";
            this.vLabelMagasin.Size = new System.Drawing.Size(51, 13);
            this.vLabelMagasin.TabIndex = 4;
            this.vLabelMagasin.Text = "&Magasin";
            this.vLabelMagasin.UseCompatibleTextRendering = true;
            // 
            // vTextBoxCodeClient
            // 
            this.vTextBoxCodeClient.Champs = "code";
            this.vTextBoxCodeClient.FileSchema = this.fileCode;
            this.vTextBoxCodeClient.ForceColor = false;
            this.vTextBoxCodeClient.Location = new System.Drawing.Point(9, 19);
            this.vTextBoxCodeClient.Name = "vTextBoxCodeClient";
            this.vTextBoxCodeClient.Size = new System.Drawing.Size(147, 20);
            this.vTextBoxCodeClient.TabIndex = 1;
            // 
            // fileCode
            // 
            this.fileCode.Table = "code";
            // 
            // vLabelCodeClient
            // 
            this.vLabelCodeClient.AutoSize = true;
            this.vLabelCodeClient.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeClient.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeClient.Location = new System.Drawing.Point(6, 4);
            this.vLabelCodeClient.Name = "vLabelCodeClient";
            this.vLabelCodeClient.Size = new System.Drawing.Size(64, 13);
            this.vLabelCodeClient.TabIndex = 0;
            this.vLabelCodeClient.Text = "Code client";
            this.vLabelCodeClient.UseCompatibleTextRendering = true;
            // 
            // vLabelDateCrea
            // 
            this.vLabelDateCrea.AutoSize = true;
            this.vLabelDateCrea.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDateCrea.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDateCrea.Location = new System.Drawing.Point(159, 4);
            this.vLabelDateCrea.Name = "vLabelDateCrea";
            this.vLabelDateCrea.Size = new System.Drawing.Size(91, 13);
            this.vLabelDateCrea.TabIndex = 2;
            this.vLabelDateCrea.Text = "Date de création";
            this.vLabelDateCrea.UseCompatibleTextRendering = true;
            // 
            // avDateCrea
            // 
            this.avDateCrea.BackColor = System.Drawing.SystemColors.Control;
            this.avDateCrea.DateMin = null;
            this.avDateCrea.Location = new System.Drawing.Point(162, 19);
            this.avDateCrea.Name = "avDateCrea";
            this.avDateCrea.Size = new System.Drawing.Size(147, 21);
            this.avDateCrea.TabIndex = 3;
            // 
            // vLabelTypeClient
            // 
            this.vLabelTypeClient.AutoSize = true;
            this.vLabelTypeClient.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTypeClient.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTypeClient.Location = new System.Drawing.Point(465, 4);
            this.vLabelTypeClient.Name = "vLabelTypeClient";
            this.vLabelTypeClient.Size = new System.Drawing.Size(71, 13);
            this.vLabelTypeClient.TabIndex = 6;
            this.vLabelTypeClient.Text = "&Type du client";
            this.vLabelTypeClient.UseCompatibleTextRendering = true;
            // 
            // vCombTypeClient
            // 
            this.vCombTypeClient.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vCombTypeClient.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vCombTypeClient.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vCombTypeClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vCombTypeClient.DropDownWidth = 83;
            this.vCombTypeClient.Enumeration = "RepCommon.TypeClient,RepCommon";
            this.vCombTypeClient.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vCombTypeClient.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vCombTypeClient.FormattingEnabled = true;
            this.vCombTypeClient.Location = new System.Drawing.Point(468, 19);
            this.vCombTypeClient.Name = "vCombTypeClient";
            this.vCombTypeClient.Size = new System.Drawing.Size(146, 21);
            this.vCombTypeClient.TabIndex = 7;
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vCombTypeClient);
            this.vGroupMain.Controls.Add(this.vLabelTypeClient);
            this.vGroupMain.Controls.Add(this.avDateCrea);
            this.vGroupMain.Controls.Add(this.avRechercheMagasin);
            this.vGroupMain.Controls.Add(this.vLabelMagasin);
            this.vGroupMain.Controls.Add(this.vTextBoxCodeClient);
            this.vGroupMain.Controls.Add(this.vLabelCodeClient);
            this.vGroupMain.Controls.Add(this.vLabelDateCrea);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(620, 44);
            this.vGroupMain.TabIndex = 2;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.UseCompatibleTextRendering = true;
            // 
            // avRechercheMagasin
            // 
            this.avRechercheMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheMagasin.IgnoreRef = "";
            this.avRechercheMagasin.Location = new System.Drawing.Point(315, 19);
            this.avRechercheMagasin.Name = "avRechercheMagasin";
            this.avRechercheMagasin.PreActiveRechereche = false;
            this.avRechercheMagasin.Size = new System.Drawing.Size(147, 21);
            this.avRechercheMagasin.TabIndex = 5;
            this.avRechercheMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechercheMagasin.Titre = "Magasins";
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Action = false;
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.IsSplitterFixed = true;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 50);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBoxCoord);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxCoordTel);
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxCriteres);
            this.vSplitContainer1.SavOrientation = false;
            this.vSplitContainer1.Size = new System.Drawing.Size(620, 211);
            this.vSplitContainer1.SplitterDistance = 310;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            // 
            // ClientsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vGroupMain);
            this.Controls.Add(this.vTabFormConteneur);
            this.MinimumSize = new System.Drawing.Size(620, 505);
            this.Name = "ClientsModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(620, 505);
            this.Resize += new System.EventHandler(this.ClientsModif_Resize);
            this.AfterCreation += new System.EventHandler<TemplateRecord.EventArgsNoReturns>(this.ClientsModif_AfterCreation);
            this.vTabFormConteneur.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.vGroupeCarte.ResumeLayout(false);
            this.vGroupBoxSecteurCom.ResumeLayout(false);
            this.vGroupBoxInfosComp.ResumeLayout(false);
            this.vGroupBoxTarif.ResumeLayout(false);
            this.vGroupBoxSexe.ResumeLayout(false);
            this.vGroupBoxSexe.PerformLayout();
            this.vGroupBoxCriteres.ResumeLayout(false);
            this.vGroupBoxCoordTel.ResumeLayout(false);
            this.vGroupBoxCoordTel.PerformLayout();
            this.vGroupBoxCoord.ResumeLayout(false);
            this.vGroupBoxCoord.PerformLayout();
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Message code shown by the day and year ValueChanged handlers.
        /// </summary>
        public const int MsgError = 150994952;

        /// <summary>
        /// Family being edited. It is set by CreationTClassWrite or ModificationTClassWrite and
        /// read by reader_DatasReady, DataLoaded and the delete path.
        /// </summary>
        internal GestionBase.ClassWrite.TFamilleClient _FamilleClient;
        internal GestionBase.ClassWrite.TMembre _Membre;
		/// <summary>
		/// Options of the selected card type. It is set by reader_DatasReady and
		/// cartereader_DatasReady and passed to ModifCarte.Create during creation.
		/// </summary>
		private GestionBase.Carte.TOptionCarte _OptionCarteSelect;
    }
}
