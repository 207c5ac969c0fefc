/*
 * Holds the referencier, table, code column, search table and id column of one mapping form.
 */
using RenraLix;

namespace Referencier.TableRef
{
	public class DataRef
	{
		public string No_Referencier="";
		public string Table="";
		public AvRechFile.table TableRecherche = AvRechFile.table.NONE;
		public string Code="";

		public string IdTable="";
	}
}
