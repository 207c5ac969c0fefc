using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Listes
{
	/// <summary>
	/// Cell style shared by a BListView: colours, fonts, alignment, frame and icon. Every setter
	/// that affects drawing repaints the list's panel when a list is attached; with no list the
	/// change shows on the next paint.
	/// </summary>
	[DesignTimeVisible(false)]
	public class BStyle : Component, ICloneable
	{
		#region variables privées
		internal bool _FixFont=false;
		internal Image _Image=null;
		internal Color _ForeColor=Control.DefaultForeColor;
		internal Color _SelectForeColor=Control.DefaultForeColor;
		internal Color _BackColor=Color.White;
		internal Color _SelectBackColor=SystemColors.Highlight;
		internal Font _SelectFont=Control.DefaultFont;
		internal Font _Font=Control.DefaultFont;
		internal bool _EcritureStyleDefaut=true;
		internal bool _ColorStyleDefaut=true;
		internal bool _ColorStyleBackDefaut=true;
		internal bool _AlignCol=true;
		internal int _ImageIndex=-1;
		internal String _IconPackImg=null;
		internal ContentAlignment _ImageAlign=ContentAlignment.MiddleLeft;
		internal ContentAlignment _TextAlign=ContentAlignment.MiddleLeft;
		internal bool _ReturnLigne=false;
		internal BListView _ListView;

		internal AnchorStyles _Bordure = AnchorStyles.None;
		internal int _DistanceDuCadre = 0;
		internal Color _CadreColor = Color.Black;
		internal int _IconSize = 32;

		/// <summary>
		/// One pen per style for drawing frames. Clone copies this pen, so a clone and its
		/// source draw with separate Pen objects.
		/// </summary>
		internal Pen _Pen=new Pen(Color.Black);
		#endregion

		#region Propriétés
		/// <summary>
		/// Retourne ou définit le pinceau pour les cadres
		/// </summary>
		[
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Description("Retourne ou définit le pinceau pour les cadres")
		]
		public Pen Pen
		{
			get
			{
				return _Pen;
			}
			set
			{
				_Pen=value;
				if(_ListView!=null)
					_ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la couleur du cadre
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la couleur du cadre"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Color CadreColor
		{
			get
			{
				return _CadreColor;
			}
			set
			{
				_CadreColor = value;
				// Keeps the frame pen in step with CadreColor.
				_Pen.Color=_CadreColor;
				if(_ListView!=null)
					_ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit le cadrage
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit le cadrage"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(AnchorStyles.None)
		]
		public AnchorStyles Bordure
		{
			get{ return this._Bordure;}
			set
			{
				this._Bordure=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit le si le style doit tenir compte du thème
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit si le style doit tenir compte du thème"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(false)
		]
		public bool FixFont
		{
			get
			{
				return _FixFont;
			}
			set
			{
				// Only this setter does not invalidate the panel, so a change here shows on the
				// next repaint.
				_FixFont=value;
			}
		}

		/// <summary>
		/// Retourne ou définit le retour à la ligne du texte dans la case
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit le retour à la ligne du texte dans la case"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(false)
		]
		public bool ReturnLigne
		{
			get{ return this._ReturnLigne;}
			set
			{
				this._ReturnLigne=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou défini la this._Font lors d'une sélection
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou défini la this._Font lors d'une sélection"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Font SelectFont
		{
			get
			{
				return _SelectFont;
			}
			set
			{
				_SelectFont=value;
				if(_ListView!=null)
					_ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la couleur d'écriture lors d'une sélection
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la couleur d'écriture lors d'une sélection"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Color SelectForeColor
		{
			get
			{
				return this._SelectForeColor;
			}
			set
			{
				this._SelectForeColor=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la couleur de fond
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la couleur de fond"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Color BackColor
		{
			get
			{
				return this._BackColor;
			}
			set
			{
				this._BackColor=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la couleur de this._Font de la sélection
		/// </summary>
		[
		System.ComponentModel.Description("Couleur de this._Font de la sélection"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Color SelectBackColor
		{
			get
			{
				return this._SelectBackColor;
			}
			set
			{
				this._SelectBackColor=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit si le style utilise la couleur de fond pas défaut (celui de la colonne)
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit si le style utilise la couleur de fond pas défaut (celui de la colonne)"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(true)
		]
		public bool ColorStyleBackDefaut
		{
			get
			{
				return this._ColorStyleBackDefaut;
			}
			set
			{
				this._ColorStyleBackDefaut=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit si le style utilise la couleur de fond pas défaut (celui de la colonne)
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit si le style utilise la couleur de fond pas défaut (celui de la colonne)"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(true)
		]
		public bool ColorStyleDefaut
		{
			get
			{
				return this._ColorStyleDefaut;
			}
			set
			{
				this._ColorStyleDefaut=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit si le style utilise la couleur d'écriture pas défaut (celui de la colonne)
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit si le style utilise la couleur d'écriture pas défaut (celui de la colonne)"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(true)
		]
		public bool EcritureStyleDefaut
		{
			get
			{
				return this._EcritureStyleDefaut;
			}
			set
			{
				this._EcritureStyleDefaut=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit si le style utilise l'alignement par défaut (celui de la colonne)
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit si le style utilise l'alignement par défaut (celui de la colonne)"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(true)
		]
		public bool AlignCol
		{
			get
			{
				return this._AlignCol;
			}
			set
			{
				this._AlignCol=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit l'alignement du texte
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit l'alignement du texte"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(ContentAlignment.MiddleLeft)
		]
		public ContentAlignment TextAlign
		{
			get
			{
				return this._TextAlign;
			}
			set
			{
				this._TextAlign=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit l'alignement de l'image
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit l'alignement de l'image"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(ContentAlignment.MiddleLeft)
		]
		public ContentAlignment ImageAlign
		{
			get
			{
				return this._ImageAlign;
			}
			set
			{
				this._ImageAlign=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit un image dans l'iconepack
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit un image dans l'iconepack"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("")
		]
		public String IconPackImg
		{
			get
			{
				return _IconPackImg;
			}
			set
			{
				_IconPackImg=value;
				// Drops the cached image so it is rebuilt from the icon pack under the new name.
				// An image set through Image is discarded too.
				this._Image=null;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la taille de retaillage de l'image issue de l'iconePack
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la taille de retaillage de l'image issue de l'iconePack"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue("")
		]
		public int IconSize
		{
			get
			{
				return _IconSize;
			}
			set
			{
				_IconSize= value;
				// The cached icon was sized for the old IconSize. Clearing it forces a rebuild at
				// the new size.
				this._Image=null;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit l'index de l'image
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit l'index de l'image"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(-1)
		]
		public int ImageIndex
		{
			get
			{
				return _ImageIndex;
			}
			set
			{
				_ImageIndex=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la Font d'écriture
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la Font d'écriture"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Font Font
		{
			get
			{
				return _Font;
			}
			set
			{
				_Font=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourne ou définit la couleur d'écriture
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la couleur d'écriture"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true)
		]
		public Color ForeColor
		{
			get
			{
				return this._ForeColor;
			}
			set
			{
				this._ForeColor=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Retourn ou Définit l'image du style
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit une image directement dans le style"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(null)
		]
		public Image Image
		{
			get
			{
				return _Image;
			}
			set
			{
				_Image=value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}
		#endregion

		#region constructeurs

		/// <summary>
		/// A style built this way has no list, so its setters never trigger a repaint.
		/// </summary>
		public BStyle():base(){}
		public BStyle(BListView listview)
		{
			this._ListView=listview;
		}
		#endregion
		#region ICloneable Membres

		/// <summary>
		/// Copies every field except _ListView. The clone is detached from any list. Font and Image
		/// are shared by reference, not copied; the Pen is copied.
		/// </summary>
		public object Clone()
		{
            BStyle style = new BStyle();
            
            style._FixFont = this._FixFont;
			style._Image= this._Image;
			style._ForeColor= this._ForeColor;
			style._SelectForeColor= this._SelectForeColor;
			style._BackColor= this._BackColor;
			style._SelectBackColor= this._SelectBackColor;
			style._SelectFont= this._SelectFont;
			style._Font= this._Font;
			style._EcritureStyleDefaut= this._EcritureStyleDefaut;
			style._ColorStyleDefaut= this._ColorStyleDefaut;
			style._ColorStyleBackDefaut= this._ColorStyleBackDefaut;
			style._IconSize= this._IconSize;
			style._AlignCol= this._AlignCol;
			style._ImageIndex= this._ImageIndex;
			style._IconPackImg= this._IconPackImg;
			style._ImageAlign= this._ImageAlign;
			style._TextAlign= this._TextAlign;
			style._ReturnLigne = this._ReturnLigne;

			style._Bordure = this._Bordure;
			style._CadreColor = this._CadreColor;
			style._Pen = (Pen)this._Pen.Clone();
			style._DistanceDuCadre = this._DistanceDuCadre;
            return style;
		}
		#endregion

		/// <summary>
		/// Retourne ou définit la distance intérieur entre le bord de la case et celui du cadre
		/// </summary>
		[
		System.ComponentModel.Description("Retourne ou définit la distance intérieur entre le bord de la case et celui du cadre"),
		System.ComponentModel.Category("Case"),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(0)
		]
		public int DistanceDuCadre
		{
			get
			{
				return this._DistanceDuCadre;
			}
			set
			{
				this._DistanceDuCadre = value;
				if(this._ListView!=null)
					this._ListView.bPanel.Invalidate();
			}
		}

	}

}
