/*
 * Describes one touch-screen button (name, text, alignments, size, key sequence) and keeps its
 * picture both as an Image and as a Base64 PNG string; the string is the form that survives
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;

namespace GestionVte.Tactile
{
    public class ToucheTactile
    {
        public string Nom = "<défaut>";
        public string TextBouton = "<défaut>";
        public Alignement AlignementText = Alignement.MiddleCenter;
        public Alignement AlignementImage = Alignement.MiddleCenter;

        public string ImageBase64 = "";
        public TailleBouton Taille;

        List<int> _SequenceTouchess = new List<int>();
        public List<int> SequenceTouchess
        {
            get { return _SequenceTouchess; }
        }
        [NonSerialized]
        internal Image Image;
        /// <summary>
        /// Encodes Image as PNG into ImageBase64; a null Image gives an empty string.
        /// </summary>
        public void ImageToBase64()
        {
            if (Image == null)
            {
                ImageBase64 = "";
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ImageBase64 = Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Inverse step, needed after loading because Image is not serialized; an empty string
        /// gives a null Image.
        /// </summary>
        public void Base64ToImage()
        {
            if (ImageBase64 == "") Image = null;
            else
            {
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(ImageBase64));
                Image = Image.FromStream(ms);
            }
        }
    }
}
