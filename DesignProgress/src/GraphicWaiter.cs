/*
 * Draws a "work in progress" animation, or an error message, on the host control's Graphics
 * whenever the host calls Paint from its own paint code. StartWait, StopWait and DisplayError may
 * be called from any thread; off the UI thread they are sent to the thread that built the object,
 * through BeginInvoke, or through the captured SynchronizationContext while the control has no
 * handle yet. _BeginWait loads the animated image once, and a WinForms timer then advances its
 * frame and invalidates the parent, which leads the parent to call Paint again. Paint returns true
 * when it drew something, so the host can skip its own drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Threading;
using LoadResources;

namespace DesignProgress
{
	/// <summary>
	/// Affiche une image symbolisant le traitement en cours. Peu être inclus dans un autre controle graphique
	/// en appelant la méthode Paint().
	/// </summary>
	public class GraphicWaiter
	{
		/// <summary>
		/// Raised on the first timer tick of each wait, when the animation first becomes visible;
		/// the WinForms timer ticks on the UI thread, so handlers run there.
		/// </summary>
		public event EventHandler EvAffichageProgress;
			


		/// <summary>
		/// Attention, Utilisez des images multi-couches pour avoir un meilleur rendu de cette méthode
		/// </summary>
		public bool Paint(Graphics g)
		{
			// An error message takes priority over the animation; it stays until DisplayError("")
			// or StartWait clears it.
			if (this._Error != null)
			{
				if (this._backColor != Color.Transparent)
				{
					g.Clear(this._backColor);
				}

				Size szClient = this._parentCtrl.ClientRectangle.Size;

				SizeF szTxt = new Size();
				StringFormat sfbTxt = new StringFormat();
				sfbTxt.Alignment = StringAlignment.Center;
				sfbTxt.LineAlignment = StringAlignment.Center;
				sfbTxt.Trimming = StringTrimming.Character;

				szTxt = g.MeasureString(this._txt, this._parentCtrl.Font, this._parentCtrl.ClientRectangle.Width, sfbTxt);

				if (this._ShowProgress)
				{
					szTxt.Height += 4f;
				}

				PointF pImgLocation = this._loadingImg == null ? PointF.Empty : new PointF((szClient.Width - this._loadingImg.Width) / 2, (szClient.Height - this._loadingImg.Height - szTxt.Height) / 2);

				g.DrawString(this._Error, this._parentCtrl.Font, Brushes.DarkGray, new RectangleF(0, 0, this._parentCtrl.ClientRectangle.Width, this._parentCtrl.ClientRectangle.Height), sfbTxt);	

				return true;
			}


			// _Affiche only becomes true on the first timer tick, so for the first 200 ms of a
			// wait nothing is drawn here and the host paints as usual.
			if (this._waiting && this._Affiche)
			{
				string txt = this._txt;

				if (this._backColor != Color.Transparent)
				{
					g.Clear(this._backColor);
				}

				Size szClient = this._parentCtrl.ClientRectangle.Size;

				SizeF szTxt = new Size();
				StringFormat sfbTxt = new StringFormat();
				sfbTxt.Alignment = StringAlignment.Center;
				sfbTxt.LineAlignment = StringAlignment.Center;
				sfbTxt.Trimming = StringTrimming.Character;

				// With empty text szTxt keeps zero height, so the image is centred on the whole
				// client area.
				if (txt != "")
				{
					szTxt = g.MeasureString(txt, this._parentCtrl.Font, this._parentCtrl.ClientRectangle.Width, sfbTxt);

					if (this._ShowProgress)
					{
						szTxt.Height += 4f;
					}

				}

				// The image and the text block are centred together: for a client 200 high, an
				// image 32 high and text 20 high plus 4, Y = (200-32-24)/2 = 72, then below it
				// becomes 72+24 = 96, so the text spans 72..96 and the image 96..128.
				PointF pImgLocation = new PointF((szClient.Width - this._loadingImg.Width) / 2, (szClient.Height - this._loadingImg.Height - szTxt.Height) / 2);


				if (txt != "")
				{
					if (this._ShowProgress)
					{

						// The text rectangle leaves out the image height, so the centred text sits
						// just above the image.
						g.DrawString(txt, this._parentCtrl.Font, Brushes.Black, new RectangleF(0, 0, this._parentCtrl.ClientRectangle.Width, this._parentCtrl.ClientRectangle.Height - this._loadingImg.Height), sfbTxt);
					}
					else
					{
						g.DrawString(txt, this._parentCtrl.Font, Brushes.Black, new RectangleF(0, 0, this._parentCtrl.ClientRectangle.Width, this._parentCtrl.ClientRectangle.Height), sfbTxt);
					}
				}

				if (this._ShowProgress)
				{
					pImgLocation.Y += szTxt.Height;
					// For a multi-frame image, DrawImage draws the frame last chosen by
					// SelectActiveFrame in the tick handler.
					g.DrawImage(_loadingImg, pImgLocation);
				}

				return true;
			}
			return false;

		}

		private int _loadingImgMaxFrame;
		private Image _loadingImg;

		private int _loadingImgFrame;

		private System.Windows.Forms.Timer _animTimer;

		private bool _waiting = false;
		public bool Waiting
		{
			get
			{
				return _waiting;
			}
		}


		private string _txt = "";
		public string Text
		{
			get
			{
				return this._txt;
			}
			set
			{
				this._txt = value;
			}
		}

		private Color _backColor = Color.White;
		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		private bool _ShowProgress = true;
		public bool ShowProgress
		{
			get
			{
				return this._ShowProgress;
			}
			set
			{
				this._ShowProgress = value;
			}
		}

		public void StartWait()
		{
			// Clears any earlier error so that it does not hide the new animation.
			this._Error = null;

			// _BeginWait creates the WinForms timer, which must be created on the UI thread to
			// tick there.
			if ( System.Threading.Thread.CurrentThread != this._UIThread )
			{
				this._EnvoyerAuThreadUI(new ThreadStart(this._BeginWait));
			}
			else
			{
				this._BeginWait();
			}
			
		}

		public void StopWait()
		{
			if (System.Threading.Thread.CurrentThread != this._UIThread)
			{
				this._EnvoyerAuThreadUI(new ThreadStart(this._StopWait));
			}
			else
			{
				this._StopWait();
			}
		}

		private string _Error;

		public void DisplayError(string ErrorTxt)
		{
			// An empty string clears the error.
			if (ErrorTxt == "")
			{
				this._Error = null;
			}
			else
			{
				this._Error = ErrorTxt;
			}

			if (System.Threading.Thread.CurrentThread != this._UIThread)
			{
				// Invalidate is posted, so this call returns before the repaint happens.
				this._EnvoyerAuThreadUI(new ThreadStart(this._parentCtrl.Invalidate));
			}
			else
			{
				this._parentCtrl.Invalidate();
			}
		}


		private System.Windows.Forms.Control _parentCtrl;


		private readonly System.Threading.Thread _UIThread;
		private readonly System.Threading.SynchronizationContext _UIContext;

		public GraphicWaiter( System.Windows.Forms.Control ControlParent )
		{
			// The object must be built on the UI thread: this thread and its
			// SynchronizationContext become the target of every marshalled call.
			_UIThread = System.Threading.Thread.CurrentThread;
			_UIContext = System.Threading.SynchronizationContext.Current;

			this._parentCtrl = ControlParent;
		}


		private void _BeginWait()
		{
			// A second StartWait during a wait is ignored; the frame and interval are not reset.
			if (this._waiting)
			{
				return;
			}

			//charge l'image animée
			if (this._loadingImg == null)
			{
				// The image and timer are created on the first wait and reused by later ones;
				// later waits only reset the interval to 200 ms.
				this._loadingImg = LoadResources.LoadPack.Images("working");

				this._loadingImgMaxFrame = this._loadingImg.GetFrameCount(System.Drawing.Imaging.FrameDimension.Time);
				this._loadingImgFrame = 0;

				this._animTimer = new System.Windows.Forms.Timer();

				this._animTimer.Interval = 200;

				this._animTimer.Tick += new EventHandler(this._animTimer_Tick);
			}
			else
			{
				this._animTimer.Interval = 200;
			}

			this._waiting = true;
			this._animTimer.Start();
		}

		/// <summary>
		/// Sends a call to the UI thread: through the control, or, while it has no window yet (a
		/// list of a record window that is read before it is shown), through the thread's context.
		/// </summary>
		private void _EnvoyerAuThreadUI(ThreadStart Appel)
		{
			if (!this._parentCtrl.IsHandleCreated && this._UIContext != null)
				this._UIContext.Post(delegate { Appel(); }, null);
			else
				this._parentCtrl.BeginInvoke(Appel);
		}

		private void _StopWait()
		{
			if (!this._waiting)
			{
				return;
			}
			this._animTimer.Stop();
			this._waiting = false;
			// Resetting _Affiche hides the next wait until its first tick and lets
			// EvAffichageProgress fire again.
			this._Affiche = false;
			this._parentCtrl.Invalidate();
		}



		private bool _Affiche;
		private void _animTimer_Tick(object sender, EventArgs e)
		{
			// The post-increment shows the current frame and then advances; with 8 frames it shows
			// 0 to 7, then wraps to 0.
			this._loadingImg.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Time, this._loadingImgFrame++);
			if (this._loadingImgFrame >= this._loadingImgMaxFrame)
			{
				this._loadingImgFrame = 0;
			}

			if (!_Affiche)
			{
				if (EvAffichageProgress != null)
				{
					EvAffichageProgress(this, EventArgs.Empty);
				}
			}

			this._Affiche = true;


			this._parentCtrl.Invalidate();

			// Only the first tick waits 200 ms; after it, frames change every 50 ms.
			_animTimer.Interval = 50;

		}

		

	}
}
