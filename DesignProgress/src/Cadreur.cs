/*
 * Loads a JPEG or TIFF picture into a Zoomeur control, lets the user size a crop rectangle (its
 * SnapArea) with two track bars, and renders that rectangle to a new bitmap. The track bar values
 * are the rectangle's width and height. Loading a picture sets their maxima to the picture size
 * and centres the rectangle. GetFinalImage reads the shown picture and SnapArea to produce the
 * result.
 */
using System;
using System.Windows.Forms;

using MelnoBex;

using LoadResources;

using System.Drawing;

namespace DesignProgress
{
	public partial class Cadreur : ObnoTor.VForm
	{
		public Cadreur()
		{
			InitializeComponent();
		}

		/// <param name="ImageSize">Taille voulue (renvoie une image de cette taille le plus proche possible).</param>
		/// <param name="PreserveRatio">Optionnel: Si <c>true</c>, les ratios de la zone selectionnée seront respectés</param>
		public System.Drawing.Image GetFinalImage(Size ImageSize, bool PreserveRatio)
		{
			Image img = zoomeur1.Img;
			if (img == null || img.Height <=0 )
				return null;

			// Output size defaults to the snap area size, and a positive requested width overrides
			// it. With PreserveRatio the longer side takes the request: a 200x100 area asked for
			// 50x50 gives r=2, w=50, h=25.
			int w = zoomeur1.SnapArea.Width, h = zoomeur1.SnapArea.Height;
			if (ImageSize.Width > 0)
			{
				if (PreserveRatio)
				{
					float r = ((float)w) / ((float)h);
					if (r >= 1)
					{
						w = ImageSize.Width;
						h = (int)((float)w / r);
					}
					else
					{
						h = ImageSize.Height;
						w = (int)((float)h * r);
					}
				}
				else
				{
					w = ImageSize.Width;
					h = ImageSize.Height;
				}
			}

			Bitmap B = new Bitmap(w, h);  //créée l'image finale dans son format définitif
			B.SetResolution(zoomeur1.Img.HorizontalResolution, zoomeur1.Img.VerticalResolution);
			Graphics g = Graphics.FromImage(B);
			// Clearing to white leaves any output pixel not covered by the drawn picture white.
			g.Clear(Color.White);
			g.DrawImage(zoomeur1.Img, new Rectangle(0, 0, w, h), zoomeur1.SnapArea, GraphicsUnit.Pixel);
			g.Dispose();

			return B;
		}

		public void SetSnapSize(Size size)
		{
			this.zoomeur1.SnapArea = new Rectangle(this.zoomeur1.SnapArea.Location,size);
			// The chained assignment sets Maximum before Value, so Value never exceeds the range.
			this.vTrackBarH.Value = this.vTrackBarH.Maximum = size.Width;
			this.vTrackBarV.Value = this.vTrackBarV.Maximum = size.Height;
		}

		private void vButton1_Click(object sender, EventArgs e)
		{
			OpenFileDialog OpenImage = new OpenFileDialog();
			OpenImage.Title = LoadPack.Translate("Ouvrir un fichier image");
			OpenImage.RestoreDirectory = true;
			OpenImage.Multiselect = false;

			OpenImage.Filter = "Images JPEG|*.jpg|Images TIFF|*.tif";

			if(OpenImage.ShowDialog() == DialogResult.OK)
			{
				try
				{
					zoomeur1.Img = (Bitmap)Image.FromFile(OpenImage.FileName);
					this.vTrackBarH.Maximum = zoomeur1.Img.Width;
					this.vTrackBarV.Maximum = zoomeur1.Img.Height;
					// Integer division gives a tick every tenth of the picture size, or 0 for
					// pictures under 10 pixels.
					this.vTrackBarH.TickFrequency = this.vTrackBarH.Maximum / 10;
					this.vTrackBarV.TickFrequency = this.vTrackBarV.Maximum / 10;

					// Keeps the current area size but centres it, e.g. a 1000-wide picture and
					// 100-wide area give X=450.
					zoomeur1.SnapArea = new Rectangle((zoomeur1.Img.Width - zoomeur1.SnapArea.Width) / 2, (zoomeur1.Img.Height - zoomeur1.SnapArea.Height) / 2, zoomeur1.SnapArea.Width, zoomeur1.SnapArea.Height);
				}
				catch(Exception ex)
				{
					// A load failure is only logged.
					logger.RensarenLogs.logs.AddNotice(ex.Message);
				}
			}
		}

		private void ReSizeSnapArea()
		{
			Rectangle r = zoomeur1.SnapArea;

			// Moving by half the size change keeps the area centred. A change of 1 pixel gives 0
			// for both, so nothing updates until the difference reaches 2.
			int DW = (this.vTrackBarH.Value - r.Width) / 2,
				DH = (this.vTrackBarV.Value - r.Height) / 2;

			if (DW != 0 || DH != 0)
			{
				r.Width = this.vTrackBarH.Value;
				r.Height = this.vTrackBarV.Value;

				r.X -= DW;
				r.Y -= DH;

				zoomeur1.SnapArea = r;
				zoomeur1.Refresh() ;
			}
		}

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void vButtonTemplate2_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void vTrackBarV_Scroll(object sender, EventArgs e)
		{
			ReSizeSnapArea();
		}

		private void vTrackBarH_Scroll(object sender, EventArgs e)
		{
			ReSizeSnapArea();
		}
	}
}
