/*
 * Base for pays rows with a country and province name, both stored lower-cased. Both fields start
 * as null, so the first non-null assignment always flags _Modifier, and assigning null throws.
 */
using RepCommon;
using RepGestionBase.Replication;
using TemplateObjet;
using System;

namespace GestionBase.ClassWrite.StuctureTable
{
	public abstract class APays : TClassWrite
	{
		internal string _I_No_Pays = "";
		internal string _C_Pays;
		internal string _C_Province;

		public string Pays
		{
			get { return _C_Pays; }
			set
			{
				if (_C_Pays != value.ToLower())
				{
					_C_Pays = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string Province
		{
			get { return _C_Province; }
			set
			{
				if (_C_Province != value.ToLower())
				{
					_C_Province = value.ToLower();
					_Modifier = true;
				}
			}
		}

	}
}
