/*
 * Edits one account record of a member through a designer-built form: SetBrowseContext or
 * ReceiptSQLData fill the controls together with the member number and payment type fields.
 * CheckData validates the store and payment method and refreshes the payment type. InstructionAdd
 * and InstructionUpdate then build replication instructions from the control values. The payment
 * type written is whichever of ReceiptSQLData or CheckData set it last, and the member number
 * stays empty if neither SetBrowseContext nor ReceiptSQLData ran.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TemplateObjet.API;
using TemplateRecord;
using RepCommon;
using RepGestionBase ;
using Replication = RepGestionBase.Replication;
using GestionBase ;
using LoadResources ;
using MelnoBex;
using LanveTo;
using ObnoTor;
using RenraLix;
using Port;
using Parametre;
using LienSGBDM;
using LienSGBDM.UIs;


namespace Clients
	{
	/// <summary>
	/// Edits one row of table compte for a member, keyed by c.no_compte.
	/// </summary>
	public class ModifCompte : RecordSQLObject
		{
		/// <summary>
		/// Container that owns the designer components; filemembre is constructed with it, and
		/// Dispose releases it only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private VLabel vLabelNom;
		private AvRechFile avRechFileReglement;
		private VLabel vLabelReglement;
		private VLabel vLabelMagasin;
		private AvRechFile avRechFileMagasin;
		private AvDate avDatePaiement;
		private VLabel vLabelDate;
		private VGroupBox vGroupBoxMembre;
		private SchemaTextBox vTextBoxNom;
		private VLabel vLabelMontant;
		private AvRechFile avRechFileMonnaie;
		private VLabel vLabelMonnaie;
		private VLabel vLabelDifferee;
		private VGroupBox vGroupBoxCompte;
		private AvDateNull avDateNullDifferee;
		private SchemaTextBox vTextBoxPrenom;
		private VLabel vLabelPrenom;
		private SchemaNumericUpDown vNumericUpDownMontant;
		/// <summary>
		/// Schema for table membre that backs the surname and first-name boxes, while the amount is
		/// bound to TableSchema instead.
		/// </summary>
		private FileSchema filemembre;
		/// <summary>
		/// Member number passed as the first argument to Add.Compte and Update.Compte; set from the
		/// browse context or from column 8 of the query.
		/// </summary>
		string _No_Membre = "" ;
		/// <summary>
		/// Payment type loaded from column 9, then overwritten in CheckData with element 0 of the
		/// selected payment method's data.
		/// </summary>
		string _TypeReg = "" ;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose (bool disposing)
			{
			if (disposing && components != null)
				components.Dispose () ;
			base.Dispose (disposing) ;
			}

		/// <summary>
		/// Amount is bound to field rg with a range of 0 to 100 in steps of 1. The name boxes and
		/// the currency picker are disabled, so they only display values. SqlSelect is read from
		/// the resources.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifCompte));
			this.vGroupBoxCompte = new VGroupBox();
			this.vNumericUpDownMontant = new SchemaNumericUpDown();
			this.avDateNullDifferee = new AvDateNull();
			this.vLabelDifferee = new VLabel();
			this.vLabelMagasin = new VLabel();
			this.avRechFileReglement = new AvRechFile();
			this.avRechFileMagasin = new AvRechFile();
			this.vLabelReglement = new VLabel();
			this.avRechFileMonnaie = new AvRechFile();
			this.avDatePaiement = new AvDate();
			this.vLabelMonnaie = new VLabel();
			this.vLabelDate = new VLabel();
			this.vLabelMontant = new VLabel();
			this.vGroupBoxMembre = new VGroupBox();
			this.vTextBoxPrenom = new SchemaTextBox();
			this.vLabelPrenom = new VLabel();
			this.vTextBoxNom = new SchemaTextBox();
			this.vLabelNom = new VLabel();
			this.filemembre = new FileSchema(this.components);
			this.vGroupBoxCompte.SuspendLayout();
			this.vGroupBoxMembre.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBoxCompte
			// 
			this.vGroupBoxCompte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxCompte.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxCompte.Controls.Add(this.vNumericUpDownMontant);
			this.vGroupBoxCompte.Controls.Add(this.avDateNullDifferee);
			this.vGroupBoxCompte.Controls.Add(this.vLabelDifferee);
			this.vGroupBoxCompte.Controls.Add(this.vLabelMagasin);
			this.vGroupBoxCompte.Controls.Add(this.avRechFileReglement);
			this.vGroupBoxCompte.Controls.Add(this.avRechFileMagasin);
			this.vGroupBoxCompte.Controls.Add(this.vLabelReglement);
			this.vGroupBoxCompte.Controls.Add(this.avRechFileMonnaie);
			this.vGroupBoxCompte.Controls.Add(this.avDatePaiement);
			this.vGroupBoxCompte.Controls.Add(this.vLabelMonnaie);
			this.vGroupBoxCompte.Controls.Add(this.vLabelDate);
			this.vGroupBoxCompte.Controls.Add(this.vLabelMontant);
			this.vGroupBoxCompte.Location = new System.Drawing.Point(0, 74);
			this.vGroupBoxCompte.Name = "vGroupBoxCompte";
			this.vGroupBoxCompte.Size = new System.Drawing.Size(295, 158);
			this.vGroupBoxCompte.TabIndex = 1;
			this.vGroupBoxCompte.TabStop = false;
			this.vGroupBoxCompte.Text = "Compte";
			// 
			// vNumericUpDownMontant
			// 
			this.vNumericUpDownMontant.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownMontant.Champs = "rg";
			this.vNumericUpDownMontant.FileSchema = this.TableSchema;
			this.vNumericUpDownMontant.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownMontant.Increment = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.vNumericUpDownMontant.Location = new System.Drawing.Point(150, 83);
			this.vNumericUpDownMontant.Maximum = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.vNumericUpDownMontant.Minimum = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.vNumericUpDownMontant.Name = "vNumericUpDownMontant";
			this.vNumericUpDownMontant.Negatif = true;
			this.vNumericUpDownMontant.SelectionLength = 0;
			this.vNumericUpDownMontant.SelectionStart = 0;
			this.vNumericUpDownMontant.Size = new System.Drawing.Size(135, 21);
			this.vNumericUpDownMontant.TabIndex = 7;
			this.vNumericUpDownMontant.Value = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.vNumericUpDownMontant.ValueDouble = 0D;
			this.vNumericUpDownMontant.ValueInt = 0;
			// 
			// avDateNullDifferee
			// 
			this.avDateNullDifferee.BackColor = System.Drawing.SystemColors.Control;
			this.avDateNullDifferee.IsUsed = false;
			this.avDateNullDifferee.Location = new System.Drawing.Point(9, 126);
			this.avDateNullDifferee.Name = "avDateNullDifferee";
			this.avDateNullDifferee.Size = new System.Drawing.Size(135, 21);
			this.avDateNullDifferee.TabIndex = 9;
			// 
			// vLabelDifferee
			// 
			this.vLabelDifferee.AutoSize = true;
			this.vLabelDifferee.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDifferee.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDifferee.Location = new System.Drawing.Point(6, 110);
			this.vLabelDifferee.Name = "vLabelDifferee";
			this.vLabelDifferee.Size = new System.Drawing.Size(68, 13);
			this.vLabelDifferee.TabIndex = 8;
			this.vLabelDifferee.Text = "Date di&fférée";
			// 
			// vLabelMagasin
			// 
			this.vLabelMagasin.AutoSize = true;
			this.vLabelMagasin.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMagasin.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMagasin.Location = new System.Drawing.Point(6, 22);
			this.vLabelMagasin.Name = "vLabelMagasin";
			this.vLabelMagasin.Size = new System.Drawing.Size(47, 13);
			this.vLabelMagasin.TabIndex = 0;
			this.vLabelMagasin.Text = "&Magasin";
			// 
			// avRechFileReglement
			// 
			this.avRechFileReglement.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileReglement.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileReglement.IgnoreRef = "";
			this.avRechFileReglement.Location = new System.Drawing.Point(150, 39);
			this.avRechFileReglement.Name = "avRechFileReglement";
			this.avRechFileReglement.Size = new System.Drawing.Size(135, 21);
			this.avRechFileReglement.TabIndex = 3;
			this.avRechFileReglement.TableToUse = AvRechFile.table.ModeReglement;
			this.avRechFileReglement.Titre = "";
			// 
			// avRechFileMagasin
			// 
			this.avRechFileMagasin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileMagasin.IgnoreRef = "";
			this.avRechFileMagasin.Location = new System.Drawing.Point(9, 39);
			this.avRechFileMagasin.Name = "avRechFileMagasin";
			this.avRechFileMagasin.Size = new System.Drawing.Size(135, 21);
			this.avRechFileMagasin.TabIndex = 1;
			this.avRechFileMagasin.TableToUse = AvRechFile.table.Magasin;
			this.avRechFileMagasin.Titre = "";
			// 
			// vLabelReglement
			// 
			this.vLabelReglement.AutoSize = true;
			this.vLabelReglement.BackColor = System.Drawing.Color.Transparent;
			this.vLabelReglement.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelReglement.Location = new System.Drawing.Point(147, 22);
			this.vLabelReglement.Name = "vLabelReglement";
			this.vLabelReglement.Size = new System.Drawing.Size(58, 13);
			this.vLabelReglement.TabIndex = 2;
			this.vLabelReglement.Text = "&Règlement";
			// 
			// avRechFileMonnaie
			// 
			this.avRechFileMonnaie.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFileMonnaie.Enabled = false;
			this.avRechFileMonnaie.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFileMonnaie.IgnoreRef = "";
			this.avRechFileMonnaie.Location = new System.Drawing.Point(150, 126);
			this.avRechFileMonnaie.Name = "avRechFileMonnaie";
			this.avRechFileMonnaie.Size = new System.Drawing.Size(135, 21);
			this.avRechFileMonnaie.TabIndex = 11;
			this.avRechFileMonnaie.TableToUse = AvRechFile.table.Monnaie;
			this.avRechFileMonnaie.Titre = "";
			// 
			// avDatePaiement
			// 
			this.avDatePaiement.BackColor = System.Drawing.SystemColors.Control;
			this.avDatePaiement.DateMin = null;
			this.avDatePaiement.Location = new System.Drawing.Point(9, 83);
			this.avDatePaiement.Name = "avDatePaiement";
			this.avDatePaiement.Size = new System.Drawing.Size(135, 21);
			this.avDatePaiement.TabIndex = 5;
			// 
			// vLabelMonnaie
			// 
			this.vLabelMonnaie.AutoSize = true;
			this.vLabelMonnaie.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMonnaie.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMonnaie.Location = new System.Drawing.Point(147, 109);
			this.vLabelMonnaie.Name = "vLabelMonnaie";
			this.vLabelMonnaie.Size = new System.Drawing.Size(48, 13);
			this.vLabelMonnaie.TabIndex = 10;
			this.vLabelMonnaie.Text = "Monn&aie";
			// 
			// vLabelDate
			// 
			this.vLabelDate.AutoSize = true;
			this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDate.Location = new System.Drawing.Point(6, 66);
			this.vLabelDate.Name = "vLabelDate";
			this.vLabelDate.Size = new System.Drawing.Size(91, 13);
			this.vLabelDate.TabIndex = 4;
			this.vLabelDate.Text = "&Date de paiement";
			// 
			// vLabelMontant
			// 
			this.vLabelMontant.AutoSize = true;
			this.vLabelMontant.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMontant.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMontant.Location = new System.Drawing.Point(147, 65);
			this.vLabelMontant.Name = "vLabelMontant";
			this.vLabelMontant.Size = new System.Drawing.Size(46, 13);
			this.vLabelMontant.TabIndex = 6;
			this.vLabelMontant.Text = "&Montant";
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
			// filemembre
			// 
			this.filemembre.Table = "membre";
			// 
			// ModifCompte
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vGroupBoxCompte);
			this.Controls.Add(this.vGroupBoxMembre);
			this.IdTable = "c.no_compte";
			this.MinimumSize = new System.Drawing.Size(295, 232);
			this.Name = "ModifCompte";
			this.Size = new System.Drawing.Size(295, 232);
			this.SqlSelect = resources.GetString("$this.SqlSelect");
			this.vGroupBoxCompte.ResumeLayout(false);
			this.vGroupBoxCompte.PerformLayout();
			this.vGroupBoxMembre.ResumeLayout(false);
			this.vGroupBoxMembre.PerformLayout();
			this.ResumeLayout(false);
			}

		public ModifCompte()
			{
			InitializeComponent() ;
			}
		protected override string GetSQLTableName()
			{
			return "compte" ;	
			}
		protected override String GetTitleOnCreate()
			{
			return LoadResources.LoadPack.Translate ("Création d'un compte") ;
			}
		protected override String GetTitleOnUpdate()
			{
			return LoadResources.LoadPack.Translate ("Modification d'un compte") ;
			}
		/// <summary>
		/// Liaison avec le contexte de Browse
		/// </summary>
		public override void SetBrowseContext(object Data)
			{
			// Expects at least three strings: member number, surname, first name. Surname is shown
			// in upper case.
			string[] Donnees = (string[]) Data ;
			// Data that is not a string array throws InvalidCastException, and fewer than three
			// items throws IndexOutOfRangeException. For example, a surname of "abc" is shown as
			// "ABC".
			_No_Membre = Donnees[0] ;
			vTextBoxNom.Text = Donnees[1].ToUpper () ;
			vTextBoxPrenom.Text = FormatString.Style (Donnees[2]) ;
			}
		/// <summary>
		/// Réception des données en provenance du SQL
		/// </summary>
		protected override void ReceiptSQLData (string[] SqlDatas)
			{
			// Base handling runs first, then the controls are filled from the column values.
			base.ReceiptSQLData (SqlDatas) ;
			// Column positions follow the order of the query held in resources; changing that
			// query means renumbering these indexes, from 0 to 9.
			avRechFileMagasin.Choix = SqlDatas[0] ;
			avRechFileReglement.Choix = SqlDatas[1] ;	
			avDatePaiement.Date = StringSQL.FromSQLDateTime (SqlDatas[2])  ;
			// The amount text is converted with Convert.ToDecimal, which uses the current
			// culture's number format.
			vNumericUpDownMontant.Value = Convert.ToDecimal (SqlDatas[3]) ; 
			  // A null or empty deferred date from the query leaves the control unused, so saving
			  // writes null rather than a date.
			  if (SqlDatas[4] != null && SqlDatas[4] != "")
			  	avDateNullDifferee.Date = StringSQL.FromSQLDateTime (SqlDatas[4])  ;
			  else 
				avDateNullDifferee.IsUsed = false ;
			// A null surname column would throw at ToUpper.
			vTextBoxNom.Text = SqlDatas[5].ToUpper() ;	
			vTextBoxPrenom.Text = FormatString.Style (SqlDatas[6]) ;	
			avRechFileMonnaie.Choix = SqlDatas[7] ;
			_No_Membre = SqlDatas[8] ;
			_TypeReg = SqlDatas[9] ;
			}
		/// <summary>
		/// Initialise la monnaie par défaut à la création
		/// </summary>
		protected override void OnOpeningCreation()
			{
			// The base creation setup runs before the currency is preset, so the preset is applied
			// last.
			base.OnOpeningCreation () ;
			// On creation only the currency is preset from the user's behaviour settings; the
			// currency control is disabled, so the user cannot change it.
			avRechFileMonnaie.Choix = CurrentUser.Params.Comportement.MonnaieDefaut;
			}

		/// <summary>
		///  Filtrage lors de la  création-modification
		/// </summary>
		protected override bool CheckData()
			{
			// Result only accumulates failures, so every check still runs and each failing field
			// gets marked in one pass.
			bool	Result = true ;
			// Hotspot genéral (tous les champs *requis* sont ok ?)
			if (!avRechFileMagasin.CheckMustExist (true))
				Result = false ;
			// The payment method's data is read only inside the else branch, once the chosen
			// method is known to exist.
			if (!avRechFileReglement.CheckMustExist (true))
				Result = false ;
			else
				{
				// Payment type is refreshed from the chosen method here so the value written
				// follows the current choice, not the one loaded from the record.
				_TypeReg = ((object[]) avRechFileReglement.Donnees)[0].ToString () ;
				// Bit test on flag word at index 2 of the selected payment method's data: any of
				// the bits in this mask marks it as a cash receipt, which this form refuses. The
				// field is marked in error but the other checks still run.
				if ((Convert.ToInt32 (((object[]) avRechFileReglement.Donnees)[2]) & 2013265920) != 0) 
					// Reglement ne doit pas être un encaissement
					{
					// Creating a VCtrlHotSpot marks the payment method control with a message
					// code.
					new VCtrlHotSpot (avRechFileReglement, 150994957) ;
					Result = false ;
					}
				// A deferred date is accepted only when the payment method has flag bit 64 set;
				// with the date unused this check is skipped whatever the flags.
				if ((avDateNullDifferee.IsUsed) &&  
					(Convert.ToInt32 (((object[]) avRechFileReglement.Donnees)[2]) & 64) == 0) 
					// Reglement doit être demandée comme différé
					{
					new VCtrlHotSpot (avRechFileReglement, 150994964) ;
					Result = false ;
					}
								
				}

			// True only when no check above cleared the result.
			return Result ;
			}	

		// Zone d'écriture SQL ....................................................
		protected override Replication.Instruction InstructionAdd ()
			{
			// Both branches differ only in the last value: the deferred date when used, otherwise
			// null.
			if (avDateNullDifferee.IsUsed)
				return Add.Compte
					(_No_Membre,
					avRechFileMagasin.Choix,
					avRechFileReglement.Choix,
					"%nil%",
					avDatePaiement.Date,
					"%nil%",
					"%nil%",
					 _TypeReg,
					  vNumericUpDownMontant.Value,
					  avDateNullDifferee.Date) ;
			else
				return Add.Compte
					(_No_Membre,
					avRechFileMagasin.Choix,
					avRechFileReglement.Choix,
					"%nil%",
					avDatePaiement.Date,
					"%nil%",
					"%nil%",
					 _TypeReg,
					 vNumericUpDownMontant.Value,
					 null) ;
			}
		/// <summary>
		/// Both branches differ only in the deferred date passed, which is the control's date when
		/// used and null otherwise.
		/// </summary>
		protected override Replication.Instruction InstructionUpdate (string reference)
			{
			// Writes against _Reference, not the reference parameter, which is left unused here.
			if (avDateNullDifferee.IsUsed)
				return GestionBase.Update.Compte
					(_No_Membre,
					avRechFileMagasin.Choix,
					avRechFileReglement.Choix,
					"%nil%",
					avDatePaiement.Date,
					"%nil%",
					"%nil%",
					_TypeReg,
					vNumericUpDownMontant.Value,
					avDateNullDifferee.Date,
					_Reference.ToString ());
			else
				return GestionBase.Update.Compte
					(_No_Membre,
					avRechFileMagasin.Choix,
					avRechFileReglement.Choix,
					"%nil%",
					avDatePaiement.Date,
					"%nil%",
					"%nil%",
					_TypeReg,
					vNumericUpDownMontant.Value,
					null,
					_Reference.ToString ());
			}
		protected override Replication.Instruction InstructionDelete (string reference, string Quarantaine)
			{
			// Unlike the update, deletion passes the received reference and quarantine value
			// straight to Delete.Compte.
			return Delete.Compte (reference, Quarantaine) ;
			}

		}
	}
