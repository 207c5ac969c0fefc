using System;
using System.Collections;
using System.Collections.Generic;
using RepGestionSQL;
using RepGestionBase;
using GestionBase;
using GestionBase.ClassWrite;
using InfosReaders;
using GestionBase.ClassWrite.StuctureTable;

namespace quaveZa
{
    /// <summary>
    /// Cette collection geree les articles. Plusieurs tailles et plusieurs tarifications.
    /// </summary>
    public class ManagePriceCritere : IEnumerable<ManagePriceArticle>
    {
        private readonly ManagePriceModele _Parent;

        /// <summary>
        /// Parent sur la collection ManagePriceModele
        /// </summary>
        public ManagePriceModele Parent { get { return _Parent; } }

        /// <summary>
        /// Le type de mode : K / PM / PM_Ordertaille
        /// </summary>
        public string NoCritere { get { return _NoCritere; } }

        /// <summary>
        /// One article per size and store pair. The key is a struct, so two keys with the same size
        /// and store strings find the same entry.
        /// </summary>
        private Dictionary<MagTailleIndex, ManagePriceArticle> _ManagePriceArticles = new Dictionary<MagTailleIndex, ManagePriceArticle>();
        private string _NoCritere = "";
        private bool _IsPrixMultiples;
        
        /// <summary>
        /// Le mode d'affichage multi tarifs
        /// </summary>
        public bool IsPrixMultiples { get { return _IsPrixMultiples; } }

        public ManagePriceCritere(ManagePriceModele parent, string noCritere, bool prixMultiple)
        {
            _Parent = parent;
            _NoCritere = noCritere;
            _IsPrixMultiples = prixMultiple;
        }

        /// <summary>
        /// Permet d'ajouter un article dans le type de critère
        /// </summary>
        /// <param name="article"></param>
        public void AddArticle(ManagePriceArticle article)
        {
            // Dictionary.Add throws ArgumentException if another article already holds this size
            // and store.
            MagTailleIndex magtaille = new MagTailleIndex(article.NoTaille, article.NoMagasin);
            _ManagePriceArticles.Add(magtaille, article);
        }

        /// <summary>
        /// Retour sur l'article demandé dans la collection
        /// </summary>
        /// <param name="noArt">Le numéro d'article</param>
        /// <returns></returns>
        public ManagePriceArticle GetArticleFromNoArticle(string noArt)
        {
            // Returns the first article with this number in dictionary enumeration order, or null
            // when none matches.
            foreach (ManagePriceArticle mng in _ManagePriceArticles.Values)
            {
                if (mng.NoArticle == noArt)
                    return mng;
            }
            return null;
        }

        /// <summary>
        /// Retour les articles de la magasin demandée dans la collection
        /// </summary>
        /// <param name="noMagRef">Le numéro du magasin</param>
        /// <returns></returns>
        public List<ManagePriceArticle> GetArticlesForMagasin(string noMagRef)
        {
            List<ManagePriceArticle> list = new List<ManagePriceArticle>();
            foreach (ManagePriceArticle mng in _ManagePriceArticles.Values)
            {
                if (mng.NoMagasin == noMagRef)
                    list.Add(mng);
            }
            return list;
        }

        /// <summary>
        /// Permet de récuperer un champ de la base de données
        /// </summary>
        /// <param name="noMagasin">Numero du magasine</param>
        /// <param name="noTaille">Numero de la taille</param>
        /// <param name="noTarification">Numero de la tarification</param>
        /// <param name="typePrix">Le type dans la table prix tarification</param>
        /// <returns></returns>
        public decimal GetPrice(string noMagasin, string noTaille, string noTarification, TypePrix typePrix)
        {
            // An empty size means the mode has no sizes. The first article found for the store
            // answers.
            MagTailleIndex magtaille = new MagTailleIndex(noTaille, noMagasin);
            // quand on est en mode PM on a plus de taille ...
            if (noTaille == "")
            {
                foreach (ManagePriceArticle mPrice in _ManagePriceArticles.Values)
                {
                    if (mPrice.NoMagasin == noMagasin)
                    {
                        decimal retval = mPrice.GetPrice(typePrix, noTarification);
                        // A stored multiplier of zero is derived from sale over purchase price.
                        // For example, PV 30 and PAHC 12 give 2.5. With PAHC at zero the result
                        // stays 0, so there is no division by zero.
                        if (typePrix == TypePrix.Multiplicateur && retval == 0)
                        {
                            decimal pahc = mPrice.GetPrice(TypePrix.PAHC, noTarification);
                            decimal pv = mPrice.GetPrice(TypePrix.PV, noTarification);
                            if (pahc != 0)
                            {
                                retval = pv / pahc;
                            }
                        }
                        return retval;
                    }
                }
                // A store with no article reads as 0, the same as an unset price.
                return 0;
            }

            if (_ManagePriceArticles.ContainsKey(magtaille))
            {
                decimal retval = _ManagePriceArticles[magtaille].GetPrice(typePrix, noTarification);
                if (typePrix == TypePrix.Multiplicateur && retval == 0)
                {
                    decimal pahc = _ManagePriceArticles[magtaille].GetPrice(TypePrix.PAHC, noTarification);
                    decimal pv = _ManagePriceArticles[magtaille].GetPrice(TypePrix.PV, noTarification);
                    if (pahc != 0)
                    {
                        retval = pv / pahc;
                    }
                }
                return retval;
            }
            else
                return 0;
        }

        /// <summary>
        /// Defini un prix pour le magasin, taille et tarification
        /// </summary>
        /// <param name="noMagasin">Numero du magasin</param>
        /// <param name="noTaille">Numero de la taille</param>
        /// <param name="noTarification">Numero de la tarification</param>
        /// <param name="typePrix">Le type dans la table prix tarification</param>
        /// <param name="multiplicateur">Le multiplicateur</param>
        /// <param name="prix">Le prix</param>
        public void SetPrice(string noMagasin, string noTaille, string noTarification, TypePrix typePrix, decimal multiplicateur, decimal prix)
        {
            MagTailleIndex magtaille = new MagTailleIndex(noTaille, noMagasin);

            // A missing size and store pair gets a new article with an empty article number.
            // Annuler removes exactly those entries.
            if (_ManagePriceArticles.ContainsKey(magtaille))
            {
                _ManagePriceArticles[magtaille].SetPrices(typePrix, noTarification, multiplicateur, prix);
            }
            else
            {
                ManagePriceArticle mPrice = new ManagePriceArticle(this, "", noMagasin, noTaille);
                mPrice.SetPrices(typePrix, noTarification, multiplicateur, prix);
                _ManagePriceArticles.Add(magtaille, mPrice);
            }
        }

        /// <summary>
        /// Permet d'enregistrer la modification des prix au niveau du client 
        /// </summary>
        /// <returns>Les instructions à écrire dans la base de données</returns>
        public RepGestionBase.Replication.Instructions Enregistrer()
        {
            // The returned collection is empty when nothing was modified.
            RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();

            // si on a des prix multiples, c'est pas la peine de modifier les champs pahc, pa, pamp, ca sera fait par mng_managePriceArticle
            // si on a des prix multiples non renseignés, c'est pas la peine non plus donc c'est comme le KX.
            if (!_IsPrixMultiples)
            {
                // Without multiple prices, one modified article per store carries the prices for
                // the whole criterion. It is the first article found with a changed PA or PV.
                foreach (InfosMagasin infoMag in Parent.InfosMagasins)
                {
                    ManagePriceArticle articleMod = null;
                    foreach (ManagePriceArticle mng in _ManagePriceArticles.Values)
                    {
                        if (mng.NoMagasin == infoMag.NoMagasin)
                        {
                            if (mng.PAsHaveBeenModified || mng.PVsHaveBeenModified)
                            {
                                articleMod = mng;
                                break;
                            }
                        }
                    }

                    // on a trouvé un article qui a été modifiée dans ce magasin.
                    if (articleMod != null)
                    {
                        // on recalcul le PAMP
                        RepGestionBase.Replication.Instruction instruction = null;
                        bool gestionParArticle = true;
                        foreach (ManagePriceArticle mng in _ManagePriceArticles.Values)
                        {
                            // MiseAJourPAMP is called on every article in turn, across all stores,
                            // until one returns an instruction. Only that first instruction is
                            // kept.
                            if (instruction == null)
                                instruction = mng.MiseAJourPAMP();

                            // si un des articles du magasin a déjà un n° d'article,
                            // alors on n'enregistre pas l'article modifié
                            if (mng.NoMagasin == infoMag.NoMagasin && mng.NoArticle != "")
                            {
                                gestionParArticle = false;
                            }
                        }

                        // on va sauvegarder les PA et P
                        if (gestionParArticle)
                        {
                            instructions.Add(articleMod.Enregistrer());
                        }

                        if (instruction != null)
                            instructions.Add(instruction);

                        // sauvegarde des prix dans chaque tarification
                        foreach (InfosTarification tarifs in _Parent.Tarifications)
                        {
                            // These values go to InstMajPrix in the order PAHC, PR, PV. The local
                            // names do not match the price types they read.
                            decimal pr = articleMod.GetPrice(TypePrix.PAHC, tarifs.NoTarification);
                            decimal pa = articleMod.GetPrice(TypePrix.PR, tarifs.NoTarification);
                            decimal p = articleMod.GetPrice(TypePrix.PV, tarifs.NoTarification);

                            // One price update per tariff and per store, keyed on the criterion
                            // number rather than on an article.
                            instructions.Add(new RepGestionBase.Replication.InstMajPrix(_NoCritere, infoMag.NoMagasin, pr, pa, p, tarifs.NoTarification));
                        }
                    }
                }
            }
            else
            {
                // With multiple prices each article writes its own instructions. Null results mean
                // nothing changed and are skipped.
                foreach (ManagePriceArticle mng in _ManagePriceArticles.Values)
                {
                    RepGestionBase.Replication.Instructions instructionsTmp = mng.Enregistrer();
                    if (instructionsTmp != null)
                    {
                        instructions.Add(instructionsTmp);
                    }
                }
            }

            return instructions;
        }

        /// <summary>
        /// Permet d'annuler la modification en cours
        /// </summary>
        public void Annuler()
        {
            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException. Only entries with an empty article number are
            // dropped. Prices changed on loaded articles are left as they are.
            List<MagTailleIndex> listToDel = new List<MagTailleIndex>();

            foreach (KeyValuePair<MagTailleIndex, ManagePriceArticle> kvp in _ManagePriceArticles)
            {
                if (kvp.Value.NoArticle == "")
                    listToDel.Add(kvp.Key);
            }

            foreach (MagTailleIndex magKey in listToDel)
            {
                _ManagePriceArticles.Remove(magKey);
            }
        }

        /// <summary>
        /// Le type de clé pour les collections de articles, il comporte
        /// le magasin et la taille unique
        /// </summary>
        public struct MagTailleIndex
        {
            /// <summary>
            /// le libellé de la taille unique
            /// </summary>
            public string NoLibTaille;
            /// <summary>
            /// le magasin unique
            /// </summary>
            public string NoMagasin;

            /// <summary>
            /// Type clé
            /// </summary>
            /// <param name="noTaille">le libellé de la taille unique</param>
            /// <param name="noMagasin">le magasin unique</param>
            public MagTailleIndex(string noTaille, string noMagasin)
            {
                NoLibTaille = noTaille;
                NoMagasin = noMagasin;
            }

            /// <summary>Retourne une chaine de caractère de l'objet</summary>
            public override string ToString()
            {
                return string.Format("Mag: {0} / Tai: {1}", NoMagasin, NoLibTaille);
            }
        }
        #region IEnumerable<ManagePriceArticle> Members

        /// <summary>
        /// Un itérateur
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ManagePriceArticle> GetEnumerator()
        {
            // Adding or removing articles while this enumerator is in use makes the next MoveNext
            // throw.
            return _ManagePriceArticles.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Un itérateur
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _ManagePriceArticles.Values.GetEnumerator();
        }
        #endregion   
    }
}
