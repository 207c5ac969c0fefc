/*
 * A stored photo with its hash, size and data. It is written as one insert-to-update instruction
 * built from the row's fields, with child instructions rendered beneath it. When no instruction is
 * needed, only the children are rendered, into the returned list itself.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System;

namespace GestionBase.ClassWrite
{
    public class TPhoto : TClassWrite
    {
        internal String _I_No_Photo = "";
        internal String _C_MD5;
        internal int _C_Size;
        internal String _C_Data;
        /// <summary>
        /// Has no property, so it changes only through code that sets the field directly.
        /// </summary>
        internal int _C_Quarantaine;




        public String MD5
        {
            get { return _C_MD5; }
            set { if (_C_MD5 != value) { _C_MD5 = value; _Modifier = true; } }
        }
        public int Size
        {
            get { return _C_Size; }
            set { if (_C_Size != value) { _C_Size = value; _Modifier = true; } }
        }
        public String Data
        {
            get { return _C_Data; }
            set { if (_C_Data != value) { _C_Data = value; _Modifier = true; } }
        }


        public override Instructions InstructionWrite()
        {
            this.AutoClean();
            Instructions x = new Instructions();

            if (this.IsCreateInstruction())
            {
                // AutoFields collects the row's fields into xx, which become the values of the
                // single InstInsToUpdate.
                Fields xx = new Fields();
                this.AutoFields(xx);

                Instruction w = null;
                w = new InstInsToUpdate(this.GetNameTable(), xx);
                _Instruction = w;


                x.Add(w);

                // Child instructions go under the photo's own instruction, so they run within it.
                this.OnInstructionsRenderer(w.Instructions);
                this.InsertList(w.Instructions);
            }
            else
            {
                // With nothing to write for the photo, the children are added at the top level of
                // the returned list.
                OnInstructionsRenderer(x);
                this.InsertList(x);
            }

            return x;
        }
    }
}
