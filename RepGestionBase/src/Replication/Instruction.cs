/*
 * Defines the abstract base for replicated database instructions, which carry a target table, an
 * id, a security level and a tree of child instructions, and run SQL through the owning Operation.
 * The Operation must be bound through _InitEnvironement before any SQL, mapping or logging member
 * is used, because they all reach the connection and daemon through it. Number mapping rewrites a
 * sent internal number (vno_interne) into the local one (rno_interne) from the mappage table.
 * Static caches, shared by every instance and guarded by one Mutex, record which tables have any
 * mapping for each NUR and licence pair, so that lookups on tables without mappings skip the
 * database.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using RepCommon;
using NetworkLayer.Comm;
using System.ComponentModel;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Utilitaire;
using System.Data;
using TemplateObjet;
using RepGestionBase.Utilitaire.MessageLog;
using System.Collections.Generic;
using LoadResources;
using logger;
using RepGestionSQL;
using System.Threading;

namespace RepGestionBase.Replication
{
	[Serializable]
    public abstract class Instruction : IAutoObject, ICloneable, IComparable
	{

        /// <summary>
        /// Not serialized; set by _InitEnvironement and read by almost every member below.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected internal Operation _Operation;
        [NonSerialized, XmlIgnore]
        protected internal Instructions Parent;
        /// <summary>
        /// Link collection exposed read-only through Liens; it is created with the instance.
        /// </summary>
        private TLiens _Liens = new TLiens();
        [XmlAttribute("Security"), DefaultValue(VNWCrypting.Crypted)]
        public VNWCrypting Security = VNWCrypting.Crypted;

        /// <summary>
        /// Resolved from the schema during _InitEnvironement and cached for _Exist and
        /// ChampInterne().
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected string _ChampInterne;

        protected string _Table = "";
        [XmlAttribute("Tb")]
        public string Table
        {
            get
            {
                return this._Table;
            }
            set
            {
                // Stored lowercased and trimmed, so " Client " and "client" name the same table in
                // mapping keys and SQL.
                this._Table = value.ToLower().Trim();
            }
        }
        /// <summary>
        /// Wrapped in a MagicNumber and exposed as a uint through IdInsttruction, which is its XML
        /// form.
        /// </summary>
        protected MagicNumber _IdInsttruction;
        [XmlAttribute("Id")]
        public uint IdInsttruction
        {
            get
            {
                return this._IdInsttruction.Magic;
            }
            set
            {
                this._IdInsttruction = new MagicNumber(value);
            }
        }
        [XmlAttribute("TIns"), DefaultValue(TypeInstruction.Client)]
        public TypeInstruction TypeInstruction;
        protected Instructions _Instructions = new Instructions();
        [XmlArray("Ins"), XmlArrayItem("Inp")]
        public Instructions Instructions
        {
            get
            {
                return this._Instructions;
            }
        }
        /// <summary>
        /// When true, a statement that modifies zero rows counts as a failure in _Execute(string).
        /// </summary>
        protected bool _ErreurSiPasDeModif = true;
        [XmlAttribute("Er"), DefaultValue(true)]
        public bool Erreur
        {
            get
            {
                return this._ErreurSiPasDeModif;
            }
            set
            {
                this._ErreurSiPasDeModif = value;
            }
        }
        [XmlAttribute("DNRAM"), DefaultValue(false)]
        public bool DNRAM;

        /// <summary>
        /// Read through the bound Operation, so it is only available after _InitEnvironement; it is
        /// part of every mapping cache key.
        /// </summary>
        public int NUR
        {
            get
            {
                return _Operation._Environment.Daemon.Environment.NUR;
            }
        }
        public TLiens Liens
        {
            get
            {
                return this._Liens;
            }
        }
        public Instruction()
        {
            // Links the child list back to this instruction so children can reach their parent.
            this._Instructions.InstructionParent = this;
            // Gives each new instance a fresh id; XML deserialization then overwrites it through
            // the IdInsttruction setter.
            if (this._IdInsttruction == null)
                this._IdInsttruction = MagicNumber.CreateMagic();
        }
        public Instruction(string table) : this()
        {
            this._Table = table.ToLower().Trim();
        }

        /// <summary>
        /// Comparer avec une instructions
        /// </summary>
        /// <param name="Instr"></param>
        /// <returns></returns>
        public virtual bool CompareTo(Instruction Instr)
        {
            return AutoObject.StaticCompareTo(this, Instr) == 0;
        }

        public override string ToString()
        {
            return this.GetType().ToString() + " : Table (" + this._Table + ")";
        }

        /// <summary>
        /// Méthode de prise en compte de l'environement d'execution de l'opération
        /// </summary>
        /// <param name="Operation">Environement de l'opération</param>
        protected internal abstract void _WriteSql(Operation Operation, double Version, NoReturns NoReturns);
        protected internal abstract string _SqlQuery();
        /// <summary>
        /// Order matters: _Operation must be set first because ChampInterne(table) reads the schema
        /// through it. An empty table leaves _ChampInterne unset.
        /// </summary>
        protected virtual void _InitEnvironement(Operation Operation)
        {
            this._Operation = Operation;
            if (this._Table != "")
                this._ChampInterne = this.ChampInterne(this._Table);
        }


        /// <summary>
        /// Walks the child tree recursively and keeps the greatest value by enum order, locking
        /// each instruction while it is read. The walk returns NoCrypting at once if this
        /// instruction has it, or as soon as the running value becomes NoCrypting.
        /// </summary>
        public VNWCrypting GetSecurity()
        {
            lock (this)
            {
                if (this.Security == VNWCrypting.NoCrypting) return VNWCrypting.NoCrypting;
                VNWCrypting RetVal = this.Security;
                foreach (Instruction Inst in this._Instructions)
                {
                    VNWCrypting VInst = Inst.GetSecurity();
                    if (VInst > RetVal)
                    {
                        RetVal = VInst;
                        if (RetVal == VNWCrypting.NoCrypting) return VNWCrypting.NoCrypting;
                    }
                }
                return RetVal;
            }
        }

        /// <summary>
        /// An empty string is skipped silently. The row count is read by the
        /// ReadNbModifDataTraitment handler into ContextReturnData. Zero rows with
        /// _ErreurSiPasDeModif set raises 0x03000006, which the catch below wraps again as
        /// 0x01000005 with the SQL text.
        /// </summary>
        protected virtual void _Execute(string sql)
        {
            if (sql != "")
            {
                try
                {
                    SQLDirectReader SqlDirect = new SQLDirectReader(this._Operation._SqlConnection,
                        RepGestionSQL.TypeQuery.NonQuery, sql);
                    SqlDirect.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadNbModifDataTraitment);
                    SqlDirect.Execute(this._Operation._OperationProgressTraitment);
                    if ((int)SqlDirect.ContextReturnData == 0)
                    {
                        if (this._ErreurSiPasDeModif)
                            throw new UEG_Exception(0x03000006, sql);
                    }
                }
                catch (Exception Err)
                {
                    throw new UEG_Exception(Err, 0x01000005, sql);
                }
            }
        }

        /// <summary>
        /// Runs the statements in list order and stops at the first failure; earlier statements
        /// stay executed. The failure is wrapped with code 0 and the failing statement.
        /// </summary>
        protected virtual void _Execute(List<string> Sqls)
        {
            foreach (string Ordre in Sqls)
            {
                try
                {
                    this._Execute(Ordre);
                }
                catch (Exception Err)
                {
                    throw new UEG_Exception(Err, 0, Ordre);
                }
            }
        }
        /// <summary>
        /// Runs the statement built by the subclass in _SqlQuery.
        /// </summary>
        protected virtual void _Execute()
        {
            this._Execute(this._SqlQuery());
        }
        /// <summary>
        /// Vérifie l'état d'existence d'une entité en table
        /// </summary>
        /// <param name="no_interne">Numéro interne de l'entité à vérifier</param>
        /// <returns>True : Entité connu en table / False : Entité inconnu en table</returns>
        protected virtual bool _Exist(string no_interne)
        {
            IDbCommand SelectCmd = this._Operation._SqlConnection.CreateCommand();
            try
            {
                SelectCmd.CommandText = string.Format("SELECT count(*) " +
                    "FROM {0} WHERE {1} = '{2}'", this._Table, this._ChampInterne, EchapperSql(no_interne.Trim().ToLower()));
                return Convert.ToInt64(SelectCmd.ExecuteScalar()) == 1;
            }
            catch (Exception Err)
            {
                throw new UEG_Exception(Err, 0x01000003, SelectCmd.CommandText);
            }
        }

        /// <summary>
        /// Retourne le champ interne de la table de l'instruction
        /// </summary>
        /// <returns></returns>
        public virtual string ChampInterne()
        {
            return this._ChampInterne;
        }

        /// <summary>
        /// Returns the name of the first column of the table's primary key index, and throws when
        /// the schema has no such table.
        /// </summary>
        public virtual string ChampInterne(string table)
        {
            InfoTable ITable = this._Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(table.ToLower().Trim());
            if (ITable == null)
                throw new Exception(LoadPack.StringFormat("La table «{0}» recherchée dans ChampInterne est introuvable !", table));

            return ITable.Champs[ITable.ClePrimaire.Index[0]].Nom;
        }

        /// <summary>
        /// Keys are "NUR-LicenceID"; each marks that mappage table names have been loaded into
        /// _DicMapping for that pair.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected static Dictionary<string, bool> _DicNurMapping = new Dictionary<string, bool>();
        /// <summary>
        /// Keys are "table-NUR-LicenceID" for every table present in mappage; null means not loaded
        /// yet.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected static Dictionary<string, bool> _DicMapping = null;
        /// <summary>
        /// Guards both static dictionaries across threads; ClearBuffer, _ReturnRNoInterne and both
        /// TraitementMasseMappage overloads take it.
        /// </summary>
        [NonSerialized, XmlIgnore]
        protected static Mutex _Mutex = new Mutex();

        /// <summary>
        /// Drops both caches, so the next ChargerMappage reloads table names from the database.
        /// </summary>
        public static void ClearBuffer()
        {
            _Mutex.WaitOne();
            try
            {
                _DicNurMapping.Clear();
                _DicMapping = null;
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null stays null.
        /// </summary>
        private static string EchapperSql(string valeur)
        {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        protected virtual void _GestionMappage(string VNoInterne, string RNoInterne)
        {
            this._GestionMappage(VNoInterne, RNoInterne, this._Table);
        }
        /// <summary>
        /// Returns early when both numbers are equal. When no row exists for the table and sent
        /// number, one is inserted and the table key is added to _DicMapping, but only if that
        /// cache is already loaded. The UPDATE then always runs and must touch a row. Any error is
        /// rethrown as 0x01000005 carrying the last SQL text built.
        /// </summary>
        protected virtual void _GestionMappage(string VNoInterne, string RNoInterne, string table)
        {
            if (VNoInterne == RNoInterne) return;
            string SQLCmdStr = "";
            try
            {
                IDbCommand MappageCmd = this._Operation._SqlConnection.CreateCommand();
                this._LogInfos(LoadPack.StringFormat("Mappage du numéro {0} vers le numéro {1} de la table {2}", VNoInterne, RNoInterne, table));
                SQLCmdStr = string.Format("SELECT count(*) " +
                    "FROM mappage WHERE nomtable = '{0}' AND vno_interne = '{1}'", EchapperSql(table), EchapperSql(VNoInterne));

                MappageCmd.CommandText = SQLCmdStr;
                if (Convert.ToInt64(MappageCmd.ExecuteScalar()) == 0)
                {
                    SQLCmdStr = string.Format("INSERT INTO mappage (nomtable, vno_interne, rno_interne) VALUES('{0}', '{1}', '{2}')",
                        EchapperSql(table), EchapperSql(VNoInterne), EchapperSql(RNoInterne));
                    // Goes through _Execute, so zero inserted rows throws when Erreur is true.
                    this._Execute(SQLCmdStr);

                    Instruction._Mutex.WaitOne();
                    try
                    {
                        string key = string.Format("{0}-{1}-{2}", table, this.NUR, this._Operation._Environment.Daemon.Licence.LicenceID);
                        if (Instruction._DicMapping != null && !Instruction._DicMapping.ContainsKey(key))
                            Instruction._DicMapping.Add(key, true);
                    }
                    finally
                    {
                        Instruction._Mutex.ReleaseMutex();
                    }

                }

                SQLCmdStr = string.Format("UPDATE mappage SET rno_interne = '{0}' " +
                    "WHERE nomtable = '{1}'AND vno_interne = '{2}'", EchapperSql(RNoInterne), EchapperSql(table), EchapperSql(VNoInterne));

                MappageCmd.CommandText = SQLCmdStr;
                if (MappageCmd.ExecuteNonQuery() == 0)
                    throw new UEG_Exception(0x01000005, MappageCmd.CommandText);
            }
            catch (Exception Err)
            {
                throw new UEG_Exception(Err, 0x01000005, SQLCmdStr);
            }
        }

        /// <summary>
        /// Callers must already hold _Mutex, since this reads and fills the shared caches without
        /// locking. It loads the table names for the current NUR and licence once per pair. It
        /// returns true, meaning no mapping is needed, when the table has no mapping or when this
        /// instruction's own table name starts with '_'.
        /// </summary>
        protected bool ChargerMappage(string PTable)
        {
            string key = string.Format("{0}-{1}", this.NUR, this._Operation._Environment.Daemon.Licence.LicenceID);
            if (Instruction._DicMapping == null)
            {
                Instruction._DicMapping = new Dictionary<string, bool>();
                this._RechercheMapping(Instruction._DicMapping);
                Instruction._DicNurMapping.Add(key, true);
            }
            else if (!Instruction._DicNurMapping.ContainsKey(key))
            {
                this._RechercheMapping(Instruction._DicMapping);
                Instruction._DicNurMapping.Add(key, true);
            }

            string key2 = string.Format("{0}-{1}-{2}", PTable, this.NUR, this._Operation._Environment.Daemon.Licence.LicenceID);
            return (!Instruction._DicMapping.ContainsKey(key2) || (this.Table[0] == '_'));
        }

        /// <summary>
        /// Follows mapping chains through recursion: if sent number 5 maps to 9 and 9 maps to 12,
        /// the call returns "12". Each level takes the Mutex again on the same thread and releases
        /// it in its own finally. The values "null" and "%nil%" are returned unchanged without a
        /// query.
        /// </summary>
        public virtual string _ReturnRNoInterne(string champ, string VNoInterne, string Table)
        {
            Instruction._Mutex.WaitOne();
            try
            {
                if (this.ChargerMappage(Table))
                    return VNoInterne;

                if (VNoInterne != "null" && VNoInterne != "%nil%")
                {
                    IDbCommand MappageCmd = this._Operation._SqlConnection.CreateCommand();
                    try
                    {
                        // on recherche si il y a mappage
                        MappageCmd.CommandText = string.Format("SELECT rno_interne " +
                            "FROM mappage WHERE nomtable = '{0}' " +
                            "AND vno_interne = '{1}'", EchapperSql(Table), EchapperSql(VNoInterne));
                        object No_Interne = MappageCmd.ExecuteScalar();
                        if (No_Interne != null)
                            return this._ReturnRNoInterne(champ, No_Interne.ToString(), Table);
                        return VNoInterne;
                    }
                    catch (Exception Err)
                    {
                        throw new UEG_Exception(Err, 0x01000003, MappageCmd.CommandText);
                    }
                }
                else
                    return VNoInterne;
            }
            finally
            {
                Instruction._Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Loads every vno to rno pair of the table into memory once, then rewrites the number in
        /// field Champ of each object, skipping empty numbers. A repeated vno_interne makes dic.Add
        /// throw, which is wrapped as 0x01000003.
        /// </summary>
        protected void TraitementMasseMappage(string Table, string Champ, IEnumerable<IMasseMappableObject> Objs)
        {
            _Mutex.WaitOne();
            try
            {
                if (this.ChargerMappage(Table))
                    return;
                IDbCommand MappageCmd = this._Operation._SqlConnection.CreateCommand();
                try
                {
                    MappageCmd.CommandText = string.Format("SELECT rno_interne, vno_interne FROM mappage " +
                        "WHERE nomtable = '{0}'", EchapperSql(Table));
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    using (IDataReader Data = MappageCmd.ExecuteReader())
                        while (Data.Read())
                            dic.Add(Data.GetString(1), Data.GetString(0));

                    foreach (IMasseMappableObject Obj in Objs)
                    {
                        string n = Obj.GetNo(Champ);
                        if (n != "")
                            Obj.ChangeNo(Champ, this.RetourMapping(dic, n));
                    }
                }
                catch (Exception Err)
                {
                    throw new UEG_Exception(Err, 0x01000003, MappageCmd.CommandText);
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same bulk lookup keyed on this instruction's Table; it returns the input list itself
        /// when no mapping applies, and otherwise a new list in the same order.
        /// </summary>
        protected List<string> TraitementMasseMappage(List<string> Numeros)
        {
            _Mutex.WaitOne();
            try
            {
                if (this.ChargerMappage(Table))
                    return Numeros;
                IDbCommand MappageCmd = this._Operation._SqlConnection.CreateCommand();
                try
                {
                    MappageCmd.CommandText = string.Format("SELECT rno_interne, vno_interne FROM mappage " +
                        "WHERE nomtable = '{0}'", EchapperSql(Table));
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    using (IDataReader Data = MappageCmd.ExecuteReader())
                        while (Data.Read())
                            dic.Add(Data.GetString(1), Data.GetString(0));

                    List<string> ret = new List<string>();
                    foreach (string n in Numeros)
                        ret.Add(this.RetourMapping(dic, n));
                    return ret;
                }
                catch (Exception Err)
                {
                    throw new UEG_Exception(Err, 0x01000003, MappageCmd.CommandText);
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }




        /// <summary>
        /// Follows the chain in the in-memory map until a number has no entry, for example
        /// {"5":"9","9":"12"} turns "5" into "12".
        /// </summary>
        string RetourMapping(Dictionary<string, string> dicMappage, string No)
        {
            if (dicMappage.ContainsKey(No))
                return RetourMapping(dicMappage, dicMappage[No]);
            return No;
        }

        protected void _LogInfos(string Msg)
        {
            this._Operation._Environment.Daemon.Information(Msg);
        }
        protected void LogWarning(Exception Err)
        {
            this._Operation._Environment.Daemon.AddLogWarning(Err);
        }
        protected void LogError(Exception Err)
        {
            this._Operation._Environment.Daemon.AddLogError(Err);
        }

        public object Clone()
        {
            return AutoObject.StaticClone(this);
        }
        public object Clone(Hashtable Analyse)
        {
            return AutoObject.StaticClone(Analyse, this);
        }

        /// <summary>
        /// The other instruction is cloned and given this id so the ids never affect the
        /// comparison. Objects of other types are ordered by their full type name.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Instruction)
            {
                Instruction Inst = ((Instruction)(obj as Instruction).Clone());
                Inst._IdInsttruction = this._IdInsttruction;
                return AutoObject.StaticCompareTo(this, Inst);
            }
            else return this.GetType().ToString().CompareTo(obj.GetType().ToString());
        }
        public int CompareTo(Hashtable Analyse, object obj)
        {
            if (obj is Instruction)
            {
                Instruction Inst = ((Instruction)(obj as Instruction).Clone());
                Inst._IdInsttruction = this._IdInsttruction;
                return AutoObject.StaticCompareTo(Analyse, this, Inst);
            }
            else return this.GetType().ToString().CompareTo(obj.GetType().ToString());
        }


        /// <summary>
        /// Builds the operation-wide id index on first use from the operation's full instruction
        /// list, children included. An unknown id returns null.
        /// </summary>
        protected internal Instruction _RechIdInst(uint IdInsttruction)
        {
            Instructions LInst = this._DernierList();
            if (this._Operation._EspaceOperation._DicID == null)
            {
                this._Operation._EspaceOperation._DicID = new Dictionary<uint, Instruction>();
                this._ImplemanteDicID(LInst);
            }
            try { return this._Operation._EspaceOperation._DicID[IdInsttruction]; }
            catch { return null; }
        }

        /// <summary>
        /// Recursive; two instructions with the same id make Dictionary.Add throw.
        /// </summary>
        protected internal void _ImplemanteDicID(Instructions Instructions)
        {
            foreach (Instruction Ins in Instructions)
            {
                this._Operation._EspaceOperation._DicID.Add(Ins.IdInsttruction, Ins);
                if (Ins.Instructions.Count > 0)
                    this._ImplemanteDicID(Ins.Instructions);
            }
        }
        protected internal Instructions _DernierList()
        {
            return _Operation.Instructions;
        }



        /// <summary>
        /// Recherche des tables présentes dans la table de mappage
        /// </summary>
        /// <param name="DicMapping"></param>
        protected void _RechercheMapping(Dictionary<string, bool> DicMapping)
        {
            IDbCommand Cmd = this._Operation._SqlConnection.CreateCommand();
            Cmd.CommandText = "SELECT DISTINCT nomtable FROM mappage";
            IDataReader reader = null;
            try
            {
                reader = Cmd.ExecuteReader();
                while (reader.Read())
                {
                    string key = string.Format("{0}-{1}-{2}", reader.GetString(0), this.NUR, this._Operation._Environment.Daemon.Licence.LicenceID);
                    if (!DicMapping.ContainsKey(key))
                        DicMapping.Add(key, true);
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                reader = null;
            }
        }


        /// <summary>
        /// Builds one UPDATE per descending relation of the table, moving references in the child
        /// table from OldNo to NewNo on the first foreign index column. Relations whose name starts
        /// with "view", in any case, are skipped. For OldNo "12" and NewNo "40" a statement reads
        /// UPDATE child SET col = '40' WHERE col = '12'. An unknown table gives an empty list.
        /// </summary>
        public List<string> GenerationQuery(string table, string OldNo, string NewNo)
        {
            List<string> Instructs = new List<string>();
            InfoTable ITable = this._Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(table);
            if (ITable != null)
            {
                InfoTable ITableR;
                string q;
                foreach (DescriptionRelation Relation in ITable.RelationDescendante)
                    if (Relation.Name.Length < 4 || Relation.Name.Substring(0, 4).ToLower() != "view")
                    {
                        ITableR = this._Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(Relation.ForeignTable);
                        q = string.Format("UPDATE {0} SET {1} = '{2}' WHERE {1} = '{3}'", Relation.ForeignTable, ITableR.Champs[Relation.ForeignIndex[0]].Nom, EchapperSql(NewNo), EchapperSql(OldNo));
                        Instructs.Add(q);
                    }
            }
            return Instructs;
        }






        /// <summary>
        /// Ajout des mises à jours en cascade
        /// </summary>
        /// <param name="Ins"></param>
        protected void AddUpdate(IInstructionCascade Ins)
        {
            // Does nothing when this instruction is a cascade that refuses cascading. Otherwise
            // the UpDate bucket is created on first use, the instruction is marked as a replicator
            // instruction, and its cascading is stopped when the daemon runs in TLR mode before it
            // is queued.
            if (this is IInstructionCascade && !(this as IInstructionCascade).DoCascade()) return;
            if (!this._Operation._DicOperation.ContainsKey(TagOperation.UpDate))
                this._Operation._DicOperation.Add(TagOperation.UpDate, new Instructions());
            Ins.SetReplicateurInstruction();
            if (this._Operation._Environment.Daemon.IsTLR)
                Ins.StopCascade();
            this._Operation._DicOperation[TagOperation.UpDate].Add(Ins.GetInstruction());
        }
    }
}
