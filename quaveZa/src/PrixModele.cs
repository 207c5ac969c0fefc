/*
 * Holds a model's article rows and their prix_tarification children in memory, with values for
 * pa_hc, pa, pamp and pv. Rows are indexed by each TagCritMod's Magic, then store number, size
 * number and, for pv, tarification number. Load reads the articles whose critmod belongs to the
 * model and fills both indexes. The Get and Set methods reach rows through the Return helpers,
 * which create missing rows when asked to write a nonzero value. Tags with Pm set keep values per
 * size, while other tags share values across a store's sizes and are saved through the store-wide
 * instructions that UpdatePrix adds when the tables build their instructions. Load, SuppCritMod
 * and NewMetier hold MutexRead; the getters and setters do not.
 */
using System;
using System.Collections.Generic;
using RepGestionBase;
using RepMetier;
using static RepMetier.BlockInstructions;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;

namespace quaveZa
{
    public class PrixModele : CMetier
    {
        /// <summary>
        /// Model whose No_Interne selects the articles in Load and whose CritMods seed ListCrit in
        /// the constructor.
        /// </summary>
        readonly TModele _Modele;
        /// <summary>
        /// Typed view of ClassTables[0], the article table set that AddNewClassTable, Delete and
        /// the instruction event work on.
        /// </summary>
        protected TClassTables LClassTables { get { return (TClassTables)ClassTables[0]; } }

        /// <summary>
        /// Article rows by Magic, then no_magasin, then no_libtaille; each key path holds one row,
        /// and Dictionary.Add throws if a second row arrives for the same path.
        /// </summary>
        Dictionary<int, Dictionary<string, Dictionary<string, TClassTable>>> _DicArticle = new Dictionary<int, Dictionary<string, Dictionary<string, TClassTable>>>();
        /// <summary>
        /// Same three levels as _DicArticle plus no_tarification, leading to the prix_tarification
        /// child row; it is filled alongside _DicArticle but can hold size keys that _DicArticle
        /// lacks and the reverse.
        /// </summary>
        Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, TClassTable>>>> _DicPrix = new Dictionary<int, Dictionary<string, Dictionary<string, Dictionary<string, TClassTable>>>>();
        /// <summary>
        /// One tag per critmod of the model, plus any added through the public AddTagCritMod; Load
        /// indexes rows only for the tags in this list.
        /// </summary>
        public readonly List<TagCritMod> ListCrit = new List<TagCritMod>();
        /// <summary>
        /// Only builds the tag list; no rows are read until Load or NewMetier is called.
        /// </summary>
        public PrixModele(TModele Modele)
        {
            _Modele = Modele;
            foreach (TCritMod _Critmod in _Modele.CritMods)
            {
                ListCrit.Add(new TagCritMod(_Critmod));
            }
        }

        /// <summary>
        /// Takes the mutex and calls the private overload, which takes it again and pairs that
        /// second WaitOne with its own ReleaseMutex in a finally.
        /// </summary>
        public void Load(ContexteMetier ContexteMetier)
        {
            MutexRead.WaitOne();
            try
            {
                Load(ContexteMetier, _Modele.No_Interne, ListCrit.ToArray());
            }
            finally
            {
                MutexRead.ReleaseMutex();
            }
        }
        /// <summary>
        /// With an empty model number this starts a blank set of rows through NewMetier; otherwise
        /// it loads from the database and indexes the result.
        /// </summary>
        void Load(ContexteMetier ContexteMetier, string No_Modele, TagCritMod[] TagCritMods)
        {
            MutexRead.WaitOne();
            try
            {
                // Only the exact empty string takes this branch; a null number reaches the else
                // branch, where it is quoted as an empty literal.
                if (No_Modele == "")
                {
                    NewMetier();
                }
                else
                {
                    // Doubling each single quote keeps the model number inside the SQL string
                    // literal, so a number such as O'K is sent as 'O''K'.
                    base.Load(ContexteMetier, new ChampWhere("article", "article.no_critmod IN(SELECT no_critmod FROM critmod WHERE critmod.no_modele = '" + (No_Modele ?? "").Replace("'", "''") + "')"));
                    // Indexing runs after base.Load because it walks the rows that the load has
                    // placed in ClassTables[0].
                    AddTagCritMod(TagCritMods);
                }
            }
            finally
            {
                MutexRead.ReleaseMutex();
            }
        }
        /// <summary>
        /// Maps each non-empty No_CritMod to its tag's Magic, then files every loaded article and
        /// its prix_tarification children under that Magic; rows whose no_critmod matches no tag
        /// stay out of both indexes.
        /// </summary>
        void AddTagCritMod(TagCritMod[] TagCritMods)
        {
            // Dictionary.Add below throws ArgumentException if two tags carry the same No_CritMod.
            Dictionary<string, int> _DicCritMod = new Dictionary<string, int>();
            foreach (TagCritMod _TagCritMod in TagCritMods)
            {
                string _No_Critmod = _TagCritMod.No_CritMod;
                if (_No_Critmod != "")
                    _DicCritMod.Add(_No_Critmod, _TagCritMod.Magic);
            }
            // Store and size keys are created on first sight, so a critmod with two stores gets
            // two branches under one Magic.
            foreach (TClassTable _Article in ClassTables[0])
            {
                string _No_Critmod = System.Convert.ToString(_Article["no_critmod"]);
                if (_DicCritMod.ContainsKey(_No_Critmod))
                {
                    int Magic = _DicCritMod[_No_Critmod];
                    if (!_DicArticle.ContainsKey(Magic))
                        _DicArticle.Add(Magic, new Dictionary<string, Dictionary<string, TClassTable>>());
                    if (!_DicPrix.ContainsKey(Magic))
                        _DicPrix.Add(Magic, new Dictionary<string, Dictionary<string, Dictionary<string, TClassTable>>>());
                    string No_Magasin = System.Convert.ToString(_Article["no_magasin"]);
                    if (!_DicArticle[Magic].ContainsKey(No_Magasin))
                        _DicArticle[Magic].Add(No_Magasin, new Dictionary<string, TClassTable>());
                    if (!_DicPrix[Magic].ContainsKey(No_Magasin))
                        _DicPrix[Magic].Add(No_Magasin, new Dictionary<string, Dictionary<string, TClassTable>>());

                    string No_LibTaille = System.Convert.ToString(_Article["no_libtaille"]);
                    // A second article for the same critmod, store and size throws here, as does a
                    // repeated tarification under one article in the loop below.
                    _DicArticle[Magic][No_Magasin].Add(No_LibTaille, _Article);
                    _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
                    // An empty size entry is created first so that an article with no
                    // prix_tarification rows still appears in _DicPrix.
                    foreach (TClassTable _Prix in (_Article.GetTables("prix_tarification")))
                    {
                        string No_Tarification = System.Convert.ToString(_Prix["no_tarification"]);
                        _DicPrix[Magic][No_Magasin][No_LibTaille].Add(No_Tarification, _Prix);
                    }
                }
            }
        }

        /// <summary>
        /// A tag with a number is always appended; an unnumbered critmod is appended only when
        /// ListCrit has no unnumbered tag yet.
        /// </summary>
        public void AddTagCritMod(TCritMod Critmod)
        {
            String _No_Critmod = Critmod.No_Critmod;
            if (_No_Critmod != "")
            {
                ListCrit.Add(new TagCritMod(Critmod));
            }
            else
            {
                // The search compares with the empty number, so it finds any tag without a number,
                // not only one for this critmod.
                bool _bFind = false;
                foreach (TagCritMod TagCritMod in ListCrit)
                {
                    if (TagCritMod.No_CritMod == _No_Critmod)
                    {
                        _bFind = true;
                        break;
                    }
                }
                if (!_bFind)
                    ListCrit.Add(new TagCritMod(Critmod));
            }
        }
        /// <summary>
        /// Acts only on a critmod with an empty number: it deletes that tag's indexed articles and
        /// drops the tag's entries from both indexes.
        /// </summary>
        public void SuppCritMod(TCritMod Critmod)
        {
            MutexRead.WaitOne();
            try
            {
                String _No_Critmod = Critmod.No_Critmod;
                if (_No_Critmod == "")
                {
                    TagCritMod _TagCritMod = null;
                    foreach (TagCritMod TagCritMod in ListCrit)
                    {
                        // Matches on the CritMod object held by the tag, because unnumbered
                        // critmods cannot be told apart by number.
                        if (TagCritMod.CritMod == Critmod)
                        {
                            _TagCritMod = TagCritMod;
                            break;
                        }
                    }
                    if (_TagCritMod != null)
                    {
                        if (_DicArticle.ContainsKey(_TagCritMod.Magic))
                        {
                            foreach (Dictionary<string, TClassTable> _Article1 in _DicArticle[_TagCritMod.Magic].Values)
                            {
                                foreach (TClassTable _Article2 in _Article1.Values)
                                {
                                    // Deletion goes through the table set so the removal is part
                                    // of what the tables later write; the inner loops walk every
                                    // store and size under the Magic.
                                    LClassTables.Delete(_Article2);
                                }
                            }
                            _DicArticle.Remove(_TagCritMod.Magic);
                            _DicPrix.Remove(_TagCritMod.Magic);
                        }
                    }
                }
            }
            finally
            {
                MutexRead.ReleaseMutex();
            }
        }

        /// <summary>
        /// Resets the rows and both indexes, then subscribes to the table set's instruction event
        /// so that UpdatePrix runs when instructions are built.
        /// </summary>
        public override void NewMetier()
        {
            MutexRead.WaitOne();
            try
            {
                base.NewMetier();
                _DicArticle.Clear();
                _DicPrix.Clear();
                // The handler is attached to the LClassTables current after base.NewMetier; each
                // call adds one subscription to that object.
                LClassTables.EvConstructionInstructions += new EventHandler<InstructionsEventArgs>(LClassTables_EvConstructionInstructions);
            }
            finally
            {
                MutexRead.ReleaseMutex();
            }
        }

        /// <summary>
        /// Adds the store-wide price updates from UpdatePrix to the blocks being built, choosing
        /// the target block by store number.
        /// </summary>
        void LClassTables_EvConstructionInstructions(object sender, InstructionsEventArgs e)
        {
            Dictionary<long, List<Instruction>> _Instructions = UpdatePrix();
            // With a single block every store's instructions go into it; for example {12: [a, b],
            // 15: [c]} gives that block a, b and c.
            if (e.BlockInstructions.Count == 1)
            {
                foreach (InformationBlock _Block in e.BlockInstructions)
                {
                    foreach (List<Instruction> _InstructionMags in _Instructions.Values)
                    {
                        _Block.Instructions.AddRange(_InstructionMags);
                    }
                }
            }
            else
            {
                // With several blocks each block takes only the instructions of its first listed
                // store, so blocks with Magasins ["12"] and ["15"] receive [a, b] and [c]; a block
                // with no store gets nothing.
                foreach (InformationBlock _Block in e.BlockInstructions)
                {
                    if (_Block.Magasins.Length > 0)
                    {
                        // Convert.ToInt64 throws FormatException if the block's first store is not
                        // a number.
                        long Mag = System.Convert.ToInt64(_Block.Magasins[0]);
                        if (_Instructions.ContainsKey(Mag))
                            _Block.Instructions.AddRange(_Instructions[Mag]);
                    }
                }
            }
        }

        /// <summary>
        /// The setters here and below differ only in the column written: a Pm tag writes one size's
        /// row, any other tag writes every row of the store.
        /// </summary>
        public void SetPCF(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, decimal PCF)
        {
            // Passing PCF > 0 as the create flag means a zero or negative value updates existing
            // rows but never creates one.
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, PCF > 0);
                if (_Prix != null)
                    _Prix["pa_hc"] = PCF;
            }
            else
            {
                // ReturnArticles gives all sizes already indexed for this store; the size argument
                // matters only when the store has nothing yet and a row is created.
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, PCF > 0))
                {
                    _Prix["pa_hc"] = PCF;
                }
            }
        }
        public void SetPA(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, decimal PA)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, PA > 0);
                if (_Prix != null)
                    _Prix["pa"] = PA;
            }
            else
            {
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, PA > 0))
                {
                    _Prix["pa"] = PA;
                }
            }
        }
        public void SetPAMP(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, decimal PAMP)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, PAMP > 0);
                if (_Prix != null)
                    _Prix["pamp"] = PAMP;
            }
            else
            {
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, PAMP > 0))
                {
                    _Prix["pamp"] = PAMP;
                }
            }
        }
        /// <summary>
        /// pv lives on prix_tarification rows, so this goes through ReturnPrix and ReturnPrixs and
        /// needs the tarification number.
        /// </summary>
        public void SetPV(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, string No_Tarification, decimal PV)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnPrix(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV > 0);
                if (_Prix != null)
                    _Prix["pv"] = PV;
            }
            else
            {
                foreach (TClassTable _Prix in ReturnPrixs(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV > 0))
                {
                    _Prix["pv"] = PV;
                }
            }
        }
        /// <summary>
        /// Renumbers the first tag with the same Magic and writes the new number into every indexed
        /// article of that tag; the indexes stay keyed by Magic, so lookups keep working after the
        /// change.
        /// </summary>
        public void SetNoCritMod(TagCritMod TagCritMod, string No_CritMod)
        {
            foreach (TagCritMod _TagCritMod in ListCrit)
            {
                if (_TagCritMod.Magic == TagCritMod.Magic)
                {
                    _TagCritMod.CritMod.SetNoInterne(No_CritMod);
                    break;
                }
            }
            foreach (TClassTable _Article in ReturnArticles(TagCritMod))
            {
                _Article["no_critmod"] = No_CritMod;
            }
        }

        /// <summary>
        /// Returns every indexed article of the tag for the store; only when the store is absent
        /// and IsCreate is true does it create one row for No_LibTaille and return it alone.
        /// </summary>
        List<TClassTable> ReturnArticles(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, bool IsCreate)
        {
            List<TClassTable> _Articles = new List<TClassTable>();
            int Magic = TagCritMod.Magic;
            if (_DicArticle.ContainsKey(Magic))
            {
                if (_DicArticle[Magic].ContainsKey(No_Magasin))
                {
                    // The store's rows are returned whatever size was asked for, which is how
                    // non-Pm tags treat all sizes of a store as one.
                    _Articles.AddRange(_DicArticle[Magic][No_Magasin].Values);
                    return _Articles;
                }
                if (IsCreate)
                    _DicArticle[Magic].Add(No_Magasin, new Dictionary<string, TClassTable>());
            }
            else if (IsCreate)
            {
                _DicArticle.Add(Magic, new Dictionary<string, Dictionary<string, TClassTable>>());
                _DicArticle[Magic].Add(No_Magasin, new Dictionary<string, TClassTable>());
            }
            // Creation passes the tag's No_CritMod, store and size to AddNewClassTable, then files
            // the new row so later calls find it.
            if (IsCreate)
            {
                TClassTable _Article = LClassTables.AddNewClassTable(TagCritMod.No_CritMod, No_Magasin, No_LibTaille);
                _DicArticle[Magic][No_Magasin].Add(No_LibTaille, _Article);
                _Articles.AddRange(_DicArticle[Magic][No_Magasin].Values);
                return _Articles;
            }
            return _Articles;
        }
        /// <summary>
        /// Looks up one article by Magic, store and size; on a miss it creates the row only when
        /// IsCreate is true and otherwise returns null.
        /// </summary>
        TClassTable ReturnArticle(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, bool IsCreate)
        {
            int Magic = TagCritMod.Magic;
            if (_DicArticle.ContainsKey(Magic))
            {
                if (_DicArticle[Magic].ContainsKey(No_Magasin))
                {
                    if (_DicArticle[Magic][No_Magasin].ContainsKey(No_LibTaille))
                    {
                        return _DicArticle[Magic][No_Magasin][No_LibTaille];
                    }
                }
                else if (IsCreate)
                    _DicArticle[Magic].Add(No_Magasin, new Dictionary<string, TClassTable>());
            }
            else if (IsCreate)
            {
                _DicArticle.Add(Magic, new Dictionary<string, Dictionary<string, TClassTable>>());
                _DicArticle[Magic].Add(No_Magasin, new Dictionary<string, TClassTable>());
            }
            // Reached on any miss when IsCreate is true, including when store and Magic already
            // exist and only the size is new, since the missing dictionary levels were added just
            // above.
            if (IsCreate)
            {
                TClassTable _Article = LClassTables.AddNewClassTable(TagCritMod.No_CritMod, No_Magasin, No_LibTaille);
                _DicArticle[Magic][No_Magasin].Add(No_LibTaille, _Article);
                return _Article;
            }
            return null;
        }
        /// <summary>
        /// Flattens every store and size of the tag into one list, or returns an empty list when
        /// the Magic is not indexed.
        /// </summary>
        List<TClassTable> ReturnArticles(TagCritMod TagCritMod)
        {
            int Magic = TagCritMod.Magic;
            List<TClassTable> _Articles = new List<TClassTable>();
            if (_DicArticle.ContainsKey(Magic))
            {
                foreach (Dictionary<string, TClassTable> _Article1 in _DicArticle[Magic].Values)
                {
                    foreach (TClassTable _Article2 in _Article1.Values)
                    {
                        _Articles.Add(_Article2);
                    }
                }
            }
            return _Articles;
        }
        /// <summary>
        /// Looks up one prix_tarification row; when IsCreate is true it first adds the missing
        /// dictionary levels, then makes sure the parent article exists through ReturnArticle,
        /// which may itself create the article.
        /// </summary>
        TClassTable ReturnPrix(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, string No_Tarification, bool IsCreate)
        {
            int Magic = TagCritMod.Magic;
            if (_DicPrix.ContainsKey(Magic))
            {
                if (_DicPrix[Magic].ContainsKey(No_Magasin))
                {
                    if (_DicPrix[Magic][No_Magasin].ContainsKey(No_LibTaille))
                    {
                        if (_DicPrix[Magic][No_Magasin][No_LibTaille].ContainsKey(No_Tarification))
                        {
                            return _DicPrix[Magic][No_Magasin][No_LibTaille][No_Tarification];
                        }
                    }
                    else if (IsCreate)
                        _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
                }
                else if (IsCreate)
                {
                    _DicPrix[Magic].Add(No_Magasin, new Dictionary<string, Dictionary<string, TClassTable>>());
                    _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
                }
            }
            else if (IsCreate)
            {
                _DicPrix.Add(Magic, new Dictionary<string, Dictionary<string, Dictionary<string, TClassTable>>>());
                _DicPrix[Magic].Add(No_Magasin, new Dictionary<string, Dictionary<string, TClassTable>>());
                _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
            }
            if (IsCreate)
            {
                TClassTable _Article = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, IsCreate);
                if (_Article != null)
                {
                    // The child row gets the parent's no_article and the tarification as a long;
                    // Convert.ToInt64 throws FormatException if No_Tarification is not numeric.
                    TClassTable _PrixTarif = (TClassTable)_Article.GetTables("prix_tarification").AddNewClassTable(System.Convert.ToString(_Article["no_article"]), System.Convert.ToInt64(No_Tarification));
                    _DicPrix[Magic][No_Magasin][No_LibTaille].Add(No_Tarification, _PrixTarif);
                    return _PrixTarif;
                }
            }
            return null;
        }
        /// <summary>
        /// Collects the tarification row of every indexed size of the store; with IsCreate false,
        /// sizes that lack the tarification are skipped, so the list can be shorter than the number
        /// of sizes.
        /// </summary>
        List<TClassTable> ReturnPrixs(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, string No_Tarification, bool IsCreate)
        {
            List<TClassTable> _Prix = new List<TClassTable>();
            int Magic = TagCritMod.Magic;
            if (_DicPrix.ContainsKey(Magic))
            {
                if (_DicPrix[Magic].ContainsKey(No_Magasin))
                {
                    // A store entry with no sizes falls through to the creation step below for
                    // No_LibTaille alone.
                    if (_DicPrix[Magic][No_Magasin].Count > 0)
                    {
                        //Parcourt les articles
                        foreach (KeyValuePair<string, Dictionary<string, TClassTable>> _PrixTarif in _DicPrix[Magic][No_Magasin])
                        {
                            // For example, sizes 1 and 2 where only size 1 has tarification 3:
                            // with IsCreate true a row is created for size 2 and both are
                            // returned; with IsCreate false only size 1's row is returned.
                            if (!_PrixTarif.Value.ContainsKey(No_Tarification))
                            {
                                string _No = _PrixTarif.Key;
                                TClassTable _Article = ReturnArticle(TagCritMod, No_Magasin, _No, IsCreate);
                                // Skipping here keeps the lookup on the next line from running for
                                // a size that still lacks the tarification.
                                if (_Article == null || !IsCreate)
                                    continue;
                                TClassTable _PrixTarif2 = (TClassTable)_Article.GetTables("prix_tarification").AddNewClassTable(System.Convert.ToString(_Article["no_article"]), System.Convert.ToInt64(No_Tarification));
                                _DicPrix[Magic][No_Magasin][_No].Add(No_Tarification, _PrixTarif2);
                            }
                            // Reads from the same inner dictionary that the creation step just
                            // filled, so a row created above is included.
                            _Prix.Add(_PrixTarif.Value[No_Tarification]);
                        }
                        return _Prix;
                    }
                    else if (IsCreate)
                        _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
                }
                else if (IsCreate)
                {
                    _DicPrix[Magic].Add(No_Magasin, new Dictionary<string, Dictionary<string, TClassTable>>());
                    _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
                }
            }
            else if (IsCreate)
            {
                _DicPrix.Add(Magic, new Dictionary<string, Dictionary<string, Dictionary<string, TClassTable>>>());
                _DicPrix[Magic].Add(No_Magasin, new Dictionary<string, Dictionary<string, TClassTable>>());
                _DicPrix[Magic][No_Magasin].Add(No_LibTaille, new Dictionary<string, TClassTable>());
            }
            // Reached only when the store had no sizes or was not indexed; it creates the article
            // if needed and a single tarification row for No_LibTaille.
            if (IsCreate)
            {
                TClassTable _Article = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, IsCreate);
                if (_Article != null)
                {
                    TClassTable _PrixTarif = (TClassTable)_Article.GetTables("prix_tarification").AddNewClassTable(System.Convert.ToString(_Article["no_article"]), System.Convert.ToInt64(No_Tarification));
                    _DicPrix[Magic][No_Magasin][No_LibTaille].Add(No_Tarification, _PrixTarif);
                    _Prix.Add(_PrixTarif);
                }
            }
            return _Prix;
        }

        /// <summary>
        /// The getters never create rows and return 0 when nothing is indexed; for a non-Pm tag the
        /// value comes from the first row enumerated for the store.
        /// </summary>
        public decimal GetPCF(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, false);
                if (_Prix != null)
                    return System.Convert.ToDecimal(_Prix["pa_hc"]);
            }
            else
            {
                // The loop returns on its first pass, so it only reads the first article, if there
                // is one.
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, false))
                {
                    return System.Convert.ToDecimal(_Prix["pa_hc"]);
                }
            }
            return 0;
        }
        public decimal GetPA(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, false);
                if (_Prix != null)
                    return System.Convert.ToDecimal(_Prix["pa"]);
            }
            else
            {
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, false))
                {
                    return System.Convert.ToDecimal(_Prix["pa"]);
                }
            }
            return 0;
        }
        public decimal GetPAMP(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, false);
                if (_Prix != null)
                    return System.Convert.ToDecimal(_Prix["pamp"]);
            }
            else
            {
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, false))
                {
                    return System.Convert.ToDecimal(_Prix["pamp"]);
                }
            }
            return 0;
        }
        public decimal GetPV(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, string No_Tarification)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnPrix(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, false);
                if (_Prix != null)
                    return System.Convert.ToDecimal(_Prix["pv"]);
            }
            else
            {
                foreach (TClassTable _Prix in ReturnPrixs(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, false))
                {
                    return System.Convert.ToDecimal(_Prix["pv"]);
                }
            }
            return 0;
        }

        /// <summary>
        /// Fills all three values from one article, found as in the single getters, or sets all
        /// three to 0 when no row is found.
        /// </summary>
        public void GetPA(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, ref decimal PCF, ref decimal PA, ref decimal PAMP)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Article = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, false);
                if (_Article != null)
                {
                    PCF = System.Convert.ToDecimal(_Article["pa_hc"]);
                    PA = System.Convert.ToDecimal(_Article["pa"]);
                    PAMP = System.Convert.ToDecimal(_Article["pamp"]);
                    return;
                }
            }
            else
            {
                foreach (TClassTable _Article in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, false))
                {
                    PCF = System.Convert.ToDecimal(_Article["pa_hc"]);
                    PA = System.Convert.ToDecimal(_Article["pa"]);
                    PAMP = System.Convert.ToDecimal(_Article["pamp"]);
                    return;
                }
            }
            PCF = 0;
            PA = 0;
            PAMP = 0;
        }

        /// <summary>
        /// Builds, per store number, update instructions for non-Pm tags: one for the article
        /// columns that changed and one for each changed pv, each aimed at every row of that store
        /// and critmod.
        /// </summary>
        Dictionary<long, List<Instruction>> UpdatePrix()
        {
            Dictionary<long, List<Instruction>> _MagInstructions = new Dictionary<long, List<Instruction>>();
            foreach (TagCritMod TagCritMod in ListCrit)
            {
                // Pm tags produce no instructions here.
                if (!TagCritMod.Pm)
                {
                    int Magic = TagCritMod.Magic;
                    if (_DicArticle.ContainsKey(Magic))
                    {
                        foreach (string No_Magasin in _DicArticle[Magic].Keys)
                        {
                            // Store keys must be numeric strings; Convert.ToInt64 throws
                            // FormatException otherwise.
                            long _NoMagasin = Convert.ToInt64(No_Magasin);
                            if (!_MagInstructions.ContainsKey(_NoMagasin))
                                _MagInstructions.Add(_NoMagasin, new List<Instruction>());
                            foreach (TClassTable _Article in _DicArticle[Magic][No_Magasin].Values)
                            {
                                // Only modified columns are sent, so an article where just pa
                                // changed yields an update of pa alone.
                                Fields _Fields = new Fields();
                                if (_Article.GetIsModifDonnee("pa_hc"))
                                    _Fields.Add(new Field("pa_hc", System.Convert.ToDecimal(_Article["pa_hc"])));
                                if (_Article.GetIsModifDonnee("pa"))
                                    _Fields.Add(new Field("pa", System.Convert.ToDecimal(_Article["pa"])));
                                if (_Article.GetIsModifDonnee("pamp"))
                                    _Fields.Add(new Field("pamp", System.Convert.ToDecimal(_Article["pamp"])));
                                if (_Fields.Count > 0)
                                {
                                    // The condition uses store and critmod only, so one update
                                    // reaches the article rows of every size; the critmod field
                                    // carries both No_CritMod and the Magic cast to uint.
                                    InsUpdateConditionMagic _Instruction1 = new InsUpdateConditionMagic("article", _Fields.ToArray(), "no_magasin = {0} AND no_critmod = {1}",
                                        new Field[] { new Field("no_magasin", No_Magasin), new MagicField("no_critmod", TagCritMod.No_CritMod, (uint)Magic) });
                                    _MagInstructions[_NoMagasin].Add(_Instruction1);
                                }
                                foreach (TClassTable _Prix in _Article.GetTables("prix_tarification"))
                                {
                                    if (_Prix.GetIsModifDonnee("pv"))
                                    {
                                        // The subquery picks the articles of this store and
                                        // critmod, so the new pv reaches that tarification under
                                        // every size's article.
                                        InsUpdateConditionMagic _InstructionPrix = new InsUpdateConditionMagic("prix_tarification", 
                                            new Field[] { new Field("pv", System.Convert.ToDecimal(_Prix["pv"])) },
                                            "no_article IN (SELECT no_article FROM article AS a WHERE a.no_magasin = {0} AND a.no_critmod = {1}) AND no_tarification = {2}",
                                            new Field[] { new Field("no_magasin", No_Magasin), new MagicField("no_critmod", TagCritMod.No_CritMod, (uint)Magic), new Field("no_tarification", System.Convert.ToInt64(_Prix["no_tarification"])) });
                                        _MagInstructions[_NoMagasin].Add(_InstructionPrix);
                                    }
                                }
                                // Only the first article enumerated for the store is read, because
                                // the non-Pm setters keep the same values on all of them or, in
                                // the six-argument SetPA, write only this first one.
                                break;
                            }
                        }
                    }
                }
            }
            return _MagInstructions;
        }

        /// <summary>
        /// Writes all three purchase values at once and creates the row when any value is nonzero,
        /// so PCF 0, PA 5, PAMP 0 still creates it.
        /// </summary>
        public void SetPA(TagCritMod TagCritMod, string No_Magasin, string No_LibTaille, decimal PCF, decimal PA, decimal PAMP)
        {
            if (TagCritMod.Pm)
            {
                TClassTable _Prix = ReturnArticle(TagCritMod, No_Magasin, No_LibTaille, PCF != 0 || PA != 0 || PAMP != 0);
                if (_Prix != null)
                {
                    _Prix["pa_hc"] = PCF;
                    _Prix["pa"] = PA;
                    _Prix["pamp"] = PAMP;
                }
            }
            else
            {
                // Only the first returned article is written, the same one UpdatePrix reads for a
                // non-Pm tag.
                foreach (TClassTable _Prix in ReturnArticles(TagCritMod, No_Magasin, No_LibTaille, PCF != 0 || PA != 0 || PAMP != 0))
                {
                    _Prix["pa_hc"] = PCF;
                    _Prix["pa"] = PA;
                    _Prix["pamp"] = PAMP;
                    break;
                }
            }
        }

        /// <summary>
        /// Insert les prix manquant auto
        /// </summary>
        public void SetPrixVide(List<TagCritMod> TagCritMods, List<string> Magasins, List<string> Tailles,
            string No_Tarification, decimal PCF, decimal PA, decimal PAMP, decimal PV, bool bPA, bool bPAMP)
        {
            // Fills prices only where a row has none yet: every listed store and size for Pm tags,
            // and only the first size for other tags, since their values span the store.
            foreach (TagCritMod TagCritMod in TagCritMods)
            {
                // Tags whose critmod's Quarantaine is Enable are skipped.
                if (TagCritMod.CritMod.Quarantaine != RepCommon.TypeQuarantaine.Enable)
                {
                    foreach (string No_Magasin in Magasins)
                    {
                        if (TagCritMod.Pm)
                        {
                            foreach (string No_LibTaille in Tailles)
                            {
                                decimal _PCF = 0, _PA = 0, _PAMP = 0;
                                GetPA(TagCritMod, No_Magasin, No_LibTaille, ref _PCF, ref _PA, ref _PAMP);
                                decimal _PV = GetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification);
                                // A row counts as empty when pv and pa_hc are both 0 and pa and
                                // pamp are 0 or not requested; for example, with bPA false an
                                // existing pa of 5 does not stop the fill and is not overwritten.
                                if (_PV == 0 && _PCF == 0)
                                {
                                    if (_PA == 0 || !bPA)
                                    {
                                        if (_PAMP == 0 || !bPAMP)
                                        {
                                            SetPCF(TagCritMod, No_Magasin, No_LibTaille, PCF);
                                            if (bPA)
                                                SetPA(TagCritMod, No_Magasin, No_LibTaille, PA);
                                            if (bPAMP)
                                                SetPAMP(TagCritMod, No_Magasin, No_LibTaille, PAMP);
                                            SetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty size list leaves non-Pm tags untouched, because the first
                            // size stands for the whole store.
                            if (Tailles.Count > 0)
                            {
                                string No_LibTaille = Tailles[0];
                                decimal _PCF = 0, _PA = 0, _PAMP = 0;
                                GetPA(TagCritMod, No_Magasin, No_LibTaille, ref _PCF, ref _PA, ref _PAMP);
                                decimal _PV = GetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification);
                                if (_PV == 0 && _PCF == 0)
                                {
                                    if (_PA == 0 || !bPA)
                                    {
                                        if (_PAMP == 0 || !bPAMP)
                                        {
                                            SetPCF(TagCritMod, No_Magasin, No_LibTaille, PCF);
                                            // pa and pamp are also written when they are 0, even
                                            // if not requested; a Pm tag writes them only when
                                            // requested.
                                            if (bPA || _PA == 0)
                                                SetPA(TagCritMod, No_Magasin, No_LibTaille, PA);
                                            if (bPAMP || _PAMP == 0)
                                                SetPAMP(TagCritMod, No_Magasin, No_LibTaille, PAMP);
                                            SetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Insert les prix manquant
        /// </summary>
        public void SetPrix(List<TagCritMod> TagCritMods, List<string> Magasins, List<string> Tailles,
            string No_Tarification, decimal PCF, decimal PA, decimal PAMP, decimal PV, bool bPA, bool bPAMP)
        {
            // Overwrites the given values on every listed store and size for Pm tags and on the
            // first size for other tags, whatever is already there.
            foreach (TagCritMod TagCritMod in TagCritMods)
            {
                if (TagCritMod.CritMod.Quarantaine != RepCommon.TypeQuarantaine.Enable)
                {
                    foreach (string No_Magasin in Magasins)
                    {
                        if (TagCritMod.Pm)
                        {
                            foreach (string No_LibTaille in Tailles)
                            {
                                SetPCF(TagCritMod, No_Magasin, No_LibTaille, PCF);
                                if (bPA)
                                    SetPA(TagCritMod, No_Magasin, No_LibTaille, PA);
                                if (bPAMP)
                                    SetPAMP(TagCritMod, No_Magasin, No_LibTaille, PAMP);
                                SetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV);
                            }
                        }
                        else
                        {
                            // An empty size list leaves non-Pm tags untouched.
                            if (Tailles.Count > 0)
                            {
                                string No_LibTaille = Tailles[0];
                                SetPCF(TagCritMod, No_Magasin, No_LibTaille, PCF);
                                // The current values are read after SetPCF, so a row that SetPCF
                                // has just created is the one read.
                                decimal _PCF = 0, _PA = 0, _PAMP = 0;
                                GetPA(TagCritMod, No_Magasin, No_LibTaille, ref _PCF, ref _PA, ref _PAMP);
                                if (bPA || _PA == 0)
                                    SetPA(TagCritMod, No_Magasin, No_LibTaille, PA);
                                // When pamp is not requested but is 0, it is seeded with PCF; for
                                // example, PCF 10 with pamp 0 leaves pamp at 10.
                                if (bPAMP)
                                    SetPAMP(TagCritMod, No_Magasin, No_LibTaille, PAMP);
                                else if (_PAMP == 0)
                                    SetPAMP(TagCritMod, No_Magasin, No_LibTaille, PCF);
                                SetPV(TagCritMod, No_Magasin, No_LibTaille, No_Tarification, PV);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a one-element array holding an Articles set built on Ref_Article.
        /// </summary>
        protected override TClassTable[] NewClass()
        {
            return new TClassTable[] {
                    new Articles(new Ref_Article())
            };
        }
    }
}
