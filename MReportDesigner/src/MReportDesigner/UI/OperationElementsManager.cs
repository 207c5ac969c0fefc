/*
 * Element manager limited to the Calculs element type, passed to the base constructor.
 */
using System.Windows.Forms;
using Parametre;
using LoadResources;
using VReport;
using VReport.Constantes;

namespace MReportDesigner.UI
{
	public class OperationElementsManager : ElementsManager 
	{
		public OperationElementsManager():base( ElementsType.Calculs )
		{
		}
	}
}
