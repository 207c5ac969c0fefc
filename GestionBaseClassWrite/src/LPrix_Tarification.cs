/*
 * Concrete LPrix_Tarification type; all its columns and behaviour come from APrix_Tarification.
 */
namespace GestionBase.ClassWrite
{
	using StuctureTable;

	public class LPrix_Tarification : APrix_Tarification
	{
	    
	}
}
