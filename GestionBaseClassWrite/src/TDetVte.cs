/*
 * Models one sale detail line: a signed quantity, a unit list price PV, a per-unit selling price
 * _PVS and a line total PVT, with tax-exclusive and tax-inclusive amounts derived from the
 * multipliers Taxe1 and Taxe2. The QT_Vte, PV, PVS and PVT setters recompute one another, so the
 * order of assignment matters: a PVT set while PV is still zero is replaced once PV is assigned,
 * because PV then sets PVS and rebuilds the total. After a database load, AutoRemplisage saves the
 * loaded quantity and Construction rebuilds _PVS from the stored columns. On write, AutoFields
 * aligns the sale status with the prices, and InstructionWrite may add a detail update and create
 * a card.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;
using TemplateObjet.ParamsControl.TypeParametre;
using LoadResources;

namespace GestionBase.ClassWrite
{
    public class TDetVte : TClassWrite
    {
        #region Variables

        #region Internes

        /// <summary>
        /// The quantity is signed: the PVT setter gives the total the same sign as this value, and
        /// a zero quantity forces a zero total.
        /// </summary>
        internal int _C_QT_Vte = 0;
        internal decimal _C_PV = 0;
        internal decimal _C_PVT = 0;
        internal int _C_Flag = 0;
        internal TTypeVente _TypeVente;
        internal decimal _C_Taxe1 = 0;
        internal decimal _C_Taxe2 = 0;
        internal decimal _C_Remise = 0;
        internal decimal _C_PAMP = 0;
        internal string _I_No_DetVte = "";
        internal string _C_No_LigVte = "";
        internal string _C_No_Vendeur = "";
        /// <summary>
        /// The "%nil%" default on these references is also the value SetArticle and SetCritmod fall
        /// back to when their object did not read. IsVteRFS treats it like an empty code.
        /// </summary>
        internal string _C_Code = "%nil%";
        internal string _C_No_Critmod = "%nil%";
        internal int _C_MAJ = 0;
        internal int _C_Quarantaine = 0;
        internal string _C_No_Article = "%nil%";
        internal string _C_No_Sous_Famille = "%nil%";
        internal int _C_PointCadeaux = (int)StatutVte.Normal;
        internal int _C_StatutVte = (int)StatutVte.Normal;
        internal bool _C_Defectueux = false;
        /// <summary>
        /// The sale time is kept as SQL-formatted text and defaults to the moment the object was
        /// created; Heure converts it to and from DateTime.
        /// </summary>
        internal string _U_Heure = StringSQL.FormatSQLDateTime(DateTime.Now);
        public string MessageDefectueux = "";
        public string No_Profil = "";

        /// <summary>
        /// MajAuto and Negatif only matter in InstructionWrite, where MajAuto adds an InstMajDetvte
        /// that carries Negatif.
        /// </summary>
        protected internal bool MajAuto = false;
        protected internal bool Negatif = false;
        protected internal TOptionCarte _OptionCarte = TOptionCarte.Inconnue;
        public decimal MontantCadeaux = 0;
        public int QteSauv;
        /// <summary>
        /// RemiseAuto is subtracted from the stored total by the PVT getter and by AutoFields, but
        /// only while Promo is true.
        /// </summary>
        public decimal RemiseAuto;
        public bool Promo = false;
        /// <summary>
        /// When set, QT_Vte forces the quantity to 1, and InstructionWrite may create a card from
        /// this data.
        /// </summary>
        public DonneeCarteInterne DonneeCarteInterne = null;
        private Instruction _InsMaj;
        /// <summary>
        /// Per-unit selling price after reductions. It is derived from PV, QT_Vte and the total by
        /// the setters and by Construction, and changing it does not set _Modifier.
        /// </summary>
        private decimal _PVS;
        private decimal _PV_Sauv = 0;
        [NonWrited]
        internal VSous_Famille _Sous_Famille = new VSous_Famille();
        [NonWrited]
        internal LArticle _Article = new LArticle();
        [NonWrited]
        internal LCritmod _Critmod = new LCritmod();
        [NonWrited]
        internal LVendeur _Vendeur = new LVendeur();

        #endregion

        #region Autres
        /// <summary>
        /// Holds the card built by InstructionWrite; it stays null until that branch runs.
        /// </summary>
        internal TCP_Carte _Cp_Carte;
        #endregion

        #endregion

        #region Attributs

        //<summary>
        //Permet de savoir si une vente à été réalisée à partir de code RFS
        //</summary>
        public bool IsVteRFS { get { return _C_Code == "" || _C_Code == null || _C_Code == "%nil%"; } }


        public bool Defectueux
        {
            set
            {
                if (_C_Defectueux != value)
                {
                    _C_Defectueux = value;
                    _Modifier = true;
                }
            }
            get { return _C_Defectueux; }
        }

        public StatutVte Statut
        {
            get
            {
                // The Promo flag overrides the stored status, so the getter reports Promo even
                // when _C_StatutVte holds Normal.
                if (Promo)
                    return StatutVte.Promo;
                return (StatutVte)_C_StatutVte;
            }
            set
            {
                if (_C_StatutVte != (int)value)
                {
                    _C_StatutVte = (int)value;
                    _Modifier = true;
                }
            }
        }

        public int PointCadeaux
        {
            set
            {
                if (_C_PointCadeaux != value)
                {
                    _C_PointCadeaux = value;
                    _Modifier = true;
                }
            }
            get { return _C_PointCadeaux; }
        }

        public TOptionCarte OptionCarte { get { return _OptionCarte; } set { _OptionCarte = value; } }

        /// <summary>
        /// <para>Sauvegarde le prix de départ du détail de vente</para>
        /// </summary>
        public decimal PV_Sauv { get { return _PV_Sauv; } set { _PV_Sauv = value; } }

        public Instruction InsMaj
        {
            get
            {
                return _InsMaj;
            }
        }

        public TypeQuarantaine Quarantaine
        {
            set
            {
                if (_C_Quarantaine != (int)value)
                {
                    _C_Quarantaine = (int)value;
                    _Modifier = true;
                }
            }
            get { return (TypeQuarantaine)_C_Quarantaine; }
        }

        public OpMaj MAJ
        {
            set
            {
                if (_C_MAJ != (int)value)
                {
                    _C_MAJ = (int)value;
                    _Modifier = true;
                }
            }
            get { return (OpMaj)_C_MAJ; }
        }

        public decimal PVHT_Theo
        {
            get
            {
                // Removes included taxes: PVT 12 with Taxe1 1.2 gives 10. A zero Taxe1 returns 0
                // instead of dividing.
                if (_C_Taxe1 != 0)
                    return Math.Round(PVT / _C_Taxe1, Round);
                return 0;
            }
        }

        public decimal PVTTC_Theo
        {
            get
            {
                // Adds excluded taxes: PVT 10 with Taxe2 1.2 gives 12. Taxe2 starts at 0, so a
                // line on which SetTaxes never ran yields 0.
                return Math.Round(PVT * _C_Taxe2, Round);
            }
        }

        public decimal PVHT_Reel
        {
            get
            {
                // Same as the theoretical value, but Remise is taken off the total first: PVT 12,
                // Remise 2 and Taxe1 1.25 give 8.
                if (_C_Taxe1 != 0)
                    return Math.Round((PVT - _C_Remise) / _C_Taxe1, Round);
                return 0;
            }
        }

        public decimal PVTTC_Reel
        {
            get
            {
                return Math.Round((PVT - _C_Remise) * _C_Taxe2, Round);
            }
        }

        public decimal Taxe_Theo
        {
            get { return PVTTC_Theo - PVHT_Theo; }
        }

        public decimal Taxe_Reel
        {
            get { return PVTTC_Reel - PVHT_Reel; }
        }

        #region P100Solde
        public decimal P100Solde
        {
            get
            {
                // Share of the list price given away: PV 10, quantity 2 and PVT 15 give 1 - 15/20
                // = 0.25. The absolute value makes a return with quantity -2 and total -15 give
                // the same result, and a zero price or quantity returns 0.
                if (_C_PV * _C_QT_Vte != 0)
                {
                    return 1 - Math.Abs(PVT / (_C_PV * _C_QT_Vte));
                }
                return 0;
            }
        }
        #endregion
        #region IsSoldeOrPromo
        public bool IsSoldeOrPromo
        {
            get
            {
                // True when the total is smaller in magnitude than price times quantity, for
                // example PV 10, quantity 2 and PVT 15. Under Promo, the PVT getter has already
                // subtracted RemiseAuto.
                return (Math.Abs(_C_PV * _C_QT_Vte) > Math.Abs(PVT));
            }
        } 
        #endregion

        public decimal PVHS
        {
            get
            {
                // List-price total before any reduction, not rounded, and negative for negative
                // quantities.
                return _C_QT_Vte * _C_PV;
            }
        }

        public decimal PVS
        {
            get { return _PVS; }
            set
            {
                // Changing the unit selling price rebuilds the stored total (8 × 3 = 24) but does
                // not set _Modifier.
                if (_PVS != value)
                {
                    _PVS = value;
                    _C_PVT = _PVS * _C_QT_Vte;
                }
            }
        }

        public LVendeur Vendeur { get { return _Vendeur; } }

        public LArticle Article { get { return _Article; } }

        public VSous_Famille Sous_Famille { get { return _Sous_Famille; } }

        public LCritmod Critmod
        {
            get { return _Critmod; }
        }

        public decimal Taxe1
        {
            set
            {
                if (_C_Taxe1 != value)
                {
                    _C_Taxe1 = value;
                    _Modifier = true;
                }
            }
            get { return _C_Taxe1; }
        }

        public decimal Taxe2
        {
            set
            {
                if (_C_Taxe2 != value)
                {
                    _C_Taxe2 = value;
                    _Modifier = true;
                }
            }
            get { return _C_Taxe2; }
        }

        public decimal Remise
        {
            set
            {
                if (_C_Remise != value)
                {
                    _C_Remise = value;
                    _Modifier = true;
                }
            }
            get { return _C_Remise; }
        }

        public string No_LigVte
        {
            set
            {
                if (_C_No_LigVte != value)
                {
                    _C_No_LigVte = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_LigVte; }
        }

        public string No_Article
        {
            set
            {
                if (_C_No_Article != value)
                {
                    _C_No_Article = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Article; }
        }

        public string No_Critmod
        {
            set
            {
                if (_C_No_Critmod != value)
                {
                    _C_No_Critmod = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Critmod; }
        }

        public string No_Vendeur
        {
            set
            {
                if (_C_No_Vendeur != value)
                {
                    _C_No_Vendeur = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Vendeur; }
        }

        public string No_Sous_Famille
        {
            set
            {
                if (_C_No_Sous_Famille != value)
                {
                    _C_No_Sous_Famille = value;
                    _Modifier = true;
                }
            }
            get { return _C_No_Sous_Famille; }
        }

        public int QT_Vte
        {
            set
            {
                if (_C_QT_Vte != value)
                {
                    _C_QT_Vte = value;
                    // A line that carries card data always keeps quantity 1, whatever value was
                    // assigned.
                    if (DonneeCarteInterne != null)
                        _C_QT_Vte = 1;
                    _Modifier = true;
                    // Under Promo the total is rebuilt from the list price, since the getter then
                    // takes RemiseAuto off; otherwise it is rebuilt from the selling price, so PVS
                    // 8 and quantity 3 give 24.
                    if (Promo)
                        _C_PVT = _C_PV * _C_QT_Vte;
                    else
                        _C_PVT = _PVS * _C_QT_Vte;
                }
            }
            get { return _C_QT_Vte; }
        }

        public decimal PV
        {
            set
            {
                if (_C_PV != value)
                {
                    _C_PV = value;
                    _Modifier = true;
                    // Seeds the selling price only while none exists, which also rebuilds the
                    // total through the PVS setter. Later PV changes leave PVS and the total
                    // untouched.
                    if (_PVS == 0) PVS = _C_PV;
                }
            }
            get { return _C_PV; }
        }

        public decimal PVT
        {
            set
            {
                if (_C_PVT != value)
                {
                    // The total takes the quantity's sign whatever sign is passed: with quantity
                    // -2, both 30 and -30 store -30, and quantity 0 stores 0. The change test
                    // compares against the raw value, before this adjustment.
                    _C_PVT = _C_QT_Vte > 0 ? Math.Abs(value) : (_C_QT_Vte < 0 ? -Math.Abs(value) : 0);
                    _Modifier = true;
                    if (_C_PV * _C_QT_Vte != 0)
                    {
                        // Derives the per-unit selling price from the new total through the
                        // getter, so under Promo RemiseAuto is already deducted. Example: PV 20,
                        // quantity -2 and total -30 give |20 × -30 / -40| = 15. With no price or
                        // no quantity, PVS falls back to PV.
                        _PVS = Math.Abs(_C_PV * PVT / (_C_PV * _C_QT_Vte));
                    }
                    else
                        _PVS = _C_PV;
                }
            }
            get
            {
                // Under Promo the reported total is the stored total minus RemiseAuto, rounded to
                // Round places; AutoFields writes the same figure to the pvt field.
                if (Promo)
                    return Math.Round(_C_PVT - RemiseAuto, Round);
                return _C_PVT;
            }
        }

        public string Code
        {
            set
            {
                if (_C_Code != value)
                {
                    _C_Code = value;
                    _Modifier = true;
                }
            }
            get { return _C_Code; }
        }

        public TTypeVente TypeVente
        {
            set
            {
                if (_TypeVente != value)
                {
                    _TypeVente = value;
                    _Modifier = true;
                }
            }
            get { return _TypeVente; }
        }

        public decimal PAMP
        {
            set
            {
                if (_C_PAMP != value)
                {
                    _C_PAMP = value;
                    _Modifier = true;
                }
            }
            get { return _C_PAMP; }
        }

        public DateTime Heure
        {
            set
            {
                // Both sides are compared as formatted SQL text, so only a difference that shows
                // in that text marks the line modified.
                if (_U_Heure != StringSQL.FormatSQLDateTime(value))
                {
                    _U_Heure = StringSQL.FormatSQLDateTime(value);
                    _Modifier = true;
                }
            }
            get
            {
                return StringSQL.FromSQLDateTime(_U_Heure);
            }
        }

        #endregion

        #region méthodes

        // <summary>Constructeur de classe pour TDetVte.</summary>

        public TDetVte()
        {
            _Sous_Famille.AliasTable = "RFSV";
        }

        public void SetArticle(LArticle Article)
        {
            _Article = Article;
            // The article's number is copied only when the article read successfully; otherwise
            // the line's number goes back to "%nil%", while the unread object is still kept.
            if (_Article.ReadOk())
            {
                if (No_Article != _Article.No_Interne)
                {
                    No_Article = _Article.No_Interne;
                    _Modifier = true;
                }
            }
            else if (No_Article != "%nil%")
            {
                No_Article = "%nil%";
                _Modifier = true;
            }
        }

        public void SetCritmod(LCritmod Critmod)
        {
            _Critmod = Critmod;
            if (_Critmod.ReadOk())
            {
                if (No_Critmod != _Critmod.No_Interne)
                {
                    No_Critmod = _Critmod.No_Interne;
                    _Modifier = true;
                }
            }
            else if (No_Critmod != "%nil%")
            {
                No_Critmod = "%nil%";
                _Modifier = true;
            }
        }

        public void SetVendeur(LVendeur Vendeur)
        {
            _Vendeur = Vendeur;
            // Unlike SetArticle and SetCritmod, the seller's number is copied without a ReadOk
            // check.
            if (No_Vendeur != Vendeur.No_Interne)
            {
                No_Vendeur = Vendeur.No_Interne;
                _Modifier = true;
            }
        }

        public void SetSousFamille(VSous_Famille Sous_Famille)
        {
            _Sous_Famille = Sous_Famille;
            if (No_Sous_Famille != _Sous_Famille.No_Interne)
            {
                No_Sous_Famille = _Sous_Famille.No_Interne;
                _Modifier = true;
            }
        }

        public void SetTaxes(LTaxes Taxes)
        {
            // Both multipliers restart at 1, so repeated calls do not accumulate. Each included
            // rate is added to Taxe1, each excluded rate to Taxe2, and other tax types are
            // skipped; one included rate of 0.2 gives Taxe1 = 1.2.
            Taxe1 = 1;
            Taxe2 = 1;
            foreach (LTaxe taxe in Taxes)
            {
                switch (taxe.TypeTaxe)
                {
                    case TypeTaxe.Inclus:
                        Taxe1 += taxe.TauxTaxe.Taux;
                        break;

                    case TypeTaxe.Exclus:
                        Taxe2 += taxe.TauxTaxe.Taux;
                        break;
                }
            }
        }

        #region Construction

        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, System.Collections.Generic.List<ITClassWrites> ListSDs)
        {
            // Runs after the base has filled the columns from the reader, so _PVS can be rebuilt
            // from the loaded PV, quantity and total: PV 10, quantity 2 and total 16 give 8.
            // Unlike the PVT setter, no absolute value is taken here.
            base.Construction(Reader, ListeChampRequete, ListSDs);
            if (_C_PV * _C_QT_Vte != 0)
                _PVS = _C_PV * _C_PVT / (_C_PV * _C_QT_Vte);
            else
                _PVS = _C_PV;
        }

        #endregion

        /// <summary>
        /// Rounding precision for the amounts above, read from the current user's settings each
        /// time an instance is created.
        /// </summary>
        public int Round = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

        public override bool IsCreateInstruction()
        {
            // A pending MAJ operation other than Ajouter is enough to require a write, even when
            // nothing else changed.
            return base.IsCreateInstruction() || MAJ != OpMaj.Ajouter;
        }

        public void SetNoInterne(String NoInterne)
        {
            // Sets the detail number directly without marking the line modified; InstructionWrite
            // passes this number to InstMajDetvte.
            _I_No_DetVte = NoInterne;
        }

        #region InstructionWrite

        public int TypeMC = -1;

        /// <summary>
        /// When true, InstructionWrite removes the maj field from an update, so that column is not
        /// written.
        /// </summary>
        public bool NoMAJ = true;

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions inss = null;
            // Uses the base test rather than this class's override, so a pending MAJ on its own
            // produces no base write and leaves the list empty.
            if (base.IsCreateInstruction())
            {
                inss = base.InstructionWrite();
                // Only inss[0] is checked, and only an InstructionUpdate loses its maj field; an
                // insert keeps it.
                if (NoMAJ && inss[0] is InstructionUpdate)
                {
                    InstructionUpdate up = (InstructionUpdate)inss[0];
                    Field f = up.Fields.ReturnObject("maj");
                    if (f != null)
                        up.Fields.Remove(f);
                }
            }
            else inss = new Instructions();
            //Si Maj on met a jour la table détail de vente.
            if (MajAuto && Quarantaine == TypeQuarantaine.Disable)
            {
                InstMajDetvte insmaj = new InstMajDetvte(_I_No_DetVte);
                insmaj.Negatif = Negatif;
                _InsMaj = insmaj;

                // With no base write, the update stands alone in the list; otherwise it is nested
                // in the first instruction's own Instructions.
                if (inss.Count == 0)
                    inss.Add(insmaj);
                else
                    inss[0].Instructions.Add(insmaj);
            }
            // A card is created only for a single-unit line whose card data has no card number
            // yet. The card is kept in _Cp_Carte and marked sold.
            if (DonneeCarteInterne != null && _C_QT_Vte == 1 && DonneeCarteInterne.No_CP_Carte == "")
            {
                _Cp_Carte = TCP_Carte.CreateCP_Carte(DonneeCarteInterne.Option,
                    DonneeCarteInterne.No_CP_Param,
                    DonneeCarteInterne.Montant,
                    DonneeCarteInterne.Date_Vte, 
                    DonneeCarteInterne.DateDeb,
                    DonneeCarteInterne.MotDePasse,
                    DonneeCarteInterne.No_Membre,
                    DonneeCarteInterne.Code);
                _Cp_Carte.Vendue = true;
            }
            return inss;
        }
        #endregion

        #region Enum
        #region TOptionCarte
        /// <summary>
        /// Three-state answer; _OptionCarte starts at Inconnue.
        /// </summary>
        public enum TOptionCarte
        {
            Inconnue,
            Oui,
            Non
        } 
        #endregion
        #endregion

        #region Autoremplisage
        protected override void AutoRemplisage(IDataReader Reader, HashTableClone ListeChampRequete)
        {
            base.AutoRemplisage(Reader, ListeChampRequete);
            // Stores the quantity as loaded, before any setter changes it.
            QteSauv = _C_QT_Vte;
        }
        #endregion
        #region AutoFields
        public override void AutoFields(Fields fields)
        {
            // Aligns the stored status with the prices before the base collects fields. A line
            // sold at list price goes back to Normal, a reduced line still marked Normal becomes
            // Promo, and any other status on a reduced line is kept.
            if (!IsSoldeOrPromo && Statut != StatutVte.Normal)
                Statut = StatutVte.Normal;
            if (IsSoldeOrPromo && Statut == StatutVte.Normal)
                Statut = StatutVte.Promo;
            base.AutoFields(fields);
            // Under Promo, the written status and pvt are overwritten after the base has filled
            // them; pvt gets the total minus RemiseAuto, matching the PVT getter.
            if (Promo)
            {
                fields.ReturnObject("StatutVte").Value = ((int)StatutVte.Promo).ToString();
                fields.ReturnObject("pvt").Value = StringSQL.FormatSQLDecimal(Math.Round(_C_PVT - RemiseAuto, Round));
            }
        }


        #endregion
        #endregion
    }
}
