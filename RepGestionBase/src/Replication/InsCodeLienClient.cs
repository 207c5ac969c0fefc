/*
 * Links a client code to a card in codecarte. In replicator mode it also checks whether the same
 * code already belongs to another card, and treats that case as a client merge. The merge reads
 * the member, client family and address numbers of both cards and removes the new card's code
 * link. It then merges the card and those three records through _Fusion and, when the daemon's
 * IsTLR is true, queues full-row updates of the kept records. Queries run directly on the
 * operation's connection, with quotes doubled in each value.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using System;
	using System.Data;

	// Lien de client - code carte (pour fusionner des clients)
	public class InsCodeLienClient : InstInsLien
	{
		/// <summary>
		/// Member, client family and address numbers of one card; each stays an empty string when
		/// nothing is read.
		/// </summary>
		private class DonneeFusion
		{
			public string No_Membre = "";
			public string No_FamilleClient = "";
			public string No_Adresses = "";
        }

        public InsCodeLienClient()
		{
		}

		public InsCodeLienClient(Field[] fields): 
				base("codecarte", fields)
		{
		}

		public InsCodeLienClient(Fields fields): 
				base("codecarte", fields)
		{
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			// Read before the base call because InstInsLien._WriteSql sets TypeInstruction to
			// Replicateur; checked afterwards, the merge path would always run.
			RepCommon.TypeInstruction typeInstruction = this.TypeInstruction;

			base._WriteSql(Operation, Version, NoReturns);

			if (typeInstruction == TypeInstruction.Replicateur)
			{
				string no_carte = this.Fields.ValeurChamp("No_Carte");
				string no_code = this.Fields.ValeurChamp("No_Code");

				IDbCommand requete = _Operation._SqlConnection.CreateCommand();
				string querySql = "SELECT no_carte FROM codecarte WHERE no_code = '" + (no_code ?? "").Replace("'", "''") + "'";
				requete.CommandText = querySql;

				string oldCarte = "";
				IDataReader reader = requete.ExecuteReader();

				try
				{
					// Keeps the last card number holding this code that differs from the
					// instruction's card; if only the instruction's own card holds the code,
					// oldCarte stays empty and no merge happens.
					while (reader.Read())
					{
						if (no_carte != reader.GetString(0))
						{
							oldCarte = reader.GetString(0);
						}
					}
				}
				catch (Exception e)
				{
					throw new UEG_Exception(e, 0, new object[] { querySql });
				}
				finally
				{
					reader.Close();
				}

				// S'il y a correspondance d'un code sur 2 cartes, c'est que c'est une fusion !
				// Donc on s'en occupe
				if (oldCarte != "")
				{
					querySql = "";

					try
					{
						DonneeFusion donneeFusionNew = RetourDonneeFusion(no_carte);
						DonneeFusion donneeFusionOld = RetourDonneeFusion(oldCarte);

						// The new card's link to the code is removed, leaving the code on the old
						// card.
						_Execute("DELETE FROM codecarte WHERE no_carte = '" + (no_carte ?? "").Replace("'", "''") + "' AND no_code = '" + (no_code ?? "").Replace("'", "''") + "'");

						bool pasDeModif = this._ErreurSiPasDeModif;

						// Switched off only around the four merges, then put back to its saved
						// value.
						this._ErreurSiPasDeModif = false;
						// Each call passes the instruction's number first and the existing number
						// second, so _Fusion deletes the instruction's record and keeps the
						// existing one.
						_Fusion("carte", no_carte, oldCarte);
						_Fusion("membre", donneeFusionNew.No_Membre, donneeFusionOld.No_Membre);
						_Fusion("adresses", donneeFusionNew.No_Adresses, donneeFusionOld.No_Adresses);
						_Fusion("familleclient", donneeFusionNew.No_FamilleClient, donneeFusionOld.No_FamilleClient);

						this._ErreurSiPasDeModif = pasDeModif;

						if (_Operation._Environment.Daemon.IsTLR)
						{
							_Update("membre", donneeFusionOld.No_Membre);
							_Update("adresses", donneeFusionOld.No_Adresses);
							_Update("familleclient", donneeFusionOld.No_FamilleClient);
						}
					}
					catch (Exception exc)
					{
						throw new UEG_Exception(exc, 0, new object[] { querySql });
					}
				}
			}
		}

		/// <summary>
		/// Registers the number pair with _GestionMappage, runs the statement built by
		/// GenerationQuery, then deletes the row whose number is OldNo.
		/// </summary>
		private void _Fusion(string Table, string OldNo, string NewNo)
		{
			_GestionMappage(OldNo, NewNo, Table);

			_Execute(GenerationQuery(Table, OldNo, NewNo));

			// On efface l'ancienne fiche
			_Execute("DELETE FROM " + Table + " WHERE no_" + Table + " = '" + (OldNo ?? "").Replace("'", "''") + "'");
		}

		/// <summary>
		/// Uses LEFT JOINs, so a missing link is returned as an empty string; if the card is not found,
		/// the result keeps its empty strings.
		/// </summary>
		private DonneeFusion RetourDonneeFusion(string no)
		{
			string query = "SELECT m.no_membre, fc.no_familleclient, a.no_adresses FROM carte AS c LEFT JOIN membre AS m ON(m.no_membre = c.no_membre) LEFT JOIN familleclient AS fc ON(fc.no_familleclient = m.no_familleclient) LEFT JOIN adresses AS a ON(a.no_adresses = fc.no_adresses) WHERE no_carte = '{0}'";

			IDbCommand requete = _Operation._SqlConnection.CreateCommand();
			requete.CommandText = string.Format(query, (no ?? "").Replace("'", "''"));
			IDataReader reader = requete.ExecuteReader();

			try
			{
				DonneeFusion result = new DonneeFusion();

				while (reader.Read())
				{
					result.No_Membre = reader.IsDBNull(0) ? "" : reader.GetString(0);
					result.No_FamilleClient = reader.IsDBNull(1) ? "" : reader.GetString(1);
					result.No_Adresses = reader.IsDBNull(2) ? "" : reader.GetString(2);
				}

				return result;
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Reads the record whose number is NewNo and turns every column into a Field for an
		/// InstructionUpdate handed to AddUpdate; if no row matches, the update carries no fields.
		/// </summary>
		private void _Update(string Table, string NewNo)
		{
			Fields fields = new Fields();

			// 1. On sélectionne ce qu'il y a en base + on ajoute les champs en mode update
			string query = "SELECT * FROM " + Table + " WHERE no_" + Table + " = '" + (NewNo ?? "").Replace("'", "''") + "'";

			IDbCommand requete = _Operation._SqlConnection.CreateCommand();
			requete.CommandText = query;
			IDataReader reader = requete.ExecuteReader();

			try
			{
				while (reader.Read())
				{
					object[] recup = new object[reader.FieldCount];

					reader.GetValues(recup);

					for (int a = 0; a < reader.FieldCount; a++)
					{
						string valCle = reader.GetName(a);

						Type typeDonnees = reader.GetFieldType(a);
						Field field = null;

						// NULL becomes the "%nil%" marker; dates, decimals and doubles go through
						// the StringSQL formatters and any other value through Convert.ToString.
						if (reader.IsDBNull(a))
						{
							field = new Field(valCle, "%nil%");
						}
						else if (recup[a] is DateTime)
						{
							field = new Field(valCle, StringSQL.FormatSQLDate((DateTime)recup[a]));
						}
						else if (recup[a] is decimal)
						{
							field = new Field(valCle, StringSQL.FormatSQLDecimal((decimal)recup[a]));
						}
						else if (recup[a] is Double)
						{
							field = new Field(valCle, StringSQL.FormatSQLDouble((double)recup[a]));
						}
						else
						{
							field = new Field(valCle, System.Convert.ToString(recup[a]));
						}

						fields.Add(field);
					}
				}
			}
			finally
			{
				reader.Close();
			}

			InstructionUpdate instruction = new InstructionUpdate(Table, fields, NewNo);

			AddUpdate(instruction);
		}
	}
}
