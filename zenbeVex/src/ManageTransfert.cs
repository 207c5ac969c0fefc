/*
 * Keeps one stock transfer in memory: a header record and a dictionary of transfer lines, each
 * keyed by sending store, receiving store, criterion and saved line number. Callers add or cancel
 * quantities per line, read stock levels net of the transfer, and get back write instructions
 * instead of touching the database directly. Loading reads the header and its collection, then
 * calls Commit so that Rollback can later restore the working lines from a cloned snapshot. Lines
 * already saved are read on demand through GetLigneByNoLigTra. MiseAJour updates selected lines
 * against current stock, saves them, and can also build a follow-up transfer request for
 * remainders and supplier orders. Most access to the line dictionary happens inside lock
 * statements on one shared object.
 */
namespace zenbeVex
{
    using System;
    using System.Collections.Generic;
    using GestionBase.ClassWrite;
    using InfosReaders;
    using LoadResources;
    using RepCommon;
    using RepGestionBase.Replication;
    using RepGestionBase.Utilitaire;
    using RepGestionSQL;
    using TemplateObjet;
    using TemplateObjet.API;
    using TemplateObjet.ParamsControl;

    /// <summary>
    /// Single owner of the header, the working lines and their rollback snapshot; every line
    /// created here receives this instance as its parent.
    /// </summary>
    public class ManageTransfert
    {
        /// <summary>
        /// Header record whose fields back most public properties; ChargerTransfert replaces the
        /// whole object when a saved transfer is read.
        /// </summary>
        private TEntTra _EnteteTra = new TEntTra();
        /// <summary>
        /// Options read from the database; GetLigneByNoLigTra attaches them to each TLigTra it
        /// loads.
        /// </summary>
        internal OptionTra _OptionTra;
        private InfosCollection _CollectionTransfert;
        /// <summary>
        /// Working lines. Lines created in memory use an empty line number in their key, while
        /// lines read from the database carry their saved number.
        /// </summary>
        private DictionaryLigne _LignesTra = new DictionaryLigne();
        /// <summary>
        /// Snapshot taken by Commit and restored by Rollback; it holds clones, not the same line
        /// instances as the working dictionary.
        /// </summary>
        private DictionaryLigne _LignesTraLastCommitted = new DictionaryLigne();
        private bool _ModifAvecAnnulation = false;
        /// <summary>
        /// Used only as the target of lock statements, so it acts as a plain monitor; such locks
        /// are reentrant for the thread that already holds them.
        /// </summary>
        private readonly System.Threading.Mutex _MutexTransfert = new System.Threading.Mutex();
        /// <summary>
        /// Replaced by a fresh writer on every Enregistrer call, so a writer set through
        /// SetLogWriter lasts only until the next save.
        /// </summary>
        private LogWriter _LogWriter;

        /// <summary>
        /// Supplies formatting, the default tariff, the decimal size and the default collection
        /// used throughout this class.
        /// </summary>
        public readonly ParamsValues UserParams;

        /// <summary>
        /// Leaves the collection unset; both CreateFromNoEntTra and the remainder transfer built in
        /// MiseAJour go through this constructor and fill the header afterwards.
        /// </summary>
        private ManageTransfert(ParamsValues userParams, OptionTra OptionTra)
        {
            this.UserParams = userParams;
            this._OptionTra = OptionTra;
            // The header starts with an empty code; LibelleCodeTransfert and the remainder labels
            // format whatever code is present.
            this._EnteteTra.Code_Ent = "";
        }

        /// <summary>
        /// Copies the collection number into the header so that it is written with the transfer
        /// when saved.
        /// </summary>
        public ManageTransfert(ParamsValues userParams, InfosCollection Collection, OptionTra OptionTra)
            : this(userParams, OptionTra)
        {
            this._CollectionTransfert = Collection;
            this._EnteteTra.No_Collection = Collection.NoCollection;
        }

        /// <summary>
        /// Reads the options first because lines loaded later are given them. An empty or null
        /// number gives an empty transfer, while an unknown number makes the read delegate in
        /// ChargerTransfert throw.
        /// </summary>
        public static ManageTransfert CreateFromNoEntTra(ParamsValues userParams, ProgressTraitment traitement, ISqlConnectionsPool sqlPool, string noEnteteTra)
        {
            OptionTra OptionTra = new OptionTra(userParams);
            OptionTra.Lecture(traitement, sqlPool);

            ManageTransfert tra = new ManageTransfert(userParams, OptionTra);
            tra.ChargerTransfert(traitement, sqlPool, noEnteteTra);
            return tra;
        }

        public bool ModificationAvecAnnulation
        {
            get
            {
                return this._ModifAvecAnnulation;
            }

            set
            {
                this._ModifAvecAnnulation = value;
            }
        }

        public InfosCollection CollectionTransfert
        {
            get { return this._CollectionTransfert; }
        }

        /// <summary>
        /// Retourne les lignes du transfert.
        /// </summary>
        public List<ManageTransfertLigne> LignesTra
        {
            // Builds a new list on each call, so adding to or removing from it does not change the
            // transfer; the line objects in it are the live instances.
            get
            {
                List<ManageTransfertLigne> ret = new List<ManageTransfertLigne>();
                ret.AddRange(this._LignesTra.Values);
                return ret;
            }
        }

        /// <summary>
        /// Retourne le numéro du transfert.
        /// </summary>
        public string NoTransfert
        {
            get { return this._EnteteTra.No_Interne; }
            set { this._EnteteTra.SetNoInterne(value); }
        }

        /// <summary>
        /// Indique si le transfert existe.
        /// </summary>
        public bool Exists
        {
            // A transfer counts as existing once its header has a non-empty internal number, that
            // is, once it has been read or saved.
            get { return this._EnteteTra.No_Interne != ""; }
        }

        /// <summary>
        /// Retourne le statut du transfert.
        /// </summary>
        public OpMaj Statut
        {
            // Casts the stored integer status straight to OpMaj; Cloturer writes OpMaj.Totale to
            // the database but does not change this in-memory value.
            get { return (OpMaj)this._EnteteTra.MAJ; }
        }

        /// <summary>
        /// Retourne ou modifie la date du transfert.
        /// </summary>
        public DateTime DateTransfert
        {
            get { return this._EnteteTra.Date_Ent; }
            set { this._EnteteTra.Date_Ent = value; }
        }

        public OpTra TypeTransfert
        {
            get { return this._EnteteTra.Flag_OpTra; }
            set { this._EnteteTra.Flag_OpTra = value; }
        }

        public TypeTra MethodeSaisie
        {
            get { return this._EnteteTra.Flag_TypeTra; }
            set { this._EnteteTra.Flag_TypeTra = value; }
        }

        public decimal CoefPA
        {
            get { return this._EnteteTra.Coef_Pa; }
            set { this._EnteteTra.Coef_Pa = value; }
        }

        public string LibelleCodeTransfert
        {
            get
            {
                // A code is only shown once the transfer has an internal number; otherwise the
                // translated "n/a" text is returned.
                if (this._EnteteTra.No_Interne != "")
                {
                    return ProcedureFormatage.PCode(this.UserParams, this._EnteteTra.Code_Ent);
                }
                return LoadResources.LoadPack.Translate("n/a");
            }
        }

        public string CodeTransfert
        {
            get { return this._EnteteTra.Code_Ent; }
        }

        public string Libelle
        {
            get { return this._EnteteTra.Libelle; }
            // Input is cut to at most 50 characters by TruncateWithGlyph before being stored in
            // the header.
            set { this._EnteteTra.Libelle = FormatString.TruncateWithGlyph(value, 50); }
        }

        /// <summary>
        /// Retourne le journal utilisé pour l'enregistrement du transfert.
        /// </summary>
        public LogWriter LogWriter
        {
            // Holds the log built by the last Enregistrer call, or whatever SetLogWriter set if no
            // save has happened since.
            get { return this._LogWriter; }
        }

        /// <summary>
        /// Null or empty input only empties the lines. Otherwise the lines are cleared and one
        /// reader pass builds the header, loads its collection on the same connection and commits.
        /// No lines are read here: after loading, both the working lines and the snapshot are
        /// empty, and lines are added later by GetLigneByNoLigTra.
        /// </summary>
        public void ChargerTransfert(ProgressTraitment Traitement, ISqlConnectionsPool SqlPool, string NoEnteteTra)
        {
            if (NoEnteteTra == "" || NoEnteteTra == null)
            {
                this.Clear();
                return;
            }

            // Clearing before reading keeps lines from a previously loaded transfer from mixing
            // with the new header.
            this.Clear();
            
            SQLDirectReader lecteur = new SQLDirectReader(SqlPool);
            lecteur.RawTraitement += delegate(SQLDirectReader Reader)
            {
                this._EnteteTra = TEntTra.CreateEntTra(NoEnteteTra, Reader);

                // CreateEntTra leaves the internal number empty when nothing matches; throwing
                // here stops the collection load and the commit.
                if (this._EnteteTra.No_Interne == "")
                {
                    throw new Exception(LoadResources.LoadPack.Translate("Le transfert spécifié n'existe pas !"));
                }

                this._CollectionTransfert = InfosCollection.CreateFromNo(Reader, Reader.SQLConnection, this._EnteteTra.No_Collection);

                // Commit runs after the header is read, so the first Rollback returns to the
                // freshly loaded state.
                this.Commit();
            };
            lecteur.Execute(Traitement);
        }

        /// <summary>
        /// Changes only the header number; the object returned by CollectionTransfert is left as it
        /// was.
        /// </summary>
        public void SetNoCollection(string no_collection)
        {
            this._EnteteTra.No_Collection = no_collection;
        }

        /// <summary>
        /// Finds or creates the unsaved line for the sending store, receiving store and receiving
        /// criterion, then delegates the quantity change to it and returns that line's result. Two
        /// calls with the same stores and criterion reuse the same line. The line's key uses an
        /// empty line number, so it is not matched against lines read from the database.
        /// </summary>
        public bool NouveauTransfert(InfosArticle articleE, InfosArticle articleR, int qte)
        {
            lock (this._MutexTransfert)
            {
                ManageTransfertLigneKey Key = new ManageTransfertLigneKey("", articleE.Magasin.NoMagasin, articleR.Magasin.NoMagasin, articleR.Critmod.No_Interne);
                if (!this._LignesTra.ContainsKey(Key))
                {
                    this._LignesTra.Add(Key, new ManageTransfertLigne(this, articleE.Magasin, articleR.Magasin, articleE.Critmod));
                }
                return this._LignesTra[Key].ModifierQteATransferer(articleE, articleR, qte);
            }
        }

        /// <summary>
        /// Returns the existing unsaved line for this store pair and criterion, or adds a new empty
        /// one; quantities are never changed here.
        /// </summary>
        public ManageTransfertLigne CreerNouvelleLigne(InfosMagasin magasinE, InfosMagasin magasinR, SCritMod critmod)
        {
            lock (this._MutexTransfert)
            {
                ManageTransfertLigneKey Key = new ManageTransfertLigneKey("", magasinE.NoMagasin, magasinR.NoMagasin, critmod.No_Interne);
                if (!this._LignesTra.ContainsKey(Key))
                {
                    ManageTransfertLigne ligne = new ManageTransfertLigne(this, magasinE, magasinR, critmod);
                    this._LignesTra.Add(Key, ligne);
                    return ligne;
                }
                return this._LignesTra[Key];
            }
        }

        /// <summary>
        /// Returns a saved line by its number, reading it from the database only the first time.
        /// DicLigTra acts as an index by line number, so a second call returns the cached instance.
        /// When the row cannot be read, the result is null and nothing is added.
        /// </summary>
        public ManageTransfertLigne GetLigneByNoLigTra(SQLDirectReader Reader, ISqlConnectionsPool sqlPool, string noLigTra)
        {
            lock (this._MutexTransfert)
            {
                if (this._LignesTra.DicLigTra.ContainsKey(noLigTra))
                {
                    return this._LignesTra.DicLigTra[noLigTra];
                }

                TLigTra LigTra = TLigTra.CreateLigTraNoLigne(noLigTra, Reader);
                LigTra.OptionTra = this._OptionTra;

                if (LigTra.ReadOk())
                {
                    // Forcer l'utilisation du critère de tarification du
                    // transfert avant la première utilisation !
                    LigTra.No_Tarification = this.UserParams.Comportement.TarificationDefaut;

                    // Any entry already under this exact key is dropped so that the freshly read
                    // line replaces it instead of colliding on Add.
                    ManageTransfertLigneKey Key = new ManageTransfertLigneKey(noLigTra, LigTra.No_MagasinD, LigTra.No_MagasinC, LigTra.No_Critmod);
                    if (this._LignesTra.ContainsKey(Key))
                    {
                        this._LignesTra.Remove(Key);
                    }

                    // Both stores are read through new connections built on the reader's current
                    // connection, so all reads share one open connection.
                    ManageTransfertLigne ligne = new ManageTransfertLigne
                        (this,
                        ManageTransfertLigne.Ligne.CreateLigne(LigTra, this.UserParams.Comportement.TarificationDefaut),
                        ManageTransfertLigne.Ligne.CreateDetails(LigTra),
                        InfosMagasin.CreateFromNo(Reader, new SqlDirectConnection(sqlPool, Reader.SQLConnection), LigTra.No_MagasinD),
                        InfosMagasin.CreateFromNo(Reader, new SqlDirectConnection(sqlPool, Reader.SQLConnection), LigTra.No_MagasinC));
                    this._LignesTra.Add(new ManageTransfertLigneKey(LigTra.No_Interne, LigTra.No_MagasinD, LigTra.No_MagasinC, LigTra.No_Critmod), ligne);
                    return ligne;
                }

                return null;
            }
        }

        /// <summary>
        /// Stock minus what this transfer sends from the article's store plus what it brings in,
        /// per criterion and size. For a transfer request or an internal order, lines already saved
        /// are counted too; for other types, only lines not yet saved count. Example: stock 10, 3
        /// outgoing and 1 incoming gives 10 - 3 + 1 = 8.
        /// </summary>
        public int GetQteEnStockApresTransfert(InfosArticle article)
        {
            if (this._EnteteTra.Flag_OpTra == OpTra.DT
             || this._EnteteTra.Flag_OpTra == OpTra.CI)
            {
                return article.QteEnStock
                     - this.GetQteATransferer(article.Magasin, article.Critmod, article.Taille, true)
                     + this.GetQteARecevoir(article.Magasin, article.Critmod, article.Taille, true);
            }

            return article.QteEnStock
                 - this.GetQteATransferer(article.Magasin, article.Critmod, article.Taille, false)
                 + this.GetQteARecevoir(article.Magasin, article.Critmod, article.Taille, false);
        }

        /// <summary>
        /// Sums the size quantity over every line with this criterion, sending store and receiving
        /// store, saved lines included.
        /// </summary>
        public int GetQteATransferer(InfosArticle artE, InfosMagasin magR)
        {
            int ret = 0;

            lock (this._MutexTransfert)
            {
                foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> Ligne in this._LignesTra)
                {
                    if (Ligne.Key.NoCritmod == artE.Critmod.No_Interne
                     && Ligne.Key.NoMagasinE == artE.Magasin.NoMagasin
                     && Ligne.Key.NoMagasinR == magR.NoMagasin)
                    {
                        ret += Ligne.Value.GetQteATransferer(artE.Taille);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// With withAlreadyWritten false, lines whose Exists is true are skipped, leaving only
        /// quantities not yet written.
        /// </summary>
        public int GetQteATransferer(InfosMagasin magE, SCritMod critmod, TLibTaille taille, bool withAlreadyWritten)
        {
            int ret = 0;

            lock (this._MutexTransfert)
            {
                foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> Ligne in this._LignesTra)
                {
                    if (Ligne.Key.NoCritmod == critmod.No_Interne
                     && Ligne.Key.NoMagasinE == magE.NoMagasin
                     && (withAlreadyWritten || !Ligne.Value.Exists))
                    {
                        ret += Ligne.Value.GetQteATransferer(taille);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same sum as GetQteATransferer, but filtered on the receiving store, so it gives what
        /// arrives at magR for this criterion and size.
        /// </summary>
        public int GetQteARecevoir(InfosMagasin magR, SCritMod critmod, TLibTaille taille, bool withAlreadyWritten)
        {
            int ret = 0;

            lock (this._MutexTransfert)
            {
                foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> Ligne in this._LignesTra)
                {
                    if (Ligne.Key.NoCritmod == critmod.No_Interne
                     && Ligne.Key.NoMagasinR == magR.NoMagasin
                     && (withAlreadyWritten || !Ligne.Value.Exists))
                    {
                        ret += Ligne.Value.GetQteATransferer(taille);
                    }
                }
            }

            return ret;

        }

        /// <summary>
        /// Narrowest filter: both stores and the criterion must match. It returns the same quantity
        /// as the outgoing sum for that store pair.
        /// </summary>
        public int GetQteARecevoir(InfosMagasin magE, InfosMagasin magR, SCritMod critmod, TLibTaille taille, bool withAlreadyWritten)
        {
            int ret = 0;

            lock (this._MutexTransfert)
            {
                foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> Ligne in this._LignesTra)
                {
                    if (Ligne.Key.NoCritmod == critmod.No_Interne
                     && Ligne.Key.NoMagasinE == magE.NoMagasin
                     && Ligne.Key.NoMagasinR == magR.NoMagasin
                     && (withAlreadyWritten || !Ligne.Value.Exists))
                    {
                        ret += Ligne.Value.GetQteATransferer(taille);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads the line if it is not yet in memory; an unknown number does nothing.
        /// </summary>
        public void AnnulerQuantitesLigne(SQLDirectReader Reader, ISqlConnectionsPool sqlPool, string noLigtra)
        {
            ManageTransfertLigne laLigne = this.GetLigneByNoLigTra(Reader, sqlPool, noLigtra);
            if (laLigne != null)
            {
                laLigne.AnnulerQteATransferer();
            }
        }

        /// <summary>
        /// Drops every working line; the snapshot is kept, so Rollback can still bring the lines
        /// back.
        /// </summary>
        public void AnnulerQuantitesLigne()
        {
            this._LignesTra.Clear();
        }

        /// <summary>
        /// Same lookup as AnnulerQuantitesLigne; an unknown line number does nothing.
        /// </summary>
        public void RestaurerQuantitesLigne(SQLDirectReader Reader, ISqlConnectionsPool sqlPool, string noLigtra)
        {
            ManageTransfertLigne laLigne = this.GetLigneByNoLigTra(Reader, sqlPool, noLigtra);
            if (laLigne != null)
            {
                laLigne.RestaurerQteATransferer();
            }
        }

        /// <summary>
        /// Calcul le nombre d'articles mis en annulation dans toutes les lignes du transfert.
        /// </summary>
        /// <returns></returns>
        public int GetTotalQuantiteEnAnnulation()
        {
            int qte = 0;
            foreach (ManageTransfertLigne tl in this._LignesTra.Values)
            {
                qte += tl.CalculTotalQuantiteEnAnnulation();
            }
            return qte;
        }

        /// <summary>
        /// Retourne le nombre d'articles qui sont en erreur de mise à jour dans tout le transfert.
        /// </summary>
        public int GetTotalQuantiteEnErreurMiseAJour()
        {
            int qte = 0;
            foreach (ManageTransfertLigne tl in this._LignesTra.Values)
            {
                qte += tl.CalculTotalQuantiteEnErreurMiseAJour();
            }
            return qte;
        }

        /// <summary>
        /// Stops at the first line with a positive total in transfer; an empty transfer returns
        /// false.
        /// </summary>
        public bool DoIHaveQteToTransfert()
        {
            lock (this._MutexTransfert)
            {
                foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> pair in this._LignesTra)
                {
                    if (pair.Value.CalculTotalQuantiteEnTransfert() > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Retourne la liste des numéros d'articles récepteurs dans le transfert.
        /// </summary>
        /// <returns></returns>
        public List<string> GetNumerosArticlesRecepteurs()
        {
            List<string> ret = new List<string>();
            foreach (ManageTransfertLigne ligne in this._LignesTra.Values)
            {
                foreach (ManageTransfertDetail detail in ligne)
                {
                    if (!ret.Contains(detail.NoArticleR))
                    {
                        ret.Add(detail.NoArticleR);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// One entry per distinct criterion number, in order of first appearance among the lines.
        /// </summary>
        public List<string> GetNumerosCriteres()
        {
            List<string> ret = new List<string>();
            foreach (ManageTransfertLigne ligne in this._LignesTra.Values)
            {
                if (!ret.Contains(ligne.NoCritmod))
                {
                    ret.Add(ligne.NoCritmod);
                }
            }

            return ret;
        }

        /// <summary>
        /// Enregistrer replaces this writer with a new one, so the value set here is only what
        /// LogWriter returns until the next save.
        /// </summary>
        public void SetLogWriter(LogWriter logWriter)
        {
            this._LogWriter = logWriter;
        }

        /// <summary>
        /// Mutable movement between two stores for one size and tariff. _FactorisationTransfert
        /// changes Qte in place on instances shared by several lists, so these must stay reference
        /// objects.
        /// </summary>
        private class TransitDetail
        {
            public TransitDetail(string MagE, string MagR, int qte)
            {
                this.MagE = MagE;
                this.MagR = MagR;
                this.Qte = qte;
            }

            public string MagE, MagR;
            public int Qte;
        }

        /// <summary>
        /// Groups movements by size and tariff so that only movements of the same size and tariff
        /// are merged with each other.
        /// </summary>
        private struct FactorisationKey
        {
            public string NoLibTaille;
            public string NoTarification;

            public FactorisationKey(string NoLibTaille, string NoTarification)
            {
                this.NoLibTaille = NoLibTaille;
                this.NoTarification = NoTarification;
            }
        }

        /// <summary>
        /// Collapses chains of unsaved movements for the working criterion. Lines not yet saved
        /// whose criterion matches are broken into movements per size and tariff and removed. Each
        /// group is then reduced by _FactorisationTransfert, and the lines are rebuilt without
        /// quantity control. Example: A to B 5 and B to C 3 become A to B 2 and A to C 3, so every
        /// store keeps the same net change.
        /// </summary>
        public void OptimizeTransfertForCritmod(WorkEnvironment workEnv)
        {
            Dictionary<FactorisationKey, List<TransitDetail>> dicLibtailleTransfert = new Dictionary<FactorisationKey, List<TransitDetail>>();
            List<ManageTransfertLigneKey> toRemove = new List<ManageTransfertLigneKey>();

            // Préparation de toutes les données
            foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> _lig in this._LignesTra)
            {
                // Saved lines and lines of other criteria are left untouched.
                if (!_lig.Value.Exists && workEnv.CritMod.No_Interne == _lig.Value.NoCritmod)
                {
                    foreach (ManageTransfertDetail _det in _lig.Value)
                    {
                        FactorisationKey Key = new FactorisationKey(_det.NoLibTaille, _lig.Value.NoTarification);
                        if (!dicLibtailleTransfert.ContainsKey(Key))
                        {
                            dicLibtailleTransfert.Add(Key, new List<TransitDetail>());
                        }
                        dicLibtailleTransfert[Key].Add(new TransitDetail(_lig.Value.NoMagasinE, _lig.Value.NoMagasinR, _det.QteATransferer));
                    }

                    toRemove.Add(_lig.Key);
                }
            }

            // Nettoyage des données
            foreach (ManageTransfertLigneKey Key in toRemove)
            {
                this._LignesTra.Remove(Key);
            }
            foreach (KeyValuePair<FactorisationKey, List<TransitDetail>> _dic in dicLibtailleTransfert)
            {
                // The return value is not used; the group's own list is rewritten in place by the
                // called method.
                this._FactorisationTransfert(_dic.Value, 0);
            }

            // Ecriture des résultats
            foreach (KeyValuePair<FactorisationKey, List<TransitDetail>> _dic in dicLibtailleTransfert)
            {
                foreach (TransitDetail Det in _dic.Value)
                {
                    // CreerNouvelleLigne finds no line for these keys because they were just
                    // removed, so each store pair gets a fresh line. Movements with the same store
                    // pair in different groups share that line.
                    ManageTransfertLigne You = CreerNouvelleLigne(workEnv.Magasins.GetByNo(Det.MagE), workEnv.Magasins.GetByNo(Det.MagR), workEnv.CritMod);
                    You.ModifierQteATransfererSansControle(
                        workEnv.GetArticleForMagasinAndTaille(Det.MagE, _dic.Key.NoLibTaille),
                        workEnv.GetArticleForMagasinAndTaille(Det.MagR, _dic.Key.NoLibTaille),
                        Det.Qte);
                }
            }
        }

        /// <summary>
        /// Takes the movement at index and, for each movement leaving its receiving store, sends
        /// the quantity directly from its sending store. It then merges movements with the same
        /// store pair, drops zero quantities and rewrites liste in place. The while body runs once
        /// per call: it either recurses from index 0 after a change, recurses on the next index, or
        /// exits when index passes the end.
        /// </summary>
        private List<TransitDetail> _FactorisationTransfert(List<TransitDetail> liste, int index)
        {
            List<TransitDetail> tmpNouvListe = new List<TransitDetail>();

            // An empty group has nothing to merge and would fail on liste[index].
            if (liste.Count == 0)
            {   // Pas d'éléments dans la liste, sortie de la procédure
                return liste;
            }

            // tmpInitial is also one of the items visited by the foreach and copied into
            // tmpNouvListe, so changes to its Qte show up in the new list.
            TransitDetail tmpInitial = liste[index];
            while (index < liste.Count)
            {
                bool LigneModifiee = false;
                foreach (TransitDetail Mouv in liste)
                {
                    if (tmpInitial.MagR == Mouv.MagE)
                    {
                        LigneModifiee = true;
                        // Example where the onward movement is larger: A to B 2 and B to C 5 gives
                        // B to C 3 and A to C 2, while A to B drops to 0 and is removed below.
                        if (Mouv.Qte >= tmpInitial.Qte)
                        {
                            // Once tmpInitial has been fully passed on, further onward movements
                            // are copied unchanged.
                            if (tmpInitial.Qte == 0)
                            {
                                tmpNouvListe.Add(Mouv);
                            }
                            else
                            {
                                Mouv.Qte -= tmpInitial.Qte;
                                tmpNouvListe.Add(Mouv);

                                TransitDetail Du = new TransitDetail(tmpInitial.MagE, Mouv.MagR, tmpInitial.Qte);
                                tmpNouvListe.Add(Du);

                                tmpInitial.Qte = 0;
                            }
                        }
                        else
                        {
                            // Example where the onward movement is smaller: A to B 5 and B to C 3
                            // leaves A to B 2 and adds A to C 3. B to C is set to 0 and not
                            // copied.
                            tmpInitial.Qte -= Mouv.Qte;

                            TransitDetail Du = new TransitDetail(tmpInitial.MagE, Mouv.MagR, Mouv.Qte);
                            tmpNouvListe.Add(Du);

                            Mouv.Qte = 0;
                        }
                    }
                    else
                    {
                        tmpNouvListe.Add(Mouv);
                    }
                }

                // Asssemble les lignes identiques
                foreach (TransitDetail One in tmpNouvListe)
                {
                    foreach (TransitDetail Two in tmpNouvListe)
                    {
                        // The merged quantity goes to one item and the other is zeroed; when the
                        // pair is met again in reverse order it adds 0, so totals are not counted
                        // twice.
                        if (One != Two && One.MagE == Two.MagE && One.MagR == Two.MagR)
                        {
                            One.Qte += Two.Qte;
                            Two.Qte = 0;
                        }
                    }
                }

                // Nettoyage des lignes nulles.
                List<TransitDetail> Nons = new List<TransitDetail>();
                foreach (TransitDetail Mouv in tmpNouvListe)
                {
                    if (Mouv.Qte == 0)
                    {
                        Nons.Add(Mouv);
                    }
                }
                foreach (TransitDetail Non in Nons)
                {
                    tmpNouvListe.Remove(Non);
                }

                // Ecrasement et relance des calcul si besoin.
                liste.Clear();
                liste.AddRange(tmpNouvListe.ToArray());

                if (LigneModifiee)
                {
                    // After a change, scanning restarts at 0 because new direct movements can
                    // create new chains.
                    return this._FactorisationTransfert(liste, 0);
                }
                else
                {
                    index++;
                    if (index < liste.Count)
                    {
                        return this._FactorisationTransfert(liste, index);
                    }
                }
            }

            return liste;
        }

        /// <summary>
        /// Under the lock, starts a fresh log stamped now and asks each line for its row. Rows that
        /// come back are attached to the header with the transfer number. The header instruction
        /// and the log are emitted only when there is at least one row or the transfer already
        /// exists, so an empty new transfer yields no instructions.
        /// </summary>
        public Instructions Enregistrer(ProgressTraitment saveTraitment, ISqlConnectionsPool sqlPool)
        {
            Instructions result = new Instructions();
            lock (this._MutexTransfert)
            {
                this._LogWriter = new LogWriter(LoadResources.LoadPack.Translate("Enregistrement du bon de transfert"), TypeLogApplicatif.MajTransfert);
                this._LogWriter.DateTime = DateTime.Now;

                // The header's row list is emptied before and after each save, so rows from an
                // earlier call are never written again.
                this._EnteteTra.LigTras.Clear();
                foreach (ManageTransfertLigne ligne in this._LignesTra.Values)
                {
                    // A null row means the line gave nothing to write, and it is skipped.
                    TLigTra LigTra = ligne.Enregistrer(saveTraitment, sqlPool, this._LogWriter, this.UserParams.Comportement.TailleDecimal);
                    if (LigTra != null)
                    {
                        if (ligne.bMonnaiesDifferentes)
                        {
                            this._LogWriter.Add(
                                LoadResources.LoadPack.StringFormat("Vous avez effectué un transfert entre deux magasins ayant des monnaies différentes : "
                                    + "du magasin «{0}» vers «{1}»", ligne.MagE.ToString(this.UserParams), ligne.MagR.ToString(this.UserParams)),
                                Typeligne.Warning);
                        }

                        // For a transfer not yet saved, this number is still empty when it is
                        // copied into the row.
                        LigTra.No_EntTra = this._EnteteTra.No_Interne;
                        this._EnteteTra.LigTras.Add(LigTra);
                    }
                }

                if (this._EnteteTra.LigTras.Count > 0 || this.Exists)
                {
                    // The header instruction is built while the rows are attached and before they
                    // are cleared.
                    result.Add(this._EnteteTra.InstructionWrite());
                    result.Add(this._LogWriter.InstructionsWrite());
                }
                this._EnteteTra.LigTras.Clear();
            }
            return result;
        }

        /// <summary>
        /// Returns one update that marks the header as fully updated in the database; the in-memory
        /// header and lines are not changed.
        /// </summary>
        public Instructions Cloturer()
        {
            Instructions retCmd = new Instructions(); 

            retCmd.Add(new InstructionUpdate("enttra"
                                                , new Field[] 
                                                    { 
                                                        new Field("no_enttra", this._EnteteTra.No_Interne),
                                                        new Field("maj", (int)OpMaj.Totale)
                                                    }
                                                , this._EnteteTra.No_Interne));

            return retCmd;
        }

        /// <summary>
        /// Public overload that keeps the filtered lines and discards the list of their numbers.
        /// </summary>
        public List<ManageTransfertLigne> GetLinesToMaj(ProgressTraitment majTraitment, ISqlConnectionsPool sqlPool, MiseAJourArgs args)
        {
            List<ManageTransfertLigne> filteredLignes;
            List<string> filteredNoLigTra;
            this.GetLinesToMaj(majTraitment, sqlPool, args, out filteredLignes, out filteredNoLigTra);
            return filteredLignes;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// l'article becomes l''article. Null is returned as null.
        /// </summary>
        private static string EchapperSQL(string valeur)
        {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Loads the lines to consider, then filters every line in memory. When args lists line
        /// numbers, only those are read. Otherwise their numbers are selected by transfer number,
        /// with optional filters on stores and code range. Both branches fill no_ligtras, so the
        /// final filter keeps only listed or selected lines that are not fully updated and still
        /// match the store and code filters.
        /// </summary>
        private void GetLinesToMaj(ProgressTraitment majTraitment, ISqlConnectionsPool sqlPool, MiseAJourArgs args, out List<ManageTransfertLigne> filteredLignes, out List<string> filteredNoLigTra)
        {
            // Détermination des lignes à analyser.
            filteredLignes = new List<ManageTransfertLigne>();
            filteredNoLigTra = new List<string>();

            List<string> no_ligtras = null;

            if (args.NoLigTras != null)
            {
                no_ligtras = new List<string>();
                no_ligtras.AddRange(args.NoLigTras);

                SQLDirectReader readligne = new SQLDirectReader(sqlPool);
                readligne.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    foreach (string no_ligtra in no_ligtras)
                    {
                        // GetLigneByNoLigTra returns null for numbers it cannot read; such numbers
                        // never reach the filtered result.
                        this.GetLigneByNoLigTra(readligne, sqlPool, no_ligtra);
                    }
                };
                readligne.Execute(majTraitment);
            }
            else
            {
                // Lecture et filtrage des lignes du transfert.
                string sql;
                sql = string.Format("SELECT l.no_ligtra FROM ligtra AS l WHERE l.no_enttra = '{0}'", EchapperSQL(args.NoEntTra));
                if (args.NoMagasinE != null)
                {
                    sql += string.Format(" AND l.no_magasind = '{0}'", EchapperSQL(args.NoMagasinE));
                }
                if (args.NoMagasinR != null)
                {
                    sql += string.Format(" AND l.no_magasinc = '{0}'", EchapperSQL(args.NoMagasinR));
                }
                if (args.CodeLigTraDebut != null)
                {
                    sql += string.Format(" AND l.code_ligne >= '{0}'", args.CodeLigTraDebutInt64);
                }
                if (args.CodeLigTraFin != null)
                {
                    sql += string.Format(" AND l.code_ligne <= '{0}'", args.CodeLigTraFinInt64);
                }

                no_ligtras = new List<string>();
                SQLDirectReader readNoLigTras = new SQLDirectReader(sqlPool, sql);
                readNoLigTras.DatasTraitment += delegate(SQLDirectReader SqlReader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // CancelCheck is called between rows so that a cancelled process stops the
                        // read.
                        SqlReader.CancelCheck();
                        no_ligtras.Add(SqlDataResult.DataReader.GetString(0));
                    }
                };
                readNoLigTras.Execute(majTraitment);

                SQLDirectReader readligne = new SQLDirectReader(sqlPool);
                readligne.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    foreach (string no_ligtra in no_ligtras)
                    {
                        this.GetLigneByNoLigTra(readligne, sqlPool, no_ligtra);
                    }
                };
                readligne.Execute(majTraitment);
            }

            // Filtrage comme elles doivent..
            foreach (ManageTransfertLigne ligne in this._LignesTra.Values)
            {
                // Si la ligne est déja mise à jour, on ne la prend pas en compte.
                if (ligne.Statut == OpMaj.Totale)
                {
                    continue;
                }

                // Si on a spécifié un magasin spécifique, elle doit correspondre
                // pour qu'on puisse s'en servir...
                if (args.NoMagasinE != null
                    && ligne.NoMagasinE != args.NoMagasinE)
                {
                    continue;
                }


                if (args.NoMagasinR != null
                    && ligne.NoMagasinR != args.NoMagasinR)
                {
                    continue;
                }

                // Si on a spécifié une plage de codes de ligne, la ligne doit y être incluse.
                if (args.CodeLigTraDebut != null
                 && Convert.ToInt64(ligne.CodeLigne) < args.CodeLigTraDebutInt64)
                {
                    continue;
                }

                if (args.CodeLigTraFin != null
                 && Convert.ToInt64(ligne.CodeLigne) > args.CodeLigTraFinInt64)
                {
                    continue;
                }

                // Seulement si elle fait partie de celles qu'on nous envoie spécifiquement !
                if (no_ligtras != null
                    && !no_ligtras.Contains(ligne.NoLigneTransfert))
                {
                    continue;
                }

                filteredLignes.Add(ligne);
                filteredNoLigTra.Add(ligne.NoLigneTransfert);
            }
        }

        public Instructions MiseAJour(ProgressTraitment majTraitment, ISqlConnectionsPool sqlPool, MiseAJourArgs args)
        {
            return this.MiseAJour(majTraitment, sqlPool, null, args);
        }

        /// <summary>
        /// Requires a saved transfer of type DT or CI and throws otherwise. It reads sending stock
        /// for the selected lines, updates each line, saves, and may add remainder and
        /// supplier-order instructions. When no line qualifies, it only logs a warning and returns
        /// empty instructions. The result is, in order: this transfer's save, supplier orders, then
        /// the remainder transfer's save.
        /// </summary>
        public Instructions MiseAJour(ProgressTraitment majTraitment, ISqlConnectionsPool sqlPool, LogWriter logWriter, MiseAJourArgs args)
        {
            if (this._EnteteTra.No_Interne == "")
            {
                throw new Exception(LoadResources.LoadPack.Translate("Le transfert doit être sauvé avant d'être mis à jour !"));
            }

            if (this._EnteteTra.Flag_OpTra != OpTra.DT
                && this._EnteteTra.Flag_OpTra != OpTra.CI)
            {
                throw new Exception(LoadResources.LoadPack.Translate("Seules les demandes de transferts et les commandes internes peuvent être mises à jour !"));
            }

            // Détermination des lignes à analyser.
            List<ManageTransfertLigne> filteredLignes;
            List<string> filteredNoLigTra;
            this.GetLinesToMaj(majTraitment, sqlPool, args, out filteredLignes, out filteredNoLigTra);

            // Returning early also avoids the stock query, which would otherwise receive an empty
            // IN list.
            if (filteredLignes.Count == 0)
            {
                if (logWriter != null)
                {
                    logWriter.Add(LoadResources.LoadPack.Translate("Aucune ligne de transfert à mettre à jour !"), Typeligne.Warning);
                }
                return new Instructions();
            }

            if (logWriter != null)
            {
                foreach (ManageTransfertLigne tlig in filteredLignes)
                {
                    logWriter.Add(LoadResources.LoadPack.StringFormat("La ligne «{0}» va être mise à jour...", tlig.LibelleCodeLigne), Typeligne.Information);
                }
            }

            // Lecture des quantités en stock de tous les articles du transfert.
            Dictionary<string, int> DicNoArticleToQteStocksE = new Dictionary<string, int>();
            // Reads the current stock of every sending article in the details of the filtered
            // lines, keyed by article number, for use by each line's MiseAJour.
            string sql1 = string.Format("SELECT a.no_article, a.stock FROM article AS a " +
                "WHERE a.no_article IN (SELECT d.no_articled FROM dettra AS d WHERE d.no_ligtra IN ({0}))", RepCommon.StringSQL.GenerationIN(filteredNoLigTra));

            SQLDirectReader Reader = new SQLDirectReader(sqlPool, sql1);
            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getQteStockE_DatasTraitment);
            // The callback reads its target dictionary back from ContextData, so it must be set
            // before Execute.
            Reader.ContextData = DicNoArticleToQteStocksE;
            Reader.Execute(majTraitment);

            // Récupère les instructions de création de la nouvelle demande de transfert.
            Instructions result = new Instructions();

            // Mise à jour des lignes.
            foreach (ManageTransfertLigne ligne in filteredLignes)
            {
                // Each line updates itself from the stock map; the error and remainder quantities
                // used below depend on this step.
                ligne.MiseAJour(DicNoArticleToQteStocksE, args);
            }

            // Enregistrement du transfert.
            result.Add(this.Enregistrer(majTraitment, sqlPool));

            // Génération d'une commande d'achat.
            if ((args.Options & OptionsMiseAJour.GenererDemandeTransfertAvecReliquats) > 0)
            {
                // Instructions pour la création de la commande d'achat.
                Dictionary<MiseAJourEntCdeKey, InstructionInsert> DicEntCde = new Dictionary<MiseAJourEntCdeKey, InstructionInsert>();
                Dictionary<MiseAJourLigCdeKey, InstructionInsert> DicLigCde = new Dictionary<MiseAJourLigCdeKey, InstructionInsert>();
                Dictionary<MiseAJourDetCdeKey, InstructionInsert> DicDetCde = new Dictionary<MiseAJourDetCdeKey, InstructionInsert>();

                // Pour les fournisseurs.
                InfosMagasins magasins = InfosMagasin.CreateFromBase(majTraitment, sqlPool, null);
                Dictionary<string, string> dicMarqueToFournisseur = null;
                // Maps each brand to one supplier. Suppliers from args come first in their given
                // order; the callback appends any other supplier in the order rows are read. Each
                // brand goes to the first supplier in that list that carries it. Example:
                // priorities [F2] and rows (F1,M1), (F2,M1), (F1,M2) give the list [F2, F1], so M1
                // goes to F2 and M2 goes to F1.
                if ((args.Options & OptionsMiseAJour.GenererCommandesFournisseur) > 0)
                {
                    dicMarqueToFournisseur = new Dictionary<string, string>();

                    Dictionary<string, List<string>> dicFournisseursToMarques = new Dictionary<string, List<string>>();
                    List<string> PrioriteFournisseurs = new List<string>();
                    PrioriteFournisseurs.AddRange(args.PrioriteFournisseurs);

                    List<string> noCritmods = new List<string>();
                    foreach (ManageTransfertLigne ligne in filteredLignes)
                    {
                        // Only criteria of lines with update errors are queried, as only those can
                        // produce orders below. A criterion can appear more than once.
                        if (ligne.CalculTotalQuantiteEnErreurMiseAJour() > 0)
                        {
                            noCritmods.Add(ligne.NoCritmod);
                        }
                    }

                    string sql2 = string.Format("SELECT DISTINCT lfm.no_fournisseur, lfm.no_marque " +
                        "FROM lienfourmarque AS lfm " +
                        "LEFT JOIN modele AS m ON (m.no_marque = lfm.no_marque) " +
                        "LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele) " +
                        "WHERE c.no_critmod IN ({0})", RepCommon.StringSQL.GenerationIN(noCritmods));
                    SQLDirectReader ReadLienFourMarques = new SQLDirectReader(sqlPool, sql2);
                    ReadLienFourMarques.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.readLienFourMarques_DatasTraitment);
                    // The callback reads these two objects back from Reader.ContextDatas at
                    // positions 0 and 1, so their order here must stay as it is.
                    ReadLienFourMarques.Execute(majTraitment, PrioriteFournisseurs, dicFournisseursToMarques);

                    // Construit le dictionnaire qui fait correspondre le premier fournisseur inscrit
                    // avec une marque donnée.
                    foreach (string NoFourisseur in PrioriteFournisseurs)
                    {
                        if (dicFournisseursToMarques.ContainsKey(NoFourisseur))
                        {
                            foreach (string NoMarque in dicFournisseursToMarques[NoFourisseur])
                            {
                                if (!dicMarqueToFournisseur.ContainsKey(NoMarque))
                                {
                                    dicMarqueToFournisseur.Add(NoMarque, NoFourisseur);
                                }
                            }
                        }
                    }
                }

                // The remainder transfer reads its own options and uses the private constructor,
                // so it has no collection object; the header copies the collection number,
                // coefficient and entry type.
                OptionTra opttra = new OptionTra(this.UserParams);
                opttra.Lecture(majTraitment, sqlPool);

                ManageTransfert bonTra = new ManageTransfert(this.UserParams, opttra);
                bonTra._EnteteTra.Coef_Pa = this._EnteteTra.Coef_Pa;
                bonTra._EnteteTra.Date_Ent = args.DateNouvelleDemandeTransfert;
                bonTra._EnteteTra.Code_Ent = "";
                bonTra._EnteteTra.Flag_OpTra = OpTra.DT;    // On parle bien d'une demande de transfert à chaque fois.
                bonTra._EnteteTra.Flag_TypeTra = this._EnteteTra.Flag_TypeTra;
                bonTra._EnteteTra.Libelle = LoadResources.LoadPack.StringFormat("Reliquats du transfert n°{0}", ProcedureFormatage.PCode(this.UserParams, this._EnteteTra.Code_Ent));
                bonTra._EnteteTra.No_Collection = this._EnteteTra.No_Collection;

                // Only lines with an update error get a remainder line. The remainder line uses
                // the same stores and tariff and receives, without control, each detail's quantity
                // left untransferred.
                foreach (ManageTransfertLigne ligne in filteredLignes)
                {
                    if (ligne.CalculTotalQuantiteEnErreurMiseAJour() > 0)
                    {
                        // A work environment is built per line, bound to the remainder transfer
                        // and set up for that line's criterion, so articles and model come from
                        // that criterion.
                        WorkEnvironment workEnv = new WorkEnvironment(magasins, bonTra);
                        workEnv.SetupForNoCritmod(majTraitment, sqlPool, ligne.NoCritmod);

                        ManageTransfertLigne bonTraLig = bonTra.CreerNouvelleLigne(magasins.GetByNo(ligne.NoMagasinE), magasins.GetByNo(ligne.NoMagasinR), workEnv.CritMod);
                        bonTraLig.NoTarification = ligne.NoTarification;

                        foreach (ManageTransfertDetail detail in ligne)
                        {
                            bonTraLig.ModifierQteATransfererSansControle(
                                workEnv.GetArticleForMagasinAndTaille(ligne.NoMagasinE, detail.NoLibTaille),
                                workEnv.GetArticleForMagasinAndTaille(ligne.NoMagasinR, detail.NoLibTaille),
                                detail.QteNonTransfereeApresMiseAJour);
                        }

                        if ((args.Options & OptionsMiseAJour.GenererCommandesFournisseur) > 0)
                        {
                            foreach (ManageTransfertDetail detail in ligne)
                            {
                                // Orders cover only details with a quantity in cancellation. A
                                // brand without a supplier throws and aborts MiseAJour; the lines
                                // have already been updated in memory by then, and nothing built
                                // so far is returned.
                                if (detail.QteEnAnnulation > 0)
                                {
                                    if (!dicMarqueToFournisseur.ContainsKey(workEnv.Modele.No_Marque))
                                    {
                                        throw new Exception(LoadResources.LoadPack.StringFormat("Il n'y a pas de fournisseur associé à marque {0} !", "[(MARQUE " + workEnv.Modele.No_Marque + ")]"));
                                    }

                                    // Récupération des objets indispensables pour la création de la nouvelle commande de fournisseur.
                                    MiseAJourEntCdeKey KeyEntCde = new MiseAJourEntCdeKey(ligne.NoMagasinE, dicMarqueToFournisseur[workEnv.Modele.No_Marque]);

                                    InstructionInsert CdeEnt;
                                    if (!DicEntCde.ContainsKey(KeyEntCde))
                                    {
                                        CdeEnt = new InstructionInsert
                                            (
                                                "entcde",
                                                new Field[]
                                                {
                                                    new Field("no_collection", this.UserParams.Comportement.CollectionDefaut),
                                                    new Field("no_fournisseur", KeyEntCde.NoFournisseur),
                                                    new Field("no_magasin", KeyEntCde.NoMagasinE),
                                                    new Field("date_ent", DateTime.Now),
                                                    new Field("libelle", LoadResources.LoadPack.StringFormat("Commande pour reliquats du transfert n°{0}", ProcedureFormatage.PCode(this.UserParams, this._EnteteTra.Code_Ent))),
                                                    new Field("coef_pa", 1 /* Pas de coef PA, on reprend tout à l'identique ! */),
                                                    new Field("maj", Convert.ToInt32(OpMaj.Totale)),
                                                    new Field("flag_type", ((Int32)TypeCde.RCD).ToString())
                                                },
                                                new AutoCalCul[]
                                                    {
                                                        new AutoCode("code_ent", "no_collection"),
                                                        new AutoMulti("entmulti"),
                                                    }
                                            );
                                        DicEntCde.Add(KeyEntCde, CdeEnt);
                                    }
                                    else
                                    {
                                        CdeEnt = DicEntCde[KeyEntCde];
                                    }

                                    // One order line per header key and criterion, nested inside
                                    // its header's instructions.
                                    MiseAJourLigCdeKey KeyCdeLigne = new MiseAJourLigCdeKey(KeyEntCde, workEnv.CritMod.No_Interne);
                                    InstructionInsert CdeLigne;
                                    if (!DicLigCde.ContainsKey(KeyCdeLigne))
                                    {
                                        CdeLigne = new InstructionInsert
                                            (
                                                "ligcde",
                                                new Field[]
                                                {
                                                    new Field("no_entcde", ""),
                                                    new Field("no_critmod", workEnv.CritMod.No_Interne),
                                                    new Field("date_liv", args.DateCommandeFournisseur)
                                                },
                                                new AutoCalCul[]
                                                    {
                                                        new AutoCode("code_ligne", "no_entcde"),
                                                        new AutoMulti("ligmulti"),
                                                    }
                                            );

                                        DicLigCde.Add(KeyCdeLigne, CdeLigne);
                                        CdeEnt.Instructions.Add(CdeLigne);
                                    }
                                    else
                                    {
                                        CdeLigne = DicLigCde[KeyCdeLigne];
                                    }

                                    InfosArticle article = workEnv.GetArticleForMagasinAndTaille(ligne.NoMagasinE, detail.NoLibTaille);
                                    // One order detail per order line and sending article; later
                                    // details for the same article add to its quantity instead of
                                    // creating a new row.
                                    MiseAJourDetCdeKey KeyCdeDetail = new MiseAJourDetCdeKey(KeyCdeLigne, article.No_Article);
                                    InstructionInsert CdeDetail;
                                    if (!DicDetCde.ContainsKey(KeyCdeDetail))
                                    {
                                        // Each factor is 1 plus the rate of the last included or
                                        // excluded tax found, and stays 1 when no such tax exists;
                                        // a rate of 0.2 gives 1.2.
                                        decimal taxe1 = 1, taxe2 = 1;
                                        foreach (LTaxe taxe in article.Taxes)
                                        {
                                            if (taxe.TypeTaxe == TypeTaxe.Inclus)
                                            {
                                                taxe1 = 1 + taxe.TauxTaxe.Taux;
                                            }
                                            else if (taxe.TypeTaxe == TypeTaxe.Exclus)
                                            {
                                                taxe2 = 1 + taxe.TauxTaxe.Taux;
                                            }
                                        }

                                        CdeDetail = new InstructionInsert
                                            (
                                                "detcde",
                                                new Field[]
                                                    {
                                                        new Field("no_article", article.No_Article),
                                                        new Field("qt_cde", 0),
                                                        new Field("pa", article.PA),
                                                        new Field("pa_hc", article.PAHC),
                                                        new Field("pv", article.PV),
                                                        new Field("taxe1", taxe1),
                                                        new Field("taxe2", taxe2)
                                                    }
                                            );
                                        DicDetCde.Add(KeyCdeDetail, CdeDetail);
                                        CdeLigne.Instructions.Add(CdeDetail);
                                    }
                                    else
                                    {
                                        CdeDetail = DicDetCde[KeyCdeDetail];
                                    }

                                    // Ajoute la quantité à l'existante dans les instructions...
                                    Field quantite = ((TChamps<Field>)CdeDetail.Fields).ReturnObject("qt_cde");
                                    // Adds the quantity left untransferred and stores it back as a
                                    // string. Example: two transfer lines from the same store and
                                    // criterion with remainders 2 and 3 for one article give "5".
                                    quantite.Value = (Convert.ToInt32(quantite.Value) + detail.QteNonTransfereeApresMiseAJour).ToString();
                                }
                            }
                        }
                    }
                }

                // Only headers are added here; order lines and details are nested inside them and
                // are written with them.
                foreach (Instruction cde in DicEntCde.Values)
                {
                    result.Add(cde);
                }

                // The remainder transfer is new, so its save yields instructions only when at
                // least one remainder line produced a row.
                result.Add(bonTra.Enregistrer(majTraitment, sqlPool));
            }

            return result;
        }

        /// <summary>
        /// Fills the supplier-to-brands map from the query rows and appends every supplier not yet
        /// in the priority list. Each brand is listed once per supplier.
        /// </summary>
        private void readLienFourMarques_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<string> PrioriteFournisseurs = (List<string>)(((object[])Reader.ContextDatas)[0]);
            Dictionary<string, List<string>> DicFournisseursMarque = (Dictionary<string, List<string>>)(((object[])Reader.ContextDatas)[1]);
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string fournisseur = SqlDataResult.DataReader.GetString(0);
                string marque = SqlDataResult.DataReader.GetString(1);

                if (!PrioriteFournisseurs.Contains(fournisseur))
                    PrioriteFournisseurs.Add(fournisseur);

                // Elements pour le retour sous forme de dictionnaire.
                if (!DicFournisseursMarque.ContainsKey(fournisseur))
                {
                    DicFournisseursMarque.Add(fournisseur, new List<string>());
                }
    
                List<string> MarquesPourFournisseur = DicFournisseursMarque[fournisseur];
                if (!MarquesPourFournisseur.Contains(marque))
                {
                    MarquesPourFournisseur.Add(marque);
                }
            }
        }

        /// <summary>
        /// Fills the stock map passed through ContextData; if an article number appears twice, the
        /// first stock value read is kept.
        /// </summary>
        private void getQteStockE_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, int> retour = (Dictionary<string, int>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                if (!retour.ContainsKey(SqlDataResult.DataReader.GetString(0)))
                {
                    retour.Add(
                        SqlDataResult.DataReader.GetString(0),
                        SqlDataResult.DataReader.GetInt32(1));
                }
            }
        }

        /// <summary>
        /// Clônage des liste de lignes de transferts
        /// </summary>
        /// <param name="original">La liste de lignes à cloner</param>
        private DictionaryLigne CloneLignes(DictionaryLigne original)
        {
            DictionaryLigne clone = new DictionaryLigne();
            foreach (KeyValuePair<ManageTransfertLigneKey, ManageTransfertLigne> ligne in original)
            {
                clone.Add(ligne.Key, ligne.Value.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Enregistrement des quantités à des fins de rollback sur l'interface.
        /// </summary>
        public void Commit()
        {
            this._LignesTraLastCommitted = this.CloneLignes(this._LignesTra);
        }

        /// <summary>
        /// Restauration des quantités précédentes sur l'interface...
        /// </summary>
        public void Rollback()
        {
            this._LignesTra = this.CloneLignes(this._LignesTraLastCommitted);
        }

        /// <summary>
        /// Empties both the working lines and the snapshot; the header is left unchanged.
        /// </summary>
        public void Clear()
        {
            this._LignesTra.Clear();
            this._LignesTraLastCommitted.Clear();
        }

        /// <summary>
        /// Line key: the saved line number (empty for lines created in memory), sending store,
        /// receiving store and criterion.
        /// </summary>
        internal struct ManageTransfertLigneKey
        {
            public string NoLigTra;
            public string NoMagasinE;
            public string NoMagasinR;
            public string NoCritmod;

            public ManageTransfertLigneKey(string noLigTra, string noMagasinE, string noMagasinR, string noCritmod)
            {
                this.NoLigTra = noLigTra;
                this.NoMagasinE = noMagasinE;
                this.NoMagasinR = noMagasinR;
                this.NoCritmod = noCritmod;
            }
        }

        /// <summary>
        /// Groups supplier order headers by sending store and supplier.
        /// </summary>
        private struct MiseAJourEntCdeKey
        {
            public string NoMagasinE;
            public string NoFournisseur;

            public MiseAJourEntCdeKey(string noMagasinE, string noFournisseur)
            {
                this.NoFournisseur = noFournisseur;
                this.NoMagasinE = noMagasinE;
            }
        }

        /// <summary>
        /// Nests the header key so that order lines are unique per header and criterion.
        /// </summary>
        private struct MiseAJourLigCdeKey
        {
            public MiseAJourEntCdeKey Cde;
            public string NoCritmod;

            public MiseAJourLigCdeKey(MiseAJourEntCdeKey cde, string noCritmod)
            {
                this.Cde = cde;
                this.NoCritmod = noCritmod;
            }
        }

        /// <summary>
        /// Nests the line key so that order details are unique per order line and article.
        /// </summary>
        private struct MiseAJourDetCdeKey
        {
            public MiseAJourLigCdeKey CdeLigne;
            public string NoArticle;

            public MiseAJourDetCdeKey(MiseAJourLigCdeKey cdeLigne, string noArticle)
            {
                this.CdeLigne = cdeLigne;
                this.NoArticle = noArticle;
            }
        }
    }
}
