/*
 * Serves as the drawing and mouse surface of a BListView, the list held in ParentList. OnPaint
 * takes the list's _ItemMutex and has OnPaintCal draw the header images, the rows through
 * OnPaintLigne, and the grid. When _DesactiveHeader is set, it draws from or copies out of the
 * _BufferControl snapshot instead. Mouse moves run PreSelectCalcule, which writes the hovered row,
 * column, tree-glyph zone and checkbox flag back into the list; MouseDown reads those fields to
 * toggle checks, expand tree nodes, change the selection or multi-selection, open cell editors and
 * prepare a drag. ParentList must be assigned before any paint or mouse event, and most handlers
 * do nothing while the list's _ImediateModification is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using utilitaires;
using Listes.DragDroppers;
using DesignProgress;

namespace Listes {
	internal class BPanel : System.Windows.Forms.Panel {
		/// <summary>
		/// Built in the constructor around this panel. When its Paint returns true, OnPaint draws
		/// nothing else, and MouseMove ignores the pointer while Waiting is true.
		/// </summary>
		public readonly GraphicWaiter GraphicWaiter;

		/// <summary>
		/// Raised from BPanel_MouseDown when a cell checkbox is toggled. The sender is the parent
		/// list, not the panel.
		/// </summary>
		public event EventHandler<EventArgsCheckBox> EvCheckBoxChange;
		/// <summary>
		/// Raised only when the toggled checkbox is in the list's tree column. EvCheckBoxChange is
		/// raised right after it for the same click.
		/// </summary>
		public event EventHandler<EventArgsCheckBox> EvTreeCheckBoxChange;

        /// <summary>
        /// Windows message for a right-button release, intercepted in DefWndProc.
        /// </summary>
        const int WM_RBUTTONUP = 0x0205;

        /// <summary>
        /// Every paint and mouse handler dereferences this without a null check, so it has to be
        /// set first.
        /// </summary>
        private BListView _ParentList;
        public BListView ParentList {
            get { return _ParentList; }
            set { _ParentList = value; }
        }
        /// <summary>
        /// Where the last mouse press happened. MouseMove starts a drag only once the pointer is
        /// more than 8 pixels from it on either axis.
        /// </summary>
        private Point _DragDropDetector = new Point(0, 0);

		/// <summary>
		/// Vertical grid lines and the trailing row fill are placed this many pixels left of a
		/// column's right edge. For example, a column ending at x=100 gets its line at x=98.
		/// </summary>
		internal int _Decalageligne = 2;
		/// <summary>
		/// When true, the selection frame is drawn W-1 wide so its right side stays inside the row;
		/// when false it is drawn W wide.
		/// </summary>
		internal bool _AfficheCadreSelecte = true;

		/// <summary>
		/// Row and column that were hovered at the previous mouse move. Only when the current ones
		/// differ are the old and new rows repainted.
		/// </summary>
		private int _OldPreSelect = -1;
		private int _OldpreColSelect = -1;

		/// <summary>
		/// Display position (PosIndex) of the column being moved, or -1 when none. While it is set
		/// with _DesactiveHeader, only that column is drawn live and the other columns are copied
		/// from _BufferControl.
		/// </summary>
		internal int _PosMove = -1;

		/// <summary>
		/// Rows captured at the last mouse press. MouseMove renders up to 7 of them into the drag
		/// image.
		/// </summary>
		BListViewItem[] _DragDropItemsToExport;

        /// <summary>
        /// User painting with double buffering avoids flicker. With ResizeRedraw off, a resize does
        /// not by itself invalidate the whole panel.
        /// </summary>
        public BPanel() {
            InitializeComponent();
            GraphicWaiter = new GraphicWaiter(this);

			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, false);

		}
		/// <summary>
		/// The low 16 bits of LParam give X and the high 16 bits give Y, each read as unsigned. For
		/// example, 0x00140032 gives (50, 20). If the list's right-click handler sets
		/// CancelContextMenu, the base DefWndProc is skipped, so the default processing that would
		/// raise the context menu never sees the message.
		/// </summary>
		protected override void DefWndProc(ref Message m) {
			bool Traitee = false;
            // Listen for operating system messages.
            switch (m.Msg) {
                case WM_RBUTTONUP:
                    BListView.RightClickEventArgs e = new BListView.RightClickEventArgs();
                    e.MouseCoords = new Point(
                        (int)(ushort)(m.LParam.ToInt32() & 0xFFFF),
                        (int)(ushort)(m.LParam.ToInt32() >> 16)
                        );

                    _ParentList._DoRightClickEventProcess(e);
                    if (e.CancelContextMenu) {
                        // return 0 to tell Windows not to call the def window proc 
                        Traitee = true;
                    }
                    break;
            }
            if (Traitee)
                return;
			base.DefWndProc(ref m);
		}

		/// <summary>
		/// Subscribes the mouse and click handlers. Painting goes through the OnPaint override
		/// instead.
		/// </summary>
		private void InitializeComponent() {
			this.Click += new System.EventHandler(this.BPanel_Click);
			this.MouseEnter += new System.EventHandler(this.BPanel_MouseEnter);
			this.DoubleClick += new System.EventHandler(this.BPanel_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BPanel_MouseMove);
			this.MouseLeave += new System.EventHandler(this.BPanel_MouseLeave);
			this.MouseDown+=new MouseEventHandler(BPanel_MouseDown);
		}

		/// <summary>
		/// Source X offset, added to P, from which the part of _BufferControl to the right of a
		/// moving column is copied.
		/// </summary>
		internal int _MoveW;
		/// <summary>
		/// Snapshot of the whole list at full width W and panel height, drawn with origin 0. It is
		/// rebuilt only when missing or when its size no longer matches.
		/// </summary>
		internal Bitmap _BufferControl = null;
		/// <summary>
		/// The list's _ItemMutex is held for the whole drawing so the items and columns are read
		/// consistently. ListPainted runs after the release, outside the lock.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe) {
			if (GraphicWaiter.Paint(pe.Graphics))
					return;
			if (!ParentList._ImediateModification)
				return;
			ParentList._ItemMutex.WaitOne();
			try {
				// W is the total width of the check column and all headers. P is the width to the
				// left of the moving column. For example, a 20-pixel check column and columns of
				// 100, 80 and 60 with _PosMove = 2 give W = 260 and P = 200.
				int W = 0, P = 0;
				if (_ParentList._MultiSelect) {
					W += _ParentList.benColumnCheck0.Width;
					P += _ParentList.benColumnCheck0.Width;
				}
				foreach (BColumnHeader col in _ParentList._Columns) {
					W += col.ControlHeader.Width;
					if (col.PosIndex < _PosMove)
						P += col.ControlHeader.Width;
				}
				// With the header disabled and no column moving, the snapshot is copied instead of
				// redrawn. The three points give the destination's upper-left, upper-right and
				// lower-left corners. The source starts at the scroll value, so a scroll of 150
				// shows snapshot pixels 150 to 150 + panel width.
				if (_ParentList._DesactiveHeader && _PosMove == -1) {
					if (_BufferControl == null) {
						_BufferControl = new Bitmap(W, this.Height);
						Graphics G = Graphics.FromImage(_BufferControl);
						OnPaintCal(G, 0, W, this.Height);
						G.Dispose();
					}
					if (_BufferControl.Width != W || _BufferControl.Height != this.Height) {
						_BufferControl = new Bitmap(W, this.Height);
						Graphics G = Graphics.FromImage(_BufferControl);
						OnPaintCal(G, 0, W, this.Height);
						G.Dispose();
					}
					Point[] Pts = new Point[3];
					Pts[0].X = 0;
					Pts[0].Y = 0;
					Pts[1].X = this.Width;
					Pts[1].Y = 0;
					Pts[2].X = 0;
					Pts[2].Y = this.Height;
					Rectangle R1 = new Rectangle(_ParentList.bhScrollBar.Value, 0, this.Width, this.Height);
					pe.Graphics.DrawImage(_BufferControl, Pts, R1, GraphicsUnit.Pixel);
				}
				else if (_ParentList._DesactiveHeader && _PosMove != -1) {
					// OnPaintCal draws only the moving column live, because its filters skip the
					// other columns while _PosMove is set. The fixed columns on its left and right
					// are then pasted from the snapshot.
					OnPaintCal(pe.Graphics, -_ParentList.bhScrollBar.Value, W, this.Height);
					Point[] Pts = new Point[3];
					Rectangle R1 = new Rectangle();
					Pts[0].X = 0;
					Pts[0].Y = 0;
					Pts[1].X = (P - _ParentList.bhScrollBar.Value);
					Pts[1].Y = 0;
					Pts[2].X = 0;
					Pts[2].Y = this.Height;
					R1.X = _ParentList.bhScrollBar.Value;
					R1.Y = 0;
					R1.Width = P - _ParentList.bhScrollBar.Value;
					R1.Height = this.Height;
					// A strip of no width is not drawn: libgdiplus aborts the process on it (the
					// first column of a list without ticks has P = 0).
					if (R1.Width > 0)
						pe.Graphics.DrawImage(_BufferControl, Pts, R1, GraphicsUnit.Pixel);

					// The right strip begins on screen at the moving column's right edge minus
					// _Decalageligne. For example, P = 200, width 60, scroll 0 and offset 2 give a
					// destination X of 258.
					Pts[0].X = (P + _ParentList._Columns[_PosMove].Width) - _ParentList.bhScrollBar.Value-_Decalageligne;
					Pts[0].Y = 0;
					Pts[1].X = this.Width;
					Pts[1].Y = 0;
					Pts[2].X = (P + _ParentList._Columns[_PosMove].Width) - _ParentList.bhScrollBar.Value-_Decalageligne;
					Pts[2].Y = this.Height;
					R1 = new Rectangle((P + _MoveW) - _Decalageligne, 0, this.Width - ((P + _ParentList._Columns[_PosMove].Width) - _ParentList.bhScrollBar.Value) + _Decalageligne , this.Height);
					if (R1.Width > 0)
						pe.Graphics.DrawImage(_BufferControl, Pts, R1, GraphicsUnit.Pixel);
				}
				else
					OnPaintCal(pe.Graphics, -_ParentList.bhScrollBar.Value, W, this.Height);

				//Dessine le controle de sais
				if (ParentList._SaisieBox && ParentList.ControlSaisies.Visible && ParentList._Selected >= ParentList._PremierVisible && ParentList._Selected <= ParentList._DernierVisible) {
					// The cell editor is kept over the selected column. W becomes the left edge of
					// the column whose PosIndex equals _ColSelect, DefBounds adjusts that
					// rectangle, and Left and Width are assigned only when they differ from the
					// editor's current values.
					W = 0;
					if (_ParentList._MultiSelect) {
						W += _ParentList.benColumnCheck0.Width;
					}
					for (int i = 0; i < _ParentList._Columns.Count; i++) {
						BColumnHeader col = _ParentList._Columns[i];
						if (col.PosIndex == ParentList._ColSelect) {
							Rectangle R = _ParentList.ControlSaisies[_ParentList.Columns[_ParentList._ColSelect]._TypeSaisie].DefBounds(new Rectangle(W - _ParentList.bhScrollBar.Value + _ParentList._RelatifX, 0, col.ControlHeader.Width + _ParentList._RelatifW, 0));
							if (R.X != _ParentList.ControlSaisies[col._TypeSaisie].Left) {
								_ParentList.ControlSaisies[col._TypeSaisie].Left = R.X;
							}
							if (R.Width != _ParentList.ControlSaisies[col._TypeSaisie].Width) {
								_ParentList.ControlSaisies[col._TypeSaisie].Width = R.Width;
							}
						}
						W += col.ControlHeader.Width;
					}
				}
			} finally {
				// Released in finally so an exception while drawing cannot leave the list locked
				// for later paints.
				ParentList._ItemMutex.ReleaseMutex();
			}
			_ParentList.ListPainted(pe);
		}

		/// <summary>
		/// X is the horizontal origin: minus the scroll value on screen, or 0 for the snapshot. W
		/// is widened to at least the panel width so rows fill it, and H limits how far rows are
		/// drawn. Pre-selection is recomputed here unless the pointer has left the panel.
		/// </summary>
		internal void OnPaintCal(Graphics pe, int X, int W, int H) {

			if (_ParentList._PremierVisible<0) 
				_ParentList._PremierVisible = 0;
			if (!_SuspendrePreSelection)
				PreSelectCalcule();

			if (W < this.Width)
				W = this.Width;

			//Nomre de lignes affichables
			int NbLignes = 0;
			int HauteurTotal = _ParentList._TailleEntete();

			if (_ParentList._PremierVisible >= 0) { 
				//On regarde combien de ligne en portion visible
				for (int i = _ParentList._PremierVisible; i < _ParentList._Items.Count; i++) {
				    HauteurTotal += _ParentList._Items[i].Height;
					if (HauteurTotal > this.ClientRectangle.Height)
						break;
					NbLignes++;
				}
			}


			//Evite la scrollBar
			if (HauteurTotal > this.ClientRectangle.Height || _ParentList._PremierVisible!=0) {
				if (!_ParentList._TestScroll) {
					_ParentList._SizeHeader(1);
				}
			}
			else if (_ParentList._TestScroll) {
				_ParentList._SizeHeader(2);
			}
			
			//Page complete en up/down/pgup/pgdown/ctrlpgup/ctrlpgdown
			if (NbLignes > 1)
				_ParentList.bvScrollBar.LargeChange = NbLignes-1;
			else 
				_ParentList.bvScrollBar.LargeChange = 1;

			//Tri par ordre d'affichage
			ListColumnHeader.TrieDansLOdreDAffichage TR = new ListColumnHeader.TrieDansLOdreDAffichage();
			HauteurTotal = _ParentList._TailleEntete();
			_ParentList._Columns.Sort(TR);

			int XX, Y;
			//Dessine entete et superEntete
			if (_ParentList._DesactiveHeader && _ParentList._HeaderVisible) {
				XX = X;
				//Affiche la case multiple
				if (_ParentList._MultiSelect) {
					if (_ParentList.benColumnCheck0._BufferControl != null) {
						if (_ParentList.benColumnCheck0.Width != _ParentList.benColumnCheck0._BufferControl.Width) 
							_ParentList.benColumnCheck0.CalBuffPaint();
					}
					else 
						_ParentList.benColumnCheck0.CalBuffPaint();
					pe.DrawImage(_ParentList.benColumnCheck0._BufferControl, XX, 0);
					XX += _ParentList.benColumnCheck0.Width;
				}
				Y = 0;
				//Affichage de la superHeader
				if (_ParentList._SupHeaderVisible) {
					foreach (SupColumnHeader benColumnHeader in _ParentList._SupColumns) {
						if ((XX + benColumnHeader.Width > 0 && XX < this.Width) || _PosMove == -1) {
							if (benColumnHeader._BufferControl != null && !benColumnHeader.Visible)
								pe.DrawImage(benColumnHeader._BufferControl, XX, Y);
						}
						XX += benColumnHeader.Width;
					}
					Y = _ParentList._TailleSupHeader;
				}
				XX = X;
				if (_ParentList._MultiSelect) {
					XX += _ParentList.benColumnCheck0.Width;
				}
				//Affichage de l'entete
				foreach (BColumnHeader benColumnHeader in _ParentList._Columns) {
					if ((XX + benColumnHeader.Width > 0 && XX < this.Width) || ((_PosMove == -1 || _PosMove == benColumnHeader.PosIndex))) {
						if (benColumnHeader.ControlHeader._BufferControl != null && !benColumnHeader.ControlHeader.Visible)
							pe.DrawImage(benColumnHeader.ControlHeader._BufferControl, XX, Y);
					}
					XX += benColumnHeader.Width;
				}
				// The filler header after the last column is redrawn into its buffer only when its
				// width changed, and it is skipped entirely when its width is 0.
				if (_ParentList.benColumnHeader0._BufferControl != null) {
					if (_ParentList.benColumnHeader0.Width != 0) {
						if (_ParentList.benColumnHeader0.Width != _ParentList.benColumnHeader0._BufferControl.Width)
							_ParentList.benColumnHeader0.CalBuffPaint();
						pe.DrawImage(_ParentList.benColumnHeader0._BufferControl, XX, 0);
					}
				}
				else if (_ParentList.benColumnHeader0.Width != 0) {
					_ParentList.benColumnHeader0.CalBuffPaint();
					pe.DrawImage(_ParentList.benColumnHeader0._BufferControl, XX, 0);
				}
			}


			//Dessin des lignes
		    for (int i = ParentList._PremierVisible; i < _ParentList._Items.Count; i++) {
		        OnPaintLigne(pe, i, HauteurTotal, X, W, _ParentList._Items[i]);
		        HauteurTotal += _ParentList._Items[i].Height;
		        if (HauteurTotal > H)
		            break;
				ParentList._DernierVisible = i;
			}

			//Cache le controle de saisie
			if (ParentList._SaisieBox && ParentList.ContainsFocus && !ParentList._DesactiveHeader) {
				if (ParentList.CaseEditActivate) {
					if (ParentList._Selected < ParentList._PremierVisible || ParentList._Selected > ParentList._DernierVisible + 1) {
						if (ParentList._ColSelect >= 0 && ParentList._ColSelect < ParentList._Columns.Count) {
							Rectangle R = ParentList.ControlSaisies[ParentList._Columns[ParentList._ColSelect]._TypeSaisie].Bounds;
							R.Y = ParentList.Height + 10;
							ParentList.ControlSaisies[ParentList._Columns[ParentList._ColSelect]._TypeSaisie].Bounds = R;
						}
					}
				}
			}

		    //Dessin de la grille
		    if (_ParentList._GrillVertical && HauteurTotal<H) {
		        Pen pen = new Pen(_ParentList._ColorGrille);
		        XX = X;
		        if (_ParentList._MultiSelect) {
		            pe.DrawLine(pen, XX + _ParentList.benColumnCheck0.Width - _Decalageligne, HauteurTotal, XX + _ParentList.benColumnCheck0.Width- _Decalageligne, H - 1);
		            XX += _ParentList.benColumnCheck0.Width;
		        }
		        foreach (BColumnHeader Column in _ParentList._Columns) {
		            if ((XX + Column.Width > 0 && XX < this.Width && !_ParentList._DesactiveHeader) ||
						(_ParentList._DesactiveHeader && _PosMove == -1 )||
						(_ParentList._DesactiveHeader && _PosMove == Column.PosIndex)) {
						pe.DrawLine(pen, XX + Column.Width - _Decalageligne, HauteurTotal, XX + Column.Width - _Decalageligne, H - 1);
		            }
		            XX += Column.Width;
		        }
		    }

		}

		/// <summary>
		/// Also used for hover repaints and for the drag image, where i = 0, so row 0's stripe,
		/// selection and pre-selection styling apply to every dragged line. The background brush is
		/// chosen in priority order: stripe, then selection or pre-selection, then multi-selection,
		/// which replaces the fill but keeps any frame.
		/// </summary>
		private void OnPaintLigne(Graphics pe, int i, int Y, int X, int W, BListViewItem item) {
			StringFormat FormatString = new StringFormat();
			FormatString.Trimming = StringTrimming.EllipsisCharacter;
			FormatString.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			int XX = X;

			bool Multi = false;
			if (_ParentList._MultiSelect && _ParentList._ListeMultiSelect.Count != 0) {
				Multi = (_ParentList._ListeMultiSelect.IndexOf(item) != -1);
			}

			_ParentList._ForceNondouble = false;
			SolidBrush BrushFond = null;
			Pen PenCadre = null;
			// Even indices use _BackColor_ligne1 and odd ones _BackColor_ligne2; row 3, for
			// example, gets ligne2. Without striping every row uses ligne2.
			if (_ParentList._UneLigneSur_2) {
			    if ((i & 1) == 0)
			    {
			        BrushFond = new SolidBrush(_ParentList._BackColor_ligne1);
			    }
			    else
			    {
			        BrushFond = new SolidBrush(_ParentList._BackColor_ligne2);
			    }
			}
			else
			    BrushFond = new SolidBrush(_ParentList._BackColor_ligne2);


			// Without focus and without _HyperSelection, the selected row uses the selection
			// colours passed through HLS_Transform(…, 0, -100) rather than the raw ones.
			if (i == _ParentList._Selected && _ParentList._ActiveSelection) {
				if (!_ParentList.ContainsFocus && !_ParentList._HyperSelection) {
					PenCadre = new Pen(Drawsplus.HLS_Transform(_ParentList._ColorSelectContour, 0, -100));
					BrushFond = new SolidBrush(Drawsplus.HLS_Transform(_ParentList.ColorSelectFond, 0, -100));
				}
				else {
					PenCadre = new Pen(_ParentList._ColorSelectContour);
					BrushFond = new SolidBrush(_ParentList.ColorSelectFond);
				}
			}
			else if (i == _ParentList.PreSelect && _ParentList._ActivePreSelection && !_ParentList._DesactiveHeader) {
				if (Multi) {
					PenCadre = new Pen(_ParentList._ColorPreSelectFond);
				}
				else
					PenCadre = new Pen(_ParentList.ColorSelectFond);
				BrushFond = new SolidBrush(_ParentList._ColorPreSelectFond);
			}
			if (Multi) {
				if (!_ParentList.ContainsFocus && !_ParentList._HyperSelection) {
					BrushFond = new SolidBrush(Drawsplus.HLS_Transform(_ParentList.ColorSelectFond, 0, -100));
				}
				else {
					BrushFond = new SolidBrush(_ParentList.ColorSelectFond);
				}
			}
			int H = item.Height;
			//Dessin de la case multi
			if (_ParentList._MultiSelect) {
				if ((XX + ParentList.benColumnCheck0.Width) > 0 && !_ParentList._DesactiveHeader ||
					(_ParentList._DesactiveHeader && _PosMove == -1)) {
					Rectangle R = new Rectangle(XX, Y, ParentList.benColumnCheck0.Width, H);
					pe.FillRectangle(BrushFond, XX, Y, ParentList.benColumnCheck0.Width, H);
					this._ParentList._CheckBox(pe, new Rectangle(XX, Y, ParentList.benColumnCheck0.Width, H), H, i);
				}
				XX += _ParentList.benColumnCheck0.Width;
			}
			// Col.Index addresses item.data, so a column beyond the item's data gets only the
			// background fill.
			for (int index = 0; index < _ParentList._Columns.Count; index++) {
				BColumnHeader Col = _ParentList._Columns[index];
				if ((XX + Col.Width) > 0 && XX < this.Width && !_ParentList._DesactiveHeader
				  ||
					(_ParentList._DesactiveHeader && (_PosMove == Col.PosIndex || _PosMove == -1))) {
					Rectangle R = new Rectangle(XX, Y, Col.Width, H);

					if (Col.Index < item.data.Length)
						_ParentList._PrintCase(pe, R, item, Col, FormatString, i, Multi);
					else
						pe.FillRectangle(BrushFond, XX, Y, Col.Width, H);
				}
				XX += Col.Width;
			}
			// Fills from the last column to W, starting _Decalageligne earlier to cover the grid
			// gap. For example, W = 500, XX = 260 and offset 2 give a fill from x=258 that is 242
			// wide.
			if (BrushFond != null && W - XX + _Decalageligne > 0)
				pe.FillRectangle(BrushFond, XX - _Decalageligne, Y, W - XX + _Decalageligne, H);

			// Drawn on the row's last pixel line, so the next row starts just below it.
			if (_ParentList._GrillHorizontal) {
				Pen penGrille = new Pen(_ParentList._ColorGrille);
				pe.DrawLine(penGrille, X, Y + H - 1, X + W, Y + H - 1);
			}


		    if (_ParentList._GrillVertical) {
		        Pen penGrille = new Pen(_ParentList._ColorGrille);
		        XX = X;
		        if (_ParentList._MultiSelect) {
		            pe.DrawLine(penGrille, XX + _ParentList.benColumnCheck0.Width- _Decalageligne, Y, XX + _ParentList.benColumnCheck0.Width- _Decalageligne, Y + H - 1);
					XX += _ParentList.benColumnCheck0.Width;
		        }
		        for (int index = 0; index < _ParentList._Columns.Count; index++) {
		            BColumnHeader Col = _ParentList._Columns[index];
		            if ((XX + Col.Width) > 0 && XX < this.Width && !_ParentList._DesactiveHeader ||
						(_ParentList._DesactiveHeader && _PosMove == -1 )||
						(_ParentList._DesactiveHeader && _PosMove == Col.PosIndex)) {
						pe.DrawLine(penGrille, XX + Col.Width - _Decalageligne, Y, XX + Col.Width - _Decalageligne, Y + H - 1);
					}
		            XX += Col.Width;
		        }
		    }

			if (PenCadre != null) {
				if (_AfficheCadreSelecte)
					pe.DrawRectangle(PenCadre, X, Y, W-1, H - 1);
				else
					pe.DrawRectangle(PenCadre, X, Y, W, H - 1);
			}

			// The drop marker is a line across the row's top edge plus a triangle near the panel's
			// right edge. The triangle's 8-pixel base lies 2 pixels under the line and its tip 8
			// pixels lower.
			if (_ParentList._HandleDragAndDrop && _ParentList._DropBeforeItem == item) {
			    int right = X + W;
			    pe.DrawLine(SystemPens.ControlDarkDark, X, Y, right, Y);
			    // Draw up arrow for top line.
			    int arrowWidth = 8;
			    right = this.DisplayRectangle.X + this.DisplayRectangle.Width - 2;
			    pe.FillPolygon(
			        SystemBrushes.ControlDarkDark,
			        new Point[]{
					new Point(right - arrowWidth,Y + 2),
					new Point(right, Y + 2),
					new Point(right - arrowWidth/2, Y + 2 + arrowWidth),
			    });

			}
		}

		int _OldSelect = -1;
		/// <summary>
		/// Recomputes the hover state first, so both the drag start and the hover repaint below see
		/// the pointer's current row and column.
		/// </summary>
		private void BPanel_MouseMove(object sender, MouseEventArgs e) {
			if (!_ParentList._ImediateModification)
				return;
			if(GraphicWaiter.Waiting)
				return;
			PreSelectCalcule();

			// Requires the left button held and a move of more than 8 pixels from the press. The
			// image is the list width minus 16 wide, with 20 pixels per line for at most 7 lines
			// whatever the real row heights. Null entries are skipped without leaving a gap.
			// DoDragDrop does not return until the drag ends.
			if ((e.Button & MouseButtons.Left) > 0 && _ParentList._HandleDragAndDrop == true) {
				if (Math.Abs(_DragDropDetector.X - e.X) > 8 ||
					Math.Abs(_DragDropDetector.Y - e.Y) > 8) {
					if (_DragDropItemsToExport != null) {
						int LinesCount = _DragDropItemsToExport.Length;
						if (LinesCount > 7)
							LinesCount = 7;
						Image img = new Bitmap(_ParentList.Width - 16, 20 * LinesCount, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						Graphics gr = Graphics.FromImage(img);
						int Y = 0;
						for (int i = 0; i < LinesCount; i++) {
							if (_DragDropItemsToExport[i] != null) {
								OnPaintLigne(gr, 0, Y, 0, img.Width, _DragDropItemsToExport[i]);
								Y += 20;
							}
						}
						gr.Dispose();
						this.DoDragDrop(new ListDragObject(_DragDropItemsToExport, (Bitmap)img),
							DragDropEffects.Copy | DragDropEffects.Move);
					}
				}
			}
			//gestion de la PreSelection

			if (_ParentList._ActivePreSelection) {
				// Only the old and new hovered rows are repainted, straight through
				// CreateGraphics, instead of invalidating the whole panel. W here is the sum of
				// the column header widths only, widened to the panel width.
				if (_ParentList.PreSelect != _OldPreSelect ||
					_ParentList.PreColSelect != _OldpreColSelect) {
					Graphics g = this.CreateGraphics();
					int W = 0, YY = _ParentList._TailleEntete();
					foreach (BColumnHeader col in _ParentList._Columns) {
						W += col.ControlHeader.Width;
					}
					if (W < this.Width) {
						W = this.Width;
					}
					for (int i = ParentList._PremierVisible; i < _ParentList._Items.Count; i++) {
						BListViewItem lct = _ParentList._Items[i];
						if (i == _ParentList.PreSelect || i == _OldPreSelect) {
							if (ParentList._ImediateModification)
								OnPaintLigne(g, i, YY, -_ParentList.bhScrollBar.Value, W, lct);
						}
						YY += lct.Height;
						if (YY > this.Height)
							break;
						ParentList._DernierVisible = i;
					}
					//Cache le controle de saisie
					if (ParentList._SaisieBox && ParentList.ContainsFocus && !ParentList._DesactiveHeader) {
						if (ParentList.CaseEditActivate) {
							if (ParentList._Selected < ParentList._PremierVisible || ParentList._Selected > ParentList._DernierVisible) {
								if (ParentList._ColSelect >= 0 && ParentList._ColSelect < ParentList._Columns.Count) {
									Rectangle R = ParentList.ControlSaisies[ParentList._Columns[ParentList._ColSelect]._TypeSaisie].Bounds;
									R.Y = ParentList.Height + 10;
									ParentList.ControlSaisies[ParentList._Columns[ParentList._ColSelect]._TypeSaisie].Bounds = R;
								}
							}
						}
					}
					g.Dispose();
				}
			}
			// Stored after every move, so the next move compares against this one.
			_OldPreSelect = _ParentList.PreSelect;
			_OldpreColSelect = _ParentList.PreColSelect;

		}

		/// <summary>
		/// PreSelectCalcule reads the global pointer position, so it is suspended until MouseEnter
		/// to keep OnPaintCal from recomputing a hover after the pointer has left.
		/// </summary>
		private void BPanel_MouseLeave(object sender, EventArgs e) {
			if (!ParentList._ImediateModification)
				return;
			_ParentList._PreSelect = -1;
			_SuspendrePreSelection = true;
			if (_ParentList._ActivePreSelection) {
				this.Invalidate();
			}
			_OldPreSelect = -1;
		}
		/// <summary>
		/// Uses Control.MousePosition rather than event arguments, so it can also run from
		/// painting. A point outside the client area clears the row, both column indices and the
		/// glyph zone. Otherwise the visible rows are walked from the header bottom to find the
		/// row, then the columns are walked to find the column and any tree glyph or checkbox under
		/// the pointer.
		/// </summary>
		internal void PreSelectCalcule() {
			if (!ParentList._ImediateModification)
				return;
			//On sort dans le prochain event
			Point PS = this.PointToClient(Control.MousePosition);
			if (PS.X < 0 || PS.X > this.ClientRectangle.Width ||
				PS.Y < 0 || PS.Y > this.ClientRectangle.Height) {
				_ParentList._PreColSelect = -1;
				_ParentList._PrePosColSelect = -1;
				_ParentList._PreSelect = -1;
				_ParentList._ZoneGlyph = false;
				return;
			}
			int YY = _ParentList._TailleEntete();
			_ParentList._PreColSelect = -1;
			_ParentList._PrePosColSelect = -1;
			_ParentList._PreSelect = -1;
			Rectangle Position = new Rectangle(0, 0, 0, 0);
			int DecalageLigne = 0;
		    for (int i = ParentList._PremierVisible; i < _ParentList._Items.Count; i++) {
		        BListViewItem benListeViewItem = _ParentList._Items[i];
		        int H = benListeViewItem.Height;
		        // The hit interval is half-open. For example, with a 20-pixel header and 18-pixel
		        // rows, Y = 50 falls in [38, 56), the second visible row. Position becomes a
		        // square of the row's height at that row's top.
		        if (PS.Y >= YY && PS.Y < YY + H) {
		            _ParentList._PreSelect = i;
		            DecalageLigne = H*_ParentList._Items[i].NiveauAbs;
		            Position.Y = YY;
		            Position.Width = H;
		            Position.Height = H;
		            break;
		        }
				YY += H;
				if (YY > this.Height)
					break;
			}
			int X = -_ParentList.bhScrollBar.Value;
			bool ZonetestTree = false;
			bool ZonetestCheckBox = false;
			bool TestPt = false;
			//Get BColonne column et test si on est sur le glyph
			if (_ParentList.PreSelect < _ParentList._Items.Count && _ParentList.PreSelect >= 0) {
				Rectangle R = new Rectangle();
				if (_ParentList._MultiSelect) {
					int sa = _ParentList._Items[_ParentList.PreSelect].Height - 4;
					R = new Rectangle(X + 2, Position.Y + 2, _ParentList.benColumnCheck0.Width - 4, sa);
					R.X += (R.Width - sa) / 2;
					R.Y += (R.Height - sa) / 2;
					R.Width = sa;
					R.Height = sa;
					if (R.Contains(PS)) {
						TestPt = true;
						_ParentList._ZoneGlyph = false;
						if (TestPt != _ParentList._BMouseEnter) {
							_ParentList._BMouseEnter = TestPt;
							this.Invalidate();
						}
						return;
					}
					X += _ParentList.benColumnCheck0.Width;
				}
				foreach (BColumnHeader col in _ParentList._Columns) {
					// PreColSelect receives the data index and PrePosColSelect the display
					// position, and MouseDown uses each for different lookups.
					if (PS.X >= X && PS.X < X + col.Width) {
						_ParentList._PreColSelect = col.Index;
						_ParentList._PrePosColSelect = col.PosIndex;
						Position.X = X;
						if (_ParentList._TreeColumn == col)
							ZonetestTree = true;
						if (col._CheckBox) {
							ZonetestCheckBox = true;
							// The checkbox square has side height-4 and is placed by _CheckAlign
							// inside the cell inset by 2 pixels. For example, MiddleCenter in a
							// 100-wide, 20-high cell gives delmax = 16 and a square at X+42, Y+2.
							int delmax = _ParentList._Items[_ParentList.PreSelect].Height - 4;
							R = new Rectangle(X + 2, Position.Y + 2, col.Width - 4, delmax);
							switch (col._CheckAlign) {
								case ContentAlignment.TopLeft:
									break;
								case ContentAlignment.TopCenter:
									R.X += (R.Width - delmax) / 2;
									break;
								case ContentAlignment.TopRight:
									R.X += R.Width - (delmax);
									break;
								case ContentAlignment.MiddleLeft:
									R.Y += (R.Height - delmax) / 2;
									break;
								case ContentAlignment.MiddleCenter:
									R.X += (R.Width - delmax) / 2;
									R.Y += (R.Height - delmax) / 2;
									break;
								case ContentAlignment.MiddleRight:
									R.X += (R.Width - delmax);
									R.Y += (R.Height - delmax) / 2;
									break;
								case ContentAlignment.BottomLeft:
									R.Y += (R.Height - delmax);
									break;
								case ContentAlignment.BottomCenter:
									R.X += (R.Width - delmax) / 2;
									R.Y += (R.Height - delmax);
									break;
								case ContentAlignment.BottomRight:
									R.X += (R.Width - delmax);
									R.Y += (R.Height - delmax);
									break;
							}
							R.Width = delmax;
							R.Height = delmax;
						}
						// In the tree column the glyph is a square the row's height wide that
						// starts at the indent minus one height. With NiveauAbs 2 and a height of
						// 18, it covers [X+18, X+36). A checkbox there is the next square to the
						// right and ignores _CheckAlign.
						if (_ParentList._TreeColumn != null && ZonetestTree != false) {
							Position.X = Position.X + DecalageLigne - Position.Height;
							_ParentList._ZoneGlyph = PS.X >= Position.X && PS.X < Position.X + Position.Width &&
								PS.Y >= Position.Y && PS.Y < Position.Y + Position.Height;
							if (ZonetestCheckBox)
								TestPt = PS.X >= Position.X + Position.Width && PS.X < Position.X + Position.Width + Position.Width &&
									PS.Y >= Position.Y && PS.Y < Position.Y + Position.Height;
						}
						else {
							_ParentList._ZoneGlyph = false;
							if (ZonetestCheckBox)
								if (R.Contains(PS))
									TestPt = true;
						}
					}
					X += col.Width;
				}
			}
			// _BMouseEnter is true only while the pointer is on a checkbox, and the panel is
			// repainted each time that changes.
			if (TestPt != _ParentList._BMouseEnter) {
				_ParentList._BMouseEnter = TestPt;
				this.Invalidate();
			}
		}
		private bool _SuspendrePreSelection = false;
		private void BPanel_MouseEnter(object sender, EventArgs e) {
			_SuspendrePreSelection = false;
		}

		/// <summary>
		/// Order matters: the list's IMouseDown runs first, focus is taken back, and pre-selection
		/// is recomputed if unset before the drag origin, the tree toggle, the checkbox toggle and
		/// the selection all read it.
		/// </summary>
		private void BPanel_MouseDown(object sender, MouseEventArgs e) {
			if (!ParentList._ImediateModification)
				return;
			_ParentList.IMouseDown(e);
			// Mono leaves the focus on a header that was clicked: the list takes it back unless
			// it holds it itself or in its edit control.
			ControlSaisie cs = _ParentList.GetControlSaisie();
			if (!_ParentList.Focused && (cs == null || !cs.Focused))
				_ParentList.Focus();
			if (_ParentList._ColSelect == -1 || _ParentList.PreSelect == -1) {
				PreSelectCalcule();
			}

			_DragDropDetector = e.Location;
			// ModifierKeys is compared exactly, so Ctrl+Shift falls to the single-row case. With
			// Ctrl or Shift alone, the pressed row is put first in front of the selected lines if
			// it is not among them.
			if (_ParentList.MultiSelect) {
				if (Control.ModifierKeys == Keys.Control ||
					Control.ModifierKeys == Keys.Shift) {
					List<BListViewItem> TestList = new List<BListViewItem>();
					TestList.AddRange(_ParentList.SelectedLines());
					if (!TestList.Contains(_ParentList.PreSelectedItem))
						TestList.Insert(0, _ParentList.PreSelectedItem);
					_DragDropItemsToExport = TestList.ToArray();
				}
				else {
					_DragDropItemsToExport = new BListViewItem[] { _ParentList.PreSelectedItem };
				}
			}
			else {
				_DragDropItemsToExport = new BListViewItem[] { _ParentList.PreSelectedItem };
			}

			int PreS = _ParentList.PreSelect;
			// A left press on the tree glyph toggles the node. The selection branch below needs
			// _ZoneGlyph to be false, so the selection is left unchanged.
			if (_ParentList._TreeColumn != null && e.Button == MouseButtons.Left && _ParentList._ZoneGlyph && PreS >= 0 && PreS < _ParentList._Items.Count) {
				_ParentList._Items[PreS].InverseTree();
				_ParentList._ClickOff = true;
			}
			if (_ParentList._BMouseEnter) {
				// No column means the multi-select check column. The row is keyed by the donnee of
				// data[Columns.Count], the entry after the last column, and its key is added or
				// removed under _MutexMulti with the change event raised inside the lock.
				if (_ParentList.PreColSelect < 0) {
					if (_ParentList._MultiSelect && ((e.Button == MouseButtons.Left) || (e.Button == MouseButtons.Right && _ParentList._SelectParClickDroit))) {
						if (PreS < 0)
							return;
						_ParentList._MutexMulti.WaitOne();
						try {
							if (_ParentList._ListCheck.ContainsKey(_ParentList._Items[PreS].data[_ParentList.Columns.Count].donnee))
								_ParentList._ListCheck.Remove(_ParentList._Items[PreS].data[_ParentList.Columns.Count].donnee);
							else
								_ParentList._ListCheck.Add(_ParentList._Items[PreS].data[_ParentList.Columns.Count].donnee, false);
							_ParentList.OnEvMultiSelectCheckChange();
						} finally {
							_ParentList._MutexMulti.ReleaseMutex();
						}
					}
				}
				else {
					// A Tag that is not a CheckState counts as unchecked. Checked becomes
					// Unchecked and anything else becomes Checked, so Indeterminate, for example,
					// turns Checked.
					CheckState Check = CheckState.Unchecked;
					if (PreS < 0 || _ParentList.PreColSelect >= _ParentList._Items[PreS].data.Length)
						return;
					if (_ParentList._Items[PreS].data[_ParentList.PreColSelect].Tag is CheckState) {
						Check = (CheckState)_ParentList._Items[PreS].data[_ParentList.PreColSelect].Tag;
					}
					if (Check == CheckState.Checked)
						Check = CheckState.Unchecked;
					else
						Check = CheckState.Checked;
					// In a tree list the tree column stores the state in ForceCheckTree instead of
					// the cell Tag.
					if (_ParentList._TreeColumn != null) {
						if (_ParentList._TreeColumn.Index == _ParentList.PreColSelect) {
							_ParentList._Items[PreS].ForceCheckTree = Check;
							if (EvTreeCheckBoxChange != null)
								EvTreeCheckBoxChange(_ParentList, new EventArgsCheckBox(_ParentList._Items[PreS], _ParentList.Columns[_ParentList.PreColSelect]));
						}
						else
							_ParentList._Items[PreS].data[_ParentList.PreColSelect].Tag = Check;
						if (EvCheckBoxChange != null)
							EvCheckBoxChange(_ParentList, new EventArgsCheckBox(_ParentList._Items[PreS], _ParentList.Columns[_ParentList.PreColSelect]));
					}
					else if (_ParentList._MultiSelect) {
						// When the pressed row belongs to the multi-selection, every selected row
						// gets the new state and one event carries the whole list; otherwise only
						// the pressed row changes.
						List<BListViewItem> SelecMult = _ParentList.GetMultiSelect();
						if (SelecMult.IndexOf(_ParentList._Items[PreS]) >= 0) {
							foreach (BListViewItem item in SelecMult) {
								item.data[_ParentList.PreColSelect].Tag = Check;
							}
							if (this.EvCheckBoxChange != null)
								EvCheckBoxChange(_ParentList, new EventArgsCheckBox(SelecMult, _ParentList.Columns[_ParentList.PreColSelect]));
						}
						else {
							_ParentList._Items[PreS].data[_ParentList.PreColSelect].Tag = Check;
							if (EvCheckBoxChange != null)
								EvCheckBoxChange(_ParentList, new EventArgsCheckBox(_ParentList._Items[PreS], _ParentList.Columns[_ParentList.PreColSelect]));
						}
					}
					else {
						_ParentList._Items[PreS].data[_ParentList.PreColSelect].Tag = Check;
						if (EvCheckBoxChange != null)
							EvCheckBoxChange(_ParentList, new EventArgsCheckBox(_ParentList._Items[PreS], _ParentList.Columns[_ParentList.PreColSelect]));
					}
				}
				this.Invalidate();
			}
			else {
				// Left click, or right click when _SelectParClickDroit is set. Presses on a glyph
				// or checkbox never reach this branch.
				if (e.Button == MouseButtons.Left || (e.Button==MouseButtons.Right && _ParentList._SelectParClickDroit)) {
					if (!_ParentList._ZoneGlyph && !_ParentList._BMouseEnter) {
						if (PreS < 0) {
							return;
						}
						if (_ParentList._MultiSelect) {
							// With Ctrl, an unselected row is added, and the current selected row
							// is added first if missing, so the first Ctrl+click yields two rows.
							// A selected row is removed and _Selected moves to the last remaining
							// member or to -1. The early return leaves editing and the single
							// selection untouched.
							if (Control.ModifierKeys == Keys.Control) {
								if (_ParentList._ListeMultiSelect.IndexOf(_ParentList.Items[PreS]) == -1) {
									if (_ParentList._Selected >= 0 &&
										_ParentList._Selected < _ParentList.Items.Count &&
												_ParentList._ListeMultiSelect.IndexOf(_ParentList.Items[_ParentList._Selected]) == -1) {
										///si c'est le premier item ajouté on ajoute aussi l'item courant
										_ParentList._ListeMultiSelect.Add(_ParentList.Items[_ParentList._Selected]);
									}
									_ParentList._ListeMultiSelect.Add(_ParentList.Items[PreS]);
									_ParentList.OnEvMultiSelectChange();
								}
								else {
									_ParentList._ListeMultiSelect.Remove(_ParentList.Items[PreS]);
									if (_ParentList._ListeMultiSelect.Count > 0) {
										_ParentList._Selected = _ParentList.Items.IndexOf(_ParentList._ListeMultiSelect[_ParentList._ListeMultiSelect.Count - 1]);
									}
									else {
										_ParentList.Selected = -1;
									}
									_ParentList.ChampRecherche = "";
									_ParentList.Invalidate();
									_ParentList.OnEvMultiSelectChange();
									return;
								}
							}
							else if (Control.ModifierKeys == Keys.Shift) {
								bool Changement=false;
								if (_ParentList._ListeMultiSelect.Count > 0) {
									_ParentList._ListeMultiSelect.Clear();
									Changement = true;
								}
								// Shift+click replaces the multi-selection with the range from the
								// anchor to the clicked row. The anchor is first clamped into the
								// item range. Both directions include the anchor and the clicked
								// row.
								if (_ParentList._Selected >= _ParentList.Items.Count)
									_ParentList._Selected = _ParentList.Items.Count - 1;
								if (_ParentList._Selected < 0)
									_ParentList._Selected = 0;
								// For example, an anchor of 5 and a click on row 2 add rows 5, 4,
								// 3 and 2 in that order.
								if (_ParentList._Selected <= PreS) {
									for (int i = _ParentList._Selected; i <= PreS; i++) {
										_ParentList._ListeMultiSelect.Add(_ParentList.Items[i]);
										Changement = true;
									}
								}
								else {
									for (int i = _ParentList._Selected; i >= PreS; i--) {
										_ParentList._ListeMultiSelect.Add(_ParentList.Items[i]);
										Changement = true;
									}
								}
								if (Changement)
									_ParentList.OnEvMultiSelectChange();
							}
							else if (Control.ModifierKeys == (Keys.Control | Keys.Shift)) {
								// With Ctrl+Shift, the range from the clamped anchor to the
								// clicked row is added without clearing, and rows already present
								// are skipped. The event fires only if something was added.
								bool Changement = false;
								if (_ParentList._Selected >= _ParentList.Items.Count)
									_ParentList._Selected = _ParentList.Items.Count - 1;
								if (_ParentList._Selected < 0)
									_ParentList._Selected = 0;
								if (_ParentList._Selected <= PreS) {
									for (int i = _ParentList._Selected; i <= PreS; i++) {
										if (_ParentList._ListeMultiSelect.IndexOf(_ParentList.Items[i]) == -1) {
											_ParentList._ListeMultiSelect.Add(_ParentList.Items[i]);
											Changement = true;
										}
									}
								}
								else {
									for (int i = _ParentList._Selected; i >= PreS; i--) {
										if (_ParentList._ListeMultiSelect.IndexOf(_ParentList.Items[i]) == -1) {
											_ParentList._ListeMultiSelect.Add(_ParentList.Items[i]);
											Changement = true;
										}
									}
								}
								if (Changement)
									_ParentList.OnEvMultiSelectChange();
							}
							else {
								// A plain click clears the multi-selection, raising the event only
								// if it was not already empty.
								if (_ParentList._ListeMultiSelect.Count>0) {
										_ParentList._ListeMultiSelect.Clear();
										_ParentList.OnEvMultiSelectChange();
									}
								}
						}
						// When moving to another row whose pressed cell is editable, an active
						// edit is validated first. If ValidetedEdit returns true, neither the
						// editor nor the selection moves to the pressed row. Otherwise the new
						// cell opens for editing when CanIEditLine allows it, or only _ColSelect
						// follows.
						if (PreS != _ParentList._Selected) {
							bool Verif = false;
							if (_ParentList.PreColSelect >= 0 && _ParentList._SaisieBox && ParentList._Columns[_ParentList._PrePosColSelect].GetColonneEdit(PreS)) {
								if (_ParentList.CaseEditActivate) {
									if (_ParentList._ValidationEncours)
										return; //retour de case
									Verif = _ParentList.ValidetedEdit(EventArgsEdit.SensValidation.Aucun);
								}
								if (!Verif || !_ParentList.CaseEditActivate) {

									if (!_ParentList.CanIEditLine(_ParentList._PrePosColSelect, PreS)) {
										if (_ParentList.CaseEditActivate)
											_ParentList.AnnuleSaisie();
										_ParentList._ColSelect = _ParentList._PrePosColSelect;
									}
									else {
										_ParentList.CaseEditActivate = true;
										_ParentList._ColSelect = _ParentList._PrePosColSelect;
										_ParentList._LectureSaisie();
									}
								}
							}
							else {
								if (_ParentList.CaseEditActivate)
									_ParentList.AnnuleSaisie();
							}
							if (!Verif)
								_ParentList.SetSelect(PreS);
							_ParentList.ChampRecherche = "";

						}
						else {
							// A press on the already-selected row moves or starts editing in the
							// pressed column. With an edit active, this happens only when
							// ValidetedEdit returns false. _ForceLoadEdit is set before
							// _LectureSaisie in both paths.
							if (_ParentList._Selected >= 0 && _ParentList.PreColSelect >= 0) {
								if (ParentList._Columns[_ParentList._PrePosColSelect].GetColonneEdit(_ParentList._Selected) && _ParentList._SaisieBox) {
									if (_ParentList.CaseEditActivate) {
										if (_ParentList._ValidationEncours)
											return; //retour de case
										if (!_ParentList.ValidetedEdit(EventArgsEdit.SensValidation.Aucun) && _ParentList.CanIEditLine(_ParentList._PrePosColSelect, _ParentList._Selected)) {
											_ParentList._ColSelect = _ParentList._PrePosColSelect;
											_ParentList.CaseEditActivate = true;
											_ParentList._ForceLoadEdit = true;
											_ParentList._LectureSaisie();
											_ParentList.Invalidate();
										}
									}
									else {
										if (_ParentList.CanIEditLine(_ParentList._PrePosColSelect, _ParentList._Selected)) {
											_ParentList._ColSelect = _ParentList._PrePosColSelect;
											_ParentList.CaseEditActivate = true;
											_ParentList._ForceLoadEdit = true;
											_ParentList._LectureSaisie();
											_ParentList.Invalidate();
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Forwarded to the list only while _ImediateModification is true, like the other handlers.
		/// </summary>
		private void BPanel_Click(object sender, EventArgs e) {
			if (!ParentList._ImediateModification)
				return;
			_ParentList.IClick(e);
		}

		private void BPanel_DoubleClick(object sender, EventArgs e) {
			if (!ParentList._ImediateModification)
				return;
            _ParentList.IDoubleClick(e);
		}
	}
}
