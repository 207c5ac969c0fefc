using System;
using TemplateObjet;
using LoadResources;
using System.IO;
using logger;
using System.Net.Mail;

namespace RepGestionBase.Utilitaire.IMessage
{
    /// <summary>
    /// A message attachment whose data comes from a file, a stream, a byte array, or a database
    /// row.
    /// </summary>
    public class MetierMsgAttachement
    {
        /// <summary>
        /// Can be used as reference to the biggest dimension of a picture.
        /// </summary>
        public const int ImgRecommendedSize = 1024;
        /// <summary>
        /// Size (in MBytes) of the biggest Attachment.
        /// </summary>
        public const int MaxPJsSize = 16;//mo
        /// <summary>
        /// Size (in kb) of the biggest picture file.
        /// </summary>
        public const int MaxImageSize = 204800; //kb
        /// <summary>
        /// Data stream depending on where the attachmet data has to be kept.
        /// When converting from one to another, they also have to be closed.
        /// </summary>
        public System.IO.Stream AttachmentDataSource = null;

        public string NoAttachment = "";

        public string Name = "";

        public string AttachmentDataSourceFilename = "";
        public string AttachmentDataTmpFilename = "";
        private bool DeleteAfterSend = false;
        
        /// <summary>
        /// Taille en octets.
        /// </summary>
        public int Size = 0;

        #region construct destruct
        private MetierMsgAttachement()
        {
        }

        /// <summary>
        /// The finalizer also releases the stream and temporary files when Finished was never
        /// called.
        /// </summary>
        ~MetierMsgAttachement()
        {
            Finished();
        }

        /// <summary>
        /// Close streams and remove temp files.
        /// </summary>
        public void Finished()
        {
            if (AttachmentDataSource != null)
            {
                try
                {
                    // The source file is deleted even when Close throws, and the stream is cleared
                    // in every case.
                    try
                    {
                        AttachmentDataSource.Close();
                    }
                    finally
                    {
                        if (DeleteAfterSend && File.Exists(AttachmentDataSourceFilename))
                            File.Delete(AttachmentDataSourceFilename);
                    }
                }
                finally
                {
                    AttachmentDataSource = null;
                }
            }
            if (AttachmentDataTmpFilename != "" && File.Exists(AttachmentDataTmpFilename))
                File.Delete(AttachmentDataTmpFilename);
        }
        #endregion

        /// <summary>
        /// Create a Message Attachments from a file.
        /// </summary>
        /// <param name="Filename">Path to the local file.</param>
        /// <param name="AttachmentName">This name may be used for dbase storing.</param>
        /// <param name="Delete">Shall Filename be deleted when finished.</param>
        public static MetierMsgAttachement CreateFromFile(string Filename, string AttachmentName, bool Delete)
        {
            MetierMsgAttachement mma = new MetierMsgAttachement();

            // store information
            mma.AttachmentDataSourceFilename = Filename;
            mma.DeleteAfterSend = Delete;

            // get some information
            FileStream fs = System.IO.File.OpenRead(Filename);
            // Size is cast to int, so files of 2 GB or more overflow.
            mma.Size = (int)fs.Length;
            
            fs.Close();

            mma.Name = AttachmentName;

            return mma;
        }

        /// <summary>
        /// Create a Message Attachment from an external file.
        /// </summary>
        /// <param name="Path">Path to the external file.</param>
        public static MetierMsgAttachement CreateFromFile(string Path)
        {
            MetierMsgAttachement mma = new MetierMsgAttachement();
            mma.AttachmentDataSourceFilename = Path;

            // get some information
            FileStream fs = System.IO.File.OpenRead(Path);
            mma.Size = (int)fs.Length;
            fs.Close();            
            mma.DeleteAfterSend = false;
            mma.Name = System.IO.Path.GetFileNameWithoutExtension(Path);
            return mma;
        }

        /// <summary>
        /// Create a Message Attachment from a bytes array stored in memory.
        /// </summary>
        /// <param name="Bytes">data array.</param>
        /// <param name="AttachmentName">This name may be used for dbase storing.</param>
        public static MetierMsgAttachement CreateFromBytes(byte[] Bytes, string AttachmentName)
        {
            return CreateFromStream(new MemoryStream(Bytes), AttachmentName);
        }

        /// <summary>
        /// Create a Message Attachment from an open stream to data.
        /// </summary>
        /// <param name="Stream">Representation of the byte data.</param>
        /// <param name="AttachmentName">This name may be used for dbase storing.</param>
        public static MetierMsgAttachement CreateFromStream(System.IO.Stream Stream, string AttachmentName)
        {
            MetierMsgAttachement mma = new MetierMsgAttachement();
            mma.AttachmentDataSource = Stream;
            // Requires a stream whose length is known, and takes ownership of it: Finished closes
            // it.
            mma.Size = (int)Stream.Length;
            mma.Name = AttachmentName;
            return mma;
        }

        /// <summary>
        /// Create a Message Attachment from a database stored attachment.
        /// </summary>
        /// <param name="No_Attachment">The No_Attchment field value.</param>
        /// <param name="Name">Stored Name.</param>
        /// <param name="Size">Size of the attachment as stored in the database.</param>
        public static MetierMsgAttachement CreateFromDatabase(string No_Attachment, string Name, int Size)
        {
            MetierMsgAttachement amm = new MetierMsgAttachement();

            amm.NoAttachment = No_Attachment;
            amm.Name = Name;
            amm.Size = Size;

            return amm;
        }

        /// <summary>
        /// Resize an image so that its biggest dimension does not exceed MaxSize.
        /// </summary>
        /// <param name="Img">the picture</param>
        /// <param name="MaxSize">the biggest dimension allowed, no resizing if not positive</param>
        /// <returns>New picture</returns>
        public static System.Drawing.Bitmap RetailImg(
            System.Drawing.Image Img,
            int MaxSize)
        {
            // Returns null for a null or zero-height image. MaxSize of zero or less copies the
            // image at its own size.
            if (Img == null || Img.Height < 1) return null;
            System.Drawing.Bitmap imgOut;
            int w = Img.Width;
            int h = Img.Height;
            if (MaxSize > 0)
            {
                double ratio = (double)Img.Width / (double)Img.Height;
                if (ratio > 1)
                {
                    if (Img.Width > MaxSize)
                    {
                        w = MaxSize;
                        // For example, 2000x1000 with MaxSize 1024 gives 1024x512. Images that are
                        // square or taller scale by height instead.
                        h = (int)((double)MaxSize / ratio);
                    }
                }
                else
                {
                    if (Img.Height > MaxSize)
                    {
                        h = MaxSize;
                        w = (int)(h * ratio);
                    }
                }
            }
            imgOut = new System.Drawing.Bitmap(w, h,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(imgOut);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            System.Drawing.Rectangle rectDestination = new System.Drawing.Rectangle(0, 0, w, h);
            g.DrawImage(Img, rectDestination);
            g.Dispose();
            return imgOut;
        }

        /// <summary>
        /// Retail an Image to fit a certain size. Change the aspect of the picture if Strict is true.
        /// </summary>
        /// <param name="Img">the picture</param>
        /// <param name="Width">the width wanted</param>
        /// <param name="Height">the height wanted</param>
        /// <param name="Strict">whether the new picture takes exactly the size wanted</param>
        /// <param name="Backcolor">the color used to fill the void if formatting is strict.</param>
        /// <returns>New picture</returns>
        public static System.Drawing.Bitmap RetailImg(
            System.Drawing.Image Img,
            int Width, int Height, bool Strict, System.Drawing.Color Backcolor)
        {
            // Fits the image inside Width x Height while keeping its ratio. Strict pads it to
            // exactly that size.
            if (Img == null || Img.Height < 1 || Img.Width < 1 || Width < 1 || Height < 1) return null;
            System.Drawing.Bitmap bitmapOut;
            double ratio = (double)Img.Width / (double)Img.Height;
            double targetRatio = (double)Width / (double)Height;
            int w = 0, h = 0;
            if (targetRatio >= 1)
            {
                w = Width;
                // For example, a 400x300 image into 200x100: w=200, h=150 > 100, so h=100 and
                // w=133.
                h = (int)(w / ratio);
                if (h > Height)
                {
                    h = Height;
                    w = (int)(h * ratio);
                }
            }
            else
            {
                h = Height;
                w = (int)(h * ratio);
                if (w > Width)
                {
                    w = Width;
                    h = (int)(w / ratio);
                }
            }
            if (Strict == false)
            {
                // on crée une bitmap avec les dimensions de l'image source
                bitmapOut = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // on récupère son contexte
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmapOut);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                System.Drawing.Rectangle rectDestination = new System.Drawing.Rectangle(0, 0, w, h);
                g.DrawImage(Img, rectDestination);
                g.Dispose();
            }
            else
            {
                bitmapOut = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // on récupère son contexte
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmapOut);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // on nettoie en remplissant de noir ou de blanc
                g.Clear(Backcolor);
                int X = 0;
                int Y = 0;
                // Centres the image on both axes.
                Y = (Height - h) / 2;
                X = (Width - w) / 2;
                System.Drawing.Rectangle rectDestination = new System.Drawing.Rectangle(X, Y, w, h);
                g.DrawImage(Img, rectDestination);
                g.Dispose();
            }
            return bitmapOut;
        }

        /// <summary>
        /// Create an Attachment from a local file expected to contain an image.
        /// </summary>
        /// <param name="AttachmentName">This name may be used for dbase storing.</param>
        public static MetierMsgAttachement CreateFromImage(string Filename, string AttachmentName, bool Delete, out bool Resized)
        {
            Resized = false;
            System.Drawing.Image i = null;
            try
            {
                // Any load failure falls back to a plain file attachment below.
                i = System.Drawing.Image.FromFile(Filename);
            }
            catch (Exception) { }
            if (i != null)
            {
                System.Drawing.Image imageToSend = null;
                // Large images and BMP files are resized to 1024 on their longest side. Every
                // image is re-encoded as JPEG.
                if (i.Size.Width > ImgRecommendedSize || i.Size.Height > ImgRecommendedSize
                    || string.Equals(Path.GetExtension(Filename), ".bmp", StringComparison.OrdinalIgnoreCase))
                {
                    Resized = true;
                    imageToSend = MetierMsgAttachement.RetailImg(i, ImgRecommendedSize);
                }
                else imageToSend = i;
                System.IO.MemoryStream ms = new MemoryStream();
                imageToSend.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                ms.Seek(0, SeekOrigin.Begin);
                // Throws when the encoded JPEG exceeds 16 MB.
                if (ms.Length > MaxPJsSize * 1024 * 1024)
                {
                    throw new UEG_Exception(33554597, MaxPJsSize);
                }
                MetierMsgAttachement mma = new MetierMsgAttachement(); ;
                mma.AttachmentDataSourceFilename = Filename;
                mma.DeleteAfterSend = Delete;
                mma.AttachmentDataSource = ms;
                mma.Name = AttachmentName;
                mma.Size = (int)ms.Length;
                // Only the source image is disposed. The file is deleted later by Finished only
                // when Delete is true, since DeleteAfterSend applies there only while a stream is
                // set.
                i.Dispose();
                return mma;
            }
            else return CreateFromFile(Filename, AttachmentName, Delete);
        }
    }
 }
