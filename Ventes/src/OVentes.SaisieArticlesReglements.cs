/*
 * Handles sale entry at the till: adding articles and sub-families, choosing payment methods,
 * checking the balance and refunds before closing, and cancelling pending debits. Most entry
 * points share one pattern. A rights check through VBVerrou.Autorisation receives a continuation
 * and _CancelVente. The continuation runs a Traitment whose proc opens a SQLDirectReader, loads
 * objects in RawTraitement and returns them through ContextReturnData, and the TraitmentComplete
 * handler applies them to _FenetreVente. Payments flow AddReglement → _AutoriseReglement →
 * _TraitementReglement, which edits _DebitEncours and reads _TotalDebit. Closing chains
 * _ControleSoldeFT → _ControleRemboursement → the closing Traitment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using quaveZa;
using DesignProgress;
using GestionBase.ClassWrite;
using LectureCodeBarres;
using LienSGBDM;
using Listes;
using logger;
using Parametre;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.MessageLog;
using RepGestionSQL;
using TemplateObjet;
using JaldaNex;

namespace Ventes
{
	public partial class OVentes
	{
		/// <summary>
		/// Cancels every debit still pending in a list, in the background. Parametres[1] is the
		/// control whose form owns the task, [2] the completion handler, and [4] the MsgLogin whose
		/// profile goes on the rewritten debits. The reader gets the first four task context
		/// values, and its fourth value must be the List&lt;InfoDebit&gt;.
		/// </summary>
		private static void _ApresValisationAnnulation(params object[] Parametres)
		{
			Control BaseForm = (Control) Parametres[1];
			MsgLogin MsgnLogin = (MsgLogin) Parametres[4];
			Traitment.TraitmentCompleteEventHandler CompleteTraitment = (Traitment.TraitmentCompleteEventHandler) Parametres[2];
			Traitment TraitSup = new Traitment();
			TraitSup.TraitmentComplete += CompleteTraitment;
			TraitSup.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
				Reader.RawTraitement += delegate(SQLDirectReader ReaderTr)
				{
					List<InfoDebit> Debits = (List<InfoDebit>) ReaderTr.ContextDatas[3];
					foreach (InfoDebit ID in Debits)
					{
						// Reloads the full debit from its stored keys, taking the header from the
						// InfoDebit and the behaviour settings from the current user's parameters.
						var LigVte = TLigVte.CreateOnLigVte(ID.No_LigVte, ID.No_Pays, new TLigVte.TInfoEntete(ID.Date_Vte, ID.No_Magasin, ID.Caisse, ID.Code_Magasin, MsgnLogin.No_Profil), new TLigVte.TOptionMaj(false, false, Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation, Parametre.CurrentUser.Params.Comportement.TailleDecimal), ReaderTr);
						// Debits no longer pending are left untouched, so a list holding already
						// settled debits is harmless.
						if (LigVte.DebitEnAttente)
						{
							// Each detail line is emptied rather than deleted: quantity and price
							// go to 0, it is quarantined and flagged for update, so the written
							// instructions update the existing rows.
							foreach (TDetVte Item in LigVte.DetVtes)
							{
								Item.NoMAJ = false;
								Item.MAJ = OpMaj.MiseAJour;
								Item.QT_Vte = 0;
								Item.PVT = 0;
								Item.Quarantaine = TypeQuarantaine.Enable;
							}
							// Payment methods are zeroed and quarantined the same way, so the
							// cancelled debit keeps its structure but carries no amounts.
							foreach (TModReg ModReg in LigVte.ModRegs)
							{
								ModReg.Rg = 0;
								ModReg.ValeurDevise = 0;
								ModReg.Quarantaine = TypeQuarantaine.Enable;
							}
							// "%nil%" is the same marker AddArticle treats like an empty value,
							// here clearing the card link.
							LigVte.No_Carte = "%nil%";
							LigVte.DebitEnAttente = false;
							LigVte.Annulation = true;
							LigVte.NoMAj = false;
							LigVte.MAJ = OpMaj.MiseAJour;

							// The instructions go to the replicator for the debit's own store
							// only. A non-OK answer throws, which stops the loop, so debits after
							// the failing one are not processed.
							Instructions Ins = LigVte.InstructionWrite();
							RepMessage Answer = SGBDM.SendToReplicateur(ReaderTr, Ins, new string[] { ID.No_Magasin });
							if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
								throw new RepException(Answer);
						}
					}
				};
				// The task's first four context values are forwarded to the reader, which is how
				// the debit list reaches the handler above.
				Reader.Execute(Source, Source.ContextDatas[0], Source.ContextDatas[1], Source.ContextDatas[2], Source.ContextDatas[3]);
			};
			// The form is resolved from the control at call time, and the remaining Parametres
			// become the task's context and completion data.
			TraitSup.BeginExecute(BaseForm.FindForm(), Parametres[0], BaseForm, CompleteTraitment, Parametres[3], Parametres[4]);
		}
		/// <summary>
		/// Chooses at most one rights check, in priority order: missing article, quarantined
		/// article, then no stock. The stock check is skipped when Action carries the Jeton or
		/// Consigne flag. For example, with Stock 0 and Action containing Jeton, the article goes
		/// straight to _AddArticle. When a check applies, the arguments are forwarded in the exact
		/// order _AddArticle reads them. Stock and Quarantaine are not forwarded.
		/// </summary>
		public void AddArticle(string No_Critmod, string No_LibTaille, string Code, LectureCodeBarres.QueVeuxTu.TAction Action, int Qte, decimal Pv, object Tag, int Stock, TypeQuarantaine Quarantaine)
		{
			CSTRights ProTest = CSTRights.NoRightsNeeded;
			CSTRights ParamTest = CSTRights.NoRightsNeeded;
			int CodeErreur = 0;
			// "%nil%" is handled like null or empty, so such entries need the missing-article
			// authorisation.
			if (No_Critmod == null || No_Critmod == "" || No_Critmod == "%nil%")
			{
				ProTest = CSTRights.Autorisation_VteInexistant;
				ParamTest = CSTRights.Question_VteInexistant;
				CodeErreur = 150995036;
			}
			else if (Quarantaine == TypeQuarantaine.Enable)
			{
				ProTest = CSTRights.Autorisation_vtequarantaine;
				ParamTest = CSTRights.Question_vtequarantaine;
				CodeErreur = 150995037;
			}
			else if (Stock <= 0 && (Action & LectureCodeBarres.QueVeuxTu.TAction.Jeton) != LectureCodeBarres.QueVeuxTu.TAction.Jeton && (Action & LectureCodeBarres.QueVeuxTu.TAction.Consigne) != LectureCodeBarres.QueVeuxTu.TAction.Consigne)
			{
				ProTest = CSTRights.Autorisation_VteSansStock;
				ParamTest = CSTRights.Question_VteSansStock;
				CodeErreur = 150995038;
			}

			if (CodeErreur != 0)
			{
				MsgLogin MsgnLogin = new MsgLogin();
				MsgnLogin.Caisse = InfoVente.Caisse;
				MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
				MsgnLogin.Date = InfoVente.Date_Vte;
				MsgnLogin.Nofication = true;

				// When Autorisation returns false, a help hotspot with the chosen code is shown on
				// the search control. When it returns true, adding continues through _AddArticle.
				if (!VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _AddArticle, _CancelVente, No_Critmod, No_LibTaille, Code, Action, Qte, Pv, Tag))
				{
					VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, CodeErreur);
				}

			}
			else
				_AddArticle(No_Critmod, No_LibTaille, Code, Action, Qte, Pv, Tag);
		}
		/// <summary>
		/// Continuation of AddArticle, also passed directly to VBVerrou. Indices 0–6 must match the
		/// argument order used there. Only the first four values travel through the task context.
		/// Qte, Pv and Tag are captured by the completion closure instead.
		/// </summary>
		private void _AddArticle(params object[] Parametre)
		{
			string No_Critmod = (string) Parametre[0];
			string No_LibTaille = (string) Parametre[1];
			string Code = (string) Parametre[2];
			LectureCodeBarres.QueVeuxTu.TAction Action = (LectureCodeBarres.QueVeuxTu.TAction) Parametre[3];
			int Qte = (int) Parametre[4];
			decimal Pv = (decimal) Parametre[5];
			object Tag = Parametre[6];
			Traitment T = new Traitment();
			T.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
				Reader.ContextData = Source.ContextData;
				Reader.RawTraitement += delegate(SQLDirectReader ReaderTr)
				{
					object[] CtxDatas = ReaderTr.ContextDatas;
					TarificationArticle TA = null;
					LCritmod Lc = null;

					// For "%nil%", empty TarificationArticle and LCritmod objects are built, so
					// ValiderArticle still receives objects rather than nulls.
					if ((string) CtxDatas[0] != "%nil%")
					{
						TA = TarificationArticle.CreateOnArticle((string) CtxDatas[0], (string) CtxDatas[1], InfoVente.No_Magasin, InfoVente.No_Tarification, InfoVente.Date_Vte, InfoVente.No_Monnaies, ReaderTr);
						Lc = LCritmod.CreateOnCritmod((string) CtxDatas[0], InfoVente.No_Pays, InfoVente.Date_Vte, ReaderTr);
					}
					else
					{
						TA = new TarificationArticle();
						Lc = new LCritmod();
					}

					// The return array order [tariff, criteria, code, action] is what the
					// completion handler unpacks by index.
					ReaderTr.ContextReturnData = new object[]
					                               {
					                               	TA, Lc, CtxDatas[2],
					                               	CtxDatas[3]
					                               };
				};
				Reader.Execute(Source);
				// Copying the reader's result onto the task is what makes it visible to
				// TraitmentComplete.
				Source.ContextReturnData = Reader.ContextReturnData;
			});
			T.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(
				delegate(Traitment Source, Exception Exce, ref bool Cancel)
				{
					object[] Retour = (object[]) Source.ContextReturnData;
					TarificationArticle TaCache = (TarificationArticle) Retour[0];
					LCritmod Lc = (LCritmod) Retour[1];
					string CodeLu = (string) Retour[2];
					LectureCodeBarres.QueVeuxTu.TAction ActionLue = (LectureCodeBarres.QueVeuxTu.TAction) Retour[3];
					_FenetreVente.ValiderArticle(TaCache, Lc, CodeLu, ActionLue, Qte, Pv, Tag);
				});
			T.BeginExecute(_FenetreVente.GetForm(), No_Critmod, No_LibTaille, Code, Action);
		}
		/// <summary>
		/// Selecting a sub-family always requires the VteRFS authorisation. Loading happens only
		/// through the _AddSousFamille continuation.
		/// </summary>
		public void AddSousFamille(string No_Sous_Famille)
		{
			MsgLogin MsgnLogin = new MsgLogin();
			MsgnLogin.Caisse = InfoVente.Caisse;
			MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
			MsgnLogin.Date = InfoVente.Date_Vte;
			MsgnLogin.Nofication = true;

			CSTRights ProTest = CSTRights.Autorisation_VteRFS;
			CSTRights ParamTest = CSTRights.Question_VteRFS;
			if (!VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _AddSousFamille, _CancelVente, No_Sous_Famille))
			{
				VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150995035);
			}
		}
		private void _AddSousFamille(params object[] Parametre)
		{
			string No_Sous_Famille = (string) Parametre[0];

			Traitment T = new Traitment();
			T.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
				Reader.ContextData = Source.ContextData;
				Reader.RawTraitement += delegate(SQLDirectReader ReaderTr)
				{
					// The sub-family is read at the sale's country and date from the first context
					// value.
					VSous_Famille Sfa = VSous_Famille.CreateToSousFamille((string) ReaderTr.ContextDatas[0], InfoVente.No_Pays, InfoVente.Date_Vte, ReaderTr);
					ReaderTr.ContextReturnData = Sfa;
				};
				Reader.Execute(Source);
				Source.ContextReturnData = Reader.ContextReturnData;
			});
			T.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Exce, ref bool Cancel)
			{
				VSous_Famille Sfa = (VSous_Famille) Source.ContextReturnData;
				_FenetreVente.ControlRecherche.SelectSousFamille(Sfa);
				_FenetreVente.FirebirdFocus(); //23926
			});
			T.BeginExecute(_FenetreVente.GetForm(), No_Sous_Famille);
		}
		/// <summary>
		/// Loads the payment definition first and checks rights afterwards, because
		/// _AutoriseReglement needs the loaded TReglement. The profile starts as the replicator's
		/// current user and may be replaced by the authorising login.
		/// </summary>
		public void AddReglement(string No_Reglement)
		{
			Traitment T = new Traitment();
			T.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(Traitment Source, ProgressStats Stats)
			{
				SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions);
				Reader.ContextData = Source.ContextData;
				Reader.RawTraitement += delegate(SQLDirectReader ReaderTr)
				{
					TReglement Reg = TReglement.CreateOnReglement(((object[]) ReaderTr.ContextDatas)[0] as string, InfoVente.Date_Vte, ReaderTr);
					ReaderTr.ContextReturnData = Reg;
				};
				Reader.Execute(Source);
				Source.ContextReturnData = Reader.ContextReturnData;
			});
			T.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(delegate(Traitment Source, Exception Exce, ref bool Cancel)
			{
				TReglement Reg = (TReglement) Source.ContextReturnData;

				string No_Profil = LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil;
				// A false result stops here. Authorised payments needing a prompt are then
				// processed through _ValideAutoriseReglement instead.
				if (!_AutoriseReglement(Reg, ref No_Profil))
					return;

				_TraitementReglement(Reg, No_Profil);
			});
			T.BeginExecute(_FenetreVente.GetForm(), No_Reglement);
		}

		/// <summary>
		/// Counts the debit's non-quarantined payment methods and keeps the first two. Returns
		/// true, after showing help and sending a keystroke, in these cases: one Moins method when
		/// _ErreurFC objects; Moins then Plus when _ErreurFC objects; any other pair; none at all;
		/// or three or more. For example, [Moins, Plus] with no detail lines and no card read
		/// returns false. An empty ModRegs collection also returns false.
		/// </summary>
		private bool _MessageFc()
		{
			if (_DebitEncours.ModRegs.Count != 0)
			{
				int Nb = 0;
				TModReg PremierModReg = null;
				TModReg SecondModReg = null;
				foreach (TModReg MR in _DebitEncours.ModRegs)
				{
					//Pas en quarantaine
					if (MR.Quarantaine == TypeQuarantaine.Disable)
					{
						if (Nb == 0)
						{
							Nb++;
							PremierModReg = MR;
						}
						else if (Nb == 1)
						{
							Nb++;
							SecondModReg = MR;
						}
						else
							Nb++;
					}
				}

				if (Nb == 1 && (PremierModReg.Reglement.ComportementReglement & TReglement.DefineComportement.SensModReg) == TReglement.DefineComportement.ModRegMoins)
				{
					if (_ErreurFC())
						return true;
				}
				else if (Nb == 2)
				{
					if ((PremierModReg.Reglement.ComportementReglement & TReglement.DefineComportement.SensModReg) == TReglement.DefineComportement.ModRegMoins && (SecondModReg.Reglement.ComportementReglement & TReglement.DefineComportement.SensModReg) == TReglement.DefineComportement.ModRegPlus)
					{
						if (_ErreurFC())
							return true;
					}
					else
					{
						VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150994968);
						SendKeys.Send("%a");
						return true;
					}
				}
				else
				{
					VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150994968);
					SendKeys.Send("%a");
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Objects when the debit already has detail lines or a card has been read. Callers then
		/// treat the payment as refused.
		/// </summary>
		private bool _ErreurFC()
		{
			if (_DebitEncours.DetVtes.Count != 0 || (InfoVente.Carte != null && InfoVente.Carte.ReadOk()))
			{
				VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150994968);
				SendKeys.Send("%a");
				return true;
			}
			return false;
		}

		/// <summary>
		/// Dispatches on the nature bits of the payment. FinDeVente tries to close the debit, Avoir
		/// and Bilan simulate F11 and F9, and all other payments create or reuse a TModReg and seed
		/// its amount.
		/// </summary>
		private void _TraitementReglement(TReglement Reglement, string No_Profil)
		{
			TModReg CurrentModReg = null;

			switch (Reglement.ComportementReglement & TReglement.NatureComportement.Nature)
			{
				case TReglement.NatureComportement.FinDeVente:
					if (_DebitEncours != null && !EnModif)
					{
						// A postal code is needed before closing. It comes from the member's
						// client family address when present; otherwise it may be asked for.
						if (InfoVente.Membre == null || InfoVente.Membre.FamilleClient == null || InfoVente.Membre.FamilleClient.Adresses ==  null || InfoVente.Membre.FamilleClient.Adresses.Code_Postal == "")
						{
							// The prompt is only shown when localisation is enabled and the debit
							// has no Moins payment. FinDeDebit then runs only from the dialog
							// callback, and only when the dialog ends with OK.
							if (ParamVente.OptionVente.Localisation && _DebitEncours.ModRegs.RechercherReg(TReglement.DefineComportement.ModRegMoins) == null)
							{
								SaisieCodePostal SaisieCP = new SaisieCodePostal();
								if (ParamVente.OptionVente.ForceSaisieLocalisation)
									SaisieCP.activeSaisieForcee ();
								SaisieCP.ApresParentReactive += delegate (object sender, EventArgs e)
								{
									if (((Form) sender).DialogResult == DialogResult.OK)
									{
										_DebitEncours.CodePostal = ((SaisieCodePostal) sender).CP;
										FinDeDebit();
									}
								};
								SaisieCP.ShowOwned(_FenetreVente.GetForm());
							}
							else
							{
								// When FinDeDebit returns true, this exits before the search box
								// is cleared and focused.
								if (FinDeDebit())
									return;
							}
						}
						else
						{
							_DebitEncours.CodePostal = InfoVente.Membre.FamilleClient.Adresses.Code_Postal;
							if (FinDeDebit())
								return;
						}
					}
					_FenetreVente.ControlRecherche.Text = "";
					_FenetreVente.ControlRecherche.Focus();
					return;
				case TReglement.NatureComportement.Avoir:
					ActionKey(Keys.F11);
					return;
				case TReglement.NatureComportement.Bilan:
					ActionKey(Keys.F9);
					return;
				default:
					// Annexe payments reuse a payment of the same type. Plus payments reuse any
					// existing Plus payment. Other payments always get a new TModReg.
					if ((Reglement.ComportementReglement & TReglement.NatureComportement.Annexe) != 0)
					{
						CurrentModReg = _DebitEncours.ModRegs.RechercherReg(Reglement.Type_Reg);
					}
					else if ((Reglement.ComportementReglement & TReglement.DefineComportement.SensModReg) == TReglement.DefineComportement.ModRegPlus)
					{
						// Adding back the existing Rg lets the reused line absorb it. For example,
						// _TotalDebit 30 with a non-quarantined Plus line of Rg 20 gives 50, which
						// the default case later writes into Rg.
						CurrentModReg = _DebitEncours.ModRegs.RechercherReg(TReglement.DefineComportement.ModRegPlus);
						// on ne tient pas compte des règlements en quarantaine sinon on urait pas la possibilité de rembourser un règlement en quarantaine
						if(CurrentModReg != null && CurrentModReg.Quarantaine == TypeQuarantaine.Disable)
							_TotalDebit += CurrentModReg.Rg;
					}

					// A VerseDollar payment needs a secondary currency. Without one, it throws
					// before anything is added to the debit.
					if (CurrentModReg == null)
					{
						//Si le règlement est versé en dollar et qu'aucune monnaie secondaire n'est définie
						if ((Reglement.ComportementReglement & TReglement.DefineComportement.VerseDollar) != 0 && InfoVente.SDMonnaie == null)
						{
							//On va a la zone de saisie
							_FenetreVente.ListReglement.ActiveFocus = true;
							//on met a jour l'affichage
							AfficheDebit(_DebitEncours);
							//Erreur à afficher dans la zone message....
							throw new UEG_Exception(150994956);
						}
						CurrentModReg = new TModReg();
						CurrentModReg.SetReglement(Reglement);
						CurrentModReg.No_LigVte = _DebitEncours.No_Interne;
						_DebitEncours.ModRegs.Add(CurrentModReg);
					}
					else
						CurrentModReg.Quarantaine = TypeQuarantaine.Disable;

					// Decides which column the user edits next and whether the amount is
					// prefilled.
					switch (Reglement.ComportementReglement & TReglement.DefineComportement.TypeSaisie)
					{
						case TReglement.DefineComportement.SaisieAutre:
							//foucs ListeReg
							_FenetreVente.ControlRecherche.Focus();
							//Puis selection du Mod
							_FenetreVente.ListReglement.SelectReference = CurrentModReg;
							//Saisie de l'autre valeur
							_FenetreVente.ListReglement.ActiveFocus = false;
							//on met a jour l'affichage
							AfficheDebit(_DebitEncours);
							// SaisieAutre returns here, so No_Profil is not stamped and the
							// edit-opening steps below do not run.
							return;
						case TReglement.DefineComportement.SaisieMontant:
							//On sélectionne la colonne Devise
							_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;
							break;
						case TReglement.DefineComportement.SaisieDevise | TReglement.DefineComportement.SaisieMontant:
						case TReglement.DefineComportement.SaisieDevise | TReglement.DefineComportement.SaisieMontant | TReglement.DefineComportement.Remboursement:
							//foucs ListeReg
							_FenetreVente.ControlRecherche.Focus();
							break;
						case TReglement.DefineComportement.Remboursement:
							_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;

							// When _MessageFc refuses, the payment line just added or re-enabled
							// is removed from the debit again.
							if (_MessageFc())
							{
								_DebitEncours.SuppressionReglement(CurrentModReg);
								return;
							}
							break;
						// Prefills the amount using flags in priority order: LiDollarise,
						// VerseDollar, ForceEuro, Libre direction, Compteur, ComptePlus, then the
						// plain remaining balance.
						default:
							//Calcul de la valeur dollar si le flags le demande
							if ((Reglement.ComportementReglement & TReglement.DefineComportement.LiDollarise) != 0)
							{
								//Valeur en dollar : _TotalDebit à sa valeur en euro
								//Que l'on converti dans la Monnaie defini dans le reglement
								//Puis la monnaie defini dan sla vente
								CurrentModReg.ValeurDevise = CurrentModReg.Reglement.Monnaies.ToConvert(_TotalDebit, InfoVente.Monnaie, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
								//Toujours le solde du debit en cours 
								CurrentModReg.Rg = _TotalDebit;
								//Si double dollar
								if (ParamVente.OptionVente.DeviseSup)
									CurrentModReg.ValeurDevise = _DeviceSup(CurrentModReg.ValeurDevise);
								//On sélectionne le champs Montant
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;
							}
							//Calcul de la valeur euro si le flag le demande
							else if ((Reglement.ComportementReglement & TReglement.DefineComportement.VerseDollar) != 0)
							{
								CurrentModReg.ValeurDevise = InfoVente.SDMonnaie.ToConvert(_TotalDebit, InfoVente.Monnaie, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;
							}
							//Si le montant doit étre en Euro
							else if ((Reglement.ComportementReglement & TReglement.DefineComportement.ForceEuro) != 0)
							{
								CurrentModReg.Rg = _TotalDebit;
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;
							}
							//C'est une livre sterling a 0
							else if ((Reglement.ComportementReglement & TReglement.DefineComportement.SensModReg) == TReglement.DefineComportement.ModRegLibre)
							{
								//A 0
								CurrentModReg.Rg = 0;
								//Saisie de là autre valeur
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.DonneeReg.PosIndex;
							}
							else if (((Reglement.ComportementReglement & TReglement.NatureComportement.Compteur) == TReglement.NatureComportement.Compteur))
							{
								// Compteur only takes a non-negative balance: 40 gives Rg 40,
								// while -15 gives 0.
								if (_TotalDebit >= 0)
								{
									CurrentModReg.Rg = _TotalDebit; 
								}
								else
								{
									CurrentModReg.Rg = 0;
								}
								//On sélectionne la colonne Montant
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.Montant.PosIndex;
							}
							else if (((Reglement.ComportementReglement & TReglement.NatureComportement.ComptePlus) == TReglement.NatureComportement.ComptePlus))
							{
								// ComptePlus is the reverse: -12 gives Rg -12, while 12 gives 0.
								if (_TotalDebit <= 0)
								{
									CurrentModReg.Rg = _TotalDebit;
								}
								else
								{
									CurrentModReg.Rg = 0;
								}
								//On sélectionne la colonne Montant
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.Montant.PosIndex;
							}
							else
							{
								//Sinon 
								//Valeur en Euro = valeur besoin
								CurrentModReg.Rg = _TotalDebit;
								//On sélectionne le champs Montant
								_FenetreVente.ListReglement.ColSelect = _FenetreVente.Montant.PosIndex;
							}
							break;
					}
					if (CurrentModReg != null)
						CurrentModReg.No_Profil = No_Profil;
					
					// The remaining steps run in order: flag, open editing, select the line,
					// repaint, send the keystroke, then move to the first cell. The selection must
					// precede EditPremiereCase so the right line is edited.
					_VerrouFT = true;
					//on ouvre la zone d'édition
					_FenetreVente.ListReglement.ActiveFocus = false;
					//on sélectionne le mod règ
					_FenetreVente.ListReglement.SelectReference = CurrentModReg;
					//on met a jour l'affichage
					AfficheDebit(_DebitEncours);
					//On clique sur le libelle du FT
					SendKeys.Send("%r");
					//On passe a la premiere case du FT
					_FenetreVente.ListReglement.EditPremiereCase();
					break;
			}
		}
		/// <summary>
		/// With ControleSolde set, closing needs the incorrect-balance authorisation. In that case
		/// the refund check runs only from the _ValideControleSoldeFT continuation, which explains
		/// the return. Otherwise it goes straight to the refund check.
		/// </summary>
		private void _ControleSoldeFT(bool ControleSolde, Traitment TraitmentFt, TLigVte LigVte)
		{
			if (ControleSolde)
			{
				MsgLogin MsgnLogin = new MsgLogin();
				MsgnLogin.Caisse = InfoVente.Caisse;
				MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
				MsgnLogin.Date = InfoVente.Date_Vte;
				MsgnLogin.Nofication = true;

				CSTRights ProTest = CSTRights.FL_Ventes_ClotureVenteSoldeIncorrect_Prof;
				CSTRights ParamTest = CSTRights.FL_Ventes_ClotureVenteSoldeIncorrect_Param;
				if (!VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _ValideControleSoldeFT, _CancelVente, TraitmentFt, MsgnLogin, LigVte))
				{
					VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150994974);
				}
				return;
			}

			_ControleRemboursement(LigVte, TraitmentFt);
		}
		/// <summary>
		/// Stamps the authorising profile on every detail line, then continues to the refund check
		/// with the same closing task.
		/// </summary>
		private void _ValideControleSoldeFT(params object[] Parametre)
		{
			TLigVte LigVte = (TLigVte) Parametre[2];
			MsgLogin MsgnLogin = (MsgLogin) Parametre[1];

			foreach (TDetVte Item in LigVte.DetVtes)
			{
				Item.No_Profil = MsgnLogin.No_Profil;
			}
			_ControleRemboursement(LigVte, (Traitment) Parametre[0]);
		}

		/// <summary>
		/// Enables or disables the four input controls together and records the state in _Verrou.
		/// </summary>
		private void _VerrouSaisie(bool Actif)
		{
			_FenetreVente.ControlRecherche.Enabled = !Actif;
			_FenetreVente.ControlNote.Enabled = !Actif;
			_FenetreVente.ListDetvte.Enabled = !Actif;
			_FenetreVente.ListReglement.Enabled = !Actif;
			_Verrou = Actif;
		}

		/// <summary>
		/// Asks for refund authorisation when a non-quarantined Moins currency payment exists and
		/// either no usable Plus one exists or the Plus Rg is smaller. For example, Moins 30 with
		/// Plus 20 prompts, while Plus 30 runs the closing task at once.
		/// </summary>
		private void _ControleRemboursement(TLigVte LigVte, Traitment TraitmentFt)
		{
			bool Afficher = false;
			TModReg MrR = LigVte.ModRegs.RechercherRegMoins(TReglement.NatureComportement.Monnaies);
			if(MrR != null && MrR.Quarantaine == TypeQuarantaine.Disable)
			{
				//On recherche le modReglement Plus en Remboursement
				TModReg MrV = LigVte.ModRegs.RechercherRegPlus(TReglement.NatureComportement.Monnaies);
				// on ne tient pas compte des règlements en quaratein mais si un seul est en quarantaine on tient compte du ModReg
				if (MrV != null && MrV.Quarantaine == TypeQuarantaine.Disable)
				{
					if (MrV.Rg < MrR.Rg)
						Afficher = true;
				}
				else
				{
					Afficher = true;
				}
			}
			if (Afficher)
			{
				MsgLogin MsgnLogin = new MsgLogin();
				MsgnLogin.Caisse = InfoVente.Caisse;
				MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
				MsgnLogin.Date = InfoVente.Date_Vte;
				MsgnLogin.Nofication = true;

				CSTRights ProTest = CSTRights.Autorisation_Remboursement;
				CSTRights ParamTest = CSTRights.Question_Remboursement;
				if (!VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _ValideRemboursement, _CancelVente, TraitmentFt, MsgnLogin, MrR))
				{
					VCtrlHotSpot Aide = new VCtrlHotSpot(_FenetreVente.ControlRecherche, 150995020);
				}
				return;
			}
			TraitmentFt.BeginExecute(_FenetreVente.GetForm());
		}

		/// <summary>
		/// Shared cancel continuation for the rights prompts. It unlocks input, leaves the search
		/// box empty and focused, and clears _Validation.
		/// </summary>
		private void _CancelVente(params object[] Parametre)
		{
			_VerrouSaisie(false);
			_FenetreVente.ControlRecherche.Text = " ";
			_FenetreVente.ControlRecherche.Text = "";
			_FenetreVente.ControlRecherche.Focus();
			_Validation = false;
		}

		/// <summary>
		/// Records the authorising profile on the Moins payment before starting the closing task.
		/// </summary>
		private void _ValideRemboursement(params object[] Parametre)
		{
			MsgLogin MsgnLogin = (MsgLogin) Parametre[1];
			TModReg MrR = (TModReg) Parametre[2];
			MrR.No_Profil = MsgnLogin.No_Profil;

			Traitment TraitmentFt = (Traitment) Parametre[0];
			TraitmentFt.BeginExecute(_FenetreVente.GetForm());
		}

		/// <summary>
		/// Payments with any nature bit pass without a check and return true. Others always return
		/// false, so the caller stops. Processing then continues only through
		/// _ValideAutoriseReglement, and No_Profil takes the login's profile when Autorisation
		/// returns true.
		/// </summary>
		private bool _AutoriseReglement(TReglement Reglement, ref string No_Profil)
		{
			if ((Reglement.ComportementReglement & TReglement.NatureComportement.Nature) != 0)
				return true;

			MsgLogin MsgnLogin = new MsgLogin();
			MsgnLogin.Caisse = InfoVente.Caisse;
			MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
			MsgnLogin.Date = InfoVente.Date_Vte;
			MsgnLogin.Nofication = true;
			CSTRights ProTest;
			CSTRights ParamTest;

			// The rights pair is derived from the payment's behaviour flags.
			_DroitReglement(Reglement.ComportementReglement, out ProTest, out ParamTest);

			if (VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _ValideAutoriseReglement, Reglement, MsgnLogin, No_Profil))
				No_Profil = MsgnLogin.No_Profil;

			return false;
		}

		private void _ValideAutoriseReglement(params object[] Parametre)
		{
			MsgLogin MsgnLogin = (MsgLogin) Parametre[1];
			_TraitementReglement((TReglement) Parametre[0], MsgnLogin.No_Profil);
		}

		/// <summary>
		/// Changing the unit price is free when the price is 0 or the article criteria were not
		/// read. Otherwise this returns false, and the change is applied only by _ValidePVU, or
		/// reverted on screen by _CancelPVU.
		/// </summary>
		private bool _AutoriseModifPVU(TDetVte Detvte, decimal PVU)
		{
			if (Detvte.PV == 0 || !Detvte.Critmod.ReadOk())
				return true;

			MsgLogin MsgnLogin = new MsgLogin();
			MsgnLogin.Caisse = InfoVente.Caisse;
			MsgnLogin.CodeMagasin = InfoVente.Code_Magasin;
			MsgnLogin.Date = InfoVente.Date_Vte;
			MsgnLogin.Nofication = true;
			CSTRights ProTest = CSTRights.Autorisation_ModifPVU;
			CSTRights ParamTest = CSTRights.Question_ModifPVU;
			VBVerrou.Autorisation(ProTest, ParamTest, _FenetreVente.GetForm(), MsgnLogin, _ValidePVU, _CancelPVU, Detvte, PVU, MsgnLogin);

			return false;
		}

		/// <summary>
		/// Stores the absolute value, so -12.50 becomes 12.50. It writes into the currently
		/// selected row, so the selection must still be the edited line.
		/// </summary>
		private void _ValidePVU(params object[] Parametre)
		{
			TDetVte Dv = (TDetVte) Parametre[0];
			decimal PV = Math.Abs((decimal) Parametre[1]);
			Dv.PV = PV;
			_FenetreVente.ListDetvte.Items[_FenetreVente.ListDetvte.Selected].data[_FenetreVente.PVU.Index].donnee = PV;
			_FenetreVente.ListDetvte.Invalidate();
		}

		/// <summary>
		/// Repainting discards the edited value still shown in the grid, since Dv.PV was not
		/// changed.
		/// </summary>
		private void _CancelPVU(params object[] Parametre)
		{
			_FenetreVente.ListDetvte.Invalidate();
		}
	}
}
