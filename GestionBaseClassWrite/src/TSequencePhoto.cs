/*
 * A photo sequence row with its ordered photo list. A write deletes the stored links when needed,
 * writes the row, then writes each list item with a fresh index and records each item's
 * instruction id as a link of the row's instruction. When No_SequencePhotoQuarantaine names
 * another sequence, a conditional update also flags that sequence as quarantined.
 */
using System.Windows;
using RepGestionBase.Replication;
using RepCommon;

namespace GestionBase.ClassWrite
{
    public class TSequencePhoto : TClassWrite
    {
        internal string _I_No_SequencePhoto = "";
        internal string _C_Nom = "";

        private string _No_SequencePhotoQuarantaine = "";
        private TListeSequencePhotos _ListeSequencePhotos = new TListeSequencePhotos();

        public string No_SequencePhotoQuarantaine
        {
            get { return _No_SequencePhotoQuarantaine; }
            set { _No_SequencePhotoQuarantaine = value; }
        }

        public TListeSequencePhotos ListeSequencePhotos
        {
            get { return _ListeSequencePhotos; }
        }

        public string Nom
        {
            get
            {
                return _C_Nom;
            }
            set
            {
                if (_C_Nom != value)
                {
                    _C_Nom = value;
                    _Modifier = true;
                }
            }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions Instruction = new Instructions();

            // Only a row that already has a key has stored links to delete, and they are deleted
            // only when the list reports that it will create instructions.
            if (_I_No_SequencePhoto.Length != 0 && _ListeSequencePhotos.IsCreateInstruction())
                Instruction.Add(new InstDeleteLien("ListeSequencePhoto", _I_No_SequencePhoto, "No_SequencePhoto"));

            Instruction.Add(base.InstructionWrite());

            int i = 0;
            foreach (TListeSequencePhoto SequencePhoto in _ListeSequencePhotos)
            {
                // Indexes follow list order from zero, so three items get 0, 1 and 2 whatever
                // their earlier values were.
                SequencePhoto._C_Index = i++;
                Instruction.Add(SequencePhoto.InstructionWrite());
                // The link is recorded only when both the item and the row have an instruction.
                if (SequencePhoto.Instruction != null && this.Instruction != null)
                    this.Instruction.Liens.Add(SequencePhoto.Instruction.IdInsttruction);
            }

            // Both an empty string and "%nil%" mean there is no sequence to flag.
            if ( _No_SequencePhotoQuarantaine != "" && _No_SequencePhotoQuarantaine != "%nil%")
            {
                // Quarantine is set only while at most one critmod row refers to that sequence; a
                // sequence that more rows refer to is left alone.
                InstructionUpdateWithCondition Inst = new InstructionUpdateWithCondition("SequencePhoto", 
                    new Field[] { new Field("quarantaine", 1) }, 
                    "no_sequencephoto = '{0}' AND (SELECT count(*) FROM critmod WHERE no_sequencephoto = '{0}') <= 1", new Field[] { new Field("No_SequencePhoto", _No_SequencePhotoQuarantaine) }, false);

                Inst.Erreur = false;
                Instruction.Add(Inst);
            }

            return Instruction;
        }
    }
}
