/*
 * Imports sales from a text file line by line into an in-memory tree of store-day headers, tills,
 * debits, detail lines and payments, then writes that tree to the database through the replicator.
 * Each input line goes through TraitmentEntete, which hands it to the header, debit, detail and
 * payment parsers; the fields _Key, _Caisse and _NDebit act as a cursor so that later lines attach
 * to the most recent header and debit. Init must run first because it creates the dictionary the
 * parsers fill. Fin writes only when no error was counted, and Enregistrement runs
 * read_RawTraitement on a direct reader to create or update sale records and queue a till refresh
 * for each till.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet;
using System.Data;
using mellaNia.Common;
using logger;
using mellaNia.Utilitaire;
using RepCommon;
using GestionBase;
using GestionBase.ClassWrite;
using RepGestionSQL;
using RepGestionBase.Replication;
using Parametre;
using TemplateObjet.ParamsControl;
using LOC = LoadResources.LoadPack;

namespace mellaNia.Importateur
{
	/// <summary>
	/// Sales importer built on Extracteur: the parsing methods only fill _EntVente, and nothing
	/// reaches the database until Enregistrement runs read_RawTraitement.
	/// </summary>
	public class IVente : Extracteur
	{
		#region Vente
		#region Variable
		/// <summary>
		/// Till of the current line; set by a header line or by a debit line whose till field is
		/// active, and used as the second key when detail and payment lines are attached.
		/// </summary>
		int _Caisse = 0;
		/// <summary>
		/// Key of the current store-day header, built as "{No_Magasin}-{date:d}"; an empty value
		/// means no header has been read yet, and the debit, detail and payment parsers then reject
		/// the line.
		/// </summary>
		string _Key = "";
		/// <summary>
		/// Encoded number of the current debit (see _ImportDebit); zero means no debit yet, and
		/// detail and payment lines are then rejected.
		/// </summary>
		long _NDebit = 0;
		/// <summary>
		/// Default sub-family number, used for details whose grouping fields are inactive or cannot
		/// be resolved, and passed to the till refresh request.
		/// </summary>
		string _No_Sous_Famille = "";
		string _No_Vendeur = "";
		/// <summary>
		/// When true, the till refresh sent after each till asks for an adjustment; otherwise it
		/// asks for none.
		/// </summary>
		bool _ForceMAJ;
		/// <summary>
		/// When true, every written detail line is flagged with OpMaj.Delete.
		/// </summary>
		bool _SansModifStock;
		/// <summary>
		/// One store and sale date, holding its tills keyed by till number.
		/// </summary>
		class EntVente
		{
			public int Code_Magasin = 0;
			public DateTime Date_Vte = DateTime.MinValue;
			public string No_Magasin = "";
			public string Magasin = "";
			public Dictionary<int, EntCaisse> DCaisse = new Dictionary<int, EntCaisse>();
		}
		/// <summary>
		/// One till of a store-day; No_EntVte is filled at write time with the existing or newly
		/// inserted entvte number, and ListDebit is keyed by encoded debit number so a repeated
		/// debit reuses the first entry.
		/// </summary>
		class EntCaisse
		{
			public int Caisse = 0;
			public long MaxDebit = 0;
			public string No_EntVte = "";
			public Dictionary<Int64, DebitVente> ListDebit = new Dictionary<Int64, DebitVente>();
		}
		/// <summary>
		/// One customer ticket: the client identity read from the debit line, the card resolved at
		/// write time, and the detail and payment lines in file order.
		/// </summary>
		class DebitVente
		{
			public Int64 N_Debit;
			public LCarte Carte;
			public List<DetailVente> ListDetail = new List<DetailVente>();
			public List<RegVente> ListReg = new List<RegVente>();
			public string CodeClient = "";
			public string Nom = "";
			public string Prenom = "";
		}
		/// <summary>
		/// One sold item; "%nil%" is the value written when no article or criterion is known, and
		/// an empty Ean13 sends the line down the sub-family path at write time.
		/// </summary>
		class DetailVente
		{
			public decimal Pamp;
			public decimal PVU;
			public decimal PVT;
			public int Qte;
			public string Ean13 = "";
			public DateTime Heure = DateTime.MinValue;
			public string No_Sous_Famille = "";
			public string Sous_Famille = "";
			public string No_CritMod = "%nil%";
			public string No_Article = "%nil%";
			public string No_Groupe_Taxe = "";
		}
		/// <summary>
		/// One payment as read from the file; TypeReg is lowercased so it can be matched against
		/// lower(type_reg) at write time.
		/// </summary>
		class RegVente
		{
			public decimal Rg;
			public decimal Devise;
			public ComportementReglement OReg;
			public string NomDevise = "";
			public DateTime DateDif = DateTime.MinValue;
			public string TypeReg = "";
		}
		/// <summary>
		/// Store-day headers keyed by _Key; created in Init and read back whole by
		/// read_RawTraitement.
		/// </summary>
		Dictionary<string,EntVente> _EntVente;
		#endregion
		bool _ModifVte;
		/// <summary>
		/// Number of distinct debits created, used as the progress total when writing.
		/// </summary>
		int _CptDebit = 0;

		public IVente(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier, bool ForMaj, string No_Sous_Famille, bool ModifVte, string No_Vendeur, bool ForcerMonnaies, string No_Monnaies, bool SansModifStock):
		base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, "", ForcerMonnaies, No_Monnaies)
		{
			_ForceMAJ = ForMaj;
			_No_Sous_Famille = No_Sous_Famille;
			_ModifVte = ModifVte;
			_No_Vendeur = No_Vendeur;
			_SansModifStock = SansModifStock;
		}

		/// <summary>
		/// Identifies this importer as the sales import to the base class.
		/// </summary>
		public override TImp TypeImport
		{
			get
			{
				return TImp.Vente;
			}
		}

        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
		{}

        /// <summary>
        /// Hands one line to the four parsers in the fixed order header, debit, detail, payment.
        /// For each kind, when its record-type field is active the parser runs only if that field
        /// equals the lowercased configured type, so a file with typed lines sends each line to one
        /// parser; when it is inactive the parser runs on every line, so a flat file makes each
        /// line a header, a debit, a detail and a payment at once.
        /// </summary>
        protected override void TraitmentEntete(ProgressTraitment Source, string Ligne)
		{
			InfoChamp II = _InfoImportation[ChampDImportation.EntVte];
			if (II != null && II.Actif)
			{
				if (II.Champ == _InfoImportation[OptionImportion.TypeEntVte].String.ToLower())
				{
					_ImportEntete(Source, Ligne);
				}
			}
			else
			{
				_ImportEntete(Source, Ligne);
			}
			
			II = _InfoImportation[ChampDImportation.DebVte];
			if (II != null && II.Actif)
			{
				if (II.Champ == _InfoImportation[OptionImportion.TypeDebVte].String.ToLower())
				{
					_ImportDebit(Source, Ligne);
				}
			}
			else
			{
				_ImportDebit(Source, Ligne);
			}

			II = _InfoImportation[ChampDImportation.DetVte];
			if (II != null && II.Actif)
			{
				if (II.Champ == _InfoImportation[OptionImportion.TypeDetVte].String.ToLower())
				{
					_ImportDetail(Source, Ligne);
				}
			}
			else
			{
				_ImportDetail(Source, Ligne);
			}
			
			
			II = _InfoImportation[ChampDImportation.RegVte];
			if (II != null && II.Actif)
			{
				if (II.Champ == _InfoImportation[OptionImportion.TypeRegVte].String.ToLower())
				{
					_ImportReglement(Source, Ligne);
				}
			}
			else
			{
				_ImportReglement(Source, Ligne);
			}
		}		

		/// <summary>
		/// Parses a header line into a store-day entry and sets the till cursor; the store and the
		/// sale date are required and their absence throws.
		/// </summary>
		private void _ImportEntete(ProgressTraitment Source, string Ligne)
		{
			EntVente NewEntete = new EntVente();
			string strNoMagasin = "";

			InfoTable ITable = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
			DescriptionChamp DMC = ITable.Champs.ReturnObject("code_magasin");
			InfoChamp II = _InfoImportation[ChampDImportation.Magasin];
			if (II.Actif)
			{
				// The store code is cut to the column size of ref_magasin.code_magasin before
				// lookup; the resolved name is kept in NewEntete.Magasin for a second lookup at
				// write time.
				NewEntete.No_Magasin = _CalculNo(Source, ALaBonneTaille(II.Champ, DMC), _ErrMagasin, _RMagasin, ref _OpenMagasin, ref NewEntete.Magasin, "ref_magasin", "code_magasin", LOC.Translate("Le code magasin ({0}) n'est pas défini"), ref strNoMagasin);
			}
			else
			{
				throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.Translate("Magasin"));
			}

			II = _InfoImportation[ChampDImportation.DateVte];
			if (II.Actif)
			{
				NewEntete.Date_Vte = DeFormatDate(II.Champ, OptionImportion.TypeDate);
			}
			else
			{
				throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.Translate("Date de ventes"));
			}
			
			// Two lines with the same store and date map to one key, so their tills and debits
			// merge into the first entry added and the new object is dropped.
			_Key = string.Format("{0}-{1:d}", NewEntete.No_Magasin, NewEntete.Date_Vte);
			if (!_EntVente.ContainsKey(_Key))
				_EntVente.Add(_Key, NewEntete);

			II = _InfoImportation[ChampDImportation.Caisse];
			// With a till field the till comes from the line; without one, every header uses till
			// 0, created on first use.
			if (II.Actif)
			{
				_Caisse = Convert.ToInt32(II.Champ);
				if (!_EntVente[_Key].DCaisse.ContainsKey(_Caisse))
				{
					EntCaisse NewEc = new EntCaisse();
					NewEc.Caisse = Convert.ToInt32(II.Champ);
					_EntVente[_Key].DCaisse.Add(_Caisse, NewEc);
				}
			}
			else
			{
				_Caisse = 0;
				if (!_EntVente[_Key].DCaisse.ContainsKey(_Caisse))
				{// Il faut ajouter la caisse 0
					EntCaisse NewEc = new EntCaisse();
					NewEc.Caisse = 0;
					_EntVente[_Key].DCaisse.Add(_Caisse, NewEc);
				}
			}
			// Tills outside 0 to 9999 stop the import with an exception.
			if (_EntVente[_Key].DCaisse[_Caisse].Caisse < 0 || _EntVente[_Key].DCaisse[_Caisse].Caisse > 9999) throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.StringFormat("Caisse {0} non supporté par le systéme", _EntVente[_Key].DCaisse[_Caisse].Caisse));
		}

		/// <summary>
		/// Parses a debit line into the current header and till, storing the client code and name
		/// and advancing the debit cursor.
		/// </summary>
		private void _ImportDebit(ProgressTraitment Source, string Ligne)
		{
			if (_Key == "")
			{
				MessageErr(LOC.StringFormat("Entête de vente non définie la ligne suivante ne peut pas être importée : {0}", Ligne));
				return;
			}
			InfoChamp II = _InfoImportation[ChampDImportation.CaisseDebit];
			// A till given on the debit line replaces the one set by the header, and later detail
			// and payment lines go to that till.
			if (II.Actif)
			{
				_Caisse = Convert.ToInt32(II.Champ);
				if (!_EntVente[_Key].DCaisse.ContainsKey(_Caisse))
				{
					EntCaisse NewEc = new EntCaisse();
					NewEc.Caisse = Convert.ToInt32(II.Champ);
					_EntVente[_Key].DCaisse.Add(_Caisse, NewEc);
				}
			}
			if (_EntVente[_Key].DCaisse[_Caisse].Caisse < 0 || _EntVente[_Key].DCaisse[_Caisse].Caisse > 9999) throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.StringFormat("Caisse {0} non supporté par le systéme", _EntVente[_Key].DCaisse[_Caisse].Caisse));

			string CodeClient = "";
			string Nom = "";
			string Prenom = "";

			InfoTable ITable = _IExtracteur.InfoTables.ReturnObject("membre");
			DescriptionChamp DMC_nom = ITable.Champs.ReturnObject("nom");
			DescriptionChamp DMC_prenom = ITable.Champs.ReturnObject("prenom");
			
			II = _InfoImportation[ChampDImportation.CodeClient];
			if (II.Actif)
			{
				CodeClient = II.Champ;
			}
			II = _InfoImportation[ChampDImportation.NomClient];
			if (II.Actif)
			{
				// Names are cut to the sizes of the membre columns so a new card member can be
				// written later.
				Nom = ALaBonneTaille(II.Champ ,DMC_nom);
			}
			II = _InfoImportation[ChampDImportation.PrenomClient];
			if (II.Actif)
			{
				Prenom = ALaBonneTaille(II.Champ, DMC_prenom);
			}
			II = _InfoImportation[ChampDImportation.Code_debit];
			if (II.Actif)
			{
				// Debit numbers keep a sequence in the low 14 bits and a ticket number above them.
				// With DebFormat, "12-3" gives 12 + (3 << 14) = 12 + 49152 = 49164, and a single
				// value is taken as is; without it, "5" gives 5 << 14 = 81920, whose low 14 bits
				// are zero, which read_RawTraitement treats as "ticket number only" when matching
				// and writing.
				if (_InfoImportation[OptionImportion.DebFormat].TBool == TBool.True)
				{
					string[] Tableau = II.Champ.Split('-');
					if (Tableau.Length > 1)
					{
						_NDebit = Convert.ToInt64(Tableau[0]) + (Convert.ToInt64(Tableau[1]) << 14);
					}
					else
					{
						_NDebit = Convert.ToInt64(Tableau[0]);
					}
				}
				else
				{
					_NDebit = Convert.ToInt64(II.Champ) << 14;
				}
				// A debit already present in this till is reused unchanged, so client data on a
				// repeated debit line is ignored and _CptDebit counts only the first occurrence.
				if (!_EntVente[_Key].DCaisse[_Caisse].ListDebit.ContainsKey(_NDebit))
				{
					DebitVente DV = new DebitVente();
					DV.N_Debit = _NDebit;
					// Leading zeros are removed, so "000123" and "123" name the same client, and a
					// code of only zeros becomes empty and means no client.
					DV.CodeClient = CodeClient.Trim().TrimStart('0');
					DV.Nom = Nom.Trim();
					DV.Prenom = Prenom.Trim();
					_EntVente[_Key].DCaisse[_Caisse].ListDebit.Add(_NDebit, DV);
					_CptDebit++;
				}
			}
			else
			{
				throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.Translate("N_Débit"));
			}
		}

		/// <summary>
		/// Reads the cards carrying the given client code through a direct reader; the result stays
		/// null unless the reader's callback runs.
		/// </summary>
		private LCartes _LectureCarte(ProgressTraitment Source, string CodeClient)
		{
			LCartes ListeCartes = null;
			SQLDirectReader Direct = new SQLDirectReader(IExtracteur.SqlConnection);
			Direct.RawTraitement += delegate(SQLDirectReader Reader)
			{
				ListeCartes = LCartes.CreateOnCode(CodeClient, Reader);
			};
			Direct.Execute(Source);
			return ListeCartes;
		}

		/// <summary>
		/// Parses a detail line and appends it to the current debit; it needs both a header and a
		/// debit before it, otherwise the line is reported and skipped.
		/// </summary>
		private void _ImportDetail(ProgressTraitment Source, string Ligne)
		{
			if (_Key == "")
			{
				MessageErr(LOC.StringFormat("Entête de vente non définie la ligne suivante ne peut pas être importée : {0}", Ligne));
				return;
			}
			if (_NDebit == 0)
			{
				MessageErr(LOC.StringFormat("Débit de vente non définie la ligne suivante ne peut pas être importée : {0}", Ligne));
				return;
			}

			DetailVente DET = new DetailVente();
			InfoChamp II = _InfoImportation[ChampDImportation.Ean];
			if (II.Actif)
			{
				if (II.Champ != "")
				{
					// The EAN is read from the whole line by Ean rather than from the field value,
					// and only when the field is active and not empty.
					DET.Ean13 = Ean(Ligne);
				}
				else
				{
					DET.Ean13 = "";
				}
			}
			else
			{
				DET.Ean13 = "";
			}
			string strNoSous_Code = "";
			InfoTable ITable = _IExtracteur.InfoTables.ReturnObject("ref_sous_famille");
			DescriptionChamp DMC = ITable.Champs.ReturnObject("code_sous_famille");
			DET.No_Sous_Famille = _No_Sous_Famille;
			// With RFSRensaren the sub-family comes from Groupe3 alone, resolved with
			// _RSousFamilleNormal; otherwise the active Groupe0 to Groupe3 values are joined in
			// that order and resolved with _RSousFamille.
			if (_InfoImportation[OptionImportion.RFSRensaren].TBool == TBool.True)
			{
				II = _InfoImportation[ChampDImportation.Groupe3];
				if (II.Actif)
				{
					DET.No_Sous_Famille = _CalculNo(Source, II.Champ, _ErrSous_Famille, _RSousFamilleNormal, ref _OpenSous_Famille, ref DET.Sous_Famille, "ref_sous_famille", "code_sous_famille", LOC.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref strNoSous_Code);
				}
				else
				{
					DET.No_Sous_Famille = _No_Sous_Famille;
				}
			}
			else
			{
				InfoChamp II_0 = _InfoImportation[ChampDImportation.Groupe0];
				InfoChamp II_1 = _InfoImportation[ChampDImportation.Groupe1];
				InfoChamp II_2 = _InfoImportation[ChampDImportation.Groupe2];
				InfoChamp II_3 = _InfoImportation[ChampDImportation.Groupe3];
				string StrChampComp = "";
				int NbChampActif = 0;
				if (II_0.Actif)
				{
					StrChampComp += II_0.Champ;
					NbChampActif++;
				}
				if (II_1.Actif)
				{
					StrChampComp += II_1.Champ;
					NbChampActif++;
				}
				if (II_2.Actif)
				{
					StrChampComp += II_2.Champ;
					NbChampActif++;
				}
				if (II_3.Actif)
				{
					StrChampComp += II_3.Champ;
					NbChampActif++;
				}
				// The joined code may not be longer than ref_sous_famille.code_sous_famille; for
				// example, two active fields "AB" and "123" give "AB123", which throws if the
				// column holds fewer than 5 characters.
				if (StrChampComp.Length > DMC.Taille)
				{
					throw new UEG_Exception((int)eErreur.A_Definir);
				}
				// An empty join with at least one active field means the line lacks its sub-family
				// and throws; with no active field the default sub-family is kept.
				if (StrChampComp != "")
				{
					DET.No_Sous_Famille = _CalculNo(Source, StrChampComp, _ErrSous_Famille, _RSousFamille, ref _OpenSous_Famille, ref DET.Sous_Famille, "ref_sous_famille", "code_sous_famille", LOC.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref strNoSous_Code);
				}
				else if (NbChampActif != 0)
				{
					throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.Translate("Sous-Famille"));
				}
			}
			II = _InfoImportation[ChampDImportation.Qte];
			if (II.Actif)
			{
				DET.Qte = II.ChampInt;
			}
			else
			{
				throw new UEG_Exception((int)eErreur.Code_A_Definir, LOC.Translate("Quantité"));
			}
			InfoChamp II_PA = _InfoImportation[ChampDImportation.PA];
			if (II_PA.Actif)
			{
				DET.Pamp = II_PA.ChampNumeric;
			}
			InfoChamp II_PU = _InfoImportation[ChampDImportation.PVU];
			if (II_PU.Actif)
			{
				DET.PVU = II_PU.ChampNumeric;
			}
			InfoChamp II_PT = _InfoImportation[ChampDImportation.PVT];
			if (II_PT.Actif)
			{
				DET.PVT = II_PT.ChampNumeric;
			}
			// With TypeDePrix set, prices are read as hundredths, so 1250 becomes 12.50; only
			// fields that are active are divided.
			if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
			{
				if (II_PA.Actif) DET.Pamp = DET.Pamp / 100;
				if (II_PU.Actif) DET.PVU = DET.PVU / 100;
				if (II_PT.Actif) DET.PVT = DET.PVT / 100;
			}
			II = _InfoImportation[ChampDImportation.Heure];
			if (II.Actif)
			{
				DET.Heure = Convert.ToDateTime(II.Champ);
			}
			// Attaches to the debit chosen by the current header, till and debit cursors, in file
			// order; that order decides which existing detail each line overwrites when a sale is
			// modified.
			_EntVente[_Key].DCaisse[_Caisse].ListDebit[_NDebit].ListDetail.Add(DET);
		}

		/// <summary>
		/// Parses a payment line and appends it to the current debit, with the same header and
		/// debit preconditions as detail lines.
		/// </summary>
		private void _ImportReglement(ProgressTraitment Source, string Ligne)
		{
			if (_Key == "")
			{
				MessageErr(LOC.StringFormat("Entête de vente non définie la ligne suivante ne peut pas être importée : {0}", Ligne));
				return;
			}
			if (_NDebit == 0)
			{
				MessageErr(LOC.StringFormat("Débit de vente non définie la ligne suivante ne peut pas être importée : {0}", Ligne));
				return;
			}

			RegVente Reg = new RegVente();
			
			InfoChamp II = _InfoImportation[ChampDImportation.MontantRg];
			if (II.Actif)
			{
				Reg.Rg = II.ChampNumeric;
			}
			InfoChamp II_Devise = _InfoImportation[ChampDImportation.DeviseRg];
			if (II_Devise.Actif)
			{
				Reg.Devise = II_Devise.ChampNumeric;
			}
			// Payment amount and currency value follow the same hundredths rule as detail prices.
			if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
			{
				if (II_Devise.Actif) Reg.Devise = Reg.Devise / 100;
				if (II.Actif) Reg.Rg = Reg.Rg / 100;
			}
			InfoChamp II_Nom= _InfoImportation[ChampDImportation.Devise];
			if (II_Nom.Actif)
			{
				Reg.NomDevise = II_Nom.Champ.ToLower();
			}
			InfoChamp II_Date = _InfoImportation[ChampDImportation.DateRg];
			if (II_Date.Actif && II_Date.Champ != "")
			{
				Reg.DateDif = DeFormatDate(II_Date.Champ, OptionImportion.TypeDate);
			}
			InfoChamp II_TypeReg = _InfoImportation[ChampDImportation.Rg];
			if (II_TypeReg.Actif)
			{
				Reg.TypeReg = II_TypeReg.Champ.ToLower();
			}
			InfoChamp II_Type = _InfoImportation[ChampDImportation.TypeRg];
			if (II_Type.Actif)
			{
				// The payment behaviour is read as the integer value of ComportementReglement.
				Reg.OReg = (ComportementReglement)Convert.ToInt32(II_Type.Champ);
			}
			_EntVente[_Key].DCaisse[_Caisse].ListDebit[_NDebit].ListReg.Add(Reg);
		}

		/// <summary>
		/// Resets the progress display and creates the empty header dictionary; it must run before
		/// any line reaches TraitmentEntete.
		/// </summary>
		protected override void Init(ProgressTraitment Source)
		{
			Source.Stats.ClearSteps();
			Source.Stats.AddStep(new ProgressStep(LOC.Translate("Importation des ventes"), LOC.Translate("Traitement du fichier"), false));
			Source.Stats.Invalidate();
			IExtracteur.Message (LOC.Translate("Traitement des ventes"));
			_EntVente = new Dictionary<string, EntVente>();
			_CptDebit = 0;
		}
		/// <summary>
		/// Any counted error stops the import before writing; otherwise writing happens here only
		/// in graphical mode.
		/// </summary>
		protected override void Fin(ProgressTraitment Source)
		{
			if (CptError != 0)
			{
				_ToBeContinue = false;
				return;
			}
			if (base._IExtracteur.Graphique)
                Enregistrement(Source);
		}

        /// <summary>
        /// Sets up one progress step sized by the debit count and runs read_RawTraitement on a
        /// direct reader, passing the progress object so the callback can read it back from
        /// ContextDatas.
        /// </summary>
        public override void Enregistrement(TemplateObjet.ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LOC.Translate("Importation des ventes"), LOC.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, _CptDebit);
            Source.Stats.Invalidate();

            SQLDirectReader Direct = new SQLDirectReader(_IExtracteur.SqlConnection);
            Direct.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(read_RawTraitement);
            Direct.Execute(Source, Source);
        }

		/// <summary>
		/// Writes the collected sales. For each store-day and each till with debits it resolves the
		/// store, finds or creates the entvte row, then for each debit finds or creates the client
		/// card, loads or creates the sale line, fills details and payments, writes them, checks
		/// the balance, and finally asks the replicator to refresh the till.
		/// </summary>
		void read_RawTraitement(SQLDirectReader Reader)
		{
			ProgressTraitment Source = (ProgressTraitment)((object[])Reader.ContextDatas)[0];
			InfoChamp IIMagasin = _InfoImportation[ChampDImportation.Magasin];

			// Number of active sub-family fields for the configured mode; zero disables the second
			// sub-family lookup for lines without an EAN.
			int Champs = 0;
			InfoChamp II_2 = _InfoImportation[ChampDImportation.Groupe3];
			if(_InfoImportation[OptionImportion.RFSRensaren].TBool == TBool.False)
			{
				InfoChamp II_A = _InfoImportation[ChampDImportation.Groupe0];
				InfoChamp II_B = _InfoImportation[ChampDImportation.Groupe1];
				InfoChamp II_C = _InfoImportation[ChampDImportation.Groupe2];
				if (II_A.Actif) Champs++;
				if (II_B.Actif) Champs++;
				if (II_C.Actif) Champs++;
				if (II_2.Actif) Champs++;
			}
			else
			{
				if (II_2.Actif) Champs++;
			}
			foreach (EntVente EV in _EntVente.Values)
			{
				//Utilisation du dico pour éviter des recherches SQL
				Dictionary<string, LGroupe_Taxe> DicoGrpTx = new Dictionary<string, LGroupe_Taxe>();
				foreach (EntCaisse EC in EV.DCaisse.Values)
				{
					if (EC.ListDebit.Count > 0)
					{// La caisse n'est vide
						// A store not resolved while parsing is looked up again by name; if it
						// still fails the method returns, so the remaining tills and the final
						// control file are not sent.
						if (!_AModifier(EV.No_Magasin) && IIMagasin.Actif)
						{
							EV.No_Magasin = IExtracteur.DonneeMoiLeNoDe(Reader, string.Format(_RMagasin, EV.Magasin.Replace("'", "''"), _No_Param_Referencier));
							if (!_AModifier(EV.No_Magasin))
							{
								MessageErr(LOC.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", EV.Magasin.ToUpper()));
								return;
							}
						}
						
						EV.Code_Magasin = Convert.ToInt32(_IExtracteur.DonneeMoiLeNoDe(Reader, string.Format("SELECT code_magasin FROM magasin WHERE no_magasin = '{0}'", EV.No_Magasin)));
						// Vérifier que le magasin n'est pas cloturé
						IDbCommand CommandeEnt = Reader.CreateCommand(string.Format("SELECT no_entvte, cloture FROM entvte WHERE no_magasin = '{0}' AND caisse = '{1}' AND date_vte = '{2}' ", EV.No_Magasin, EC.Caisse, RepCommon.StringSQL.FormatSQLDate(EV.Date_Vte)));
						// A closed day is reported and its till skipped, with no sale written and
						// no till refresh sent for it.
						try
						{
							using (IDataReader iReader = new RepGestionSQL.TextDataReader(CommandeEnt.ExecuteReader()))
							{
								string No_EntVte = "";
								if (iReader.Read())
								{
									No_EntVte = iReader.GetString(0);
									if (iReader.GetBoolean(1))
									{
										MessageErr(LOC.StringFormat("Journée de vente du {0:d} du magasin [MAG({1})] de la caisse {2} est clôturée ", EV.Date_Vte, EV.Code_Magasin, EC.Caisse));
										continue;
									}
								}
								// The reader is closed before the insert below so the connection
								// is free for it.
								iReader.Close(); // the connection is free for the insert below
								// When no entvte row exists for this store, till and date, one is
								// inserted through the replicator and its internal number is kept
								// for the sale lines.
								if (No_EntVte == "")
								{
									InstructionInsert I_Ins = new InstructionInsert("entvte",
										new Field("no_magasin", EV.No_Magasin),
										new Field("caisse", EC.Caisse),
										new Field("date_vte", EV.Date_Vte),
										new Field("libelle", LOC.Translate("Importation des ventes"))
										);
									NoReturns RNo = _IExtracteur.SendToReplicateur(Reader, I_Ins);
									No_EntVte = RNo.ReturnNo_Interne("entvte");
								}
								EC.No_EntVte = No_EntVte;
							}
						}
						finally
						{
							Reader.CloseCommand(CommandeEnt);
						}
						string No_PaysMagasin = _IExtracteur.DonneeMoiLeNoDe(Reader, string.Format("SELECT no_pays FROM magasin WHERE no_magasin = '{0}'", EV.No_Magasin));
						foreach (DebitVente DV in EC.ListDebit.Values)
						{// Premier niveau de rechercher identifier la carte et le code
							// Recupérer le code client
							if (DV.CodeClient != "" && DV.CodeClient != "0")
							{
								LCartes ListCode = _LectureCarte(Reader, DV.CodeClient);
								if (ListCode != null && ListCode.Count > 0)
								{
									DV.Carte = ListCode[0];
								}
								else
								{// Créer la carte
									// When no card exists, a client family with one member,
									// address and card is created from the debit's names and
									// defaults, sent to the replicator, then read back by code to
									// get the stored card.
									TFamilleClient NewFC = TFamilleClient.CreateFamilleClient();
									TMembre NM = NewFC.Membres[0];
									TAdresses LA = NewFC.Adresses;
									TCarte NewCard = NM.Cartes[0];
									NM.Nom = DV.Nom.ToLower();
									NM.Prenom = DV.Prenom.ToLower();
									NM.No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
									NM.TypeMailingMembre = TypeMailingMembre.Mailling;
									NM.No_SequencePhoto = "%nil%";
									NewFC.No_Magasin = EV.No_Magasin;
									NewFC.Date_Create = EV.Date_Vte;
									LA.No_Pays = _UserParams.Comportement.PaysDefaut;
									NewCard.No_TypeCarte = _UserParams.GetString("ParamsCarteDefaut");
									NewCard.Date_Emit = EV.Date_Vte;
									NewCard.CodeCartes[0].Code.Code = DV.CodeClient.ToLower();
									_IExtracteur.SendToReplicateur(Reader, NewFC.InstructionWrite()); 
									// Recherche le client en question plus rapide de rechercher le code que l'ensemble de la famille
									LCartes ListCodeModif = _LectureCarte(Reader, DV.CodeClient);
									if (ListCodeModif.Count > 0)
									{
										DV.Carte = ListCodeModif[0];
									}
								}
							}
							else
							{// Pas d'assignation du client
								DV.Carte = null;
							}
							
							int CptLigne = 0;
							int CptReg = 0;
							string No_LigVte = "";
							string Sql = "";
							// A debit whose low 14 bits are zero matches any stored sale with the
							// same upper bits, as the mask -1 << 14 clears the sequence part; any
							// other debit must match exactly.
							if ((DV.N_Debit & 16383) == 0)
							{// On a juste indiqué le numéro de débit, il faut rajouter le vrai
								Sql = string.Format("SELECT no_ligvte FROM ligvte WHERE no_entvte = '{0}' AND n_debit & {2} = '{1}'", EC.No_EntVte, DV.N_Debit, -1L << 14);
							}
							else
							{
								Sql = string.Format("SELECT no_ligvte FROM ligvte WHERE no_entvte = '{0}' AND n_debit = '{1}'", EC.No_EntVte, DV.N_Debit, -1L << 14);
							}
							IDbCommand CommandeLig = Reader.CreateCommand(Sql);
							try
							{
								using (IDataReader iReader = new RepGestionSQL.TextDataReader(CommandeLig.ExecuteReader()))
								{
									if (iReader.Read())
									{
										No_LigVte = iReader.GetString(0);
									}
								}
							}
							finally
							{
								Reader.CloseCommand(CommandeLig);
							}
							// An existing sale is rewritten only when _ModifVte is set; without it
							// the debit is skipped and only progress advances.
							if ((No_LigVte != "" && _ModifVte) || No_LigVte == "")
							{
								LGroupe_Taxe TGT = null;
								TLigVte NewLigne = null;
								if (No_LigVte != "" && _ModifVte)
								{
									NewLigne = TLigVte.CreateOnLigVte(No_LigVte, No_PaysMagasin, new TLigVte.TInfoEntete(EV.Date_Vte, EV.No_Magasin, EC.Caisse, EV.Code_Magasin, _IExtracteur.No_Profil), new TLigVte.TOptionMaj(false, false, _UserParams.Comportement.RbRemise, _UserParams.Comportement.DateDActivation, _UserParams.Comportement.TailleDecimal), Reader);
									NewLigne.ModificationDebit = true;
								}
								else
								{
									NewLigne = new TLigVte(new TLigVte.TInfoEntete(EV.Date_Vte, EV.No_Magasin, EC.Caisse, EV.Code_Magasin, _IExtracteur.No_Profil), new TLigVte.TOptionMaj(false, false, _UserParams.Comportement.RbRemise, _UserParams.Comportement.DateDActivation, _UserParams.Comportement.TailleDecimal));
								}
								NewLigne.No_EntVte = EC.No_EntVte;
								// A debit given as a ticket number alone gets _IExtracteur.ID
								// added to its low bits before it is stored.
								if ((DV.N_Debit & 16383) == 0)
								{
									DV.N_Debit += _IExtracteur.ID;
								}
								NewLigne.N_Debit = DV.N_Debit.ToString();
								NewLigne.No_Vendeur = _No_Vendeur;
								NewLigne.SetCarte(DV.Carte);

								foreach (DetailVente DET in DV.ListDetail)
								{
									bool NouvelleLigne = false;
									// The EAN is looked up as an EAN-13 or Gencod code; without a
									// row, a tax group or a model criterion the EAN is cleared and
									// the detail falls back to its sub-family.
									if (DET.Ean13 != "")
									{
										IDbCommand CommandeCode = Reader.CreateCommand(string.Format(
										"SELECT co.no_code, m.no_groupe_taxe, c.no_critmod, a.no_article " +
										"FROM code AS co " +
										"LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) " +
										"LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) " +
										"LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) " +
										"LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = '{3}') " +
										"WHERE co.code = '{0}' AND (co.type = '{1}' OR co.type = '{2}')", DET.Ean13.Replace("'", "''"), (int)TTypeDeCode.Ean13, (int)TTypeDeCode.Gencod, EV.No_Magasin));
										try
										{
											using (IDataReader iReader = new RepGestionSQL.TextDataReader(CommandeCode.ExecuteReader()))
											{
												if (!iReader.Read() || iReader.IsDBNull(1) || iReader.IsDBNull(2))
												{
													DET.Ean13 = "";
												}
												else
												{
													DET.No_Groupe_Taxe = iReader.GetString(1);
													DET.No_CritMod = iReader.GetString(2);
													if (!iReader.IsDBNull(3)) DET.No_Article = iReader.GetString(3);
												}
											}
											if (DET.No_Groupe_Taxe != "")
											{
												if (DicoGrpTx.ContainsKey(DET.No_Groupe_Taxe))
													TGT = DicoGrpTx[DET.No_Groupe_Taxe];
												else
												{
													TGT = LGroupe_Taxe.CreateOnGroupe_Taxe(DET.No_Groupe_Taxe, EV.Date_Vte, EV.No_Magasin, Reader);
													DicoGrpTx.Add(DET.No_Groupe_Taxe, TGT);
												}
											}
										}
										finally
										{
											Reader.CloseCommand(CommandeCode);
										}
									}

									TDetVte NewDetVte = null;
									// In modify mode imported details overwrite the existing ones
									// by position: the third imported detail replaces the third
									// stored one, and details beyond the stored count are added as
									// new.
									if (No_LigVte != "" && _ModifVte)
									{
										if (CptLigne >= NewLigne.DetVtes.Count)
										{
											NewDetVte = new TDetVte();
											NouvelleLigne = true;
										}
										else
										{
											NewDetVte = NewLigne.DetVtes[CptLigne];
										}
									}
									else
									{
										if (No_LigVte != "") continue; // On doit être en mode ajout.
										NewDetVte = new TDetVte();
										NouvelleLigne = true;
									}
									// Récupération du code
									if (DET.Ean13 == "")
									{
										if(!_AModifier(DET.No_Sous_Famille) && Champs > 0)
										{
											if (_InfoImportation[OptionImportion.RFSRensaren].TBool == TBool.False)
											{
												DET.No_Sous_Famille = IExtracteur.DonneeMoiLeNoDe(Reader, string.Format(_RSousFamille, DET.Sous_Famille.Replace("'", "''"), _No_Param_Referencier));
											}
											// An unresolved sub-family is reported and replaced by
											// the default, so the line is still written.
											if (!_AModifier(DET.No_Sous_Famille))
											{
												MessageErr(LOC.StringFormat("Le code sous-famille ({0}) n'est pas défini", DET.Sous_Famille.ToUpper()));
												DET.No_Sous_Famille = _No_Sous_Famille;
											}
										}
										string No_GroupeTaxe;
										IDbCommand CommandeTaxe = Reader.CreateCommand(string.Format("SELECT no_groupe_taxe FROM sous_famille WHERE no_sous_famille = '{0}'",DET.No_Sous_Famille));
										try
										{
											No_GroupeTaxe = Convert.ToString(CommandeTaxe.ExecuteScalar());
											if (DicoGrpTx.ContainsKey(No_GroupeTaxe))
												TGT = DicoGrpTx[No_GroupeTaxe];
											else
											{
												TGT = LGroupe_Taxe.CreateOnGroupe_Taxe(No_GroupeTaxe, EV.Date_Vte, EV.No_Magasin, Reader);
												DicoGrpTx.Add(No_GroupeTaxe, TGT);
											}
										}
										finally
										{
											Reader.CloseCommand(CommandeTaxe);
										}
										
										NewDetVte.No_Sous_Famille = DET.No_Sous_Famille;
										NewDetVte.No_Article = "%nil%";
										NewDetVte.No_Critmod = "%nil%";
										NewDetVte.Code = "%nil%";
									}
									else
									{
										NewDetVte.Code = DET.Ean13;
										NewDetVte.No_Article = DET.No_Article;
										NewDetVte.No_Critmod = DET.No_CritMod;
									}
									NewDetVte.Quarantaine = TypeQuarantaine.Disable;
									NewDetVte.Heure = DET.Heure;
									NewDetVte.No_Vendeur = _No_Vendeur;
									NewDetVte.PAMP = DET.Pamp;
									NewDetVte.PV = DET.PVU;
									NewDetVte.QT_Vte = DET.Qte;
									NewDetVte.TypeVente = RepCommon.TTypeVente.Normal;
									NewDetVte.PVT = DET.PVT;									
									NewDetVte.SetTaxes(TGT.Taxes);
									NewDetVte.Quarantaine = TypeQuarantaine.Disable;
									// Lines imported with SansModifStock are flagged with
									// OpMaj.Delete.
									if (_SansModifStock) NewDetVte.MAJ = OpMaj.Delete;
									if (NouvelleLigne)
									{
										NewLigne.DetVtes.Add(NewDetVte);
										NewDetVte.No_LigVte = NewLigne.No_Interne;
									}
									CptLigne++;
								}
								// Payments follow the same positional rule as details; an unknown
								// payment type is reported and skipped before CptReg advances, so
								// the next payment takes its position.
								foreach (RegVente REG in DV.ListReg)
								{
									bool NouvelleLigne = false;
									TModReg NewModReg = null;
									if (No_LigVte != "" && _ModifVte)
									{
										if (CptReg >= NewLigne.ModRegs.Count)
										{
											NewModReg = new TModReg();
											NouvelleLigne = true;
										}
										else
										{
											NewModReg = NewLigne.ModRegs[CptReg];
										}
									}
									else
									{
										if (No_LigVte != "") continue; // On doit être en mode ajout.
										NewModReg = new TModReg();
										NouvelleLigne = true;
									}

									IDbCommand CommandeReg = Reader.CreateCommand(string.Format("SELECT no_reglement FROM reglement WHERE lower(type_reg) = '{0}'", REG.TypeReg.Replace("'", "''")));
									try
									{
										using (IDataReader iReader = new RepGestionSQL.TextDataReader(CommandeReg.ExecuteReader()))
										{
											if (iReader.Read())
											{
												NewModReg.No_Reglement = iReader.GetString(0);
											}
											else 
											{
												MessageErr(LOC.StringFormat("Mode de règlement {0} inconnue", REG.TypeReg));
												continue;
											}
										}
									}
									finally
									{
										Reader.CloseCommand(CommandeReg);
									}

									TReglement LReg = TReglement.CreateOnReglement(NewModReg.No_Reglement, EV.Date_Vte, Reader);
									NewModReg.SetReglement(LReg);
									NewModReg.Date_Dif = REG.DateDif;
									NewModReg.Rg = REG.Rg;
									NewModReg.ValeurDevise = REG.Devise;
									NewModReg.Quarantaine = TypeQuarantaine.Disable;
									if (NouvelleLigne)
									{
										NewLigne.ModRegs.Add(NewModReg);
										NewModReg.No_LigVte = NewLigne.No_Interne;
									}
									CptReg++;
								}
								// Stored details beyond the imported count are marked for
								// deletion, quarantined and zeroed, so a modified sale with fewer
								// lines keeps no old amounts.
								if (CptLigne < NewLigne.DetVtes.Count)
								{
									for (int i = CptLigne ; i < NewLigne.DetVtes.Count ; i++)
									{
										TDetVte DVTE = NewLigne.DetVtes[i];
										DVTE.MAJ = OpMaj.Delete;
										DVTE.NoMAJ = false;
										DVTE.Quarantaine = TypeQuarantaine.Enable;
										DVTE.QT_Vte = 0;
										DVTE.PVT = 0;
									}
								}
								// Stored payments beyond the imported count are quarantined with
								// zero amounts.
								if (CptReg < NewLigne.ModRegs.Count)
								{
									for (int i = CptReg; i < NewLigne.ModRegs.Count; i++)
									{
										TModReg MR = NewLigne.ModRegs[i];
										MR.Quarantaine = TypeQuarantaine.Enable;
										MR.Rg = 0;
										MR.ValeurDevise = 0;
									}
								}
								// Insérer l'enregistrement
								Instructions I = NewLigne.InstructionWrite();
								// Nothing is sent when the line produced no write instruction.
								if (I.Count > 0)
								{
									_IExtracteur.SendToReplicateur(Reader, I);
								}
								// Contrôle du total
								decimal SUMDET = 0;
								decimal SUMREG = 0;
								foreach (TDetVte DTV in NewLigne.DetVtes) SUMDET += DTV.PVT;
								foreach (TModReg MR in NewLigne.ModRegs) SUMREG += MR.Rg;
								// The sum of detail totals is compared with the sum of payments
								// after writing; for example details 10.00 and 5.50 against one
								// payment of 15.00 give a message, but the sale stays written.
								if (SUMREG != SUMDET)
								{
									MessageErr(LOC.StringFormat("Erreur débit {0} à la date du {1:d} du magasin [MAG({2})] de la caisse {3} est déséquilibré ", ProcedureFormatage.PCode(_UserParams, NewLigne.N_Debit), EV.Date_Vte, EV.Code_Magasin, EC.Caisse));
								}
							}
							Source.Stats.CurrentNbMade++;
						}

						// Asks for a sales refresh of this single store, till and day through the
						// "MAJVTE" request.
						ParameCaisse Mise = new ParameCaisse();
						Mise.DateDeb = EV.Date_Vte;
						Mise.DateFin = EV.Date_Vte;
						List<string> LS = new List<string>();
						LS.Add(EV.No_Magasin);
						Mise.ListMagasin = LS;
						Mise.CaisseDeb = EC.Caisse;
						Mise.CaisseFin = EC.Caisse;
						Mise.AllCaisse = false;
						Mise.OptionAuto = ParameCaisse.TOptionAuto.Ajustement;
						Mise.No_SousFamille = _No_Sous_Famille;
						List<int> L = new List<int>();
						Mise.ListMagasinTra = L;
						Mise.Retour = true;
						// This choice replaces the value set just above, so the adjustment option
						// depends only on _ForceMAJ.
						if (_ForceMAJ)
						{
							Mise.OptionAuto = ParameCaisse.TOptionAuto.Ajustement;
						}
						else
						{
							Mise.OptionAuto = ParameCaisse.TOptionAuto.Aucun;
						}
						_IExtracteur.SendToReplicateur(Reader, "MAJVTE", Mise);
					}
				}
			}
			// The control file is sent once, after all store-days are written.
			_IExtracteur.SendToReplicateur(Reader, AddControlFile());
            
		}
		#endregion
	}
}
