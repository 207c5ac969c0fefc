/*
 * Plain holder of three string fields, each empty by default, with no logic of its own.
 */
using logger;
using RepGestionSQL;

namespace GestionVteBis.Cartepaiement
{
	public class RechercheCode
	{
		public string RCode = "";
		public string No_CritMod = "";
		public string No_CP_Param = "";
		public RechercheCode()
		{
		}
	}
}
