/*
 * Finishes a sale line by adding any automatic credit voucher and gift items, then sends it to the
 * replicator. CalculEnrOption takes the sale line, the gift data and the seller from the reader's
 * ContextDatas. Under a lock it may compute a voucher from the configured tiers and add a
 * zero-price detail row for each gift. It then writes the line through the replicator and, for a
 * new line, reads back its debit number and card identifiers. ChaineSql doubles single quotes in
 * values that are placed inside SQL text, and Continue calls Tactile once a step ends without
 * error.
 */
#undef DEBUG

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using LienSGBDM;

using logger;
using ParamXml;
using DesignProgress;
using ImpressionDirect;
using RepGestionBase;
using RepGestionSQL;
using RepCommon;
using RepClient;
using GestionBase;
using GestionBase.Carte;
using GestionBase.ClassWrite;

using Parametre;
using Port;

using quaveZa;
using GestionVteBis;

using TemplateObjet;
using LoadResources;
using TelleLio;

namespace Ventes
{
	public partial class OVentes
	{
		/// <summary>
		/// Error code given to UEG_Exception when a gift's tariff, critmod or barcode cannot be
		/// found.
		/// </summary>
		private const int ArticleIntrouvable = 16777290;

		#region Enregistrements complémentaires
		/// <summary>
		/// Expects ContextDatas to hold the TLigVte at index 0, the gift dictionary at index 1 and
		/// the LVendeur at index 2, because the casts below rely on that order. It also reads and
		/// writes _DebitEncours, so that must be set before the call.
		/// </summary>
		private void CalculEnrOption(SQLDirectReader Reader)
		{
			// Locking on the instance stops two calls on the same OVentes from building vouchers
			// and replicating at the same time.
			lock (this)
			{
				TLigVte ligvte = (TLigVte) Reader.ContextDatas[0];
                Dictionary<string, TLigVte.TInfoCadeaux> infoscadeaux = (Dictionary<string, TLigVte.TInfoCadeaux>) Reader.ContextDatas[1];
				LVendeur vendeur = (LVendeur) Reader.ContextDatas[2];

				RepGestionBase.Replication.Instructions instructions = new RepGestionBase.Replication.Instructions();

				TOptionChAuto optioncada = InfoVente.ParamChAuto.OptionChAuto;
				// Vouchers are only considered when the parameters were read, the line has both
				// details and payments, the sale is not being edited and no debit is pending.
				if (InfoVente.ParamChAuto.ReadOk() && ligvte.DetVtes.Count > 0 && ligvte.ModRegs.Count > 0 && !EnModif && !ligvte.DebitEnAttente)
				{
                    // A discount payment that is in quarantine is treated as if it did not exist.
                    TModReg remisesympa = ligvte.ModRegs.RechercherReg(ComportementReglement.Remise);
                    if (remisesympa != null && remisesympa.Quarantaine == TypeQuarantaine.Enable)
                    {
                        remisesympa = null;
                    }

                    // With SansRemise set, a voucher is only allowed when RechercherRemise returns
                    // 0. Its flag is true only if RbRemise is on and its activation date is on or
                    // before the sale date.
                    if (!optioncada.SansRemise || ligvte.ModRegs.RechercherRemise(CurrentUser.Params.Comportement.RbRemise && CurrentUser.Params.Comportement.DateDActivation.Date <= InfoVente.Date_Vte.Date) == 0)
					{
                        // Because && binds tighter than ||, SansFidelite requires both an empty
                        // gift dictionary and no active discount payment.
                        if (!optioncada.SansFidelite || infoscadeaux.Count == 0 && remisesympa == null) //si on applique les tickets de fidélité
						{
							SQLDirectReader rd;
							string requete;
							string sfamille;
							SQLDirectReader.DataTraitmentEventHandler AddCode = null;
							SQLDirectReader.DataTraitmentEventHandler AddSFam = null;
                            List<string> listeSFam = null;
                            List<string> listecode = null;
                            // With a filter, two lists are built: the codes of the sold
                            // criterion-models that pass the filter, and the subfamilies of detail
                            // rows that have no code and pass the filter.
                            if (optioncada.Filtre)
							{
								ExtractionWindow.FrontEndFilterComponent filtre = new ExtractionWindow.FrontEndFilterComponent();
								filtre.XMLFilter = optioncada.DonneeFiltre;
								string crit = "";
								string grpsfam = "";
                                // Each value gets a leading ", " and Substring(2) removes the
                                // first one. For example "12" and "15" become ", 12, 15" and then
                                // "12, 15". The values go into IN (...) unquoted.
                                foreach (TDetVte detvte in ligvte.DetVtes)
								{
    								if(detvte.Quarantaine != TypeQuarantaine.Enable)
	    							{
                                        if (detvte.No_Critmod != "" && detvte.No_Critmod != "%nil%")
		    							{
			    							crit += ", " + detvte.No_Critmod;
				    					}
					    				if (detvte.Code == null || detvte.Code == "" || detvte.Code == "%nil%")
						    			{
							    			if (detvte.No_Sous_Famille != "%nil%")
								    		{
									    		grpsfam += ", " + detvte.No_Sous_Famille;
										    }
    									}
	    							}
                                }
                                if (crit.Length > 0)
								{
									crit = crit.Substring(2);
									requete = String.Format("SELECT co.code FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE cc.no_critmod IN ({0})", crit);
									filtre.FilterQuery(requete);
									string filter = filtre.SQLFilter;
									if (filter != "")
									{
										requete = requete + " AND " + filter;
									}
                                    rd = new SQLDirectReader(Reader.SQLConnection, requete);
									// The handler creates listecode itself. If there are no
									// criteria, the query does not run, listecode stays null, and
									// the code check below lets every coded row through.
									rd.DatasTraitment += AddCode ?? (AddCode = delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
									{
                                        listecode = new List<string>();
                                        while (SqlDataResult.DataReader.Read())
										{
											iReader.CancelCheck();
                                            // Leading zeros and spaces are removed so that "000123
                                            // " and "123" compare equal with the row codes, which
                                            // are stripped the same way.
                                            listecode.Add(SqlDataResult.DataReader.GetString(0).TrimStart(new char[] { '0' }).Trim());
										}
									});
									rd.Execute(Reader);
								}
								if (grpsfam.Length > 0)
								{
									grpsfam = grpsfam.Substring(2);
									sfamille = String.Format("SELECT sf.no_sous_famille FROM sous_famille AS sf WHERE sf.no_sous_famille IN ({0})", grpsfam);
									filtre.FilterQuery(sfamille);
									string filter = filtre.SQLFilter;
									if (filter != "")
									{
										sfamille = sfamille + " AND " + filter;
									}
                                    rd = new SQLDirectReader(Reader.SQLConnection, sfamille);
									rd.DatasTraitment += AddSFam ?? (AddSFam = delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
									{
                                        listeSFam = new List<string>();
                                        while (SqlDataResult.DataReader.Read())
										{
											iReader.CancelCheck();
                                            listeSFam.Add(SqlDataResult.DataReader.GetString(0).TrimStart(new char[] { '0' }).Trim());
										}
									});
									rd.Execute(Reader);
								}
							}

							// TotalRemise is compared with the tier thresholds. TotalSansRecup is
							// the base for percentage vouchers and can leave out sale or promo
							// rows.
							decimal TotalRemise = 0;
                            decimal TotalSansRecup = 0;
                            List<string> artavecremise = new List<string>();
                            foreach (TDetVte detvte in ligvte.DetVtes)
							{
								if(detvte.Quarantaine != TypeQuarantaine.Enable)
								{
									if (optioncada.Filtre)
									{
										// A coded row whose article cannot be read is skipped
										// unless ArtErr is set. With ArtErr set it is counted
										// without being checked against the code list.
										if (detvte.Code != "" && detvte.Code != "%nil%" && !detvte.Article.ReadOk())
										{
											if (!optioncada.ArtErr)
											{
												continue;
											}
										}
										else if (detvte.Code != "" && detvte.Code != "%nil%")
										{
											if (listecode != null && listecode.IndexOf(detvte.Code.TrimStart(new char[] { '0' }).Trim()) < 0)
											{
												continue;
											}
										}
										else if (listeSFam != null && listeSFam.IndexOf(detvte.No_Sous_Famille.TrimStart(new char[] { '0' }).Trim()) < 0)
										{
											continue;
										}
									}
									// AvecSolde counts every row. SansSolde leaves sale or promo
									// rows out entirely. SansSoldeMontant counts them in the
									// threshold total only. Each continue moves on to the next
									// detail row.
									switch (optioncada.CalculChAuto)
									{
										case CalculChAuto.AvecSolde :
											TotalRemise = TotalRemise + detvte.PVT;
											TotalSansRecup = TotalSansRecup + detvte.PVT;
											if (detvte.Article.ReadOk())
											{
												artavecremise.Add(detvte.Article.No_Interne);
											}
											continue;
										case CalculChAuto.SansSolde :
											if (detvte.IsSoldeOrPromo)
											{
												continue;
											}
											TotalRemise = TotalRemise + detvte.PVT;
											TotalSansRecup = TotalSansRecup + detvte.PVT;
											if (detvte.Article.ReadOk())
											{
												artavecremise.Add(detvte.Article.No_Interne);
											}
                                            continue;
                                        case CalculChAuto.SansSoldeMontant:
                                            TotalRemise = TotalRemise + detvte.PVT;
											if (!detvte.IsSoldeOrPromo)
											{
												TotalSansRecup = TotalSansRecup + detvte.PVT;
                                                if (detvte.Article.ReadOk())
												{
                                                    artavecremise.Add(detvte.Article.No_Interne);
												}
											}
                                            continue;
									}
								}
                            }

                            decimal AddBon = 0;
                            switch (optioncada.TypeChAuto)
							{
								case TypeChAuto.Montant:
									// Tiers are scanned from the last index down, and the first
									// one whose threshold is reached gives the voucher.
									for (int i = optioncada.NbPalier - 1; i >= 0; i--)
									{
										if (optioncada.Paliers[i].Seuil <= TotalRemise)
										{
											// When the last tier is reached and Repeat is on, its
											// amount is given once per whole threshold. For
											// example, threshold 100, amount 10 and total 350 give
											// Truncate(3.5) = 3, so the voucher is 30. A zero
											// threshold gives no voucher.
											if (i == optioncada.NbPalier - 1 && optioncada.Repeat)
											{
												if (optioncada.Paliers[i].Seuil > 0)
												{
													AddBon = Math.Truncate(TotalRemise/optioncada.Paliers[i].Seuil)*optioncada.Paliers[i].Remise;
												}
											}
											else
											{
												AddBon = optioncada.Paliers[i].Remise;
											}
											break;
										}
									}
									break;
								case TypeChAuto.PourcentageDebit:
									for (int i = optioncada.NbPalier - 1; i >= 0; i--)
									{
										if (optioncada.Paliers[i].Seuil <= TotalRemise)
										{
											// The threshold is tested on TotalRemise, but the
											// percentage applies to TotalSansRecup. For example
											// 200 at 5 gives 10, rounded by Arrondi to
											// TailleDecimal places.
											AddBon = optioncada.Arrondi.Round(TotalSansRecup*optioncada.Paliers[i].Remise/100, CurrentUser.Params.Comportement.TailleDecimal);
											break;
										}
									}
									break;
								case TypeChAuto.SelonArticle:
									string articles = "";
                                    foreach (string substring in artavecremise)
									{
										articles = articles + ", " + substring;
									}
									if (articles.Length > 0)
									{
										articles = articles.Substring(2);
										// Reads the per-article voucher amounts for this parameter
										// set and the default tarification, limited to the counted
										// articles.
										rd = new SQLDirectReader(Reader.SQLConnection, String.Format("SELECT DISTINCT montant, no_article FROM critmodchauto WHERE no_paramchauto = '{0}' AND no_tarification = '{1}' AND no_article IN({2})",
											ChaineSql(InfoVente.ParamChAuto.No_Interne), ChaineSql(CurrentUser.Params.Comportement.TarificationDefaut), articles));
										rd.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
										{
                                            Dictionary<string, decimal> montantslus = new Dictionary<string, decimal>();
											while (SqlDataResult.DataReader.Read())
											{
												iReader.CancelCheck();
												// DISTINCT only removes identical pairs, so one
												// article with two different amounts makes
												// Dictionary.Add throw.
												montantslus.Add(SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetDecimal(0));
											}
											iReader.ContextReturnData = montantslus;
										};
										rd.Execute(Reader);
                                        Dictionary<string, decimal> montants = (Dictionary<string, decimal>) rd.ContextReturnData;
										foreach (TDetVte detvte in ligvte.DetVtes)
										{
											if (detvte.Quarantaine != TypeQuarantaine.Enable)
											{
												// Each matching row adds its amount times its
												// quantity. For example, an amount of 2.50 and a
												// quantity of 3 add 7.50.
												if (detvte.Article.ReadOk() && artavecremise.Contains(detvte.No_Article))
												{
													if (montants.ContainsKey(detvte.No_Article))
													{
														AddBon = AddBon + montants[detvte.No_Article]*detvte.QT_Vte;
													}
												}
											}
										}
									}
									break;
							}
							// Any positive amount becomes a credit voucher on the line's card. A
							// validity date is set only when the configured NombreJours is above
							// zero.
							if (AddBon > 0)
							{
								TBon bon = new TBon();
								bon.Date_Emis = InfoVente.Date_Vte;
								bon.Libelle = LoadPack.StringFormat("Création en fin de ticket : {0:d}", bon.Date_Emis);
								bon.Montant = AddBon;
								bon.No_Monnaies = InfoVente.No_Monnaies;
								bon.Type_Bon = TType_Bon.Avoir;
								TemplateObjet.ParamsControl.TypeParametre.OptionsBon param = ParamVente.OptionVente.SelectParamBon(bon.Type_Bon);
								if (param.NombreJours > 0)
								{
									bon.Date_Validite = InfoVente.Date_Vte.AddDays(param.NombreJours);
								}
								bon.SetCarte(ligvte.Carte);
								bon.No_LigVte = ligvte.No_Interne;
								ligvte.Bons.Add(bon);
							}
						}
					}
				}

				// Gifts are added whether or not a voucher was computed. Any tariff, critmod or
				// code lookup failure throws before anything is replicated.
				foreach (TLigVte.TInfoCadeaux ic in infoscadeaux.Values)
				{
					if (ic.No_Article != "" && ic.Qte > 0)
					{
						TDetVte detvte = new TDetVte();
						TarificationArticle tarifart = TarificationArticle.CreateOnNo_article(ic.No_Article, InfoVente.No_Tarification, InfoVente.Date_Vte, InfoVente.No_Monnaies, Reader);
						if (!tarifart.ReadOk())
						{
							throw new UEG_Exception(ArticleIntrouvable);
						}
						LCritmod critmod = LCritmod.CreateOnCritmod(tarifart.No_Critmod, InfoVente.No_Pays, InfoVente.Date_Vte, Reader);
						if (!critmod.ReadOk())
						{
							throw new UEG_Exception(ArticleIntrouvable);
						}
						// Takes the code of the first row returned, or "" when the article gives
						// no row.
						SQLDirectReader rdcode = new SQLDirectReader(Reader.SQLConnection, String.Format("SELECT c.code FROM article AS a LEFT JOIN critcode AS cc ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) LEFT JOIN code AS c ON(c.no_code = cc.no_code) WHERE a.no_article = '{0}'", ChaineSql(ic.No_Article)));
						rdcode.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult iSqlDataResult)
						{
							if (iSqlDataResult.DataReader.Read())
							{
								iReader.ContextReturnData = iSqlDataResult.DataReader.GetString(0);
							}
							else
							{
								iReader.ContextReturnData = "";
							}
						};
						rdcode.Execute(Reader);
                        string Code = (string) rdcode.ContextReturnData;
						if (Code == "")
						{
							throw new UEG_Exception(ArticleIntrouvable);
						}
						detvte.SetArticle(tarifart);
						detvte.SetCritmod(critmod);
						detvte.No_LigVte = _DebitEncours.No_Interne;
						LTaxes taxes = critmod.Modele.Groupe_Taxe.Taxes;
						detvte.PV = tarifart.Prix_Tarification.PV;
						detvte.SetVendeur(vendeur);
						detvte.QT_Vte = ic.Qte;
						detvte.TypeVente = TTypeVente.Normal;
						detvte.Code = Code;
						detvte.No_LigVte = _DebitEncours.No_Interne;
						detvte.SetTaxes(taxes);
						// The total stays at zero while PV keeps the tariff price, so the gift
						// adds nothing to the amount due and carries only its points.
						detvte.PVT = 0;
						detvte.PointCadeaux = ic.Point;
						
						ligvte.DetVtes.Add(detvte);
					}
				}

				// The whole line, with its vouchers and gift rows, goes to the store's replicator.
				// Any answer other than OK is raised as a RepException.
				instructions.Add(ligvte.InstructionWrite());
				RepMessage repmessage = SGBDM.SendToReplicateur(Reader, instructions, InfoVente.No_Magasin);
				if (repmessage.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				{
					throw new RepGestionBase.RepException(repmessage);
				}
				// On success, StrErr carries the XML of the internal numbers that the replicator
				// assigned.
				RepGestionBase.Replication.NoReturns noreturns = SerializableXml<RepGestionBase.Replication.NoReturns>.LoadFromXML(repmessage.StrErr);
				// Only for a line not yet read from the database: its debit number is fetched
				// using the returned internal number. The card numbers are handed back to the
				// caller as a one-element array in Reader.ContextReturnData.
				if (!ligvte.ReadOk() && noreturns != null)
				{
					SQLDirectReader rdnodebit = new SQLDirectReader(Reader.SQLConnection, String.Format("SELECT n_debit FROM ligvte WHERE no_ligvte = '{0}'", ChaineSql(noreturns.ReturnNo_Interne("ligvte"))));
					rdnodebit.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
					{
						iReader.CancelCheck();
						if (SqlDataResult.DataReader.Read())
						{
							ligvte.N_Debit = SqlDataResult.DataReader.GetString(0);
						}
						else
						{
							ligvte.N_Debit = "";
						}
					};
					rdnodebit.Execute(Reader);

					Reader.ContextReturnData = new object[] { noreturns.ReturnNo_Internes("cp_carte") };
				}
				ligvte.SetNoReturns(noreturns);

                // When change is due in cash and a customer display is present, the negated change
                // amount is queued as a total line.
                TModReg regenmonnaie = _DebitEncours.ModRegs.RechercherRegMoins(ComportementReglement.RENDU_ESPECES);
				if (regenmonnaie != null && _IsAfficheur())
				{
					ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.ModeVente = true;
					ImpressionDirect.Afficheur.DonneeVente donnee = new ImpressionDirect.Afficheur.DonneeVente();
					donnee.Total = true;
					donnee.Symbole = InfoVente.SymboleMonetaire;
					donnee.PrixTotal = (-regenmonnaie.Rg);
					donnee.Text = LoadPack.Translate("Rendu monnaie");
					ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Enqueue(donnee);
				}
			}
		}

		/// <summary>
		/// Returns null for null; otherwise "l'article" becomes "l''article", so the value can sit
		/// inside quotes in SQL text.
		/// </summary>
		private static string ChaineSql(object Valeur)
		{
			return Valeur == null ? null : Valeur.ToString().Replace("'", "''");
		}
		#endregion

        /// <summary>
        /// Called when a step finishes. ExceptionHandled is left unchanged, and Tactile runs only
        /// when no error was passed in.
        /// </summary>
        private void Continue(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
			{
				Tactile();
			}
		}
	}
}
