/*
 * Builds the data for a cash-register closing report. It runs ten SQL queries over stores, sale
 * headers, sale lines, payments, cash-drawer records, footfall counters, defective items and
 * vouchers, and adds their rows into one overall PageResult. When details are on, it also adds
 * them into one PageResult per date, store and till. Load builds every query from the shared
 * FilterComponent, then hands them to an SQLDirectReader. That reader raises Read_DatasTraitment
 * with each query's rows, and the method switches on the query number. Query 0 must fill the store
 * table before the other cases use it, since those cases look stores up by number. Payment rows
 * are classified by masking their flag word with the type constants.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using LoadResources;
using logger;

using Filters;
using Extractor = Filters.Extractor;
using RepCommon;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using RepGestionSQL;

namespace EditionsSpec.Brouillard
{
	/// <summary>
	/// Built with either a ready filter or the parameters for one. Load can then be called again,
	/// and each call clears the accumulated results before reading.
	/// </summary>
	public class ZCaisse
	{
        #region Variables privées

        private ParamsValues _UserParams;
        private CultureInfo _RenderCulture;
        private FilterComponent _Filter;

        /// <summary>
        /// Payment type is the flag word ANDed with this mask, then compared with the Type
        /// constants below. Those constants all lie inside the mask.
        /// </summary>
        private const int MasqueTypeReglement = 0x07F80000;
        /// <summary>
        /// A payment row with any of these bits set is skipped by the payment totals. It still
        /// updates the drawer fund and bank deposit fields of the page.
        /// </summary>
        private const int MasqueNonComptabilise = 0x78000000;
        /// <summary>
        /// Type values compared after masking with MasqueTypeReglement. Fund, drawer deposit and,
        /// under the deposit option, cash deposit move money out of the sales totals. Fees go to
        /// totalFraisDeCaisse, and cards and cheques are also listed one by one.
        /// </summary>
        private const int TypeFondDeCaisse = 0x00080000;
        private const int TypeFraisCaisse = 0x00100000;
        private const int TypeEspece = 0x00200000;
        private const int TypeChequeACrediter = 0x00280000;
        private const int TypeCarte = 0x00300000;
        private const int TypeRemiseEspece = 0x00580000;
        private const int TypeRemiseCaisse = 0x00680000;
        private const int TypeRemiseCaisseBis = 0x00780000;
        /// <summary>
        /// When this flag bit is set, the payment was taken in the store's second currency and is
        /// kept in its own payment entry.
        /// </summary>
        private const int BitDoubleMonnaie = 0x00000100;
		#endregion

        #region Propriétés
        /// <summary>
        /// First day of the "Date.Vte" range in the filter. With no filter or no such range, it is
        /// the current time, so it changes from one read to the next.
        /// </summary>
        public DateTime DateDeb
        {
            get
            {
                if (_Filter == null) return DateTime.Now;
                else
                {
                    Extractor.DateFilter dFilter = _Filter.GetRawDateFilter("Date.Vte");
                    if (dFilter == null) return DateTime.Now;
                    else return dFilter.FirstDate;
                }
            }
        }
        /// <summary>
        /// Last day of the "Date.Vte" range. It falls back to the current time just as DateDeb
        /// does.
        /// </summary>
        public DateTime DateFin
        {
            get
            {
                if (_Filter == null) return DateTime.Now;
                else
                {
                    Extractor.DateFilter dFilter = _Filter.GetRawDateFilter("Date.Vte");
                    if (dFilter == null) return DateTime.Now;
                    else return dFilter.LastDate;
                }
            }
        }


        /// <summary>
        /// Till range given to the second constructor. It is only stored here for callers; the
        /// filter built from it does the selecting.
        /// </summary>
        private int _caisse_deb = 0;
        public int CaisseDeb { get { return _caisse_deb; } }
        private int _caisse_fin = 0;
        public int CaisseFin { get { return _caisse_fin; } }
        /// <summary>
        /// True when there is no filter, no "Caisse" filter, or a "Caisse" filter with nothing
        /// active.
        /// </summary>
        public bool AllCaisse 
        { 
            get 
            { 
                if (_Filter == null) return true;
                else
                {
                    Extractor.Filter cFilter = _Filter.GetRawFilter("Caisse");
                    if (cFilter == null) return true;
                    else return !cFilter.HaveActiveFilter();
                }
            } 
        }

        public CultureInfo RenderCulture
        {
            get { return _RenderCulture; }
        }
        public FilterComponent Filter
        {
            get { return _Filter; }
        }
        public ParamsValues UserParams
        {
            get { return _UserParams; }
        }
        #endregion

        #region Variables publiques
        /// <summary>
        /// An unnamed mutex owned by this instance. Load holds it for the whole run, so two Loads
        /// on the same object cannot overlap.
        /// </summary>
        private Mutex _Mutex = new Mutex();

        /// <summary>
        /// Stores read by query 0, keyed by store number. The other cases use the indexer on this
        /// table, which throws KeyNotFoundException for a store that query 0 did not return.
        /// </summary>
        private readonly Dictionary< string, InfoMagasin > _Magasins = new Dictionary< string, InfoMagasin >();
        /// <summary>
        /// Overwritten on every row of query 0, so it ends up holding the first currency name of
        /// the last store row read.
        /// </summary>
        public string NomMonnaies = "";

        public bool RemiseBanque;
        public bool Bons;

        /// <summary>
        /// Overall results for everything the filter selects. Each result case adds to it, whatever
        /// the detail setting.
        /// </summary>
        public readonly PageResult Totalisation = new PageResult();
        /// <summary>
        /// One page per date, store and till. It is only filled when doDetails is true, through
        /// GetPageResult.
        /// </summary>
        public readonly Dictionary< DateMagCaisseIndex, PageResult > Details = new Dictionary< DateMagCaisseIndex, PageResult >();
        public bool doDetails = false;
		#endregion

        #region Classes de résultats
        /// <summary>
        /// Display data for one store. It holds the formatted name, the second currency's name and
        /// symbol, and the numbers of the main and second currencies.
        /// </summary>
        public class InfoMagasin
        {
            public string Nom;
            public string NomMonnaies2 = "Inconnue";
            public string Symbole2 = "?";
            public string No_Monnaies = "";
            public string No_Double_Monnaie = " ";

            public InfoMagasin() { }
            /// <summary>
            /// A blank or null second-currency name or symbol keeps the defaults "Inconnue" and
            /// "?". The two currency numbers are stored as given.
            /// </summary>
            public InfoMagasin(string Nom, string NomMonnaies2, string Symbole2, string No_Monnaies, string No_Double_Monnaie)
            {
                this.Nom = Nom;
                if (Symbole2 != null && Symbole2.Trim() != "") this.Symbole2 = Symbole2;
                if (NomMonnaies2 != null && NomMonnaies2.Trim() != "") this.NomMonnaies2 = NomMonnaies2;
                this.No_Monnaies = No_Monnaies;
                this.No_Double_Monnaie = No_Double_Monnaie;
            }
        }
		/// <summary>
		/// One accumulated payment mode on a page. It holds the amount and foreign-currency value
		/// summed over all rows, plus counts of positive and negative transactions.
		/// </summary>
		public class InfoReglement
		{
			public string Libelle = LoadPack.Translate( "Inconnue" );
			public decimal Montant;
			/// <summary>
			/// EnPlus counts positive transactions upward. EnMoins is decremented for negative
			/// ones, so it holds zero or a negative count.
			/// </summary>
			public int EnPlus;
			public int EnMoins;
			public ComportementReglement Flag;
            public string NomMonnaie2;
            public decimal Devise;
            public string No_Monnaies;

			public InfoReglement(){}
			public InfoReglement( string Libelle, ComportementReglement Flag, string NomMonnaie2, string No_Monnaies )
			{
				this.Libelle = Libelle;
				this.Flag = Flag;
                this.NomMonnaie2 = NomMonnaie2;
                this.No_Monnaies = No_Monnaies;
			}
		}
		/// <summary>
		/// One card, cheque or deferred payment line: amount, foreign-currency value, deferred date
		/// and the symbol of the store's second currency.
		/// </summary>
		public class InfoRemiseBanque
		{
			public decimal Montant;
            public decimal Devise;
			public DateTime DateRemise = DateTime.MinValue;
            public string Symbole2 = "?";

			public InfoRemiseBanque(){}
            public InfoRemiseBanque(decimal Montant, decimal Devise, DateTime DateRemise, string Symbole2)
			{
				this.DateRemise = DateRemise;
                this.Devise = Devise;
				this.Montant = Montant;
                if (Symbole2 != null && Symbole2.Trim() != "") this.Symbole2 = Symbole2;
			}
        }
        /// <summary>
        /// Drawer fund and cash deposit summed for one currency. Monnaies holds the currency name
        /// read with the first row.
        /// </summary>
        public class InfoGestionCaisse
        {
            public decimal FondCaisse;
            public decimal RemiseBanque;
            public string No_Monnaies;

            public string Monnaies;

            public InfoGestionCaisse() { }
            public InfoGestionCaisse(decimal FondCaisse, decimal RemiseBanque, string No_Monnaies, string Monnaies)
            {
                this.FondCaisse = FondCaisse;
                this.RemiseBanque = RemiseBanque;
                this.No_Monnaies = No_Monnaies;
                this.Monnaies = Monnaies;
            }
        }
        /// <summary>
        /// Blind deposit amount summed for one payment mode. The label is the one read with the
        /// first row for that mode.
        /// </summary>
        public class InfoRemiseAveugle
        {
            public decimal Montant;
            public string Libelle;
            public string No_Reglement;

            public InfoRemiseAveugle(){}
            public InfoRemiseAveugle(decimal Montant, string Libelle, string No_Reglement)
            {
                this.Montant = Montant;
                this.Libelle = Libelle;
                this.No_Reglement = No_Reglement;
            }
        }
        
		/// <summary>
		/// Totals for one report page, either the overall page or one date, store and till. The
		/// Read_DatasTraitment cases add into it directly.
		/// </summary>
		public class PageResult
		{
            /// <summary>
            /// Resets sums, counts and lists. Controle, FinDeJournee, fontCaisse, remiseBanque,
            /// especeinfo, oldno_ligvte and Magasins keep their values, so stores seen in an
            /// earlier Load stay listed on Totalisation.
            /// </summary>
            public void Clear()
            {
                this.TotalRetours = 0;
                this.TotalSoldes = 0;
                this.TotalPromo = 0;
                this.TotalVtes = 0;
                this.NbDebits = 0;
                this.ListAcompte.Clear();
                this.ListArrhes.Clear();
                this.ListAvoir.Clear();
                this.ListDefectueux.Clear();
                this.listeCarte.Clear();
                this.listeCheque.Clear();
                this.QteRet = 0;
                this.QteVte = 0;
                this.NombreDefectueux = 0;
                this.especedebit = 0;

                this.ListeRGDIF.Clear();
                this.ListeGestionCaisse.Clear();
                this.ListeRemiseAveugle.Clear();
                this.Reglements.Clear();
                this.listeMonnaie.Clear();

                totalRemiseCaisse =  0;
                totalEspece =  0;
                totalFraisDeCaisse =  0;
                totalPassages =  0;
             
            }

            public decimal TotalVtes = 0;
			public decimal TotalRetours = 0;
			public decimal TotalSoldes = 0;
			public decimal TotalPromo = 0;
			public int QteVte = 0;
			public int QteRet = 0;
            public int NbDebits = 0;
            public string Controle = "";
			public bool FinDeJournee = false;
            public decimal totalRemiseCaisse = 0;
            public decimal totalEspece = 0;
            public decimal totalFraisDeCaisse = 0;
            public decimal totalPassages = 0;
            /// <summary>
            /// Running net of the cash rows of the current sale line. The cash-counting logic in
            /// case 6 uses it to decide which mode gets the one count for that line.
            /// </summary>
            public decimal especedebit = 0;
            public InfoReglement especeinfo;
            /// <summary>
            /// Filled from every payment row of the page. Each row overwrites it, so it holds the
            /// last row's drawer fund and bank deposit, not a sum.
            /// </summary>
            public decimal fontCaisse = 0;
            public decimal remiseBanque = 0;

            public Dictionary<string, InfoReglement> Reglements = new Dictionary< string, InfoReglement >();

			public List< InfoRemiseBanque > listeCarte = new List< InfoRemiseBanque >();
			public List< InfoRemiseBanque > listeCheque = new List< InfoRemiseBanque >();

			public List< string > listeMonnaie =  new List< string >();
			
			public List< Emission > ListAvoir = new List< Emission >();
			public List< Emission > ListAcompte = new List< Emission >();
			public List< Emission > ListArrhes = new List< Emission >();
			
			/// <summary>
			/// Sale line number of the last payment row seen on this page. Query 6 is ordered by
			/// sale line, so the rows of one line arrive together.
			/// </summary>
			public string oldno_ligvte = "";

            public readonly List<Defectueux> ListDefectueux = new List<Defectueux>();
			public int NombreDefectueux = 0;

            public List<InfoRemiseBanque> ListeRGDIF = new List<InfoRemiseBanque>();
            public Dictionary<string, InfoGestionCaisse> ListeGestionCaisse = new Dictionary<string, InfoGestionCaisse>();
            public Dictionary<string, InfoRemiseAveugle> ListeRemiseAveugle = new Dictionary<string, InfoRemiseAveugle>();
            public Dictionary<string, InfoMagasin> Magasins = new Dictionary<string, InfoMagasin>();

            /// <summary>
            /// Sums into the existing entry for the currency. Otherwise it creates one, and only
            /// then is the given currency name stored.
            /// </summary>
            public void UpdateGestionCaisse(string no_monnaie, string nom_monnaie, decimal fdc, decimal rbq)
            {
                if (ListeGestionCaisse.ContainsKey(no_monnaie))
                {
                    var test = ListeGestionCaisse[no_monnaie];
                    test.FondCaisse += fdc;
                    test.RemiseBanque += rbq;
                }else
                    ListeGestionCaisse.Add(no_monnaie, new InfoGestionCaisse(fdc, rbq, no_monnaie, nom_monnaie));
            }

            /// <summary>
            /// Same pattern keyed by payment mode number. Later rows for the same mode add their
            /// amount and keep the first label.
            /// </summary>
            public void UpdateRemiseAveugle(string no_reglement, decimal Montant, string Libelle)
            {
                if (ListeRemiseAveugle.ContainsKey(no_reglement))
                {
                    var test = ListeRemiseAveugle[no_reglement];
                    test.Montant += Montant;
                }
                else
                    ListeRemiseAveugle.Add(no_reglement, new InfoRemiseAveugle(Montant, Libelle, no_reglement));
            }

            /// <summary>
            /// Runs once per page after all payment rows are read, at the end of case 6. It needs
            /// totalFraisDeCaisse to be complete.
            /// </summary>
            public void Totalize()
            {
                // Cash fees are folded into the cash total first, then the first cash payment line
                // also gets the fees added to its own amount. With fees of 10 and two cash payment
                // types of 100 and 50, totalEspece becomes 160 and the lines show 110 and 50, so
                // the fee is counted once. Calling this twice adds the fees again to that
                // line.
                bool fraisAjoutes = false;
                this.totalEspece = totalFraisDeCaisse;
                foreach (InfoReglement ireglement in Reglements.Values)
                    if (((int)ireglement.Flag & MasqueTypeReglement) == TypeEspece)
                    {
                        totalEspece += ireglement.Montant;
                        if (!fraisAjoutes)
                        {
                            ireglement.Montant += totalFraisDeCaisse;
                            fraisAjoutes = true;
                        }
                    }
            }
            public class Defectueux
            {
                public string Code = "";
                public int Nombre = 0;
                public decimal Amount;
            }
            public class Emission
            {
                public string Code = "";
                public DateTime Date = DateTime.Today;
                public decimal Montant;
            }
        }
		#endregion
        
		/// <summary>
		/// Receives the rows of one query at a time and adds them into Totalisation, and when
		/// details are on, into the matching detail page. Reader.CancelCheck runs on every row, so
		/// a long read can be stopped between rows.
		/// </summary>
		private void Read_DatasTraitment( SQLDirectReader Reader, SQLReaderResult SqlDataResult )
		{
			switch ( SqlDataResult.Query.UID )
			{
				// cadres
				case 0:
				{
                    // The store query joins the sale headers, so a store can come back once per
                    // header. Rows are ordered by store code, and a row is only taken when its
                    // formatted name differs from the previous row's. The ContainsKey test keeps a
                    // store number from being added twice.
                    string oldNomMagasin = "";
                    this._Magasins.Clear();
                 
					while ( SqlDataResult.DataReader.Read() )
					{
						Reader.CancelCheck();

                        // Columns 0 to 5 are the main currency name and symbol, the second
                        // currency name and symbol, and the two currency numbers. Columns 6 to 9
                        // feed the store name formatting, and column 10 is the store number.
                        this.NomMonnaies = FormatString.Style(SqlDataResult.DataReader.GetString(0));
                        FormatString.Style(SqlDataResult.DataReader.GetString(1));
                        string NomMonnaies2 = FormatString.Style(SqlDataResult.DataReader.GetString(2));
                        string Symbole2 = FormatString.Style(SqlDataResult.DataReader.GetString(3));
                        string No_Monnaies = FormatString.Style(SqlDataResult.DataReader.GetString(4));
                        string No_Double_Monnaie = FormatString.Style(SqlDataResult.DataReader.GetString(5));

						int iin = 6;
                        string MagasinFormate = ProcedureFormatage.PMagasin(_UserParams, SqlDataResult.DataReader.GetValue(iin), SqlDataResult.DataReader.GetValue(iin+1), SqlDataResult.DataReader.GetValue(iin+2), SqlDataResult.DataReader.GetValue(iin+3));
						string no_magasin = SqlDataResult.DataReader.GetString(iin+4);

						if ( MagasinFormate!=oldNomMagasin )
						{
							if (!this._Magasins.ContainsKey(no_magasin))
								this._Magasins.Add( no_magasin, new InfoMagasin(MagasinFormate, NomMonnaies2, Symbole2, No_Monnaies, No_Double_Monnaie) );

							oldNomMagasin = MagasinFormate;
						}
					}
				}
				break;
				case 1://Nb de débits
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();

						var value = GetPageResult( StringSQL.FromSQLDateTime( SqlDataResult.DataReader.GetString(0) ), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2) );

                        int nbdebit = SqlDataResult.DataReader.GetInt32(3);
                        // The debit count is always added to the overall page. FinDeJournee and
                        // Controle on that page keep the values of the last row read.
                        this.Totalisation.NbDebits += nbdebit;
                        this.Totalisation.FinDeJournee = SqlDataResult.DataReader.GetBoolean(4);
                        this.Totalisation.Controle = SqlDataResult.DataReader.GetString(5);

						if ( value != null )
						{
                             value.NbDebits += nbdebit;
                             value.FinDeJournee = SqlDataResult.DataReader.GetBoolean(4);
                             value.Controle = SqlDataResult.DataReader.GetString(5);
						}
					}
				}
				break;
				case 2://Ventes et retours
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();
                        var value = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));
                        // Column 7 is the line status: only Solde and Promo put column 4 into
                        // TotalSoldes or TotalPromo, and other statuses add nothing there.
                        StatutVte statutvte =  (StatutVte)SqlDataResult.DataReader.GetInt32(7);
                        int qteligne = SqlDataResult.DataReader.GetInt32(3);
                        decimal totalsolde = 0;
                        decimal totalpromo = 0;

                        switch (statutvte)
                        {
                            case StatutVte.Solde:
                                totalsolde = SqlDataResult.DataReader.GetDecimal(4);
                                break;
                            case StatutVte.Promo:
                                totalpromo = SqlDataResult.DataReader.GetDecimal(4);
                                break;
                        }

                        decimal totaux = SqlDataResult.DataReader.GetDecimal(5);
                        // The quantity sign decides the bucket. Zero or positive quantities count
                        // as sales and negative ones as returns, so QteRet accumulates a negative
                        // number, for example -2 for two returned items.
                        if (qteligne >= 0)
                        {
                            this.Totalisation.QteVte += qteligne;
                            this.Totalisation.TotalVtes += totaux;
                            if (value != null)
                            {
                                value.QteVte += qteligne;
                                value.TotalVtes += totaux;
                            }
                        }
                        else
                        {
                            this.Totalisation.QteRet += qteligne;
                            this.Totalisation.TotalRetours += totaux;
                            if (value != null)
                            {
                                value.QteRet += qteligne;
                                value.TotalRetours += totaux;
                            }
                        }

                        this.Totalisation.TotalSoldes += totalsolde;
                        if (value != null)
                        {
                            value.TotalSoldes += totalsolde;
                        }
                        this.Totalisation.TotalPromo += totalpromo;
                        if (value != null)
                        {
                            value.TotalPromo += totalpromo;
                        }
					}
				}
				break;
				case 3://rgdif
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();

                        var value = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));

                        decimal Rg = SqlDataResult.DataReader.GetDecimal(3);
                        decimal Devise = SqlDataResult.DataReader.GetDecimal(4);
                        DateTime DateDif = SqlDataResult.DataReader.GetDateTime(5);
                        string NomMagasin = SqlDataResult.DataReader.GetString(6);

                       
                        // Column 6 is the store number, used to pick the symbol of the store's
                        // second currency for each deferred payment line.
                        InfoMagasin infosMagasin = _Magasins[NomMagasin];

                        this.Totalisation.ListeRGDIF.Add(new InfoRemiseBanque(Rg, Devise, DateDif, infosMagasin.Symbole2));

                        if (value != null)
                            value.ListeRGDIF.Add(new InfoRemiseBanque(Rg, Devise, DateDif, infosMagasin.Symbole2));
					}
				}
				break;
				case 4://Gestion caisse
					{
						while (SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();

                            string val = SqlDataResult.DataReader.GetString(5);
							// Only rows with a currency number are summed. Columns 3 and 4 are the
							// fund and cash deposit, and column 6 is the currency name.
							if (val != null)
							{
								var value = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));
                                this.Totalisation.UpdateGestionCaisse(val, SqlDataResult.DataReader.GetString(6), SqlDataResult.DataReader.GetDecimal(3), SqlDataResult.DataReader.GetDecimal(4));

                                if (value != null)
                                    value.UpdateGestionCaisse(val, SqlDataResult.DataReader.GetString(6), SqlDataResult.DataReader.GetDecimal(3), SqlDataResult.DataReader.GetDecimal(4));
							}
						}
					}
					break;
				case 5://Remise aveugle
					{
						while (SqlDataResult.DataReader.Read())
						{
							Reader.CancelCheck();
							// Rows with a payment mode number are summed per mode. Column 3 is the
							// amount and column 4 the short label.
							string val = SqlDataResult.DataReader.GetString(5);
							if (val != null)
							{
								var value = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));
                                this.Totalisation.UpdateRemiseAveugle(val, SqlDataResult.DataReader.GetDecimal(3), SqlDataResult.DataReader.GetString(4));

                                if (value != null)
                                    value.UpdateRemiseAveugle(val, SqlDataResult.DataReader.GetDecimal(3), SqlDataResult.DataReader.GetString(4));
							}
						}
					}
					break;
				case 6://Reglements
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();

						// The first slot is always the overall page. The second is the detail
						// page, or null when details are off, and in that case GetPageResult is
						// not called.
						PageResult[] pageResults = { Totalisation, doDetails ? GetPageResult( StringSQL.FromSQLDateTime( SqlDataResult.DataReader.GetString(0) ), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2) ) : null };

                        decimal montant = SqlDataResult.DataReader.GetDecimal(3);
                        decimal dc_devise = SqlDataResult.DataReader.GetDecimal(4);
						DateTime dc_date_dif = SqlDataResult.DataReader.GetDateTime(5);
						string rg_type = SqlDataResult.DataReader.GetString(6);
						ComportementReglement rg_flag = (ComportementReglement)SqlDataResult.DataReader.GetInt32(7);
						string no_reglement = SqlDataResult.DataReader.GetString(8);
						string NomMagasin = SqlDataResult.DataReader.GetString(11);
                        string no_ligvte = SqlDataResult.DataReader.GetString(12);
                        string no_monnaieR = SqlDataResult.DataReader.GetString(13);


                        InfoMagasin infosMagasin = _Magasins[NomMagasin];
                        // The masked flag gives one payment type that every test below reuses.
                        int typeReglement = (int)rg_flag & MasqueTypeReglement;
                         
                        //ajoute dans le bloc detail et total
						for( int i = 0; i < 2; i++ )
						{
							if ( i > 0)
								if (!doDetails) break;

							PageResult pageResult = pageResults[i];
							if (pageResult == null) break;

                            // These two fields are set before the skip tests, so even skipped rows
                            // update them.
                            pageResult.fontCaisse = SqlDataResult.DataReader.GetDecimal(9);
                            pageResult.remiseBanque = SqlDataResult.DataReader.GetDecimal(10);

                            // When the cash-deposit option is on, a cash deposit row found while
                            // the option's activation date lies inside a range of several days
                            // throws UEG_Exception. For example, a range of five days with
                            // activation on the third day throws, while a single-day range never
                            // throws here.
                            if (typeReglement == TypeRemiseEspece 
                                && UserParams.Comportement.RbRemise)
                            {
                                if (UserParams.Comportement.DateDActivation.Date >= DateDeb.Date)
					               if (UserParams.Comportement.DateDActivation.Date <= DateFin.Date)
                                    {
                                        if (DateFin.Date != DateDeb.Date)
                                            throw new UEG_Exception(150995022);
                                    }
                            }

							// Non-posted rows stop here, after the fund fields and the option
							// check but before any total.
							if (((int)rg_flag & MasqueNonComptabilise) != 0)
							{
								continue;
							}
							InfoReglement info;
                            // Fund and drawer deposits, and cash deposits once the option was
                            // active on or before the first day, are drawer movements. They go to
                            // totalRemiseCaisse and are taken back out of the sales totals.
                            if (typeReglement == TypeFondDeCaisse || typeReglement == TypeRemiseCaisseBis || typeReglement == TypeRemiseCaisse ||
                                (typeReglement == TypeRemiseEspece && UserParams.Comportement.RbRemise && UserParams.Comportement.DateDActivation.Date <= DateDeb.Date))
							{
                                pageResult.totalRemiseCaisse += montant;
								// A positive amount is subtracted from TotalVtes. A negative one
								// is subtracted from TotalRetours, which raises it, so a row of
								// -30 adds 30 to TotalRetours.
								if (montant >= 0) 
                                    pageResult.TotalVtes -= montant;
								else 
                                    pageResult.TotalRetours -= montant;
								continue;
							}
							// Fees are only summed here. Totalize later adds them into the cash
							// total once.
							if (typeReglement == TypeFraisCaisse)
							{
                                pageResult.totalFraisDeCaisse += montant;
								continue;
							}
							// A second-currency payment is keyed as the mode number, a dash and
							// the currency name. It is then kept apart from the same mode in the
							// main currency, and each new currency name is added once to
							// listeMonnaie.
							if ( ((int)rg_flag & BitDoubleMonnaie) != 0 )
							{
                                //astuce pour gerer les reglements en double monnaie
								if ( !pageResult.Reglements.ContainsKey( no_reglement + "-" + infosMagasin.NomMonnaies2 ) )
								{
                                    info = new InfoReglement(rg_type, rg_flag, infosMagasin.NomMonnaies2, infosMagasin.No_Double_Monnaie);
                                    pageResult.Reglements.Add(no_reglement + "-" + infosMagasin.NomMonnaies2, info);

                                    if(pageResult.listeMonnaie.IndexOf(infosMagasin.NomMonnaies2) < 0)
                                        pageResult.listeMonnaie.Add(infosMagasin.NomMonnaies2);
								}
								else
								{
                                    info = pageResult.Reglements[no_reglement + "-" + infosMagasin.NomMonnaies2];

								}
							}
							else
                            {
                                // A main-currency payment is keyed by mode number alone and takes
                                // the currency number of the row.
                                if (!pageResult.Reglements.ContainsKey(no_reglement))
                                {
                                    info = new InfoReglement(rg_type, rg_flag, infosMagasin.NomMonnaies2, no_monnaieR);
                                    pageResult.Reglements.Add(no_reglement, info);
                                }
                                else
                                {
                                    info = pageResult.Reglements[no_reglement];

                                }
                            }

							// Amount and currency value are summed for each row, before the
							// transaction counting.
							info.Montant += montant;
                            info.Devise += dc_devise;
                            if (pageResult.oldno_ligvte == no_ligvte 
                                && typeReglement == TypeEspece)
							{
                                // The previous net contribution is undone on the mode that counted
                                // it, then only the sign of the running net for the line is
                                // counted, on the mode of a row of that sign, whatever the order
                                // of the rows. Example: Espèces +50 and Rendu -20 give a net of
                                // +30, so EnPlus 1 for Espèces and no count for Rendu.
                                if (pageResult.especedebit > 0)
									pageResult.especeinfo.EnPlus--;
                                else if (pageResult.especedebit < 0) pageResult.especeinfo.EnMoins++;
                                pageResult.especedebit += montant;
                                if (Math.Sign(pageResult.especedebit) == Math.Sign(montant)) pageResult.especeinfo = info;
                                if (pageResult.especedebit > 0)
									pageResult.especeinfo.EnPlus++;
                                else if (pageResult.especedebit < 0) pageResult.especeinfo.EnMoins--;
							}
							else
							{
                                // A new sale line or a payment that is not cash restarts the running
                                // cash net, from this row's amount when it is cash. Other types
                                // count each row by its own sign: EnPlus
                                // goes up for positive rows and EnMoins goes down for negative
                                // ones, so EnMoins holds a negative count.
                                pageResult.especedebit = typeReglement == TypeEspece ? montant : 0;
                                pageResult.especeinfo = info;
								if (montant > 0) 
                                    info.EnPlus++;
								else if (montant < 0) 
                                    info.EnMoins--;
							}
                            // Saved after counting so the next row can tell whether it belongs to
                            // the same sale line.
                            pageResult.oldno_ligvte = no_ligvte;
							// Card and cheque-to-credit rows are also listed one by one with their
							// deferred date, as well as being summed in their payment mode.
							if (typeReglement == TypeCarte)
							{
                                pageResult.listeCarte.Add(new InfoRemiseBanque(montant, dc_devise, dc_date_dif, infosMagasin.Symbole2));
							}
							else if (typeReglement == TypeChequeACrediter)
							{
                                pageResult.listeCheque.Add(new InfoRemiseBanque(montant, dc_devise, dc_date_dif, infosMagasin.Symbole2));
							}
						}
					}
                    // Totalize is called only once, after the last payment row, for the overall
                    // page and for every detail page that exists by then.
                    Totalisation.Totalize();
					foreach (PageResult pageResult in Details.Values) pageResult.Totalize();
					break;
				}
				case 7:// nb de passages caisses
					{
						while (SqlDataResult.DataReader.Read())
						{
						    Reader.CancelCheck();
							var results = GetPageResults(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1));
							// Footfall rows carry no till. Only direction values 0 and 1 are
							// added, and other values are read and dropped.
							int sens = SqlDataResult.DataReader.GetInt32(2);
							int pass = SqlDataResult.DataReader.GetInt32(3);
                            if (sens == 0 || sens == 1)
							    this.Totalisation.totalPassages += pass;
							// GetPageResults only returns detail pages already created by rows
							// read earlier for that date and store. Each of those tills gets the
							// full count, so two tills of one store on one day both show, say,
							// 120.
							foreach (var result in results)
                                if (sens == 0 || sens == 1)
								    result.totalPassages += pass;
						}
					}
					break;
				case 8:// Defectueux
					{
						while (SqlDataResult.DataReader.Read())
						{
						    Reader.CancelCheck();
							var result = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));

                            // Without details the row goes to the overall page. With details it
                            // goes only to its detail page, and the overall page gets nothing.
                            if (result == null)
                                result = Totalisation;

                            var defectueux = new PageResult.Defectueux 
                            { 
                                Code = SqlDataResult.DataReader.GetString( 3 ), 
                                Nombre = SqlDataResult.DataReader.GetInt32( 4 ),
                                Amount = SqlDataResult.DataReader.GetDecimal(5)
                            };

                            if ( defectueux.Code == null ) defectueux.Code = "";
							defectueux.Code = defectueux.Code.Trim();
							result.NombreDefectueux += defectueux.Nombre;
                            result.ListDefectueux.Add(defectueux);
						}
					}
					break;
				case 9: // Bons
					{
						while (SqlDataResult.DataReader.Read())
						{
						    Reader.CancelCheck();
							var result = GetPageResult(StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(0)), SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetInt32(2));
                            if (result == null)
                                result = Totalisation;

                            var emission = new PageResult.Emission 
                            { 
                                Code = SqlDataResult.DataReader.GetString( 5 ).Trim(), 
                                Montant = SqlDataResult.DataReader.GetDecimal( 3 ),
                                Date = SqlDataResult.DataReader.GetDateTime( 6 )
                            };

							// Column 4 is the voucher type. Rows of a type other than the three
							// listed are read and not kept.
							switch( SqlDataResult.DataReader.GetInt32( 4 ) )
							{
								case (int)TType_Bon.Avoir:
                                    result.ListAvoir.Add(emission);
                                    break;
								case (int)TType_Bon.Acompte:
                                    result.ListAcompte.Add(emission);
									break;
								case (int)TType_Bon.Arrhes:
                                    result.ListArrhes.Add(emission);
                                    break;
							}

						}
					}
					break;
			}
        }

        /// <summary>
        /// Clears the results, builds the ten queries in the order of their numbers, and runs them
        /// through one SQLDirectReader. Read_DatasTraitment is called with each query's rows. The
        /// mutex is released in finally even when a query or the option check throws.
        /// </summary>
        public void Load(ProgressTraitment LoadTraitment, ISqlConnectionsPool Lieur)
        {
            try
            {
                _Mutex.WaitOne();

                this._UserParams = UserParams;
                this._RenderCulture = RenderCulture;

                // Both are emptied before reading. Otherwise a second Load would add its rows onto
                // the totals of the first.
                Totalisation.Clear();
                Details.Clear();

                // When the range starts on a Monday, the deferred-payment window starts one day
                // earlier, on the Sunday. A range starting on a Monday thus also shows deferred
                // payments dated the day before.
                DateTime dateDebDif = DateDeb;
                if (DateDeb.DayOfWeek == DayOfWeek.Monday)
                    dateDebDif = dateDebDif.AddDays(-1);

                SQLSelectQuery[] Tabq = new SQLSelectQuery[]
                {
                    //Cadres
                    new SQLSelectQuery( 0 ),
                    //Nb de débits
                    new SQLSelectQuery( 1 ),
                    //Ventes et retours
                    new SQLSelectQuery( 2 ),
                    //RGDIF
                    new SQLSelectQuery( 3 ),
                    //Gestion caisse
                    new SQLSelectQuery( 4 ),
                    //Remise aveugle
                    new SQLSelectQuery( 5 ),
                    //Reglement
                    new SQLSelectQuery( 6 ),
                    //Nb de passages caisses
                    new SQLSelectQuery( 7 ),
                    //Défectueux
                    new SQLSelectQuery( 8 ),
                    //Bons
                    new SQLSelectQuery( 9 ),
                };

                // Each block sets up the query at cntr, applies the filter to it, and copies
                // Filter.SQLFilter right after FilterQuery, then moves to the next query.
                int cntr = 0;

                //Cadres
                Tabq[cntr].AddSelectField("m1.nom",
                                            "m1.symbole",
                                            "m2.nom",
                                            "m2.symbole",
                                            "m.no_monnaies",
                                            "COALESCE(UPPER(m.no_double_monnaie), '')",
                                            ProcedureFormatage.ChampSqlMagasin("m", "s"),
                                            "m.no_magasin");
                // Joining the sale headers lets the filter restrict the stores to those with sales
                // in the selection. It is also why case 0 sees one row per header.
                Tabq[cntr].FromClause = "magasin AS m LEFT JOIN societe AS s ON (m.no_societe = s.no_societe) LEFT JOIN monnaies AS m1 ON(m1.no_monnaies = m.no_monnaies) LEFT JOIN monnaies AS m2 ON(m2.no_monnaies = m.no_double_monnaie) LEFT JOIN entvte AS e ON(e.no_magasin = m.no_magasin) ";  
                Tabq[cntr].AddOrderByField("m.code_magasin");
                Filter.ResetPreciseTableToUse();
                Filter.FilterQuery(Tabq[cntr].Query);
                Tabq[cntr++].FiltersClause = Filter.SQLFilter;

				//Nb de débits
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "COUNT(l.no_ligvte)", "e.findejournee", "e.controle");
                Tabq[cntr].FromClause = "ligvte AS l LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte)";

				// Keeps only sale lines with no payment whose masked flag equals the cash-fees
				// type. A line with no payment at all gives NULL, which COALESCE turns into false,
				// so the line is counted.
				Tabq[ cntr ].WhereClause = String.Format( "COALESCE( (SELECT " +
                    "BOOL_OR(COALESCE(r.flag & {0}  = '{1}', false)) FROM modreg AS mr LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) WHERE " +
					" mr.no_ligvte = l.no_ligvte), false) = false", MasqueTypeReglement, TypeFraisCaisse);
				Filter.PreciseTableToUse("magasin", "entvte");
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//Ventes et retours
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "SUM(d.qt_vte)", "SUM(d.qt_vte * d.pv - d.pvt)", "SUM(d.pvt)", "d.qt_vte > 0", "d.statutvte", "l.no_entvte");
                Tabq[cntr].FromClause = "detvte As d LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte)";

                Filter.PreciseTableToUse("magasin", "entvte");
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//RGDIF
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "m.rg", "m.valeurdevise", "m.date_dif", "e.no_magasin");
                Tabq[cntr].FromClause = "modreg AS m LEFT JOIN reglement AS r ON(r.no_reglement = m.no_reglement) LEFT JOIN ligvte AS l ON(m.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte)";
                Tabq[cntr].AddOrderByField("m.date_dif");
                // The deferred-date window runs from dateDebDif to DateFin inclusive. It is
                // written as an explicit WhereClause on m.date_dif.
                Tabq[cntr].WhereClause = String.Format( "m.date_dif >= '{0}' AND m.date_dif <= '{1}'", StringSQL.FormatSQLDate( dateDebDif ), StringSQL.FormatSQLDate( DateFin ) );

                Filter.PreciseTableToUse( "Date.Vte", "**aucunetable**" );
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//Gestion caisse
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "COALESCE(gc.fondcaisse, 0)", "COALESCE(gc.remiseespece, 0)", "gc.no_monnaies", "mo.nom");
                Tabq[cntr].FromClause = "gestioncaisse AS gc LEFT JOIN entvte AS e ON(gc.no_entvte = e.no_entvte) LEFT JOIN magasin AS ma ON(ma.no_magasin = e.no_magasin) LEFT JOIN monnaies AS mo ON(gc.no_monnaies = mo.no_monnaies)";
                Tabq[cntr].AddOrderByField("gc.no_monnaies");
                Filter.ResetPreciseTableToUse();
                Filter.PreciseTableToUse( "magasin", "entvte" );
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//Remise aveugle
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "COALESCE(ra.Montant, 0)", "r.libellecourt", "r.no_reglement");
                Tabq[cntr].FromClause = "entvte AS e LEFT JOIN remiseaveugle AS ra ON(e.no_entvte = ra.no_entvte) LEFT JOIN reglement AS r ON(r.no_reglement = ra.no_reglement)";
                Tabq[cntr].AddOrderByField("r.libelle");
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//Reglement
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "m.rg", "m.valeurdevise", "m.date_dif", "r.libellecourt", "r.flag", 
                    "m.no_reglement", "COALESCE(gc.fondcaisse, 0)", "COALESCE(gc.remiseespece, 0)", "e.no_magasin", "l.no_ligvte", "COALESCE(UPPER(r.no_monnaies))", "''");
                Tabq[cntr].FromClause = "modreg As m LEFT JOIN reglement AS r ON(r.no_reglement = m.no_reglement) LEFT JOIN ligvte AS l ON(m.no_ligvte = l.no_ligvte)" +
                    " LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN magasin AS ma ON(ma.no_magasin = e.no_magasin) " + 
                    "LEFT JOIN gestioncaisse AS gc ON(ma.no_monnaies = gc.no_monnaies AND e.no_entvte = gc.no_entvte)";
                Tabq[cntr].AddOrderByField("l.no_ligvte");
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr++ ].FiltersClause = Filter.SQLFilter;

				//Nb de passage Caisses
                Tabq[cntr].AddSelectField("UPPER(cp.date)", "cp.no_magasin", "cp.sens", "cp.passage");
                Tabq[cntr].FromClause = "compterpassage AS cp";
                Tabq[cntr].AddOrderByField("cp.date");
                // The sale headers are only used to apply the filter, each footfall row is read once.
                Filter.FilterQuery( "FROM compterpassage AS cp LEFT JOIN entvte AS e ON(cp.date = e.date_vte AND cp.no_magasin = e.no_magasin)" );
                Tabq[ cntr ].FiltersClause = Filter.SQLFilter;
                // An empty filter leaves the footfall rows unfiltered. Otherwise the filter is
                // tested in an EXISTS subquery.
                if ( Tabq[ cntr ].FiltersClause != "" ) Tabq[ cntr ].FiltersClause = "EXISTS (SELECT 1 FROM entvte AS e WHERE cp.date = e.date_vte AND cp.no_magasin = e.no_magasin AND (" + Tabq[ cntr ].FiltersClause + "))";
                cntr++;
                       
				//Défectueux
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "COALESCE(d.code, sf.code_rfs)", "SUM(d.qt_vte)", "SUM(d.pvt)");
                Tabq[cntr].FromClause = "detvte As d LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN sous_famille AS sf ON(sf.no_sous_famille = d.no_sous_famille)";
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr ].FiltersClause = Filter.SQLFilter;
				// The filter is wrapped in parentheses before the extra condition is appended, so
				// an OR inside it cannot widen the defective-item test.
				if ( Tabq[ cntr ].FiltersClause != "" ) Tabq[ cntr ].FiltersClause = "(" + Tabq[ cntr ].FiltersClause + ") AND ";
				Tabq[ cntr ].FiltersClause += "d.defectueux = true";
				cntr++;

                //Bons
                Tabq[cntr].AddSelectField("UPPER(e.date_vte)", "e.no_magasin", "e.caisse", "b.Montant", "b.type_bon", "c.code", "b.date_emis");
                Tabq[cntr].FromClause = "bon AS b LEFT JOIN modreg As m ON(b.no_modreg = m.no_modreg) LEFT JOIN reglement AS r ON(r.no_reglement = m.no_reglement) LEFT JOIN ligvte AS l ON(m.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN code As c ON(b.no_code = c.no_code)";
                Tabq[cntr].AddOrderByField("l.no_ligvte");
                Filter.FilterQuery( Tabq[ cntr ].Query );
				Tabq[ cntr ].FiltersClause = Filter.SQLFilter;
				if ( Tabq[ cntr ].FiltersClause != "" ) Tabq[ cntr ].FiltersClause = "(" + Tabq[ cntr ].FiltersClause + ") AND ";
				// Only vouchers tied to a negative payment are read, with any filter joined in the
				// same way as for defective items.
				Tabq[ cntr ].FiltersClause = Tabq[ cntr ].FiltersClause + "m.rg < 0";
				cntr++;

				// The reader gets every query at once. Each result set reaches
				// Read_DatasTraitment, which tells them apart by the query number.
				SQLDirectReader Reader = new SQLDirectReader( Lieur, Tabq );
				Reader.DatasTraitment +=new SQLDirectReader.DataTraitmentEventHandler(Read_DatasTraitment);
				Reader.Execute( LoadTraitment );
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
        
		/// <summary>
		/// Stores the given filter as is. The till range fields stay at zero with this constructor.
		/// </summary>
		public ZCaisse(ParamsValues UserParams, CultureInfo RenderCulture, FilterComponent Filter, bool Details, bool RemiseBanque, bool Bons)
        {
            this._UserParams = UserParams;
            this._RenderCulture = RenderCulture;
            this._Filter = Filter;
            this.RemiseBanque = RemiseBanque;
            this.doDetails = Details;
            this.Bons = Bons;
        }
		/// <summary>
		/// Builds the filter from the dates, till range and store list through
		/// FilterComponent.CreateForEntvte. It then keeps the till range for CaisseDeb and
		/// CaisseFin.
		/// </summary>
		public ZCaisse(ISqlConnectionsPool Lieur, ParamsValues UserParams, CultureInfo RenderCulture, bool Details, bool RemiseBanque, bool Bons, DateTime DateDeb, DateTime DateFin, bool AllCaisse, int CaisseDeb, int CaisseFin, IEnumerable< string > Mags)
            : this(UserParams, RenderCulture, FilterComponent.CreateForEntvte(Lieur, UserParams, DateDeb, DateFin, AllCaisse, CaisseDeb, CaisseFin, Mags), Details, RemiseBanque, Bons)
		{
			this._caisse_deb = CaisseDeb;
			this._caisse_fin = CaisseFin;
		}

        /// <summary>
        /// Registers the store on the overall page on every call, including when details are off.
        /// It then returns null, or the page for the date, store and till, creating it with that
        /// store listed. An unknown store number throws at the _Magasins lookup.
        /// </summary>
        private PageResult GetPageResult(DateTime date, string no_magasin, int no_caisse)
		{
			DateMagCaisseIndex index = new DateMagCaisseIndex();
			index.date = date;
			index.no_magasin = no_magasin;
            index.no_caisse = Convert.ToInt32(no_caisse);
			if (!Totalisation.Magasins.ContainsKey(no_magasin))
                Totalisation.Magasins.Add(no_magasin, _Magasins[no_magasin]);
            if (!doDetails) return null;
            else if (Details.ContainsKey(index)) return Details[index];
			else
			{
				PageResult result = new PageResult();
				result.Magasins.Add( no_magasin, _Magasins[no_magasin] );
				Details.Add(index, result);
				return result;
			}
		}
        /// <summary>
        /// Only looks at existing detail pages and never creates one. When details are off, Details
        /// is empty and the result is an empty array.
        /// </summary>
        private PageResult[] GetPageResults(DateTime date, string no_magasin)
        {
            List<PageResult> results = new List<PageResult>();
            
			foreach ( KeyValuePair< DateMagCaisseIndex, PageResult > kvp in Details )
			{
                if ( kvp.Key.date == date && kvp.Key.no_magasin == no_magasin )
                    results.Add(kvp.Value);
			}
            return results.ToArray();
        }
	}
}
