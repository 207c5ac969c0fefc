using System;
using System.Collections.Generic;
using System.Text;
using RepGestionSQL;
using System.IO;
using RepClient;
using System.Collections;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using TemplateObjet.CommonError;
using RepCommon;
using LoadResources;
using logger;

namespace Filters.Extractor
{
    /// <summary>
    /// Cette classe représente un ensemble de données
    /// utilisable par un composant de filtrage
    /// </summary>
    public class ExtractCategory : IEnumerable
    {
        #region Cst
        /// <summary>
        /// This mutex is shared by every category, so only one Load runs at a time across the
        /// process.
        /// </summary>
        private static Mutex _Lecture = new Mutex();
        /// <summary>
        /// Chemin où sauver les caches disques
        /// </summary>
        public static string BaseCachePath = "./Cache/filtercache-{0}.xml";
        /// <summary>
        /// Indique si le filtrage doit utiliser un cache disque
        /// </summary>
        public static bool GeneralUseDiskCache = false;
        /// <summary>
        /// Indique si le filtrage doit utiliser un cache mémoire
        /// </summary>
        public static bool GeneralUseMemoryCache = true;
        #endregion
        #region Variables
        /// <summary>
        /// Date du cache mémoire des données
        /// </summary>
        private DateTime _MemoryCacheTimeStamp = new DateTime();
        /// <summary>
        /// Niveaux de données du filtre
        /// </summary>
        private int _LevelsDepth;
        /// <summary>
        /// Chemin où extraire le cache disque
        /// </summary>
        private string _CachePath = "";
        /// <summary>
        /// Liste des tables de la requêtes (Utilisé pour la vérification du cache)
        /// </summary>
        TableFromQuery[] _InvolvedTables;
        #endregion
        #region Accessors
        /// <summary>
        /// Informations sur la source de données
        /// </summary>
        public ExtractCategoryInfos ExtractInfos;
        /// <summary>
        /// Nombre de données
        /// </summary>
        public virtual int Count
        {
            get { return Elements.Count; }
        }
        /// <summary>
        /// Nombre de niveau de données dans le filtre
        /// </summary>
        public int LevelsDepth
        {
            get { return _LevelsDepth; }
        }
        /// <summary>
        /// Retourne un élément identifiant de la catégorie en fonction de l'identifiant donné
        /// </summary>
        /// <param name="key">Identifiant de l'item</param>
        /// <returns>Retourne l'item correspondant à l'identifiant donné</returns>
        public virtual ExtractItem this[string key]
        {
            get 
            {
                // l'objet est-il présent ?
                lock (this)
                {
                    if (Elements.ContainsKey(key))
                    {
                        return Elements[key];
                    }
                }
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Données triées des filtres
        /// </summary>
        protected List<ExtractItem> SortedElements = new List<ExtractItem>();
        /// <summary>
        /// Données triées par identifiant
        /// </summary>
        protected Dictionary<string, ExtractItem> Elements = new Dictionary<string, ExtractItem>();
        /// <summary>
        /// Branches des filtres
        /// </summary>
        private string[] Branches = new string[0];
        /// <summary>
        /// Retourne la date de fraîcheur des données du filtre
        /// </summary>
        /// <returns>Date de validité</returns>
        public DateTime DataValidityDate
        {
            get { return _MemoryCacheTimeStamp; }
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="ExtractInfos">Informations source</param>
        public ExtractCategory(ExtractCategoryInfos ExtractInfos)
        {
            this.ExtractInfos = ExtractInfos;
            Initialize();
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Assembly">Assembly où la source est stockée</param>
        /// <param name="XMLSchemaName">Schéma de la source</param>
        public ExtractCategory(Assembly Assembly, string XMLSchemaName)
        {
            if (XMLSchemaName != "")
            {
                ExtractInfos = GetSchemaInfos(Assembly, XMLSchemaName);
            }
            else
            {
                ExtractInfos = new ExtractCategoryInfos();
            }
            Initialize();
        }
        /// <summary>
        /// Initialise l'extracteur
        /// </summary>
        public void Initialize()
        {
            // Line breaks are flattened to spaces before the table names are extracted from the
            // query. The table list feeds the server-side cache freshness check.
            _InvolvedTables = FilterComponent.ExtractTablesFromQuery(ExtractInfos.RetrieveDataSqlQuery.Replace("\n", " ").Replace("\r", " ").Trim());
            // The lock is taken on the string object held before reassignment. The cache file lock
            // elsewhere uses the value held at that time.
            lock (_CachePath)
            {
                // The path comes from BaseCachePath with the category Id in place of {0}; for
                // example, Id "Client" gives "./Cache/filtercache-Client.xml".
                _CachePath = String.Format(BaseCachePath, ExtractInfos.Id);
            }
        }
        /// <summary>
        /// Description de la source
        /// </summary>
        /// <returns>Retourne la description de la source</returns>
        public override string ToString()
        {
            if (ExtractInfos != null) return ExtractInfos.Id;
            return "ExtractCategory";
        }
        /// <summary>
        /// Retourne les informations d'un schéma
        /// </summary>
        /// <param name="Assembly">Assembly contenant le schéma</param>
        /// <param name="XMLSchemaName">Nom XML du schéma</param>
        /// <returns></returns>
        protected ExtractCategoryInfos GetSchemaInfos(Assembly Assembly, string XMLSchemaName)
        {
            ExtractCategoryInfos result = null;
            Stream resource = null;
            try
            {
                resource = Assembly.GetManifestResourceStream(XMLSchemaName);
                result = ExtractCategoryInfos.LoadFromXML(resource);
            }
            finally
            {
                if (resource != null)
                {
                    resource.Close();
                }
            }

            return result;
        }
        /// <summary>
        /// Retourne le descripteur du tableau qui contient les données
        /// </summary>
        /// <returns>Retourne le descripteur du tableau qui contient les données</returns>
        public IEnumerator GetEnumerator()
        {
            return SortedElements.GetEnumerator();
        }
        /// <summary>
        /// Retourne une des branches des données
        /// </summary>
        /// <param name="NoBranch">Numéro de la branche</param>
        /// <returns>CHaine descrivant la branche</returns>
        public string GetBranch(int NoBranch)
        {
            // NoBranch must be below the number of branches built by the last load, or an
            // IndexOutOfRangeException is thrown.
            return Branches[NoBranch];
        }
        /// <summary>
        /// Charges les données d'une source
        /// </summary>
        /// <param name="TraitmentReader">Instance de chargement parente</param>
        /// <param name="ParentComponent">Composant parent</param>
        public virtual void Load(ProgressTraitment TraitmentReader, FilterComponent ParentComponent)
        {
            // A category with no query, no enum and no fixed rows has nothing to load, so the
            // mutex is never taken.
            if (ExtractInfos.RetrieveDataSqlQuery.Length == 0 && ExtractInfos.RetrieveFromEnum == "")
            {
                if (ExtractInfos.CustomizedDatas == null || ExtractInfos.CustomizedDatas.Length == 0)
                {
                    return;
                }
            }
            try
            {
                // The mutex is released in finally, which also covers the early returns on a cache
                // hit.
                _Lecture.WaitOne();

                // les informations pour la vérification du cache
                RepStream RepLink = null;
                DateTime RepDate = new DateTime();
                string ListeNomTables = "";
                RepMessage RepPaquet;
                DateTime lastMaj;
                lock (this)
                {
                    // si source de donnée active..
                    if (ExtractInfos.bNeedCache && ExtractInfos.RetrieveDataSqlQuery.Length != 0)
                    {
                        RepLink = ParentComponent.GetRepLink();
                        if (GeneralUseMemoryCache || GeneralUseDiskCache)
                        {
                            if (RepLink != null)
                            {
                                RepDate = DateTime.Now.ToUniversalTime();
                                if (_InvolvedTables != null)
                                {
                                    // récupération de la liste des tables
                                    ListeNomTables = "";
                                    foreach (TableFromQuery table in _InvolvedTables)
                                    {
                                        ListeNomTables += table.Table + ",";
                                    }

                                    RepPaquet = RepLink.Send(TraitmentReader, NetworkLayer.Comm.VNWPacket.BuildQuery("querycache", ListeNomTables));
                                    // A reply with at least three strings carries two server
                                    // dates. The later of the two becomes the data's change date.
                                    // With a shorter reply, the current UTC time is kept, which
                                    // forces a reload.
                                    if (RepPaquet.StringDatas.Length > 2)
                                    {
                                        RepDate = StringSQL.FromSQLDateTime(RepPaquet.StringDatas[1]);
                                        lastMaj = StringSQL.FromSQLDateTime(RepPaquet.StringDatas[2]);
                                        if(lastMaj > RepDate)
                                        	RepDate = lastMaj;
                                    }
                                    // le cache doit-il être vérifié ?
                                    if (GeneralUseMemoryCache && (RepDate <= _MemoryCacheTimeStamp))
                                    {
                                        DateTime connectionDate = RepLink.ConnectionDate;
                                        if (connectionDate.ToUniversalTime() <= _MemoryCacheTimeStamp)
                                        {
                                            DateTime validityDate = ParentComponent.UserParams.ValidityDate;
                                            if (validityDate.ToUniversalTime() <= _MemoryCacheTimeStamp)
                                            {
                                                // l'information n'a pas évoluée depuis la dernière fois
                                                return;
                                            }
                                        }
                                    }
                                    // le filtre est-il autorisé à passer par le cache disque ?
                                    if (GeneralUseDiskCache)
                                    {
                                        lock (_CachePath)
                                        {
                                            // l'extract cache existe-t-il ?
                                            if (File.Exists(_CachePath))
                                            {
                                                try
                                                {
                                                    // chargement depuis l'extraction disque
                                                    if (LoadFromCache(RepDate))
                                                    {
                                                        // les données sont fraiches
                                                        return;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A disk cache failure is only logged, and loading
                                                    // falls through to the database.
                                                    RensarenLogs.logs.AddWarning(new logger.UEG_Exception(ex, (int)E_RensarenErrorCodes.TF_WarnErrorInCacheLoad, _CachePath));
                                                    RensarenLogs.logs.AddWarning("Chargement depuis la base...");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // chargement SQL
                    LoadFromBase(TraitmentReader, ParentComponent.GetLieur(), ParentComponent.UserParams);
                    // indique la date de vérfication du cache
                    _MemoryCacheTimeStamp = DateTime.Now.ToUniversalTime();
                }
            }
            finally
            {
                _Lecture.ReleaseMutex();
            }
        }
        /// <summary>
        /// Charge les données depuis un cache
        /// </summary>
        /// <param name="RepDate">Date de vérification du cache</param>
        /// <returns>Retourne true si le cache à été retrouvé</returns>
        private bool LoadFromCache(DateTime RepDate)
        {
            try
            {
                StreamReader file = new StreamReader(_CachePath, Encoding.UTF8);
                try
                {
                    // date de création du fichier
                    DateTime fileDate = StringSQL.FromSQLDateTime(file.ReadLine());

                    // Invalide si date cache antérieure à date SQl
                    if (fileDate < RepDate)
                    {
                        return false;
                    }
                    RensarenLogs.logs.AddDebugMsg(LoadPack.StringFormat("Chargement données filtre '{0}' depuis le cache disque...", ExtractInfos.ExtractTitle));

                    // extraction des données
                    ExtractCategoryXMLCache ExtractCategorieDatas = SerializableXml<ExtractCategoryXMLCache>.LoadFromXML(file);
                    Branches = ExtractCategorieDatas.Branches;
                    SortedElements.Clear();
                    Elements.Clear();
                    SortedElements.AddRange(ExtractCategorieDatas.ExtractItems);
                    foreach (ExtractItem item in SortedElements)
                    {
                        Elements.Add(item.Identifier, item);
                    }
                    _LevelsDepth = 0;
                    if ((SortedElements.Count > 0) && (SortedElements[0].Branches != null))
                    {
                        _LevelsDepth = SortedElements[0].Branches.Length;
                    }
                    // The memory stamp takes the file's date, not the current time, so the next
                    // check compares against when the data was actually read.
                    _MemoryCacheTimeStamp = fileDate;
                }
                finally
                {
                    file.Close();
                }
                return true;
            }
            catch (IOException)
            {
                // An unreadable file, for example one locked or missing, counts as a cache miss
                // without a warning.
                return false;
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Erreur au chargement du filtre depuis le disque"), ex));
            }
            return false;
        }
        /// <summary>
        /// Sauvegarde les données dans le cache
        /// </summary>
        private void SaveToCache()
        {
            if(!GeneralUseDiskCache)
                return;
            try
            {
                lock (this)
                {
                    // Categories that do not require caching are never written to disk.
                    if (ExtractInfos.bNeedCache == false)
                    {
                        return;
                    }
                    lock (_CachePath)
                    {
                        StreamWriter file = new StreamWriter(_CachePath, false, Encoding.UTF8);
                        try
                        {
                            ExtractCategoryXMLCache ExtractCategorieDatas = new ExtractCategoryXMLCache(Branches, SortedElements.ToArray());
                            // The UTC write time goes first, so LoadFromCache can reject the file
                            // before parsing the XML.
                            file.WriteLine(StringSQL.FormatSQLDateTime(DateTime.Now.ToUniversalTime()));
                            ExtractCategorieDatas.SaveAsXML(file);
                        }
                        finally
                        {
                            file.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddWarning(new logger.UEG_Exception(ex, (int)E_RensarenErrorCodes.TF_WarnErrorInCacheSave, _CachePath));
            }
        }
        /// <summary>
        /// Classe de stockage des paramètres pour la lecture SQL
        /// </summary>
        class SQLReadParams
        {
            /// <summary>
            /// The next free branch index. Branch values are numbered in the order they are first
            /// seen.
            /// </summary>
            public int nb_branches;
            public Dictionary<string, _KeyDonne> branches = new Dictionary<string, _KeyDonne>();
        }

        class _KeyDonne
        {
            public int Index;
            public object Champs;
            public _KeyDonne(int Index, object Champs)
            {
                this.Index = Index;
                this.Champs = Champs;
            }
        }

        /// <summary>
        /// Charge les données en base
        /// </summary>
        /// <param name="ReaderTraitment">Chargement associé</param>
        /// <param name="Lieur">Lieur SQL connecté sur la basse</param>
        /// <param name="UserParam">Identifiant de l'utilisateur</param>
        public void LoadFromBase(ProgressTraitment ReaderTraitment, ISqlConnectionsPool Lieur, ParamsControl.ParamsValues UserParam)
        {
            RensarenLogs.logs.AddDebugMsg(LoadPack.StringFormat("Chargement données filtre '{0}' depuis la base...", ExtractInfos.ExtractTitle));
            SQLReadParams sqlParams = new SQLReadParams();

            lock (this)
            {
                ExtractItem[] getelement = null;
                Elements.Clear();
                SortedElements.Clear();

                // requête par élément
              	getelement = CustomizedRetrieveData(ReaderTraitment);

                // An enum source is used only when the override returns null. Values with an empty
                // description are left out, and each identifier is the enum's integer value as a
                // string; for example, value 3 gives "3".
                if ((getelement == null) && (ExtractInfos.RetrieveFromEnum != ""))
                {
                    Array enumvalues = Enum.GetValues(Type.GetType(ExtractInfos.RetrieveFromEnum));
                    List<ExtractItem> extractitemlist = new List<ExtractItem>(enumvalues.Length);
                    foreach (object o in enumvalues)
                    {
                        string item = Convert.ToString(Convert.ToInt32(o));
                        string description = EnumDescription.ReturnDescriptionIfExists(LoadPack.CurrentCulture, o);
                        if (description != "")
                        {
                            extractitemlist.Add(new ExtractItem(item, description, new int[] { }));
                        }
                    }
                    getelement = extractitemlist.ToArray();
                }

                if (getelement != null)
                {
                    foreach (ExtractItem item in getelement)
                    {
                        Elements.Add(item.Identifier, item);
                        SortedElements.Add(item);
                    }
                }
                // additional data
                else if (ExtractInfos.RetrieveDataSqlQuery != "")
                {
                	SQLDirectReader sqlDataReader = new SQLDirectReader(Lieur, ExtractInfos.RetrieveDataSqlQuery);
                	sqlDataReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(sqlDataReader_DatasTraitment);
                    sqlDataReader.ContextData = sqlParams;
                    sqlDataReader.Execute(ReaderTraitment);
                }
                #region customized
                // Fixed rows are added after the query or enum items and share the same branch
                // numbering. A duplicate identifier makes Add throw.
                if (ExtractInfos.CustomizedDatas != null)
                {
                    foreach (ExtractDataRow item in ExtractInfos.CustomizedDatas)
                    {
                        // Each row needs at least an identifier and a label; middle cells are
                        // branches. For example, ["A","x","y","Label"] gives branch indexes for
                        // "x" and "y".
                        if (item.DataRow.Length < 2)
                        {
                            throw new ArgumentException();
                        }
                        ReaderTraitment.CancelCheck();
                        int[] data = null;
                        if (item.DataRow.Length > 2)
                        {
                            data = new int[item.DataRow.Length - 2];
                            for (int cpt = 1; cpt < item.DataRow.Length - 1; cpt++)
                            {
                                string branch = item.DataRow[cpt];
                                if (sqlParams.branches.ContainsKey(branch))
                                {
                                    data[cpt - 1] = sqlParams.branches[branch].Index;
                                }
                                else
                                {
                                    data[cpt - 1] = sqlParams.nb_branches;
                                    _KeyDonne struc = new _KeyDonne(sqlParams.nb_branches, branch);
                                    sqlParams.branches.Add(branch, struc);
                                    sqlParams.nb_branches++;
                                }
                            }
                        }
                        ExtractItem CatExtRow = new ExtractItem(item.DataRow[0].Trim(), item.DataRow[item.DataRow.Length - 1], data);
                        Elements.Add(CatExtRow.Identifier, CatExtRow);
                        SortedElements.Add(CatExtRow);
                    }
                }
                #endregion

                // Mise à jour des informations sur les embranchements des données
                Branches = new string[sqlParams.branches.Count];
                foreach (KeyValuePair<string, _KeyDonne> keyvalue in sqlParams.branches)
                {
                    Branches[keyvalue.Value.Index] = ExtractItem.Format(UserParam, keyvalue.Value.Champs);
                }
                // mise à jour des niveaux de filtre
                _LevelsDepth = 0;
                // The depth is taken from the first item only, so every item is expected to have
                // the same number of branches.
                if ((SortedElements.Count > 0) && (SortedElements[0].Branches != null))
                {
                    _LevelsDepth = SortedElements[0].Branches.Length;
                }
                // date du cache du filtre
                _MemoryCacheTimeStamp = DateTime.Now.ToUniversalTime();
                // mise à jour du cache disque
                if (ExtractInfos.bNeedCache)
                {
                    SaveToCache();
                }
            }
        }
		/// <summary>
		/// Données en provenance du lecteur SQL
		/// </summary>
		/// <param name="Reader">Lecteur SQL</param>
		/// <param name="SqlDataResult">Données SQL</param>
		private void sqlDataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			SQLReadParams sqlParams = Reader.ContextData as SQLReadParams;
			// retrieving datas
			while (SqlDataResult.DataReader.Read())
			{
			    Reader.CancelCheck();
			    int count = SqlDataResult.DataReader.FieldCount;
			    // The first column is the identifier, the last is the value, and the columns
			    // between are branch levels.
			    if (count < 2)
			    {
			        throw new ArgumentException();
			    }
			    int[] data = null;
			    if (count > 2)
			    {
			        data = new int[count - 2];
			        for (int cpt = 1; cpt < count - 1; cpt++)
			        {
			            object contained = SqlDataResult.DataReader.GetValue(cpt);
			            string branch = "";
			            // An array value is keyed by the concatenation of its parts, but the
			            // original object is kept to format the label.
			            if (contained is object[])
			            {
			                foreach (object obj in contained as object[])
			                {
			                    branch += Convert.ToString(obj);
			                }
			            }
			            else
			            {
			                branch = Convert.ToString(contained);
			            }
			            if (sqlParams.branches.ContainsKey(branch))
			            {
			                data[cpt - 1] = sqlParams.branches[branch].Index;
			            }
			            else
			            {
			                data[cpt - 1] = sqlParams.nb_branches;
			                _KeyDonne struc = new _KeyDonne(sqlParams.nb_branches, contained);
			                sqlParams.branches.Add(branch, struc);
			                sqlParams.nb_branches++;
			            }
			        }
			    }

			    string cle = SqlDataResult.DataReader.GetString(0).Trim();
			    ExtractItem CatExtRow = new ExtractItem(cle, SqlDataResult.DataReader.GetValue(count - 1), data);
			    try
			    {
			        // A duplicate identifier from the query is rethrown with a filter-enumeration
			        // error code.
			        Elements.Add(CatExtRow.Identifier, CatExtRow);
			    }
			    catch (Exception e)
			    {
			        throw new logger.UEG_Exception(e, (int)E_RensarenErrorCodes.TF_ErrorInFilterDataEnumeration);
			    }
			    SortedElements.Add(CatExtRow);
			}
		}

        /// <summary>
        /// Subclasses can supply items directly. Returning non-null skips both the enum and the SQL
        /// sources.
        /// </summary>
        protected virtual ExtractItem[] CustomizedRetrieveData(ProgressTraitment TraitmentReader)
        {
        	return null;
        }
    }
}
