/*
 * Builds an integer flag: adds 256 when No_Magasin equals "%nil%", and 1 when No_EntSol does not.
 */
using TemplateObjet;
using LoadResources;
using NetworkLayer;

namespace RepCommon
{
	public class OpPrix 
	{
		public static int Flag (string No_Magasin, string No_EntSol)
		{
			int RetourFlag = 0;
			if (No_Magasin == "%nil%")
				RetourFlag += 256;
			if (No_EntSol != "%nil%")
				RetourFlag += 1;
			return RetourFlag;
		}
	}
}
