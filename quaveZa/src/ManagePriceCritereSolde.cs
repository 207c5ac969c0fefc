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
    public class ManagePriceCritereSolde : IEnumerable<ManagePriceArticleSolde>
    {
        private readonly ManagePriceModeleSolde _Parent;

        /// <summary>
        /// Parent sur la collection ManagePriceModeleSolde
        /// </summary>
        public ManagePriceModeleSolde Parent { get { return _Parent; } }

        /// <summary>
        /// Le type de mode : K / PM / PM_Ordertaille
        /// </summary>
        public string NoCritere { get { return _NoCritere; } }

        /// <summary>
        /// One clearance article per size and store pair, compared on both strings.
        /// </summary>
        private Dictionary<MagTailleIndex, ManagePriceArticleSolde> _ManagePriceArticles = new Dictionary<MagTailleIndex, ManagePriceArticleSolde>();
        private string _NoCritere = "";
        private bool _IsPrixMultiples;
        
        /// <summary>
        /// Le mode d'affichage multi tarifs
        /// </summary>
        public bool IsPrixMultiples { get { return _IsPrixMultiples; } }

        public ManagePriceCritereSolde(ManagePriceModeleSolde parent, string noCritere, bool prixMultiple)
        {
            _Parent = parent;
            _NoCritere = noCritere;
            _IsPrixMultiples = prixMultiple;
        }

        /// <summary>
        /// Permet d'ajouter un article dans le type de critère
        /// </summary>
        /// <param name="article"></param>
        public void AddArticle(ManagePriceArticleSolde article)
        {
            MagTailleIndex magtaille = new MagTailleIndex(article.NoTaille, article.NoMagasin);
            // Throws ArgumentException when the size and store pair is already present.
            _ManagePriceArticles.Add(magtaille, article);
        }

        /// <summary>
        /// Retour sur l'article demandé dans la collection
        /// </summary>
        /// <param name="noArt">Le numéro d'article</param>
        /// <returns></returns>
        public ManagePriceArticleSolde GetArticleFromNoArticle(string noArt)
        {
            // Returns null when no article has this number.
            foreach (ManagePriceArticleSolde mng in _ManagePriceArticles.Values)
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
        public List<ManagePriceArticleSolde> GetArticlesForMagasin(string noMagRef)
        {
            List<ManagePriceArticleSolde> list = new List<ManagePriceArticleSolde>();
            foreach (ManagePriceArticleSolde mng in _ManagePriceArticles.Values)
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
        /// <param name="typePrix">Le type dans la table prix tarification</param>
        /// <returns></returns>
        public decimal GetPrice(string noMagasin, string noTaille, TypePrix typePrix)
        {
            MagTailleIndex magtaille = new MagTailleIndex(noTaille, noMagasin);
            // quand on est en mode PM on a plus de taille ...
            if (noTaille == "")
            {
                foreach (ManagePriceArticleSolde mPrice in _ManagePriceArticles.Values)
                {
                    if (mPrice.NoMagasin == noMagasin)
                    {
                        decimal retval = mPrice.GetPrice(typePrix);
                        return retval;
                    }
                }
                // An unknown store or size reads as 0, the same as an unset price.
                return 0;
            }

            if (_ManagePriceArticles.ContainsKey(magtaille))
            {
                return _ManagePriceArticles[magtaille].GetPrice(typePrix);
            }
            else
                return 0;
        }

        /// <summary>
        /// Defini un prix pour le magasin et la taille
        /// </summary>
        /// <param name="noMagasin">Numero du magasin</param>
        /// <param name="noTaille">Numero de la taille</param>
        /// <param name="typePrix">Le type dans la table prix tarification</param>
        /// <param name="prix">Le prix</param>
        public void SetPrice(string noMagasin, string noTaille, TypePrix typePrix, decimal prix)
        {
            MagTailleIndex magtaille = new MagTailleIndex(noTaille, noMagasin);

            // An unknown size and store pair is silently ignored. Unlike the non-clearance
            // collection, no article is created here.
            if (_ManagePriceArticles.ContainsKey(magtaille))
            {
                _ManagePriceArticles[magtaille].SetPrices(typePrix, prix);
            }
        }

        /// <summary>
        /// Permet d'enregistrer la modification des prix au niveau du client 
        /// </summary>
        /// <returns>Les instructions à écrire dans la base de données</returns>
        public RepGestionBase.Replication.Instructions Enregistrer()
        {
            RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();

            // Each article returns an instruction only when its clearance price differs from the
            // loaded one, so unchanged rows write nothing.
            foreach (ManagePriceArticleSolde mng in _ManagePriceArticles.Values)
            {
                RepGestionBase.Replication.Instruction instructionTmp = mng.Enregistrer();
                if (instructionTmp != null)
                {
                    instructions.Add(instructionTmp);
                }
            }

            return instructions;
        }

        /// <summary>
        /// Permet d'annuler la modification en cours
        /// </summary>
        public void Annuler()
        {
            // Keys are gathered before removal because a Dictionary cannot be modified while it is
            // enumerated. Only rows with an empty article number are removed.
            List<MagTailleIndex> listToDel = new List<MagTailleIndex>();

            foreach (KeyValuePair<MagTailleIndex, ManagePriceArticleSolde> kvp in _ManagePriceArticles)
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
        #region IEnumerable<ManagePriceArticleSolde> Members

        /// <summary>
        /// Un itérateur
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ManagePriceArticleSolde> GetEnumerator()
        {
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
