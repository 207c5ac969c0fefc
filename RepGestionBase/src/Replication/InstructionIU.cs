/*
 * Base class for insert and update instructions that carry a list of named field values for a
 * single table. _InitEnvironement reads the table schema and turns it into three sets: unique
 * keys, control keys (the internal field plus parent foreign keys) and child link tables. It
 * caches these sets in a static dictionary guarded by the shared Instruction mutex. It must run
 * before the other helpers, because they read those sets and _Operation. The unique-key helpers
 * turn "name, value, AND" pieces into WHERE clauses, either to test whether a row exists or to
 * fetch its internal number. _ChangeNumeroKey remaps control key values, _ForceNoInterne pushes an
 * internal number down into child and linked instructions, and _WarpNoInterne moves references
 * from an old number to a new one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Data.Common;
using System.Text;

using System.Data;
using LoadResources;
using NetworkLayer;
using logger;
using Npgsql;
using System.ComponentModel;

using TemplateObjet;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase.ControlCle;

namespace RepGestionBase.Replication
{
	[Serializable]
	public abstract class InstructionIU : Instruction
	{
		protected bool _ForceUpdateMaster;
		/// <summary>
		/// XmlSerializer writes this as element Fm and leaves it out when it holds the default,
		/// false.
		/// </summary>
		[XmlElement("Fm"), DefaultValue(false)]
		public bool ForceUpdateMaster { get { return _ForceUpdateMaster; } set { _ForceUpdateMaster = value; } }

		/// <summary>
		/// The field values are serialized as an array Fs of Fd items; the property only exposes
		/// _Fields.
		/// </summary>
		[XmlArrayItem("Fd"), XmlArray("Fs")]

		public Fields Fields { get { return _Fields; } }

		/// <summary>
		/// Link tables are excluded from serialization and rebuilt by _InitEnvironement from the
		/// schema.
		/// </summary>
		[NonSerialized, XmlIgnore]
		protected Cle _TableLien = new Cle();

		/// <summary>
		/// These are the control keys; each one's first column is the value that _ChangeNumeroKey
		/// remaps.
		/// </summary>
		[NonSerialized, XmlIgnore]
		protected Cles _ChampControl = new Cles();

		/// <summary>
		/// These are the unique keys used to find an existing row; a key with a non-empty
		/// Contrainte is used only when ControleurCle accepts the current fields.
		/// </summary>
		[NonSerialized, XmlIgnore]
		protected Cles _ChampUnique = new Cles();

		protected Fields _Fields = new Fields();

		/// <summary>
		/// Cache shared by all instances, keyed by "table-NUR-licence", so the schema is analysed
		/// only once per key until ClearBuffer runs.
		/// </summary>
		private static Dictionary<string, _DonneeBase> _DicDonneeBase = new Dictionary<string, _DonneeBase>();

		/// <summary>
		/// One cache entry holds the three key sets built for one table.
		/// </summary>
		private class _DonneeBase
		{
			public Cle TableLien;
			public Cles ChampControl;
			public Cles ChampUnique;
		}

		public InstructionIU()
		{
		}

		/// <summary>
		/// A null params array is allowed and leaves the field list empty.
		/// </summary>
		public InstructionIU(string table, params Field[] fields)
			: base(table)
		{
			if (fields != null)
				_Fields.Add(fields);
		}

		/// <summary>
		/// Fields are copied one by one into this instruction's own list; null is ignored.
		/// </summary>
		public InstructionIU(string table, Fields fields)
			: base(table)
		{
			if (fields != null)
			{
				foreach (Field f in fields)
					_Fields.Add(f);
			}
		}

		/// <summary>
		/// The output looks like the base text followed by ", Champs ([a =  1][b =  2])".
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			str.Append(base.ToString());
			str.Append(", Champs (");

			foreach (Field field in _Fields)
			{
				str.AppendFormat("[{0} =  {1}]", field.Champ, field.Value);
			}

			str.Append(")");
			return str.ToString();
		}

		public override bool CompareTo(Instruction Instr)
		{
			// Two instructions are equal when AutoObject.StaticCompareTo returns 0.
			return AutoObject.StaticCompareTo(this, Instr) == 0;
		}

		static public void ClearBuffer()
		{
			// The same mutex as _InitEnvironement, so the cache is not cleared while an entry is
			// being built or read.
			Instruction._Mutex.WaitOne();

			try
			{
				// After clearing, the next _InitEnvironement for each key reads the schema again.
				_DicDonneeBase.Clear();
			}
			finally
			{
				Instruction._Mutex.ReleaseMutex();
			}
		}

		#region Methodes pour la verification de l'existance de Champs Unique
		// ----------------------------------------------------------------------
		//	_ExistChampUnique :
		// ---
		// Verifie si au moin un des 
		//  Champs Unique existe deja
		// -------------------------------
		protected virtual bool _ExistChampUnique()
		{
			string Sql = "";

			try
			{
				// Returns true at the first unique key that matches a row; keys are checked in
				// order.
				foreach (Cle cle in _ChampUnique)
				{
					// A unique key with no columns is treated as a configuration error for the
					// table.
					if (cle.Count == 0)
						throw new UEG_Exception(16777349, new object[] { _Table });

					// A key whose constraint does not hold for these fields is skipped.
					if (cle.Contrainte != "")
					{
						ControleurCle controleur = ControleurCle.New(cle.Contrainte, _Fields);
						if (controleur.Verifie() == false)
							continue;
					}

					IDbCommand Commande = _Operation._SqlConnection.CreateCommand();

					StringBuilder strBuilder = new StringBuilder();
					bool continuer = true;

					foreach (string ChampUnique in cle)
					{
						Field f = _Fields.ReturnObject(ChampUnique);

						// The key is skipped if one of its fields is missing, is an empty no_
						// field, or holds %nil%, since no lookup can be built from it.
						if (f == null || (ChampUnique.IndexOf("no_") == 0 && f.Value == "") || f.Value == "%nil%")
						{
							continuer = false;
							break;
						}

						strBuilder.Append(ChampUnique);
						strBuilder.Append(f.SafeValue(_Operation._Environment, _Operation._SqlConnection, true));
						strBuilder.Append(" AND ");
					}

					if (continuer)//Si au moins 1 champ unique
					{
						// Removes the trailing " AND " (5 characters) left after the last column.
						strBuilder = strBuilder.Remove(strBuilder.Length - 5, 5);
						Sql = string.Format("SELECT count(*) FROM {0} WHERE {1}", _Table, strBuilder.ToString());

						Commande.CommandText = Sql;
						// count(*) greater than 0 means another row already holds these unique
						// values.
						if (Convert.ToInt64(Commande.ExecuteScalar()) > 0)
							return true;
					}
				}
			}
			catch (Exception ex)
			{
				throw new UEG_Exception(ex, 16777219, new object[] { Sql });
			}

			return false;
		}


		/// <summary>
		/// When Control is true, this behaves like the overload above. When it is false, every
		/// applicable key is queried even if its values are missing; a missing field then takes
		/// part as an empty value.
		/// </summary>
		protected virtual bool _ExistChampUnique(bool Control)
		{
			string Sql = "";

			try
			{
				foreach (Cle cle in _ChampUnique)
				{
					if (cle.Count == 0)
						throw new UEG_Exception(16777349, new object[] { _Table });

					if (cle.Contrainte != "")
					{
						ControleurCle controleur = ControleurCle.New(cle.Contrainte, _Fields);
						if (controleur.Verifie() == false)
							continue;
					}

					IDbCommand Commande = _Operation._SqlConnection.CreateCommand();

					StringBuilder strBuilder = new StringBuilder();
					bool continuer = Control;

					foreach (string ChampUnique in cle)
					{
						Field f = _Fields.ReturnObject(ChampUnique);

						// The result is the same three checks as the overload above, but they are
						// only recorded here and do not stop the loop.
						continuer &= (f != null && (ChampUnique.IndexOf("no_") != 0 || f.Value != "") && f.Value != "%nil%");

						if (f == null)
							f = new Field(ChampUnique, "");

						strBuilder.Append(ChampUnique);
						strBuilder.Append(f.SafeValue(_Operation._Environment, _Operation._SqlConnection, true));
						strBuilder.Append(" AND ");
					}

					// With Control false, continuer starts false, so only the !Control side lets
					// the query run.
					if (continuer || !Control)//Si au moins 1 champ unique
					{
						strBuilder = strBuilder.Remove(strBuilder.Length - 5, 5);
						Sql = string.Format("SELECT count(*) FROM {0} WHERE {1}", _Table, strBuilder.ToString());

						Commande.CommandText = Sql;
						if (Convert.ToInt64(Commande.ExecuteScalar()) > 0)
							return true;
					}
				}
			}
			catch (Exception ex)
			{
				throw new UEG_Exception(ex, 16777219, new object[] { Sql });
			}

			return false;
		}
		#endregion

		#region Methodes liées a champ Unique
		// ---------------------------------------------------------------------
		//	_ReturnChampUnique :
		// ---
		// Retourne la valeur du champ Interne dont
		// les champs unique correspondent.
		// Prend les valeurs a partir de l'objet courant.
		// -------------------------------
		protected virtual string _ReturnChampUnique(int listKey)
		{
			// Looks up the internal number through the unique key at index listKey, which must be
			// a valid index. It falls back to this instruction's own internal field value when
			// there are no unique keys, the constraint fails or a value is unusable.
			string Res = "";

			IDbCommand Commande = _Operation._SqlConnection.CreateCommand();

			try
			{
				StringBuilder strBuilder = new StringBuilder();

				if (_ChampUnique.Count > 0)
				{
					Cle cle = _ChampUnique[listKey];

					//Erreur dans les instructions
					if (cle.Count == 0)
						throw new UEG_Exception(16777349, new object[] { _Table });

					//On verifie la contrainte de la clé pour savoir si on la traite ou non.
					if (cle.Contrainte != "")
					{
						ControleurCle controleur = ControleurCle.New(cle.Contrainte, _Fields);
						if (controleur.Verifie() == false)
							return this.Fields.ReturnObject(_ChampInterne).Value;
					}

					bool continuer = true;

					foreach (string ChampUnique in cle)
					{
						Field champ = _Fields.ReturnObject(ChampUnique);

						//Si pas de valeur, On quitte.
						if (champ == null || (ChampUnique.IndexOf("no_") == 0 && champ.Value == "") || champ.Value == "%nil%")
						{
							continuer = false;
							break;
						}

						strBuilder.Append(ChampUnique);
						strBuilder.Append(_Fields.SafeValueChamp(ChampUnique, _Operation._Environment, _Operation._SqlConnection, true));
						strBuilder.Append(" AND ");
					}

					if (!continuer)
						return this.Fields.ReturnObject(_ChampInterne).Value;

					strBuilder = strBuilder.Remove(strBuilder.Length - 5, 5);
				}
				else
				{
					return this.Fields.ReturnObject(_ChampInterne).Value;
				}

				Commande.CommandText = string.Format("SELECT {0} FROM {1} WHERE {2}", _ChampInterne, _Table, strBuilder.ToString());

				//Lit le champ interne
				object r = Commande.ExecuteScalar();
				// No matching row gives "", and a NULL column becomes "" through DBNull.ToString.
				if (r != null)
					Res = r.ToString();
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 16777219, new object[] { Commande.CommandText });
			}

			return Res;
		}

		// ---------------------------------------------------------------------
		//	_ReturnChampUnique :
		// ---
		// Retourne la valeur du champ Interne dont
		// les champs unique correspondent aux champs 
		// unique choisi.
		// Prend les valeurs a partir de l'objet courant.
		// -------------------------------
		protected virtual string _ReturnChampUnique(string[] Fields)
		{
			// Same lookup as above, but over the given columns. It gives "" for an empty array or
			// an unusable value, and there is no fallback to the instruction's own number.
			IDbCommand Commande = _Operation._SqlConnection.CreateCommand();
			string NoInterne = "";

			try
			{
				if (Fields.Length == 0)
					return "";

				bool continuer = true;
				StringBuilder strBuilder = new StringBuilder();

				foreach (string ChampUnique in Fields)
				{
					Field champ = _Fields.ReturnObject(ChampUnique);

					if (champ == null || (champ.Champ.IndexOf("no_") == 0 && champ.Value == "") || champ.Value == "%nil%")
					{
						continuer = false;
						break;
					}

					strBuilder.Append(ChampUnique);
					strBuilder.Append(_Fields.SafeValueChamp(ChampUnique, _Operation._Environment, _Operation._SqlConnection, true));
					strBuilder.Append(" AND ");
				}

				if (!continuer)
					return NoInterne;

				// The guard keeps Remove from running on an empty builder.
				if (strBuilder.Length > 0)
					strBuilder = strBuilder.Remove(strBuilder.Length - 5, 5);

				Commande.CommandText = string.Format("SELECT {0} FROM {1} WHERE {2}", _ChampInterne, _Table, strBuilder.ToString());

				//Lit le champ interne
				object r = Commande.ExecuteScalar();
				if (r != null)
					NoInterne = r.ToString();
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 16777219, new object[] { Commande.CommandText });
			}
			return NoInterne;
		}

		// ---------------------------------------------------------------------
		//	_ReturnChampUnique :
		// ---
		// Retourne la valeur du champ Interne dont
		// les champs unique correspondent.
		// Prend les valeurs a partir de l'objet courant.
		// -------------------------------
		protected virtual string _ReturnChampUnique(int listKey, ref Fields PFields)
		{
			// Looks up the row through unique key listKey and loads every column named in PFields
			// into PFields. The key's constraint is checked only after the WHERE clause is built;
			// if it fails, or a value is unusable, the row is searched by the internal field
			// instead.
			IDbCommand Commande = _Operation._SqlConnection.CreateCommand();
			string Res = "";

			try
			{
				StringBuilder strBuilder = new StringBuilder();

				if (_ChampUnique.Count != 0)
				{
					Cle cle = _ChampUnique[listKey];

					//Erreur dans les instructions
					if (cle.Count == 0)
						throw new UEG_Exception(16777349, new object[] { _Table });

					bool continuer = true;

					foreach (string ChampUnique in cle)
					{
						Field champ = _Fields.ReturnObject(ChampUnique);

						if (champ == null || (champ.Champ.IndexOf("no_") == 0 && champ.Value == "") || champ.Value == "%nil%")
						{
							continuer = false;
							break;
						}

						strBuilder.Append(ChampUnique);
						strBuilder.Append(_Fields.SafeValueChamp(ChampUnique, _Operation._Environment, _Operation._SqlConnection, true));
						strBuilder.Append(" AND ");
					}

					//On verifie la contrainte de la clé pour savoir si on la traite ou non.
					if (cle.Contrainte != "")
					{
						ControleurCle controleur = ControleurCle.New(cle.Contrainte, _Fields);
						if (controleur.Verifie() == false)
						{
							continuer = false;
						}
					}

					if (!continuer)
					{
						strBuilder = new StringBuilder();
						strBuilder.Append(_ChampInterne);
						strBuilder.Append(_Fields.SafeValueChamp(_ChampInterne, _Operation._Environment, _Operation._SqlConnection, true));
					}
					else if (strBuilder.Length > 0)
					{
						strBuilder = strBuilder.Remove(strBuilder.Length - 5, 5);
					}
				}
				else
				{
					strBuilder.Append(_ChampInterne);
					strBuilder.Append(_Fields.SafeValueChamp(_ChampInterne, _Operation._Environment, _Operation._SqlConnection, true));
				}

				StringBuilder sb = new StringBuilder();
				// The internal field is added first so that it is always among the selected
				// columns.
				PFields.Add(new Field(_ChampInterne, ""));
				foreach (Field f in PFields)
				{
					sb.Append(", ");
					sb.Append(f.Champ);
				}

				// Substring(2) removes the leading ", ": fields a and b give "a, b, no_x".
				Commande.CommandText = string.Format("SELECT {2} FROM {0} WHERE {1}", _Table, strBuilder.ToString(), sb.ToString().Substring(2));

				//Lit le champ interne
				using (IDataReader reader = Commande.ExecuteReader())
				{
					if (reader.Read())
					{
						for (int i = 0; i < reader.FieldCount; i++)
						{
							// Column names are lowercased before being compared with
							// _ChampInterne.
							string s = reader.GetName(i).ToLower();

							if (s == _ChampInterne)
								Res = reader.GetString(i);

							if (!reader.IsDBNull(i))
							{
								object o = reader.GetValue(i);
								// Decimal and DateTime values keep their type; every other value
								// is read as a string.
								if (o is decimal)
									PFields.Add(new Field(s, (decimal)o));
								else if (o is DateTime)
									PFields.Add(new Field(s, (DateTime)o));
								else
									PFields.Add(new Field(s, reader.GetString(i)));
							}
							else
							{
								// A NULL column is stored as %nil%, the marker the other helpers
								// treat as having no value.
								PFields.Add(new Field(s, "%nil%"));
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 16777219, new object[] { Commande.CommandText });
			}

			return Res;
		}



		// ---------------------------------------------------------------------
		//	_ReturnChampUnique :
		// ---
		// Retourne La première valeur trouve pour 
		// le champ interne de cette instruction.
		// Si la différente valeur sont différente renvoi un exception.
		// Si la valeur est vide renvoir "".
		// -------------------------------
		protected virtual string _ReturnChampUnique()
		{
			// Every unique key must agree with key 0 or return "". For example, key 0 gives "12":
			// a later key giving "" passes, but one giving "15" throws.
			string Res = _ReturnChampUnique(0);

			for (int i = 1; i < _ChampUnique.Count; i++)
			{
				string NoInterne = _ReturnChampUnique(i);
				if (Res != NoInterne && NoInterne != "")
					throw new UEG_Exception(16777224);
			}

			return Res;
		}

		protected virtual string _ReturnChampUnique(ref Fields PFields)
		{
			// Only key 0 fills PFields; the other keys are checked through the plain overload.
			string Res = _ReturnChampUnique(0, ref PFields);

			for (int i = 1; i < _ChampUnique.Count; i++)
			{
				string NoInterne = _ReturnChampUnique(i);
				if (Res != NoInterne && NoInterne != "")
					throw new UEG_Exception(16777224);
			}

			return Res;
		}
		#endregion

		#region Methodes utilisant _ChampInterne comme reference
		// ---------------------------------------------------------------------
		//	_Exist :
		// ---
		// Retourne vrai si la chaîne correspond
		// à un numéro interne existant
		// -------------------------------
		protected virtual bool _Exist()
		{
			// Returns false when the internal field name is empty or %nil%; otherwise it tests the
			// value that this instruction holds for that field.
			if (_ChampInterne == "" || _ChampInterne == "%nil%")
				return false;
			return _Exist(this.Fields.ValeurChamp(_ChampInterne));
		}
		#endregion

		#region Forcer les numéros internes
		// ---------------------------------------------------------------------
		//	_ForceNoInterne :
		// ---
		// Change le numéro interne, affecte les instructions fils.
		// -------------------------------
		protected virtual void _ForceNoInterne(string NoInterne)
		{
			// Child instructions are updated first, then linked instructions.
			_ForceNoInterneEnfant(NoInterne);
			_ForceNoInterneLien(NoInterne);
		}


		// ---------------------------------------------------------------------
		//	_ForceNoInterneEnfant :
		// ---
		// Change le numéro interne des Instructins InstructionIU fils.
		// -------------------------------
		protected virtual void _ForceNoInterneEnfant(string NoInterne)
		{
			if (this.Instructions.Count == 0)
				return;
			
			foreach (Instruction inst in this.Instructions)
			{
				// An InstMajCde child gets the number as no_detmvt, whatever the name of the
				// internal field.
				if (inst is InstMajCde)
				{
					((InstructionIU)inst).Fields.Add(new Field("no_detmvt", NoInterne));
				}
				else if (inst is InstructionIU)
				{
					InfoTable infoTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(inst.Table);
					// Any other child gets the field only if its table's schema has a column with
					// the same name as this internal field.
					if (infoTable != null && infoTable.Champs.ReturnObject(_ChampInterne) != null)
						((InstructionIU)inst).Fields.Add(new Field(_ChampInterne, NoInterne));
				}
			}
		}

		// ---------------------------------------------------------------------
		//	_ForceNoInterneLien :
		// ---
		// Change le numéro interne de l'objet si lié a catalogue.
		// -------------------------------
		protected virtual void _ForceNoInterneLien(string NoInterne)
		{
			if (Liens.Count == 0)
				return;

			foreach (uint i in Liens)
			{
				// Each link id is resolved through _RechIdInst; an id that resolves to null is
				// skipped.
				Instruction inst = _RechIdInst(i);//Recherche d'un instruction liée en créeant (ou regerant) le champ Id.

				if (inst != null)
				{
					// Price instructions take the number as no_critmod; any other linked
					// instruction takes it under the internal field name when its table has that
					// column.
					if (inst is InstMajPrix || inst is InstMajPAMP)
					{
						((InstructionIU)inst).Fields.Add(new Field("no_critmod", NoInterne));
					}
					else
					{
						InfoTable infoTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(inst.Table);
						if (infoTable != null && infoTable.Champs.ReturnObject(_ChampInterne) != null)
							((InstructionIU)inst).Fields.Add(new Field(_ChampInterne, NoInterne));
					}
				}
			}
		}
		#endregion

		// ---------------------------------------------------------------------
		//	_ChangeNumeroKey :
		// ---
		// S'assurer que les clés existes deja ou en creer de nouveau.
		// Sinon tout doit etre vide.
		// Pas de risque pour les instructions importer.
		// -------------------------------
		protected virtual void _ChangeNumeroKey()
		{
			// Replicator instructions keep their key values as received.
			if (TypeInstruction == TypeInstruction.Replicateur)
				return;

			foreach (Cle cle in _ChampControl)
			{
				// Only the first column of each control key is remapped; a field that is absent
				// (null) is left alone.
				string old = _Fields.ValeurChampNull(cle[0]);

				if (old != null)
				{
					if (old != "" && old != "%nil%")
					{
						// The value is passed to _ReturnRNoInterne with the key's Contrainte, and
						// the field is replaced only if the result differs.
						string New = _ReturnRNoInterne(cle[0], old, cle.Contrainte);
						if (New != old)
							_Fields.Add(new Field(cle[0], New));
					}
					else if (old == "")
					{
						// An empty key value becomes %nil%, while an existing %nil% is left
						// unchanged.
						_Fields.Add(new Field(cle[0], "%nil%"));
					}
				}
			}
		}

		// ---------------------------------------------------------------------
		//	_InitEnvironement :
		// ---
		// A appeler quand _Operation a ete initialisé.
		// -------------------------------
		protected override void _InitEnvironement(Operation Operation)
		{
			base._InitEnvironement(Operation);

			Instruction._Mutex.WaitOne();

			try
			{
				// The same table gets separate cache entries for each NUR value and each licence.
				string Key = string.Format("{0}-{1}-{2}", _Table, NUR, Operation._Environment.Daemon.Licence.LicenceID);

				if (!_DicDonneeBase.ContainsKey(Key))
				{
					InfoTable infoTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(_Table);

					Cles cles = new Cles();

					// Each unique index is turned into a list of column names, looked up by their
					// positions in the table's column list.
					foreach (DescriptionCle cle in infoTable.Index)
					{
						if (cle.Unique)
						{
							try
							{
								string[] strcle = new string[cle.Index.Length];

								int j = 0;
								foreach (int i in cle.Index)
								{
									strcle[j] = infoTable.Champs[i].Nom;
									j++;
								}

								// A single-column unique index on the internal field is left out,
								// because that field is handled separately.
								if (strcle.Length == 1 && strcle[0].ToLower() == _ChampInterne) //Exclue la clé du champ interne qui est deja traité autrepart.
									continue;

								cles.Add(new Cle(strcle, cle.Contrainte));
							}
							catch { }//Pas de controle des colonnes, on ne fait rien si on a une erreur.
						}
					}

					// The internal field is always the first control key; each upward relation to
					// a table whose name does not contain "view_" adds its first column.
					Cles cleControle = new Cles();
					cleControle.Add(new Cle(_ChampInterne, _Table));

					foreach (DescriptionRelation Rel in infoTable.RelationMontante)
						if (Rel.ForeignTable.ToLower().IndexOf("view_") < 0) //Exclue les vues
							cleControle.Add(new Cle(infoTable.Champs[Rel.Index[0]].Nom, Rel.ForeignTable));

					Cle tableLien = new Cle();

					// Tables on descending relations, other than views, are the tables that
					// _WarpNoInterne repoints.
					foreach (DescriptionRelation Rel in infoTable.RelationDescendante)
						if (Rel.ForeignTable.ToLower().IndexOf("view_") < 0) //Exclue les vues
							tableLien.Add(Rel.ForeignTable);

					_DonneeBase donneBase = new _DonneeBase();

					donneBase.ChampControl = cleControle;
					donneBase.ChampUnique = cles;
					donneBase.TableLien = tableLien;

					_DicDonneeBase.Add(Key, donneBase);

					_ChampControl = cleControle;
					_ChampUnique = cles;
					_TableLien = tableLien;
				}
				else
				{
					// On a cache hit, the instance reuses the key sets stored in the cached entry.
					_DonneeBase donneBase = _DicDonneeBase[Key];

					_ChampControl = donneBase.ChampControl;
					_ChampUnique = donneBase.ChampUnique;
					_TableLien = donneBase.TableLien;
				}
			}
			finally
			{
				Instruction._Mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Repoints every link table from OldNo to NewNo, then deletes the OldNo row from this
		/// table, so that no linked row is left pointing at the deleted number.
		/// </summary>
		protected void _WarpNoInterne(string OldNo, string NewNo)
		{
			IDbCommand Command = _Operation._SqlConnection.CreateCommand();
			// Quotes are doubled so the numbers fit inside the quoted literals, and null becomes
			// an empty string.
			string oldNoSql = (OldNo ?? "").Replace("'", "''");
			string newNoSql = (NewNo ?? "").Replace("'", "''");

			foreach (string theTable in _TableLien)
			{
				_LogInfos(LoadPack.StringFormat("Changement du numéro {0} liant la table {2} à la table {3} en numéro {1}", OldNo, NewNo, Table, theTable));
				Command.CommandText = string.Format("UPDATE {0} SET {1} = '{2}' WHERE {1} = '{3}'", theTable, _ChampInterne, newNoSql, oldNoSql);
				Command.ExecuteNonQuery();
			}

			_LogInfos(LoadPack.StringFormat("Supprime le numéro {0} de la table {1}", OldNo, _Table));
			Command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = '{2}'", _Table, _ChampInterne, oldNoSql);
			Command.ExecuteNonQuery();
		}
	}
}
