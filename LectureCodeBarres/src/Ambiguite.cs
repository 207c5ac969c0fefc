/*
 * When a search matches several kinds of item, this form lists the results, lets the user pick
 * one, and raises EventSelect with the chosen RetourRecherche before closing. The constructor
 * binds the result list to a BrowseInfo. BrowseInfo fills each row by TypeInformation: column 0
 * gets the type, column 1 a readable summary, and the slot after the last column the item itself.
 * A double-click on the list and the Select button both run vSelect_Click, while Cancel only
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using static LectureCodeBarres.QueVeuxTu;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using MelnoBex.Templates;
using Listes;


namespace LectureCodeBarres
{
	public partial class Ambiguite : ObnoTor.VForm
	{
		/// <summary>
		/// Raised only when a valid row is selected, so subscribers must attach before the form is
		/// shown.
		/// </summary>
		public event EventHandler<EventArgsSelect> EventSelect;
		private System.Collections.Generic.List<RetourRecherche> _Informations;

		#region fenêtre et initialisation

		public Ambiguite(System.Collections.Generic.List<RetourRecherche> Informations)
		{
			InitializeComponent();
			this._Informations = Informations;

			// Set after InitializeComponent, which creates bType, and before the list is bound, so
			// the type column is formatted with PEnum.
			bType.procStyle = ProcedureFormatage.PEnum;

			this.bList.Liste = Informations;
		}
		private void vAnnuler_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void vSelect_Click(object sender, System.EventArgs e)
		{
			// With no valid selection the form still closes without raising EventSelect, which
			// leaves the caller in the same state as a cancel.
			if (this.bList.SelectValide())
			{
				// The reference object is cast straight to RetourRecherche, so it must be one of
				// the bound items.
				RetourRecherche _Parametre = (RetourRecherche)this.bList.ChampDeReference;

				if (this.EventSelect != null)
				{
					this.EventSelect(this, new EventArgsSelect(_Parametre));
				}
			}
			this.Close();
		}

		#endregion
	}
	/// <summary>
	/// Carries the chosen result to EventSelect subscribers through a public field.
	/// </summary>
	public class EventArgsSelect : System.EventArgs
	{
		public RetourRecherche Parametre;

		public EventArgsSelect(RetourRecherche Parametre)
		{
			this.Parametre = Parametre;
		}
	}

    public class PluginLectureCode : PlugIns.Addons.PluginComportement
    {
        public PluginLectureCode(Type Type)
            : base("", Type)
        {
        }

    }

	public class BrowseInfo : BrowseMem<RetourRecherche>
	{
		public BrowseInfo()
			: base()
		{
			// Hooked in the constructor so every row built for the list gets its cells filled by
			// the handler below.
			this.AppelLigneParLigne += new TAppelLigneParLigne(BrowseAvecProc_AppelLigneParLigne);

		}

		void BrowseAvecProc_AppelLigneParLigne(System.Collections.Generic.List<RetourRecherche> Liste, RetourRecherche DonneeDansListe, BListViewItem Ligne)
		{
			TypeInformation _Type = DonneeDansListe.TypeInformation;
			// The slot just past the last column holds the whole item; with the two designer
			// columns that is index 2.
			Ligne.data[this.Columns.Count].donnee = DonneeDansListe;
			Ligne.data[0].donnee = new object[] { _Type };

			switch (_Type)
			{
				// Action rows get no summary text in column 1.
				case TypeInformation.Action:
					break;
				case TypeInformation.Article :
					RetourArticle _InfoArticle = (RetourArticle)DonneeDansListe;
					string _strInfoArticle = "";

					// The label is appended in parentheses only when Code is non-empty, with no
					// space before it, so model "A1" and label "Shirt" give "A1(Shirt)" before
					// styling.
					_strInfoArticle = FormatString.Style(_InfoArticle.Code_Modele);
					if(_InfoArticle.Code!="")
					{
						_strInfoArticle += String.Format("({0})", FormatString.Style(_InfoArticle.LibelleModele));
					}
					// Each of the four levels is appended after a space only when the user's
					// matching UNiveau setting is not -1 and the level text is non-empty.
					if (Parametre.CurrentUser.Params.Comportement.UNiveau1 != -1 && _InfoArticle.Niveau1 != "")
					{	
						_strInfoArticle += " "+FormatString.Style(_InfoArticle.Niveau1);
					}

					if (Parametre.CurrentUser.Params.Comportement.UNiveau2 != -1 && _InfoArticle.Niveau2 != "")
					{
						_strInfoArticle += " "+FormatString.Style(_InfoArticle.Niveau2);
					}

					if (Parametre.CurrentUser.Params.Comportement.UNiveau3 != -1 && _InfoArticle.Niveau3 != "")
					{
						_strInfoArticle += " "+FormatString.Style(_InfoArticle.Niveau3);
					}

					if (Parametre.CurrentUser.Params.Comportement.UNiveau4 != -1 && _InfoArticle.Niveau4 != "")
					{
						_strInfoArticle += " "+FormatString.Style(_InfoArticle.Niveau4);
					}

					if (_InfoArticle.LibelleCrit != "")
						_strInfoArticle += String.Format(" ({0})", FormatString.Style(_InfoArticle.LibelleCrit));

					// Unlike the other parts, the size is upper-cased in brackets rather than
					// passed to FormatString.Style.
					if (_InfoArticle.LibelleTaille != "")
						_strInfoArticle += String.Format(" [{0}]", _InfoArticle.LibelleTaille.ToUpper());

					Ligne.data[1].donnee = _strInfoArticle;
					break;
				case TypeInformation.Reglement:
					RetourReglement _InfoReglement= (RetourReglement)DonneeDansListe;
					Ligne.data[1].donnee = FormatString.Style(_InfoReglement.Libelle);
					break;
				case TypeInformation.Sous_famille:
					RetourSousFamille _InfoSSFamille = (RetourSousFamille)DonneeDansListe;
					Ligne.data[1].donnee = ProcedureFormatage.PSousFamille(
						Parametre.CurrentUser.Params,
						new object[] {
												_InfoSSFamille.Code_RFS,
												_InfoSSFamille.Libelle});
					break;
				case TypeInformation.Vendeur:
					RetourVendeur _InfoVendeur = (RetourVendeur)DonneeDansListe;
					Ligne.data[1].donnee = ProcedureFormatage.NomVendeur(
						Parametre.CurrentUser.Params,
						new string[] {
				Convert.ToString(_InfoVendeur.Code_Vendeur),
				_InfoVendeur.Nom,
				_InfoVendeur.Premon});
					break;
				case TypeInformation.Bon:
					RetourBon _InfoBon = (RetourBon)DonneeDansListe;
					// The current format is cloned so the changes stay local: the symbol comes
					// from the voucher, group separators are removed, and the user's decimal count
					// is used, so 1234.5 with two decimals prints its digits as 1234 and 50
					// without grouping.
					NumberFormatInfo CodeFormat = (NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
					CodeFormat.CurrencySymbol = _InfoBon.Symbole.Trim();
					CodeFormat.CurrencyGroupSeparator = "";
          CodeFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

					Ligne.data[1].donnee = String.Format(CodeFormat, "{0} d'un montant de {1:c} valable jusqu'au {2:D}",
					    EnumDescription.ReturnDescription(_InfoBon.Type_Bon),
						_InfoBon.Montant,
						_InfoBon.Date_Validite
						);

					break;
				case TypeInformation.CarteInterne:
					RetourCarteInterne _InfoCarteInterne = (RetourCarteInterne)DonneeDansListe;
					NumberFormatInfo Codeformat = (NumberFormatInfo)System.Globalization.NumberFormatInfo.CurrentInfo.Clone();
					Codeformat.CurrencySymbol = _InfoCarteInterne.SymboleMonataire.Trim();
					Codeformat.CurrencyGroupSeparator = "";
          Codeformat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

					Ligne.data[1].donnee = String.Format(Codeformat, "Carte pré-payée d'une valeur de {0:c} valable jusqu'au {1:D}",
						_InfoCarteInterne.Valeur,
						_InfoCarteInterne.Date_Validite
						);

					break;
				case TypeInformation.Client:
					RetourClient _InfoCarte = (RetourClient)DonneeDansListe;

					// No card number shows name and city, a card without a member number shows
					// only the card code, and a card with a member number shows all three.
					if (null == _InfoCarte.No_Carte || "" == _InfoCarte.No_Carte)
					{
						Ligne.data[1].donnee = String.Format("{0} ({1})",
						ProcedureFormatage.PMembre(Parametre.CurrentUser.Params,new object[] {
				_InfoCarte.Nom,
				_InfoCarte.Premon}), _InfoCarte.Ville);
					}
					else if (null == _InfoCarte.No_Membre || "" == _InfoCarte.No_Membre)
					{
						Ligne.data[1].donnee = String.Format("Carte : {0}", _InfoCarte.Code);
					}
					else
					{
            Ligne.data[1].donnee = String.Format("{0} ({1}) Carte : {2}",
						ProcedureFormatage.PMembre(Parametre.CurrentUser.Params,new object[] {
				_InfoCarte.Nom,
				_InfoCarte.Premon}), _InfoCarte.Ville, _InfoCarte.Code);
					}
					break;
			} 
		}
	}
}
