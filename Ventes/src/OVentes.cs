/*
 * Maps keyboard shortcuts of the sale window to actions on the current sale. These actions include
 * card and client handling, removal of payment or detail lines, help and search windows,
 * reservations and quotes, loyalty points and gifts, parked or cancelled debits, till utilities
 * and end-of-day closing. Most shortcuts act only while _PhaseDeVente is Vente, and some also act
 * in client modification mode. ActionKey returns true when it consumes the key and false when the
 * phase or state refuses it. Most actions open an owned window and finish their work in an
 * ApresParentReactive handler. That handler reads DialogResult and then updates _DebitEncours, the
 * lists of _FenetreVente and the information panel. The gift handler at the end rebuilds the
 * loyalty discount payment line from the gifts that were chosen.
 */
using ObnoTor;
using TelleLio;
using Browse;
using DesignProgress;
using GestionBase;
using GestionBase.Carte;
using GestionBase.ClassWrite;
using GestionVte;
using GestionVte.Lot;
using GestionVte.Tactile;
using GestionVteBis;
using GestionVteBis.Cartepaiement;
using GestionVteBis.Reservation;
using LienSGBDM;
using LienSGBDM.Impressions;
using LoadResources;
using Listes;
using logger;
using Parametre;
using PlugIns;
using ProtConcert;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Templates;
using MelnoBex;
using Ventes.GestionVente;
using Ventes.Properties;
using Clients;

namespace Ventes
{
    public partial class OVentes
    {
        private const int PosStock = 7;

        /// <summary>
        /// SQL template filled by string formatting: {0} is a bit mask, {1} an increment, {2} the
        /// masked value to match, and {3} the sale entry. Among that entry's ligvte rows whose
        /// n_debit has the masked bits equal to {2}, it takes the largest n_debit with the mask
        /// bits cleared and adds {1}. When no row matches, it returns {1}. Example with {0}=256,
        /// {1}=1, {2}=0: rows 3 and 5 give 6, and no row gives 1.
        /// </summary>
        public const string CalculMaxDebit = "SELECT CASE WHEN max(l.n_debit & ~{0}) + {2} is null THEN {1} ELSE max(l.n_debit & ~{0})+ {1} END FROM ligvte AS l WHERE (l.n_debit & {0} = {2}) AND l.no_entvte = {3}";

        private bool _FocusGeneDetail = false;

        private Form _Owner;

        private IVentes _FenetreVente;

        /// <summary>
        /// Debit line being edited; most shortcut handlers and the gift handler read or change it
        /// without a null check.
        /// </summary>
        internal TLigVte _DebitEncours;

        private decimal _TotalReg;

        private decimal _TotalDetVte;

        private decimal _TotalDebit;

        private VMenuItem _SuppListReglement;

        private VMenuItem _SuppListDetvte;

        private VMenuItem _ModificationOptionCarte;

        private VMenuItem _ModificationDefectueux;

        private VMenuItem _SuppClient1;

        private VMenuItem _SuppClient2;

        private ListeAvecBouton _ListeParent;

        internal PhaseDeVente _PhaseDeVente;

        private Process _ProcessClaviers;

        private ToucheTactiles _TactileDeBas;

        private int _TailleTactileDeBas;

        private ToucheTactiles _TactileDeDroite;

        private int _TailleTactileDeDroite;

        private bool _ControlNouveauDebit;

        /// <summary>
        /// In client modification mode, a readable card on this copy makes F3, F6 and F10 refuse
        /// client or card changes.
        /// </summary>
        private TLigVte _CloneDebit;

        private bool _Verrou;

        private bool _ModificationClient = false;

        private bool _Correction = false;

        private bool _Validation;

        private bool _VerrouFT;

        private bool _ModifDetail;

        private Tpe _Tpe;

        private CartePrePayeeFE _CartePrePayee;

        private GestionVte.Lot.GestionPromo.PromFE _Promo;

        private bool _PullsRecherche = false;

        public bool ActionKey(Keys Key)
        {
            // Ctrl and Ctrl+Shift variants share each case. A break leaves the switch and reaches
            // the final return false, so the key counts as not handled. A return true marks it as
            // consumed.
            switch (Key)
            {
                case Keys.C | Keys.Control:
                case Keys.C | Keys.Shift | Keys.Control:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    // Ctrl+C starts a new card, then clears the member before refreshing the HTML
                    // panel, so the panel no longer shows the previous member.
                    ActionModification = true;
                    _NouvelleCarte(null);
                    InfoVente.Membre = null;
                    InformationHtml();
                    return true;
                case Keys.D | Keys.Control:
                case Keys.D | Keys.Shift | Keys.Control:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    // Without a valid selected detail line nothing opens, but the key is still
                    // consumed.
                    if (_FenetreVente.ListDetvte.SelectValide())
                    {
                        TDetVte ligneSelectionnee = (TDetVte)_FenetreVente.ListDetvte.GetChampDeReference(_FenetreVente.ListDetvte.Selected);
                        MessageDefectueux.Appel(ligneSelectionnee, _FenetreVente.GetForm());
                    }
                    return true;
                case Keys.N | Keys.Control:
                case Keys.N | Keys.Shift | Keys.Control:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    SuppressionReglement();
                    return true;
                case Keys.P | Keys.Control:
                case Keys.P | Keys.Shift | Keys.Control:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    // Ctrl+P with no valid selection is consumed without action.
                    if (!_FenetreVente.ListDetvte.SelectValide())
                    {
                        return true;
                    }
                    TDetVte tDetVte = (TDetVte)_FenetreVente.ListDetvte.GetChampDeReference(_FenetreVente.ListDetvte.Selected);
                    // Only detail lines that carry internal card data open the card editor. The
                    // line's card data is replaced, and the prepaid card logic is told through
                    // OnEvValidation, only when the editor closes with OK.
                    if (tDetVte.DonneeCarteInterne != null)
                    {
                        AddInfoCarte addInfoCarte = new AddInfoCarte(tDetVte.DonneeCarteInterne.Option, tDetVte.DonneeCarteInterne, InfoVente.Date_Vte);
                        addInfoCarte.ApresParentReactive += delegate(object sender, EventArgs e)
                        {
                            AddInfoCarte fenetreCarte = (AddInfoCarte)sender;
                            if (fenetreCarte.DialogResult == DialogResult.OK)
                            {
                                tDetVte.DonneeCarteInterne = fenetreCarte.Ret;
                                _CartePrePayee.OnEvValidation(tDetVte);
                            }
                        };
                        addInfoCarte.ShowOwned(_FenetreVente.GetForm());
                    }
                    return true;
                case Keys.S | Keys.Control:
                case Keys.S | Keys.Shift | Keys.Control:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    SuppressionDetVte();
                    return true;
                case Keys.F2:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    {
                        AideReglement aideReglement = new AideReglement();
                        aideReglement.ApresParentReactive += aideReglement_ApresParentReactive;
                        aideReglement.ShowOwned(_FenetreVente.GetForm());
                        return true;
                    }
                case Keys.F3:
                    // F3 works in the Vente phase or in client modification mode.
                    if (_PhaseDeVente != PhaseDeVente.Vente && !_ModificationClient)
                    {
                        break;
                    }
                    // Refused when the debit being modified already holds a readable card; the
                    // break makes ActionKey return false.
                    if (_ModificationClient && _DebitEncours != null && _CloneDebit != null && _CloneDebit.Carte != null && _CloneDebit.Carte.ReadOk())
                    {
                        MessageBox.Show("Vous n'avez pas l'autorisation de modifier un client ou une carte dans un débit");
                        break;
                    }
                    else if (InfoVente.Membre != null && InfoVente.Membre.ReadOk())
                    {
                        // With a readable member already selected, Yes creates a new member of the
                        // same client and No creates a new client. Every path, including the case
                        // without a member, closes through Window_ApresParentReactive_Membre.
                        if (MessageBox.Show(_FenetreVente.GetForm(), LoadPack.Translate("Voulez-vous créer un nouveau membre au client déjà sélectionné [Oui] ou créer un nouveau client [Non]?"), LoadPack.Translate("Que voulez-vous créer?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            IBrowseRecordFormTemplate ficheMembre = new MembreModif();
                            VForm fenetreMembre = ficheMembre.CreateRecordWindow(_FenetreVente.GetForm());
                            fenetreMembre.Owner = _FenetreVente.GetForm();
                            fenetreMembre.ApresParentReactive += Window_ApresParentReactive_Membre;
                            // The member record is given the selected member's client family as
                            // context, then opened empty with LoadData("").
                            ficheMembre.SetBrowseContext(InfoVente.Membre.No_FamilleClient);
                            ficheMembre.LoadData("");
                        }
                        else
                        {
                            IBrowseRecordFormTemplate ficheClient = new ClientsModif();
                            VForm fenetreClient = ficheClient.CreateRecordWindow(_FenetreVente.GetForm());
                            fenetreClient.Owner = _FenetreVente.GetForm();
                            fenetreClient.ApresParentReactive += Window_ApresParentReactive_Membre;
                            ficheClient.LoadData("");
                        }
                    }
                    else
                    {
                        IBrowseRecordFormTemplate ficheClient = new ClientsModif();
                        VForm fenetreClient = ficheClient.CreateRecordWindow(_FenetreVente.GetForm());
                        fenetreClient.Owner = _FenetreVente.GetForm();
                        fenetreClient.ApresParentReactive += Window_ApresParentReactive_Membre;
                        ficheClient.LoadData("");
                    }
                    return true;
                case Keys.F4:
                    // F4 also needs a member whose No_Interne is neither empty nor "%nil%". The
                    // double negations break exactly when it is empty or equals "%nil%".
                    if ((_PhaseDeVente != PhaseDeVente.Vente && !_ModificationClient) || InfoVente.Membre == null || !(InfoVente.Membre.No_Interne != "") || !(InfoVente.Membre.No_Interne != "%nil%"))
                    {
                        break;
                    }
                    {
                        IBrowseRecordFormTemplate ficheClient = new ClientsModif();
                        VForm fenetreClient = ficheClient.CreateRecordWindow(_FenetreVente.GetForm());
                        fenetreClient.Owner = _FenetreVente.GetForm();
                        // When the client record closes, its active reference is passed to
                        // ChangeClient; the handler does not check DialogResult.
                        fenetreClient.ApresParentReactive += delegate (object sender, EventArgs e)
                        {
                            IBrowseRecordFormTemplateContainer conteneur = (IBrowseRecordFormTemplateContainer)sender;
                            ChangeClient((string)conteneur.GetContain().GetActiveReference());
                        };
                        ficheClient.LoadData(InfoVente.Membre.No_Membre);
                        return true;
                    }
                case Keys.F5:
                    {
                        // F5 works in any phase. An empty member number is passed when no readable
                        // member is selected.
                        string no_membre = "";
                        if (InfoVente.Membre != null && InfoVente.Membre.ReadOk())
                        {
                            no_membre = InfoVente.Membre.No_Membre;
                        }
                        ListeReservation listeReservation = new ListeReservation(InfoVente.No_Magasin, no_membre, InfoVente.Date_Vte);
                        listeReservation.ApresParentReactive += delegate
                        {
                            if (listeReservation.DialogResult == DialogResult.OK)
                            {
                                // Negoce and Reservation orders can add a deposit payment, then
                                // are linked to the debit, and may change the client. Devis orders
                                // only produce a report preview.
                                if (listeReservation.TypeCommande == TypeCdeClient.Negoce || listeReservation.TypeCommande == TypeCdeClient.Reservation)
                                {
                                    string no_entcdecli = listeReservation.No_Si_EntCdeCli;
                                    decimal total = listeReservation.MontantTotal;
                                    string no_membreRet = listeReservation.No_MembreRet;
                                    // The deposit window opens only for a non-zero total. The link
                                    // below is made in this handler, not in the deposit handler,
                                    // so it is created even if the deposit window is cancelled.
                                    if (total != 0)
                                    {
                                        GenerationAcompteResevation generationAcompteResevation = new GenerationAcompteResevation();
                                        generationAcompteResevation.ApresParentReactive += delegate
                                        {
                                            if (generationAcompteResevation.DialogResult == DialogResult.OK)
                                            {
                                                TReglement reglement = null;
                                                // An Acompte answer uses the ReglementAC template;
                                                // any other answer uses ReglementAR.
                                                reglement = ((!generationAcompteResevation.Acompte) ? ((TReglement)((TClassWrite)InfoVente.ReglementAR).Clone()) : ((TReglement)((TClassWrite)InfoVente.ReglementAC).Clone()));
                                                TModReg tModReg = new TModReg();
                                                tModReg.SetReglement(reglement);
                                                tModReg.SetSi_EntCdeCli(no_entcdecli);
                                                // The payment is the negated, rounded percentage of
                                                // the order total. Math.Round on a decimal rounds
                                                // half to even. Example: total 250 at P100 30 gives
                                                // 75, so Rg is -75; total 245 at P100 10 gives 24.5,
                                                // which rounds to 24, so Rg is -24.
                                                tModReg.Rg = 0m - Math.Round(total * generationAcompteResevation.P100 / 100m);
                                                _DebitEncours.ModRegs.Add(tModReg);
                                                // The new payment is selected in the list and the
                                                // list loses focus before the debit is redisplayed
                                                // with the added line.
                                                _FenetreVente.ListReglement.SelectReference = tModReg;
                                                _FenetreVente.ListReglement.ActiveFocus = false;
                                                AfficheDebit(_DebitEncours);
                                            }
                                        };
                                        generationAcompteResevation.ShowOwned(_FenetreVente.GetForm());
                                    }
                                    // The scan makes sure an order is linked to the debit once;
                                    // choosing the same order again adds no second link.
                                    bool dejaLiee = false;
                                    foreach (TLigVteCdeCli ligVteCdeCli in _DebitEncours.LigVteCdeClis)
                                    {
                                        if (no_entcdecli == ligVteCdeCli.No_Si_EntCdeCli)
                                        {
                                            dejaLiee = true;
                                            break;
                                        }
                                    }
                                    if (!dejaLiee)
                                    {
                                        TLigVteCdeCli lien = new TLigVteCdeCli();
                                        lien.No_Si_EntCdeCli = no_entcdecli;
                                        // The link row points at the debit through its internal
                                        // number.
                                        lien.No_LigVte = ((TClassWrite)_DebitEncours).No_Interne;
                                        _DebitEncours.LigVteCdeClis.Add(lien);
                                    }
                                    _FenetreVente.ControlRecherche.Focus();
                                    // The client changes only when no readable member is selected
                                    // and the reservation returned a non-empty member; an existing
                                    // member is kept.
                                    if ((InfoVente.Membre != null && InfoVente.Membre.ReadOk()) || !(no_membreRet != ""))
                                    {
                                        return;
                                    }
                                    ChangeClient(no_membreRet);
                                }
                                else if (listeReservation.TypeCommande == TypeCdeClient.Devis)
                                {
                                    // The quote report is built for the single selected order
                                    // number and previewed in the current culture.
                                    sydaZo.Bons.SiFacturesLike report = new sydaZo.Bons.SiFacturesLike(Parametre.CurrentUser.Params, new string[1] { listeReservation.No_Si_EntCdeCli });
                                    VReporter.BuildAndPreview(_FenetreVente.GetForm(), report, LoadPack.CurrentCulture);
                                }
                            }
                        };
                        ((ManagingWindow)listeReservation).OnSelect += delegate (object source, BrowseEventDataArgs e)
                        {
                            // Selected orders are loaded through a DesignProgress.Traitment.
                            // ChargementCommandes does the work and ChargementCommandes_Complete
                            // runs when it ends. All fields of the importer, including Owner set
                            // to this sale object, are set before BeginExecute starts it.
                            ImportCdesClient selection = new ImportCdesClient();
                            selection.source = source;
                            selection.e = e;
                            selection.Owner = this;
                            selection.ccs = null;
                            selection.dic = new Dictionary<string, string>();
                            DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                            traitment.TraitmentProc += selection.ChargementCommandes;
                            traitment.TraitmentComplete += selection.ChargementCommandes_Complete;
                            traitment.BeginExecute(_FenetreVente.GetForm(), new object[0]);
                        };
                        listeReservation.ShowOwned(_FenetreVente.GetForm());
                        return true;
                    }
                case Keys.F6:
                    // F6 works when the phase is 0 or Vente, or in client modification mode, with
                    // the same card refusal as F3.
                    if (_PhaseDeVente != 0 && _PhaseDeVente != PhaseDeVente.Vente && !_ModificationClient)
                    {
                        break;
                    }
                    if (_ModificationClient && _DebitEncours != null && _CloneDebit != null && _CloneDebit.Carte != null && _CloneDebit.Carte.ReadOk())
                    {
                        MessageBox.Show(LoadPack.Translate("Vous n'avez pas l'autorisation de modifier un client ou une carte dans un débit"));
                        break;
                    }
                    else
                    {
                        AideClient aideClient = new AideClient(InfoVente, _PhaseDeVente);
                        aideClient.ApresParentReactive += aideClient_ApresParentReactive;
                        aideClient.ShowOwned(_FenetreVente.GetForm());
                        return true;
                    }
                case Keys.F7:
                    // F7 works only when the phase is 0 or Vente. The article help receives the
                    // store list, order line options, pricing, date, currency and store of the
                    // sale.
                    if (_PhaseDeVente != 0 && _PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    {
                        AideArticle aideArticle = new AideArticle(InfoVente.OptionsVente.ListeDesMagasin, InfoVente.OptionsVente.LigneCommande, InfoVente.OptionsVente.LigneDateCommande, InfoVente.No_Tarification, InfoVente.Date_Vte, InfoVente.No_Monnaies, InfoVente.No_Magasin);
                        aideArticle.ApresParentReactive += aideArticle_ApresParentReactive;
                        aideArticle.ShowOwned(_FenetreVente.GetForm());
                        return true;
                    }
                case Keys.F8:
                    // F8, like F12, needs phase 0 and no modification in progress (EnModif false).
                    if (_PhaseDeVente != 0 || EnModif)
                    {
                        break;
                    }
                    {
                        UtilitaireCaisse utilitaireCaisse = new UtilitaireCaisse();
                        utilitaireCaisse.InfoVente = InfoVente;
                        utilitaireCaisse.ShowOwned(_FenetreVente.GetForm());
                        return true;
                    }
                case Keys.F9:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    DebitEnAttente();
                    return true;
                case Keys.F10:
                    if (_PhaseDeVente != PhaseDeVente.Vente && !_ModificationClient)
                    {
                        break;
                    }
                    if (_ModificationClient && _DebitEncours != null && _CloneDebit != null && _CloneDebit.Carte != null && _CloneDebit.Carte.ReadOk())
                    {
                        MessageBox.Show(LoadPack.Translate("Vous n'avez pas l'autorisation de modifier un client ou une carte dans un débit"));
                        break;
                    }
                    // Without a card, F10 is consumed with no action. Otherwise the card type's
                    // action chooses between the points window and the loyalty gifts window.
                    if (InfoVente.Carte != null)
                    {
                        switch (InfoVente.Carte.TypeCarte.OptionCarte.ActionCarte)
                        {
                            case TypeCarte.CartePoint:
                                {
                                    // The card is recalculated on the debit first, so the amount
                                    // and quantity totalled next, and the points window built from
                                    // them, reflect that recalculation.
                                    _DebitEncours.CalCulCarte(InfoVente.Carte, InfoVente.No_Magasin, InfoVente.Date_Vte, InfoVente.ReglementRF, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                                    decimal montantCarte = 0m;
                                    int qteCarte = 0;
                                    _DebitEncours.CalculTotalCarte(ref montantCarte, ref qteCarte, InfoVente.Carte.TypeCarte);
                                    GestionPoint gestionPoint = new GestionPoint(montantCarte);
                                    gestionPoint.Carte = InfoVente.Carte;
                                    gestionPoint.N_Point = _DebitEncours.N_Point;
                                    gestionPoint.No_Magasin = InfoVente.No_Magasin;
                                    gestionPoint.Avant = _DebitEncours.ListCadeaux;
                                    // The option is cast to TPoint, and under CarteFidelite to
                                    // TFidelite; each cast relies on the action type matching the
                                    // option class.
                                    gestionPoint.EnChequeCadeaux = ((TPoint)InfoVente.Carte.TypeCarte.OptionCarte).Cheque;
                                    gestionPoint.ApresParentReactive += GestionPoint_ApresParentReactive;
                                    gestionPoint.ShowOwned(_FenetreVente.GetForm());
                                    break;
                                }
                            case TypeCarte.CarteFidelite:
                                {
                                    GestionCadeaux gestionCadeaux = new GestionCadeaux();
                                    gestionCadeaux.Carte = InfoVente.Carte;
                                    gestionCadeaux.FPoint = _DebitEncours.FPoint;
                                    gestionCadeaux.No_Magasin = InfoVente.No_Magasin;
                                    gestionCadeaux.Avant = _DebitEncours.ListCadeaux;
                                    gestionCadeaux.EnChequeCadeaux = ((TFidelite)InfoVente.Carte.TypeCarte.OptionCarte).Cheque;
                                    gestionCadeaux.Symbole = InfoVente.SymboleMonetaire;
                                    gestionCadeaux.Cadeaux = _DebitEncours.Cadeaux;
                                    // With the SelonArticle or Mixte advantage, the gifts window
                                    // is restricted to gifts only.
                                    switch (((TFidelite)InfoVente.Carte.TypeCarte.OptionCarte).Avantage)
                                    {
                                        case Avantage.SelonArticle:
                                        case Avantage.Mixte:
                                            gestionCadeaux.SeulementCadeaux = true;
                                            break;
                                    }
                                    gestionCadeaux.ApresParentReactive += GestionCadeaux_ApresParentReactive;
                                    gestionCadeaux.ShowOwned(_FenetreVente.GetForm());
                                    break;
                                }
                        }
                    }
                    return true;
                case Keys.F11:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    // F11 cancels the current debit, passing false.
                    AnnulationDebit(false);
                    return true;
                case Keys.F12:
                    if (_PhaseDeVente != 0 || EnModif)
                    {
                        break;
                    }
                    {
                        // Checks and closing are limited to the sale's date, its store and its own
                        // till. When the checks finish, FinJournee_TraitmentComplete runs the
                        // end-of-day step.
                        ParameCaisse parameCaisse = new ParameCaisse();
                        parameCaisse.DateDeb = InfoVente.Date_Vte;
                        parameCaisse.DateFin = InfoVente.Date_Vte;
                        parameCaisse.ListMagasin = new List<string> { InfoVente.No_Magasin };
                        parameCaisse.CaisseDeb = InfoVente.Caisse;
                        parameCaisse.CaisseFin = InfoVente.Caisse;
                        parameCaisse.AllCaisse = false;
                        VerifieEtCloture(_FenetreVente.GetForm(), parameCaisse, FinJournee_TraitmentComplete);
                        return true;
                    }
                case Keys.A | Keys.Alt:
                case Keys.A | Keys.Shift | Keys.Alt:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    _FenetreVente.ControlRecherche.Focus();
                    return true;
                case Keys.M | Keys.Alt:
                case Keys.M | Keys.Shift | Keys.Alt:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    _FenetreVente.ListDetvte.Focus();
                    return true;
                case Keys.R | Keys.Alt:
                case Keys.R | Keys.Shift | Keys.Alt:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    _FenetreVente.ListReglement.Focus();
                    return true;
                case Keys.V | Keys.Alt:
                case Keys.V | Keys.Shift | Keys.Alt:
                    if (_PhaseDeVente != PhaseDeVente.Vente)
                    {
                        break;
                    }
                    // Alt+V edits the seller cell of the selected line. With no valid selection,
                    // it first selects index 1 when the list has items. With an empty list it
                    // breaks and returns false.
                    if (_FenetreVente.ListDetvte.SelectValide())
                    {
                        _SelectVendeur();
                        return true;
                    }
                    if (_FenetreVente.ListDetvte.Items.Count <= 0)
                    {
                        break;
                    }
                    _FenetreVente.ListDetvte.Selected = 1;
                    _SelectVendeur();
                    return true;
            }
            // Reached by every break above: the key or phase was refused, so the caller may handle
            // the key.
            return false;
        }

        /// <summary>
        /// Gives the detail list focus, then opens for editing the cell at the seller column's
        /// PosIndex on the selected row.
        /// </summary>
        private void _SelectVendeur()
        {
            _FenetreVente.ListDetvte.Focus();
            _FenetreVente.ListDetvte.EditCase(_FenetreVente.ListDetvte.Selected, _FenetreVente.Vendeur.PosIndex);
        }

        /// <summary>
        /// End-of-day runs only when the closing checks finished without an error; ExceptionHandled
        /// is left unchanged.
        /// </summary>
        private void FinJournee_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                FinJournee finJournee = new FinJournee();
                finJournee.Run(_FenetreVente.GetForm(), InfoVente);
            }
        }

        /// <summary>
        /// After the gifts window closes with OK, copies its cheque mode, gift flag and gift list
        /// to the card option and debit. It then derives the loyalty discount and adds, updates or
        /// removes the matching payment line. The search control gets focus whatever the result.
        /// </summary>
        private void GestionCadeaux_ApresParentReactive(object sender, EventArgs e)
        {
            GestionCadeaux gestionCadeaux = (GestionCadeaux)sender;
            if (gestionCadeaux.DialogResult == DialogResult.OK)
            {
                TFidelite tFidelite = (TFidelite)InfoVente.Carte.TypeCarte.OptionCarte;
                tFidelite.Cheque = gestionCadeaux.EnChequeCadeaux;
                _DebitEncours.Cadeaux = gestionCadeaux.Cadeaux;
                _DebitEncours.ListCadeaux = gestionCadeaux.Apres;
                decimal montantRemise = 0m;
                // A discount is counted only when neither cheque mode nor the gift flag is set. It
                // sums Montant × Qte over gifts with a non-zero amount and no article number.
                // Example: entries 5×2 and 3×1 give 13, and an entry with an article number adds
                // nothing.
                if (!tFidelite.Cheque && !_DebitEncours.Cadeaux)
                {
                    foreach (TLigVte.TInfoCadeaux cadeau in _DebitEncours.ListCadeaux.Values)
                    {
                        if (cadeau.Montant != 0m && cadeau.No_Article == "")
                        {
                            montantRemise += cadeau.Montant * (decimal)cadeau.Qte;
                        }
                    }
                }
                // Finds the existing loyalty-discount payment on the debit, or null.
                TModReg tModReg = _DebitEncours.ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);
                // With no discount or in gift mode, an existing discount line is removed unless
                // its Quarantaine is Disable.
                if (montantRemise == 0m || _DebitEncours.Cadeaux)
                {
                    if (tModReg != null && tModReg.Quarantaine != TypeQuarantaine.Disable)
                    {
                        _DebitEncours.SuppressionReglement(tModReg);
                    }
                }
                else
                {
                    // A missing discount line is created from a copy of the ReglementRF template,
                    // tied to the debit's internal number and added to the payment list.
                    if (tModReg == null)
                    {
                        tModReg = new TModReg();
                        tModReg.SetReglement((TReglement)((TClassWrite)InfoVente.ReglementRF).Clone());
                        tModReg.No_LigVte = ((TClassWrite)_DebitEncours).No_Interne;
                        _FenetreVente.ListReglement.AddLigne(tModReg, false, 0);
                    }
                    // The line is updated only when its amount differs or it is already in Disable
                    // state. A Disable line with an unchanged amount still takes the branch, which
                    // refreshes its cell and totals.
                    if (montantRemise != tModReg.Rg || tModReg.Quarantaine == TypeQuarantaine.Disable)
                    {
                        tModReg.Rg = montantRemise;
                        // The payment list object is locked while the line's index is found and
                        // the line is edited.
                        lock (_FenetreVente.ListReglement)
                        {
                            int index = _DebitEncours.ModRegs.IndexOf(tModReg);
                            // A Disable line already in ModRegs has its amount cell (data[2])
                            // edited in place, the list redrawn and the payment total recomputed.
                            // Otherwise the line is set to Disable and the whole list is
                            // regenerated.
                            if (index >= 0 && tModReg.Quarantaine == TypeQuarantaine.Disable)
                            {
                                _FenetreVente.ListReglement.Items[index].data[2].Decimal = montantRemise;
                                _FenetreVente.ListReglement.Invalidate();
                                _ReCalculTotalReg(true);
                            }
                            else
                            {
                                tModReg.Quarantaine = TypeQuarantaine.Disable;
                                _FenetreVente.ListReglement.GeneListeNonThread();
                            }
                        }
                    }
                }
                InformationHtml();
            }
            _FenetreVente.ControlRecherche.Focus();
        }
    }
}
