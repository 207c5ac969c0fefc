/*
 * Holds the prices of one model, grouped per criterion in a dictionary keyed by CritKey, and
 * exposes them as a sequence of ManagePriceCritere. LoadAllPrices fills the pricing list and runs
 * two queries whose results arrive in readPrices_DatasTraitment. The first query builds criteria
 * and their articles with purchase prices; the second attaches sale prices per pricing to those
 * articles. Callers then read and write single prices, copy or fill prices in bulk from
 * ManagePricesArgs, and finally gather save instructions with Enregistrer or cancel with Annuler.
 * Lookups by an absent key do nothing or return 0, null or an empty list rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GestionBase;
using TemplateObjet;
using RepGestionSQL;
using InfosReaders;
using JaldaNex;
using TemplateObjet.ParamsControl;
using RepGestionBase.Replication;

namespace quaveZa
{
	public class ManagePriceModele : IEnumerable<ManagePriceCritere>
	{
		/// <summary>
		/// Le modele que l'on catalogue
		/// </summary>
		private readonly GestionBase.ClassWrite.TModele _Modele;

		public readonly Rights UserRights;
		public readonly ParamsValues UserParams;

		/// <summary>
		/// Les informations sur les magasins présents dans le modèle
		/// </summary>
		public InfosMagasins InfosMagasins;

		/// <summary>
		/// Quelques informations, comme le nom, des tarifications
		/// </summary>
		private List<InfosTarification> _Tarifications = new List<InfosTarification>();

		/// <summary>
		/// Returns the live list rather than a copy, so a caller holding it sees it emptied and
		/// refilled by each LoadAllPrices.
		/// </summary>
		public List<InfosTarification> Tarifications
		{
			get
			{
				return _Tarifications;
			}
		}
		
		/// <summary>
		/// Dictionnaire clé = identifiant de critmod, valeur = l'objet ManagePrices CRITERE
		/// </summary>
		private Dictionary<CritKey, ManagePriceCritere> _ManagePriceCritere = new Dictionary<CritKey, ManagePriceCritere>();

		/// <summary>
		/// Stores references only; no data is read until LoadAllPrices is called.
		/// </summary>
		public ManagePriceModele(GestionBase.ClassWrite.TModele modele, Rights userRights, ParamsValues userParams, InfosMagasins magasins)
		{
			_Modele = modele;
			UserRights = userRights;
			UserParams = userParams;
			InfosMagasins = magasins;
		}

        /// <summary>
        /// Clears both collections first, so a second call replaces the data instead of adding to
        /// it. The pricing list is reloaded even for a model with an empty internal number; only
        /// the price queries are skipped then.
        /// </summary>
        public void LoadAllPrices(ProgressTraitment traitment, System.Data.IDbConnection sqlLink)
        {
            _ManagePriceCritere.Clear();
            _Tarifications.Clear();

            _Tarifications.AddRange(InfosTarification.CreateFromBase(traitment, sqlLink));

            //Si le modele est vide, on ne recupere pas les prix
            if (_Modele.No_Interne == "")
                return;

            // Doubling each single quote keeps a quote inside the number from closing the SQL
            // literal it is placed in. The ?? covers a null No_Interne, which gets past the
            // empty-string test above.
            String noModele = (_Modele.No_Interne ?? "").Replace("'", "''");

            StringBuilder sql1 = new StringBuilder();
            // Query 0 returns one row per criterion of the model, left-joined to its articles. A
            // criterion with no article still yields one row whose article columns are null. The
            // critmod number is taken from critmod, not article, so it is filled even when no
            // article matches.
            sql1.Append("SELECT a.no_article AS a_no_article, c.no_critmod AS a_no_critmod, a.no_magasin AS a_no_magasin, a.no_libtaille AS a_no_libtaille, ");
            sql1.Append("a.pa AS a_pa, a.pa_hc AS a_pa_hc, a.pamp AS a_pamp, c.pm AS c_pm, ");
            sql1.Append("n1.libelle AS n1_libelle, n2.libelle AS n2_libelle, n3.libelle AS n3_libelle, n4.libelle AS n4_libelle ");
            sql1.Append("FROM critmod AS c LEFT JOIN article AS a ON (c.no_critmod = a.no_critmod) ");
            sql1.Append("LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) ");
            sql1.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) ");
            sql1.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) ");
            sql1.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) ");
            sql1.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) ");
            sql1.AppendFormat("WHERE m.no_modele = '{0}'", noModele);

            // Query 1 returns every sale price row of the model's articles, with its pricing
            // number and the article's critmod. The handler uses that critmod to find the article
            // loaded by query 0.
            StringBuilder sql2 = new StringBuilder();
            sql2.Append("SELECT p.no_prix_tarification AS p_no_prix_tarification, p.no_article AS p_no_article, p.no_tarification AS p_no_tarification, p.pv AS p_pv, ");
            sql2.Append("a.no_critmod AS a_no_critmod ");
            sql2.Append("FROM prix_tarification AS p LEFT JOIN article AS a ON (p.no_article = a.no_article) ");
            sql2.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            sql2.Append("LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) ");
            sql2.AppendFormat("WHERE m.no_modele = '{0}'", noModele);

            // The UIDs 0 and 1 are the values readPrices_DatasTraitment switches on to tell the
            // two result sets apart.
            SQLQuery sqlQuery1 = new SQLQuery(0, sql1.ToString());
            SQLQuery sqlQuery2 = new SQLQuery(1, sql2.ToString());
            SQLDirectReader reader = new SQLDirectReader(sqlLink, new SQLQuery[] { sqlQuery1, sqlQuery2 });
            reader.DatasTraitment += readPrices_DatasTraitment;
            // Rows reach readPrices_DatasTraitment only through the DatasTraitment subscription
            // just above, so it has to be attached before Execute.
            reader.Execute(traitment);            
        }

        /// <summary>
        /// Turns each result set into the in-memory tree: criteria and articles from UID 0, then
        /// sale prices from UID 1. A sale price can only land on an article that UID 0 has already
        /// added.
        /// </summary>
        private void readPrices_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            switch (SqlDataResult.Query.UID)
            {
                case 0:
                    while (SqlDataResult.DataReader.Read())
                    {
                        // A null article number marks a criterion-only row from the left join. For
                        // such a row, the article fields become null, the purchase prices become
                        // 0, and no article is created below.
                        Boolean hasArticle = !SqlDataResult.DataReader.IsDBNull(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
                        String noArticle = hasArticle ? SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article")) : null;
                        String noCrit = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod"));
                        String noMagasin = hasArticle ? SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_magasin")) : null;
                        String noTaille = hasArticle ? SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille")) : null;
                        Decimal pa = hasArticle ? SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa")) : 0;
                        Decimal paHc = hasArticle ? SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa_hc")) : 0;
                        Decimal pamp = hasArticle ? SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pamp")) : 0;
                        Boolean isPrixMult = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("c_pm"));

                        // The labels are read with GetString and no DBNull test, so every row is
                        // expected to carry all four level labels.
                        String niv1 = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n1_libelle"));
                        String niv2 = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n2_libelle"));
                        String niv3 = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n3_libelle"));
                        String niv4 = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n4_libelle"));

                        // Several rows share a criterion, one per article, so an existing entry is
                        // reused. Because the key holds both the labels and the critmod number,
                        // two criteria with the same labels but different numbers get separate
                        // entries.
                        CritKey key = new CritKey(niv1, niv2, niv3, niv4, noCrit);
                        ManagePriceCritere mpc = null;
                        if (_ManagePriceCritere.ContainsKey(key)) //Alors on met juste a jour les prix
                        {
                            mpc = _ManagePriceCritere[key];
                        }
                        else //Sinon on cree l'entité
                        {
                            mpc = new ManagePriceCritere(this, noCrit, isPrixMult);
                            _ManagePriceCritere.Add(key, mpc);
                        }
                        if (hasArticle)
                        {
                            ManagePriceArticle mpa = new ManagePriceArticle(mpc, noArticle, noMagasin, noTaille);
                            // Arguments go in the order PA HC, PAMP, PA, which differs from the
                            // column order of the query.
                            mpa.SetPrices(paHc, pamp, pa);
                            mpc.AddArticle(mpa);
                        }
                    }

                    break;

                case 1:
                    while (SqlDataResult.DataReader.Read())
                    {
                        String noPrixTarif = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_prix_tarification"));
                        String noArticle = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_article"));
                        String noCrit = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod"));
                        String noTarif = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_tarification"));
                        Decimal pv = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));

                        // Returns null, and the price row is dropped, when its criterion or
                        // article was not loaded by query 0.
                        ManagePriceArticle mpa = GetArticleFromNoArticle(noCrit, noArticle);
                        if (mpa != null) //Si l'article est présent dans le tableau
                        {
                            mpa.AddTarificationEtPV(noTarif, noPrixTarif, pv, pv);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the answer of the first criterion whose NoCritere matches, even if that answer
        /// is null, without trying later criteria with the same number. Returns null when no
        /// criterion matches. The scan runs once per sale price row.
        /// </summary>
        private ManagePriceArticle GetArticleFromNoArticle(String noCrit, String noArt)
        {
            foreach (ManagePriceCritere cri in _ManagePriceCritere.Values)
            {
                if (cri.NoCritere == noCrit)
                {
                    return cri.GetArticleFromNoArticle(noArt);
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the reference store's articles of the reference criterion, or an empty list when
        /// the criterion is unknown. With an empty list, the copy loops that use it write nothing.
        /// </summary>
        private List<ManagePriceArticle> GetPricesArticlesDeReference(String noMagRef, CritKey critKeyRef)
        {
            List<ManagePriceArticle> listMPA = new List<ManagePriceArticle>();

            if (_ManagePriceCritere.ContainsKey(critKeyRef))
            {
                listMPA = _ManagePriceCritere[critKeyRef].GetArticlesForMagasin(noMagRef);
            }

            return listMPA;
        }

		/// <summary>
		/// Ajoute un critère
		/// </summary>
		public void AddCritere(CritKey critKey, String noCrit, Boolean prixMult)
		{
			// Dictionary.Add throws if an entry with an equal CritKey, critmod number included,
			// already exists.
			_ManagePriceCritere.Add(critKey, new ManagePriceCritere(this, noCrit, prixMult));
		}

		/// <summary>
		/// Modifie un critère existant
		/// </summary>
		public void UpdateCritere(CritKey critKeyAvant, CritKey critKeyApres)
		{
			// Moves the same ManagePriceCritere object under the new key without changing the
			// object itself. critKeyApres must not already be a key, otherwise Add throws.
			if (_ManagePriceCritere.ContainsKey(critKeyAvant))
			{
				ManagePriceCritere critere = _ManagePriceCritere[critKeyAvant];
				_ManagePriceCritere.Remove(critKeyAvant);
				_ManagePriceCritere.Add(critKeyApres, critere);
			}
		}

		/// <summary>
		/// Passe au statut annulé un des critère
		/// </summary>
		public void RemoveCritere(CritKey critKey)
		{
			// The entry stays in the dictionary, so it is still enumerated and still included by
			// Enregistrer().
			if (_ManagePriceCritere.ContainsKey(critKey))
			{
				_ManagePriceCritere[critKey].Annuler();
			}
		}

        /// <summary>
        /// Returns 0 for an unknown criterion, which is the same value SetEmptyPrices treats as an
        /// unset price.
        /// </summary>
        public Decimal GetPrice(String noMagasin, CritKey critKey, String noTaille, String noTarification, TypePrix typePrix) 
        {
            if (_ManagePriceCritere.ContainsKey(critKey))
            {
                return _ManagePriceCritere[critKey].GetPrice(noMagasin, noTaille, noTarification, typePrix);
            }
            return 0;
        }

        /// <summary>
        /// Does nothing for an unknown criterion. The multiplier is passed along with the price,
        /// and ManagePriceCritere decides how to use it.
        /// </summary>
        public void SetPrice(String noMagasin, CritKey critKey, String noTaille, String noTarification, TypePrix typePrix, Decimal multiplicateur, Decimal prix)
        {
            if (_ManagePriceCritere.ContainsKey(critKey))
            {
                _ManagePriceCritere[critKey].SetPrice(noMagasin, noTaille, noTarification, typePrix, multiplicateur, prix);
            }
        }

        /// <summary>
        /// Applies one change to every combination of target store, criterion and size. For
        /// example, 2 stores, 3 criteria and 4 sizes give 24 target cells, each visited once per
        /// matching source article in copy mode.
        /// </summary>
        public void SetPriceEnMasse(ManagePricesArgs args, Boolean copyLine)
        {
            if (copyLine)//Copie d'une ligne vers un magasin donné
            {
                // In copy mode, values are read from the reference store and criterion for
                // NoTarificationRef. For each target size, only source articles of that same size
                // are copied, so a size absent at the reference is left untouched.
                List<ManagePriceArticle> listMPASource = GetPricesArticlesDeReference(args.NoMagasinRef, args.CritKeyRef);

                foreach (String noMag in args.ListNoMagasins)
                {
                    foreach (CritKey key in args.ListKeyCriteres)
                    {
                        foreach (String noTaille in args.ListNoTailles)
                        {
                            foreach (ManagePriceArticle mpaSrc in listMPASource)
                            {
                                if (noTaille == mpaSrc.NoTaille)
                                {
                                    Decimal paHc = mpaSrc.GetPrice(TypePrix.PAHC, args.NoTarificationRef);
                                    Decimal mult = mpaSrc.GetPrice(TypePrix.Multiplicateur, args.NoTarificationRef);
                                    Decimal pv = mpaSrc.GetPrice(TypePrix.PV, args.NoTarificationRef);
                                    // PA HC, the multiplier and the sale price are always copied;
                                    // PAMP and PR are copied only when their Allow flags are set.
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAHC, args.Multiplicateur, paHc);
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.Multiplicateur, args.Multiplicateur, mult);
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PV, args.Multiplicateur, pv);
                                    if (args.AllowModifPAMP)
                                    {
                                        Decimal pamp = mpaSrc.GetPrice(TypePrix.PAMP, args.NoTarificationRef);
                                        SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAMP, args.Multiplicateur, pamp);
                                    }
                                    if (args.AllowModifPR)
                                    {
                                        Decimal pr = mpaSrc.GetPrice(TypePrix.PR, args.NoTarificationRef);
                                        SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PR, args.Multiplicateur, pr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else //utilisation d'un multiplicateur et d'un prix donné
            {
                // In direct mode, the single price type and value from args are written to every
                // combination, and no reference is read.
                foreach (String noMag in args.ListNoMagasins)
                {
                    foreach (CritKey key in args.ListKeyCriteres)
                    {
                        foreach (String noTaille in args.ListNoTailles)
                        {
                            SetPrice(noMag, key, noTaille, args.NoTarificationRef, args.TypePrix, args.Multiplicateur, args.Prix);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the copy mode of SetPriceEnMasse, but writes a target price only where it
        /// currently reads 0, so non-zero values are kept. Example: a target with PA HC 0 and PV 25
        /// receives the reference PA HC, while its multiplier and PV stay as they are.
        /// </summary>
        public void SetEmptyPrices(ManagePricesArgs args)
        {
            List<ManagePriceArticle> listMPASource = GetPricesArticlesDeReference(args.NoMagasinRef, args.CritKeyRef);

            foreach (String noMag in args.ListNoMagasins)
            {
                foreach (CritKey key in args.ListKeyCriteres)
                {
                    foreach (String noTaille in args.ListNoTailles)
                    {
                        foreach (ManagePriceArticle mpaSrc in listMPASource)
                        {
                            if (noTaille == mpaSrc.NoTaille)
                            {
                                Decimal paHc = mpaSrc.GetPrice(TypePrix.PAHC, args.NoTarificationRef);
                                Decimal mult = mpaSrc.GetPrice(TypePrix.Multiplicateur, args.NoTarificationRef);
                                Decimal pv = mpaSrc.GetPrice(TypePrix.PV, args.NoTarificationRef);
                                Decimal pamp = mpaSrc.GetPrice(TypePrix.PAMP, args.NoTarificationRef);
                                Decimal pr = mpaSrc.GetPrice(TypePrix.PR, args.NoTarificationRef);
                                if (GetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAHC) == 0)
                                {
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAHC, args.Multiplicateur, paHc);
                                }
                                // The multiplier has no test of its own; it is overwritten only
                                // together with the sale price, and only when the sale price is 0.
                                if (GetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PV) == 0)
                                {
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.Multiplicateur, args.Multiplicateur, mult);
                                    SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PV, args.Multiplicateur, pv);
                                }
                                if (args.AllowModifPAMP)
                                {
                                    if (GetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAMP) == 0)
                                    {
                                        SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PAMP, args.Multiplicateur, pamp);
                                    }
                                }
                                if (args.AllowModifPR)
                                {
                                    if (GetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PR) == 0)
                                    {
                                        SetPrice(noMag, key, noTaille, args.NoTarificationRef, TypePrix.PR, args.Multiplicateur, pr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Renvoie les instructions nécessaires à l'enregistrement des critères spécifié
		/// </summary>
		public Instructions Enregistrer(CritKey critKey)
		{
			if (_ManagePriceCritere.ContainsKey(critKey))
			{
				return _ManagePriceCritere[critKey].Enregistrer();
			}
			return null;
		}

		/// <summary>
		/// Renvoie les instructions nécessaires à l'enregistrement de l'ensemble des critères
		/// </summary>
		public Instructions Enregistrer()
		{
			// Returns null rather than an empty Instructions when there is no criterion. Otherwise
			// it adds one set per criterion, cancelled ones included.
			Instructions inst = null;

			if (_ManagePriceCritere.Count > 0)
			{
				inst = new Instructions();

				foreach (CritKey crit in _ManagePriceCritere.Keys)
				{
					inst.Add(_ManagePriceCritere[crit].Enregistrer());
				}
			}

			return inst;
		}

		/// <summary>
		/// Cancels every criterion but keeps each one in the dictionary, as RemoveCritere does.
		/// </summary>
		public void Annuler()
		{
			foreach (ManagePriceCritere critere in _ManagePriceCritere.Values)
			{
				critere.Annuler();
			}
		}

		#region Members

		/// <summary>
		/// Enumerates the criteria in dictionary order. Changing the dictionary during enumeration,
		/// for example through AddCritere or UpdateCritere, makes the enumerator throw.
		/// </summary>
		public IEnumerator<ManagePriceCritere> GetEnumerator()
		{
			return _ManagePriceCritere.Values.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _ManagePriceCritere.Values.GetEnumerator();
		}

		#endregion
    }
}
