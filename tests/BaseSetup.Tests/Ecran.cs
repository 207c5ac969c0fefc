using System.Drawing;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>What the screen shows of a window's controls.</summary>
	public static class Ecran
	{
		/// <summary>The dark (text) pixels that the screen shows in the area of the control's children.</summary>
		public static int PixelsSombres(Control Controle)
		{
			Rectangle Zone = Controle.RectangleToScreen(Controle.DisplayRectangle);
			int Texte = 0;
			using (Bitmap Image = new Bitmap(Zone.Width, Zone.Height))
			{
				using (Graphics g = Graphics.FromImage(Image))
					g.CopyFromScreen(Zone.Location, Point.Empty, Zone.Size);
				for (int x = 0; x < Zone.Width; x++)
					for (int y = 0; y < Zone.Height; y++)
						if (Image.GetPixel(x, y).GetBrightness() < 0.25)
							Texte++;
			}
			return Texte;
		}
	}
}
