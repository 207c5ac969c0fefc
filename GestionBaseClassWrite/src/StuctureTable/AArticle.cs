/*
 * Maps the article's stock counters and purchase-price columns onto fields prefixed _C_, and
 * builds the replication instructions that write an article. Editable columns have setters that
 * set _Modifier only when the stored value really changes. Quantity counters, sale dates,
 * Premier_PA and PAMP are read-only here. InstructionWrite runs AutoClean first. It then either
 * builds one InstArticle from the auto-collected fields or only calls InsertList with an empty
 * collection.
 */
using System;
using RepCommon;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using RepGestionSQL;
using Parametre;
#pragma warning disable 1591
namespace GestionBase.ClassWrite.StuctureTable
{
    public abstract partial class AArticle : TClassWrite
    {
        internal string _C_No_Critmod;
        internal string _C_No_Magasin;
        internal string _C_No_LibTaille;
        internal int _C_CDE;
        internal int _C_STD;
        internal int _C_QLV;
        internal int _C_QRC;
        internal int _C_QRD;
        internal int _C_QVT;
        internal int _C_QVS;
        internal int _C_QSM;
        internal int _C_QREV;
        internal int _C_QLOC;
        internal int _C_QRET;
        internal string _I_No_Article = "";
        /// <summary>
        /// Both sale dates start at DateTime.MinValue, and the getters return that value until the
        /// fields are filled.
        /// </summary>
        internal DateTime _C_Premiere_Date_Vte = DateTime.MinValue;
        internal DateTime _C_Derniere_Date_Vte = DateTime.MinValue;
        internal decimal _C_Premier_PA;
        internal decimal _C_PA_HC;
        internal decimal _C_PA;
        internal decimal _C_PAMP;
        /// <summary>
        /// Every setter compares before it assigns, so assigning the current value leaves _Modifier
        /// unchanged.
        /// </summary>
        public string No_LibTaille { get { return _C_No_LibTaille; } set { if (_C_No_LibTaille != value) { _C_No_LibTaille = value; _Modifier = true; } } }
        public string No_Magasin { get { return _C_No_Magasin; } set { if (_C_No_Magasin != value) { _C_No_Magasin = value; _Modifier = true; } } }
        public int CDE { get { return _C_CDE; } }
        public int STD { get { return _C_STD; } }
        public int QLV { get { return _C_QLV; } }
        public int QRC { get { return _C_QRC; } }
        public int QRD { get { return _C_QRD; } }
        public int QVT { get { return _C_QVT; } }
        public int QVS { get { return _C_QVS; } }
        public int QSM { get { return _C_QSM; } }
        public int QREV { get { return _C_QREV; } }
        public int QLOC { get { return _C_QLOC; } }
        public int QRET { get { return _C_QRET; } }
        /// <summary>
        /// Stock is STD + QLV + QRC - QRD - QVT. For example STD 10, QLV 2, QRC 1, QRD 3 and QVT 4
        /// give 6. CDE, QVS, QSM, QREV, QLOC and QRET do not enter the sum.
        /// </summary>
        public int Stock { get { return _C_STD + _C_QLV + _C_QRC - _C_QRD - _C_QVT; } }
        /// <summary>
        /// The value is lowercased before both the comparison and the store, so setting "ABC" and
        /// then "abc" sets _Modifier only once. A null value throws on ToLower.
        /// </summary>
        public string No_Critmod { get { return _C_No_Critmod; } set { if (_C_No_Critmod != value.ToLower()) { _C_No_Critmod = value.ToLower(); _Modifier = true; } } }
        public DateTime Premiere_Date_Vte { get { return _C_Premiere_Date_Vte; } }
        public DateTime Derniere_Date_Vte { get { return _C_Derniere_Date_Vte; } }
        public decimal Premier_PA { get { return _C_Premier_PA; } }
        public decimal PA_HC { get { return _C_PA_HC; } set { if (_C_PA_HC != value) { _C_PA_HC = value; _Modifier = true; } } }
        public decimal PA { get { return _C_PA; } set { if (_C_PA != value) { _C_PA = value; _Modifier = true; } } }
        public decimal PAMP { get { return _C_PAMP; } }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions Instructions = new Instructions();
            if (IsCreateInstruction())
            {
                Fields fields = new Fields();
                AutoFields(fields);
                RepGestionBase.Replication.Instruction Instruction;
                // A null No_Interne throws here. When No_Interne is non-empty, it is added under
                // the name of the first entry of _ListChamps before the instruction is built.
                if (No_Interne.Length == 0)
                    Instruction = new InstArticle(fields);
                else
                {
                    fields.Add(new Field(_ListChamps[0].Name, No_Interne));
                    Instruction = new InstArticle(fields);
                }
                // The instruction is kept in _Instruction as well as returned. Its own child
                // Instructions go to InsertList, whereas the else branch passes the empty outer
                // collection.
                _Instruction = Instruction;
                Instructions.Add(Instruction);
                InsertList( Instruction.Instructions);
            }
            else
                InsertList( Instructions);
            return Instructions;
        }
    }
}
#pragma warning restore 1591
