/*
 * Edit form for one brand contact row in the "contactmarque" table, built on the RecordTClassWrite
 * base, which calls these overrides to create, load, display, check, copy back, write and delete
 * the record. CallingFrom picks one of two modes. In Liste mode, the contact is loaded from
 * _Reference and the base performs the writes and deletes. In Entite mode, the caller must first
 * set ContactMarque, ContactMarques, NomMarque and NoMarque; the form then edits that object and
 * the shared collection in memory and writes nothing itself. DataLoaded copies the contact into
 * the controls, and Implementation copies the controls back, so the two field mappings must match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase.Replication;
using RepGestionSQL;
using LienSGBDM;
using LienSGBDM.UIs;
using DesignProgress;
using RepCommon.Constantes;

namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ParamContactMarqueModif.
	/// </summary>
	public class ParamContactMarqueModif : TemplateRecord.RecordTClassWrite
	{
		private MelnoBex.VGroupBox vGroupMain;
		private MelnoBex.VGroupBox vGroupBoxTels;
        private MelnoBex.VLabel vLabelTelAutre;
        private MelnoBex.VLabel vLabelTelPortable;
        private MelnoBex.VLabel vLabelEmail2;
        private MelnoBex.VLabel vLabelEmail1;
        private MelnoBex.VLabel vLabelFax;
        private SchemaTextBox vTextBoxEmail2;
        private SchemaTextBox vTextBoxEmail1;
        private MelnoBex.VLabel vLabelTelBureau;
        /// <summary>
        /// Lookup over the brand table. Its Choix holds the brand number that is saved into
        /// No_Marque, and its Text holds the displayed name. It is disabled in Entite mode so the
        /// caller's brand cannot change.
        /// </summary>
        private RenraLix.AvRechFile avRechercheMarque;
        private MelnoBex.VLabel vLabelMarque;
        private SchemaTextBox vTextBoxPrenom;
        private MelnoBex.VLabel vLabelPrenom;
        private MelnoBex.VLabel vLabelPays;
        private SchemaTextBox vTextBoxVille;
        private SchemaTextBox vTextBoxCP;
        private SchemaTextBox vTextBoxAdr3;
        private SchemaTextBox vTextBoxAdr2;
        private SchemaTextBox vTextBoxAdr1;
        private SchemaTextBox vTextBoxNom;
        private MelnoBex.VLabel vLabelVille;
        private MelnoBex.VLabel vLabelCP;
        private MelnoBex.VLabel vLabelAdresse;
        private MelnoBex.VLabel vLabelNom;
        private RenraLix.AvRechFile avPays1;
        private RenraLix.AvPhone avPhoneFax;
        private RenraLix.AvPhone avPhoneTelAutre;
        private RenraLix.AvPhone avPhoneTelPortable;
        private RenraLix.AvPhone avPhoneTelBureau;

        // Appelant de la fenetre
        private CallingWindow _CallingFrom;
        /// <summary>
        /// Selects the mode. A value other than Entite or Liste makes WritingData throw
        /// ArgumentException and makes ModificationTClassWrite return _ContactMarque without
        /// loading anything.
        /// </summary>
        public CallingWindow CallingFrom { get { return _CallingFrom; } set { _CallingFrom = value; } }

        // Nom de la marque courante
        private string _NomMarque = "";
        /// <summary>
        /// Read only by OnOpeningCreation in Entite mode, to prefill the brand lookup's displayed
        /// text.
        /// </summary>
        public string NomMarque { get { return _NomMarque; } set { _NomMarque = value; } }

        // Numéro de la marque courante
        private string _NoMarque = "";
        /// <summary>
        /// Read only by OnOpeningCreation in Entite mode, and put into the brand lookup's Choix,
        /// which Implementation later copies into No_Marque.
        /// </summary>
        public string NoMarque { get { return _NoMarque; } set { _NoMarque = value; } }

        // Le contact courant
        private TContactMarque _ContactMarque;
        /// <summary>
        /// In Entite mode the caller must set this before a modification, because
        /// ModificationTClassWrite does not load it. CreationTClassWrite replaces it with a new
        /// instance.
        /// </summary>
        public TContactMarque ContactMarque { get { return _ContactMarque; } set { _ContactMarque = value; } }

        // Contacts modifiés lors de l'appel depuis la fiche entité
        // Cette collection est composée des contacts nouveaux, modifiés ou supprimés par ParamContactMarqueModif
        private TContactMarques _ContactMarques;
        /// <summary>
        /// Must be non-null in Entite mode whenever a new contact is saved or deleted, since Add
        /// and Remove are called on it directly.
        /// </summary>
        public TContactMarques ContactMarques { get { return _ContactMarques; } set { _ContactMarques = value; } }

		/// <summary>
		/// Priorité des opérations de la fenêtre
		/// </summary>
		/// <returns></returns>
		protected override RepPriorities GetOpPriority()
		{
			return RepPriorities.Medium;
		}

		/// <summary>
		/// Constructeur de la fenêtre
		/// </summary>
		public ParamContactMarqueModif()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Nom de la table contact dans objet de communication
		/// </summary>
		/// <returns></returns>
		protected override string GetSQLTableName()
		{
			return "contactmarque";
		}

		/// <summary>
		/// Met à jour le titre de la fenêtre en cas de création d'un contact
		/// </summary>
		/// <returns></returns>
		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Création d'un contact");
		}

		/// <summary>
		/// Met à jour le titre de la fenêtre en cas de modification d'un contact
		/// </summary>
		/// <returns></returns>
		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Mise à jour d'un contact");
		}

		/// <summary>
		/// Fonction de création d'un nouveau contact
		/// </summary>
		/// <returns></returns>
		protected override TClassWrite CreationTClassWrite()
		{
			// The new instance is kept in the field so that DataLoaded, Implementer, DeletingData
			// and WritingData all work on the same object that is returned to the base.
			_ContactMarque = new TContactMarque();

			return _ContactMarque;
		}
		
		/// <summary>
		/// Fonction de chargement du contact de la marque courante
		/// </summary>
		/// <param name="LoadingTraitment"></param>
		/// <returns></returns>
		protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
		{
			switch( _CallingFrom )
			{
				case CallingWindow.Liste:
					// The "as" cast yields null if _Reference is not a string.
					_ContactMarque = TContactMarque.CreateContactMarque(_Reference as string, LoadingTraitment);
					break;

				// No database read in this mode. The caller's own object is returned, so later
				// edits change the instance the caller holds.
				case CallingWindow.Entite:
					// Le _ContactMarque est déjà chargé
					break;
			}

			return _ContactMarque;
		}

		/// <summary>
		/// Met à jour l'ouverture pour le pays par défaut
		/// </summary>
		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();
			// The user's default country is set first and still applies in Entite mode, where only
			// the brand is overridden.
			avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;

			// Si l'on appelle depuis la fiche entité, on prend comme valeur celle de la fiche
			if( _CallingFrom == CallingWindow.Entite ) 
			{
				// Both Text and Choix are set so the displayed name matches the number, because no
				// search is run to fill one from the other.
				avRechercheMarque.Text = _NomMarque;
				avRechercheMarque.Choix = _NoMarque;

				// On empeche le changement de marque
				avRechercheMarque.Enabled = false;
			}
		}

		/// <summary>
		/// Fonction d'affichage du contact
		/// </summary>
		/// <param name="LoadedData">Contact en cours de modification</param>
		protected override void DataLoaded(object LoadedData)
		{
			// The lock is repeated here because the modification path does not pass through
			// OnOpeningCreation.
			if( _CallingFrom == CallingWindow.Entite )
			{
				avRechercheMarque.Enabled = false;
			}

			// Affichage du titre de la fenêtre
			vGroupMain.Text += " " + _ContactMarque.Nom;

            // Affichage de la partie TAdr
            vTextBoxNom.Text = _ContactMarque.Nom;
            vTextBoxPrenom.Text = _ContactMarque.Prenom;
            vTextBoxAdr1.Text = _ContactMarque.Adresse1;
            vTextBoxAdr2.Text = _ContactMarque.Adresse2;
            vTextBoxAdr3.Text = _ContactMarque.Adresse3;
            vTextBoxCP.Text = _ContactMarque.Code_Postal;
            vTextBoxVille.Text = _ContactMarque.Ville;

            // Tel1, Tel2 and Tel3 map to office, mobile and other phone. Implementation uses the
            // same order.
            avPhoneTelBureau.Number = _ContactMarque.Tel1;
            avPhoneTelPortable.Number = _ContactMarque.Tel2;
            avPhoneTelAutre.Number = _ContactMarque.Tel3;
            avPhoneFax.Number = _ContactMarque.Fax;

            // Mail
            vTextBoxEmail1.Text = _ContactMarque.Mail1;
            vTextBoxEmail2.Text = _ContactMarque.Mail2;

            // Pays
            avPays1.Choix = _ContactMarque.No_Pays;

            // Affichage de la marque liée
            avRechercheMarque.Choix = _ContactMarque.No_Marque;
		}

		/// <summary>
		/// Vérifie que tous les champs obligatoires sont bien présent
		/// </summary>
		/// <returns>False si champs obligatoire non présent</returns>
		protected override bool CheckData()
		{
			// Failures are accumulated instead of returned early, so every check runs even after
			// the first one fails.
			bool retour = true;
            if (!avPays1.CheckMustExist(true))
                retour = false; 
	        // A name or a first name is enough. Only when both are empty is the name box marked
	        // with a hot spot and the check failed.
	        if (vTextBoxNom.Text == "" && vTextBoxPrenom.Text == "") 
            {
                new ObnoTor.VCtrlHotSpot(vTextBoxNom, 150994945);
                retour = false;
	        }

			if( _CallingFrom == CallingWindow.Entite )
			{
                // In Entite mode only a non-empty brand text is required, since the box was filled
                // from NomMarque and locked.
                if (avRechercheMarque.Text == "") retour = false;
			}
			else if( _CallingFrom == CallingWindow.Liste )
			{
 				// In Liste mode the chosen brand must exist. For any other mode the brand is not
 				// checked at all.
 				if( !avRechercheMarque.CheckMustExist(true) ) retour = false;
			}
						
			return retour;
		}
		
		/// <summary>
		/// Remplit un contact à partir des valeurs saisies
		/// </summary>
		/// <param name="TModule"></param>
		protected override void Implementation(TClassWrite TModule)
		{
			// This assumes the base passes a TContactMarque. Any other type gives null here and
			// fails on the next line.
			TContactMarque m = TModule as TContactMarque;

			// Remplit les champs business du contact
			m.No_Marque = avRechercheMarque.Choix;

            // Remplit le fils adr
            m.Nom = vTextBoxNom.Text;
            m.Prenom = vTextBoxPrenom.Text;
            m.Adresse1 = vTextBoxAdr1.Text;
            m.Adresse2 = vTextBoxAdr2.Text;
            m.Adresse3 = vTextBoxAdr3.Text;
            m.Code_Postal = vTextBoxCP.Text;
            m.Ville = vTextBoxVille.Text;
            m.No_Pays = avPays1.Choix;

            // Remplit le fils TE
            m.Tel1 = avPhoneTelBureau.Number;
            m.Tel2 = avPhoneTelPortable.Number;
            m.Tel3 = avPhoneTelAutre.Number;
            m.Fax = avPhoneFax.Number;

            // Remplit les emails
            m.Mail1 = vTextBoxEmail1.Text;
            m.Mail2 = vTextBoxEmail2.Text;

            // Mets le pays dans la structure pays (ne devrait pas être là à terme)
            string[] PaysProv = avPays1.Text.Split(',');
            m.Pays.Pays = PaysProv[0].Trim();
            if (PaysProv.Length > 1) m.Pays.Province = PaysProv[1].Trim();	// Attention province peut ne pas exisiter
            else m.Pays.Province = "";
		}

		/// <summary>
		/// Override la fonction de suppression des données
		/// </summary>
		/// <param name="DeletingTraitment"></param>
		/// <param name="reference"></param>
		/// <param name="Quarantaine"></param>
		protected override void DeletingData(Traitment DeletingTraitment, object[] reference, object[] Quarantaine)
		{
			if( _CallingFrom == CallingWindow.Entite )
			{
                // An empty No_Interne marks a contact that has never been saved.
                if (_ContactMarque.No_Interne != "")	// Ancien contact
                {
                    // Si l'on a pas déjà une mise en quarantaine, on l'ajoute, sinon on fait en sorte de l'enlever
                    if (_ContactMarque.Quarantaine == 0) _ContactMarque.Quarantaine = 1;
                    else _ContactMarque.Quarantaine = 0;

                    // Attention! On l'enregistre dans la fenetre liste car on est dans un update avec "Mode = Send"
                }
                else		// Nouveau contact
                {
                    _ContactMarques.Remove(_ContactMarque);						// C'est un nouveau contact on le supprime de la liste
                }
			}
			else	// On change le mode
			{
				// Every mode other than Entite goes through the base deletion.
				base.DeletingData (DeletingTraitment, reference, Quarantaine);
			}
		}

		/// <summary>
		/// Implémente la fonction de suppression d'un contact
		/// </summary>
		/// <param name="reference">Référence du contact</param>
		/// <returns>Instruction de suppression pour le contact</returns>
		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// The reference and the quarantine value are passed unchanged to
			// GestionBase.Delete.ContactMarque.
			return GestionBase.Delete.ContactMarque(reference, Quarantaine);
		}

        /// <summary>
        /// Parameterless signature so that Implementer can be passed to Control.Invoke.
        /// </summary>
        private delegate void HandlerImplementation();
		
		/// <summary>
		/// Enregistrement des données
		/// </summary>
		/// <param name="WritingTraitment">Traitement d'enregistrement</param>
		/// <param name="Data">Données à enregistrer</param>
		protected override void WritingData(Traitment WritingTraitment, object Data)
		{
			switch( _CallingFrom )
			{
				// Entite path: the controls are copied into _ContactMarque on the UI thread. A new
				// contact is then added to the shared collection, while an existing one is already
				// there and changes in place. No database write occurs.
				case CallingWindow.Entite:
				{
					// Pour ne pas planter, l'opération doit se faire dans le thread principal
					Invoke(new HandlerImplementation(Implementer));
				
					// Si c'est un nouveau contact, on l'ajoute juste à la collection. La fenêtre liste s'occuppera d'exécuter l'opération
					if( _ContactMarque.No_Interne == "" ) _ContactMarques.Add(_ContactMarque);

					// Set before the two events are raised below.
					_EnregistrementFait = true;	// Couillons pour le faire fonctionner

					// Both events fire with a null argument, even when an existing contact was
					// only updated.
					OnAfterEnregistrement(null);
					OnAfterCreation(null);
                    break;
				}
					
				case CallingWindow.Liste:
				{
					// Liste mode writes through the base implementation.
					base.WritingData (WritingTraitment, Data);
					break;
				}
					
				default:
					// Reached when CallingFrom holds neither known mode.
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// Implémente la fenêtre dans le thread courant
		/// </summary>
		private void Implementer()
		{
			// Wraps Implementation with the current contact to match the parameterless delegate
			// used by Invoke.
			Implementation(_ContactMarque);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.avPays1 = new RenraLix.AvRechFile();
			this.avRechercheMarque = new RenraLix.AvRechFile();
			this.vLabelMarque = new MelnoBex.VLabel();
			this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelPrenom = new MelnoBex.VLabel();
			this.vLabelPays = new MelnoBex.VLabel();
			this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelVille = new MelnoBex.VLabel();
			this.vLabelCP = new MelnoBex.VLabel();
			this.vLabelAdresse = new MelnoBex.VLabel();
			this.vLabelNom = new MelnoBex.VLabel();
			this.vGroupBoxTels = new MelnoBex.VGroupBox();
			this.avPhoneFax = new RenraLix.AvPhone();
			this.avPhoneTelAutre = new RenraLix.AvPhone();
			this.avPhoneTelPortable = new RenraLix.AvPhone();
			this.avPhoneTelBureau = new RenraLix.AvPhone();
			this.vLabelTelAutre = new MelnoBex.VLabel();
			this.vLabelTelPortable = new MelnoBex.VLabel();
			this.vLabelEmail2 = new MelnoBex.VLabel();
			this.vLabelEmail1 = new MelnoBex.VLabel();
			this.vLabelFax = new MelnoBex.VLabel();
			this.vTextBoxEmail2 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxEmail1 = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelTelBureau = new MelnoBex.VLabel();
			this.vGroupMain.SuspendLayout();
			this.vGroupBoxTels.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.avPays1);
			this.vGroupMain.Controls.Add(this.avRechercheMarque);
			this.vGroupMain.Controls.Add(this.vLabelMarque);
			this.vGroupMain.Controls.Add(this.vTextBoxPrenom);
			this.vGroupMain.Controls.Add(this.vLabelPrenom);
			this.vGroupMain.Controls.Add(this.vLabelPays);
			this.vGroupMain.Controls.Add(this.vTextBoxVille);
			this.vGroupMain.Controls.Add(this.vTextBoxCP);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr3);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr2);
			this.vGroupMain.Controls.Add(this.vTextBoxAdr1);
			this.vGroupMain.Controls.Add(this.vTextBoxNom);
			this.vGroupMain.Controls.Add(this.vLabelVille);
			this.vGroupMain.Controls.Add(this.vLabelCP);
			this.vGroupMain.Controls.Add(this.vLabelAdresse);
			this.vGroupMain.Controls.Add(this.vLabelNom);
			this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(349, 252);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Coordonnées du contact";
			// 
			// avPays1
			// 
			this.avPays1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avPays1.BackColor = System.Drawing.SystemColors.Control;
			this.avPays1.FormSize = new System.Drawing.Size(0, 0);
			this.avPays1.IgnoreRef = "";
			this.avPays1.Location = new System.Drawing.Point(88, 220);
			this.avPays1.Name = "avPays1";
			this.avPays1.PreActiveRechereche = false;
            this.avPays1.Size = new System.Drawing.Size(253, 21);
			this.avPays1.TabIndex = 15;
			this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
			this.avPays1.Titre = "";
			// 
			// avRechercheMarque
			// 
			this.avRechercheMarque.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avRechercheMarque.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheMarque.FormSize = new System.Drawing.Size(0, 0);
			this.avRechercheMarque.IgnoreRef = "";
			this.avRechercheMarque.Location = new System.Drawing.Point(88, 19);
			this.avRechercheMarque.Name = "avRechercheMarque";
			this.avRechercheMarque.PreActiveRechereche = false;
            this.avRechercheMarque.Size = new System.Drawing.Size(253, 21);
			this.avRechercheMarque.SqlAddColSelect = "nom";
			this.avRechercheMarque.SqlAddTable = "marque";
			this.avRechercheMarque.TabIndex = 1;
			this.avRechercheMarque.TableToUse = RenraLix.AvRechFile.table.Marque;
			this.avRechercheMarque.Titre = "Marques";
			// 
			// vLabelMarque
			// 
			this.vLabelMarque.AutoSize = true;
			this.vLabelMarque.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMarque.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMarque.Location = new System.Drawing.Point(6, 23);
			this.vLabelMarque.Name = "vLabelMarque";
			this.vLabelMarque.Size = new System.Drawing.Size(43, 13);
			this.vLabelMarque.TabIndex = 0;
			this.vLabelMarque.Text = "&Marque";
			// 
			// vTextBoxPrenom
			// 
            this.vTextBoxPrenom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxPrenom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxPrenom.Champs = "prenom";
			this.vTextBoxPrenom.FileSchema = this.TableSchema;
			this.vTextBoxPrenom.ForceColor = false;
			this.vTextBoxPrenom.Location = new System.Drawing.Point(88, 75);
			this.vTextBoxPrenom.Name = "vTextBoxPrenom";
			this.vTextBoxPrenom.Size = new System.Drawing.Size(253, 20);
			this.vTextBoxPrenom.TabIndex = 5;
			// 
			// vLabelPrenom
			// 
			this.vLabelPrenom.AutoSize = true;
			this.vLabelPrenom.BackColor = System.Drawing.Color.Transparent;
			this.vLabelPrenom.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPrenom.Location = new System.Drawing.Point(6, 78);
			this.vLabelPrenom.Name = "vLabelPrenom";
			this.vLabelPrenom.Size = new System.Drawing.Size(43, 13);
			this.vLabelPrenom.TabIndex = 4;
			this.vLabelPrenom.Text = "&Prénom";
			this.vLabelPrenom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelPays
			// 
			this.vLabelPays.AutoSize = true;
			this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
			this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPays.Location = new System.Drawing.Point(6, 224);
			this.vLabelPays.Name = "vLabelPays";
			this.vLabelPays.Size = new System.Drawing.Size(30, 13);
			this.vLabelPays.TabIndex = 14;
			this.vLabelPays.Text = "Pa&ys";
			this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vTextBoxVille
			// 
            this.vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxVille.Champs = "ville";
			this.vTextBoxVille.FileSchema = this.TableSchema;
			this.vTextBoxVille.ForceColor = false;
			this.vTextBoxVille.Location = new System.Drawing.Point(216, 194);
			this.vTextBoxVille.Name = "vTextBoxVille";
			this.vTextBoxVille.Size = new System.Drawing.Size(125, 20);
			this.vTextBoxVille.TabIndex = 13;
			// 
			// vTextBoxCP
			// 
			this.vTextBoxCP.Champs = "code_postal";
			this.vTextBoxCP.FileSchema = this.TableSchema;
			this.vTextBoxCP.ForceColor = false;
			this.vTextBoxCP.Location = new System.Drawing.Point(88, 194);
			this.vTextBoxCP.Name = "vTextBoxCP";
			this.vTextBoxCP.Size = new System.Drawing.Size(72, 20);
			this.vTextBoxCP.TabIndex = 11;
			// 
			// vTextBoxAdr3
			// 
            this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr3.Champs = "adresse3";
			this.vTextBoxAdr3.FileSchema = this.TableSchema;
			this.vTextBoxAdr3.ForceColor = false;
			this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 168);
			this.vTextBoxAdr3.Name = "vTextBoxAdr3";
			this.vTextBoxAdr3.Size = new System.Drawing.Size(332, 20);
			this.vTextBoxAdr3.TabIndex = 9;
			// 
			// vTextBoxAdr2
			// 
            this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr2.Champs = "adresse2";
			this.vTextBoxAdr2.FileSchema = this.TableSchema;
			this.vTextBoxAdr2.ForceColor = false;
			this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 144);
			this.vTextBoxAdr2.Name = "vTextBoxAdr2";
			this.vTextBoxAdr2.Size = new System.Drawing.Size(332, 20);
			this.vTextBoxAdr2.TabIndex = 8;
			// 
			// vTextBoxAdr1
			// 
            this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr1.Champs = "adresse1";
			this.vTextBoxAdr1.FileSchema = this.TableSchema;
			this.vTextBoxAdr1.ForceColor = false;
			this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 120);
			this.vTextBoxAdr1.Name = "vTextBoxAdr1";
			this.vTextBoxAdr1.Size = new System.Drawing.Size(332, 20);
			this.vTextBoxAdr1.TabIndex = 7;
			// 
			// vTextBoxNom
			// 
            this.vTextBoxNom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxNom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxNom.Champs = "nom";
			this.vTextBoxNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.vTextBoxNom.FileSchema = this.TableSchema;
			this.vTextBoxNom.ForceColor = false;
			this.vTextBoxNom.Location = new System.Drawing.Point(88, 49);
			this.vTextBoxNom.Name = "vTextBoxNom";
			this.vTextBoxNom.Size = new System.Drawing.Size(253, 20);
			this.vTextBoxNom.TabIndex = 3;
			// 
			// vLabelVille
			// 
			this.vLabelVille.AutoSize = true;
			this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
			this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelVille.Location = new System.Drawing.Point(184, 197);
			this.vLabelVille.Name = "vLabelVille";
			this.vLabelVille.Size = new System.Drawing.Size(26, 13);
			this.vLabelVille.TabIndex = 12;
			this.vLabelVille.Text = "Vi&lle";
			this.vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelCP
			// 
			this.vLabelCP.AutoSize = true;
			this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
			this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelCP.Location = new System.Drawing.Point(6, 197);
			this.vLabelCP.Name = "vLabelCP";
			this.vLabelCP.Size = new System.Drawing.Size(63, 13);
			this.vLabelCP.TabIndex = 10;
			this.vLabelCP.Text = "&Code postal";
			this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelAdresse
			// 
			this.vLabelAdresse.AutoSize = true;
			this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
			this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelAdresse.Location = new System.Drawing.Point(6, 101);
			this.vLabelAdresse.Name = "vLabelAdresse";
			this.vLabelAdresse.Size = new System.Drawing.Size(45, 13);
			this.vLabelAdresse.TabIndex = 6;
			this.vLabelAdresse.Text = "A&dresse";
			this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelNom
			// 
			this.vLabelNom.AutoSize = true;
			this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelNom.Location = new System.Drawing.Point(6, 52);
			this.vLabelNom.Name = "vLabelNom";
			this.vLabelNom.Size = new System.Drawing.Size(29, 13);
			this.vLabelNom.TabIndex = 2;
			this.vLabelNom.Text = "&Nom";
			this.vLabelNom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vGroupBoxTels
			// 
			this.vGroupBoxTels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxTels.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxTels.Controls.Add(this.avPhoneFax);
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelAutre);
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelPortable);
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelBureau);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelAutre);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelPortable);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmail2);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmail1);
			this.vGroupBoxTels.Controls.Add(this.vLabelFax);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmail2);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmail1);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelBureau);
			this.vGroupBoxTels.Location = new System.Drawing.Point(355, 3);
			this.vGroupBoxTels.Name = "vGroupBoxTels";
			this.vGroupBoxTels.Size = new System.Drawing.Size(251, 249);
			this.vGroupBoxTels.TabIndex = 1;
			this.vGroupBoxTels.TabStop = false;
			this.vGroupBoxTels.Text = "Coordonnées téléphoniques";
			// 
			// avPhoneFax
			// 
			this.avPhoneFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneFax.ForceColor = false;
			this.avPhoneFax.Location = new System.Drawing.Point(88, 117);
			this.avPhoneFax.Name = "avPhoneFax";
			this.avPhoneFax.Number = "";
			this.avPhoneFax.Size = new System.Drawing.Size(154, 20);
			this.avPhoneFax.TabIndex = 7;
			// 
			// avPhoneTelAutre
			// 
			this.avPhoneTelAutre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneTelAutre.ForceColor = false;
			this.avPhoneTelAutre.Location = new System.Drawing.Point(88, 85);
			this.avPhoneTelAutre.Name = "avPhoneTelAutre";
			this.avPhoneTelAutre.Number = "";
			this.avPhoneTelAutre.Size = new System.Drawing.Size(154, 20);
			this.avPhoneTelAutre.TabIndex = 5;
			// 
			// avPhoneTelPortable
			// 
			this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneTelPortable.ForceColor = false;
			this.avPhoneTelPortable.Location = new System.Drawing.Point(88, 51);
			this.avPhoneTelPortable.Name = "avPhoneTelPortable";
			this.avPhoneTelPortable.Number = "";
			this.avPhoneTelPortable.Size = new System.Drawing.Size(154, 20);
			this.avPhoneTelPortable.TabIndex = 3;
			// 
			// avPhoneTelBureau
			// 
			this.avPhoneTelBureau.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avPhoneTelBureau.ForceColor = false;
			this.avPhoneTelBureau.Location = new System.Drawing.Point(88, 20);
			this.avPhoneTelBureau.Name = "avPhoneTelBureau";
			this.avPhoneTelBureau.Number = "";
			this.avPhoneTelBureau.Size = new System.Drawing.Size(154, 20);
			this.avPhoneTelBureau.TabIndex = 1;
			// 
			// vLabelTelAutre
			// 
			this.vLabelTelAutre.AutoSize = true;
			this.vLabelTelAutre.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTelAutre.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTelAutre.Location = new System.Drawing.Point(6, 88);
			this.vLabelTelAutre.Name = "vLabelTelAutre";
			this.vLabelTelAutre.Size = new System.Drawing.Size(53, 13);
			this.vLabelTelAutre.TabIndex = 4;
			this.vLabelTelAutre.Text = "Autre &Tél.";
			this.vLabelTelAutre.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelTelPortable
			// 
			this.vLabelTelPortable.AutoSize = true;
			this.vLabelTelPortable.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTelPortable.Location = new System.Drawing.Point(6, 54);
			this.vLabelTelPortable.Name = "vLabelTelPortable";
			this.vLabelTelPortable.Size = new System.Drawing.Size(66, 13);
			this.vLabelTelPortable.TabIndex = 2;
			this.vLabelTelPortable.Text = "Tél. p&ortable";
			this.vLabelTelPortable.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelEmail2
			// 
			this.vLabelEmail2.AutoSize = true;
			this.vLabelEmail2.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEmail2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEmail2.Location = new System.Drawing.Point(6, 200);
			this.vLabelEmail2.Name = "vLabelEmail2";
			this.vLabelEmail2.Size = new System.Drawing.Size(42, 13);
			this.vLabelEmail2.TabIndex = 10;
			this.vLabelEmail2.Text = "EMa&il 2";
			// 
			// vLabelEmail1
			// 
			this.vLabelEmail1.AutoSize = true;
			this.vLabelEmail1.BackColor = System.Drawing.Color.Transparent;
			this.vLabelEmail1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelEmail1.Location = new System.Drawing.Point(6, 151);
			this.vLabelEmail1.Name = "vLabelEmail1";
			this.vLabelEmail1.Size = new System.Drawing.Size(42, 13);
			this.vLabelEmail1.TabIndex = 8;
			this.vLabelEmail1.Text = "&EMail 1";
			// 
			// vLabelFax
			// 
			this.vLabelFax.AutoSize = true;
			this.vLabelFax.BackColor = System.Drawing.Color.Transparent;
			this.vLabelFax.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelFax.Location = new System.Drawing.Point(6, 122);
			this.vLabelFax.Name = "vLabelFax";
			this.vLabelFax.Size = new System.Drawing.Size(24, 13);
			this.vLabelFax.TabIndex = 6;
			this.vLabelFax.Text = "&Fax";
			// 
			// vTextBoxEmail2
			// 
			this.vTextBoxEmail2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
			this.vTextBoxEmail2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxEmail2.Champs = "mail2";
			this.vTextBoxEmail2.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.vTextBoxEmail2.FileSchema = this.TableSchema;
			this.vTextBoxEmail2.ForceColor = false;
			this.vTextBoxEmail2.Location = new System.Drawing.Point(9, 218);
			this.vTextBoxEmail2.Name = "vTextBoxEmail2";
			this.vTextBoxEmail2.Size = new System.Drawing.Size(233, 20);
			this.vTextBoxEmail2.TabIndex = 11;
			// 
			// vTextBoxEmail1
			// 
			this.vTextBoxEmail1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
			this.vTextBoxEmail1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxEmail1.Champs = "mail1";
			this.vTextBoxEmail1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.vTextBoxEmail1.FileSchema = this.TableSchema;
			this.vTextBoxEmail1.ForceColor = false;
			this.vTextBoxEmail1.Location = new System.Drawing.Point(9, 169);
			this.vTextBoxEmail1.Name = "vTextBoxEmail1";
			this.vTextBoxEmail1.Size = new System.Drawing.Size(233, 20);
			this.vTextBoxEmail1.TabIndex = 9;
			// 
			// vLabelTelBureau
			// 
			this.vLabelTelBureau.AutoSize = true;
			this.vLabelTelBureau.BackColor = System.Drawing.Color.Transparent;
			this.vLabelTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelTelBureau.Location = new System.Drawing.Point(6, 23);
			this.vLabelTelBureau.Name = "vLabelTelBureau";
			this.vLabelTelBureau.Size = new System.Drawing.Size(61, 13);
			this.vLabelTelBureau.TabIndex = 0;
			this.vLabelTelBureau.Text = "Tél. &bureau";
			this.vLabelTelBureau.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ParamContactMarqueModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vGroupMain);
			this.Controls.Add(this.vGroupBoxTels);
			this.Name = "ParamContactMarqueModif";
			this.Size = new System.Drawing.Size(606, 252);
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.vGroupBoxTels.ResumeLayout(false);
			this.vGroupBoxTels.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
