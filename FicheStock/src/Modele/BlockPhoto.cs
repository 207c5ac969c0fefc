/*
 * A photo block control that shows a slideshow with a caption under it and paints itself with
 * button visual styles to show focus, selection or mouse hover. Mouse events from the control and
 * both children only invalidate it, so OnPaint works out the state again each time. A mouse down
 * on the slideshow or the caption raises EvMouseClique. MultiFocus keeps this block's presence in
 * the selection list given to the constructor in step with its flag. When the slideshow is bound,
 * its number is copied into the criterion object until Close detaches that handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using GestionBase.ClassWrite;

namespace FicheStock.Modele
{
	public partial class BlockPhoto : MelnoBex.VUserControl
	{
		/// <summary>
		/// Static, so one renderer per style is created on the first paint and shared by every
		/// block.
		/// </summary>
		static VisualStyleRenderer _RendererSelect;
		static VisualStyleRenderer _RendererFocus;
		static VisualStyleRenderer _RendererMFocus;
		bool _MultiFocus = false;
		/// <summary>
		/// Null when the parameterless constructor is used; MultiFocus then only changes the flag.
		/// </summary>
		List<BlockPhoto> _ListeSelect;
		TCritMod _CritMod;
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool MultiFocus
		{
			get
			{
				return _MultiFocus;
			}
			set
			{
				// Acts only on a change, and the IndexOf checks keep the block from being listed
				// twice.
				if( _MultiFocus != value )
				{
					_MultiFocus = value;
					if( _ListeSelect != null )
					{
						if( !value )
						{
							if( _ListeSelect.IndexOf( this ) >= 0 )
								_ListeSelect.Remove( this );
						}
						else if( _ListeSelect.IndexOf( this ) < 0 )
							_ListeSelect.Add( this );
					}
				}
			}
		}
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public string Libelle
		{
			get
			{
				return this.vName.Text;
			}
			set
			{
				this.vName.Text = value;
			}
		}
		public event EventHandler EvMouseClique;
		/// <summary>
		/// An empty string or "%nil%" stores 0; any other text goes through Convert.ToInt64, so
		/// non-numeric text throws. Reading back 0 gives "0".
		/// </summary>
		public string No_SequencePhoto { get { return this.diaporama1.NoDiaporama.ToString(); } set { if( (value != "") && ( value != "%nil%" ) ) this.diaporama1.NoDiaporama = Convert.ToInt64( value ); else this.diaporama1.NoDiaporama = 0; } }
		public BlockPhoto()
		{
			// Makes the control focusable, so Enter and Leave fire and ContainsFocus can be true.
			this.SetStyle( ControlStyles.Selectable, true );
			this.InitializeComponent();
		}
		public BlockPhoto(List<BlockPhoto> ListeSelect, TCritMod CritMod)
			: this()
		{
			_ListeSelect = ListeSelect;
			_CritMod = CritMod;
		}
		protected override void OnPaint( PaintEventArgs e )
		{
			if( _RendererSelect == null )
				_RendererSelect = new VisualStyleRenderer( VisualStyleElement.Button.PushButton.Hot );
			if( _RendererFocus == null )
				_RendererFocus = new VisualStyleRenderer( VisualStyleElement.Button.PushButton.Pressed );
			if( _RendererMFocus == null )
				_RendererMFocus = new VisualStyleRenderer( VisualStyleElement.Button.PushButton.Default );
			// The styles are chosen in a set order: focus, then selection, then hover (Bounds and
			// the mouse both in parent coordinates), then the default paint.
			if( this.ContainsFocus )
			{
				_RendererFocus.DrawParentBackground( e.Graphics, this.DisplayRectangle, this );
				_RendererFocus.DrawBackground( e.Graphics, this.DisplayRectangle );
			}
			else if( _MultiFocus )
			{
				_RendererMFocus.DrawParentBackground( e.Graphics, this.DisplayRectangle, this );
				_RendererMFocus.DrawBackground( e.Graphics, this.DisplayRectangle );
			}
			else if( this.Bounds.Contains( this.Parent.PointToClient( Control.MousePosition ) ) )
			{
				_RendererSelect.DrawParentBackground( e.Graphics, this.DisplayRectangle, this );
				_RendererSelect.DrawBackground( e.Graphics, this.DisplayRectangle );
			}
			else
				base.OnPaint( e );
		}
		private void BlockPhoto_MouseLeave( object sender, EventArgs e )
		{
			this.Invalidate();
		}
		private void BlockPhoto_MouseMove( object sender, MouseEventArgs e )
		{
			this.Invalidate();
		}
		private void BlockPhoto_MouseEnter( object sender, EventArgs e )
		{
			this.Invalidate();
		}
		private void diaporama1_MouseDown( object sender, MouseEventArgs e )
		{
			if( this.EvMouseClique != null )
				this.EvMouseClique( this, EventArgs.Empty );
		}

		#region Gestion de l'activation du controle
		private void BlockPhoto_Enter( object sender, EventArgs e )
		{
			// A block entered without exactly Ctrl, Shift or Ctrl+Shift held joins the selection
			// list.
			if( ( ModifierKeys != Keys.Control ) && ( ModifierKeys != Keys.Shift ) && ( ModifierKeys != ( Keys.Shift | Keys.Control ) ) )
				this.MultiFocus = true;

			this.Invalidate();
		}
		private void BlockPhoto_Leave( object sender, EventArgs e )
		{
			this.Invalidate();
		}
		/// <summary>
		/// Moves this block to the end of the list and focuses it. A block not in the list is left
		/// as it is.
		/// </summary>
		public void ForceSelectEnd()
		{
			if( _ListeSelect.IndexOf( this ) >= 0 )
			{
				_ListeSelect.Remove( this );
				_ListeSelect.Add( this );
				base.Select();
				this.Invalidate();
			}
		}
		#endregion
		private void diaporama1_DiaporamaBinded( SqlPhotosCollection.Diaporama Source )
		{
			( (GestionBase.ClassWrite.StuctureTable.ACritmod)_CritMod ).No_SequencePhoto = Source.GetNoDiaporama();
		}
		#region Action sur l'interface
		/// <summary>
		/// A null source block is ignored.
		/// </summary>
		public void ClonePhoto( DesignProgress.Traitment Source, BlockPhoto BlockPhoto )
		{
			if( BlockPhoto != null )
				this.diaporama1.ClonePhoto( Source, BlockPhoto.diaporama1 );
		}
		#endregion
		public void Close()
		{
			this.diaporama1.DiaporamaBinded -= new SqlPhotosCollection.StdDiaporamaEvent( this.diaporama1_DiaporamaBinded );
		}
	}
}
