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

		private TCP_Carte _Carte;

		private TCP_Param _CP_Param;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
			((System.Windows.Forms.Control)(object)this).SuspendLayout();
			vLabel5.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel5).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel5).Location = new Point(3, 217);
			((System.Windows.Forms.Control)(object)vLabel5).Name = "vLabel5";
			((System.Windows.Forms.Control)(object)vLabel5).Size = new Size(127, 21);
			((System.Windows.Forms.Control)(object)vLabel5).TabIndex = 15;
			((System.Windows.Forms.Control)(object)vLabel5).Text = "Réenter du m&ot de passe ";
			((Label)(object)vLabel5).TextAlign = ContentAlignment.MiddleLeft;
			vPass2.Champs = "code";
			vPass2.FileSchema = TableSchema;
			((VTextBox)vPass2).ForceColor = false;
			((System.Windows.Forms.Control)(object)vPass2).Location = new Point(136, 217);
			((System.Windows.Forms.Control)(object)vPass2).Name = "vPass2";
			((TextBox)(object)vPass2).PasswordChar = '*';
			((System.Windows.Forms.Control)(object)vPass2).Size = new Size(272, 20);
			((System.Windows.Forms.Control)(object)vPass2).TabIndex = 16;
			vPass1.Champs = "code";
			vPass1.FileSchema = TableSchema;
			((VTextBox)vPass1).ForceColor = false;
			((System.Windows.Forms.Control)(object)vPass1).Location = new Point(136, 191);
			((System.Windows.Forms.Control)(object)vPass1).Name = "vPass1";
			((TextBox)(object)vPass1).PasswordChar = '*';
			((System.Windows.Forms.Control)(object)vPass1).Size = new Size(272, 20);
			((System.Windows.Forms.Control)(object)vPass1).TabIndex = 14;
			vLabel4.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel4).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel4).Location = new Point(3, 191);
			((System.Windows.Forms.Control)(object)vLabel4).Name = "vLabel4";
			((System.Windows.Forms.Control)(object)vLabel4).Size = new Size(127, 21);
			((System.Windows.Forms.Control)(object)vLabel4).TabIndex = 13;
			((System.Windows.Forms.Control)(object)vLabel4).Text = "&Mot de passe";
			((Label)(object)vLabel4).TextAlign = ContentAlignment.MiddleLeft;
			((VTextBox)vCodeBarre).ForceColor = false;
			((System.Windows.Forms.Control)(object)vCodeBarre).Location = new Point(136, 148);
			((System.Windows.Forms.Control)(object)vCodeBarre).Name = "vCodeBarre";
			((System.Windows.Forms.Control)(object)vCodeBarre).Size = new Size(272, 20);
			((System.Windows.Forms.Control)(object)vCodeBarre).TabIndex = 11;
			vLabel3.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel3).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel3).Location = new Point(3, 147);
			((System.Windows.Forms.Control)(object)vLabel3).Name = "vLabel3";
			((System.Windows.Forms.Control)(object)vLabel3).Size = new Size(127, 21);
			((System.Windows.Forms.Control)(object)vLabel3).TabIndex = 10;
			((System.Windows.Forms.Control)(object)vLabel3).Text = "&Code barres de la carte";
			((Label)(object)vLabel3).TextAlign = ContentAlignment.MiddleLeft;
			vLabel2.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel2).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel2).Location = new Point(3, 67);
			((System.Windows.Forms.Control)(object)vLabel2).Name = "vLabel2";
			((System.Windows.Forms.Control)(object)vLabel2).Size = new Size(103, 21);
			((System.Windows.Forms.Control)(object)vLabel2).TabIndex = 4;
			((System.Windows.Forms.Control)(object)vLabel2).Text = "&Date de début";
			((Label)(object)vLabel2).TextAlign = ContentAlignment.MiddleLeft;
			((VUserControl)avDebut).BackColor = SystemColors.Control;
			avDebut.DateMin = null;
			((System.Windows.Forms.Control)(object)avDebut).Location = new Point(136, 67);
			((System.Windows.Forms.Control)(object)avDebut).Name = "avDebut";
			((System.Windows.Forms.Control)(object)avDebut).Size = new Size(125, 21);
			((System.Windows.Forms.Control)(object)avDebut).TabIndex = 5;
			vToolTip.SetToolTip((System.Windows.Forms.Control)(object)avDebut, "Date de début de validité de la carte");
			vLabel6.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel6).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel6).Location = new Point(3, 121);
			((System.Windows.Forms.Control)(object)vLabel6).Name = "vLabel6";
			((System.Windows.Forms.Control)(object)vLabel6).Size = new Size(103, 21);
			((System.Windows.Forms.Control)(object)vLabel6).TabIndex = 8;
			((System.Windows.Forms.Control)(object)vLabel6).Text = "&Client";
			((Label)(object)vLabel6).TextAlign = ContentAlignment.MiddleLeft;
			((VUserControl)avRechClient).BackColor = SystemColors.Control;
			((AvRecherche)avRechClient).FormSize = new Size(0, 0);
			((AvRecherche)avRechClient).IgnoreRef = "";
			((System.Windows.Forms.Control)(object)avRechClient).Location = new Point(136, 121);
			((System.Windows.Forms.Control)(object)avRechClient).Name = "avRechClient";
			((System.Windows.Forms.Control)(object)avRechClient).Size = new Size(272, 21);
			((System.Windows.Forms.Control)(object)avRechClient).TabIndex = 9;
			((AvRechFile)avRechClient).TableToUse = AvRechFile.table.Membre;
			((AvRecherche)avRechClient).Titre = "";
			vLabel1.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel1).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel1).Location = new Point(3, 94);
			((System.Windows.Forms.Control)(object)vLabel1).Name = "vLabel1";
			((System.Windows.Forms.Control)(object)vLabel1).Size = new Size(127, 21);
			((System.Windows.Forms.Control)(object)vLabel1).TabIndex = 6;
			((System.Windows.Forms.Control)(object)vLabel1).Text = "&Montant";
			((Label)(object)vLabel1).TextAlign = ContentAlignment.MiddleLeft;
			((VNumericUpDown)vMontant).BackColor = SystemColors.Window;
			vMontant.Champs = "valeur";
			vMontant.FileSchema = TableSchema;
			((VNumericUpDown)vMontant).ForeColor = SystemColors.WindowText;
			SchemaNumericUpDown obj = vMontant;
			int[] array = new int[4];
			array[0] = 1;
			((VNumericUpDown)obj).Increment = new decimal(array);
			((System.Windows.Forms.Control)(object)vMontant).Location = new Point(136, 94);
			SchemaNumericUpDown obj2 = vMontant;
			int[] array2 = new int[4];
			array2[0] = 100;
			((VNumericUpDown)obj2).Maximum = new decimal(array2);
			SchemaNumericUpDown obj3 = vMontant;
			int[] array3 = new int[4];
			((VNumericUpDown)obj3).Minimum = new decimal(array3);
			((System.Windows.Forms.Control)(object)vMontant).Name = "vMontant";
			((VNumericUpDown)vMontant).SelectionLength = 0;
			((VNumericUpDown)vMontant).SelectionStart = 0;
			((System.Windows.Forms.Control)(object)vMontant).Size = new Size(125, 21);
			((System.Windows.Forms.Control)(object)vMontant).TabIndex = 7;
			SchemaNumericUpDown obj4 = vMontant;
			int[] array4 = new int[4];
			((VNumericUpDown)obj4).Value = new decimal(array4);
			((VNumericUpDown)vMontant).ValueDouble = 0.0;
			((VNumericUpDown)vMontant).ValueInt = 0;
			vLabel7.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel7).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel7).Location = new Point(3, 39);
			((System.Windows.Forms.Control)(object)vLabel7).Name = "vLabel7";
			((System.Windows.Forms.Control)(object)vLabel7).Size = new Size(103, 21);
			((System.Windows.Forms.Control)(object)vLabel7).TabIndex = 2;
			((System.Windows.Forms.Control)(object)vLabel7).Text = "Date de &validité";
			((Label)(object)vLabel7).TextAlign = ContentAlignment.MiddleLeft;
			((VUserControl)avValidite).BackColor = SystemColors.Control;
			avValidite.IsUsed = false;
			((System.Windows.Forms.Control)(object)avValidite).Location = new Point(136, 39);
			((System.Windows.Forms.Control)(object)avValidite).Name = "avValidite";
			((System.Windows.Forms.Control)(object)avValidite).Size = new Size(125, 22);
			((System.Windows.Forms.Control)(object)avValidite).TabIndex = 3;
			((VUserControl)avRechTypeCarte).BackColor = SystemColors.Control;
			((AvRecherche)avRechTypeCarte).FormSize = new Size(0, 0);
			((AvRecherche)avRechTypeCarte).IgnoreRef = "";
			((System.Windows.Forms.Control)(object)avRechTypeCarte).Location = new Point(136, 12);
			((System.Windows.Forms.Control)(object)avRechTypeCarte).Name = "avRechTypeCarte";
			((System.Windows.Forms.Control)(object)avRechTypeCarte).Size = new Size(272, 21);
			((System.Windows.Forms.Control)(object)avRechTypeCarte).TabIndex = 1;
			((AvRechFile)avRechTypeCarte).TableToUse = AvRechFile.table.CartePaiement;
			((AvRecherche)avRechTypeCarte).Titre = "";
			((AvRecherche)avRechTypeCarte).DataValidated += avRechTypeCarte_DataValidated;
			vLabel8.BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vLabel8).ForeColor = SystemColors.WindowText;
			((System.Windows.Forms.Control)(object)vLabel8).Location = new Point(3, 12);
			((System.Windows.Forms.Control)(object)vLabel8).Name = "vLabel8";
			((System.Windows.Forms.Control)(object)vLabel8).Size = new Size(103, 21);
			((System.Windows.Forms.Control)(object)vLabel8).TabIndex = 0;
			((System.Windows.Forms.Control)(object)vLabel8).Text = "&Type de carte";
			((Label)(object)vLabel8).TextAlign = ContentAlignment.MiddleLeft;
			((VUserControl)vSeparator1).BackColor = SystemColors.Control;
			vSeparator1.ColorEnd = SystemColors.Control;
			vSeparator1.ColorStart = SystemColors.Control;
			((System.Windows.Forms.Control)(object)vSeparator1).Location = new Point(6, 175);
			((System.Windows.Forms.Control)(object)vSeparator1).Name = "vSeparator1";
			((System.Windows.Forms.Control)(object)vSeparator1).Size = new Size(402, 10);
			((System.Windows.Forms.Control)(object)vSeparator1).TabIndex = 12;
			((System.Windows.Forms.Control)(object)vSeparator1).TabStop = false;
			((System.Windows.Forms.Control)(object)vVendue).AutoSize = true;
			((CheckBox)vVendue).BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vVendue).Enabled = false;
			((VCheckBox)vVendue).ImageFromIconPack = null;
			((System.Windows.Forms.Control)(object)vVendue).Location = new Point(136, 243);
			((System.Windows.Forms.Control)(object)vVendue).Name = "vVendue";
			((System.Windows.Forms.Control)(object)vVendue).Size = new Size(63, 17);
			((System.Windows.Forms.Control)(object)vVendue).TabIndex = 17;
			((System.Windows.Forms.Control)(object)vVendue).Text = "Vendue";
			((ButtonBase)vVendue).UseVisualStyleBackColor = true;
			((System.Windows.Forms.Control)(object)vVerrou).AutoSize = true;
			((CheckBox)vVerrou).BackColor = Color.Transparent;
			((System.Windows.Forms.Control)(object)vVerrou).Enabled = false;
			((VCheckBox)vVerrou).ImageFromIconPack = null;
			((System.Windows.Forms.Control)(object)vVerrou).Location = new Point(321, 243);
			((System.Windows.Forms.Control)(object)vVerrou).Name = "vVerrou";
			((System.Windows.Forms.Control)(object)vVerrou).Size = new Size(75, 17);
			((System.Windows.Forms.Control)(object)vVerrou).TabIndex = 18;
			((System.Windows.Forms.Control)(object)vVerrou).Text = "Verrouillée";
			((ButtonBase)vVerrou).UseVisualStyleBackColor = true;
			((ContainerControl)this).AutoScaleDimensions = new SizeF(6f, 13f);
			((ContainerControl)this).AutoScaleMode = AutoScaleMode.Font;
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vVerrou);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vVendue);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vSeparator1);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel8);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)avRechTypeCarte);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)avValidite);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel7);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vMontant);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel1);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel5);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vPass2);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vPass1);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel4);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vCodeBarre);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel3);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel2);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)avDebut);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)vLabel6);
			((System.Windows.Forms.Control)(object)this).Controls.Add((System.Windows.Forms.Control)(object)avRechClient);
			((System.Windows.Forms.Control)(object)this).Name = "ModifCartePaiement";
			((System.Windows.Forms.Control)(object)this).Size = new Size(419, 272);
			AfterCreation += ModifCartePaiement_AfterCreation;
			((System.Windows.Forms.Control)(object)this).ResumeLayout(false);
			((System.Windows.Forms.Control)(object)this).PerformLayout();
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
			if (Data != null)
			{
				((AvRecherche)avRechClient).Choix = (string)Data;
			}
		}

		protected override string GetSQLTableName()
		{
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
			if (!((AvRecherche)avRechTypeCarte).CheckMustExist(true) || _CP_Param == null)
			{
				isAllCorrect = false;
			}
			else if (_CP_Param.OptionCarte.ValeurMax && vMontant.Value > _CP_Param.OptionCarte.MaxValue)
			{
				new VCtrlHotSpot(vMontant, new UEG_Error(150994963, LoadPack.Translate("Le montant est trop grand pour la carte")));
				isAllCorrect = false;
			}
			// Start date may not fall before the issue date, compared by day only. It may pass the
			// validity date only when a validity date is set.
			if (avDebut.Date.Date < _Carte.Date_Emit.Date || (avValidite.IsUsed && avDebut.Date.Date > avValidite.Date.Date))
			{
				new VCtrlHotSpot(avDebut, 150994945);
				isAllCorrect = false;
			}
			// Both fields empty means no password. Otherwise the two entries must match exactly.
			if (vPass1.Text != "" || vPass2.Text != "")
			{
				if (vPass1.Text != vPass2.Text)
				{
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
			vPass1.Text = loadeCarte.Code;
			vPass2.Text = loadeCarte.Code;
			avDebut.Date = loadeCarte.Date_Depart;
			if (loadeCarte.No_Membre != "" && loadeCarte.No_Membre != "%nil%")
			{
				((AvRecherche)avRechClient).Choix = loadeCarte.No_Membre;
			}
			((AvRecherche)avRechTypeCarte).Choix = loadeCarte.No_Cp_Param;
			// A MinValue validity date leaves the validity box unused.
			if (loadeCarte.Date_Validite != DateTime.MinValue)
			{
				avValidite.Date = loadeCarte.Date_Validite;
				avValidite.IsUsed = true;
			}
			((CheckBox)vVendue).Checked = loadeCarte.Vendue;
			((CheckBox)vVerrou).Checked = loadeCarte.Verrou;
			((System.Windows.Forms.Control)(object)vCodeBarre).Enabled = false;
			((AvRecherche)avRechTypeCarte).Enabled = false;
			((System.Windows.Forms.Control)(object)vVendue).Enabled = true;
			((System.Windows.Forms.Control)(object)vVerrou).Enabled = true;
		}

		protected override void Implementation(TClassWrite TModule)
		{
			TCP_Carte carte = (TCP_Carte)TModule;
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
			carte.Code = vPass1.Text;
			carte.Date_Depart = avDebut.Date;
			// An empty client choice is stored as "%nil%". DataLoaded treats that value like an
			// empty one when filling the client search.
			if (((AvRecherche)avRechClient).Choix != "")
			{
				carte.No_Membre = ((AvRecherche)avRechClient).Choix;
			}
			else
			{
				carte.No_Membre = "%nil%";
			}
			carte.No_Cp_Param = ((AvRecherche)avRechTypeCarte).Choix;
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
			return GestionBase.Delete.CP_Carte(reference, Quarantaine);
		}

		/// <summary>
		/// The choice is copied before the background work starts, so the reader always uses the
		/// value validated now.
		/// </summary>
		private void avRechTypeCarte_DataValidated(object sender, EventArgs e)
		{
			string no_cp_param = ((AvRecherche)avRechTypeCarte).Choix;
			Traitment _Traitment = new Traitment();
			_Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader _SQLDirectReader = new SQLDirectReader(SGBDM.ListeConnexions);
				_SQLDirectReader.RawTraitement += delegate(SQLDirectReader Reader)
				{
					TCP_Param tCP_Param = TCP_Param.CreateCP_Param(no_cp_param, Reader);
					Reader.ContextReturnData = new object[1]
					{
						tCP_Param
					};
				};
				_SQLDirectReader.Execute(Source);
				Source.ContextReturnData = _SQLDirectReader.ContextReturnData;
			};
			_Traitment.TraitmentComplete += Traitment_TraitmentComplete;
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
			string returnNo_Interne = e.NoReturns.ReturnNo_Interne("cp_carte");
			if (returnNo_Interne != null && returnNo_Interne != "")
			{
				Traitment printTraitment = new Traitment();
				printTraitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCarte.PrintEtiquetteCarteInterne(returnNo_Interne, Source);
				};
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
