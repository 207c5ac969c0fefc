using System.Collections.Generic;
using GestionBase.ClassWrite;
using TemplateObjet;
using RepGestionSQL;

using logger;
using RepGestionBase.Utilitaire;
using InfosReaders;
using RepCommon;

namespace zenbeVex
{
    /// <summary>
    /// Représente l'environnement de travail nécessaire à l'initialisation du transfert
    /// </summary>
    public class WorkEnvironment
    {
        #region properties
        
        /// <summary>
        /// Représente les magasins pour cet environnement
        /// </summary>
        private InfosReaders.InfosMagasins _Magasins;
        
        /// <summary>
        /// Représente le modèle associé au critère modèle
        /// </summary>
        public SModele Modele;

        /// <summary>
        /// Représente le critère modèle
        /// </summary>
        public SCritMod CritMod;

        /// <summary>
        /// Gille de taille pour ce modèle et critère
        /// </summary>
        public TGrille_Taille Grille_Taille;

        /// <summary>
        /// Représente le manage transfert parent
        /// </summary>
        public readonly ManageTransfert ManageTransfert;

        /// <summary>
        /// Renvoi si les informations nécessaires à l'environnement ont pu être lues en base
        /// (modele, critmod et grille de taille)
        /// </summary>
        public bool IsSanitized
        {
            get
            {
                return this.Modele != null && this.CritMod != null && this.Grille_Taille != null;
            }
        }

        /// <summary>
        /// Permet de récupérer les magasins pour le modèle et le critère modèle donné
        /// </summary>
        public InfosReaders.InfosMagasins Magasins
        {
            get
            {
                return _Magasins;
            }
        }
        
        /// <summary>
        /// Représente un dictionnaire des magasins d'articles par No_Magasin
        /// </summary>
        private Dictionary<string, List<InfosArticle>> _Dico_NoMag_Articles = new Dictionary<string, List<InfosArticle>>();
        /// <summary>
        /// Dictionnaire des taxes par no pays
        /// </summary>
        private Dictionary<string, LTaxes> _Dico_NoPays_Taxes = new Dictionary<string, LTaxes>();

        #endregion

        #region ctor
        /// <summary>
        /// .ctor => permet de créer l'environnement de travail pour les magasins donnés
        /// </summary>
        /// <param name="magasins">représente les magasins</param>
        /// <param name="manageTransfert">représente le manage transfert parent</param>
        public WorkEnvironment(InfosReaders.InfosMagasins magasins, ManageTransfert manageTransfert)
        {
            this.ManageTransfert = manageTransfert;
            AssumeMagasins(magasins);

        }

        /// <summary>
        /// Permet de créer une instance d'environnement de travail sachant le critère modèle et les magasins
        /// </summary>
        /// <param name="loadTraitment"></param>
        /// <param name="sqlPool"></param>
        /// <param name="Magasins"></param>
        /// <param name="manageTransfert"></param>
        /// <param name="noCritmod"></param>
        /// <returns></returns>
        public static WorkEnvironment CreateForNoCritmod(ProgressTraitment loadTraitment, RepGestionSQL.ISqlConnectionsPool sqlPool, InfosReaders.InfosMagasins Magasins, ManageTransfert manageTransfert, string noCritmod)
        {
            WorkEnvironment wk = new WorkEnvironment(Magasins,manageTransfert);
            wk.SetupForNoCritmod(loadTraitment, sqlPool, noCritmod);
            return wk;
        }
        #endregion

        /// <summary>
        /// Permet d'initier le chargement des informations sur un environnement sachant le critère modèle uniquement
        /// quand les informations magasins sont déjà connus
        /// </summary>
        /// <param name="loadTraitment"></param>
        /// <param name="sqlPool"></param>
        /// <param name="NoCritmod"></param>
        public void SetupForNoCritmod(ProgressTraitment loadTraitment, ISqlConnectionsPool sqlPool, string noCritmod)
        {
            SQLDirectReader reader = new SQLDirectReader(sqlPool);
            reader.ContextData = noCritmod;
            reader.RawTraitement += readmodele_RawTraitement;
            reader.Execute(loadTraitment);
        }


        

        /// <summary>
        /// Permet de lire les informations sur le modèle, critere modèle et la grille de taille pour un critère modèle donné
        /// </summary>
        /// <param name="Reader"></param>
        private void readmodele_RawTraitement(SQLDirectReader Reader)
        {
            this.Modele = SModele.CreateModeleOnCritmod((string)Reader.ContextData, Reader);
            Reader.CancelCheck();

            this.CritMod = this.Modele.CritMods.RetClassWrite((string)Reader.ContextData);
            Reader.CancelCheck();

            // An empty No_Interne means the critmod was not found. It is turned into null so that
            // IsSanitized reports false and loading stops before the size grid.
            if (this.CritMod.No_Interne == "")
            {
                this.CritMod = null;
            }
            if (this.CritMod == null)
            {
                return;
            }
            Reader.CancelCheck();

            this.Grille_Taille = TGrille_Taille.CreateGrille_Taille(this.Modele.No_Grille_Taille, Reader);
            Reader.CancelCheck();

            //On va chercher les taxes pour chaque pays des magasins
            _Dico_NoPays_Taxes = new Dictionary<string,LTaxes>();
            foreach (InfosPays pays in this._Magasins.GetPays())
            {
                this._Dico_NoPays_Taxes.Add(pays.NoPays, LGroupe_Taxe.CreateOnGroupe_Taxe(this.Modele.No_Groupe_Taxe, pays.NoPays, ManageTransfert.DateTransfert, Reader).Taxes);
            }


            //On construit notre dictionnaire d'articles en fonction des magasins
            InfosArticle[] articles = InfosArticle.CreateFromBase(Reader, Reader.SQLConnection, CritMod,
                this.Magasins, this._Dico_NoPays_Taxes.Values, Grille_Taille, ManageTransfert.UserParams.Comportement.TarificationDefaut);
            // Articles are grouped by shop number. Lookups by size then scan the shop's list.
            foreach (InfosArticle article in articles)
            {
                if (!this._Dico_NoMag_Articles.ContainsKey(article.Magasin.NoMagasin))
                {
                    this._Dico_NoMag_Articles.Add(article.Magasin.NoMagasin, new List<InfosArticle>());
                }
                _Dico_NoMag_Articles[article.Magasin.NoMagasin].Add(article);
            }   
            
        }

        public void AssumeMagasins(InfosReaders.InfosMagasins Magasins)
        {
            this._Magasins = Magasins;
        }

        /// <summary>
        /// Permet de récupéré le magasins sachant No_Guid
        /// </summary>
        /// <param name="NoMagasin">représente le magasin rechercher</param>
        /// <returns></returns>
        public InfosReaders.InfosMagasin GetMagasin(string NoMagasin)
        {
            return this._Magasins.GetByNo(NoMagasin);
        }

        /// <summary>
        /// Permet de retrouver si un magasin symbolise un dépôt
        /// </summary>
        /// <returns></returns>
        public bool IsThereDepot()
        {
            foreach (InfosReaders.InfosMagasin magasin in _Magasins)
            {
                if (magasin.IsDepot)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Permet de charger les articles en fonction d'un magasin
        /// </summary>
        /// <param name="NoMagasin"></param>
        /// <returns></returns>
        public List<InfosArticle> GetArticlesForMagasin(string NoMagasin)
        {
            if (_Dico_NoMag_Articles.ContainsKey(NoMagasin))
            {
                return this._Dico_NoMag_Articles[NoMagasin];
            }
            return new List<InfosArticle>();
        }

        /// <summary>
        /// Permet de récupérer l'info article sachant un magasin et une taille
        /// </summary>
        /// <param name="NoMagasin"></param>
        /// <param name="NoTaille"></param>
        /// <returns></returns>
        public InfosArticle GetArticleForMagasinAndTaille(string NoMagasin, string NoTaille)
        {
            if (_Dico_NoMag_Articles.ContainsKey(NoMagasin))
            {
                foreach (InfosArticle article in GetArticlesForMagasin(NoMagasin))
                {
                    if (article.Taille.No_Interne == NoTaille)
                    {
                        return article;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// permet de s'assurer l'existence ou non d'un article récepateur si aucun article existe
        /// on le crée avec les informations de l'émetteur
        /// </summary>
        /// <param name="articleR"></param>
        /// <param name="articleE"></param>
        /// <param name="magasinR"></param>
        public InfosArticle AssumeExistsArticleR(InfosArticle articleR, InfosArticle articleE, InfosReaders.InfosMagasin magasinR)
        {
            // An emitter without a tariff throws, even when a receiver article already exists.
            if (articleE != null && articleE.No_PrixTarification == null)
            {
                //quelique chose s'est mal passé
                //normalement aucun article ne devrait revenir sans tarification si les articles sont bien chargés
                throw new UEG_Exception(16777355);
            }

            //si article récepteur, on retourne le même
            if(articleR != null)
                return articleR;

            //si aucun article, on retourne un null
            if(articleE == null)
                return null;

            // The created receiver article has an empty No_Article. Later code treats that empty
            // value as an article still to be created.
            InfosArticle article = new InfosArticle();
            article.Critmod = articleE.Critmod;
            article.Magasin = magasinR;
            article.No_Article = "";
            article.No_PrixTarification = "";
            article.Taille = articleE.Taille;

            // A receiver country with no loaded taxes gets an empty tax list rather than failing.
            if (this._Dico_NoPays_Taxes.ContainsKey(magasinR.Pays.NoPays))
            {
                article.Taxes = this._Dico_NoPays_Taxes[magasinR.Pays.NoPays];
            }
            else
            {
                article.Taxes = new LTaxes();
            }

            //Voir pour afffecter selon l'option de transfert
            //On vérifie si l'option est paramétré avec prix catalogue
            OptionTra.InfoOptionTra infoOptionTra = ManageTransfert._OptionTra.ReturnInfo(articleE.Magasin.NoMagasin, article.Magasin.NoMagasin);

            // Without price change, PA, PAHC and PV keep the defaults of a new InfosArticle.
            if (infoOptionTra.UseChgPrix)
            {
                article.PA = articleE.PA*this.ManageTransfert.CoefPA;
                article.PAHC = articleE.PAHC;
                article.PV = articleE.PV;
            }

            //on ajoute l'article si tout est normal
            if (!this._Dico_NoMag_Articles.ContainsKey(magasinR.NoMagasin))
            {
                this._Dico_NoMag_Articles.Add(magasinR.NoMagasin, new List<InfosArticle>());
            }

            // The new article is cached, so later lookups for this shop and size find it instead
            // of creating another.
            _Dico_NoMag_Articles[magasinR.NoMagasin].Add(article);

            return article;
        }

        /// <summary>
        /// Permet de réduire les stocks pour la transaction de transfert
        /// </summary>
        /// <param name="ligne"></param>
        public void StockAdjust(ManageTransfertLigne ligne)
        {
            // Moves QteATransferer from emitter to receiver in the cached stocks. Both articles
            // must exist for the shop and size, or GetArticleForMagasinAndTaille returns null and
            // this throws.
            foreach (ManageTransfertDetail detail in ligne)
            {
                //On récupère l_article en stock
                this.GetArticleForMagasinAndTaille(ligne.NoMagasinE, detail.NoLibTaille).QteEnStock -= detail.QteATransferer;
                this.GetArticleForMagasinAndTaille(ligne.NoMagasinR, detail.NoLibTaille).QteEnStock += detail.QteATransferer;
            }
        }
        
        
    }
}
