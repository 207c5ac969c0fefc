/*
 * Dialog that completes a prepaid card's data: the three-argument constructor copies a
 * DonneeCarteInterne into the controls and enables fields according to OptionCP, Shown loads the
 * amount within any configured maximum, and Ok validates the password, start date, amount and
 * optional barcode before writing the accepted values back and exposing them through Ret. Create
 * and Modify open a client record window whose validation feeds the chosen reference back into the
 * client search. The handlers read _OptionCP and _Avant, which only that constructor sets.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;
using LienSGBDM.UIs;
using RenraLix;
using GestionBase.ClassWrite;
using Listes;
using logger;
using LoadResources;
using TemplateObjet.API;

namespace GestionVteBis.Cartepaiement
{
	public partial class AddInfoCarte : VForm
	{
		/// <summary>
		/// Card data received from the caller; fields are overwritten and handed back through Ret
		/// only when every check in vOk_Click passes.
		/// </summary>
		DonneeCarteInterne _Avant;
		public DonneeCarteInterne Ret;
		OptionCP _OptionCP;
		DateTime _DateVte;

		public AddInfoCarte()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			// Starts as Cancel, so the dialog reports Cancel unless vOk_Click reaches its OK
			// branch.
			DialogResult = DialogResult.Cancel;

		}
		public AddInfoCarte(OptionCP OptionCP, DonneeCarteInterne Avant, DateTime DateVte)
			: this()
		{
			_OptionCP = OptionCP;
			_Avant = Avant;
			avDate1.Date = Avant.DateDeb;
			schemaTextBox1.Text = Avant.MotDePasse;
			schemaTextBox2.Text = Avant.MotDePasse;
			vTextBox1.Text = Avant.Code;
			if (Avant.No_Membre != "")
				avRechClient.Choix = Avant.No_Membre;
			_DateVte = DateVte;
			avDate1.Enabled = _OptionCP.DemanderDateDeb;
			schemaTextBox1.Enabled = _OptionCP.DemanderLePW;
			schemaTextBox2.Enabled = _OptionCP.DemanderLePW;
			vTextBox1.Enabled = _OptionCP.ForceBarre;
			// Shown applies this maximum again before it sets the value.
			if (_OptionCP.ValeurMax)
				vValeur.Maximum = _OptionCP.MaxValue;
			else
				vValeur.Maximum = decimal.MaxValue;

		}
		private void avRechClient_DataValidated(object sender, EventArgs e)
		{
			// Modify is usable only while a client is selected.
			if (avRechClient.Choix != "")
				vModifier.Enabled = true;
			else
				vModifier.Enabled = false;

		}
		private void vCreer_Click(object sender, EventArgs e)
		{

			IBrowseRecordFormTemplate Record = new Clients.ClientsModif();
			VForm Fenetre = Record.CreateRecordWindow(FindForm());
			Fenetre.Owner = FindForm();
			Fenetre.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
			Record.LoadData("");
		}
		private void vModifier_Click(object sender, EventArgs e)
		{
			if (avRechClient.Choix != "")
			{


				IBrowseRecordFormTemplate Record = new Clients.ClientsModif();
				VForm Fenetre = Record.CreateRecordWindow(FindForm());
				Fenetre.Owner = FindForm();
				Fenetre.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
				Record.LoadData(avRechClient.Choix);
			}
		}
		private void Window_ApresParentReactive(object sender, EventArgs e)
		{
			// The sender is the record window; the chosen client changes only if that record was
			// validated there.
			IBrowseRecordFormTemplate Record = (sender as IBrowseRecordFormTemplateContainer).GetContain();

			if (Record.GetIfRecordValidated())
			{
				avRechClient.Choix = (string)Record.GetActiveReference();
			}
		}

		private void vOk_Click(object sender, EventArgs e)
		{
			bool Err = false;
			if (_OptionCP.DemanderLePW)
				if (schemaTextBox1.Text == "")
				{
					new VCtrlHotSpot(schemaTextBox1, (int)GBXHelpErrorCode.Champs_Obligatoire);
					Err = true;
				}
				else if (schemaTextBox1.Text != schemaTextBox2.Text)
				{
					new VCtrlHotSpot(schemaTextBox2, (int)GBXHelpErrorCode.Mot_De_Passe_Different);
					Err = true;
				}

			// A start date earlier than the sale date is rejected.
			if (_DateVte > avDate1.Date)
			{
				new VCtrlHotSpot(avDate1, (int)GBXHelpErrorCode.Champs_Obligatoire);
				Err = true;
			}
			if (vValeur.Value <= 0)
			{
				new VCtrlHotSpot(vValeur, (int)GBXHelpErrorCode.Champs_Obligatoire);
				Err = true;
			}
			if (_OptionCP.ForceBarre)
			{
				// Surrounding spaces and leading zeros are dropped before the check, e.g. " 00123
				// " becomes "123"; the untrimmed text is what gets stored.
				string Code = vTextBox1.Text.Trim().TrimStart('0');
				if (!Ean13.Numeric(Code))
				{
					new VCtrlHotSpot(vTextBox1, new UEG_Error((int)GBXHelpErrorCode.Code_Barre_Non_Numerique,
						LoadPack.Translate("Le code barres n'est pas numérique")));
					Err = true;
				}
				else if (!Ean13.VerificationKey(Code))
				{
					// The error shows the key Ean13.CalCulKey computes over all but the last
					// digit.
					new VCtrlHotSpot(vTextBox1, new UEG_Error((int)GBXHelpErrorCode.Code_Barre_Non_Numerique, Ean13.CalCulKey(Code.Substring(0, Code.Length - 1))));
					Err = true;
				}
			}

			// Cancel stays in place when any check failed; OK is set only after all pass.
			DialogResult = DialogResult.Cancel;
			if (Err)
				return;
			DialogResult = DialogResult.OK;
			if (_OptionCP.DemanderDateDeb)
				_Avant.DateDeb = avDate1.Date;
			if (_OptionCP.DemanderLePW)
				_Avant.MotDePasse = schemaTextBox1.Text;
			if (_OptionCP.ForceBarre)
				_Avant.Code = vTextBox1.Text;
			_Avant.No_Membre = avRechClient.Choix;
			// With a maximum set, the stored amount is clipped to it, e.g. 150 with MaxValue 100
			// stores 100.
			if (_OptionCP.ValeurMax)
			{
				if (vValeur.Value > _OptionCP.MaxValue)
					_Avant.Montant = _OptionCP.MaxValue;
				else
					_Avant.Montant = vValeur.Value;
			}
			else
				_Avant.Montant = vValeur.Value;

			Ret = _Avant;
			Close();
		}

		private void vAnnuler_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void AddInfoCarte_Shown(object sender, EventArgs e)
		{
			if (_OptionCP.ValeurMax)
			{
				vValeur.Maximum = _OptionCP.MaxValue;
				// Same clipping for display: a saved amount of 150 with MaxValue 100 shows as 100.
				if (_Avant.Montant > _OptionCP.MaxValue)
					vValeur.Value = _OptionCP.MaxValue;
				else
					vValeur.Value = _Avant.Montant;
			}
			else
				vValeur.Value = _Avant.Montant;
		}


	}
}
