/*
 * Maps private fields of subclasses to the columns of one SQL table, loading rows into them and
 * turning their values back into insert or update instructions. The constructor finds column
 * fields by their three-character prefix, with the `_I_` field placed first as the row key.
 * ExecuteReader builds one SELECT from SqlChamp and SqlJoin, which recurse through linked single
 * objects. The reader callback fills each object through Construction and AutoRemplisage and
 * queues linked collections, which are then read by their own queries filtered on the parent key.
 * The static geqo methods share a cached PostgreSQL planner threshold under a mutex, raising it
 * around queries with many joined tables.
 */
namespace GestionBase.ClassWrite
{
	using System;
	using System.Data;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;

	using TemplateObjet;
	using RepCommon;
	using logger;
	using RepGestionSQL;
	using RepGestionBase;
	using RepGestionBase.Replication;

	public abstract class TClassWrite : ITClassWrite, IAutoObject, ICloneable, IComparable
	{
		/// <summary>
		/// Prefixes of the private instance fields that map to columns: `_C_` is plain, `_U_` is
		/// selected through UPPER(), `_I_` is the key; ListeDesChamps cuts the first three
		/// characters, so each prefix must stay three characters long.
		/// </summary>
		protected const string DebutChamp = "_C_";
		protected const string DebutUChamp = "_U_";
		protected const string DebutNoInterne = "_I_";

		/// <summary>
		/// Static, so one mutex guards Geqo_threshold for every instance and subclass on every
		/// thread.
		/// </summary>
		static System.Threading.Mutex _MutexGeqo = new System.Threading.Mutex();
		/// <summary>
		/// Cached server value of geqo_threshold; 0 means it has not been read yet, so GetGeqo
		/// queries the server once.
		/// </summary>
		public static int Geqo_threshold = 0;

		#region Instructions Rendered

		public class InstructionsRenderedEventArgs
		{
			public readonly Instructions RenderedInstructions;

			internal InstructionsRenderedEventArgs(Instructions RenderedInstructions)
			{
				this.RenderedInstructions = RenderedInstructions;
			}
		}

		public delegate void InstructionsRenderedEventHandler(TClassWrite Source, InstructionsRenderedEventArgs Args);

		/// <summary>
		/// Raised by OnInstructionsRenderer with the list a write just produced, after
		/// InstructionsToRender has been appended to it.
		/// </summary>
		public event InstructionsRenderedEventHandler InstructionsRendered;

		#endregion

		public delegate void PTClassWrite(TClassWrite ClassWrite);

		/// <summary>
		/// Passed to InstructionInsert for new rows; AutoClean clears the Liens of each entry
		/// before every write.
		/// </summary>
		protected internal AutoCalCul[] _AutoCalCul = new AutoCalCul[0];

		/// <summary>
		/// Instructions de sélection à rendre
		/// </summary>
		public Instructions InstructionsToRender;

		/// <summary>
		/// Provoque la réécriture des instructions SQL
		/// </summary>
		protected internal bool _Modifier = false;
		/// <summary>
		/// Liste des champs de la table SQL correspondant à la classe héritant de TWrite
		/// </summary>
		protected internal List<ChampTCW> _ListChamps;

		/// <summary>
		/// Last instruction built by InstructionWrite, or null when the last call found nothing to
		/// write.
		/// </summary>
		protected internal Instruction _Instruction = null;

		/// <summary>
		/// Linked objects held in fields not marked NonReaded; marked NonClone, so every clone
		/// method rebuilds it from the copy's own fields.
		/// </summary>
		[NonClone]
		protected internal List<ITClassWrite> _ListClass;

		/// <summary>
		/// Linked collections found while rows are read; ExecuteReader empties it before a query
		/// and reads each entry after that query.
		/// </summary>
		protected internal List<ITClassWrites> _TListSDs = new List<ITClassWrites>();

		[NonClone]
		internal SQLDirectReader _Traitment = null;

		[NonClone]
		private Type _Type;

		[NonClone]
		private FieldInfo _No_FieldInfo;

		[NonClone]
		private FieldInfo[] _ListeFieldInfos;

		/// <summary>
		/// WHERE text that ExecuteReader inserts into the SELECT exactly as given.
		/// </summary>
		private string _Conditions = "";

		public RepGestionSQL.SQLDirectReader Traitment
		{
			get
			{
				return _Traitment;
			}
			set
			{
				_Traitment = value;
			}
		}

		#region constructeur/helper

		/// <summary>
		/// Order matters: the field list must exist before the two scans below use it, and
		/// _No_FieldInfo relies on _ListChamps[0] being the `_I_` field. Subclass field
		/// initializers run before this body, so linked objects created there are already in place
		/// when GetITClassWrite reads them. With no `_I_` field, the lookup yields null and
		/// No_Interne throws.
		/// </summary>
		public TClassWrite()
		{
			_Type = this.GetType();

			_ListeFieldInfos = _Type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

			_ListChamps = ListeDesChamps();

			_ListClass = GetITClassWrite();

			_No_FieldInfo = _Type.GetField(DebutNoInterne + _ListChamps[0].Name, BindingFlags.NonPublic | BindingFlags.Instance);
		}

		/// <summary>
		/// With alias "t", a plain field Nom and an upper field Code, the result is "t.nom,
		/// UPPER(t.code), "; the trailing comma and space are removed by ExecuteReader.
		/// </summary>
		protected internal string BuildChampsSql(string Alias)
		{
			string Champs = "";

			for (int i = 0; i < _ListChamps.Count; i++)
			{
				if (_ListChamps[i].Upper)
					Champs += string.Format("UPPER({0}.{1}), ", Alias, _ListChamps[i].Name.ToLower());
				else
					Champs += string.Format("{0}.{1}, ", Alias, _ListChamps[i].Name.ToLower());
			}

			return Champs;
		}

		/// <summary>
		/// A field with the `_I_` prefix is inserted at index 0 while the others are appended, so
		/// the key column is always first in the list.
		/// </summary>
		public List<ChampTCW> ListeDesChamps()
		{
			List<ChampTCW> Liste = new List<ChampTCW>();

			foreach (FieldInfo fi in _ListeFieldInfos)
			{
				if (fi.Name.Substring(0, 3) == DebutChamp)
					Liste.Add(new ChampTCW(fi.Name.Substring(3), fi));

				if (fi.Name.Substring(0, 3) == DebutUChamp)
					Liste.Add(new ChampTCW(fi.Name.Substring(3), fi, true));
				else if (fi.Name.Substring(0, 3) == DebutNoInterne)
					Liste.Insert(0, new ChampTCW(fi.Name.Substring(3), fi));
			}

			return Liste;
		}
		#endregion

		private string _AliasTable = "";

		private string _Jointure = "LEFT";
		public Instruction Instruction
		{
			get
			{
				return _Instruction;
			}
		}

		public virtual string AddOn
		{
			get
			{
				return _AddOn;
			}
			set
			{
				_AddOn = value.ToLower();
			}
		}

		private string _AddJoin = "";

		private string _AddOn = "";

		public virtual string Jointure 
		{
			get
			{
				return _Jointure;
			}
			set
			{
				_Jointure = value.ToUpper();
			}
		}

		public virtual string AliasTable
		{
			get
			{
				return _AliasTable;
			}
			set
			{
				_AliasTable = value.ToLower();
			}
		}

		public virtual string AddJoin
		{
			get
			{
				return _AddJoin;
			}
			set
			{
				_AddJoin = value.ToLower();
			}
		}
		
		public List<ChampTCW> ListChamps
		{
			get
			{
				return _ListChamps;
			}
		}

		/// <summary>
		/// Reads the key field by reflection and casts it to string, so the `_I_` field must be a
		/// string.
		/// </summary>
		public virtual string No_Interne
		{
			get
			{
				if (_No_FieldInfo != null)
				{
					return (string)_No_FieldInfo.GetValue(this);
				}
				else
					throw new UEG_Exception((int)RepCommon.TError.NullReferenceException, new object[] { _Type.ToString() });
			}
		}

		public virtual string Champ_No_Interne
		{
			get
			{
				return _No_FieldInfo.Name.Substring(DebutNoInterne.Length);
			}
		}

		public bool Modifier
		{
			get
			{
				return _Modifier;
			}
		}

		public string Conditions
		{
			get
			{
				return _Conditions;
			}
			set
			{
				_Conditions = value;
			}
		}

		public override string ToString()
		{
			string Retour = "ClassWrite : no_interne = " + this.No_Interne.ToString() + " eventadd : ";

			if (InstructionsRendered == null)
				Retour += "no";
			else
				Retour += "yes";

			return Retour;
		}

		#region SQL Instructions

		/// <summary>
		/// True when this object or any linked object, checked recursively, has _Modifier set.
		/// </summary>
		public virtual bool IsGetModif()
		{
			if (_Modifier == true)
				return true;

			foreach (ITClassWrite CW in _ListClass)
			{
				if (CW.IsGetModif())
					return true;
			}

			return false;
		}

		/// <summary>
		/// An empty key means the row does not exist yet and must be inserted. A null key throws.
		/// Otherwise linked objects are asked in turn, recursively.
		/// </summary>
		public virtual bool IsCreateInstruction()
		{
			if (No_Interne == null)
				throw new UEG_Exception((int)TError.Ins_No_Interne);
			
			if (_Modifier || No_Interne.Length == 0)
				return true;

			foreach (ITClassWrite CW in _ListClass)
			{
				if (CW != null && CW.IsCreateInstruction())
					return true;
			}

			return false;
		}

		/// <summary>
		/// Drops the first character of the runtime type name and lowercases the rest, e.g.
		/// TThemeModele gives "thememodele".
		/// </summary>
		public virtual string GetNameTable()
		{
			return _Type.Name.Substring(1).ToLower();
		}

		public virtual void AutoClean()
		{
			foreach (AutoCalCul AutoCC in _AutoCalCul)
			{
				AutoCC.Liens.Clear();
			}
		}

		/// <summary>
		/// Builds an insert when the key is empty and an update otherwise; the update adds the key
		/// column to its own fields. When an instruction is built, instructions from linked objects
		/// are nested inside it. Otherwise they go straight into the returned set.
		/// </summary>
		public virtual Instructions InstructionWrite()
		{
			AutoClean();

			Instructions Set = new Instructions();
			if (IsCreateInstruction())
			{
				Fields Fields = new Fields();

				AutoFields(Fields);

				Instruction I = null;
				
				// Si on doit créer la table principale
				if (No_Interne.Length == 0)
				{
					I = new InstructionInsert(GetNameTable(), Fields, _AutoCalCul);
				}
				else
				{
					Fields.Add(new Field(this._ListChamps[0].Name, No_Interne));
					I = new InstructionUpdate(GetNameTable(), Fields, No_Interne);
				}

                this._Instruction = I;

				Set.Add(I);
				OnInstructionsRenderer(I.Instructions);
				InsertList(I.Instructions);
			}
			else
			{
                this._Instruction = null;
				OnInstructionsRenderer(Set);
				InsertList(Set);
			}

			return Set;
		}

		/// <summary>
		/// Appends InstructionsToRender before raising the event, so handlers see the full list.
		/// </summary>
		public void OnInstructionsRenderer(Instructions List)
		{
            if (InstructionsToRender != null)
            {
                List.Add(InstructionsToRender);
            }

			if (InstructionsRendered != null)
				InstructionsRendered(this, new InstructionsRenderedEventArgs(List));
		}

		/// <summary>
		/// Uses fields not marked NonWrited, which differs from _ListClass (filtered by NonReaded).
		/// A NonReaded object can still be written, and a NonWrited one can still be read. Field
		/// values are read now, so reassigned members are included.
		/// </summary>
		protected void InsertList(Instructions Instructions)
		{
			List<ITClassWrite> TCWList = new List<ITClassWrite>();

			foreach (FieldInfo fi in _ListeFieldInfos)
			{
				if (fi.GetValue(this) is ITClassWrite && fi.GetCustomAttributes(typeof(NonWrited), false).Length == 0)
					TCWList.Add(fi.GetValue(this) as ITClassWrite);
			}
			foreach (ITClassWrite CW in TCWList)
			{
				if (CW.IsCreateInstruction())
					Instructions.Add(CW.InstructionWrite());
			}
		}
		#endregion

		/// <summary>
		/// Clears the modified flag on this object and, recursively, on every object in _ListClass.
		/// </summary>
		public void ForceNew()
		{
			this._Modifier = false;
			foreach (ITClassWrite Cw in _ListClass)
			{
				Cw.ForceNew();
			}
		}

		#region Travail sur les champs
		/// <summary>
		/// Fields are only filled while the key is empty, so once a row has set the key, later rows
		/// do not overwrite it. Each linked collection gets a condition on this key and is queued
		/// once. For key O'B, collection alias "c" and key column No_X, the condition is "c.No_X =
		/// 'O''B'". Linked single objects fill themselves from the same row.
		/// </summary>
		public virtual void Construction(IDataReader Reader, TemplateObjet.HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
		{
			string Valeur = this.No_Interne;

			if (Valeur == null || Valeur == "")
			{
				AutoRemplisage(Reader, ListeChampRequete);
			}

			foreach (ITClassWrite CW in _ListClass)
			{
				if (CW is ITClassWrites)
				{
					if (ListSDs.IndexOf(CW as ITClassWrites) < 0 && this.No_Interne != "" && this.No_Interne != "%nil%")
					{
						(CW as ITClassWrites).Conditions = String.Format("{2}.{1} = '{0}'", this.No_Interne.Replace("'", "''"), this._ListChamps[0].Name, CW.GetAliasTable());
						ListSDs.Add(CW as ITClassWrites);
					}
				}
				else
				{
					CW.Construction(Reader, ListeChampRequete, ListSDs);
				}
			}
		}

		/// <summary>
		/// "%nil%" is the marker AutoRemplisage stores for a NULL string, so a NULL key counts as
		/// not read.
		/// </summary>
		public bool ReadOk()
		{
			return No_Interne != null && No_Interne != "" && No_Interne != "%nil%";
		}

		/// <summary>
		/// Maps each selected expression, uppercased and trimmed, to its position. For example,
		/// "SELECT t.a, UPPER(t.b) FROM x" gives T.A → 0 and UPPER(T.B) → 1. Only the text before
		/// the first FROM is used.
		/// </summary>
		protected internal HashTableClone GetListeChampRequete(string SqlRequete)
		{
			string RqReduite = SqlRequete.ToUpper();
			
			RqReduite = RqReduite.Substring(0, RqReduite.ToUpper().IndexOf("FROM"));
			RqReduite = RqReduite.Remove(0, "SELECT".Length);

			string[] Champs = RqReduite.Split(new char[]{','});

			HashTableClone Hash = new HashTableClone();
			
			int i = 0;
			foreach (string S in Champs)
			{
				Hash.Add(S.Trim(), i);
				i++;
			}

			return Hash;
		}

		/// <summary>
		/// Tries the plain alias.column key first; if that lookup throws, it tries the UPPER(...)
		/// form, matching the two shapes BuildChampsSql emits.
		/// </summary>
		public int GetIndex(string Donnee, HashTableClone ListeChampRequete)
		{
			string D = this.GetAliasTable() + "." + Donnee;
			try
			{
				return (int)ListeChampRequete[D.ToUpper()];
			}
			catch
			{
				return (int)ListeChampRequete[string.Format("UPPER({0})", D.ToUpper())];
			}
		}

		/// <summary>
		/// A NULL string becomes "%nil%" and a NULL date becomes DateTime.MinValue; the other types
		/// are read without a NULL check. A field of any other type throws MethodeInconnue.
		/// </summary>
		protected virtual void AutoRemplisage(IDataReader Reader, HashTableClone ListeChampRequete)
		{
			foreach (ChampTCW CTCW in _ListChamps)
			{
				FieldInfo fi = CTCW.FieldInfo;
				int Index = GetIndex(CTCW.Name, ListeChampRequete);

				if (fi != null)
				{
					
					if (fi.FieldType == typeof(string))
					{
						string S = Reader.IsDBNull(Index) ? null : Convert.ToString(Reader.GetValue(Index));
						if (S == null)
							S = "%nil%";

						fi.SetValue(this, S);
					}
					else if (fi.FieldType == typeof(int))
					{
						fi.SetValue(this, Reader.GetInt32(Index));
					}
					else if (fi.FieldType == typeof(long))
					{
						fi.SetValue(this, Reader.GetInt64(Index));
					}
					else if (fi.FieldType == typeof(decimal))
					{
						fi.SetValue(this, Reader.GetDecimal(Index));
					}
                    else if (fi.FieldType == typeof(TimeSpan))
                    {
                        fi.SetValue(this, (TimeSpan)Reader.GetValue (Index));
                    }
					else if (fi.FieldType == typeof(DateTime))
					{
						if (!(Reader.IsDBNull(Index)))
							fi.SetValue(this, Reader.GetDateTime(Index));
						else
							fi.SetValue(this, DateTime.MinValue);
					}
					else if (fi.FieldType == typeof(short))
					{
						fi.SetValue(this, Reader.GetInt16(Index));
					}
					else if (fi.FieldType == typeof(byte))
					{
						fi.SetValue(this, Reader.GetByte(Index));
					}
					else if (fi.FieldType == typeof(bool))
					{
						fi.SetValue(this, Reader.GetBoolean(Index));
					}
					else if (fi.FieldType == typeof(double))
					{
						fi.SetValue(this, Reader.GetDouble(Index));
					}
					else if (fi.FieldType == typeof(float))
					{
						fi.SetValue(this, Reader.GetFloat(Index));
					}
					else if (fi.FieldType == typeof(TypeQuarantaine))
					{
						fi.SetValue(this, (TypeQuarantaine)Reader.GetInt32(Index));
					}
					else
						throw new UEG_Exception((int)TError.MethodeInconnue);
				}
			}
		}

		public virtual void AutoFields(Fields fields)
		{
			this.AutoFields(fields, _ListChamps);
		}

		/// <summary>
		/// Converts each column field to the text a Field holds. A null value stays null, and
		/// DateTime.MinValue becomes "%nil%", the reverse of AutoRemplisage. Doubles, floats,
		/// decimals, times and dates go through StringSQL formatting, and TypeQuarantaine is
		/// written as its integer value.
		/// </summary>
		protected internal void AutoFields(Fields fields, List<ChampTCW> ListeChamps)
		{
			foreach (ChampTCW CTCW in ListeChamps)
			{
				FieldInfo fi = CTCW.FieldInfo;

				if (fi != null)
				{
					if (fi.GetValue(this) == null)
					{
						fields.Add(new Field(CTCW.Name, (string)null));
					}
					else if (fi.FieldType == typeof(string))
					{
						fields.Add(new Field(CTCW.Name, (string)fi.GetValue(this)));
					}
					else if (fi.FieldType == typeof(int))
					{
						fields.Add(new Field(CTCW.Name, fi.GetValue(this).ToString()));
					}
					else if (fi.FieldType == typeof(long))
					{
						fields.Add(new Field(CTCW.Name, fi.GetValue(this).ToString()));
					}
					else if (fi.FieldType == typeof(short))
					{
						fields.Add(new Field(CTCW.Name, fi.GetValue(this).ToString()));
					}
					else if (fi.FieldType == typeof(byte))
					{
						fields.Add(new Field(CTCW.Name, fi.GetValue(this).ToString()));
					}
					else if (fi.FieldType == typeof(bool))
					{
						fields.Add(new Field(CTCW.Name, fi.GetValue(this).ToString()));
					}
					else if (fi.FieldType == typeof(double))
					{
						fields.Add(new Field(CTCW.Name, StringSQL.FormatSQLDouble((double)fi.GetValue(this))));
					}
					else if (fi.FieldType == typeof(decimal))
					{
						fields.Add(new Field(CTCW.Name, StringSQL.FormatSQLDecimal((decimal)fi.GetValue(this))));
					}
                    else if (fi.FieldType == typeof(TimeSpan))
                    {
                        fields.Add(new Field(CTCW.Name, StringSQL.FormatSQLTime((TimeSpan)fi.GetValue(this))));
                    }
					else if (fi.FieldType == typeof(DateTime))
					{
						DateTime DT = (DateTime)fi.GetValue(this);

						if (DT == DateTime.MinValue)
							fields.Add(new Field(CTCW.Name, "%nil%"));
						else
							fields.Add(new Field(CTCW.Name, StringSQL.FormatSQLDateTime(DT)));
					}
					else if (fi.FieldType == typeof(float))
					{
						fields.Add(new Field(CTCW.Name, StringSQL.FormatSQLDouble((float)fi.GetValue(this))));
					}
					else if (fi.FieldType == typeof(TypeQuarantaine))
					{
						fields.Add(new Field(CTCW.Name, ((int)(fi.GetValue(this))).ToString()));
					}
					else
						throw new UEG_Exception((int)TError.MethodeInconnue);
				}
			}
		}

		/// <summary>
		/// Collects every field currently holding an ITClassWrite and not marked NonReaded; this
		/// fills _ListClass.
		/// </summary>
		protected List<ITClassWrite> GetITClassWrite()
		{
			List<ITClassWrite> Liste = new List<ITClassWrite>();
			foreach (FieldInfo fi in _ListeFieldInfos)
			{
				if (fi.GetValue(this) is ITClassWrite && fi.GetCustomAttributes(typeof(NonReaded), false).Length == 0)
					Liste.Add(fi.GetValue(this) as ITClassWrite);
			}

			return Liste;
		}		
		#endregion

		#region Instructions Select

		/// <summary>
		/// Créer la liste des champs, dont ceux des classes liées
		/// </summary>
		public virtual string SqlChamp()
		{
			// Adds the columns of linked single objects recursively; collections are left out
			// because they are read by separate queries.
			string Source = BuildChampsSql(GetAliasTable());

			foreach (ITClassWrite CW in _ListClass)
			{
				if (!(CW is ITClassWrites))
					Source += CW.SqlChamp();
			}

			return Source;
		}

		/// <summary>
		/// Gives the column used to join to the parent: LienRef in lowercase if this table has a
		/// column of that name, otherwise this table's own key column.
		/// </summary>
		public string ReturnLien(string LienRef)
		{
			foreach (ChampTCW CTCW in _ListChamps)
			{
				if (CTCW.Name.ToLower() == LienRef.ToLower())
					return LienRef.ToLower();
			}
			return this._ListChamps[0].Name.ToLower();
		}

		/// <summary>
		/// Cpt counts the tables in the statement for the geqo check. For parent alias "p", link
		/// No_P and a type TEnfant with no alias, the result is "LEFT JOIN enfant ON(p.no_p =
		/// enfant.no_p) ". A non-empty AddOn replaces that ON condition, and linked objects join on
		/// this table's key.
		/// </summary>
		public virtual string SqlJoin(string TableLien, string No_Lien, ref int Cpt)
		{
			string Table = GetNameTable();
			if (_AliasTable.Length != 0)
				Table += " AS " + _AliasTable;
			string Join = "";
			string AddOn = "";

			if (_AddOn == "")
			{
				AddOn = string.Format("{0}.{1} = {2}.{1}", TableLien, this.ReturnLien(No_Lien), this.GetAliasTable());
			}
			else
			{
				AddOn = _AddOn;
			}

			Join = String.Format("{1} JOIN {0} ON({2}) ", Table, _Jointure, AddOn);

			Cpt++;
			foreach (ITClassWrite CW in _ListClass)
			{
				if (!(CW is ITClassWrites))
					Join += CW.SqlJoin(GetAliasTable(), this._ListChamps[0].Name.ToLower(), ref Cpt);
			}

			return Join;
		}

		/// <summary>
		/// Root form with no ON clause; it also counts itself in Cpt and appends the joins of its
		/// linked objects.
		/// </summary>
		public virtual string SqlJoin(ref int Cpt)
		{
			string Table = GetNameTable();
			if (_AliasTable.Length != 0)
				Table += " AS " + _AliasTable;
			string Join = String.Format("{0} ", Table);

			Cpt++;
			foreach (ITClassWrite CW in _ListClass)
			{
				if (!(CW is ITClassWrites))
					Join += CW.SqlJoin(GetAliasTable(), this._ListChamps[0].Name.ToLower(), ref Cpt);
			}

			return Join;
		}
		
		/// <summary>
		/// Cpt starts at 1 for the root table and grows with each join. The threshold is read and
		/// raised before the query and restored after it. The queued collections then run one after
		/// another on the same Traitment, with a cancel check before each one.
		/// </summary>
		public virtual void ExecuteReader()
		{
			lock (this)
			{
				string Table = GetNameTable();
				if (_AliasTable.Length != 0)
					Table += " AS " + _AliasTable;
				string Champs = this.BuildChampsSql(GetAliasTable());
				string Join = "";

				int Cpt = 1;

				foreach (ITClassWrite CW in _ListClass)
				{
					if (!(CW is ITClassWrites))
					{
						Champs += CW.SqlChamp();
						Join += CW.SqlJoin(GetAliasTable(), this._ListChamps[0].Name.ToLower(), ref Cpt);
					}
				}
				Join = string.Format("{0} {1} {2}", Table, this._AddJoin, Join);

				IDbConnection Connection = GetConnection();

				GetGeqo (_Traitment, Connection);
				SetGeqo(_Traitment, Connection, Cpt);

				// AddOn, when set, is ANDed to the conditions in parentheses.
				string SQL = "SELECT " + Champs.TrimEnd(new char[] { ' ', ',' }) + " FROM " + Join + " WHERE "  + this._Conditions;
				if (this.AddOn != "")
				{
					SQL += string.Format(" AND ({0})", this.AddOn);
				}
				SQLDirectReader Reader = null;

				Reader = new SQLDirectReader(Connection, SQL);

				Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Read_DatasTraitment);

				// Cleared here because Read_DatasTraitment fills it while Execute runs.
				this._TListSDs.Clear();		

				Reader.Execute(this._Traitment);

				RestaureGeqo (_Traitment, Connection, Cpt);

				for (int i = 0; i < this._TListSDs.Count; i++)
				{
					((ITClassWrite)this._TListSDs[i]).Traitment = this._Traitment;
					this._Traitment.CancelCheck();
					((ITClassWrite)this._TListSDs[i]).ExecuteReader();
				}
			}
		}

		/// <summary>
		/// Traitment must be set before a read, or this dereferences null.
		/// </summary>
		public IDbConnection GetConnection()
		{
			return this.Traitment.SQLConnection;
		}

		/// <summary>
		/// The column positions are rebuilt from the query text that was actually run, then
		/// Construction runs once per row. A cancel check is made before each row.
		/// </summary>
		protected void Read_DatasTraitment(SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			Reader.CancelCheck();
			HashTableClone HT = GetListeChampRequete(SqlDataResult.Query.Query);

			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Construction(SqlDataResult.DataReader, HT, this._TListSDs);
			}
		}
		#endregion

		/// <summary>
		/// ExecuteReader takes the same lock again; Monitor locks are reentrant, so the nested lock
		/// does not block.
		/// </summary>
		public virtual void Read(string Conditions)
		{
			lock (this)
			{
				this._Conditions = Conditions;
			}

			ExecuteReader();
		}

		/// <summary>
		/// The alias when one is set, otherwise the table name; column references and join
		/// conditions use this value.
		/// </summary>
		public virtual string GetAliasTable()
		{
			if (_AliasTable.Length != 0)
			{
				return _AliasTable;
			}

			return GetNameTable();
		}

		/// <summary>
		/// Only queries the server while the cached value is 0. Because it runs under the mutex,
		/// concurrent first calls do not both query it.
		/// </summary>
		public static void GetGeqo(ProgressTraitment Source, IDbConnection Connextion)
		{
			_MutexGeqo.WaitOne();
			try
			{
				if (Geqo_threshold == 0)
				{
					SQLDirectReader Reader = new SQLDirectReader(Connextion, "SHOW geqo_threshold");

					Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
					    delegate(SQLDirectReader Lecteur, SQLReaderResult SqlDataResult)
					    {
                            if (SqlDataResult.DataReader.Read())
							{
								Geqo_threshold = int.Parse(SqlDataResult.DataReader.GetString(0));
							}
						}
					);

					Reader.Execute(Source);
				}
			}
			finally
			{
				_MutexGeqo.ReleaseMutex();
			}
		}


		/// <summary>
		/// When the join count exceeds the cached threshold, sets the session value to Cpt + 5. For
		/// example, cached 12 and Cpt 14 send SET geqo_threshold = 19. The cached value changes
		/// only if the SET returns a row.
		/// </summary>
		public static void SetGeqo(ProgressTraitment Source, IDbConnection Connextion, int Cpt)
		{
			_MutexGeqo.WaitOne();
			try
			{
				if (Cpt > Geqo_threshold)
				{
					SQLDirectReader Reader = new SQLDirectReader(Connextion, String.Format("SET geqo_threshold = {0}", Cpt + 5));

					Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                        delegate(SQLDirectReader Lecteur, SQLReaderResult SqlDataResult)
                        {
						    if (SqlDataResult.DataReader.Read())
							{
								Geqo_threshold = SqlDataResult.DataReader.GetInt32(0);
							}
						}
					);

					Reader.Execute(Source);
				}
			}
			finally
			{
				_MutexGeqo.ReleaseMutex();
			}
		}

		/// <summary>
		/// Sends the cached threshold back to the server under the same condition as SetGeqo,
		/// undoing its change after the query.
		/// </summary>
		public static void RestaureGeqo(ProgressTraitment Source, IDbConnection Connextion, int Cpt)
		{
			_MutexGeqo.WaitOne();
			try
			{
				if (Cpt > Geqo_threshold)
				{
					SQLDirectReader Reader = new SQLDirectReader(Connextion, String.Format("SET geqo_threshold = {0}", Geqo_threshold));

					Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
						delegate(SQLDirectReader Lecteur, SQLReaderResult SqlDataResult)
						{
							if (SqlDataResult.DataReader.Read())
							{
								Geqo_threshold = SqlDataResult.DataReader.GetInt32(0);
							}
						}
					);

					Reader.Execute(Source);
				}
			}
			finally
			{
				_MutexGeqo.ReleaseMutex();
			}
		}

		/// <summary>
		/// Deep copy through AutoObject; _ListClass is rebuilt from the copy's fields so it points
		/// at the cloned linked objects.
		/// </summary>
		public virtual object Clone()
		{
			TClassWrite TW = (TClassWrite)AutoObject.StaticClone(this);
			TW._ListClass = TW.GetITClassWrite();

			return TW;
		}

		/// <summary>
		/// Shallow copy whose linked-object fields are replaced by their own CloneLecture copies.
		/// Other fields, such as the field lists, are shared with the original. _ListClass is
		/// rebuilt from the new copies, skipping NonReaded ones.
		/// </summary>
		public virtual object CloneLecture()
		{
			TClassWrite Retour = (TClassWrite)MemberwiseClone();
			Retour._ListClass = new List<ITClassWrite>();

			foreach (FieldInfo FI in _ListeFieldInfos)
			{
				if (FI.GetValue(this) is ITClassWrite)
				{
					FI.SetValue(Retour, (FI.GetValue(this) as ITClassWrite).CloneLecture());

					if (FI.GetCustomAttributes(typeof(NonReaded), false).Length == 0)
						Retour._ListClass.Add(FI.GetValue(Retour) as ITClassWrite);
				}
			}

			return Retour;
		}

		/// <summary>
		/// Analyse maps originals to their clones; an object already cloned returns that same
		/// clone, so shared or cyclic links stay shared.
		/// </summary>
		public object Clone(Hashtable Analyse)
		{
			if (Analyse.ContainsKey(this))
			{
				return Analyse[this];
			}

			TClassWrite TW = (TClassWrite)AutoObject.StaticClone(Analyse, this);
			TW._ListClass = TW.GetITClassWrite();

			return TW;
		}

		#region ICompare
		/// <summary>
		/// Both comparisons throw on every call.
		/// </summary>
		public int CompareTo(Hashtable Analyse, object obj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int CompareTo(object obj)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		#endregion
	}

	/// <summary>
	/// Row keyed by No_Theme with column No_Modele; the linked theme is joined when reading but,
	/// being NonWrited, is not written.
	/// </summary>
	public class TThemeModele : TClassWrite
	{
		internal string _I_No_Theme = "";
		internal string _C_No_Modele = "";

		[NonWrited]
		internal TTheme _Theme = new TTheme();

		public TThemeModele()
		{

		}

		/// <summary>
		/// Sets the same key on this row and on the linked theme, so the join on No_Theme matches.
		/// </summary>
		public TThemeModele(string No_Interne, string Libelle)
		{
			this._I_No_Theme = No_Interne;
			this._Theme._I_No_Theme = No_Interne;
			this._Theme._C_Libelle = Libelle;
		}

		public TTheme Theme
		{
			get
			{
				return _Theme;
			}
		}

		public string No_Theme
		{
			get
			{
				return _I_No_Theme;
			}
		}

		public string No_Modele
		{
			get
			{
				return _C_No_Modele;
			}
		}
	}

	/// <summary>
	/// Collection of TLibTaille rows; as an ITClassWrites it is read by its own query, filtered on
	/// the parent key, after the parent's query.
	/// </summary>
	public class TLibTailles : TClassWrites<TLibTaille>
	{
		public TLibTailles()
		{
		}
	}
}
