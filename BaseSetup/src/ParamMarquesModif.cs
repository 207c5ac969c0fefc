/*
 * Edits one brand record of the marque table, both when a brand is created and when an existing
 * one is changed. The record object comes from CreationTClassWrite or ModificationTClassWrite and
 * is kept in _Marque. DataLoaded copies its fields into the controls and clones its contact and
 * supplier-link lists. CheckData validates the country and the name, and Implementation writes the
 * controls back into the record. For a new brand with the auto-create box ticked, Implementation
 * also attaches a supplier built from the same details. The Load handler hooks the host form's
 * events, which remember that box per saved-form name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RepCommon.Constantes;
using RepGestionSQL;
using MelnoBex;
using GestionBase;
using GestionBase.ClassWrite;
using LienSGBDM;
using LoadResources;
using ObnoTor;

namespace BaseSetup
{
	/// <summary>
	/// The overridden members supply the table name, the titles, the record object, the validation,
	/// the write-back and the delete instruction for the base record screen.
	/// </summary>
	public class ParamMarquesModif : TemplateRecord.RecordTClassWrite
	{
        /// <summary>
        /// This holds whichever TMarque CreationTClassWrite or ModificationTClassWrite produced
        /// last. DataLoaded and the delete-free paths read it, so it must be set before DataLoaded
        /// runs.
        /// </summary>
        internal GestionBase.ClassWrite.TMarque _Marque;
        private MelnoBex.VGroupBox vGroupMain;
        private System.Windows.Forms.ToolTip toolTip1;
        private MelnoBex.VGroupBox vGroupBoxCoordTel;
        private MelnoBex.VLabel vLabelPays;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxVille;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxCP;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr3;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr2;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxAdr1;
        private MelnoBex.VLabel vLabelVille;
        private MelnoBex.VLabel vLabelCP;
        private MelnoBex.VLabel vLabelAdresse;
        private LienSGBDM.UIs.SchemaTextBox vTextMarque;
        private MelnoBex.VLabel vLabelEnseigne;
        private MelnoBex.VLabel vLabelFax;
        private MelnoBex.VLabel vLabelTelPortable;
        private MelnoBex.VLabel vLabelEmailSU;
        private MelnoBex.VLabel vLabelEmailSL;
        private MelnoBex.VLabel vLabelEmailSC;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSU;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSL;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxEmailSC;
        private MelnoBex.VLabel vLabelTelBureau;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        private System.Windows.Forms.TabPage tabPage1;
        private ObnoTor.FormFlottante.ConteneurTabForm vTabFormConteneur;
        private RenraLix.AvRechFile avPays1;
        private RenraLix.AvPhone avPhoneFax;
        private RenraLix.AvPhone avPhoneTelPortable;
        private RenraLix.AvPhone avPhoneTelBureau;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VCheckBox vCheckBoxAsso;
        private System.ComponentModel.IContainer components;
        private MelnoBex.VLabel vLabel1;
        private RenraLix.AvRechFile avRechFileFourDef;

		/// <summary>
		/// This reads the name box as currently typed, not the saved record, so it reflects unsaved
		/// edits.
		/// </summary>
		public string NomMarque
		{
			get
			{
				return this.vTextMarque.Text;
			}
		}
		public string NoMarque
		{
			get
			{
				// The brand number is the record reference held by the base class; it is null when
				// that reference is not a string.
				return this._Reference as string;
			}
		}
		/// <summary>
		/// These start empty and are replaced by clones in DataLoaded. Implementation hands
		/// whichever instance is current to the record, so a creation with no DataLoaded call
		/// pushes these empty lists.
		/// </summary>
		internal GestionBase.ClassWrite.TContactMarques _ContactMarques = new GestionBase.ClassWrite.TContactMarques();
		internal GestionBase.ClassWrite.FLienFourMarques _LienFourMarques = new GestionBase.ClassWrite.FLienFourMarques();

		public ParamMarquesModif()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}
        /// <summary>
        /// The base screen uses this to choose the priority for this record's operations.
        /// </summary>
        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.Medium;
        }
        protected override string GetSQLTableName()
        {
            return "marque";
        }
        protected override string GetTitleOnCreate()
        {
            return LoadPack.Translate("Création d'une marque");
        }
        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'une marque");
        }

        /// <summary>
        /// The form-level events are hooked here rather than in the constructor because FindForm
        /// only returns the hosting VForm once the control is placed on it.
        /// </summary>
        private void ParamMarquesModif_Load(object sender, System.EventArgs e)
        {
            // The cast throws if the hosting form is not a VForm. If the control has no form yet,
            // FindForm returns null and the next line fails on it.
            VForm Parent = (VForm)this.FindForm();
            Parent.Shown += new EventHandler(form_Shown);
            Parent.AvantSauvegardXml += new EventHandler(form_AvantSauvegardXml);
            Parent.ApresLectureXml += new EventHandler(form_ApresLectureXml);
        }

        private void form_Shown(object sender, System.EventArgs e)
        {
            // Focus is set only once the form is visible, so the cursor starts in the brand name
            // box.
            vTextMarque.Focus();
        }

        protected override TClassWrite CreationTClassWrite()
        {
            // A blank brand is returned for creation. Its field values are what DataLoaded will
            // copy into the controls.
            _Marque = new TMarque();
            return _Marque;
        }

        protected override TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
        {
            // The existing brand is built from the record reference, and its data is read through
            // the loading reader the base screen passes in.
            _Marque = TMarque.CreateMarque(this._Reference as string, LoadingTraitment);
            return _Marque;
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();

            this.avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
            // A new brand starts from the user's default country and default auto-create choice;
            // form_ApresLectureXml may later overwrite the box with the value remembered for this
            // screen.
            vCheckBoxAsso.Checked = Parametre.CurrentUser.Params.Comportement.CreaFourMarqAssocie;
            this.vTabFormConteneur.PublishContextChanged(this);
        }

        protected override void OnOpeningUpdate()
        {
            base.OnOpeningUpdate();

            // When an existing brand is edited the auto-create box has no effect, so it is hidden
            // and the tab container grows by its height to fill the gap.
            vCheckBoxAsso.Visible = false;
            // With the designer heights, 184 plus 17 gives a container height of 201. This
            // reclaims the row the box occupied below the container.
            this.vTabFormConteneur.Height += vCheckBoxAsso.Height;
            this.vTabFormConteneur.PublishContextChanged(this);
        }

        private void form_ApresLectureXml(object sender, System.EventArgs e)
        {
            VForm Parent = (VForm)this.FindForm();

            // Restores the auto-create choice remembered under this form's save name, defaulting
            // to unchecked when nothing was stored.
            vCheckBoxAsso.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(
                Parent.NomDeSauveGarde, "CreerFournisseur", false);
        }

        private void form_AvantSauvegardXml(object sender, System.EventArgs e)
        {
            VForm Parent = (VForm)this.FindForm();

            // Stores the box state under the same save name and key that form_ApresLectureXml
            // reads back.
            Parametre.CurrentUser.ConfortParams.SetParam(Parent.NomDeSauveGarde, "CreerFournisseur", vCheckBoxAsso.Checked);
        }
        protected override void DataLoaded(object LoadedData)
        {
            base.DataLoaded(LoadedData);

            // The brand name is appended to the designer's group title, so each load adds the name
            // once more to the text already there.
            this.vGroupMain.Text += " " + _Marque.Nom;

            avRechFileFourDef.Enabled = true;
            // The supplier picker is limited to suppliers linked to this brand through the
            // lienfourmarque join set up in InitializeComponent; it stays disabled until a brand
            // with an internal number is loaded.
            avRechFileFourDef.SQLAddCondition = " AND lf.no_marque = " + this._Marque.No_Interne;
            avRechFileFourDef.Filtre = this._Marque.No_Interne;

            this.vTextMarque.Text = _Marque.Nom;
            this.vTextBoxAdr1.Text = _Marque.Adresse1;
            this.vTextBoxAdr2.Text = _Marque.Adresse2;
            this.vTextBoxAdr3.Text = _Marque.Adresse3;
            this.vTextBoxCP.Text = _Marque.Code_Postal;
            this.vTextBoxVille.Text = _Marque.Ville;
            this.avPhoneTelBureau.Number = _Marque.Tel1;
            this.avPhoneTelPortable.Number = _Marque.Tel2;
            this.avPhoneFax.Number = _Marque.Fax;
            this.vTextBoxEmailSC.Text = _Marque.Mail_SC;
            this.vTextBoxEmailSL.Text = _Marque.Mail_SL;
            this.vTextBoxEmailSU.Text = _Marque.Mail_SU;
            // Choix of the country picker carries the country number stored on the brand.
            // OnOpeningCreation's default is replaced here once data is loaded.
            this.avPays1.Choix = _Marque.No_Pays;
            // A saved brand may carry no default supplier as null, an empty string or the "%nil%"
            // marker; all three clear the picker so it shows no selection.
            if (_Marque.No_Fournisseur == null
                || _Marque.No_Fournisseur == "%nil%"
                || _Marque.No_Fournisseur == "")
            {
                avRechFileFourDef.Choix = "";
            } else {
                avRechFileFourDef.Choix = _Marque.No_Fournisseur;
            }
            // The contact and supplier-link lists are edited as clones, so the loaded brand is
            // changed only when Implementation copies them back on save.
            this._ContactMarques = (TContactMarques)_Marque.ContactMarques.Clone();
            this._LienFourMarques = (FLienFourMarques)_Marque.LienFourMarques.Clone();

            vTabFormConteneur.PublishContextChanged(this);
        }
        /// <summary>
        /// Every check runs even after one fails, so the country and the brand name can both be
        /// flagged in the same pass.
        /// </summary>
        protected override bool CheckData()
        {
            bool Ret = true;
            if (!this.avPays1.CheckMustExist(true))
                Ret = false;

            if (vTextMarque.Text == "")
            {
                // An empty brand name marks the name box with a hotspot and blocks the save.
                new VCtrlHotSpot(vTextMarque, 150994945);
                Ret = false;
            }
            return Ret;
        }
        protected override void Implementation(TClassWrite TModule)
        {
            // TModule is the object returned earlier by CreationTClassWrite or
            // ModificationTClassWrite, so the cast to TMarque holds for this screen.
            TMarque Module = (TMarque)TModule;
            Module.Nom = this.vTextMarque.Text;
            Module.Adresse1 = this.vTextBoxAdr1.Text;
            Module.Adresse2 = this.vTextBoxAdr2.Text;
            Module.Adresse3 = this.vTextBoxAdr3.Text;
            Module.Code_Postal = this.vTextBoxCP.Text;
            Module.Ville = this.vTextBoxVille.Text;
            Module.Tel1 = this.avPhoneTelBureau.Number;
            Module.Tel2 = this.avPhoneTelPortable.Number;
            Module.Fax = this.avPhoneFax.Number;
            Module.Mail_SC = this.vTextBoxEmailSC.Text;
            Module.Mail_SL = this.vTextBoxEmailSL.Text;
            Module.Mail_SU = this.vTextBoxEmailSU.Text;
            Module.No_Pays = this.avPays1.Choix;
            // An empty picker is written back as the "%nil%" marker rather than an empty string,
            // the same marker DataLoaded treats as "no supplier".
            if (avRechFileFourDef.Choix == "")
            {
                Module.No_Fournisseur = "%nil%";
            } else {
                Module.No_Fournisseur = avRechFileFourDef.Choix;
            }
            // The edited clones made in DataLoaded are passed to the record's own lists here. This
            // is the only point where the record's contacts and supplier links change.
            Module.ContactMarques.Implementation(_ContactMarques);
            Module.LienFourMarques.Implementation(_LienFourMarques);

            // The matching supplier is built only for a brand that has no internal number yet, so
            // ticking the box never creates a supplier when an existing brand is edited.
            if (vCheckBoxAsso.Checked && Module.No_Interne == "")
            {
                // The supplier receives the same name, address, phones, mails and country as the
                // brand, all read from the controls rather than from Module.
                TFournisseur Four = new TFournisseur();
                Four.Nom = this.vTextMarque.Text;
                Four.Adresse1 = this.vTextBoxAdr1.Text;
                Four.Adresse2 = this.vTextBoxAdr2.Text;
                Four.Adresse3 = this.vTextBoxAdr3.Text;
                Four.Code_Postal = this.vTextBoxCP.Text;
                Four.Ville = this.vTextBoxVille.Text;
                Four.Tel1 = this.avPhoneTelBureau.Number;
                Four.Tel2 = this.avPhoneTelPortable.Number;
                Four.Fax = this.avPhoneFax.Number;
                Four.Mail_SC = this.vTextBoxEmailSC.Text;
                Four.Mail_SL = this.vTextBoxEmailSL.Text;
                Four.Mail_SU = this.vTextBoxEmailSU.Text;
                Four.No_Pays = this.avPays1.Choix;
                // The supplier's multiplier comes from the user's behaviour settings, since the
                // brand screen has no field for it.
                Four.Mult = Parametre.CurrentUser.Params.Comportement.MultFourDefaut;
                // The supplier travels with the brand record, and no separate save is issued from
                // this screen.
                Module.Fournisseur = Four;
            }
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion is delegated to GestionBase.Delete.Marque with the brand reference and the
            // quarantine argument unchanged. Its result is the replication instruction the base
            // screen receives.
            return GestionBase.Delete.Marque(reference, Quarantaine);
        }

        #region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Libérer les ressources système utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a true disposing releases the designer container. That container owns toolTip1,
			// which was created with this.components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed whichever way disposing is set.
			base.Dispose( disposing );
		}
		#endregion

        /// <summary>
        /// This builds two group boxes inside vPanel1, then the inner tab container, the
        /// auto-create box and the default-supplier picker, all on one tab page of vContainer,
        /// which fills the control. Each SchemaTextBox is bound to this screen's TableSchema
        /// through a column name in Champs, such as nom, ville or mail_sc. The three mail boxes
        /// force lower case. The supplier picker starts disabled, with the lienfourmarque join that
        /// DataLoaded completes with a condition. The control's width is fixed at 693, while its
        /// height can grow from 399 up to 10000.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.avPays1 = new RenraLix.AvRechFile();
            this.vLabelPays = new MelnoBex.VLabel();
            this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelVille = new MelnoBex.VLabel();
            this.vLabelCP = new MelnoBex.VLabel();
            this.vLabelAdresse = new MelnoBex.VLabel();
            this.vTextMarque = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelEnseigne = new MelnoBex.VLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.vGroupBoxCoordTel = new MelnoBex.VGroupBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avPhoneFax = new RenraLix.AvPhone();
            this.avPhoneTelPortable = new RenraLix.AvPhone();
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
            this.vTabFormConteneur = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vCheckBoxAsso = new MelnoBex.VCheckBox();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.avRechFileFourDef = new RenraLix.AvRechFile();
            this.vGroupMain.SuspendLayout();
            this.vGroupBoxCoordTel.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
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
            this.vGroupMain.Controls.Add(this.vTextMarque);
            this.vGroupMain.Controls.Add(this.vLabelEnseigne);
            this.vGroupMain.Location = new System.Drawing.Point(0, 1);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(331, 200);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Coordonnées du diffuseur de la marque";
            // 
            // avPays1
            // 
            this.avPays1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.avPays1.BackColor = System.Drawing.SystemColors.Control;
            this.avPays1.FormSize = new System.Drawing.Size(0, 0);
            this.avPays1.IgnoreRef = "";
            this.avPays1.Location = new System.Drawing.Point(81, 157);
            this.avPays1.Name = "avPays1";
            this.avPays1.PreActiveRechereche = false;
            this.avPays1.Size = new System.Drawing.Size(244, 21);
            this.avPays1.TabIndex = 11;
            this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avPays1.Titre = "";
            // 
            // vLabelPays
            // 
            this.vLabelPays.AutoSize = true;
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(6, 162);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(30, 13);
            this.vLabelPays.TabIndex = 10;
            this.vLabelPays.Text = "Pa&ys";
            this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxVille
            // 
            this.vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxVille.Champs = "ville";
            this.vTextBoxVille.FileSchema = this.TableSchema;
            this.vTextBoxVille.ForceColor = false;
            this.vTextBoxVille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxVille.Location = new System.Drawing.Point(207, 131);
            this.vTextBoxVille.Name = "vTextBoxVille";
            this.vTextBoxVille.Size = new System.Drawing.Size(118, 20);
            this.vTextBoxVille.TabIndex = 9;
            // 
            // vTextBoxCP
            // 
            this.vTextBoxCP.Champs = "code_postal";
            this.vTextBoxCP.FileSchema = this.TableSchema;
            this.vTextBoxCP.ForceColor = false;
            this.vTextBoxCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxCP.Location = new System.Drawing.Point(81, 131);
            this.vTextBoxCP.Name = "vTextBoxCP";
            this.vTextBoxCP.Size = new System.Drawing.Size(72, 20);
            this.vTextBoxCP.TabIndex = 7;
            // 
            // vTextBoxAdr3
            // 
            this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxAdr3.Champs = "adresse3";
            this.vTextBoxAdr3.FileSchema = this.TableSchema;
            this.vTextBoxAdr3.ForceColor = false;
            this.vTextBoxAdr3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 105);
            this.vTextBoxAdr3.Name = "vTextBoxAdr3";
            this.vTextBoxAdr3.Size = new System.Drawing.Size(316, 20);
            this.vTextBoxAdr3.TabIndex = 5;
            // 
            // vTextBoxAdr2
            // 
            this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxAdr2.Champs = "adresse2";
            this.vTextBoxAdr2.FileSchema = this.TableSchema;
            this.vTextBoxAdr2.ForceColor = false;
            this.vTextBoxAdr2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 81);
            this.vTextBoxAdr2.Name = "vTextBoxAdr2";
            this.vTextBoxAdr2.Size = new System.Drawing.Size(316, 20);
            this.vTextBoxAdr2.TabIndex = 4;
            // 
            // vTextBoxAdr1
            // 
            this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxAdr1.Champs = "adresse1";
            this.vTextBoxAdr1.FileSchema = this.TableSchema;
            this.vTextBoxAdr1.ForceColor = false;
            this.vTextBoxAdr1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 57);
            this.vTextBoxAdr1.Name = "vTextBoxAdr1";
            this.vTextBoxAdr1.Size = new System.Drawing.Size(316, 20);
            this.vTextBoxAdr1.TabIndex = 3;
            // 
            // vLabelVille
            // 
            this.vLabelVille.AutoSize = true;
            this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVille.Location = new System.Drawing.Point(175, 134);
            this.vLabelVille.Name = "vLabelVille";
            this.vLabelVille.Size = new System.Drawing.Size(26, 13);
            this.vLabelVille.TabIndex = 8;
            this.vLabelVille.Text = "Vi&lle";
            this.vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelCP
            // 
            this.vLabelCP.AutoSize = true;
            this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCP.Location = new System.Drawing.Point(6, 134);
            this.vLabelCP.Name = "vLabelCP";
            this.vLabelCP.Size = new System.Drawing.Size(63, 13);
            this.vLabelCP.TabIndex = 6;
            this.vLabelCP.Text = "&Code postal";
            this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelAdresse
            // 
            this.vLabelAdresse.AutoSize = true;
            this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAdresse.Location = new System.Drawing.Point(6, 38);
            this.vLabelAdresse.Name = "vLabelAdresse";
            this.vLabelAdresse.Size = new System.Drawing.Size(45, 13);
            this.vLabelAdresse.TabIndex = 2;
            this.vLabelAdresse.Text = "A&dresse";
            this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextMarque
            // 
            this.vTextMarque.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextMarque.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextMarque.Champs = "nom";
            this.vTextMarque.FileSchema = this.TableSchema;
            this.vTextMarque.ForceColor = false;
            this.vTextMarque.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextMarque.Location = new System.Drawing.Point(81, 19);
            this.vTextMarque.Name = "vTextMarque";
            this.vTextMarque.Size = new System.Drawing.Size(244, 20);
            this.vTextMarque.TabIndex = 1;
            this.toolTip1.SetToolTip(this.vTextMarque, "Raison sociale de l\'entreprise, avec dénominatif (SA, SARL, ...)");
            // 
            // vLabelEnseigne
            // 
            this.vLabelEnseigne.AutoSize = true;
            this.vLabelEnseigne.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEnseigne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEnseigne.Location = new System.Drawing.Point(6, 22);
            this.vLabelEnseigne.Name = "vLabelEnseigne";
            this.vLabelEnseigne.Size = new System.Drawing.Size(43, 13);
            this.vLabelEnseigne.TabIndex = 0;
            this.vLabelEnseigne.Text = "&Marque";
            this.vLabelEnseigne.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vGroupBoxCoordTel
            // 
            this.vGroupBoxCoordTel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCoordTel.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCoordTel.Controls.Add(this.vLabel1);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneFax);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelPortable);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelBureau);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelFax);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTelPortable);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelEmailSU);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelEmailSL);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelEmailSC);
            this.vGroupBoxCoordTel.Controls.Add(this.vTextBoxEmailSU);
            this.vGroupBoxCoordTel.Controls.Add(this.vTextBoxEmailSL);
            this.vGroupBoxCoordTel.Controls.Add(this.vTextBoxEmailSC);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTelBureau);
            this.vGroupBoxCoordTel.Location = new System.Drawing.Point(337, 1);
            this.vGroupBoxCoordTel.Name = "vGroupBoxCoordTel";
            this.vGroupBoxCoordTel.Size = new System.Drawing.Size(342, 200);
            this.vGroupBoxCoordTel.TabIndex = 1;
            this.vGroupBoxCoordTel.TabStop = false;
            this.vGroupBoxCoordTel.Text = "Coordonnées téléphoniques du diffuseur";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 175);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(118, 21);
            this.vLabel1.TabIndex = 12;
            this.vLabel1.Text = "Fournisseur par défaut";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avPhoneFax
            // 
            this.avPhoneFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.avPhoneFax.ForceColor = false;
            this.avPhoneFax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avPhoneFax.Location = new System.Drawing.Point(136, 71);
            this.avPhoneFax.Name = "avPhoneFax";
            this.avPhoneFax.Number = "";
            this.avPhoneFax.Size = new System.Drawing.Size(200, 20);
            this.avPhoneFax.TabIndex = 5;
            // 
            // avPhoneTelPortable
            // 
            this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.avPhoneTelPortable.ForceColor = false;
            this.avPhoneTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avPhoneTelPortable.Location = new System.Drawing.Point(136, 45);
            this.avPhoneTelPortable.Name = "avPhoneTelPortable";
            this.avPhoneTelPortable.Number = "";
            this.avPhoneTelPortable.Size = new System.Drawing.Size(200, 20);
            this.avPhoneTelPortable.TabIndex = 3;
            // 
            // avPhoneTelBureau
            // 
            this.avPhoneTelBureau.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.avPhoneTelBureau.ForceColor = false;
            this.avPhoneTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avPhoneTelBureau.Location = new System.Drawing.Point(136, 19);
            this.avPhoneTelBureau.Name = "avPhoneTelBureau";
            this.avPhoneTelBureau.Number = "";
            this.avPhoneTelBureau.Size = new System.Drawing.Size(200, 20);
            this.avPhoneTelBureau.TabIndex = 1;
            // 
            // vLabelFax
            // 
            this.vLabelFax.AutoSize = true;
            this.vLabelFax.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFax.Location = new System.Drawing.Point(6, 74);
            this.vLabelFax.Name = "vLabelFax";
            this.vLabelFax.Size = new System.Drawing.Size(24, 13);
            this.vLabelFax.TabIndex = 4;
            this.vLabelFax.Text = "&Fax";
            this.vLabelFax.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelTelPortable
            // 
            this.vLabelTelPortable.AutoSize = true;
            this.vLabelTelPortable.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTelPortable.Location = new System.Drawing.Point(6, 48);
            this.vLabelTelPortable.Name = "vLabelTelPortable";
            this.vLabelTelPortable.Size = new System.Drawing.Size(66, 13);
            this.vLabelTelPortable.TabIndex = 2;
            this.vLabelTelPortable.Text = "Tél. &portable";
            this.vLabelTelPortable.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelEmailSU
            // 
            this.vLabelEmailSU.AutoSize = true;
            this.vLabelEmailSU.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEmailSU.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEmailSU.Location = new System.Drawing.Point(6, 152);
            this.vLabelEmailSU.Name = "vLabelEmailSU";
            this.vLabelEmailSU.Size = new System.Drawing.Size(73, 13);
            this.vLabelEmailSU.TabIndex = 10;
            this.vLabelEmailSU.Text = "EMail Suppo&rt";
            // 
            // vLabelEmailSL
            // 
            this.vLabelEmailSL.AutoSize = true;
            this.vLabelEmailSL.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEmailSL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEmailSL.Location = new System.Drawing.Point(6, 126);
            this.vLabelEmailSL.Name = "vLabelEmailSL";
            this.vLabelEmailSL.Size = new System.Drawing.Size(106, 13);
            this.vLabelEmailSL.TabIndex = 8;
            this.vLabelEmailSL.Text = "EMail &Serv. Livraison";
            // 
            // vLabelEmailSC
            // 
            this.vLabelEmailSC.AutoSize = true;
            this.vLabelEmailSC.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEmailSC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEmailSC.Location = new System.Drawing.Point(6, 100);
            this.vLabelEmailSC.Name = "vLabelEmailSC";
            this.vLabelEmailSC.Size = new System.Drawing.Size(118, 13);
            this.vLabelEmailSC.TabIndex = 6;
            this.vLabelEmailSC.Text = "&EMail Serv. Commercial";
            // 
            // vTextBoxEmailSU
            // 
            this.vTextBoxEmailSU.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxEmailSU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxEmailSU.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBoxEmailSU.Champs = "mail_su";
            this.vTextBoxEmailSU.FileSchema = this.TableSchema;
            this.vTextBoxEmailSU.ForceColor = false;
            this.vTextBoxEmailSU.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxEmailSU.Location = new System.Drawing.Point(136, 149);
            this.vTextBoxEmailSU.Name = "vTextBoxEmailSU";
            this.vTextBoxEmailSU.Size = new System.Drawing.Size(200, 20);
            this.vTextBoxEmailSU.TabIndex = 11;
            // 
            // vTextBoxEmailSL
            // 
            this.vTextBoxEmailSL.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxEmailSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxEmailSL.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBoxEmailSL.Champs = "mail_sl";
            this.vTextBoxEmailSL.FileSchema = this.TableSchema;
            this.vTextBoxEmailSL.ForceColor = false;
            this.vTextBoxEmailSL.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxEmailSL.Location = new System.Drawing.Point(136, 123);
            this.vTextBoxEmailSL.Name = "vTextBoxEmailSL";
            this.vTextBoxEmailSL.Size = new System.Drawing.Size(200, 20);
            this.vTextBoxEmailSL.TabIndex = 9;
            // 
            // vTextBoxEmailSC
            // 
            this.vTextBoxEmailSC.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
            this.vTextBoxEmailSC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxEmailSC.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBoxEmailSC.Champs = "mail_sc";
            this.vTextBoxEmailSC.FileSchema = this.TableSchema;
            this.vTextBoxEmailSC.ForceColor = false;
            this.vTextBoxEmailSC.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTextBoxEmailSC.Location = new System.Drawing.Point(136, 97);
            this.vTextBoxEmailSC.Name = "vTextBoxEmailSC";
            this.vTextBoxEmailSC.Size = new System.Drawing.Size(200, 20);
            this.vTextBoxEmailSC.TabIndex = 7;
            // 
            // vLabelTelBureau
            // 
            this.vLabelTelBureau.AutoSize = true;
            this.vLabelTelBureau.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTelBureau.Location = new System.Drawing.Point(6, 22);
            this.vLabelTelBureau.Name = "vLabelTelBureau";
            this.vLabelTelBureau.Size = new System.Drawing.Size(61, 13);
            this.vLabelTelBureau.TabIndex = 0;
            this.vLabelTelBureau.Text = "Tél. &bureau";
            this.vLabelTelBureau.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTabFormConteneur
            // 
            this.vTabFormConteneur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabFormConteneur.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vTabFormConteneur.Location = new System.Drawing.Point(0, 219);
            this.vTabFormConteneur.Name = "vTabFormConteneur";
            this.vTabFormConteneur.SelectedIndex = 0;
            this.vTabFormConteneur.Size = new System.Drawing.Size(682, 184);
            this.vTabFormConteneur.TabIndex = 0;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vGroupMain);
            this.vPanel1.Controls.Add(this.vGroupBoxCoordTel);
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(679, 213);
            this.vPanel1.TabIndex = 0;
            // 
            // vCheckBoxAsso
            // 
            this.vCheckBoxAsso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckBoxAsso.AutoSize = true;
            this.vCheckBoxAsso.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAsso.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCheckBoxAsso.ImageFromIconPack = null;
            this.vCheckBoxAsso.Location = new System.Drawing.Point(0, 409);
            this.vCheckBoxAsso.Name = "vCheckBoxAsso";
            this.vCheckBoxAsso.Size = new System.Drawing.Size(239, 17);
            this.vCheckBoxAsso.TabIndex = 1;
            this.vCheckBoxAsso.Text = "Créer a&utomatiquement le fournisseur associé";
            this.vCheckBoxAsso.UseVisualStyleBackColor = false;
            // 
            // vContainer
            // 
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vContainer.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(693, 453);
            this.vContainer.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.avRechFileFourDef);
            this.tabPage1.Controls.Add(this.vCheckBoxAsso);
            this.tabPage1.Controls.Add(this.vPanel1);
            this.tabPage1.Controls.Add(this.vTabFormConteneur);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(685, 426);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Informations générales";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // avRechFileFourDef
            // 
            this.avRechFileFourDef.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileFourDef.Enabled = false;
            this.avRechFileFourDef.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileFourDef.IgnoreRef = "";
            this.avRechFileFourDef.Location = new System.Drawing.Point(473, 176);
            this.avRechFileFourDef.Name = "avRechFileFourDef";
            this.avRechFileFourDef.PreActiveRechereche = false;
            this.avRechFileFourDef.Size = new System.Drawing.Size(200, 21);
            this.avRechFileFourDef.SQLAddJointure = "LEFT JOIN lienfourmarque As lf ON(lf.no_fournisseur = fournisseur.no_fournisseur)" +
                "";
            this.avRechFileFourDef.TabIndex = 13;
            this.avRechFileFourDef.TableToUse = RenraLix.AvRechFile.table.Fournisseur;
            this.avRechFileFourDef.Titre = "";
            // 
            // ParamMarquesModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vContainer);
            this.MaximumSize = new System.Drawing.Size(693, 10000);
            this.MinimumSize = new System.Drawing.Size(693, 399);
            this.Name = "ParamMarquesModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(693, 453);
            this.Load += new System.EventHandler(this.ParamMarquesModif_Load);
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vGroupBoxCoordTel.ResumeLayout(false);
            this.vGroupBoxCoordTel.PerformLayout();
            this.vPanel1.ResumeLayout(false);
            this.vContainer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
