/*
 * Builds and prints the store logo. The picture is read from the database, turned grey and scaled
 * to the printer width, then reduced to black and white using fixed thresholds and dot patterns.
 * It is finally repacked into bands of eight vertical dots for CodePos.PrintLogo. Print takes the
 * static mutex and calls CalculBuffeur, which runs the photo query only when LogoTicket is null or
 * No_Magasin differs from the requested store. The handler registered on that reader runs
 * ImgTicket and then ImgTicketEpson and stores the result in the static LogoTicket, so every
 * instance shares one logo. An empty array means nothing is printed.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using RepGestionSQL;
using LienSGBDM;
using LoadResources;
using RepCommon;
using Port.Params;
using TemplateObjet;

namespace ImpressionDirect.PrintImage
{
    public class LogoEpson
    {
        /// <summary>
        /// Sémaphore pour la première génération. Permet d'éviter les doubles accès à la base de données et réserve déjà la place pour l'instance finale.
        /// </summary>
        private static System.Threading.Mutex _Mutex = new System.Threading.Mutex();

        /// <summary>
        /// Les datas correspondant au logo du magasin
        /// </summary>
        public static byte[,] LogoTicket = null;

        /// <summary>
        /// le code magasin correspond au logo
        /// </summary>
        public static string No_Magasin = "";

        /// <summary>
        /// Takes the lock, makes sure LogoTicket is built, then sends it only when it holds data; a
        /// store without a picture gives a 0×0 array and nothing is printed.
        /// </summary>
        public void Print(string no_magasin, CodePos CodePos)
        {
            try
            {
                // A Mutex can be taken again by the thread that already owns it, which lets
                // CalculBuffeur wait on it while Print holds it; each WaitOne is matched by a
                // ReleaseMutex in a finally block.
                _Mutex.WaitOne();
                CalculBuffeur(no_magasin, CodePos);
                if (LogoTicket.Length > 0)
                {
                    //Impression image
                    CodePos.PrintLogo(LogoTicket);
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Runs the photo query only when no logo is held or the held store number differs from
        /// no_magasin; otherwise the current LogoTicket is kept as it is.
        /// </summary>
        public void CalculBuffeur(string no_magasin, CodePos CodePos)
        {
            try
            {
                _Mutex.WaitOne();
                if ((LogoTicket == null) || (No_Magasin != no_magasin))
                {
                    // Selects the picture at index 0 of the sequence linked to the store for the
                    // photo type given; quotes in the store number are doubled and a null number
                    // becomes an empty string, so the SQL literal stays well formed.
                    SQLDirectReader Reader1 = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT p.data FROM magasinphoto AS mp LEFT JOIN listesequencephoto AS l ON(l.no_sequencephoto = mp.no_sequencephoto AND l.index = 0) LEFT JOIN photo AS p ON(p.no_photo = l.no_photo) WHERE mp.no_magasin ='{0}' AND mp.type = '{1}'", (no_magasin ?? "").Replace("'", "''"), 1));
                    Reader1.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(Reader_DatasTraitment);
                    Reader1.Execute(CodePos.Source);
                }
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Traitement de données venus d'une base SQL pour générer une logo à peu prêt correct à partir d'une jolie photo trop sombre.
        /// </summary>
        private void Reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Only the first row is used. No row means the store has no picture, and an empty
            // array is stored so that Print skips printing.
            if (!SqlDataResult.DataReader.Read())
            {
                LogoTicket = new byte[0, 0];
                return;
            }
            Reader.CancelCheck();

            // Column 0 holds the picture as text, which StringSQL.ImgFromSQL turns back into an
            // Image.
            string StrImage = SqlDataResult.DataReader.GetString(0);
            if ((StrImage != null) && (StrImage != ""))
            {
                Image ImageTmp = StringSQL.ImgFromSQL(StrImage);
                // The target width comes from the printer settings in dots, and RapportImpression
                // stretches only the height, as done in ImgTicket.
                Bitmap MonLogo = ImgTicket(ImageTmp, ParamIDirect.OptionIDirect.InformationEpson.LargeurPixel, ParamIDirect.OptionIDirect.InformationEpson.RapportImpression);

                LogoTicket = ImgTicketEpson(MonLogo);
            }
            else
            {
                LogoTicket = new byte[0, 0];
            }
        }

        /// <summary>
        /// Repacks a 1-bit bitmap into bands of eight rows: Datas[band, column] holds that column's
        /// eight vertical dots, top dot in the most significant bit. The band count rounds up: a
        /// 100-row image gives 12 full bands plus one for rows 96-99, 13 in all, and that last
        /// band's four low bits stay 0.
        /// </summary>
        private byte[,] ImgTicketEpson(Bitmap bitmap)
        {
            int Height = bitmap.Height / 8;

            if ((bitmap.Height % 8) != 0)
            {
                Height++;
            }
            byte[,] Datas = new byte[Height, bitmap.Width];

            BitmapData BmpData = null;
            try
            {
                // Locking as Format1bppIndexed gives rows of packed bits with the leftmost pixel
                // in the high bit, each row starting Stride bytes after the one above.
                BmpData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);

                int offset = 0;
                byte ImgByte = 0;

                for (int i = 0; i < bitmap.Height; i++)
                {
                    // indexNbr is the row's bit inside its band: row 10 falls in band 10 / 8 = 1
                    // at bit 7 - 2 = 5.
                    int indexNbr = 7 - (i % 8);
                    int indexW = (i / 8);
                    
                    offset = i * BmpData.Stride;
                    for (int j = 0; j < bitmap.Width; j++)
                    {
                        // A new source byte is loaded every eight columns and inverted so that a
                        // set bit stands for a black pixel, since ImgTicket sets bits for white
                        // ones.
                        if ((j % 8) == 0)
                        {
                            ImgByte = Marshal.ReadByte(BmpData.Scan0, offset);
                            ImgByte = (byte)(~ImgByte);
                            offset++;
                        }

                        int index = 7 - (j % 8);
                        // Each (band, column, bit) is reached once, so adding the shifted bit acts
                        // like OR; e.g. column 3 takes bit 7 - 3 = 4 of the byte loaded at column
                        // 0.
                        Datas[indexW, j] = (byte)(Datas[indexW, j] + (((ImgByte >> index) & 0x01) << indexNbr));
                    }
                }
            }
            finally
            {
                if (BmpData != null)
                {
                    bitmap.UnlockBits(BmpData);
                }
            }
            return Datas;
        }

        /// <summary>
        /// Holds one pixel's channels; ImgTicket fills only Rouge, because after the grey matrix
        /// red, green and blue are equal.
        /// </summary>
        private class RGB
        {
            /** Red component in 0-255 range. */
            public Byte Rouge;

            /** Green component in 0-255 range. */
            public Byte Vert;

            /** Blue component in 0-255 range. */
            public Byte Bleu;

            /** Alpha component in 0-255 range. */
            public Byte Alpha;
        }
        /// <summary>
        /// Grey thresholds used by ImgTicket: below 64 is solid black, 64-127 a checkerboard,
        /// 128-191 a sparse pattern, and 192 or more stays white.
        /// </summary>
        private const int n1 = 64;
        private const int n2 = 128;
        private const int n4 = 192;
        /// <summary>
        /// Draws the image in grey on a white canvas MaxWidth columns wide, then dithers it into a
        /// new 1-bit bitmap in which a set bit is a white pixel. Returns null for a null image or
        /// one with no rows.
        /// </summary>
        private Bitmap ImgTicket(Image image, int MaxWidth, decimal Rapport)
        {
            if ((image == null) || (image.Height < 1))
            {
                return null;
            }

            ImageAttributes nImageAttributes = new ImageAttributes();
            // Each output channel receives the same weighted sum 0.299 R + 0.587 G + 0.114 B, so
            // every drawn pixel becomes grey while alpha is kept.
            ColorMatrix ColorMatrix = new ColorMatrix(new float[][] {
                    new float[] {0.299f, 0.299f, 0.299f, 0f, 0f},
                    new float[] {0.587f, 0.587f, 0.587f, 0f, 0f},
                    new float[] {0.114f, 0.114f, 0.114f, 0f, 0f},
                    new float[] {     0f,      0f,      0f, 1f, 0f},
                    new float[] {     0f,      0f,      0f, 0f, 1f}
                });

            nImageAttributes.SetColorMatrix(ColorMatrix);

            int width = MaxWidth;
            int height = image.Height;

            // Only images wider than MaxWidth are shrunk, keeping their ratio: 1024×512 with
            // MaxWidth 512 gives rapport 2 and height 256. A narrower image keeps its own height.
            if (MaxWidth > 0)
            {
                double rapport = (double)image.Width / (double)image.Height;
                if (image.Width > MaxWidth)
                {
                    height = (int)((double)MaxWidth / rapport);
                }
            }

            // Rapport then stretches the height alone: 256 rows with Rapport 1.5 become 384.
            height = (int)(height * Rapport);

            Bitmap background = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            Graphics graphics = Graphics.FromImage(background);

            graphics.Clear(System.Drawing.Color.White);

            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            Rectangle rectangle = new Rectangle(0, 0, width, height);
            Point[] destPoints = new Point[3];

            // The three points are the top-left, top-right and bottom-left corners of the target.
            // A narrower image is centred: 200 pixels on a 512 canvas starts at (512 - 200) / 2 =
            // 156 and ends at 356. A wider one fills the full width, and the height always spans
            // the whole canvas.
            destPoints[0].X = rectangle.X + Math.Max((rectangle.Width - image.Width) / 2, 0);
            destPoints[0].Y = rectangle.Y;
            destPoints[1].X = rectangle.X + Math.Max((rectangle.Width - image.Width) / 2, 0) + Math.Min(image.Width, rectangle.Width);
            destPoints[1].Y = rectangle.Y;
            destPoints[2].X = rectangle.X + Math.Max((rectangle.Width - image.Width) / 2, 0);
            destPoints[2].Y = rectangle.X + rectangle.Height;

            graphics.DrawImage(image, destPoints, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, nImageAttributes);
            graphics.Dispose();
            Bitmap ret = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
            BitmapData SrcBmpData = null, DstBmpData = null;
            try
            {
                // A 32bpp row is exactly 4 × width bytes, so offsetHaut walks the source row after
                // row without Stride, while the destination, packed eight pixels per byte, is
                // addressed through DstBmpData.Stride.
                SrcBmpData = background.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
                DstBmpData = ret.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                int offsetHaut = 0;
                RGB Rgb = new RGB();

                int offsetWithByte = 0, indexByte = 0;
                int indexBytebb = 0;
                Byte pixel = 0;

                byte MaxCol;
                for (int Hauteur = 0; Hauteur < height; Hauteur++)
                {
                    indexBytebb = 7;
                    pixel = 0;
                    offsetWithByte = Hauteur * DstBmpData.Stride;
                    for (int LargeurVal = 0; LargeurVal < width; LargeurVal++)
                    {
                        int color = Marshal.ReadInt32(SrcBmpData.Scan0, offsetHaut);
                        // The low byte of a 32bpp pixel is its blue channel, stored here in Rouge;
                        // the grey matrix made all channels equal, so it gives the grey level.
                        Rgb.Rouge = (byte)(color & 0xFF);
                        offsetHaut += 4;

                        MaxCol = Rgb.Rouge;
                        bool Noir = false;

                        if (MaxCol < n1)
                        {
                            Noir = true;
                        }
                        else if (MaxCol < n2)
                        {
                            // Grey 64-127: alternate rows blacken opposite column parities, giving
                            // a checkerboard with half the dots set; e.g. row 0 blackens columns
                            // 1, 3, 5 and row 1 columns 0, 2, 4.
                            switch (Hauteur % 2)
                            {
                                case 0:
                                    if ((LargeurVal % 2) == 1)
                                    {
                                        Noir = true;
                                    }
                                    break;
                                case 1:
                                    if ((LargeurVal % 2) == 0)
                                    {
                                        Noir = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (MaxCol < n4)
                        {
                            // Grey 128-191: in each 4×4 block only (row 0, column 3) and (row 2,
                            // column 1) are black, 2 dots out of 16; rows 1 and 3 stay white.
                            switch (Hauteur % 4)
                            {
                                case 0:
                                    if ((LargeurVal % 4) == 3)
                                    {
                                        Noir = true;
                                    }
                                    break;
                                case 2:
                                    if ((LargeurVal % 4) == 1)
                                    {
                                        Noir = true;
                                    }
                                    break;
                                case 3:
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Bits fill from the high end, so the first pixel of each group of eight
                        // is bit 7; a set bit marks a white pixel.
                        if (!Noir)
                        {
                            pixel = (Byte)(pixel + (1 << indexBytebb));
                        }

                        indexBytebb -= 1;
                        if (indexBytebb < 0)
                        {
                            Marshal.WriteByte(DstBmpData.Scan0, offsetWithByte, pixel);
                            indexBytebb = 7;
                            pixel = 0;
                            offsetWithByte += 1;
                        }
                    }
                    // Flushes a row whose width is not a multiple of 8: with 13 columns the last 5
                    // pixels sit in bits 7-3 of the second byte and bits 2-0 stay 0.
                    if (indexBytebb < 7)
                    {
                        Marshal.WriteByte(DstBmpData.Scan0, offsetWithByte, pixel);
                    }
                }
            }
            finally
            {
                if (SrcBmpData != null)
                {
                    background.UnlockBits(SrcBmpData);
                }
                if (DstBmpData != null)
                {
                    ret.UnlockBits(DstBmpData);
                }
            }
            return ret;
        }
    }

}
