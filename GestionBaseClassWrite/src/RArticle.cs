/*
 * Builds the write of an article row, with setters that raise _Modifier only on real changes. When
 * IsCreateInstruction holds, InstructionWrite assembles the field list and drops pamp and qsm
 * unless asked for. It then picks InstArticle or InstInsertArticleTra by Transfert and passes that
 * instruction's child list through OnInstructionsRenderer and InsertList. RArticles is the
 * matching collection with no added behaviour.
 */
using System;
using System.Collections.Generic;

using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class RArticles : TClassWrites<RArticle>
    {
    }

    public class RArticle : TClassWrite
    {
        public Boolean Transfert;
        internal string _I_No_Article = "";
        TPrix_Tarifications _PrixTarifications = new TPrix_Tarifications();
        internal string _C_No_Critmod;
        internal string _C_No_Magasin;
        internal string _C_No_LibTaille;
        internal decimal _C_PA_HC;
        internal decimal _C_PA;
        internal decimal _C_PAMP;
        internal int _C_QSM;

        /// <summary>
        /// Both default to true, so pamp and qsm are left out of created rows unless a caller
        /// clears them.
        /// </summary>
        public Boolean PasDePAMP = true;
        public Boolean PasDeQSM = true;
        public TPrix_Tarifications PrixTarifications { get { return _PrixTarifications; } }
        public string No_LibTaille { get { return _C_No_LibTaille; } set { if (_C_No_LibTaille != value) { _C_No_LibTaille = value; _Modifier = true; } } }
        public string No_Magasin { get { return _C_No_Magasin; } set { if (_C_No_Magasin != value) { _C_No_Magasin = value; _Modifier = true; } } }
        /// <summary>
        /// Stores the lowercased value and compares against it, so 'AB' after 'ab' is not a change;
        /// a null value throws.
        /// </summary>
        public string No_Critmod { get { return _C_No_Critmod; } set { if (_C_No_Critmod != value.ToLower()) { _C_No_Critmod = value.ToLower(); _Modifier = true; } } }

        public decimal PA_HC
        {
            get { return _C_PA_HC; }
            set
            {
                if (_C_PA_HC != value)
                {
                    _C_PA_HC = value;
                    _Modifier = true;
                }
            }
        }
        
        public decimal PAMP
        {
            get { return _C_PAMP; }
            set
            {
                if (_C_PAMP != value)
                {
                    _C_PAMP = value;
                    _Modifier = true;
                }
            }
        }

        public int QSM
        {
            get { return _C_QSM; }
            set
            {
                if (_C_QSM != value)
                {
                    _C_QSM = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA
        {
            get { return _C_PA; }
            set
            {
                if (_C_PA != value)
                {
                    _C_PA = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Sets the key directly and clears _Modifier, which also discards any change flagged by
        /// earlier setter calls.
        /// </summary>
        public void SetNoArticle(string No_Article)
        {
            _I_No_Article = No_Article;
            _Modifier = false;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions Instructions = new Instructions();

            if (IsCreateInstruction())
            {
                Fields Fields = new Fields();
                AutoFields(Fields);

                // ReturnObject may give null when the field is absent, hence the check before
                // Remove.
                if (PasDePAMP)
                {
                    Field PAMP = Fields.ReturnObject("pamp");
                    if (PAMP != null)
                        Fields.Remove(PAMP);
                }
                if (PasDeQSM)
                {
                    Field QSM = Fields.ReturnObject("qsm");
                    if (QSM != null)
                        Fields.Remove(QSM);
                }

                Instruction I = null;

                // The key is added under the name of the first _ListChamps entry, and only when
                // No_Interne is non-empty.
                if (No_Interne.Length != 0)
                    Fields.Add(new Field(_ListChamps[0].Name, No_Interne));
                if (!Transfert)
                    I = new InstArticle(Fields);
                else
                    I = new InstInsertArticleTra(Fields);
                _Instruction = I;

                Instructions.Add(I);

                // Rendering and InsertList act on I's child list, not on the returned top-level
                // list.
                OnInstructionsRenderer(I.Instructions);
                InsertList(I.Instructions);
            }
            else
            {
                // Without a create instruction the returned list stays empty, but
                // OnInstructionsRenderer and InsertList still run on it.
                OnInstructionsRenderer(Instructions);
                InsertList(Instructions);
            }

            return Instructions;
        }
    }
}
