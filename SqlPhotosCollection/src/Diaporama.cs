/*
 * Shows a database-backed photo collection as a slideshow control, cross-fading from the previous
 * image to the next and sliding an info bar up from the bottom while the mouse is over it. A
 * CollectionSqlPhotos instance holds the photos, and its progress, completion and save events
 * drive repaints and PositionCurrentPhoto. PositionCurrentPhoto picks the source and destination
 * images, and RecomputeImgs scales them to the control for OnPaint. The slide timer advances
 * photos; the animation timer moves the loading bar and requests repaints, while PaintImages and
 * PaintMenu step the frame counters. Edits run as Traitment jobs that call the collection, then
 * refresh the display; drag and drop accepts one image file or drags the current photo out as a
 * temporary JPEG.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RensarenLogs = logger.RensarenLogs;
using LogType = logger.LogType;
using LoadPack = LoadResources.LoadPack;
using WindowsManager = ObnoTor.WindowsManager;
using IMessage = RepGestionBase.Utilitaire.IMessage;
using Traitment = DesignProgress.Traitment;
using ProgressTraitment = TemplateObjet.ProgressTraitment;
using ProgressStats = TemplateObjet.ProgressStats;
using Instruction = RepGestionBase.Replication.Instruction;

namespace SqlPhotosCollection
{
	/// <summary>
	/// Most public state is forwarded to the owned _Collection, so it must exist before any of
	/// these properties or the index setter are used; the constructor creates it before the first
	/// LoadCollection.
	/// </summary>
	public class Diaporama : UserControl
	{
		#region Variables
		IContainer components;
		Timer timer;
		ToolTip toolTip1;
		MelnoBex.VMenuItem vMI_DiapoLecture;
		MelnoBex.VMenuItem vMISep2;
		MelnoBex.VMenuItem vMISaveImg;
		MelnoBex.VTimer vTimerAnim;
		MelnoBex.VMenuItem vMISep1;
		MelnoBex.VMenuItem vMIDelPhoto;
		MelnoBex.VMenuItem vMIAddPhoto;
		MelnoBex.VMenuItem vMIClearDiapo;
		MelnoBex.VMenuItem vMILienDiapo;
		protected MelnoBex.VContextMenu vContextMenuStripSPC;
		
		/// <summary>
		/// When true, adding an image replaces the current photo instead of appending, if there is
		/// a current photo.
		/// </summary>
		private bool _OnePhoto = false;
		
		protected CollectionSqlPhotos _Collection;

		private DiaporamaModifiableState _Modifiable = DiaporamaModifiableState.Never;

		/// <summary>
		/// Backing field for the slideshow position; it is only clamped when PositionCurrentPhoto
		/// or the GoTo methods run, so it can briefly be -1 or equal to Length.
		/// </summary>
		private int __IndexPhoto = 0;
		private int _IndexPhoto
		{
			get { return __IndexPhoto; }
			set
			{
				// Writes lock on the collection, the same object PositionCurrentPhoto and
				// ClonePhoto lock, so an index change cannot interleave with repositioning.
				lock (_Collection)
				{
					__IndexPhoto = value;
				}
			}
		}
		
		/// <summary>
		/// _bPause is set while the context menu is open and during drag-over; _bDragOut is set
		/// while this control is dragging its own photo out. Either one stops timer_Tick from
		/// advancing.
		/// </summary>
		private bool _bPlay = true, _bPause = false, _bMouseDown = false, _bDragOut = false;

		/// <summary>
		/// _DragImg is the photo captured on mouse-down, used by the delayed drag-out.
		/// </summary>
		private SqlPhoto _CurrentPhoto = null, _DragImg = null;
		
		/// <summary>
		/// Message drawn by PaintErrorProcess when the collection is ready but there is no image to
		/// draw.
		/// </summary>
		private string _StrOut = "";
		/// <summary>
		/// _StrDragDropTitle, when not empty, takes priority over _StrImgTitle on the second line
		/// of the info bar.
		/// </summary>
		private string _StrDragDropTitle = "", _StrImgTitle = "";
		private string _titleDefaultNameDiaporama = LoadResources.LoadPack.Translate("Diaporama");

		/// <summary>
		/// Taille maximum des photos permises avant insertion dans la base (photos plus grande redimensionnée)
		/// 0 = selon l'utilisateur
		/// </summary>
		[Category("Comportement"), 
		Description("Taille maximum des photos permises avant insertion dans la base (photos plus grande redimensionnée). 0 = selon l'utilisateur."),
		Browsable(true)]
		public int PhotosSizeMax
		{
			get { return _Collection.PhotosSizeMax; } 
			set { _Collection.PhotosSizeMax = value; }
		}

		public string TitleDiaporama
		{
			get { return _Collection.TitleDiaporama; }
		}

		public string TitleDiaporamaByDefault
		{
			get { return _titleDefaultNameDiaporama; }
			set { _titleDefaultNameDiaporama = value; }
		}

		public Image CurrentImage
		{
			get 
			{
				if (_CurrentPhoto == null) return null;
				return _CurrentPhoto.Photo; 
			}
		}

		public int Length
		{
			get 
			{ 
				return _Collection.Length; 
			}
		}
		
		private int _percent_load = 0;

		/// <summary>
		/// Indique si l'utilisateur final peut modifier ou non le diaporama
		/// </summary>
		[Category("Comportement"), 
		Description("Indique si l'utilisateur final peut modifier ou non le diaporama"),
		Browsable(true)]
		public DiaporamaModifiableState Modifiable
		{
			get { return _Modifiable; }
			set 
			{
				_Modifiable = value;
				Invalidate();
			}
		}

		/// <summary>
		/// True for Always, or for Auto when the current user's setting allows online slideshow
		/// editing; Never always gives false.
		/// </summary>
		public bool IsModifiable
		{
			get
			{
				if (_Modifiable == DiaporamaModifiableState.Always ||
					(_Modifiable == DiaporamaModifiableState.Auto &&
						Parametre.CurrentUser.Params.Comportement.DiaporamaModificationEnLigne)) return true;
				return false;
			}
		}

		/// <summary>
		/// Indique en ms le temps d'affichage d'une photo
		/// </summary>
		[Category("Comportement"), 
		Description("Indique en ms le temps d'affichage d'une photo"),
		Browsable(true)]
		public int SlideTime
		{
			// Reads back 0 when the interval equals the user default, so 0 means "use the default"
			// both ways; with a default of 3 seconds, an interval of 3000 reads as 0.
			get
			{
				if (timer.Interval == Parametre.CurrentUser.Params.Comportement.DiaporamaDefaultSlideTime*1000)
					return 0;
				return timer.Interval;
			}
			set
			{
				int v = value;
				// 0 is turned into the user default converted from seconds to milliseconds before
				// it reaches the timer.
				if (v == 0)
					v = Parametre.CurrentUser.Params.Comportement.DiaporamaDefaultSlideTime*1000;
				timer.Interval = v;
			}
		}

		/// <summary>
		/// Indique que le diaporama ne doit accepter qu'une seule photo
		/// </summary>
		[Category("Comportement"), 
		Description("Indique que le diaporama ne doit accepter qu'une seule photo"),
		Browsable(true)]
		public bool OnePictureOnly
		{
			get { return _OnePhoto; }
			set { _OnePhoto = value;	}
		}

		public CollectionSqlPhotos PhotosCollection
		{
			get { return _Collection; }
		}

		#region DiaporamaBinding
		private NewDiaporamaBinding DiaporamaBinding_Event = null;
		
		/// <summary>
		/// Evènement d'attribution de diaporama à l'objet actuellement visionné
		/// </summary>
		[Category("Comportement"), 
		Description("Evènement d'attribution de diaporama à l'objet actuellement visionné"),
		Browsable(true)]
		public event NewDiaporamaBinding DiaporamaBinding
		{
			// Subscriptions for all four events lock on the control itself.
			add	{ lock (this) { DiaporamaBinding_Event += value; } }
			remove { lock (this) { DiaporamaBinding_Event -= value; } }
		}
		#endregion

		#region DiaporamaBinded
		private StdDiaporamaEvent DiaporamaBinded_Event = null;
		
		/// <summary>
		/// Evènement se produisant lors de la sélection d'un nouveau diaporama par l'utilisateur
		/// pour l'objet visionné
		/// </summary>
		[Category("Comportement"), 
		Description("Evènement se produisant lors de la sélection d'un nouveau diaporama par l'utilisateur pour l'objet visionné"),
		Browsable(true)]
		public event StdDiaporamaEvent DiaporamaBinded
		{
			add	{ lock (this) { DiaporamaBinded_Event += value; } }
			remove { lock (this) { DiaporamaBinded_Event -= value; } }
		}
		#endregion

		#region DiaporamaLoaded
		private StdDiaporamaEvent DiaporamaLoaded_Event = null;
		
		/// <summary>
		/// Evènement se produisant lorsque le chargement du diaporama depuis la base est terminé
		/// </summary>
		[Category("Comportement"), 
		Description("Evènement se produisant lorsque le chargement du diaporama depuis la base est terminé"),
		Browsable(true)]
		public event StdDiaporamaEvent DiaporamaLoaded
		{
			add	{ lock (this) { DiaporamaLoaded_Event += value; } }
			remove { lock (this) { DiaporamaLoaded_Event -= value; } }
		}
		#endregion
		
		#region DiaporamaSqlSauve
		private EventHandler<EventArgsSequencePhoto> DiaporamaSqlSauve_Event = null;
		
		/// <summary>
		/// Evènement se produisant après la sauvegarde
		/// </summary>
		[Category("Comportement"), 
		Description("Evènement se produisant après la sauvegarde"),
		Browsable(true)]
		public event EventHandler<EventArgsSequencePhoto> DiaporamaSqlSauve
		{
			add	{ lock (this) { DiaporamaSqlSauve_Event += value; } }
			remove { lock (this) { DiaporamaSqlSauve_Event -= value; } }
		}
		#endregion

		public int PhotoIndex
		{
			get { return _IndexPhoto; }
		}

		/// <summary>
		/// Numéro de la collection de photos à afficher
		/// </summary>
		[Category("Comportement"), 
		Description("Numéro de la collection de photos à afficher"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long NoDiaporama
		{
			// Setting it reloads the collection through LoadCollection and repaints; reading it
			// returns the collection's current ID, where 0 means no slideshow.
			get
			{
				return _Collection.CollectionID; 
			}
			set
			{
				LoadCollection(value);
				Invalidate();
			}
		}
		
		bool _showMenu = false;

		/// <summary>
		/// Frames already shown in the cross-fade, out of _key_anim_maxkeys; PaintImages increments
		/// it, and PositionCurrentPhoto and the drag handlers reset it to 0.
		/// </summary>
		int _key_anim_transition = 0;
		int _key_anim_maxkeys = 40;
		/// <summary>
		/// Progress of the info bar slide, out of _key_menu_maxkeys; PaintMenu adds 2 per paint,
		/// and a value above the maximum means no bar animation is pending.
		/// </summary>
		int _key_anim_menu = 0;
		int _key_menu_maxkeys = 30;

		/// <summary>
		/// Matches Invalidate(bool) so the repaint can be marshalled with BeginInvoke from
		/// collection callbacks.
		/// </summary>
		private delegate void InvokeInvalidate(bool Refresh);
		
		#endregion

		#region Designer
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the timers and the context menu. Each item's Index matches its position in the
		/// AddRange array, and the slide timer starts enabled at 2000 ms until SlideTime changes
		/// it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.timer = new Timer(this.components);
			this.toolTip1 = new ToolTip(this.components);
			this.vContextMenuStripSPC = new MelnoBex.VContextMenu();
			this.vMI_DiapoLecture = new MelnoBex.VMenuItem();
			this.vMISep1 = new MelnoBex.VMenuItem();
			this.vMIAddPhoto = new MelnoBex.VMenuItem();
			this.vMIDelPhoto = new MelnoBex.VMenuItem();
			this.vMIClearDiapo = new MelnoBex.VMenuItem();
			this.vMILienDiapo = new MelnoBex.VMenuItem();
			this.vMISep2 = new MelnoBex.VMenuItem();
			this.vMISaveImg = new MelnoBex.VMenuItem();
			this.vTimerAnim = new MelnoBex.VTimer();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 2000;
			this.timer.Tick += new EventHandler(this.timer_Tick);
			// 
			// vContextMenuStripSPC
			// 
			this.vContextMenuStripSPC.ColorBar = SystemColors.Highlight;
			this.vContextMenuStripSPC.IconMenu = null;
			this.vContextMenuStripSPC.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
				this.vMI_DiapoLecture,
				this.vMISep1,
				this.vMIAddPhoto,
				this.vMIDelPhoto,
				this.vMIClearDiapo,
				this.vMILienDiapo,
				this.vMISep2,
				this.vMISaveImg});
			this.vContextMenuStripSPC.Popup += new EventHandler(this.vContextMenuStripSPC_Popup);
			this.vContextMenuStripSPC.Collapse += new EventHandler(this.vContextMenuStripSPC_Collapse);
			// 
			// vMI_DiapoLecture
			// 
			this.vMI_DiapoLecture.Image = null;
			this.vMI_DiapoLecture.ImageFromIconPack = null;
			this.vMI_DiapoLecture.Index = 0;
			this.vMI_DiapoLecture.OwnerDraw = true;
			this.vMI_DiapoLecture.Text = "Lecture du diaporama";
			this.vMI_DiapoLecture.Click += new EventHandler(this.lectureDuDiaporamaToolStripMenuItem_Click);
			// 
			// vMISep1
			// 
			this.vMISep1.Image = null;
			this.vMISep1.ImageFromIconPack = null;
			this.vMISep1.Index = 1;
			this.vMISep1.OwnerDraw = true;
			this.vMISep1.Text = "-";
			// 
			// vMIAddPhoto
			// 
			this.vMIAddPhoto.Image = null;
			this.vMIAddPhoto.ImageFromIconPack = null;
			this.vMIAddPhoto.Index = 2;
			this.vMIAddPhoto.OwnerDraw = true;
			this.vMIAddPhoto.Text = "Ajouter une photo...";
			this.vMIAddPhoto.Click += new EventHandler(this.vMIAddPhoto_Click);
			// 
			// vMIDelPhoto
			// 
			this.vMIDelPhoto.Image = null;
			this.vMIDelPhoto.ImageFromIconPack = null;
			this.vMIDelPhoto.Index = 3;
			this.vMIDelPhoto.OwnerDraw = true;
			this.vMIDelPhoto.Text = "Supprimer la photo du diaporama";
			this.vMIDelPhoto.Click += new EventHandler(this.vMIDelPhoto_Click);
			// 
			// vMIClearDiapo
			// 
			this.vMIClearDiapo.Image = null;
			this.vMIClearDiapo.ImageFromIconPack = null;
			this.vMIClearDiapo.Index = 4;
			this.vMIClearDiapo.OwnerDraw = true;
			this.vMIClearDiapo.Text = "Supprimer toutes les photos du diaporama";
			this.vMIClearDiapo.Click += new EventHandler(this.vMIClearDiapo_Click);
			// 
			// vMILienDiapo
			// 
			this.vMILienDiapo.Image = null;
			this.vMILienDiapo.ImageFromIconPack = null;
			this.vMILienDiapo.Index = 5;
			this.vMILienDiapo.OwnerDraw = true;
			this.vMILienDiapo.Text = "Plus de diaporama pour cet enregistrement";
			this.vMILienDiapo.Click += new EventHandler(this.vMILienDiapo_Click);
			// 
			// vMISep2
			// 
			this.vMISep2.Image = null;
			this.vMISep2.ImageFromIconPack = null;
			this.vMISep2.Index = 6;
			this.vMISep2.OwnerDraw = true;
			this.vMISep2.Text = "-";
			// 
			// vMISaveImg
			// 
			this.vMISaveImg.Image = null;
			this.vMISaveImg.ImageFromIconPack = null;
			this.vMISaveImg.Index = 7;
			this.vMISaveImg.OwnerDraw = true;
			this.vMISaveImg.Text = "&Enregistrer l'image sous...";
			this.vMISaveImg.Click += new EventHandler(this.enregistrerLimageSousToolStripMenuItem_Click);
			// 
			// vTimerAnim
			// 
			this.vTimerAnim.Enabled = true;
			this.vTimerAnim.Interval = 1;
			this.vTimerAnim.Tick += new EventHandler(this.vTimerAnim_Tick);
			// 
			// Diaporama
			// 
			this.AllowDrop = true;
			this.BackColor = SystemColors.Window;
			this.ContextMenu = this.vContextMenuStripSPC;
			this.Name = "Diaporama";
			this.Size = new Size(176, 146);
			this.DoubleClick += new EventHandler(this.Diaporama_DoubleClick);
			this.MouseDown += new MouseEventHandler(this.Diaporama_MouseDown);
			this.DragDrop += new DragEventHandler(this.Diaporama_DragDrop);
			this.DragEnter += new DragEventHandler(this.Diaporama_DragEnter);
			this.MouseEnter += new EventHandler(this.Diaporama_MouseEnter);
			this.MouseLeave += new EventHandler(this.Diaporama_MouseLeave);
			this.MouseUp += new MouseEventHandler(this.Diaporama_MouseUp);
			this.DragLeave += new EventHandler(this.Diaporama_DragLeave);
			this.ResumeLayout(false);
		}
		#endregion

		#region functions...

		#region Private painting for static Images
		/// <summary>
		/// Draws _StrOut centered. The default ControlText color is replaced by ControlDark so the
		/// message stays dim unless a custom ForeColor is set.
		/// </summary>
		void PaintErrorProcess(Graphics g)
		{
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			g.SmoothingMode = SmoothingMode.Default;
			g.CompositingQuality = CompositingQuality.HighQuality;
		    Color clr;
			if (ForeColor == SystemColors.ControlText)
				clr = SystemColors.ControlDark; 
			else
				clr = ForeColor;
			Brush b = new SolidBrush(clr);
			g.DrawString(_StrOut, Font, b, ClientRectangle, sf);
		}

		void PaintLoadingProcess(Graphics g)
		{
			// The bar takes the middle third of the width and is 12 px high; for a 176 x 146
			// control it is (58, 67, 58, 12).
			Rectangle BarRect = new Rectangle(Width / 3, (Height - 12) / 2, Width / 3, 12);
			Rectangle TextRect = new Rectangle(0, 0, Width, Height - 32);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			Color clr;
			if (ForeColor == SystemColors.ControlText) clr = SystemColors.ControlDark;
			else clr = ForeColor;
			Brush b = new SolidBrush(clr);
			g.SmoothingMode = SmoothingMode.Default;
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.DrawString(LoadPack.Translate("Chargement en cours..."), Font, b, TextRect, sf);
			g.DrawRectangle(new Pen(b), BarRect);
			// The fill width and its alpha both scale with _percent_load; at 50 % the fill is
			// (58-4)*50/100 = 27 px wide, drawn with alpha 127.
			Rectangle BarFillRect = new Rectangle(BarRect.X + 2, BarRect.Y + 2, (BarRect.Width - 4) * _percent_load / 100, BarRect.Height - 3);
			b = new SolidBrush(Color.FromArgb(_percent_load * 255 / 100, clr));
			g.FillRectangle(b, BarFillRect);

		}
		#endregion

		#region Compute Source et Destination Images
		private Image _Source_Img = null, _Dest_Img = null;
		private Bitmap _cmpSrc_Img = null, _cmpDst_Img = null;

		/// <summary>
		/// Scales both images to the control size; when source and destination are the same image,
		/// the scaled bitmap is shared, which PaintImages uses to skip the fade.
		/// </summary>
		void RecomputeImgs()
		{
			lock (this)
			{
				_cmpSrc_Img = GetScaledImg(_Source_Img, Width, Height);
				if (_Source_Img != _Dest_Img)
					_cmpDst_Img = GetScaledImg(_Dest_Img, Width, Height);
				else
					// pour éviter d'avoir à recalculer la même chose
					_cmpDst_Img = _cmpSrc_Img;
			}
		}

		ImageAttributes imgAttr = new ImageAttributes();

		/// <summary>
		/// Cross-fades by drawing the source with alpha 1 - k/40 and the destination with alpha
		/// k/40; at frame 10 that gives 0.75 and 0.25. Once the frames run out, or both bitmaps are
		/// the same object, it draws the destination opaque. The counter only moves while a fade is
		/// running, so the slide timer, which waits for the fade to end, does not advance when
		/// source and destination are the same.
		/// </summary>
		void PaintImages(Graphics g)
		{
			if (_key_anim_transition < _key_anim_maxkeys && _cmpDst_Img != _cmpSrc_Img)
			{
				// On the first display after a load the source is null, so only the fading-in
				// destination is drawn.
				if (_cmpSrc_Img != null)
				{
					// Matrix33 is the alpha scale of the ColorMatrix; the other diagonal entries
					// are set to 1 in the constructor.
					clrMatrix.Matrix33 = 1.0f - ((float)_key_anim_transition / _key_anim_maxkeys);
					imgAttr.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
					g.DrawImage(_cmpSrc_Img, ClientRectangle, 0, 0, _cmpSrc_Img.Width, _cmpSrc_Img.Height, GraphicsUnit.Pixel, imgAttr);
				}
				clrMatrix.Matrix33 = ((float)_key_anim_transition / _key_anim_maxkeys);
				imgAttr.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				g.DrawImage(_cmpDst_Img, ClientRectangle, 0, 0, _cmpDst_Img.Width, _cmpDst_Img.Height, GraphicsUnit.Pixel, imgAttr);
				_key_anim_transition++;
			}
			else
				g.DrawImage(_cmpDst_Img, ClientRectangle);
		}
		#endregion

		#region Painting Menu
		/// <summary>
		/// Draws the 32 px translucent bar: title on the top half, drag message or "Image n sur m"
		/// on the bottom half. Y moves in while _showMenu is true and out when it is false; at
		/// frame 10 of 30 showing, Y = Height - (int)(32*10/30) = Height - 10, and hiding gives
		/// Height - 21.
		/// </summary>
		void PaintMenu(Graphics g)
		{
			int __menu_height = 32;
			int Y = 0;
			if (_key_anim_menu < _key_menu_maxkeys)
				_key_anim_menu += 2;
			if (_showMenu)
			{
				Y = ClientRectangle.Height - (int)(__menu_height * ((float)_key_anim_menu / _key_menu_maxkeys));
			}
			else
			{
				Y = ClientRectangle.Height - (int)(__menu_height * ((float)(_key_menu_maxkeys - _key_anim_menu) / _key_menu_maxkeys));
			}
			Brush BackBrush = new SolidBrush(Color.FromArgb(150, 0, 0, 0));
			Brush ForeBrush = new SolidBrush(Color.FromArgb(150, 255, 255, 255));
			Font boldFont = new Font(Font, FontStyle.Bold);
			g.FillRectangle(BackBrush, new Rectangle(0, Y, ClientRectangle.Width, __menu_height));
			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.NoWrap;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Far;
			Rectangle rc = new Rectangle(8, Y, ClientRectangle.Width - 16, __menu_height / 2);
			String str = _Collection.TitleDiaporama;
			g.DrawString(str, boldFont, ForeBrush, rc, sf);
			sf.LineAlignment = StringAlignment.Near;
			rc.Y += (__menu_height / 2);
			
			if (_StrDragDropTitle != "")
				str = _StrDragDropTitle;
			else
				str = _StrImgTitle;
			g.DrawString(str, Font, ForeBrush, rc, sf);
		}
		#endregion
		#endregion

		#region IHM

		/// <summary>
		/// Draws the loading bar until the collection reports the Ready flag, then either the
		/// images or the _StrOut message. It adds the info bar while it is shown or still
		/// animating, and always a 1 px border inside the client area.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			lock (this)
			{
				if ((_Collection.Status & SqlPCState.Ready) > 0)
				{
					if (_cmpDst_Img != null)
						PaintImages(e.Graphics);
					else
						PaintErrorProcess(e.Graphics);
				}
				else
				{
					PaintLoadingProcess(e.Graphics);
				}
			}
			// The constructor sets the menu counter above its maximum, so a hidden bar that has
			// finished sliding out is not painted.
			if (_showMenu || _key_anim_menu < _key_menu_maxkeys)
				PaintMenu(e.Graphics);
			Rectangle rc = ClientRectangle;
			rc.Height -= 1;
			rc.Width -= 1;
			e.Graphics.DrawRectangle(new Pen(SystemBrushes.ControlDark), rc);
		}

		/// <summary>
		/// Letterboxes an image into a new ARGB bitmap on a ControlDark background, keeping its
		/// aspect ratio, and returns null for a null image or a zero size. For 800x600 into 176x146
		/// the ratio is 1.333, which gives W = 176 and H = 132 centered at y = 7. For 600x800 the
		/// height 234 is too big, so H becomes 146, W becomes 109 and x becomes 33.
		/// </summary>
		public static Bitmap GetScaledImg(Image Img, int width, int height)
		{
			if (Img == null || width == 0 || height == 0) return null;
			Bitmap b = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(b);
			try
			{
				g.FillRectangle(SystemBrushes.ControlDark, new Rectangle(0, 0, width, height));
				if (Img != null)
				{
					float rapport = (float)Img.Width / (float)Img.Height;
					int W = width;
					int H = (int)(W / rapport);
					if (H > height)
					{
						H = height;
						W = (int)(H * rapport);
					}
					Rectangle dest = new Rectangle((width - W) / 2, (height - H) / 2, W, H);
					g.DrawImage(Img, dest);
				}
			}
			finally
			{
				g.Dispose();
			}
			return b;
		}

		/// <summary>
		/// Resets the displayed progress and the empty message, then hands the ID to the
		/// collection; the display updates later through the collection's LoadingProgress and
		/// LoadComplete callbacks.
		/// </summary>
		public void LoadCollection(long NoCollection)
		{
			_percent_load = 0;
			_StrOut = LoadPack.Translate("Aucune photo dans le diaporama !");
			_Collection.CollectionID = NoCollection;
		}

		/// <summary>
		/// The reported percentage is not used here: the animation timer moves _percent_load toward
		/// the collection's PercentageLoad one point per tick, and this call only queues a repaint
		/// on the main window's thread.
		/// </summary>
		private void _Collection_LoadingProgress(CollectionSqlPhotos Source, int PercentProgress)
		{
			WindowsManager.Manager.MainWindow.BeginInvoke(new InvokeInvalidate(Invalidate), new object[] { true });
		}
		
		/// <summary>
		/// Sets the error or empty message, and clears the position and current photo so the next
		/// positioning starts fresh from index 0 with no source image. The UI update is queued only
		/// when the main window exists and is visible; otherwise PositionCurrentPhoto is not called
		/// from here.
		/// </summary>
		private void _Collection_LoadComplete(CollectionSqlPhotos Source, Exception ex)
		{
			if (ex != null)
			{
				_StrOut = LoadPack.StringFormat("Erreur dans le chargement du diaporama ({0}) !", ex);
			}
			else if (_Collection.Length == 0)
			{
				_StrOut = LoadPack.Translate("Aucune photo dans le diaporama !");
			}
			_IndexPhoto = 0;
			_CurrentPhoto = null;
			Form form = WindowsManager.Manager.MainWindow;
			if (form != null && form.Visible)
				form.BeginInvoke(new StdDiaporamaUIUpdaterHander(LoadHaveBeenCompleted));
		}

		/// <summary>
		/// Runs on the UI thread; DiaporamaLoaded is raised only for a real collection (ID not 0).
		/// </summary>
		private void LoadHaveBeenCompleted()
		{
			PositionCurrentPhoto();
			if (DiaporamaLoaded_Event != null && NoDiaporama != 0)
				DiaporamaLoaded_Event(this);
		}
		#endregion

		#region Control...
		/// <summary>
		/// Wraps to 0 past the end; with 3 photos, index 2 becomes 3 and then 0.
		/// </summary>
		public void GoToNextPhoto()
		{
			_IndexPhoto++;
			if (_IndexPhoto >= _Collection.Length) _IndexPhoto = 0;
			PositionCurrentPhoto();
		}

		public void GoToPreviousPhoto()
		{
			// On an empty collection this gives -1, which PositionCurrentPhoto turns back into 0.
			_IndexPhoto--;
			if (_IndexPhoto < 0) _IndexPhoto = _Collection.Length - 1;
			PositionCurrentPhoto();
		}

		public void GoToPhoto(int Index)
		{
			_IndexPhoto = Index;
			if (_IndexPhoto < 0 || _IndexPhoto >= _Collection.Length) _IndexPhoto = 0;
			PositionCurrentPhoto();
		}

		public void ZoomOn(Image Img)
		{
			PhotoZoomForm f = new PhotoZoomForm(Img);
			f.Owner = FindForm();
			f.Show();
		}

		/// <summary>
		/// Makes the previous photo the fade source and the photo at the clamped index the
		/// destination, restarts the fade and rescales. An empty collection leaves a null
		/// destination, so OnPaint shows _StrOut, and the info text depends on IsModifiable. The
		/// title uses the photo's own Index + 1, not _IndexPhoto.
		/// </summary>
		public void PositionCurrentPhoto()
		{
			lock (_Collection)
			{
				_key_anim_transition = 0;
				if (_CurrentPhoto != null)
					_Source_Img = _CurrentPhoto.Photo;
				else
					_Source_Img = null;
				if (_IndexPhoto >= _Collection.Length || _IndexPhoto < 0)
					_IndexPhoto = 0;
				if (_IndexPhoto < _Collection.Length)
				{
					_CurrentPhoto = _Collection[_IndexPhoto];
					_StrImgTitle = LoadPack.StringFormat("Image {0} sur {1}", _CurrentPhoto.Index + 1, _Collection.Length);
					_Dest_Img = _CurrentPhoto.Photo;
				}
				else
				{
					if (IsModifiable)
						_StrImgTitle = LoadPack.Translate("Déposez une photo ici pour l'ajouter au diaporama !");
					else
						_StrImgTitle = LoadPack.Translate("Ce diaporama ne contient pas d'image.");
					_CurrentPhoto = null;
					_Dest_Img = null;
				}
				RecomputeImgs();
			}
		}
		#endregion


		#region SPC IHM Control Manager
		private SqlPhoto _SavePhoto = null;
		ColorMatrix clrMatrix;

		/// <summary>
		/// Construction
		/// </summary>
		public Diaporama()
		{
			// The control paints itself double-buffered. Resize redraw is off because
			// Diaporama_Resize rescales and the animation timer repaints.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, false);
			// Starting past the maximum keeps the info bar hidden and not animating until the
			// first MouseEnter.
			_key_anim_menu = _key_menu_maxkeys + 1;
			clrMatrix = new ColorMatrix();
			clrMatrix.Matrix00 = clrMatrix.Matrix11 = clrMatrix.Matrix22 = clrMatrix.Matrix44 = 1.0f;
			InitializeComponent();
			BorderStyle = BorderStyle.None;
			Resize += new EventHandler(Diaporama_Resize);
			// Event wiring must come before LoadCollection(0) so the collection's callbacks reach
			// this control from the first load.
			_Collection = new CollectionSqlPhotos();
			_Collection.LoadComplete += new SqlPhotosCollectionCompleteEventHandler(_Collection_LoadComplete);
			_Collection.LoadingProgress += new SqlPhotosCollectionLoadingEventHandler(_Collection_LoadingProgress);
			_Collection.SqlSauveEventHandler += new EventHandler<EventArgsSequencePhoto>(_Collection_SqlSauveEventHandler);
			LoadCollection(0);
			PositionCurrentPhoto();
			Disposed += new EventHandler(Diaporama_Disposed);
		}

		void Diaporama_Disposed(object sender, EventArgs e)
		{
			vTimerAnim.Stop();
		}

		/// <summary>
		/// Moves the displayed load percentage at most one point per tick toward the real value,
		/// and repaints while the counter conditions below hold.
		/// </summary>
		void vTimerAnim_Tick(object sender, EventArgs e)
		{
			if (_percent_load < _Collection.PercentageLoad)
				_percent_load++;
			if (_key_anim_menu <= _key_menu_maxkeys || _key_anim_transition <= _key_anim_maxkeys)
				Invalidate(true);
		}

		/// <summary>
		/// Resets the counter so the bar slides in; MouseLeave resets it the same way so the bar
		/// slides out.
		/// </summary>
		void Diaporama_MouseEnter(object sender, EventArgs e)
		{
			_showMenu = true;
			_key_anim_menu = 0;
		}

		void Diaporama_MouseLeave(object sender, EventArgs e)
		{
			_showMenu = false;
			_key_anim_menu = 0;
		}

		/// <summary>
		/// The photo is read under the lock, but the zoom window opens outside it.
		/// </summary>
		void Diaporama_DoubleClick(object sender, EventArgs e)
		{
			Image img = null;
			lock (this)
			{
				if (_CurrentPhoto != null)
					img = _CurrentPhoto.Photo;
			}
			if (img != null)
				ZoomOn(img);
		}

		/// <summary>
		/// Forwards the collection's save event to subscribers, then repositions so a saved change
		/// becomes visible.
		/// </summary>
		void _Collection_SqlSauveEventHandler(object sender, EventArgsSequencePhoto e)
		{
			if (DiaporamaSqlSauve_Event != null)
				DiaporamaSqlSauve_Event(sender, e);
			PositionCurrentPhoto();
		}

		void Diaporama_Resize(object sender, EventArgs e)
		{
			RecomputeImgs();
		}

		void Diaporama_MouseUp(object sender, MouseEventArgs e)
		{
			_bMouseDown = false;
		}

		/// <summary>
		/// A left press captures the current photo and starts a one-shot 250 ms timer. The drag-out
		/// only begins if the button is still held when it fires, because MouseUp clears
		/// _bMouseDown, so a plain click never starts a drag.
		/// </summary>
		void Diaporama_MouseDown(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) > 0)
			{
				_bMouseDown = true;
				_DragImg = null;
				if (_CurrentPhoto != null)
					_DragImg = _CurrentPhoto;
				System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer();
				Timer.Tick += new EventHandler(timer_dragOut_Tick);
				Timer.Interval = 250;
				Timer.Start();
			}
		}

		/// <summary>
		/// Each press creates its own timer, and it stops itself here on the first tick.
		/// </summary>
		void timer_dragOut_Tick(object sender, EventArgs e)
		{
			System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
			timer.Stop();
			if (_bMouseDown && _DragImg != null && _DragImg.Photo != null)
			{
				_bDragOut = true;
				// The temporary file is named from the photo ID, so dragging the same photo twice
				// writes to the same path.
				string tempFile = System.IO.Path.GetTempPath()+string.Format("photo-{0}.jpg", _DragImg.PhotoID);
				IMessage.MetierMsgAttachement.RetailImg(_DragImg.Photo, 0).Save(tempFile, ImageFormat.Jpeg);
				DragDropEffects effect = DragDropEffects.None;
				try
				{
					effect = DoDragDrop(
						new DataObject(DataFormats.FileDrop, new string[] { tempFile }),
						DragDropEffects.Move);
				}
				finally
				{
					// A refused drop deletes the temporary file. An accepted move leaves it for
					// the target, and _bDragOut is cleared even if the drag throws.
					if (effect == DragDropEffects.None)
						System.IO.File.Delete(tempFile);
					_bDragOut = false;
				}
			}
		}

		/// <summary>
		/// Advances only when playing, not paused, not dragging out and after the current fade has
		/// reached its last frame, and only for a loaded, ready, non-empty collection.
		/// </summary>
		void timer_Tick(object sender, EventArgs e)
		{
			lock (this)
			{
				if (_bPlay && !_bPause && !_bDragOut &&
					_key_anim_transition >= _key_anim_maxkeys)
				{
					if (_Collection._noCollection != 0 && ((_Collection.Status & SqlPCState.Ready) > 0) && _Collection.Length > 0)
					{
						GoToNextPhoto();
					}
				}
			}
		}

		/// <summary>
		/// Opening the menu pauses the slideshow until Collapse and snapshots the current photo
		/// into _SavePhoto, so Save and Delete act on the photo shown when the menu opened. Items
		/// are enabled from the collection state, and all editing items are hidden when the control
		/// is not modifiable.
		/// </summary>
		void vContextMenuStripSPC_Popup(object sender, EventArgs e)
		{
			_bPause = true;
			if (_bPlay)
				vMI_DiapoLecture.Text = LoadPack.Translate("&Arrêter le défilement");
			else
				vMI_DiapoLecture.Text = LoadPack.Translate("&Lecture du diaporama");
			if (_OnePhoto)
				vMIAddPhoto.Text = LoadPack.Translate("&Remplacer la photo...");
			else
				vMIAddPhoto.Text = LoadPack.Translate("A&jouter une photo...");
			lock (this)
			{
				_SavePhoto = _CurrentPhoto;
				if (_Collection.CollectionID > 0)
					vMIClearDiapo.Enabled = true;
				else
					vMIClearDiapo.Enabled = false;

				if (_Collection.Length == 0)
					vMI_DiapoLecture.Enabled = false;
				else
					vMI_DiapoLecture.Enabled = true;

				if (_SavePhoto != null)
				{
					vMISaveImg.Enabled = true;
					vMIDelPhoto.Enabled = true;
				}
				else
				{
					vMISaveImg.Enabled = false;
					vMIDelPhoto.Enabled = false;
				}
				if (NoDiaporama == 0) 
					vMILienDiapo.Enabled = false;
				else
					vMILienDiapo.Enabled = true;
			}
			if (IsModifiable)
			{
				vMILienDiapo.Visible = vMIDelPhoto.Visible = vMIAddPhoto.Visible = vMISep1.Visible = vMISep2.Visible =
					vMIClearDiapo.Visible = vMISaveImg.Visible = true;
			}
			else
			{
				vMILienDiapo.Visible = vMIDelPhoto.Visible = vMIAddPhoto.Visible = vMISep1.Visible = vMISep2.Visible =
					vMIClearDiapo.Visible = vMISaveImg.Visible = false;
			}
		}

		void vContextMenuStripSPC_Collapse(object sender, EventArgs e)
		{
			_bPause = false;
		}

		void lectureDuDiaporamaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_bPlay = !_bPlay;
		}

		/// <summary>
		/// The slideshow is paused during the dialog and resumed in finally, whether the save
		/// succeeds or throws.
		/// </summary>
		void enregistrerLimageSousToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				_bPause = true;
				if (_SavePhoto != null && _SavePhoto.Photo != null)
				{
					SaveFileDialog save = new SaveFileDialog();
					save.AddExtension = true;
					save.RestoreDirectory = true;
					save.FileName = "photo-" + _SavePhoto.PhotoID.ToString() + ".jpg";
					save.CheckPathExists = true;
					save.DefaultExt = ".jpg";
					save.Filter = "Image JPEG|*.jpg";
					save.FilterIndex = 0;
					save.OverwritePrompt = true;
					save.Title = LoadPack.Translate("Enregistrer cette photo sous...");
					if (save.ShowDialog() == DialogResult.OK)
						IMessage.MetierMsgAttachement.RetailImg(_SavePhoto.Photo, 0).Save(save.FileName, ImageFormat.Jpeg);
				}
			}
			finally
			{
				_bPause = false;
			}
		}

		/// <summary>
		/// In one-photo mode the current photo is passed as the one to replace; if there is none, p
		/// stays null and the file is added.
		/// </summary>
		void vMIAddPhoto_Click(object sender, EventArgs e)
		{
			OpenFileDialog f = new OpenFileDialog();
			f.Title = LoadPack.Translate("Ajouter une image au diaporama...");

			SqlPhoto p=null;
			if(_OnePhoto) 
			{
				p = _CurrentPhoto;
				f.Title = LoadPack.Translate("Remplacer l'image par...");
			}

			f.RestoreDirectory = true;
			f.Multiselect = false;
			f.AddExtension = true;
			f.CheckPathExists = true;
			f.DefaultExt = ".jpg";
			f.Filter = "Image JPEG|*.jpg|Image BitMaP|*.bmp|Image PNG|*.png|Image GIF|*.gif";
			f.FilterIndex = 0;
			if (f.ShowDialog() == DialogResult.OK)
			{
				SavePhotoAsync(LoadImageFromFile(f.FileName), p); 
			}
		}

		/// <summary>
		/// Deletion runs as a Traitment carrying the photo in ContextData;
		/// DeletePhotoTraitment_TraitmentProc reads it back from there.
		/// </summary>
		void vMIDelPhoto_Click(object sender, EventArgs e)
		{
			if (_SavePhoto != null && _SavePhoto.Photo != null)
			{
				if (MessageBox.Show(
					LoadPack.Translate("Souhaitez-vous réellement effacer cette photo du diaporama ?"),
					LoadPack.Translate("Attention!"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
				{
					Traitment trait = new Traitment();
					trait.Title = LoadPack.Translate("Suppression de l'image...");
					trait.ContextData = _SavePhoto;
					trait.TraitmentProc += new Traitment.TraitmentEventHandler(DeletePhotoTraitment_TraitmentProc);
					trait.GraphicProc += new Traitment.TraitmentEventHandler(DeletePhotoTraitment_GraphicProc);
					trait.BeginExecute(FindForm());
				}
			}
		}

		/// <summary>
		/// Reloads the same collection ID so the display reflects the deletion.
		/// </summary>
		void DeletePhotoTraitment_GraphicProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			LoadCollection(_Collection.CollectionID);
		}

		void DeletePhotoTraitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			_Collection.DeletePhoto(Source, (SqlPhoto)((ProgressTraitment)Source).ContextData);
		}

		void vMIClearDiapo_Click(object sender, EventArgs e)
		{
			// Destruction du diaporama
			if (MessageBox.Show(
				LoadPack.Translate("Vous êtes sur le point d'effacer toutes les photos du diaporama. Etes-vous sûr de vouloir continuer ?"),
				LoadPack.Translate("Attention!"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				Traitment trait = new Traitment();
				trait.Title = LoadPack.Translate("Suppression de toutes les photos du diaporama...");
				trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					_Collection.DestroyCollection(Source);
				};
				// Only on success: the control switches to collection 0, and DiaporamaBinded lets
				// the owner record that the record no longer has a slideshow.
				trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
				{
					if (Error == null)
					{
						LoadCollection(0);
						if (DiaporamaBinded_Event != null) DiaporamaBinded_Event(this);
					}
				};
				trait.BeginExecute(FindForm());

			}
		}

		void vMILienDiapo_Click(object sender, EventArgs e)
		{
			// Suppression du lien
			if (MessageBox.Show(
				LoadPack.Translate("Vous êtes sur le point d'effacer le lien avec l'enregistrement. Etes-vous sûr de vouloir continuer ?"),
				LoadPack.Translate("Attention!"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				Traitment trait = new Traitment();
				trait.Title = LoadPack.Translate("Suppression du lien du diaporama...");
				trait.TraitmentProc += new Traitment.TraitmentEventHandler(DestroyLienDiapTraitment_TraitmentProc);
				trait.GraphicProc += new Traitment.TraitmentEventHandler(DestroyLienDiapTraitment_GraphicProc);
				trait.BeginExecute(FindForm());
			}
		}

		void DestroyLienDiapTraitment_GraphicProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			LoadCollection(0);
			if (DiaporamaBinded_Event != null)
				DiaporamaBinded_Event(this);
		}

		/// <summary>
		/// NoDiaporama is reset to 0, which reloads an empty collection, before the binding handler
		/// supplies the Instruction and before SupprimerLien runs, and only when a handler is
		/// attached. With no handler, SupprimerLien gets a null instruction and the ID is left as
		/// it was.
		/// </summary>
		void DestroyLienDiapTraitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			Instruction instr = null;
			if (DiaporamaBinding_Event != null)
			{
				NoDiaporama = 0;
				DiaporamaBinding_Event(this, out instr);
			}
			_Collection.SupprimerLien(Source, instr);
		}

		#endregion

		#region Drag &Drop Methods
		/// <summary>
		/// Undoes the drag-over state. If DragEnter previewed a dropped image, the destination no
		/// longer matches the current photo, so source and destination are swapped back and the
		/// fade replays toward the real photo. With no current photo the swap always happens.
		/// </summary>
		private void EndDragDrop()
		{
			_bPause = false;
			_StrDragDropTitle = "";
			_showMenu = false;
			_key_anim_menu = 0;
			if (_CurrentPhoto == null || (_Dest_Img != _CurrentPhoto.Photo))
			{
				Image t = _Source_Img;
				_Source_Img = _Dest_Img;
				_Dest_Img = t;
				RecomputeImgs();
				_key_anim_transition = 0;
			}
		}

		private Image LoadImageFromFile(string Filename)
		{
			// The file-loaded image is disposed after RetailImg produces the result, which
			// releases the file lock Image.FromFile holds.
			using (Image i = Image.FromFile(Filename))
				return IMessage.MetierMsgAttachement.RetailImg(i, 2048);
		}

		/// <summary>
		/// Accepts only a copy-capable drag of exactly one file path. Any failure, such as a
		/// non-image file, is swallowed and gives null, so callers treat it as an incompatible
		/// photo.
		/// </summary>
		private Image GetImageFromDragDrop(DragEventArgs e, out string FilenameSent)
		{
			Image img = null;
			FilenameSent = "";
			try
			{
				if ((e.AllowedEffect & DragDropEffects.Copy) > 0)
				{
					Array array = e.Data.GetData("FileDrop") as Array;
					if (array != null && array.Length == 1)
						if (array.GetValue(0) is String)
						{
							FilenameSent = ((string[])array)[0];
							img = LoadImageFromFile(FilenameSent);
						}
				}
			}
			catch { }
			return img;
		}

		/// <summary>
		/// An existing slideshow gets an add or a replace job; otherwise a create job is started.
		/// Its BeginExecute passes the default title and the image, which
		/// CreateNewTraitment_TraitmentProc reads back from ContextDatas as an object array in that
		/// order. Exceptions raised while starting the job are logged, not rethrown.
		/// </summary>
		public void SavePhotoAsync(Image Photo, SqlPhoto photo_to_replace)
		{
			try
			{

				if ((_Collection.Status & SqlPCState.DiaporamaExist) > 0)
				{
					Traitment trait = new Traitment();
					if (photo_to_replace != null)
					{
						trait.Title = LoadPack.Translate("Remplacement de la photo du diaporama...");
						trait.ContextReturnData = photo_to_replace;
						trait.TraitmentProc += new Traitment.TraitmentEventHandler(ReplacePhotoTraitment_TraitmentProc);
					}
					else
					{
						trait.Title = LoadPack.Translate("Ajout de la photo au diaporama...");
						trait.TraitmentProc += new Traitment.TraitmentEventHandler(AddPhotoTraitment_TraitmentProc);
					}
					trait.ContextData = Photo;
					trait.GraphicProc += new Traitment.TraitmentEventHandler(AddPhotoTraitment_GraphicProc);
					trait.BeginExecute(FindForm());
				}
				else
				{
					Traitment trait = new Traitment();
					trait.Title = LoadPack.Translate("Création du diaporama...");
					trait.TraitmentProc += new Traitment.TraitmentEventHandler(CreateNewTraitment_TraitmentProc);
					trait.GraphicProc += new Traitment.TraitmentEventHandler(CreateNewTraitment_GraphicProc);
					trait.BeginExecute(FindForm(),_titleDefaultNameDiaporama, Photo);
				}
			}
			catch (Exception ex)
			{
				RensarenLogs.logs.AddEntry(LogType.Error, ex);
			}
		}

		/// <summary>
		/// Shared by add and replace: both jump to the last index before repositioning.
		/// </summary>
		void AddPhotoTraitment_GraphicProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			_IndexPhoto = _Collection.Length - 1;
			PositionCurrentPhoto();
		}

		/// <summary>
		/// DiaporamaBinded lets the owner store the newly created collection number before the view
		/// moves to the last photo.
		/// </summary>
		void CreateNewTraitment_GraphicProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			if (DiaporamaBinded_Event != null)
				DiaporamaBinded_Event(this);
			_IndexPhoto = _Collection.Length - 1;
			PositionCurrentPhoto();
		}

		/// <summary>
		/// The drag-over preview is undone first, even when the drop is then refused because the
		/// control is not modifiable or the drag is this control's own drag-out. The file is loaded
		/// again here rather than reusing the preview image.
		/// </summary>
		void Diaporama_DragDrop(object sender, DragEventArgs e)
		{
			EndDragDrop();
			if (!IsModifiable || _bDragOut) return;
			string Filename;
			Image img = GetImageFromDragDrop(e, out Filename);
			if (img != null)
			{
				if (_OnePhoto)
				{
					SqlPhoto p = _CurrentPhoto;
					if (p != null)
						SavePhotoAsync(img, p);
					else
						SavePhotoAsync(img, null);
				}
				else
					SavePhotoAsync(img, null);
			}
		}

		/// <summary>
		/// The binding handler, when attached, supplies the Instruction for linking the new
		/// collection; without one, CreateNew gets null.
		/// </summary>
		void CreateNewTraitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			Instruction instr = null;
			if (DiaporamaBinding_Event != null)
			{
				DiaporamaBinding_Event(this, out instr);
			}
			_Collection.CreateNew(Source, (string)((object[])Source.ContextDatas)[0], (Image)((object[])Source.ContextDatas)[1], instr);
		}

		void AddPhotoTraitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			_Collection.AddPhoto(Source, (Image)((ProgressTraitment)Source).ContextData);
		}

		void ReplacePhotoTraitment_TraitmentProc(DesignProgress.Traitment Source, ProgressStats Stats)
		{
			_Collection.ReplacePhoto(Source, (SqlPhoto)((ProgressTraitment)Source).ContextReturnData, (Image)((ProgressTraitment)Source).ContextData);
		}

		/// <summary>
		/// The effect starts as None so the drop is refused unless a valid image is found. A valid
		/// image becomes the fade destination as a preview, which EndDragDrop later reverts.
		/// </summary>
		void Diaporama_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			_bPause = true;
			_showMenu = true;
			_key_anim_menu = 0;
			if (_bDragOut)
			{
				_StrDragDropTitle = LoadPack.Translate("Déplacer cette image vers...");
				return;
			}
			if (!IsModifiable)
			{
				_StrDragDropTitle = LoadPack.Translate("Ce diaporama n'est pas modifiable!");
				return;
			}
			string Filename;
			Image newImg = GetImageFromDragDrop(e, out Filename);
			if (newImg != null)
			{
				if (_OnePhoto)
					_StrDragDropTitle = LoadPack.StringFormat(
						"Remplace par {0} ({1} x {2})", 
						System.IO.Path.GetFileName(Filename), newImg.Width, newImg.Height);
				else
					_StrDragDropTitle = LoadPack.StringFormat(
						"Ajoute {0} ({1} x {2})", 
						System.IO.Path.GetFileName(Filename), newImg.Width, newImg.Height);
				e.Effect = DragDropEffects.Copy;
				_Source_Img = _Dest_Img;
				_Dest_Img = newImg;
				RecomputeImgs();
				_key_anim_transition = 0;
			}
			else
			{
				_StrDragDropTitle = LoadPack.StringFormat("Photo incompatible!", System.IO.Path.GetFileName(Filename));

			}
		}

		void Diaporama_DragLeave(object sender, EventArgs e)
		{
			EndDragDrop();
		}
		#endregion

		#region Misc Methods

		/// <summary>
		/// Null, empty or "%nil%" all mean collection 0. The same number as the current ID does not
		/// reload, and a non-numeric string makes Convert.ToInt64 throw.
		/// </summary>
		public void SetNoDiaporama(string NoDiaporama)
		{
			if (NoDiaporama != null && NoDiaporama != "" && NoDiaporama != "%nil%")
			{
				if (NoDiaporama != this.NoDiaporama.ToString())
					this.NoDiaporama = Convert.ToInt64(NoDiaporama);
			}
			else
				this.NoDiaporama = 0;
		}

		/// <summary>
		/// Inverse of SetNoDiaporama: ID 0 is written as "%nil%".
		/// </summary>
		public string GetNoDiaporama()
		{
			if (NoDiaporama == 0)
				return "%nil%";
			else
				return NoDiaporama.ToString();
		}

		public void SetReference(string No_Reference)
		{
			_Collection.SetReference(No_Reference);
		}

		/// <summary>
		/// Destroys this control's collection, then rebuilds it from the other control's photos:
		/// the first photo creates a collection with the other title, and the rest are appended. An
		/// empty source leaves this control with no collection. The collection stays locked
		/// throughout, and DiaporamaBinded is queued onto this control's thread.
		/// </summary>
		public void ClonePhoto(Traitment Source, Diaporama Diaporama)
		{
			lock (_Collection)
			{
				_Collection.DestroyCollection(Source);
				LoadCollection(0);
				int i = 0;
				foreach (SqlPhoto s in Diaporama._Collection)
				{
					if (i == 0)
						_Collection.CreateNew(Source, Diaporama.TitleDiaporama, (Image)s.Photo, null);
					else
						_Collection.AddPhoto(Source, (Image)s.Photo);
					i++;
				}
				BeginInvoke((System.Threading.ThreadStart)delegate { if (DiaporamaBinded_Event != null) DiaporamaBinded_Event(this); });
			}
		}


		#endregion

	}
}
