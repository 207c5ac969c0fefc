/*
 * Element manager limited to the SQL element type; all behaviour comes from ElementsManager, which
 * receives that type through its constructor.
 */
using System.Windows.Forms;
using Parametre;
using VReport;

namespace MReportDesigner.UI
{
	// ====================================================================================================
	public class SQLElementsManager : ElementsManager 
	{
		public SQLElementsManager():base( ElementsType.SQL )
		{
		}
	}
	// ====================================================================================================
}
