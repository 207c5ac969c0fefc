/*
 * Edits one bank record of the "banque" table in a WinForms panel whose create, load, check and
 * save hooks are called by the base class. On creation an empty TBanque is made and the country
 * picker takes the user's default. On update, ModificationTClassWrite loads a TBanque from the
 * reader and DataLoaded copies its fields into the controls. CheckData validates the input, and
 * Implementation writes the control values into the TBanque it is given.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex;

using Listes;

using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using LoadResources;

using GestionBase.ClassWrite;

using Parametre;

using ObnoTor;

#endregion

namespace BaseSetup
{
    public class ParamBanqueModif : TemplateRecord.RecordTClassWrite
	{
		#region --[code source généré par le concepteur de fiche - Visual .Net]-------
		
		private System.ComponentModel.IContainer components = null;

		private LienSGBDM.UIs.SchemaTextBox vTextBoxRaisonSociale;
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
		private RenraLix.AvRechFile avPays1;
		private MelnoBex.VGroupBox vGroupMain;
		/// <summary>
		/// Set by CreationTClassWrite or ModificationTClassWrite and read by DataLoaded, so it
		/// holds whichever record the last of those hooks produced.
		/// </summary>
		internal TBanque _Banque;
		
		protected override void Dispose( bool disposing )
		{
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Layout of vGroupMain and the panel is suspended while the twelve child controls are
		/// added, then resumed once at the end.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.browseColumnHeaderMarque1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeaderContact1 = new Browse.BrowseColumnHeader();
			this.avPays1 = new RenraLix.AvRechFile();
			this.vGroupMain = new MelnoBex.VGroupBox();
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
			this.vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Style;
			this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxVille.Champs = "ville";
			this.vTextBoxVille.FileSchema = this.TableSchema;
			this.vTextBoxVille.ForceColor = false;
			this.vTextBoxVille.Location = new System.Drawing.Point(214, 135);
			this.vTextBoxVille.Name = "vTextBoxVille";
			this.vTextBoxVille.Size = new System.Drawing.Size(111, 20);
			this.vTextBoxVille.TabIndex = 9;
			// 
			// vTextBoxCP
			// 
			this.vTextBoxCP.Champs = "code_postal";
			this.vTextBoxCP.FileSchema = this.TableSchema;
			this.vTextBoxCP.ForceColor = false;
			this.vTextBoxCP.Location = new System.Drawing.Point(84, 135);
			this.vTextBoxCP.Name = "vTextBoxCP";
			this.vTextBoxCP.Size = new System.Drawing.Size(74, 20);
			this.vTextBoxCP.TabIndex = 7;
			// 
			// vTextBoxAdr3
			// 
			this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr3.Champs = "adresse3";
			this.vTextBoxAdr3.FileSchema = this.TableSchema;
			this.vTextBoxAdr3.ForceColor = false;
			this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 109);
			this.vTextBoxAdr3.Name = "vTextBoxAdr3";
			this.vTextBoxAdr3.Size = new System.Drawing.Size(316, 20);
			this.vTextBoxAdr3.TabIndex = 5;
			// 
			// vTextBoxAdr2
			// 
			this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr2.Champs = "adresse2";
			this.vTextBoxAdr2.FileSchema = this.TableSchema;
			this.vTextBoxAdr2.ForceColor = false;
			this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 85);
			this.vTextBoxAdr2.Name = "vTextBoxAdr2";
			this.vTextBoxAdr2.Size = new System.Drawing.Size(316, 20);
			this.vTextBoxAdr2.TabIndex = 4;
			// 
			// vTextBoxAdr1
			// 
			this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxAdr1.Champs = "adresse1";
			this.vTextBoxAdr1.FileSchema = this.TableSchema;
			this.vTextBoxAdr1.ForceColor = false;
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
			this.vTextBoxRaisonSociale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vTextBoxRaisonSociale.Champs = "nom";
			this.vTextBoxRaisonSociale.FileSchema = this.TableSchema;
			this.vTextBoxRaisonSociale.ForceColor = false;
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
			this.browseColumnHeaderMarque1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.browseColumnHeaderContact1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeaderContact1.Width = 140;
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
			this.vGroupMain.Text = "Coordonnées de la banque";
			// 
			// ParamBanqueModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vGroupMain);
			this.MinimumSize = new System.Drawing.Size(332, 194);
			this.Name = "ParamBanqueModif";
			this.Size = new System.Drawing.Size(332, 194);
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		#region usages accessibles -----------------
		
		/// <summary>
        /// Nom de la banque
        /// </summary>
		public string NomBanque
		{
			// Reads the text box, so it returns the name as currently typed, including unsaved
			// edits, not the stored value.
			get	{	return vTextBoxRaisonSociale.Text;	}
		}
		
		/// <summary>
		/// The same reference that ModificationTClassWrite passes to TBanque.CreateBanque to load
		/// the record.
		/// </summary>
		public string NoBanque
		{
			// Null when _Reference is not a string.
			get {	return _Reference as string;	}
		}
		
		#endregion

		public ParamBanqueModif()
		{
			InitializeComponent();
		}

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

		/// <summary>
		/// Table name handed to the base class for this record type.
		/// </summary>
		protected override string GetSQLTableName()
		{
			return "banque";
		}

		protected override string GetTitleOnCreate()
		{
			// Titles go through LoadPack.Translate, so the French text acts as the lookup key.
			return LoadPack.Translate("Création d'une banque");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'une banque");
		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation();
			// Only new records get the user's default country; on update DataLoaded sets it from
			// the stored record.
			avPays1.Choix = CurrentUser.Params.Comportement.PaysDefaut;
		}

		protected override void OnOpeningUpdate()
		{
			// Adds nothing to the base behaviour.
			base.OnOpeningUpdate();
		}

		protected override TClassWrite CreationTClassWrite()
		{
			_Banque = new TBanque();
			return _Banque;
		}

		protected override TClassWrite ModificationTClassWrite( SQLDirectReader LoadingTraitment )
		{
			// _Banque must be set here before DataLoaded runs, since DataLoaded reads every field
			// from it.
			_Banque = TBanque.CreateBanque( _Reference as string, LoadingTraitment );
			return _Banque;
		}

		protected override void DataLoaded( object LoadedData )
		{
            // The bank name is appended to the group caption, so each further call to this method
            // appends it again.
            vGroupMain.Text += " " + _Banque.Nom;
			vTextBoxRaisonSociale.Text = _Banque.Nom;
			vTextBoxAdr1.Text = _Banque.Adresse1;
			vTextBoxAdr2.Text = _Banque.Adresse2;
			vTextBoxAdr3.Text = _Banque.Adresse3;
			vTextBoxCP.Text  = _Banque.Code_Postal;
			vTextBoxVille.Text = _Banque.Ville;
			// The stored country replaces the picker value, whatever it was before.
			avPays1.Choix = _Banque.No_Pays;
		}

		protected override bool CheckData()
		{
			bool res = true;
			// Each check runs on its own, so a missing country and an empty name are both flagged
			// in one pass rather than stopping at the first failure.
			if ( !avPays1.CheckMustExist( true ) ) res = false;
			// Only an exactly empty name is rejected; a name made of spaces passes.
			if ( vTextBoxRaisonSociale.Text == "" )
			{
				VCtrlHotSpot hotSpot = new VCtrlHotSpot( vTextBoxRaisonSociale, 150994945 );
				res = false;
			}
			// False if either the country check or the name check failed.
			return res;
		}

		protected override void Implementation( TClassWrite TModule )
		{
			// The `as` cast yields null if TModule is not a TBanque, and the next line would then
			// throw.
			TBanque banque = TModule as TBanque;
			banque.Nom = vTextBoxRaisonSociale.Text;
			banque.Adresse1 = vTextBoxAdr1.Text;
			banque.Adresse2 = vTextBoxAdr2.Text;
			banque.Adresse3 = vTextBoxAdr3.Text;
			banque.Code_Postal = vTextBoxCP.Text;
			banque.Ville = vTextBoxVille.Text;
			// Reads back the picker value, which started as PaysDefaut on creation or No_Pays on
			// update.
			banque.No_Pays = avPays1.Choix;
		}
		
		protected override Instruction InstructionDelete( string reference, string Quarantaine )
		{
			// Deletion is delegated to GestionBase.Delete.Banque with the reference and
			// Quarantaine passed through unchanged.
			return GestionBase.Delete.Banque( reference, Quarantaine );
		}
	}
}
