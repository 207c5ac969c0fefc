/*
 * Updates the pamp column of article rows for one critmod and store, optionally one size, as a
 * quantity-weighted blend of the current value and the new price pa for qte units. It reads the
 * current value and total stock, computes the blend, bounds it and writes it back with pampok set
 * to false. Any failure is rethrown with the last built statement.
 */
namespace RepGestionBase.Replication
{
	using logger;
	using RepCommon;
	using System;
	using System.Data;

	// Calcul coeff PAMP
	public class InstMajPAMP : InstructionIU
	{
		public InstMajPAMP()
		{
		}

		public InstMajPAMP(string No_CritMod, string No_Magasin, decimal PA, int Qte): 
				base("article", new Field[] { new Field("no_critmod", No_CritMod), new Field("no_magasin", No_Magasin), new Field("pa", PA), new Field("qte", Qte) })
		{
		}

		public InstMajPAMP(string No_CritMod, string No_Magasin, string No_LibTaille, decimal PA, int Qte): 
				base("article", new Field[] { new Field("no_critmod", No_CritMod), new Field("no_magasin", No_Magasin), new Field("no_libtaille", No_LibTaille), new Field("pa", PA), new Field("qte", Qte) })
		{
		}

		protected internal override string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			string debugValue = "";

			try
			{
				_InitEnvironement(Operation);

				NoReturn noReturn = new NoReturn(this, Table);

				_ChangeNumeroKey();

				string no_critmod = (_Fields.ValeurChamp("no_critmod") ?? "").Replace("'", "''");
				string no_magasin = (_Fields.ValeurChamp("no_magasin") ?? "").Replace("'", "''");
				string no_libtaille = (_Fields.ValeurChamp("no_libtaille") ?? "").Replace("'", "''");
				decimal nouveauPA = StringSQL.SQLToDecimal(_Fields.ValeurChamp("pa"));
				int nouvelleQte = System.Convert.ToInt32(_Fields.ValeurChamp("qte"));

				// A zero quantity changes nothing, but the instruction is still marked Replicateur
				// and its NoReturn added.
				if (nouvelleQte != 0)
				{
					// Préparation du champ et de la condition selon la taille
					string champStock = "";
					string condition = "";

					// no_libtaille is never null after the coalesce above; an empty value or
					// "%nil%" means all sizes, and then rows with pampok true count as 0 in the
					// MAX.
					if ((no_libtaille != null) && (no_libtaille != "") && (no_libtaille != "%nil%"))
					{
						condition = " AND no_libtaille = '" + no_libtaille + "'";
						champStock = "pamp";
					}
					else
					{
						champStock = "case when pampok THEN 0 ELSE pamp END";
					}

					// On récupère les infos de l'article
					IDbCommand requete = _Operation._SqlConnection.CreateCommand();
					debugValue = "SELECT MAX(" + champStock + "), SUM(stock) FROM article WHERE no_critmod = '" + no_critmod + "' AND no_magasin = '" + no_magasin + "'" + condition;
					requete.CommandText = debugValue;

					decimal oldPA = new decimal(0);
					int stockTotal = 0;

					IDataReader reader = null;
					try
					{
						reader = requete.ExecuteReader();

						// An empty result or NULL MAX returns early, so neither TypeInstruction
						// nor NoReturns is touched.
						if (!reader.Read() || reader.IsDBNull(0))
						{
							return;
						}

						// MAX is NULL when no article matches; that case returns above.
						oldPA = reader.GetDecimal(0);
						stockTotal = reader.GetInt32(1);
					}
					finally
					{
						if (reader != null)
						{
							reader.Close();
						}

						reader = null;
					}

					// The formula below treats stockTotal as already including nouvelleQte, so
					// stockTotal - nouvelleQte is the earlier stock; oldPA 10, stockTotal 20,
					// nouvelleQte 5, nouveauPA 14 give (10*15 + 14*5)/20 = 11. With zero total
					// stock the new price is written as is.
					if (stockTotal != 0)
					{
						// S'il n'y a pas d'ancien PA
						if (oldPA == 0)
						{
							// The first MAX can be 0 when every row has pampok true, so pamp is
							// re-read without the pampok case.
							requete = _Operation._SqlConnection.CreateCommand();
							debugValue = "SELECT MAX(pamp) FROM article WHERE no_critmod = '" + no_critmod + "' AND no_magasin = '" + no_magasin + "'" + condition;
							requete.CommandText = debugValue;

							reader = null;

							try
							{
								reader = requete.ExecuteReader();

								if (!reader.Read())
								{
									return;
								}

								oldPA = reader.GetDecimal(0);
							}
							finally
							{
								if (reader != null)
								{
									reader.Close();
								}

								reader = null;
							}
						}

						// Calcul du nouveau PAMP
						oldPA = ((oldPA * (stockTotal - nouvelleQte)) + (nouveauPA * (nouvelleQte))) / stockTotal;

						// On vérifie que l'ancien PAMP soit correct (pour ne pas faire entrer une tonne de caractères dans la base)
						if ((oldPA < 0) || (oldPA > (nouveauPA * 4)))
						{
							// oldPA 100, stockTotal 10, nouvelleQte 8, nouveauPA 5 give (100*2 +
							// 5*8)/10 = 24, above 4*5 = 20, so 5 is written instead; a negative
							// result is replaced the same way.
							oldPA = nouveauPA;
						}

						// Mise à jour
						debugValue = "UPDATE article SET pamp = " + StringSQL.FormatSQLDecimal(oldPA) + ", pampok = 'false' WHERE no_critmod = '" + no_critmod + "' AND no_magasin = '" + no_magasin + "'" + condition;
					}
					else
					{
						debugValue = "UPDATE article SET pamp = " + StringSQL.FormatSQLDecimal(nouveauPA) + ", pampok = 'false' WHERE no_critmod = '" + no_critmod + "' AND no_magasin = '" + no_magasin + "'" + condition;
					}

					// In the zero-stock path requete is still the first command and is reused for
					// the UPDATE.
					requete.CommandText = debugValue;
					requete.ExecuteNonQuery();
				}

				this.TypeInstruction = TypeInstruction.Replicateur;
				NoReturns.Add(noReturn);
			}
			catch (Exception e)
			{
				// debugValue holds the last statement built, so the wrapped error names the SQL in
				// progress.
				throw new UEG_Exception(e, 0x100004B, new object[] { debugValue });
			}
		}
	}
}
