/*
 * Cancels a client order: it finds every detail line of the order header in si_entcdecli that
 * still has quantity left (ordered minus shipped minus cancelled) and adds that remainder to the
 * line's cancelled quantity. It then sets the header state to Finie if any of those lines had a
 * shipped quantity, or to Annulee otherwise. Every generated statement must change at least one
 * row, or the whole instruction fails. On a TLR daemon, a replicator-type run with MAJUpdate still
 * set queues a copy of itself through AddUpdate, and the IInstructionCascade members let a caller
 * switch this off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepCommon;
using logger;
using RepGestionBase.Utilitaire;

namespace RepGestionBase.Replication
{
	public class InstAnnulationCdeCli : InstructionIU, IInstructionCascade
	{
		private string _No_Ligne;

		[System.Xml.Serialization.XmlAttribute("No_Ligne")]
		public string No_Ligne { get { return _No_Ligne; } set { _No_Ligne = value; } }

		/// <summary>
		/// Decides whether _WriteSql queues a follow-up copy of this instruction; StopCascade
		/// clears it and DoCascade reports it.
		/// </summary>
		public bool MAJUpdate = true;

		public InstAnnulationCdeCli()
		{

		}

		/// <summary>
		/// The order number is kept both as No_Ligne and as the no_si_entcdecli key field, which
		/// _WriteSql reads back after _ChangeNumeroKey may have remapped it.
		/// </summary>
		public InstAnnulationCdeCli(string No_Ligne)
		{
			_No_Ligne = No_Ligne;

			_Table = "si_entcdecli";
			_Fields.Add(new Field("no_si_entcdecli", No_Ligne));
		}

		protected internal override string _SqlQuery()
		{
			// The SQL is built and run directly in _WriteSql, so this query form is not provided.
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			string Sql = "";

			try
			{
				//Mise en place de l'environement
				_InitEnvironement(Operation);

				//On créé le numéro de retour.
				NoReturn NoReturn = new NoReturn(this, Table);

				//Adaptation des clés.
				_ChangeNumeroKey();

				//Création de la commande.
				System.Data.IDbCommand Command = _Operation._SqlConnection.CreateCommand();

				bool update = false;
				List<string> lstCommandSql = new List<string>();
				// Single quotes are doubled so the number can sit inside the quoted literals
				// below; a missing value becomes an empty string.
				string noEntete = (Fields.ValeurChamp("no_si_entcdecli") ?? "").Replace("'", "''");

				// The first column is the remainder: ordered 10, shipped 3, already cancelled 2
				// gives 5. Only lines with a positive remainder are returned.
				Sql = string.Format("SELECT d.qte_cde-d.qte_exp-d.qte_annul, d.no_si_detcdecli, d.qte_exp " +
									"FROM si_detcdecli AS d " +
									"LEFT JOIN si_ligcdecli AS l ON(d.no_si_ligcdecli = l.no_si_ligcdecli) " +
									"LEFT JOIN article AS a ON(d.no_article = a.no_article) " +
									"LEFT JOIN si_entcdecli AS e ON(l.no_si_entcdecli = e.no_si_entcdecli) " +
									"WHERE l.no_si_entcdecli = '{0}' " +
									"AND d.qte_cde-d.qte_exp-d.qte_annul > 0 "
								, noEntete);

				Command.CommandText = Sql;

				using (System.Data.IDataReader Reader = Command.ExecuteReader())
				{
					while (Reader.Read())
					{
						// With a remainder of 5, qte_annul grows by 5, which brings that line's
						// remainder to 0.
						lstCommandSql.Add(string.Format("UPDATE si_detcdecli SET qte_annul = qte_annul + {0} WHERE no_si_detcdecli = {1}", Reader.GetInt32(0), Reader.GetString(1)));

						// Any shipped quantity on an open line means part of the order was
						// delivered, so the header ends as finished rather than cancelled.
						if (Reader.GetInt32(2) != 0)
							update = true;
					}
				}

				CdeClientState defaultEtat = CdeClientState.Annulee;

				if (update)
				{
					defaultEtat = CdeClientState.Finie;
				}

				//Permet de mettre a jour si jamais pas de ligne a mettre a jour.
				if (lstCommandSql.Count > 0)
				{
					// This header update runs last, after all the detail updates in the list.
					lstCommandSql.Add(string.Format("UPDATE si_entcdecli SET etat = {1} WHERE no_si_entcdecli = '{0}'", noEntete, (int)defaultEtat));
				}
				else
				{
					// With no open lines, only a header of transfer type is marked cancelled; for
					// any other type this update changes no row, so the check below raises an
					// error.
					lstCommandSql.Add(string.Format("UPDATE si_entcdecli SET etat = {1} WHERE no_si_entcdecli = '{0}' AND  typecommande = {2}", noEntete, (int)CdeClientState.Annulee, (int)TypeCdeClient.Transfert));
				}

				foreach (string expression in lstCommandSql)
				{
					Command.CommandText = expression;

					// If a statement changes no row, the loop stops and the statements after it
					// are not run.
					if (Command.ExecuteNonQuery() < 1)
						throw new UEG_Exception(16777285, new object[] { expression });
				}

				if (TypeInstruction == TypeInstruction.Replicateur && _Operation._Environment.Daemon.IsTLR && MAJUpdate)//Envoie dans la base principal
				{
					// The copy has MAJUpdate set to true by default and only carries the order
					// number.
					InstAnnulationCdeCli instAMVTotalArt = new InstAnnulationCdeCli(_No_Ligne);
					AddUpdate(instAMVTotalArt);
				}

				//Ajoute aux valeurs de retour.
				TypeInstruction = TypeInstruction.Replicateur;
				// The instruction is marked as a replicator before its return number is added, so
				// a later pass skips _ChangeNumeroKey.
				NoReturns.Add(NoReturn);
			}
			catch (Exception ex)
			{
				// Any failure is wrapped together with the last SELECT text; the per-row UPDATE
				// text is carried only by the inner error.
				throw new UEG_Exception(ex, 16777296, new object[] { Sql });
			}
		}

		#region IInstructionCascade Membres

		/// <summary>
		/// Stops the follow-up copy that _WriteSql would otherwise queue.
		/// </summary>
		public void StopCascade()
		{
			MAJUpdate = false;
		}

		public bool DoCascade()
		{
			return MAJUpdate;
		}

		public void SetReplicateurInstruction()
		{
			TypeInstruction = TypeInstruction.Replicateur;
		}

		/// <summary>
		/// The instruction itself is what the cascade handles.
		/// </summary>
		public Instruction GetInstruction()
		{
			return this;
		}

		#endregion
	}
}
