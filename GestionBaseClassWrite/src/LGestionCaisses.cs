/*
 * Holds the gestioncaisse rows linked to one no_entvte.
 * LGestionCaisses.CreateGestionCaissesOnEntVte attaches the reader and reads every row whose
 * no_entvte equals the given id, doubling single quotes and treating null as empty. Each
 * LGestionCaisse exposes its No_Monnaies, No_EntVte, FondCaisse and RemiseEspece values; its
 * setters flag _Modifier only on a real change.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
	using System;
    using TemplateObjet;

	public class LGestionCaisses : TClassWrites<LGestionCaisse>
	{
		public static LGestionCaisses CreateGestionCaissesOnEntVte(string No_EntVte, SQLDirectReader Source)
		{
			LGestionCaisses GestionCaisses = new LGestionCaisses();
			GestionCaisses.Traitment = Source;
			GestionCaisses.Read("gestioncaisse.no_entvte = '" + (No_EntVte ?? "").Replace("'", "''") + "'");
			return GestionCaisses;
		}

	}

    public class LGestionCaisse : TClassWrite
    {
        internal string _I_No_GestionCaisse = "";
        internal string _C_No_Monnaies = "";
        internal string _C_No_EntVte = "";
        /// <summary>
        /// Amounts start at zero and, like the string numbers, are stored exactly as given with no
        /// case folding.
        /// </summary>
        internal decimal _C_FondCaisse = 0;
        internal decimal _C_RemiseEspece = 0;
        
		public string No_Monnaies
		{
			get {return _C_No_Monnaies;}
			set
			{
				if (_C_No_Monnaies != value)
				{
					_C_No_Monnaies = value;
					_Modifier = true;
				}
			}
		}

		public string No_EntVte
		{
			get {return _C_No_EntVte;}
			set
			{
				if (_C_No_EntVte != value)
				{
					_C_No_EntVte = value;
					_Modifier = true;
				}
			}
		}

		public decimal FondCaisse
		{
			get {return _C_FondCaisse;}
			set
			{
				if (_C_FondCaisse != value)
				{
					_C_FondCaisse = value;
					_Modifier = true;
				}
			}
		}

		public decimal RemiseEspece
		{
			get {return _C_RemiseEspece;}
			set
			{
				if (_C_RemiseEspece != value)
				{
					_C_RemiseEspece = value;
					_Modifier = true;
				}
			}
		}
    }
}
