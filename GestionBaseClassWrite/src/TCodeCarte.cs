/*
 * Links a card number to a code and emits the single link-insert instruction that writes the pair.
 * SetCode stores the TCode object and copies its No_Interne into _I_No_Code. InstructionWrite
 * always returns exactly one InsCodeLienClient built from No_Carte and No_Code.
 */
using RepCommon;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
#pragma warning disable 1591
namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Liaison client mapping
    /// </summary>
    public class TCodeCarte : TClassWrite
    {
        public string No_Code { get { return _I_No_Code; }set { if (_I_No_Code != value ) { _I_No_Code = value; _Modifier = true; } } }
        public string No_Carte { get { return _C_No_Carte; } set { if ( _C_No_Carte != value) {_C_No_Carte = value; _Modifier = true; } } }
        public TCode Code {get {return _Code;}}

        internal string _I_No_Code = "";
        internal TCode _Code = new TCode();
        internal string _C_No_Carte;

        /// <summary>
        /// Constucteur de TCodeCarte
        /// </summary>
        public TCodeCarte()
        {
        }
        /// <summary>
        /// Définie le code a la carte
        /// </summary>
        /// <param name="Code"></param>
        public void SetCode(TCode Code)
        {
            // The object is replaced even when the numbers match; only _Modifier depends on the
            // comparison.
            _Code = Code;
            if ( _I_No_Code != Code.No_Interne)
            {
                _I_No_Code = Code.No_Interne;
                _Modifier = true;
            }
        }

        public override Instructions InstructionWrite()
        {
            Instructions Ret = new Instructions();
            InstInsLien Ins = new InsCodeLienClient(new Field[] { new Field("No_Carte", _C_No_Carte),new Field("No_Code", _I_No_Code) });
            // When the code number is null, empty or "%nil%", the link's id is added to the Liens
            // of the code's own instruction. In that case _Code.Instruction must be non-null, or
            // this throws.
            if ( _I_No_Code == null || _I_No_Code == "" || _I_No_Code == "%nil%" )
                _Code.Instruction.Liens.Add(Ins.IdInsttruction);
            Ret.Add(Ins);
            return Ret;
        }
    }
}
#pragma warning restore 1591
