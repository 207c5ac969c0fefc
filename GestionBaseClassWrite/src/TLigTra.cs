/*
 * A transfer line between a debit store and a credit store, with its detail rows and crit-mod.
 * InstructionWrite runs the generic write and adjusts child inserts when the line is an update.
 * Then, if OptionTra enables price change or catalogue for the store pair, it adds price and
 * average-cost instructions. In PM mode these are built line by line from each detail. Otherwise
 * they come from totals over all details.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class TLigTra : TClassWrite
    {
        #region "Variables"

        internal String _I_No_LigTra = "";
        internal String _C_No_MagasinC;
        internal String _C_No_MagasinD;
        internal String _C_No_EntTra;
        internal String _C_No_Critmod;
        internal String _C_Code_Ligne;
        internal DateTime _C_Date_Tra;
        internal int _C_MAJ;

        internal TDetTras _DetTras = new TDetTras();


        /// <summary>
        /// Prix Cession Article est un champ uniquement pour la compatibilité et n'a aucune utilitée dans les procescus.
        /// </summary>
        public Decimal PCF;


        #endregion


        [NonWrited]
        internal SCritMod _CritMod = new SCritMod();
        /// <summary>
        /// Kept outside the modified flag: setting it never marks the row changed.
        /// </summary>
        String _No_Tarification = "";
        /// <summary>
        /// Must be assigned before InstructionWrite, which calls ReturnInfo on it with no null
        /// check.
        /// </summary>
        public RepGestionBase.Utilitaire.OptionTra OptionTra;



        #region "Propriétés"

        public TDetTras DetTras
        {
            get { return _DetTras; }
        }


        public SCritMod CritMod
        {
            get { return _CritMod; }
        }



        public String No_Tarification
        {
            get { return _No_Tarification; }
            set { _No_Tarification = value; }
        }

        /// <summary>
        /// Forwards to the crit-mod. SetCritMod replaces the object, so a value set earlier stays
        /// on the old object.
        /// </summary>
        public bool PM
        {
            get { return _CritMod.Pm; }
            set { _CritMod.Pm = value; }
        }





        public String No_MagasinC
        {
            get { return _C_No_MagasinC; }
            // Store numbers and the other keys are lower-cased. A change is counted only when the
            // lower-cased value differs.
            set { if (_C_No_MagasinC != value.ToLower()) { _C_No_MagasinC = value.ToLower(); _Modifier = true; } }
        }
        public String No_MagasinD
        {
            get { return _C_No_MagasinD; }
            set { if (_C_No_MagasinD != value.ToLower()) { _C_No_MagasinD = value.ToLower(); _Modifier = true; } }
        }
        public String No_EntTra
        {
            get { return _C_No_EntTra; }
            set { if (_C_No_EntTra != value.ToLower()) { _C_No_EntTra = value.ToLower(); _Modifier = true; } }
        }
        public String No_Critmod
        {
            get { return _C_No_Critmod; }
            set { if (_C_No_Critmod != value.ToLower()) { _C_No_Critmod = value.ToLower(); _Modifier = true; } }
        }
        public String Code_Ligne
        {
            get { return _C_Code_Ligne; }
            set { if (_C_Code_Ligne != value.ToLower()) { _C_Code_Ligne = value.ToLower(); _Modifier = true; } }
        }
        public DateTime Date_Tra
        {
            get { return _C_Date_Tra; }
            set { if (_C_Date_Tra != value) { _C_Date_Tra = value; _Modifier = true; } }
        }
        public int MAJ
        {
            get { return _C_MAJ; }
            set { if (_C_MAJ != value) { _C_MAJ = value; _Modifier = true; } }
        }


        #endregion


        public TLigTra()
        {
            this.Jointure = "RIGHT";
            // Registers an automatic code_ligne value computed in relation to no_enttra.
            this._AutoCalCul = new AutoCode[] { new AutoCode("code_ligne", "no_enttra") };
        }




        /// <summary>
        /// Loads by crit-mod number; CreateLigTraNoLigne below loads by line number. Both double
        /// quotes and treat null as empty.
        /// </summary>
        public static TLigTra CreateLigTra(String No_Critmod, SQLDirectReader Source)
        {
            TLigTra x = new TLigTra();
            x.Traitment = Source;
            x.Read(String.Format("ligtra.no_critmod = '{0}'", (No_Critmod ?? "").Replace("'", "''")));

            return x;
        }
        public static TLigTra CreateLigTraNoLigne(String No_LigTra, SQLDirectReader Source)
        {
            TLigTra x = new TLigTra();
            x.Traitment = Source;
            x.Read(String.Format("ligtra.no_ligtra = '{0}'", (No_LigTra ?? "").Replace("'", "''")));

            return x;
        }


        /// <summary>
        /// Assigns the internal number without marking the row modified.
        /// </summary>
        public void SetNoInterne(String no_interne)
        {
            _I_No_LigTra = no_interne;
        }

        /// <summary>
        /// Always keeps the new crit-mod. No_Critmod is rewritten only when it differs, and that
        /// setter lower-cases it.
        /// </summary>
        public void SetCritMod(SCritMod CritMod)
        {
            _CritMod = CritMod;
            if (No_Critmod != _CritMod.No_Interne)
            {
                No_Critmod = _CritMod.No_Interne;
                _Modifier = true;
            }
        }

        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions inst = base.InstructionWrite();


            //Si l'instruction générée est une update c'est que GestionBase ne disposé pas de l'entête, si c'est le cas, GB créer une instruction insert avec No_Interne="" pour le créer
            //pour des soucis dans les réplications et aussi cahngement d'état no_tarification on change donc l'inset en update
            if (this.Instruction is InstructionUpdate)
            {
                foreach (Instruction i in this.Instruction.Instructions)
                    if (i is InstructionInsert && i.Table.ToLower() == this.DetTras.GetNameTable().ToLower())
                    {
                        (i as InstructionIU).ForceUpdateMaster = true;
                    }

            }

            // The options are looked up with the debit store first and the credit store second.
            // Without price change or catalogue, no extra instruction is added.
            RepGestionBase.Utilitaire.OptionTra.InfoOptionTra Info = OptionTra.ReturnInfo(_C_No_MagasinD, _C_No_MagasinC);
            if (Info.UseChgPrix || Info.UseCatalogue)
            {
                if (_CritMod.Pm)
                    foreach (TDetTra _DetTra in this.DetTras)
                    {
                        // A non-zero quantity change is reversed at the old price. For example,
                        // QteModif 2 posts an average-cost entry of -2 at PaModif.
                        if (_DetTra.QteModif != 0)
                            inst.Add(new InstMajPAMP(this.No_Critmod, this.No_MagasinC, _DetTra.No_LibTaille, _DetTra.PaModif, -_DetTra.QteModif));
                        // Only details naming an article get a sale-price update in
                        // prix_tarification for the current tarification, with Erreur turned off.
                        if (_DetTra._C_No_ArticleC != "")
                        {
                            InstructionUpdateWithCondition ins = new InstructionUpdateWithCondition("prix_tarification", new Field[] { new Field("pv", _DetTra._C_PVC) },
                                        "no_article = '{0}' AND no_tarification = '{1}'",
                                        new Field[] { new Field("no_article", _DetTra._C_No_ArticleC), new Field("no_tarification", _No_Tarification) });
                            ins.Erreur = false;
                            inst.Add(ins);
                        }
                        // Each detail then posts its transfer quantity at its cost price to the
                        // credit store.
                        inst.Add(new InstMajPAMP(this.No_Critmod, this.No_MagasinC, _DetTra.No_LibTaille, _DetTra.PAC, _DetTra.Qt_T));
                    }
                else
                {
                    //Attention il faut pas utiliser PCF mais PAC lors de la modification de prix le PCF est utilisé juste en transfert dans le calcul du % lors du transfert
                    decimal _PaModif = 0;
                    // Quantities are summed, while costs, sale price and PaModif keep the last
                    // detail's values. For example, Qt_T 3 and 5 give _QtT 8, priced at the second
                    // line's PAC.
                    int _QteModif = 0;
                    decimal PM_PAC = 0;
                    decimal PM_PVC = 0;
                    int _QtT = 0;
                    foreach (TDetTra _DetTra in this.DetTras)
                    {
                        PM_PAC = _DetTra._C_PAC;
                        PM_PVC = _DetTra._C_PVC;
                        _QtT += _DetTra.Qt_T;
                        _QteModif += _DetTra.QteModif;
                        _PaModif = _DetTra.PaModif;
                    }
                    // The quantity reversal is emitted only when the summed change is non-zero.
                    if (_QteModif != 0)
                    {
                        inst.Add(new InstMajPAMP(this.No_Critmod, this.No_MagasinC, _PaModif, -_QteModif));
                    }

                    // Always emitted in this branch, even with no detail, in which case the prices
                    // are 0.
                    inst.Add(new InstMajPrix(this.No_Critmod, No_MagasinC, PCF, PM_PAC, PM_PVC, this.No_Tarification));

                    inst.Add(new InstMajPAMP(this.No_Critmod, this.No_MagasinC, PM_PAC, _QtT));
                }
            }


            return inst;
        }
    }
}
