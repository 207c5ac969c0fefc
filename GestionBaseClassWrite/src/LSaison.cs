/*
 * Holds an LSaison id and label; the Libelle setter stores the value trimmed and lower-cased and
 * flags _Modifier only when that form differs.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
	using RepGestionBase.Replication;
	using System;
    using TemplateObjet;

	public class LSaison : TClassWrite
	{
		internal string _I_No_Saison = "";
		internal string _C_Libelle = "";
		
		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
                if (_C_Libelle != value.ToLower().Trim())
                {
                    _C_Libelle = value.ToLower().Trim();
                    _Modifier = true;
                }
			}
		}
	}
}
