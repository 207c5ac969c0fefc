/*
 * Carries the list items being dragged, with the first one kept apart. It also makes a
 * half-transparent copy of a bitmap by drawing the source through a colour matrix that keeps red,
 * green and blue and halves alpha. FirstItem reads Items[0], so an empty array throws.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Listes.DragDroppers
{
    public class ListDragObject
    {
        public readonly Bitmap Thumbnail;
        public readonly BListViewItem[] Items;
        public BListViewItem FirstItem;
        public ListDragObject(BListViewItem[] items, Bitmap btm)
        {
            Items = items;
            FirstItem = Items[0];
            Thumbnail = new Bitmap(btm.Width, btm.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(Thumbnail);
            ColorMatrix cm = null;
            ImageAttributes attr = new ImageAttributes();
            cm = new ColorMatrix();
            cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = cm.Matrix44 = 1f;
            // Matrix33 scales alpha, so every pixel of Thumbnail has half the source opacity.
            cm.Matrix33 = 0.5f;

            attr.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            g.DrawImage(btm, new Rectangle(0, 0, btm.Width, btm.Height), 0, 0, btm.Width, btm.Height, GraphicsUnit.Pixel, attr);
            g.Dispose();
        }
    }
}
