using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using GestionBase.ClassWrite;
using InfosReaders;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace quaveZa
{
    /// <summary>
    /// Permet de manager les prix et notamment leur modification 
    /// plus simplement.
    /// </summary>
    public class ManagePriceModeleSolde : IEnumerable<ManagePriceCritereSolde>
    {
        private readonly TModele _Modele;
        /// <summary>
        /// Les infos clients
        /// </summary>
        public InfosMagasins InfosMagasins;
        private readonly string _NoEntsol;
        /// <summary>
        /// Permet d'avoir des infos sur les options de l'utilisateur aussi
        /// </summary>
        public readonly ParamsValues UserParams;

        /// <summary>
        /// Le n° d'entsol concerné par le modèle 
        /// </summary>
        public string NoEntsol { get { return _NoEntsol; } }

        /// <summary>
        /// One clearance collection per criterion key.
        /// </summary>
        private Dictionary<CritKey, ManagePriceCritereSolde> _ManagePriceCritereSolde = new Dictionary<CritKey, ManagePriceCritereSolde>();

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="modele">Classe modele</param>
        /// <param name="magasins">Classe infos magasins</param>
        /// <param name="noEntsol">le n°entsol</param>
        /// <param name="userParams">Les paramètres d'options</param>
        public ManagePriceModeleSolde(TModele modele, string noEntsol, ParamsValues userParams, InfosMagasins magasins)
        {
            _Modele = modele;
            UserParams = userParams;
            _NoEntsol = noEntsol;
            InfosMagasins = magasins;
        }

        // protège une valeur insérée dans une chaine SQL
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so the value stays a single literal. For example, O'B becomes
            // O''B. Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Permet de demarrer un chargement après la configuration 
        /// du fournisseur. Le fournisseur n'est pas cochable de 
        /// l'extérieur.
        /// </summary>
        /// <param name="traitment">Le service de suivit de progression</param>
        /// <param name="sqlLink">La connection vers SQL</param>
        public void LoadAllPrices(ProgressTraitment traitment, IDbConnection sqlLink)
        {
            // Cleared first so that a reload does not add articles twice. With no model number the
            // collection stays empty.
            _ManagePriceCritereSolde.Clear();

            // pas de fournisseur, pas de chargement :)
            if (_Modele.No_Interne == "")
            {
                return;
            }

            // on va utilisé un SQLDirectReader parce qu'on a besoin d'umprunter la connection !
            StringBuilder querry = new StringBuilder();
            querry.Append("SELECT a.no_article AS a_no_article, a.no_critmod AS a_no_critmod, a.no_magasin AS a_no_magasin, a.no_libtaille AS a_no_libtaille, ");
            querry.Append("a.pa AS a_pa, p.no_prix_tarification AS p_no_prix_tarification, p.no_tarification AS p_no_tarification, p.pv AS p_pv, ");
            querry.Append("c.pm AS c_pm, ps.no_entsol AS ps_no_entsol, ps.pvs AS ps_pvs, ps.no_prix_solde AS ps_no_prix_solde, ");
            querry.Append("n1.libelle AS n1_libelle, n2.libelle AS n2_libelle, n3.libelle AS n3_libelle, n4.libelle AS n4_libelle ");
            querry.Append("FROM article AS a ");
            // The tariff and entsol filters sit in the join conditions, so an article missing
            // those price rows still comes back with its other columns.
            querry.AppendFormat("LEFT JOIN prix_tarification AS p ON (p.no_article = a.no_article AND p.no_tarification = '{0}') ", SqlEscape(UserParams.Comportement.TarificationDefaut));
            querry.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            querry.Append("LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) ");
            querry.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) ");
            querry.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) ");
            querry.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) ");
            querry.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) ");
            querry.AppendFormat("LEFT JOIN prix_solde AS ps ON (ps.no_article = a.no_article AND ps.no_entsol = '{0}') ", SqlEscape(_NoEntsol));
            // The WHERE on the joined model keeps only articles whose criterion belongs to this
            // model.
            querry.AppendFormat("WHERE m.no_modele = '{0}' ", SqlEscape(_Modele.No_Interne));

            SQLDirectReader sqlDriectReader = new SQLDirectReader(sqlLink, querry.ToString());
            // Rows are consumed in the handler, which runs during Execute below.
            sqlDriectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readPricesSolde_DatasTraitment);

            // démarrage !
            sqlDriectReader.Execute(traitment);
        }

        // evenement pour charger les prix dans la table temporaire
        void readPricesSolde_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                // chargement des variables qui me sont  utiles
                string noArticle        = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_article"));
                string noCritmod        = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_critmod"));
                string noMagasin        = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_magasin"));
                string noTaille         = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("a_no_libtaille"));
                string noEntsol         = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ps_no_entsol"));
                string noPrixSolde      = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("ps_no_prix_solde"));

                decimal pa              = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("a_pa"));
                decimal pv              = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("p_pv"));
                decimal pvs             = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ps_pvs"));


                bool pm                 = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("c_pm"));

                string n1               = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n1_libelle"));
                string n2               = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n2_libelle"));
                string n3               = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n3_libelle"));
                string n4               = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("n4_libelle"));

                // Rows with the same four level labels and criterion number share one collection.
                CritKey critKey = new CritKey(n1, n2, n3, n4, noCritmod);

                // verification de la cle critKey dans la collection
                // s'il la cle n'existe pas on l'ajoute
                ManagePriceCritereSolde manageCT = null;
                // The collection is created on the first row of its key. The pm flag of that first
                // row decides the mode for all later rows.
                if (_ManagePriceCritereSolde.ContainsKey(critKey))
                {
                    manageCT = _ManagePriceCritereSolde[critKey];
                }
                else
                {
                    manageCT = new ManagePriceCritereSolde(this, noCritmod, pm);
                    _ManagePriceCritereSolde.Add(critKey, manageCT);
                }

                ManagePriceArticleSolde mngArticle = new ManagePriceArticleSolde(manageCT, noPrixSolde, 
                    noArticle, noMagasin, noCritmod, noTaille);

                // definition des prix
                mngArticle.SetPrices(pa, pv, pvs);

                // A second row with the same size and store in one criterion makes AddArticle
                // throw.
                manageCT.AddArticle(mngArticle);
            }
        }

        /// <summary>
        /// Only the first criterion with this number is searched, even when several keys share it.
        /// Returns null when it is not found.
        /// </summary>
        private ManagePriceArticleSolde GetArticleFromNoArticle(string noCrit, string noArt)
        {
            foreach (ManagePriceCritereSolde mng in _ManagePriceCritereSolde.Values)
            {
                if (mng.NoCritere == noCrit)
                    return mng.GetArticleFromNoArticle(noArt);
            }
            return null;
        }

        /// <summary>
        /// Returns an empty list when the reference key is unknown.
        /// </summary>
        private List<ManagePriceArticleSolde> GetPricesArticlesDeReference(string noMagRef, CritKey critKeyRef)
        {
            List<ManagePriceArticleSolde> manPrices = new List<ManagePriceArticleSolde>();

            // selection du critere 
            if (_ManagePriceCritereSolde.ContainsKey(critKeyRef))
                manPrices = _ManagePriceCritereSolde[critKeyRef].GetArticlesForMagasin(noMagRef);

            return manPrices;
        }

        /// <summary>
        /// Permet de créer des critères vides à l'avance
        /// </summary>
        /// <param name="critKey"></param>
        /// <param name="noCrit"></param>
        /// <param name="prixMult">si prix multiple alors forcer le modele à prix multiple</param>
        public void AddCritere(CritKey critKey, string noCrit, bool prixMult)
        {
            // Throws ArgumentException if the key already exists.
            _ManagePriceCritereSolde.Add(critKey, new ManagePriceCritereSolde(this, noCrit, prixMult));
        }

        /// <summary>
        /// Permet d'annuler les modifications du critère dans le manager des prix
        /// </summary>
        /// <param name="critKey"></param>
        public void RemoveCritere(CritKey critKey)
        {
            // The criterion itself stays in the dictionary. Only its articles without an article
            // number are dropped. An unknown key is ignored.
            if (_ManagePriceCritereSolde.ContainsKey(critKey))
            {
                _ManagePriceCritereSolde[critKey].Annuler();
            }
        }

        /// <summary>
        /// Regarde si on a 100% pour le type de critere
        /// </summary>
        /// <returns></returns>
        public bool IsThere100Pourcent(List<string> magPlanSolde)
        {
            // True as soon as one article of a listed store has no discount. That includes
            // articles with a zero PV or PVS, as IAm100Pourcent treats them.
            foreach(ManagePriceCritereSolde mng in _ManagePriceCritereSolde.Values)
            {
                foreach(ManagePriceArticleSolde mngArt in mng)
                {
                    if (magPlanSolde.Contains(mngArt.NoMagasin) && mngArt.IAm100Pourcent())
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Permet de récuperer un champ de la base de données
        /// </summary>
        /// <param name="noMagasin">Numero du magasine</param>
        /// <param name="critKey">Le critère dans lequel rechercher</param>
        /// <param name="noTaille">Numero de la taille</param>
        /// <param name="typePrix">Le type de prix</param>
        /// <returns></returns>
        public decimal GetPrice(string noMagasin, CritKey critKey, string noTaille, TypePrix typePrix)
        {
            if (_ManagePriceCritereSolde.ContainsKey(critKey))
            {
                return _ManagePriceCritereSolde[critKey].GetPrice(noMagasin, noTaille, typePrix);
            }
            else
                return 0;
        }

        /// <summary>
        /// Permet de définir un prix dans une table temporaire (génerée par le fournisseur en cours)

        /// </summary>
        /// <param name="noMagasin">Numero du magasine</param>
        /// <param name="critKey">Le critère dans lequel rechercher</param>
        /// <param name="noTaille">Numero de la taille</param>
        /// <param name="typePrix">Le type de prix</param>
        /// <param name="prix">Le prix</param>
        public void SetPrice(string noMagasin, CritKey critKey, string noTaille, TypePrix typePrix, decimal prix)
        {
            // An unknown key is ignored without error.
            if (_ManagePriceCritereSolde.ContainsKey(critKey))
                _ManagePriceCritereSolde[critKey].SetPrice(noMagasin, noTaille, typePrix, prix);
        }

        /// <summary>
        /// Permet de copier les prix de la ligne de reference dans toutes les autres lignes 
        /// </summary>
        /// <param name="args">Les arguments à traiter</param>
        /// <param name="copyLine">si true alors on copie ligne, sinon c'est le prix saisi dans toutes les colonnes</param>
        public void SetPriceEnMasse(ManagePricesArgs args, bool copyLine)
        {
            if (copyLine)
            {
                // The reference store's articles supply one clearance price per size. If two share
                // a size, the last one in the list wins.
                List<ManagePriceArticleSolde> listArticles = GetPricesArticlesDeReference(args.NoMagasinRef, args.CritKeyRef);
                // dans chacun des magasins ....
                foreach (string noMagasin in args.ListNoMagasins)
                {
                    // dans chaque critère
                    foreach (CritKey criKey in args.ListKeyCriteres)
                    {
                        // pour chaque taille
                        foreach (string noTaille in args.ListNoTailles)
                        {
                            // retrouver le pvs avec le no taille ...
                            foreach (ManagePriceArticleSolde mngArt in listArticles)
                            {
                                if (noTaille == mngArt.NoTaille)
                                {
                                    decimal pvs = mngArt.GetPrice(TypePrix.PVS);

                                    // mettre à jour le pv en fonction de critere, taille et magasin 
                                    // forcer à pas changer les articles archivés ...
                                    decimal pvTmp = GetPrice(noMagasin, criKey, noTaille, TypePrix.PV);
                                    // Targets with no sale price are left untouched. Only they are
                                    // protected in this branch.
                                    if (pvTmp != 0)
                                    {
                                        SetPrice(noMagasin, criKey, noTaille, TypePrix.PVS, pvs);
                                    }
                                } // fin du if
                            } // fin du for liste d'articles
                        } // fin du for tailles 
                    } // fin du foreach critere 
                } // fin du for de magasin
            }
            else
            {
                // dans chacun des magasins ....
                foreach (string noMagasin in args.ListNoMagasins)
                {
                    // dans chaque critère
                    foreach (CritKey criKey in args.ListKeyCriteres)
                    {
                        // pour chaque taille
                        foreach (string noTaille in args.ListNoTailles)
                        {
                            // The typed price is written on every store, criterion and size
                            // combination, with no sale price check.
                            SetPrice(noMagasin, criKey, noTaille, TypePrix.PVS, args.Prix);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cela permet de remplir toutes les prixs li´s aux critmod uniquement
        /// </summary>
        /// <param name="args"></param>
        public void SetEmptyPrices(ManagePricesArgs args)
        {
            List<ManagePriceArticleSolde> listArticles = GetPricesArticlesDeReference(args.NoMagasinRef, args.CritKeyRef);
            // dans chacun des magasins ....
            foreach (string noMagasin in args.ListNoMagasins)
            {
                // dans chaque critère
                foreach (CritKey criKey in args.ListKeyCriteres)
                {
                    // pour chaque taille
                    foreach (string noTaille in args.ListNoTailles)
                    {
                        // retrouver le pvs avec le no taille ...
                        foreach (ManagePriceArticleSolde mngArt in listArticles)
                        {
                            if (noTaille == mngArt.NoTaille)
                            {
                                decimal pvs = mngArt.GetPrice(TypePrix.PVS);

                                // mettre à jour le pv en fonction de critere, taille et magasin 
                                // forcer à pas changer les articles archivés ...
                                decimal pvTmp = GetPrice(noMagasin, criKey, noTaille, TypePrix.PV);
                                decimal pvsTmp = GetPrice(noMagasin, criKey, noTaille, TypePrix.PVS);
                                // Only targets that have a sale price and still have no clearance
                                // price are filled. Existing clearance prices are kept.
                                if (pvTmp != 0 && pvsTmp == 0)
                                {
                                    SetPrice(noMagasin, criKey, noTaille, TypePrix.PVS, pvs);
                                }
                            } // fin du if
                        } // fin du for liste d'articles
                    } // fin du for tailles 
                } // fin du foreach critere 
            } // fin du for de magasin
        }

        /// <summary>
        /// Permet d'enregistrer les modification d'une clé spécifaque
        /// </summary>
        /// <param name="critKey"></param>
        /// <returns></returns>
        public RepGestionBase.Replication.Instructions Enregistrer(CritKey critKey)
        {
            // Returns null for an unknown key, whereas a known key with no changes gives an empty
            // collection.
            if (_ManagePriceCritereSolde.ContainsKey(critKey))
            {
                return _ManagePriceCritereSolde[critKey].Enregistrer();
            }

            return null;
        }

        /// <summary>
        /// Un itérateur
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ManagePriceCritereSolde> GetEnumerator()
        {
            return _ManagePriceCritereSolde.Values.GetEnumerator();
        }

        /// <summary>
        /// Un itérateur
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _ManagePriceCritereSolde.Values.GetEnumerator();
        }
    }
}
