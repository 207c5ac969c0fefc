/*
 * Maps an order header (entcde) together with its order lines. Column setters raise _Modifier only
 * on change and mostly store lowercase. PA, PV, PA_Theo_Ann and PVHT are plain values that never
 * flag a change and are stripped from the written fields. InstructionWrite first takes the base
 * instructions, then sums the remaining quantity and cost per size for each line. When anything
 * remains, it nests a GenPlan movement under that line's instruction and links it to an inserted
 * CritMod.
 */
using System;
using System.Collections.Generic;

using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using static RepGestionBase.Replication.InstPlantAchat;

namespace GestionBase.ClassWrite
{
    public class TEntCde : TClassWrite
    {
        [NonReaded] internal TLigCdes _LigCdes;

        internal string _I_No_EntCde;
        internal string _C_No_Collection;
        internal string _C_No_Magasin;
        internal string _C_No_Double_Monnaie;
        internal string _C_No_Fournisseur;
        internal string _C_Entmulti;
        internal string _C_Code_Ent;
        internal string _C_Libelle;
        internal DateTime _C_Date_Ent;
        internal int _C_Flag_Type;
        internal bool _C_Multi;
        internal decimal _C_Parite;
        internal decimal _C_Coef_Pa;
        internal int _C_MAJ;
        internal string _C_Tag;

        [NonWrited] internal decimal _C_Pa;
        [NonWrited] internal decimal _C_Pv;
        [NonWrited] internal decimal _C_PaTheo_Ann;
        [NonWrited] internal decimal _C_Pvht;

        public decimal PVHT { get { return _C_Pvht; } set { _C_Pvht = value; } }
        public decimal PA_Theo_Ann { get { return _C_PaTheo_Ann; } set { _C_PaTheo_Ann = value; } }
        public decimal PV { get { return _C_Pv; } set { _C_Pv = value; } }
        public decimal PA { get { return _C_Pa; } set { _C_Pa = value; } }

        public string Tag { get { return _C_Tag; } set { if (_C_Tag != value.ToLower()) { _C_Tag = value.ToLower(); _Modifier = true; } } }
        public TLigCdes LigCdes { get { return _LigCdes; } }
        public string No_Collection { get { return _C_No_Collection; } set { if (_C_No_Collection != value.ToLower()) { _C_No_Collection = value.ToLower(); _Modifier = true; } } }
        public string No_Magasin { get { return _C_No_Magasin; } set { if (_C_No_Magasin != value.ToLower()) { _C_No_Magasin = value.ToLower(); _Modifier = true; } } }
        public string No_Double_Monnaie { get { return _C_No_Double_Monnaie; } set { if (_C_No_Double_Monnaie != value.ToLower()) { _C_No_Double_Monnaie = value.ToLower(); _Modifier = true; } } }
        public string No_Fournisseur { get { return _C_No_Fournisseur; } set { if (_C_No_Fournisseur != value.ToLower()) { _C_No_Fournisseur = value.ToLower(); _Modifier = true; } } }
        public string Entmulti { get { return _C_Entmulti; } set { if (_C_Entmulti != value) { _C_Entmulti = value; _Modifier = true; } } }
        public string Code_Ent { get { return _C_Code_Ent; } set { if (_C_Code_Ent != value.ToLower()) { _C_Code_Ent = value.ToLower(); _Modifier = true; } } }
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }
        public DateTime Date_Ent { get { return _C_Date_Ent; } set { if (_C_Date_Ent != value) { _C_Date_Ent = value; _Modifier = true; } } }
        public TypeCde Flag_Type { get { return (TypeCde)_C_Flag_Type; } set { if (_C_Flag_Type != (int)value) { _C_Flag_Type = (int)value; _Modifier = true; } } }
        public bool Multi { get { return _C_Multi; } set { if (_C_Multi != value) { _C_Multi = value; _Modifier = true; } } }
        public decimal Parite { get { return _C_Parite; } set { if (_C_Parite != value) { _C_Parite = value; _Modifier = true; } } }
        /// <summary>
        /// Zero is never kept: the setter turns 0 into 1, and the getter replaces a stored 0 by 1
        /// and raises _Modifier, so merely reading Coef_Pa can mark the header modified.
        /// </summary>
        public decimal Coef_Pa { get { if (_C_Coef_Pa == 0) { _C_Coef_Pa = 1; _Modifier = true; } return _C_Coef_Pa; } set { if (value == 0) value = 1; if (_C_Coef_Pa != value) { _C_Coef_Pa = value; _Modifier = true; } } }
        public int MAJ { get { return _C_MAJ; } set { if (_C_MAJ != value) { _C_MAJ = value; _Modifier = true; } } }

        public TEntCde()
        {
            _LigCdes = new TLigCdes();
            _I_No_EntCde = "";
            _C_No_Double_Monnaie = "%nil%";
            _C_Flag_Type = 0x100;
            _C_Tag = "";

            // Also sets Jointure to RIGHT and registers AutoCode over code_ent and no_collection,
            // and AutoMulti over entmulti, as automatic calculations.
            Jointure = "RIGHT";
            _AutoCalCul = new AutoCalCul[] { new AutoCode("code_ent", "no_collection"), new AutoMulti("entmulti") };
        }

        /// <summary>
        /// Reads by no_magasin, with a null key taken as empty and quotes doubled.
        /// </summary>
        public static TEntCde CreateEntCde(string No_Magasin, SQLDirectReader Source)
        {
            TEntCde EntCde = new TEntCde();
            EntCde.Traitment = Source;
            EntCde.Read(String.Format("entcde.no_magasin = '{0}'", (No_Magasin ?? "").Replace("'", "''")));
            return EntCde;
        }

        /// <summary>
        /// Sets the key without touching _Modifier.
        /// </summary>
        public void SetNoInterne(string no_interne)
        {
            _I_No_EntCde = no_interne;
        }

        public override Instructions InstructionWrite()
        {
            // The returned list is the base one; the plans built below reach it only by being
            // nested under each line's instruction.
            Instructions Instructions = base.InstructionWrite();

            NiveauTaille NT;
            List<NiveauTaille> At;
            GenPlan Plan;
            
            foreach (TLigCde LigCde in LigCdes)
            {
                At = new List<NiveauTaille>();
                foreach (TDetCde DetCde in LigCde.DetCdes)
                {
                    NT = new NiveauTaille();
                    NT.No_LibTaille = DetCde.No_LibTaille;
                    // Qte subtracts delivered, cancelled and QteModif quantities from Qt_Cde. PA
                    // values Qt_Cde minus delivered and cancelled at PA, then subtracts QteModif
                    // at PaModif. Example: Qt_Cde 10, Qt_Liv 3, Qt_Ann 1, QteModif 2, PA 5 and
                    // PaModif 4 give Qte 4 and PA 6*5 - 2*4 = 22.
                    NT.Qte = DetCde.Qt_Cde - DetCde.Qt_Liv - DetCde.Qt_Ann - DetCde.QteModif;
                    NT.PA = (DetCde.Qt_Cde - DetCde.Qt_Liv - DetCde.Qt_Ann) * DetCde.PA - DetCde.QteModif * DetCde.PaModif;
                    // Sizes where both quantity and amount come to zero are skipped, and a line
                    // with no kept size gets no plan.
                    if (NT.Qte != 0 || NT.PA != 0)
                        At.Add(NT);
                }
                if (At.Count > 0)
                {
                    Plan = new GenPlan
                            (new[] { new Field("no_magasin", No_Magasin),
                            new Field("no_critmod", LigCde.No_Critmod),
                            new Field("no_collection", No_Collection),
                            new Field("date", Date_Ent) },
                        At, TypeMouvement.Cde);
                    // When the CritMod's stored instruction is an InstructionInsert, the plan's
                    // IdInsttruction is added to its Liens.
                    if ((LigCde._CritMod != null) && (LigCde._CritMod._Instruction is InstructionInsert))
                        ((LigCde._CritMod._Instruction as InstructionInsert).Liens).Add(Plan.IdInsttruction);
                    // LigCde.Instruction must not be null here.
                    LigCde.Instruction.Instructions.Add(Plan);
                }
            }
            return Instructions;
        }

        /// <summary>
        /// Lets the base fill the fields, then takes out the four price values so they are not part
        /// of the written row.
        /// </summary>
        public override void AutoFields(Fields fields)
        {
            base.AutoFields(fields);

            fields.Remove(fields.ReturnObject("pa"));
            fields.Remove(fields.ReturnObject("pv"));
            fields.Remove(fields.ReturnObject("pvht"));
            fields.Remove(fields.ReturnObject("patheo_ann"));
        }
    }
}
