using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using TemplateObjet;
using DesignProgress;

using RepCommon;
using PlugIns;
using RepGestionSQL;
using static PlugIns.Addons.PluginComportement;

#if ! HISRETAIL && ! UIREPORTCODEBARRES
using Parametre;
using ExtractionWindow;
#endif

namespace LectureCodeBarres
{
	public class QueVeuxTu
	{
		#region Variables globales

		#region RetourRecherche

		public abstract class RetourRecherche
		{
			public TypeInformation TypeInformation = TypeInformation.Action;

			public object Tag;

			public abstract string Cle();
		}

		public class RetourArticle : RetourRecherche
		{
			#region Variables

			public TAction Action = TAction.Article;

			public string No_CritMod = "";
			public string No_Modele = "";
			public string No_LibTaille = "";
			public string Code = "";
			public string Code_Modele = "";
			public string LibelleModele = "";
			public string Niveau1 = "";
			public string Niveau2 = "";
			public string Niveau3 = "";
			public string Niveau4 = "";
			public string LibelleCrit = "";
			public string LibelleTaille = "";
			public string CodeEan = "";

			public TTypeDeCode TypeCode;
			public int Stock;
			public TypeQuarantaine Quarantaine;
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}-{2}", (int)Action, No_CritMod, No_LibTaille);
			}
#endregion
}

		public class RetourBon : RetourRecherche
		{
			#region Variables

			public TTypeDeCode TypeDeCode = TTypeDeCode.Bon;

			public string No_Bon = "";
			public TType_Bon Type_Bon = TType_Bon.Avoir;
			public decimal Montant;
			public string Symbole = "";
			public DateTime Date_Validite = DateTime.MinValue;
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_Bon);
			}
#endregion
}

		public class RetourCarteInterne : RetourRecherche
		{
			#region Variables

			public string No_CP_Carte = "";
			public string No_CP_Param = "";
			public string No_Membre = "";
			public decimal Valeur;
			public string PW = "";
			public DateTime Date_Validite = DateTime.MinValue;
			public DateTime Date_Depart = DateTime.MinValue;
			public bool Vendue;
			public bool Verrou;
			public string SymboleMonataire = "";
			public string Code = "";
			public List<string> No_Magasins = new List<string>();
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_CP_Carte);
			}
#endregion
}

		public class RetourClient : RetourRecherche
		{
			#region Variables

			public int Type = -1;
			public string No_Membre = "";
			public string No_Carte = "";
			public string Nom = "";
			public string Premon = "";
			public string Ville = "";
			public string Code = "";
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_Carte);
			}
#endregion
}

		public class RetourReglement : RetourRecherche
		{
			#region Variables

			public string No_Reglement = "";
			public string Type_Reg = "";
			public string Libelle = "";
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_Reglement);
			}
#endregion
}

		public class RetourSousFamille : RetourRecherche
		{
			#region Variables

			public string No_Sous_Famille = "";
			public string Code_RFS = "";
			public string Libelle = "";
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_Sous_Famille);
			}
#endregion
}

		public class RetourVendeur : RetourRecherche
		{
			#region Variables

			public string No_Vendeur = "";
			public int Code_Vendeur;
			public string Nom = "";
			public string Premon = "";
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)TypeInformation, No_Vendeur);
			}
#endregion
}

		public class RetourAction : RetourRecherche
		{
			#region Variables

			public TAction Action = TAction.Multiplicateur;
			#endregion

#region Fonctions
			public override string Cle()
			{
				return string.Format("{0}-{1}", (int)Action, "");
			}
#endregion
}

		public class RetourMultiplicateur : RetourAction
		{
			public int Facteur;
		}

		public class ParamPlugRecherche
		{
			public object Params;
			public string TypeName = "";
		}

		#endregion

		private List<RetourRecherche> _Informations = new List<RetourRecherche>();

		public readonly Traitment Traitment;

		public Control _Control;
		public readonly Form Form;

		public readonly Traitment.TraitmentCompleteEventHandler TraitmentCompleteEventHandler;

		private string _CEstMoiQueTuRecherche = "";

		[Flags]
		public enum TAction
		{
			Indeterminer = 0x0000,
			Retour = 0x0001,
			Solde = 0x0002,
			Modification = 0x0004,
			Client = 0x0008,
			Article = 0x0010,
			Reglement = 0x0020,
			Multiplicateur = 0x0040,
			Sous_famille = 0x0080,
			Bon = 0x0100,
			Vendeur = 0x0200,
			Modele = 0x400,
			ArticleModele = 0x800,
			Promo = 0x1000,
			Defectueux = 0x2000,
            CarteInterne = 0x4000,
            // Named by 093 Ventes and produced by no search here: items sold without stock (tokens,
            // deposits; OVentes.AddArticle), codes known only in purchases, sales, inventories or
            // the trace (OVentes), and the till's own entry modes (OVentes'
            // MiseAJourAprèsChoixCouleur: manual markdowns and signed sales).
            Jeton = 0x8000,
            Consigne = 0x10000,
            EnAchat = 0x20000,
            EnVente = 0x40000,
            EnInventaire = 0x80000,
            Trace = 0x100000,
            SoldeManuelPositif = 0x200000,
            SoldeManuelNegatif = 0x400000,
            VenteNegative = 0x800000,
            SoldeNégatif = 0x1000000,
            VentePositive = 0x2000000,
		}
        public TAction Action;

		public enum TypeInformation
		{
			[DescriptionAttribute("Article")]
			Article = 0,
			[DescriptionAttribute("Client")]
			Client = 1,
			[DescriptionAttribute("Sous-Famille")]
			Sous_famille = 2,
			[DescriptionAttribute("Bon")]
			Bon = 3,
			[DescriptionAttribute("Règlement")]
			Reglement = 4,
			[DescriptionAttribute("Vendeur")]
			Vendeur = 5,
			[DescriptionAttribute("Action")]
            Action = 6,
			[DescriptionAttribute("Carte pre-payée")]
            CarteInterne = 7,

		}
		public readonly char Multiplicateur = '*';
		public readonly char Retour = 'R';
		public readonly char Modification = 'M';
		public readonly char Solde = 'S';
		public readonly char Client = 'C';
		public readonly char Separateur = '*';
		public readonly char Article = 'A';
		public readonly char Reglement = 'G';
		public readonly char Sous_famille = 'T';
		public readonly char Bon = 'B';
		public readonly char Vendeur = 'V';
		public readonly char Modele = 'L';
		public readonly char ArticleModele = 'W';
		public readonly char Promo = 'P';
		public readonly char Defectueux = 'D';
		public readonly char CartePrePayer = 'Y';

		#endregion

		#region Constructeur

		public QueVeuxTu()
		{
			Multiplicateur = LoadResources.LoadPack.Translate("* Code Multiplicateur")[0];
			Retour = LoadResources.LoadPack.Translate("R Code Retour")[0];
			Defectueux = LoadResources.LoadPack.Translate("D Défectueux")[0];
			Modification = LoadResources.LoadPack.Translate("M Code Modification")[0];
			Solde = LoadResources.LoadPack.Translate("S Code Solde")[0];
			Promo = LoadResources.LoadPack.Translate("P Promotion")[0];
			Client = LoadResources.LoadPack.Translate("C Code Client")[0];
			Separateur = LoadResources.LoadPack.Translate("* Code Separateur")[0];
			Article = LoadResources.LoadPack.Translate("A Code Article")[0];
			Reglement = LoadResources.LoadPack.Translate("G Code Reglement")[0];
			Sous_famille = LoadResources.LoadPack.Translate("T Code sous_famille")[0];
			Bon = LoadResources.LoadPack.Translate("B Code Bon")[0];
			Vendeur = LoadResources.LoadPack.Translate("V Code Vendeur")[0];
			Modele = LoadResources.LoadPack.Translate("L Modeles")[0];
			ArticleModele = LoadResources.LoadPack.Translate("W Article ou Modeles")[0];
			CartePrePayer = LoadResources.LoadPack.Translate("Y Carte pré-payée")[0];

			Traitment = new Traitment();
			Traitment.TraitmentProc += new Traitment.TraitmentEventHandler(_Traitment_TraitmentProc_Rechercher);
			Traitment.QuietTime = 5000;
		}

		public QueVeuxTu(Control Control, Form Form, Traitment.TraitmentCompleteEventHandler TraitmentComplete)
			:this()
		{
			_Control = Control;
			this.Form = Form;
			this.TraitmentCompleteEventHandler = TraitmentComplete;
			Traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(_Traitment_TraitmentComplete);
		}

		#endregion

		#region Propriétés

		public string No_Magasin
		{
			get
			{
				return _No_Magasin;
			}

			set
			{
				_No_Magasin = value;
			}
		}

		private string _No_Magasin = "0";
		#endregion

        #region Rechercher

		public string CEstMoiQueTuRecherche
		{
			get
			{
				return _CEstMoiQueTuRecherche;
			}
		}

        public string ChampRecherche = "";

        private List<ParamPlugRecherche> _ParamsPlug = new List<ParamPlugRecherche>();

		public List<ParamPlugRecherche> ParamsPlug
		{
			get
			{
				return _ParamsPlug;
			}
		}

		public List<RetourRecherche> Informations
		{
			get
			{
				return _Informations;
			}
		}

		public void Rechercher(string CEstMoiQueTuRecherche)
		{
			_CEstMoiQueTuRecherche = CEstMoiQueTuRecherche;
			Traitment.ContextData = CEstMoiQueTuRecherche;
			Traitment.ContextReturnData = this;

			Traitment.Cancel();
			Traitment.BeginExecute(Form);
		}

		private void _Traitment_TraitmentProc_Rechercher(Traitment Source, ProgressStats Stats)
		{
			string _CodeBarreSearch = StringSQL.AddSlash((Source.ContextData as string).ToLower());

			int facteur = 0;

			if (_CodeBarreSearch != "")
			{
				char _Char_1;
				char _Char_2 = ' ';
				int colunm = _CodeBarreSearch.IndexOf(Separateur);

				Action = TAction.Indeterminer;

				_Char_1 = char.ToUpper(_CodeBarreSearch[0]);

				if (_CodeBarreSearch.Length > 1)
					_Char_2 = char.ToUpper(_CodeBarreSearch[1]);

                ChampRecherche = _CodeBarreSearch.Trim();

                _Informations.Clear();

				if (Defectueux == _Char_1 && Solde == _Char_2)
				{
					string param = _CodeBarreSearch.Substring(2);

					if (colunm == 2 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
                        Action = TAction.Solde | TAction.Defectueux;
                        ChampRecherche = param;
					}
				}
				else if (Defectueux == _Char_1 && Promo == _Char_2)
				{
					string param = _CodeBarreSearch.Substring(2);

					if (colunm == 2 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Promo | TAction.Defectueux;
                        ChampRecherche = param;
					}
				}

				if (Retour == _Char_1 && Solde == _Char_2)
				{
					string param = _CodeBarreSearch.Substring(2);

					if (colunm == 2 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Retour | TAction.Solde;
                        ChampRecherche = param;
					}
				}
				else if (Retour == _Char_1 && Promo == _Char_2)
				{
					string param = _CodeBarreSearch.Substring(2);

					if (colunm == 2 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Retour | TAction.Promo;
                        ChampRecherche = param;
					}
				}
				else if (Multiplicateur == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsInt64(param) && param.Length >= 1)
					{
						Action = TAction.Multiplicateur;
						facteur = Convert.ToInt32(param);
					}
				}
				else if (Retour == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Retour;
                        ChampRecherche = param;
					}
				}
				else if (Defectueux == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Defectueux;
                        ChampRecherche = param;
					}
				}
				else if (Modification == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Modification;
                        ChampRecherche = param;
					}
				}
				else if (Solde == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Solde;
                        ChampRecherche = param;
					}
				}
				else if (Promo == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Promo;
                        ChampRecherche = param;
					}
				}
				else if (Client == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Client;
                        ChampRecherche = param;
					}
				}
                else if (CartePrePayer == _Char_1)
                {
                    string param = _CodeBarreSearch.Substring(1);

                    if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
                    {
                        Action = TAction.CarteInterne;
                        ChampRecherche = param;
                    }
                }
				else if (Article == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Article;
                        ChampRecherche = param;
					}
				}
				else if (Vendeur == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param))
					{
						Action = TAction.Vendeur;
                        ChampRecherche = param;
					}
				}
				else if (Bon == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1 || TemplateObjet.API.FormatString.IsNumeric(param) && param.Length > 1)
					{
						Action = TAction.Bon;
                        ChampRecherche = param;
					}
				}
				else if (Reglement == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1)
					{
						Action = TAction.Reglement;
                        ChampRecherche = param;
					}
				}
				else if (Modele == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1)
					{
						Action = TAction.Modele;
                        ChampRecherche = param;
					}
				}
				else if (ArticleModele == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1)
					{
						Action = TAction.ArticleModele;
                        ChampRecherche = param;
					}
				}
				else if (Sous_famille == _Char_1)
				{
					string param = _CodeBarreSearch.Substring(1);

					if (colunm == 1)
					{
						Action = TAction.Sous_famille;
                        ChampRecherche = param;
					}
				}

                ChampRecherche = ChampRecherche.TrimStart(Separateur);

				if ((Action & (TAction.Retour | TAction.Solde | TAction.Modification | TAction.Article | TAction.Promo | TAction.Defectueux)) != TAction.Indeterminer)
				{
                    if (ParamCodeBarres.OptionCodeBarres.Partiel 
                        && ChampRecherche[ChampRecherche.Length - 1] != '\'')
					{
                        _RechercheArticlePartiel(ChampRecherche.Trim().TrimStart('0'), Action);
					}

                    _RechercheArticle(ChampRecherche.TrimStart('0'), Action);
				}
				else
				{
					if (Action == TAction.Modele)
					{
                        _RechercheArticleText(ChampRecherche, Action);
					}
					else if (Action == TAction.ArticleModele)
					{
                        if (ParamCodeBarres.OptionCodeBarres.Partiel 
                            && ChampRecherche[ChampRecherche.Length - 1] != '\'')
						{
                            _RechercheArticlePartiel(ChampRecherche.Trim().TrimStart('0'), Action);
						}

                        _RechercheArticle(ChampRecherche.TrimStart('0'), TAction.Article);

						if (_Informations.Count == 0)
						{
                            _RechercheArticleText(ChampRecherche, TAction.Modele);
						}
					}
					else if (Action == TAction.Client)
					{
                        _RechercherClient(ChampRecherche.TrimStart('0'));

                        if (!TemplateObjet.API.FormatString.IsNumeric(ChampRecherche))
						{
                            _RechercherClientText(ChampRecherche);
						}
					}
                    else if (Action == TAction.CarteInterne)
                    {
                        _RechercherCarteInterne(ChampRecherche.TrimStart('0'));
                    }
					else if (Action == TAction.Sous_famille)
					{
                        _RechercherSous_famille(ChampRecherche);
					}
					else if (Action == TAction.Bon)
					{
                        _RechercherBon(ChampRecherche.TrimStart('0'));
					}
					else if (Action == TAction.Multiplicateur)
					{
						RetourMultiplicateur retour = new RetourMultiplicateur();

						retour.TypeInformation = TypeInformation.Action;
						retour.Facteur = facteur;

						_Informations.Add(retour);
					}
					else if (Action == TAction.Reglement)
					{
                        _RechercherReglement(ChampRecherche);
					}
					else if (Action == TAction.Vendeur)
					{
                        _RechercherVendeur(ChampRecherche.TrimStart('0'));

                        if (!TemplateObjet.API.FormatString.IsNumeric(ChampRecherche))
						{
                            _RechercherVendeurText(ChampRecherche);
						}
					}
					else if (Action == TAction.Indeterminer)
					{
                        if (ParamCodeBarres.OptionCodeBarres.Partiel 
                            && ChampRecherche[ChampRecherche.Length - 1] != '\'')
						{
                            _RechercheArticlePartiel(ChampRecherche.Trim().TrimStart('0'), Action);
						}

                        _RechercheArticle(ChampRecherche.TrimStart('0'), Action);
                        _RechercherClient(ChampRecherche.TrimStart('0'));
                        _RechercherCarteInterne(ChampRecherche.TrimStart('0'));
                        _RechercherBon(ChampRecherche.TrimStart('0'));
                        _RechercherVendeur(ChampRecherche.TrimStart('0'));
                        _RechercherReglement(ChampRecherche);
                        _RechercherSous_famille(ChampRecherche);

						if (_Informations.Count == 0)
						{
                            if (!TemplateObjet.API.FormatString.IsNumeric(ChampRecherche))
							{
                                _RechercherClientText(ChampRecherche);
                                _RechercherVendeurText(ChampRecherche);
                                _RechercherReglementText(ChampRecherche);
                                _RechercherSous_familleText(ChampRecherche);
							}

                            _RechercheArticleText(ChampRecherche, Action);
						}
					}
				}
			}
		}

		#region Recherche Vendeurs

		private void _RechercherVendeurText(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}','-1', v.no_vendeur, v.code_vendeur, '', v.code_vendeur, v.nom, v.prenom, {1} " +
				"FROM vendeur AS v " +
				"WHERE v.quarantaine = 0 ", (int)TypeInformation.Vendeur, "{0}");

			string _Champ = "v.nom, v.prenom";

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _CalculQuery(_Query, _Champ));
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercherClientText(string pChampRecherche)
		{
			string mixtejoin = "";
			string mixtecondition = "";
			int count = 0;

			foreach (string mot in pChampRecherche.Split(' '))
			{
				if (mot != "")
				{
					mixtejoin += String.Format("LEFT JOIN re_client AS r{0} ON(r{0}.no_membre = m.no_membre) ", count);
					mixtecondition += String.Format("AND r{0}.champ LIKE '{1}%'", count, mot.Trim());

					count++;
				}
			}

			string _Query = string.Format("SELECT '{0}','-1', m.no_membre,c.no_carte,'', m.nom, m.prenom, ad.ville, co.code " +
				"FROM membre AS m " +
				"LEFT JOIN carte AS c ON(m.no_membre = c.no_membre) " +
				"LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) " +
				"LEFT JOIN code AS co ON(co.no_code = cc.no_code) " +
				"LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient) " +
				"LEFT JOIN adresses AS ad ON(ad.no_adresses = fc.no_adresses) " +
				"{2} WHERE m.quarantaine = 0 {1}", (int)TypeInformation.Client, mixtecondition, mixtejoin);

#if ! HISRETAIL && ! UIREPORTCODEBARRES
			FrontEndFilterComponent _FilterComponent = new FrontEndFilterComponent();

			_FilterComponent.FilterQuery(_Query);

			string condi = _FilterComponent.SQLFilter;

			if (condi != "")
			{
				_Query += " AND " + condi;
			}
#endif

			_Query += " LIMIT 50";

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercherVendeur(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}',c.type, v.no_vendeur, v.code_vendeur, '', v.code_vendeur, v.nom, v.prenom " +
				"FROM vendeur AS v " +
				"LEFT JOIN code AS c ON(v.no_code = c.no_code) " +
				"WHERE (c.code = '{1}' AND ({2})){3}", (int)TypeInformation.Vendeur, pChampRecherche.Trim().TrimStart('0'), ConditionCode.RetourWhereVendeur("c"), _CodeVendeur(pChampRecherche));

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private string _CodeVendeur(string pChampRecherche)
		{
			if (TemplateObjet.API.FormatString.IsInt64(pChampRecherche) && pChampRecherche.Length <= 6)
			{
				return string.Format(" OR v.code_vendeur = '{0}'", pChampRecherche);
			}

			return "";
		}

		#endregion

		#region Recherche Reglement

		private void _RechercherReglement(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}','-1', r.no_reglement, r.type_reg, '', r.libelle " +
				"FROM reglement AS r " +
				"WHERE r.quarantaine = 0 AND r.type_reg = '{1}'", (int)TypeInformation.Reglement, pChampRecherche);

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercherReglementText(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}','-1', r.no_reglement, r.type_reg, '', r.libelle, {1} " +
				"FROM reglement AS r " +
				"WHERE r.quarantaine = 0 ", (int)TypeInformation.Reglement, "{0}");

			string _Champ = "r.type_reg, r.libelle";

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _CalculQuery(_Query, _Champ));
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		#endregion

		#region Recherche Bon

		private void _RechercherBon(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}', c.type, b.no_bon, '', '', b.type_bon, b.montant, m.symbole, b.date_Validite "+
                "FROM bon AS b " +
				"LEFT JOIN code AS c ON(b.no_code = c.no_code) " +
				"LEFT JOIN monnaies AS m ON(m.no_monnaies = b.no_monnaies) " +
				"WHERE c.code = '{1}' AND ({2})", (int)TypeInformation.Bon, pChampRecherche.Trim().TrimStart('0'), ConditionCode.RetourWhereBon("c"));

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}
		#endregion

        #region Recherche Carte Interne

        private void _RechercherCarteInterne(string pChampRecherche)
        {
            string _Query = string.Format("SELECT '{0}', '-1', cc.no_cp_carte, cc.no_cp_param, cc.no_membre, cc.valeur, cc.date_Validite, cc.date_depart, cc.code, cc.vendue, MIN(mo.symbole), c.code, cc.verrou, array_accum( pm.no_magasin) "
                +"FROM cp_carte AS cc "
                +"LEFT JOIN code AS c ON(c.no_code = cc.no_code) "
                +"LEFT JOIN cp_magasin AS pm ON(pm.no_cp_param = cc.no_cp_param) "
                +"LEFT JOIN magasin AS m ON(m.no_magasin = pm.no_magasin) "
                +"LEFT JOIN monnaies AS mo ON(m.no_monnaies = mo.no_monnaies) "
                +"WHERE c.code = '{1}' AND ({2}) "
                +"GROUP BY cc.no_cp_carte, cc.no_cp_param, cc.no_membre, cc.valeur, cc.date_Validite, cc.date_depart, cc.code, cc.vendue, c.code, cc.verrou", (int)TypeInformation.CarteInterne, pChampRecherche.Trim().TrimStart('0'), ConditionCode.RetourWhereCarteInterne("c"));

            SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
            _SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

            _SQLReader.Execute(Traitment);
        }

        #endregion

		#region Recherche Sous-Famille

		private void _RechercherSous_famille(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}', '-1', no_sous_famille, code_rfs, '', code_rfs,libelle "+
                "FROM sous_famille "+
                "WHERE quarantaine = 0 AND code_rfs = '{1}'", (int)TypeInformation.Sous_famille, pChampRecherche);

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercherSous_familleText(string pChampRecherche)
		{
			string _Query = string.Format("SELECT '{0}', '-1', no_sous_famille, code_rfs, '', code_rfs,libelle, {1} " +
				"FROM sous_famille WHERE quarantaine = 0 ", (int)TypeInformation.Sous_famille, "{0}");

			string _Champ = "code_rfs, libelle";

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _CalculQuery(_Query, _Champ));
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		#endregion

		#region Recherche Client

	 	private void _RechercherClient(string pChampRecherche)
		{
            string _Query = string.Format("SELECT '{0}',c.type, m.no_membre, cc.no_carte,'', m.nom, m.prenom, ad.ville, c.code "
                + "FROM codecarte AS cc "
                + "LEFT JOIN code AS c ON(cc.no_code = c.no_code) "
                + "LEFT JOIN carte AS ca ON (ca.no_carte = cc.no_carte) "
                + "LEFT JOIN membre AS m ON (m.no_membre = ca.no_membre) "
                + "LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient) "
                + "LEFT JOIN adresses AS ad ON(ad.no_adresses = fc.no_adresses) "
                + "WHERE c.code = '{1}' AND ({2})", (int)TypeInformation.Client, pChampRecherche.Trim().TrimStart('0'), ConditionCode.RetourWhereClient("c"));

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		#endregion

		#region Recherche Article

		private void _RechercheArticle(string pChampRecherche, TAction pAction)
		{
			string _Query = string.Format("SELECT '{0}','{3}', cc.no_critmod, cc.no_libtaille, c.code, m.code_modele, m.libelle," +
				"n1.libelle, n2.libelle, n3.libelle, n4.libelle,m.libelle , cm.libelle, lt.libelle, m.no_modele, c.type, " +
				"(SELECT MIN(c1.code) FROM code As c1 LEFT JOIN critcode AS cc1 ON(c1.no_code = cc1.no_code) WHERE c1.type = 0 AND cc1.no_critmod = cc.no_critmod AND cc1.no_libtaille = cc.no_libtaille), " +
				"COALESCE(a.stock, 0), " +
				"COALESCE(m.quarantaine, 0) | COALESCE(cm.quarantaine, 0) | COALESCE(a.quarantaine, 0) " +
				"FROM critcode AS cc " +
				"LEFT JOIN code AS c ON(cc.no_code = c.no_code) " +
				"LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
				"LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = cm.no_niveau1) " +
				"LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = cm.no_niveau2) " +
				"LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = cm.no_niveau3) " +
				"LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = cm.no_niveau4) " +
				"LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
				"LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) " +
				"LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = {4}) " +
				"WHERE c.code = '{1}' AND ({2})", (int)TypeInformation.Article, pChampRecherche.Trim().TrimStart('0'), ConditionCode.RetourWhereArticle("c"), (int)pAction, _No_Magasin);

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercheArticlePartiel(string pChampRecherche, TAction pAction)
		{
			String _Query = string.Format("SELECT '{0}','{3}', cc.no_critmod, cc.no_libtaille, c.code, m.code_modele, m.libelle," +
				"n1.libelle, n2.libelle, n3.libelle, n4.libelle,m.libelle , cm.libelle, lt.libelle, m.no_modele, c.type, " +
				"(SELECT MIN(c1.code) FROM code As c1 LEFT JOIN critcode AS cc1 ON(c1.no_code = cc1.no_code) WHERE c1.type = 0 AND cc1.no_critmod = cc.no_critmod AND cc1.no_libtaille = cc.no_libtaille), " +
				"COALESCE(a.stock, 0), " +
				"COALESCE(m.quarantaine, 0) | COALESCE(cm.quarantaine, 0) | COALESCE(a.quarantaine, 0) " +
				"FROM critcode AS cc " +
				"LEFT JOIN code AS c ON(cc.no_code = c.no_code) " +
				"LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
				"LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = cm.no_niveau1) " +
				"LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = cm.no_niveau2) " +
				"LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = cm.no_niveau3) " +
				"LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = cm.no_niveau4) " +
				"LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
				"LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) " +
				"LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = {4}) " +
				"WHERE "+ "c.code = '{1}' AND "+"c.type = {2}",
				(int)TypeInformation.Article, pChampRecherche.Substring(0, Math.Max(0, pChampRecherche.Length - 1)), (int)TTypeDeCode.Generique, (int)pAction, _No_Magasin);

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		private void _RechercheArticleText(string pChampRecherche, TAction pAction)
		{
			string mixtejoin = "";
			string mixtecondition = "";
			int count = 0;

			foreach (string mot in pChampRecherche.Split(' '))
			{
				if (mot != "")
				{
					mixtejoin += String.Format("LEFT JOIN re_critmod AS r{0} ON(r{0}.no_critmod = cc.no_critmod) ", count);
					mixtecondition += String.Format("AND r{0}.champ LIKE '{1}%'", count, mot.Trim());

					count++;
				}
			}

            string _Query = "SELECT DISTINCT '{0}','{2}', cc.no_critmod, cc.no_libtaille, c.code, m.code_modele,m.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle,m.libelle , cm.libelle, lt.libelle, m.no_modele, c.type, " +
                    "(SELECT MIN(c1.code) FROM code As c1 LEFT JOIN critcode AS cc1 ON(c1.no_code = cc1.no_code) WHERE c1.type = 0 AND cc1.no_critmod = cc.no_critmod AND cc1.no_libtaille = cc.no_libtaille), " +
                    "COALESCE(a.stock, 0), " +
                    "COALESCE(m.quarantaine, 0) | COALESCE(cm.quarantaine, 0) | COALESCE(a.quarantaine, 0) " +
			        "FROM critcode AS cc " +
				    "LEFT JOIN code AS c ON(cc.no_code = c.no_code AND c.type = '{3}') "+
				    "LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
				    "LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = cm.no_niveau1) " +
				    "LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = cm.no_niveau2) " +
				    "LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = cm.no_niveau3) " +
				    "LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = cm.no_niveau4) " +
				    "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
				    "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) " +
				    "LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = {5})  {1} " +
                    "WHERE " +
                    "cm.quarantaine = 0 AND "+
				    "m.quarantaine = 0 AND "+
				    "c.code IS not null {4}";

            _Query = String.Format(_Query, (int)TypeInformation.Article, mixtejoin, (int)pAction, (int)TTypeDeCode.Ean13, mixtecondition, _No_Magasin);

#if ! HISRETAIL && ! UIREPORTCODEBARRES
			FrontEndFilterComponent _FilterComponent = new FrontEndFilterComponent();

			_FilterComponent.FilterQuery(_Query);

			string condi = _FilterComponent.SQLFilter;

			if(condi != "")
			{
				_Query += " AND "+condi;
			}
#endif

			_Query += " LIMIT 50";

			SQLDirectReader _SQLReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, _Query);
			_SQLReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLReader_DatasTraitment);

			_SQLReader.Execute(Traitment);
		}

		#endregion

		private void SQLReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<string, bool> _Cles = new Dictionary<string, bool>();

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				TypeInformation type = (TypeInformation)SqlDataResult.DataReader.GetInt32(0);

				RetourRecherche _Retour = null;
                
				switch (type)
				{
					case TypeInformation.Article:
						RetourArticle _RetourArticle = new RetourArticle();
						_RetourArticle.TypeInformation = type;
						_RetourArticle.Action = (TAction)SqlDataResult.DataReader.GetInt32(1);
						_RetourArticle.No_CritMod = SqlDataResult.DataReader.GetString(2);
						_RetourArticle.No_LibTaille = SqlDataResult.DataReader.GetString(3);
						_RetourArticle.Code = SqlDataResult.DataReader.GetString(4);
						_RetourArticle.Code_Modele = SqlDataResult.DataReader.GetString(5);
						_RetourArticle.LibelleModele = SqlDataResult.DataReader.GetString(6);
						_RetourArticle.Niveau1 = SqlDataResult.DataReader.GetString(7);
						_RetourArticle.Niveau2 = SqlDataResult.DataReader.GetString(8);
						_RetourArticle.Niveau3 = SqlDataResult.DataReader.GetString(9);
						_RetourArticle.Niveau4 = SqlDataResult.DataReader.GetString(10);
						_RetourArticle.LibelleCrit = SqlDataResult.DataReader.GetString(12);
						_RetourArticle.LibelleTaille = SqlDataResult.DataReader.GetString(13);
						_RetourArticle.No_Modele = SqlDataResult.DataReader.GetString(14);
						_RetourArticle.TypeCode = (TTypeDeCode)SqlDataResult.DataReader.GetInt32(15);
						_RetourArticle.CodeEan = SqlDataResult.DataReader.GetString(16);
						_RetourArticle.Stock = SqlDataResult.DataReader.GetInt32(17);
						_RetourArticle.Quarantaine = (TypeQuarantaine)SqlDataResult.DataReader.GetInt32(18);

						if (_RetourArticle.TypeCode == TTypeDeCode.Interne_Article || _RetourArticle.TypeCode == TTypeDeCode.Generique)
							_RetourArticle.Code = _RetourArticle.CodeEan;

						_Retour = _RetourArticle;
						break;

					case TypeInformation.Bon:
						RetourBon _RetourBon = new RetourBon();
						_RetourBon.TypeInformation = type;
						_RetourBon.TypeDeCode = (TTypeDeCode)SqlDataResult.DataReader.GetInt32(1);
						_RetourBon.No_Bon = SqlDataResult.DataReader.GetString(2);
						_RetourBon.Type_Bon = (TType_Bon)SqlDataResult.DataReader.GetInt32(5);
						_RetourBon.Montant = SqlDataResult.DataReader.GetDecimal(6);
						_RetourBon.Symbole = SqlDataResult.DataReader.GetString(7);
						_RetourBon.Date_Validite = SqlDataResult.DataReader.GetDateTime(8);

						_Retour = _RetourBon;
						break;

                    case TypeInformation.CarteInterne:
                        RetourCarteInterne _RetourCarteInterne = new RetourCarteInterne();
                        _RetourCarteInterne.TypeInformation = type;
                        _RetourCarteInterne.No_CP_Carte = SqlDataResult.DataReader.GetString(2);
                        _RetourCarteInterne.No_CP_Param = SqlDataResult.DataReader.GetString(3);
                        if (SqlDataResult.DataReader.IsDBNull(4))
                        {
                            _RetourCarteInterne.No_Membre = "";
                        }
                        else
                        {
                            _RetourCarteInterne.No_Membre = SqlDataResult.DataReader.GetString(4);
                        }
                        _RetourCarteInterne.Valeur = SqlDataResult.DataReader.GetDecimal(5);
                        _RetourCarteInterne.Date_Validite = SqlDataResult.DataReader.GetDateTime(6);
                        _RetourCarteInterne.Date_Depart = SqlDataResult.DataReader.GetDateTime(7);
                        _RetourCarteInterne.PW = SqlDataResult.DataReader.GetString(8);
                        _RetourCarteInterne.Vendue = SqlDataResult.DataReader.GetBoolean(9);
                        _RetourCarteInterne.SymboleMonataire = SqlDataResult.DataReader.GetString(10);
                        _RetourCarteInterne.Code = SqlDataResult.DataReader.GetString(11);
                        _RetourCarteInterne.Verrou = SqlDataResult.DataReader.GetBoolean(12);
                        Int64[] _no_magasins = (Int64[])SqlDataResult.DataReader.GetValue(13);
                        foreach (Int64 val in _no_magasins)
                        {
                            _RetourCarteInterne.No_Magasins.Add(Convert.ToString(val));
                        }

                        _Retour = _RetourCarteInterne;
                        break;
					case TypeInformation.Client:
						RetourClient _RetourClient = new RetourClient();
						_RetourClient.TypeInformation = type;
						_RetourClient.Type = SqlDataResult.DataReader.GetInt32(1);
						_RetourClient.No_Membre = SqlDataResult.DataReader.GetString(2);
						_RetourClient.No_Carte = SqlDataResult.DataReader.GetString(3);
						_RetourClient.Nom = SqlDataResult.DataReader.GetString(5);
						_RetourClient.Premon = SqlDataResult.DataReader.GetString(6);
						_RetourClient.Ville = SqlDataResult.DataReader.GetString(7);
						_RetourClient.Code = SqlDataResult.DataReader.GetString(8);

						_Retour = _RetourClient;
						break;

					case TypeInformation.Reglement:
						RetourReglement _RetourReglement = new RetourReglement();
						_RetourReglement.TypeInformation = type;
						_RetourReglement.No_Reglement = SqlDataResult.DataReader.GetString(2);
						_RetourReglement.Type_Reg = SqlDataResult.DataReader.GetString(3);
						_RetourReglement.Libelle = SqlDataResult.DataReader.GetString(5);

						_Retour = _RetourReglement;
						break;

					case TypeInformation.Sous_famille:
						RetourSousFamille _RetourSousFamille = new RetourSousFamille();
						_RetourSousFamille.TypeInformation = type;
						_RetourSousFamille.No_Sous_Famille = SqlDataResult.DataReader.GetString(2);
						_RetourSousFamille.Code_RFS = SqlDataResult.DataReader.GetString(3);
						_RetourSousFamille.Libelle = SqlDataResult.DataReader.GetString(6);

						_Retour = _RetourSousFamille;
						break;

					case TypeInformation.Vendeur:
						RetourVendeur _RetourVendeur = new RetourVendeur();
						_RetourVendeur.TypeInformation = type;
						_RetourVendeur.No_Vendeur = SqlDataResult.DataReader.GetString(2);
						_RetourVendeur.Code_Vendeur = SqlDataResult.DataReader.GetInt32(3);
						_RetourVendeur.Nom = SqlDataResult.DataReader.GetString(6);
						_RetourVendeur.Premon = SqlDataResult.DataReader.GetString(7);
						_Retour = _RetourVendeur;
						break;
				}

				if (!_Cles.ContainsKey(_Retour.Cle()))
				{
					_Informations.Add(_Retour);
					_Cles.Add(_Retour.Cle(), true);
				}
			}
		}
		#endregion

		#region CalculQuery

		private string _CalculQuery(string Query, string Champs)
		{
            System.Text.StringBuilder Sb = new System.Text.StringBuilder();
            string[] _ParamsName = Champs.Split(',');
            string _ConditionFilter = "";

#if ! HISRETAIL && ! UIREPORTCODEBARRES
			FrontEndFilterComponent _FilterComponent = new FrontEndFilterComponent();
#endif

            for (int passage = 0; passage < 2; passage++)
            {
				string debut = "";

				if (passage == 1)
				{
					debut = "% ";
				}

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int u = 0;

                string compterMix = "";

                foreach (string mot in _ParamsName)
                {
                    compterMix += String.Format("{0} AS compter{1}, ", mot.Trim(), u);
                    u++;
                }

                compterMix += String.Format("{0} AS compter", passage);

                sb.AppendFormat(Query, compterMix);

                if (_ParamsName.Length > 1 && passage != 0)
                {
                    string index = _ParamsName[0];

                    for (int j = 1; j < _ParamsName.Length; j++)
                    {
                        index = String.Format("ADDSTR({0}, ' ', {1})", index, _ParamsName[j]);
                    }

					sb.AppendFormat(" AND (LOWER({0}) LIKE '{2}{1}%') ", index, StringSQL.AddSlash(ChampRecherche.Replace(" ", "% ")), debut);
                }
                else
                {
                    string index = _ParamsName[0];

                    for (int j = 1; j < _ParamsName.Length; j++)
                    {
                        index = String.Format("ADDSTR({0}, ' ', {1})", index, _ParamsName[j]);
                    }

					sb.AppendFormat(" AND (LOWER({0}) LIKE '{2}{1}%') ", index, StringSQL.AddSlash(ChampRecherche.Replace(" ", "% ")), debut);
                }

#if ! HISRETAIL && ! UIREPORTCODEBARRES
				if (passage == 0)
				{
					_FilterComponent.FilterQuery(sb.ToString());

					_ConditionFilter = _FilterComponent.SQLFilter;
				}
#endif

				if (_ConditionFilter != "")
				{
					sb.AppendFormat(" AND {0}", _ConditionFilter);
				}

				if (passage == 0)
                {
                    Sb.AppendFormat("({0}", sb.ToString());
                }
                else
                {
                    Sb.AppendFormat(" UNION {0})", sb.ToString());
                }
            }

            Sb.Append(" ORDER BY compter, ");

            int i = 0;

            foreach (string mot in _ParamsName)
            {
                Sb.AppendFormat("compter{0}", i);

                i++;

                if (i != _ParamsName.Length)
                    Sb.Append(", ");
            }

            Sb.Append(" LIMIT 50");

            return Sb.ToString();
        }

		#endregion

		private void _Traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			bool lauchComplete = true;

			if (Error == null && _Informations.Count == 0)
			{
				PluginEntry[] _Entries = PluginManager.DefaultManager.GetEntriesByType(typeof(PluginLectureCode));

				PluginComportementEnvironment _Env = new PluginComportementEnvironment(this);
				
				foreach (PluginEntry _Entry in _Entries)
				{
                    _Entry.Launch(_Env);
            
					if(_Env.NoReturns == "Attendre")
					{
						lauchComplete = false;
					}
				}
			}

			if (lauchComplete && TraitmentCompleteEventHandler != null)
			{
				TraitmentCompleteEventHandler(Source, Error, ref ExceptionHandled);
			}
		}
	}
}
