/*
 * Inserts a link row only when no row with the same upward-relation key values exists yet.
 * _InitEnvironement takes the key columns from the table's schema, one per relation to a parent
 * table. _WriteSql resolves MagicField values through the operation's _DicMagic and counts
 * matching rows with a SELECT. It runs the insert built by _SqlQuery only when that count is zero.
 */
using RepCommon;
using RepGestionBase.Utilitaire;
using System;
using System.Collections.Generic;
using logger;

namespace RepGestionBase.Replication
{
	public class InstInsertLienMagic : InstructionIU
	{
		#region Constructeurs
		public InstInsertLienMagic()
		{
		}
		public InstInsertLienMagic(string table, Field[] fields)
			: base(table, fields)
		{
		}
		public InstInsertLienMagic(string table, Fields fields)
			: base(table, fields)
		{
		}
		#endregion
		#region Fonctions principales
		/// <summary>
		/// Lists every field as a column and its SafeValue as the value, in the same order. TrimEnd
		/// drops the trailing comma and space from each list.
		/// </summary>
		protected internal override string _SqlQuery()
		{
			string fields = "";
			foreach (Field f in this._Fields)
			{
				fields += f.Champ + ", ";
			}
			fields = fields.TrimEnd(new char[] { ',', ' ' });
			string values = "";
			foreach (Field f in this._Fields)
			{
				values += f.SafeValue(this._Operation._Environment,this._Operation._SqlConnection, false) + ", ";
			}
			values = values.TrimEnd(new char[] { ',', ' ' });
			return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", this._Table, fields, values);
		}
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);
			NoReturn nor = new NoReturn(this, this.Table);
			// traitment magic
			this._ChangeNumeroKey();
			string requeteExecute = "";
			bool execute = false;
			try
			{
				if (this.TypeInstruction == RepCommon.TypeInstruction.Replicateur)
				{
					List<Field> fields = new List<Field>();
					uint id;
					foreach (Field f in this._Fields)
					{
						if (f is MagicField)
						{
							id = (f as MagicField).MagicID;
							// Here an empty MagicField must already be registered in _DicMagic, or
							// the write fails; no number is created.
							if (f.Value == "")
							{
								if (Operation._EspaceOperation._DicMagic.ContainsKey(id))
								{
									fields.Add(new Field(f.Champ, Operation._EspaceOperation._DicMagic[id].Valeur));
								}
								else
								{
									throw new UEG_Exception(0x100009D);
								}
							}
							else
							{
								if (!Operation._EspaceOperation._DicMagic.ContainsKey(id))
								{
									Operation._EspaceOperation._DicMagic.Add(id, new NoReturns.IDRetour(id, f.Value,true));
								}
							}
						}
					}
					// new fields traitment
					foreach (Field f in fields)
					{
						this._Fields.Add(f);
					}
				}

				// fin traitment magic
				if (this._ChampControl.Count == 0)
				{
					throw new UEG_Exception(0x1000084, _Table);
				}
				// Empty key values are left out of the condition. Example: keys no_client = 12 and
				// an empty no_groupe give " AND no_client = '12'", and Substring(4) removes the
				// leading " AND". If every value is empty, the condition is empty and Substring
				// throws, which the catch reports.
				string condition = "";
				foreach (Cle cle in this._ChampControl)
				{
					string valeChamp = this._Fields.ValeurChamp(cle[0]);
					if (valeChamp != "")
					{
						condition += string.Format(" AND {0} = '{1}'", cle[0], (valeChamp ?? "").Replace("'", "''"));
					}
				}
				condition = condition.Substring(4);
				System.Data.IDbCommand myCommand = this._Operation._SqlConnection.CreateCommand();
				requeteExecute = string.Format("SELECT count(*) FROM {0} WHERE {1}", Table, condition);
				myCommand.CommandText = requeteExecute ;
				if (Convert.ToInt64(myCommand.ExecuteScalar()) == 0)
				{
					execute = true;
				}
			}
			catch (Exception ex)
			{
				throw new UEG_Exception(ex, 0, requeteExecute);
			}
			// The insert runs outside the try, so its errors are not wrapped with the count
			// query's text.
			if (execute)
			{
				this._Execute();
			}
			this.TypeInstruction = TypeInstruction.Replicateur;
			NoReturns.Add(nor);
		}
		protected override void _InitEnvironement(Operation Operation)
		{
			this._Operation = Operation;
			RepCommon.InfoTable infoTable = this._Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(this._Table);
			this._ChampControl.Clear();
			// Each key pairs the relation's first column, used as cle[0] in the condition, with
			// the foreign table name.
			foreach (RepCommon.DescriptionRelation dmr in infoTable.RelationMontante)
			{
				this._ChampControl.Add(new Cle(new string[] { infoTable.Champs[dmr.Index[0]].Nom, dmr.ForeignTable }));
			}
		}
		#endregion
	}
}
