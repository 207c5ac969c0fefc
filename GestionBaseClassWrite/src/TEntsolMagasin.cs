/*
 * Represents one link between a magasin and an entsol. The two-argument constructor fills both
 * values and raises _Modifier. InstructionWrite runs AutoClean and then always emits a single
 * InstInsLien on EntsolMagasin with both values, whatever _Modifier says. TEntsolMagasins is the
 * matching collection.
 */
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TEntsolMagasins: TClassWrites<TEntsolMagasin>
    {
    }

    public class TEntsolMagasin : TClassWrite
    {
        internal string _I_No_Magasin = "";
        internal string _C_No_EntSol = "";

        /// <summary>
        /// The magasin key has no setter; it is given through the constructor.
        /// </summary>
        public string No_Magasin { get { return _I_No_Magasin; } }
        public string No_EntSol { get { return _C_No_EntSol; } set { if (_C_No_EntSol != value) { _Modifier = true; _C_No_EntSol = value; } } }

        public TEntsolMagasin() : base()
        {
        }

        public TEntsolMagasin(string No_Magasin, string No_EntSol)
            : this()
        {
            _I_No_Magasin = No_Magasin;
            _C_No_EntSol = No_EntSol;
            _Modifier = true;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions Instructions = new Instructions();
            _Instruction = new InstInsLien("EntsolMagasin", new Field[] { new Field("No_Magasin", _I_No_Magasin), new Field("No_Entsol", _C_No_EntSol) });
            Instructions.Add(_Instruction);

            return Instructions;
        }
    }
}
