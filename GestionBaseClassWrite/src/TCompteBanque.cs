/*
 * Holds one comptebanque row: bank number, name, domiciliation, bank and branch codes, account
 * number and CleRib. Every string setter stores the value lower-cased and flags _Modifier only
 * when that form differs, so null input throws. CreateCompteBanque attaches the reader and reads
 * the row whose no_comptebanque matches, doubling single quotes and treating a null id as empty.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
	using System;
    using TemplateObjet;

	public sealed class TCompteBanque : TClassWrite
	{
		internal string _I_No_CompteBanque = "";
		/// <summary>
		/// Only the id has an initializer; the other columns start as null, so the first non-null
		/// assignment of each always counts as a change.
		/// </summary>
		internal string _C_No_Banque;
		internal string _C_Nom;
		internal string _C_Domiciliation;
		internal string _C_CodeBanque;
		internal string _C_CodeGuichet;
		internal string _C_NumeroCompte;
		internal string _C_CleRib;

		public string No_Banque
		{
			get {return _C_No_Banque;}
			set
			{
				if (_C_No_Banque != value.ToLower())
				{
					_C_No_Banque = value.ToLower();
					_Modifier = true;
				}
			}
		}
		
		public string Nom
		{
			get { return _C_Nom; }
			set
			{
				if (_C_Nom != value.ToLower())
				{
					_C_Nom = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string Domiciliation
		{
			get { return _C_Domiciliation; }
			set
			{
				if (_C_Domiciliation != value.ToLower())
				{
					_C_Domiciliation = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string CodeBanque
		{
			get { return _C_CodeBanque; }
			set
			{
				if (_C_CodeBanque != value.ToLower())
				{
					_C_CodeBanque = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string CodeGuichet
		{
			get { return _C_CodeGuichet; }
			set
			{
				if (_C_CodeGuichet != value.ToLower())
				{
					_C_CodeGuichet = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string NumeroCompte
		{
			get { return _C_NumeroCompte; }
			set
			{
				if (_C_NumeroCompte != value.ToLower())
				{
					_C_NumeroCompte = value.ToLower();
					_Modifier = true;
				}
			}
		}
		
		public string CleRib
		{
			get { return _C_CleRib; }
			set
			{
				if (_C_CleRib != value.ToLower())
				{
					_C_CleRib = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public static TCompteBanque CreateCompteBanque (string No_CompteBanque, SQLDirectReader Source)
		{
			TCompteBanque _TT = new TCompteBanque ();
            // The source is attached before Read is called so the read runs against it.
            _TT.Traitment = Source;
			_TT.Read("comptebanque.no_comptebanque = '" + (No_CompteBanque ?? "").Replace("'", "''") + "'");
			return _TT;
		}
	}
}
