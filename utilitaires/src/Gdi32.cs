using System;
using System.Runtime.InteropServices;

namespace utilitaires
{
	/// <summary>
	/// Window device contexts and bit-block copies, used by Drawsplus.CaptureImage.
	/// </summary>
	public class Gdi32
	{
		/// <summary>
		/// Device context of the whole window, frame included; released by ReleaseDC.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// Copies a width by height block of hdcSrc at (nXSrc, nYSrc) to hdcDest at (nXDest, nYDest),
		/// combined by the raster operation dwRop.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);
	}
}
