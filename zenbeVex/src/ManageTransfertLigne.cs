using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using RepGestionBase.Utilitaire;
using RepCommon;
using RepGestionSQL;
using InfosReaders;
using TemplateObjet;
using RepGestionBase;
using logger;
using LoadResources;
using GestionBase;
using System.Collections;

namespace zenbeVex
{
    /// <summary>
    /// Dictionnaire des lignes indexé par clé de ligne, et en plus par numéro de ligne de transfert
    /// quand celui-ci est renseigné.
    /// </summary>
    class DictionaryLigne : Dictionary<ManageTransfert.ManageTransfertLigneKey, ManageTransfertLigne>
    {
        /// <summary>
        /// Second index by transfer line number; only lines that already have a number are in it.
        /// </summary>
        public Dictionary<string, ManageTransfertLigne> DicLigTra = new Dictionary<string, ManageTransfertLigne>();
        public new void Add(ManageTransfert.ManageTransfertLigneKey Key, ManageTransfertLigne Value)
        {
            // A new line has an empty number, so putting it in DicLigTra would clash with other
            // new lines on the empty key.
            if (Key.NoLigTra != string.Empty)
            {
                DicLigTra.Add(Key.NoLigTra, Value);
            }
            base.Add(Key, Value);
        }
        /// <summary>
        /// Must be used through the DictionaryLigne type; called through the base Dictionary type,
        /// this 'new' method is skipped and DicLigTra keeps the entry.
        /// </summary>
        public new void Remove(ManageTransfert.ManageTransfertLigneKey Key)
        {
            if (Key.NoLigTra != string.Empty)
            {
                DicLigTra.Remove(Key.NoLigTra);
            }
            base.Remove(Key);
        }
    }
    /// <summary>
    /// Gestion des ligne d'une même demande de transfert pour un magasin.<br/>
    /// Contient l'ensemble des details formant une ligne d'un transfert.
    /// </summary>
    public class ManageTransfertLigne : IEnumerable<ManageTransfertDetail>
    {
        #region Variables locales

        /// <summary>
        /// Reférence vers le parent contenant l'utilsateur
        /// </summary>
        readonly internal ManageTransfert _TransfertParent;

        /// <summary>
        /// Le header d'une ligne de transfert
        /// </summary>
        private Ligne _Ligne;
        /// <summary>
        /// Liste des details de la ligne, qui contient les quantités pour chaque libelle
        /// </summary>
        readonly Dictionary<string, ManageTransfertDetail> _Details = new Dictionary<string, ManageTransfertDetail>();

        /// <summary>
        /// Référence vers le magasin expéditeur correspondant à NoMagasinE
        /// </summary>
        public InfosMagasin MagE = InfosMagasin.Empty;
        /// <summary>
        /// Référence vers le magasin receveur correspondant à NoMagasinR
        /// </summary>
        public InfosMagasin MagR = InfosMagasin.Empty;

        /// <summary>
        /// Set on each quantity change from the stores of the last articles given.
        /// </summary>
        bool _bMonnaiesDifferentes;

        #endregion

        #region Accési
        /// <summary>
        /// Si les deux magasin source et destination n'ont pas la même monnaie.
        /// </summary>
        public bool bMonnaiesDifferentes { get { return _bMonnaiesDifferentes; } }

        /// <summary>
        /// Accès au parent de la ligne
        /// </summary>
        public ManageTransfert TransfertParent { get { return _TransfertParent; } }

        /// <summary>
        /// Numéro de la ligne dans la table <code>LIG_TRA</code>
        /// </summary>
        public string NoLigneTransfert { get { return _Ligne.No_LigTra; } }

        /// <summary>
        /// Vrai si la ligne, donc le code ligne, existe déjà en base de donnée.
        /// </summary>
        public bool Exists { get { return _Ligne.No_LigTra != string.Empty; } }
        /// <summary>
        /// Libellé formaté 
        /// </summary>
        public string LibelleCodeLigne
        {
            // A line has a code only once it has been saved, so new lines show a translated "n/a".
            get
            {
                if (_Ligne.No_LigTra != string.Empty)
                    return ProcedureFormatage.PCode(_TransfertParent.UserParams, _Ligne.Code_Ligne);
                return LoadPack.Translate("n/a");
            }
        }

        /// <summary>
        /// Statut de mise à jour de la ligne
        /// </summary>
        public OpMaj Statut { get { return _Ligne.Maj; } }

        /// <summary>
        /// No du magasin receveur
        /// </summary>
        public string NoMagasinR { get { return _Ligne.No_MagasinC; } }
        /// <summary>
        /// No du magasin émetteur
        /// </summary>
        public string NoMagasinE { get { return _Ligne.No_MagasinD; } }
        /// <summary>
        /// No du critère
        /// </summary>
        public string NoCritmod { get { return _Ligne.No_Critmod; } }
        /// <summary>
        /// Est-ce une modification ?
        /// </summary>
        public bool bIsModification { get { return Exists; } }
        /// <summary>
        /// Numéro de la tarification concernée
        /// </summary>
        public string NoTarification
        {
            get { return _Ligne.No_Tarification; }
            set { _Ligne.No_Tarification = value; }
        }

        /// <summary>
        /// Code de la ligne du transfert
        /// </summary>
        public string CodeLigne { get { return _Ligne.Code_Ligne; } }

        /// <summary>
        /// Indicateur Pm du critère de la ligne
        /// </summary>
        public bool Pm
        {
            get
            {
                return _Ligne.Pm;
            }
        }
        #endregion

        #region Initialisation
        private ManageTransfertLigne(ManageTransfert transfertParent)
        {
            _TransfertParent = transfertParent;
        }
        /// <summary>
        /// Chargement à partir des informations sql
        /// </summary>
        /// <param name="transfertParent">parent à contacter pour accés à l'utilisateur</param>
        /// <param name="ligTra">Header vers ligne SQL</param>
        /// <param name="Details">Détails de la ligne à charger</param>
        /// <param name="magasinE">Magasin d'envoi</param>
        /// <param name="magasinR">Magasin de récéption</param>
        internal ManageTransfertLigne(ManageTransfert transfertParent, Ligne ligTra, List<ManageTransfertDetail.Detail> Details, InfosMagasin magasinE, InfosMagasin magasinR)
        {
            _TransfertParent = transfertParent;
            _Ligne = ligTra;
            
            // The pricing of a loaded line is always replaced by the user's default pricing.
            _Ligne.No_Tarification = _TransfertParent.UserParams.Comportement.TarificationDefaut;
            
            MagE = magasinE;
            MagR = magasinR;

            foreach (ManageTransfertDetail.Detail detail in Details)
            {
                // Details are keyed by size; two details with the same size make Add throw.
                _Details.Add(detail.No_LibTaille, new ManageTransfertDetail(this, detail));
            }
        }
        /// <summary>
        /// Création d'une nouvelle ligne
        /// </summary>
        /// <param name="transfertParent">parent à contacter pour accés à l'utilisateur</param>
        /// <param name="magasinE">Magasin d'envoi</param>
        /// <param name="magasinR">Magasin de récéption</param>
        /// <param name="critmod">Critère du produit</param>
        internal ManageTransfertLigne(ManageTransfert transfertParent, InfosMagasin magasinE, InfosMagasin magasinR, SCritMod critmod)
            : this(transfertParent, new Ligne(), new List<ManageTransfertDetail.Detail>(), magasinE, magasinR)
        {
            _Ligne.Code_Ligne = string.Empty;
            _Ligne.No_Tarification = _TransfertParent.UserParams.Comportement.TarificationDefaut;
            _Ligne.No_MagasinD = magasinE.NoMagasin;
            _Ligne.No_MagasinC = magasinR.NoMagasin;
            _Ligne.Date_Tra = _TransfertParent.DateTransfert;
            _Ligne.No_EntTra = _TransfertParent.NoTransfert;
            _Ligne.No_Critmod = critmod.No_Critmod;
            _Ligne.Pm = critmod.Pm;
        }

        /// <summary>
        /// Créé une ligne de transfert avec les mêmes références qu'une ligne déjà existante avec magasinE et magasinR
        /// </summary>
        /// <param name="transfertParent">parent de la nouvelle ligne</param>
        /// <param name="ligne">Ligne de transfert avec les champs pour code_ligne, etc</param>
        /// <param name="magasinE">magasin expedieteur</param>
        /// <param name="magasinR">magasin recepteur</param>
        /// <returns>La nouvelle ligne</returns>
        internal static ManageTransfertLigne _RawCopyHeaderFrom(ManageTransfert transfertParent, ManageTransfertLigne ligne, InfosMagasin magasinE, InfosMagasin magasinR)
        {
            // The header object is shared, not copied, so changes through either line affect both.
            return new ManageTransfertLigne(transfertParent, ligne._Ligne, new List<ManageTransfertDetail.Detail>(),
                magasinE, magasinR);
        }
        #endregion

        #region Modification d'état
        /// <summary>
        /// Calcul la quantité totale demandée sur la ligne
        /// </summary>
        /// <returns>la somme des quantités</returns>
        public int CalculTotalQuantiteEnTransfert()
        {
            int total = 0;
            foreach (ManageTransfertDetail detail in _Details.Values)
            {
                total += detail.QteATransferer;
            }
            return total;
        }
        /// <summary>
        /// Calcul la quantité demandée à la création
        /// </summary>
        /// <returns>la somme des quantités</returns>
        public int CalculTotalQuantiteOriginaleDemandee()
        {
            int total = 0;
            foreach (ManageTransfertDetail detail in _Details.Values)
            {
                total += detail.QteOriginaleDemandee;
            }
            return total;
        }

        /// <summary>
        /// Calcul la quantité total des produits annulés
        /// </summary>
        /// <returns>la somme des quantités</returns>
        public int CalculTotalQuantiteEnAnnulation()
        {
            int total = 0;
            foreach (ManageTransfertDetail detail in _Details.Values)
            {
                total += detail.QteEnAnnulation;
            }
            return total;
        }
        /// <summary>
        /// Calcul la quantité total des produits en erreur de mise à jour
        /// </summary>
        /// <returns>la somme des quantités</returns>
        public int CalculTotalQuantiteEnErreurMiseAJour()
        {
            int total = 0;
            foreach (ManageTransfertDetail detail in _Details.Values)
            {
                total += detail.QteNonTransfereeApresMiseAJour;
            }
            return total;
        }
        /// <summary>
        /// Retourne la quantité à transférer pour une taille donnée
        /// </summary>
        /// <param name="Taille">Taille d'article expedié</param>
        /// <returns>Quantité</returns>
        public int GetQteATransferer(TLibTaille Taille)
        {
            if (_Details.ContainsKey(Taille.No_Interne))
                return _Details[Taille.No_Interne].QteATransferer;
            else
                return 0;
        }
        /// <summary>
        /// Annule manuellement sur chaque taille la quantité à transférer
        /// </summary>
        public void AnnulerQteATransferer()
        {
            // Ne pas permettre la réinitialisation si le transfert a déjà été mis à jour.
            if ((Exists) && (Statut == OpMaj.Totale)) 
                throw new Exception(LoadPack.Translate("Il n'est pas possible d'annuler des quantités d'une demande de transfert ou d'une commande interne qui ont déjà été traitées !"));
                    
            // Cancellation runs with ModificationAvecAnnulation forced on; the previous value is
            // restored in finally even if a detail throws.
            bool bOldStateAvecAnnulation = TransfertParent.ModificationAvecAnnulation;
            try
            {
                TransfertParent.ModificationAvecAnnulation = true;
                foreach (ManageTransfertDetail detail in _Details.Values)
                {
                    detail.ModifierQteAnnuleTransferer();
                }
            }
            finally { TransfertParent.ModificationAvecAnnulation = bOldStateAvecAnnulation; }
        }
        /// <summary>
        /// Restaure manuellement sur chaque taille la quantité à transférer
        /// </summary>
        public void RestaurerQteATransferer()
        {
            // Ne pas permettre la réinitialisation si le transfert a déjà été mis à jour.
            if ((Exists) && (Statut == OpMaj.Totale)) throw new Exception(LoadPack.Translate("Il n'est pas possible de restaurer des quantités d'une demande de transfert ou d'une commande interne qui ont déjà été traitées !"));

            bool bOldStateAvecAnnulation = TransfertParent.ModificationAvecAnnulation;
            try
            {
                TransfertParent.ModificationAvecAnnulation = true;
                foreach (ManageTransfertDetail detail in _Details.Values)
                {
                    detail.RestaurerQteATransferer();
                }
            }
            finally { TransfertParent.ModificationAvecAnnulation = bOldStateAvecAnnulation; }
        }
        /// <summary>
        /// Modifie manuellement (non éxecution d'une procedure stocké ou mise à jour) la quantité à transférer avec contrôle des stocks
        /// </summary>
        /// <param name="articleE">Article émetteur</param>
        /// <param name="articleR">Article récepteur</param>
        /// <param name="qte">Nouvelle quantité</param>
        /// <returns>retourne vrai si pas d'erreur False dans le cas d'une demande de quantité supérieur au stock restant</returns>
        public bool ModifierQteATransferer(InfosArticle articleE, InfosArticle articleR, int qte)
        {
            // The quantity already asked for this size is added back to the stock left after the
            // transfer, so only the change is checked. Example: 10 left, 4 already asked, new
            // quantity 12 gives 10 + 4 - 12 = 2, accepted. Internal orders skip the check.
            if (((TransfertParent.GetQteEnStockApresTransfert(articleE) + GetQteATransferer(articleE.Taille)) - qte) < 0
                && _TransfertParent.TypeTransfert != OpTra.CI) return false;
            ModifierQteATransfererSansControle(articleE, articleR, qte);
            return true;
        }

        /// <summary>
        /// Modifie manuellement (non éxecution d'une procedure stocké ou mise à jour) la quantité à transférer en relatif avec contrôle des stocks
        /// </summary>
        /// <param name="articleE">Article émetteur</param>
        /// <param name="articleR">Article récepteur</param>
        /// <param name="qte">Quantité relative</param>
        /// <returns>retourne vrai si pas d'erreur False dans le cas d'une demande de quantité supérieur au stock restant</returns>
        public bool ModifierQteATransfererRelatif(InfosArticle articleE, InfosArticle articleR, int qte)
        {
            // Here qte is added to the current quantity, so it is compared directly with the stock
            // left after the transfer.
            if (((TransfertParent.GetQteEnStockApresTransfert(articleE))- qte) < 0
                && _TransfertParent.TypeTransfert != OpTra.CI) return false;
            ModifierQteATransfererSansControleRealtif(articleE, articleR, qte);
            return true;
        }
        /// <summary>
        /// Modifie manuellement (non éxecution d'une procedure stocké ou mise à jour sur les détails de la quantité à transférer sans contrôle)
        /// </summary>
        /// <param name="articleE">Article émetteur</param>
        /// <param name="articleR">Article récepteur</param>
        /// <param name="qte">Nouvelle quantité</param>
        public void ModifierQteATransfererSansControle(InfosArticle articleE, InfosArticle articleR, int qte)
        {
            // rajoute le détail s'il n'existe pas
            if (!_Details.ContainsKey(articleE.Taille.No_Interne))
            {
                // The last argument is true when the sending store is the receiving store's depot;
                // it is fixed when the detail is created.
                _Details.Add(articleE.Taille.No_Interne, new ManageTransfertDetail(this, articleE, articleR,
                    articleR.Magasin.Depot != null && (articleE.Magasin.NoMagasin == articleR.Magasin.Depot.NoMagasin)));
            }
            _bMonnaiesDifferentes = articleE.Magasin.Monnaie.NoMonnaie != articleR.Magasin.Monnaie.NoMonnaie;
            // The stores are kept only when the currencies differ; otherwise MagE and MagR keep
            // their previous values.
            if (_bMonnaiesDifferentes)
            {
                MagE = articleE.Magasin;
                MagR = articleR.Magasin;
            }
            _Details[articleE.Taille.No_Interne].ModifierQteATransferer(qte);
        }
        /// <summary>
        /// Modifie manuellement (non éxecution d'une procedure stocké ou mise à jour sur les détails de la quantité à transférer en relatif sans contrôle)
        /// </summary>
        /// <param name="articleE">Article émetteur</param>
        /// <param name="articleR">Article récepteur</param>
        /// <param name="qte">Quantité relative</param>
        public void ModifierQteATransfererSansControleRealtif(InfosArticle articleE, InfosArticle articleR, int qte)
        {
            // rajoute le détail s'il n'existe pas
            if (!_Details.ContainsKey(articleE.Taille.No_Interne))
            {
                _Details.Add(articleE.Taille.No_Interne, new ManageTransfertDetail(this, articleE, articleR,
                    articleR.Magasin.Depot != null && articleE.Magasin.NoMagasin == articleR.Magasin.Depot.NoMagasin));
            }
            _bMonnaiesDifferentes = articleE.Magasin.Monnaie.NoMonnaie != articleR.Magasin.Monnaie.NoMonnaie;
            if (_bMonnaiesDifferentes)
            {
                MagE = articleE.Magasin;
                MagR = articleR.Magasin;
            }
            _Details[articleE.Taille.No_Interne].ModifierQteATransfererRelatif(qte);
        }
        /// <summary>
        /// Modifie manuellement (non éxecution d'une procedure stocké ou mise à jour sur les détails de la quantité à transférer par répartition sur les stocks restant
        /// </summary>
        /// <param name="listArticlesE">Articles Emetteur</param>
        /// <param name="listArticlesR">Articles Recepteur</param>
        /// <param name="percent">pourcentage pour chaque taille, seront arrondie automatique</param>
        /// <param name="WorkEnv">Environnement de travail</param>
        /// <param name="MagasinR">Magasin récepteur</param>
        /// <returns>vrai si le dispatche c'est bien passé, faux si stock insufisant</returns>
        public bool ModifierQteATransfererParRepartition(List<InfosArticle> listArticlesE, List<InfosArticle> listArticlesR, int percent, WorkEnvironment WorkEnv, InfosMagasin MagasinR)
        {
            bool ret = true;
            Dictionary<string, InfosArticle> dicArticlesR = new Dictionary<string, InfosArticle>();
            // Receiving articles are indexed by size; two with the same size make Add throw.
            foreach (InfosArticle artR in listArticlesR) dicArticlesR.Add(artR.Taille.No_Interne, artR);

            foreach (InfosArticle artE in listArticlesE)
            {
                InfosArticle artR2 = null;
                if (dicArticlesR.ContainsKey(artE.Taille.No_Interne))
                {
                    artR2 = dicArticlesR[artE.Taille.No_Interne];
                }
                else
                {
                    // A size missing on the receiving side gets its receiving article from the
                    // working environment.
                    artR2 = WorkEnv.AssumeExistsArticleR(artR2, artE, MagasinR);
                }
                // Sizes whose stock is already used up by the quantity asked are skipped and left
                // unchanged.
                int StockReel = artE.QteEnStock - GetQteATransferer(artE.Taille);
                if (StockReel > 0)
                {
                    // The percentage applies to the whole stock, not to what is left. Example: 25%
                    // of 10 gives 2.5, rounded to even gives 2; 5% of 7 gives 0.35, then 0, then
                    // raised to 1.
                    int qte = Convert.ToInt32(Math.Round(percent * artE.QteEnStock / 100.0));
                    // arrondit à 1 si le pourcentage et le stock ne sont pas nuls
                    if (qte == 0 && percent != 0 && artE.QteEnStock > 0) qte = 1;
                    // remet à zero si pourcentage à zero
                    if (percent == 0) qte = 0;
                    // A refused size does not stop the others; the method only reports false at
                    // the end.
                    if (!ModifierQteATransferer(artE, artR2, qte)) ret = false;
                }
            }
            return ret;
        }
        #endregion

        #region Enregistrement
        /// <summary>
        /// Clone tous les details dans un nouveau Transfert ligne rattaché au même TransfertParent
        /// </summary>
        /// <returns>Le nouveau transfertLigne</returns>
        internal ManageTransfertLigne Clone()
        {
            // The header object is shared with the source line, while each detail is cloned.
            ManageTransfertLigne ret = new ManageTransfertLigne(TransfertParent);
            ret._Ligne = _Ligne;
            foreach (KeyValuePair<string, ManageTransfertDetail> detail in this._Details)
            {
                ret._Details.Add(detail.Key, detail.Value.Clone());
            }
            return ret;
        }
        /// <summary>
        /// Enregistre les détails de la ligne pour le transfert ou la commande interne
        /// </summary>
        /// <param name="saveTraitment">objet de traitement</param>
        /// <param name="sqlPool">Sql connexion pool</param>
        /// <param name="logWriter">Object log, message à loger écrit diretement dans cet objet</param>
        /// <param name="Round">Arrondi pour les prix d'achats affecté au détails.</param>
        /// <returns>La ligne enregistrée</returns>
        public TLigTra Enregistrer(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, RepGestionBase.Utilitaire.LogWriter logWriter, int Round)
        {
            // A new line with no quantity is not saved and gives null; a line already saved is
            // always written, even with zero.
            if (!Exists && CalculTotalQuantiteEnTransfert() == 0) return null; // Pas de quantité sur les tailles, il ne faut pas enregistrer une ligne
            TLigTra ligtra = _Ligne.CreatLigTra(_TransfertParent._OptionTra);
            foreach (ManageTransfertDetail detail in _Details.Values)
            {
                TDetTra detailSql = detail.Enregistrer(saveTraitment, sqlPool, logWriter, Round);
                if (detailSql != null)
                {
                    ligtra.DetTras.Add(detailSql);
                    // Le détail doit être rattaché au numéro de la ligne
                    detailSql.No_LigTra = ligtra.No_Interne;
                }

            }
            RepGestionBase.Utilitaire.OptionTra.InfoOptionTra InfoOptionTra
                = _TransfertParent._OptionTra.ReturnInfo(MagE.NoMagasin, MagR.NoMagasin);
            // For a transfer from the receiving store's depot with catalogue in use, the catalogue
            // price is taken from the first detail only.
            if (InfoOptionTra.UseCatalogue && (MagR.Depot != null) && MagE.NoMagasin == MagR.Depot.NoMagasin)
            {
                // Renseignement du prix de catalogue
                foreach (TDetTra detailSql in ligtra.DetTras)
                {
                    ligtra.PCF = detailSql.PAC;
                    break;
                }
            }
            return ligtra;
        }
        #endregion

        #region Miseajour
        /// <summary>
        /// Met à jour les quantité pour l'émetteur en fonction de la quantité saisie
        /// </summary>
        /// <param name="stocks">stocks locaux pour la mise à jour</param>
        /// <param name="args">paramètres de mise à jour</param>
        internal void MiseAJour(Dictionary<string, int> stocks, MiseAJourArgs args)
        {
            foreach (ManageTransfertDetail detail in this)
            {
                detail.MiseAJour(stocks, args);
            }
            // Set after all details are updated; if a detail throws, the line keeps its previous
            // state.
            _Ligne.Maj = OpMaj.Totale;
        }
        #endregion

        #region IEnumerable
        /// <summary>
        /// Liste des details par tailles
        /// </summary>
        /// <returns>Liste énumérable</returns>
        public IEnumerator<ManageTransfertDetail> GetEnumerator()
        {
            return _Details.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Details.Values.GetEnumerator();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Critère: {0}, Magasin E : {1}, Magasin R : {2}", _Ligne.No_Critmod, _Ligne.No_MagasinD, _Ligne.No_MagasinC);
        }

        /// <summary>
        /// Header of a transfer line.
        /// </summary>
        public class Ligne
        {
            #region Variables locales
            public string No_LigTra = "";
            public string No_MagasinD = "";
            public string No_MagasinC = "";
            public string No_Critmod = "";
            public string Code_Ligne = "";
            public string No_Tarification = "";
            public OpMaj Maj;
            public string No_EntTra = "";
            public DateTime Date_Tra = DateTime.MinValue;
            public bool Pm = false;
            #endregion

            /// <summary>
            /// Créée une ligne
            /// </summary>
            /// <param name="LigTra">Ligne de transfert source</param>
            /// <param name="No_Tarification">Numéro de la tarification</param>
            public static Ligne CreateLigne(TLigTra LigTra, string No_Tarification)
            {
                return new Ligne()
                {
                    No_LigTra = LigTra.No_Interne,
                    No_MagasinD = LigTra.No_MagasinD,
                    No_MagasinC = LigTra.No_MagasinC,
                    No_Critmod = LigTra.No_Critmod,
                    Code_Ligne = LigTra.Code_Ligne,
                    Maj = (OpMaj)LigTra.MAJ,
                    No_EntTra = LigTra.No_EntTra,
                    Date_Tra = LigTra.Date_Tra,
                    Pm = LigTra.CritMod.Pm,
                    No_Tarification = No_Tarification
                };
            }

            /// <summary>
            /// One detail per saved detail of the line, in the line's order.
            /// </summary>
            public static List<ManageTransfertDetail.Detail> CreateDetails(TLigTra LigTra)
            {
                List<ManageTransfertDetail.Detail> ret = new List<ManageTransfertDetail.Detail>();
                foreach (TDetTra det in LigTra.DetTras)
                {
                    ret.Add(ManageTransfertDetail.Detail.CreateDetail(det));
                }
                return ret;
            }

            /// <summary>
            /// Instancie un LIG_TRA pour enregistrement
            /// </summary>
            /// <param name="OptionTra">Instance d'option de transfert</param>
            /// <returns>L'objet pret pour enregistrement</returns>
            public TLigTra CreatLigTra(RepGestionBase.Utilitaire.OptionTra OptionTra)
            {
                TLigTra ret = new TLigTra();
                // ForceNew is called after the number is set.
                ret.SetNoInterne(No_LigTra);
                ret.No_MagasinD = No_MagasinD;
                ret.No_MagasinC = No_MagasinC;
                ret.No_Critmod = No_Critmod;
                ret.Code_Ligne = Code_Ligne;
                ret.MAJ = (int)Maj;
                ret.No_EntTra = No_EntTra;
                ret.Date_Tra = Date_Tra;
                ret.PM = Pm;
                ret.No_Tarification = No_Tarification;
                ret.OptionTra = OptionTra;
                ret.ForceNew();
                return ret;
            }
        }
    }
}
