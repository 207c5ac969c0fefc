/*
 * For one sale line (ligvte), finds the member reached through the card on that line. It mirrors
 * the line's detail rows into achats and its payment rows into compte, according to the AMajClient
 * behaviour setting. Existing rows are matched by source key and updated, missing ones are
 * inserted, and leftovers are flagged quarantaine = 1 instead of being deleted. In Full mode it
 * first creates any missing modcrit rows through nested InstructionInsert calls, so the achats
 * rows can reference them. When no member is found, the line's existing achats and compte rows are
 * quarantined instead. Every path that completes marks the line with maj = 2. Any failure is
 * wrapped in a UEG_Exception that carries the last SQL text attempted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Serialization;
using RepCommon;
using RepGestionSQL;
using Npgsql;



namespace RepGestionBase.Replication
{
	public class InstMajClient : InstructionIU, RepGestionBase.Utilitaire.InstLog
	{
		[NonSerialized]
		[System.Xml.Serialization.XmlIgnore]
		private RepGestionBase.Utilitaire.LogWriter _LogWriter;
		[System.Xml.Serialization.XmlIgnore]
		public RepGestionBase.Utilitaire.LogWriter LogWriter
		{
			get { return _LogWriter; }
			set { _LogWriter = value; }
		}

		/// <summary>
		/// Leaves the key fields empty but still points the instruction at ligvte, the same table
		/// the keyed constructor passes to the base.
		/// </summary>
		public InstMajClient()
		{
			_Table = "ligvte";
		}

		public InstMajClient(string No_LigVte):base("ligvte", new Field[] { new Field("no_ligvte", No_LigVte) })
		{
		}

		void LogWarning(string msg)
		{
			if (_LogWriter == null)
				_LogWriter = new RepGestionBase.Utilitaire.LogWriter();

			_LogWriter.Add(msg, RepGestionBase.Utilitaire.Typeligne.Warning);
		}
		void LogErreur(string msg)
		{
			if (_LogWriter == null)
				_LogWriter = new RepGestionBase.Utilitaire.LogWriter();

			_LogWriter.Add(msg, RepGestionBase.Utilitaire.Typeligne.Erreur);
		}
		static string SqlText(string value)
		{
			if (value == null)
				return "";

			return value.Replace("'", "''");
		}
		protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
		{
			// Declared outside the try so the catch at the end can report whichever statement was
			// being built or run when the failure happened.
			string cmdStr = "";

			try
			{
				_InitEnvironement(Operation);
				NoReturn noReturn = new NoReturn(this, Table);

				_ChangeNumeroKey();

				string no_ligvte = _Fields.ValeurChamp("no_ligvte");

				// The joins run from ligvte through carte to membre. A line with no card, or a
				// card without a member, returns no row and takes the quarantine branch.
				cmdStr = string.Format("SELECT m.no_membre FROM membre AS m LEFT JOIN carte As c ON(c.no_membre = m.no_membre) LEFT JOIN ligvte AS l ON(l.no_carte = c.no_carte) WHERE l.no_ligvte = '{0}'", SqlText(no_ligvte));

				IDbCommand cmd = _Operation._SqlConnection.CreateCommand();
				cmd.CommandText = cmdStr;

				bool blnNoMembreFind = false;
				string no_membre = "";

				IDataReader r = null;
				try
				{
					r = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());
					// Only the first member row is used.
					if (r.Read())
					{
						blnNoMembreFind = true;
						no_membre = r.GetString(0);
					}
				}
				finally
				{
					if (r != null)
						r.Close();
					r = null;
				}


				if (blnNoMembreFind)
				{
					// Purchases are rebuilt only in Full mode; payments are handled in the three
					// modes below.
					if (_Operation._Environment.UserParams.Comportement.AMajClient == TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Full)
					{
						//===================================================================
						//Count the tickets (cf_achats)
						{
							// Maps no_detvte to no_achats for the achats rows that already exist
							// for this line. Each matched detail is removed from the map, so what
							// remains afterwards are rows to quarantine. A duplicate no_detvte
							// makes Add throw, and the outer catch wraps that.
							Dictionary<string, string> requestQuarantaine2 = new Dictionary<string, string>();
							cmdStr = string.Format("SELECT a.no_detvte,a.no_achats FROM achats AS a WHERE a.no_detvte IN (SELECT d.no_detvte FROM detvte AS d WHERE d.no_ligvte = '{0}')", SqlText(no_ligvte));

							cmd.CommandText = cmdStr;

							try
							{
								r = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());
								while (r.Read())
								{
									requestQuarantaine2.Add(r.GetString(0), r.GetString(1));
								}
							}
							finally
							{
								if (r != null)
									r.Close();
								r = null;
							}

							//On crée un dico avec les tops_mcrit

							Dictionary<string, string> ListeModCrit = new Dictionary<string, string>();

							// Fills ListeModCrit with each critmod used by the line's
							// non-quarantined details, mapped to its modcrit number. The value is
							// an empty string when no modcrit row exists yet. Null critmod values
							// are skipped, and only the first value seen for a critmod is kept.
							cmdStr = string.Format("SELECT DISTINCT c.no_critmod, mc.no_modcrit FROM detvte AS d LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN modcrit AS mc ON(mc.no_modele = c.no_modele AND mc.no_critmod = c.no_critmod) WHERE d.no_ligvte = '{0}' AND d.quarantaine = '0'", SqlText(no_ligvte));

							SQLDirectReader directReader = new SQLDirectReader(Operation._SqlConnection, cmdStr);
							directReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
							{
								while (SqlDataResult.DataReader.Read())
								{
									Reader.CancelCheck();

									string top_mc = "";

									if (!SqlDataResult.DataReader.IsDBNull(1))
										top_mc = SqlDataResult.DataReader.GetString(1);

									if (!SqlDataResult.DataReader.IsDBNull(0) && !ListeModCrit.ContainsKey(SqlDataResult.DataReader.GetString(0)))
										ListeModCrit.Add(SqlDataResult.DataReader.GetString(0), top_mc);
								}
							};
							// Runs the query and feeds the rows to the handler above, with the
							// operation's progress treatment passed along.
							directReader.Execute(Operation.OperationProgressTraitment);

							//Verifier get or Set de chaque MC Si le ModCrit n'existe pas on l'ajoutte
							List<string> liste = new List<string>();
							// The keys are copied into a separate list so the loop can assign
							// ListeModCrit[key] without enumerating the dictionary it is changing.
							liste.AddRange(ListeModCrit.Keys);

							foreach (string key in liste)
							{
								// Only critmods that have no modcrit yet are created; the others
								// keep the number found by the query.
								if (ListeModCrit[key] == "")
								{
									InstructionInsert addNew = null;
									IDataReader rdrModCrit = null;

									IDbCommand cmdModCrit = _Operation._SqlConnection.CreateCommand();

									//on recherche le top_mc par le code_modele//categorie
									string cmdStrModCrit = string.Format("SELECT m.code_modele, c1.libelle, c2.libelle, c3.libelle, c4.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, m.libelle, c.libelle, m.no_modele, c.no_critmod FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "
									 + " LEFT JOIN categorie1 AS c1 ON(c1.no_categorie1 = m.no_categorie1) LEFT JOIN categorie2 AS c2 ON(c2.no_categorie2 = m.no_categorie2) LEFT JOIN categorie3 AS c3 ON(c3.no_categorie3 = m.no_categorie3) LEFT JOIN categorie4 AS c4 ON(c4.no_categorie4 = m.no_categorie4) LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) WHERE c.no_critmod = '{0}'", SqlText(key));
									// Loads the model code, the four category labels, the four
									// level labels, the model and criterion labels and the ids
									// needed to build the new modcrit row.
									cmdModCrit.CommandText = cmdStrModCrit;

									try
									{
										rdrModCrit = new RepGestionSQL.TextDataReader(cmdModCrit.ExecuteReader());
										// When the critmod row is not found, addNew stays null and
										// the key keeps its empty value.
										if (rdrModCrit.Read())
										{
											//on lui crée un ModCrit  //Il faut le clé Unique pour ne pas le redéclarer
											addNew = new InstructionInsert("modcrit",
												new Field("code_modele", rdrModCrit.GetString(0)),
												new Field("categorie1", rdrModCrit.GetString(1)),
												new Field("categorie2", rdrModCrit.GetString(2)),
												new Field("categorie3", rdrModCrit.GetString(3)),
												new Field("categorie4", rdrModCrit.GetString(4)),
												new Field("niveau1", rdrModCrit.GetString(5)),
												new Field("niveau2", rdrModCrit.GetString(6)),
												new Field("niveau3", rdrModCrit.GetString(7)),
												new Field("niveau4", rdrModCrit.GetString(8)),
												new Field("libmod", rdrModCrit.GetString(9)),
												new Field("libcrit", rdrModCrit.GetString(10)),
												new Field("no_modele", rdrModCrit.GetString(11)),
												new Field("no_critmod", rdrModCrit.GetString(12)));
										}
									}
									catch (Exception ex)
									{
										throw new logger.UEG_Exception(ex, 16777274, cmdStrModCrit);
									}
									finally
									{
										if (rdrModCrit != null)
											rdrModCrit.Close();
										rdrModCrit = null;
									}

									// The insert is run at once with its own NoReturns, so its
									// generated key can be read back and used by the achats rows
									// built below.
									if (addNew != null)
									{
										NoReturns noReturns = new NoReturns();
										addNew._WriteSql(Operation, Version, noReturns);

										ListeModCrit[key] = noReturns.ReturnNo_Interne("modcrit");
									}
								}
							}

							// Column order relied on below: 0 no_detvte, 1 no_magasin, 2 caisse, 3
							// date_vte, 4 n_debit, 5 qt_vte, 6 pv, 7 pvt, 8 no_sous_famille, 9
							// no_marque, 10 no_libtaille, 11 libelle, 12 no_critmod, 13
							// no_modcrit.
							cmdStr = string.Format("SELECT d.no_detvte, e.no_magasin, e.caisse, e.date_vte, l.n_debit, d.qt_vte, d.pv, d.pvt "
							  + ", d.no_sous_famille, m.no_marque, a.no_libtaille, lt.libelle, c.no_critmod, mc.no_modcrit FROM detvte AS d LEFT JOIN ligvte AS l ON(d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) "
							  + "LEFT JOIN critmod AS c ON(c.no_critmod = d.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN modcrit AS mc ON(mc.no_modele = c.no_modele AND mc.no_critmod = c.no_critmod) LEFT JOIN article AS a ON(a.no_article = d.no_article) LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) WHERE d.no_ligvte = '{0}' AND d.quarantaine = '0'", SqlText(no_ligvte));
							cmd.CommandText = cmdStr;

							try
							{
								// The instructions are only collected while the reader is open.
								// They are written after it closes, because they run their own
								// commands on the same connection.
								Instructions insts = new Instructions();
								r = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());

								while (r.Read())
								{
									string no_detvte = r.GetString(0);
									Fields f = new Fields();
									f.Add(new Field[] {
									new Field("No_Membre", no_membre),
									new Field("No_Magasin", r.GetString(1)),
									new Field("No_Detvte ", no_detvte),
									new Field("Date_Vte", r.GetDateTime(3)),
									new Field("Caisse", r.GetString(2)),
									new Field("N_Debit", r.GetString(4)),
									new Field("QT_Vte", r.GetString(5)),
									new Field("PV", r.GetDecimal(6)),
									new Field("PVT", r.GetDecimal(7)),
									new Field("Quarantaine", 0) });
									// A null foreign value is stored as the literal marker %nil%
									// instead of being left out.
									if (r.IsDBNull(8)) f.Add(new Field("No_Sous_famille", "%nil%"));
									else f.Add(new Field("No_Sous_famille", r.GetString(8)));
									if (r.IsDBNull(9)) f.Add(new Field("No_Marque", "%nil%"));
									else f.Add(new Field("No_Marque", r.GetString(9)));
									if (r.IsDBNull(10)) f.Add(new Field("No_LibTaille", "%nil%"));
									else f.Add(new Field("No_LibTaille", r.GetString(10)));
									if (r.IsDBNull(11)) f.Add(new Field("LibTaille", "%nil%"));
									else f.Add(new Field("LibTaille", r.GetString(11)));

									//TOP ModCrit                    
									if (r.IsDBNull(12)) f.Add(new Field("No_ModCrit", "%nil%"));
									else
									{
										// A modcrit found by the join wins. Otherwise the number
										// created earlier is used, which can still be empty if
										// creation did not happen. When the critmod is absent from
										// ListeModCrit, No_ModCrit is left out of the fields.
										if (!r.IsDBNull(13)) f.Add(new Field("No_ModCrit", r.GetString(13)));
										else
										{
											string no_crimod = r.GetString(12);
											if (ListeModCrit.ContainsKey(no_crimod))
											{
												f.Add(new Field("No_ModCrit", ListeModCrit[no_crimod]));
											}
										}
									}

									Instruction insaux = null;
									// A detail with no achats row yet is inserted; otherwise the
									// existing row, keyed by its no_achats, is updated.
									if (!requestQuarantaine2.ContainsKey(no_detvte))
									{
										insaux = new InstructionInsert("achats", f);
									}
									else
									{
										insaux = new InstructionUpdate("achats", f, requestQuarantaine2[no_detvte]);
									}
									// Removing the key marks it as matched. Keys never matched are
									// details no longer returned by the query, for example
									// quarantined ones.
									requestQuarantaine2.Remove(no_detvte);
									insts.Add(insaux);
								}

								r.Close(); r = null;
								NoReturns noReturns = new NoReturns();
								foreach (Instruction insaux in insts)
								{
									insaux._WriteSql(Operation, Version, noReturns);
								}
							}
							finally
							{
								if (r != null)
									r.Close();
								r = null;
							}

							//Suppression
							if (requestQuarantaine2.Count > 0)
							{
								string ImpactedkeysTicket = "";
								foreach (string nodetvtekey in requestQuarantaine2.Keys)
								{
									// Builds the IN list from the leftover keys. For keys a and b
									// this gives ", 'a', 'b'".
									ImpactedkeysTicket += ", '" + SqlText(nodetvtekey) + "'";
								}
								// Drops the leading comma: ", 'a', 'b'" becomes " 'a', 'b'".
								ImpactedkeysTicket = ImpactedkeysTicket.Substring(1);

								cmdStr = string.Format("UPDATE achats SET quarantaine = '{0}' WHERE no_detvte IN ({1})", 1, ImpactedkeysTicket);
								cmd.CommandText = cmdStr;
								cmd.ExecuteNonQuery();
							}
						}
					}

					//===================================================================
					//Count the payments (cf_compte) 
					switch (_Operation._Environment.UserParams.Comportement.AMajClient)
					{
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Full:
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Compte:
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.CompteFull:
							{
								// Same matching scheme as for achats, this time keyed by no_modreg
								// and mapped to no_compte.
								Dictionary<string, string> requestQuarantaine = new Dictionary<string, string>();
								cmdStr = string.Format("SELECT c.no_modreg, c.no_compte FROM compte AS c WHERE c.no_modreg IN (SELECT m.no_modreg FROM modreg AS m WHERE m.no_ligvte = '{0}')", SqlText(no_ligvte));

								cmd.CommandText = cmdStr;

								try
								{
									r = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());
									while (r.Read())
									{
										requestQuarantaine.Add(r.GetString(0), r.GetString(1));
									}
								}
								finally
								{
									if (r != null)
										r.Close();
									r = null;
								}

								// In Compte mode only payment types whose masked flag
								// equals one of the four listed values are synced.
								string andSqlFlagTypeReg = "";
								// In Full and CompteFull modes the filter stays empty, so every
								// non-quarantined payment of the line is synced.
								if (_Operation._Environment.UserParams.Comportement.AMajClient == TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Compte)
								{
									andSqlFlagTypeReg = string.Format(" AND ((r.flag & {0}) = {1} OR (r.flag & {0}) = {2} OR (r.flag & {0}) = {3} OR (r.flag & {0}) = {4})", 0x7F80000, 0x380000, 0x500000, 0x480000, 0x400000);
								}

								// Column order relied on below: 0 no_modreg, 1 no_magasin, 2
								// caisse, 3 date_vte, 4 n_debit, 5 rg, 6 no_reglement, 7 type_reg,
								// 8 date_dif.
								cmdStr = string.Format("SELECT m.no_modreg, e.no_magasin, e.caisse, e.date_vte, l.n_debit, m.rg, m.no_reglement, r.type_reg, m.date_dif FROM modreg AS m LEFT JOIN ligvte AS l ON(m.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN reglement AS r ON(m.no_reglement = r.no_reglement) "
													 + " WHERE m.no_ligvte = '{0}' " + " AND m.quarantaine = '0'" + andSqlFlagTypeReg, SqlText(no_ligvte));

								cmd.CommandText = cmdStr;

								try
								{
									Instructions insts = new Instructions();
									r = new RepGestionSQL.TextDataReader(cmd.ExecuteReader());

									while (r.Read())
									{
										string no_modreg = r.GetString(0);

										Fields f = new Fields();
										f.Add(new Field[] {
										new Field("No_Membre", no_membre),
										new Field("No_Magasin", r.GetString(1)),
										new Field("No_Reglement", r.GetString(6)),
										new Field("No_ModReg", no_modreg),
										new Field("Date_Vte", r.GetDateTime(3)),
										new Field("Caisse", r.GetString(2)),
										new Field("N_Debit", r.GetString(4)),
										new Field("Type_Reg", r.GetString(7)),
										new Field("Rg", r.GetDecimal(5)),
										new Field("Quarantaine", 0) });
										// A null deferred date is stored as %nil%.
										if (r.IsDBNull(8)) f.Add(new Field("Date_dif", "%nil%"));
										else f.Add(new Field("Date_dif", r.GetDateTime(8)));

										Instruction insaux = null;
										if (!requestQuarantaine.ContainsKey(no_modreg))
										{
											insaux = new InstructionInsert("compte", f);
										}
										else
										{
											insaux = new InstructionUpdate("compte", f, requestQuarantaine[no_modreg]);
										}
										requestQuarantaine.Remove(no_modreg);
										insts.Add(insaux);
									}

									r.Close(); r = null;
									NoReturns noReturns = new NoReturns();
									foreach (Instruction insaux in insts)
									{
										insaux._WriteSql(Operation, Version, noReturns);
									}
								}
								finally
								{
									if (r != null)
										r.Close();
									r = null;
								}

								// The leftovers include compte rows whose payment is now
								// quarantined. In Compte mode they also include rows whose payment
								// type fails the flag filter, so those rows get quarantined too.
								if (requestQuarantaine.Count > 0)
								{
									string ImpactedkeysCompte = "";
									foreach (string nomodregkey in requestQuarantaine.Keys)
									{
										ImpactedkeysCompte += ", '" + SqlText(nomodregkey) + "'";
									}
									ImpactedkeysCompte = ImpactedkeysCompte.Substring(1);

									cmdStr = string.Format("UPDATE compte SET quarantaine = '{0}' WHERE no_modreg IN ({1})", 1, ImpactedkeysCompte);
									cmd.CommandText = cmdStr;
									cmd.ExecuteNonQuery();
								}
							}
							break;
					}
				}
				else
				{
					// With no member, Full mode quarantines every achats row tied to this line's
					// details.
					if (_Operation._Environment.UserParams.Comportement.AMajClient == TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Full)
					{
						cmdStr = string.Format("UPDATE achats SET quarantaine = '{0}' WHERE no_detvte IN (SELECT d.no_detvte FROM detvte AS d WHERE d.no_ligvte = '{1}')", 1, SqlText(no_ligvte));
						cmd.CommandText = cmdStr;
						cmd.ExecuteNonQuery();
					}
					// Any AMajClient value outside these three cases leaves compte untouched, both
					// here and in the member branch.
					switch (_Operation._Environment.UserParams.Comportement.AMajClient)
					{
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Full:
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.Compte:
						case TemplateObjet.ParamsControl.PreParamsComportement.TypeAMajClient.CompteFull:
							cmdStr = string.Format("UPDATE compte SET quarantaine = '{0}' WHERE no_modreg IN (SELECT m.no_modreg FROM modreg AS m WHERE m.no_ligvte = '{1}')", 1, SqlText(no_ligvte));
							cmd.CommandText = cmdStr;
							cmd.ExecuteNonQuery();
							break;
					}
				}

				//Count for the daily resume
				cmdStr = string.Format("UPDATE ligvte SET maj = '{0}' WHERE no_ligvte = '{1}'", 2, SqlText(no_ligvte));
				// Reached on every path that completes, whether or not a member was found, so the
				// line is always marked with maj = 2.
				cmd.CommandText = cmdStr;
				cmd.ExecuteNonQuery();

				this.TypeInstruction = RepCommon.TypeInstruction.Replicateur;
				NoReturns.Add(noReturn);
			}
			catch (Exception ex)
			{
				// cmdStr holds the last statement assigned, which is attached to the wrapped
				// error.
				throw new logger.UEG_Exception(ex, 16777274, cmdStr);
			}
		}
		protected internal override string _SqlQuery()
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
