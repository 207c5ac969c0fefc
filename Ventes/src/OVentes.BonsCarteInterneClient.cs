/*
 * Handles the payment side of a sale in progress: vouchers and internal prepaid cards entered as
 * payment lines, plus changing the seller and the customer card. Each lookup follows the same
 * pattern: a Traitment runs a SQLDirectReader in the background, the reader's RawTraitement
 * handler stores its result in ContextReturnData, and that result is copied to the Traitment for a
 * TraitmentComplete handler to apply on the sale window. Accepted payment lines are added to
 * _DebitEncours.ModRegs, the debit is redrawn, and the amount due is recomputed so that a zero
 * balance puts FinTransaction into the search box. _DroitReglement turns a ComportementReglement
 * combination into a matching pair of rights, and the customer lookups share one three-slot result
 * array of cards, accounts and vouchers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanveTo;
using DesignProgress;
using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using GestionVteBis.Cartepaiement;
using JaldaNex;
using static LectureCodeBarres.QueVeuxTu;
using LienSGBDM;
using Listes;
using LoadResources;
using logger;
using RepCommon;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.API;
using Ventes.GestionVente;

namespace Ventes
{
    public partial class OVentes
    {
        #region Methodes/Fonctions/Propriétés

        /// <summary>
        /// Gives, through two out parameters, the right needed for a payment behaviour and the
        /// matching question right. Each branch sets both together, so the pair always comes from
        /// the same case. The Rendu flag chooses between the exchange group and the voucher and
        /// already-used group. Inside most cases a further flag (Vente, CoutTTCObligatoire or
        /// RenduMonnaie) picks between two variants of the same right.
        /// </summary>
        private void _DroitReglement(ComportementReglement ComportementReglement, out CSTRights DroitRc, out CSTRights QuestionRc)
        {
            // Both rights start at NONE, but every branch below assigns them, so NONE is never
            // returned.
            DroitRc = CSTRights.NoRightsNeeded;
            QuestionRc = CSTRights.NoRightsNeeded;

            // Rendu is tested as a flag first. Inside, the switch compares the whole value, so any
            // extra flag falls into the default branch.
            if ((ComportementReglement & ComportementReglement.Rendu) == ComportementReglement.Rendu)
            {
                // Only exact matches reach the two named cases; a value with other flags set gets
                // the generic exchange rights.
                switch (ComportementReglement)
                {
                    // Example: a value exactly equal to RenduEchange_SilenceFacultatif lands here.
                    // The same value with any flag not already part of it added matches neither
                    // named case and goes to default.
                    case ComportementReglement.RenduEchange_SilenceFacultatif:
                        // This test can only succeed if RenduEchange_SilenceFacultatif itself
                        // includes the CoutTTCObligatoire bits, since the case matched the whole
                        // value.
                        if ((ComportementReglement & ComportementReglement.CoutTTCObligatoire) == ComportementReglement.CoutTTCObligatoire)
                        {
                            // The AvecPVT pair is the variant chosen when the CoutTTCObligatoire
                            // bits are present in the value.
                            DroitRc = CSTRights.RenduEchangeSilenceFacultatifAvecPVT;
                            QuestionRc = CSTRights.RenduEchangeSilenceFacultatifQuestion_AvecPVT;
                        }
                        else
                        {
                            DroitRc = CSTRights.RenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.RenduEchangeSilenceFacultatifQuestion;
                        }
                        break;
                    // Reached only on an exact match. Unlike the case above, it has a single pair
                    // of rights and no CoutTTCObligatoire variant.
                    case ComportementReglement.RenduEchange_SilenceObligatoire:
                        DroitRc = CSTRights.RenduEchangeSilenceObligatoire;
                        QuestionRc = CSTRights.RenduEchangeSilenceQuestion;
                        break;
                    default:
                        DroitRc = CSTRights.RenduEchange;
                        QuestionRc = CSTRights.RenduEchangeQuestion;
                        break;
                }
            }
            else
                switch (ComportementReglement & (
                ComportementReglement.BonRetour_Arrhes |
                ComportementReglement.BonRetour_Avoir |
                ComportementReglement.BonRetour_Chèque |
                ComportementReglement.BonRetour_Rien |
                ComportementReglement.BonRetour_TicketRestaurant |
                ComportementReglement.BonRetour_ModeDéjàUtilisé))
                {
                    // The switch value keeps only the bits of the six listed flags, so any flag
                    // outside that mask is dropped before matching. This is why several cases test
                    // Vente, CoutTTCObligatoire or RenduMonnaie again on the full, unmasked value.
                    case ComportementReglement.BonRetour_TicketRestaurant:
                        DroitRc = CSTRights.BonTRRetour;
                        QuestionRc = CSTRights.BonTRRetourQuestion;
                        break;
                    // BonRetour_Rien on its own gives the plain voucher-return rights, with no
                    // sale variant.
                    case ComportementReglement.BonRetour_Rien:
                        DroitRc = CSTRights.BonRetour;
                        QuestionRc = CSTRights.BonRetourQuestion;
                        break;
                    case ComportementReglement.BonRetour_Chèque:
                        DroitRc = CSTRights.BonChequeRetour;
                        QuestionRc = CSTRights.BonChequeRetourQuestion;
                        break;
                    case ComportementReglement.BonRetour_Avoir:
                        DroitRc = CSTRights.BonAvoirRetour;
                        QuestionRc = CSTRights.BonAvoirRetourQuestion;
                        break;
                    // A combined label matches only when the masked value equals the whole
                    // combination. Example: BonRetour_ModeDéjàUtilisé_Arrhes with Vente set gives
                    // the silent-exchange arrhes rights, and without Vente it gives the arrhes
                    // return rights. AddBon assigns this combination to Arrhes vouchers.
                    case ComportementReglement.BonRetour_ModeDéjàUtilisé_Arrhes:
                        // Vente chooses between the sale variant and the return variant of the
                        // same right.
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.BonArrhesRenduEchangeSilenceObligatoire;
                            QuestionRc = CSTRights.BonArrhesRenduEchangeSilenceQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.BonArrhesRetour;
                            QuestionRc = CSTRights.BonArrhesRetourQuestion;
                        }
                        break;
                    // Vente again separates the sale variant from the return variant of the
                    // compatible credit-note rights.
                    case ComportementReglement.BonRetour_AvoirCompatible:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.BonRetourAvoirCompatibleVente;
                            QuestionRc = CSTRights.BonRetourAvoirCompatibleVenteQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.BonRetourAvoirCompatible;
                            QuestionRc = CSTRights.BonRetourAvoirCompatibleQuestion;
                        }
                        break;
                    case ComportementReglement.BonRetour_ResteSurPlace:
                        DroitRc = CSTRights.BonResteSurPlaceRetour;
                        QuestionRc = CSTRights.BonResteSurPlaceRetourQuestion;
                        break;
                    // This is the already-used deposit without the BonRetour bits. Vente picks the
                    // exchange variant.
                    case ComportementReglement.ModeDéjàUtilisé_Arrhes:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseArrhesRenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.ModeDejaUtiliseArrhesRenduEchangeSilenceFacultatifQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseArrhes;
                            QuestionRc = CSTRights.ModeDejaUtiliseArrhesQuestion;
                        }
                        break;
                    // Unlike its neighbours, this case tests CoutTTCObligatoire rather than Vente
                    // to choose the variant.
                    case ComportementReglement.ModeDéjàUtilisé_Avoir:
                        if ((ComportementReglement & ComportementReglement.CoutTTCObligatoire) == ComportementReglement.CoutTTCObligatoire)
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseAvoirRenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.ModeDejaUtiliseAvoirRenduEchangeSilenceFacultatifQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseAvoir;
                            QuestionRc = CSTRights.ModeDejaUtiliseAvoirQuestion;
                        }
                        break;
                    // The case labels are constants compared for equality, so the order of the
                    // moved-cheque and plain-cheque cases has no effect.
                    case ComportementReglement.ModeDéjàUtilisé_ChèqueDéplacé:
                        DroitRc = CSTRights.ModeDejaUtiliseChequeDeplace;
                        QuestionRc = CSTRights.ModeDejaUtiliseChequeDeplaceQuestion;
                        break;
                    case ComportementReglement.ModeDéjàUtilisé_Chèque:
                        DroitRc = CSTRights.ModeDejaUtiliseChequeAbandon;
                        QuestionRc = CSTRights.ModeDejaUtiliseChequeAbandonQuestion;
                        break;
                    case ComportementReglement.ModeDéjàUtilisé_ResteSurPlace:
                        DroitRc = CSTRights.ModeDejaUtiliseResteSurPlace;
                        QuestionRc = CSTRights.ModeDejaUtiliseResteSurPlaceQuestion;
                        break;
                    // AddBon assigns this combination to ChequeCadeaux vouchers.
                    case ComportementReglement.BonRetour_ModeDéjàUtilisé_Chèque:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseChequeAbandonRenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.ModeDejaUtiliseChequeAbandonRenduEchangeSilenceFacultatifQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.BonChequeModeDejaUtilise;
                            QuestionRc = CSTRights.BonChequeModeDejaUtiliseQuestion;
                        }
                        break;
                    // AddBon assigns this combination to BonCadeaux vouchers. With Vente the
                    // already-used rendu rights apply; without it, the voucher rendu rights apply.
                    case ComportementReglement.BonRetour_ModeDéjàUtilisé_Rendu:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseRendu;
                            QuestionRc = CSTRights.ModeDejaUtiliseRenduQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.BonRenduModeDejaUtilise;
                            QuestionRc = CSTRights.BonRenduModeDejaUtiliseQuestion;
                        }
                        break;
                    // AddBon assigns this combination to Avoir vouchers.
                    case ComportementReglement.BonRetour_ModeDéjàUtilisé_Avoir:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.BonAvoirModeDejaUtiliseVente;
                            QuestionRc = CSTRights.BonAvoirModeDejaUtiliseVenteQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.BonAvoirModeDejaUtilise;
                            QuestionRc = CSTRights.BonAvoirModeDejaUtiliseQuestion;
                        }
                        break;
                    // AddBon assigns this combination to Ticket_Restaurant vouchers. Vente picks
                    // the silent-exchange variant.
                    case ComportementReglement.BonRetour_ModeDéjàUtilisé_TicketRestaurant:
                        if ((ComportementReglement & ComportementReglement.Vente) == ComportementReglement.Vente)
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseTicketRestaurantRenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.ModeDejaUtiliseTicketRestaurantRenduEchangeSilenceFacultatifQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.ModeDejaUtiliseTicketRestaurant;
                            QuestionRc = CSTRights.ModeDejaUtiliseTicketRestaurantQuestion;
                        }
                        break;
                    // Any combination not listed, including zero, gets the wallet rights.
                    // RenduMonnaie picks the exchange variant.
                    default:
                        if ((ComportementReglement & ComportementReglement.RenduMonnaie) == ComportementReglement.RenduMonnaie)
                        {
                            DroitRc = CSTRights.ModePortMonnaieRenduEchangeSilenceFacultatif;
                            QuestionRc = CSTRights.ModePortMonnaieRenduEchangeSilenceFacultatifQuestion;
                        }
                        else
                        {
                            DroitRc = CSTRights.ModePortMonnaie;
                            QuestionRc = CSTRights.ModePortMonnaieQuestion;
                        }
                        break;
                }
        }

        /// <summary>
        /// Looks up a voucher by its number and builds the matching payment without blocking the
        /// sale window. The method returns at once. The voucher and the payment reach
        /// OVentes_BonTraitmentComplete later, as a two-element array.
        /// </summary>
        public void AddBon(string No_Bon)
        {
            // A new Traitment is created for each call, so each voucher number gets its own lookup
            // and its own completion call.
            Traitment Traitment = new Traitment();
            Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                                       {
                                           // The reader is given the Traitment's context data,
                                           // which is how the raw handler receives the values
                                           // passed to BeginExecute.
                                           SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions)
                                                                    {
                                                                        ContextData = Source.ContextData
                                                                    };
                                           Reader.RawTraitement += delegate(SQLDirectReader Reader2)
                                                                   {
                                                                       // The voucher is built from the number passed as the
                                                                       // first context value. The sale date is the second
                                                                       // value.
                                                                       TBon Bon = TBon.CreateOnBon((string)Reader2.ContextDatas[0], Reader2);
                                                                       // A voucher type not listed leaves the behaviour at
                                                                       // 0, which _DroitReglement maps to the wallet
                                                                       // rights.
                                                                       ComportementReglement CTypeReglement = 0;
                                                                       // Only five voucher types are mapped. Each gets the
                                                                       // BonRetour_ModeDéjàUtilisé combination for its
                                                                       // kind, and the Vente flag is supplied separately to
                                                                       // CreateOnCR.
                                                                       switch (Bon.Type_Bon)
                                                                       {
                                                                           case TType_Bon.BonCadeaux:
                                                                               CTypeReglement = ComportementReglement.BonRetour_ModeDéjàUtilisé_Rendu;
                                                                               break;
                                                                           case TType_Bon.ChequeCadeaux:
                                                                               CTypeReglement = ComportementReglement.BonRetour_ModeDéjàUtilisé_Chèque;
                                                                               break;
                                                                           case TType_Bon.Arrhes:
                                                                               CTypeReglement = ComportementReglement.BonRetour_ModeDéjàUtilisé_Arrhes;
                                                                               break;
                                                                           case TType_Bon.Avoir:
                                                                               CTypeReglement = ComportementReglement.BonRetour_ModeDéjàUtilisé_Avoir;
                                                                               break;
                                                                           case TType_Bon.Ticket_Restaurant:
                                                                               CTypeReglement = ComportementReglement.BonRetour_ModeDéjàUtilisé_TicketRestaurant;
                                                                               break;
                                                                       }

                                                                       // The payment is created as a sale using the
                                                                       // voucher's behaviour, and is returned together with
                                                                       // the voucher for _AddBon.
                                                                       TReglement Reglement = TReglement.CreateOnCR(CTypeReglement, ComportementReglement.Vente, (DateTime)Reader2.ContextDatas[1], Reader2);
                                                                       Reader2.ContextReturnData = new object[]
                                                                                                   {
                                                                                                       Bon, Reglement
                                                                                                   };
                                                                   };
                                           // Execute runs the raw handler above. Its result is
                                           // then copied up, because the completion handler reads
                                           // the result from the Traitment and not from the
                                           // reader.
                                           Reader.Execute(Source);
                                           Source.ContextReturnData = Reader.ContextReturnData;
                                       };
            // The completion handler is attached before BeginExecute, so it is already in place
            // when the background work ends.
            Traitment.TraitmentComplete += OVentes_BonTraitmentComplete;
            // The arguments after the owner form become the context values: No_Bon first and
            // InfoVente.Date_Vte second. This order matches the string and DateTime casts in the
            // raw handler; swapping the arguments would make those casts fail.
            Traitment.BeginExecute(_FenetreVente.GetForm(), No_Bon, InfoVente.Date_Vte);
        }

        /// <summary>
        /// Tells whether the voucher's code is already on a payment line of the current debit. Only
        /// the codes are compared, so the same voucher cannot be entered twice in one debit.
        /// </summary>
        private bool _BonDejaSaisie(TBon bon)
        {
            bool res = false;

            // The loop stops at the first match, and an empty ModRegs list gives false. Lines
            // whose BonRetour does not report ReadOk are skipped, which keeps payment lines that
            // are not vouchers out of the comparison.
            foreach (TModReg l in _DebitEncours.ModRegs)
            {
                // Lines marked deleted are skipped, so a voucher removed from the debit can be
                // entered again.
                if (l.Quarantaine != TypeQuarantaine.Enable && l.BonRetour.ReadOk() && l.BonRetour.Code.Code == bon.Code.Code)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns true only when the voucher passes every check with no question asked. The checks
        /// run in order: currency, then already returned, then expired or deleted, and the first
        /// one that fails decides. A Yes answer goes to _ControleBon, which returns false, so an
        /// overridden voucher is added later by the authorisation callback and not by the caller.
        /// </summary>
        private bool _ControleValiditer(TBon bon, TModReg ModReg)
        {
            // A voucher in another currency is refused outright, with no override.
            if (bon.No_Monnaies != InfoVente.No_Monnaies)
            {
                // The dialog has only an OK button, so the user cannot override a currency
                // mismatch.
                MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Le bon sélectionné n'est pas dans la même monnaie que la journée de ventes. Il est impossible de le sélectionner"), LoadPack.Translate("Bon erroné !"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // A voucher already returned, or expired or deleted, can still be accepted, but only
            // after confirmation and a supervisor right.
            if (bon.N_Retour != 0)
            {
                // The default button is No, so the dialog refuses the voucher unless Yes is
                // chosen. The message shows the voucher's formatted barcode and its Date_Retour as
                // a short date.
                if (MessageBox.Show(_FenetreVente.GetForm(), LoadPack.StringFormat("Le bon [{0}] a déjà été retourné à la date du : {1:d}.\nSouhaitez-vous l'accepter quand même ?", FormatString.FormatageCodeBarre(bon.Code.Code), bon.Date_Retour), LoadPack.Translate("Bon périmé !"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    return _ControleBon(bon, ModReg);
                }
                return false;
            }
            // A MinValue validity date means no expiry date is set.
            if ((bon.Date_Validite != DateTime.MinValue && bon.Date_Validite < InfoVente.Date_Vte) || bon.Quarantaine == TypeQuarantaine.Enable)
            {
                // Example: a voucher valid until the 10th of a month, scanned on a sale dated the
                // 11th, triggers this prompt. One valid until the 11th does not, because the test
                // is strictly less-than. A quarantined voucher is prompted whatever its date.
                if (MessageBox.Show(_FenetreVente.GetForm(), LoadPack.StringFormat("Le bon [{0}] était valable jusqu'au {1:d} ou a été supprimé.\nSouhaitez-vous l'accepter quand même ?", FormatString.FormatageCodeBarre(bon.Code.Code), bon.Date_Validite), LoadPack.Translate("Bon périmé !"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    return _ControleBon(bon, ModReg);
                }
                return false;
            }
            // Reached only when the currency matches, the voucher was never returned, and it is
            // neither expired nor quarantined.
            return true;
        }

        /// <summary>
        /// Starts the authorisation request for an expired or already returned voucher. It passes a
        /// MsgLogin built from the till, the store code and the sale date, so the request is tied
        /// to the current sale day.
        /// </summary>
        private bool _ControleBon(TBon bon, TModReg ModReg)
        {
            // The same MsgLogin object is passed both as the login context and as the second
            // callback argument. This lets _ValideControlBon read the profile filled in during
            // authorisation.
            MsgLogin msg = new MsgLogin() { Caisse = InfoVente.Caisse, CodeMagasin = InfoVente.Code_Magasin, Date = InfoVente.Date_Vte, Nofication = true };
            // CautionBon must be granted. On success _ValideControlBon receives ModReg and msg as
            // its parameters, in that order.
            VBVerrou.Autorisation(CSTRights.Autorisation_BonPerime, CSTRights.Question_BonPerime, _FenetreVente.GetForm(), msg, _ValideControlBon, ModReg, msg);
            // Always returns false. When the right is granted, the voucher is added later by the
            // callback, not by the caller.
            return false;
        }

        /// <summary>
        /// Callback run when the authorisation is granted. The parameters must arrive in the order
        /// _ControleBon passes them, the payment line first and the MsgLogin second, or the casts
        /// fail.
        /// </summary>
        private void _ValideControlBon(params object[] parametre)
        {
            TModReg _ModReg = (TModReg)parametre[0];
            MsgLogin Log = (MsgLogin)parametre[1];
            // The profile that granted the right is recorded on the payment line.
            _ModReg.No_Profil = Log.No_Profil;
            // Adds the line through the same path used for any accepted voucher, so the display
            // and the check for a zero balance run here too.
            _TraitementBon((TModReg)parametre[0]);
        }

        /// <summary>
        /// Adds a voucher payment line to the debit, refreshes the display, and offers to close the
        /// sale when nothing is left to pay. It then loads the voucher's member as customer if no
        /// card is set yet.
        /// </summary>
        private void _TraitementBon(TModReg ModReg)
        {
            // The line is added before AfficheDebit, so the redraw and the total computed below
            // both include it.
            _DebitEncours.ModRegs.Add(ModReg);
            _FenetreVente.ControlRecherche.Focus();
            _FenetreVente.ListReglement.SelectReference = ModReg;
            _FenetreVente.ListReglement.ActiveFocus = false;
            AfficheDebit(_DebitEncours);

            // _DebitEncours was already used above, so this null test never changes the outcome.
            if (_DebitEncours != null) //affichage du Total Dû
            {
                // Example: items of 50 and 20 with a live voucher line of 70 give a total of 0. A
                // quarantined line, whether item or payment, is left out of the sum.
                if (_DebitEncours.DetVtes.Count != 0 || _DebitEncours.ModRegs.Count != 0)
                {
                    decimal TotalDebit = 0;
                    foreach (TDetVte l in _DebitEncours.DetVtes)
                    {
                        if (l.Quarantaine != TypeQuarantaine.Enable)
                            TotalDebit += l.PVT;
                    }
                    //décompte des règlements
                    foreach (TModReg l in _DebitEncours.ModRegs)
                    {
                        if (l.Quarantaine != TypeQuarantaine.Enable) TotalDebit -= l.Rg;
                    }
                    // At zero, FinTransaction is written into the search box, which is then
                    // focused with its text selected.
                    if (TotalDebit == 0 && _FenetreVente.ControlRecherche.Focused && !EnModif)
                    {
                        _FenetreVente.ValeurRecherche = FinTransaction;
                        _FenetreVente.ControlRecherche.Focus();
                        _FenetreVente.ControlRecherche.SelectAll();
                    }
                }
            }
            // The voucher's member is loaded only when no card is set yet. Both the empty string
            // and the "%nil%" marker count as no member.
            if (InfoVente.Carte == null && ModReg.BonRetour != null && ModReg.BonRetour.No_Membre != "" && ModReg.BonRetour.No_Membre != "%nil%")
            {
                // ChangeClient runs in the background, so the customer and the card are set only
                // after this method has returned.
                ChangeClient(ModReg.BonRetour.No_Membre);
            }
        }

        /// <summary>
        /// Checks an internal prepaid card before using it as payment. A background step reads
        /// three criterion-mode flags and whether the card query returns a row. A found card leads
        /// to _AddReglementCarteInterne, and any other outcome ends in a message. The method
        /// returns before any of this is applied.
        /// </summary>
        public void AddCarteInterne(RetourCarteInterne CarteInterne)
        {
            // Only a card that has not been sold as such is used to pay here. A card marked Vendue
            // goes through the password check instead.
            if (!CarteInterne.Vendue)//carte valide?
            {
                // The card's parameter number must exist in DicParam. _AddReglementCarteInterne
                // later indexes DicParam with the same key and relies on this check.
                if (_CartePrePayee.DicParam.ContainsKey(CarteInterne.No_CP_Param))//paramétrage de la carte valide?
                {
                    // Convert.ToInt64 turns the parameter's No_Critmod into the criterion number
                    // used for the second read and also passed as the Traitment's context value.
                    long no_critmod = Convert.ToInt64(_CartePrePayee.DicParam[CarteInterne.No_CP_Param].No_Critmod);
                    Traitment _Traitment = new Traitment();
                    _Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                                                 {
                                                     // As in the other lookups, the reader takes the
                                                     // Traitment's context data.
                                                     SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions) { ContextData = Source.ContextData};
                                                     Reader.RawTraitement += delegate(SQLDirectReader Reader2)
                                                                             {
                                                                                 List<object> MyReturn = new List<object>();
                                                                                 
                                                                                 #region critere mode precode
                                                                                 // Criterion mode 6 is read as a boolean column. A
                                                                                 // NULL value counts as false, so the result list
                                                                                 // always gets one entry per criterion.
                                                                                 TCriteres_Modes CritModPrecode = new TCriteres_Modes {No_Critmod = 6/*precode*/};
                                                                                 // Each of the three reads adds exactly one boolean.
                                                                                 // This fixes the positions in MyReturn that the
                                                                                 // completion handler relies on: criterion 6 first,
                                                                                 // the card's own criterion second, criterion 51
                                                                                 // third.
                                                                                 switch (Reader2.Read<Enum_Boolean_1NULL>(CritModPrecode, 1))
                                                                                 {
                                                                                     case Enum_Boolean_1NULL._1: 
                                                                                         MyReturn.Add(true);
                                                                                         break;
                                                                                     
                                                                                     case Enum_Boolean_1NULL.NULL:
                                                                                     case Enum_Boolean_1NULL._0:
                                                                                         MyReturn.Add(false);
                                                                                         break;
                                                                                 }
                                                                                 #endregion
                                                                                 #region critère mode paiement carte interne
                                                                                 // The criterion number comes from the card's
                                                                                 // parameter set, read before the background work
                                                                                 // starts.
                                                                                 TCriteres_Modes CritModCarteInterne = new TCriteres_Modes { No_Critmod = no_critmod };
                                                                                 // This criterion number is the only one of the three
                                                                                 // that is not fixed; it is captured from the
                                                                                 // enclosing method.
                                                                                 switch (Reader2.Read<Enum_Boolean_1NULL>(CritModCarteInterne, 1))
                                                                                 {
                                                                                     case Enum_Boolean_1NULL._1:
                                                                                         MyReturn.Add(true);
                                                                                         break;

                                                                                     case Enum_Boolean_1NULL.NULL:
                                                                                     case Enum_Boolean_1NULL._0:
                                                                                         MyReturn.Add(false);
                                                                                         break;
                                                                                 }
                                                                                 #endregion
                                                                                 #region critere mode solde
                                                                                 // Criterion mode 51 is read the same way, giving the
                                                                                 // third entry of the result list.
                                                                                 TCriteres_Modes critMod = new TCriteres_Modes {No_Critmod = 51/*Solde*/};
                                                                                 switch (Reader2.Read<Enum_Boolean_1NULL>(critMod, 1))
                                                                                 {
                                                                                     case Enum_Boolean_1NULL._1:
                                                                                         MyReturn.Add(true);
                                                                                         break;

                                                                                     case Enum_Boolean_1NULL.NULL:
                                                                                     case Enum_Boolean_1NULL._0:
                                                                                         MyReturn.Add(false);
                                                                                         break;
                                                                                 }
                                                                                 #endregion
                                                                                 
                                                                                 bool CarteTrouvee = false;
                                                                                 // Loops until either one row is found or the reader
                                                                                 // reports end of data, so CarteTrouvee is true as
                                                                                 // soon as the query returns at least one row.
                                                                                 for (;;)
                                                                                 {
                                                                                    // ReadNext returning true is enough to count the
                                                                                    // card as found; the row's contents are not read
                                                                                    // here.
                                                                                    if (Reader2.ReadNext())
                                                                                    {
                                                                                         CarteTrouvee = true;
                                                                                         break;
                                                                                    }
                                                                                         
                                                                                 // LastEOF ends the loop when no row was read,
                                                                                 // leaving CarteTrouvee false.
                                                                                 if (Reader2.LastEOF)
                                                                                     break;
                                                                                 }
                                                                                 // The found flag is appended last, after the three
                                                                                 // criteria, giving a four-element array.
                                                                                 MyReturn.Add(CarteTrouvee);
                                                                                 Reader2.ContextReturnData = MyReturn.ToArray();
                                                                             };
                                                     Reader.Execute(Source);
                                                     Source.ContextReturnData = Reader.ContextReturnData;
                                                 };
                    // Runs once the background work ends. It uses the CarteInterne captured from
                    // AddCarteInterne, so the card that is added is the one that was checked.
                    _Traitment.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                                                     {
                                                         // On error nothing is shown and the card is not
                                                         // added; the ref ExceptionHandled flag is left
                                                         // unchanged.
                                                         if (Error == null)
                                                         {
                                                             // A Retour of any other length fails the first test,
                                                             // fails the length test in the else branch, and ends
                                                             // with the message.
                                                             object[] Retour = (object[])Source.ContextReturnData;
                                                             // Retour must hold four booleans: precode criterion,
                                                             // card payment criterion, balance criterion, card
                                                             // found. If all three criteria are set, the card is
                                                             // accepted only when found.
                                                             if (Retour.Length == 4 && (bool)Retour[0] && (bool)Retour[1] && (bool)Retour[2])
                                                             {
                                                                 // Example: flags true, true, true, false refuse the
                                                                 // card with the message; true, true, true, true add
                                                                 // it.
                                                                 if ((bool)Retour[3])
                                                                 {
                                                                     _AddReglementCarteInterne(CarteInterne);
                                                                 }
                                                                 else
                                                                 {
                                                                     MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("La carte ne peut pas etre crédité ou le mode de règlement mal paramétré"), LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                                 }
                                                             }
                                                             else
                                                             {
                                                                 // When the criteria are not all set, the card is
                                                                 // still accepted if it was found. Either way a
                                                                 // missing card shows the same message.
                                                                 if (Retour.Length == 4 && (bool)Retour[3])
                                                                 {
                                                                     // Example: true, false, true, true reaches this line
                                                                     // and adds the card. With four entries, both
                                                                     // branches end on Retour[3] alone: a found card is
                                                                     // added whatever the three criteria, and a missing
                                                                     // card shows the same message.
                                                                     _AddReglementCarteInterne(CarteInterne);
                                                                 }else
                                                                 {
                                                                 MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("La carte ne peut pas etre crédité ou le mode de règlement mal paramétré"), LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                                 }
                                                             }
                                                         }
                                                     };
                    // The work is owned by the sale window. AddCarteInterne returns at this point,
                    // before the card is checked or added.
                    _Traitment.BeginExecute(_FenetreVente.GetForm(), no_critmod);
                }
                else
                {
                    // An unknown card parameter aborts with an exception rather than a message
                    // box.
                    throw new UEG_Exception(16777363);
                }
            }
            else
            {
                // For a card marked Vendue, the password check is left to _CartePrePayee, with the
                // sale date and the store number. Nothing further happens in this method.
                _CartePrePayee.ControlDuMotDePasse(_FenetreVente.GetForm(), CarteInterne, InfoVente.Date_Vte, InfoVente.No_Magasin);
            }
        }

        /// <summary>
        /// Builds a prepaid-card payment line from the card and from the InfoVente.ReglementCPP
        /// template, caps it at the amount due, adds it to the debit and refreshes the display. A
        /// card already present on a live line is refused before anything is built.
        /// </summary>
        private void _AddReglementCarteInterne(RetourCarteInterne CarteInterne)
        {
            foreach (TModReg l in _DebitEncours.ModRegs)
            {
                // A card already used in this debit, on a line not deleted, is refused, so one
                // card cannot pay twice in the same sale.
                if (l.Quarantaine != TypeQuarantaine.Enable && l.No_CP_Carte == CarteInterne.No_CP_Carte)
                {
                    MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("La carte pré-payée est déjà utilisé dans ce débit"), LoadPack.Translate("Carte pré-payée ignorée"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // The prepaid-card payment template is cloned, so changes made to this line do not
            // touch InfoVente.ReglementCPP.
            TReglement TReg = (TReglement)InfoVente.ReglementCPP.Clone();
            TModReg _ModeReglement = new TModReg();
            _ModeReglement.SetReglement(TReg);
            // The card's number, parameter, value and barcode are copied onto the line.
            // SetCp_Param takes the DicParam entry for the same parameter number that
            // AddCarteInterne checked.
            _ModeReglement.No_CP_Carte = CarteInterne.No_CP_Carte;
            // No_LigVte takes the debit's internal number, which ties this payment line to the
            // current debit.
            _ModeReglement.No_LigVte = _DebitEncours.No_Interne;
            _ModeReglement.CP_Carte.No_Cp_Param = CarteInterne.No_CP_Param;
            _ModeReglement.CP_Carte.Valeur = CarteInterne.Valeur;
            _ModeReglement.CP_Carte.CodeBarre.Code = CarteInterne.Code;
            _ModeReglement.CP_Carte.SetCp_Param(_CartePrePayee.DicParam[CarteInterne.No_CP_Param]);
            // The amount applied is the lower of the amount due and the card value. Example: 30
            // due on a card worth 50 gives Rg = 30; 80 due gives Rg = 50.
            if (_TotalDebit <= CarteInterne.Valeur)
                _ModeReglement.Rg = _TotalDebit;
            else
                _ModeReglement.Rg = CarteInterne.Valeur;
            // The cap above uses the field _TotalDebit as it stood before this call, while the
            // block below recomputes a local total that includes the new line. Example: with 30
            // due and a card worth 50, Rg is 30 and the local total becomes 0.
            _DebitEncours.ModRegs.Add(_ModeReglement);
            _FenetreVente.ControlRecherche.Focus();
            _FenetreVente.ListReglement.SelectReference = _ModeReglement;
            _FenetreVente.ListReglement.ActiveFocus = false;
            AfficheDebit(_DebitEncours);

            if (_DebitEncours != null) //affichage du Total Dû
            {
                if (_DebitEncours.DetVtes.Count != 0 || _DebitEncours.ModRegs.Count != 0)
                {
                    // The amount due is recomputed from the lines. Example: items 40 + 25 less
                    // payments 65 gives 0, which puts the end-of-transaction value into the search
                    // box.
                    decimal TotalDebit = 0;
                    foreach (TDetVte l in _DebitEncours.DetVtes)
                    {
                        if (l.Quarantaine != TypeQuarantaine.Enable)
                            TotalDebit += l.PVT;
                    }
                    //décompte des règlements
                    foreach (TModReg l in _DebitEncours.ModRegs)
                    {
                        if (l.Quarantaine != TypeQuarantaine.Enable) TotalDebit -= l.Rg;
                    }
                    // The sale is only offered for closing when the search control has focus and
                    // the sale is not being edited.
                    if (TotalDebit == 0 && _FenetreVente.ControlRecherche.Focused && !EnModif)
                    {
                        _FenetreVente.ValeurRecherche = FinTransaction;
                        _FenetreVente.ControlRecherche.Focus();
                        _FenetreVente.ControlRecherche.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the sale's seller. The number travels as ContextData through
        /// Traitment_TraitmentProc_ChangeVendeur and readChangeVendeur_RawTraitement, and the
        /// LVendeur read back is applied in Traitment_TraitmentCompleteChangeVendeur.
        /// </summary>
        public void ChangeVendeur(string No_Vendeur)
        {
            Traitment _Traitment = new Traitment();
            _Traitment.TraitmentProc += Traitment_TraitmentProc_ChangeVendeur;
            _Traitment.TraitmentComplete += Traitment_TraitmentCompleteChangeVendeur;
            // ContextData is set before BeginExecute, because the background step passes it on to
            // the reader as the seller number.
            _Traitment.ContextData = No_Vendeur;
            _Traitment.BeginExecute(_FenetreVente.GetForm());
        }

        /// <summary>
        /// On error the current seller is kept and nothing is shown.
        /// </summary>
        void Traitment_TraitmentCompleteChangeVendeur(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // The seller read in the background replaces the current one only when no error
                // occurred.
                InfoVente.Vendeur = (LVendeur)Source.ContextReturnData;
                // InformationHtml is called only after the seller has been assigned, so it sees
                // the new value.
                InformationHtml();
            }
        }

        void Traitment_TraitmentProc_ChangeVendeur(Traitment Source, ProgressStats Stats)
        {
            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions) { ContextData = Source.ContextData };
            Reader.RawTraitement += readChangeVendeur_RawTraitement;
            Reader.Execute(Source);
            // The completion handler reads the seller from the Traitment, so the reader's result
            // is copied up here.
            Source.ContextReturnData = Reader.ContextReturnData;
        }

        void readChangeVendeur_RawTraitement(SQLDirectReader Reader)
        {
            // The seller number travels as the reader's context data.
            LVendeur Vendeur = LVendeur.CreateOnVendeur(Reader.ContextData as string, Reader);
            // The LVendeur becomes the reader's result, which
            // Traitment_TraitmentProc_ChangeVendeur then passes on to the Traitment.
            Reader.ContextReturnData = Vendeur;
        }

        /// <summary>
        /// Same flow as ChangeClient, but the cards are looked up by a customer family number. Both
        /// methods share Traitment_TraitmentCompleteClient and the three-slot result array.
        /// </summary>
        public void ChangeFamilleClient(string No_FamilleClient)
        {
            Traitment _Traitment = new Traitment();
            _Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                                        {
                                            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions) {ContextData = Source.ContextData};
                                            Reader.RawTraitement += delegate(SQLDirectReader Reader2)
                                                                    {
                                                                        // LCartes.CreateToFamilleClient looks up the cards
                                                                        // by the family number passed in ContextData; the
                                                                        // other two slots are filled later by _Compte.
                                                                        LCartes _Cartes = LCartes.CreateToFamilleClient(Reader2.ContextData as string, Reader2);
                                                                        Reader2.ContextReturnData = new object[]
                                                                                                    {
                                                                                                        _Cartes, null, null
                                                                                                    };
                                                                        // The array is assigned before _Compte runs. The
                                                                        // completion handler expects all three slots to
                                                                        // exist and treats null as absent.
                                                                        _Compte(Reader2);
                                                                    };
                                            // Reader.ContextReturnData is copied to
                                            // Source.ContextReturnData here, as in
                                            // ChangeClient, so Traitment_TraitmentCompleteClient
                                            // reads the reader's result.
                                            Reader.Execute(Source);
                                            Source.ContextReturnData = Reader.ContextReturnData;

                                        };
            _Traitment.TraitmentComplete += Traitment_TraitmentCompleteClient;
            _Traitment.ContextData = No_FamilleClient;
            _Traitment.BeginExecute(_FenetreVente.GetForm());
        }

        /// <summary>
        /// Loads the cards of a member number in the background. _TraitementBon calls it when a
        /// voucher names a member and no card is set yet.
        /// </summary>
        public void ChangeClient(string No_Membre)
        {
            Traitment _Traitment = new Traitment();
            _Traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                                        {
                                            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions) { ContextData = Source.ContextData };
                                            Reader.RawTraitement += delegate(SQLDirectReader Reader2)
                                                                    {
                                                                        // The member number comes from the Traitment's
                                                                        // ContextData, set before BeginExecute.
                                                                        LCartes _Cartes = LCartes.CreateOnMembre(Reader2.ContextData as string, Reader2);
                                                                        Reader2.ContextReturnData = new object[]
                                                                                                    {
                                                                                                        _Cartes, null, null
                                                                                                    };
                                                                        _Compte(Reader2);
                                                                    };
                                            Reader.Execute(Source);
                                            Source.ContextReturnData = Reader.ContextReturnData;
                                        };
            _Traitment.TraitmentComplete += Traitment_TraitmentCompleteClient;
            // Set before BeginExecute so that the background step can read it.
            _Traitment.ContextData = No_Membre;
            _Traitment.BeginExecute(_FenetreVente.GetForm());
        }

        /// <summary>
        /// Applies the customer that was looked up. It sets the accounts and vouchers from slots 1
        /// and 2, then sorts the cards and picks one. On error, InfoVente is left as it was.
        /// </summary>
        void Traitment_TraitmentCompleteClient(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Slot 0 holds the cards, slot 1 the accounts and slot 2 the vouchers. A null slot
                // clears the matching InfoVente value.
                var ListeCartes = (LCartes)((object[])Source.ContextReturnData)[0];
                if (((object[])Source.ContextReturnData)[1] != null)
                    InfoVente.OComptes = (OComptes)(((object[])Source.ContextReturnData)[1]);
                else
                    InfoVente.OComptes = null;
                if (((object[])Source.ContextReturnData)[2] != null)
                    InfoVente.OBons = (OBons)(((object[])Source.ContextReturnData)[2]);
                else
                    InfoVente.OBons = null;
                // Example: a store card valid until a date after the sale goes to MagasinCarte,
                // and a store card whose date is before the sale goes to ListExpire. A card whose
                // type is not linked to this store goes to MagasinCarteExpire.
                List<LCarte> ListExpire = new List<LCarte>();
                List<LCarte> MagasinCarte = new List<LCarte>();
                List<LCarte> MagasinCarteExpire = new List<LCarte>();
                // Cards are sorted into three groups: valid for this store, expired for this
                // store, and not linked to this store at all. The groups are tried in that order.
                foreach (LCarte l in ListeCartes)
                {
                    // The store test comes first. A store card with Date_Validite at MinValue,
                    // meaning no expiry, fails the expiry test and counts as valid.
                    if (l.TypeCarte.CarteMagasins.MagasinExist(InfoVente.No_Magasin))
                    {
                        if (l.Date_Validite < InfoVente.Date_Vte && l.Date_Validite != DateTime.MinValue/*utile uniquement dans le cas ou l'on peut rechercher les cartes expirés*/)
                            ListExpire.Add(l);
                        else
                            MagasinCarte.Add(l);
                    }
                    else
                    {
                        // Despite its name, this list holds cards whose type is not linked to this
                        // store, whatever their date.
                        MagasinCarteExpire.Add(l);
                    }
                }
                // Exactly one card in a group is taken directly. Several cards open a selection
                // window, and nothing happens until the user picks one.
                if (MagasinCarte.Count == 1)
                {
                    // _NouvelleCarte must run before InfoVente.Carte is read, because the next
                    // line dereferences the card it sets.
                    _NouvelleCarte(MagasinCarte[0]);
                    // The member is taken from the card that _NouvelleCarte has just set.
                    InfoVente.Membre = InfoVente.Carte.Membre;
                    InformationHtml();
                    // Each path that picks a card ends by switching the window to the Vente phase.
                    _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                    return;
                }
                // Two or more valid store cards take priority over expired cards, even if there is
                // only one expired card.
                if (MagasinCarte.Count > 1)
                {
                    // Affichage d'un écran de choix de carte a prendre pour l'utilisteur
                    AmbiguiteCarte choix = new AmbiguiteCarte(MagasinCarte);
                    // The handler repeats the single-card steps for the card chosen. Only a raised
                    // EventSelect applies a card.
                    choix.EventSelect += delegate(object sender, AmbiguiteCarte.EventArgsCarte e)
                                         {
                                             _NouvelleCarte(e.Parametre);
                                             InfoVente.Membre = InfoVente.Carte.Membre;
                                             InformationHtml();
                                             _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                                         };
                    // The window is non-modal. The method returns at once and the selection
                    // handler finishes the change of phase.
                    choix.ShowOwned(_FenetreVente.GetForm());
                    return;
                }
                // Expired store cards are tried only when no valid store card exists.
                if (ListExpire.Count == 1)
                {
                    _NouvelleCarte(ListExpire[0]);
                    InfoVente.Membre = InfoVente.Carte.Membre;
                    InformationHtml();
                    _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                    return;
                }
                if (ListExpire.Count > 1)
                {
                    // Affichage d'un écran de choix de carte a prendre pour l'utilisteur
                    AmbiguiteCarte choix = new AmbiguiteCarte(ListExpire);
                    choix.EventSelect += delegate(object sender, AmbiguiteCarte.EventArgsCarte e)
                                         {
                                             _NouvelleCarte(e.Parametre);
                                             InfoVente.Membre = InfoVente.Carte.Membre;
                                             InformationHtml();
                                             _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                                         };

                    choix.ShowOwned(_FenetreVente.GetForm());
                    return;
                }
                // Cards not linked to this store are used only when neither store group has any
                // card.
                if (MagasinCarteExpire.Count == 1)
                {
                    _NouvelleCarte(MagasinCarteExpire[0]);
                    InfoVente.Membre = InfoVente.Carte.Membre;
                    InformationHtml();
                    _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                    return;
                }
                // With no card in any group, the customer is left unchanged.
                if (MagasinCarteExpire.Count > 1)
                {
                    // Affichage d'un écran de choix de carte a prendre pour l'utilisteur
                    AmbiguiteCarte choix = new AmbiguiteCarte(MagasinCarteExpire);
                    choix.EventSelect += delegate(object sender, AmbiguiteCarte.EventArgsCarte e)
                                         {
                                             _NouvelleCarte(e.Parametre);
                                             InfoVente.Membre = InfoVente.Carte.Membre;
                                             InformationHtml();
                                             _FenetreVente.ChangementDePhase(PhaseDeVente.Vente);
                                         };

                    // This is the last group, so no return is needed; the method ends here in
                    // every case.
                    choix.ShowOwned(_FenetreVente.GetForm());
                }
            }
        }
        #endregion
    }
}
