/*
 * Holds the editable columns of an entsol record: an id, a start and end date, a label, a code and
 * three flags for internet, store and promotion. Each public property setter writes its backing
 * field and sets _Modifier only when the new value differs, so assigning the current value leaves
 * the object unmodified. TEntSol builds its reading and writing on top of these fields.
 */
using System;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
	public class AEntSol : TClassWrite
	{
		internal string _I_No_EntSol = "";
		/// <summary>
		/// Both dates start at DateTime.MinValue, so an unread or unset record carries that value
		/// rather than a null.
		/// </summary>
		internal DateTime _C_Date_Debut = DateTime.MinValue;
		internal DateTime _C_Date_Fin = DateTime.MinValue;
		internal string _C_Libelle = "";
		internal string _C_Code = "";
		internal bool _C_Internet = false;
		internal bool _C_Magasin = false;
		internal bool _C_Promotion = false;

		public bool ValideSurInternet
		{
			get { return _C_Internet; }
			set
			{
				if (_C_Internet != value)
				{
					_C_Internet = value;
					_Modifier = true;
				}
			}
		}

		public bool ValideEnMagasin
		{
			get { return _C_Magasin; }
			set
			{
				if (_C_Magasin != value)
				{
					_C_Magasin = value;
					_Modifier = true;
				}
			}
		}

		public bool Promotion
		{
			get { return _C_Promotion; }
			set
			{
				if (_C_Promotion != value)
				{
					_C_Promotion = value;
					_Modifier = true;
				}
			}
		}

		public DateTime Date_Fin
		{
			get { return _C_Date_Fin; }
			set
			{
				if (_C_Date_Fin != value)
				{
					_C_Date_Fin = value;
					_Modifier = true;
				}
			}
		}

		public DateTime Date_Debut
		{
			get { return _C_Date_Debut; }
			set
			{
				if (_C_Date_Debut != value)
				{
					_C_Date_Debut = value;
					_Modifier = true;
				}
			}
		}

		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
				if (_C_Libelle != value)
				{
					_C_Libelle = value;
					_Modifier = true;
				}
			}
		}

		public string Code
		{
			get { return _C_Code; }
			set
			{
				if (_C_Code != value)
				{
					_C_Code = value;
					_Modifier = true;
				}
			}
		}
	}
}
