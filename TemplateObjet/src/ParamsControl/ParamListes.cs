/*
 * Collection of parameters keyed by each Param's lowercased Name, so lookups must pass the
 * lowercase name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using TemplateObjet.ParamsControl.TypeParametre;
using TemplateObjet;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Description résumée de ParamCategories.
	/// </summary>
	public class ParamListes : HashedList<Param>
	{
		protected override object GetKey(Param item)
		{
			return item.Name;
		}
	}
}
