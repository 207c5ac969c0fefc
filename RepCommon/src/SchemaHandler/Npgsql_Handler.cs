/*
 * Reads the public schema of a PostgreSQL database into InfoTables through a fixed sequence of
 * catalog queries. Each query uses its own reader, which is closed before the next command runs.
 * The order matters: tables and views come first, then their columns, then primary-key names, then
 * key column usage, and finally non-primary indexes. The key-usage stage both completes primary
 * keys and builds the constraint-to-columns map that the foreign-key stage needs. Table, column
 * and constraint names are lowercased so the lookups between stages match. Problems found in the
 * index stage are returned as strings, while other failures throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LoadResources;
using System.Diagnostics.CodeAnalysis;

namespace RepCommon.SchemaHandler
{
    public class Npgsql_Handler : ISchemaHandler
    {
        /// <summary>
        /// Accepts both the spelled-out rule names and the single-letter codes of pg_constraint,
        /// case-insensitively. "SET NULL" gives SetToNull, while "a" and any unknown text give
        /// NoAction.
        /// </summary>
        public static ActionRule ConvertToActionRule(string Action)
        {
            switch (Action.ToLower())
            {
                case "cascade":
                case "c":
                    return ActionRule.Cascade;
                case "set null":
                case "n":
                    return ActionRule.SetToNull;
                case "set default":
                case "d":
                    return ActionRule.SetToDefault;
                case "restrict":
                case "r":
                    return ActionRule.Restrict;
                case "no action":
                case "a":
                default:
                    return ActionRule.NoAction;
            }
        }
        /// <summary>
        /// Match types follow the same scheme: "f" or "full" gives Full, "p" or "partial" gives
        /// Partial, and any other code falls to None.
        /// </summary>
        public static RelationType ConvertToRelationType(string Type)
        {
            switch (Type.ToLower())
            {
                case "full":
                case "f":
                    return RelationType.Full;
                case "partial":
                case "p":
                    return RelationType.Partial;
                case "none":
                case "u":
                default:
                    return RelationType.None;
            }
        }
        /// <summary>
        /// Column read as text, as older Npgsql's GetString gave it for any type: null for NULL,
        /// the items of an array (indkey) separated by spaces.
        /// </summary>
        private static string _GetString(IDataReader Reader, string Column)
        {
            // Reading by GetValue rather than GetString lets numeric, boolean and array columns
            // all come back as text. InvariantCulture keeps numbers free of locale separators.
            object Value = Reader.GetValue(Reader.GetOrdinal(Column));
            if (Value is DBNull)
                return null;
            // For example, an indkey holding 2 and 5 becomes "2 5", which the index stage splits
            // again.
            if (Value is Array)
            {
                List<string> Items = new List<string>();
                foreach (object Item in (Array)Value)
                    Items.Add(Convert.ToString(Item, System.Globalization.CultureInfo.InvariantCulture));
                return string.Join(" ", Items.ToArray());
            }
            return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// One row of information_schema.key_column_usage, with names lowercased.
        /// </summary>
        private class _infoKey
        {
            public string Key_name;
            public string Table_Name;
            public string Column_Name;
        }

        /// <summary>
        /// Adds to the caller's infoTables in place and returns the collected error messages. The
        /// connection must already be open for ExecuteReader.
        /// </summary>
        public string[] ComputeSchema(ref InfoTables infoTables, IDbConnection Connection)
        {
            List<string> Errors = new List<string>();
            InfoTable this_Table;
            string sql;
            #region infoTable
            IDbCommand cmd = Connection.CreateCommand();
            cmd.CommandText = "select tablename, tableowner FROM pg_catalog.pg_tables WHERE schemaname = 'public'";

            // Each reader is closed in finally before the next command executes, so only one
            // result set is open on the connection at a time.
            IDataReader reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    InfoTable this_InfoTable = new InfoTable();
                    
                    this_InfoTable.Table = reader.GetString(reader.GetOrdinal("tablename")).ToLower();
                    this_InfoTable.Owner = reader.GetString(reader.GetOrdinal("tableowner")).ToLower();
                    this_InfoTable.TypeTable = TypeTable.Table;
                    // The primary key is marked unique now; its name and column positions are
                    // filled by the later key stages.
                    this_InfoTable.ClePrimaire.Unique = true;

                    infoTables.Add(this_InfoTable);
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region infoViews
            cmd = Connection.CreateCommand();
            cmd.CommandText = "SELECT c.relname AS tablename FROM pg_class c LEFT JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind = 'v'::\"char\" AND n.nspname = 'public' ";

            reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    InfoTable this_InfoTable = new InfoTable();
                    
                    this_InfoTable.Table = reader.GetString(reader.GetOrdinal("tablename")).ToLower();
                    this_InfoTable.TypeTable = TypeTable.View;

                    // Views get an empty key name and an empty index. The key-usage stage only
                    // adopts a constraint when the name matches or is null, so views never gain
                    // key columns, and ListeTable.Generation accepts the empty index.
                    this_InfoTable.ClePrimaire.Cle = "";
                    this_InfoTable.ClePrimaire.Index = new int[] { };
                    this_InfoTable.ClePrimaire.Unique = true;


                    infoTables.Add(this_InfoTable);
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region Champs des Bases
            cmd = Connection.CreateCommand();
            cmd.CommandText = "select table_name, column_name, is_nullable, udt_name, numeric_precision, numeric_scale, character_maximum_length, ordinal_position FROM information_schema.columns WHERE table_catalog = current_database() AND table_schema = 'public'";

            reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    // Columns of relations not collected above make ReturnObject give null and are
                    // skipped.
                    this_Table = infoTables.ReturnObject(reader.GetString(reader.GetOrdinal("table_name")).ToLower());
                    if (this_Table != null)
                    {

                        DescriptionChamp defChamps = new DescriptionChamp();
                        defChamps.Nom = reader.GetString(reader.GetOrdinal("column_name")).ToLower();
                        if (reader.GetString(reader.GetOrdinal("is_nullable")).ToLower() == "yes")
                        {
                            defChamps.NotNull = false;
                        }
                        else
                        {
                            defChamps.NotNull = true;
                        }
                        defChamps.TypeChamp = reader.GetString(reader.GetOrdinal("udt_name")).ToLower();
                        
                        // Kept because pg_index lists column numbers, which can have gaps after
                        // dropped columns, so the index stage matches on this value rather than on
                        // list position.
                        defChamps.OrdinalPosition = reader.GetInt32(reader.GetOrdinal("ordinal_position"));

                        if (defChamps.TypeChamp.ToLower() == "numeric")
                        {
                            // Convert.ToInt32 turns a null string into 0, so a numeric without
                            // declared precision gets size 0.
                            int precision = Convert.ToInt32(_GetString(reader, "numeric_precision"));
                            int scale = Convert.ToInt32(_GetString(reader, "numeric_scale"));
                            // Precision and scale are packed into one decimal: numeric(10,2) gives
                            // 10 + 2/100 = 10.02.
                            defChamps.Taille = precision + (decimal)scale / 100;
                        }
                        else
                        {
                            // Text types report a length, so varchar(40) gives 40. When none is
                            // reported, the precision in bits is divided by eight: int4's 32 gives
                            // 4, int8's 64 gives 8, and a type with neither gives 0.
                            string res = _GetString(reader, "character_maximum_length");
                            if (res == "" || res == null)
                            {
                                defChamps.Taille = Convert.ToInt32(_GetString(reader, "numeric_precision")) / 8;
                                
                            }
                            else
                            {
                                defChamps.Taille = Convert.ToInt32(res);
                            }
                        }
                        // Fields are appended in the order the query returns them; later stages
                        // store positions in this list, not column numbers.
                        this_Table.Champs.Add(defChamps);
                    }
                    
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region ContrainteUnique

            cmd = Connection.CreateCommand();

            // Only the primary-key constraint name is set here; its columns come from the
            // key-usage stage below.
            cmd.CommandText = "select c.conname, r.relname FROM pg_catalog.pg_constraint AS c LEFT JOIN pg_catalog.pg_class AS r ON (r.oid = c.conrelid) LEFT JOIN pg_namespace n ON n.oid = c.connamespace WHERE c.contype = 'p' AND n.nspname = 'public'";

            reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {

                    this_Table = infoTables.ReturnObject(reader.GetString(reader.GetOrdinal("relname")).ToLower());
                    if (this_Table != null)
                    {
                        this_Table.ClePrimaire.Cle = reader.GetString(reader.GetOrdinal("conname")).ToLower();
                    }
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region load des clés
            // Maps every constraint name to its columns. Rows come ordered by ordinal_position, so
            // the columns of a composite constraint arrive in key order.
            Dictionary<string, List<_infoKey>> cleInfoTables = new Dictionary<string, List<_infoKey>>();
            cmd = Connection.CreateCommand();
            cmd.CommandText = "select constraint_name, table_name, column_name from information_schema.key_column_usage where constraint_catalog = current_database() AND constraint_schema = 'public' ORDER BY ordinal_position";
            reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    _infoKey this_clé = new _infoKey();
                    // Trimmed as well as lowercased; the foreign-key stage trims constraint_name
                    // the same way before looking it up here.
                    this_clé.Key_name = reader.GetString(reader.GetOrdinal("constraint_name")).ToLower().Trim();
                    this_clé.Table_Name = reader.GetString(reader.GetOrdinal("table_name")).ToLower();
                    this_clé.Column_Name = reader.GetString(reader.GetOrdinal("column_name")).ToLower();
                    if (cleInfoTables.ContainsKey(this_clé.Key_name))
                    {
                        cleInfoTables[this_clé.Key_name].Add(this_clé);
                    }
                    else
                    {
                        cleInfoTables.Add(this_clé.Key_name, new List<_infoKey>(new _infoKey[] { this_clé }));
                    }

                    this_Table = infoTables.ReturnObject(this_clé.Table_Name);
                    if (this_Table != null)
                    {
                        // Columns are appended to the primary key when the constraint is the
                        // table's primary key. For a table whose key name is still null, the first
                        // constraint seen of any kind becomes its key, and that constraint's later
                        // columns extend it.
                        if (this_Table.ClePrimaire.Cle == this_clé.Key_name || this_Table.ClePrimaire.Cle == null)
                        {
                            List<int> newIndex = new List<int>();
                            if (this_Table.ClePrimaire.Index != null)
                            {
                                newIndex.AddRange(this_Table.ClePrimaire.Index);
                            }
                            // ReturnPos gives the column's position in Champs, so a key on (id,
                            // ligne) becomes the positions of those two fields in that list.
                            newIndex.Add(this_Table.Champs.ReturnPos(this_clé.Column_Name));
                            this_Table.ClePrimaire.Cle = this_clé.Key_name;
                            this_Table.ClePrimaire.Index = newIndex.ToArray();
                        }
                    }
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region ContrainteClé

            cmd = Connection.CreateCommand();
            // Lists each foreign key together with the primary or unique constraint on the
            // referenced table whose columns equal it. It also returns the match type, update rule
            // and delete rule as pg_constraint letter codes.
            cmd.CommandText = "SELECT con.conname::information_schema.sql_identifier AS constraint_name, pkc.conname::information_schema.sql_identifier AS unique_constraint_name, con.confmatchtype::information_schema.character_data AS match_option, con.confupdtype::information_schema.character_data AS update_rule,  con.confdeltype::information_schema.character_data AS delete_rule FROM pg_namespace ncon JOIN pg_constraint con ON ncon.oid = con.connamespace JOIN pg_class c ON con.conrelid = c.oid LEFT JOIN (pg_constraint pkc JOIN pg_namespace npkc ON pkc.connamespace = npkc.oid) ON con.confrelid = pkc.conrelid AND information_schema._pg_keysequal(con.confkey, pkc.conkey) WHERE c.relkind = 'r'::\"char\" AND con.contype = 'f'::\"char\" AND ((pkc.contype = ANY (ARRAY['p'::\"char\", 'u'::\"char\"])) OR pkc.contype IS NULL) AND ncon.nspname = 'public' AND npkc.nspname = 'public'";

            reader = cmd.ExecuteReader();
            try
            {
                while (reader.Read())
                {
                    string clé = reader.GetString(reader.GetOrdinal("constraint_name")).ToLower().Trim();
                    // A foreign key absent from the key-usage map throws instead of being added to
                    // Errors, which ends the whole method.
                    if (!cleInfoTables.ContainsKey(clé))
                        throw new Exception(LoadPack.StringFormat("Clé «{0}» manquante !", clé));

                    List<_infoKey> keysInfoTable = cleInfoTables[clé];
                    // All rows of one constraint share a table, so the first row names it.
                    InfoTable infoTable = infoTables.ReturnObject(keysInfoTable[0].Table_Name);

                    List<_infoKey> keysForeignTable = cleInfoTables[reader.GetString(reader.GetOrdinal("unique_constraint_name")).ToLower()];
                    InfoTable foreignTable = infoTables.ReturnObject(keysForeignTable[0].Table_Name);

                    // Both position lists follow the ordinal_position order kept in the key-usage
                    // map.
                    List<int> localIndexKeys = new List<int>();
                    foreach (_infoKey info in keysInfoTable)
                    {
                        localIndexKeys.Add(infoTable.Champs.ReturnPos(info.Column_Name));
                    }
                    List<int> foreignIndexKeys = new List<int>();
                    foreach (_infoKey info in keysForeignTable)
                    {
                        foreignIndexKeys.Add(foreignTable.Champs.ReturnPos(info.Column_Name));
                    }

                    ActionRule Update;
                    ActionRule Delete;
                    Update = ConvertToActionRule(reader.GetString(reader.GetOrdinal("update_rule")));
                    Delete = ConvertToActionRule(reader.GetString(reader.GetOrdinal("delete_rule")));

                    RelationType Type;
                    Type = ConvertToRelationType(reader.GetString(reader.GetOrdinal("match_option")));

                    // The referencing table records the link upward: its own columns go in Index
                    // and the referenced table's columns in ForeignIndex.
                    DescriptionRelation relationmontante = new DescriptionRelation();
                    relationmontante.Name = keysInfoTable[0].Key_name;
                    relationmontante.ForeignTable = keysForeignTable[0].Table_Name;
                    relationmontante.TypeUpdate = Update;
                    relationmontante.TypeDelete = Delete;
                    relationmontante.TypeRelation = Type;
                    relationmontante.Index = localIndexKeys.ToArray();
                    relationmontante.ForeignIndex = foreignIndexKeys.ToArray();
                    infoTable.RelationMontante.Add(relationmontante);

                    // The referenced table gets the mirror entry, with the same name and rules,
                    // ForeignTable pointing back and the two position lists swapped. If A
                    // references B, A gains an upward relation and B a downward one.
                    DescriptionRelation relationdescendante = new DescriptionRelation();
                    relationdescendante.Name = keysInfoTable[0].Key_name;
                    relationdescendante.ForeignTable = keysInfoTable[0].Table_Name;
                    relationdescendante.TypeUpdate = Update;
                    relationdescendante.TypeDelete = Delete;
                    relationdescendante.TypeRelation = Type;
                    relationdescendante.Index = foreignIndexKeys.ToArray();
                    relationdescendante.ForeignIndex = localIndexKeys.ToArray();
                    foreignTable.RelationDescendante.Add(relationdescendante);
                }
            }
            finally
            {
                reader.Close();
            }
            #endregion

            #region DescriptionCle
            cmd = Connection.CreateCommand();
            // Non-primary indexes on ordinary tables; indkey lists the column numbers of each
            // index, with 0 standing for an expression entry.
            cmd.CommandText = "SELECT c.relname AS tablename, i.relname AS indexname, x.indkey, x.indisunique FROM pg_index x JOIN pg_class c ON c.oid = x.indrelid JOIN pg_class i ON i.oid = x.indexrelid LEFT JOIN pg_namespace n ON n.oid = c.relnamespace LEFT JOIN pg_tablespace t ON t.oid = i.reltablespace WHERE c.relkind = 'r'::\"char\" AND i.relkind = 'i'::\"char\" AND n.nspname = 'public' AND x.indisprimary = false";
            {
                IDataReader indexReader = cmd.ExecuteReader();
                try
                {
                    Dictionary<string, DescriptionCle> descriptions = new Dictionary<string, DescriptionCle>();
                    while (indexReader.Read())
                    {
                        InfoTable infoTable = infoTables.ReturnObject(indexReader.GetString(indexReader.GetOrdinal("tablename")).ToLower());
                        if (infoTable != null)
                        {
                            DescriptionCle cle = new DescriptionCle();
                            cle.Cle = indexReader.GetString(indexReader.GetOrdinal("indexname")).ToLower();
                            // The boolean comes back from _GetString as "True" or "False", which
                            // Convert.ToBoolean parses.
                            cle.Unique = Convert.ToBoolean(_GetString(indexReader, "indisunique"));
                            List<int> keys = new List<int>();
                            foreach (string chaine in _GetString(indexReader, "indkey").Split(' '))
                            {
                                int index = Convert.ToInt32(chaine);
                                // No field has column number 0, so an expression entry is never
                                // added to keys; only unique indexes also report it as an error.
                                if (index == 0 && cle.Unique)
                                    Errors.Add(LoadPack.StringFormat("L'index unique {0} comporte des champs non supportés !", cle.Cle));
                                // The match is on column number, not list position: with columns
                                // numbered 1, 2 and 4 after a drop, indkey 4 maps to position 2.
                                for (int i = 0; i < infoTable.Champs.Count; i++)
                                {
                                    if (infoTable.Champs[i].OrdinalPosition == index)
                                    {
                                        keys.Add(i);
                                        break;
                                    }
                                }
                            }
                            cle.Index = keys.ToArray();
                            infoTable.Index.Add(cle);
                            // Keyed by the lowercase index name for AddContrainte.
                            descriptions.Add(cle.Cle, cle);
                        }
                    }

                    try
                    {
                        // Run only for its effect on the collected descriptions. A missing
                        // expected index becomes an error message instead of an exception, and
                        // keys after it stay without a constraint.
                        new AddContrainte(descriptions);
                    }
                    catch (Exception ex)
                    {
                        Errors.Add(ex.Message);
                    }
                }
                finally
                {
                    indexReader.Close();
                }
            }
            #endregion
            // An empty array means no problem was collected.
            return Errors.ToArray();
        }
    }
}
