/*
 * Applies the cash-register sales of a date range to the database for a list of stores, can
 * correct the stock gaps found along the way, and can close the sales days. MettreAJour runs a set
 * sequence of passes per store: barcode matching on sales detail lines, sales detail updates,
 * optional article creation followed by a second matching pass, transfer and/or adjustment
 * corrections, a retry of collected lines, customer updates, then closing. Each pass turns query
 * rows into Instruction objects and hands them in groups to Operation.TraitementOperation, and
 * every NoReturns is merged into one result. The fields filled at the start of MettreAJour (store
 * codes, register filter, default collection, negative flag, correction structure) are read by all
 * later passes, so the private methods depend on that setup having run first.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using LoadResources;

using RepClient;
using RepCommon;

using RepGestionBase.Replication;

using TemplateObjet;
using logger;

#endregion using

namespace RepGestionBase
{
	namespace Utilitaire
	{
		/// <summary>
		/// Keeps its working state in fields between the passes of one MettreAJour call; the store
		/// code map is cleared at the start of each call, the other fields are overwritten.
		/// </summary>
		public class MAJJournee
		{
			/// <summary>
			/// Shared correction state, created only when an automatic option is chosen; the same
			/// object is handed to every InstMajDetvte built in _QteVte, so those instructions and
			/// the correction passes here work on the same dictionaries.
			/// </summary>
			internal class StuctureCorrection
			{
				/// <summary>
				/// Stays true for normal runs; the retry pass sets it to false on each instruction
				/// it re-runs.
				/// </summary>
				public bool Actif = true;
				/// <summary>
				/// Copied from ParameCaisse.Retour when the structure is created.
				/// </summary>
				public bool Retour ;

				/// <summary>
				/// Copied from ParameCaisse.No_SousFamille and passed on to every InstMajDetvte
				/// built in _QteVte.
				/// </summary>
				public string No_Sous_Famille = "";

				/// <summary>
				/// Keyed by store number; MettreAJour re-runs the listed instructions for each
				/// store in ListMagasin that has an entry.
				/// </summary>
				public Dictionary<string, List<InstMajDetvte>> ListARemettreAJour = new Dictionary<string, List<InstMajDetvte>>();
				/// <summary>
				/// Each value describes one article to create; _CreationArticle walks only the
				/// values, so the key has no effect on creation.
				/// </summary>
				public Dictionary<string, InfoCode> ListCodeACreer = new Dictionary<string, InfoCode>();
				/// <summary>
				/// Keyed by article number; _CreationArticle adds or accumulates entries, and
				/// _Transfert and _Ajustement read them back by article number.
				/// </summary>
				public Dictionary<string, InfoStock> ListArticleStock = new Dictionary<string, InfoStock>();
			}

			/// <summary>
			/// Describes one article to create: model criterion, store and size, the size order
			/// used to find the nearest priced article, and the quantity and prices of the sale
			/// line.
			/// </summary>
			internal class InfoCode
			{
				public int Qte;
				public int Ordre;

				public decimal PVU;
				public decimal PVT;

				public string No_LibTaille = "";
				public string No_Magasin = "";
				public string No_CritMod = "";

				public InfoCode()
				{
				}

				/// <summary>
				/// Plain field-by-field copy; Ordre is the size order that _CreationArticle
				/// compares against libtaille.ordre to choose the closest existing size.
				/// </summary>
				public InfoCode(string No_CritMod, string No_Magasin, string No_LibTaille, int Ordre, int Qte, decimal PVU, decimal PVT)
				{
					this.No_CritMod = No_CritMod;
					this.No_Magasin = No_Magasin;
					this.No_LibTaille = No_LibTaille;
					this.Ordre = Ordre;
					this.Qte = Qte;

					this.PVU = PVU;
					this.PVT = PVT;
				}
			}
			
			/// <summary>
			/// Quantities for one article: Qte is compared with stock in the transfer and
			/// adjustment passes, QteVte with article.qvt and QteVts with article.qvs.
			/// </summary>
			internal class InfoStock
			{
				/// <summary>
				/// Target quantity; _Transfert lowers it by each quantity it moves, so a later
				/// adjustment works from what is left.
				/// </summary>
				public int Qte;
				/// <summary>
				/// Compared with the qvt column in _Ajustement; only the part above the stored
				/// value is applied.
				/// </summary>
				public int QteVte;
				/// <summary>
				/// Compared with the qvs column in _Ajustement; only the part above the stored
				/// value is applied.
				/// </summary>
				public int QteVts;
				public string No_Article = "";

				public InfoStock()
				{
				}

				public InfoStock(string No_Article, int Qte)
				{
					this.No_Article = No_Article;
					this.Qte = Qte;
				}

				public InfoStock(string No_Article, int Qte, int QteVte)
				{
					this.No_Article = No_Article;
					this.Qte = Qte;
					this.QteVte = QteVte;
				}

				/// <summary>
				/// Used by _CreationArticle, which passes the line quantity for both Qte and QteVte
				/// and the price-checked quantity for QteVts.
				/// </summary>
				public InfoStock(string No_Article, int Qte, int QteVte, int QteVts)
				{
					this.No_Article = No_Article;
					this.Qte = Qte;
					this.QteVte = QteVte;
					this.QteVts = QteVts;
				}
			}
			
			/// <summary>
			/// Groups, for one criterion and size pair, the matching articles of the transfer
			/// stores that can give stock in _Transfert.
			/// </summary>
			private class InfoTraCrit
			{
				public string No_Critmod = "";
				public string No_LibTaille = "";
				public List<InfoTra> ListArtMag = new List<InfoTra>();

				public InfoTraCrit()
				{
				}

				/// <summary>
				/// Orders candidate source articles by the position of their store code in the list
				/// given, so transfers draw from stores in the order the user listed them.
				/// </summary>
				public class SortTra : Comparer<InfoTra>
				{
					List<int> _ListMag;

					public SortTra(List<int> ListMag)
					{
						this._ListMag = ListMag;
					}

					/// <summary>
					/// IndexOf returns -1 for a code not in the list, so such stores sort ahead of
					/// all listed ones; with list [12, 5], codes 5, 7 and 12 sort as 7, 12, 5.
					/// </summary>
					public override int Compare(InfoTra x, InfoTra y)
					{
						return _ListMag.IndexOf(x.Code_Magasin).CompareTo(_ListMag.IndexOf(y.Code_Magasin));
					}
				}
			}
			
			/// <summary>
			/// One candidate source article for a transfer; Stock is lowered in memory as
			/// quantities are taken, so the same stock is not handed out twice during one run.
			/// </summary>
			private class InfoTra
			{
				public string No_Article = "";
				public string No_Magasin = "";
				public decimal Pa;
				public int Stock;
				public decimal Pv;
				/// <summary>
				/// Tax rates are held as multipliers: a stored rate of 20 becomes (20 + 100) / 100
				/// = 1.2.
				/// </summary>
				public decimal Taux1;
				public decimal Taux2;
				/// <summary>
				/// Store code used by SortTra to order candidates.
				/// </summary>
				public int Code_Magasin;
			}

			/// <summary>
			/// Null when OptionAuto is Aucun; _QteVte checks for null, and the correction block of
			/// MettreAJour runs only under the same condition that creates it.
			/// </summary>
			private MAJJournee.StuctureCorrection _StuctureCorrection;

			/// <summary>
			/// Store-number IN list built from ListMagasin, used by the store query and by
			/// _DebitEnAttente, which checks all stores in one query.
			/// </summary>
			private string _IN = "";
			private string _WhereCaisse = "";
			/// <summary>
			/// Tarification number used both to read sale prices and to write the price of created
			/// articles.
			/// </summary>
			private string _No_Tarification = "16384";
			/// <summary>
			/// Default collection read from params_magasin; it becomes the collection of transfer
			/// and adjustment headers and stays empty if the read fails or finds nothing.
			/// </summary>
			private string _No_Collection = "";

			/// <summary>
			/// Maps store number to store code, for log messages; the per-store passes look up each
			/// store of ListMagasin here, and a store the first query did not return makes that
			/// lookup throw KeyNotFoundException.
			/// </summary>
			private Dictionary<string, int> _Code_Magasin = new Dictionary<string, int>();
			
			private ParameCaisse _ParameCaisse;
			private RepEnvironment _Environment;
			private IDbConnection _SqlConnection;
			private LogWriter _LogWriter;
			/// <summary>
			/// Set from params_base in MettreAJour and copied onto each InstMajDetvte; stays false
			/// when the setting is missing or cannot be read.
			/// </summary>
			private bool _Negatif;

			/// <summary>
			/// Only stores its arguments; the log writer and all query-derived state are built
			/// later by MettreAJour.
			/// </summary>
			public MAJJournee(ProgressTraitment MAJTraitment, RepEnvironment _Environment, IDbConnection SqlConnection, ParameCaisse ParameCaisse)
			{
				_MAJTraitment = MAJTraitment;
				this._Environment = _Environment;
				_SqlConnection = SqlConnection;

				_ParameCaisse = ParameCaisse;
			}

			private ProgressTraitment _MAJTraitment;
			/// <summary>
			/// Runs every pass in turn and returns the merged NoReturns together with the result of
			/// writing the application log. Any exception inside the main try is written into the
			/// log with its inner exceptions instead of being thrown, so the log is still saved and
			/// a result is always returned.
			/// </summary>
			public NoReturns MettreAJour()
			{
				// A new LogWriter per call; every pass and every InstMajDetvte/InstMajClient built
				// in this call writes to it, and it is saved as one operation at the end.
				_LogWriter = new LogWriter(LoadPack.StringFormat("Mise à jour des ventes du {0:d} au {1:d}", _ParameCaisse.DateDeb, _ParameCaisse.DateFin), TypeLogApplicatif.MajVente);

				NoReturns ListErreur = new NoReturns();
				
				try
				{
					string Sql = "";
					IDataReader Reader = null;
					// Cleared so that a second call on the same object does not fail on duplicate
					// keys when the store map is refilled.
					_Code_Magasin.Clear();

					// The IN list is built once here and reused by the store query and by
					// _DebitEnAttente.
					_IN = StringSQL.GenerationIN(_ParameCaisse.ListMagasin);

					try
					{
						Sql = string.Format("SELECT code_magasin, no_magasin FROM magasin WHERE no_magasin IN({0})", _IN);
						IDbCommand command = _CreateCommande(Sql);
						Reader = new RepGestionSQL.TextDataReader(command.ExecuteReader());
						string List = "";

						while (Reader.Read())
						{
							// Builds the log text ", [(MAG 3)], [(MAG 7)]"; the leading two
							// characters are cut off below, leaving "[(MAG 3)], [(MAG 7)]".
							List += string.Format(", [(MAG {0})]", Reader.GetInt32(0));
							_Code_Magasin.Add(Reader.GetString(1), Reader.GetInt32(0));
						}

						// An empty list means no requested store was found; then nothing is logged
						// and the per-store passes later fail on the store code lookup.
						if (List.Length > 0)
						{
							List = List.Substring(2);
							_LogWriter.Add(LoadPack.StringFormat("Mise à jour de(s) magasin(s) : {0}", List));
						}
					}
					catch (Exception ex)
					{
						// The SQL text is carried in the wrapped exception so the outer catch logs
						// which query failed.
						throw new UEG_Exception(ex, 16777270, Sql);
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}

					// With a register range, only headers whose register number falls between
					// CaisseDeb and CaisseFin inclusive are read by the sales queries.
					if (!_ParameCaisse.AllCaisse)
					{
                        _WhereCaisse = " AND e.caisse >= @caissedeb AND e.caisse <= @caissefin";
                        _LogWriter.Add(LoadPack.StringFormat("Mise à jour de la caisse {0} à la caisse {1}", _ParameCaisse.CaisseDeb, _ParameCaisse.CaisseFin), Typeligne.Information);
					}
					else
					{
						_LogWriter.Add(LoadPack.StringFormat("Mise à jour de toutes les caisses"), Typeligne.Information);
					}

					// The correction structure exists only when an automatic option is set; its
					// sub-family and return settings are copied from the parameters once here.
					if  (_ParameCaisse.OptionAuto != ParameCaisse.TOptionAuto.Aucun)
					{
						_StuctureCorrection = new StuctureCorrection();
						_StuctureCorrection.No_Sous_Famille = _ParameCaisse.No_SousFamille;
						_StuctureCorrection.Retour = _ParameCaisse.Retour;
					}
					
					try
					{
						IDbCommand Command = _SqlConnection.CreateCommand();

						// The default collection is read for the current environment store, not
						// for each updated store, so all headers created in this run share it.
						Command.CommandText = "SELECT params_value FROM params_magasin WHERE params_key = 'collectiondefaut' AND no_magasin = @no_magasin";
						_AjoutParametre(Command, "@no_magasin", _Environment.NoMagasin);

						// Convert.ToString turns both a missing row (null) and DBNull into an
						// empty string, which triggers the critical warning below.
						_No_Collection = Convert.ToString(Command.ExecuteScalar());
						
						if (_No_Collection == "")
						{
							_LogWriter.Add(LoadPack.Translate("Attention la collection par défaut n'est pas saisie"), Typeligne.Critique);
						}
					}
					catch
					{}

					try
					{
						IDbCommand Command = _SqlConnection.CreateCommand();
						
						// A failure here is swallowed by the empty catch, leaving _Negatif at
						// false; Convert.ToBoolean of null also gives false.
						Command.CommandText = "SELECT params_value FROM params_base WHERE params_key = 'paramsmajnegatif'";

						_Negatif = Convert.ToBoolean(Command.ExecuteScalar());

						if (_Negatif)
						{
							_LogWriter.Add(LoadPack.Translate("Les mises à jour négatives sont autorisées"), Typeligne.Information);
						}
					}
					catch
					{}

					// First pass: fills article and criterion numbers on sales detail lines from
					// their barcode, before _QteVte reads the lines, so each batch is handed to
					// TraitementOperation before the next pass queries the database.
					foreach (string No_Magasin in _ParameCaisse.ListMagasin)
					{
						Instructions Inst = _VerificationCodeBarre( No_Magasin);

						if (Inst.Count > 0)
						{
							Instructions CurInst = new Instructions();

							foreach (Instruction Ins in Inst)
							{
								CurInst.Add(Ins);

								// A batch is sent once it holds 21 instructions; for 50
								// instructions the batches hold 21, 21 and 8, the last sent by the
								// check after the loop.
								if (CurInst.Count > 20)
								{
									Operation LocalOeration = new Operation();
									LocalOeration.No_Magasins = new string[1] { No_Magasin };
									LocalOeration.Instructions.Add(CurInst);
									ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
									CurInst.Clear();
								}
							}

							// Sends the remainder that did not reach the batch size.
							if (CurInst.Count > 0)
							{
								Operation LocalOeration = new Operation();
								LocalOeration.No_Magasins = new string[1] { No_Magasin };
								LocalOeration.Instructions.Add(CurInst);
								ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
							}
						}
					}
					
					// Only writes warnings for pending debits; it builds no instructions.
					_DebitEnAttente();


					// Second pass: one InstMajDetvte per sales detail line not yet fully updated,
					// batched per store in the same way as the first pass.
					foreach (string No_Magasin in _ParameCaisse.ListMagasin)
					{
						Instructions Inst = _QteVte(No_Magasin);

						if (Inst.Count > 0)
						{
							Instructions CurInst = new Instructions();

							foreach (Instruction Ins in Inst)
							{
								CurInst.Add(Ins);

								if (CurInst.Count > 20)
								{
									Operation LocalOeration = new Operation();
									LocalOeration.No_Magasins = new string[1] { No_Magasin };
									LocalOeration.Instructions.Add(CurInst);
									ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
									CurInst.Clear();
								}
							}

							if (CurInst.Count > 0)
							{
								Operation LocalOeration = new Operation();
								LocalOeration.No_Magasins = new string[1] { No_Magasin };
								LocalOeration.Instructions.Add(CurInst);
								ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
							}
						}
					}
					
					// Correction block: everything below works from the dictionaries that the
					// InstMajDetvte instructions of the second pass share with this object.
					if (_ParameCaisse.OptionAuto != ParameCaisse.TOptionAuto.Aucun)
					{
						//Création des articles manquants
						if (_StuctureCorrection.ListCodeACreer.Count > 0)
						{
							// Articles are created and run one by one inside _CreationArticle, so
							// the barcode pass below can find them.
							ListErreur.Add(_CreationArticle());

							// Second barcode pass, so sales lines whose code pointed to a missing
							// article now receive the created article.
							foreach (string No_Magasin in _ParameCaisse.ListMagasin)
							{
								Instructions Inst = _VerificationCodeBarre(No_Magasin);

								if (Inst.Count > 0)
								{
									Instructions CurInst = new Instructions();

									foreach (Instruction Ins in Inst)
									{
										CurInst.Add(Ins);

										if (CurInst.Count > 20)
										{
											Operation LocalOeration = new Operation();
											LocalOeration.No_Magasins = new string[1] { No_Magasin };
											LocalOeration.Instructions.Add(CurInst);
											ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
											CurInst.Clear();
										}
									}

									if (CurInst.Count > 0)
									{
										Operation LocalOeration = new Operation();
										LocalOeration.No_Magasins = new string[1] { No_Magasin };
										LocalOeration.Instructions.Add(CurInst);
										ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
									}
								}
							}
						}


						//Mise à jour par transfert
						if (_ParameCaisse.OptionAuto == ParameCaisse.TOptionAuto.TraAju || _ParameCaisse.OptionAuto == ParameCaisse.TOptionAuto.Transfert)
						{
							// Runs before the adjustment when both are chosen; transfers lower the
							// target quantities that the adjustment then uses.
							_Transfert(ListErreur);
						}

						//Mise à jour par ajustement
						if (_ParameCaisse.OptionAuto == ParameCaisse.TOptionAuto.TraAju || _ParameCaisse.OptionAuto == ParameCaisse.TOptionAuto.Ajustement)
						{
							// Writes stock movement headers, lines and details for the remaining
							// positive gaps, and qvt/qvs updates.
							_Ajustement(ListErreur);
						}

						// Mise a jour des données erronnées
						if (_StuctureCorrection.ListARemettreAJour.Count > 0)
						{
							_LogWriter.Add(LoadPack.Translate("Mise à jour jour des ventes en erreurs. Si des erreurs persistent recommencer l'opération en changeant les paramètres."), Typeligne.Information);

							foreach (string No_Magasin in _ParameCaisse.ListMagasin)
							{
								if (_StuctureCorrection.ListARemettreAJour.ContainsKey(No_Magasin))
								{
									Instructions Inst = new Instructions();

									foreach (InstMajDetvte Inst1 in _StuctureCorrection.ListARemettreAJour[No_Magasin])
									{
										// Marking the shared structure inactive on each
										// instruction before re-running it; all retried
										// instructions share one structure, so the flag stays
										// false for the rest of the call.
										Inst1._StuctureCorrection.Actif = false;
										Inst.Add(Inst1);
									}

									if (Inst.Count > 0)
									{
										Instructions CurInst = new Instructions();
										foreach (Instruction Ins in Inst)
										{
											CurInst.Add(Ins);

											if (CurInst.Count > 20)
											{
												Operation LocalOeration = new Operation();
												LocalOeration.No_Magasins = new string[1] { No_Magasin };
												LocalOeration.Instructions.Add(CurInst);
												ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
												CurInst.Clear();
											}
										}

										if (CurInst.Count > 0)
										{
											Operation LocalOeration = new Operation();
											LocalOeration.No_Magasins = new string[1] { No_Magasin };
											LocalOeration.Instructions.Add(CurInst);
											ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
										}
									}
								}
							}
						}
					}

					// Customer pass: one operation per ticket line rather than batches of 21, so
					// each line is processed separately.
					foreach (string No_Magasin in _ParameCaisse.ListMagasin)
					{
						Instructions Inst = _MajClient(No_Magasin);

						if (Inst.Count > 0)
						{
							foreach (Instruction Inst1 in Inst)
							{
								Operation LocalOeration = new Operation();
								LocalOeration.Instructions.Add(Inst1);
								LocalOeration.No_Magasins = new string[1] { No_Magasin };
								ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
							}
						}
					}

					// Closing runs last, after the customer pass, and only when requested; each
					// day to close gets its own operation.
					if (_ParameCaisse.Cloture)
					{
						foreach (string No_Magasin in _ParameCaisse.ListMagasin)
						{
							Instructions Inst = _Cloture(No_Magasin);

							if (Inst.Count > 0)
							{
								foreach (Instruction Inst1 in Inst)
								{
									Operation LocalOeration = new Operation();

									LocalOeration.Instructions.Add(Inst1);

									LocalOeration.No_Magasins = new string[1] { No_Magasin };
									ListErreur.Add(LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection));
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Walks the exception and each inner exception, turning line breaks into <br/>
					// so the log entry renders as HTML, with source and stack trace in italics.
					for (Exception e = ex; e != null; e = e.InnerException)
						_LogWriter.Add(e.Message.Replace("\n", "<br/>") + "<br/><br/><i>" + (e.Source ?? "").Replace("\n", "<br/>") + (e.StackTrace ?? "").Replace("\n", "<br/>") + "</i>", Typeligne.Erreur);
				}

				//-------------------------------------------------------------------
				//			Log Applicatif
				//-------------------------------------------------------------------
				{
					// Always runs, even after an error, so the log of this call is saved under the
					// environment store.
					Operation Operation = new Operation();
					Operation.Instructions.Add(_LogWriter.InstructionsWrite());
					Operation.No_Magasins = new string[1] { _Environment.NoMagasin };
					NoReturns Return = Operation.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
					Return.Add(ListErreur);
					// The application log result carries the highest error level of the log in its
					// Tag, on top of the merged results of all passes.
					NoReturn TagReturn = Return.ReturnNoReturn("logapplicatif");
					TagReturn.Tag = _LogWriter.NiveauErreur;

					return Return;
				}
			}

			/// <summary>
			/// All queries that may read many rows go through this helper so they share the same
			/// timeout.
			/// </summary>
			private IDbCommand _CreateCommande(string Sql)
			{
				IDbCommand Command = _SqlConnection.CreateCommand();

				Command.CommandText = Sql;
				// CommandTimeout is in seconds, so each such query may run up to five minutes.
				Command.CommandTimeout = 300;

				return Command;
			}

			/// <summary>
			/// Creates a named parameter on the command; a null value is sent as DBNull.Value so it
			/// reaches the database as SQL NULL.
			/// </summary>
			private static void _AjoutParametre(IDbCommand Command, string Nom, object Valeur)
			{
				IDbDataParameter Parametre = Command.CreateParameter();
				Parametre.ParameterName = Nom;
				Parametre.Value = Valeur ?? DBNull.Value;
				Command.Parameters.Add(Parametre);
			}

			/// <summary>
			/// Adds the register bounds only when _WhereCaisse was set, so the parameters match the
			/// placeholders present in the SQL.
			/// </summary>
			private void _AjoutParametresCaisse(IDbCommand Command)
			{
				if (_WhereCaisse != "")
				{
					_AjoutParametre(Command, "@caissedeb", _ParameCaisse.CaisseDeb);
					_AjoutParametre(Command, "@caissefin", _ParameCaisse.CaisseFin);
				}
			}

			/// <summary>
			/// Parameters used by every per-store sales query: the store number and, when a
			/// register range is set, its bounds.
			/// </summary>
			private void _AjoutParametresVente(IDbCommand Command, string No_Magasin)
			{
				_AjoutParametre(Command, "@no_magasin", No_Magasin);
				_AjoutParametresCaisse(Command);
			}

			/// <summary>
			/// Builds updates that fill article and/or criterion numbers on sales detail lines that
			/// have a barcode but no article. The barcode is matched through code and critcode, and
			/// the article is searched in the same store and size as the matched criterion.
			/// </summary>
			private Instructions _VerificationCodeBarre(string No_Magasin)
			{
				// The store code lookup throws KeyNotFoundException for a store the first query
				// did not return, which ends the run in the outer catch.
				_LogWriter.Add(LoadPack.StringFormat("Contrôle des codes barres magasins [(MAG {0})]", _Code_Magasin[No_Magasin]), Typeligne.Information);
				
				Instructions Inst = new Instructions();
				// Finds sales lines with a code but no article. Pending or cancelled debits and lines already
				// exported are left out.
				string Sql = string.Format("SELECT d.no_detvte, a.no_article, cc.no_critmod "+
				                           " FROM detvte AS d "+ 
				                           " LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) "+ 
				                           " LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) "+ 
				                           " LEFT JOIN code As c ON(c.code = d.code AND {4}) "+ 
				                           " LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) "+ 
				                           " LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = e.no_magasin) "+ 
				                           " WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin = @no_magasin AND d.no_article IS NULL AND d.code IS NOT NULL AND ((d.no_critmod IS NOT NULL AND d.no_critmod = cc.no_critmod) OR d.no_critmod IS NULL) AND d.maj <> '{5}' AND (l.flag & {6}) = 0", StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), 
				                           StringSQL.FormatSQLDate(_ParameCaisse.DateFin), No_Magasin, _WhereCaisse,ConditionCode.RetourWhereArticle("c"),(int)OpMaj.Totale,(int)TypelignevteFlag.TypeRetour);
          
				try
				{
					IDataReader Reader = null;
					IDbCommand Command = _CreateCommande(Sql);

					try
					{
						//On récupère les arguments
						_AjoutParametresVente(Command, No_Magasin);
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							// When an article matches, both the article and the criterion are
							// written on the detail line.
							if (!Reader.IsDBNull(1))
							{
                                Inst.Add(new InstructionUpdate("detvte", new Field[] { new Field("no_detvte", Reader.GetString(0)), new Field("no_article", Reader.GetString(1)), new Field("no_critmod", Reader.GetString(2)) }, Reader.GetString(0)));
							}
							else if (!Reader.IsDBNull(2))
							{
								// Without a matching article in that store, only the criterion is
								// written; rows where both are null produce no instruction.
								Inst.Add(new InstructionUpdate("detvte", new Field[] { new Field("no_detvte", Reader.GetString(0)), new Field("no_critmod", Reader.GetString(2)) }, Reader.GetString(0)));
							}
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}

				return Inst;
			}

			/// <summary>
			/// Returns one InstMajDetvte per sales detail line in the date and register range of
			/// the store, skipping lines already fully updated and lines whose ticket line carries
			/// the return flag.
			/// </summary>
			private Instructions _QteVte(string No_Magasin)
			{
				Instructions Inst = new Instructions();
				
				_LogWriter.Add(LoadPack.StringFormat("Mise à jour des articles du magasin [(MAG {0})]", _Code_Magasin[No_Magasin]), Typeligne.Information);
								
				// The store is bound through @no_magasin; the dates are formatted directly into
				// the SQL by StringSQL.FormatSQLDate.
				string Sql = string.Format("SELECT d.no_detvte FROM detvte AS d LEFT JOIN ligvte AS l ON(l.no_ligvte = d.no_ligvte) LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin = @no_magasin AND d.maj <> '{4}' AND (l.flag & {5}) = 0", StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), StringSQL.FormatSQLDate(_ParameCaisse.DateFin), No_Magasin, _WhereCaisse,(int)OpMaj.Totale,(int)TypelignevteFlag.TypeRetour);

				try
				{
					IDbCommand Command = _CreateCommande(Sql);

					IDataReader Reader = null;

					try
					{
						_AjoutParametresVente(Command, No_Magasin);
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							// Each instruction receives the shared log writer and the
							// negative-stock setting read at the start of the call.
							InstMajDetvte Inst1 = new InstMajDetvte(Reader.GetString(0));
							Inst1.LogWriter = this._LogWriter;
							Inst1.Negatif = _Negatif;
							// Without automatic correction the instruction gets neither sub-family
							// nor correction structure.
							if (_StuctureCorrection != null)
							{
								Inst1.No_Sous_Famille = _StuctureCorrection.No_Sous_Famille;
								Inst1._StuctureCorrection = _StuctureCorrection;
							}

							Inst.Add(Inst1);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}

				return Inst;
			}

			/// <summary>
			/// Returns one InstMajClient per ticket line of the store and range that is not fully
			/// updated and does not carry the return flag.
			/// </summary>
			private Instructions _MajClient(string No_Magasin)
			{
				Instructions Inst = new Instructions();
				
				_LogWriter.Add(LoadPack.StringFormat("Mise à jour des achats et des comptes des clients du magasin [(MAG {0})]", _Code_Magasin[No_Magasin]), Typeligne.Information);

				// Same date, register and flag filter as _QteVte, but applied to ticket lines
				// instead of detail lines.
				string Sql = string.Format("SELECT l.no_ligvte FROM ligvte AS l LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin = @no_magasin AND l.maj <> '{4}' AND (l.flag & {5}) = 0", StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), StringSQL.FormatSQLDate(_ParameCaisse.DateFin), No_Magasin, _WhereCaisse,(int)OpMaj.Totale,(int)TypelignevteFlag.TypeRetour);

				
				try
				{

					IDbCommand Command = _CreateCommande(Sql);

					IDataReader Reader = null;

					try
					{
						_AjoutParametresVente(Command, No_Magasin);
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							// Each instruction shares the call's log writer so its messages end up
							// in the same application log.
							InstMajClient Inst1 = new InstMajClient(Reader.GetString(0));
							Inst1.LogWriter = this._LogWriter;
							Inst.Add(Inst1);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}

				return Inst;
			}

			/// <summary>
			/// Logs a warning for every ticket line in the range, across all selected stores at
			/// once, that carries the pending-debit flag.
			/// </summary>
			private void _DebitEnAttente()
			{
				_LogWriter.Add(LoadPack.Translate("Vérification des débits en attente"), Typeligne.Information);

				// Uses the store IN list instead of @no_magasin, so only the register parameters
				// are added to this command.
				string Sql = string.Format("SELECT l.no_ligvte, e.date_vte, e.caisse, ma.code_magasin, l.n_debit FROM ligvte AS l LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) LEFT JOIN magasin AS ma ON(ma.no_magasin = e.no_magasin) WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin IN ({2}) AND (l.flag & {5}) <> 0", StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), StringSQL.FormatSQLDate(_ParameCaisse.DateFin), _IN, _WhereCaisse,(int)OpMaj.Totale,(int)TypelignevteFlag.DebardageAttente);

				try
				{
					IDataReader Reader = null;

					try
					{
						IDbCommand Command = _CreateCommande(Sql);
						_AjoutParametresCaisse(Command);
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							// The debit number is formatted with ProcedureFormatage.PCode using
							// the user parameters; the first selected column is not read.
							_LogWriter.Add(LoadPack.StringFormat("{0:d} [(MAG {1})] caisse {2} débit {3} : Débit en attente", Reader.GetDateTime(1), Reader.GetInt32(2), Reader.GetInt32(3), ProcedureFormatage.PCode(_Environment.UserParams, Reader.GetInt64(4))), Typeligne.Warning);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}
			}

			/// <summary>
			/// Creates each article listed in ListCodeACreer, copying buying and selling prices
			/// from the closest existing article, and records the sold quantities against the new
			/// article number for the correction passes.
			/// </summary>
			private NoReturns _CreationArticle()
			{
				NoReturns ListErreur = new NoReturns();
				_LogWriter.Add(LoadPack.Translate("Création des articles"), Typeligne.Information);

				string Sql = "";
				try
				{
					foreach (InfoCode Info in _StuctureCorrection.ListCodeACreer.Values)
					{
						decimal Pa;
						decimal PaHc;
						decimal Pv;

						Pa = 0;
						PaHc = 0;
						Pv = 0;

						// First search: articles of the same criterion in the same store, nearest
						// size order first; with Ordre 3 and sizes of order 2 and 5, order 2 is
						// read since |2 - 3| = 1 < |5 - 3| = 2.
						Sql = string.Format("SELECT a.no_article, a.no_magasin, a.no_critmod, t.ordre, a.pa, a.pa_hc, p.pv FROM article AS a LEFT JOIN libtaille AS t ON (t.no_libtaille = a.no_libtaille) LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = {3}) WHERE a.no_critmod = '{0}' AND a.no_magasin = '{1}' ORDER BY ABS(t.ordre - {2})", Info.No_CritMod, Info.No_Magasin, Info.Ordre, _No_Tarification);
						IDataReader Reader = null;

						try
						{
							IDbCommand Command = _CreateCommande(Sql);

							Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

							// Only the first row is read, and the loop breaks straight away.
							while (Reader.Read())
							{
								Pa = Reader.GetDecimal(4);
								PaHc = Reader.GetDecimal(5);
								Pv = Reader.GetDecimal(6);
								break;
							}
						}
						finally
						{
							if (Reader != null)
								Reader.Close();
							Reader = null;
						}

						// A zero buying price, including the case where no row was found, triggers
						// a wider search.
						if (Pa == 0)
						{
							// Second search: any criterion of the same model in any store, ranked
							// by numeric distance of store number, then size order, then criterion
							// number.
							Sql = string.Format("SELECT a.no_article, a.no_magasin, a.no_critmod, t.ordre, a.pa, a.pa_hc, p.pv FROM article AS a LEFT JOIN libtaille AS t ON (t.no_libtaille = a.no_libtaille) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = {3}) WHERE c.no_modele IN(SELECT no_modele FROM critmod WHERE no_critmod = '{0}') ORDER BY ABS(a.no_magasin - {1}), ABS(t.ordre - {2}), ABS(a.no_critmod - {0})", Info.No_CritMod, Info.No_Magasin, Info.Ordre, _No_Tarification);

							try
							{
								IDbCommand Command = _CreateCommande(Sql);

								Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

								while (Reader.Read())
								{
									Pa  = Reader.GetDecimal(4);
									PaHc  = Reader.GetDecimal(5);
									Pv  = Reader.GetDecimal(6);
									break;
								}
							}
							finally
							{
								if (Reader != null)
									Reader.Close();
								Reader = null;
							}
						}

						// The buying price also becomes the weighted average price (pamp) of the
						// new article.
						InstArticle Inst = new InstArticle(new Field("no_critmod", Info.No_CritMod),
														 new Field("no_libtaille", Info.No_LibTaille),
														 new Field("no_magasin", Info.No_Magasin),
														 new Field("pa", Pa),
														 new Field("pamp", Pa),
														 new Field("pa_hc", PaHc));

						// The selling price is attached as a nested insert into prix_tarification,
						// under the same tarification used for reading prices.
						Inst.Instructions.Add(new InstructionInsert("prix_tarification", new Field("pv", Pv), new Field("no_tarification", _No_Tarification)));

                        //On crée l'article
						Operation LocalOeration = new Operation();
						LocalOeration.Instructions.Add(Inst);
						
						// Run at once, so the new article number can be read back from the result
						// and the later barcode pass can see the article.
						NoReturns Return = LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
						ListErreur.Add(Return);
						//On récupère de l'article    
						string No_Article = Return.ReturnNo_Interne("article");

						int Qte = 0;
						int QteVte = 0;

						// Both branches set Qte to the line quantity; QteVte is kept only when the
						// line total covers quantity times unit price, e.g. 2 × 10 against a total
						// of 20 keeps 2, against 15 keeps 0.
						if (Info.Qte < 0)
						{
							Qte = Info.Qte;
							
							//On ne décrémente les stock vendus que si le pv artciel <= pv_ligne
							if (Math.Abs(Info.Qte * Info.PVU) <= Math.Abs(Info.PVT))
							{
								QteVte = Info.Qte;
							}
						}
						else
						{
							Qte = Info.Qte;
							//On idem en incrémentant le stock
							if (Math.Abs(Info.Qte * Info.PVU) <= Math.Abs(Info.PVT))
							{
								QteVte = Info.Qte;
							}
						}

						// Constructor mapping: Qte and QteVte both receive the line quantity and
						// QteVts receives the price-checked quantity.
						if (!_StuctureCorrection.ListArticleStock.ContainsKey(No_Article))
							_StuctureCorrection.ListArticleStock.Add(No_Article, new InfoStock(No_Article, Info.Qte, Qte, QteVte));
						else
						{
							// An article already present accumulates with the same mapping as the
							// constructor above.
							_StuctureCorrection.ListArticleStock[No_Article].Qte += Info.Qte;
                            _StuctureCorrection.ListArticleStock[No_Article].QteVte += Qte;
                            _StuctureCorrection.ListArticleStock[No_Article].QteVts += QteVte;
						}
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}
				return ListErreur;
			}

			/// <summary>
			/// Moves stock from other stores to each article that needs it. Candidate sources are
			/// read once, grouped by criterion and size, ordered by the user's transfer store list,
			/// and their stock is lowered in memory as it is given out. One transfer header is
			/// inserted first; then each line with its details is run separately, linked to that
			/// header.
			/// </summary>
			private void _Transfert(NoReturns ListErreur)
			{
				Instructions InstTra = new Instructions();
				InstructionInsert InstEnt = null;

				_LogWriter.Add(LoadPack.Translate("Correction par transfert"), Typeligne.Information);

				// The log line is written even when there is nothing to correct.
				if (_StuctureCorrection.ListArticleStock.Count == 0)
					return;

				string Sql = "";
				//Recherches des articles a transferer

				try
				{
					List<string> ListArticle = new List<string>();

					foreach (InfoStock Info in _StuctureCorrection.ListArticleStock.Values)
					{
						ListArticle.Add(Info.No_Article);
					}

					// Loads every article in the transfer stores that shares a size with one of
					// the articles to correct, with buying price, stock, sale price and two tax
					// rates taken at the start date.
					Sql = string.Format("SELECT a.no_critmod, a.no_libtaille, a.no_article, a.no_magasin, a.pa, a.stock, p.pv, COALESCE(tt1.taux,0), COALESCE(tt2.taux,0), ma.code_magasin "+
                                        "FROM article AS a "+
                                        "LEFT JOIN prix_tarification AS p ON(a.no_article = p.no_article AND p.no_tarification = '{1}') "+
                                        "LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) "+
                                        "LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) "+
                                        "LEFT JOIN magasin AS ma ON(a.no_magasin = ma.no_magasin) "+
                                        "LEFT JOIN taxe AS t1 ON(m.no_groupe_taxe = t1.no_groupe_taxe AND t1.no_pays = ma.no_pays AND t1.ordre = 1) "+
                                        "LEFT JOIN tauxtaxe AS tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{2}' AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = '{4}')) LEFT JOIN taxe AS t2 ON(m.no_groupe_taxe = t2.no_groupe_taxe AND t2.no_pays = ma.no_pays AND t2.ordre = 10) LEFT JOIN tauxtaxe AS tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{2}' AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = '{4}')) " +
                                        " WHERE a.no_libtaille IN (SELECT DISTINCT no_libtaille FROM article WHERE no_article IN({0})) AND a.no_magasin IN(SELECT no_magasin FROM magasin WHERE code_magasin IN({3})) ORDER BY a.no_critmod, a.no_libtaille", StringSQL.GenerationIN(ListArticle), _No_Tarification, StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), StringSQL.GenerationIN(_ParameCaisse.ListMagasinTra),0);
					
					// Keyed "criterion-size"; each entry gathers the candidate articles of all
					// transfer stores for that pair.
					Dictionary<string, InfoTraCrit> ListMag = new Dictionary<string, InfoTraCrit>();
					IDataReader Reader = null;

					try
					{
						IDbCommand Command = _CreateCommande(Sql);

						//On récupère les arguments
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							string No_CritMod = Reader.GetString(0);
							string No_LibTaille = Reader.GetString(1);

							// The same "criterion-size" key format is used when reading the
							// articles to correct, so the two queries meet on it.
							string Key = No_CritMod + "-" + No_LibTaille;

							InfoTraCrit InfoMag = new InfoTraCrit();

							if (!ListMag.ContainsKey(Key))
							{
								InfoMag = new InfoTraCrit();
								InfoMag.No_Critmod = No_CritMod;
								InfoMag.No_LibTaille = No_LibTaille;
								ListMag.Add(Key, InfoMag);
							}
							else
							{
								InfoMag = ListMag[Key];
							}
							InfoTra Info = new InfoTra();
							Info.No_Article = Reader.GetString(2);
							Info.No_Magasin = Reader.GetString(3);
							Info.Pa = Reader.GetDecimal(4);
							Info.Stock = Reader.GetInt32(5);
							Info.Pv = Reader.GetDecimal(6);
							// Rates become multipliers: 5.5 gives (5.5 + 100) / 100 = 1.055.
							Info.Taux1 = (Reader.GetDecimal(7) + 100) / 100;
							Info.Taux2 = (Reader.GetDecimal(8) + 100) / 100;
							Info.Code_Magasin = Reader.GetInt32(9);

							InfoMag.ListArtMag.Add(Info);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}

					//Pour les transferers, pour le moment, on prend les articles parmis
					Sql = string.Format("SELECT a.no_critmod, a.no_libtaille, a.no_article, a.no_magasin, a.pa, a.stock, p.pv, COALESCE(tt1.taux,0), COALESCE(tt2.taux,0) "+
										"FROM article AS a LEFT JOIN prix_tarification AS p ON(a.no_article = p.no_article AND p.no_tarification = '{1}') "+
										"LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) "+
										"LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) "+
										"LEFT JOIN magasin AS ma ON(a.no_magasin = ma.no_magasin) "+
										"LEFT JOIN taxe AS t1 ON(m.no_groupe_taxe = t1.no_groupe_taxe AND t1.no_pays = ma.no_pays AND t1.ordre = 1) "+
										"LEFT JOIN tauxtaxe AS tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE "+"tt.date <= '{2}' AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = '{3}')) "+
										"LEFT JOIN taxe AS t2 ON(m.no_groupe_taxe = t2.no_groupe_taxe AND t2.no_pays = ma.no_pays AND t2.ordre = 10) "+
										"LEFT JOIN tauxtaxe AS tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{2}' "+
										"AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = '{3}'))  WHERE a.no_article IN({0}) ORDER BY a.no_critmod, a.no_magasin", StringSQL.GenerationIN(ListArticle), _No_Tarification, StringSQL.FormatSQLDate(_ParameCaisse.DateDeb),0);
          
					//Définit la comparaison par un search dans la  collection des 
					IDbCommand Command2 = _CreateCommande(Sql);
					// Sorting by position in ListMagasinTra decides which store gives stock first.
					InfoTraCrit.SortTra Sorter = new InfoTraCrit.SortTra(_ParameCaisse.ListMagasinTra);

					string Libelle = "";

					if (_ParameCaisse.DateDeb == _ParameCaisse.DateFin)
						Libelle = LoadPack.StringFormat("Du {0:d} fait le {1:d}", _ParameCaisse.DateDeb, DateTime.Today);
					else
						Libelle = LoadPack.StringFormat("Du {0:d} au {1:d} fait le {2:d}", _ParameCaisse.DateDeb, _ParameCaisse.DateFin, DateTime.Today);

					// A single transfer header for the whole run, dated at the start date; its
					// code is computed from the collection.
					InstEnt = new InstructionInsert("enttra", new Field[] {new Field("no_collection", _No_Collection), new Field("date_ent", _ParameCaisse.DateDeb), new Field("coef_pa", 1d), new Field("libelle", Libelle), new Field("flag", 1280), new Field("maj", (int)OpMaj.Totale)}, new AutoCalCul[] { new AutoCode("code_ent", "no_collection") });

					// Transfert à l'origine des collections de transfert
					Dictionary<string, InstructionInsert> CollectionIJ = new Dictionary<string, InstructionInsert>();

					try
					{
						Reader = new RepGestionSQL.TextDataReader(Command2.ExecuteReader());

						while (Reader.Read())
						{
							string No_CritMod = Reader.GetString(0);
							string No_LibTaille = Reader.GetString(1);

							string Key = No_CritMod + "-" + No_LibTaille;

							// Articles whose criterion and size have no candidate in the transfer
							// stores are left for the adjustment pass.
							if (ListMag.ContainsKey(Key))
							{
								InfoTraCrit CurrentCritlib = ListMag[Key];

								// Sorted again on each row; the order stays the same since the
								// sort key does not change.
								CurrentCritlib.ListArtMag.Sort(Sorter);

								string No_Article = Reader.GetString(2);
								string No_Magasin = Reader.GetString(3);

								decimal Pa = Reader.GetDecimal(4);
								int Stock = Reader.GetInt32(5);
								decimal Pv = Reader.GetDecimal(6);
								decimal Taux1 = (Reader.GetDecimal(7) + 100) / 100;
								decimal Taux2 = (Reader.GetDecimal(8) + 100) / 100;

								// Every article read here came from ListArticleStock, so this
								// lookup finds its entry.
								InfoStock Info = _StuctureCorrection.ListArticleStock[No_Article];

								// Only non-negative targets are served by transfer; a negative
								// quantity would need stock taken away.
								if (Info.Qte >= 0)
								{
									foreach (InfoTra CurrentInfoTra in CurrentCritlib.ListArtMag)
									{
										// Recomputed after each move because Info.Qte falls:
										// target 5 with stock 2 needs 3; a source with 2 gives 2,
										// the target drops to 3, and the next source is asked for
										// 1.
										int QteCorrection = Info.Qte - Stock;

										if (QteCorrection <= 0)
											break;

										// A source must have stock left and belong to another
										// store than the receiving article.
										if (CurrentInfoTra.Stock > 0 && CurrentInfoTra.No_Magasin != No_Magasin)
										{
											// One transfer line per criterion, receiving store and
											// giving store; every article moved between that pair
											// goes into it as a detail.
											string Key2 = No_CritMod + "-" + No_Magasin + "-" + CurrentInfoTra.No_Magasin;
											int QteDeplac = QteCorrection;

											// Never takes more than the source holds.
											if (QteDeplac > CurrentInfoTra.Stock)
											{
												QteDeplac = CurrentInfoTra.Stock;
											}

											// Both sides are updated in memory, so later articles
											// cannot reuse the same source stock and the
											// adjustment pass sees the reduced target.
											Info.Qte -= QteDeplac;
											CurrentInfoTra.Stock -= QteDeplac;

											if (!CollectionIJ.ContainsKey(Key2))
											{
												// Only the line is queued in InstTra; its details
												// are nested inside it and run with it.
												InstructionInsert InstLig = new InstructionInsert("ligtra", new Field[] {new Field("no_magasind", CurrentInfoTra.No_Magasin), new Field("no_magasinc", No_Magasin), new Field("no_critmod", No_CritMod), new Field("date_tra", _ParameCaisse.DateDeb), new Field("maj", (int)OpMaj.Totale)}, new AutoCalCul [] { new AutoCode("code_ligne", "no_enttra")});
												InstTra.Add(InstLig);
												CollectionIJ.Add(Key2, InstLig);
											}

											// Quantity transferred and delivered are equal and
											// received is zero; prices and tax multipliers are
											// recorded for both giving and receiving article.
											InstructionInsert InstDet = new InstructionInsert("dettra", new Field[] {new Field("no_articled", CurrentInfoTra.No_Article),
																						   new Field("no_articlec", No_Article),
																						   new Field("qt_t", QteDeplac),
																						   new Field("qt_d", QteDeplac),
																						   new Field("qt_a", 0),
																						   new Field("pad", CurrentInfoTra.Pa),
																						   new Field("pvd", CurrentInfoTra.Pv),
																						   new Field("pac", Pa),
																						   new Field("pvc", Pv),
																						   new Field("taxed1", CurrentInfoTra.Taux1),
																						   new Field("taxed2", CurrentInfoTra.Taux2),
																						   new Field("taxec1", Taux1),
																						   new Field("taxec2", Taux2)});

											// Found through the key, so a second article for the
											// same pair joins the existing line.
											CollectionIJ[Key2].Instructions.Add(InstDet);
										}
									}
								}
							}
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}
				//Execution du transfert

				{
					string No_EntTra = "";
					// The header is inserted only when at least one line exists, so no empty
					// transfer is created.
					if (InstTra.Count > 0)
					{
						Operation LocalOeration = new Operation();
						LocalOeration.Instructions.Add(InstEnt);
						
						NoReturns Return = LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
						ListErreur.Add(Return);
						// Each queued line then receives this header number before being run on
						// its own.
						No_EntTra = Return.ReturnNo_Interne("enttra");

						//On éxécute les collections de transfert
						Sql = string.Format("SELECT e.code_ent, e.no_collection FROM enttra AS e WHERE no_enttra = '{0}' ", No_EntTra);

						IDbCommand Command = _SqlConnection.CreateCommand();
						Command.CommandText = Sql;

						IDataReader Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());
						try
						{
							while (Reader.Read())
							{
								_LogWriter.Add(LoadPack.StringFormat("Création du transfert {0} dans la collection [(COL {1})]", ProcedureFormatage.PCode(_Environment.UserParams, Reader.GetInt64(0)), Reader.GetString(1)), Typeligne.Information);
								break;
							}
						}
						finally
						{
							Reader.Close();
						}

						// Only ligtra instructions are queued in InstTra, each carrying its own
						// details.
						foreach (Instruction Ins in InstTra)
						{
							if (Ins.Table == "ligtra")
							{
								((InstructionInsert)Ins).Fields.Add(new Field("no_enttra", No_EntTra));
							}

							Operation Ope = new Operation();
							Ope.Instructions.Add(Ins);

							NoReturns Return3 = Ope.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
							ListErreur.Add(Return3);
						}
					}
				}
			}

			/// <summary>
			/// Corrects remaining stock gaps with movement documents and updates qvt/qvs for every
			/// article in ListArticleStock. Rows are read first, ordered by store then criterion;
			/// one movement header is created per store, one movement line per consecutive
			/// criterion, and one detail per article with a positive gap.
			/// </summary>
			private void _Ajustement(NoReturns ListErreur)
			{
                string No_EntMvt = "";

				Instructions InstTra = new Instructions();
				_LogWriter.Add(LoadPack.Translate("Correction par ajustement"), Typeligne.Information);

				// As with transfer, the log line is written before this check.
				if (_StuctureCorrection.ListArticleStock.Count == 0)
					return;
				
				string Sql = "";
				//Mise à jour des stock par corrections d'inventaire

				try
				{
					List<string> ListArticle = new List<string>();

					foreach (InfoStock Info in _StuctureCorrection.ListArticleStock.Values)
					{
						ListArticle.Add(Info.No_Article);
					}

					// Reads stock and sold quantities, prices and tax rates at the start date for
					// each article to correct, ordered by store then criterion so grouping can
					// rely on consecutive rows.
					Sql = string.Format("SELECT a.no_article, a.no_magasin, a.no_critmod, a.pa, a.pa_hc, a.stock, a.qvt, a.qvs, a.qlv, a.std, p.pv, COALESCE(tt1.taux,0), COALESCE(tt2.taux,0), m.flag FROM article AS a LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) LEFT JOIN magasin AS ma ON(a.no_magasin = ma.no_magasin) LEFT JOIN taxe AS t1 ON(m.no_groupe_taxe = t1.no_groupe_taxe AND t1.no_pays = ma.no_pays AND t1.ordre = 1) LEFT JOIN tauxtaxe AS tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{2}' AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = '{3}')) LEFT JOIN taxe AS t2 ON(m.no_groupe_taxe = t2.no_groupe_taxe AND t2.no_pays = ma.no_pays AND t2.ordre = 10) LEFT JOIN tauxtaxe AS tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '{2}' AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = '{3}'))  WHERE a.no_article IN({0}) ORDER BY a.no_magasin, a.no_critmod", StringSQL.GenerationIN(ListArticle), _No_Tarification, StringSQL.FormatSQLDate(_ParameCaisse.DateDeb),0);
					IDataReader Reader = null;
					string Libelle = "";

					if (_ParameCaisse.DateDeb == _ParameCaisse.DateFin)
						Libelle = LoadPack.StringFormat("Du {0:d} fait le {1:d}", _ParameCaisse.DateDeb, DateTime.Today);
					else
						Libelle = LoadPack.StringFormat("Du {0:d} au {1:d} fait le {2:d}", _ParameCaisse.DateDeb, _ParameCaisse.DateFin, DateTime.Today);

					Dictionary<string, InstructionInsert> CollectionIJ = new Dictionary<string, InstructionInsert>();
					IDbCommand Command = _CreateCommande(Sql);

					string No_CritMod = "";
					string No_Magasin = "";
					//Collection de tous les articles qui ne sont pas dans le inventaire
					InstructionInsert InstMoveLig = null;

					// All rows are read into memory before any operation runs, so the reader is
					// closed before other commands use the same connection.
					List<_Buffer> Buffer  = new List<_Buffer>();
					Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

					try
					{
						while (Reader.Read())
						{
							_Buffer Info = new _Buffer();
							Info.No_Article = Reader.GetString(0);
							Info.No_Magasin = Reader.GetString(1);
							Info.No_Critmod = Reader.GetString(2);
							Info.Pa = Reader.GetDecimal(3);
							Info.Pa_hc = Reader.GetDecimal(4);
							Info.Stock = Reader.GetInt32(5);
							Info.Qvt = Reader.GetInt32(6);
							Info.Qvs = Reader.GetInt32(7);
							Info.Qlv = Reader.GetInt32(8);
							Info.Std = Reader.GetInt32(9);
							Info.Pv = Reader.GetDecimal(10);
							Info.Taxe1 = (Reader.GetDecimal(11) + 100) / 100;
							Info.Taxe2 = (Reader.GetDecimal(12) + 100) / 100;
							// Only the bits within TypeModeles.Mask are kept from the model flag.
							Info.TypeModele = (TypeModeles)(Reader.GetInt32(13) & (int)TypeModeles.Mask);
							Buffer.Add(Info);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}

					// Each row is looked up by article number; rows come only from articles listed
					// in ListArticleStock.
					foreach (_Buffer Info in Buffer)
					{
						InfoStock InfoStockCritere = _StuctureCorrection.ListArticleStock[Info.No_Article];
						// Negative targets get neither a movement nor a qvt/qvs update.
						if (InfoStockCritere.Qte >= 0)
						{

							// Gap between target and current stock: target 5 with stock 2 gives 3.
							int QteCorrection = InfoStockCritere.Qte - Info.Stock;
							
							int QteVte = 0;
							int QteVts = 0;

							// When fewer sales are recorded than expected, the missing part is
							// added: expected 4, recorded 1 gives 3; a negative gap is replaced by
							// it (target 3, stock 5 gives 3), a positive gap grows by it (3 + 3 =
							// 6).
							if (Info.Qvt < InfoStockCritere.QteVte && InfoStockCritere.QteVte > 0)
							{
								QteVte = InfoStockCritere.QteVte - Info.Qvt;
								
								if (QteVte <= 0)
									QteVte = 0;
								
								if (QteCorrection < 0)
									QteCorrection = QteVte;
								else
									QteCorrection += QteVte;
							}

							// Same rule for qvs, without any effect on the stock gap.
							if (Info.Qvs < InfoStockCritere.QteVts && InfoStockCritere.QteVts > 0)
							{
								QteVts += InfoStockCritere.QteVts - Info.Qvs;
								
								if (QteVts <= 0)
									QteVts = 0;
							}

							// One article update per row whose sold quantities changed, all run in
							// batches at the end.
							if (QteVte != 0 || QteVts != 0)
							{
								InstMajArticle m = new InstMajArticle(InfoStockCritere.No_Article,false,new Field("qvt",QteVte),new Field("qvs",QteVts));
								InstTra.Add(m);
							}
							//Si on trouve une différence on crée une ligne
							if (QteCorrection > 0)
							{
								// The header of a store is created and run the first time that
								// store needs a line, and its number is kept for the lines that
								// follow.
								if (!CollectionIJ.ContainsKey(Info.No_Magasin))
								{
									InstructionInsert InstEnt = new InstructionInsert("entmvt", new Field[] {new Field("no_magasin", Info.No_Magasin),
														  new Field("no_collection", _No_Collection),
														  new Field("date_ent", _ParameCaisse.DateDeb),
														  new Field("coef_pa", 1d),
														  new Field("flag_type", (int)TypeMvt.AN),
														  new Field("libelle", Libelle),
														  new Field("maj", (int)OpMaj.Totale)},
										 new AutoCalCul[] { new AutoCode("code_ent", "no_collection"), new AutoMulti("entmulti") });
                                    
									Operation MoveEnt = new Operation();
									MoveEnt.Instructions.Add(InstEnt);
									MoveEnt.No_Magasins = new string[] { Info.No_Magasin };
									
									// Since rows are ordered by store, the header number held here
									// always belongs to the store of the lines being built.
									NoReturns Return = MoveEnt.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
									ListErreur.Add(Return);
									
									No_EntMvt = Return.ReturnNo_Interne("entmvt");
									
									if (No_EntMvt != "")
									{
										// Logs every header sharing the same multi-store group as
										// the one just created.
										Sql = string.Format("SELECT e.code_ent, e.no_collection FROM entmvt AS e WHERE entmulti IN(SELECT entmulti FROM entmvt WHERE no_entmvt = '{0}')", No_EntMvt);

										try
										{
											IDbCommand Command2 = _SqlConnection.CreateCommand();

											Command.CommandText = Sql;

											Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

											while (Reader.Read())
											{
												_LogWriter.Add(LoadPack.StringFormat("Création de l'ajustement {0} dans la collection [(COL {1})]", ProcedureFormatage.PCode(_Environment.UserParams, Reader.GetInt64(0)), Reader.GetString(1)), Typeligne.Information);
											}
										}
										finally
										{
											if (Reader != null)
												Reader.Close();
											Reader = null;
										}
									}

									// The header instruction is used from here on only as a
									// container for the store's pending lines.
									CollectionIJ.Add(Info.No_Magasin, InstEnt);
								}

								// A change of criterion or store closes the current line group:
								// pending lines of the previous store are run and cleared before a
								// new line starts.
								if (No_CritMod != Info.No_Critmod || No_Magasin != Info.No_Magasin)
								{
									if (No_Magasin != "")
									{
										Operation Ope = new Operation();
										Ope.Instructions.Add(CollectionIJ[No_Magasin].Instructions);
										Ope.No_Magasins = new string[] { No_Magasin };
										NoReturns Return = Ope.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
										ListErreur.Add(Return);
										CollectionIJ[No_Magasin].Instructions.Clear();
									}
									// New movement line for this criterion under the store's
									// header; its code is computed within that header.
									InstMoveLig = new InstructionInsert("ligmvt", new Field[] {new Field("no_critmod", Info.No_Critmod),
																	   new Field("no_entmvt", No_EntMvt)}, new AutoCalCul [] { new AutoCode("code_ligne", "no_entmvt"),new AutoMulti("ligmulti") });
									
									CollectionIJ[Info.No_Magasin].Instructions.Add(InstMoveLig);
									No_CritMod = Info.No_Critmod;
									No_Magasin = Info.No_Magasin;
								}
								// One detail per article, with the gap as delivered quantity and
								// the article's prices and tax multipliers.
								InstructionInsert InstMoveDet = new InstructionInsert("detmvt", new Field[] {new Field("no_article", Info.No_Article),
																		 new Field("qt_liv",  QteCorrection),
																		 new Field("pa_hc", Info.Pa_hc),
																		 new Field("pa", Info.Pa),
																		 new Field("pv", Info.Pv),
																		 new Field("taxe1", Info.Taxe1),
																		 new Field("taxe2", Info.Taxe2)});
								InstMoveLig.Instructions.Add(InstMoveDet);
							}
						}
					}

					// Runs the last pending group; a store that never had a positive gap leaves
					// this empty.
					if (No_Magasin != "")
					{
						Operation MoveDet = new Operation();
						MoveDet.Instructions.Add(CollectionIJ[No_Magasin].Instructions);
						MoveDet.No_Magasins = new string[] { No_Magasin };
						NoReturns Return = MoveDet.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
						ListErreur.Add(Return);
						CollectionIJ[No_Magasin].Instructions.Clear();
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}
				
				{
					//On execute en plusieurs fois car les instructions increment/decrement peuvent etre différents pour les mêmes articles
					Instructions InstTraTmp = new Instructions();

					// qvt/qvs updates are sent in batches of 21 instructions, with the remainder
					// sent after the loop.
					foreach (Instruction InstTmp in InstTra)
					{
						InstTraTmp.Add(InstTmp);

						// Same batch size as the sales passes in MettreAJour.
						if (InstTraTmp.Count > 20)
						{
							Operation LocalOeration = new Operation();
							LocalOeration.Instructions.Add(InstTraTmp);
							NoReturns Return = LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
							ListErreur.Add(Return);
							InstTraTmp.Clear();
						}
					}

					if (InstTraTmp.Count > 0)
					{
						Operation LocalOeration = new Operation();
						LocalOeration.Instructions.Add(InstTraTmp);
                        NoReturns Return = LocalOeration.TraitementOperation(_MAJTraitment, _Environment, _SqlConnection);
                        ListErreur.Add(Return);
						InstTraTmp.Clear();
					}
				}
			}

			/// <summary>
			/// One row of the adjustment query, held in memory so the reader can be closed before
			/// operations run.
			/// </summary>
			private class _Buffer
			{
				public decimal Pa;
				public decimal Pa_hc;
				public int Stock;
				public int Qvt;
				public int Qvs;
				public int Qlv;
				public int Std;
				public decimal Pv;
				public decimal Taxe1;
				public decimal Taxe2;
				public string No_Article = "";
				public string No_Magasin = "";
				public string No_Critmod = "";
				public TypeModeles TypeModele = TypeModeles.Normal;
			}

			/// <summary>
			/// Returns one update per sales header of the store that is not yet closed, not
			/// quarantined, and whose detail count equals its updated count, marking it closed and
			/// end of day.
			/// </summary>
			private Instructions _Cloture(string No_Magasin)
			{
				_LogWriter.Add(LoadPack.StringFormat("Clôture des journées des ventes du magasin [(MAG {0})]", _Code_Magasin[No_Magasin]), Typeligne.Information);

				Instructions Inst = new Instructions();

				// The n_detail = n_maj condition keeps days with lines still waiting to be updated
				// open.
				string Sql = string.Format("SELECT e.no_entvte, m.code_magasin, e.date_vte, e.caisse, controlevente(e.no_entvte) FROM entvte AS e LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) WHERE e.date_vte >= '{0}' AND e.date_vte <= '{1}'{3} AND e.no_magasin = @no_magasin AND e.cloture = false AND e.quarantaine = 0 AND e.n_detail = e.n_maj", StringSQL.FormatSQLDate(_ParameCaisse.DateDeb), StringSQL.FormatSQLDate(_ParameCaisse.DateFin), No_Magasin, _WhereCaisse, ConditionCode.RetourWhereArticle("c"), (int)OpMaj.Totale, (int)TypelignevteFlag.TypeRetour);

				try
				{
					IDbCommand Command = _CreateCommande(Sql);
					IDataReader Reader = null;

					try
					{
						_AjoutParametresVente(Command, No_Magasin);
						Reader = new RepGestionSQL.TextDataReader(Command.ExecuteReader());

						while (Reader.Read())
						{
							// The control value is taken from the controlevente database function
							// for that sales header.
							Inst.Add(new InstructionUpdate("entvte", new Field[] { new Field("cloture", true), new Field("findejournee", true), new Field("controle", Reader.GetString(4)) }, Reader.GetString(0)));
							_LogWriter.Add(LoadPack.StringFormat("Clôture de la journée du {0:d} du magasin [(MAG {1})] de la caisse", Reader.GetDateTime(2), Reader.GetInt32(1), Reader.GetInt16(3)), Typeligne.Information);
						}
					}
					finally
					{
						if (Reader != null)
							Reader.Close();
						Reader = null;
					}
				}
				catch (Exception ex)
				{
					throw new UEG_Exception(ex, 16777270, Sql);
				}

				return Inst;
			}
		}
	}
}
