using System.Drawing;
using LoadResources;

namespace PlugIns
{
    /// <summary>
    /// Pour l'instant seulement une image, mais devrait contenir également
    /// des chaînes si l'objet donné correspond à un plugin.
    /// </summary>
    public class PluginIcon
    {
        private string _ImagesName = "";
        private Image[] _Images;

        public PluginIcon(string IconBaseName)
        {
            _ImagesName = IconBaseName;
            ReloadIcons();
        }

        private Image GetRawImage(int Size)
        {
            // Maps 16→0, 32→1, 48→2, 64→3; other sizes give indexes between the slots, and sizes
            // under 16 give -1.
            int index = (Size / 16) - 1;
            if (_Images != null && _Images.Length > index)
            {
                return _Images[index];
            }
            else return null;
        }

        public Image GetImage(int Size)
        {
            Image r = null;
            int s = Size;
            // Rounds the request down to a stored size, then climbs in steps of 16 until an image
            // exists, stopping at 64. Example: 40 → 32; if 32 is missing, 48, then 64.
            while (r == null)
            {
                if (s >= 64) { s = 64; }
                else
                    if (s >= 48) { s = 48; }
                    else
                        if (s >= 32) { s = 32; }
                        else { s = 16; }
                r = GetRawImage(s);
                if (r == null)
                    if (s >= 64) { break; }
                    else s += 16;
            }
            // If no size loaded at all, r stays null and nothing is returned.
            if (r == null) r = GetRawImage(64);
            if (r == null) return null;

            // A stored image no larger than the request is returned as is, without padding;
            // anything larger is scaled into a new Size×Size bitmap.
            if (r.Width <= Size && r.Height <= Size) return r;
            else
            {
                // resize image
                Bitmap bmp = new Bitmap(Size, Size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    g.Clear(Color.Transparent);
                    g.DrawImage(r, new Rectangle(0, 0, Size, Size), new Rectangle(0, 0, r.Width, r.Height), System.Drawing.GraphicsUnit.Pixel);
                }
                // A new bitmap is returned on every resize; the caller owns it and should dispose
                // it.
                return bmp;
            }
        }

        public void ReloadIcons()
        {
            if (_ImagesName != "")
            {
                // Slot order must match GetRawImage's index formula: 16, 32, 48, 64.
                _Images = new Image[4];

                _Images[0] = LoadPack.Images(_ImagesName, 16);
                _Images[1] = LoadPack.Images(_ImagesName, 32);
                _Images[2] = LoadPack.Images(_ImagesName, 48);
                _Images[3] = LoadPack.Images(_ImagesName, 64);
            }
            else
            {
                // An empty base name leaves no images, so GetImage on such an icon returns null.
                _Images = null;
            }
        }
    }
}
