using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace utilitaires
{
	/// <summary>
	/// Routines des thèmes visuels (styles XP) utilisées pour choisir entre le dessin par les
	/// renderers de thème et le dessin classique
	/// </summary>
	public class ThemeRoutines
	{
		/// <summary>
		/// Parties des boutons fléchés (spin) et modes d'ouverture des boutons plier/déplier
		/// </summary>
		public enum SPNP
		{
			NONE = 0,
			Up = 1,
			Down = 2,
			Right = 3,
			Left = 4,
			Plus = 5,
			Moins = 6,
			Ouvert = 7,
			SPNP_SPINNERTOP = Up,
			SPNP_SPINNERBOTTOM = Down,
			SPNP_SPINNERRIGTH = Right,
			SPNP_SPINNERLEFT = Left
		}

		/// <summary>
		/// 1 quand un thème visuel est actif et appliqué aux fenêtres de l'application (les
		/// VisualStyleRenderer peuvent alors être créés), 0 sinon
		/// </summary>
		public static int IsThemeActive()
		{
			return VisualStyleRenderer.IsSupported ? 1 : 0;
		}
	}

	/// <summary>
	/// Rectangle au format Win32 (bords gauche, haut, droit, bas)
	/// </summary>
	public struct RECT
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public RECT(Rectangle r)
		{
			Left = r.Left;
			Top = r.Top;
			Right = r.Right;
			Bottom = r.Bottom;
		}

		public Rectangle ToRectangle()
		{
			return Rectangle.FromLTRB(Left, Top, Right, Bottom);
		}
	}
}
