/*
 * Handles the dialogs that close during a sale, and cancels, parks and reloads the current sale
 * held in _DebitEncours. Each …_ApresParentReactive handler reads its dialog's result and pushes
 * the value into the search field, the customer or the gift payment line. A cancel goes from
 * AnnulationDebit through VBVerrou.Autorisation to ValideAt or AnnulationAt. ValideAt calls
 * _AnnulationAttente, which marks the sale and sends it to the replicator in a background
 * Traitment. Parking goes from DebitEnAttente through ValideDebitEnAttente to _DebitEnAttente, and
 * a parked sale is reloaded by a SQL reader whose result is wired through Lieur before display.
 * The static VerifieEtCloture gathers open sale headers for a closure and hands the result to the
 * caller's completion handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using DesignProgress;
using TelleLio;
using Listes;
using RepGestionBase;
using RepGestionBase.Replication;
using Port;
using RepGestionBase.Utilitaire;
using RepGestionSQL;
using System.Windows.Forms;
using ObnoTor;
using Templates;
using LoadResources;
using LectureCodeBarres;
using LienSGBDM;
using TemplateObjet;
using RepClient;
using Filters;
using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.Carte;
using GestionVte;
using LanveTo;
using RepCommon;
using logger;
using Clients;
using quaveZa;
using JaldaNex;
using GestionVte.Lot.GestionPromo;
using RepGestionBase.Utilitaire.MessageLog;

namespace Ventes {
    public partial class OVentes {
        /// <summary>
        /// Runs when the points/gift dialog closes. On OK it copies the gift choice into the sale
        /// and keeps one gift payment line equal to the cash value of the gifts. Example: an entry
        /// with Montant 5 and Qte 2 and another with Montant 3 and Qte 1, both with an empty
        /// No_Article, give Rg = 13. Entries with an article number or a zero amount add nothing,
        /// and nothing is summed when the points go to gift cheques. The search field gets focus
        /// back whatever the dialog result.
        /// </summary>
        private void GestionPoint_ApresParentReactive(object sender, EventArgs e) {
            GestionVente.GestionPoint GestionPoint = (GestionVente.GestionPoint)sender;

            if(GestionPoint.DialogResult == DialogResult.OK) {
                // The cast requires the current card's option to be a TPoint; any other type
                // throws InvalidCastException.
                TPoint Point = (TPoint)InfoVente.Carte.TypeCarte.OptionCarte;

                Point.Cheque = GestionPoint.EnChequeCadeaux;
                _DebitEncours.ListCadeaux = GestionPoint.Apres;

                decimal Rg = 0;

                if(Point.Cheque == false) {
                    foreach(TLigVte.TInfoCadeaux QtTmp in _DebitEncours.ListCadeaux.Values) {
                        if(QtTmp.Montant != 0 && QtTmp.No_Article == "") {
                            Rg += QtTmp.Montant * QtTmp.Qte;
                        }
                    }
                }

                TModReg REcadeaux = _DebitEncours.ModRegs.RechercherRemise(ComportementReglement.RemiseNegGB | ComportementReglement.RemiseNegGB | ComportementReglement.RemiseNegGB | ComportementReglement.RemiseNegGB | ComportementReglement.RemiseNegGB | ComportementReglement.RemiseNegGB);

                // A zero total removes an existing active gift payment; a quarantined one is left
                // untouched.
                if(Rg == 0) {
                    if(REcadeaux != null && REcadeaux.Quarantaine == TypeQuarantaine.Disable) {
                        _DebitEncours.SuppressionReglement(REcadeaux);
                    }
                } else {
                    if(REcadeaux == null) {
                        // A new gift payment is built from a clone of InfoVente.ReglementRF. It is
                        // tied to the sale through No_Interne and appended to the visible payment
                        // list.
                        REcadeaux = new TModReg();
                        REcadeaux.SetReglement((GestionBase.ClassWrite.TReglement)InfoVente.ReglementRF.Clone());
                        REcadeaux.No_LigVte = _DebitEncours.No_Interne;
                        _FenetreVente.ListReglement.AddLigne(REcadeaux, false, 0);
                    }
                    // The list is touched only when the amount changed or the line was
                    // quarantined, so reopening the dialog with the same gifts does nothing.
                    if(Rg != REcadeaux.Rg || REcadeaux.Quarantaine == TypeQuarantaine.Enable) {
                        REcadeaux.Rg = Rg;
                        lock(_FenetreVente.ListReglement) {
                            int Index =_DebitEncours.ModRegs.IndexOf(REcadeaux);
                            // If the payment is in ModRegs and active, only the amount cell
                            // (column 2) is patched and the totals are recomputed. Otherwise the
                            // line is reactivated and the whole list is regenerated.
                            if(Index >= 0 && REcadeaux.Quarantaine == TypeQuarantaine.Disable) {
                                _FenetreVente.ListReglement.Items[Index].data[2].Decimal = Rg;
                                _FenetreVente.ListReglement.Invalidate();
                                _ReCalculTotalReg(true);
                            } else {
                                // On peut reselectionner l'ancien reglement.
                                REcadeaux.Quarantaine = TypeQuarantaine.Disable;
                                _FenetreVente.ListReglement.GeneListeNonThread();
                            }
                        }
                    }
                }

                InformationHtml();                
            }
            _FenetreVente.ControlRecherche.Focus();
        }

        /// <summary>
        /// Changes the customer only when the browse form reports a validated record; the active
        /// reference must be a string.
        /// </summary>
        private void Window_ApresParentReactive_Membre(object sender, EventArgs e) {
            var control = (IBrowseRecordFormTemplateContainer)sender;

            if (control.GetContain().GetIfRecordValidated()) {
                ChangeClient((string)control.GetContain().GetActiveReference());
            }
        }

        /// <summary>
        /// Replaces the search text with the payment chosen in the help dialog, but only during the
        /// Vente phase.
        /// </summary>
        private void aideReglement_ApresParentReactive(object sender, EventArgs e) {
            if (((Form)sender).DialogResult == DialogResult.OK && _PhaseDeVente == PhaseDeVente.Vente) {
                _FenetreVente.ValeurRecherche = ((GestionVente.AideReglement)sender).Ret.Trim();
                _FenetreVente.SelectAllRecherche();
            }
        }

        /// <summary>
        /// Appends the article code with += instead of replacing, so anything already typed in the
        /// search field stays in front of it.
        /// </summary>
        private void aideArticle_ApresParentReactive(object sender, EventArgs e) {
            if(((Form)sender).DialogResult == DialogResult.OK && _PhaseDeVente == PhaseDeVente.Vente) {
                _FenetreVente.ValeurRecherche += ((GestionVteBis.AideArticle)sender).Ret.Trim();
                _FenetreVente.SelectAllRecherche();
            }
        }

        /// <summary>
        /// An empty return is ignored. Outside the Vente phase the customer can still change when
        /// _ModificationClient is set.
        /// </summary>
        private void aideClient_ApresParentReactive(object sender, EventArgs e) {
            if(((Form)sender).DialogResult == DialogResult.OK && ((GestionVente.AideClient)sender).Ret != "") {
                if(_PhaseDeVente == PhaseDeVente.Vente || _ModificationClient) {
                    _FenetreVente.ControlRecherche.Focus();
                    ChangeClient(((GestionVente.AideClient)sender).Ret);
                }
            }
        }

        /// <summary>
        /// Returns true when the caller may go on (leave, or start a new sale) and false when the
        /// sale stays. With no sale, or a sale with no lines, no payments and no IsLigSupp, there
        /// is nothing to cancel: a new sale starts unless Sortie is set. In Correction mode the
        /// user confirms only if something changed and no validation is in progress.
        /// </summary>
        private bool AnnulationDebit(bool Sortie) {
            if(_DebitEncours == null || _DebitEncours.DetVtes.Count == 0 && _DebitEncours.ModRegs.Count == 0 && !_DebitEncours.IsLigSupp) {
                if(!Sortie) {
                    InitNewDebit();
                }
                return true;
            }

            if(!Correction) {
                if(MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Voulez-vous réellement annuler le débit?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    Boolean VerrouTPE = false;
                    // Lister les encaissements par TPE.
                    foreach(TModReg acc in _DebitEncours.ModRegs) {
                        // Quarantined payments are skipped, so only live payments validated by a
                        // payment terminal trigger the warning.
                        if(acc.Quarantaine != TypeQuarantaine.Enable) {
                            VerrouTPE = VerrouTPE || acc.VerrouTPE;
                        }
                    }
                    if(VerrouTPE) {
                        MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Vous avez des modes de règlement qui ont été validé par un TPE. Vous devez les annuler manuellement sur l'appareil."), LoadPack.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                
                    // The login carries till, store and sale date so the rights check is tied to
                    // this till.
                    MsgLogin Login = new MsgLogin();
                    Login.Caisse = InfoVente.Caisse;
                    Login.CodeMagasin = InfoVente.Code_Magasin;
                    Login.Date = InfoVente.Date_Vte;
                    Login.Nofication = true;

                    // In this branch the method returns false whatever Autorisation answers. The
                    // cancel itself runs later in ValideAt, which gets Sortie and Login as its
                    // parameters, or AnnulationAt runs on refusal.
                    if(VBVerrou.Autorisation(CSTRights.Autorisation_AT, CSTRights.Question_AT, _FenetreVente.GetForm(), Login, new TemplateDelegateP<object>(ValideAt), new TemplateDelegateP<object>(AnnulationAt), Sortie, Login)) {
                        return false;
                    }
                }
            } else {
                // A No answer keeps the modification. Both exits reset _Validation to false.
                if(Modif() && !Validation) {
                    if(MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Voulez-vous réellement annuler votre modification de débit?"), LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                        _Validation = false;
                        return false;
                    }
                }
                _Validation = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parametre[0] is Sortie and Parametre[1] the MsgLogin, matching the order given to
        /// Autorisation. When leaving, or when in modification, the sale is dropped, the promo
        /// engine is cleared and the sale window closes.
        /// </summary>
        private void ValideAt(params object[] Parametre) {
            _AnnulationAttente((bool)Parametre[0], ((MsgLogin)Parametre[1]).No_Profil);

            if((bool)Parametre[0] || EnModif) {
                _DebitEncours = null;
                _Promo.SetDebit(_DebitEncours);
                _FenetreVente.GetForm().Close();
            }
        }

        private void AnnulationAt(params object[] Parametre) {
            // A refused authorization returns the window to the Vente phase.
            _PhaseDeVente = PhaseDeVente.Vente;
        }

        /// <summary>
        /// Takes one of two paths. A parked sale gets every line and payment zeroed and
        /// quarantined, and its clone is sent with Annulation true through
        /// TraitmentAT_TraitmentProc. Any other sale gets a clone with Annulation false, whose
        /// LogAt instruction is sent instead. Both jobs start with BeginExecute(null) and no owner
        /// form, so the window carries on before the replicator answers.
        /// </summary>
        private void _AnnulationAttente(bool Sortie, string No_Profil) {
            if(_DebitEncours.DebitEnAttente) {
                // Each line is flagged for deletion (MAJ Delete, NoMAJ false), with quantity and
                // total price set to 0.
                foreach(TDetVte DetVteTmp in _DebitEncours.DetVtes) {
                    DetVteTmp.NoMAJ = false;
                    DetVteTmp.MAJ = RepCommon.OpMaj.Delete;
                    DetVteTmp.QT_Vte = 0;
                    DetVteTmp.PVT = 0;
                    DetVteTmp.Quarantaine = TypeQuarantaine.Enable;
                }

                foreach(TModReg ModRegTmp in _DebitEncours.ModRegs) {
                    ModRegTmp.Rg = 0;
                    ModRegTmp.ValeurDevise = 0;
                    ModRegTmp.Quarantaine = TypeQuarantaine.Enable;
                }

                // On annule les cartes liées à la carte.
                Traitment Traitment = new Traitment();
                Traitment.TraitmentProc += new Traitment.TraitmentEventHandler(TraitmentAT_TraitmentProc);

                // The card number is set on the live sale before Clone, so the copy that is sent
                // carries this value.
                _DebitEncours.No_Carte = "%nil%";

                // The clone, not _DebitEncours, goes into ContextData. After the profile, flags
                // and delete operation are set on it, it is handed to the background job.
                TLigVte LigVte = (TLigVte)_DebitEncours.Clone();
                LigVte.SetProfil(No_Profil);
                LigVte.DebitEnAttente = false;
                LigVte.Annulation = true;
                LigVte.NoMAj = false;
                LigVte.MAJ = OpMaj.Delete;
                Traitment.ContextData = LigVte;

                Traitment.BeginExecute(null);
            } else {
                TLigVte LigVte = (TLigVte)_DebitEncours.Clone();
                LigVte.SetProfil(No_Profil);
                LigVte.DebitEnAttente = false;
                LigVte.Annulation = false;
                LigVte.NoMAj = false;
                LigVte.MAJ = OpMaj.Delete;

                // The instruction is built here on the calling thread; the delegate below only
                // sends it.
                Instruction Instruction = LigVte.LogAt();

                Traitment Traitment = new Traitment();
                // Sends only to the store of the current replicator service. Any answer code other
                // than 250 raises RepException inside the background job.
                Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) {
                    RepMessage RepMessage = SGBDM.SendToReplicateur(Source, Instruction, new string[] {SGBDM.Replicateur.CurrentService.NoMagasin});
                    if((int)RepMessage.AnswerCode != 250) {
                        throw new RepException(RepMessage);
                    }
                };
                Traitment.BeginExecute(null);
            }

            // In modification the window closes; otherwise a new sale starts unless the caller is
            // leaving.
            if(EnModif) {
                _DebitEncours = null;
                _Promo.SetDebit(_DebitEncours);
                _FenetreVente.GetForm().Close();
            } else {
                if(!Sortie) {
                    InitNewDebit();
                }
            }
        }

        /// <summary>
        /// Runs in the background job for a parked sale. MajAuto is turned off on the clone before
        /// InstructionWrite builds the instructions, which go to InfoVente.No_Magasin. Any answer
        /// other than 250 throws RepException.
        /// </summary>
        private void TraitmentAT_TraitmentProc(Traitment Source, ProgressStats Stats) {
            TLigVte LigVte = (TLigVte)Source.ContextData;
            LigVte.OptionMaj.MajAuto = false;
            Instructions Instructions = LigVte.InstructionWrite();
            RepMessage RepMessage = SGBDM.SendToReplicateur(Source, Instructions, new string[] { InfoVente.No_Magasin });
            if ((int)RepMessage.AnswerCode != 250) {
                throw new RepException(RepMessage);
            }
        }

        /// <summary>
        /// Removes the selected payment under the list lock. The card is recomputed, the selection
        /// is clamped and the sale is redrawn. Example: removing the last of three rows leaves
        /// Selected at 3, equal to Items.Count, so it becomes 2.
        /// </summary>
        public void SuppressionReglement() {
            lock(_FenetreVente.ListReglement) {
                if(_FenetreVente.ListReglement.SelectValide()) {
                    TModReg Reglement = (TModReg)_FenetreVente.ListReglement.ChampDeReference;
                    // On ne peut pas supprimer d'encaissement ou CDX.
                    if((Reglement.Reglement.ComportementReglement & (ComportementReglement.Fin | ComportementReglement.Annulation)) == ComportementReglement.Fin || (Reglement.Reglement.ComportementReglement & (ComportementReglement.Fin | ComportementReglement.Annulation)) == ComportementReglement.Fin) {
                        return;
                    }
                    _FenetreVente.ListReglement.AnnuleSaisie();
                    _FenetreVente.ListReglement.CaseEditActivate = false;
                    _DebitEncours.SuppressionReglement(Reglement);
                    _CalCulCarte();
                    if(_FenetreVente.ListReglement.Selected == _FenetreVente.ListReglement.Items.Count)
                        _FenetreVente.ListReglement.Selected--;
                    if(_FenetreVente.ListReglement.Selected >= 0) {
                        _FenetreVente.ControlRecherche.Focus();
                        _FenetreVente.ListReglement.SelectReference = _FenetreVente.ListReglement.ChampDeReference;
                        _FenetreVente.ListReglement.ActiveFocus = false;
                        AfficheDebit(_DebitEncours);
                    } else {
                        _FenetreVente.ControlRecherche.Focus();
                        _FenetreVente.ListReglement.ActiveFocus = false;
                        AfficheDebit(_DebitEncours);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SuppressionReglement for sale lines. The line totals are recomputed after
        /// the lock is released, even when nothing was selected.
        /// </summary>
        public void SuppressionDetVte() {
            lock(_FenetreVente.ListDetvte) {
                if(_FenetreVente.ListDetvte.SelectValide()) {
                    _FenetreVente.ListDetvte.AnnuleSaisie();
                    _FenetreVente.ListDetvte.CaseEditActivate = false;
                    _DebitEncours.SuppressionDetVte((TDetVte)_FenetreVente.ListDetvte.ChampDeReference);
                    if(_FenetreVente.ListDetvte.Selected == _FenetreVente.ListDetvte.Items.Count)
                        _FenetreVente.ListDetvte.Selected--;
                    if(_FenetreVente.ListDetvte.Selected >= 0) {
                        _FenetreVente.ListDetvte.SelectReference = _FenetreVente.ListDetvte.ChampDeReference;
                    }
                    _FenetreVente.ControlRecherche.Focus();
                    _FenetreVente.ListDetvte.ActiveFocus = false;
                    AfficheDebit(_DebitEncours);
                }
            }
            _ReCalculTotalDetvte();
        }

        /// <summary>
        /// Asks for the DA right. Only the grant callback (ValideDebitEnAttente) is given, so a
        /// refusal leaves the sale as it is.
        /// </summary>
        public void DebitEnAttente() {
            MsgLogin Login = new MsgLogin();
            Login.Caisse = InfoVente.Caisse;
            Login.CodeMagasin = InfoVente.Code_Magasin;
            Login.Date = InfoVente.Date_Vte;
            Login.Nofication = true;

            VBVerrou.Autorisation(CSTRights.Autorisation_DA, CSTRights.Question_DA, _FenetreVente.GetForm(), Login, new TemplateDelegateP<object>(ValideDebitEnAttente), Login);
        }

        private void ValideDebitEnAttente(params object[] Parametre) {
            _DebitEnAttente();
        }

        /// <summary>
        /// A missing or empty sale just starts a new one. Otherwise card bonuses are cancelled, the
        /// current card is attached and a clone marked DebitEnAttente goes to
        /// TraitmentFt_TraitmentProc. Its ContextData holds the clone, an empty gift dictionary and
        /// a clone of the seller. The method returns without InitNewDebit; the completion handler
        /// takes over from there.
        /// </summary>
        private void _DebitEnAttente() {
            if(_DebitEncours != null) {
                if(_DebitEncours.DetVtes.Count != 0 || _DebitEncours.ModRegs.Count != 0) {
                    _DebitEncours.AnnuleBonnusCarte();

                    Traitment Traitment = new Traitment();
                    Traitment.TraitmentProc += new Traitment.TraitmentEventHandler(TraitmentFt_TraitmentProc);
                    Traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(TraitmentFt_TraitmentComplete_GraphicProc);

                    _DebitEncours.SetCarte(InfoVente.Carte);

                    TLigVte LigVte = (TLigVte)_DebitEncours.Clone();
                    LigVte.DebitEnAttente = true;

                    Traitment.ContextData = new object[] {LigVte, new Dictionary<string, TLigVte.TInfoCadeaux>(), InfoVente.Vendeur.Clone()};

                    Traitment.BeginExecute(_FenetreVente.GetForm());
                    return;
                }
            }
            InitNewDebit();
        }
		
        /// <summary>
        /// Opens the list of parked sales for the current header InfoVente.No_EntVte. Focus will
        /// return to the sale number field.
        /// </summary>
        public void RechercherDebit() {
            _FenetreVente.GetForm().FocusControl = _FenetreVente.ControlNDebit;
            GestionVente.ListeDebitAttente ListeDebitAttente = new GestionVente.ListeDebitAttente();
            ListeDebitAttente.ApresParentReactive += new EventHandler(ListeDebitAttente_ApresParentReactive);
            ListeDebitAttente.No_EntVte = InfoVente.No_EntVte;			
            ListeDebitAttente.ShowOwned(_FenetreVente.GetForm());
        }

        /// <summary>
        /// An empty No_LigVte means nothing was chosen. Otherwise the number and the control to
        /// focus travel in ContextData to the reader job and its completion handler.
        /// </summary>
        private void ListeDebitAttente_ApresParentReactive(object sender, EventArgs e) {
            GestionVente.ListeDebitAttente ListeDebitAttente = (GestionVente.ListeDebitAttente)sender;
            if(ListeDebitAttente.No_LigVte != "") {
                Traitment Traitment = new Traitment();
                Traitment.ContextData = new object[]{ListeDebitAttente.No_LigVte, _FenetreVente.ControlNDebit};
                Traitment.TraitmentProc += new Traitment.TraitmentEventHandler(Traitment_TraitmentProc_ListeDebitAttente_PressTabKey);
                Traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Traitment_TraitmentComplete_ListeDebitAttente);
                Traitment.BeginExecute(_FenetreVente.GetForm());
            }
        }

        /// <summary>
        /// Runs in the background job. The reader shares the job's ContextData, and its result is
        /// copied to Source.ContextReturnData for the completion handler.
        /// </summary>
        private void Traitment_TraitmentProc_ListeDebitAttente_PressTabKey(Traitment Source, ProgressStats Stats) {
            SQLDirectReader SQLDirectReader = new SQLDirectReader(SGBDM.ListeConnexions);
            SQLDirectReader.ContextData = Source.ContextData;
            SQLDirectReader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readListeDebitAttente_PressTabKey_RawTraitement);
            SQLDirectReader.Execute(Source);
            Source.ContextReturnData = SQLDirectReader.ContextReturnData;
        }

        /// <summary>
        /// Rebuilds the sale from No_LigVte. Header data (date, store, till, profile) and update
        /// options come from the current sale settings and user parameters. Lieur wires its events
        /// before the sale is returned.
        /// </summary>
        private void readListeDebitAttente_PressTabKey_RawTraitement(SQLDirectReader Reader) {
            string No_LigVte = (string)((object[])Reader.ContextData)[0];
            TLigVte LigVte = TLigVte.CreateOnLigVte(No_LigVte, InfoVente.No_Pays, new TLigVte.TInfoEntete(InfoVente.Date_Vte, InfoVente.No_Magasin, InfoVente.Caisse, InfoVente.Code_Magasin, SGBDM.Replicateur.CurrentUser.No_Profil), new TLigVte.TOptionMaj(ParamVente.OptionVente.MajAuto, ParamVente.OptionVente.Negatif, Parametre.CurrentUser.Params.Comportement.RbRemise, Parametre.CurrentUser.Params.Comportement.DateDActivation, Parametre.CurrentUser.Params.Comportement.TailleDecimal), Reader);
            Lieur(LigVte);
            Reader.ContextReturnData = LigVte;
        }

        /// <summary>
        /// Does nothing when the job failed. On success the chosen control gets focus and the
        /// loaded sale becomes current along with its card and member. A parked sale is resumed
        /// through _RepriseDebit; any other sale only resets the number field to _MaxNDebit.
        /// </summary>
        private void Traitment_TraitmentComplete_ListeDebitAttente(Traitment Source, Exception Error, ref bool ExceptionHandled) {
            if(Error == null) {
                object ControlToFocus = ((object[])Source.ContextData)[1];
                if(ControlToFocus is Control) {
                    ((Control)ControlToFocus).Focus();
                }

                _DebitEncours = (TLigVte)Source.ContextReturnData;
                _NouvelleCarte(_DebitEncours.Carte);
                InfoVente.Membre = _DebitEncours.Carte.Membre;

                AfficheDebit(_DebitEncours);
                if(_DebitEncours.DebitEnAttente) {
                    _Promo.SetDebit(_DebitEncours);
                    _RepriseDebit(_DebitEncours);
                } else {
                    _Promo.SetDebit(_DebitEncours);
                    _FenetreVente.ValeurNDebit = _MaxNDebit;
                    _FenetreVente.ControlNDebit.Focus();
                }
            }
        }

        /// <summary>
        /// Rounds up to the next whole unit: 12.30 truncates to 12, which is below 12.30, so 13 is
        /// returned, while 12.00 stays 12. For -2.5, Truncate gives -2, which is not below -2.5, so
        /// -2 is returned.
        /// </summary>
        private decimal _DeviceSup(decimal ValeurDevise) {
            decimal Monaie = Math.Truncate(ValeurDevise);
            if(Monaie < ValeurDevise) {
                Monaie++;
            }
            return Monaie;
        }

        /// <summary>
        /// Offers FinTransaction in the search field when the sale has lines or payments,
        /// _TotalDebit is zero, the search is empty and the balance is zero. Example: active lines
        /// of 50 and 20 against an active payment of 70 leave Rg at 0, so it is offered.
        /// Quarantined lines and payments are skipped. Nothing happens while _VerrouFT is set or in
        /// modification, and the search field must have focus unless Force is true.
        /// </summary>
        private void _ControleFT(bool Force) {
            if(_DebitEncours != null) { // Si il Ya un débit.
                if(!_VerrouFT) {
                    if(_DebitEncours.DetVtes.Count != 0 || _DebitEncours.ModRegs.Count != 0) {
                        if(_TotalDebit == 0) {
                            if(_FenetreVente.ValeurRecherche.Trim().Length == 0) {
                                decimal Rg = 0;
                                foreach(TDetVte DetVte in _DebitEncours.DetVtes) {
                                    if(DetVte.Quarantaine != TypeQuarantaine.Enable)
                                        Rg += DetVte.PVT;
                                }
                                foreach(TModReg ModReg in _DebitEncours.ModRegs) {
                                    if(ModReg.Quarantaine != TypeQuarantaine.Enable)
                                        Rg -= ModReg.Rg;
                                }
                                if(Rg == 0) {
                                    if(_FenetreVente.ControlRecherche.Focused || Force) {
                                        if(!EnModif) {
                                            _FenetreVente.ValeurRecherche = FinTransaction;
                                            _FenetreVente.ControlRecherche.Focus();
                                            _FenetreVente.ControlRecherche.SelectAll();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes this form to the sale's five notifications; it is used on sales loaded
        /// through readListeDebitAttente_PressTabKey_RawTraitement.
        /// </summary>
        private void Lieur(TLigVte LigVte) {
            LigVte.EvMessageSuppTPEAlert += new EventHandler(LigVte_EvMessageSuppTPEAlert);
            LigVte.EvRefrechReg += new EventHandler(LigVte_EvRefrechReg);
            LigVte.EvRefrechHTML += new EventHandler(LigVte_EvRefrechHTML);
            LigVte.EvModificationReglement += new EventHandler<TLigVte.TEventArgsReglement>(LigVte_EvModificationReglement);
            LigVte.EvAddReglement += new EventHandler<TLigVte.TEventArgsReglement>(LigVte_EvAddReglement);
        }

        void LigVte_EvMessageSuppTPEAlert(object sender, EventArgs e) {
            MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Ce mode de règlement fait l'objet d'une validation par un TPE. Vous devez l'annuler manuellement sur l'appareil."), LoadPack.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        void LigVte_EvRefrechReg(object sender, EventArgs e) {
            _FenetreVente.ListReglement.GeneListeNonThread();
        }

        void LigVte_EvRefrechHTML(object sender, EventArgs e) {
            InformationHtml();
        }

        /// <summary>
        /// Looks for the row whose extra data slot (index = number of columns) holds the changed
        /// payment. It patches that row's Montant cell and recomputes the totals, and regenerates
        /// the whole list if no row matches. Index counts rows as they are walked, so it stays
        /// aligned with Items.
        /// </summary>
        void LigVte_EvModificationReglement(object sender, TLigVte.TEventArgsReglement e) {
            lock(_FenetreVente.ListReglement) {
                int Index = -1;
                bool Find = false;
                foreach(BListViewItem bListViewItem in _FenetreVente.ListReglement.Items) {
                    TModReg ModReg = (TModReg)bListViewItem.data[_FenetreVente.ListReglement.Columns.Count].donnee;
                    Index++;
                    if(ModReg == e.Reglement) {
                        _FenetreVente.ListReglement.Items[Index].data[_FenetreVente.Montant.Index].Decimal = e.Reglement.Rg;
                        _FenetreVente.ListReglement.Invalidate();
                        _ReCalculTotalReg(true);
                        Find = true;
                    }
                }
                if(!Find) {
                    _FenetreVente.ListReglement.GeneListeNonThread();
                }
            }
        }

        /// <summary>
        /// Appends the payment the sale just added, without reordering the list.
        /// </summary>
        void LigVte_EvAddReglement(object sender, TLigVte.TEventArgsReglement e) {
            _FenetreVente.ListReglement.AddLigne(e.Reglement, false, 0);
        }

        /// <summary>
        /// One open sale header found by VerifieEtCloture. Two instances are equal when No_Caisse
        /// and No_Magasin match, whatever the date or hold flag. The hash comes from the same two
        /// strings.
        /// </summary>
        class InfoDebitCloture {
            public string No_Caisse;
            public string No_Magasin;
            public bool DebitEnAttente;
            public DateTime Date;

            public override bool Equals(object obj) {
                if(!(obj is InfoDebitCloture)) {
                    return false;
                }

                InfoDebitCloture d = (InfoDebitCloture)obj;
                return d.No_Caisse == No_Caisse && d.No_Magasin == No_Magasin;
            }

            public override int GetHashCode() {
                return (No_Caisse + No_Magasin).GetHashCode();
            }
        }

        /// <summary>
        /// Starts a background job owned by the control's form and passes ParameCaisse to
        /// BeginExecute. The first reader counts and lists the open headers (Clos=0) that are not
        /// quarantined, with progress per row. The second sets ParameCaisse.ServeurLocal from a
        /// MIN(ID) query over LCLCAIS and Vendeur, then calls LigVte.FromEntVte for each header.
        /// Headers without a global sale are logged and dropped from the list. The caller's
        /// CompleteEventHandler receives the outcome.
        /// </summary>
        public static void VerifieEtCloture(Control Control, RepCommon.ParameCaisse ParameCaisse, Traitment.TraitmentCompleteEventHandler CompleteEventHandler) {
            List<InfoDebitCloture> listdebitAttente = new List<InfoDebitCloture>();
            long count = 0, controle = 0;
            Traitment Traitment = new Traitment();
            Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats) {
                // Récupération des entetes concernés par la clôture.
                SQLDirectReader RDAttente = new SQLDirectReader(SGBDM.ListeConnexions);
                RDAttente.RawTraitement += delegate(SQLDirectReader Source2) {
                    // The bitwise test keeps only rows whose Quarantaine lacks the Enable bit; the
                    // count query uses the same filter so progress totals match.
                    string strrequette = "select No_Caisse,No_Magasin,Date_Vente,DebitEnAttente from EntVte where Clos=0 and ((Quarantaine & " + ((int)TypeQuarantaine.Enable).ToString() + ") <> " + ((int)TypeQuarantaine.Enable).ToString() + ")";
                    count += Source2.RequeteInt64("select Count(No_Interne) from EntVte where Clos=0 and ((Quarantaine & " + ((int)TypeQuarantaine.Enable).ToString() + ") <> " + ((int)TypeQuarantaine.Enable).ToString() + ")");
                    SQLReaderModel ReaderModel = Source2.Request(strrequette);
                    while(ReaderModel.Read()) {
                        InfoDebitCloture InfoDebit = new InfoDebitCloture();
                        InfoDebit.No_Caisse = (string)ReaderModel[0];
                        InfoDebit.No_Magasin = Convert.ToString(ReaderModel[1]);
                        InfoDebit.Date = (DateTime)ReaderModel[2];
                        InfoDebit.DebitEnAttente = (bool)ReaderModel[3];
                        listdebitAttente.Add(InfoDebit);
                        Source.CreateProgressStats(count, 1);
                    }
                    ReaderModel.Close();
                };
                RDAttente.Execute(Source);

                SQLDirectReader RDCloture = new SQLDirectReader(SGBDM.ListeConnexions);
                RDCloture.RawTraitement += delegate(SQLDirectReader Source2) {
                    ParameCaisse.ServeurLocal = Source2.Query("select MIN(ID) from (SELECT ID FROM LCLCAIS UNION ALL SELECT ID FROM Vendeur) DATA");
                    // Walks a copy of the list so a header can be removed from the original inside
                    // the loop.
                    foreach(InfoDebitCloture infodebit in new Collection<InfoDebitCloture>(listdebitAttente)) {
                        object DebitGlobal = LigVte.FromEntVte(ParameCaisse, infodebit.No_Caisse, infodebit.No_Magasin, infodebit.Date, infodebit.DebitEnAttente, Source2);
                        if(DebitGlobal != null) {
                            // controle goes up only for headers whose global sale was found, so
                            // progress can end below count.
                            Source.CreateProgressStats(++controle, count, infodebit.No_Caisse + " " + infodebit.No_Magasin);
                        } else {
                            RensarenLogs.logs.AddWarning("N° version : " + Assembly.GetExecutingAssembly().GetName().Version + "\r\nLe débit global est introuvable. No_Caisse='" + infodebit.No_Caisse + "' No_Magasin='" + infodebit.No_Magasin + "'");
                            listdebitAttente.Remove(infodebit);
                        }
                    }
                };
                RDCloture.Execute(Source);
            };
            Traitment.TraitmentComplete += CompleteEventHandler;
            Traitment.BeginExecute(Control.FindForm(),ParameCaisse);
        }
    }
}
