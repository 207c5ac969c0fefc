/*
 * Turns stock movement documents and brand records into queued database instructions. REntMvt is a
 * movement header that owns its lines (RLigMvts). When it is written, it adds follow-up price,
 * PAMP and purchase-plan instructions to each line's own instruction. REntMvts gathers the header
 * and line insert instructions from a batch and chains their auto-computed identifiers onto the
 * first insert of each kind. RDetMvt is a detail row: it writes its article and currency-price
 * objects before itself and adds an order update when it points at an order detail. TMarque writes
 * a brand together with its supplier and the supplier links.
 */
using System;
using RepGestionBase.Replication;
using RepGestionBase;
using RepGestionSQL;
using System.Data;
using RepCommon;
using System.Collections.Generic;
using TemplateObjet;


namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Movement header; its lines hang off LigMvts, and InstructionWrite adds stock and plan side
    /// effects under each line's instruction.
    /// </summary>
    public class REntMvt : AEntMvt
    {
        /// <summary>
        /// Kept in the three lowest bits of _C_Flag. If _C_Flag is 13 (binary 1101), the getter
        /// returns 13 &amp; 7 = 5; setting 2 clears those bits (13 &amp; ~7 = 8) and adds 2, giving
        /// 10. Values outside 0..7 would spill into the upper bits, because the setter adds rather
        /// than masks.
        /// </summary>
        public TSaisieRecCde TSaisieRecCde
        {
            get
            {
                return (TSaisieRecCde)(_C_Flag & 7);
            }
            set
            {
                _C_Flag = (_C_Flag & ~7) + (int)value ;
            }
        }

        public string No_Tarification
        {
            get { return _No_Tarification; }
            set { _No_Tarification = value; }
        }

        public RLigMvts LigMvts
        {
            get
            {
                return _LigMvts;
            }
        }
        /// <summary>
        /// Not filled when the header is read; lines are attached in code.
        /// </summary>
        [NonReaded]
        internal RLigMvts _LigMvts = new RLigMvts();
        /// <summary>
        /// Taken from the current user's default tarification each time a header is created, so
        /// Parametre.CurrentUser and its Params must already be set.
        /// </summary>
        private string _No_Tarification = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
        public string TagCde = "";
                
        /// <summary>
        /// Assigns the internal number directly, without marking the object as modified.
        /// </summary>
        public void SetNoInterne(String No_Interne)
        {
            _I_No_EntMvt = No_Interne;
        }

        /// <summary>
        /// Builds the header's own instructions through the base class, then queues follow-up
        /// instructions under each line. These are per-size updates for PM lines, aggregated
        /// updates for other lines, and purchase-plan movements for types up to AV. The returned
        /// list holds only the base instructions; the extra ones travel inside each line's
        /// Instruction.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions ins = base.InstructionWrite();

            // Sortie and Absence movements skip all price and PAMP updates.
            if (Flag_Type != TypeMvt.Sortie && Flag_Type != TypeMvt.Absence)
            {
                foreach (RLigMvt lig in LigMvts)
                {
                    // PM lines are handled size by size, with No_LibTaille passed to each PAMP
                    // instruction. The continue at the end skips the aggregated path below.
                    if(lig.PM)
                    {
                        foreach(RDetMvt detMvt in lig.DetMvts)
                        {
                            // Only details with an article update the selling price in
                            // prix_tarification for the header's tarification. Erreur is cleared
                            // on that update.
                            if (detMvt.No_Article != "")
                            {
                                InstructionUpdateWithCondition insMajPvP = new InstructionUpdateWithCondition("prix_tarification",new Field("pv", detMvt.PV), "no_article = \'{0}\' AND no_tarification = \'{1}\'", new Field("no_article", detMvt.No_Article), new Field("no_tarification", _No_Tarification));
                                insMajPvP.Erreur = false;
                                lig.Instruction.Instructions.Add(insMajPvP);
                            }

                            // A non-zero QteModif first backs out the previous quantity at its old
                            // price. For example, QteModif 5 at PaModif 10 queues PAMP(…, 10, -5),
                            // then the next statement queues PAMP(…, PA, Qt_Liv) for the new
                            // delivery.
                            if (detMvt.QteModif != 0)
                            {
                                lig.Instruction.Instructions.Add(new InstMajPAMP(lig.No_Critmod, No_Magasin, detMvt.No_LibTaille, detMvt.PaModif, -detMvt.QteModif));
                                if (detMvt.PaMonnaies != null && detMvt.PaMonnaies.No_Interne != "")
                                    lig.Instruction.Instructions.Add(new InstMajPAMP_M(lig.No_Critmod, No_Magasin, detMvt.PaMonnaies.No_Monnaies, detMvt.No_LibTaille, detMvt.PaMonnaies.PaModif, -detMvt.QteModif));
                            }

                            // Queued for every detail, even when Qt_Liv is zero.
                            lig.Instruction.Instructions.Add(new InstMajPAMP(lig.No_Critmod, No_Magasin, detMvt.No_LibTaille, detMvt.PA, detMvt.Qt_Liv));
                            if (detMvt.PaMonnaies != null && detMvt.PaMonnaies.No_Interne != "")
                                lig.Instruction.Instructions.Add(new InstMajPAMP_M(lig.No_Critmod, No_Magasin, detMvt.PaMonnaies.No_Monnaies, detMvt.No_LibTaille, detMvt.PaMonnaies.Pa_HC, detMvt.Qt_Liv));
                        }
                        continue;
                    }
                    // Non-PM lines: quantities are summed over all details, but prices and the
                    // currency price come from the last detail that carries them.
                    decimal PA_HC = 0;
                    int Qt_Liv = 0;
                    decimal oldPA_HC = 0;
                    decimal oldPA = 0;
                    decimal oldPV = 0;
                    int qteMvt = 0;
                    decimal paRes = 0;
                    TPaMonnaies paMonnaiesModif = null;
                    // For two details with Qt_Liv 3 and 4 and PA 10 and 11, the result is Qt_Liv 7
                    // and oldPA 11. With no details, every value stays 0 and the instructions
                    // below are still queued with zeros.
                    foreach (RDetMvt det in lig.DetMvts)
                    {
                        oldPA = det.PA;
                        oldPV = det.PV;
                        oldPA_HC = det.PA_HC;
                        Qt_Liv += det.Qt_Liv;
                        qteMvt += det.QteModif;
                        paRes = det.PaModif;
                        if (det.PaMonnaies != null && det.PaMonnaies.No_Interne != "")
                            paMonnaiesModif = det.PaMonnaies;
                    }
                    // The back-out uses the PaModif of the last detail for the summed QteModif of
                    // the whole line.
                    if (qteMvt != 0)
                    {
                        lig.Instruction.Instructions.Add(new InstMajPAMP(lig.No_Critmod, No_Magasin, paRes, -qteMvt));
                        if (paMonnaiesModif != null)
                            lig.Instruction.Instructions.Add(new InstMajPAMP_M(lig.No_Critmod, No_Magasin, paMonnaiesModif.No_Monnaies, paMonnaiesModif.PaModif, -qteMvt));
                    }

                    // Writes the last detail's PA_HC, PA and PV as the article prices for this
                    // store and tarification.
                    lig.Instruction.Instructions.Add(new InstMajPrix(lig.No_Critmod, No_Magasin, oldPA_HC, oldPA, oldPV, _No_Tarification));
                    lig.Instruction.Instructions.Add(new InstMajPAMP(lig.No_Critmod, No_Magasin, oldPA, Qt_Liv));
                    // Currency PAMP and currency price updates are queued only when some detail
                    // had a PaMonnaies with a non-empty No_Interne.
                    if (paMonnaiesModif != null)
                    {
                        lig.Instruction.Instructions.Add(new InstMajPAMP_M(lig.No_Critmod, No_Magasin, paMonnaiesModif.No_Monnaies, paMonnaiesModif.Pa_HC, Qt_Liv));
                        lig.Instruction.Instructions.Add(new InstMajPrix_M(lig.No_Critmod, No_Magasin, paMonnaiesModif.Pa_HC, paMonnaiesModif.Pa_HC, paMonnaiesModif.No_Monnaies));
                    }
                }
            }

            // Relies on the order of TypeMvt: only types up to AV feed the purchase plan.
            if (Flag_Type <= TypeMvt.AV)
            {
                // Each line gets two GenPlan instructions: a Mvt one with the net per-size values
                // and a Cde one with the same values negated.
                foreach (RLigMvt lig in LigMvts)
                {
                    List<InstPlantAchat.NiveauTaille> niveau = new List<InstPlantAchat.NiveauTaille>();
                    List<InstPlantAchat.NiveauTaille> niveauOld = new List<InstPlantAchat.NiveauTaille>();
                    foreach (RDetMvt det in lig.DetMvts)
                    {
                        InstPlantAchat.NiveauTaille niv = new InstPlantAchat.NiveauTaille();
                        niv.No_LibTaille = det.No_LibTaille;
                        // Net quantity and net amount, where PA holds an amount rather than a unit
                        // price. For example, Qt_Liv 10 at PA 5 with QteModif 4 at PaModif 6 gives
                        // Qte 6 and PA 50 - 24 = 26.
                        niv.Qte = det.Qt_Liv - det.QteModif;
                        niv.PA = det.Qt_Liv * det.PA - det.QteModif * det.PaModif;
                        // Sizes with nothing to post are dropped, so an unchanged line adds no
                        // plan instructions.
                        if (niv.Qte != 0 || niv.PA != 0)
                        {
                            niveau.Add(niv);
                            // niveauOld mirrors niveau with the signs flipped, to be queued as an
                            // order (Cde) movement on the same keys.
                            InstPlantAchat.NiveauTaille nivO = new InstPlantAchat.NiveauTaille();
                            nivO.No_LibTaille = niv.No_LibTaille;
                            nivO.Qte = -niv.Qte;
                            nivO.PA = -niv.PA;
                            niveauOld.Add(nivO);
                        }
                    }
                    if (niveau.Count != 0)
                    {
                        Field[] allFields = {
                                                new Field("no_magasin", No_Magasin),
                                                new Field("no_critmod", lig.No_Critmod),
                                                new Field("no_collection", No_Collection),
                                                new Field("date", Date_Ent)
                                            };
                        GenPlan insPa = new GenPlan(allFields, niveau, InstPlantAchat.TypeMouvement.Mvt);
                        lig.Instruction.Instructions.Add(insPa);
                        // The Cde instruction gets its own array with the same four keys: store,
                        // critmod, collection and header date.
                        allFields = new Field[] {
                                                new Field("no_magasin", No_Magasin),
                                                new Field("no_critmod", lig.No_Critmod),
                                                new Field("no_collection", No_Collection),
                                                new Field("date", Date_Ent)
                                            };
                        insPa = new GenPlan(allFields, niveauOld, InstPlantAchat.TypeMouvement.Cde);
                        lig.Instruction.Instructions.Add(insPa);
                    }
                }
            }
            return ins;
        }
    }

    /// <summary>
    /// Collection of movement headers; its InstructionWrite links the inserts it produces.
    /// </summary>
    public class REntMvts : TClassWrites<REntMvt>
    {

        public REntMvts()
            : base()
        {
        }


        /// <summary>
        /// Reads every header sharing the given entmulti value. A null value is read as empty, and
        /// single quotes are doubled before the text is placed in the filter.
        /// </summary>
        public static REntMvts CreateOnEntMulti(String EntMulti, SQLDirectReader Source)
        {
            REntMvts res = new REntMvts();

            res.Traitment = Source;
            res.Read("entmvt.entmulti = '" + (EntMulti ?? "").Replace("'", "''") + "'");
            return res;
        }

        /// <summary>
        /// Same pattern, filtering on one no_entmvt.
        /// </summary>
        public static REntMvts CreateOnNo_EntMvt(String No_EntMvt, SQLDirectReader Source)
        {
            REntMvts res = new REntMvts();

            res.Traitment = Source;
            res.Read("entmvt.no_entmvt = '" + (No_EntMvt ?? "").Replace("'", "''") + "'");
            return res;
        }

        /// <summary>
        /// The first header insert becomes the anchor, and the IdAuto from AutoCalCuls[1] of every
        /// later header insert is added to the anchor's Liens. Line inserts are chained the same
        /// way, both inside each header instruction and at the top level. Each insert is assumed to
        /// carry an AutoCalCuls entry at index 1. The result wraps the base list unchanged apart
        /// from those links.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            Instructions ins = new Instructions();
            Instructions insS = base.InstructionWrite();
            InstructionInsert insEnt = null;
            InstructionInsert insLig = null;
            foreach (Instruction inst in insS)
            {
                if (inst.Table == GetAliasTable())
                {
                    if (inst is InstructionInsert)
                    {
                        if (insEnt == null)
                            insEnt = inst as InstructionInsert;
                        else
                            insEnt.AutoCalCuls[1].Liens.Add((inst as InstructionInsert).AutoCalCuls[1].IdAuto);
                    }
                    // Line inserts sit inside the header instruction, so they are scanned there
                    // too.
                    _CalCulAutoLigne(inst.Instructions, ref insLig);
                }
            }
            // insLig is passed by ref, so line inserts from every header and from the top level
            // share one anchor.
            _CalCulAutoLigne(insS, ref insLig);
            ins.Add(insS);
            return ins;
        }

        /// <summary>
        /// Keeps the first line insert seen as the anchor and adds the AutoCalCuls[1].IdAuto of
        /// each later line insert to it. The anchor survives across calls because it is passed by
        /// ref.
        /// </summary>
        private void _CalCulAutoLigne(Instructions Instructions, ref InstructionInsert Instruction2)
        {
            foreach (Instruction inst in Instructions)
            {
                if (inst.Table == DonneeDeRef.LigMvts.GetAliasTable() && inst is InstructionInsert)
                {
                    if (Instruction2 == null)
                        Instruction2 = inst as InstructionInsert;
                    else
                        Instruction2.AutoCalCuls[1].Liens.Add((inst as InstructionInsert).AutoCalCuls[1].IdAuto);
                }
            }
        }

    }

    public class RDetMvts : TClassWrites<RDetMvt>
    {
        public RDetMvts() : base() { }
    }

    /// <summary>
    /// Movement detail; setters store keys in lower case and set _Modifier only when the value
    /// actually changes.
    /// </summary>
    public class RDetMvt : TClassWrite
    {
        /// <summary>
        /// Passed to InstMajCde as the detail's own number; set through SetNo_Detmvt.
        /// </summary>
        internal String _I_No_DetMvt = "";
        [NonWrited, NonReaded]
        internal RArticle _Article;
        [NonWrited, NonReaded]
        private TPaMonnaies _PaMonnaies;

        /// <summary>
        /// An empty value means no order detail is linked, and then InstructionWrite queues no
        /// order update.
        /// </summary>
        private String _No_DetCde = "";
        /// <summary>
        /// Passed to InstMajCde; true unless changed.
        /// </summary>
        private Boolean _Reliquat = true;

        internal String _C_No_LigMvt;
        internal String _C_No_Article;
        internal Int32 _C_Qt_Liv;
        internal Decimal _C_PA_HC;
        internal Decimal _C_PA;
        internal Decimal _C_PV;
        internal Decimal _C_PA_HC2;
        internal Decimal _C_PA2;
        internal Decimal _C_PV2;
        internal Decimal _C_Taxe1;
        internal Decimal _C_Taxe2;

        private String _No_LibTaille;
        private Decimal _PaModif;
        private Int32 _QteModif;

        public TPaMonnaies PaMonnaies
        {
            get { return _PaMonnaies; }
            set { _PaMonnaies = value; }
        }

        public Boolean Reliquat
        {
            get { return _Reliquat; }
            set { _Reliquat = value; }
        }

        public Int32 QteModif
        {
            get { return _QteModif; }
            set { _QteModif = value; }
        }

        public Decimal PaModif
        {
            get { return _PaModif; }
            set { _PaModif = value; }
        }

        public String No_LibTaille
        {
            get { return _No_LibTaille; }
            set { _No_LibTaille = value; }
        }


        public String No_DetCde
        {
            get { return _No_DetCde; }
            set { _No_DetCde = value; }
        }

        public RArticle Article
        {
            get { return _Article; }
        }

        /// <summary>
        /// Lower-cased before comparing, so a null value throws and differences in case alone do
        /// not mark the row modified.
        /// </summary>
        public String No_LigMvt
        {
            get
            {
                return _C_No_LigMvt;
            }
            set
            {
                if (_C_No_LigMvt != value.ToLower())
                {
                    _C_No_LigMvt = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String No_Article
        {
            get
            {
                return _C_No_Article;
            }
            set
            {
                if (_C_No_Article != value.ToLower())
                {
                    _C_No_Article = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public Int32 Qt_Liv
        {
            get
            {
                return _C_Qt_Liv;
            }
            set
            {
                if (_C_Qt_Liv != value)
                {
                    _C_Qt_Liv = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PA_HC
        {
            get
            {
                return _C_PA_HC;
            }
            set
            {
                if (_C_PA_HC != value)
                {
                    _C_PA_HC = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PA
        {
            get
            {
                return _C_PA;
            }
            set
            {
                if (_C_PA != value)
                {
                    _C_PA = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PV
        {
            get
            {
                return _C_PV;
            }
            set
            {
                if (_C_PV != value)
                {
                    _C_PV = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PA_HC2
        {
            get
            {
                return _C_PA_HC2;
            }
            set
            {
                if (_C_PA_HC2 != value)
                {
                    _C_PA_HC2 = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PA2
        {
            get
            {
                return _C_PA2;
            }
            set
            {
                if (_C_PA2 != value)
                {
                    _C_PA2 = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal PV2
        {
            get
            {
                return _C_PV2;
            }
            set
            {
                if (_C_PV2 != value)
                {
                    _C_PV2 = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal Taxe1
        {
            get
            {
                return _C_Taxe1;
            }
            set
            {
                if (_C_Taxe1 != value)
                {
                    _C_Taxe1 = value;
                    _Modifier = true;
                }
            }
        }

        public Decimal Taxe2
        {
            get
            {
                return _C_Taxe2;
            }
            set
            {
                if (_C_Taxe2 != value)
                {
                    _C_Taxe2 = value;
                    _Modifier = true;
                }
            }
        }
        /// <summary>
        /// Stores the article object and copies its No_Interne as the article key, marking a change
        /// only if the key differs; Article must not be null.
        /// </summary>
        public void SetArticle(RArticle Article)
        {
            _Article = Article;
            if (_C_No_Article != _Article.No_Interne)
            {
                _C_No_Article = _Article.No_Interne;
                _Modifier = true;
            }
        }

        public RDetMvt() : base() { }

        /// <summary>
        /// Both factors start at 1 and add the rate of each tax of the matching kind; other tax
        /// kinds are ignored. An Inclus tax of 0.2 and an Exclus tax of 0.05 give Taxe1 1.2 and
        /// Taxe2 1.05. The property setters are used, so a change marks the row modified.
        /// </summary>
        public void SetTaxes(LTaxes Taxes)
        {
            Taxe1 = 1;
            Taxe2 = 1;
            foreach (LTaxe tax in Taxes)
            {
                switch (tax.TypeTaxe)
                {
                    case TypeTaxe.Inclus:
                        Taxe1 += tax.TauxTaxe.Taux;
                        break;
                    case TypeTaxe.Exclus:
                        Taxe2 += tax.TauxTaxe.Taux;
                        break;
                }
            }
        }

        /// <summary>
        /// Output order is the article's instructions, then PaMonnaies, then the detail's own. The
        /// ids added to the article instruction's Liens tie it to this detail and to the currency
        /// price.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions ins = new Instructions();
            Instructions insS = base.InstructionWrite();

            if (_Article != null)
            {
                ins.Add(_Article.InstructionWrite());
                // Links only when the article produced instructions and both instruction objects
                // exist.
                if (ins.Count > 0 && _Article.Instruction != null && Instruction != null)
                    _Article.Instruction.Liens.Add(Instruction.IdInsttruction);
            }
            if (_PaMonnaies != null)
            {
                ins.Add(_PaMonnaies.InstructionWrite());
                if (_Article != null && _Article.Instruction != null && _PaMonnaies.Instruction != null)
                    _Article.Instruction.Liens.Add(_PaMonnaies.Instruction.IdInsttruction);
            }

            // The order update is nested under the detail's own instruction when there is one;
            // otherwise it is queued alongside the base instructions.
            if (_No_DetCde != "")
            {
                InstMajCde insCde = new InstMajCde(_No_DetCde, Qt_Liv, QteModif, _I_No_DetMvt, _Reliquat);
                if (Instruction != null)
                    Instruction.Instructions.Add(insCde);
                else
                    insS.Add(insCde);
            }

            ins.Add(insS);
            return ins;
        }
        public void SetNo_Detmvt(String No_DetMvt)
        {
            _I_No_DetMvt = No_DetMvt;
        }

    }

    /// <summary>
    /// Brand record, with its supplier, contacts, supplier links and country.
    /// </summary>
    public sealed class TMarque : TClassWrite
    {
        [NonReaded, NonWrited]
        private TFournisseur _Fournisseur;

        private TContactMarques _ContactMarques = new TContactMarques();
        [NonWrited]
        private FLienFourMarques _LienFourMarques = new FLienFourMarques();
        internal String _I_No_Marque = "";
        /// <summary>
        /// "%nil%" marks a brand with no supplier; SetFournisseur stores it when given an empty
        /// number.
        /// </summary>
        internal String _C_No_Fournisseur = "%nil%";
        [NonWrited]
        internal TPays _Pays = new TPays();

        internal String _C_No_Pays;
        internal String _C_Nom;
        internal String _C_Adresse1;
        internal String _C_Adresse2;
        internal String _C_Adresse3;
        internal String _C_Code_Postal;
        internal String _C_Ville;
        internal String _C_Tel1;
        internal String _C_Tel2;
        internal String _C_Fax;
        internal String _C_Mail_SC;
        internal String _C_Mail_SL;
        internal String _C_Mail_SU;

        public TFournisseur Fournisseur
        {
            get { return _Fournisseur; }
            set { _Fournisseur = value; }
        }

        public TContactMarques ContactMarques
        {
            get { return _ContactMarques; }
        }

        public FLienFourMarques LienFourMarques
        {
            get
            {
                return _LienFourMarques;
            }
        }

        /// <summary>
        /// Unlike SetFournisseur, this setter lower-cases the value and keeps an empty string as it
        /// is instead of mapping it to "%nil%".
        /// </summary>
        public String No_Fournisseur
        {
            get
            {
                return _C_No_Fournisseur;
            }
            set
            {
                if (_C_No_Fournisseur != value.ToLower())
                {
                    _C_No_Fournisseur = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public TPays Pays
        {
            get
            {
                return _Pays;
            }
        }

        /// <summary>
        /// Also copies the key into _Pays, so the attached country points at the same row.
        /// </summary>
        public String No_Pays
        {
            get
            {
                return _C_No_Pays;
            }
            set
            {
                if (_C_No_Pays != value.ToLower())
                {
                    _C_No_Pays = value.ToLower();
                    _Pays._I_No_Pays = _C_No_Pays;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Name, postal code, city and mail addresses are lower-cased; address lines and phone
        /// numbers are stored as given.
        /// </summary>
        public String Nom
        {
            get
            {
                return _C_Nom;
            }
            set
            {
                if (_C_Nom != value.ToLower())
                {
                    _C_Nom = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String Adresse1
        {
            get
            {
                return _C_Adresse1;
            }
            set
            {
                if (_C_Adresse1 != value)
                {
                    _C_Adresse1 = value;
                    _Modifier = true;
                }
            }
        }

        public String Adresse2
        {
            get
            {
                return _C_Adresse2;
            }
            set
            {
                if (_C_Adresse2 != value)
                {
                    _C_Adresse2 = value;
                    _Modifier = true;
                }
            }
        }

        public String Adresse3
        {
            get
            {
                return _C_Adresse3;
            }
            set
            {
                if (_C_Adresse3 != value)
                {
                    _C_Adresse3 = value;
                    _Modifier = true;
                }
            }
        }

        public String Code_Postal
        {
            get
            {
                return _C_Code_Postal;
            }
            set
            {
                if (_C_Code_Postal != value.ToLower())
                {
                    _C_Code_Postal = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String Ville
        {
            get
            {
                return _C_Ville;
            }
            set
            {
                if (_C_Ville != value.ToLower())
                {
                    _C_Ville = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String Tel1
        {
            get
            {
                return _C_Tel1;
            }
            set
            {
                if (_C_Tel1 != value)
                {
                    _C_Tel1 = value;
                    _Modifier = true;
                }
            }
        }

        public String Tel2
        {
            get
            {
                return _C_Tel2;
            }
            set
            {
                if (_C_Tel2 != value)
                {
                    _C_Tel2 = value;
                    _Modifier = true;
                }
            }
        }

        public String Fax
        {
            get
            {
                return _C_Fax;
            }
            set
            {
                if (_C_Fax != value)
                {
                    _C_Fax = value;
                    _Modifier = true;
                }
            }
        }

        public String Mail_SC
        {
            get
            {
                return _C_Mail_SC;
            }
            set
            {
                if (_C_Mail_SC != value.ToLower())
                {
                    _C_Mail_SC = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String Mail_SL
        {
            get
            {
                return _C_Mail_SL;
            }
            set
            {
                if (_C_Mail_SL != value.ToLower())
                {
                    _C_Mail_SL = value.ToLower();
                    _Modifier = true;
                }
            }
        }

        public String Mail_SU
        {
            get
            {
                return _C_Mail_SU;
            }
            set
            {
                if (_C_Mail_SU != value.ToLower())
                {
                    _C_Mail_SU = value.ToLower();
                    _Modifier = true;
                }
            }
        }


        /// <summary>
        /// Reads use a RIGHT join.
        /// </summary>
        public TMarque() : base() { Jointure = "RIGHT"; }

        /// <summary>
        /// Compares and stores the number without changing its case; any change, including to
        /// empty, marks the brand modified.
        /// </summary>
        public void SetFournisseur(string No_Fournisseur)
        {
            if (No_Fournisseur != _C_No_Fournisseur)
            {
                _Modifier = true;
                if (No_Fournisseur == "")
                    _C_No_Fournisseur = "%nil%";
                else
                    _C_No_Fournisseur = No_Fournisseur;
            }
        }


        /// <summary>
        /// Reads a single brand by no_marque, with the same null and quote handling as the movement
        /// readers.
        /// </summary>
        public static TMarque CreateMarque(String No_Marque, SQLDirectReader Source)
        {
            TMarque mark = new TMarque();

            mark.Traitment = Source;
            mark.Read("marque.no_marque = '" + (No_Marque ?? "").Replace("'", "''") + "'");

            return mark;
        }

        /// <summary>
        /// If the brand already has a number and the link collection will produce instructions, the
        /// old lienfourmarque rows are deleted first, so rewritten links replace them. Then come
        /// the brand, the supplier and the links. The supplier instruction is linked to the new
        /// link, and the brand instruction is linked to the supplier and to every link that
        /// produced an instruction.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions ins = new Instructions();
            if (_I_No_Marque.Length > 0 && _LienFourMarques.IsCreateInstruction())
                ins.Add(new InstDeleteLien("lienfourmarque", _I_No_Marque, "No_Marque"));

            FLienFourMarque lienFourMarque= null;
            ins.Add(base.InstructionWrite());
            if (_Fournisseur != null)
            {
                ins.Add(_Fournisseur.InstructionWrite());

                // Assigning a supplier always appends a new, empty link to the collection.
                lienFourMarque = new FLienFourMarque();
                _LienFourMarques.Add(lienFourMarque);
            }
            if (_LienFourMarques.IsCreateInstruction())
                ins.Add(_LienFourMarques.InstructionWrite());
            if (lienFourMarque != null)
            {
                // Requires the supplier, the new link and the brand to have produced instructions;
                // otherwise these dereferences throw.
                _Fournisseur.Instruction.Liens.Add(lienFourMarque.Instruction.IdInsttruction);
                Instruction.Liens.Add(_Fournisseur.Instruction.IdInsttruction);
            }
            if (Instruction != null)
                foreach (FLienFourMarque lien in _LienFourMarques)
                {
                    if (lien.Instruction != null)
                        Instruction.Liens.Add(lien.Instruction.IdInsttruction);
                }

            return ins;
        }

        /// <summary>
        /// After the base fills the fields, the brand's number is copied to the link collection so
        /// that links written later are keyed to this brand.
        /// </summary>
        public override void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs)
        {
            base.Construction(Reader, ListeChampRequete, ListSDs);
            _LienFourMarques.No_Marque = No_Interne;
        }

    }
}
