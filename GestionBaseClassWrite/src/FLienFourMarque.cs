/*
 * A link row between a supplier and a brand, written as a single link insert into the
 * lienfourmarque table.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class FLienFourMarque : TClassWrite
    {
        internal String _I_No_Fournisseur = "";
        internal String _C_No_Marque = "";




        public FLienFourMarque()
        {
        }

        /// <summary>
        /// Marks the new link as modified at once, so that it counts as pending without any
        /// property set.
        /// </summary>
        public FLienFourMarque(String No_Interne, String No_Marque)
        {
            _I_No_Fournisseur = No_Interne;
            _C_No_Marque = No_Marque;
            _Modifier = true;
        }


        public String No_Marque
        {
            get { return _C_No_Marque; }
        }
        public String No_Fournisseur
        {
            get { return _I_No_Fournisseur; }
        }


        /// <summary>
        /// Emits exactly one InstInsLien with both keys on every call, whatever the modified state.
        /// It keeps that instruction in _Instruction so callers can read its id afterwards.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions x = new Instructions();

            _Instruction = new InstInsLien("lienfourmarque", new Field[] { new Field("No_Marque", _C_No_Marque), new Field("No_Fournisseur", _I_No_Fournisseur) });
            x.Add(_Instruction);


            return x;
        }
    }
}
