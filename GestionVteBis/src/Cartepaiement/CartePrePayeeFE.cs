/*
 * Adds the Windows Forms steps to the prepaid-card logic. When a card article is recognised, it
 * shows messages and optional dialogs. When a card is presented, it checks it and asks for its
 * password. Results reach the caller through events rather than return values. EvValidation is
 * raised when the sale line's card data is accepted, and EvErreurDInsertion when the
 * extra-information dialog is not confirmed. EvValidationPassWord is raised when a presented card
 * passes every check.
 */
using System;
using GestionBase.ClassWrite;
using System.Windows.Forms;
using RepGestionSQL;
using TemplateObjet;
using System.Data;

namespace GestionVteBis.Cartepaiement
{
	public class CartePrePayeeFE : CartePrePayee
	{

		#region EventArgs
		public class EventArgsDetVte : EventArgs
		{
			public TDetVte DetVte;
			public EventArgsDetVte(TDetVte DetVte)
			{
				this.DetVte = DetVte;
			}
		}
		public class EventArgsSaisie : EventArgs
		{
			public TDetVte Detvte;
			public EventArgsSaisie(TDetVte Detvte)
			{
				this.Detvte = Detvte;
			}
		}
		public class EventArgsCarte : EventArgs
		{
			public LectureCodeBarres.QueVeuxTu.RetourCarteInterne CarteInterne;
			public EventArgsCarte(LectureCodeBarres.QueVeuxTu.RetourCarteInterne CarteInterne)
			{
				this.CarteInterne = CarteInterne;
			}
		}
		public event EventHandler<EventArgsDetVte> EvErreurDInsertion;
		public event EventHandler<EventArgsCarte> EvValidationPassWord;
		public event EventHandler<EventArgsSaisie> EvValidation;
		#endregion

		#region Constructeur
		public CartePrePayeeFE(TemplateObjet.ProgressTraitment Traitment, RepGestionSQL.ISqlConnectionsPool Pool, string No_Magasin)
			: base(Traitment, Pool, No_Magasin)
		{
		}
		public CartePrePayeeFE(TemplateObjet.ProgressTraitment Traitment, RepGestionSQL.SqlConnectionsPool Pool, IDbConnection Connection, string No_Magasin)
			: base(Traitment, Pool, Connection, No_Magasin)
		{
		}
		#endregion

		/// <summary>
		/// Returns the base result, so a recognised card that cannot be sold here still returns
		/// true, after the error message has been shown.
		/// </summary>
		public bool Identif(TDetVte Detvte, ref bool Valide, out OptionCP option, Form Form, DateTime DateVte, string No_Membre,
			string Code, string No_CP_Carte, string No_CP_Param, decimal Montant)
		{
			bool isOk = base.Identif(Detvte, ref Valide, out option);
			if (!Valide && isOk != false)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.Translate("Cette carte ne être vendue dans ce magasin!"),
					LoadResources.LoadPack.Translate("Erreur de saisie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (isOk)
			{
				DonneeCarteInterne Data = new DonneeCarteInterne();
				Data.DateDeb = DateVte;
				Data.No_Membre = No_Membre;
				Data.Code = Code;
				Data.Option = option;
				Data.No_CP_Carte = No_CP_Carte;
				Data.Date_Vte = DateVte;
				Data.Montant = Montant;

				// Clamps the amount when a maximum is set: with Montant 150 and MaxValue 100, the
				// card is recorded at 100.
				if (option.ValeurMax && Data.Montant > option.MaxValue)
					Data.Montant = option.MaxValue;

				// An empty No_CP_Param falls back to the param found by the line's No_Critmod.
				if (No_CP_Param != "")
					Data.No_CP_Param = No_CP_Param;
				else
					Data.No_CP_Param = DicCritModParam[Detvte.No_Critmod].No_Interne;

				Detvte.DonneeCarteInterne = Data;

				// Any of these four options needs more input, so the card data is replaced and
				// validation is raised only when the AddInfoCarte dialog closes with OK; any other
				// result raises EvErreurDInsertion.
				if (option.LierAvecAcheteur || option.DemanderDateDeb || option.DemanderLePW || option.ForceBarre)
				{
					AddInfoCarte IC = new AddInfoCarte(option, Data, DateVte);

					IC.ApresParentReactive += delegate(object sender, EventArgs e)
					{
						AddInfoCarte Add = (AddInfoCarte)sender;
						if (Add.DialogResult == DialogResult.OK)
						{
							Detvte.DonneeCarteInterne = Add.Ret;
							if (EvValidation != null)
								EvValidation(this, new EventArgsSaisie(Detvte));
						}
						else if (EvErreurDInsertion != null)
							EvErreurDInsertion(this, new EventArgsDetVte(Detvte));
					};
					IC.ShowOwned(Form);
				}
				else if (EvValidation != null)
					EvValidation(this, new EventArgsSaisie(Detvte));
			}
			return isOk;
		}
		/// <summary>
		/// Checks the card in a fixed order: store, start date, end date, balance, lock, then
		/// password. The first failure shows a message and returns without raising any event.
		/// </summary>
		public void ControlDuMotDePasse(Form Form, LectureCodeBarres.QueVeuxTu.RetourCarteInterne CarteInterne, DateTime DateVente, string No_Magasin)
		{
			bool Error = true;
			foreach (string No_MagVente in CarteInterne.No_Magasins)
			{
				if (No_Magasin == No_MagVente)
				{
					Error = false;
					break;
				}
			}
			if (Error)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.StringFormat("La carte pré-payée n'est pas valable dans ce magasin"), LoadResources.LoadPack.Translate("Carte pré-payée ignorée"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (DateVente < CarteInterne.Date_Depart)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.StringFormat("La carte pré-payée ne sera active qu'à partir du {0:d}", CarteInterne.Date_Depart),
					LoadResources.LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// A Date_Validite of DateTime.MinValue means no end date, so the expiry check is
			// skipped.
			if (DateVente > CarteInterne.Date_Validite
				&& CarteInterne.Date_Validite != DateTime.MinValue)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.StringFormat("La carte pré-payée n'est plus active depuis le {0:d}", CarteInterne.Date_Validite),
					LoadResources.LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (CarteInterne.Valeur <= 0)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.Translate("La carte pré-payée est vide"),
					LoadResources.LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (CarteInterne.Verrou)
			{
				MessageBox.Show(Form, LoadResources.LoadPack.Translate("La carte ne peut plus être utilisée"),
					LoadResources.LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// With a password set, EvValidationPassWord is raised only when the EntrePass dialog
			// closes with OK; with an empty password it is raised at once.
			if (CarteInterne.PW != "")
			{
				EntrePass Saisie = new EntrePass(CarteInterne.PW);
				Saisie.ApresParentReactive += delegate(object sender, EventArgs e)
				{
					Form F = (Form)sender;
					if (F.DialogResult == DialogResult.OK)
					{
						if (EvValidationPassWord != null)
							EvValidationPassWord(this, new EventArgsCarte(CarteInterne));
					}
				};
				Saisie.ShowOwned(Form);
				return;
			}
			if (EvValidationPassWord != null)
				EvValidationPassWord(this, new EventArgsCarte(CarteInterne));
		}

		/// <summary>
		/// Lets outside code raise EvValidation for a line, for example after it has finished its
		/// own input.
		/// </summary>
		public void OnEvValidation(TDetVte Detvte)
		{
			if (EvValidation != null)
				EvValidation(this, new EventArgsSaisie(Detvte));
		}
	}
}
