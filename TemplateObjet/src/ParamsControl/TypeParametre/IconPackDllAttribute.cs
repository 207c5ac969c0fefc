using System;

namespace TemplateObjet.ParamsControl.TypeParametre
{
	/// <summary>
	/// Description résumée de IconPackDllAttribute.
	/// </summary>
	public class IconPackDllAttribute : Attribute
	{
		/// <summary>
		/// Name of the assembly that holds the icons for a parameter type.
		/// </summary>
		public readonly string Assembly;

		public IconPackDllAttribute(string Assembly)
		{
			this.Assembly = Assembly;
		}
	}
}
