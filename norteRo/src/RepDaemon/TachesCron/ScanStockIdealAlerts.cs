/*
 * Runs the periodic stock alert scan: each tick counts toward an interval from user params, and a
 * due tick starts a background thread that checks every live alert. Per alert it deletes
 * alert-article rows whose articles left the filter, sums sales since the alert date and inserts
 * or updates rows for articles crossing the threshold, then broadcasts messages to front-end
 * sessions. _Thread also acts as the flag that stops a second scan from starting while one runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TemplateObjet;
using RepGestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepCommon;
using RepCommon.Utilitaires;
using Filters;
using NetworkLayer.Comm;
using norteRo.StockMini;

namespace RepDaemon.TachesCron
{
	public class ScanStockIdealAlerts
	{
		private ReplicationDaemon _ParentDaemon;
		private ProgressTraitment _Traitment;
		/// <summary>
		/// Ticks since the last due scan; set back to 0 each time the interval is reached.
		/// </summary>
		private int _NbTicks;
		private System.Threading.Thread _Thread;

		public ScanStockIdealAlerts(ProgressTraitment Traitment, ReplicationDaemon ParentDaemon)
		{
			_ParentDaemon = ParentDaemon;
			_Traitment = Traitment;
		}

		public void EntryPoint()
		{
			RepEnvironment repEnv = _ParentDaemon.CreateEnvironment(); //necessaire dans le cas ou le Daemon utilise un VNWGestionGateway

			_NbTicks++;
			// With IntervalleVerifAlertesStock at 5, ticks 1 to 4 do nothing and the fifth is due;
			// a value of 1 or less makes every tick due, and the <= 0 test catches a counter
			// wrapped past int.MaxValue.
			if (_NbTicks <= 0 || _NbTicks >= repEnv.UserParams.GetInt("IntervalleVerifAlertesStock"))
			{
				_NbTicks = 0;
				// If the previous scan is still running, a due tick only resets the counter and
				// waits for the next interval.
				if(_Thread == null)
				{
					_Thread = new System.Threading.Thread(delegate()
					{
						try
						{
							IDbConnection connexion = repEnv.Daemon.SqlPool.GetConnection(_Traitment);
							// The inner finally hands the pooled connection back even when the
							// scan throws, before the outer catch logs the error.
							try
							{
								//maj des alertes
								Dictionary<string, Alerte> dicoAlertes = new Dictionary<string, Alerte>();
								List<string> listeAlertes = new List<string>();

								// Keeps unquarantined alerts still in their window: dated day D
								// with nb_jours 10 it stays selected through D+10, and nb_jours 0
								// never expires.
								string requete  = "SELECT a.no_alerte, a.date, a.filtre, a.nb_jours, a.type_alerte, a.valeur, a.libelle "
									+ "FROM alerte AS a WHERE a.quarantaine = 0 "
									+ " AND (a.date + a.nb_jours >= current_date OR a.nb_jours = 0)";

								SQLDirectReader reader = new SQLDirectReader(connexion, requete);
								reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
								{
									while (SqlDataResult.DataReader.Read())
									{
										_Traitment.CancelCheck();
										Alerte alerte = new Alerte();
										alerte.date = SqlDataResult.DataReader.GetDateTime(1);
										alerte.XmlFilter = SqlDataResult.DataReader.GetString(2);
										alerte.jours = SqlDataResult.DataReader.GetInt32(3);
										alerte.type = (TypeAlerte)SqlDataResult.DataReader.GetInt32(4);
										alerte.param = ParamsAlerte.LoadFromXML(SqlDataResult.DataReader.GetString(5));
										alerte.libelle = SqlDataResult.DataReader.GetString(6);

										// Keyed by no_alerte; a repeated key makes Add throw and
										// ends the whole run.
										dicoAlertes.Add(SqlDataResult.DataReader.GetString(0), alerte);
									}
								};
								reader.Execute(_Traitment);

								foreach (KeyValuePair<string, Alerte> kvp in dicoAlertes)
								{
									string no_alerte = kvp.Key;
									//calcul des articles en fonction du filtre
									StringBuilder clauseapp = new StringBuilder();
									// Sums quantities sold per article, counting only sales after
									// the alert date with maj = 2, and keeps model code, size
									// label and store name for the message.
									clauseapp.Append("SELECT SUM(dv.qt_vte), a.no_article, a.stock, aa.no_alerte_article, m.code_modele, lt.libelle, mag.nom ");
									clauseapp.Append("FROM article AS a ");
									clauseapp.AppendFormat("LEFT JOIN detvte AS dv ON (a.no_article = dv.no_article AND dv.date_vte > '{0}' AND dv.maj = 2) ", StringSQL.FormatSQLDate(kvp.Value.date));
									clauseapp.Append("LEFT JOIN critmod AS c ON (a.no_critmod = c.no_critmod) ");
									clauseapp.Append("LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) ");
									clauseapp.AppendFormat("LEFT JOIN alerte_article AS aa ON (a.no_article = aa.no_article AND aa.no_alerte = '{0}') ", kvp.Key.Replace("'", "''"));
									clauseapp.Append("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) ");
									clauseapp.Append("LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin) ");

									// The filter component takes the base query and the alert's
									// XML filter; its SQLFilter then becomes an extra WHERE
									// condition.
									FilterComponent filterapp = new UserFilterComponent(new SqlDirectConnection(repEnv.Daemon.SqlPool, connexion), repEnv.UserParams, "");
									filterapp.FilterQuery(clauseapp.ToString());
									filterapp.XMLFilter = kvp.Value.XmlFilter;

									// Keeps articles with no row for this alert or an unflagged
									// one, so an article already in alert is not raised again.
									clauseapp.Append("WHERE (COALESCE(aa.enAlerte, false) = false) ");
									if (filterapp.SQLFilter != "")
									{
										clauseapp.Append(" AND ");
										clauseapp.Append(filterapp.SQLFilter);
									}
									clauseapp.Append("GROUP BY aa.no_alerte, a.no_article, a.stock, aa.no_alerte_article, m.code_modele, lt.libelle, mag.nom");

									//suppression des alertes articles si alerte invalidé
									StringBuilder select = new StringBuilder("SELECT DISTINCT no_alerte_article FROM alerte_article AS aa ");
									// Picks this alert's rows whose article falls outside the
									// filter; an empty filter becomes 1 = 1, leaving only rows
									// whose article no longer exists.
									select.Append("WHERE aa.no_article NOT IN (SELECT a.no_article FROM article AS a ");
									select.Append("LEFT JOIN detvte AS dv ON (a.no_article = dv.no_article) ");
									select.Append("LEFT JOIN critmod AS c ON (a.no_critmod = c.no_critmod) ");
									select.Append("LEFT JOIN modele AS m ON (c.no_modele = m.no_modele) ");
									select.Append("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) ");
									select.Append("LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin) ");
									select.AppendFormat("WHERE {0}) AND aa.no_alerte = '{1}'",
										string.IsNullOrEmpty(filterapp.SQLFilter) ? "1 = 1" : filterapp.SQLFilter,
										no_alerte.Replace("'", "''"));

									List<string> noAlerteArtADel = new List<string>();
									SQLDirectReader readerAD = new SQLDirectReader(repEnv.Daemon.SqlPool, select.ToString());
									readerAD.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
									{
										while (SqlDataResult.DataReader.Read())
										{
											noAlerteArtADel.Add(SqlDataResult.DataReader.GetString(0));
										}
									};
									readerAD.Execute(_Traitment);

									Instructions instructionsAD = new Instructions();
									foreach (string str in noAlerteArtADel)
									{
										instructionsAD.Add(new InstructionDelete("alerte_article", str));
										//on évite de prendre trop de memoire
										if (instructionsAD.Count > 29)
										{
											// Flushes every 30 deletes: 65 rows give two batches
											// of 30 here and a final batch of 5 below.
											Operation opAD = new Operation();
											opAD.Instructions.Add(instructionsAD);
											opAD.TraitementOperation(_Traitment, repEnv, connexion);
											instructionsAD = new Instructions();
										}
									}
									//si il reste des instructions on les finses.
									if (instructionsAD.Count > 0)
									{
										Operation opAD = new Operation();
										opAD.Instructions.Add(instructionsAD);
										opAD.TraitementOperation(_Traitment, repEnv, connexion);
									}

									Instructions instructionsAlertes = new Instructions();
									// The update sets the flag and a fresh start time on an
									// existing row; each insert carries the same plus alert and
									// article numbers.
									Fields champsUpdate = new Fields();
									champsUpdate.Add(new Field("enAlerte", true));
									champsUpdate.Add(new Field("date_debut", StringSQL.FormatSQLDateTime(DateTime.Now)));
									Fields champsInsert = new Fields();
									champsInsert.Add(new Field("no_alerte", kvp.Key));
									champsInsert.Add(new Field("date_debut", StringSQL.FormatSQLDateTime(DateTime.Now)));
									champsInsert.Add(new Field("enAlerte", true));

									SQLDirectReader readerVentes = new SQLDirectReader(repEnv.Daemon.SqlPool, clauseapp.ToString());
									readerVentes.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
									{
										while (SqlDataResult.DataReader.Read())
										{
											_Traitment.CancelCheck();
											int qte = SqlDataResult.DataReader.GetInt32(0);
											string no_article = SqlDataResult.DataReader.GetString(1);
											// Adds back what was sold since the alert date to get
											// the stock at that date: current stock 4 with 6 sold
											// gives 10.
											int stock = SqlDataResult.DataReader.GetInt32(2) + qte;
											string no_alerte_art = SqlDataResult.DataReader.GetString(3);

											// Each article gets its own insert field set.
											champsInsert = new Fields();
											champsInsert.Add(new Field("no_alerte", kvp.Key));
											champsInsert.Add(new Field("date_debut", StringSQL.FormatSQLDateTime(DateTime.Now)));
											champsInsert.Add(new Field("enAlerte", true));
											champsInsert.Add(new Field("no_article", no_article));
											switch (dicoAlertes[no_alerte].type)
											{
												// Coefficient 0.5, stock 10 and 6 sold triggers,
												// since 6 > 5; 5 sold does not.
												case TypeAlerte.PourcentVentesStock:
													//si la qté vendue est supérieur au pourcentage du stock on insère ou met à jour l'alerte
													if (qte > dicoAlertes[no_alerte].param.Coefficient * stock)
													{
														listeAlertes.Add(string.Format("Une alerte de type '{0}' a étée déclenchée sur le modèle {1} de taille {2} pour le magasin {3}.",
															kvp.Value.libelle, SqlDataResult.DataReader.GetString(4), SqlDataResult.DataReader.GetString(5), SqlDataResult.DataReader.GetString(6)));
														// With no existing row for this alert and article a
														// row is inserted, otherwise that row is updated.
														if (no_alerte_art == null)
															instructionsAlertes.Add(new InstructionInsert("alerte_article", champsInsert));
														else
															instructionsAlertes.Add(new InstructionUpdate("alerte_article", champsUpdate, no_alerte_art));
													}
													break;

												// Fires only once the alert date is past and sales
												// stay below the share: coefficient 0.5, stock 10
												// and 2 sold triggers, since 2 < 5.
												case TypeAlerte.PourcentNonVentesStock:
													//on insère ou met à jour l'alerte
													if (DateTime.Today > dicoAlertes[no_alerte].date.Date && qte < dicoAlertes[no_alerte].param.Coefficient * stock)
													{
														listeAlertes.Add(string.Format("Une alerte de type '{0}' a étée déclenchée sur le modèle {1} de taille {2} pour le magasin {3}.",
															kvp.Value.libelle, SqlDataResult.DataReader.GetString(4), SqlDataResult.DataReader.GetString(5), SqlDataResult.DataReader.GetString(6)));
														if (no_alerte_art == null)
															instructionsAlertes.Add(new InstructionInsert("alerte_article", champsInsert));
														else
															instructionsAlertes.Add(new InstructionUpdate("alerte_article", champsUpdate, no_alerte_art));
													}
													break;

												// The exception leaves the reader and ends the whole
												// run, not just this alert.
												default:
													throw new NotImplementedException("Type d'alerte inconnu");
											}
										}
									};
									readerVentes.Execute(_Traitment);

									// An alert that raised no article writes and broadcasts
									// nothing.
									if (instructionsAlertes.Count > 0)
									{
										Operation op = new Operation();
										op.Instructions.Add(instructionsAlertes);

										op.TraitementOperation(_Traitment, repEnv, connexion);
										//notification desktop
										if (listeAlertes.Count > 5) //si plus de 5 alertes on envoie un seul message regroupant les alertes
											repEnv.Daemon.BroadCast(_Traitment, "FREEMSG", "Des alertes de stock ont étées déclenchées", SessionType.FrontEnd, true, false, null);
										else
										{
											foreach(string s in listeAlertes)
												repEnv.Daemon.BroadCast(_Traitment, "FREEMSG", s, SessionType.FrontEnd, true, false, null);
										}
									}
								}
							}
							finally
							{
								repEnv.Daemon.SqlPool.Delock(connexion);
							}
						}
						catch (Exception e)
						{
							// Errors end this scan only, and are logged; a later tick starts a new one.
							logger.RensarenLogs.logs.AddError(e);
						}
						finally
						{
							// Clearing the field lets the next due tick start a new scan, whether
							// this one succeeded or failed.
							this._Thread = null;
						}
					});
					_Thread.Start();
				}
			}
		}

	}

	#region Classe interne
	/// <summary>
	/// One alert row: date bounds the sales window and the non-sales check, XmlFilter selects
	/// articles, type picks the test and param gives its coefficient.
	/// </summary>
	internal class Alerte
	{
		public DateTime date = DateTime.Now;
		public string XmlFilter = "";
		public int jours;
		public TypeAlerte type;
		public ParamsAlerte param;
		public string libelle = "";
	}
	#endregion
}
