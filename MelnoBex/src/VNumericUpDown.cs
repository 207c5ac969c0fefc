/*
 * A numeric spin box built from a borderless VTextBox and two BoutonUpDown buttons, with the
 * control painting its own border around them. The value is a decimal clamped to Minimum..Maximum
 * on each assignment. Each real change rewrites the text through _IFormat and raises ValueChanged,
 * and a handler added in the constructor turns that into DataChanged. Input comes from typed text
 * (parsed by the Validating/Validated handlers), from the Up/Down keys, or from pressing a button,
 * which starts a timer that repeats the step at a growing rate. ReSize places the children
 * according to UpDownAlign, RightToLeft, SansBordure and UpDownSens, and runs again on every size
 * change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.Globalization;
using System.Threading;
using utilitaires;

namespace MelnoBex
{
	/// <summary>
	/// Description résumée de VNumericUpDown.
	/// </summary>
	///
	public class VNumericUpDown : System.Windows.Forms.UserControl,IHotModifiableCtrl,TemplateObjet.IUpdateIU
	{
		#region Docs
		/*---------------------------------------------------------------------------------------
		 *
		 * 	Properties :
		 *
		 *		+ void SelectToCorrect() ;
		 * 		+ event EventHandler DataChanged ;
		 *
		 * 		+ bool SansBordure;
		 * 		+ bool ThousandsSeparator {get, set} ;
		 * 		+ decimal Increment {get;set;}
		 *
		 * 		+ Cursor Cursor {get, set} ;
		 * 		+ Color ForeColor {get, set} ;
		 * 		+ Color BackColor {get, set} ;
		 * 		+ HorizontalAlignment TextAlign {get, set} ;
		 *
		 * 		+ event EventHandler ValueChanged ;
		 * 		+ event EventHandler TextAlignChanged ;
		 *
		 * 		+  decimal Maximum {get, set} ;
		 *		+ decimal Minimum {get, set} ;
		 *
		 * 		+ decimal Value {get, set} ;
		 * 		+ double ValueDouble{get;set;}
		 * 		+ public int ValueInt{get;set;}
		 *
		 *		+ LeftRightAlignment UpDownAlign		// For VNumericUpDown only, not for VMoneyTextBox
		 * 												// the spinner (up-down) controls can be displayed on the left or right of the control.
		 * 		+ VerHorAlignment UpDownSens
		 *
		 * 		+ int DecimalPlaces {get, set} ;
		 *
		 * 		+ bool ActionFleche
		 * 		+ event EventHandler EventInc ;
		 *		+ event EventHandler EventDec ;
		 *
		 * 	Metods :
		 *
		 *     + void OnDataChanged() ;
		 *
		 *     + virtual void SelectAll() ;
		 *     + int SelectionStart {get, set} ;
		 *     + int SelectionLength {get, set} ;
		 *
		 * 		+ void UpdateIU() ;
		 *
		 *---------------------------------------------------------------------------------------*/
		#endregion

		#region Signe IHotModifiableCtrl
		/// <summary>
		/// Event "Données changées"
		/// </summary>
		[
		Description("Evénement produit lorsque la valeur principale du contrôle change"),
		Category("Rensaren Event"),
		Browsable(true)
		]
		public event EventHandler DataChanged ;
		public void SelectToCorrect()
		{
		}


		/// <summary>
		/// Raises DataChanged with empty arguments, the same way the internal ValueChanged handler
		/// does, so callers can signal a data change without altering Value.
		/// </summary>
		public void OnDataChanged()
		{
			if ( DataChanged != null )
			{
				DataChanged( this, EventArgs.Empty) ;
			}
		}
		#endregion

		/// <summary>
		/// Width in pixels of one spin button, used throughout ReSize; in horizontal mode the two
		/// buttons together take 2 * _Larguer.
		/// </summary>
		private int _Larguer = 15;
		// Avec ou sans bordure
		private bool _SansBordure;
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("VNumericUpDown")]
		[System.ComponentModel.Description("Dessine le control sans bordure")]
		[System.ComponentModel.DefaultValue(false)]
		public bool SansBordure {
			get {return _SansBordure;}
			set
			{
				_SansBordure = value ;
				// Only repaints, so OnPaint draws or omits the border; the child bounds, which
				// also depend on this flag, are computed by ReSize on the next size or alignment
				// change.
				Invalidate();
			}
		}
		private bool _ThousandsSeparator = true ;
		/// <summary>
		/// Définit si la valeur doit être afficher (défaut) avec ou sans le carctère séparateur des milliers
		/// </summary>
		[
		Category("Données"),
		Description("Séparateur des milliers"),
		Browsable(true),
		DefaultValue(true)
		]
		public bool ThousandsSeparator
		{
			get
			{
				return _ThousandsSeparator;
			}
			set
			{
				if ( _ThousandsSeparator != value )
				{
					_ThousandsSeparator = value ;
					// Rewrites the displayed text at once from the stored value; Value itself is
					// untouched.
					_IFormat() ;
				}
			}
		}


		/// <summary>
		/// Step added or subtracted by _Inc and _Dec, whether triggered by a button, the repeat
		/// timer or an arrow key.
		/// </summary>
		private decimal _Increment = new Decimal(1) ;
		[
		Category("Données"),
		Description("Pas"),
		Browsable(true),
		DefaultValue(typeof(decimal),"1")
		]
		public virtual decimal Increment
		{
			get {return _Increment ;}
			set {_Increment = value ;}
		}

		private int _DecimalPlaces = 0 ;
		/// <summary>
		/// Défini le nombre de caractères après la virgule devant être affiché
		/// </summary>
		[
		Category("Données"),
		Description("Chiffre après la virgule"),
		Browsable(true),
		DefaultValue(0)
		]
		public virtual int DecimalPlaces
		{
			get {return _DecimalPlaces;}
			set
			{
				if ( _DecimalPlaces != value )
				{
					_DecimalPlaces = value ;
					// DecimalPlaces becomes the precision of the "n" format in _IFormat, e.g. 2
					// gives "{0:n2}". Only the text is rounded, but Validated parses that text
					// back, so after validation the rounded figure becomes Value.
					_IFormat() ;
				}
			}
		}
		#region Changement de couleur
		/*---------------------------------------------------------------------------------------
		 * 	Changement de couleur : "Hérites" des controls standard
		 *---------------------------------------------------------------------------------------*/
		#region Cursor
		/// <summary>
		/// Curseur graphique associé au contrôle.
		/// </summary>
		[
		Category("Apparence"),
		Description("Curseur"),
		Browsable(true)
		]
		public new Cursor Cursor
		{
			get { return base.Cursor; }
			set
			{
				base.Cursor = value;
				// Forwarded because the inner text box covers most of the surface; otherwise the
				// cursor would show only over the border and buttons.
				vTextBox1.Cursor = value ;
			}
		}
		#endregion
		#region ForeColor
		/// <summary>
		/// Couleur d'écriture
		/// </summary>
		[
		Category("Apparence"),
		Description("Couleur d'écriture"),
		Browsable(true)
		]
		public new Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				vTextBox1.ForeColor = value;
			}
		}
		#endregion
		#region BackColor
		/// <summary>
		/// Couleur de fond
		/// </summary>
		[
		Category("Apparence"),
		Description("Couleur de fond"),
		Browsable(true)
		]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				// BackColor also feeds OnPaint, which clears the whole surface with it before
				// drawing the border.
				vTextBox1.BackColor  = value;
			}
		}
		#endregion
		#region TextAlign
		[
		Category("Apparence"),
		Description("Alignement du texte"),
		Browsable(true),
		DefaultValue(HorizontalAlignment.Left)
		]
		public HorizontalAlignment TextAlign
		{
			get {return vTextBox1.TextAlign;}
			set
			{
				if ( vTextBox1.TextAlign != value)
				{
					vTextBox1.TextAlign = value ;
					// Raised only when the alignment really changes, since the outer check skips
					// equal values.
					if ( TextAlignChanged != null )
					{
						TextAlignChanged( this, EventArgs.Empty) ;
					}
				}
			}
		}
		#endregion
        #endregion

		#region Events
		#region	ValueChanged
		[
		Category("Divers"),
		Description("A chaque changement de valeur"),
		Browsable(true)
		]
		public event EventHandler ValueChanged ;
		#endregion
		#region TextAlignChanged
		[
		Category("Divers"),
		Description("A chaque changement de l'alignement"),
		Browsable(true)
		]
		public event EventHandler TextAlignChanged ;
		#endregion
		#endregion
		#region Value
		#region	Maximum & Minimum
		[
		Category("Données"),
		Description("Maximum"),
		Browsable(true),
		DefaultValue(typeof(decimal),"100")
		]
		public virtual decimal Maximum
		{
			get {return _Maximum ;}
			// Changing the bounds does not reclamp the current Value; they take effect at the next
			// Value assignment.
			set {_Maximum = value ;}
		}
		private decimal _Maximum = new decimal(100) ;
		[
		Category("Données"),
		Description("Minimum"),
		Browsable(true),
		DefaultValue(typeof(decimal),"0")
		]
		public virtual decimal Minimum
		{
			get {return _Minimum ;}
			set {_Minimum = value ;}
		}
		private decimal _Minimum ;
		#endregion
		#region Valeur
		// Valeur du ctl

		private decimal _Ivalue = 0;
		[
		Category("Données"),
		Description("Valeur"),
		Browsable(true),
		DefaultValue(typeof(decimal),"0")
		]
		public virtual decimal Value
		{
			get {return _Ivalue;}
			set
			{
				// Clamping also reformats, because when _Ivalue already equals the bound the
				// change branch below is skipped. Example: Maximum 100, Value 100, user types
				// "150": value becomes 100, nothing changes, but this call still puts "100" back
				// in the box. _IsValidating is cleared to flag that the typed text was not taken
				// as is.
				if ( value > _Maximum )
				{
					value = _Maximum ;
					_IsValidating = false ;
					_IFormat() ;
				}
				if ( value < _Minimum )
				{
					value = _Minimum ;
					_IsValidating = false ;
					_IFormat() ;
				}
				// Only a real change stores the value, rewrites the text and raises ValueChanged;
				// assigning the current value does nothing here.
				if ( _Ivalue != value )
				{
					_Ivalue = value ;
					_IFormat() ;
					if ( ValueChanged != null )
					{
						ValueChanged( this,new EventArgs()) ;
					}
				}
			}
		}
		[
		DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public double ValueDouble
		{
			get
			{
				return Convert.ToDouble(Value) ;
			}
			set
			{
				// Convert.ToDecimal throws OverflowException for a double outside the decimal
				// range or for NaN.
				Value = Convert.ToDecimal(value) ;
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden)
		]
		public int ValueInt
		{
			get
			{
				// Truncates toward zero: 3.7 gives 3, -3.7 gives -3; Convert.ToInt32 throws
				// OverflowException outside the int range.
				return Convert.ToInt32(Math.Truncate(Value)) ;
			}
			set
			{
				Value = Convert.ToDecimal(value) ;
			}
		}
		#endregion
		#endregion

		#region Position
		private LeftRightAlignment _UpDownAlign = LeftRightAlignment.Right;
		/// <summary>
		/// Position des boutons Up/Down
		/// </summary>
		[
		Category("Apparence"),
		Description("Position des ascenseurs"),
		Browsable(true),
		DefaultValue(LeftRightAlignment.Right)
		]
		public LeftRightAlignment UpDownAlign
		{
			get {return _UpDownAlign;}
			set
			{
				_UpDownAlign = value ;
				ReSize() ;
			}
		}

		private VerHorAlignment _UpDownSens = VerHorAlignment.Verticale;
		/// <summary>
		/// Position des boutons Up/Down
		/// </summary>
		[
		Category("Apparence"),
		Description("Position des ascenseurs"),
		Browsable(true),
		DefaultValue(VerHorAlignment.Verticale)
		]
		public VerHorAlignment UpDownSens
		{
			get {return _UpDownSens;}
			set
			{
				_UpDownSens = value ;
				ReSize() ;
			}
		}
		#endregion
		#region AcceptValue
		private bool _ActionFleche = true ;
		/// <summary>
		/// Définit si les touches up/down incrémente ou décrement la saisie
		/// </summary>
		[
		Category("VNumericUpDown"),
		Description("Définie si les touches up/down incrémente ou décrement la saisie"),
		Browsable(true),
		DefaultValue(true)
		]
		public bool ActionFleche
		{
			get {return _ActionFleche ;}
			set {_ActionFleche= value ;}
		}
		#endregion
		#region Event Inc - Event Dec
		/// <summary>
		/// Evenement levé lors d'un incrément
		/// </summary>
		public event EventHandler EventInc ;
		/// <summary>
		/// Evenement levé lors d'un décrément
		/// </summary>
		public event EventHandler EventDec ;
		#endregion


		#region Variables statiques

		#region _Renderer
		/// <summary>
		/// Shared by every instance and created lazily on the first themed paint.
		/// </summary>
		private static VisualStyleRenderer _Renderer ;
		#endregion

		#endregion
		/// <summary>
		/// Constructeur
		/// </summary>
		public VNumericUpDown()
		{
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();

			// Own painting with double buffering so OnPaint can draw the border without flicker;
			// ResizeRedraw is off, and resizing is handled by SizeChanged calling ReSize.
			SetStyle(ControlStyles.UserPaint |ControlStyles.AllPaintingInWmPaint |ControlStyles.DoubleBuffer |ControlStyles.OptimizedDoubleBuffer, true) ;
			SetStyle(ControlStyles.ResizeRedraw, false) ;
			// Must follow InitializeComponent, since ReSize and the ForeColor/BackColor setters
			// touch the child controls. _IFormat then shows the initial value of 0.
			ReSize() ;
			ForeColor = SystemColors.WindowText ;
			BackColor = SystemColors.Window ;
			_IFormat() ;
			// Each value change thus also raises DataChanged.
			ValueChanged += new EventHandler( VNumericUpDown_ValueChanged ) ;
		}

		private void VNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if ( DataChanged != null )
			{
				DataChanged( this, EventArgs.Empty) ;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.vNumericUpDown2 = new MelnoBex.BoutonUpDown();
			this.vNumericUpDown1 = new MelnoBex.BoutonUpDown();
			this.vTextBox1 = new MelnoBex.VTextBox();


			this.SuspendLayout();
			//
			// timer1
			//
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			//
			// vNumericUpDown2
			//
			this.vNumericUpDown2.Location = new System.Drawing.Point(120, 11);
			this.vNumericUpDown2.Name = "b2";
			this.vNumericUpDown2.Size = new System.Drawing.Size(17, 10);
			this.vNumericUpDown2.TabIndex = 2;
			this.vNumericUpDown2.TabStop = false;
			this.vNumericUpDown2.Type = utilitaires.ThemeRoutines.SPNP.SPNP_SPINNERBOTTOM;
			this.vNumericUpDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vNumericUpDown2_MouseDown);
			this.vNumericUpDown2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vNumericUpDown2_MouseUp);
			//
			// vNumericUpDown1
			//
			this.vNumericUpDown1.Location = new System.Drawing.Point(120, 0);
			this.vNumericUpDown1.Name = "b1";
			this.vNumericUpDown1.Size = new System.Drawing.Size(17, 10);
			this.vNumericUpDown1.TabIndex = 1;
			this.vNumericUpDown1.TabStop = false;
			this.vNumericUpDown1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vNumericUpDown1_MouseDown);
			this.vNumericUpDown1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.vNumericUpDown1_MouseUp);
			//
			// vTextBox1
			//
			this.vTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.vTextBox1.ForceColor = false;
			this.vTextBox1.Location = new System.Drawing.Point(2, 2);
			this.vTextBox1.Name = "vTextBox1";
			this.vTextBox1.Size = new System.Drawing.Size(52, 13);
			this.vTextBox1.TabIndex = 0;
			this.vTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.vTextBox1_Validating);
			this.vTextBox1.Validated += new System.EventHandler(this.vTextBox1_Validated);

			//
			// VNumericUpDown
			//
			this.Controls.Add(this.vNumericUpDown2);
			this.Controls.Add(this.vNumericUpDown1);
			this.Controls.Add(this.vTextBox1);
			this.Name = "VNumericUpDown";
			this.Size = new System.Drawing.Size(140, 21);
			this.VisibleChanged += new System.EventHandler(this.VNumericUpDown_VisibleChanged);
			this.SizeChanged += new System.EventHandler(this.VNumericUpDown_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private IContainer components ;
		private VTextBox vTextBox1 ;
		private BoutonUpDown vNumericUpDown1;
		private BoutonUpDown vNumericUpDown2;
		private System.Windows.Forms.Timer timer1;

		#region OnPaint
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// The background is always cleared; with SansBordure only this fill is drawn.
			pe.Graphics.Clear(BackColor) ;
			// Avec ou sans bordure
			if( ! _SansBordure )
			{
				// When ThemeRoutines.IsThemeActive returns 1, the themed text-box edit background
				// is drawn; otherwise a sunken 3D border.
				if ( ThemeRoutines.IsThemeActive() == 1 )
				{
					if ( _Renderer == null )
					{
						_Renderer = new VisualStyleRenderer(
							VisualStyleElement.TextBox.TextEdit.Normal) ;
					}
					_Renderer.DrawBackground(
						pe.Graphics,
						DisplayRectangle) ;
				}
				else
				{
					ControlPaint.DrawBorder3D(
						pe.Graphics,
						DisplayRectangle,
						Border3DStyle.Sunken) ;
				}
			}
		}
		#endregion

		#region VisibleChanged
		#region uiMettreAJour
		/// <summary>
		/// Reports a switch to visible: it returns true only when Visible differs from the cached
		/// value and is now true, and it updates the cache. A second read after hidden→visible
		/// returns false, and visible→hidden stores false and returns false. Each read uses up the
		/// switch.
		/// </summary>
		protected bool TagVisible
		{
			get
			{
				if ( _TagVisible != Visible )
				{
					_TagVisible = Visible ;
					return Visible ;
				}
				return false ;
			}
		}
		private bool _TagVisible ;
		private void VNumericUpDown_VisibleChanged(object sender, EventArgs e)
		{
			if ( TagVisible )
			{
				// Theme colours are applied each time the control becomes visible.
				UpdateIU() ;
			}
		}
		#endregion
		#endregion

		#region ReSize
		/// <summary>
		/// Example with the default 140x21, border, buttons on the right, vertical: text box at
		/// (2,3) size 119x15, top button at (124,1) size 15x10, bottom button at (124,10) size
		/// 15x10, since 21 - 21/2 - 1 = 10.
		/// </summary>
		private void ReSize()
		{
			SuspendLayout() ;

			// The buttons sit on the right for Right in left-to-right layout or Left in
			// right-to-left layout; every other case mirrors them to the left.
			if ((_UpDownAlign == LeftRightAlignment.Right && RightToLeft == RightToLeft.No)
				||( _UpDownAlign == LeftRightAlignment.Left && RightToLeft == RightToLeft.Yes))
			{
				if ( ! _SansBordure )
				{
					vTextBox1.SetBounds(2,3,
						Width - Height,
						Height - 6) ;
					if ( _UpDownSens == VerHorAlignment.Verticale )
					{
						vNumericUpDown1.SetBounds(Width - _Larguer - 1,	1,
							_Larguer,
							Height / 2) ;
						vNumericUpDown2.SetBounds(Width - _Larguer - 1,
							Height - Height / 2 - 1,
							_Larguer,
							Height / 2) ;
					}
					else
					{
						// In horizontal mode both buttons share the right edge: the decrement
						// button is outermost and the increment button sits just to its left.
						vNumericUpDown2.SetBounds(Width - _Larguer - 1,	1,
							_Larguer,
							Height - 3) ;
						vNumericUpDown1.SetBounds(Width - (_Larguer*2) - 1,	1,
							_Larguer,
							Height - 3) ;
					}
				}
				else
				{
					vTextBox1.SetBounds(1,2,
						Width - Height + 2,
						Height - 4) ;
					if ( _UpDownSens == VerHorAlignment.Verticale )
					{
						// Half the height with the lowest bit cleared, at least 10: Height 21
						// gives 10, Height 30 gives 14, Height 16 gives 10.
						int hauteur = Math.Max((Height / 2) & (~0x01),10) ;
						vNumericUpDown1.SetBounds(Width - _Larguer,	0,
							_Larguer,
							hauteur) ;
						vNumericUpDown2.SetBounds(Width - _Larguer,
							Height - Height / 2,
							_Larguer,
							Height / 2) ;
					}
					else
					{
						vNumericUpDown2.SetBounds(Width - _Larguer,	0,
							_Larguer,
							Height - 3) ;
						vNumericUpDown1.SetBounds(Width - (_Larguer*2),	0,
							_Larguer,
							Height - 3) ;
					}
				}
			}
			else
			{
				if ( ! _SansBordure )
				{
					vTextBox1.SetBounds(Height - 2,3,
						Width - Height,
						Height - 6) ;
					if ( _UpDownSens == VerHorAlignment.Verticale )
					{
						vNumericUpDown1.SetBounds(1,1,
							_Larguer - 1,
							Height / 2) ;
						vNumericUpDown2.SetBounds(1,	Height - Height / 2  - 1,
							_Larguer - 1,
							Height / 2) ;
					}
					else
					{
						vNumericUpDown1.SetBounds(1,1,
							_Larguer ,
							Height - 3) ;
						vNumericUpDown2.SetBounds(1+_Larguer +1,1,
							_Larguer ,
							Height - 3) ;
					}
				}
				else
				{
					vTextBox1.SetBounds(Height - 1,2,
						Width - Height,
						Height - 4) ;
					if ( _UpDownSens == VerHorAlignment.Verticale )
					{
						vNumericUpDown1.SetBounds(0,0,
							_Larguer,
							Height / 2) ;
						vNumericUpDown2.SetBounds(0, Height - Height / 2 ,
							_Larguer - 1,
							Height / 2) ;
					}
					else
					{
						vNumericUpDown1.SetBounds(0,0,
							_Larguer ,
							Height - 3) ;
						vNumericUpDown2.SetBounds(_Larguer,0,
							_Larguer ,
							Height - 3) ;
					}
				}
			}
			// Type tells each button which themed spinner part to draw. vNumericUpDown1 always
			// increments and vNumericUpDown2 always decrements, whatever their position.
			if ( _UpDownSens == VerHorAlignment.Verticale )
			{
				vNumericUpDown1.Type = utilitaires.ThemeRoutines.SPNP.SPNP_SPINNERTOP ;
				vNumericUpDown2.Type = utilitaires.ThemeRoutines.SPNP.SPNP_SPINNERBOTTOM ;
			}
			else
			{
				vNumericUpDown1.Type = utilitaires.ThemeRoutines.SPNP.SPNP_SPINNERLEFT ;
				vNumericUpDown2.Type = utilitaires.ThemeRoutines.SPNP.SPNP_SPINNERRIGTH ;
			}
			vNumericUpDown1.Invalidate() ;
			vNumericUpDown2.Invalidate() ;
			ResumeLayout() ;
		}
		#endregion

		#region VNumericUpDown_SizeChanged
		private void VNumericUpDown_SizeChanged(object sender, System.EventArgs e)
		{
			ReSize() ;
		}
		#endregion

		#region _IFormat
		private void _IFormat()
		{
			if ( ThousandsSeparator )
			{
				// Formats with the "n" pattern in the current culture, so the group separator is
				// included, e.g. 1234.5 with DecimalPlaces 1 gives "1,234.5" under an English
				// culture.
				vTextBox1.Text = string.Format(
					NumberFormatInfo.CurrentInfo,
					"{0:n" + DecimalPlaces.ToString() + "}" ,
					_Ivalue).Trim();
			}
			else
			{
				// A clone is needed because CurrentInfo can be read-only. Emptying the group
				// separator on the copy keeps the culture's decimal separator, so 1234.5 gives
				// "1234.5".
				NumberFormatInfo numberFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone() ;
				numberFormat.NumberGroupSeparator = "" ;
				vTextBox1.Text = string.Format(
					numberFormat,
					"{0:n" + DecimalPlaces.ToString() + "}" ,
					_Ivalue).Trim();
			}
		}
		#endregion

		#region _Inc
		void _Inc()
		{
			// EventInc is raised before the step is computed and even when Value is already at
			// Maximum, so handlers that change Increment or Maximum affect this step.
			if ( EventInc != null )
			{
				EventInc( this, EventArgs.Empty);
			}
			decimal value = Value + _Increment ;
			// Verif valeur
			if ( value > _Maximum )
			{
				value = _Maximum ;
			}
			// Affecter
			Value = value ;
		}
		#endregion
		#region _Dec
		void _Dec()
		{
			if ( EventDec != null )
			{
				// Same order as _Inc: EventDec is raised first and the result is clamped at
				// Minimum.
				EventDec( this, EventArgs.Empty);
			}
			decimal value = Value - _Increment ;
			// Verif valeur
			if ( value < _Minimum )
			{
				value = _Minimum ;
			}
			// Affecter
			Value = value ;
		}
		#endregion

		#region UpArrow / DownArrow
		#region vNumericUpDown1_MouseUp
		private void vNumericUpDown1_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing either button stops the repeat timer.
			this.timer1.Enabled = false ;
		}
		#endregion
		#region vNumericUpDown2_MouseUp
		private void vNumericUpDown2_MouseUp(object sender, MouseEventArgs e)
		{
			this.timer1.Enabled = false ;
		}
		#endregion

		/// <summary>
		/// While a button is held, each tick repeats the step; vNumericUpDown1.BMousePress selects
		/// increment, otherwise decrement. The interval shrinks by 125 while above 75: 450, 325,
		/// 200, then 75, where it stays.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if ( vNumericUpDown1.BMousePress )
			{
				_Inc() ;
			}
			else
			{
				_Dec() ;
			}
			if  ( timer1.Interval > 75 )
			{
				timer1.Interval = timer1.Interval -(125) ;
			}
		}

		#region vNumericUpDown1_MouseDown
		private void vNumericUpDown1_MouseDown(object sender, MouseEventArgs e)
		{
			// Tests the current global button state rather than e.Button, and only the left button
			// alone qualifies. Each press steps once immediately and restarts the repeat delay at
			// 450 ms.
			if ( Control.MouseButtons == MouseButtons.Left )
			{
				_Inc() ;
				timer1.Interval = 450 ;
				timer1.Enabled = true ;
			}
		}
		#endregion
		#region vNumericUpDown2_MouseDown
		private void vNumericUpDown2_MouseDown(object sender, MouseEventArgs e)
		{
			if ( Control.MouseButtons == MouseButtons.Left )
			{
				_Dec() ;
				timer1.Interval = 450 ;
				timer1.Enabled = true ;
			}
		}
		#endregion
		#endregion
		#region ProcessCmdKey
		/// <summary>
		/// Shift+Up and Shift+Down always step. Plain Up and Down step only when ActionFleche is
		/// true, otherwise they go to base handling. Returning true consumes the key so the text
		/// box does not also receive it.
		/// </summary>
		protected override bool ProcessCmdKey( ref System.Windows.Forms.Message msg, Keys keyData)
		{
			// Check for Numeric Up & Down Key Presses
			switch ( keyData )
			{
				case Keys.Shift | Keys.Up:
				{
					_Inc() ;

					// stop processing this keypress
					return true;
				}
				case Keys.Up:	// Numeric Up
				{
					if ( ! _ActionFleche )
					{
						return base.ProcessCmdKey( ref msg, keyData);
					}
					_Inc() ;

					// stop processing this keypress
					return true;
				}
				case Keys.Shift | Keys.Down:
				{
					_Dec() ;

					// stop processing this keypress
					return true;
				}
				case Keys.Down:	// Numeric Down
				{
					if ( ! _ActionFleche )
					{
						return base.ProcessCmdKey( ref msg, keyData);
					}
					_Dec() ;

					// stop processing this keypress
					return true;
				}
				default:
				{
					// continue processing this keypress
					return base.ProcessCmdKey( ref msg, keyData);
				}
			}
		}
		#endregion

		#region Choix de la précision
		/// <summary>
		/// Valide le texte : le nombre de décimale
		/// </summary>
		private void vTextBox1_Validated(object sender, System.EventArgs e)
		{
			// Removes the current culture's currency group separator and swaps its currency
			// decimal separator for the invariant ".", then parses invariantly. Example with ","
			// groups: "1,234.50" becomes "1234.50", which gives 1234.50.
			string str = vTextBox1.Text.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator,"").Trim() ;	//10 000 --> 10000
			// Correction du passage loc -> invariant
			str = str.Replace(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator,NumberFormatInfo.InvariantInfo.CurrencyDecimalSeparator) ;
			// Set before the assignment; the Value setter clears it again if it has to clamp, so
			// IsValidating afterwards tells whether the typed number was kept. Validated follows
			// only an uncancelled Validating, which has already checked that this parse succeeds.
			_IsValidating = true ;
			Value = Convert.ToDecimal(str,NumberFormatInfo.InvariantInfo) ;		// les chaines sont de format invariant

		}
		#region ForceSaisie
		/// <summary>
		/// Force la saisie ou remet la derniere saisie correcte.
		/// </summary>
		public void ForceSaisie()
		{
			// Same parse as Validated, for callers outside the focus cycle. On a parse failure the
			// box is rewritten from the last stored Value instead of throwing.
			try
			{
				string str = vTextBox1.Text.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator,"").Trim() ;	//10 000 --> 10000
				// Correction du passage loc -> invariant
				str = str.Replace(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator,NumberFormatInfo.InvariantInfo.CurrencyDecimalSeparator) ;
				decimal testStr = Convert.ToDecimal(str,NumberFormatInfo.InvariantInfo) ;		// les chaines sont de format invariant
				_IsValidating = true ;
				Value = testStr ;
			}
			catch
			{
				_IsValidating = false ;
				_IFormat() ;
			}
		}
		#endregion
		/// <summary>
		/// Valide le texte : le nombre de décimale
		/// </summary>
		private void vTextBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only test-parses. On failure, cancelling keeps focus in the box and the text is
			// restored from the last stored Value.
			try
			{
				string str = vTextBox1.Text.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator,"").Trim() ;	//10 000 --> 10000
				// Correction du passage loc -> invariant
				str = str.Replace(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator,NumberFormatInfo.InvariantInfo.CurrencyDecimalSeparator) ;
				Convert.ToDecimal(str,NumberFormatInfo.InvariantInfo) ;		// les chaines sont de format invariant
			}
			catch
			{
				e.Cancel = true ;
				_IsValidating = false ;
				_IFormat() ;
			}
		}
		#endregion

		#region Select

		#region SelectAll
		public virtual void SelectAll()
		{
			vTextBox1.SelectAll() ;
		}
		#endregion
		#region OnSelect
		/// <summary>
		/// Tab or arrow focus into the control selects all of the text, so typing replaces the
		/// number.
		/// </summary>
		protected override void Select(bool directed, bool forward)
		{
			base.Select (directed, forward) ;
			SelectAll() ;
		}
		#endregion
		#region Selection.Select
		/// <summary>
		/// Hides the base Select so that explicit calls also select the whole text.
		/// </summary>
		public new void Select()
		{
			base.Select() ;
			SelectAll() ;
		}
		#endregion
		#region SelectionStart
		[
		Browsable(false),
		DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden)
		]
		public int SelectionStart
		{
			get
			{
				return vTextBox1.SelectionStart ;
			}
			set
			{
				vTextBox1.SelectionStart = value ;
			}
		}
		#endregion
		#region SelectionLength
		[
		Browsable(false),
		DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden)
		]
		public int SelectionLength
		{
			get
			{
				return vTextBox1.SelectionLength ;
			}
			set
			{
				vTextBox1.SelectionLength = value ;
			}
		}
		#endregion
		#region TextLength
		[
		DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public int TextLength
		{
			get
			{
				return vTextBox1.TextLength ;
			}
		}
		#endregion
		#endregion
		#region _IsValidating
		private bool _IsValidating ;
		/// <summary>
		/// True only if the last value came from typed text that was parsed and stayed within
		/// bounds; clamping or a failed parse clears it.
		/// </summary>
		public bool IsValidating()
		{
			return _IsValidating ;
		}
		#endregion

		#region UpdateIU
		public virtual void UpdateIU()
		{
			// Skipped in design mode. Otherwise the input text colour is taken from the current
			// user's theme, and the ForeColor setter passes it on to the text box.
			if ( Parametre.Params.DesignMode )
			{
				return ;
			}
			// Changement de la couleur de saisie
			ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurSaisie ;
		}
		#endregion

	}
}
