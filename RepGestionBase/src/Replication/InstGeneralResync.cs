/*
 * Resets synchronization requests: every row of rep_sync is deleted and, when DoSync is set, one
 * waiting request is inserted per replicator not in quarantine.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;

	// Resynchro
	public class InstGeneralResync : InstructionInsert
	{
		/// <summary>
		/// When false, _WriteSql only empties rep_sync.
		/// </summary>
		[DefaultValue(false)]
		public bool DoSync;

		public InstGeneralResync()
		{
			_Table = "rep_sync";
		}

		public InstGeneralResync(bool DoSync): 
				this()
		{
			this.DoSync = DoSync;
		}

		protected internal override string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			_InitEnvironement(Operation);

			NoReturn noReturn = new NoReturn(this, Table);

			// On efface d'abord toutes les demandes de synchro
			IDbCommand requete = _Operation._SqlConnection.CreateCommand();
			requete.CommandText = "DELETE FROM rep_sync";
			requete.ExecuteNonQuery();

			if (DoSync)
			{
				// On récupère les réplicateurs hors quarantaine
				List<string> no_reps = new List<string>();

				requete = _Operation._SqlConnection.CreateCommand();
				requete.CommandText = "SELECT no_rep_replicateur FROM rep_replicateur AS r WHERE r.quarantaine = 0";

				// Numbers are collected into a list first, so the reader is closed before the
				// INSERT commands run on the same connection.
				IDataReader readerInsert = null;
				readerInsert = requete.ExecuteReader();

				try
				{
					while (readerInsert.Read())
					{
						no_reps.Add(Convert.ToString(readerInsert.GetValue(0)));
					}
				}
				finally
				{
					readerInsert.Close();
				}

				// On insère une demande de synchro pour chacun
				foreach (string no_rep in no_reps)
				{
					// The UTC timestamp is taken per replicator and used for both date_request and
					// date_modif; state holds the integer value of RepSyncStates.Waiting and the
					// key comes from CalNoInterne.
					string date = StringSQL.FormatSQLDate(DateTime.Now.ToUniversalTime());

					requete = _Operation._SqlConnection.CreateCommand();
					requete.CommandText = "INSERT INTO rep_sync (no_rep_replicateur, date_request, date_modif, state, no_rep_sync) VALUES ('" + (no_rep ?? "").Replace("'", "''") + "', '" + date + "', '" + date + "', '" + System.Convert.ToString((int)RepSyncStates.Waiting) + "', '" + CalNoInterne() + "')";
					requete.ExecuteNonQuery();
				}
			}

			// Set to Replicateur whether or not any request was inserted; the NoReturn is added
			// last.
			TypeInstruction = RepCommon.TypeInstruction.Replicateur;

			NoReturns.Add(noReturn);
		}
	}
}
