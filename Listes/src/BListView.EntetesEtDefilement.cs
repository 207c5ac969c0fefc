using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Security.Cryptography;
using utilitaires;
using Parametre;
using ObnoTor;
using TemplateObjet;
using JaldaNex;

namespace Listes
{
	#region Classe BListView

	public partial class BListView : Control,IUpdateIU
	{
		/// <summary>
		///  méthode de préparation du header avant un changement de VScrollBar
		/// </summary>
		internal void _SizeHeader(int test)
		{
			// test selects the vertical scrollbar state: 1 shows it, 2 hides it, any other value
			// (0 from SizeChanged) keeps the current _TestScroll and only relays out.
			SuspendLayout();
			bPanel.SuspendLayout();
			tPanel.SuspendLayout();
			vPanelScrollV.SuspendLayout();
			bvScrollBar.SuspendLayout();
			bhScrollBar.SuspendLayout();
			// Header tops and heights are set first because the check and filler columns take
			// their height from _TailleEntete(), which the later placement relies on.
			_CalculPosHeaderTaille();
			if (test==1)
			{
				bvScrollBar.Visible=true;
				vPanelScrollV.Visible=true;
				_TestScroll=true;
			}
			else
				if (test==2)
				{
					bvScrollBar.Visible=false;
					vPanelScrollV.Visible=false;
					_TestScroll=false;
				}	
			// The totals panel follows _LigneTotal here so that every height computed below can
			// subtract tPanel.Height.
			if (_LigneTotal && !tPanel.Visible)
				tPanel.Visible=true;
			else
				if (!_LigneTotal && tPanel.Visible)
					tPanel.Visible=false;
			bvScrollBar.Top=0;
			bPanel.Left=2;
			tPanel.Left=2;
			// The totals row is one line high plus 5 pixels of padding; with _Tailleligne = 16 the
			// panel is 21 pixels high.
			tPanel.Height= _Tailleligne + 5;
			// When the vertical bar is shown the list gives up its width. For a 400 wide control
			// and a 17 wide bar, bPanel is 400 - 4 - 17 = 379 wide; the 4 is the 2 pixel margin on
			// each side.
			if (_TestScroll)
			{
				bPanel.Width = this.Width - 4 - bvScrollBar.Width ;
			}
			else
			{
			
				bPanel.Width = this.Width - 4 ;
			}
			// The vertical bar panel sits just right of the list, inside the 2 pixel left margin.
			vPanelScrollV.Left = 2 + bPanel.Width ;
			vPanelScrollV.Width = (bvScrollBar.Width);
			bvScrollBar.Left = 0;
			bhScrollBar.Left = 2 ;
			if(!_LigneTotal )
			{
				vPanelScrollV.Top= 2 ;
				bPanel.Top=2;
				vPanelScrollV.Height= this.Height - 4 ;
				bhScrollBar.Top = this.Height  - bhScrollBar.Height - 2 ;
			}
			else
			{
				// With the totals row on top, the list and vertical bar start below it. With it at
				// the bottom, the horizontal bar is lifted above it so the two never overlap.
				if (_PosLigneTotal == PosTaille.Haut)
				{
					bPanel.Top= 2 + tPanel.Height ;
					bhScrollBar.Top = this.Height  - bhScrollBar.Height - 2 ;
					tPanel.Top=2;
					vPanelScrollV.Top= 2 + tPanel.Height ;
				}
                else if (_PosLigneTotal == PosTaille.Bas)
                {
                    bPanel.Top = 2;
                    vPanelScrollV.Top = 2;
                    bhScrollBar.Top = this.Height - bhScrollBar.Height - 2 - tPanel.Height;
                    tPanel.Top = this.Height - tPanel.Height - 2;
                }

                // In both totals positions the vertical bar panel loses the totals row height.
                vPanelScrollV.Height = this.Height - 4 - tPanel.Height  ;
			}			
			// _CalculScroll sets bPanel.Height and the horizontal bar range from bPanel.Width, so
			// it must run after the width is set above and before the headers are placed at
			// -bhScrollBar.Value.
			_CalculScroll();
			bhScrollBar.Width = bPanel.Width ;
			tPanel.Width = this.Width - 4 ;
			_CalculPosHeader(-bhScrollBar.Value);
			bPanel.Invalidate();
			// Layout is resumed in the reverse order of suspension, so the outer control lays out
			// last with all children already sized.
			bhScrollBar.ResumeLayout();
			bvScrollBar.ResumeLayout();
			vPanelScrollV.ResumeLayout();
			tPanel.ResumeLayout();
			bPanel.ResumeLayout();
			ResumeLayout();
		}
		/// <summary>
		/// méthode de dessin d'une checkbox
		/// </summary>
		/// <param name="interGraphics">interface graphique source</param>
		/// <param name="RectangleCase">Rectangle cadre</param>
		internal void _CheckBox(Graphics interGraphics,Rectangle RectangleCase,int TailleLigne,int ligne)
		{
			// Rows outside the item list, or a list with no columns, draw nothing. The check key
			// is read from data[Columns.Count], the slot just past the last column.
			if (ligne >= _Items.Count || ligne < 0 || Columns.Count == 0 )
				return;
			int etat=0;
			CheckState check = CheckState.Unchecked;
			// _ListCheck is read under _MutexMulti and the mutex is released in finally, so an
			// exception while looking up the key never leaves it held.
			_MutexMulti.WaitOne();
			try
			{
				// Only Checked or Unchecked can come from this lookup, so the Indeterminate
				// branches below are never reached from here.
				if (_ListCheck.ContainsKey(_Items[ligne].data[Columns.Count].donnee))
					check = CheckState.Checked;
			}
			finally
			{
				_MutexMulti.ReleaseMutex();
			}
			// The glyph is inset by 2 pixels on every side of the cell. A 20x20 cell gives a 16x16
			// glyph at (+2,+2).
			Rectangle newrectanglecase = new Rectangle(RectangleCase.X + 2, RectangleCase.Y + 2, RectangleCase.Width - 4, RectangleCase.Height - 4);
			RECT rect = new RECT(newrectanglecase);
			// etat follows the theme state numbering: 1 to 4 unchecked, 5 to 8 checked, 9 to 12
			// indeterminate, each as normal, hot, pressed, disabled. Disabled takes priority over
			// hover.
			switch (check)
			{
				case CheckState.Checked:
					etat=5;
					break;
				case CheckState.Unchecked:
					etat=1;
					break;
				case CheckState.Indeterminate:
					etat=9;
					break;
			}
			if (!Enabled)
			{
				switch (check)
				{
					case CheckState.Checked:
						etat=8;
						break;
					case CheckState.Unchecked:
						etat=4;
						break;
					case CheckState.Indeterminate:
						etat=12;
						break;
				}
			}
			else if (_BMouseEnter && ligne ==_PreSelect)
			{
				switch (check)
				{
					case CheckState.Checked:
						etat=6;
						break;
					case CheckState.Unchecked:
						etat=2;
						break;
					case CheckState.Indeterminate:
						etat=10;
						break;
				}
			}
			VisualStyleRenderer renderer;
			ButtonState bstate;
			Rectangle caseClassique;
			// With themes active the glyph is drawn with the theme renderer, using check box
			// elements. The indeterminate states 9 to 12 have no case here and leave renderer
			// null.
			if (ThemeRoutines.IsThemeActive() == 1)
			{
				renderer = null;
				switch (etat)
				{
					case 8:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedDisabled);
						break;
					case 5:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedNormal);
						break;
					case 6:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedHot);
						break;
					case 7:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.CheckedPressed);
						break;
					case 2:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedHot);
						break;
					case 4:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedDisabled);
						break;
					case 1:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
						break;
					case 3:
						renderer = new VisualStyleRenderer(VisualStyleElement.Button.CheckBox.UncheckedPressed);
						break;
				}
				renderer.DrawBackground(interGraphics, rect.ToRectangle());
				return;
			}
			// Without themes, ControlPaint draws a classic check box. Hot and indeterminate states
			// fall back to Normal, because ButtonState has no hover or mixed flag.
			bstate = ButtonState.Normal;
			switch (etat)
			{
				case 8:
					bstate = ButtonState.Checked | ButtonState.Inactive;
					break;
				case 5:
					bstate = ButtonState.Checked;
					break;
				case 6:
					bstate = ButtonState.Checked;
					break;
				case 7:
					bstate = ButtonState.Checked | ButtonState.Pushed;
					break;
				case 2:
					bstate = ButtonState.Normal;
					break;
				case 4:
					bstate = ButtonState.Inactive;
					break;
				case 1:
					bstate = ButtonState.Normal;
					break;
				case 3:
					bstate = ButtonState.Pushed;
					break;
				case 10:
					bstate = ButtonState.Normal;
					break;
				case 9:
					bstate = ButtonState.Normal;
					break;
				case 11:
					bstate = ButtonState.Pushed;
					break;
				case 12:
					bstate = ButtonState.Inactive;
					break;
			}
			// The classic glyph is shrunk by one more pixel on each side than the themed one.
			caseClassique = rect.ToRectangle();
			caseClassique.X+=1;
			caseClassique.Y+=1;
			caseClassique.Width-=2;
			caseClassique.Height-=2;
			ControlPaint.DrawCheckBox(interGraphics, caseClassique, bstate);
		}
		/// <summary>
		/// m²thode de créartion des Headers Supérieurs
		/// </summary>
		private void _CompositionSupHeader(int depart, bool RecalculSupHeader)
		{
			// Upper headers exist only at run time. In design mode, or when hidden, any existing
			// upper header controls are removed from bPanel further down.
			if (_SupHeaderVisible && !Parametre.Params.DesignMode)
			{
				// Rebuilding groups consecutive columns (already sorted by display order) that
				// share the same Lieur. Each group's width is the sum of its column widths.
				// Columns with the same Lieur that are not adjacent form separate groups.
				if (RecalculSupHeader)
				{
					this._InfosSupEntete.Clear();
					for (int j = 0; j < _Columns.Count; j++)
					{
						if (_InfosSupEntete.Count == 0 || 
							_InfosSupEntete[_InfosSupEntete.Count - 1].Lieur!=_Columns[j].Lieur
							)
						{
							BListView._SupEnteteInfo groupe = new BListView._SupEnteteInfo();
							groupe.Text = _Columns[j].TitreSuperieur;
							groupe.SFont = _Columns[j].SFont;
							groupe.SAlign = _Columns[j].SAlign;
							groupe.Lieur = _Columns[j].Lieur;
							_InfosSupEntete.Add(groupe);
						}
						_InfosSupEntete[_InfosSupEntete.Count - 1].Taille += _Columns[j].Width;
						_InfosSupEntete[_InfosSupEntete.Count - 1].BColumnHeaders.Add(_Columns[j]);
					}
					foreach (BListView._SupEnteteInfo groupe in _InfosSupEntete)
					{
						// A group with no upper title and a single column becomes "Unique". It
						// shows that column's text and spans both header rows.
						if ((groupe.Text == "") && (groupe.BColumnHeaders.Count == 1))
						{
							groupe.Text = groupe.BColumnHeaders[0].Text;
							groupe.Unique = true;
						}
					}
					{
						// The pool of SupColumnHeader controls is trimmed or grown to match the
						// number of groups. Existing controls are reused rather than recreated; a
						// dropped one is disposed (Mono still paints a removed one, with no parent).
						if (this._SupColumns.Count > _InfosSupEntete.Count)
						{
							for (int i = _SupColumns.Count - 1; i >= _InfosSupEntete.Count; i--)
							{
								this._SupColumns[i].Dispose();
								this._SupColumns.RemoveAt(i);
							}
						}
						else if (this._SupColumns.Count < _InfosSupEntete.Count)
						{
							for (int i = _SupColumns.Count; i < _InfosSupEntete.Count; i++)
							{
								SupColumnHeader nouvelEntete = new SupColumnHeader();
								nouvelEntete.ImageList = this._HeaderImageList;
								nouvelEntete.Click += new System.EventHandler(columnHeader_Click);
								this.bPanel.Controls.Add(nouvelEntete);
								this._SupColumns.Add(nouvelEntete);
							}
						}
					}
				}
				{
					// The upper headers are laid out left to right from depart, the negative
					// horizontal scroll offset, after the check column when multi selection is on.
					int position = 0;
					int gauche = depart;
					if (this._MultiSelect)
					{
						gauche += benColumnCheck0.Width;
					}
					foreach (SupColumnHeader entete in _SupColumns)
					{
						// Every property is compared before it is set, to avoid relayout and
						// repaint when nothing changes on a refresh.
						if (entete.Top != 0)
						{
							entete.Top = 0;
						}
						if (RecalculSupHeader)
						{
							entete.BColumnHeaders = (this._InfosSupEntete[position].BColumnHeaders);
							entete.SupEnteteInfo = _InfosSupEntete[position];
						}
						// This reads _InfosSupEntete[position] even when RecalculSupHeader is false. It
						// therefore relies on the groups from the previous rebuild still matching
						// _SupColumns one for one.
						entete.Unique=_InfosSupEntete[position].Unique;
						if (_InfosSupEntete[position].Unique)
						{
							// A unique header covers the normal header row, takes over its click,
							// image and tooltip, and is brought to the front above it.
							if (entete.Height !=(this._TailleSupHeader+_TailleHeader))
							{
								entete.Height = this._TailleSupHeader+_TailleHeader;
							}
							entete.Cliquable=entete.BColumnHeaders[0].ControlHeader.Cliquable;
							entete.ImageAlign=entete.BColumnHeaders[0].ControlHeader.ImageAlign;
							entete.ImageIndex=entete.BColumnHeaders[0].ControlHeader.ImageIndex;
							entete.ReturnLigne=entete.BColumnHeaders[0].ReturnLigne;
							entete.InfoToolTip=entete.BColumnHeaders[0].InfoToolTip;
							entete.IInfoToolTip=entete.BColumnHeaders[0].IInfoToolTip;
							entete.BringToFront();
						}
						else
						{
							// A shared group header is only a title band: not clickable, with no
							// image or tooltip, and only _TailleSupHeader high.
							entete.ReturnLigne=false;
							entete.ImageIndex = -1;
							entete.Cliquable=false;
							entete.InfoToolTip="";
							entete.IInfoToolTip="";
							if (entete.Height !=this._TailleSupHeader)
							{
								entete.Height = this._TailleSupHeader;
							}
						}
						if (entete.Width != _InfosSupEntete[position].Taille)
						{
							entete.Width = _InfosSupEntete[position].Taille;
						}
						if (entete.Text != _InfosSupEntete[position].Text)
						{
							entete.Text = _InfosSupEntete[position].Text;
						}
						entete.Font=_InfosSupEntete[position].SFont;
						if (entete.TextAlign != _InfosSupEntete[position].SAlign)
						{
							entete.TextAlign = _InfosSupEntete[position].SAlign;
						}
						if (entete.Left != gauche)
						{
							entete.Left = gauche;
						}
						gauche +=entete.Width;
						entete.Invalidate();
						position++;
					}
				}
			}
			else if (_SupColumns.Count !=0)
			{
				foreach (SupColumnHeader entete in _SupColumns)
				{
					entete.AllowDrop=false;
					entete.Dispose();
				}				
				_SupColumns.Clear();
			}
		}
		/// <summary>
		/// Affectation du tooltip des SuperHeader Unique 
		/// </summary>
		protected void AffecteToolTipMacroColonne()
		{
			// The index follows _SupColumns in step with _InfosSupEntete, so both lists must have
			// the same length and order.
			int position = 0;
			foreach (SupColumnHeader entete in _SupColumns)
			{
				if (_InfosSupEntete[position].Unique)
				{
					entete.IInfoToolTip=entete.BColumnHeaders[0].IInfoToolTip;
				}
				position++;
			}

		}

		/// <summary>
		/// Evènement lancé lorsuq'on clique sur un supheaders
		/// </summary>
		private void columnHeader_Click(object sender, EventArgs e)
		{
			// The click is passed on to the single underlying column, and its resulting image (for
			// example a sort glyph) is copied back to the upper header.
			if (((SupColumnHeader) sender).Cliquable)
			{
				((SupColumnHeader) sender).BColumnHeaders[0].PerformClick();
				((SupColumnHeader) sender).ImageIndex=((SupColumnHeader) sender).BColumnHeaders[0].ControlHeader.ImageIndex;
			}
		}

		/// <summary>
		/// méthode de calcul de la position des colonnes dans le browser
		/// </summary>
		internal void _CalculPosHeader(int depart)
		{
			// The default placement also rebuilds the upper header groups.
			_CalculPosHeader(depart,true);
		}
		/// <summary>
		/// méthode de calcul de la position des colonnes dans le browser
		/// </summary>
		internal void _CalculPosHeader(int depart,bool RecalculSupHeader)
		{
			// depart is the negative horizontal scroll value, so the column positions scroll with
			// the bar.
			int position = depart;
			if (_MultiSelect)
			{
				if (benColumnCheck0.Left != position || benColumnCheck0.Width !=_TailleCoche)
				{
					benColumnCheck0.Left = position;
					benColumnCheck0.Width=_TailleCoche;
				}
				position += benColumnCheck0.Width;
			}


			// Columns are sorted by display order before placement, so left positions and upper
			// header grouping both follow the visible order.
			ListColumnHeader.TrieDansLOdreDAffichage comparer = new ListColumnHeader.TrieDansLOdreDAffichage();
			this._Columns.Sort(comparer);

			for (int i = 0; i < _Columns.Count; i++)
			{
				BColumnHeader ch = (BColumnHeader)_Columns[i];
				if (ch.ControlHeader.Left != position)
				{
					ch.ControlHeader.Left = position;
				}
				position += ch.ControlHeader.Width;
			}
			_CompositionSupHeader(depart,RecalculSupHeader);
			// benColumnHeader0 fills the space to the right of the last column and has zero width
			// once the columns overflow bPanel.
			benColumnHeader0.Left = position;
			if (bPanel.Width - position > 0 )
				benColumnHeader0.Width = bPanel.Width - position;
			else
				benColumnHeader0.Width = 0 ;

		}
		/// <summary>
		/// méthode de calcul de la position/taille des colonnes dans le browser
		/// </summary>
		internal void _CalculPosHeaderTaille()
		{
			BColumnHeader ch;

			ListColumnHeader.TrieDansLOdreDAffichage comparer = new ListColumnHeader.TrieDansLOdreDAffichage();
			this._Columns.Sort(comparer);

			foreach (BColumnHeader p in _Columns)
			{
				ch = p;
				// With upper headers shown, column headers sit below the upper band,
				// _TailleSupHeader from the top.
				if (_SupHeaderVisible == false)
					ch.ControlHeader.Top = 0;
				else
					ch.ControlHeader.Top = _TailleSupHeader;
				ch.ControlHeader.Height = _TailleHeader;
			}
			// The filler and check headers span the full header height returned by
			// _TailleEntete().
			int HeaderVisibleHeight = _TailleEntete();
			benColumnHeader0.Top = 0;
			benColumnHeader0.Height = HeaderVisibleHeight;
			benColumnCheck0.Top = 0;
			benColumnCheck0.Height = HeaderVisibleHeight;
		}
		/// <summary>
		/// méthode de calcul de la taille de la scrollbar horizontale du browser
		/// </summary>
		private void _CalculScroll()
		{
			// largeur is the total width of the non-BoisMort columns. largeurVisible stops growing once
			// it passes the visible right edge, bPanel.Width + scroll value. largeurVisible is not read
			// further on.
			int largeur = 0;
			int largeurVisible = 0;
			if (this._MultiSelect)
			{
				largeur += benColumnCheck0.Width;
				largeurVisible += benColumnCheck0.Width;
			}
			foreach (BColumnHeader p in _Columns)
			{
				if (!p.ControlHeader.BoisMort)
				{
					largeur += p.Width;
					if (largeurVisible<(bPanel.Width+bhScrollBar.Value))
						largeurVisible += p.Width;
				}
			}
			
			
			// The horizontal bar appears only when the columns are wider than the list. Its height
			// is then taken from bPanel, and from the totals row when one is shown.
			if (largeur > bPanel.Width)
			{
				bhScrollBar.Visible=true;;
				if (!_LigneTotal)
				{
					bPanel.Height = this.Height - this.bhScrollBar.Height - 4 ;
				}
				else
					bPanel.Height = this.Height - this.bhScrollBar.Height - 4 - tPanel.Height ;
				// When the list shrinks and the current scroll position would run past the new
				// content end, the value is pulled back by the amount the maximum drops. This
				// happens before Maximum is lowered, so Value never exceeds Maximum.
				if (bPanel.Width+bhScrollBar.Value  > largeur && (largeur - bPanel.Width+19) < this.bhScrollBar.Maximum && (bhScrollBar.Value -
					(bhScrollBar.Maximum - (largeur - bPanel.Width+19)))>=0)
				{
					bhScrollBar.Value = bhScrollBar.Value -
						(bhScrollBar.Maximum - (largeur - bPanel.Width+19));
				}
				// The range is the overflow plus 19 pixels. For columns 600 wide in a 379 wide
				// list, Maximum is 240.
				bhScrollBar.Maximum = (largeur - bPanel.Width+19) ; 
			}
			else
			{
				// When the columns fit, the scroll is reset to 0 so the columns start at the left
				// edge again.
				this.bhScrollBar.Maximum = 0;
				bhScrollBar.Visible=false;
					bhScrollBar.Value = 0;
					if (!_LigneTotal)
					{
						bPanel.Height = this.Height -  4 ;
					}
					else
						bPanel.Height = this.Height -  4 - tPanel.Height ;

			}

			// The vertical bar runs the full height when there is no horizontal bar. Otherwise it
			// stops at bPanel's bottom. When the widths are exactly equal it takes bPanel.Height,
			// which at that point is the full height.
			if (largeur < bPanel.Width)
			{
				if (!_LigneTotal)
				{
					bvScrollBar.Height = this.Height - 4;
				}
				else
					bvScrollBar.Height = this.Height - 4 - tPanel.Height;
			}
			else
				bvScrollBar.Height = bPanel.Height;
		}
		/// <summary>
		/// The graphics the heights are measured on: the list's own once it has its window, else the
		/// screen's. Measuring in the constructor made the list's window before it had a parent: Mono
		/// left that window on its parking window (X11 BadMatch), and a list of a tab page not shown
		/// first drew nothing.
		/// </summary>
		private Graphics _GraphicsMesure()
		{
			return IsHandleCreated ? CreateGraphics() : Graphics.FromHwnd(IntPtr.Zero);
		}
		/// <summary>
		/// méthode de calcul de la hauteur standard des headers
		/// </summary>
		internal void _CalTailleHeader()
		{
			// The header height is the tallest single space glyph among the column fonts plus
			// _TaillePlusHeader. Measuring errors are swallowed and keep the previous height.
			if (_TailleHeaderAuto)
			{
				float Hauteur=0;
                using (Graphics gg = _GraphicsMesure())
				{
                    try
                    {
                        foreach (BColumnHeader p in _Columns)
                        {
                            SizeF taille = gg.MeasureString(" ", p.Font);
                            if (taille.Height > Hauteur)
                            {
                                Hauteur = taille.Height;
                            }
                        }
                        if (_TailleHeader != Convert.ToInt32(Hauteur) + _TaillePlusHeader)
                        {
                            _TailleHeader = Convert.ToInt32(Hauteur) + _TaillePlusHeader;
                        }
                    }
                    catch { }
                }
			}
		}
		/// <summary>
		/// méthode de calcul de la hauteur standard des Subheaders
		/// </summary>
		internal void _CalSubTailleHeader()
		{
			if (_TailleSupHeaderAuto)
			{
				float Hauteur=0;
                using (Graphics gg = _GraphicsMesure())
				{
                    try
                    {
                        foreach (BColumnHeader p in _Columns)
                        {
                            // Upper header height is measured from each column's header control
                            // font, unlike the row height.
                            SizeF taille = gg.MeasureString(" ", p.ControlHeader.Font);
                            if (taille.Height > Hauteur)
                            {
                                Hauteur = taille.Height;
                            }
                        }
                        if (_TailleSupHeader != Convert.ToInt32(Hauteur) + _TaillePlusHeader)
                        {
                            _TailleSupHeader = Convert.ToInt32(Hauteur) + _TaillePlusHeader;
                        }
                    }
                    catch { }
                }
			}
		}
		/// <summary>
		/// m,éhode de calcul de la hauteur standard des lignes
		/// </summary>
		internal void _CalTailleLigne()
		{
			// Row height is the tallest line of the column fonts plus _TailleEspace above and
			// below. A 15.4 pixel font with 2 of spacing gives 15 + 4 = 19.
			if (_TailleLigneAuto)
			{
				float Hauteur=0;
                using (Graphics gg = _GraphicsMesure())
				{	
					try
					{
						foreach (BColumnHeader p in _Columns)
						{
							SizeF taille =gg.MeasureString(" ",p._ColFont);
							if (taille.Height>Hauteur)
							{
								Hauteur=taille.Height;
							}
						}
						if (_Tailleligne!=Convert.ToInt32(Hauteur)+_TailleEspace*2)
						{
							// This goes through the Tailleligne property rather than the field, so
							// any logic in its setter runs.
							Tailleligne = Convert.ToInt32(Hauteur) + _TailleEspace*2;
						}
					}
					catch{}
				}
			}
		}
		/// <summary>
		/// méthode de rafrachissement de l'aspect du browser
		/// </summary>
		public void RefreshPageList()
		{
			RefreshPageList(true);
		}

		/// <summary>
		/// méthode de rafrachissement de l'aspect du browser
		/// </summary>
		public void RefreshPageList(bool RecalculSupHeader)
		{			
			bvScrollBar.SuspendLayout();
			bhScrollBar.SuspendLayout();
            bPanel.SuspendLayout();
			tPanel.SuspendLayout();
			// Scroll ranges are updated before the headers are placed, because the placement uses
			// the possibly clamped bhScrollBar.Value.
			_CalculScroll();
			_CalculPosHeader(-bhScrollBar.Value,RecalculSupHeader);
			bPanel.Invalidate();
			if (tPanel.Visible)
				tPanel.Refresh();
			bhScrollBar.Update();
			bvScrollBar.Update();
			vPanelScrollV.Update();
			tPanel.ResumeLayout();
			bPanel.ResumeLayout();
			bhScrollBar.ResumeLayout();
			bvScrollBar.ResumeLayout();
			// EventResizeColonne is raised only after layout has resumed, so handlers see the final
			// geometry.
			if (eventResizeColonne!=null)
				eventResizeColonne(this,EventArgs.Empty);
		}
		/// <summary>
		/// méthode à utiliser juste avant un "chargement" virtuel du browser
		/// </summary>
		public void BeginUpdate()
		{
			// While _ImediateModification is false, EnsureVisible moves _PremierVisible only and
			// does not touch the scrollbar or repaint. EndUpdate applies the result.
			_ImediateModification = false;
			SuspendLayout();
			bPanel.SuspendLayout();
			tPanel.SuspendLayout();
			bvScrollBar.SuspendLayout();
			foreach(BColumnHeader p in _Columns)
			{
				p.ControlHeader.SuspendLayout();
			}
		}
		/// <summary>
		/// Méthode à utiliser juste après un changement "virtuel" du browser
		/// </summary>
		public void EndUpdate()
		{
			// The vertical range is the item index range. An empty list gives -1.
			bvScrollBar.Maximum=_Items.Count-1;
			_ImediateModification = true;
			for (int i=0;i<_Columns.Count;i++)
			{
				BColumnHeader p = _Columns[i];
				p.ControlHeader.ResumeLayout();
			}
			// After a batch update the selected row is scrolled into view. Without a valid
			// selection the view goes back to the top.
			if (this._Selected>=0 && this._Selected<this._Items.Count)
				this.EnsureVisible(this._Selected);
			else
				_PremierVisible=0;
			_CalculScroll();
			_CalculPosHeader(-this.bhScrollBar.Value);
			Refresh();
			tPanel.ResumeLayout();
			bPanel.ResumeLayout();
			bvScrollBar.ResumeLayout();
			ResumeLayout();
		}
		/// <summary>
		/// méthode à utiliser si de nouvelles colonnes sont rajoutées "virtuellement"
		/// </summary>
		public void RefreshColumns()
		{
            BeginUpdate();
            EndUpdate();
		}
		/// <summary>
		/// fs'assure de la visibilité d’un item donné
		/// </summary>
		/// <param name="index">numéro de l'item</param>
		public void EnsureVisible(int index)
		{
			// LargeChange is read before index is clamped into [0, Count-1]. An empty list returns
			// without any change.
			long LargeChange = bvScrollBar.LargeChange;
			if (_Items.Count == 0)
				return;
			if (index >= this._Items.Count)
				index = this._Items.Count - 1;
			if (index < 0)
				index = 0;

			if (_PremierVisible < 0)
				_PremierVisible = 0;
			// Scrolling up makes the target the first visible row.
			if (index < this._PremierVisible)
			{
				this._PremierVisible = index;
				if (_ImediateModification)
				{
					this.bvScrollBar.Value = _PremierVisible;
				}
			}
			else
			{
				// This walks down from the first visible row, adding header and row heights until
				// bPanel is full. lasttop ends at the last row that fits entirely.
				int HeaderHeight = _TailleEntete();
				int lasttop=_PremierVisible;
				int top;
				for (top = _PremierVisible;top<this._Items.Count ;top++)
				{
					HeaderHeight +=_Items[top].Height;
					if (HeaderHeight > this.bPanel.ClientRectangle.Height)
						break;
					lasttop=top;
				}
				if (index > lasttop)
				{
					// Scrolling down walks back from index while rows still fit, so index becomes
					// the bottom fully visible row.
					HeaderHeight = _TailleEntete();
					
					for (top = index; top >=0;top--)
					{
						HeaderHeight +=_Items[top].Height;
						if (HeaderHeight > this.bPanel.ClientRectangle.Height)
							break;
						_PremierVisible = top;
					}
				}
				if (_PremierVisible < 0)
					_PremierVisible = 0;
				// The first visible row is capped at Count - LargeChange - 1. With 100 items and
				// LargeChange 10, it never goes past 89.
				if (_PremierVisible >= (_Items.Count - (int)LargeChange - 1) && LargeChange >1)
				{
					_PremierVisible = _Items.Count - (int)LargeChange-1;
				}
				if (_PremierVisible < 0)
					_PremierVisible = 0;
				if (_ImediateModification)
				{
					// At that cap the bar is pushed to its maximum, Count - 1, so the thumb rests
					// at the end.
					if (_PremierVisible == this._Items.Count  - (int)LargeChange-1)
					{
						this.bvScrollBar.Value = this._Items.Count - 1;
					}
					else
				        if (_PremierVisible <this._Items.Count - (int)LargeChange-1)
							bvScrollBar.Value = _PremierVisible;
						else
							bvScrollBar.Value = index;
				}
			}
			if (_ImediateModification)
				bPanel.Invalidate();
		}
		/// <summary>
		/// méthode de rechargement du contenu du browser
		/// </summary>
		public virtual void Invalidate()
		{
			if (tPanel.Visible)
				tPanel.Invalidate();
			bPanel.Invalidate();
			base.Invalidate();
		}
		/// <summary>
		/// méthode de contrôle des CheckTree
		/// </summary>
		public void ControlCheckTree()
		{
			// Tree check counters are rebuilt from the leaves. Parents are reset to unchecked, and
			// each checked leaf adds 2 to its parent's NBChildCheck.
			_ControlCheckTree(_Items);
		}
		/// <summary>
		/// méthode de contrôle des CheckTree
		/// </summary>
		private void _ControlCheckTree(BListViewItemCollection Items)
		{
			// This only runs for a tree column that shows check boxes and for a non-empty
			// collection.
			if (_TreeColumn != null && Items.Count > 0 && _TreeColumn.CheckBox)
			{
				int column = _TreeColumn.Index;
                for (int j = 0; j < Items._ListTree.Count; ++j)
                {
                    if (Items._ListTree[j]._NBChild > 0)
                    {
                        Items._ListTree[j].data[column].Tag = CheckState.Unchecked;
                        Items._ListTree[j]._NBChildCheck = 0;
                    }
                    else
                    {
                        if (Items._ListTree[j].data[column].Check == CheckState.Checked)
                            Items._ListTree[j]._Node.NBChildCheck+=2;
                    }
                }

			}
		}
		/// <summary>
		/// gestion de l'événement de changement de taille
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		private void BListView_SizeChanged(object sender, EventArgs e)
		{
			// Argument 0 keeps the current vertical bar visibility and only redoes the layout.
			_SizeHeader(0);
		}
		/// <summary>
		/// gestion de l'événement de scroll vertical
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		private void bvScrollBar_ValueChanged(object sender, EventArgs e)
		{
			bPanel.Refresh();
			if (tPanel.Visible)
				tPanel.Invalidate();
		}

		/// <summary>
		/// gestion de l'événement de scroll vertical
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void bvScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// When only one row is visible, LargeChange is treated as 0. The new value is clamped
			// so the row passed to EnsureVisible stays inside the list.
			int LargeChange = bvScrollBar.LargeChange;
			if (_PremierVisible-_DernierVisible==0) LargeChange=0;
			int truc=0;
			if (e.NewValue >= (_Items.Count-LargeChange))
				truc=_Items.Count-1-LargeChange;
			else
				truc=e.NewValue;
			// _PremierVisible is reset to 0 so EnsureVisible takes its scroll-down path and puts
			// truc+LargeChange at the bottom of the view.
			_PremierVisible=0;
			this.EnsureVisible(truc+LargeChange);
		}

		/// <summary>
		/// gestion de l'événement de perte du focus
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_Leave(object sender, EventArgs e)
		{
			// Leave is ignored while focus is still inside the control, for example in an editor,
			// or while a validation is in progress.
			if (ContainsFocus || _ValidationEncours)
				return;
			if (_SaisieBox && CaseEditActivate)
			{
				// The editor is hidden only when validation succeeds. If it fails, focus is sent
				// back to the editor of the selected column.
				if (!ValidetedEdit(EventArgsEdit.SensValidation.Aucun))
				{
					_ControlSaisies.SetVisibleFalse();
				}
				else
				{
					((Control) _ControlSaisies[_Columns[_ColSelect]._TypeSaisie]).Focus();
				}
			}
			else
				_ControlSaisies.SetVisibleFalse();
			bPanel.Invalidate();
		}

		/// <summary>
		/// gestion de l'événement d'entrée du focus
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_Enter(object sender, EventArgs e)
		{
			if (_SaisieBox && CaseEditActivate)
			{
				if (this.SelectValide())
				{
					// On entry, editing resumes at the first editable column from _ColSelect
					// onward, or from column 0 when no column is selected.
					if (_ColSelect <= 0)
					{
						for (int i = 0; i < this._Columns.Count; i++)
						{
							if (this._Columns[i].GetColonneEdit(_Selected))
							{
								this.ColSelect = i;
								break;
							}
						}
					}
					else
					{
						for (int i = _ColSelect; i < this._Columns.Count; i++)
						{
							if (this._Columns[i].GetColonneEdit(_Selected))
							{
								this.ColSelect = i;
								break;
							}
						}
					}
					// Text is selected only when the selected row is on screen.
					if (_ColSelect >= 0 && _Items.Count > 0 && _Columns.Count > 0 && _Selected >= _PremierVisible && _Selected <= _DernierVisible)
						this._ControlSaisies[this._Columns[_ColSelect]._TypeSaisie].SelectAll();
				}
			}
			else if (_SaisieBox && !ContainsFocus)
			{
				this.EditPremiereCase();
			}
			else
				this.Focus();
			bPanel.Invalidate();
		}

		/// <summary>
		/// gestion de l'événement de la molette de la souris
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BPanel_MouseWheel(object sender, MouseEventArgs e)
		{
			// A wheel notch scrolls half a page. LargeChange 0 is treated as 1, and integer
			// division then gives a step of 0.
			long LargeChange = bvScrollBar.LargeChange;
			if (LargeChange == 0)
				LargeChange = 1;
			if (e.Delta > 0)
			{
				if (_Items.Count > 0)
				{
					if (_PremierVisible - LargeChange / 2 >= 0)
						EnsureVisible(_PremierVisible - (int) LargeChange / 2);
					else if (_PremierVisible > 0)
					{
						EnsureVisible(0);
					}
				}
			}
			else
			{
				if (_Items.Count > 0)
				{
					// Scrolling down moves _PremierVisible first, so EnsureVisible sees a row at
					// or below the top and keeps it visible.
					if (_PremierVisible + LargeChange / 2 <= _Items.Count - 1)
					{
						this._PremierVisible += (int) LargeChange / 2;
						EnsureVisible(_PremierVisible);
					}
					else if (_PremierVisible < _Items.Count - 1)
					{
						EnsureVisible(_Items.Count - 1);
					}
				}
			}
			// Windows hands a HandledMouseEventArgs; Mono a plain MouseEventArgs.
			if (e is HandledMouseEventArgs) ((HandledMouseEventArgs) e).Handled=true;
		}

		/// <summary>
		/// gestion de l'événement de changement de couleurs système
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_SystemColorsChanged(object sender, EventArgs e)
		{
			// The selection background colours are rederived from the outline colour only when
			// that link is turned on.
			if (_CSContour2CSFond)
			{
				_ColorSelectFond = Drawsplus.HLSSelect(_ColorSelectContour);
				_ColorPreSelectFond = Drawsplus.HLSSelect(_ColorSelectFond);
			}
		}

		/// <summary>
		/// gestion de l'événement de scroll horizontal
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void bhScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			// The headers are moved to the new offset while layout is suspended. Update then
			// paints at once so the headers follow the thumb.
			this.SuspendLayout();
			this.bPanel.SuspendLayout();
			this._CalculPosHeader(-this.bhScrollBar.Value);
			this.Invalidate();
			this.bPanel.ResumeLayout();
			this.ResumeLayout();
			this.Update();
		}

		/// <summary>
		/// gestion de l'événement de frappe d'une touche
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (_ColonnesRecherche.Count > 0)
			{
				// Only characters above code 16 extend the search text. Control characters still
				// trigger a search with the current text.
				if (e.KeyChar > 16)
				{

					// With the timeout on, a pause longer than _LimiteTimeOutRecherche
					// milliseconds starts a new search instead of extending the old one.
					if (_ChampRecherche.Length > 0 && _TimeOutRecherche)
					{
						if ((DateTime.Now - this._Oldtime).TotalMilliseconds > this._LimiteTimeOutRecherche)
						{
							ChampRecherche = "";
						}
					}
					ChampRecherche += e.KeyChar;
					_Oldtime = DateTime.Now;
				}
				// The search is case-insensitive by comparing in upper case. An empty search text
				// moves the selection to row 0.
				if (_ChampRecherche.Length > 0)
					Search(_ChampRecherche.ToUpper());
				else
				{
					if (_Selected != 0)
						Selected = 0;
				}
			}
		}
		/// <summary>
		/// gestion de l'événement de clic d'une touche
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_KeyDown(object sender, KeyEventArgs e)
		{
			// Backspace removes the last search character and restarts the timeout, so the next
			// key extends the shortened text.
			if (e.KeyCode == Keys.Back)
			{
				if (_ChampRecherche.Length > 1)
				{
					ChampRecherche = _ChampRecherche.Substring(0, _ChampRecherche.Length - 1);
				}
				else
				{
					ChampRecherche = "";
				}
				_Oldtime = DateTime.Now;
			}
		}
		/// <summary>
		/// gestion de l'événement de layout
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_Layout(object sender, LayoutEventArgs e)
		{
			// When the form is not the active one, the list is repainted on layout.
			if (this.FindForm() !=Form.ActiveForm)
			{
				this.bPanel.Invalidate();
			}
		}

		/// <summary>
		/// gestion de l'événement de changement de la ventre parent
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void BListView_ParentChanged(object sender, EventArgs e)
		{

			if (Parametre.Params.DesignMode)
				return;

			// racine becomes the root of the parent chain. Until a form exists, the control
			// listens for the root's ParentChanged and retries when the chain is attached.
			_Form = FindForm();
			Control racine = ((Control) sender).Parent;
			if (racine !=null)
			{
				for (; racine.Parent!=null; racine = racine.Parent);
			}
			if (_Form != null)
			{
				_Form.Load += new System.EventHandler(OldForm_Load);
				// If the form has already loaded, its Load event will not fire again, so the load
				// is run at once.
				if (_Form is ObnoTor.VForm && (_Form as ObnoTor.VForm).IsLoad)  
					VBrowse_Load(racine,System.EventArgs.Empty);
				_Form.Closed += new System.EventHandler(OldForm_Closed);
				_Form.Enter += new System.EventHandler(OldForm_Enter);
				_Form.Activated += new System.EventHandler(BListView_InvalidateFocus);
				_Form.Deactivate+=new System.EventHandler(BListView_InvalidateFocus);
				_Form.Activated += new System.EventHandler(OldForm_Activated);
				if (formTrouver != null) formTrouver(this, EventArgs.Empty);
			}
			else if (racine !=null)
			{
				racine.ParentChanged+=new EventHandler(this.BListView_ParentChanged);
			}
				

			// Once the root has been reached, this handler is detached from intermediate parents
			// so it does not fire again for them.
			if ((Control)sender !=racine)
			{
				((Control) sender).ParentChanged-= new EventHandler(BListView_ParentChanged);
			}
		}
		/// <summary>
		/// gestion de l'événement de fermeture de la fenêtre
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void OldForm_Closed(object sender, System.EventArgs e)
		{
			// _TagSortie makes the close handling run only once, even if Closed is raised more
			// than once.
			if (this._TagSortie == 0)
			{
				VBrowse_Closed(sender,e);
				_TagSortie++;
			}
		}
		/// <summary>
		/// gestion de l'événement de chargement de la fenêtre
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void OldForm_Load(object sender, System.EventArgs e)
		{
			this.VBrowse_Load(sender, e);
		}

		/// <summary>
		/// gestion de l'événement d’activation de la fenêtre
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void OldForm_Activated(object sender, System.EventArgs e)
		{
				this.Invalidate();
		}
		/// <summary>
		/// gestion de l'événement d’entrée le focus dans la fenêtre
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		private void OldForm_Enter(object sender, System.EventArgs e)
		{
				this.Invalidate();
		}
		/// <summary>
		/// méthode de chargement du browser
		/// </summary>
		/// <param name="sender">objet source de l'événement</param>
		/// <param name="e">variable contenant des informations sur l'événement</param>
		protected virtual void VBrowse_Load(object sender, EventArgs e)
		{
			// _First makes the load run only once, and never in design mode. The original column
			// positions are saved before the stored layout is loaded.
			if (!Params.DesignMode && !_First)
			{
				_First = true;
				SauvOriginalPosCol();
				LoadBrowse();
				CreatePopUp();
				this.UpdateColumns();
				Parametre.CurrentUser.EventLoad += new System.EventHandler(Params_EventLoad);
				Parametre.CurrentUser.EventSauv += new System.EventHandler(Params_EventSauv);
			}
		}
    }
	#endregion

}
