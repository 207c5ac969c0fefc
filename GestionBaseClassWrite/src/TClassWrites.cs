/*
 * Holds a typed list of TClassWrite records, loads it from SQL, and tracks whether it has changed
 * since a snapshot was taken. Records are also indexed by No_Interne in a dictionary, so adding a
 * record whose key is already present replaces the old one in place. A reference record,
 * _DonneeDeRef, is never in the list. It supplies the table name, alias, field list and join text
 * that ExecuteReader uses to build its SELECT. Each result row is cloned from that reference
 * record through Construction, and any collections gathered in ListSDs during the read are then
 * read in turn. ForceNew stores the current records in _ListeNoInitial, which IsCreateInstruction
 * later compares against the live list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using RepGestionSQL;

using TemplateObjet;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
	/// <summary>
	/// Non-generic base, so a collection can be handled without knowing its record type; most
	/// members are left to TClassWrites&lt;ClassWrite&gt;.
	/// </summary>
	public abstract class TClassWrites : CollectionBase, ITClassWrites
	{
        public abstract List<ChampTCW> ListChamps { get; }

        /// <summary>
        /// WHERE clause text that ExecuteReader places after the WHERE keyword as is; Read sets it.
        /// </summary>
        protected string _Conditions;

        /// <summary>
        /// Reader and connection holder for the load; GetConnection takes its connection from here,
        /// so it must be set before ExecuteReader runs.
        /// </summary>
        [NonClone]
        internal SQLDirectReader _Traitment;

        /// <summary>
        /// True whenever IsCreateInstruction reports added, removed or changed records.
        /// </summary>
        public bool Modifier
        {
            get { return this.IsCreateInstruction(); }
        }

        public abstract string Jointure
        {
            get;
            set;
        }

        public abstract Instruction Instruction
        {
            get;
        }

        public abstract bool IsCreateInstruction();
        public abstract bool IsChamp(string champ);
        public abstract Instructions InstructionWrite();

        public abstract string SqlChamp();

        public abstract string SqlJoin(string TableLien, string No_Lien, ref int Cpt);

        public abstract string SqlJoin(ref int Cpt);

        public abstract string GetNameTable();

		public abstract void ExecuteReader();

        public abstract void Construction(System.Data.IDataReader Reader, TemplateObjet.HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs);

        public abstract void Implementation(TClassWrites ClassWrites);

        public abstract void Read(string Conditions);

        public abstract string ReturnLien(string LienRef);

        public string Conditions
        {
            get { return this._Conditions; }
            set { this._Conditions = value; }
        }

        public SQLDirectReader Traitment
        {
            get { return this._Traitment; }
            set { this._Traitment = value; }
        }

        #region ITAliasTable Members

        public abstract string AliasTable
        {
            get;
            set;
        }

        public abstract string GetAliasTable();

        #endregion

        #region ITClassWrites Members
        public abstract string AddOn
        {
            get;
            set;
        }

        public abstract string AddJoin
        {
            get;
            set;
        }

        public abstract void ForceNew();
        public abstract bool IsGetModif();

        public abstract void AddClassWrite(TClassWrite ClassWrite, int Index);
        public abstract void AddClassWrite(TClassWrite ClassWrite);
        public abstract void RemoveClassWrite(TClassWrite ClassWrite);

        #endregion

        #region Clone Lecture IClone Members

        public abstract object CloneLecture();

        #endregion

        #region IClone Members

        public abstract object Clone (Hashtable Analyse);
        public abstract object Clone ();

        #endregion

        #region IComparable Members

        public abstract int CompareTo (Hashtable Analyse, object obj);
        public abstract int CompareTo(object obj);

        #endregion

        #region ITClassWrite Members

        /// <summary>
        /// Throws if Traitment has not been set, because the connection is read through it.
        /// </summary>
        public IDbConnection GetConnection()
        {
            return Traitment.SQLConnection;
        }

        #endregion

        /// <summary>
        /// Sorts the underlying list directly, so OnSet is not called; the key index maps keys to
        /// objects rather than positions and stays valid.
        /// </summary>
        public void Sort(System.Collections.IComparer Comparer)
        {
            InnerList.Sort(Comparer);
        }

        /// <summary>
        /// Cleared by Read before a load and set again only when ExecuteReader finishes; if the
        /// load throws, it stays false.
        /// </summary>
        protected bool _LectureTermier = true;
	}

	/// <summary>
	/// Generic collection restricted to one record type; the new() constraint lets it create its
	/// reference record and read clones.
	/// </summary>
	public class TClassWrites<ClassWrite> : TClassWrites where ClassWrite : TClassWrite, new()
	{
        /// <summary>
        /// Key index from No_Interne to record; records with a null or empty key are kept only in
        /// the list.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, ClassWrite> _ListeH = new Dictionary<string, ClassWrite>();

        /// <summary>
        /// Template record that stays out of the list; table, alias, join and SQL-building calls
        /// are forwarded to it.
        /// </summary>
        private ClassWrite _DonneeDeRef = new ClassWrite();

        /// <summary>
        /// Snapshot of the records as they were at the last ForceNew; null means no snapshot exists
        /// yet.
        /// </summary>
        [NonClone]
        protected internal TClassWrites<ClassWrite> _ListeNoInitial;

        #region ITAliasTable Members

        public override string AliasTable
        {
            get { return this._DonneeDeRef.AliasTable; }
            set { this._DonneeDeRef.AliasTable = value; }
        }

        /// <summary>
        /// Falls back to the table name when no alias is set, so SQL fragments always have a
        /// qualifier.
        /// </summary>
        public override string GetAliasTable()
        {
            if (this._DonneeDeRef.AliasTable.Length != 0)
                return this._DonneeDeRef.AliasTable;

            return this.GetNameTable();
        }

        #endregion

        #region ITClassWrites Members
        /// <summary>
        /// Stored in lowercase; a null value throws from ToLower.
        /// </summary>
        public override string AddOn
        {
            get { return this._DonneeDeRef.AddOn; }
            set { this._DonneeDeRef.AddOn = value.ToLower(); }
        }

        public override string AddJoin
        {
            get { return this._DonneeDeRef.AddJoin; }
            set { this._DonneeDeRef.AddJoin = value.ToLower(); }
        }

        public virtual ClassWrite DonneeDeRef
        {
            get { return this._DonneeDeRef; }
        }

        #endregion

        #region Jointure
        /// <summary>
        /// Stored in uppercase, unlike AddOn and AddJoin.
        /// </summary>
        public override string Jointure
        {
            get { return this._DonneeDeRef.Jointure; }
            set { this._DonneeDeRef.Jointure = value.ToUpper(); }
        }
        #endregion

        public override Instruction Instruction
        {
            get { return this._DonneeDeRef._Instruction; }
        }

        public override List<ChampTCW> ListChamps
        {
            get { return this._DonneeDeRef.ListChamps; }
        }

        #region Add & insert & remove & Indexation Membership

        /// <summary>
        /// A negative Index appends; a non-negative one inserts at that position, with the key
        /// rules of Insert.
        /// </summary>
        public override void AddClassWrite(TClassWrite x, int Index)
        {
            if (Index >= 0)
                this.Insert(Index, (ClassWrite)x);
            else
                this.Add((ClassWrite)x);
        }

        public override void AddClassWrite(TClassWrite x)
        {
            this.Add((ClassWrite)x);
        }

        public override void RemoveClassWrite(TClassWrite x)
        {
            this.Remove((ClassWrite)x);
        }

        public ClassWrite this[int index]
        {
            get { return (ClassWrite)this.List[index]; }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// Returns the list position for new records. When the key is already indexed, the old
        /// record is overwritten at its own position and 0 is returned. For example, adding a
        /// second record keyed "a" leaves Count unchanged.
        /// </summary>
        public virtual int Add(ClassWrite value)
        {
            int x = 0;

            if (value.No_Interne == null || value.No_Interne == "")
                x = this.List.Add(value);
            else
            {
                if (this._ListeH.ContainsKey(value.No_Interne))
                {
                    // Assigning through the indexer goes through OnSet, so the type check also
                    // applies to replacements.
                    this[this.IndexOf(this._ListeH[value.No_Interne])] = value;
                    this._ListeH[value.No_Interne] = value;
                }
                else
                {
                    x = this.List.Add(value);
                    this._ListeH.Add(value.No_Interne, value);
                }
            }

            return x;
        }

        public void Add(ClassWrite[] value)
        {
            foreach (ClassWrite x in value)
                this.Add(x);
        }

        public void Add(TClassWrites<ClassWrite> value)
        {
            foreach (ClassWrite x in value)
                this.Add(x);
        }

        public int IndexOf(ClassWrite value)
        {
            return this.List.IndexOf(value);
        }

        /// <summary>
        /// With a duplicate key, index is ignored and the existing record is replaced where it
        /// already sits.
        /// </summary>
        public void Insert(int index, ClassWrite value)
        {
            if (value.No_Interne == null || value.No_Interne == "")
                this.List.Insert(index, value);
            else
            {
                if (this._ListeH.ContainsKey(value.No_Interne))
                {
                    this[this.IndexOf(this._ListeH[value.No_Interne])] = value;
                    this._ListeH[value.No_Interne] = value;
                }
                else
                {
                    this.List.Insert(index, value);
                    this._ListeH.Add(value.No_Interne, value);
                }
            }
        }

        public void Remove(ClassWrite value)
        {
            // Records with a null or empty No_Interne are not indexed, so only the list is changed.
            if (value.No_Interne != null && value.No_Interne != "")
                this._ListeH.Remove(value.No_Interne);
            this.List.Remove(value);
        }

        /// <summary>
        /// Keeps the key index empty whenever the list is cleared; Implementation and CloneLecture
        /// depend on this before refilling.
        /// </summary>
        protected override void OnClearComplete()
        {
            this._ListeH.Clear();
            base.OnClearComplete();
        }

        public bool Contains(ClassWrite value)
        {
            return this.List.Contains(value);
        }

        /// <summary>
        /// CollectionBase calls these hooks for IList operations, so an object of the wrong type is
        /// rejected before the inner list changes.
        /// </summary>
        protected override void OnRemove(int index, object value)
        {
            if (!(value is ClassWrite))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}",
                    value.GetType().ToString(), this.GetType().ToString()));
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if (!(newValue is ClassWrite))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}",
                    newValue.GetType().ToString(), this.GetType().ToString()));
        }

        protected override void OnValidate(object value)
        {
            if (!(value is ClassWrite))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}",
                    value.GetType().ToString(), this.GetType().ToString()));
        }
        #endregion

        /// <summary>
        /// Returns false on an empty index without touching the argument. Otherwise the argument is
        /// trimmed and lowercased, and a missing key is reported as false through the caught lookup
        /// exception.
        /// </summary>
        public override bool IsChamp(string champ)
        {
            if (this._ListeH.Count == 0)
                return false;

            champ = champ.Trim().ToLower();
            try
            {
                ClassWrite x = this._ListeH[champ];
                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// With a snapshot, any of three conditions returns true: a current record whose key is
		/// absent from the snapshot, a record that reports its own change, or a snapshot key
		/// missing from the current list. For example, snapshot {a, b} against current {a} fails
		/// the second loop on b. Without a snapshot, any record at all counts as something to
		/// write.
		/// </summary>
		public override bool IsCreateInstruction()
		{
			if (this._ListeNoInitial != null)
			{
                foreach (ClassWrite x in this)
                    if (!this._ListeNoInitial.IsChamp(x.No_Interne) || x.IsCreateInstruction())
                        return true;

                foreach (ClassWrite x in this._ListeNoInitial)
                    if (!this.IsChamp(x.No_Interne))
                        return true;
			}
            else
                if (this.Count > 0)
                    return true;

            return false;
        }

        /// <summary>
        /// Takes a new snapshot and marks each record as new. The snapshot holds the same record
        /// objects, not copies, and the key index is rebuilt from the current list.
        /// </summary>
        public override void ForceNew()
        {
            if (this._ListeNoInitial != null)
                this._ListeNoInitial.Clear();
            else
                this._ListeNoInitial = new TClassWrites<ClassWrite>();

            this._ListeH.Clear();

            foreach (ClassWrite x in this)
            {
                this._ListeNoInitial.Add(x);
                x.ForceNew();
                if (x.No_Interne != null && x.No_Interne != "")
                    this._ListeH.Add(x.No_Interne, x);
            }
        }

        /// <summary>
        /// True as soon as any record reports IsGetModif; an empty list gives false.
        /// </summary>
        public override bool IsGetModif()
        {
            foreach (ITClassWrite x in this)
                if (x.IsGetModif())
                    return true;

            return false;
        }

        /// <summary>
        /// Same trimming and lowercasing as IsChamp, but it returns the record, or null when the
        /// key is not indexed.
        /// </summary>
        public ClassWrite RetClassWrite(string no_interne)
        {
            if (this._ListeH.Count == 0)
                return null;

            no_interne = no_interne.Trim().ToLower();
            if (this._ListeH.ContainsKey(no_interne))
                return this._ListeH[no_interne];
            else
                return null;
        }

        /// <summary>
        /// Collects one entry per record, in list order.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            Instructions x = new Instructions();

            foreach (TClassWrite ClassWrite in this)
                x.Add (ClassWrite.InstructionWrite());

            return x;
        }

        public override string SqlChamp()
        {
            return this._DonneeDeRef.SqlChamp();
        }

        public override string SqlJoin(string TableLien, string No_Lien, ref int Cpt)
        {
            return this._DonneeDeRef.SqlJoin(TableLien, No_Lien, ref Cpt);
        }

        public override string SqlJoin(ref int Cpt)
        {
            return this._DonneeDeRef.SqlJoin(ref Cpt);
        }

        public override string GetNameTable()
        {
            return this._DonneeDeRef.GetNameTable();
        }

        /// <summary>
        /// Replaces the whole content. Items are re-added one by one, so records that share a key
        /// collapse into the later one.
        /// </summary>
        public override void Implementation(TClassWrites ClassWrites)
        {
            this.Clear();
            foreach (TClassWrite x in ClassWrites)
                this.Add((ClassWrite)x);
        }

        public void Implementation(List<ClassWrite> ClassWrites)
        {
            this.Clear();
            foreach (ClassWrite x in ClassWrites)
                this.Add((ClassWrite)x);
        }

        /// <summary>
        /// Stores the conditions under the lock and then loads; ExecuteReader takes the same lock
        /// again for the query itself.
        /// </summary>
        public override void Read(string Conditions)
        {
            lock (this)
            {
                this._LectureTermier = false;
                this._Conditions = Conditions;
            }

            this.ExecuteReader();
        }

        public override string ReturnLien(string LienRef)
        {
            return _DonneeDeRef.ReturnLien(LienRef);
        }

        /// <summary>
        /// Each row becomes a read clone of the reference record that shares this collection's
        /// Traitment. It is added through Add, so a row whose key is already present replaces the
        /// earlier record.
        /// </summary>
        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            // Une ligne lue = un nouvel enregistrement, copie de lecture de la donnée de référence
            ClassWrite x = (ClassWrite)this._DonneeDeRef.CloneLecture();
            x.Traitment = this._Traitment;
            x.Construction(Reader, ListeChampRequete, ListSDs);
            this.Add(x);
        }

        /// <summary>
        /// Builds and runs one SELECT for this table, filling the list through Construction, then
        /// reads every collection collected in ListSDs with the same Traitment.
        /// </summary>
        public override void ExecuteReader()
        {
            lock (this)
            {
                string Table = GetNameTable();
                if (this.AliasTable.Length != 0)
                    Table += " AS " + this.AliasTable;
                // The field list can end in spaces or commas; they are trimmed when the SQL string
                // is assembled.
                string Champs = this._DonneeDeRef.BuildChampsSql(GetAliasTable());
                string Join = "";

                int Cpt = 1;

                // Only single-record members contribute fields and joins here; collection members
                // are not joined into this query. The first entry of ListChamps is passed as the
                // link field, so that list must not be empty.
                foreach (ITClassWrite CW in this._DonneeDeRef._ListClass)
                {
                    if (!(CW is ITClassWrites))
                    {
                        Champs += CW.SqlChamp();
                        Join += CW.SqlJoin(GetAliasTable(), this.ListChamps[0].Name.ToLower(), ref Cpt);
                    }
                }
                // AddJoin is inserted between the base table and the generated joins.
                Join = string.Format("{0} {1} {2}", Table, this.AddJoin, Join);

                IDbConnection Connection = GetConnection();

                // Cpt has counted the generated joins by now and is passed to the Geqo calls
                // before and after execution, so both see the same value.
                TClassWrite.GetGeqo(_Traitment, Connection);
                TClassWrite.SetGeqo(_Traitment, Connection, Cpt);

                string SQL = "SELECT " + Champs.TrimEnd(new char[] { ' ', ',' }) + " FROM " + Join + " WHERE " + this._Conditions;
                // An extra filter is ANDed in parentheses, so any OR inside it cannot widen the
                // main conditions.
                if (this.AddOn != "")
                    SQL += string.Format(" AND ({0})", this.AddOn);

                List<ITClassWrites> ListSDs = new List<ITClassWrites>();
                SQLDirectReader Reader = new SQLDirectReader(Connection, SQL);

                // Runs once per result. The field map is built once from the query text and reused
                // for every row; CancelCheck runs before the first row and before each later row.
                Reader.DatasTraitment += delegate(SQLDirectReader Lecteur, SQLReaderResult SqlDataResult)
                {
                    Lecteur.CancelCheck();
                    HashTableClone HT = this._DonneeDeRef.GetListeChampRequete(SqlDataResult.Query.Query);

                    while (SqlDataResult.DataReader.Read())
                    {
                        Lecteur.CancelCheck();
                        Construction(SqlDataResult.DataReader, HT, ListSDs);
                    }
                };

                Reader.Execute(this._Traitment);

                TClassWrite.RestaureGeqo(_Traitment, Connection, Cpt);

                // Iterated by index in case the list grows while nested collections are being
                // read.
                for (int i = 0; i < ListSDs.Count; i++)
                {
                    ListSDs[i].Traitment = this._Traitment;
                    this._Traitment.CancelCheck();
                    ListSDs[i].ExecuteReader();
                }

                this._LectureTermier = true;
            }
        }

        #region Clone IClone Members

        public override object Clone()
        {
            return AutoObject.StaticClone(this);
        }

        public override object Clone(Hashtable Analyse)
        {
            return AutoObject.StaticClone(Analyse, this);
        }

        #endregion

        #region IComparable Members

        public override int CompareTo(Hashtable Analyse, object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int CompareTo(object obj)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region Clone Lecture IClone Members

        /// <summary>
        /// Creates an instance of the runtime type, which therefore needs a parameterless
        /// constructor, and copies its fields by reflection. The walk up to, but not including,
        /// TClassWrites adds private fields declared on intermediate generic types, which GetFields
        /// on the runtime type does not return. Nested records are read-cloned, value types copied,
        /// strings cloned and other objects passed to AutoObject.StaticClone. Fields marked
        /// NonClone keep the defaults of the new instance.
        /// </summary>
        public override object CloneLecture()
        {
            Type t = this.GetType();
            TClassWrites<ClassWrite> o = (TClassWrites<ClassWrite>)Activator.CreateInstance(t);

            List<FieldInfo> ListChamp = new List<FieldInfo>(t.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
            for (Type b = t.BaseType; b != null && b != typeof(TClassWrites); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
                    if (f.IsPrivate)
                        ListChamp.Add(f);
            foreach (FieldInfo FieldPointeur in ListChamp)
            {
                object PointeurCopie = FieldPointeur.GetValue(this);
                if (PointeurCopie != null && PointeurCopie is ITClassWrite)
                {
                    if (FieldPointeur.GetCustomAttributes(typeof(NonClone), false).Length == 0)
                        FieldPointeur.SetValue(o, ((ITClassWrite)(PointeurCopie)).CloneLecture());
                } else
                    if (PointeurCopie != null && FieldPointeur.GetCustomAttributes(typeof(NonClone), false).Length == 0)
                        if (PointeurCopie.GetType().IsValueType)
                            FieldPointeur.SetValue(o, PointeurCopie);
                        else
                            if (PointeurCopie is string)
                                FieldPointeur.SetValue(o, ((string)PointeurCopie).Clone());
                            else
                                FieldPointeur.SetValue(o, AutoObject.StaticClone(PointeurCopie));
            }
            // Copied fields include the key index; it is replaced and the list cleared so that
            // items are re-added as read clones, which rebuilds the index from the clones.
            o._ListeH = new Dictionary<string, ClassWrite>();
            o.Clear();
            foreach (ClassWrite ClassWrite in this)
                o.Add((ClassWrite)ClassWrite.CloneLecture());

            // The snapshot is marked NonClone and skipped above, so it is rebuilt here from read
            // clones of its own records.
            if (this._ListeNoInitial != null)
            {
                o._ListeNoInitial = new TClassWrites<ClassWrite>();
                foreach (ClassWrite ClassWrite in this._ListeNoInitial)
                    o._ListeNoInitial.Add((ClassWrite)ClassWrite.CloneLecture());
            }

            return o;
        }

        #endregion

        #region Conversion en tableau
        /// <summary>
        /// Copies the references into a new list; the records themselves are shared.
        /// </summary>
        public List<ClassWrite> ToList()
        {
            List<ClassWrite> r = new List<ClassWrite>();
            foreach (ClassWrite x in this)
                r.Add(x);

            return r;
        }
        #endregion
    }

	/// <summary>
	/// Record collection for TThemeModele that adds no members of its own.
	/// </summary>
	public class TThemeModeles : TClassWrites<TThemeModele>
	{        
	}
}
