/*
 * Turns a System.Drawing color into an HTML hex code, ignoring alpha.
 */
using System.Drawing;


namespace TemplateObjet.API
{
	/// <summary>
	/// Description résumée de HTML.
	/// </summary>
	public class HTML
	{
		#region Methode

        public static string CouleurToHtml(Color Color)
		{
			// Example: R=255, G=0, B=10 gives #ff000a.
			return string.Format("#{0}{1}{2}",Color.R.ToString("x2"),Color.G.ToString("x2"),Color.B.ToString("x2"));
		}

		#endregion
	}
}
