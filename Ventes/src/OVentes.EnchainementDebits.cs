/*
 * Runs the till screen from receipt-number entry to the end of a sale. Typing a receipt number
 * either looks up an existing sale (_Demande) or starts a new one. A new sale first identifies the
 * cashier (DebutDeLaVente), then reloads the till, store and next number (InitNewDebit). When a
 * written sale completes, the completion handler prompts on the UI thread for cheques,
 * deferred-payment vouchers and prepaid-card tickets. It then hands the drawer, ticket, voucher,
 * label and journal printing to a background job. A single mutex orders all of these print jobs,
 * and the handler finishes by resetting for the next number. Smaller handlers keep the customer
 * display queue and the popup menu items in step with the current phase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VReport;
using LanveTo;
using RenraLix;
using ObnoTor;
using TelleLio;
using Templates;
using MelnoBex;
using Port;
using GestionBase;

using Listes;
using ImpressionDirect;
using TemplateObjet;
using GestionBase.ClassWrite;
using GestionBase.Carte;
using GestionVte;
using GestionVte.Lot.GestionPromo;
using Filters;
using RepCommon;
using InfosReaders;
using GestionVte.Bons;

using quaveZa;

using RepGestionBase;
using logger;
using RepGestionSQL;
using TVendeur = GestionBase.ClassWrite.LVendeur;

namespace Ventes
{
	public partial class OVentes
	{
		#region Demande
		/// <summary>
		/// Completion callback of the job that wrote a sale; it runs on the UI thread, so it can
		/// show dialogs before queuing print work. When Error is non-null nothing at all happens
		/// here. Source.ContextData must be an object array whose first element is the written
		/// TLigVte.
		/// </summary>
		private void TraitmentFt_TraitmentComplete_GraphicProc(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				// A mutex created per call and captured by every print closure below, so the
				// cheque, voucher, ticket, drawer and prepaid jobs of this one sale print one at a
				// time and never interleave on the devices.
				Mutex _MutexEdition = new Mutex();
				TLigVte ligvte = (TLigVte)((object[])((TemplateObjet.ProgressTraitment)Source).ContextData)[0];
				// Printing only applies to a sale that is no longer held and has a receipt number.
				// A held sale being edited closes the window; every other case falls through to
				// the reset at the end.
				if (ligvte.DebitEnAttente == false && ligvte.N_Debit != "")
				{
					// Snapshot of the sale context passed to every print routine, built from
					// InfoVente so the background jobs do not read the window.
					OptionVente optionVente = new OptionVente();
					optionVente.Date_Vte = this.InfoVente.Date_Vte;
					optionVente.Caisse = this.InfoVente.Caisse;
					optionVente.Code_Magasin = this.InfoVente.Code_Magasin;
					optionVente.NomMagasin = this.InfoVente.NomMagasin;
					optionVente.VilleMagasin = this.InfoVente.VilleMagasin;
					optionVente.NomSociete = this.InfoVente.NomSociete;
					optionVente.NomMonnaies = this.InfoVente.NomMonnaies;
					optionVente.SymboleMonnaies = this.InfoVente.SymboleMonetaire;
					optionVente.No_Magasin = this.InfoVente.No_Magasin;
					// Without a second currency, both second-currency fields are empty strings
					// rather than null.
					if (this.InfoVente.SDMonnaie != null)
					{
						optionVente.NomMonnaies2 = this.InfoVente.SDMonnaie.Nom;
						optionVente.SymboleMonnaies2 = this.InfoVente.SDMonnaie.Symbole;
					}
					else
					{
						optionVente.NomMonnaies2 = "";
						optionVente.SymboleMonnaies2 = "";
					}
					optionVente.Culture = LoadResources.LoadPack.CurrentCulture;

					// Read here on the UI thread; the background closure then uses this captured
					// value rather than the form.
					bool ticket = this._FenetreVente.Ticket;
					optionVente.Duplicata = false;
					optionVente.SansPrix = false;
					optionVente.Devise = null;
					// Convert.ToInt64 throws if N_Debit is not numeric; the check above has
					// already excluded the empty string.
					optionVente.N_Debit = Convert.ToInt64(ligvte.N_Debit);
					optionVente.Code_Vendeur = ligvte.Vendeur.Code_Vendeur;
					// Quarantined payments (Quarantaine == Enable) are skipped here and in every
					// later payment loop.
					foreach (TModReg modreg in ligvte.ModRegs)
					{
						if (modreg.Quarantaine != TypeQuarantaine.Enable)
						{
							// The payment type is isolated with MasqueType and must equal Cheque
							// exactly. The prompt only appears when a cheque printer port is
							// configured.
							if ((modreg.Reglement.ComportementReglement & TReglement.TComportementReglement.MasqueType) == TReglement.TComportementReglement.Cheque
								&& ImpressionDirect.ParamIDirect.OptionIDirect.PortCheque.IsParametrage)
							{
								// A cloned culture format is used so the currency symbol and
								// decimal count can be overridden for this message without
								// changing the shared culture; with TailleDecimal 2 and symbol €,
								// an amount of 12.5 shows as 12.50 €.
								NumberFormatInfo NFormat = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
								NFormat.CurrencySymbol = this.InfoVente.SymboleMonetaire;
								NFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

								if (MessageBox.Show(Source.GraphicsInvokeControl.FindForm(), LoadResources.LoadPack.StringFormat(NFormat, "Le chèque d'un montant de {0:c} va être imprimé.\nCliquer sur Ok pour continuer.", modreg.Rg), LoadResources.LoadPack.Translate("Demande d'impression"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
								{
									// The event is set by the job as soon as it owns the mutex.
									// WaitAll holds this thread until then, or for at most 60
									// seconds, so the later print jobs queue behind the cheque.
									AutoResetEvent[] autoEvents = new AutoResetEvent[1];
									autoEvents[0] = new AutoResetEvent(false);
									OptionCheque optCheque = new OptionCheque();
									optCheque.Date = optionVente.Date_Vte;
									optCheque.Montant = modreg.Rg;
									optCheque.OrdreCheque = this.InfoVente.OrdreCheque;
									optCheque.Ville = optionVente.VilleMagasin;

									DesignProgress.Traitment traitment = new DesignProgress.Traitment();
									traitment.TraitmentProc += delegate(DesignProgress.Traitment ptraitment, TemplateObjet.ProgressStats Stats)
									{
										_MutexEdition.WaitOne();
										try
										{
											autoEvents[0].Set();
											ImpressionDirect.ParamIDirect.OptionIDirect.PortCheque.PrintCheque(optCheque, (TemplateObjet.ProgressTraitment)ptraitment);
										}
										finally
										{
											_MutexEdition.ReleaseMutex();
										}
									};
									traitment.BeginExecute(this._FenetreVente.GetForm());
									WaitHandle.WaitAll(autoEvents, 60000, true);
								}

							}
							// Unlike the cheque test, this one checks that every BonCDiffere flag
							// bit is set. It can also hold for a payment that has just been
							// handled as a cheque.
							if ((modreg.Reglement.ComportementReglement & TReglement.TComportementReglement.BonCDiffere) == TReglement.TComportementReglement.BonCDiffere
								&& ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.IsParametrage)
							{
								NumberFormatInfo NFormat = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
								NFormat.CurrencySymbol = this.InfoVente.SymboleMonetaire;
								NFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

								if (MessageBox.Show(Source.GraphicsInvokeControl.FindForm(), LoadResources.LoadPack.StringFormat(NFormat, "Voulez-vous imprimer un bon pour le règlement différé de {0:c}?", modreg.Rg), LoadResources.LoadPack.Translate("Demande d'impression"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
								{
									AutoResetEvent[] autoEvents = new AutoResetEvent[1];
									autoEvents[0] = new AutoResetEvent(false);
									DesignProgress.Traitment traitment = new DesignProgress.Traitment();
									traitment.TraitmentProc += delegate(DesignProgress.Traitment ptraitment, TemplateObjet.ProgressStats Stats)
									{
										_MutexEdition.WaitOne();
										try
										{
											autoEvents[0].Set();
											ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.PrintBonCD(modreg, optionVente, (TemplateObjet.ProgressTraitment)ptraitment);
										}
										finally
										{
											_MutexEdition.ReleaseMutex();
										}
									};
									traitment.BeginExecute(this._FenetreVente.GetForm());
									WaitHandle.WaitAll(autoEvents, 60000, true);
								}
							}
						}
					}
					// The write job may return a list of card numbers in ContextReturnDatas[0];
					// when it returns nothing, no labels or prepaid tickets are produced.
					List<string> listecarte = null;
					if ((object[])Source.ContextReturnDatas != null)
					{
						listecarte = ((object[])Source.ContextReturnDatas)[0] as List<string>;
					}
					if (listecarte != null)
					{
						// Card numbers that also appear as a payment's No_CP_Carte are dropped.
						// Remove deletes only the first match, so a number listed twice keeps one
						// copy.
						foreach (TModReg modreg in ligvte.ModRegs)
						{
							if (listecarte.IndexOf(modreg.No_CP_Carte) >= 0) listecarte.Remove(modreg.No_CP_Carte);
						}
					}
					
					// Background job for all receipt output. It opens the drawer, prints the
					// ticket, vouchers, defect notes and card labels when a ticket is wanted, then
					// prints the journal line in every case.
					DesignProgress.Traitment traitmentFt = new DesignProgress.Traitment();
					traitmentFt.TraitmentProc += delegate(DesignProgress.Traitment iSource, TemplateObjet.ProgressStats Stats)
					{
						SQLDirectReader Process = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
						Process.ContextData = iSource.ContextData;
						Process.RawTraitement += delegate(SQLDirectReader Reader)
						{
							// The drawer is needed if any active payment is a card or gift card by
							// type, or carries any Espece bit.
							bool needToOpenTiroir = false;
							foreach (TModReg modreg in ligvte.ModRegs)
							{
								if (modreg.Quarantaine != TypeQuarantaine.Enable)
								{
									if ((modreg.Reglement.ComportementReglement & TReglement.TComportementReglement.MasqueType) == TReglement.TComportementReglement.Carte ||
												(modreg.Reglement.ComportementReglement & TReglement.TComportementReglement.MasqueType) == TReglement.TComportementReglement.CarteCadeau ||
												(modreg.Reglement.ComportementReglement & TReglement.TComportementReglement.Espece) != 0)
									{
										needToOpenTiroir = true;
									}
								}
							}
							// OpenTiroir alone opens the drawer for every sale, while OpenTiroirES
							// opens it only when such a payment was found.
							if ((needToOpenTiroir && quaveZa.ParamVente.OptionVente.OpenTiroirES) || quaveZa.ParamVente.OptionVente.OpenTiroir)
							{
								_MutexEdition.WaitOne();
								try
								{
									ImpressionDirect.ParamIDirect.OptionIDirect.PortTiroir.OpenTiroir((TemplateObjet.ProgressTraitment)Reader);
								}
								finally
								{
									_MutexEdition.ReleaseMutex();
								}
							}
							if (ticket)
							{
								_MutexEdition.WaitOne();
								try
								{
									ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.PrintTicket(ligvte, optionVente, (TemplateObjet.ProgressTraitment)Reader);
								}
								finally
								{
									_MutexEdition.ReleaseMutex();
								}
								TMembre TMembre = null;
								TBons TBons = null;
								// The first active payment that emitted a voucher triggers one
								// load of the member (if the sale has a readable card) and of the
								// sale's vouchers, then the loop stops.
								foreach (TModReg modreg in ligvte.ModRegs)
								{
									if (modreg.Quarantaine != TypeQuarantaine.Enable && modreg.BonEmit != null)
									{
										if (ligvte.Carte != null && TMembre == null && ligvte.Carte.Membre.ReadOk())
											TMembre = TMembre.CreateMembre(ligvte.Carte.Membre.No_Interne, Reader);
										TBons = TBons.CreateOnLigVte(ligvte.No_Interne, Reader);
										break;
									}
								}
								// Vouchers attached to the sale itself are loaded as well, either
								// as the first set or appended to the set already loaded from the
								// payments.
								if (ligvte.Bons.Count > 0)
								{
									if (ligvte.Carte != null && TMembre == null && ligvte.Carte.Membre.ReadOk())
										TMembre = TMembre.CreateMembre(ligvte.Carte.Membre.No_Interne, Reader);
									if (TBons == null) TBons = TBons.CreateOnNo_LigVte(ligvte.No_Interne, Reader);
									else TBons.Add(TBons.CreateOnNo_LigVte(ligvte.No_Interne, Reader));
								}
								if (TBons != null)
								{
									// Each voucher takes the mutex separately, so another queued
									// job may print between two vouchers.
									foreach (TBon bon in TBons)
									{
										_MutexEdition.WaitOne();
										try
										{
											ListeBon.PrintBon(bon, TMembre, optionVente, (TemplateObjet.ProgressTraitment)Reader);
										}
										finally
										{
											_MutexEdition.ReleaseMutex();
										}
									}
								}
								foreach (TDetVte det in ligvte.DetVtes)
								{
									// A defect note prints only for lines flagged defective that
									// also carry a non-empty message.
									if (det.Defectueux && det.MessageDefectueux != "")
									{
										_MutexEdition.WaitOne();
										try
										{
											ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.MessageDefectueur(det.MessageDefectueux, det.Code, (TemplateObjet.ProgressTraitment)Reader);
										}
										finally
										{
											_MutexEdition.ReleaseMutex();
										}
									}
								}
								// Labels are printed only with the label printer option on, one
								// per non-empty card number left in the filtered list.
								if (ImpressionDirect.ParamIDirect.OptionIDirect.EltronCarte && listecarte != null)
								{
									foreach (string codecarte in listecarte)
									{
										if (codecarte != null && codecarte != "")
										{
											_MutexEdition.WaitOne();
											try
											{
												ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCarte.PrintEtiquetteCarteInterne(codecarte, (TemplateObjet.ProgressTraitment)Reader);
											}
											finally
											{
												_MutexEdition.ReleaseMutex();
											}
										}
									}
								}
							}
							// The journal line prints whether or not a ticket was requested.
							_MutexEdition.WaitOne();
							try
							{
								ImpressionDirect.ParamIDirect.OptionIDirect.PortBand.PrintBandeCaisse(ligvte, optionVente, (TemplateObjet.ProgressTraitment)Reader);
							}
							finally
							{
								_MutexEdition.ReleaseMutex();
							}
						};
						// Process.Execute runs the RawTraitement body with its reader. Its return
						// data is passed on as this job's result.
						Process.Execute(iSource);
						iSource.ContextReturnData = Process.ContextReturnData;
					};
					// The sale, options and ticket flag go along as context data; the closure uses
					// its captured copies.
					traitmentFt.BeginExecute(this._FenetreVente.GetForm(), ligvte, optionVente, ticket);

					// Asked only when prepaid cards remain in the list and the option for prepaid
					// tickets is on. The prompt appears while the receipt job may still be
					// printing, and its job waits on the same mutex.
					if (listecarte != null && listecarte.Count > 0 && ImpressionDirect.ParamIDirect.OptionIDirect.EditeTicketCP_Carte)
					{
						NumberFormatInfo NFormat = (NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
						NFormat.CurrencySymbol = this.InfoVente.SymboleMonetaire;
						NFormat.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

						if (MessageBox.Show(Source.GraphicsInvokeControl.FindForm(), LoadResources.LoadPack.StringFormat(NFormat, "Voulez-vous imprimer le ticket de carte prépayée?"), LoadResources.LoadPack.Translate("Demande d'impression"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							AutoResetEvent[] autoEvents = new AutoResetEvent[1];
							autoEvents[0] = new AutoResetEvent(false);
							DesignProgress.Traitment traitment = new DesignProgress.Traitment();
							traitment.TraitmentProc += delegate(DesignProgress.Traitment ptraitment, TemplateObjet.ProgressStats Stats)
							{
								_MutexEdition.WaitOne();
								try
								{
									autoEvents[0].Set();
									TCP_Carte cp_carte = null;
									// Each card is read with its own reader before its ticket is
									// printed. If a card is not found, cp_carte is null, or it
									// keeps the previous card's value.
									foreach (string no_cp_carte in listecarte)
									{
										SQLDirectReader Process = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
										Process.RawTraitement += delegate(SQLDirectReader Reader)
										{
											cp_carte = TCP_Carte.CreateCP_Carte(no_cp_carte, Reader);
										};
										Process.Execute(ptraitment);
										ImpressionDirect.ParamIDirect.OptionIDirect.PortTicket.TicketCartePrePayer(cp_carte, ligvte, optionVente, ptraitment);
									}
								}
								finally
								{
									_MutexEdition.ReleaseMutex();
								}
							};
							traitment.BeginExecute(this._FenetreVente.GetForm());
							WaitHandle.WaitAll(autoEvents, 60000, true);
						}
					}
					// The invoice is previewed with both filters off, so it is built even for a
					// client without prior purchases or with a zero balance.
					if (this._FenetreVente.Facture)
					{
						EditionsSpec.Facture.Factures ft = new EditionsSpec.Facture.Factures(Parametre.CurrentUser.Params, ligvte.No_Interne);
						ft.OptionsFactures.SeulementClientAvecAchat = false;
						ft.OptionsFactures.SeulementFactureAvecSoldeNonNul = false;
						LienSGBDM.Impressions.VReporter.BuildAndPreview(this._FenetreVente.GetForm(), ft, LoadResources.LoadPack.CurrentCulture);
					}
				}
				else if (this.EnModif && ligvte.DebitEnAttente)
				{
					this._DebitEncours = null;
					this._Promo.SetDebit(this._DebitEncours);
					this._FenetreVente.GetForm().Close();
					return;
				}
				// Reached after printing or when a paid-out held sale was not being edited: the
				// written sale is cleared and the input unlocked (MaxDebitEtat), then the next
				// receipt number is prepared.
				MaxDebitEtat Etat = new MaxDebitEtat() { Owner = this };
				// MaxTraitmentCompletion runs before InitNewDebit, so the next number is read only
				// after the reset job has finished.
				DesignProgress.Traitment traitmentMax = new DesignProgress.Traitment();
				traitmentMax.TraitmentProc += Etat.MaxTraitment;
				traitmentMax.TraitmentComplete += delegate(DesignProgress.Traitment iSource, Exception iError, ref bool iHandled) { Etat.MaxTraitmentCompletion(iSource, iError, ref iHandled); this.InitNewDebit(); };
				traitmentMax.BeginExecute(this._FenetreVente.GetForm());
				return;
			}
		}

		/// <summary>
		/// Queues one sale line for the customer display (short description form) and then a
		/// refreshed total; nothing is queued when no display port is set.
		/// </summary>
		private void _AddAfficheur(TDetVte DetVte)
		{
			if (_IsAfficheur())
			{
				ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.ModeVente = true;
				ImpressionDirect.Afficheur.DonneeVente dv = new ImpressionDirect.Afficheur.DonneeVente();
				dv.Qte = DetVte.QT_Vte;
				dv.Symbole = this.InfoVente.SymboleMonetaire;
				dv.Prix = DetVte.PV;
				dv.PrixTotal = DetVte.PVT;
				dv.Text = this._FormatDescriptif(DetVte, false);
				ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Enqueue(dv);
				_AddTotal();
			}
		}
		/// <summary>
		/// Queues a total entry only when a display exists and the line total is non-zero.
		/// </summary>
		private void _AddTotal()
		{
			if (_IsAfficheur() && this.TotalDetVte != 0)
			{
				ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.ModeVente = true;
				ImpressionDirect.Afficheur.DonneeVente dv = new ImpressionDirect.Afficheur.DonneeVente();
				dv.Total = true;
				dv.Symbole = this.InfoVente.SymboleMonetaire;
				decimal totalremise = 0;
				if (this._DebitEncours != null)
				{
					// The discount found among the payments is looked up with a flag that is true
					// only when RbRemise is on and its activation date is on or before the sale
					// date.
					totalremise = _DebitEncours.ModRegs.RechercherRemise(Parametre.CurrentUser.Params.Comportement.RbRemise && Parametre.CurrentUser.Params.Comportement.DateDActivation.Date <= this.InfoVente.Date_Vte.Date);
				}
				dv.PrixTotal = this.TotalDetVte - totalremise;
				dv.RestTotal = this.TotalDetVte - TotalReg;
				dv.Text = LoadResources.LoadPack.Translate("Total du debit");
				ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Enqueue(dv);
			}
		}
		/// <summary>
		/// Also trims the display queue: once it holds more than 10 pending entries, they are all
		/// discarded before the port check.
		/// </summary>
		private bool _IsAfficheur()
		{
			if (ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Count > 10)
				ImpressionDirect.Afficheur.GestionAfficheur.AfficheurEnCours.QueueVente.Clear();
			// True only when a display port object exists and its type is not Aucun.
			return (ImpressionDirect.ParamIDirect.OptionIDirect.PortAfficheur != null && ImpressionDirect.ParamIDirect.OptionIDirect.PortAfficheur.TypeDePort != TypeDePort.Aucun);
		}
		
		#endregion

		#region Event
		/// <summary>
		/// Tab in the search box with a code adds that article and cancels the normal focus move.
		/// An empty box instead moves the line list's selected column to the quantity column.
		/// </summary>
		private void ControlRecherche_PressTabKey(object sender, MelnoBex.VTextBox.EventArgTab e)
		{
			if (this._FenetreVente.ValeurRecherche != "")
			{
				e.Cancel = true;
				string codearticle = this._FenetreVente.ValeurRecherche;
				// The box is cleared before Add so the same code is not re-added by a later tab.
				this._FenetreVente.ValeurRecherche = "";
				this.Add(codearticle, (Control)sender);
			}
			else
			{
				this._FenetreVente.ListDetvte.ColSelect = this._FenetreVente.Qte.PosIndex;
			}
			// Pending keystrokes are processed at once so the next scan or key goes to the right
			// control.
			SendKeys.Flush();
		}

		/// <summary>
		/// A validated cashier code starts the sale; an empty one re-enables the field and keeps
		/// focus there.
		/// </summary>
		private void ControlCaissier_Validated(object sender, System.EventArgs e)
		{
			if (_FenetreVente.ValeurCaissier != "")
			{
				this._No_Vendeur = _FenetreVente.ValeurCaissier;
				this._VendeurName = _FenetreVente.ControlCaissier.Text;
				DebutDeLaVente(_FenetreVente.ValeurCaissier);
			}
			else
			{
				((Control)_FenetreVente.ControlCaissier).Enabled = true;
				_FenetreVente.ControlCaissier.Focus();
			}
		}

		/// <summary>
		/// Once a new number was accepted, the number field and list search are locked so the
		/// number cannot change mid-sale.
		/// </summary>
		private void ControlNDebit_Validated(object sender, System.EventArgs e)
		{
			if (this._ControlNouveauDebit)
			{
				_FenetreVente.ControlNDebit.Enabled = false;
				_FenetreVente.RechercheParListeDebit.Enabled = false;
			}
		}

		/// <summary>
		/// Splits both numbers into a post part (the bits kept by the 16383 mask) and a running
		/// number (bits above NbrBitFact).
		/// </summary>
		private void ControlNDebit_PressTabKey(object sender, MelnoBex.VTextBox.EventArgTab e)
		{
			e.Cancel = true;
			if (this._FenetreVente.ControlNDebit.OnValidating())
			{
				long NDebit = this._FenetreVente.ValeurNDebit;

				// A lower number or another post's number means an existing sale. A higher number
				// means the stored maximum is stale and is reloaded. An equal number starts the
				// new sale.
				long Poste = _MaxNDebit & 16383L;
				long PosteNouvelArticle = NDebit & 16383L;
				long Numero = _MaxNDebit >> Base.NbrBitFact;
				long NumeroNouvelArticle = NDebit >> Base.NbrBitFact;

				// Example: with the same post, a typed number of 41 against a maximum of 42 is
				// looked up as an existing sale, 43 reloads the maximum, and 42 starts the sale.
				if (NumeroNouvelArticle < Numero || Poste != PosteNouvelArticle)
				{
					this._Demande(NDebit, _FenetreVente.ControlNDebit);
					this._ControlNouveauDebit = false;
				}
				else if (NumeroNouvelArticle > Numero)
				{
					InitNewDebit();
				}
				else
				{
					this._ControlNouveauDebit = true;
					// The sale options are reloaded from ParamVente.OptionVente for each new sale.
					this.InfoVente.OptionsVente = ParamVente.OptionVente.Clone() as ParamVente;

					// With automatic cashier, the configured code starts the sale directly. A
					// missing code only logs an error and leaves the sale unstarted.
					if (this.InfoVente.OptionsVente.AutoCaissier)
					{
						if (this.InfoVente.OptionsVente.No_Caissier == "" || this.InfoVente.OptionsVente.No_Caissier == null)
						{
							RensarenLogs.logs.AddError(new UEG_Exception(33554612));
						}
						else
						{
							this.DebutDeLaVente(this.InfoVente.OptionsVente.No_Caissier);
						}
					}
					else
					{
						// Manual mode: the window switches to cashier entry with an empty field.
						_FenetreVente.ControlCaissier.Enabled = true;
						_FenetreVente.ValeurCaissier = "";
						_PhaseDeVente = PhaseDeVente.CodeCassier;
						this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
						_FenetreVente.ControlCaissier.Focus();
						// With AutoVendeur on, the previous seller name is preloaded in lower case
						// and _PullsRecherche is set.
						if (this.InfoVente.OptionsVente.AutoVendeur)
						{
							((AvRecherche)_FenetreVente.ControlCaissier).FixeValeur("", this._VendeurName.ToLower());
							this._PullsRecherche = true;
						}
					}

				}
			}
			else
			{
				// A value that fails validation is still sent as a lookup of number 0, which takes
				// the not-found or error path of _Demande.
				this._ControlNouveauDebit = false;
				long NDebit = 0;
				this._Demande(NDebit, this._FenetreVente.ControlNDebit);
			}
			SendKeys.Flush();
		}
		#endregion

		#region Fonctions
		/// <summary>
        /// Permet d'executer une demande au serveur
        /// </summary>
        /// <param name="Demande">numéro de débit recherché</param>
        /// <param name="Control">control à l'origine du changement de valeur</param>
        private void _Demande(long Demande, System.Windows.Forms.Control Control)
		{
			// Filled by the background reader and read in the completion callback; it stays null
			// when no sale matches the number.
			TLigVte ligvte = null;
			DesignProgress.Traitment traitment = new DesignProgress.Traitment();
			traitment.TraitmentProc += delegate(DesignProgress.Traitment iSource, TemplateObjet.ProgressStats Stats)
			{
				SQLDirectReader Process = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				Process.RawTraitement += delegate(SQLDirectReader Reader)
				{
					ligvte = TLigVte.CreateOnDemande(Demande, false, Reader);
					// The current sale takes the found sale's promotion only when both exist.
					if (this._DebitEncours != null) if (ligvte != null) this._DebitEncours.PromoEnCours = ligvte.PromoEnCours;
				};
				Process.Execute(iSource);
				((ProgressTraitment)iSource).ContextReturnData = Process.ContextReturnData;
			};
			traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				try
				{
					if (Error == null)
					{
						// Not found: message shown, then the field is cleared, or restored from
						// its Tag in edit mode, and the phase returns to EnAttente.
						if (ligvte == null)
						{
							// FindForm can return null for a detached control, in which case the
							// first open form owns the message box.
							LibForms.FormInfos.FormPleinEcran.Information_MessageBox((Control.FindForm() != null ? Control.FindForm() : Application.OpenForms[0]), "Debit", LoadResources.LoadPack.Translate("Le debit n' a pu etre trouve"), 55);
							this._ControlNouveauDebit = false;
							if (!this.EnModif)
								Control.Text = "";
							else Control.Text = Convert.ToString(Control.Tag);
							Control.Focus();
							this._PhaseDeVente = PhaseDeVente.EnAttente;
							this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
						}
						else if (ligvte.DebitEnAttente)
						{
							this.InfoVente.Vendeur = ligvte.Vendeur;
							if (this.EnModif == false)
							{
								this._PhaseDeVente = PhaseDeVente.Vente;
								this._ControlNouveauDebit = true;
								this.InitNewDebit();
								this._FenetreVente.ValeurNDebit = Demande;
								this._FenetreVente.ControlNDebit.Tag = this._FenetreVente.ControlNDebit.Text;
								this._FenetreVente.ControlTicket.Enabled = true;
								_FenetreVente.ControlRecherche.Enabled = true;
								_FenetreVente.ControlRecherche.Focus();
								this._FenetreVente.ControlNDebit.Enabled = false;
								this._FenetreVente.ControlCaissier.Enabled = false;
								this._FenetreVente.RechercheParListeDebit.Enabled = false;
								this._FenetreVente.ValeurCaissier = ligvte.No_Vendeur;
								this._FenetreVente.ControlCaissier.Text = ligvte.Vendeur.Nom;
								this.InfoVente.No_Caissier = ligvte.No_Vendeur;
								this.InfoVente.Vendeur = ligvte.Vendeur;
								this.InfoVente.No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
								((Listes.BListView)this._FenetreVente.ListDetvte).SaisieBox = true;
								((Listes.BListView)this._FenetreVente.ListReglement).SaisieBox = true;
								this._PhaseDeVente = PhaseDeVente.Vente;
								this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
								this._FenetreVente.ValeurRecherche = "";
								this._ReCalculTotalDetvte();
							}
							else
							{
								for (int i = 0; i < this._FenetreVente.ListDetvte.Columns.Count; i++)  // On affiche les colonnes
									this._FenetreVente.ListDetvte.Columns[i].NonVisible = false;
								this._FenetreVente.ListDetvte.ClassWrites = this._DebitEncours.DetVtes;
								this._FenetreVente.ListDetvte.Items.Sort(); // BListView sorts by its columns (was ListView.Sorting = Descending)
								((GestionBase.ClassWrite.TLigVte)this._DebitEncours).Quantite = ligvte.Quantite;
								((GestionBase.ClassWrite.TLigVte)this._DebitEncours).Entete = ligvte.Entete;
								((GestionBase.ClassWrite.TLigVte)this._DebitEncours).SetNDebit(ligvte.N_Debit, Parametre.CurrentUser.Params);
								this._DebitEncours.DebitEnAttente = false;
								this._DebitEncours.NDebitOrigine = ligvte.N_Debit;
								this._DebitEncours.Date_Vte = ligvte.Date_Vte;
								this._DebitEncours.V_Reference_Client = ligvte.V_Reference_Client;
                                this._DebitEncours.Departement = ligvte.Departement;
								this._Promo.SetDebit(this._DebitEncours);
								FormInfosHolder fih = new FormInfosHolder();
								fih.AddInfos("N° débit", this._DebitEncours.N_Debit);
								// The seller line is added to the note only when a seller code
								// exists.
								if (this._DebitEncours.Vendeur.Code_Vendeur != null) fih.AddInfos("N° vendeur", this._DebitEncours.Vendeur.Code_Vendeur);
								this._FenetreVente.Note = fih.ToString();
							}
						}
						else
						{
							LibForms.FormInfos.FormPleinEcran.Information_MessageBox((Control.FindForm() != null ? Control.FindForm() : Application.OpenForms[0]), "Debit", LoadResources.LoadPack.Translate("Le debit en question a déjà été encaissé"), 55);
							this._ControlNouveauDebit = false;
							if (!this.EnModif)
								Control.Text = "";
							else Control.Text = Convert.ToString(Control.Tag);
							Control.Focus();
						}
					}
					else
					{
						// On a lookup error the field and phase are reset as in the not-found
						// case, without a message.
						this._ControlNouveauDebit = false;
						if (!this.EnModif)
							Control.Text = "";
						else Control.Text = Convert.ToString(Control.Tag);
						Control.Focus();
						this._PhaseDeVente = PhaseDeVente.EnAttente;
						this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
					}
				}
				finally
				{
					// Runs on every path, including exceptions, so the control never keeps the
					// mouse capture and the wait cursor never stays.
					Control.Capture = false;
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			};
			traitment.BeginExecute(this._FenetreVente.GetForm());
		}

		/// <summary>
		/// Permet de remettre à zero la tentative de num de debit
		/// </summary>
		public void InitNewDebit()
		{
			// Reloads the till, store, next number and default seller in the background, then sets
			// the window either to cashier entry or directly into a sale.
			_ControlNouveauDebit = false;
			DesignProgress.Traitment traitment = new DesignProgress.Traitment();
			// Holds the running part of the last number so the error message can show the number
			// that failed to prepare.
			long max = 0;
			traitment.TraitmentProc += delegate(DesignProgress.Traitment iSource, TemplateObjet.ProgressStats Stats)
			{
				SQLDirectReader Process = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				Process.RawTraitement += delegate(SQLDirectReader Reader)
				{
					TCaisse caisse; this.InfoVente.Caisse = caisse = TCaisse.CreateCaisse(Reader);
					TBaseCarte bp = TBaseCarte.CreateOnCaisse((TemplateObjet.ProgressTraitment)Reader);
					// Without custom options, the discount and loyalty defaults come from the
					// till's card base. With custom options, those values are written back into
					// it.
					if (this.InfoVente.OptionsVente.IsParametrage == false)
					{
						this.InfoVente.OptionsVente.RemiseDefaut = bp.Remise;
						this.InfoVente.OptionsVente.Fidelite = bp.BPConso_MtAttribue == null ? 0 : Convert.ToDecimal(bp.NDernier_BP != null);
					}
					else
					{
						bp.Remise = this.InfoVente.OptionsVente.RemiseDefaut;
						bp.NDernier_BP = "valeur";
						bp.Write(Reader);
					}
					this.InfoVente.TaxeValCommandeClient = bp.Taxevalcommandeclient;
					TBoutique boutique = TBoutique.CreateOnCode_Boutique("1", Reader);
					if(boutique != null)
					{
					   this._FenetreVente.SetBoutique(boutique);
					   this.InfoVente.CodeBoutique = "1";
					}
					// The largest existing number for this till is clamped to NumMiniDebut when it
					// is lower. When it reaches NumMiniFin, it is replaced by a Z-type base
					// combined with NumMiniFin's bits below MultFact; a zero limit disables either
					// bound.
					this._MaxNDebit = TLigVte.CreateMaxN_Debit(Reader, this.InfoVente.Caisse);
					if (this.InfoVente.OptionsVente.NumMiniDebut != 0 && this._MaxNDebit < this.InfoVente.OptionsVente.NumMiniDebut)
						this._MaxNDebit = this.InfoVente.OptionsVente.NumMiniDebut;
					if (this.InfoVente.OptionsVente.NumMiniFin != 0 && this._MaxNDebit >= this.InfoVente.OptionsVente.NumMiniFin)
						this._MaxNDebit = TLigVte.TypeDebit.Z.Base | (this.InfoVente.OptionsVente.NumMiniFin & (Base.MultFact - 1)); 
					
					max = this._MaxNDebit >> Base.NbrBitFact;
					TVendeur vendeur = TVendeur.CreateOnCode_Vendeur(this.InfoVente.OptionsVente.No_Caissier, Reader);
					if (vendeur != null)
					{
						this.InfoVente.Vendeur = vendeur;
						this.InfoVente.Vendeur.No_ProfilCalcul = caisse.No_ProfilCalcul;
					}
					else this.InfoVente.Vendeur = null;
					// The next number is the running part plus one, or the same running part when
					// DebitUnique is on. It is shifted back and the till value is OR-ed into the
					// low bits; for example, a running part of 41 becomes 42 followed by the
					// till's post bits.
					if (this.InfoVente.OptionsVente.DebitUnique == false) this._MaxNDebit = (this._MaxNDebit >> Base.NbrBitFact) + 1;
					else this._MaxNDebit = this._MaxNDebit >> Base.NbrBitFact;
					this._MaxNDebit = (this._MaxNDebit << Base.NbrBitFact) | (long)this.InfoVente.Caisse;
					// With the boutique option, the store comes from the seller's tool record. No
					// tool record, or no seller, falls back to the options' store; the code
					// "Standard" also uses the options' store.
					if (this.InfoVente.OptionsVente.BoutiqueActive)
					{
						SQLDirectReader SqlReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
						SqlReader.RawTraitement += delegate(SQLDirectReader Reader1)
						{
                            this.InfoVente.OutilVendeur = this.InfoVente.Vendeur == null ? null : (TOutilVendeur)TBases.CreateOnCode(this.InfoVente.Vendeur.Code_Vendeur, LibEnumCom.TypeBase.OutilVendeurs);
                            if (this.InfoVente.OutilVendeur == null)
                            {
                                this.InfoVente.Magasin = (TMagasin)TBases.CreateOnCode(this.InfoVente.OptionsVente.Code_Magasin, LibEnumCom.TypeBase.Magasins);
                                return;
                            }
                            this._FenetreVente.OutilVendeur = this.InfoVente.OutilVendeur;
                            this.InfoVente.OutilVendeur.NomCompletDuVendeur = this.InfoVente.Vendeur.Nom + " " + this.InfoVente.OutilVendeur.Prenom;
                            this._FenetreVente.SetOutilVendeur(this.InfoVente.OutilVendeur);
                            // The letter number comes from the reader's return data, or is empty
                            // when there is none.
                            this.InfoVente.OutilVendeur.MALettreImpr.No_MailLettre = SqlReader.ContextReturnDatas == null ? "" : SqlReader.ContextReturnDatas[0] as string;

                            this.InfoVente.Magasin = (TMagasin)TBases.CreateOnCode(this.InfoVente.OutilVendeur.Code_Magasin == "Standard" ? this.InfoVente.OptionsVente.Code_Magasin : this.InfoVente.OutilVendeur.Code_Magasin, LibEnumCom.TypeBase.Magasins);
						};
						SqlReader.Execute(iSource);
					}
					else
					{
                        this.InfoVente.OutilVendeur = null;
                        this.InfoVente.Magasin = (TMagasin)TBases.CreateOnCode(this.InfoVente.OptionsVente.Code_Magasin, LibEnumCom.TypeBase.Magasins);
					}
				};
				Process.Execute(iSource);
			};
			traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
			{
				// On success, store name, town, company, date, client group and policy are copied
				// into InfoVente for the receipts.
				if (Error == null)
				{
					this.InfoVente.NomMagasin = this.InfoVente.Magasin.Nom;
					this.InfoVente.VilleMagasin = this.InfoVente.Magasin.Ville;
					this.InfoVente.NomSociete = this.InfoVente.Magasin.RsSociete;
					this.InfoVente.No_Magasin = this.InfoVente.Magasin.No_Magasin; // the till's store (OptionsVente.Code_Magasin, else the token's: its day's)
					this.InfoVente.Date_Vte = DateTime.Now.Date;
					this.InfoVente.CodeGroupeClient = this.InfoVente.OptionsVente.CodeGroupeClient;
					this.InfoVente.PolitiqueMagasin = TPolitiqueMagasin.CreateOnPolitique(this.InfoVente.OptionsVente.Politique);
					// With no seller found, PasseMDP only logs the error; otherwise a blocking
					// message is shown. The window is set up in both cases.
					if (this.InfoVente.Vendeur == null)
					{
						if (this.InfoVente.OptionsVente.PasseMDP) RensarenLogs.logs.AddError(new UEG_Exception(33554612));
						else System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this._FenetreVente.GetForm(), LoadResources.LoadPack.Translate("Utilisateur non reconnu par les paramètres de rensaren utilisateur.\nURGENT CONTACTEZ VOTRE HOTLINE."), LoadResources.LoadPack.Translate("Erreur de Tache de Fond"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					this._FenetreVente.SetMagasinVendeur(this.InfoVente.Magasin, this.InfoVente.Vendeur);
					if (this.InfoVente.OptionsVente.AutoCaissier == false)
					{
						this._PhaseDeVente = PhaseDeVente.CodeCassier;
						this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
						_FenetreVente.ControlCaissier.Focus();
						this.InfoVente.SymboleMonetaire = this.InfoVente.OptionsVente.SymboleMonnaies;
					}
					else
					{
						if (this.InfoVente.OptionsVente.No_Caissier == "" || this.InfoVente.OptionsVente.No_Caissier == null)
						{
							RensarenLogs.logs.AddError(new UEG_Exception(33554612));
						}
						else
						{
							this.DebutDeLaVente(this.InfoVente.OptionsVente.No_Caissier);
						}
					}
				}
				else
				{
					try
					{
						// Example: a stored running part of 41 shows 0000042 in the message; a
						// failure to show the message is ignored.
						MessageBox.Show((IWin32Window)this._FenetreVente.GetForm(), LoadResources.LoadPack.Translate("Erreur a la mise ") + (max + 1L).ToString("0000000") + "\n" +
						LoadResources.LoadPack.Translate("Merci de vérifier la base"/*,"erreur dans dialogue de init pour caisse"*/), LoadResources.LoadPack.Translate("Erreur critique de démarrage"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					catch { }
					// After a failure the window still gets the configured cashier and today's
					// date, and waits in EnAttente.
					this.InfoVente.No_Caissier = this.InfoVente.OptionsVente.No_Caissier;
					this.InfoVente.Date_Vte = DateTime.Now.Date;
					this._FenetreVente.SetNoVendeur(this.InfoVente.OptionsVente.No_Caissier);
					this._FenetreVente.ChangementDePhase(PhaseDeVente.EnAttente);
				}
			};
			traitment.BeginExecute(this._FenetreVente.GetForm());
		}

		/// <summary>
		/// Resolves the cashier and related sale context in the background. The VendeurEtat
		/// completion then starts the sale with the seller found.
		/// </summary>
		public void DebutDeLaVente(string No_Caissier)
		{
			System.Windows.Forms.SendKeys.Flush();
			this.InfoVente.No_Caissier = No_Caissier;
			DesignProgress.Traitment traitment = new DesignProgress.Traitment();
			TVendeur Vendeur = null;
			traitment.TraitmentProc += delegate(DesignProgress.Traitment iSource, TemplateObjet.ProgressStats Stats)
			{
				SQLDirectReader Process = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions);
				Process.RawTraitement += delegate(SQLDirectReader Reader)
				{
					// An unknown entered code falls back to the configured cashier. If that
					// cashier is found, a default seller carrying the configured cashier's
					// calculation profile replaces it. If neither is found, only an error is
					// logged and Vendeur stays null.
					this.InfoVente.Vendeur = TVendeur.CreateOnCode_Vendeur(this.InfoVente.No_Caissier, Reader);
					if (this.InfoVente.Vendeur == null)
					{
						this.InfoVente.Vendeur = TVendeur.CreateOnCode_Vendeur(this.InfoVente.OptionsVente.No_Caissier, Reader);
						if (this.InfoVente.Vendeur == null)
						{
							RensarenLogs.logs.AddError(new UEG_Exception(33554612));
						}
						else
						{
							Vendeur = TVendeur.CreateDefault(Reader);
							Vendeur.No_ProfilCalcul = this.InfoVente.Vendeur.No_ProfilCalcul;
							this.InfoVente.Vendeur = Vendeur;
							this.InfoVente.No_Caissier = this.InfoVente.OptionsVente.No_Caissier;
						}
					}
					else
					{
						if (LienSGBDM.SGBDM.Replicateur.CurrentToken != null) // a till post (the server holds no till token)
						{
							IDictionary SPOptions=new Dictionary<string,string>();

							SPOptions["CodeVendeur"]=Convert.ToString(this.InfoVente.Vendeur.Code_Vendeur);

							// The stored procedure's result is converted to a single character
							// flag; Convert.ToChar throws if it is not convertible.
							this.InfoVente.Vendeur.Commissionne = Convert.ToChar(this._CallStoreProcedure("USP_PLR_GetVendeurCommisionne", SPOptions, Reader));
						}
					}
					// The promotion engine is created once; later sales reuse the one kept in the
					// options.
					if (_Promo == null)
					{
						if (this.InfoVente.OptionsVente.Promo == null)
						{
							this._Promo = new PromFE(this.InfoVente.Date_Vte, this.InfoVente.No_Magasin, this.InfoVente.ReglementRA);
							this.InfoVente.PromoEnCours = this._Promo;
							this.InfoVente.OptionsVente.Promo = this._Promo;
						}
						else
						{
							this.InfoVente.PromoEnCours = this.InfoVente.OptionsVente.Promo;
						}
					}
					// The cashier sector comes from a chain of lookups: the named PC list, this
					// host's PC entry, the secondary list named by that entry, then the line keyed
					// by the seller's letter number plus store code.
					TListePC ListePC = TListePC.CreateOnNomListePC("Boutique des débits TP", Reader);
					if (ListePC != null)
					{
						TPC PC = TPC.CreateOnNomPC(System.Net.Dns.GetHostName(), Reader);
						if (PC != null)
						{
							TLigPC lpc = TLigPC.CreateOnCodeListePCCodePC(ListePC.CodeListePC, PC.CodePC, Reader);
							if (lpc != null)
							{
								TListePC ListePCSec = TListePC.CreateOnNomListePC(lpc.Valeur, Reader);
								if (ListePCSec != null)
								{
									// Once the secondary list exists, CodeSecteurCaissier is
									// always set, to 0 when a later step is missing. An earlier
									// missing step leaves its previous value.
									long SecteurBoutique = 0;
									TVendeur vendeur = TVendeur.CreateOnCode_Vendeur(this.InfoVente.OptionsVente.No_Caissier, Reader);
									if (vendeur != null)
									{
										TOutilVendeur oVendeur = (TOutilVendeur)TBase.CreateOnCode(vendeur.Code_Vendeur, LibEnumCom.TypeBase.OutilVendeurs, Reader);
										if (oVendeur != null)
										{
											TLigPC ligpcSec = TLigPC.CreateOnCodeListePCCodePC(ListePCSec.CodeListePC, oVendeur.MALettreImpr.No_MailLettre + oVendeur.Code_Magasin, Reader);
											if (ligpcSec != null)
											{
												SecteurBoutique = Convert.ToInt64(ligpcSec.Valeur);
											}
										}
									}
									this.InfoVente.CodeSecteurCaissier = SecteurBoutique;
								}
							}
						}
					}
				};
				Process.Execute(iSource);
				iSource.ContextReturnData = Process.ContextReturnData;
			};
			VendeurEtat Etat = new VendeurEtat() { Owner = this }; // the cashier loaded, the new sale starts (OVentes.PhasesEtTraitements VendeurEtat: wired nowhere)
			// Etat.Vendeur is assigned at completion time so it sees the seller chosen by the
			// background job.
			traitment.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled) { Etat.Vendeur = this.InfoVente.Vendeur; Etat.VendeurTraitmentCompletion(Source, Error, ref ExceptionHandled); };
			traitment.BeginExecute(this._FenetreVente.GetForm());
		}
		/// <summary>
		/// Permet de reprendre une vente.
		/// </summary>
		/// <param name="LigVte">Ligne du débit</param>
		private void _RepriseDebit(TLigVte LigVte)
		{
			this._FenetreVente.ValeurNDebit = Convert.ToInt64(LigVte.N_Debit);
			this.InfoVente.No_Caissier = LigVte.No_Vendeur;
			this.InfoVente.Vendeur = LigVte.Vendeur;
			this.InfoVente.No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
			this._FenetreVente.ControlRecherche.Enabled = true;
			this._FenetreVente.ControlTicket.Enabled = true;
			this._FenetreVente.ControlCaissier.Enabled = false;
			this._FenetreVente.ControlNDebit.Enabled = false;
			this._FenetreVente.RechercheParListeDebit.Enabled = false;
			this._FenetreVente.ValeurRecherche = "";
			_FenetreVente.ControlRecherche.Focus();
			_PhaseDeVente = PhaseDeVente.Vente;
			((Listes.BListView)this._FenetreVente.ListDetvte).SaisieBox = true;
			((Listes.BListView)this._FenetreVente.ListReglement).SaisieBox = true;
			this._FenetreVente.ChangementDePhase(this._PhaseDeVente);
			this._ReCalculTotalDetvte();
		}
        #endregion
		
        #region Event Popup Delete
        /// <summary>
        /// The payment popup's delete item is enabled only for a valid selection during the sale
        /// phase. The client removal item also needs a card on the sale.
        /// </summary>
        private void MBrowse_PopupListReglement(object sender, System.EventArgs e)
		{
			if (this._FenetreVente.ListReglement.SelectValide() && this._PhaseDeVente == PhaseDeVente.Vente)
			{
				this._SuppListReglement.Enabled = true;
			}
			else
			{
				this._SuppListReglement.Enabled = false;
			}

			if (this.InfoVente.Carte == null || this._PhaseDeVente != PhaseDeVente.Vente)
			{
				this._SuppClient2.Enabled = false;
			}
			else
			{
				this._SuppClient2.Enabled = true;
			}
			return;
		}

		/// <summary>
		/// Same rules for the line list. The card-option and defect items follow the selected
		/// line's card data and defect flag, and are disabled without a valid selection.
		/// </summary>
		private void MBrowse_PopupListDetvte(object sender, System.EventArgs e)
		{
			if (this._FenetreVente.ListDetvte.SelectValide() && this._PhaseDeVente == PhaseDeVente.Vente)
			{
				this._SuppListDetvte.Enabled = true;
			}
			else
			{
				this._SuppListDetvte.Enabled = false;
			}

			if (this.InfoVente.Carte == null || this._PhaseDeVente != PhaseDeVente.Vente)
			{
				this._SuppClient1.Enabled = false;
			}
			else
			{
				this._SuppClient1.Enabled = true;
			}
			if (this._FenetreVente.ListDetvte.SelectValide())
			{
				TDetVte ObjDetVte = (TDetVte)this._FenetreVente.ListDetvte.GetChampDeReference(this._FenetreVente.ListDetvte.Selected);
				this._ModificationOptionCarte.Enabled = ObjDetVte.DonneeCarteInterne != null;
				this._ModificationDefectueux.Enabled = ObjDetVte.Defectueux;
			}
			else
			{
				this._ModificationOptionCarte.Enabled = false;
				this._ModificationDefectueux.Enabled = false;
			}

			return;
		}

		/// <summary>
		/// Permet de formater la description des articles
		/// </summary>
		/// <param name="DetVte"></param>
		/// <returns></returns>
		private string _FormatDescriptif(TDetVte DetVte)
		{
			// The one-argument form always asks for the full description (true); the customer
			// display calls the two-argument form with false.
			return _FormatDescriptif(DetVte, true);
		}
        #endregion
	}
}
