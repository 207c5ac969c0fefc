/*
 * Gathers the user32 message codes, list-view column flags and native structures that list
 * controls need to query their header and columns through SendMessage and to paint themselves
 * between BeginPaint and EndPaint. The flag constants and enums are combined into the mask and fmt
 * fields of LVCOLUMN, which then goes by reference to the typed SendMessage overload.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32Types
{
	/// <summary>
	/// Messages, structures et appels user32 utilisés par les listes (colonnes, entête, dessin)
	/// </summary>
	public class Win32
	{
		#region Messages
		public const int WM_PAINT			= 0x000F;
		public const int WM_ERASEBKGND		= 0x0014;
		public const int WM_KEYDOWN			= 0x0100;
		public const int WM_KEYUP			= 0x0101;

		public const int LVM_GETHEADER		= 0x101F;
		public const int LVM_GETCOLUMND		= 0x105F;		// LVM_GETCOLUMNW
		public const int HDM_SETIMAGELIST	= 0x1208;
		#endregion

		#region Colonnes
		public const int LVCF_FMT			= 0x0001;
		public const int LVCF_WIDTH			= 0x0002;
		public const int LVCF_IMAGE			= 0x0010;
		public const int LVCF_ORDER			= 0x0020;

		[Flags]
		public enum ColumnMask
		{
			LVCF_FMT	= 0x0001,
			LVCF_IMAGE	= 0x0010
		}

		[Flags]
		public enum ColumnFormats
		{
			LVCFMT_IMAGE			= 0x0800,
			LVCFMT_BITMAP_ON_RIGHT	= 0x1000
		}

		/// <summary>
		/// Sequential layout keeps the fields in the native order, and mask tells the callee which
		/// of the following fields to read or fill.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct LVCOLUMN
		{
			public int		mask;
			public int		fmt;
			public int		cx;
			public IntPtr	pszText;
			public int		cchTextMax;
			public int		iSubItem;
			public int		iImage;
			public int		iOrder;
		}
		#endregion

		#region Dessin
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		/// <summary>
		/// rgbReserved is marshalled as exactly 32 bytes so the struct has the native size that
		/// BeginPaint writes into.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PAINTSTRUCT
		{
			public IntPtr	hdc;
			public int		fErase;
			public RECT		rcPaint;
			public int		fRestore;
			public int		fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[]	rgbReserved;
		}
		#endregion

		#region Appels user32
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Passing LVCOLUMN by ref lets the callee write the fields selected by mask back into the
		/// caller's struct.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref LVCOLUMN lParam);

		/// <summary>
		/// EndPaint must receive the same PAINTSTRUCT that BeginPaint filled.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);

		[DllImport("user32.dll")]
		public static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);
		#endregion
	}
}
