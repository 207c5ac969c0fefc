/*
 * Transfer header record that owns a collection of TLigTra lines. When written, it turns each
 * line's detail quantities into two plan movements: one on the line's No_MagasinC and a mirrored
 * negative one on its No_MagasinD. Plain columns use change-tracked setters, and No_Collection,
 * Code_Ent and Libelle are lowercased. A single Flag integer holds an OpTra in its low byte and a
 * TypeTra in the next byte. CreateEntTra reads one header by key, and SetNoInterne sets that key
 * without flagging a change.
 */
using System;
using System.Collections.Generic;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TEntTra : TClassWrite
    {
        internal string _I_No_EntTra = "";
        internal string _C_Tag = "";

        internal string _C_No_Collection;
        internal string _C_Code_Ent;
        internal DateTime _C_Date_Ent;
        internal string _C_Libelle;
        internal decimal _C_Coef_Pa;
        internal int _C_Flag;
        internal int _C_MAJ;

        [NonReaded]
        internal TLigTras _LigTras = new TLigTras();
        public TLigTras LigTras
        {
            get
            {
                return _LigTras;
            }
        }

        public TEntTra()
        {
            Jointure = "RIGHT";
            // Pairs code_ent with no_collection; this is the only automatic calculation for the
            // header.
            _AutoCalCul = new AutoCode[] {
                new AutoCode("code_ent", "no_collection"),
            };
        }

        public string No_Collection
        {
            get { return _C_No_Collection; }
            set
            {
                if (_C_No_Collection != value.ToLower())
                {
                    _C_No_Collection = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Code_Ent
        {
            get { return _C_Code_Ent; }
            set
            {
                if (_C_Code_Ent != value.ToLower())
                {
                    _C_Code_Ent = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                if (_C_Libelle != value.ToLower())
                {
                    _C_Libelle = value.ToLower();
                    _Modifier = true;
                }
            }
        }
        public DateTime Date_Ent
        {
            get { return _C_Date_Ent; }
            set
            {
                if (_C_Date_Ent != value)
                {
                    _C_Date_Ent = value;
                    _Modifier = true;
                }
            }
        }
        public decimal Coef_Pa
        {
            get { return _C_Coef_Pa; }
            set
            {
                if (_C_Coef_Pa != value)
                {
                    _C_Coef_Pa = value;
                    _Modifier = true;
                }
            }
        }
        /// <summary>
        /// Private. Flag_OpTra and Flag_TypeTra write through it, so _Modifier is raised only when
        /// the packed value actually changes.
        /// </summary>
        private int _Flag
        {
            get { return _C_Flag; }
            set
            {
                if (_C_Flag != value)
                {
                    _C_Flag = value;
                    _Modifier = true;
                }
            }
        }
        public OpTra Flag_OpTra
        {
            get { return (OpTra)(_Flag & 0xFF); }
            // Keeps bits 8 and up and adds value, which must be in 0..255. Example: Flag 0x0203
            // set to OpTra 5 gives 0x0205.
            set { _Flag = (_Flag & ~0xFF) + (int)value; }
        }
        public TypeTra Flag_TypeTra
        {
            get { return (TypeTra)((_Flag >> 8) & 0xFF); }
            // Keeps every bit outside 8..15 and shifts value into them, so value must be in
            // 0..255. Example: Flag 0x0203 set to TypeTra 4 gives 0x0403.
            set { _Flag = (_Flag & ~0xFF00) + ((int)value << 8); }
        }
        public int MAJ
        {
            get { return _C_MAJ; }
            set
            {
                if (_C_MAJ != value)
                {
                    _C_MAJ = value;
                    _Modifier = true;
                }
            }
        }
        public string TagTra
        {
            get { return _C_Tag; }
            set
            {
                if (_C_Tag != value)
                {
                    _C_Tag = value;
                    _Modifier = true;
                }
            }
        }

        public static TEntTra CreateEntTra(string No_EntTra, SQLDirectReader Source)
        {
            TEntTra Produit = new TEntTra();
            Produit.Traitment = Source;
            // Quotes in the key are doubled, and null becomes an empty string before the key goes
            // into the filter.
            Produit.Read(string.Format("enttra.no_enttra = '{0}'", (No_EntTra ?? "").Replace("'", "''")));
            return Produit;
        }

        public void SetNoInterne(string no_interne)
        {
            // Does not raise _Modifier.
            _I_No_EntTra = no_interne;
        }

        public override Instructions InstructionWrite()
        {
            Instructions Inst = base.InstructionWrite();
            // The loop variable holds a TLigTra line. lm collects the deltas for its No_MagasinC,
            // and dm collects the mirrored entries for its No_MagasinD.
            foreach (TLigTra entTra in LigTras)
            {
                List<InstPlantAchat.NiveauTaille> lm = new List<InstPlantAchat.NiveauTaille>();
                List<InstPlantAchat.NiveauTaille> dm = new List<InstPlantAchat.NiveauTaille>();

                foreach (TDetTra X in entTra.DetTras)
                {
                    var N = new InstPlantAchat.NiveauTaille();
                    N.No_LibTaille = X.No_LibTaille;
                    // Worked example: Qt_T 10, QteModif 4, PAC 2 and PaModif 3 give Qte 6 and PA
                    // 10*2 - 4*3 = 8.
                    N.Qte = X.Qt_T - X.QteModif;
                    N.PA = X.Qt_T * X.PAC - X.QteModif * X.PaModif;
                    // Details whose Qte and PA are both zero are skipped. Because lm and dm grow
                    // together, they hold the same number of entries in the same order.
                    if ((N.Qte != 0) || (N.PA != 0))
                    {
                        lm.Add(N);

                        var z = new InstPlantAchat.NiveauTaille();
                        z.No_LibTaille = N.No_LibTaille;
                        z.Qte = -N.Qte;
                        // The mirror negates the quantity but prices it at PAD on the net
                        // quantity. With PAD 2.5, the example above gives Qte -6 and PA -15, not
                        // -8.
                        z.PA = -X.PAD * (X.Qt_T - X.QteModif);
                        dm.Add(z);
                    }
                }
                // A line whose details all net to zero adds no instructions. Otherwise both
                // GenPlan entries share the line's No_Critmod and this header's No_Collection and
                // Date_Ent, and the No_MagasinC one is added first.
                if (lm.Count > 0)
                {
                    var z = new GenPlan(
                   new Field[] 
                        { 
                            new Field("no_magasin", entTra.No_MagasinC),
                            new Field("no_critmod", entTra.No_Critmod), 
                            new Field("no_collection", No_Collection),
                            new Field("date", Date_Ent),
                        },
                        lm,
                        InstPlantAchat.TypeMouvement.Tra);
                    Inst.Add(z);

                    var u = new GenPlan(
                      new Field[] 
                        { 
                            new Field("no_magasin", entTra.No_MagasinD),
                            new Field("no_critmod", entTra.No_Critmod), 
                            new Field("no_collection", No_Collection),
                            new Field("date", Date_Ent),
                        },
                        dm,
                        InstPlantAchat.TypeMouvement.Tra);
                    Inst.Add(u);
                }
            }
            return Inst;
        }
    }
}
