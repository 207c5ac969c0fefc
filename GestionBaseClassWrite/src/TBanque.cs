/*
 * Bank record with a country reference, a name and an address. The No_Pays, Nom, Code_Postal and
 * Ville setters store lowercased text, while the three address lines are kept as given. Every
 * setter flags _Modifier only on a real change. CreateBanque builds an instance bound to a
 * SQLDirectReader and reads the row that matches a bank number.
 */
using System;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	public sealed class TBanque : TClassWrite
	{
		#region Variables

		internal string _I_No_Banque = "";
		/// <summary>
		/// The embedded TPays is kept in step with No_Pays: that setter copies the lowercased
		/// number into _Pays._I_No_Pays.
		/// </summary>
		[NonWrited]
		internal TPays _Pays = new TPays();
		internal string _C_No_Pays;
		internal string _C_Nom;
		internal string _C_Adresse1;
		internal string _C_Adresse2;
		internal string _C_Adresse3;
		internal string _C_Code_Postal;
		internal string _C_Ville;
		#endregion

		#region Attributs

		public TPays Pays
		{
			get
			{
				return _Pays;
			}
		}

		public string No_Pays
		{
			set
			{
				// ToLower is called on the value, so these setters require a non-null string. "FR"
				// and "fr" count as the same value.
				if (_C_No_Pays != value.ToLower())
				{
					_C_No_Pays = value.ToLower();
					_Pays._I_No_Pays = _C_No_Pays;
					_Modifier = true;
				}
			}
			get { return _C_No_Pays; }
		}

		public string Nom
		{
			set
			{
				if (_C_Nom != value.ToLower())
				{
					_C_Nom = value.ToLower();
					_Modifier = true;
				}
			}
			get { return _C_Nom; }
		}

		public string Adresse1
		{
			set
			{
				// The address lines are compared and stored with case unchanged, so a case-only
				// edit marks the bank modified.
				if (_C_Adresse1 != value)
				{
					_C_Adresse1 = value;
					_Modifier = true;
				}
			}
			get { return _C_Adresse1; }
		}

		public string Adresse2
		{
			set
			{
				if (_C_Adresse2 != value)
				{
					_C_Adresse2 = value;
					_Modifier = true;
				}
			}
			get { return _C_Adresse2; }
		}

		public string Adresse3
		{
			set
			{
				if (_C_Adresse3 != value)
				{
					_C_Adresse3 = value;
					_Modifier = true;
				}
			}
			get { return _C_Adresse3; }
		}

		public string Code_Postal
		{
			set
			{
				if (_C_Code_Postal != value.ToLower())
				{
					_C_Code_Postal = value.ToLower();
					_Modifier = true;
				}
			}
			get { return _C_Code_Postal; }
		}

		public string Ville
		{
			set
			{
				if (_C_Ville != value.ToLower())
				{
					_C_Ville = value.ToLower();
					_Modifier = true;
				}
			}
			get { return _C_Ville; }
		}

		#endregion

		#region Méthodes
        
		public static TBanque CreateBanque(string No_Banque, SQLDirectReader Source)
		{
			TBanque banque = new TBanque();
			banque.Traitment = Source;
			// A null number becomes empty, and single quotes are doubled before the number goes
			// into the filter, so a'b becomes 'a''b'.
			banque.Read("banque.no_banque = '" + (No_Banque ?? "").Replace("'", "''") + "'");
			return banque;
		}
		#endregion
	}
}
