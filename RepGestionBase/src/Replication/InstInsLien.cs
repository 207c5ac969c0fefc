/*
 * Inserts a link row only when no row with the same upward-relation key values exists, then writes
 * any child instructions.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using System;
	using System.Data;

	// Lien d'insertion
	public class InstInsLien : InstructionIU
	{
		public InstInsLien()
		{
		}

		public InstInsLien(string table, params Field[] fields) : 
				base(table, fields)
		{
		}

		public InstInsLien(string table, Fields fields) : 
				base(table, fields)
		{
		}

		/// <summary>
		/// Lists every field as a column and its SafeValue as the value, trimming the trailing ",
		/// "; fields a and b give "INSERT INTO t (a, b) VALUES (...)".
		/// </summary>
		protected internal override string _SqlQuery()
		{
			string champs = "";

			foreach (Field field in _Fields)
			{
				champs = champs + field.Champ + ", ";
			}

			champs = champs.TrimEnd(new char[] { ',', ' ' });

			string valeurs = "";

			foreach (Field field in _Fields)
			{
				valeurs = valeurs + field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false) + ", ";
			}

			valeurs = valeurs.TrimEnd(new char[] { ',', ' ' });

			return "INSERT INTO " + _Table + " (" + champs + ") VALUES (" + valeurs + ")";
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn noReturn = new NoReturn(this, Table);

			_ChangeNumeroKey();

			string querySql = "";
			bool insert = false;

			try
			{
				// The control keys come from _InitEnvironement; a table with no upward relation
				// throws here.
				if (_ChampControl.Count == 0)
				{
					throw new UEG_Exception(0x1000084, new object[] { _Table });
				}

				string whereChamps = "";
				string valCle;

				foreach (Cle c in _ChampControl)
				{
					valCle = _Fields.ValeurChamp(c[0]);

					if (valCle != "")
					{
						whereChamps += " AND " + c[0] + " = '" + (valCle ?? "").Replace("'", "''") + "'";
					}
				}

				// Drops the leading " AND", so " AND a = 'x' AND b = 'y'" becomes " a = 'x' AND b
				// = 'y'"; if every control value is empty, the string is empty, Substring throws
				// and the catch rewraps it.
				whereChamps = whereChamps.Substring(4);

				IDbCommand requete = _Operation._SqlConnection.CreateCommand();
				querySql = "SELECT count(*) FROM " + Table + " WHERE " + whereChamps;
				requete.CommandText = querySql;

				if (System.Convert.ToInt64(requete.ExecuteScalar()) == 0)
				{
					insert = true;
				}
			}
			catch (Exception e)
			{
				throw new UEG_Exception(e, 0, new object[] { querySql });
			}

			if (insert)
			{
				_Execute();
			}

			TypeInstruction = TypeInstruction.Replicateur;

			// Child instructions are written whether or not the insert ran.
			if (Instructions.Count != 0)
			{
				foreach (Instruction instr in Instructions)
				{
					instr._WriteSql(Operation, Version, NoReturns);
				}
			}

			NoReturns.Add(noReturn);
		}

		/// <summary>
		/// Rebuilds _ChampControl from the table schema: one Cle per upward relation, holding the
		/// first local column name and the foreign table name.
		/// </summary>
		protected override void _InitEnvironement(Operation Operation)
		{
			_Operation = Operation;

			InfoTable infoTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(_Table);

			_ChampControl.Clear();

			// on génère le champ de vérification montant
			foreach (DescriptionRelation relation in infoTable.RelationMontante)
			{
				_ChampControl.Add(new Cle(new string[] { infoTable.Champs[relation.Index[0]].Nom, relation.ForeignTable }));
			}
		}
	}
}
