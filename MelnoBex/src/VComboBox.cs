/*
 * An owner-drawn combo box that paints its items in alternating row colours, with a framed
 * highlight for the selected or hot item, and takes those colours from the current user's theme
 * each time it becomes visible. Every text change is forwarded as DataChanged. A selection change
 * forces a TextChanged when the platform did not raise one. An empty list gets a placeholder item
 * on drop-down, and that item clears the list again once it has been drawn.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using LoadResources;

namespace MelnoBex
{
	public class VComboBox : System.Windows.Forms.ComboBox,IHotModifiableCtrl,TemplateObjet.IUpdateIU
	{
		#region variables
		private Color ColorSelectContour=SystemColors.Highlight;
		private Color Backligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255))) ;
		private Color Foreligne1 = System.Drawing.SystemColors.WindowText ;
		private Color Backligne2 = System.Drawing.SystemColors.Window ;
		private Color Foreligne2 = System.Drawing.SystemColors.WindowText ;
		private bool UneLigneSur2 = true ;
		#endregion
		#region Event Handler
		/// <summary>
		/// Backing delegate; the accessors are synchronized so that concurrent subscribe and
		/// unsubscribe calls on the same instance do not lose handlers.
		/// </summary>
		private System.EventHandler _DataChanged;	
		[Category("Rensaren Event")]
		[Description("Evénement produit lorsque la valeur principale du contrôle change")]
		[Browsable(true)]
		public event System.EventHandler DataChanged {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				_DataChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				_DataChanged -= value;
			}
		}
		#endregion
		public void SelectToCorrect()
		{
		}
		/// <summary>
		/// Evenement DataChanged
		/// </summary>
		public void OnDataChanged()
		{
			if (_DataChanged!=null)
			{
				_DataChanged(this,EventArgs.Empty);
			}
		}
		#region ColorLigne
		[Description("Couleur de fond de la 1er ligne du browse"),Browsable(true),Category("Couleurs lignes")]
		public virtual System.Drawing.Color BackColor_ligne1 {
			get {
				return Backligne1;
			}
			set {
				Backligne1 = value;
			}
		}
		
		[Browsable(true),Description("Couleur d'écriture de la 1er ligne du browse"),Category("Couleurs lignes")]
		public virtual System.Drawing.Color ForeColor_ligne1 {
			get {
				return Foreligne1;
			}
			set {
				Foreligne1 = value;
			}
		}
		
		[Category("Couleurs lignes"),Description("Couleur de fond de la 2eme ligne du browse"),Browsable(true)]
		public virtual System.Drawing.Color BackColor_ligne2 {
			get {
				return Backligne2;
			}
			set {
				Backligne2 = value;
			}
		}
		
		[Description("Couleur d'écriture de la 2eme ligne du browse"),Category("Couleurs lignes"),Browsable(true)]
		public virtual System.Drawing.Color ForeColor_ligne2 {
			get {
				return Foreligne2;
			}
			set {
				Foreligne2 = value;
			}
		}
		#endregion
		#region properties
		[Category("Couleurs lignes"),Description("Active une ligne de couleur sur 2"),Browsable(true),DefaultValue(true)]
		public virtual bool UneLigneSur_2 {
			get {
				return UneLigneSur2;
			}
			set {
				UneLigneSur2 = value;
			}
		}
		#endregion

		#region constructeur
		public VComboBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			InitializeComponent();
			this.TextChanged += new EventHandler(VComboBox_TextChanged);

		}
        #endregion
        #region evenements


        /// <summary>
        /// Text as of the last TextChanged, used to detect a selection change that was not followed
        /// by TextChanged.
        /// </summary>
        private string _TexteSignale;

        private void VComboBox_TextChanged(object sender, EventArgs e)
        {
            _TexteSignale = Text;

            if (_DataChanged != null) { _DataChanged(this, EventArgs.Empty); }

        }

        /// <summary>
        /// A pick in a drop-down list that has its window changes its text: Windows raises
        /// TextChanged then, Mono does not, so it is raised here when the text is not the one last
        /// reported.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // When TextChanged already fired for this pick, _TexteSignale equals Text and nothing
            // is raised a second time; before the handle exists no text change is forced.
            if (IsHandleCreated && Text != _TexteSignale)
                OnTextChanged(EventArgs.Empty);
        }

        #endregion
        #region Windows Form Designer generated code

        private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.VisibleChanged += new System.EventHandler(this.VComboBox_VisibleChanged);
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.VComboBox_DrawItem);
			this.DropDown += new System.EventHandler(this.VComboBox_DropDown);
			this.ResumeLayout(false);

		}
		#endregion
		private void VComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Index is -1 when the box draws with no item selected; such calls, and indexes past
			// the end of the list, draw nothing.
			if (e.Index<0 || e.Index>=((ComboBox)sender).Items.Count)
			{
				return;
			}

			Brush BackBrush;Brush ForeBrush;
			#region couleur de ligne
			if (this.UneLigneSur_2)
			{
				
				if ((e.Index & 0x1) == 0)
				{
					BackBrush=new SolidBrush(BackColor_ligne1);
					ForeBrush=new SolidBrush(ForeColor_ligne1);
				}
				else
				{
					BackBrush=new SolidBrush(BackColor_ligne2);
					ForeBrush=new SolidBrush(ForeColor_ligne2);
				}
			}
			else
			{
				BackBrush=new SolidBrush(e.BackColor);
				ForeBrush=new SolidBrush(e.ForeColor);
			}

			#endregion
			Pen pn;
			// Selected or hot items replace the row brush with a fill derived from
			// ColorSelectContour by utilitaires.Drawsplus.HLSSelect, then get an outline in
			// ColorSelectContour itself.
			if ((e.State & (DrawItemState.HotLight|DrawItemState.Selected)) !=0)
			{
				BackBrush=new SolidBrush(utilitaires.Drawsplus.HLSSelect(this.ColorSelectContour));
				e.Graphics.FillRectangle(BackBrush, e.Bounds);
				 pn=new Pen(ColorSelectContour);
				// Width and height are reduced by one because DrawRectangle draws one pixel past
				// them; a 100x20 item gets its frame at x 0 to 99 and y 0 to 19.
				e.Graphics.DrawRectangle(pn,e.Bounds.Left,e.Bounds.Top,e.Bounds.Width-1,e.Bounds.Height-1) ;	
			}
			else
			{
				
				e.Graphics.FillRectangle(BackBrush, e.Bounds);
			}
			
			StringFormat strf=new StringFormat();
			strf.Trimming=StringTrimming.EllipsisCharacter ;
			strf.FormatFlags =StringFormatFlags.FitBlackBox |  StringFormatFlags.NoWrap  ;
			strf.LineAlignment = StringAlignment.Center  ;
			// Text stays on a single line, is trimmed with an ellipsis and is centred vertically;
			// an ampersand in the item text underlines the next character instead of being
			// printed.
			strf.HotkeyPrefix =   System.Drawing.Text.HotkeyPrefix.Show ;
			if (((ComboBox)sender).Items.Count>0)
			{
				
				e.Graphics.DrawString(((ComboBox)sender).GetItemText(((ComboBox)sender).Items[e.Index]) , e.Font, ForeBrush, (Rectangle)e.Bounds, strf);	
			}
			// The placeholder added by VComboBox_DropDown is removed as soon as it is painted, so
			// it is shown once and then leaves the list empty again.
			if (((ComboBox)sender).Items[e.Index].ToString()==LoadPack.Translate("Aucun résultat"))
			{
				((ComboBox)sender).Items.Clear() ;
			}
		}

		private void VComboBox_DropDown(object sender, System.EventArgs e)
		{
			// An empty drop-down gets one placeholder item from LoadPack.Translate, so the list
			// shows a message rather than nothing.
			if (((ComboBox) sender).Items.Count == 0)
			{
				((ComboBox) sender).Items.Add(LoadPack.Translate("Aucun résultat"));
			}
			if (!this.ClientRectangle.Contains(Cursor.Position))
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#region ColorLigne2
		/// <summary>
		/// Returns true only on a read where Visible has turned true since the previous read, and
		/// caches the new value. A later read with no change returns false, so the theme refresh in
		/// VComboBox_VisibleChanged runs once each time the box is shown.
		/// </summary>
		protected bool TagVisible
		{
			get
			{
				if (_TagVisible != Visible)
				{
					_TagVisible = Visible;
					return Visible;
				}
				return false;
			}
		}
        #endregion
		private void VComboBox_VisibleChanged(object sender, System.EventArgs e)
		{
            if (TagVisible) { this.UpdateIU(); }
		}
		public virtual void UpdateIU()
		{
			// In design mode the colours set in the designer are left alone.
			if (Parametre.Params.DesignMode) { return; }

			this.BackColor_ligne1 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1;
			this.BackColor_ligne2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2;
			this.UneLigneSur_2 = Parametre.CurrentUser.Params.Theme.ParamsUneligneSur2;
			this.ColorSelectContour = Parametre.CurrentUser.Params.Theme.ParamsCouleurSelect;
            // Both row text colours and the control's own ForeColor use the same theme writing
            // colour.
            this.ForeColor_ligne1 = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            this.ForeColor_ligne2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            this.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
        }
        private bool _TagVisible;
    }}
