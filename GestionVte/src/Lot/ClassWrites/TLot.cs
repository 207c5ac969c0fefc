/*
 * Represents a lot header whose critmod, lot plan and quantity setters set _Modifier only when the
 * value actually changes. It carries a model, debit and credit movement line collections and a
 * per-store map of movement headers, all marked NonWrited. CreateOnLotPlanQuantitatif loads one
 * lot through a subquery on its plan and a component critmod. InstructionWrite collects the model,
 * lot and line instructions in that order. Only when the lot itself produced an instruction does
 * it then link lines to the critmod and store headers and fold repeated inserts into one.
 */
using System;
using System.Collections.Generic;

using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

using RepGestionSQL;

using GestionBase;
using GestionBase.ClassWrite;

using Listes;

namespace GestionVte.Lot.ClassWrites
{
    /// <summary>
    /// Classe de gestion de l'entête
    /// </summary>
    public class TLot : TClassWrite
    {
        #region Instance interne

        internal string _I_No_Lot = "";

        /// <summary>
        /// Starts as "%nil%" rather than empty, so assigning "" to No_CritMod still counts as a
        /// change and sets _Modifier.
        /// </summary>
        internal string _C_No_CritMod = "%nil%";
        internal string _C_No_LotPlan = "";
        internal int _C_Qte = 0;

        #endregion

        private TLotPrixs _LotPrixs = new TLotPrixs();

        #region Instance NonSQL

        /// <summary>
        /// Le modèle associé
        /// </summary>
        [NonWrited]
        private PModele _Modele = new PModele();
        /// <summary>
        /// Les lignes de MVT Débits
        /// </summary>
        [NonWrited]
        private PLigMvts _LigMvtDebs = new PLigMvts();
        /// <summary>
        /// Les lignes de MVT Crédits
        /// </summary>
        [NonWrited]
        private PLigMvts _LigMvtCredits = new PLigMvts();

        /// <summary>
        /// Keyed by store number; InstructionWrite looks up each movement line's No_Magasin here,
        /// and a line whose store has no entry, or whose header has no instruction, gets no header
        /// link.
        /// </summary>
        [NonWrited]
        private Dictionary<string, PEntMvt> _EntMvts = new Dictionary<string, PEntMvt>();

        public Dictionary<string, PLigMvt> _DicMvtDebs = new Dictionary<string, PLigMvt>();
        public Dictionary<string, PLigMvt> _DicMvtCredits = new Dictionary<string, PLigMvt>();

        #endregion

        #region Propriétés

        /// <summary>
        /// Collection des MVTs d'entête trié par No_Magasin
        /// </summary>
        public Dictionary<string, PEntMvt> EntMvts
        {
            // Returns the same dictionary instance; with no setter, callers add headers to it in
            // place.
            get { return _EntMvts; }
        }

        /// <summary>
        /// Les lignes de MVT Débits
        /// </summary>
        public PLigMvts LigMvtDebs
        {
            get { return _LigMvtDebs; }
        }
        /// <summary>
        /// Les lignes de MVT Crédits
        /// </summary>
        public PLigMvts LigMvtCredits
        {
            get { return _LigMvtCredits; }
        }

        /// <summary>
        /// Le modèle associé
        /// </summary>
        public PModele Modele
        {
            get
            {
                return _Modele;
            }
        }

        public TLotPrixs LotPrixs
        {
            get { return _LotPrixs; }
        }

        /// <summary>
        /// Critmod
        /// </summary>
        public string No_CritMod
        {
            get
            {
                return _C_No_CritMod;
            }
            set
            {
                // Reassigning the current value leaves _Modifier as it was.
                if (_C_No_CritMod != value)
                {
                    _Modifier = true;
                    _C_No_CritMod = value;
                }
            }
        }
        /// <summary>
        /// si vaut "" alors n'est pas geré par plan
        /// </summary>
        public string No_LotPlan
        {
            get
            {
                return _C_No_LotPlan;
            }
            set
            {
                if (_C_No_LotPlan != value)
                {
                    _Modifier = true;
                    _C_No_LotPlan = value;
                }
            }
        }

        /// <summary>
        /// Quantite max de lot acheté
        /// </summary>
        public int Qte
        {
            get
            {
                return _C_Qte;
            }
            set
            {
                if (_C_Qte != value)
                {
                    _Modifier = true;
                    _C_Qte = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public TLot()
        {
        }

        public static TLot CreateOnLotPlanQuantitatif(string No_EntPlan, string No_CritMod, RepGestionSQL.SQLDirectReader Source)
        {
            TLot loT = new TLot();

            loT.Traitment = Source;
            // With No_EntPlan "P1" and No_CritMod "O'K" the condition ends in no_lotplan = 'P1'
            // AND lc.no_critmod = 'O''K'. LIMIT 1 keeps at most one lot number even when several
            // lots of the plan hold that critmod.
            string write = String.Format("lot.no_lot IN(SELECT DISTINCT l.no_lot FROM lot AS l LEFT JOIN lotcomposant AS lc ON(lc.no_lot = l.no_lot) WHERE l.no_lotplan = '{0}' AND lc.no_critmod = '{1}' LIMIT 1)", EchapperSQL(No_EntPlan), EchapperSQL(No_CritMod));
            loT.Read(write);

            return loT;
        }

        private static string EchapperSQL(string valeur)
        {
            // Doubles each single quote, so O'K becomes O''K; null stays null, and String.Format
            // then writes it as nothing between the quotes.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        #endregion Constructor

        /// <summary>
        /// Sets the internal lot number directly, without setting _Modifier.
        /// </summary>
        public void SetNoInterne(string No_Interne)
        {
            _I_No_Lot = No_Interne;
        }

        #region Instruction

        public override Instructions InstructionWrite()
        {
            Instructions instructions = new Instructions();
            // Model instructions come first, then the lot's own, then debit lines, then credit
            // lines; the linking below reads Instruction properties only after all of these calls
            // have run.
            instructions.Add(Modele.InstructionWrite());

            instructions.Add(base.InstructionWrite());
            instructions.Add(_LigMvtDebs.InstructionWrite());
            instructions.Add(_LigMvtCredits.InstructionWrite());

            // If the lot produced no instruction, no line is linked to the critmod or to any store
            // header, even when lines produced instructions.
            if (this.Instruction != null)
            {
                if (Modele.CritMod.Instruction != null)
                    Modele.CritMod.Instruction.Liens.Add(this.Instruction.IdInsttruction);

                // The first credit insert becomes the holder, and each later one adds its
                // AutoCalCuls[1].IdAuto to the holder's AutoCalCuls[1].Liens. This needs at least
                // two AutoCalCuls entries per insert. For inserts A, B and C, A holds and the ids
                // of B and C go into A's links.
                InstructionInsert InsCredit = null;
                foreach (PLigMvt a in _LigMvtCredits)
                {
                    if (a.Instruction != null)
                    {
                        if (Modele.CritMod.Instruction != null)
                            Modele.CritMod.Instruction.Liens.Add(a.Instruction.IdInsttruction);

                        //Pour éviter le trop plein on sauvegarde dans le client, donc on ajoute les idautos dans une seule instruction
                        if (a.Instruction is RepGestionBase.Replication.InstructionInsert)
                        {
                            if (InsCredit == null)
                                InsCredit = a.Instruction as RepGestionBase.Replication.InstructionInsert;
                            else
                                InsCredit.AutoCalCuls[1].Liens.Add((a.Instruction as RepGestionBase.Replication.InstructionInsert).AutoCalCuls[1].IdAuto);
                        }

                        if (_EntMvts.ContainsKey(a.No_Magasin))
                            if (_EntMvts[a.No_Magasin].Instruction != null)
                                _EntMvts[a.No_Magasin].Instruction.Liens.Add(a.Instruction.IdInsttruction);
                    }
                }

                // Debits get their own holder, so debit and credit inserts are never folded
                // together; unlike credits, debit lines are not linked to the critmod instruction.
                InstructionInsert InsType = null;
                foreach (PLigMvt a in _LigMvtDebs)
                {
                    if (a.Instruction != null)
                    {
                        //Pour éviter le trop plein on sauvegarde dans le client, donc on ajoute les idautos dans une seule instruction
                        if (a.Instruction is RepGestionBase.Replication.InstructionInsert)
                        {
                            if (InsType == null)
                                InsType = a.Instruction as RepGestionBase.Replication.InstructionInsert;
                            else
                                InsType.AutoCalCuls[1].Liens.Add((a.Instruction as RepGestionBase.Replication.InstructionInsert).AutoCalCuls[1].IdAuto);
                        }

                        if (_EntMvts.ContainsKey(a.No_Magasin))
                            if (_EntMvts[a.No_Magasin].Instruction != null)
                                _EntMvts[a.No_Magasin].Instruction.Liens.Add(a.Instruction.IdInsttruction);
                    }
                }
            }

            return instructions;
        }

        #endregion Instruction
    }
}
