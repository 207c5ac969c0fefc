/*
 * Lists the periods a collection can cover: daily, weekly or monthly, each with a French
 * Description label.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Xml.XPath;
using TemplateObjet;


namespace obteLin
{
	public enum TypeDeRecolte
	{
		[Description("A la journée")]Jour,
		[Description("A la semaine")]Semaine,
		[Description("Aux mois")]Mois,
	}
}
