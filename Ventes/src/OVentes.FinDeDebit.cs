/*
 * Checks the sale being entered and, if it passes, starts its final save as a background
 * Traitment. FinDeDebit first runs blocking checks: the lock, an empty or unbalanced debit, a
 * due-date payment, an unjustified non-returned discount, and the loyalty points balance. It then
 * takes a clone of the debit and builds on it the gift vouchers, the updated card counters and the
 * vouchers issued by payment lines. It packs these into the Traitment context and, when prices
 * were changed, asks for authorization before _ControleSoldeFT. TraitmentFt_TraitmentProc runs the
 * data work on that context, and TraitmentFt_Canceling unlocks input again.
 */
using System;


namespace Ventes
{
	using System.Threading;
	using System.Windows.Forms;
	using LanveTo;
	using ObnoTor;
	using DesignProgress;
	using GestionBase;
	using GestionBase.Carte;
	using GestionBase.ClassWrite;
    using JaldaNex;
	using Listes;
	using LienSGBDM;
	using LoadResources;
	using NetworkLayer;
	using RepClient;
	using RepCommon;
	using RepGestionBase;
	using RepGestionBase.Utilitaire;
	using RepGestionSQL;
	using Templates;
	using TemplateObjet;
	using TemplateObjet.ParamsControl;
	using TemplateObjet.ParamsControl.TypeParametre;
	using VReport;
	using Parametre;
	using MessageLog = RepGestionBase.Utilitaire.MessageLog;

	public partial class OVentes
	{
        public bool FinDeDebit()
        {
            TModReg reglementNonRendu;
            // While _Verrou is set, nothing is checked or started and the method returns false.
            if (this._Verrou)
            {
                return false;
            }
            // A debit with neither sale lines nor payment lines cannot be closed, so the hot spot
            // on the search control is shown and false is returned.
            if ((this._DebitEncours.DetVtes.Count == 0) && (this._DebitEncours.ModRegs.Count == 0))
            {
                new VCtrlHotSpot(this._FenetreVente.ControlRecherche, 150994987);
                return false;
            }
            // The debit must be fully balanced: any nonzero _TotalDebit, positive or negative,
            // blocks validation.
            if (this._TotalDebit != 0)
            {
                new VCtrlHotSpot(this._FenetreVente.ControlRecherche, 150994987);
                return false;
            }
            // When a due-date payment exists and _MessageFc returns true, validation stops here
            // and returns true.
            if (this._DebitEncours.ModRegs.RechercherReg(ComportementReglement.Echeance) != null && _MessageFc())
            {
                return true;
            }
            // Blocks when all of these hold: there is an active (quarantine Disable) non-returned
            // payment with a nonzero amount, the user lacks Autorisation_ReSansjustificatif, and
            // the debit label is empty. The user is then sent to the note control to enter a
            // justification.
            if ((((reglementNonRendu = this._DebitEncours.ModRegs.RechercherRemise(ComportementReglement.NonRendu)) != null) && (reglementNonRendu.Quarantaine == TypeQuarantaine.Disable)) && ((reglementNonRendu.Rg != 0) && (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(new CSTRights[] { CSTRights.Autorisation_ReSansjustificatif }) && (this._DebitEncours.Libelle == ""))))
            {
                new VCtrlHotSpot(this._FenetreVente.ControlNote, 150995042);
                this._FenetreVente.ControlNote.Focus();
                return true;
            }
            if (this.InfoVente.Carte != null)
            {
                TPoint optionCarte;
                if (this.InfoVente.Carte.TypeCarte.OptionCarte is TPoint)
                {
                    optionCarte = (TPoint)this.InfoVente.Carte.TypeCarte.OptionCarte;
                    // Points balance is the card points plus the debit points, minus each gift's
                    // Point times Qte. For example, card 100 plus debit 20, with a gift of 50
                    // points and Qte 3, gives 120 - 150 = -30. That blocks when the sale lines
                    // total is positive.
                    int soldePoints = this.InfoVente.Carte.N_Point + this._DebitEncours.N_Point;
                    foreach (TLigVte.TInfoCadeaux cadeaux in this._DebitEncours.ListCadeaux.Values)
                    {
                        soldePoints -= cadeaux.Point * cadeaux.Qte;
                    }
                    if ((soldePoints < 0) && ((this.TotalDetVte > 0M)))
                    {
                        new VCtrlHotSpot(this._FenetreVente.ControlRecherche, 150994978);
                        this._FenetreVente.ControlRecherche.Focus();
                        return true;
                    }
                }
                else if (this.InfoVente.Carte.TypeCarte.OptionCarte is TFidelite)
                {
                    // Fidelity cards check only the debit's own FPoint, and deduct only gifts that
                    // carry an article number.
                    int pointsFidelite = this._DebitEncours.FPoint;
                    TFidelite fidelite = (TFidelite)this.InfoVente.Carte.TypeCarte.OptionCarte;
                    foreach (TLigVte.TInfoCadeaux cadeaux in this._DebitEncours.ListCadeaux.Values)
                    {
                        if (cadeaux.No_Article != "")
                        {
                            pointsFidelite -= cadeaux.Point * cadeaux.Qte;
                        }
                    }
                    if ((pointsFidelite < 0) && ((this.TotalDetVte > 0M)))
                    {
                        new VCtrlHotSpot(this._FenetreVente.ControlRecherche, 150994978);
                        this._FenetreVente.ControlRecherche.Focus();
                        return true;
                    }
                }
            }
            // The completion handler depends on EnModif: modification runs get the modification
            // handler, while other runs get the graphic handler and a Canceling handler.
            Traitment trait = new Traitment();
            trait.TraitmentProc += new Traitment.TraitmentEventHandler(this.TraitmentFt_TraitmentProc);
            // Everything below changes i_Lig, the object returned by Clone, and that object is
            // what goes into the Traitment context.
            TLigVte i_Lig = (TLigVte)this._DebitEncours.Clone();
            if (i_Lig.FlagReset)
            {
                i_Lig.AnnuleBonnusCarte();
            }
            if (this.EnModif)
            {
                trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.TraitmentFt_TraitmentComplete_Modification);
            }
            else
            {
                trait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(this.TraitmentFt_TraitmentComplete_GraphicProc);
                trait.Canceling += new EventHandler(this.TraitmentFt_Canceling);
            }
            // Input is locked before the run starts; TraitmentFt_Canceling releases it if the run
            // is cancelled.
            this._Validation = true;
            this._VerrouSaisie(true);
            if (this.InfoVente.Carte != null)
            {
                TPoint optionCarte;
                bool emetBonsCadeaux = false;
                bool cartePoints = false;
                // Point cards emit vouchers according to their Cheque option and enable point
                // deduction. Fidelity cards emit only when Cheque is set and the debit is not
                // flagged Cadeaux.
                if (this.InfoVente.Carte.TypeCarte.OptionCarte is TPoint)
                {
                    optionCarte = (TPoint)this.InfoVente.Carte.TypeCarte.OptionCarte;
                    emetBonsCadeaux = optionCarte.Cheque;
                    cartePoints = true;
                }
                else if (this.InfoVente.Carte.TypeCarte.OptionCarte is TFidelite)
                {
                    TFidelite option = (TFidelite)this.InfoVente.Carte.TypeCarte.OptionCarte;
                    emetBonsCadeaux = option.Cheque && !this._DebitEncours.Cadeaux;
                }
                foreach (TLigVte.TInfoCadeaux cadeaux in this._DebitEncours.ListCadeaux.Values)
                {
                    TBon bon;
                    OptionsBon optionsBon;
                    // Vouchers are emitted only for gifts with an amount and no article number,
                    // when emission is enabled and the debit is not a modification. One TBon is
                    // created per unit, so Qte 2 gives two vouchers.
                    if (((cadeaux.Montant != 0) && (cadeaux.No_Article == "")) && (emetBonsCadeaux && !this._DebitEncours.ModificationDebit))
                    {
                        for (int i = 0; i < cadeaux.Qte; i++)
                        {
                            bon = new TBon
                            {
                                Date_Emis = this.InfoVente.Date_Vte,
                                Libelle = LoadResources.LoadPack.StringFormat("Création sur fidélisation : {0:d}", new object[] { this.InfoVente.Date_Vte }),
                                Montant = cadeaux.Montant,
                                No_Monnaies = this.InfoVente.No_Monnaies,
                                Type_Bon = TType_Bon.BonCadeaux
                            };
                            optionsBon = quaveZa.ParamVente.OptionVente.SelectParamBon(bon.Type_Bon);
                            // A validity date is set only for a positive day count: 30 days gives
                            // the sale date plus 30. Otherwise Date_Validite is left untouched.
                            if (optionsBon.NombreJours > 0)
                            {
                                bon.Date_Validite = this.InfoVente.Date_Vte.AddDays(optionsBon.NombreJours);
                            }
                            bon.SetCarte(this.InfoVente.Carte);
                            bon.No_LigVte = i_Lig.No_Interne;
                            i_Lig.Bons.Add(bon);
                        }
                    }
                    if (cartePoints)
                    {
                        optionCarte = (TPoint)this.InfoVente.Carte.TypeCarte.OptionCarte;
                        // With ResetPoint, N_Point becomes the negated card balance, so adding it
                        // to the card at the counter update yields zero. For example, 80 + (-80) =
                        // 0. Without it, each gift's points times Qte are subtracted.
                        if (!optionCarte.ResetPoint)
                        {
                            i_Lig.N_Point -= cadeaux.Point * cadeaux.Qte;
                        }
                        else
                        {
                            i_Lig.N_Point = -this.InfoVente.Carte.N_Point;
                        }
                    }
                }
            }
            i_Lig.DebitEnAttente = false;
            if (this.InfoVente.Carte != null)
            {
                // The card is cloned and receives this debit's article, visit, points, sales and
                // gift amounts. With no card, the line's card is cleared.
                i_Lig.SetCarte((LCarte)this.InfoVente.Carte.Clone());
                i_Lig.Carte.N_Article += i_Lig.N_Article;
                i_Lig.Carte.N_Passage += i_Lig.N_Passage;
                i_Lig.Carte.N_Point += i_Lig.N_Point;
                i_Lig.Carte.Vente += i_Lig.Vente;
                i_Lig.Carte.Montant_Cadeaux += i_Lig.MontantCadeaux;
            }
            else
            {
                i_Lig.SetCarte(null);
            }
            foreach (TModReg modReg in i_Lig.ModRegs)
            {
                // Payment lines in quarantine Enable are skipped entirely.
                if (modReg.Quarantaine != TypeQuarantaine.Enable)
                {
                    // The mask keeps only the behaviour bits listed. Only the five cases below
                    // act; Echeance, NonRendu and combined values fall through unchanged.
                    switch (modReg.Reglement.ComportementReglement & (ComportementReglement.BonCadeaux | ComportementReglement.BonLavage | ComportementReglement.BonAchat | ComportementReglement.BonRetour | ComportementReglement.Echeance | ComportementReglement.NonRendu | ComportementReglement.Espece))
                    {
                        case ComportementReglement.BonLavage:
                        case ComportementReglement.BonAchat:
                        case ComportementReglement.BonRetour:
                        case ComportementReglement.Espece:
                        case ComportementReglement.BonCadeaux:
                        {
                            // When the payment type is BonAchat, a voucher is issued, and that
                            // takes priority over the return-date stamping below. An existing
                            // issued voucher is reused, so repeated validation does not duplicate
                            // it.
                            if ((modReg.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.BonAchat)
                            {
                                TBon bonEmit;
                                if (modReg.BonEmit != null)
                                {
                                    bonEmit = modReg.BonEmit;
                                }
                                else
                                {
                                    bonEmit = new TBon();
                                }
                                bonEmit.Date_Emis = this.InfoVente.Date_Vte;
                                bonEmit.Libelle = LoadResources.LoadPack.StringFormat("Création Automatique : {0:d}", new object[] { bonEmit.Date_Emis });
                                // The voucher takes the opposite sign of the payment amount: Rg
                                // -25 gives Montant 25.
                                bonEmit.Montant = -modReg.Rg;
                                bonEmit.No_Monnaies = this.InfoVente.No_Monnaies;
                                bonEmit.Quarantaine = TypeQuarantaine.Disable;
                                switch (modReg.Reglement.ComportementReglement & (ComportementReglement.BonCadeaux | ComportementReglement.BonLavage | ComportementReglement.BonAchat | ComportementReglement.BonRetour | ComportementReglement.Echeance | ComportementReglement.NonRendu | ComportementReglement.Espece))
                                {
                                    case ComportementReglement.BonLavage:
                                        bonEmit.Type_Bon = TType_Bon.BonCadeaux;
                                        break;

                                    case ComportementReglement.BonAchat:
                                        bonEmit.Type_Bon = TType_Bon.BonCadeaux;
                                        break;

                                    case ComportementReglement.BonRetour:
                                        bonEmit.Type_Bon = TType_Bon.BonRetour;
                                        break;

                                    case ComportementReglement.BonCadeaux:
                                        bonEmit.Type_Bon = TType_Bon.BonCadeaux;
                                        break;

                                    case ComportementReglement.Espece:
                                        bonEmit.Type_Bon = TType_Bon.Avoir;
                                        break;
                                }
                                OptionsBon optionsBon = quaveZa.ParamVente.OptionVente.SelectParamBon(bonEmit.Type_Bon);
                                if (optionsBon.NombreJours > 0)
                                {
                                    bonEmit.Date_Validite = this.InfoVente.Date_Vte.AddDays(optionsBon.NombreJours);
                                }
                                bonEmit.SetCarte(this.InfoVente.Carte);
                                modReg.SetBonEmis(bonEmit);
                                break;
                            }
                            // For lines whose behaviour includes BonRetour, the return voucher is
                            // stamped with the sale date.
                            if ((modReg.Reglement.ComportementReglement & ComportementReglement.BonRetour) != ComportementReglement.Normal)
                            {
                                modReg.BonRetour.Date_Retour = this.InfoVente.Date_Vte;
                            }
                            break;
                        }
                    }
                }
            }
            // Context order is i_Lig, a static clone of the gift list, then a clone of the seller.
            // TraitmentFt_TraitmentProc hands this array to the reader unchanged.
            trait.ContextData = new object[] { i_Lig, AutoObject.StaticClone(this._DebitEncours.ListCadeaux), this.InfoVente.Vendeur.Clone() };
            bool prixModifie = false;
            bool remiseAppliquee = false;
            foreach (TDetVte vte in i_Lig.DetVtes)
            {
                if (vte.Quarantaine != TypeQuarantaine.Enable)
                {
                    // A price counts as modified only when a saved price exists (nonzero) and
                    // differs from the current one.
                    if ((vte.PV_Sauv != 0) && (vte.PV_Sauv != vte.PV))
                    {
                        prixModifie = true;
                    }
                    // A discount is detected when the undiscounted amount exceeds the line total
                    // in absolute value. For example, PV 10 and QT 3 give 30, which is greater
                    // than a PVT of 27.
                    if (Math.Abs(vte.PV * (decimal)vte.QT_Vte) > Math.Abs(vte.PVT))
                    {
                        remiseAppliquee = true;
                    }
                }
            }
            if (prixModifie)
            {
                MessageLog.MsgLogin login = new MessageLog.MsgLogin
                {
                    Caisse = this.InfoVente.Caisse,
                    CodeMagasin = this.InfoVente.Code_Magasin,
                    Date = this.InfoVente.Date_Vte,
                    Nofication = true
                };
                // Changed prices need Autorisation_ModifPVU. ValidationPVU continues on approval
                // and _CancelVente runs on cancel, both receiving this array. If Autorisation
                // returns false, the hot spot on the search control is shown.
                if (!VBVerrou.Autorisation(CSTRights.Autorisation_ModifPVU, CSTRights.Question_ModifPVU, this._FenetreVente.GetForm(), login, new TemplateDelegateP<object>(this.ValidationPVU), new TemplateDelegateP<object>(this._CancelVente), new object[] { trait, remiseAppliquee, login, i_Lig }))
                {
                    new VCtrlHotSpot(this._FenetreVente.ControlRecherche, 150994973);
                }
            }
            else
            {
                // Without price changes, the balance check and launch go straight to
                // _ControleSoldeFT.
                this._ControleSoldeFT(remiseAppliquee, trait, i_Lig);
            }
            // False is also returned once the save has been launched or handed to the
            // authorization step.
            return false;
        }

        private void TraitmentFt_Canceling(object sender, EventArgs e)
        {
            // The unlock is posted to the form with BeginInvoke so it runs on the form's UI thread
            // without blocking the caller.
            this._FenetreVente.GetForm().BeginInvoke(new ThreadStart(delegate {
                this._VerrouSaisie(false);
            }));
        }

        /// <summary>
        /// The order in the array must match the one built in FinDeDebit: trait, remiseAppliquee, login,
        /// i_Lig. Index 2 (login) is not used here.
        /// </summary>
        private void ValidationPVU(params object[] Parametre)
        {
            this._ControleSoldeFT((bool) Parametre[1], (Traitment) Parametre[0], (TLigVte) Parametre[3]);
        }

        private void TraitmentFt_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // A reader is built over the registered connections and given the context array, so
            // CalculEnrOption can reach i_Lig, the gifts and the seller through it.
            SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions);
            reader.ContextData = Source.ContextData;
            reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(this.CalculEnrOption);
            reader.Execute(Source, new object[0]);
            // The reader's result is copied back onto Source so it is available on the Traitment
            // after the run.
            Source.ContextReturnData = reader.ContextReturnData;
        }
    }
}
