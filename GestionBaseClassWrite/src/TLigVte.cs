/*
 * Models one sale line of a till receipt (the ligvte row) together with its sale details,
 * payments, vouchers, loyalty card and seller, and turns it into replication instructions. Loading
 * goes through CreateOnLigVte or CreateOnEntVte, which read the row, attach emitted vouchers,
 * order the payments and keep a clone in LigVteAvant; most setters mark _Modifier only when a
 * value really changes. CalCulCarte updates the card counters and the fidelity or discount
 * payment, Calcule_Remise_Article spreads discounts and card gifts over the details, and
 * InstructionWrite chains cleanup, regrouping and discount spreading before it builds the
 * instructions. When ModificationDebit is set, the clone first reverses its own effects through
 * _AnnulationDebit, so only the new figures remain. Deletions go through SuppressionDetVte and
 * SuppressionReglement, which log the removed items for the receipt message and raise UI refresh
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Globalization;

using TemplateObjet;
using TemplateObjet.ParamsControl;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using Replication = RepGestionBase.Replication;


using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;

using MsgDebit = RepGestionBase.Utilitaire.MessageLog.MsgDebit;
using MsgReg = RepGestionBase.Utilitaire.MessageLog.MsgDebit.MsgReg;
using MsgDetVte = RepGestionBase.Utilitaire.MessageLog.MsgDebit.MsgDetVte;



#pragma warning disable 1591, 618

namespace GestionBase.ClassWrite {
    /// <summary>
    /// Write-side sale line; persisted values sit in _C_ prefixed fields, and each wrapping setter
    /// compares before assigning so that re-assigning an equal value does not mark the row as
    /// modified.
    /// </summary>
    public class TLigVte : TClassWrite {

        /// <summary>
        /// Bit field of sale states: 1 is DebitEnAttente, 2 is Annulation and 4 is VenteInternet;
        /// CreateOnDemande tests bit 1 directly in SQL to find held sales.
        /// </summary>
        internal int _C_Flag;
        #region Flag
        /// <summary>
        /// Valeur Binaire 1 DebitEnAttente
        /// </summary>
        public bool DebitEnAttente {
            // A bit is read as set only when the masked value equals the bit itself, so other bits
            // never interfere.
            get { return (_C_Flag & 1) == 1; }
            set {
                // Flips the bit and marks the row dirty only on a real change; setting true twice
                // leaves _Modifier as it was.
                if (value != DebitEnAttente) {
                    if (value)
                        _C_Flag |= 1;
                    else
                        _C_Flag &= ~1;

                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Valeur Binaire 2 Annulation
        /// </summary>
        public bool Annulation {
            // Same masking pattern as DebitEnAttente, on bit 2.
            get { return (_C_Flag & 2) == 2; }
            set {
                // A cancelled sale makes InstructionWrite skip the card update, the client update
                // and the voucher refunds, and forces MajAuto off on every detail.
                if (value != Annulation) {
                    if (value)
                        _C_Flag |= 2;
                    else
                        _C_Flag &= ~2;

                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Valeur Binaire 3 Vente Internet
        /// </summary>
        public bool VenteInternet {
            // Same masking pattern, on bit 4; nothing else in this class reads it.
            get { return (_C_Flag & 4) == 4; }
            set {
                if (value != VenteInternet) {
                    if (value)
                        _C_Flag |= 4;
                    else
                        _C_Flag &= ~4;

                    _Modifier = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Raw storage of the OpMaj value exposed through MAJ; _AnnulationDebit resets it to Aucune
        /// on the snapshot.
        /// </summary>
        internal int _C_MAJ;

        /// <summary>
        /// Option MAJ
        /// </summary>
        private TOptionMaj _OptionMaj;
        /// <summary>
        /// Options supplied at construction; TailleDecimal gives the rounding digits used by
        /// InstructionWrite when it spreads discounts.
        /// </summary>
        public TOptionMaj OptionMaj { get { return _OptionMaj; } }

        /// <summary>
        /// Header shared with the caller; Date_Vte sets the tax reference date, and No_Magasin with
        /// Date_Vte drives card validity checks.
        /// </summary>
        private TInfoEntete _InfoEntete;
        /// <summary>
        /// Informations dans l'entete d'un debit, lors de l'ecriture l'objet ligVte sera étiqueté d'un No_Magasin et d'une date.
        /// </summary>
        public TInfoEntete InfoEntete { get { return _InfoEntete; } }

        /// <summary>
        /// No_Interne de ligne de vente
        /// </summary>
        internal string _I_No_LigVte = "";

        /// <summary>
        /// No Entvte
        /// </summary>
        internal string _C_No_EntVte = "";

        /// <summary>
        /// No Vendeur
        /// </summary>
        internal string _C_No_Vendeur = "";

        /// <summary>
        /// No Carte d'avantage
        /// </summary>
        internal string _C_No_Carte = "%nil%";

        /// <summary>
        /// Libellle du numera de caisse.
        /// </summary>
        internal string _C_Libelle = "";

        /// <summary>
        /// Numero du debit.
        /// </summary>
        internal string _C_N_Debit = "";

        /// <summary>
        /// Records whether the card counters were actually pushed for this line; _AnnulationDebit
        /// on the snapshot only reverses card counters when this was true.
        /// </summary>
        internal bool _C_MajCarte;

        /// <summary>
        /// These five counters are the deltas this line adds to the card's stored counters;
        /// CalCulCarte sets them and InstMajCarte carries them.
        /// </summary>
        internal int _C_N_Point;
        internal int _C_N_Passage;
        internal int _C_N_Article;
        internal decimal _C_Vente;
        internal decimal _C_MontantCadeaux;

        /// <summary>
        /// Gift points granted by the fidelity tier, set in CalCulCarte from PointCadeaux times the
        /// repeat count and cleared by CompteurAZero.
        /// </summary>
        public int FPoint = 0;
        /// <summary>
        /// When true, InstructionWrite removes the "maj" field from the line's update instruction
        /// so that field is left untouched in the base.
        /// </summary>
        public bool NoMAj = true;
        /// <summary>
        /// When true, CalCulCarte does not create or update the fidelity discount payment, so the
        /// bonus only goes into ListCadeaux.
        /// </summary>
        public bool Cadeaux = false;

        /// <summary>
        /// Text shown on the ticket for a card of the TypeMessage advantage; emptied at each
        /// CalCulCarte run on a valid card.
        /// </summary>
        public string Message = "";

        /// <summary>
        /// Gifts earned by this sale, keyed by the amount as text; CalCulCarte removes the entry
        /// without an article and adds the new amount.
        /// </summary>
        public Dictionary<string, TInfoCadeaux> ListCadeaux = new Dictionary<string, TInfoCadeaux>();

        private bool _Promo = false;
        /// <summary>
        /// Setting the flag pushes it onto every current detail; in Calcule_Remise_Article a promo
        /// sale stops the automatic discount from being added back.
        /// </summary>
        public bool Promo {
            get { return _Promo; }
            set {
                _Promo = value;
                foreach (TDetVte detvte in _DetVtes) {
                    detvte.Promo = value;
                }
            }
        }

        /// <summary>
        /// Set false to make CalCulCarte cancel every card bonus even when the card is valid.
        /// </summary>
        public bool CarteActive = true;

        private TLigVte()
            : base() { }

        /// <summary>
        /// Configures the base TClassWrite with a RIGHT join and an AutoCode over n_debit and
        /// no_entvte, then keeps the header and options used by the card and discount logic.
        /// </summary>
        public TLigVte(TInfoEntete InfoEntete, TOptionMaj OptionMaj)
            : base() {
            _InfoEntete = InfoEntete;
            _OptionMaj = OptionMaj;

            Jointure = "RIGHT";

            _AutoCalCul = new AutoCode[] { new AutoCode("n_debit", "no_entvte") };
        }

        /// <summary>
        /// Set by ControlRemise when the fidelity amount had to be capped to a debit of zero or
        /// less, and cleared otherwise.
        /// </summary>
        public bool FlagReset = false; // Partant du principe que si remise a Zero due au reset c'est que remise 0

        /// <summary>
        /// Payments of the line; payments added by CalCulCarte, voucher links and the CB-first
        /// ordering all work on this collection.
        /// </summary>
        internal TModRegs _ModRegs = new TModRegs();
        public TModRegs ModRegs {
            get { return this._ModRegs; }
        }

        /// <summary>
        /// Sale details; ReGroupement merges them and the suppression methods quarantine or remove
        /// them.
        /// </summary>
        internal TDetVtes _DetVtes = new TDetVtes();
        public TDetVtes DetVtes {
            get { return this._DetVtes; }
        }

        /// <summary>
        /// Collection exposed for callers; nothing in this class reads it.
        /// </summary>
        internal TLigVteCdeClis _LigVteCdeClis = new TLigVteCdeClis();
        public TLigVteCdeClis LigVteCdeClis {
            get { return _LigVteCdeClis; }
        }

        /// <summary>
        /// Clone of the line taken at the end of loading; it stays null for a line built with the
        /// public constructor, and CalCulCarte and InstructionWrite use it to subtract what the
        /// stored line already contributed.
        /// </summary>
        [NonWrited]
        [NonReaded]
        private TLigVte _LigVteAvant = null;
        public TLigVte LigVteAvant {
            get { return _LigVteAvant; }
        }


        /// <summary>
        /// Vouchers of the line; InstructionWrite links each voucher instruction to the line's own
        /// instruction.
        /// </summary>
        [NonReaded]
        internal TBons _Bons = new TBons();
        public TBons Bons {
            get { return this._Bons; }
        }

        /// <summary>
        /// Marks the line as an edit of a stored sale, which makes InstructionWrite reverse the
        /// snapshot first.
        /// </summary>
        private bool _ModificationDebit = false;
        public bool ModificationDebit {
            get {
                return _ModificationDebit;
            }
            set {
                _ModificationDebit = value;

                // Setting true resets MAJ on every detail and on the line, so the rewrite does not
                // apply stock or update effects a second time.
                if (_ModificationDebit) {
                    foreach (TDetVte detvte in _DetVtes) {
                        detvte.MAJ = OpMaj.Aucune;
                    }

                    this.MAJ = OpMaj.Aucune;
                }
            }
        }

        /// <summary>
        /// The OpMaj value is stored as int in _C_MAJ; the cast in the getter assumes the stored
        /// int is a defined OpMaj value.
        /// </summary>
        public OpMaj MAJ {
            get { return (OpMaj)_C_MAJ; }
            set {
                if (_C_MAJ != (int)value) {
                    _C_MAJ = (int)value;

                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Also driven by InstructionWrite, which sets it from card validity just before the base
        /// write.
        /// </summary>
        public bool MajCarte {
            get { return _C_MajCarte; }
            set {
                if (_C_MajCarte != value) {
                    _C_MajCarte = value;

                    _Modifier = true;
                }
            }
        }

        public int N_Point {
            get { return _C_N_Point; }
            set {
                if (_C_N_Point != value) {
                    _C_N_Point = value;

                    _Modifier = true;
                }
            }
        }

        public int N_Passage {
            get { return this._C_N_Passage; }
            set {
                if (_C_N_Passage != value) {
                    _C_N_Passage = value;

                    _Modifier = true;
                }
            }
        }

        public int N_Article {
            get { return this._C_N_Article; }
            set {
                if (_C_N_Article != value) {
                    _C_N_Article = value;

                    _Modifier = true;
                }
            }
        }

        public decimal Vente {
            get { return this._C_Vente; }
            set {
                if (_C_Vente != value) {
                    _C_Vente = value;

                    _Modifier = true;
                }
            }
        }

        public decimal MontantCadeaux {
            get { return this._C_MontantCadeaux; }
            set {
                if (_C_MontantCadeaux != value) {
                    _C_MontantCadeaux = value;

                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Bonuses may only be recomputed or cancelled on a new line (empty No_Interne), an edited
        /// one, a held one or a cancelled one; a finished stored sale keeps its card figures.
        /// </summary>
        public bool ReturnCalCulBonus() {
            return No_Interne == "" || ModificationDebit || DebitEnAttente || Annulation;
        }

        /// <summary>
        /// Does nothing outside the states allowed by ReturnCalCulBonus; inside them it zeroes the
        /// counters and drops the fidelity discount payment if it is still active.
        /// </summary>
        public void AnnuleBonnusCarte() {
            if (ReturnCalCulBonus()) {
                CompteurAZero();

                // Only a live (quarantine disabled) fidelity payment is removed; an already
                // quarantined one is left as it is.
                TModReg modreg = ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);

                // Pour suppression
                if (modreg != null && modreg.Quarantaine == TypeQuarantaine.Disable) {
                    SuppressionReglement(modreg);
                }
            }
        }

        /// <summary>
        /// Counters go through their setters, so _Modifier is set only if one of them was non-zero;
        /// FPoint, Cadeaux and ListCadeaux are plain fields and are reset directly.
        /// </summary>
        public void CompteurAZero() {
            N_Article = 0;
            N_Passage = 0;
            N_Point = 0;
            MontantCadeaux = 0;
            Vente = 0;
            FPoint = 0;
            Cadeaux = false;

            ListCadeaux.Clear();
        }

        public LCarte Carte {
            get { return _Carte; }
        }

        public LVendeur Vendeur {
            get { return _Vendeur; }
        }

        /// <summary>
        /// Starts as an empty LVendeur so that Vendeur.Code_Vendeur can be read in the log message
        /// even when SetVendeur was never called.
        /// </summary>
        [NonWrited]
        internal LVendeur _Vendeur = new LVendeur();

        /// <summary>
        /// Starts as an empty LCarte, but SetCarte may store null, which is why every use tests
        /// Carte for null first.
        /// </summary>
        [NonWrited]
        internal LCarte _Carte = new LCarte();

        public string No_EntVte {
            get { return _C_No_EntVte; }
            set {
                if (_C_No_EntVte != value) {
                    _C_No_EntVte = value;

                    _Modifier = true;
                }
            }
        }

        public string No_Vendeur {
            get { return _C_No_Vendeur; }
            set {
                if (_C_No_Vendeur != value) {
                    _C_No_Vendeur = value;

                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// An empty card number is stored as "%nil%", the marker this class uses for "no value", so
        /// that the setter comparison and SetCarte agree.
        /// </summary>
        public string No_Carte {
            get { return _C_No_Carte; }
            set {
                if (value == "")
                    value = "%nil%";

                if (_C_No_Carte != value) {
                    _C_No_Carte = value;

                    _Modifier = true;
                }
            }
        }

        public string Libelle {
            get { return _C_Libelle; }
            set {
                if (_C_Libelle != value) {
                    _C_Libelle = value;

                    _Modifier = true;
                }
            }
        }

        public string N_Debit {
            get { return _C_N_Debit; }
            set {
                if (_C_N_Debit != value) {
                    _C_N_Debit = value;

                    _Modifier = true;
                }
            }
        }

        #region Code Postal
        /// <summary>
        /// Unlike the other setters, assigning a postal code does not set _Modifier, so on its own
        /// it does not mark the row changed.
        /// </summary>
        internal string _C_Code_Postal = "%nil%";
        public string CodePostal {
            get { return _C_Code_Postal; }
            set {
                _C_Code_Postal = value;
            }
        }
        #endregion

        /// <summary>
        /// True once SuppressionDetVte or SuppressionReglement has run, since those are the only
        /// places that fill the two log lists.
        /// </summary>
        public bool IsLigSupp {
            get { return _ListSuppRegLog.Count > 0 || _ListSuppDetLog.Count > 0; }
        }


        /// <summary>
        /// Messages of deleted details and payments, captured before their amounts are zeroed;
        /// InstructionWrite and LogAt copy them into the receipt message.
        /// </summary>
        private List<MsgDebit.MsgDetVte> _ListSuppDetLog = new List<MsgDebit.MsgDetVte>();
        private List<MsgDebit.MsgReg> _ListSuppRegLog = new List<MsgDebit.MsgReg>();

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, for example ab'c
        /// becomes ab''c; null passes through unchanged.
        /// </summary>
        private static string _EchapperSQL(string Valeur) {
            return Valeur == null ? null : Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Loads a line by its internal number; the steps must run in this order because voucher
        /// linking needs the payments loaded by Read, and the clone has to see the final state.
        /// </summary>
        public static TLigVte CreateOnLigVte(string No_LigVte, string No_Pays, TInfoEntete InfoEntete, TOptionMaj OptionMaj, SQLDirectReader Source) {
            TLigVte tmp = new TLigVte(InfoEntete, OptionMaj);
            tmp.Traitment = Source;

            //Spécifique
            tmp.DetVtes.DonneeDeRef.Sous_Famille.Groupe_Taxe.Pays_Ref = No_Pays;
            // Tax groups of both the sub-family and the model are resolved for the given country
            // and the sale date, so these references are set before Read.
            tmp.DetVtes.DonneeDeRef.Sous_Famille.Groupe_Taxe.Date_Ref = InfoEntete.Date_Vte;
            tmp.DetVtes.DonneeDeRef.Critmod.Modele.Groupe_Taxe.Pays_Ref = No_Pays;
            tmp.DetVtes.DonneeDeRef.Critmod.Modele.Groupe_Taxe.Date_Ref = InfoEntete.Date_Vte;

            // Invariant culture keeps the filter text independent of the machine's regional
            // settings.
            string Filtre = string.Format(CultureInfo.InvariantCulture, "ligvte.no_ligvte = '{0}'", _EchapperSQL(No_LigVte));
            tmp.Read(Filtre);

            _LoadBonEmit(Filtre, tmp, Source);

            // Adds back each live internal-card payment to its card value, so the card shows what
            // was available before this sale.
            tmp._ReCalculMaxCarteInterne();
            // On met le remboursement CB en premier afin de limiter les confélits

            TModReg ModReg = tmp.ModRegs.RechercherReg(ComportementReglement.CarteCredit);
            // The credit card payment is moved to the front of the list before sorting.
            if (ModReg != null) {
                tmp.ModRegs.Remove(ModReg);
                tmp.ModRegs.Insert(0, ModReg);
            }

            // sortMode orders payments by decreasing Rg, for example 50, 20, then -5.
            tmp.ModRegs.Sort(new sortMode());

            // The snapshot is taken last so it includes the vouchers and recomputed card values;
            // later edits do not touch it.
            tmp._LigVteAvant = (TLigVte)tmp.Clone();

            return tmp;
        }

        /// <summary>
        /// Same loading sequence as CreateOnLigVte, but the line is found by header number and
        /// receipt number.
        /// </summary>
        public static TLigVte CreateOnEntVte(string No_EntVte, Int64 N_Debit, string No_Pays, TInfoEntete InfoEntete, TOptionMaj OptionMaj, SQLDirectReader Source) {
            TLigVte tmp = new TLigVte(InfoEntete, OptionMaj);
            tmp.Traitment = Source;

            //Spécifique
            tmp.DetVtes.DonneeDeRef.Sous_Famille.Groupe_Taxe.Pays_Ref = No_Pays;
            tmp.DetVtes.DonneeDeRef.Sous_Famille.Groupe_Taxe.Date_Ref = InfoEntete.Date_Vte;
            tmp.DetVtes.DonneeDeRef.Critmod.Modele.Groupe_Taxe.Pays_Ref = No_Pays;
            tmp.DetVtes.DonneeDeRef.Critmod.Modele.Groupe_Taxe.Date_Ref = InfoEntete.Date_Vte;

            // N_Debit is formatted with the invariant culture, so a receipt like 1234 is written
            // without group separators.
            string Filtre = string.Format(CultureInfo.InvariantCulture, "ligvte.no_entvte = '{0}' and ligvte.n_debit = '{1}'", _EchapperSQL(No_EntVte), N_Debit);
            tmp.Read(Filtre);

            _LoadBonEmit(Filtre, tmp, Source);

            tmp._ReCalculMaxCarteInterne();
            // On met le remboursement CB en premier afin de limiter les confélits

            TModReg ModReg = tmp.ModRegs.RechercherReg(ComportementReglement.CarteCredit);
            if (ModReg != null) {
                tmp.ModRegs.Remove(ModReg);
                tmp.ModRegs.Insert(0, ModReg);
            }

            tmp.ModRegs.Sort(new sortMode());

            tmp._LigVteAvant = (TLigVte)tmp.Clone();

            return tmp;
        }

        /// <summary>
        /// Fetches in one query the vouchers of all the line's payments and links each voucher to
        /// its payment; with no payment nothing is queried.
        /// </summary>
        private static void _LoadBonEmit(string Filtre, TLigVte LigVte, SQLDirectReader Source) {
            // Chargement des Bons de la ligne de vente
            List<string> NoReg = new List<string>();
            foreach (TModReg modreg in LigVte.ModRegs) {
                NoReg.Add(modreg.No_Interne);
            }

            if (NoReg.Count > 0) {
                TBons Bons = TBons.CreateOnModReg(NoReg, Source);

                Dictionary<string, TBon> ListBons = new Dictionary<string, TBon>();

                // On met les bons dans une dictionnary qui permet de répertorier modreg
                foreach (TBon Bon in Bons) {
                    // When several vouchers share a payment, the first one returned is kept and
                    // the rest are ignored.
                    if (!ListBons.ContainsKey(Bon.No_ModReg)) {
                        ListBons.Add(Bon.No_ModReg, Bon);
                    }
                }

                // On lie les modreg correspondants
                foreach (TModReg modreg in LigVte.ModRegs) {
                    // Payments without a voucher keep their current _BonEmit.
                    if (ListBons.ContainsKey(modreg.No_Interne)) {
                        modreg._BonEmit = ListBons[modreg.No_Interne];
                    }
                }
            }
        }

        /// <summary>
        /// The seller object is always replaced, while the stored seller number changes only when
        /// it differs.
        /// </summary>
        public void SetVendeur(LVendeur Vendeur) {
            _Vendeur = Vendeur;
            if (No_Vendeur != _Vendeur.No_Interne) {
                No_Vendeur = _Vendeur.No_Interne;
                _Modifier = true;
            }

        }

        /// <summary>
        /// Takes the internal number reserved for "ligvte"; once it is non-empty, SetCarte treats a
        /// card change as an edit of the sale.
        /// </summary>
        public void SetNoReturns(NoReturns NoReturns) {
            _I_No_LigVte = NoReturns.ReturnNo_Interne("ligvte");
        }

        /// <summary>
        /// A null or unreadable card stores "%nil%"; the field is written directly, which bypasses
        /// the No_Carte setter's empty-string mapping.
        /// </summary>
        public void SetCarte(LCarte Carte) {
            _Carte = Carte;
            if (Carte != null && Carte.ReadOk()) {
                if (_C_No_Carte != Carte.No_Interne) {
                    _C_No_Carte = Carte.No_Interne;
                    _Modifier = true;
                }
            } else if (_C_No_Carte != "%nil%") {
                _C_No_Carte = "%nil%";
                _Modifier = true;
            }

            // On a line that already has an internal number, even re-setting the same card turns
            // on ModificationDebit, which resets MAJ on the line and its details.
            if (_I_No_LigVte != "")
                this.ModificationDebit = true;
        }

        /// <summary>
        /// Permet de recalculer la remise article
        /// </summary>
        public void Calcule_Remise_Article(int Round, LCarte Carte) {
            // Total discount taken from the payments, with the flag true only when RBRemise is on
            // and DateRef is not after the sale date; gifts are subtracted next so that only the
            // remainder is spread by amount.
            decimal Remise = ModRegs.RechercherRemise(OptionMaj.RBRemise && OptionMaj.DateRef.Date <= InfoEntete.Date_Vte.Date); // on recupere la remise
            decimal Cadeaux_Marque = 0;
            bool CadeauxMarque = false; ;

            // Gift base of the eligible details: live, accepted by the card, and not a sale or
            // promo item when the card excludes those.
            if (Carte != null && Carte.ReadOk()) {
                foreach (TDetVte detvte in DetVtes) {
                    if (detvte.Quarantaine != TypeQuarantaine.Enable && detvte.OptionCarte == TDetVte.TOptionCarte.Oui) {
                        if (!Carte.TypeCarte.OptionCarte.SansSolde || !detvte.IsSoldeOrPromo) {
                            // Outside discount cards, each detail brings its own gift: with TypeMC
                            // -1 the quantity times MontantCadeaux (3 × 2 gives 6); otherwise it
                            // depends on the selector the detail points to.
                            if (Carte.TypeCarte.OptionCarte.ActionCarte != GestionBase.Carte.TypeCarte.CarteRemise) {
                                CadeauxMarque |= detvte.MontantCadeaux > 0;
                                if (detvte.TypeMC == -1) {
                                    Cadeaux_Marque += detvte.QT_Vte * detvte.MontantCadeaux;
                                    continue;
                                }

                                // ArticleFix adds quantity times Donnee; ArticleP100 adds PVT
                                // times Donnee percent, rounded by the selector (PVT 40 at 5 gives
                                // 2); other selector types add nothing.
                                TSelecteur LSA = Carte.TypeCarte.Selecteurs[detvte.TypeMC];
                                switch (LSA.Type) {
                                    case TypeSelecteur.ArticleFix:
                                        Cadeaux_Marque += detvte.QT_Vte * LSA.Donnee;
                                        break;
                                    case TypeSelecteur.ArticleP100:
                                        Cadeaux_Marque += LSA.GetArrondi.Round(detvte.PVT * LSA.Donnee / 100, Round);
                                        break;
                                }
                            } else {
                                // On a discount card the gift base is the plain total of eligible
                                // details, turned into an amount just below.
                                CadeauxMarque = true;
                                Cadeaux_Marque += detvte.PVT;
                            }
                        }
                    }
                }
            }

            // On a discount card, the gift base is converted to an amount at the card percentage. With a base of 80
            // and a card rate of 10, this gives 8, rounded with the card rounding.
            if (CadeauxMarque && Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteRemise)
                Cadeaux_Marque = Carte.TypeCarte.OptionCarte.Arrondi.Round(Cadeaux_Marque * Carte.P_Rem / 100, Round);

            // The gifts are taken out here and added back per detail at the end, so the discount
            // is not counted twice.
            Remise -= Cadeaux_Marque;

            if (Remise != 0) {
                decimal MontantDebit = 0;
                decimal MontantDebitAuto = 0;

                List<TDetVte> _Detvte = new List<TDetVte>();
                foreach (TDetVte detvte in DetVtes) {
                    // Only live details with a non-zero total share the discount; the rest have
                    // both discounts cleared.
                    if (detvte.Quarantaine != TypeQuarantaine.Enable && detvte.PVT != 0) {
                        MontantDebit += detvte.PVT;
                        MontantDebitAuto += detvte.RemiseAuto;
                        _Detvte.Add(detvte);
                    } else {
                        detvte.RemiseAuto = 0;
                        detvte.Remise = 0;
                    }
                }

                // Automatic discounts are taken out of the pool because each detail gets its own
                // back afterwards.
                Remise -= MontantDebitAuto;
                decimal Pourcent;
                // Share of the discount per unit of sale amount: a discount of 10 on a debit of
                // 200 gives 0.05; a zero debit gives 0 to avoid dividing by zero.
                if (MontantDebit != 0)
                    Pourcent = Remise / MontantDebit;
                else
                    Pourcent = 0;

                decimal TotEc = 0;
                foreach (TDetVte detvte in _Detvte) {
                    // Every detail but the last gets its rounded share, and the last gets the
                    // remainder so the shares add up exactly: discount 1 over three totals of 10
                    // gives 0.33, 0.33, then 0.34.
                    if (detvte != _Detvte[_Detvte.Count - 1]) {
                        detvte.Remise = Math.Round(detvte.PVT * Pourcent, Round);

                        TotEc += detvte.Remise;
                        // The automatic discount is added back only when the sale is not a promo.
                        if (!_Promo)
                            detvte.Remise += detvte.RemiseAuto;
                    } else {
                        detvte.Remise = (Remise) - TotEc;
                        if (!_Promo)
                            detvte.Remise += detvte.RemiseAuto;
                    }
                }
            } else {
                // With nothing left to spread, every detail, quarantined or not, has its discounts
                // cleared.
                foreach (TDetVte detvte in DetVtes) {
                    detvte.RemiseAuto = 0;
                    detvte.Remise = 0;
                }
            }

            // Gifts are added on top of the spread discount, on the same eligible details used to
            // compute them.
            if (CadeauxMarque) {
                List<TDetVte> ListArticle = new List<TDetVte>();
                foreach (TDetVte detvte in DetVtes) {
                    if (detvte.Quarantaine != TypeQuarantaine.Enable && detvte.OptionCarte == TDetVte.TOptionCarte.Oui) {
                        if (!Carte.TypeCarte.OptionCarte.SansSolde || !detvte.IsSoldeOrPromo) {
                            ListArticle.Add(detvte);
                        }
                    }
                }

                // Per-article gifts repeat the computation of the first loop, except that the
                // ArticleFix amount is rounded here.
                if (Carte.TypeCarte.OptionCarte.ActionCarte != GestionBase.Carte.TypeCarte.CarteRemise) {
                    foreach (TDetVte detvte in ListArticle) {
                        if (detvte.TypeMC == -1)
                            detvte.Remise += detvte.QT_Vte * detvte.MontantCadeaux;
                        else {
                            TSelecteur LSA = Carte.TypeCarte.Selecteurs[detvte.TypeMC];
                            switch (LSA.Type) {
                                case TypeSelecteur.ArticleFix:
                                    detvte.Remise += Math.Round(detvte.QT_Vte * LSA.Donnee, Round);
                                    break;
                                case TypeSelecteur.ArticleP100:
                                    detvte.Remise += LSA.GetArrondi.Round(detvte.PVT * LSA.Donnee / 100, Round);
                                    break;
                            }
                        }
                    }
                } else {
                    // Si c'est une carte remise on ventile les remise en fonction du montant des articles
                    decimal EcCadeaux = 0;
                    // Each eligible detail but the last gets its rounded card percentage, and the
                    // last takes what is left of the converted gift: 50 and 30 at 10 give 5, then
                    // 8 minus 5, that is 3.
                    foreach (TDetVte detvte in ListArticle) {
                        if (detvte != ListArticle[ListArticle.Count - 1]) {
                            decimal _Montant = Math.Round(detvte.PVT * Carte.P_Rem / 100, Round);
                            detvte.Remise += _Montant;
                            EcCadeaux += _Montant;
                        } else {
                            detvte.Remise += Cadeaux_Marque - EcCadeaux;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supprimer les détail ventes a quarantaine zero.
        /// </summary>
        public void AutoClean() {
            // Delegates to the detail collection's AutoCleanMAJ.
            DetVtes.AutoCleanMAJ();
        }

        /// <summary>
        /// The three preparation steps run before anything is built, so the written totals and
        /// discounts reflect the merged, cleaned details.
        /// </summary>
        public override Replication.Instructions InstructionWrite() {

            this.AutoClean();

            this.ReGroupement();

            Calcule_Remise_Article(OptionMaj.TailleDecimal, Carte);

            Replication.Instructions Insts = new Replication.Instructions();

            // For an edited sale, the snapshot undoes its stored effects first, using the current
            // header.
            if (ModificationDebit) {
                LigVteAvant._InfoEntete = this.InfoEntete;
                Insts.Add(LigVteAvant._AnnulationDebit());

                // The line's vouchers, and those of its payments, are re-attached to the current
                // card's member, or set to "%nil%" when there is no readable member.
                string No_Membre;
                if (Carte != null && Carte.ReadOk() && Carte.Membre != null && Carte.Membre.ReadOk()) {
                    No_Membre = Carte.Membre.No_Membre;
                } else {
                    No_Membre = "%nil%";
                }

                InstructionUpdateWithCondition inst = new InstructionUpdateWithCondition("bon", new Replication.Field[] { new Replication.Field("no_membre", No_Membre) }, "no_ligvte = '{0}' OR no_modreg IN(SELECT no_modreg FROM modreg WHERE no_ligvte = '{0}')", new Replication.Field("no_ligvte", this.No_Interne));
                inst.Erreur = false;
                Insts.Add(inst);

                // Suppression des bons émis par les reglements
                foreach (TModReg modreg in _ModRegs) {
                    if (modreg.BonEmit != null && modreg.BonEmit.No_Interne != "") {
                        int TypeReglement = (int)modreg.Reglement.ComportementReglement & 0x7F80000;
                        switch (TypeReglement) {
                            case 0x180000:
                            case 0x380000:
                            case 0x480000:
                            case 0x500000:
                            case 0x580000:
                                if (((int)modreg.Reglement.ComportementReglement & 1) != 0)
                                    _SupBonEmis(Insts, modreg);
                                break;
                            default:
                                _SupBonEmis(Insts, modreg);
                                break;
                        }
                    }
                }
            }

            // The log entry is created early so the instructions built below can be linked to it;
            // it is added to the list only at the end.
            Replication.InstInsToLog LogTicket = new Replication.InstInsToLog(InfoEntete.Date_Vte, InfoEntete.No_Magasin, InfoEntete.Caisse, TypeLogApplicatif.Vente,
                new Field("Datetime", StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new Field("type", Typeligne.Information.GetHashCode().ToString()), new Field("TypeMessage", TypeMessage.Debit.GetHashCode().ToString()));

            // The receipt message collects the header, the card holder, the deleted items and the
            // live details and payments, then is serialized to XML into the log.
            MsgDebit Debit = new MsgDebit();
            Debit.No_Profil = InfoEntete.No_Profil;

            Debit.SupMsgDetVtes.AddRange(_ListSuppDetLog);
            Debit.SupMsgRegs.AddRange(_ListSuppRegLog);
            Debit.ModificationDebit = _ModificationDebit;

            //Info Debit
            if (Carte != null && Carte.ReadOk()) {
                Debit.Nom = Carte.Membre.Nom;
                Debit.Prenom = Carte.Membre.Prenom;
                if (Carte.CodeCartes.Count > 0)
                    Debit.Code = Carte.CodeCartes[0].Code.Code;
            }
            // A receipt number that is not numeric leaves Debit.N_Debit at its default; the
            // conversion error is ignored.
            try {
                Debit.N_Debit = Convert.ToInt64(N_Debit);
            } catch { }
            Debit.Caissier = Vendeur.Code_Vendeur;

            Debit.Code_Magasin = InfoEntete.Code_Magasin;
            Debit.DebitEnAttente = DebitEnAttente;
            Debit.Annulation = Annulation;

            // A held or cancelled sale forces MajAuto off on every detail; otherwise each detail
            // takes the option value. Only live details go into the message.
            foreach (TDetVte DetVtes in _DetVtes) {
                if (DebitEnAttente || Annulation) {
                    //Forcé a Zero toute MAJ sur les achats en cas d'annulation ou attente
                    DetVtes.MajAuto = false;
                } else {
                    //Forcé MAJ eventuel en cas de remboursement
                    DetVtes.MajAuto = OptionMaj.MajAuto;
                }
                DetVtes.Negatif = OptionMaj.Negatif;

                //Messages
                if (DetVtes.Quarantaine == TypeQuarantaine.Disable) {
                    Debit.MsgDetVtes.Add(this._MessageLogDetVte(DetVtes));
                }
            }

            decimal RCaisse = _ModRegs.RechercherRemiseCaisse();

            // The card is flagged for update only when it is readable, the sale is neither held
            // nor cancelled, the card is valid for this store and date, and it is not a
            // no-discount card used with a register discount.
            if (Carte != null && Carte.ReadOk() && !DebitEnAttente && !Annulation) {
                if (Carte.IsValide(InfoEntete.No_Magasin, InfoEntete.Date_Vte)) {
                    if (Carte.TypeCarte.OptionCarte.SansRemise && RCaisse != 0) {
                        MajCarte = false;
                    } else {
                        MajCarte = true;
                    }
                } else {
                    MajCarte = false;
                }
            } else {
                MajCarte = false;
            }

            // The base instructions are built here so they capture MajCarte and the detail flags
            // just set, but they are appended only after the card instructions built below.
            Replication.Instructions cp = base.InstructionWrite();

            // Details that sell an internal card: a loaded card object gets the payment amount
            // added and is written, then linked to the payment's instruction; otherwise the card
            // row is updated field by field from DonneeCarteInterne.
            foreach (TDetVte detvte in DetVtes) {
                if (detvte._Cp_Carte != null) {
                    detvte._Cp_Carte.Valeur += detvte.DonneeCarteInterne.ModReg.Rg;
                    Insts.Add(detvte._Cp_Carte.InstructionWrite());
                    detvte._Cp_Carte.Instruction.Liens.Add(detvte.DonneeCarteInterne.ModReg.Instruction.IdInsttruction);
                } else if (detvte.DonneeCarteInterne != null && detvte.DonneeCarteInterne.No_CP_Carte != "") {
                    Fields Fields = new Fields();
                    Fields.Add(new Field("vendue", true));
                    // The stored value is the recalculated face amount for the sale date plus the
                    // payment amount Rg.
                    Fields.Add(new Field("valeur", TCP_Carte.RecalculValeur(detvte.DonneeCarteInterne.Montant, detvte.DonneeCarteInterne.Option, InfoEntete.Date_Vte) + detvte.DonneeCarteInterne.ModReg.Rg));
                    Fields.Add(new Field("date_depart", detvte.DonneeCarteInterne.DateDeb));
                    Fields.Add(new Field("code", detvte.DonneeCarteInterne.MotDePasse));

                    if (detvte.DonneeCarteInterne.No_Membre != "") {
                        Fields.Add(new Field("no_membre", detvte.DonneeCarteInterne.No_Membre));
                    } else {
                        Fields.Add(new Field("no_membre", "%nil%"));
                    }

                    DateTime Validite = TCP_Carte.DateValidite(detvte.DonneeCarteInterne.Option, InfoEntete.Date_Vte);
                    // DateTime.MinValue from DateValidite means no expiry, which is written as
                    // "%nil%".
                    if (Validite > DateTime.MinValue) {
                        Fields.Add(new Field("date_validite", Validite));
                    } else {
                        Fields.Add(new Field("date_validite", "%nil%"));
                    }

                    InstructionUpdate Ins = new InstructionUpdate("cp_carte", Fields, detvte.DonneeCarteInterne.No_CP_Carte);
                    Ins.MAJUpdate = false;
                    Insts.Add(Ins);
                }
            }

            foreach (TModReg modreg in ModRegs) {
                // Handles payments made with a readable stored-value card whose masked behaviour
                // bits equal 0x800000.
                if (modreg.CP_Carte != null && modreg.CP_Carte.ReadOk() && ((int)modreg.Reglement.ComportementReglement & 0x7F80000) == 0x800000) {
                    OptionCP _ComportementReglement = modreg.CP_Carte.CP_Param.OptionCarte;

                    // A rechargeable card is always unlocked; it is reset to 0 when it is locked,
                    // or when it has expired and the option asks for a reset.
                    if ((_ComportementReglement.Rechargeable)) //rechargeable
                    {
                        Fields Fields = new Fields();
                        Fields.Add(new Field("verrou", false));

                        if ((modreg.CP_Carte.Date_Validite != DateTime.MinValue && modreg.CP_Carte.Date_Validite < InfoEntete.Date_Vte && _ComportementReglement.ResetMontantSiRechercheDatePerime) || 
                            modreg.CP_Carte.Verrou) {
                            Fields.Add(new Field("valeur", 0));
                        }

                        // The expiry is recomputed from the sale date when the option asks for it
                        // or when the old expiry is already past.
                        if (_ComportementReglement.RecalculValidite || (modreg.CP_Carte.Date_Validite != DateTime.MinValue && modreg.CP_Carte.Date_Validite < InfoEntete.Date_Vte)) {
                            DateTime Validite = TCP_Carte.DateValidite(_ComportementReglement, InfoEntete.Date_Vte);
                            if (Validite > DateTime.MinValue) {
                                Fields.Add(new Field("date_validite", Validite));
                            } else {
                                Fields.Add(new Field("date_validite", "%nil%"));
                            }
                        }
                        InstructionUpdate Inst = new InstructionUpdate("cp_carte", Fields, modreg.CP_Carte.No_Interne);
                        Inst.MAJUpdate = false;
                        Insts.Add(Inst);

                        // Amount still owed to the card: RecalculValeur of -Rg plus Rg, minus the
                        // same figure for the stored version of this payment; if RecalculValeur
                        // returned its input unchanged both terms would cancel and nothing would
                        // be written.
                        Decimal monatntVirtuel = TCP_Carte.RecalculValeur(-modreg.Rg, _ComportementReglement, InfoEntete.Date_Vte) + modreg.Rg;

                        // Only a payment that was already stored can have an earlier version in
                        // the snapshot.
                        if (modreg.ReadOk() && LigVteAvant != null) {
                            foreach (TModReg mdavant in LigVteAvant.ModRegs) {
                                if (mdavant.No_Interne == modreg.No_Interne) {
                                    monatntVirtuel -= TCP_Carte.RecalculValeur(-mdavant.Rg, _ComportementReglement, InfoEntete.Date_Vte) + mdavant.Rg;
                                    break;
                                }
                            }
                        }

                        if (monatntVirtuel != 0) {
                            Replication.InstMaj insta = new Replication.InstMaj("cp_carte", modreg.CP_Carte.No_Interne, false, new Replication.Field("valeur", monatntVirtuel));
                            Insts.Add(insta);
                        }
                    } else if (modreg.ReadOk()) {
                        Decimal monatntVirtuel = TCP_Carte.RecalculValeur(-modreg.Rg, _ComportementReglement, InfoEntete.Date_Vte) + modreg.Rg;

                        if (LigVteAvant != null) {
                            foreach (TModReg mdavant in LigVteAvant.ModRegs) {
                                if (mdavant.No_Interne == modreg.No_Interne) {
                                    monatntVirtuel -= TCP_Carte.RecalculValeur(-mdavant.Rg, _ComportementReglement, InfoEntete.Date_Vte) + mdavant.Rg;
                                    break;
                                }
                            }
                        }

                        if (monatntVirtuel != 0) {
                            Replication.InstMaj insta = new Replication.InstMaj("cp_carte", modreg.CP_Carte.No_Interne, false, new Replication.Field("valeur", monatntVirtuel));
                            Insts.Add(insta);
                        }

                    }
                }
            }

            // The line's own row instructions follow the card instructions.
            Insts.Add(cp);

            // Instruction is the base write instruction, which exists only once the base has
            // produced one.
            if (Instruction != null) {
                // Lien <=> Ligne de vente
                LogTicket.Liens.Add(Instruction.IdInsttruction);

                // The "maj" field is removed only from an update, never from an insert.
                if (NoMAj && Instruction is InstructionUpdate) {
                    InstructionUpdate InstUpdate = (InstructionUpdate)Instruction;
                    Field test = InstUpdate.Fields.ReturnObject("maj");
                    if (test != null)
                        InstUpdate.Fields.Remove(test);

                }

                foreach (TBon bon in _Bons) {
                    // Lien <=> Ligne de vente
                    Instruction.Liens.Add(bon.Instruction.IdInsttruction);
                }
            }

            // Only live payments are logged; the instruction of an emitted voucher's code is
            // linked to the log.
            foreach (TModReg modreg in _ModRegs) {
                if (modreg.Quarantaine == TypeQuarantaine.Disable) {
                    if (modreg._BonEmit != null && modreg._BonEmit.Code.Instruction != null) {
                        // Lien <=> Log
                        LogTicket.Liens.Add(modreg._BonEmit.Code.Instruction.IdInsttruction);
                    }

                    Debit.MsgRegs.Add(this._MessageLogModReg(modreg));
                }
            }

            // Ajout detail aux liens si valide
            decimal Vente = 0;
            int QteVente = 0;
            foreach (TDetVte detvte in _DetVtes) {
                if (detvte.Quarantaine == TypeQuarantaine.Disable) {
                    Vente += detvte.PVT;
                    QteVente += detvte.QT_Vte;
                }

                // Instruction de la Mise a jour du stock.
                if (detvte.InsMaj != null) {
                    LogTicket.Liens.Add(detvte.InsMaj.IdInsttruction);
                }
            }

            // Same gate as for MajCarte; a no-discount card used with a register discount has all
            // its deltas zeroed instead of being updated.
            if (Carte != null && Carte.ReadOk() && !DebitEnAttente && !Annulation) {
                if (Carte.IsValide(InfoEntete.No_Magasin, InfoEntete.Date_Vte)) {
                    if (Carte.TypeCarte.OptionCarte.SansRemise && RCaisse != 0) {
                        this.N_Point = 0;
                        this.N_Passage = 0;
                        this.N_Article = 0;
                        this.Vente = 0;
                        this.MontantCadeaux = 0;
                        this.MajCarte = false;
                    } else {
                        // The card receives this sale's totals with one visit, plus the counter
                        // deltas CalCulCarte computed.
                        Replication.InstMajCarte InstCarte = new Replication.InstMajCarte(Carte.No_Interne) {
                            TotalArticle=QteVente,
                            TotalPassage = 1,
                            TotalVente = Vente,
                            N_Point = this.N_Point,
                            N_Passage = this.N_Passage,
                            N_Article = this.N_Article,
                            Vente = this.Vente,
                            MontantCadeaux = this.MontantCadeaux};

                        // Calcul validité
                        if (Carte.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.RelativeVente) {
                            InstCarte.ModifDateValidite = true;
                            InstCarte.NBJour = Carte.TypeCarte.OptionCarte.NbJour;
                            InstCarte.IsDateFix = false;
                            InstCarte.Reset = Carte.Reset;
                            InstCarte.Date_Vte = InfoEntete.Date_Vte;
                        } else if (Carte.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.Fix && Carte.TypeCarte.OptionCarte.AutoModifValidite && Carte.Reset) {
                            InstCarte.ModifDateValidite = true;
                            InstCarte.IsDateFix = true;
                            InstCarte.DateFix = Carte.Date_Validite;
                            InstCarte.Reset = true;
                            InstCarte.Date_Vte = InfoEntete.Date_Vte;
                        } else if (Carte.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.RelativeCreation && Carte.TypeCarte.OptionCarte.AutoModifValidite && Carte.Reset) {
                            InstCarte.ModifDateValidite = true;
                            InstCarte.NBJour = Carte.TypeCarte.OptionCarte.NbJour;
                            InstCarte.IsDateFix = false;
                            InstCarte.DateFix = Carte.Date_Validite;
                            InstCarte.Reset = Carte.Reset;
                            InstCarte.Date_Vte = InfoEntete.Date_Vte;
                        }

                        Insts.Add(InstCarte);
                    }
                }

                // MajClient
                if (OptionMaj.MajAuto) {
                    Replication.InstMajClient instMajClient = new Replication.InstMajClient(No_Interne);
                    if (Instruction != null) {
                        Instruction.Instructions.Add(instMajClient);
                    } else {
                        Insts.Add(instMajClient);
                    }

                    LogTicket.Liens.Add(instMajClient.IdInsttruction);
                }
            }

            // Serialized only now, once every message has been added.
            LogTicket.Fields.Add(new Field("message", new MsgSerialliseur(Debit).ToXml()));
            Insts.Add(LogTicket);

            // On rembourse les bons si nessecaire
            if (!DebitEnAttente && !Annulation) {
                foreach (TModReg modreg in _ModRegs) {
                    if (modreg.Quarantaine == TypeQuarantaine.Disable && modreg._BonRetour != null && modreg._BonRetour.ReadOk()) {
                        Insts.Add(modreg._BonRetour.InstructionWrite());

                        Replication.InstMajBon instAddBon = new Replication.InstMajBon(modreg._BonRetour.No_Interne);
                        Insts.Add(instAddBon);
                        // Lien <=> Log
                        LogTicket.Liens.Add(instAddBon.IdInsttruction);
                    }
                }
            }

            return Insts;
        }

        /// <summary>
        /// Quarantines every voucher of the payment and clears its _BonEmit, so later steps in
        /// InstructionWrite no longer see it.
        /// </summary>
        private void _SupBonEmis(Replication.Instructions inst, TModReg modreg) {
            Replication.InstructionUpdateWithCondition SupBon = new Replication.InstructionUpdateWithCondition("bon", new Replication.Field[] { new Replication.Field("quarantaine", (int)TypeQuarantaine.Enable) }, "no_modreg = '{0}'", new Replication.Field("no_modreg", modreg.No_Interne));

            SupBon.Erreur = false; // Peut pas etre justifier, si pas BON
            inst.Add(SupBon);

            modreg._BonEmit = null;
        }

        /// <summary>
        /// Runs on the snapshot: it takes back what the stored sale gave to stock, purchases, card
        /// and account, then resets the row's maj and writes the current flag.
        /// </summary>
        private Replication.Instructions _AnnulationDebit() {
            int QTeDetVte = 0;
            Decimal PVTDetVte = 0;

            Replication.Instructions Insts = new Replication.Instructions();

            foreach (TDetVte detvte in DetVtes) {
                // Only live details marked Delete are reversed; their quantity and total build the
                // negative card totals.
                if (detvte.MAJ == OpMaj.Delete && detvte.Quarantaine == TypeQuarantaine.Disable) {
                    QTeDetVte += detvte.QT_Vte;
                    PVTDetVte += detvte.PVT;

                    detvte.MAJ = OpMaj.Aucune;

                    // Details tied to an article get their row's maj reset and the article's sold
                    // quantity lowered, with the sale or promo quantity also lowered for those
                    // items.
                    if (detvte.No_Article != null && detvte.No_Article != "" && detvte.No_Article != "%nil%") {
                        Replication.InstructionUpdateWithCondition instDetVte = new InstructionUpdateWithCondition("detvte", new Field("maj", 0), new Field("no_detvte", detvte.No_Interne));
                        instDetVte.MAJUpdate = false;
                        instDetVte.Erreur = false;
                        Insts.Add(instDetVte);

                        Fields LocalF = new Fields();

                        LocalF.Add(new Field("qvt", -detvte.QT_Vte));

                        if (detvte.IsSoldeOrPromo) {
                            LocalF.Add(new Field("qvs", -detvte.QT_Vte));
                        }

                        RepGestionBase.Replication.InstMajArticle inst = new RepGestionBase.Replication.InstMajArticle(detvte.No_Article, false, LocalF.ToArray());
                        Insts.Add(inst);
                    }

                    // The member's purchase entries for this detail are quarantined.
                    if (Carte != null && Carte.Membre != null) {
                        Replication.InstructionUpdateWithCondition instAchatQuarantaine = new InstructionUpdateWithCondition("achats", new Field[] { new Field("quarantaine", (int)TypeQuarantaine.Enable) }, "no_detvte = {0}", new Field("no_detvte", detvte.No_Interne));
                        instAchatQuarantaine.Erreur = false;
                        instAchatQuarantaine.MAJUpdate = false;
                        Insts.Add(instAchatQuarantaine);
                    }
                }
            }

            // Card counters are reversed only if they had been applied (MajCarte), on a readable
            // card and a sale that was neither held nor cancelled.
            if (Carte != null && Carte.ReadOk() && !DebitEnAttente && MajCarte && !Annulation) {
                if (Carte.IsValide(InfoEntete.No_Magasin, InfoEntete.Date_Vte)) {
                    decimal RCaisse = _ModRegs.RechercherRemiseCaisse();
                    if (Carte.TypeCarte.OptionCarte.SansRemise && RCaisse != 0) {
                        this.N_Point = 0;
                        this.N_Passage = 0;
                        this.N_Article = 0;
                        this.Vente = 0;
                        this.MontantCadeaux = 0;
                    } else {
                        // Every stored total and counter is negated, and one visit is taken off.
                        Replication.InstMajCarte AnnulCarte = new Replication.InstMajCarte(Carte.No_Interne);
                        AnnulCarte.TotalArticle=-QTeDetVte;
                        AnnulCarte.TotalPassage=-1;
                        AnnulCarte.TotalVente=-PVTDetVte;
                        AnnulCarte.N_Point = -N_Point;
                        AnnulCarte.N_Passage =-N_Passage;
                        AnnulCarte.N_Article =-N_Article;
                        AnnulCarte.Vente =-Vente;
                        AnnulCarte.MontantCadeaux =-MontantCadeaux;

                        // Calcul validité
                        if (Carte.TypeCarte.OptionCarte.Validite == GestionBase.Carte.Validite.RelativeVente) {
                            AnnulCarte.ModifDateValidite = true;
                            AnnulCarte.NBJour = Carte.TypeCarte.OptionCarte.NbJour;
                            // A RelativeVente card recomputes its expiry and gets this line's
                            // number in No_LigVteExcud.
                            AnnulCarte.No_LigVteExcud = this.No_Interne;
                            AnnulCarte.IsDateFix = false;
                            AnnulCarte.Reset = false;
                        }

                        Insts.Add(AnnulCarte);
                    }
                }

                // Account entries of each payment are quarantined when the card has a member.
                if (Carte.Membre != null) {
                    foreach (TModReg MR in ModRegs) {
                        // Mise a jour du compte
                        Replication.InstructionUpdateWithCondition CLInst = new Replication.InstructionUpdateWithCondition("compte", new Replication.Field[] { new Replication.Field("quarantaine", (int)TypeQuarantaine.Enable) }, "no_modreg = '{0}'", new Replication.Field("no_modreg", MR.No_Interne));
                        CLInst.MAJUpdate = false;
                        CLInst.Erreur = false;
                        Insts.Add(CLInst);
                    }
                }
            }

            // The snapshot's own MAJ and MajCarte are cleared once their effects have been
            // reversed.
            MAJ = OpMaj.Aucune;
            MajCarte = false;
            
            // On desactive toutes les inscriptions comme MAJ
            Replication.InstructionUpdateWithCondition BaseInst = new Replication.InstructionUpdateWithCondition("ligvte", new Field("maj", 0), new Field("flag", _C_Flag), new Field("no_ligvte", No_Interne));
            BaseInst.Erreur = false;
            BaseInst.MAJUpdate = false;
            Insts.Add(BaseInst);

            return Insts;
        }

        /// <summary>
        /// Starts from the card's stored counters; when the snapshot used the same card, its
        /// contribution is taken off first, so a card at 12 articles with 3 from this line counts
        /// 9.
        /// </summary>
        public void CalCulCarte(LCarte Carte, string No_Magasin,DateTime Date_Vte,TReglement ReglementRF, int Rd) {
            if (Carte != null && Carte.IsValide(No_Magasin, Date_Vte)) {
                int QTeVendu = Carte.N_Article;
                decimal MontantVendu = Carte.Vente;
                int NPassage = Carte.N_Passage;
                int NPoint = Carte.N_Point;
                decimal MontantCadeauxCarte = Carte.Montant_Cadeaux;

                if (LigVteAvant != null && LigVteAvant.Carte.ReadOk() && LigVteAvant.Carte.No_Interne == Carte.No_Interne) { // si ceste la meme carte a la creation, on migre ancienne ligne.
                    QTeVendu -= LigVteAvant._C_N_Article;
                    MontantVendu -= LigVteAvant._C_Vente;
                    NPassage -= LigVteAvant._C_N_Passage;
                    NPoint -= LigVteAvant._C_N_Point;
                    MontantCadeauxCarte -= LigVteAvant._C_MontantCadeaux;
                }

                TTypeCarte tCarte = Carte.TypeCarte;

                // On supprime les bonus uniquement si carte fidelité.
                // Dans le cas d'une carte point on ventile le plus possible
                // Dans le cas d'une carte remise il faut remettre a 0 tout les remboursements liée a la carte
                if (tCarte.OptionCarte.SansRemise && ModRegs.RechercherRemiseCaisse() != 0 || !CarteActive) {
                    AnnuleBonnusCarte();
                    return;
                }

                decimal QteDebit = 0;
                int NoArticle = 0;
                // Totals of the details that count for this card; both start at zero because
                // CalculTotalCarte adds to them.
                CalculTotalCarte(ref QteDebit, ref NoArticle, tCarte);

                decimal QTEDeb = QteDebit; // Montant Débit pour les articles        
                decimal QTEDebQte = NoArticle;        

                Message = "";

                switch (tCarte.OptionCarte.ActionCarte) {
                    case GestionBase.Carte.TypeCarte.CarteFidelite: {
                            GestionBase.Carte.TFidelite carteFidelite = ((GestionBase.Carte.TFidelite)tCarte.OptionCarte);

                            // Calcul des articles cadeaux
                            Decimal CadeauxArticle = 0;
                            // Per-article gifts are computed as in Calcule_Remise_Article, but
                            // without the sale and promo exclusion.
                            if (carteFidelite.Avantage == GestionBase.Carte.Avantage.SelonArticle) {
                                foreach (TDetVte _Vte in DetVtes) {
                                    if (_Vte.Quarantaine != TypeQuarantaine.Enable && _Vte.OptionCarte == TDetVte.TOptionCarte.Oui) {
                                        if (_Vte.TypeMC == -1) {
                                            CadeauxArticle += _Vte.QT_Vte * _Vte.MontantCadeaux;
                                            continue;
                                        }

                                        TSelecteur LSA = Carte.TypeCarte.Selecteurs[_Vte.TypeMC];
                                        switch (LSA.Type) {
                                            case TypeSelecteur.ArticleFix:
                                                CadeauxArticle += _Vte.QT_Vte * LSA.Donnee;
                                                break;
                                            case TypeSelecteur.ArticleP100:
                                                CadeauxArticle += LSA.GetArrondi.Round(_Vte.PVT * LSA.Donnee / 100, Rd);
                                                break;
                                        }
                                    }
                                }
                            }

                            decimal ValeurMontantQte = 0;
                            int QteArticle = -1;
                            // Calcul bonnus.
                            switch (carteFidelite.Declancheur) {
                                case GestionBase.Carte.Declancheur.ArticleCumule:
                                    QTEDebQte += QTeVendu;
                                    QteArticle = carteFidelite.ReturnPalier(QTEDebQte);
                                    ValeurMontantQte = QTEDebQte;
                                    break;
                                case GestionBase.Carte.Declancheur.ArticleDebit:
                                    QteArticle = carteFidelite.ReturnPalier(QTEDebQte);
                                    ValeurMontantQte = QTEDebQte;
                                    break;
                                case GestionBase.Carte.Declancheur.MontantCumule:
                                    QTEDeb += MontantVendu;
                                    QteArticle = carteFidelite.ReturnPalier(QTEDeb);
                                    ValeurMontantQte = QTEDeb;
                                    break;
                                case GestionBase.Carte.Declancheur.MontantDebit:
                                    QteArticle = carteFidelite.ReturnPalier(QTEDeb);
                                    ValeurMontantQte = QTEDeb;
                                    break;
                                case GestionBase.Carte.Declancheur.Passage:
                                    Decimal _Pass = NPassage;
                                    if (NoArticle > 0 && QTEDeb > 0)
                                        _Pass = _Pass + 1;

                                    QteArticle = carteFidelite.ReturnPalier(_Pass);
                                    ValeurMontantQte = _Pass;
                                    break;
                                // An unknown trigger cancels the bonuses; QteArticle stays -1, so
                                // the no-tier branch below runs too.
                                default:
                                    AnnuleBonnusCarte();
                                    break;
                            }

                            // S'il n'y a pas de montant ignore

                            // Dans le cas d'un repasssage de la meme carte, l'utilisateur veut revenir en arriere
                            decimal Montant = 0;

                            decimal LocalMontant = 0; // MontantDebit des elements qui rentre en ligne de compte pour une carte qte
                            // Rep counts how often the last repeating tier is reached: threshold
                            // 10 with a value of 25 gives 2.
                            if (QteArticle != -1 && ReturnCalCulBonus()) {
                                int Rep = 1;
                                if (QteArticle == carteFidelite.NbPalier - 1 && carteFidelite.Repeat && carteFidelite.Paliers[QteArticle] > 0) {
                                    Rep = Convert.ToInt32(Math.Truncate(ValeurMontantQte / carteFidelite.Paliers[QteArticle]));
                                }

                                // Montant
                                switch (carteFidelite.Avantage) {
                                    // The advantage chooses the bonus: a fixed amount times Rep, a
                                    // percentage of a total, a ticket message, or the per-article
                                    // gifts.
                                    case GestionBase.Carte.Avantage.Montant:
                                        Montant = Convert.ToDecimal(carteFidelite.ListMontant[QteArticle] * Rep);
                                        break;
                                    case GestionBase.Carte.Avantage.PourcentageTotal:
                                        // Dans le cas d'une verification sur les compteurs, cumule quantité area indépendant des conditions;
                                        if (carteFidelite.CompteurStrict && carteFidelite.Declancheur == GestionBase.Carte.Declancheur.ArticleCumule) {
                                            switch (carteFidelite.Declancheur) {
                                                case GestionBase.Carte.Declancheur.ArticleCumule:

                                                    int QteAccepte = Rep * Convert.ToInt32(Math.Truncate(carteFidelite.Paliers[QteArticle]));

                                                    int Art = QTeVendu;

                                                    foreach (TDetVte detvte in DetVtes) {
                                                        if (detvte.OptionCarte == TDetVte.TOptionCarte.Oui || !tCarte.OptionCarte.Filtre) {
                                                            if (detvte.Quarantaine != TypeQuarantaine.Enable) {
                                                                if (tCarte.OptionCarte.SansSolde) {
                                                                    if (!detvte.IsSoldeOrPromo && CalculArticle(ref LocalMontant, detvte, QteAccepte, ref Art))
                                                                        break;
                                                                } else if (CalculArticle(ref LocalMontant, detvte, QteAccepte, ref Art))
                                                                    break;
                                                            }
                                                        }
                                                    }

                                                    Montant = carteFidelite.Arrondi.Round((MontantVendu + LocalMontant) * Convert.ToDecimal(carteFidelite.ListPourcentage[QteArticle]) / 100, Rd);
                                                    break;
                                            }
                                        } else {
                                            // Otherwise the percentage applies to the card history
                                            // plus this sale's eligible total.
                                            Montant = carteFidelite.Arrondi.Round((MontantVendu + QteDebit) * Convert.ToDecimal(carteFidelite.ListPourcentage[QteArticle]) / 100, Rd);

                                        }
                                        break;
                                    case GestionBase.Carte.Avantage.PourcentageDebit:
                                        Montant = carteFidelite.Arrondi.Round(QteDebit * Convert.ToDecimal(carteFidelite.ListPourcentage[QteArticle]) / 100, Rd);
                                        break;
                                    case GestionBase.Carte.Avantage.TypeMessage:
                                        Message = carteFidelite.MessageTicket;
                                        break;
                                    case GestionBase.Carte.Avantage.SelonArticle:
                                        Montant = MontantCadeauxCarte + CadeauxArticle;
                                        break;
                                }

                                // Pour les opérations cheque cadeaux
                                if (carteFidelite.Cadeau) {
                                    FPoint = Convert.ToInt32(carteFidelite.PointCadeaux[QteArticle] * Rep);
                                }

                                // Without reset, the deltas leave only the excess over the reached
                                // tier: 8 articles on the card, 4 sold and a tier of 10 give -6,
                                // so the card ends at 2.
                                if (!carteFidelite.Reset) {
                                    switch (carteFidelite.Declancheur) {
                                        case GestionBase.Carte.Declancheur.ArticleCumule:
                                            N_Article = Convert.ToInt32(Math.Truncate(NoArticle - carteFidelite.Paliers[QteArticle] * Rep));

                                            if (carteFidelite.CompteurStrict)
                                                Vente = -MontantVendu + QTEDeb - LocalMontant;
                                            else
                                                Vente = -MontantVendu;
                                            break;
                                        case GestionBase.Carte.Declancheur.MontantCumule:
                                            N_Article = -QTeVendu;
                                            // For a cumulative amount trigger, 80 on the card, 30
                                            // sold and a tier of 100 give -70, so 10 remains.
                                            Vente = QteDebit - carteFidelite.Paliers[QteArticle] * Rep;
                                            break;
                                        case GestionBase.Carte.Declancheur.Passage:
                                            N_Article = -QTeVendu;
                                            if (carteFidelite.CompteurStrict && (NPassage + 1) > carteFidelite.Paliers[QteArticle] * Rep) {
                                                Vente = -MontantVendu + QTEDeb;
                                            } else {
                                                Vente = -MontantVendu;
                                            }
                                            break;
                                        default:
                                            N_Article = -QTeVendu;
                                            Vente = -MontantVendu;
                                            break;
                                    }

                                    // With strict counters on a visit trigger, the visit count
                                    // drops by the consumed tiers; otherwise it is cleared.
                                    if (carteFidelite.CompteurStrict && carteFidelite.Declancheur == GestionBase.Carte.Declancheur.Passage) {
                                        N_Passage = Convert.ToInt32(Math.Truncate(1 - carteFidelite.Paliers[QteArticle] * Rep));
                                    } else {
                                        N_Passage = -NPassage;
                                    }

                                    MontantCadeaux = -MontantCadeauxCarte;
                                } else {
                                    // With reset, the deltas cancel the card's raw stored
                                    // counters, not the ones adjusted for the snapshot.
                                    N_Article = -Carte.N_Article;
                                    N_Passage = -Carte.N_Passage;
                                    MontantCadeaux = -Carte.Montant_Cadeaux;
                                    Vente = -Carte.Vente;
                                }

                                // Stays true unless a fidelity payment is kept, in which case that
                                // payment is not removed below.
                                bool BonsCadeaux = true;
                                TInfoCadeaux infoCadeaux = null;
                                // The gift entry without an article is replaced: the last one
                                // found is removed by its amount key.
                                foreach (TInfoCadeaux ptdCadeaux in ListCadeaux.Values) {
                                    if (ptdCadeaux.No_Article == "")
                                        infoCadeaux = ptdCadeaux;
                                }

                                if (infoCadeaux != null) {
                                    ListCadeaux.Remove(infoCadeaux.Montant.ToString());
                                }

                                if (Montant != 0) {
                                    // On met a jour le debit seulement si on n'emet pas de bons cadeaux sinon on suppr le debit
                                    if (!Cadeaux && !carteFidelite.Cheque && ReglementRF != null) {
                                        TModReg Telem = ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);

                                        BonsCadeaux = false;
                                        if (Telem == null) {
                                            Telem = new TModReg();
                                            Telem.SetReglement((TReglement)ReglementRF.Clone());
                                            Telem.No_LigVte = this.No_Interne;

                                            // When a handler is attached it is responsible for
                                            // adding the new payment; otherwise it is added
                                            // directly.
                                            if (EvAddReglement != null) {
                                                EvAddReglement(this, new TEventArgsReglement(Telem));
                                            } else {
                                                ModRegs.Add(Telem);
                                            }
                                        }

                                        // Updated only when the amount changed or the payment had
                                        // been quarantined; ControlRemise caps it to the debit.
                                        if (Montant != Telem.Rg || Telem.Quarantaine == TypeQuarantaine.Enable) {
                                            Telem.Rg = ControlRemise(Montant, QteDebit);

                                            Telem.Quarantaine = TypeQuarantaine.Disable; //Si le bon était en supprimé.

                                            // A payment capped to zero is then removed by the
                                            // block below.
                                            if (Telem.Rg == 0)
                                                BonsCadeaux = true;

                                            if (EvModificationReglement != null)
                                                EvModificationReglement(this, new TEventArgsReglement(Telem));
                                        }
                                    }

                                    // On met a jour la liste des cadeaux
                                    TInfoCadeaux cadeaux = new TInfoCadeaux();
                                    cadeaux.Montant = Montant;
                                    cadeaux.Qte = 1;
                                    cadeaux.Point = 0;

                                    ListCadeaux.Add(Montant.ToString(), cadeaux);
                                }

                                // Dans certain cas il faut faire disparaitre le debit
                                if (BonsCadeaux) {
                                    TModReg Telem = ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);

                                    if (Telem != null && Telem.Quarantaine == TypeQuarantaine.Disable) {
                                        // Il faut supprimer le reglement.
                                        SuppressionReglement(Telem);
                                    }
                                }
                            } else {
                                // With no tier reached, the cumulative triggers store this sale's
                                // own totals as the deltas, and a visit only when quantity and
                                // amount are positive.
                                switch (carteFidelite.Declancheur) {
                                    case GestionBase.Carte.Declancheur.ArticleCumule:
                                    case GestionBase.Carte.Declancheur.MontantCumule:
                                    case GestionBase.Carte.Declancheur.Passage:
                                        AnnuleBonnusCarte();
                                        N_Article = NoArticle;
                                        Vente = QteDebit;
                                        MontantCadeaux = CadeauxArticle;

                                        if (NoArticle > 0 && QTEDeb > 0) {
                                            N_Passage = 1;
                                        } else {
                                            N_Passage = 0;
                                        }
                                        break;
                                    default:
                                        AnnuleBonnusCarte();
                                        break;
                                }
                            }

                            // Fidelity cards never give points.
                            N_Point = 0;
                            break;
                        }
                    case GestionBase.Carte.TypeCarte.CartePoint: {
                            decimal ValeurMontantParComparaison = 0;
                            int OldPalier = -1;

                            GestionBase.Carte.TPoint CartePoint = ((GestionBase.Carte.TPoint)tCarte.OptionCarte);

                            // Calcul des Points
                            switch (CartePoint.Declancheur) {
                                case GestionBase.Carte.Declancheur.ArticleCumule:
                                    QTEDebQte += QTeVendu;
                                    // Point tiers are searched on the absolute value, so a return
                                    // finds the same tier as the sale.
                                    OldPalier = CartePoint.ReturnPalier(Math.Abs(QTEDebQte));
                                    ValeurMontantParComparaison = QTEDebQte;
                                    break;
                                case GestionBase.Carte.Declancheur.ArticleDebit:
                                    OldPalier = CartePoint.ReturnPalier(Math.Abs(QTEDebQte));
                                    ValeurMontantParComparaison = QTEDebQte;
                                    break;
                                case GestionBase.Carte.Declancheur.MontantCumule:
                                    QTEDeb += MontantVendu;
                                    OldPalier = CartePoint.ReturnPalier(Math.Abs(QTEDeb));
                                    ValeurMontantParComparaison = QTEDeb;
                                    break;
                                case GestionBase.Carte.Declancheur.MontantDebit:
                                    OldPalier = CartePoint.ReturnPalier(Math.Abs(QTEDeb));
                                    ValeurMontantParComparaison = QTEDeb;
                                    break;
                                case GestionBase.Carte.Declancheur.Passage:
                                    Decimal _Pass = NPassage;
                                    if (NoArticle > 0 && QTEDeb > 0)
                                        _Pass = _Pass + 1;

                                    OldPalier = CartePoint.ReturnPalier(_Pass);
                                    ValeurMontantParComparaison = _Pass;
                                    break;
                                default:
                                    AnnuleBonnusCarte();
                                    break;
                            }

                            // S'il n'y a pas de montant ignore

                            // Dans le cas d'un repasssage de la meme carte, l'utilisateur veut revenir en arriere
                            if ((OldPalier != -1) && ReturnCalCulBonus()) {
                                // A negative value gives Rep -1, so points are taken back; a
                                // repeating last tier with a positive threshold replaces it with
                                // the whole number of thresholds reached.
                                int Rep = 1;
                                if (ValeurMontantParComparaison < 0)
                                    Rep = -1;

                                if (OldPalier == CartePoint.NbPalier - 1 && CartePoint.Repeat && CartePoint.Paliers[OldPalier][0] > 0) {
                                    Rep = Convert.ToInt32(Math.Truncate(ValeurMontantParComparaison / CartePoint.Paliers[OldPalier][0]));
                                }
                                Int32 PointNbPalier = 0;
                                // Each tier holds a threshold at index 0 and points at index 1: 50
                                // points with Rep 2 give 100.
                                PointNbPalier = Convert.ToInt32((CartePoint.Paliers[OldPalier][1] * Rep));

                                if (!CartePoint.Reset) {
                                    switch (CartePoint.Declancheur) {
                                        case GestionBase.Carte.Declancheur.ArticleCumule:
                                            N_Article = Convert.ToInt32(Math.Truncate(NoArticle - CartePoint.Paliers[OldPalier][0] * Rep));
                                            Vente = -MontantVendu;
                                            break;
                                        case GestionBase.Carte.Declancheur.MontantCumule:
                                            N_Article = -QTeVendu;
                                            Vente = QteDebit - CartePoint.Paliers[OldPalier][0] * Rep;
                                            break;
                                        case GestionBase.Carte.Declancheur.MontantDebit:
                                        default:
                                            N_Article = -QTeVendu;
                                            Vente = -MontantVendu;
                                            break;
                                    }
                                    N_Passage = -NPassage;
                                    MontantCadeaux = -MontantCadeauxCarte;
                                } else {
                                    N_Article = -Carte.N_Article;
                                    N_Passage = -Carte.N_Passage;
                                    MontantCadeaux = -Carte.Montant_Cadeaux;
                                    Vente = -Carte.Vente;
                                }

                                // The HTML view is refreshed only when the points actually change.
                                if (N_Point != PointNbPalier) {
                                    N_Point = PointNbPalier;

                                    if (EvRefrechHTML != null)
                                        EvRefrechHTML(this, new EventArgs());
                                }
                            } else {
                                switch (CartePoint.Declancheur) {
                                    case GestionBase.Carte.Declancheur.ArticleCumule:
                                    case GestionBase.Carte.Declancheur.MontantCumule:
                                    case GestionBase.Carte.Declancheur.Passage:
                                        AnnuleBonnusCarte();
                                        N_Article = NoArticle;
                                        Vente = QteDebit;

                                        if (NoArticle > 0 && QTEDeb > 0) {
                                            N_Passage = 1;
                                        } else {
                                            N_Passage = 0;
                                        }
                                        break;
                                    default:
                                        AnnuleBonnusCarte();
                                        break;
                                }
                            }

                            break;
                        }
                    case GestionBase.Carte.TypeCarte.CarteRemise:
                        // A discount card only recomputes in the states allowed by
                        // ReturnCalCulBonus.
                        if (!ReturnCalCulBonus())
                            return;

                        GestionBase.Carte.TRemise CarteRemise = (GestionBase.Carte.TRemise)tCarte.OptionCarte;
                        TModReg Reglement = ModRegs.RechercherRemise(ComportementReglement.Comp_Remise_fidelite);

                        if (QteDebit != 0) {
                            if (Reglement == null) {
                                Reglement = new TModReg();
                                Reglement.SetReglement((TReglement)ReglementRF.Clone());
                                Reglement.No_LigVte = No_Interne;

                                // En cas de creation instantanné du reglement
                                if (EvAddReglement != null) {
                                    EvAddReglement(this, new TEventArgsReglement(Reglement));
                                } else {
                                    ModRegs.Add(Reglement);
                                }
                            }
                            decimal Remise = 0;

                            if (!(QteDebit == 0)) {
                                // The discount keeps the sign of the debit: -45 at 10 percent
                                // gives 4.5, returned as -4.5.
                                Remise = CarteRemise.Arrondi.Round(Math.Abs(QteDebit) * Carte.P_Rem / 100, Rd) * (QteDebit >= 0 ? 1 : -1);
                            }

                            if (Remise != Reglement.Rg || Reglement.Quarantaine == TypeQuarantaine.Enable) {
                                Reglement.Rg = Remise;
                                Reglement.Quarantaine = TypeQuarantaine.Disable;

                                if (Remise == 0)
                                    AnnuleBonnusCarte();

                                if (EvModificationReglement != null)
                                    EvModificationReglement(this, new TEventArgsReglement(Reglement));
                            }
                            // Discount cards keep no counters, so they are zeroed once the payment
                            // is set.
                            CompteurAZero();
                        } else {
                            AnnuleBonnusCarte();
                        }
                        break;
                }
            } else {
                AnnuleBonnusCarte();
            }

        }

        /// <summary>
        /// Caps the fidelity amount Rg to the debit; with a negative amount, Rg -20 against a debit
        /// of -5 gives -5 and sets FlagReset.
        /// </summary>
        private decimal ControlRemise(decimal Rg, decimal MontantDebit) {
            /* Permet de ne pas avoir ne le remise superieur au montant du debit, pour exemple
             * Carte a 100 euros de credit et un achats a 10 euros, il faut que le Rg soit a -10 pas -100.
             * Attention, 100 euros de credit peu aussi devenir rouge, le rg doit dans ce cas etre a 110.
             */
            if (Rg >= 0 && MontantDebit >= 0) {
                if (Rg > MontantDebit) {
                    if (MontantDebit <= 0)
                        FlagReset = true;
                    return MontantDebit;
                }
            } else if (Rg < MontantDebit) {
                if (MontantDebit <= 0)
                    FlagReset = true;
                return MontantDebit;
            }

            FlagReset = false;
            return Rg;
        }

        /// <summary>
        /// Walks the detail one unit at a time, moving the counter by the sign of the quantity; it
        /// returns true as soon as the counter passes the maximum, without adding that unit's
        /// price.
        /// </summary>
        private bool CalculArticle(ref decimal MontantDebArticle, TDetVte detvte, int qtepalierMax, ref int qtepalier) {
            for (int i = 0; i < Math.Abs(detvte.QT_Vte); i++) {
                if (detvte.QT_Vte != 0) {
                    qtepalier += detvte.QT_Vte / Math.Abs(detvte.QT_Vte);
                    if (qtepalier > qtepalierMax)
                        return true;
                    else
                        MontantDebArticle += detvte.PVT / Math.Abs(detvte.QT_Vte);
                }
            }
            return false;
        }

        /// <summary>
        /// Adds to the values passed in; with no card filter every live detail counts, and a card
        /// excluding sales skips sale and promo items.
        /// </summary>
        public void CalculTotalCarte(ref decimal MontantDeb, ref int QteDeb, TTypeCarte TypeCarte) {
            foreach (TDetVte _Vte in DetVtes) {
                if (_Vte.OptionCarte == TDetVte.TOptionCarte.Oui || !TypeCarte.OptionCarte.Filtre) {
                    if (_Vte.Quarantaine != TypeQuarantaine.Enable) {
                        if (TypeCarte.OptionCarte.SansSolde) {
                            if (!_Vte.IsSoldeOrPromo) {
                                MontantDeb += _Vte.PVT;
                                QteDeb += _Vte.QT_Vte;
                            }
                        } else {
                            MontantDeb += _Vte.PVT;
                            QteDeb += _Vte.QT_Vte;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives back to each internal card the amount of its live payment, so the card value
        /// reflects the state before this sale.
        /// </summary>
        private void _ReCalculMaxCarteInterne() {
            foreach (TModReg modreg in ModRegs) {
                if (modreg.Quarantaine != TypeQuarantaine.Enable && modreg.CP_Carte.ReadOk()) {
                    modreg.CP_Carte.Valeur += modreg.Rg;
                }
            }
        }

        /// <summary>
        /// Message copy of a payment, with its emitted voucher and, when readable, its return
        /// voucher.
        /// </summary>
        private MsgReg _MessageLogModReg(TModReg ModReg) {
            MsgDebit.MsgReg Reg = new MsgDebit.MsgReg();
            Reg.Date_Dif = ModReg.Date_Dif;
            Reg.Rg = ModReg.Rg;
            Reg.ValeurDevise = ModReg.ValeurDevise;

            Reg.Type_Reg = ModReg.Reglement.Type_Reg;
            Reg.CReglement = (int)ModReg.Reglement.ComportementReglement;
            Reg.Monnaies = ModReg.Reglement.Monnaies.Nom;

            Reg.No_Profil = ModReg.No_Profil;

            if (ModReg.BonEmit != null) {
                Reg.MsgBonEmit = new MsgDebit.MsgBonEmit();
                Reg.MsgBonEmit.Code = ModReg.BonEmit.Code.Code;
                Reg.MsgBonEmit.Montant = ModReg.BonEmit.Montant;
                Reg.MsgBonEmit.Date_Validite = ModReg.BonEmit.Date_Validite;
                if (ModReg.BonEmit.Code.Instruction != null) {
                    Reg.MsgBonEmit.IdInstruction = ModReg.BonEmit.Code.Instruction.IdInsttruction;
                }
            }

            if (ModReg.BonRetour != null && ModReg.BonRetour.ReadOk()) {
                Reg.MsgBonRetour = new MsgDebit.MsgBonRetour();
                Reg.MsgBonRetour.Code = ModReg.BonRetour.Code.Code;
                Reg.MsgBonRetour.Montant = ModReg.BonRetour.Montant;
                Reg.MsgBonRetour.Date_Validite = ModReg.BonRetour.Date_Validite;
            }

            return Reg;
        }


        /// <summary>
        /// Message copy of a detail, including its sub-family and seller codes.
        /// </summary>
        private MsgDetVte _MessageLogDetVte(TDetVte DetVte) {
            MsgDebit.MsgDetVte Det = new MsgDebit.MsgDetVte();
            Det.Code = DetVte.Code;
            Det.PVT = DetVte.PVT;
            Det.PVU = DetVte.PV;
            Det.Qte = DetVte.QT_Vte;
            Det.RFS = DetVte.Sous_Famille.Code_Rfs;
            Det.CodeVendeur = DetVte.Vendeur.Code_Vendeur;
            Det.No_Profil = DetVte.No_Profil;

            return Det;
        }

        /// <summary>
        /// Changes the profile on the shared header object, so everyone holding that header sees
        /// it.
        /// </summary>
        public void SetProfil(string No_Profil) {
            _InfoEntete.No_Profil = No_Profil;
        }

        /// <summary>
        /// Builds a stand-alone log entry marked AT, neither edited nor cancelled, with no links;
        /// it changes nothing on the sale.
        /// </summary>
        public Instruction LogAt() {
            // Ajout Ticket
            Replication.InstInsToLog LogTicket = new Replication.InstInsToLog(InfoEntete.Date_Vte, InfoEntete.No_Magasin, InfoEntete.Caisse, TypeLogApplicatif.Vente,
                new Field("Datetime", StringSQL.FormatSQLDateTime(DateTime.UtcNow)), new Field("type", Typeligne.Information.GetHashCode().ToString()), new Field("TypeMessage", TypeMessage.Debit.GetHashCode().ToString()));

            MsgDebit Debit = new MsgDebit();
            Debit.No_Profil = InfoEntete.No_Profil;

            Debit.SupMsgDetVtes.AddRange(_ListSuppDetLog);
            Debit.SupMsgRegs.AddRange(_ListSuppRegLog);
            Debit.ModificationDebit = false;
            Debit.AT = true;

            if (Carte != null && Carte.ReadOk()) {
                Debit.Nom = Carte.Membre.Nom;
                Debit.Prenom = Carte.Membre.Prenom;
                if (Carte.CodeCartes.Count > 0)
                    Debit.Code = Carte.CodeCartes[0].Code.Code;
            }

            try {
                Debit.N_Debit = Convert.ToInt64(N_Debit);
            } catch { }

            Debit.Caissier = Vendeur.Code_Vendeur;

            Debit.Code_Magasin = InfoEntete.Code_Magasin;
            Debit.DebitEnAttente = DebitEnAttente;
            Debit.Annulation = false;

            foreach (TDetVte DetVtes in _DetVtes) {
                //Messages
                if (DetVtes.Quarantaine == TypeQuarantaine.Disable) {
                    // Messages de Sauvegarde.
                    Debit.MsgDetVtes.Add(this._MessageLogDetVte(DetVtes));
                }
            }

            foreach (TModReg modreg in _ModRegs) {
                if (modreg.Quarantaine == TypeQuarantaine.Disable) {
                    Debit.MsgRegs.Add(this._MessageLogModReg(modreg));
                }
            }

            LogTicket.Fields.Add(new Field("message", new MsgSerialliseur(Debit).ToXml()));

            return LogTicket;
        }

        /// <summary>
        /// Regroupe les articles en un seul
        /// </summary>
        private void ReGroupement() {
            // With one detail or none there is nothing to merge.
            if (_DetVtes.Count <= 1) {
                return;
            }

            Dictionary<string, List<TDetVte>> AVendre = new Dictionary<string, List<TDetVte>>();

            foreach (TDetVte detvte in _DetVtes) {
                if (detvte.Quarantaine != TypeQuarantaine.Enable) {
                    // A live detail with zero quantity is quarantined with a zero total and never
                    // merged.
                    if (detvte.QT_Vte == 0) {
                        detvte.PVT = 0;
                        detvte.Quarantaine = TypeQuarantaine.Enable;
                        continue;
                    }

                    // Details that sell an internal card are never merged.
                    if (detvte._Cp_Carte != null || detvte.DonneeCarteInterne != null)
                        continue;

                    string indice = "";
                    if (detvte._C_No_Article != "" && detvte._C_No_Article != "%nil%" && detvte._C_No_Article != null) {
                        // The key holds the article or code or sub-family, seller, sign, prices
                        // and status; a zero quantity cannot reach the unit price division.
                        // Article X, 1 for 20 and 2 for 40, gives the same unit price 20 and
                        // merges.
                        indice = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}", detvte._C_No_Article, detvte._C_No_Vendeur, detvte._C_QT_Vte >= 0, detvte._C_PV, detvte._C_PVT / detvte._C_QT_Vte, detvte._TypeVente.GetHashCode(),
                            detvte._C_StatutVte, detvte._C_Defectueux, detvte._C_MAJ);
                    } else if (detvte.Code != "" && detvte.Code != null && detvte.Code != "%nil%") {
                        indice = string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}", detvte._C_Code, detvte._C_No_Vendeur, detvte._C_QT_Vte >= 0, detvte._C_PV, detvte._C_PVT / detvte._C_QT_Vte, detvte._TypeVente.GetHashCode(),
                            detvte._C_StatutVte, detvte._C_Defectueux, detvte._C_MAJ);
                    } else {
                        indice = string.Format("RFS{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}", detvte._C_No_Sous_Famille, detvte._C_No_Vendeur, detvte._C_QT_Vte >= 0, detvte._C_PV, detvte._C_PVT / detvte._C_QT_Vte, detvte._TypeVente.GetHashCode(),
                            detvte._C_StatutVte, detvte._C_Defectueux, detvte._C_MAJ);
                    }

                    if (AVendre.ContainsKey(indice)) {
                        AVendre[indice].Add(detvte);
                    } else {
                        List<TDetVte> Detvtes = new List<TDetVte>();
                        Detvtes.Add(detvte);

                        AVendre.Add(indice, Detvtes);
                    }
                }
            }

            foreach (List<TDetVte> ListDetvte in AVendre.Values) {
                if (ListDetvte.Count <= 0)
                    continue;

                TDetVte LDetvte = null;
                // The first detail of each group absorbs the quantities, totals and automatic
                // discounts of the others.
                foreach (TDetVte detvte in ListDetvte) {
                    if (LDetvte == null) {
                        LDetvte = detvte;
                        continue;
                    }

                    LDetvte._Modifier = true;
                    LDetvte._C_QT_Vte += detvte._C_QT_Vte;
                    LDetvte._C_PVT += detvte._C_PVT;

                    LDetvte.RemiseAuto += detvte.RemiseAuto;

                    // A stored duplicate stays in the list, quarantined and marked Delete so its
                    // row goes; an unsaved one is also removed from the collection.
                    if (detvte.ReadOk()) {
                        detvte.MAJ = OpMaj.Delete;
                        detvte.NoMAJ = false;
                        detvte.Quarantaine = TypeQuarantaine.Enable;
                        detvte.QT_Vte = 0;
                        detvte.PVT = 0;

                        detvte.RemiseAuto = 0;

                        detvte.Remise = 0;
                    } else {
                        detvte.MAJ = OpMaj.Delete;
                        detvte.NoMAJ = false;
                        detvte.Quarantaine = TypeQuarantaine.Enable;
                        detvte.QT_Vte = 0;
                        detvte.PVT = 0;
                        detvte.RemiseAuto = 0;
                        detvte.Remise = 0;

                        DetVtes.Remove(detvte);
                    }
                }
            }
        }

        /// <summary>
        /// Writes _Promo directly, bypassing the Promo setter.
        /// </summary>
        public void ResetRemiseAuto() {
            foreach (TDetVte detvte in this._DetVtes) {
                detvte.RemiseAuto = 0;
                detvte.Promo = false;
            }
            this._Promo = false;
        }

        public void SuppressionReglement(TModReg ModReg) {
            // A payment locked by the terminal only triggers an alert; the deletion still goes on.
            if (ModReg.VerrouTPE) {
                // Paiement en cours
                if (EvMessageSuppTPEAlert != null) {
                    EvMessageSuppTPEAlert(this, EventArgs.Empty);
                }
            }

            // On ajoute les infos
            _ListSuppRegLog.Add(this._MessageLogModReg(ModReg));

            // Si le reglement a déja été vendu
            if (ModReg.ReadOk()) {
                // Pour les reglement differé on met le montant a 0
                ModReg.Quarantaine = TypeQuarantaine.Enable;
                // A stored payment is kept but quarantined with zero amounts; an unsaved one is
                // simply removed.
                ModReg.Rg = 0;
                ModReg.ValeurDevise = 0;
            } else {
                ModRegs.Remove(ModReg);
            }

            // Si il est lié a une carte interne on la supprime aussi.
            foreach (TDetVte Vte in DetVtes) {
                if (Vte.Quarantaine != TypeQuarantaine.Enable && Vte.DonneeCarteInterne != null && Vte.DonneeCarteInterne.ModReg == ModReg) {
                    // The link is cleared before deleting the card detail, so SuppressionDetVte
                    // does not call back into this method.
                    Vte.DonneeCarteInterne = null;
                    SuppressionDetVte(Vte);
                    break;
                }
            }

            // Dans tout les cas, on notifie a l'IHM.
            if (EvRefrechReg != null) {
                EvRefrechReg(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Logs the detail first, then quarantines and zeroes it; an unsaved detail is also removed
        /// from the collection.
        /// </summary>
        public void SuppressionDetVte(TDetVte DetVte) {
            // On ajoute les infos
            _ListSuppDetLog.Add(this._MessageLogDetVte(DetVte));

            // Si le reglement a déja été vendu
            if (DetVte.ReadOk()) {
                DetVte.MAJ = OpMaj.Delete; // On doit le laisser a suppr pour la suppresion des stocks.
                DetVte.NoMAJ = false;
                DetVte.Quarantaine = TypeQuarantaine.Enable;
                DetVte.QT_Vte = 0;
                DetVte.PVT = 0;
                DetVte.RemiseAuto = 0;
                DetVte.Remise = 0;
            } else {
                DetVte.MAJ = OpMaj.Delete;
                DetVte.NoMAJ = false;
                DetVte.Quarantaine = TypeQuarantaine.Enable;
                DetVte.QT_Vte = 0;
                DetVte.PVT = 0;
                DetVte.RemiseAuto = 0;
                DetVte.Remise = 0;
                DetVtes.Remove(DetVte);
            }

            // Si il est lié a une carte interne on la supprime aussi.
            if (DetVte.DonneeCarteInterne != null && DetVte.DonneeCarteInterne.ModReg != null && DetVte.DonneeCarteInterne.ModReg.Quarantaine == TypeQuarantaine.Disable) {
                // A detail selling an internal card also deletes its still-live payment.
                SuppressionReglement(DetVte.DonneeCarteInterne.ModReg);
            }

            // Dans tout les cas, on notifie a l'IHM.
            if (EvRefrechDetail != null) {
                EvRefrechDetail(this, EventArgs.Empty);
            }
        }

        #region submit event
        /// <summary>
        /// Raised so the UI can refresh or react: terminal alert, details, payments, HTML view, and
        /// payment added or changed.
        /// </summary>
        public event EventHandler EvMessageSuppTPEAlert;
        public event EventHandler EvRefrechDetail;
        public event EventHandler EvRefrechReg;
        public event EventHandler EvRefrechHTML;

        public event EventHandler<TEventArgsReglement> EvModificationReglement;
        public event EventHandler<TEventArgsReglement> EvAddReglement;
        #endregion

        #region Till start and resumed sale (093 OVentes._Demande/InitNewDebit)
        /// <summary>Promotion handler of the sale (093 PromFE).</summary>
        public object PromoEnCours = null;
        /// <summary>Receipt number this sale replaces (a sale edited from another receipt).</summary>
        public string NDebitOrigine = "";
        public string V_Reference_Client = "";
        public string Departement = "";

        /// <summary>
        /// Maps to the card article counter N_Article, not to the details' quantities.
        /// </summary>
        public int Quantite { get { return _C_N_Article; } set { N_Article = value; } }
        public TInfoEntete Entete { get { return _InfoEntete; } set { _InfoEntete = value; } }
        /// <summary>
        /// The header's fields are read-only, so the setter builds a new header copying the other
        /// values, or uses "%nil%" and -1 when there was none.
        /// </summary>
        public DateTime Date_Vte {
            get { return _InfoEntete == null ? DateTime.MinValue : _InfoEntete.Date_Vte; }
            set { _InfoEntete = _InfoEntete == null ? new TInfoEntete(value, "%nil%", -1, -1, "") : new TInfoEntete(value, _InfoEntete.No_Magasin, _InfoEntete.Caisse, _InfoEntete.Code_Magasin, _InfoEntete.No_Profil); }
        }

        /// <summary>
        /// Assigns through the setter, which marks the row modified when the number changes.
        /// </summary>
        public void SetNDebit(string N_Debit, TemplateObjet.ParamsControl.ParamsValues Params) {
            this.N_Debit = N_Debit;
        }

        /// <summary>
        /// The sale of a receipt number, whatever its day, or null when no sale has it.
        /// </summary>
        public static TLigVte CreateOnDemande(long N_Debit, bool EnAttenteSeul, SQLDirectReader Source) {
            string No_LigVte = null;
            TInfoEntete InfoEntete = null;
            // The newest sale date wins; when EnAttenteSeul is set, only held sales match, with a
            // null flag counted as 0.
            IDbCommand Cmd = Source.CreateCommand("SELECT l.no_ligvte, e.date_vte, e.no_magasin, e.caisse, m.code_magasin FROM ligvte AS l JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN magasin AS m ON (m.no_magasin = e.no_magasin) WHERE l.n_debit = :ndebit" + (EnAttenteSeul ? " AND (COALESCE(l.flag, 0) & 1) = 1" : "") + " ORDER BY e.date_vte DESC");
            IDbDataParameter Param = Cmd.CreateParameter();
            Param.ParameterName = "ndebit";
            Param.Value = N_Debit;
            Cmd.Parameters.Add(Param);
            // Only the first row is read, and the reader is released before the command is closed.
            using (IDataReader Reader = new TextDataReader(Cmd.ExecuteReader()))
                if (Reader.Read()) {
                    No_LigVte = Reader.GetString(0);
                    InfoEntete = new TInfoEntete(Reader.GetDateTime(1), Reader.GetString(2), Reader.GetInt32(3), Reader.GetInt32(4), "");
                }
            Source.CloseCommand(Cmd);
            if (No_LigVte == null) return null;
            // The line is loaded with no country, default options and the found header.
            return CreateOnLigVte(No_LigVte, "", InfoEntete, new TOptionMaj(false, false, false, InfoEntete.Date_Vte, 2), Source);
        }

        /// <summary>
        /// The highest receipt number of this till (the low 14 bits of a receipt hold the till), 0 when none.
        /// </summary>
        public static long CreateMaxN_Debit(SQLDirectReader Source, int Caisse) {
            // For till 5 this keeps the receipts whose low 14 bits equal 5; with none it returns
            // 0.
            IDbCommand Cmd = Source.CreateCommand("SELECT COALESCE(MAX(n_debit), 0) FROM ligvte WHERE (n_debit & 16383) = :caisse");
            IDbDataParameter Param = Cmd.CreateParameter();
            Param.ParameterName = "caisse";
            Param.Value = (long)Caisse;
            Cmd.Parameters.Add(Param);
            long Max = Convert.ToInt64(Cmd.ExecuteScalar());
            Source.CloseCommand(Cmd);
            return Max;
        }

        /// <summary>
        /// Receipt number ranges: a receipt of the Z range carries Base in its high bits.
        /// </summary>
        public class TypeDebit {
            public readonly long Base;
            private TypeDebit(long Base) { this.Base = Base; }
            public static readonly TypeDebit Normal = new TypeDebit(0);
            /// <summary>
            /// Base of the Z range, 1 shifted left by 48, that is 281474976710656.
            /// </summary>
            public static readonly TypeDebit Z = new TypeDebit(1L << 48);
        }
        #endregion

        /// <summary>
        /// Header values are fixed at construction except No_Profil, which SetProfil changes.
        /// </summary>
        public class TInfoEntete {
            public readonly DateTime Date_Vte = DateTime.MinValue;
            public readonly string No_Magasin = "%nil%";
            public readonly int Caisse = -1;
            public readonly int Code_Magasin = -1;
            public string No_Profil = "";

            private TInfoEntete() { }

            public TInfoEntete(DateTime Date_Vte, string No_Magasin, int Caisse, int Code_Magasin, string No_Profil) {
                this.Date_Vte = Date_Vte;
                this.No_Magasin = No_Magasin;
                this.Caisse = Caisse;
                this.Code_Magasin = Code_Magasin;
                this.No_Profil = No_Profil;
            }
        }

        /// <summary>
        /// DateRef is truncated to the day in the constructor; Calcule_Remise_Article compares it
        /// with the sale date.
        /// </summary>
        public class TOptionMaj {
            public bool MajAuto = false;
            public bool Negatif = false;

            public DateTime DateRef = DateTime.MinValue;
            public bool RBRemise = false;

            public int TailleDecimal = 2;

            private TOptionMaj() { }

            public TOptionMaj(bool MajAuto, bool Negatif, bool RBRemise, DateTime DateRef, int TailleDecimal) {
                this.MajAuto = MajAuto;
                this.Negatif = Negatif;
                this.RBRemise = RBRemise;
                this.DateRef = DateRef.Date;
                this.TailleDecimal = TailleDecimal;
            }
        }

        public class TInfoCadeaux {
            public int Qte = 0;
            public int Point = 0;
            public String No_Article = "";
            public Decimal Montant = 0;
        }

        public class TEventArgsReglement : EventArgs {
            public TModReg Reglement;
            public TEventArgsReglement(TModReg Reglement) {
                this.Reglement = Reglement;
            }
        }

        #region Trie
        /// <summary>
        /// Negating the comparison sorts payments by decreasing amount.
        /// </summary>
        private class sortMode : IComparer {
            public int Compare(object x, object y) {
                TModReg t1 = (TModReg)x;
                TModReg t2 = (TModReg)y;

                return -t1.Rg.CompareTo(t2.Rg);
            }
        }

        /// <summary>
        /// A type of -1 means Donnee is a direct gift amount; otherwise type is an index into the
        /// card's selectors.
        /// </summary>
        public class TypeSA {

            public Decimal Donnee = 0;
            public int type = -1;
        }

        /// <summary>
        /// Permet de controller si l'article est correct ou non
        /// </summary>
        /// <param name="ProgressTraitment">Progression du traitment</param>
        /// <param name="ISqlConnectionsPool">Connection au serveur</param>
        /// <param name="UseParams">Parametre utilisé par le filtre</param>
        /// <param name="Carte">Carte servant a controller l'article</param>
        /// <param name="No_Magasin">No_Magasin sur lequelle l'article peu se vendre</param>
        public void ListeControleCarte(ProgressTraitment ProgressTraitment, ISqlConnectionsPool ISqlConnectionsPool, ParamsValues UseParams, LCarte Carte, string No_Magasin, DateTime Date_Vte, string No_Tarification) {
            // A missing or invalid card cancels the bonuses and decides nothing.
            if (Carte == null || !Carte.IsValide(No_Magasin, Date_Vte)) {
                AnnuleBonnusCarte();
                return;
            }

            TTypeCarte tCarte = Carte.TypeCarte;

            // Nothing to decide unless the card filters items or gives gifts per article.
            if (!tCarte.OptionCarte.Filtre && !(Carte.TypeCarte.OptionCarte is GestionBase.Carte.TFidelite && ((GestionBase.Carte.TFidelite)Carte.TypeCarte.OptionCarte).Avantage == GestionBase.Carte.Avantage.SelonArticle))
                return;

            Filters.UserFilterComponent Filter = new Filters.UserFilterComponent(ISqlConnectionsPool, UseParams, "");
            if (tCarte.OptionCarte.Filtre) {
                Filter.XMLFilter = tCarte.OptionCarte.DonneeFiltre;
            }

            string listeCrit = "";
            string ListSFam = "";
            foreach (TDetVte Vte in DetVtes) {
                // Only live details still at option 0 are considered; their model criteria are
                // collected, and sub-families are collected for those without a code.
                if (Vte.OptionCarte == 0 && Vte.Quarantaine != TypeQuarantaine.Enable) {
                    if (Vte.No_Critmod != "" && Vte.No_Critmod != "%nil%") listeCrit += ", " + Vte.No_Critmod;

                    if (Vte.Code == null || Vte.Code == "" || Vte.Code == "%nil%") {
                        if (Vte.No_Sous_Famille != "%nil%")
                            ListSFam += ", " + Vte.No_Sous_Famille;
                    }
                }
            }

            if (listeCrit.Length > 0) {
                // Removes the leading ", " added by the concatenation.
                listeCrit = listeCrit.Substring(2);

                string Querie = String.Format("SELECT co.code FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE cc.no_critmod IN ({0})", listeCrit);
                Filter.FilterQuery(Querie);

                string FilterSql = Filter.SQLFilter;
                if (FilterSql != "") {
                    Querie += " AND " + FilterSql;
                }

                Dictionary<String, TypeSA> listSA = new Dictionary<string, TypeSA>();
                List<String> listecode = new List<String>();

                SQLDirectReader Reader = new SQLDirectReader(ISqlConnectionsPool);
                Reader.RawTraitement += delegate(SQLDirectReader iReader) {
                    SQLDirectReader _iReader = new SQLDirectReader(iReader.SQLConnection, Querie);
                    _iReader.DatasTraitment += delegate(SQLDirectReader _Reader, SQLReaderResult SqlDataResult) {
                        while (SqlDataResult.DataReader.Read()) {
                            _Reader.CancelCheck();
                            // Codes are normalized by stripping leading zeros and spaces, "000123
                            // " becoming "123", matching how detail codes are compared later.
                            listecode.Add(SqlDataResult.DataReader.GetString(0).TrimStart('0').Trim());
                        }
                    };
                    _iReader.Execute(iReader);

                    if (Carte.TypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite) {
                        GestionBase.Carte.TFidelite CarteFidelite = (GestionBase.Carte.TFidelite)Carte.TypeCarte.OptionCarte;

                        if (CarteFidelite.Avantage == GestionBase.Carte.Avantage.SelonArticle) {
                            if (Carte.TypeCarte.Selecteurs.Count > 0) {
                                Filters.UserFilterComponent Filter2 = new Filters.UserFilterComponent(ISqlConnectionsPool, UseParams, "");
                                Querie = String.Format("SELECT co.code, {1} FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE cc.no_critmod IN ({0}) AND {2}",
                                     listeCrit, 0, "");

                                Filter2.FilterQuery(Querie);

                                String Tri_Select = "";
                                int j = 0;
                                // j counts every selector, including those of type Aucune, so it
                                // stays equal to the index in Selecteurs.
                                foreach (TSelecteur SelSA in Carte.TypeCarte.Selecteurs) {
                                    if (SelSA.Type != TypeSelecteur.Aucun) {
                                        Filter2.XMLFilter = SelSA.ParamSelecteur;
                                        string FilterSqlSA = Filter2.SQLFilter;
                                        if (FilterSqlSA != "") {
                                            if (Tri_Select != "")
                                                Tri_Select += " UNION ";

                                            Tri_Select += String.Format("SELECT co.code, {1} FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE cc.no_critmod IN ({0}) AND {2}",
                                                 listeCrit, j.ToString(), FilterSqlSA);
                                        }
                                    }
                                    j++;
                                }

                                SQLDirectReader _iReader2 = new SQLDirectReader(iReader.SQLConnection, Tri_Select);
                                _iReader2.DatasTraitment += delegate(SQLDirectReader _Reader, SQLReaderResult SqlDataResult) {
                                    while (SqlDataResult.DataReader.Read()) {
                                        _Reader.CancelCheck();
                                        TypeSA SA = new TypeSA();

                                        SA.type = SqlDataResult.DataReader.GetInt32(1);

                                        string Indice = SqlDataResult.DataReader.GetString(0).TrimStart('0').Trim();
                                        if (!listSA.ContainsKey(Indice)) {
                                            listSA.Add(Indice, SA);
                                        } else {
                                            // A code found again overrides the earlier entry, so
                                            // per-article amounts read afterwards take precedence
                                            // over selector matches.
                                            listSA[Indice] = SA;
                                        }
                                    }
                                };
                                _iReader2.Execute(iReader);
                            }

                            SQLDirectReader _iReader3 = new SQLDirectReader(iReader.SQLConnection, string.Format("SELECT co.code, ct.montant FROM code AS co LEFT JOIN critcode AS cc ON(co.no_code = cc.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN article AS a ON(cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) LEFT JOIN critmodtypecarte AS ct ON(a.no_article = ct.no_article) WHERE cc.no_critmod IN ({0}) AND a.no_magasin = '{1}' AND ct.no_tarification = '{2}' AND no_typecarte = '{3}'", listeCrit, _EchapperSQL(No_Magasin), _EchapperSQL(No_Tarification), _EchapperSQL(Carte.TypeCarte.No_Interne)));

                            _iReader3.DatasTraitment += delegate(SQLDirectReader _Reader, SQLReaderResult SqlDataResult) {
                                while (SqlDataResult.DataReader.Read()) {
                                    _Reader.CancelCheck();
                                    // Only non-null, non-zero amounts are kept, as type -1.
                                    if (!SqlDataResult.DataReader.IsDBNull(1)) {
                                        TypeSA SA = new TypeSA();

                                        SA.type = -1;
                                        SA.Donnee = SqlDataResult.DataReader.GetDecimal(1);

                                        if (SA.Donnee != 0) {
                                            string Indice = SqlDataResult.DataReader.GetString(0).TrimStart('0').Trim();
                                            if (!listSA.ContainsKey(Indice)) {
                                                listSA.Add(Indice, SA);
                                            } else {
                                                listSA[Indice] = SA;
                                            }
                                        }
                                    }
                                }
                            };
                            _iReader3.Execute(iReader);
                        }
                    }
                };
                Reader.Execute(ProgressTraitment);

                // The first pass checks coded details; details without a code but with a
                // sub-family are left for the second pass.
                ListeControleCarte(Carte, listecode, null, listSA);
            }

            if (ListSFam.Length > 0) {
                ListSFam = ListSFam.Substring(2);

                string Querie = String.Format("SELECT sf.no_sous_famille FROM sous_famille AS sf WHERE sf.no_sous_famille IN ({0})", ListSFam);
                Filter.FilterQuery(Querie);
                string FilterSql =Filter.SQLFilter;
                if (FilterSql != "") {
                    Querie += " AND " + FilterSql;
                }

                List<String> ListeSFam = null;

                SQLDirectReader Reader2 = new SQLDirectReader(ISqlConnectionsPool, Querie);
                Reader2.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult) {
                    ListeSFam = new List<string>();
                    while (SqlDataResult.DataReader.Read()) {
                        iReader.CancelCheck();
                        ListeSFam.Add(SqlDataResult.DataReader.GetString(0).TrimStart('0').Trim());
                    }
                };
                Reader2.Execute(ProgressTraitment);

                // Second pass over sub-families, with no code list.
                ListeControleCarte(Carte, null, ListeSFam, null);
            }
        }

        /// <summary>
        /// Decides for each undecided live detail whether the card applies and what gift it
        /// carries.
        /// </summary>
        public void ListeControleCarte(LCarte Carte, List<String> Listecode, List<String> ListeSFam, Dictionary<String, TypeSA> ListeSA) {
            TTypeCarte tCarte = Carte.TypeCarte;

            foreach (TDetVte Vte in DetVtes) {
                if (Vte.OptionCarte == 0 && Vte.Quarantaine != TypeQuarantaine.Enable) {
                    bool Opt = true;
                    TypeSA SA = null;
                    if (tCarte.OptionCarte.Filtre || (Carte.TypeCarte.OptionCarte is GestionBase.Carte.TFidelite && ((GestionBase.Carte.TFidelite)Carte.TypeCarte.OptionCarte).Avantage == GestionBase.Carte.Avantage.SelonArticle)) {
                        // An unknown article is rejected unless ArtErr is set; a known code must
                        // be in the code list when one is given.
                        if (Vte.Code != "" && Vte.Code != "%nil%" && !Vte.Article.ReadOk()) {
                            if (!tCarte.OptionCarte.ArtErr)
                                Opt = false;
                        } else if (Vte.Code != "" && Vte.Code != "%nil%") {
                            string Code = Vte.Code.TrimStart('0').Trim();

                            if (Listecode != null && Listecode.IndexOf(Code) < 0)
                                Opt = false;

                            if (ListeSA != null && ListeSA.ContainsKey(Code))
                                SA = ListeSA[Code];
                        } else {
                            // In the code pass, a detail without a code but with a sub-family is
                            // skipped and left for the sub-family pass.
                            if (Listecode != null && ListeSFam == null && Vte.No_Sous_Famille != "%nil%")
                                continue;

                            if (ListeSFam != null && ListeSFam.IndexOf(Vte.No_Sous_Famille) < 0) {
                                Opt = false;
                            }
                        }
                    }

                    // An accepted detail takes either a direct amount (type -1) or the Donnee of
                    // its selector, which for ArticleP100 is a percentage used later by
                    // Calcule_Remise_Article.
                    if (Opt) {
                        Vte.OptionCarte = TDetVte.TOptionCarte.Oui;
                        if (SA != null) {
                            if (SA.type == -1) {
                                Vte.MontantCadeaux = SA.Donnee;
                                Vte.TypeMC = -1;
                                continue;
                            }

                            TSelecteur SelSA = Carte.TypeCarte.Selecteurs[SA.type];
                            switch (SelSA.Type) {
                                case TypeSelecteur.ArticleFix:
                                    Vte.MontantCadeaux = SelSA.Donnee;
                                    Vte.TypeMC = SA.type;
                                    break;
                                case TypeSelecteur.ArticleP100:
                                    Vte.MontantCadeaux = SelSA.Donnee; Vte.TypeMC = SA.type;
                                    break;
                            }
                        } else {
                            Vte.TypeMC = -1;
                            Vte.MontantCadeaux = 0;
                        }
                    } else {
                        // A rejected detail is marked Non and loses any gift.
                        Vte.OptionCarte = TDetVte.TOptionCarte.Non;
                        Vte.MontantCadeaux = 0;
                        Vte.TypeMC = -1;
                    }
                }
            }
        }
        #endregion
    }
}
