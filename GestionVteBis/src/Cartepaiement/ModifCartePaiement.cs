/*
 * Edits one prepaid payment card stored in table cp_carte. The base class builds the card record
 * through CreationTClassWrite or ModificationTClassWrite and fills the form through DataLoaded. It
 * then validates with CheckData and copies the fields back through Implementation. Choosing a card
 * type starts a background read of that type's settings into _CP_Param, which CheckData and
 * Implementation both depend on. After a new card is created, a label may be printed for it in the
 * background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignProgress;
using TemplateObjet;
using logger;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateRecord;
using ObnoTor;
using RenraLix;
using TelleLio;
using MelnoBex;

namespace GestionVteBis.Cartepaiement
{
	public class ModifCartePaiement : RecordTClassWrite
	{
		private IContainer components;

		private VLabel vLabel5;

		private SchemaTextBox vPass2;

		private SchemaTextBox vPass1;

		private VLabel vLabel4;

		private VTextBox vCodeBarre;

		private VLabel vLabel3;

		private VLabel vLabel2;

		private AvDate avDebut;

		private VLabel vLabel6;

		private AvRechFile avRechClient;

		private VLabel vLabel1;

		private SchemaNumericUpDown vMontant;

		private VLabel vLabel7;

		private AvDateNull avValidite;

		private AvRechFile avRechTypeCarte;

		private VLabel vLabel8;

		private VSeparator vSeparator1;

		private VCheckBox vVendue;

		private VCheckBox vVerrou;

		/// <summary>
		/// Set by CreationTClassWrite or ModificationTClassWrite. CheckData reads its Date_Emit, so
		/// one of them must have run before validation.
		/// </summary>
		private TCP_Carte _Carte;

		/// <summary>
		/// Null until a type-settings load succeeds. It is assigned only in
		/// Traitment_TraitmentComplete, so it can lag behind the type shown while a load is still
		/// running.
		/// </summary>
		private TCP_Param _CP_Param;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both password boxes are bound to the same "code" field. The amount box accepts 0 to 100
		/// whatever the type's own cap is. Vendue and Verrou start disabled, so they can be edited
		/// only once an existing card is loaded. The only wired events are the type choice
		/// validation and AfterCreation.
		/// </summary>
		private void InitializeComponent()
		{
			vLabel5 = new VLabel();
			vPass2 = new SchemaTextBox();
			vPass1 = new SchemaTextBox();
			vLabel4 = new VLabel();
			vCodeBarre = new VTextBox();
			vLabel3 = new VLabel();
			vLabel2 = new VLabel();
			avDebut = new AvDate();
			vLabel6 = new VLabel();
			avRechClient = new AvRechFile();
			vLabel1 = new VLabel();
			vMontant = new SchemaNumericUpDown();
			vLabel7 = new VLabel();
			avValidite = new AvDateNull();
			avRechTypeCarte = new AvRechFile();
			vLabel8 = new VLabel();
			vSeparator1 = new VSeparator();
			vVendue = new VCheckBox();
			vVerrou = new VCheckBox();
			SuspendLayout();
			vLabel5.BackColor = Color.Transparent;
			vLabel5.ForeColor = SystemColors.WindowText;
			vLabel5.Location = new Point(3, 217);
			vLabel5.Name = "vLabel5";
			vLabel5.Size = new Size(127, 21);
			vLabel5.TabIndex = 15;
			vLabel5.Text = "Réenter du m&ot de passe ";
			vLabel5.TextAlign = ContentAlignment.MiddleLeft;
			vPass2.Champs = "code";
			vPass2.FileSchema = TableSchema;
			vPass2.ForceColor = false;
			vPass2.Location = new Point(136, 217);
			vPass2.Name = "vPass2";
			vPass2.PasswordChar = '*';
			vPass2.Size = new Size(272, 20);
			vPass2.TabIndex = 16;
			vPass1.Champs = "code";
			vPass1.FileSchema = TableSchema;
			vPass1.ForceColor = false;
			vPass1.Location = new Point(136, 191);
			vPass1.Name = "vPass1";
			vPass1.PasswordChar = '*';
			vPass1.Size = new Size(272, 20);
			vPass1.TabIndex = 14;
			vLabel4.BackColor = Color.Transparent;
			vLabel4.ForeColor = SystemColors.WindowText;
			vLabel4.Location = new Point(3, 191);
			vLabel4.Name = "vLabel4";
			vLabel4.Size = new Size(127, 21);
			vLabel4.TabIndex = 13;
			vLabel4.Text = "&Mot de passe";
			vLabel4.TextAlign = ContentAlignment.MiddleLeft;
			vCodeBarre.ForceColor = false;
			vCodeBarre.Location = new Point(136, 148);
			vCodeBarre.Name = "vCodeBarre";
			vCodeBarre.Size = new Size(272, 20);
			vCodeBarre.TabIndex = 11;
			vLabel3.BackColor = Color.Transparent;
			vLabel3.ForeColor = SystemColors.WindowText;
			vLabel3.Location = new Point(3, 147);
			vLabel3.Name = "vLabel3";
			vLabel3.Size = new Size(127, 21);
			vLabel3.TabIndex = 10;
			vLabel3.Text = "&Code barres de la carte";
			vLabel3.TextAlign = ContentAlignment.MiddleLeft;
			vLabel2.BackColor = Color.Transparent;
			vLabel2.ForeColor = SystemColors.WindowText;
			vLabel2.Location = new Point(3, 67);
			vLabel2.Name = "vLabel2";
			vLabel2.Size = new Size(103, 21);
			vLabel2.TabIndex = 4;
			vLabel2.Text = "&Date de début";
			vLabel2.TextAlign = ContentAlignment.MiddleLeft;
			avDebut.BackColor = SystemColors.Control;
			avDebut.DateMin = null;
			avDebut.Location = new Point(136, 67);
			avDebut.Name = "avDebut";
			avDebut.Size = new Size(125, 21);
			avDebut.TabIndex = 5;
			vToolTip.SetToolTip(avDebut, "Date de début de validité de la carte");
			vLabel6.BackColor = Color.Transparent;
			vLabel6.ForeColor = SystemColors.WindowText;
			vLabel6.Location = new Point(3, 121);
			vLabel6.Name = "vLabel6";
			vLabel6.Size = new Size(103, 21);
			vLabel6.TabIndex = 8;
			vLabel6.Text = "&Client";
			vLabel6.TextAlign = ContentAlignment.MiddleLeft;
			avRechClient.BackColor = SystemColors.Control;
			avRechClient.FormSize = new Size(0, 0);
			avRechClient.IgnoreRef = "";
			avRechClient.Location = new Point(136, 121);
			avRechClient.Name = "avRechClient";
			avRechClient.Size = new Size(272, 21);
			avRechClient.TabIndex = 9;
			avRechClient.TableToUse = AvRechFile.table.Membre;
			avRechClient.Titre = "";
			vLabel1.BackColor = Color.Transparent;
			vLabel1.ForeColor = SystemColors.WindowText;
			vLabel1.Location = new Point(3, 94);
			vLabel1.Name = "vLabel1";
			vLabel1.Size = new Size(127, 21);
			vLabel1.TabIndex = 6;
			vLabel1.Text = "&Montant";
			vLabel1.TextAlign = ContentAlignment.MiddleLeft;
			vMontant.BackColor = SystemColors.Window;
			vMontant.Champs = "valeur";
			vMontant.FileSchema = TableSchema;
			vMontant.ForeColor = SystemColors.WindowText;
			vMontant.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			vMontant.Location = new Point(136, 94);
			vMontant.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			vMontant.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			vMontant.Name = "vMontant";
			vMontant.SelectionLength = 0;
			vMontant.SelectionStart = 0;
			vMontant.Size = new Size(125, 21);
			vMontant.TabIndex = 7;
			vMontant.Value = new decimal(new int[] { 0, 0, 0, 0 });
			vMontant.ValueDouble = 0.0;
			vMontant.ValueInt = 0;
			vLabel7.BackColor = Color.Transparent;
			vLabel7.ForeColor = SystemColors.WindowText;
			vLabel7.Location = new Point(3, 39);
			vLabel7.Name = "vLabel7";
			vLabel7.Size = new Size(103, 21);
			vLabel7.TabIndex = 2;
			vLabel7.Text = "Date de &validité";
			vLabel7.TextAlign = ContentAlignment.MiddleLeft;
			avValidite.BackColor = SystemColors.Control;
			avValidite.IsUsed = false;
			avValidite.Location = new Point(136, 39);
			avValidite.Name = "avValidite";
			avValidite.Size = new Size(125, 22);
			avValidite.TabIndex = 3;
			avRechTypeCarte.BackColor = SystemColors.Control;
			avRechTypeCarte.FormSize = new Size(0, 0);
			avRechTypeCarte.IgnoreRef = "";
			avRechTypeCarte.Location = new Point(136, 12);
			avRechTypeCarte.Name = "avRechTypeCarte";
			avRechTypeCarte.Size = new Size(272, 21);
			avRechTypeCarte.TabIndex = 1;
			avRechTypeCarte.TableToUse = AvRechFile.table.CartePaiement;
			avRechTypeCarte.Titre = "";
			avRechTypeCarte.DataValidated += avRechTypeCarte_DataValidated;
			vLabel8.BackColor = Color.Transparent;
			vLabel8.ForeColor = SystemColors.WindowText;
			vLabel8.Location = new Point(3, 12);
			vLabel8.Name = "vLabel8";
			vLabel8.Size = new Size(103, 21);
			vLabel8.TabIndex = 0;
			vLabel8.Text = "&Type de carte";
			vLabel8.TextAlign = ContentAlignment.MiddleLeft;
			vSeparator1.BackColor = SystemColors.Control;
			vSeparator1.ColorEnd = SystemColors.Control;
			vSeparator1.ColorStart = SystemColors.Control;
			vSeparator1.Location = new Point(6, 175);
			vSeparator1.Name = "vSeparator1";
			vSeparator1.Size = new Size(402, 10);
			vSeparator1.TabIndex = 12;
			vSeparator1.TabStop = false;
			vVendue.AutoSize = true;
			((CheckBox)vVendue).BackColor = Color.Transparent;
			vVendue.Enabled = false;
			vVendue.ImageFromIconPack = null;
			vVendue.Location = new Point(136, 243);
			vVendue.Name = "vVendue";
			vVendue.Size = new Size(63, 17);
			vVendue.TabIndex = 17;
			vVendue.Text = "Vendue";
			vVendue.UseVisualStyleBackColor = true;
			vVerrou.AutoSize = true;
			((CheckBox)vVerrou).BackColor = Color.Transparent;
			vVerrou.Enabled = false;
			vVerrou.ImageFromIconPack = null;
			vVerrou.Location = new Point(321, 243);
			vVerrou.Name = "vVerrou";
			vVerrou.Size = new Size(75, 17);
			vVerrou.TabIndex = 18;
			vVerrou.Text = "Verrouillée";
			vVerrou.UseVisualStyleBackColor = true;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(vVerrou);
			Controls.Add(vVendue);
			Controls.Add(vSeparator1);
			Controls.Add(vLabel8);
			Controls.Add(avRechTypeCarte);
			Controls.Add(avValidite);
			Controls.Add(vLabel7);
			Controls.Add(vMontant);
			Controls.Add(vLabel1);
			Controls.Add(vLabel5);
			Controls.Add(vPass2);
			Controls.Add(vPass1);
			Controls.Add(vLabel4);
			Controls.Add(vCodeBarre);
			Controls.Add(vLabel3);
			Controls.Add(vLabel2);
			Controls.Add(avDebut);
			Controls.Add(vLabel6);
			Controls.Add(avRechClient);
			Name = "ModifCartePaiement";
			Size = new Size(419, 272);
			AfterCreation += ModifCartePaiement_AfterCreation;
			ResumeLayout(false);
			PerformLayout();
		}

		public ModifCartePaiement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Opened from a customer's record (034 ListeCarteInterne), the context is that customer's
		/// number: the card's Client.
		/// </summary>
		public override void SetBrowseContext(object Data)
		{
			// A null context leaves the client search as it is. Any other value is cast to string
			// and throws if it is not one.
			if (Data != null)
			{
				avRechClient.Choix = (string)Data;
			}
		}

		protected override string GetSQLTableName()
		{
			// The same table name is used to pick the returned internal number in
			// ModifCartePaiement_AfterCreation.
			return "cp_carte";
		}

		/// <summary>
		/// The issue date is set at creation. CheckData uses it as the earliest allowed start date.
		/// </summary>
		protected override TClassWrite CreationTClassWrite()
		{
			_Carte = new TCP_Carte();
			_Carte.Date_Emit = DateTime.Now;
			return _Carte;
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'une carte pré-payée");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Modification d'une carte pré-payée");
		}

		protected override TClassWrite ModificationTClassWrite(SQLDirectReader LoadingTraitment)
		{
			// If _Reference is not a string, the "as" cast passes null to the loader.
			_Carte = TCP_Carte.CreateCP_Carte(_Reference as string, LoadingTraitment);
			return _Carte;
		}

		/// <summary>
		/// Fails when the card type is missing or its settings have not loaded. The amount cap
		/// applies only when a type is loaded. The date checks below run even if the type check
		/// fails, so every faulty field is flagged in one pass.
		/// </summary>
		protected override bool CheckData()
		{
			bool isAllCorrect = true;
			// The || short-circuits, so _CP_Param is dereferenced in the else branch only when it
			// is set.
			if (!avRechTypeCarte.CheckMustExist(true) || _CP_Param == null)
			{
				isAllCorrect = false;
			}
			else if (_CP_Param.OptionCarte.ValeurMax && vMontant.Value > _CP_Param.OptionCarte.MaxValue)
			{
				// For example, with ValeurMax on and MaxValue 50, an amount of 60 is flagged on
				// the amount box.
				new VCtrlHotSpot(vMontant, new UEG_Error(150994963, LoadPack.Translate("Le montant est trop grand pour la carte")));
				isAllCorrect = false;
			}
			// Start date may not fall before the issue date, compared by day only. It may pass the
			// validity date only when a validity date is set.
			if (avDebut.Date.Date < _Carte.Date_Emit.Date || (avValidite.IsUsed && avDebut.Date.Date > avValidite.Date.Date))
			{
				// For example, a card issued on the 10th with a start date of the 9th is flagged
				// here, whatever the times of day.
				new VCtrlHotSpot(avDebut, 150994945);
				isAllCorrect = false;
			}
			// Both fields empty means no password. Otherwise the two entries must match exactly.
			if (vPass1.Text != "" || vPass2.Text != "")
			{
				if (vPass1.Text != vPass2.Text)
				{
					// For example, "abc" in the first box and an empty second box is flagged on
					// the second box.
					new VCtrlHotSpot(vPass2, 150995019);
					isAllCorrect = false;
				}
			}
			return isAllCorrect;
		}

		protected override void DataLoaded(object LoadedData)
		{
			TCP_Carte loadeCarte = (TCP_Carte)LoadedData;
			vCodeBarre.Text = loadeCarte.CodeBarre.Code;
			vMontant.Value = loadeCarte.Valeur;
			// Filling both boxes with the stored code lets CheckData pass unless the user edits
			// only one of them.
			vPass1.Text = loadeCarte.Code;
			vPass2.Text = loadeCarte.Code;
			avDebut.Date = loadeCarte.Date_Depart;
			if (loadeCarte.No_Membre != "" && loadeCarte.No_Membre != "%nil%")
			{
				avRechClient.Choix = loadeCarte.No_Membre;
			}
			avRechTypeCarte.Choix = loadeCarte.No_Cp_Param;
			// A MinValue validity date leaves the validity box unused.
			if (loadeCarte.Date_Validite != DateTime.MinValue)
			{
				avValidite.Date = loadeCarte.Date_Validite;
				avValidite.IsUsed = true;
			}
			vVendue.Checked = loadeCarte.Vendue;
			vVerrou.Checked = loadeCarte.Verrou;
			// Barcode and type are locked on an existing card. The sold and locked flags are
			// opened for editing only here.
			vCodeBarre.Enabled = false;
			avRechTypeCarte.Enabled = false;
			vVendue.Enabled = true;
			vVerrou.Enabled = true;
		}

		protected override void Implementation(TClassWrite TModule)
		{
			TCP_Carte carte = (TCP_Carte)TModule;
			// The entered barcode is stored first, and the mask from the type settings is applied
			// to it afterwards.
			carte.CodeBarre.Code = vCodeBarre.Text;
			// With no type settings loaded, the barcode mask and value are left untouched.
			if (_CP_Param != null)
			{
				if (!_CP_Param.OptionCarte.EncodageDefaut)
				{
					carte.CodeBarre.AutoCodeBarres.Masque = _CP_Param.OptionCarte.FormatCode;
				}
				else
				{
					carte.CodeBarre.AutoCodeBarres.Masque = "27<id>______<key>";
				}
				// Only a new card, with an empty No_Interne, has its value recalculated from the
				// type's options. An existing card keeps the entered amount as is.
				if (carte.No_Interne == "")
				{
					carte.Valeur = TCP_Carte.RecalculValeur(vMontant.Value, _CP_Param.OptionCarte, carte.Date_Emit);
				}
				else
				{
					carte.Valeur = vMontant.Value;
				}
			}
			// CheckData has already made both entries equal, so the first box alone is stored;
			// empty boxes store an empty code.
			carte.Code = vPass1.Text;
			carte.Date_Depart = avDebut.Date;
			// An empty client choice is stored as "%nil%". DataLoaded treats that value like an
			// empty one when filling the client search.
			if (avRechClient.Choix != "")
			{
				carte.No_Membre = avRechClient.Choix;
			}
			else
			{
				carte.No_Membre = "%nil%";
			}
			carte.No_Cp_Param = avRechTypeCarte.Choix;
			if (avValidite.IsUsed)
			{
				carte.Date_Validite = avValidite.Date;
			}
			else
			{
				// MinValue stands for "no validity date". DataLoaded and the type loader both test
				// for it.
				carte.Date_Validite = DateTime.MinValue;
			}
			carte.Vendue = vVendue.Checked;
			carte.Verrou = vVerrou.Checked;
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// The delete passes the card reference and the quarantine argument straight to the
			// shared delete builder.
			return GestionBase.Delete.CP_Carte(reference, Quarantaine);
		}

		/// <summary>
		/// The choice is copied before the background work starts, so the reader always uses the
		/// value validated now.
		/// </summary>
		private void avRechTypeCarte_DataValidated(object sender, EventArgs e)
		{
			string no_cp_param = avRechTypeCarte.Choix;
			// The settings are read off the UI thread, and the result comes back through the
			// completion handler.
			Traitment _Traitment = new Traitment();
			_Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				// Each validation opens its own reader over the shared connection list.
				SQLDirectReader _SQLDirectReader = new SQLDirectReader(SGBDM.ListeConnexions);
				_SQLDirectReader.RawTraitement += delegate(SQLDirectReader Reader)
				{
					Reader.ContextReturnData = new object[1]
					{
						TCP_Param.CreateCP_Param(no_cp_param, Reader)
					};
				};
				_SQLDirectReader.Execute(Source);
				// The reader's result is copied onto the task so that the completion handler can
				// read it.
				Source.ContextReturnData = _SQLDirectReader.ContextReturnData;
			};
			_Traitment.TraitmentComplete += Traitment_TraitmentComplete;
			// The form that holds this control is the owner of the background task.
			_Traitment.BeginExecute(FindForm());
		}

		/// <summary>
		/// Prints a card label only when that printing option is on and the creation returned a
		/// non-empty internal number.
		/// </summary>
		private void ModifCartePaiement_AfterCreation(object sender, EventArgsNoReturns e)
		{
			if (!ImpressionDirect.ParamIDirect.OptionIDirect.EltronCarte)
			{
				return;
			}
			// Only the internal number returned for cp_carte is used, and null or empty means
			// nothing to print.
			string returnNo_Interne = e.NoReturns.ReturnNo_Interne("cp_carte");
			if (returnNo_Interne != null && returnNo_Interne != "")
			{
				Traitment printTraitment = new Traitment();
				printTraitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCarte.PrintEtiquetteCarteInterne(returnNo_Interne, Source);
				};
				// The print task is owned by the main window rather than by this control's form.
				printTraitment.BeginExecute(WindowsManager.Manager.MainWindow);
			}
		}

		/// <summary>
		/// Runs when the type load ends. A failed load clears _CP_Param, which makes CheckData
		/// reject the entry until a type loads again.
		/// </summary>
		private void Traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				// Index 0 matches the one-element array built by the reader callback.
				_CP_Param = (TCP_Param)((object[])Source.ContextReturnDatas)[0];
				// Validity is recomputed from today each time a type is chosen. If the type yields
				// MinValue, the validity box is switched off.
				avValidite.Date = TCP_Carte.DateValidite(_CP_Param.OptionCarte, DateTime.Now);
				avValidite.IsUsed = avValidite.Date != DateTime.MinValue;
			}
			else
			{
				_CP_Param = null;
			}
		}
	}
}
