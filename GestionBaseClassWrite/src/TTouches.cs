/*
 * Holds a touches row: No_TypeClaviers number, Touche value, label and a TSequenceTouchess
 * collection. For an existing row whose collection has changes, InstructionWrite first deletes all
 * SequenceTouches rows for its no_touches, then appends the base instructions; a new row gets only
 * the base instructions. CreateToTouches reads one row by no_touches, doubling single quotes and
 * treating null as empty.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
	using System;
    using TemplateObjet;
    using RepGestionBase;


    public class TTouches : TClassWrite
    {
        internal string _I_No_Touches = "";
        /// <summary>
        /// Created with the object; its IsCreateInstruction decides whether the delete is queued.
        /// </summary>
        internal TSequenceTouchess _SequenceTouchess = new TSequenceTouchess();
        internal string _C_No_TypeClaviers;
        /// <summary>
        /// String setters here keep case, and Touche starts at 0, so assigning 0 to a fresh object
        /// flags nothing.
        /// </summary>
        internal int _C_Touche;
        internal string _C_Libelle;

        public TSequenceTouchess SequenceTouchess
        {
            get { return _SequenceTouchess; }
        }
        
		public string No_TypeClaviers
		{
			get {return _C_No_TypeClaviers;}
			set
			{
				if (_C_No_TypeClaviers != value)
				{
					_C_No_TypeClaviers = value;
					_Modifier = true;
				}
			}
		}
		
		public int Touche
		{
			get {return _C_Touche;}
			set{
				if(_C_Touche != value)
                {
                    _C_Touche = value;
                     _Modifier = true;
                }
			}
		}
		
		public string Libelle
		{
			get {return _C_Libelle;}
			set
			{
				if (_C_Libelle != value)
				{
					_C_Libelle = value;
					_Modifier = true;
				}
			}
		}

        public override Instructions InstructionWrite()
        {
            AutoClean();
            if (_I_No_Touches.Length > 0)
            {
                Instructions Collect = new Instructions();
                if (_I_No_Touches.Length > 0 && _SequenceTouchess.IsCreateInstruction())
                {// Suppression de tous les symboles du no_touches
                    Collect.Add(new InstDeleteLien("SequenceTouches", _I_No_Touches, "no_touches"));
                }
                Collect.Add(base.InstructionWrite());
                return Collect;
            }
            return base.InstructionWrite();
        }

        public static TTouches CreateToTouches(string No_Touche, SQLDirectReader Source)
		{
			TTouches t = new TTouches();
			t.Traitment = Source;
            t.Read(string.Format("touches.no_touches = '{0}'", (No_Touche ?? "").Replace("'", "''")));
			return t;
		}
	}
}
