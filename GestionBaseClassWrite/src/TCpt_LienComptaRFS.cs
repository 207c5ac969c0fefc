/*
 * Describes one accounting-link row: a sous-famille, a compte and a Sens, scoped either to a
 * société or to a magasin. The No_Societe and No_Magasin setters keep that scope exclusive,
 * because giving one a real value resets the other to "%nil%". Each setter sets _Modifier only
 * when the value changes.
 */
using RepCommon;

namespace GestionBase.ClassWrite
{
	public sealed class TCpt_LienComptaRFS : TClassWrite
	{
	    internal string _I_No_Cpt_LienComptaRFS = "";
        internal string _C_No_Societe = "%nil%";
        internal string _C_No_Magasin = "%nil%";
        internal string _C_No_Sous_Famille = "%nil%";
        internal string _C_No_Cpt_Compte = "%nil%";
        internal int _C_Sens;

		public string No_Societe
		{
			get
			{
				return _C_No_Societe;
			}
			set
			{
                if (_C_No_Societe != value)
				{
					 _C_No_Societe = value;
					 _Modifier = true;
                     // For example, with No_Magasin "m1", assigning No_Societe "s1" turns
                     // No_Magasin into "%nil%". Assigning "%nil%" to No_Societe leaves No_Magasin
                     // as it was.
                     if (_C_No_Societe != "%nil%")
                         _C_No_Magasin = "%nil%";
				}
			}
		}
        
		public string No_Magasin
		{
			get
			{
				return _C_No_Magasin;
			}
			set
			{
                if (_C_No_Magasin != value)
				{
					 _C_No_Magasin = value;
					 _Modifier = true;
                     if (_C_No_Magasin != "%nil%")
                         _C_No_Societe = "%nil%";
				}
			}
		}
		public string No_Sous_Famille
		{
			get
			{
				return _C_No_Sous_Famille;
			}
			set
			{
                if (_C_No_Sous_Famille != value)
				{
					 _C_No_Sous_Famille = value;
					 _Modifier = true;
				}
			}
		}
		public string No_Cpt_Compte
		{
			get
			{
				return _C_No_Cpt_Compte;
			}
			set
			{
                if (_C_No_Cpt_Compte != value)
				{
					 _C_No_Cpt_Compte = value;
					 _Modifier = true;
				}
			}
		}
        /// <summary>
        /// Stored as an int; the getter casts whatever int is held back to SensCompta.
        /// </summary>
        public SensCompta Sens
        {
            get
            {
                return (SensCompta)_C_Sens;
            }
            set
            {
                if (_C_Sens != (int)value)
                {
                    _C_Sens = (int)value;
                    _Modifier = true;
                }
            }
        }

        public TCpt_LienComptaRFS()
        {
        }
    }
}
