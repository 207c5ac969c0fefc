/*
 * Turns an InfoTables schema description into a two-level map from table name to field name to
 * TClassChampStruct. Each field is flagged for whether it is the first primary-key column and
 * whether a unique index covers it. CloneChamp hands out cloned copies of one table's fields. A
 * static mutex serialises Generation and CloneChamp across all instances. DescriptionRelation
 * records one foreign-key link between two tables as field positions plus update, delete and match
 * rules.
 */
using System;
using System.Collections.Generic;
using LoadResources;
using System.Threading;

namespace RepCommon
{
    /// <summary>
    /// dictionnaire avec pour clé le nom de la table et pour valeur une liste de champ
    /// </summary>
    public class ListeTable : Dictionary<string, Dictionary<string, TClassChampStruct>>
    {
        /// <summary>
        /// One process-local unnamed mutex is shared by every ListeTable. It is released in
        /// finally, so a failure inside does not leave it held.
        /// </summary>
        private static Mutex _Mutex = new Mutex();
        public static ListeTable TableRefGeneral = null;

        public static ListeTable Generation(InfoTables InfoTables)
        {
            _Mutex.WaitOne();
            try
            {
                ListeTable Listes = new ListeTable();
                foreach (InfoTable tableInfo in InfoTables)
                {
                    // Skips only names that begin with "_view": "_view_stock" is skipped, while
                    // "stock_view" (match at index 5) is kept.
                    if (tableInfo.Table.IndexOf("_view") != 0)
                    {
                        try
                        {
                            // A null index aborts with an exception. An empty array, as the
                            // PostgreSQL handler gives views, passes and leaves keyname empty.
                            if (tableInfo.ClePrimaire.Index == null)
                                throw new Exception(LoadPack.StringFormat("Clé primaire manquante !"));

                            string keyname = "";
                            // Only the first primary-key column is recorded, so with a key on (a,
                            // b) only a gets the key flag.
                            if (tableInfo.ClePrimaire.Index.Length > 0)
                                keyname = tableInfo.Champs[tableInfo.ClePrimaire.Index[0]].Nom;
                            Dictionary<string, TClassChampStruct> DicChamps = new Dictionary<string, TClassChampStruct>();
                            Listes.Add(tableInfo.Table, DicChamps);
                            foreach (DescriptionChamp descriptionChampTable in tableInfo.Champs)
                            {
                                try
                                {
                                    bool uniqueIndex = false;
                                    if (tableInfo.Index != null)
                                    {
                                        foreach (DescriptionCle descriptionClé in tableInfo.Index)
                                        {
                                            if (descriptionClé.Unique && descriptionClé.Index != null && descriptionClé.Index.Length > 0)
                                            {
                                                foreach (int posChamp in descriptionClé.Index)
                                                {
                                                    // Membership is tested by object identity against
                                                    // the Champs entry at each indexed position, not by
                                                    // field name.
                                                    if (ReferenceEquals(descriptionChampTable, tableInfo.Champs[posChamp]))
                                                    {
                                                        uniqueIndex = true;
                                                        // Leaves only the innermost loop; the flag stays
                                                        // true while the remaining keys are scanned.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    TClassChampStruct TC = new TClassChampStruct(descriptionChampTable.Nom, tableInfo.Table, keyname == descriptionChampTable.Nom, uniqueIndex, descriptionChampTable.TypeChamp, descriptionChampTable.Taille, descriptionChampTable.NotNull);
                                    DicChamps.Add(descriptionChampTable.Nom, TC);
                                }
                                catch (Exception LeErreur)
                                {
                                    // Field errors are wrapped here and then wrapped again with
                                    // the table name by the outer catch.
                                    throw new Exception(LoadPack.StringFormat("Erreur lors de l'inspection du champs «{0}»", descriptionChampTable.Nom), LeErreur);
                                }
                            }
                        }
                        catch (Exception LeErreur)
                        {
                            throw new Exception(LoadPack.StringFormat("Erreur lors de l'inspection de la structure sur la table «{0}»", tableInfo.Table), LeErreur);
                        }
                    }
                }
                return Listes;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        public Dictionary<string, TClassChampStruct> CloneChamp(string Table)
        {
            _Mutex.WaitOne();
            try
            {
                // An unknown table makes this indexer throw. The catch below turns that, like any
                // other failure, into a UEG_Exception naming the table.
                Dictionary<string, TClassChampStruct> DefTable = base[Table];
                Dictionary<string, TClassChampStruct> retdic = new Dictionary<string, TClassChampStruct>();
                foreach (TClassChampStruct defChamp in DefTable.Values)
                {
                    // The new dictionary is keyed by each descriptor's own Champ name and filled
                    // with clones rather than the stored objects.
                    retdic.Add(defChamp.Champ, (TClassChampStruct)defChamp.Clone());
                }
                return retdic;
            }
            catch (Exception e)
            {
                throw new logger.UEG_Exception(e, 16777379, new object[] { LoadPack.StringFormat("la table {0} n'existe pas", Table) });
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }
    }

    public class DescriptionRelation : TChamp
    {
        public string Name;
        public int[] Index;
        public string ForeignTable;
        public int[] ForeignIndex;

        /// <summary>
        /// Hides TChamp.Reference with new, so only code typed as DescriptionRelation sees Name
        /// here; XmlIgnore keeps it out of XML output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public new string Reference
        {
            get
            {
                return Name;
            }
        }
        public ActionRule TypeUpdate = ActionRule.NoAction;
        public ActionRule TypeDelete = ActionRule.NoAction;
        public RelationType TypeRelation = RelationType.None;
    }
}
