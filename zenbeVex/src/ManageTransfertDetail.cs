using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using RepGestionSQL;
using RepGestionBase.Utilitaire;
using InfosReaders;

namespace zenbeVex
{
    #region class ManageTransfertDetail
    /// <summary>
    /// Représentant l'entité de management pour le transfert sur une taille
    /// </summary>
    public class ManageTransfertDetail
    {
        
        /// <summary>
        /// Représente le détail parent
        /// </summary>
        readonly ManageTransfertLigne _LigneParente;

        /// <summary>
        /// Représente le détail lui-même
        /// </summary>
        Detail _Detail;

        /// <summary>
        /// Représente la nouvelle quantité à transferer pour un ajustement de la quantité de transfert
        /// Elle concerne les transferts avec réliquats uniquements
        /// </summary>
        int _QteNonTransfereeApresMiseAJour;
        
        /// <summary>
        /// Représente le no_libTaille pour l'ajout
        /// </summary>
        public string NoLibTaille
        {
            get
            {
                return this._Detail.No_LibTaille;
            }
        }

        /// <summary>
        /// Représente le no_article Recepteur
        /// </summary>
        public string NoArticleR
        {
            get
            {
                return this._Detail.No_ArticleC;
            }
        }
        
        /// <summary>
        /// Représente le (nombre de Transfert)
        /// </summary>
        public int QteATransferer
        {
            get
            {
                // QteATransferer is derived from the transfer type. A Transfert counts Qt_T, which
                // already leaves out Qt_A; a demand or reassort counts Qt_D less Qt_A. Any other
                // type throws.
                switch(this._LigneParente.TransfertParent.TypeTransfert )
                {
                    case OpTra.TD:
                        return this._Detail.Qt_T;
                    case OpTra.DT:
                    case OpTra.CI:
                        return this._Detail.Qt_D - this._Detail.Qt_A;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Retourne la quantité demandée initiallement
        /// </summary>
        public int QteOriginaleDemandee
        {
            get
            {
                return this._Detail.Qt_D;
            }
        }
                
        /// <summary>
        /// Représente le (nombre de Annulations)
        /// </summary>
        public int QteEnAnnulation
        {
            get
            {
                return this._Detail.Qt_A;
            }
        }
        
        /// <summary>
        /// Permet d'obtenir la quantité qui n'a pas pu être passé avec la mise à jour
        /// </summary>
        public int QteNonTransfereeApresMiseAJour
        {
            get
            {
                return this._QteNonTransfereeApresMiseAJour;
            }
        }
        
        /// <summary>
        /// Permet de transporter la monnaie par défaut du magasin
        /// </summary>
        string _MonnaieDefaut = "";

        #region ctor

        /// <summary>
        /// Permet de charger un transfert detail
        /// </summary>
        /// <param name="manageTransfertSav">le parent du manage ligne transfert</param>
        /// <param name="detTra"></param>
        internal ManageTransfertDetail(ManageTransfertLigne ligneParente, Detail detTra)
        {
            this._LigneParente = ligneParente;
            this._Detail = detTra;
            this._MonnaieDefaut = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;            
        }

        /// <summary>
        /// Permet de créer un nouveau transfert détail sachant les informations d'articles
        /// </summary>
        /// <param name="manageTransferSav">le parent du manage ligne transfert</param>
        /// <param name="articleE">l'information article émetteur</param>
        /// <param name="articleR">l'information article récepteur</param>
        /// <param name="Sens">Spécifie le sens du transfert true =&gt; Admin false =&gt; autre </param>
       internal ManageTransfertDetail(ManageTransfertLigne ligneParente, InfosArticle articleE, InfosArticle articleR, bool Sens): this(ligneParente,new Detail())
        {
            // The receiver's article number No_ArticleC is not set here. It stays empty, which is
            // what makes Enregistrer call AffectPrice for a new detail.
            this._Detail.No_ArticleD = articleE.No_Article;
            this._Detail.No_LigTra = this._LigneParente.NoLigneTransfert;
            this._Detail.Article = articleR.ToRArticle(this._LigneParente.NoTarification);
            this._Detail.No_LibTaille = articleE.Taille.No_Interne;
            this._Detail.PAC = articleR.PA;
            this._Detail.PAD = articleE.PA;

            //Voir pour afffecter selon l'option de transfert
            //On vérifie si l'option est paramétré avec prix catalogue
            OptionTra.InfoOptionTra infoOptionTra = ligneParente._TransfertParent._OptionTra.ReturnInfo(articleE.Magasin.NoMagasin, articleR.Magasin.NoMagasin);

            // Only one price source applies, in this order: catalogue, then PAMP, then PA. In
            // catalogue mode PAC is overwritten only when Sens is true. Otherwise it keeps the
            // receiver's PA set above.
            if (infoOptionTra.UseCatalogue)
            {
                //On change le pamp du transfert détail si et s'il
                //est une prise en compte a été souhaitée 

                if (Sens)
                {
                    this._Detail.PAC = articleE.PAHC * this._LigneParente.TransfertParent.CoefPA;
                }
            }
            else if (infoOptionTra.UsePAMP && infoOptionTra.UseChgPrix)
            {
                //On change le pamp du transfert détail si et s'il
                //est une prise en compte a été souhaitée 

                this._Detail.PAC = articleE.Pamp * this._LigneParente.TransfertParent.CoefPA;
            }
            else if (infoOptionTra.UseChgPrix)
            {
                //On change le pamp du transfert détail si et s'il
                //est une prise en compte a été souhaitée 

                this._Detail.PAC = articleE.PA * this._LigneParente.TransfertParent.CoefPA;
            }
            
            this._Detail.PVC = articleR.PV;
            this._Detail.PVD = articleE.PV;
                this._Detail.TaxeE = articleE.Taxes;           
                
                this._Detail.TaxeR = articleR.Taxes;
                
                  
                        this._Detail.ArticleE = articleE;

        }
       
       
        #endregion

        #region Méthodes
        
        /// <summary>
        /// Permet de modifier la quantité à transférer
        /// </summary>
        /// <param name="qte">représente la quantité souhaitée</param>
        internal void ModifierQteATransferer(int qte)
        {
            // For a Transfert, Qt_D follows Qt_T, so requested and transferred stay equal.
            switch(this._LigneParente.TransfertParent.TypeTransfert )
            {
                case OpTra.TD:
                    this._Detail.Qt_T = qte;
                    this._Detail.Qt_D = this._Detail.Qt_T;
                    break;
                case OpTra.DT:
                case OpTra.CI:
                    // On an existing line with ModificationAvecAnnulation, reducing the quantity
                    // records the difference as cancelled and leaves Qt_D alone. For example, Qt_D
                    // 10 and qte 7 give Qt_A 3. Any increase, or a new line, rewrites Qt_D and
                    // clears Qt_A.
                    if (_LigneParente.Exists
                        && _LigneParente.TransfertParent.ModificationAvecAnnulation
                        && qte <= this._Detail.Qt_D)
                    {
                        this._Detail.Qt_A = this._Detail.Qt_D - qte;
                    }
                    else
                    {
                        this._Detail.Qt_D = qte;
                        this._Detail.Qt_A = 0;
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Permet d'ajuster la quantité à transférer
        /// </summary>
        /// <param name="qte"></param>
        internal void ModifierQteATransfererRelatif(int qte)
        {
            switch (this._LigneParente.TransfertParent.TypeTransfert)
            {                
                case OpTra.TD:
                    // qte is a delta and may be negative. Nothing stops Qt_T from falling below
                    // zero.
                    this._Detail.Qt_T = this._Detail.Qt_T + qte;
                    this._Detail.Qt_D = this._Detail.Qt_T;
                    break;
                case OpTra.DT:
                case OpTra.CI:
                    // qte is added to the quantity to transfer (Qt_D - Qt_A). With cancellation, a
                    // result within Qt_D only changes Qt_A: Qt_D 10, Qt_A 0 and qte -2 give Qt_A 2.
                    if (_LigneParente.Exists
                        && _LigneParente.TransfertParent.ModificationAvecAnnulation
                        && qte <= this._Detail.Qt_A)
                    {
                        this._Detail.Qt_A = this._Detail.Qt_A - qte;
                    }
                    else
                    {
                        this._Detail.Qt_D = this._Detail.Qt_D - this._Detail.Qt_A + qte;
                        this._Detail.Qt_A = 0;
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Permet de modifier la quantité à transférer à qt_D - Qt_A
        /// </summary>
        internal void ModifierQteAnnuleTransferer()
        {
            switch (this._LigneParente.TransfertParent.TypeTransfert)
            {
                case OpTra.TD:
                    // For a Transfert, the whole requested quantity becomes cancelled and nothing
                    // is transferred.
                    this._Detail.Qt_T = 0;
                    this._Detail.Qt_A = this._Detail.Qt_D;
                    break;
                case OpTra.DT:
                case OpTra.CI:
                    if (_LigneParente.Exists
                        && _LigneParente.TransfertParent.ModificationAvecAnnulation)
                    {
                        // Cancels what has not been transferred yet. For example, Qt_D 10 and Qt_T
                        // 4 give Qt_A 6. Without the cancellation mode, the request is simply
                        // zeroed.
                        this._Detail.Qt_A = this._Detail.Qt_D - this._Detail.Qt_T;
                    }
                    else
                    {
                        this._Detail.Qt_D = 0;
                        this._Detail.Qt_A = 0;
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Permet de restaurer la quantité à transférer
        /// </summary>
        internal void RestaurerQteATransferer()
        {
            this._Detail.Qt_A = 0;
        }

        /// <summary>
        /// réalise une copie unpoint du componsant detail
        /// </summary>
        /// <returns></returns>
        public ManageTransfertDetail Clone()
        {
            // Only the Detail is cloned; the parent line is shared. TaxeE, TaxeR and Article are
            // marked NonClone, so the copy does not carry them.
            return new ManageTransfertDetail(this._LigneParente, (Detail)this._Detail.Clone()) {_QteNonTransfereeApresMiseAJour = this._QteNonTransfereeApresMiseAJour };
        }

        public override string ToString()
        {
            return string.Format("Taille : {0}, Qté à transférer : {1}",
                this._Detail.No_LibTaille,
                this.QteATransferer);
        }

        /// <summary>
        /// Met à jour l'information de l'objet manageTransfertDetail par rapport aux
        /// stocks
        /// </summary>
        /// <param name="stocks"></param>
        internal void MiseAJour(Dictionary<string, int> stocks, MiseAJourArgs args)
        {
            // MiseAJour consumes the emitter's stock from the shared dictionary. Lines processed
            // earlier leave less for later ones, so call order matters. stocks must contain
            // No_ArticleD or the indexer throws.
            int notProcessed;
            OptionTra.InfoOptionTra infoOptionTra = this._LigneParente._TransfertParent._OptionTra.
                    ReturnInfo(this._LigneParente.MagE.NoMagasin, this._LigneParente.MagR.NoMagasin);
            //Attention si on a ni reliquat ni commande fournisseur l'option force neg
            //tra peut pour autant empêcher le transfert
            if((QteATransferer <= stocks[this._Detail.No_ArticleD])
                || (args.Options & (OptionsMiseAJour.GenererDemandeTransfertAvecReliquats
                | OptionsMiseAJour.GenererCommandesFournisseur))==0
                && infoOptionTra.ForceNegTra)
            {
                //on passe tout en modifié
                this._Detail.Qt_T = this.QteATransferer;
                // Qt_T now equals QteATransferer, and notProcessed is whatever of Qt_D exceeds it.
                // For a plain Transfert, Qt_D was set to Qt_T, so this is usually 0. It is clamped
                // so it never goes negative.
                notProcessed = this._Detail.Qt_D - this.QteATransferer;
                if(notProcessed < 0)
                    notProcessed = 0;
            }
            else if (stocks[this._Detail.No_ArticleD] >= 0)
            {
                //on transfere avec les stocks restants
                notProcessed = this.QteATransferer - stocks[this._Detail.No_ArticleD];
                // Partial transfer. For example, stock 3 and 5 to transfer gives Qt_T 3, and the 2
                // left over are added to Qt_A. Qt_A is added to, not replaced, so any earlier
                // cancellation is kept.
                this._Detail.Qt_T = stocks[this._Detail.No_ArticleD];
                this._Detail.Qt_A += notProcessed;
            }
            else
            {
                //on met le transfert à 0
                this._Detail.Qt_T = 0;
                notProcessed = this.QteATransferer;
                this._Detail.Qt_A += notProcessed;
            }
            
            
            // The stock is deducted after Qt_T is fixed, so the next detail sharing the same
            // emitter article sees what is left.
            stocks[this._Detail.No_ArticleD] -= this._Detail.Qt_T;
            this._QteNonTransfereeApresMiseAJour = notProcessed;
        }

        /// <summary>
        /// Permet d'enregistrer l'information en base
        /// </summary>
        public TDetTra Enregistrer(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, LogWriter logWriter , int Round)
        {
            // A detail that is not yet stored and has nothing to transfer is skipped and returns
            // null. A stored detail is always written, even when its quantity reaches zero.
            if (this._Detail.No_DetTra !="" || this.QteATransferer != 0)
            {
                // New detail with no receiver article. Prices are taken entirely from AffectPrice.
                // Sens is true when the emitter shop is the receiver's depot.
                if (this._Detail.No_DetTra == "" && this._Detail.No_ArticleC == "")
                {
                    //Correction 08/09/2015 : pour le dépot, les tarfis sont dans le flag 0 
                    AffectPrice(saveTraitment, sqlPool, logWriter, Round, (_LigneParente.MagR.Depot!=null) &&(_LigneParente.MagE.NoMagasin == _LigneParente.MagR.Depot.NoMagasin));
                }
                else
                {
                    //On vérifie s'il y a une afféctation de prix si les monnaies sont différentes
                    //et que l'article émetteur existe (pour compatibilité avec le java) car
                    //l'article émetteur ne peut-être null, si on veut affecter l'article émetteur comme prix des tarifs
                    if (_LigneParente.MagE.Monnaie.NoMonnaie != _LigneParente.MagR.Monnaie.NoMonnaie && this._Detail.ArticleE !=null)
                    {
                        //Recupération de l'option de transfert
                        OptionTra.InfoOptionTra infoOptionTra = this._LigneParente._TransfertParent._OptionTra.ReturnInfo(this._LigneParente.MagE.NoMagasin,this._LigneParente.MagR.NoMagasin);
                        //Ré-affectation du prix d'achat (fonction des monnaie)
                        if ((infoOptionTra.UseChgPrix && !infoOptionTra.UseCatalogue) 
                            || (infoOptionTra.UseCatalogue && 
                            //Correction 08/09/2015 : pour le dépot, les tarfis sont dans le flag 0 
                            _LigneParente.MagR.Depot!=null && _LigneParente.MagE.NoMagasin == _LigneParente.MagR.Depot.NoMagasin))
                        {

                            //On ne change le pamp que si le magasin en question est gérant les pamp
                            //ce qui est rarement le cas pour les magasins d'Europe 
                            //et pour les magasins autres que Europe le transfert ne se fait pas entre les monnaies différentes comme on le voit ci-dessus

                            //On récupère la monnaie du magasin émétteur
                            InfosMonnaie monnaieE = this._LigneParente.MagE.Monnaie;
                            //On récupère la monnaie du magasin récepteur
                            InfosMonnaie monnaieR = this._LigneParente.MagR.Monnaie;
                            //On récupère la parité associée
                            Parite parite = RecuperationParite(saveTraitment, sqlPool, monnaieE.NoMonnaie, monnaieR.NoMonnaie);

                            // The base price follows the same catalogue, then PAMP, then PAD order
                            // as the constructor. It is multiplied by CoefPA before conversion, so
                            // the coefficient is applied in the emitter's currency.
                            decimal PAC = this._Detail.PAC;
                            if(infoOptionTra.UseCatalogue)
                            {
                                PAC = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.PAHC * this._LigneParente.TransfertParent.CoefPA, Round);
                            }
                            else if (infoOptionTra.UsePAMP)
                            {
                                PAC = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.Pamp * this._LigneParente.TransfertParent.CoefPA, Round);
                            }
                            else
                            {
                                 PAC = parite.Monnaie1ToMonnaie2(this._Detail.PAD * this._LigneParente.TransfertParent.CoefPA, Round);
                            }
                            //On utilise la parité afin d'établir le prix d'achat
                            this._Detail.PAC = PAC;
                            //On utilise la parité afin d'établir le prix de vente
                            this._Detail.PVC = parite.Monnaie1ToMonnaie2(this._Detail.PVD, Round);
                        }
                   }
                }
                return this._Detail.CreateDetTra();
            }
            return null;
        }

        /// <summary>
        /// Permet d'échapper une valeur insérée dans une requête SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSQL(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Permet de récupéré la parite
        /// </summary>
        /// <param name="saveTraitment"></param>
        /// <param name="sqlPool"></param>
        /// <param name="no_monnaieE"></param>
        /// <param name="no_monnaieR"></param>
        /// <returns></returns>        
        private Parite RecuperationParite(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, string no_monnaieE, string no_monnaieR)
        {
            //On récupère l'information des pâritées
            string strSQL = string.Format("SELECT p.parite, p.flag FROM parites AS p WHERE p.no_monnaies = '{0}' AND date_debut <= '{1}' AND date_fin >= '{1}'", EscapeSQL(no_monnaieE), StringSQL.FormatSQLDate(DateTime.Now));
            SQLDirectReader reader = new SQLDirectReader(sqlPool, strSQL);
            reader.DatasTraitment += getParite_DatasTraitment;
            reader.Execute(saveTraitment);

            //On récpère le résultat du lecteur
            object[] resultE = (object[])reader.ContextReturnData;

            //On récupère l'information des pâritées
            string strSQL2 = string.Format("SELECT p.parite, p.flag FROM parites AS p WHERE p.no_monnaies = '{0}' AND date_debut <= '{1}' AND date_fin >= '{1}'", EscapeSQL(no_monnaieR), StringSQL.FormatSQLDate(DateTime.Now));
            reader = new SQLDirectReader(sqlPool, strSQL2);
            reader.DatasTraitment += getParite_DatasTraitment;
            reader.Execute(saveTraitment);

            //On récpère le résultat du lecteur
            object[] resultR = (object[])reader.ContextReturnData;

            //On crée la parité
            return new Parite((decimal)resultE[0],(int)resultE[1],(decimal)resultR[0],(int)resultR[1]);
            
        }

        /// <summary>
        /// Permet d'obtenir le data tratitment de la parité
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        private void getParite_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            decimal parite = 0;
            int flag = 0;

            // If several rows match the date, the last one read wins.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                parite = SqlDataResult.DataReader.GetDecimal(0);
                flag = SqlDataResult.DataReader.GetInt32(1);
            }

            Reader.ContextReturnData = new object[] { parite, flag };
        }

        /// <summary>
        /// Permet de récupéré le libTaille
        /// </summary>
        /// <param name="no_libTaille"></param>
        /// <returns></returns>
        private string RecuperationLibTaille(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, string no_libTaille)
        {
            string strSQL = string.Format("SELECT libelle FROM libtaille WHERE no_libtaille = '{0}' ", EscapeSQL(no_libTaille));

            //Création du lecteur pour la busisness logique
            SQLDirectReader reader = new SQLDirectReader(sqlPool, strSQL);
            reader.DatasTraitment += SQLDirectReader.ReadScalarDataTraitment;
            
            //Exécution de la lecture
            reader.ContextReturnData = null;
            reader.Execute(saveTraitment);

            // Returns an empty string when the size label is missing, so the log messages still
            // format.
            string result = (string)reader.ContextReturnData;
            if (result != null)
            {
                return result;
            }
            return "";
        }

        //Correction 08/09/2015 : pour le dépot, les tarfis sont dans le flag 0 
        private void AffectPrice(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool, LogWriter logWriter, int Round, bool Sens)
        {
            //On récupère les informations sur les magasins
            InfosMagasin magasinE = InfosMagasin.CreateFromNo(saveTraitment, sqlPool, this._LigneParente.NoMagasinE);
            InfosMagasin magasinR = InfosMagasin.CreateFromNo(saveTraitment, sqlPool, this._LigneParente.NoMagasinR);
            
            //On récupère les informations sur les monnaies
            InfosMonnaie monnaieE = magasinE.Monnaie;
            InfosMonnaie monnaieR = magasinR.Monnaie;

            //On récupère la parité associée
            Parite parite = RecuperationParite(saveTraitment, sqlPool, monnaieE.NoMonnaie, monnaieR.NoMonnaie);

            //On récupère l'information du libTaille
            string libTaille = RecuperationLibTaille(saveTraitment, sqlPool, this._Detail.No_LibTaille);

            //Voir pour afffecter selon l'option de transfert
            //On vérifie si l'option est paramétré avec prix catalogue
            OptionTra.InfoOptionTra infoOptionTra = this._LigneParente._TransfertParent._OptionTra.ReturnInfo(this._LigneParente.MagE.NoMagasin, this._LigneParente.MagR.NoMagasin);

		    // Copy the emitter's prices in two cases: price change is enabled without catalogue,
		    // or catalogue is enabled and Sens is true (emitter is the receiver's depot).
		    // Otherwise GuessPrice looks for a similar article's price.
		    if((infoOptionTra.UseChgPrix && !infoOptionTra.UseCatalogue) ||
            (infoOptionTra.UseCatalogue && Sens==true))
            {
                //On applique la même parité de prix sur les prix de vente
                //2014/06/30 : il s'avère que les prix ont déjà été traduit
                if(monnaieE.NoMonnaie == monnaieR.NoMonnaie)
                {
                    //on calcul
                    if(infoOptionTra.UseCatalogue)
                    {
                        this._Detail.Article.PA = this._Detail.ArticleE.PAHC * this._LigneParente.TransfertParent.CoefPA;
                        this._Detail.Article.PA_HC = this._Detail.ArticleE.PAHC;
                        // PrixTarifications[0] is assumed to exist. Only the first tariff receives
                        // the sale price.
                        this._Detail.Article.PrixTarifications[0].PV = this._Detail.PVD;
                        this._Detail.PVC = this._Detail.Article.PrixTarifications[0].PV;
                    }
                    else if(infoOptionTra.UsePAMP)
                    {
                        this._Detail.Article.PA = this._Detail.ArticleE.Pamp * this._LigneParente.TransfertParent.CoefPA;
                        this._Detail.Article.PA_HC = this._Detail.ArticleE.PAHC;
                        this._Detail.Article.PrixTarifications[0].PV = this._Detail.PVD;
                        this._Detail.PVC = this._Detail.PVD;
                    }
                    else
                    {
                        this._Detail.Article.PA = this._Detail.PAD * this._LigneParente.TransfertParent.CoefPA;
                        this._Detail.Article.PA_HC = this._Detail.ArticleE.PAHC;
                        this._Detail.Article.PrixTarifications[0].PV = this._Detail.PVD;
                        this._Detail.PVC = this._Detail.PVD;
                    }
                    this._Detail.PAC = this._Detail.Article.PA;
                }
                else
                {
                    //on transcode
                    if(infoOptionTra.UseCatalogue)
                    {
                        this._Detail.Article.PA = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.PAHC * this._LigneParente.TransfertParent.CoefPA, Round);
                        this._Detail.Article.PA_HC = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.PAHC, Round);
                        this._Detail.PVC = parite.Monnaie1ToMonnaie2(this._Detail.PVD,Round);
                        this._Detail.Article.PrixTarifications[0].PV = this._Detail.PVC;
                    }
                    else if(infoOptionTra.UsePAMP)
                    {
                        // In the converted PAMP and PA branches, PVC is not reassigned and keeps
                        // its previous value. Only the first tariff gets the converted sale price.
                        this._Detail.Article.PA = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.Pamp * this._LigneParente.TransfertParent.CoefPA, Round);
                        this._Detail.Article.PA_HC = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.PAHC, Round);
                        this._Detail.Article.PrixTarifications[0].PV = parite.Monnaie1ToMonnaie2(this._Detail.PVD, Round);
                    }
                    else
                    {
                        this._Detail.Article.PA =parite.Monnaie1ToMonnaie2(this._Detail.PAD * this._LigneParente.TransfertParent.CoefPA, Round); 
                        this._Detail.Article.PA_HC = parite.Monnaie1ToMonnaie2(this._Detail.ArticleE.PAHC, Round);
                        this._Detail.Article.PrixTarifications[0].PV = parite.Monnaie1ToMonnaie2(this._Detail.PVD, Round);
                    }
                    this._Detail.PAC =this._Detail.Article.PA;
                }
                logWriter.Add(string.Format("Le prix d'achat de l'article de taille {0} dans le magasin «{1}» a été affecté depuis l'article émetteur.", libTaille, magasinR.Libelle), Typeligne.Information);
            }
            else
            {
                //On cherche le prix posssible de l'article pour le magasin
                GuessPrice guessPrice = new GuessPrice();

                // FindPrice searches prices for the receiver shop in its currency, with the user's
                // default currency also passed. If nothing is found, the prices are left as they
                // were and an error is logged.
                if (guessPrice.FindPrice(saveTraitment, sqlPool,this._LigneParente.Pm, this._LigneParente.NoCritmod,  magasinR.NoMagasin, this._Detail.No_LibTaille, magasinR.Monnaie.NoMonnaie, this._MonnaieDefaut,this._LigneParente.NoTarification, Round))
                {
                    this._Detail.Article.PA = guessPrice.PA;
                    this._Detail.Article.PA_HC = guessPrice.PA_HC;
                    this._Detail.Article.PrixTarifications[0].PV = guessPrice.PV;
                    this._Detail.PAC = this._Detail.Article.PA;
                    this._Detail.PVC = guessPrice.PV;
                    
                    logWriter.Add(string.Format("Le prix d'achat de l'article de taille {0} dans le magasin «{1}» a été affecté depuis un article similaire. Il se peut que le prix ne soit pas le bon.", libTaille, magasinR.Libelle), Typeligne.Warning);
                }
                else
                {
                    logWriter.Add(string.Format("Aucun prix n'a pu être trouvé pour l'article de taille {0} dans le magasin «{1}»", libTaille, magasinR.Libelle), Typeligne.Erreur);
                }
            }
        }
        #endregion

        #region class Detail
        /// <summary>
        /// Représente les informations pour le transfert détail
        /// </summary>
        public class Detail : AutoObject
        {
            
            /// <summary>
            /// Représente le No_LigTra
            /// </summary>
            public string No_LigTra = "";
            
            /// <summary>
            /// Représente le no_detTra
            /// </summary>
            public string No_DetTra = "";
                        
            /// <summary>
            /// Représente le no lib taille
            /// </summary>
            public string No_LibTaille = "";
            
            /// <summary>
            /// Représente le code barre article destinataire
            /// </summary>
            public string No_ArticleC = "";

            /// <summary>
            /// représente  le code barre article émette
            /// </summary>
            public string No_ArticleD = "";
            
            /// <summary>
            /// Représente le (nombre de Transfert)
            /// </summary>
            public int Qt_T = 0;
            
            /// <summary>
            /// Représente le (nombre de Annulations)
            /// </summary>
            public int Qt_A = 0;
            
            /// <summary>
            /// Représente le (nombre de Demandés)
            /// </summary>
            public int Qt_D = 0;
            
            /// <summary>
            /// Représente le prix d'achat de l'article recepteur
            /// </summary>
            public decimal PAC = 0;
            
            /// <summary>
            /// Représente le prix de venet de l'article recepteur
            /// </summary>
            public decimal PVC = 0;
            
            /// <summary>
            /// Représente le prix d'achat de l'article emetteur
            /// </summary>
            public decimal PAD = 0;
            
            /// <summary>
            /// Représente le prix de venet de l'article emetteur
            /// </summary>
            public decimal PVD = 0;
                        
            /// <summary>
            /// Représente le (nombre de Transfert)
            /// </summary>
            public int Ref_Qt_T = 0;
            
            /// <summary>
            /// Représente le (nombre de Transfert)
            /// </summary>
            public int Ref_Qt_A = 0;

            /// <summary>
            /// Représente le Reference du nbr Demandé au depart 
            /// </summary>
            public int Ref_Qt_D = 0;

            /// <summary>
            /// Représente la TVA  de l'article recepteur
            /// </summary>
            public decimal TaxeC1 = 0;

            /// <summary>
            /// Représente la TVA D'EQ de l'article recepteur
            /// </summary>
            public decimal TaxeC2 = 0;

            /// <summary>
            /// Représente la TVA  de l'article emetteur
            /// </summary>
            public decimal TaxeD1 = 0;
            /// <summary>
            /// Représente la TVA  de l'article emetteur
            /// </summary>
            public decimal PCF = 0;
            /// <summary>
            /// Représente la TVA D'EQ de l'article emetteur
            /// </summary>
            public decimal TaxeD2 = 0;

            /// <summary>
            ///Représente les taxes appliquées sur l'article émetteur
            /// </summary>
            [NonClone]
            public LTaxes TaxeE = null;
            
            /// <summary>
            /// Représente les taxes appliquées sur l'article récepteur
            /// </summary>
            [NonClone]
            public LTaxes TaxeR = null;
            /// <summary>
            /// Représente l'article destinataire uniquement non cloné
            /// </summary>
            [NonClone]
            public RArticle Article = null;


            /// <summary>
            /// Représente l'article emetteur utiliser pour calculer le pv de l'article destinataire
            /// </summary>
            public InfosArticle ArticleE = null;

            
            /// <summary>
            /// Permet de créer un objet détail sachant le détTra.
            /// </summary>
            /// <param name="DetTra">représente le retour base de donnée</param>
            /// <returns>Le détail du munagemnt</returns>
            public static Detail CreateDetail(TDetTra DetTra)
            {
                // The Ref_ quantities keep the values from the database, so they stay unchanged
                // when Qt_T, Qt_A and Qt_D are edited.
                return new Detail()
                    {
                        No_LigTra = DetTra.No_LigTra,
                        No_DetTra = DetTra.No_Interne,
                        No_LibTaille = DetTra.No_LibTaille,
                        No_ArticleC = DetTra.No_ArticleC,
                        No_ArticleD = DetTra.No_ArticleD,
                        Qt_T = DetTra.Qt_T,
                        Qt_A = DetTra.Qt_A,
                        Qt_D = DetTra.Qt_D,
                        PAC = DetTra.PAC,
                        PVC = DetTra.PVC,
                        PAD = DetTra.PAD,
                        PVD = DetTra.PVD,
                        Ref_Qt_T = DetTra.Qt_T,
                        Ref_Qt_A = DetTra.Qt_A,
                        Ref_Qt_D = DetTra.Qt_D,
                        TaxeC1 = DetTra.TaxeC1,
                        TaxeC2 = DetTra.TaxeC2,
                        TaxeD1 = DetTra.TaxeD1,
                        TaxeD2 = DetTra.TaxeD2
                    };
            }

            /// <summary>
            /// Permet de crée un détTraLigne
            /// </summary>
            /// <returns></returns>
            public TDetTra CreateDetTra()
            {
                // The Ref_ quantities, meaning the values as loaded, are set first. ForceNew then
                // runs, and only afterwards are the current quantities written. This order lets
                // the update system compare the new quantities against the reference ones.
                TDetTra detTra = new TDetTra();
                detTra.No_LigTra = this.No_LigTra;
                detTra.SetNoInterne(this.No_DetTra);
                detTra.No_LibTaille = this.No_LibTaille;
                detTra.No_ArticleC = this.No_ArticleC;
                detTra.No_ArticleD = this.No_ArticleD;
                detTra.PAC = this.PAC;
                detTra.PVC = this.PVC;
                detTra.PAD = this.PAD;
                detTra.PVD = this.PVD;
                detTra.PaModif = this.PAC;
                detTra.Qt_T = this.Ref_Qt_T;
                detTra.Qt_A = this.Ref_Qt_A;
                detTra.Qt_D = this.Ref_Qt_D;
                detTra.QteModif = this.Ref_Qt_T;

                if (this.Article != null)
                {
                    detTra.SetArticle(this.Article);
                }
                // When TaxeE is present, SetTaxes takes it together with TaxeR. Otherwise the
                // stored TaxeC and TaxeD values are copied back.
                if (this.TaxeE != null)
                {
                    detTra.SetTaxes(this.TaxeE, this.TaxeR);
                }
                else
                {
                    detTra.TaxeC1 = this.TaxeC1;
                    detTra.TaxeC2 = this.TaxeC2;
                    detTra.TaxeD1 = this.TaxeD1;
                    detTra.TaxeD2 = this.TaxeD2;
                }
                
                //On force l'information à nouveau dans le syst§me de mise à jour
                detTra.ForceNew();
                detTra.Qt_T = this.Qt_T;
                detTra.Qt_A = this.Qt_A;
                detTra.Qt_D = this.Qt_D;
                return detTra;
            }



        }
        #endregion
        
        
    }
    #endregion
}
