/*
 * A ListView column header that also stores a separate column alignment and a header image.
 * Setting the image index or the image side rewrites the native column so the image shows, hides
 * or moves. It does this by reading the column's current format, changing two flag bits and
 * writing it back. The change happens only while the header belongs to a ListView whose handle is
 * non-zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Win32Types;

namespace MelnoBex
{
	public class VColumnHeader : ColumnHeader
	{
		/// <summary>
		/// Unicode get-column and set-column messages. Each is sent with the column's Index as
		/// wParam.
		/// </summary>
		private const int LVM_GETCOLUMNW = 0x105F;
		private const int LVM_SETCOLUMNW = 0x1060;

		/// <summary>
		/// -1 means no image; AffecteImage then clears the image format flag instead of setting it.
		/// </summary>
		private int stateImageIndex = -1;
		private HorizontalImageAlignment imageAlignment = HorizontalImageAlignment.Left;

		/// <summary>
		/// Only stored and returned; nothing in this file applies it to the native column.
		/// </summary>
		private HorizontalAlignment CAlign;
		[DefaultValue(HorizontalAlignment.Left)]
		[Browsable (true),
		Description ("Alignement des colonnes")]
		public HorizontalAlignment ColAlign
		{
			get
			{
				return CAlign;
			}
			set
			{
				CAlign = value;
			}
		}				

		[DefaultValue(-1)]
		[Description("Image de l'entête")]
		[Browsable (true)]
		public int StateImageIndex
		{
			get
			{
				return stateImageIndex;
			}
			set
			{
				stateImageIndex = value;
				AffecteImage();
			}
		}
		[Browsable (true)]
		[DefaultValue (HorizontalImageAlignment.Left)]
		[Description ("Alignement des l'image de l'entête")]
		public HorizontalImageAlignment ImageAlignment 
		{
			get
			{
				return imageAlignment;
			}
			set
			{
				imageAlignment = value;
				AffecteImage ();
			}
		}
		public VColumnHeader() : base ()
		{

		}

		/// <summary>
		/// The mask asks only for image and format, so the read keeps the other format bits, such
		/// as text alignment. For example, StateImageIndex 2 with a non-Left alignment sets both
		/// the image and bitmap-on-right flags and writes iImage 2.
		/// </summary>
		private void AffecteImage() 
		{
			if(ListView != null && ListView.Handle != IntPtr.Zero)
			{
				Win32.LVCOLUMN lvc = new Win32.LVCOLUMN() ;
				lvc.mask = (int) (Win32.ColumnMask.LVCF_IMAGE | Win32.ColumnMask.LVCF_FMT) ;
				Win32.SendMessage(ListView.Handle, LVM_GETCOLUMNW, Index, ref lvc) ;
				if(stateImageIndex != -1)
					lvc.fmt |= (int)Win32.ColumnFormats.LVCFMT_IMAGE ;
				else
					lvc.fmt &= ~(int)Win32.ColumnFormats.LVCFMT_IMAGE ;
				

				// Left clears the bitmap-on-right flag; any other value sets it.
				if(imageAlignment == HorizontalImageAlignment.Left)
					lvc.fmt &= ~(int)Win32.ColumnFormats.LVCFMT_BITMAP_ON_RIGHT ;
				else
					lvc.fmt |= (int)Win32.ColumnFormats.LVCFMT_BITMAP_ON_RIGHT ;

				lvc.iImage = stateImageIndex ;
				Win32.SendMessage(ListView.Handle, LVM_SETCOLUMNW, Index, ref lvc) ;
			}
		}
	}
}
