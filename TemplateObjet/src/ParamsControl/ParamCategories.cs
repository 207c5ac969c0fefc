/*
 * Collection of parameter categories keyed by each category's lowercased Name; adding a second
 * category with an existing name throws.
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
	public class ParamCategories : HashedList<ParamCategory>
	{
		protected override object GetKey(ParamCategory item)
		{
			return item.Name;
		}
	}
}
