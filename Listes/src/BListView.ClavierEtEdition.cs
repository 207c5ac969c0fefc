/*
 * Handles the list control's keyboard input, cell-editing validation and saved column layout.
 * ProcessCmdKey sends plain letters and digits to OnKeyPress, uses the Space combinations to edit
 * the checked-row set under _MutexMulti, and uses Tab, the arrows and the paging keys to move the
 * selection or the editor. Every editor move first goes through ValidetedEdit, which writes the
 * editor's Donnee into the cell once validation passes. CanIEditLine decides which cells accept
 * the editor. _ValidationEncours blocks nested validation while a move is running. SauvPosCol
 * stores each column's order, width and icon as one semicolon string, which LoadPosCol parses and
 * RestorePosCol applies.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using ObnoTor;
using TemplateObjet;
using utilitaires;
using logger;
using MelnoBex;

namespace Listes
{
	public partial class BListView : System.Windows.Forms.Control, IUpdateIU
	{
		#region Methode
		/// <summary>
		/// _TabPress is reset for every key, and only the Tab case sets it again. Returning true
		/// marks the key as handled. Every path that is not handled ends in base.ProcessCmdKey.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			_TabPress = false;
			// Focus can be inside bPanel without being on the editing control. In that case all
			// list shortcuts are skipped and the key gets only the default handling.
			if (bPanel.ContainsFocus)
			{
				ControlSaisie cs = GetControlSaisie();
				bool boCsFoc = false;
				if (cs != null)
					boCsFoc = cs.Focused;
				
				if (!boCsFoc)
					return base.ProcessCmdKey(ref msg, keyData);
			}

			// The comparison uses the whole Keys value, modifier bits included, so Shift+A (Keys.A
			// | Keys.Shift) is above Keys.Z and never matches. Space counts as typed text when
			// multi-select is off, or when a search is already under way (non-empty
			// ChampRecherche). Otherwise it falls through to the check-toggling cases below.
			if (((int)keyData >= (int)Keys.A && (int)keyData <= (int)Keys.Z) ||
				((int)keyData >= (int)Keys.NumPad0 && (int)keyData <= (int)Keys.NumPad9) ||
				(keyData == Keys.Space && ((ChampRecherche.Length > 0 && _MultiSelect) || !_MultiSelect)))
			{
				// While a cell editor is active, typed keys are not forwarded. Letters then match
				// no case in the switch and reach base.ProcessCmdKey.
				if (!_SaisieBox || (_SaisieBox && !CaseEditActivate))
				{
					// The Keys value is cast straight to a char, so NumPad5 (101) would give 'e'.
					// D5 (53) gives '5', so the numeric keypad maps to the digit row first.
					if ((int)keyData >= (int)Keys.NumPad0 && (int)keyData <= (int)Keys.NumPad9)
					{
						switch (keyData)
						{
							case Keys.NumPad0:
								keyData = Keys.D0;
								break;
							case Keys.NumPad1:
								keyData = Keys.D1;
								break;
							case Keys.NumPad2:
								keyData = Keys.D2;
								break;
							case Keys.NumPad3:
								keyData = Keys.D3;
								break;
							case Keys.NumPad4:
								keyData = Keys.D4;
								break;
							case Keys.NumPad5:
								keyData = Keys.D5;
								break;
							case Keys.NumPad6:
								keyData = Keys.D6;
								break;
							case Keys.NumPad7:
								keyData = Keys.D7;
								break;
							case Keys.NumPad8:
								keyData = Keys.D8;
								break;
							case Keys.NumPad9:
								keyData = Keys.D9;
								break;
						}
					}
					// Keys.A to Keys.Z equal the codes of 'A' to 'Z', so letters always arrive as
					// upper case.
					OnKeyPress(new KeyPressEventArgs((char)keyData));
					return true;
				}
			}

			switch (keyData)
			{
				// Plain Space toggles each row on its own. The selected row and every other row in
				// _ListeMultiSelect each flip state, so a checked row and an unchecked row swap.
				case Keys.Space:
					if (!CaseEditActivate && SelectValide())
					{
						// _ListCheck and _ListeMultiSelect are changed only while _MutexMulti is
						// held, and the finally block always releases it, even when the EvMultiSelectCheckChange handler
						// throws.
						_MutexMulti.WaitOne();
						try
						{
							BListViewItem cur = SelectedItem;
							// Each item's data array has one slot past the last column. The donnee
							// at index Columns.Count is the row's key in _ListCheck. The stored
							// bool is always false here, so only the presence of the key matters.
							if (_ListCheck.ContainsKey(cur.data[Columns.Count].donnee))
							{
								_ListCheck.Remove(cur.data[Columns.Count].donnee);
							}
							else
							{
								_ListCheck.Add(cur.data[Columns.Count].donnee, false);
							}

							foreach (BListViewItem curMulti in _ListeMultiSelect)
							{
								if (cur != curMulti)
								{
									if (_ListCheck.ContainsKey(curMulti.data[Columns.Count].donnee))
									{
										_ListCheck.Remove(curMulti.data[Columns.Count].donnee);
									}
									else
									{
										_ListCheck.Add(curMulti.data[Columns.Count].donnee, false);
									}
								}
							}
							// With plain Space the selected row has always changed state, so the
							// event is raised without a change test.
							if (evMultiSelectCheckChange != null)
								evMultiSelectCheckChange(this, EventArgs.Empty);
						}
						finally
						{
							_MutexMulti.ReleaseMutex();
						}
						// The repaint happens after the mutex is released, so that the new check
						// marks are drawn.
						Invalidate();
						return true;
					}
					// This is reached while editing or without a valid selection, and the key
					// falls through to base.ProcessCmdKey.
					break;

				// Ctrl+Space only adds rows to the checked set and Shift+Space only removes them.
				// The EvMultiSelectCheckChange event fires only when the set really changes.
				case Keys.Space | Keys.Control:
					if (!CaseEditActivate && SelectValide())
					{
						_MutexMulti.WaitOne();
						try
						{
							bool changed = false;
							BListViewItem cur = SelectedItem;
							if (!_ListCheck.ContainsKey(cur.data[Columns.Count].donnee))
							{
								_ListCheck.Add(cur.data[Columns.Count].donnee, false);
								changed = true;
							}

							foreach (BListViewItem curMulti in _ListeMultiSelect)
							{
								if (cur != curMulti && !_ListCheck.ContainsKey(curMulti.data[Columns.Count].donnee))
								{
									_ListCheck.Add(curMulti.data[Columns.Count].donnee, false);
									changed = true;
								}
							}
							if (changed && evMultiSelectCheckChange != null)
								evMultiSelectCheckChange(this, EventArgs.Empty);
						}
						finally
						{
							_MutexMulti.ReleaseMutex();
						}
						Invalidate();
						return true;
					}
					break;

				case Keys.Space | Keys.Shift | Keys.Control:
				case Keys.Space | Keys.Shift:
					if (!CaseEditActivate && SelectValide())
					{
						_MutexMulti.WaitOne();
						try
						{
							bool changed = false;
							BListViewItem cur = SelectedItem;
							if (_ListCheck.ContainsKey(cur.data[Columns.Count].donnee))
							{
								_ListCheck.Remove(cur.data[Columns.Count].donnee);
								changed = true;
							}

							foreach (BListViewItem curMulti in _ListeMultiSelect)
							{
								if (cur != curMulti && _ListCheck.ContainsKey(curMulti.data[Columns.Count].donnee))
								{
									_ListCheck.Remove(curMulti.data[Columns.Count].donnee);
									changed = true;
								}
							}
							if (changed && evMultiSelectCheckChange != null)
								evMultiSelectCheckChange(this, EventArgs.Empty);
						}
						finally
						{
							_MutexMulti.ReleaseMutex();
						}
						Invalidate();
						return true;
					}
					break;

				// Alt+Space empties the whole checked set, and raises the event only when
				// something was checked.
				case Keys.Space | Keys.Alt:
					if (!CaseEditActivate && SelectValide())
					{
						_MutexMulti.WaitOne();
						try
						{
							if (_ListCheck.Count > 0)
							{
								_ListCheck.Clear();
								if (evMultiSelectCheckChange != null)
									evMultiSelectCheckChange(this, EventArgs.Empty);
							}
						}
						finally
						{
							_MutexMulti.ReleaseMutex();
						}
						Invalidate();
						return true;
					}
					break;

				// Moves the caret to one character before the end of the current selection and
				// collapses the selection. Example: start 3, length 2 puts the caret at 4. The key
				// still reaches base.ProcessCmdKey afterwards.
				case Keys.Left | Keys.Alt: {
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc = cs.Focused;
					if (boCsFoc && cs.SelectionStart + cs.SelectionLength > 0)
					{
						cs.SelectionStart = cs.SelectionStart + cs.SelectionLength - 1;
						cs.SelectionLength = 0;
					}
					break;
				}

				// Moves the caret one character past the end of the selection, or stops at the end
				// of the text. Example: start 3, length 2, TextLength 10 puts the caret at 6.
				case Keys.Right | Keys.Alt: {
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc = cs.Focused;
					if (boCsFoc)
					{
						if (cs.SelectionStart + cs.SelectionLength < cs.TextLength)
						{
							cs.SelectionStart = cs.SelectionStart + cs.SelectionLength + 1;
							cs.SelectionLength = 0;
						}
						else
						{
							cs.SelectionStart = cs.SelectionStart + cs.SelectionLength;
							cs.SelectionLength = 0;
						}
					}
					break;
				}

				// Insert starts editing only when no cell is being edited yet.
				case Keys.Insert:
					if (!CaseEditActivate)
					{
						EditPremiereCase();
						return true;
					}
					break;

				// With _ActionEnter set, Enter during editing calls AnnuleSaisie and is consumed.
				// Otherwise Enter falls through to base handling.
				case Keys.Enter:
					if (_ActionEnter && CaseEditActivate)
					{
						AnnuleSaisie();
						return true;
					}
					break;

				// Shift+Tab is swallowed while a validation is running. If the current value is
				// rejected, ValidetedEdit returns true and the editor stays put. Otherwise the
				// editor moves to the previous editable column in the same row. If there is none,
				// it moves to the last editable column of the nearest editable row above.
				case Keys.Tab | Keys.Shift: {
					if (_ValidationEncours) return true;
					int smallChange = bvScrollBar.SmallChange;
					// A zero SmallChange would give a step of zero rows, so the step is at least
					// 1.
					if (smallChange == 0) smallChange = 1;
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc = cs.Focused;

					if (boCsFoc)
					{
						bool Trouve = false;
						// Focus moves to the list itself before validation runs, so the editing
						// control has left focus by the time it is checked.
						Focus();
						int oldSelec = _ColSelect;
						if (ValidetedEdit(EventArgsEdit.SensValidation.Retour)) return true;
						Trouve = false;
						for (int i = oldSelec - 1; i >= 0; i--)
						{
							if (_Columns[i].GetColonneEdit(_Selected))
							{
								ColSelect = i;
								Trouve = true;
								_LectureSaisie();
								break;
							}
						}
						if (!Trouve)
						{
							if ((_Items.Count > 0) && (_Selected - smallChange >= 0))
							{
								// CaseEditActivate stays false during the row search. CanIEditLine
								// hides the editor only when CaseEditActivate is true, so rows it
								// rejects here do not close the editor.
								CaseEditActivate = false;
								for (int i = _Selected - smallChange; i >= 0; i--)
								{
									// When no column of row i reports itself editable, Col stays 0
									// and CanIEditLine checks column 0.
									int Col = 0;
									for (int j = _Columns.Count - 1; j >= 0; j--)
									{
										if (_Columns[j].GetColonneEdit(i))
										{
											Col = j;
											break;
										}
									}
									if (CanIEditLine(Col, i))
									{
										_ControlSaisies.SetVisibleFalse();
										Focus();
										CaseEditActivate = true;
										Selected = i;
										ColSelect = Col;
										_LectureSaisie();
										break;
									}
								}
								// CaseEditActivate is set back to true even when no earlier row
								// was accepted, so the editor stays on its current cell.
								CaseEditActivate = true;
							}
							ChampRecherche = "";
						}
						Refresh();
						return true;                        
					}
					else
						break;

                }
				// Tab mirrors Shift+Tab in the forward direction. It sets _TabPress before
				// validation, and ValidetedEdit clears the flag in its finally block. When no
				// later column in the row is editable, the search goes down from _Selected +
				// smallChange and picks the first editable column of each row.
				case Keys.Tab: {
					if (_ValidationEncours) return true;
					int smallChange = bvScrollBar.SmallChange;
					if (smallChange == 0) smallChange = 1;
					_TabPress = true;
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc = cs.Focused;
					if (boCsFoc)
					{
						bool Trouve = false;
						Focus();
						int oldSelec = _ColSelect;
						if (ValidetedEdit(EventArgsEdit.SensValidation.Suivant)) return true;
						Trouve = false;
						for (int i = oldSelec + 1; i < _Columns.Count; i++)
						{
							if (_Columns[i].GetColonneEdit(_Selected))
							{
								ColSelect = i;
								Trouve = true;
								_LectureSaisie();
								break;
							}
						}
						if (!Trouve)
						{
							if ((_Items.Count > 0) && (_Selected + smallChange < _Items.Count))
							{
								CaseEditActivate = false;
								for (int i = _Selected + smallChange; i < _Items.Count; i++)
								{
									int Col = 0;
									for (int j = 0; j < _Columns.Count; j++)
									{
										if (_Columns[j].GetColonneEdit(i))
										{
											Col = j;
											break;
										}
									}
									if (CanIEditLine(Col, i))
									{
										_ControlSaisies.SetVisibleFalse();
										Focus();
										CaseEditActivate = true;
										Selected = i;
										ColSelect = Col;
										_LectureSaisie();
										break;
									}
								}
								CaseEditActivate = true;
							}
							ChampRecherche = "";
						}
						Refresh();
						return true;
					}
					else
						break;
				}
				// When the editor has focus, Left behaves like Shift+Tab. Otherwise it scrolls the
				// horizontal bar back by SmallChange and stops at 0. Example: Value 5 and
				// SmallChange 10 give 0.
				case Keys.Left:
				case Keys.Left | Keys.Shift: {
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc =cs.Focused;
					if (boCsFoc)
						goto case Keys.Tab | Keys.Shift;
					else
					{
						if (bhScrollBar.Visible)
						{
							if (bhScrollBar.Value - bhScrollBar.SmallChange > 0)
								bhScrollBar.Value -= bhScrollBar.SmallChange;
							else
								bhScrollBar.Value = 0;
							
							SuspendLayout();
							bPanel.SuspendLayout();
							// Header controls are moved to the negated scroll value while layout
							// is suspended, so they line up with the scrolled rows.
							_CalculPosHeader (-bhScrollBar.Value);
							bPanel.ResumeLayout();
							ResumeLayout();

							Invalidate();
							Update();
							return true;
						}
					}
					break;
				}
				// When the editor has focus, Right behaves like Tab. Otherwise it scrolls forward
				// while Value + SmallChange stays below Maximum - 15, then jumps to Maximum - 19,
				// or to 0 if that is negative. Example: Maximum 100, Value 80, SmallChange 10
				// gives 90, which is not below 85, so Value becomes 81.
				case Keys.Right:
				case Keys.Right | Keys.Shift: {
					bool boCsFoc = false;
					ControlSaisie cs = GetControlSaisie();
					if (cs != null)
						boCsFoc =cs.Focused;
					if (boCsFoc)
						goto case Keys.Tab;
					else
					{
						if (bhScrollBar.Visible)
						{
							if (bhScrollBar.Value + bhScrollBar.SmallChange < bhScrollBar.Maximum - 15)
								bhScrollBar.Value += bhScrollBar.SmallChange;
							else
							{
								if ((bhScrollBar.Maximum - 15 - 4) >= 0)
									bhScrollBar.Value = bhScrollBar.Maximum - 15 - 4;
								else
									bhScrollBar.Value = 0;
							}
							
							SuspendLayout();
							bPanel.SuspendLayout();
							_CalculPosHeader(-bhScrollBar.Value);
							bPanel.ResumeLayout();
							ResumeLayout();
							Invalidate ();
							Update();
							return true;
						}
					}
					break;
				}
				// Up and Down are always consumed, even when Up or Down makes no move.
				case Keys.Up: 
				case Keys.Up | Keys.Shift:
						Up();
					return true;
				case Keys.Down:
				case Keys.Down | Keys.Shift:
					Down();
					return true;
				// PageUp is consumed even while editing, when it does nothing. Otherwise it moves
				// up by LargeChange, clamped at row 0. Example: _Selected 3 with LargeChange 10
				// gives 0, and _Selected 0 stays where it is.
				case Keys.Prior: 
					if (!_SaisieBox || (_SaisieBox && !CaseEditActivate))
					{
						int largeChange = bvScrollBar.LargeChange;
						if (largeChange == 0) largeChange = 1;
						if (_Items.Count > 0)
						{
							if (_Selected - largeChange >= 0)
                                Selected -= largeChange;
							else if (_Selected > 0)
                                Selected = 0;
						}
						ChampRecherche = "";
					}
					return true;
				// PageDown is clamped at the last row. Example: 25 items, _Selected 20,
				// LargeChange 10 gives row 24.
				case Keys.Next:
					if (!_SaisieBox || (_SaisieBox && !CaseEditActivate))
					{
						int largeChange = bvScrollBar.LargeChange;
						if (largeChange == 0) largeChange = 1;
						if (_Items.Count > 0)
						{
							if (_Selected + largeChange <= _Items.Count - 1)
                                Selected += largeChange;
							else if (_Selected < _Items.Count - 1)
                                Selected = _Items.Count - 1;
						}
						ChampRecherche = "";
					}
					return true;
				// Home and End jump to the first and last row only when not editing and the list
				// has rows. The search text is cleared either way.
				case Keys.Home:
					if (!_SaisieBox || (_SaisieBox && !CaseEditActivate))
					{
						if (_Items.Count > 0)
                            Selected = 0;
						ChampRecherche = "";
					}
					return true;
				case Keys.End:
					if (!_SaisieBox || (_SaisieBox && !CaseEditActivate))
					{
						if (_Items.Count > 0)
                            Selected = _Items.Count - 1;
						ChampRecherche = "";
					}
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// With the editor focused, moving up first validates with the Retour direction. Only if
		/// the value is accepted does it search upward from _Selected - smallChange for the nearest
		/// row whose current column _ColSelect accepts the editor. Without the editor, it moves the
		/// selection up by SmallChange, clamped at 0.
		/// </summary>
		public void Up()
		{
			if (_ValidationEncours) return;
			int smallChange = bvScrollBar.SmallChange;
			if (smallChange == 0) smallChange = 1;
			bool boCsFoc = false;
			ControlSaisie cs = GetControlSaisie();
			if (cs != null)
				boCsFoc = cs.Focused;

			if (boCsFoc)
			{
				if (!ValidetedEdit(EventArgsEdit.SensValidation.Retour) && _Items.Count > 0)
				{
					if (_Selected - smallChange >= 0)
					{
						CaseEditActivate = false;
						for (int i = _Selected - smallChange; i >= 0; i--)
						{
							if (CanIEditLine(_ColSelect, i))
							{
								_ControlSaisies.SetVisibleFalse();
								Focus();
								CaseEditActivate = true;
								Selected = i;
								// ColSelect is assigned its own current value through the property
								// setter rather than the field.
								ColSelect = _ColSelect;
								_LectureSaisie();
								break;
							}
						}
						CaseEditActivate = true;
					}
					ChampRecherche = "";
					Refresh();
				}
			}
			else
			{
				if (_Items.Count > 0)
				{
					if (_Selected - smallChange >= 0)
                        Selected -= smallChange;
					else if (_Selected > 0)
                        Selected = 0;
				}
				ChampRecherche = "";
			}
		}

		/// <summary>
		/// Same as Up, but downward with the Suivant direction. The search starts at _Selected +
		/// smallChange and stops at the last row.
		/// </summary>
		public void Down()
		{
			if (_ValidationEncours) return;
			int smallChange = bvScrollBar.SmallChange;
			if (smallChange == 0) smallChange = 1;
			bool boCsFoc = false;
			ControlSaisie cs = GetControlSaisie();
			if (cs != null)
				boCsFoc = cs.Focused;
				
			if (boCsFoc)
			{
				if (!ValidetedEdit(EventArgsEdit.SensValidation.Suivant) && _Items.Count > 0)
				{
					if ((_Selected + smallChange >= 0) && (_Selected + smallChange < _Items.Count))
					{
						CaseEditActivate = false;
						for (int i = _Selected + smallChange; i < _Items.Count; i++)
						{
							if (CanIEditLine(_ColSelect, i))
							{
								_ControlSaisies.SetVisibleFalse();
								Focus();
								CaseEditActivate = true;
								Selected = i;
								ColSelect = _ColSelect;
								_LectureSaisie();
								break;
							}
						}
						CaseEditActivate = true;
					}
					ChampRecherche = "";
					Refresh();
				}
			}
			else
			{
				if (_Items.Count > 0)
				{
					// Example: 5 items, _Selected 3, SmallChange 3 gives 6, which is past the end,
					// so the selection goes to row 4.
					if (_Selected + smallChange <= _Items.Count - 1)
						Selected += smallChange;
					else if (Selected < _Items.Count - 1)
						Selected = _Items.Count - 1;
				}
				ChampRecherche = "";
			}
		}

		/// <summary>
		/// donneeTotal gets one module slot per column, with no extra key slot. It is replaced
		/// whenever the column count changes, which drops the values it held. Nothing happens while
		/// _Columns is null.
		/// </summary>
		public void InitTotal()
		{
			if (_Columns == null) return;
			if (donneeTotal == null)
			{
				donneeTotal = new BListViewItem();
				donneeTotal.data = new BListViewModule[_Columns.Count];
			}
			else if (donneeTotal.data.Length != _Columns.Count)
			{
				donneeTotal.data = new BListViewModule[_Columns.Count];
			}
		}


		/// <summary>
		/// _ClickOff suppresses the next IClick, IDoubleClick or IMouseDown call. Each of the three
		/// methods clears it afterwards, so the flag suppresses only one call.
		/// </summary>
		internal void IClick(EventArgs e)
		{
			if (!_ClickOff)
				OnClick(e);
			_ClickOff = false;
		}

		internal void IDoubleClick(EventArgs e)
		{
			if (!_ClickOff)
				OnDoubleClick(e);
			_ClickOff = false;
		}

		internal void IMouseDown(MouseEventArgs e)
		{
			if (!_ClickOff)
				OnMouseDown(e);
			_ClickOff = false;
		}		
		#endregion

		#region Events Internal
		/// <summary>
		/// With no evColonneEdit handler, e.Valide is left as the caller built it. A row out of
		/// range gives false. A column out of range, such as the -1 that CanIEditLine can pass,
		/// gives true. Otherwise the handler gets fresh arguments with the editor for that column's
		/// _TypeSaisie, and its verdict is copied back into e.
		/// </summary>
		internal void _EvColonneEdit(object sender, EventArgsEdit e)
		{
			if (evColonneEdit != null)
			{
				if (e.Ligne >= 0 && e.Ligne < Items.Count)
				{
					if (e.Colonne >= 0 && e.Colonne < Columns.Count)
					{
						EventArgsEdit _e = new EventArgsEdit(EventArgsEdit.SensValidation.Aucun, e.Colonne, e.Ligne, _ControlSaisies[_Columns[e.Colonne]._TypeSaisie], e.Column);
						evColonneEdit(this, _e);
						e.Valide = _e.Valide;
					}
					else
						e.Valide = true;
				}
				else
					e.Valide = false;
			}
		}

		/// <summary>
		/// The page list is rebuilt before changeColonneDePlace is raised, so handlers see the new
		/// column layout.
		/// </summary>
		internal void ActionChangeColonneDePlace(object sender, EventArgsColonneChange e)
		{
			RefreshPageList();
			if (changeColonneDePlace != null)
				changeColonneDePlace(sender, e);
		}

		internal void HeaderClick(object sender, int Index)
		{
			if (_HeaderCliquable)
			{
				if (headerClickColumn != null)
					headerClickColumn(sender, Index);
			}
		}

		/// <summary>
		/// Closes the current error hotspot and clears the reference, so ValidetedEdit can open a
		/// new one.
		/// </summary>
		public void CloseSaisieError()
		{
			if (_CurrentSaisieError != null)
			{
				_CurrentSaisieError.Close();
				_CurrentSaisieError = null;
			}
		}


		/// <summary>
		/// Returns true when the editor must stay, meaning the value was rejected or a validation
		/// is already running. Returns false when the caller may move on. This includes the cases
		/// where nothing is being edited, the cell is out of range or no longer editable, or an
		/// exception was logged.
		/// </summary>
		internal bool ValidetedEdit(EventArgsEdit.SensValidation SensDeLaValidation)
		{
			// les selections de ligne et de colonne sont t´elles geré par un event
			if (_ValidationEncours) return true;

			// The flag is set only after the nested-call check. An inner call therefore returns
			// true without touching the flags, and only the outermost call resets them in finally.
			_ValidationEncours = true;
			try
			{
				//Selection d´une ligne et d´une colonne
				if ((_ColSelect >= 0 && _ColSelect < _Columns.Count) && (_Selected >= 0 && _Selected < _Items.Count) && CaseEditActivate && _SaisieBox)
				{
					// When the cell no longer accepts editing, false lets the caller move on
					// without writing any value.
					if (!CanIEditLine(_ColSelect, _Selected))
						return false;

					// Si l´event OnUpdate est gerrer
					if (valideEdit != null)
					{
						// Order: the ValideEdit handler first, then the control's own ControleValidating,
						// then ValideChampSaisie. The cell gets the new value only after all three accept it.
						EventArgsEdit e = new EventArgsEdit(SensDeLaValidation, _ColSelect, _Selected, _ControlSaisies[_Columns[_ColSelect]._TypeSaisie], _Columns[_ColSelect]);
						// sinon on lance l´event de validation avant le controlvalidating
						valideEdit(this, e);
						// If the ValideEdit handler rejects the value, focus goes back to the
						// editor and the cell keeps its old value.
						if (!e.Valide)
						{
							if (_ColSelect >= 0 && _ColSelect < _Columns.Count && (_Selected >= 0 && _Selected < _Items.Count) && CaseEditActivate)
								_ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Focus();
							return true;
						}
						else
						{
							if (_ColSelect >= 0 && _ColSelect < _Columns.Count && (_Selected >= 0 && _Selected < _Items.Count) && CaseEditActivate)
							{
								// When ControleValidating fails, the editing control shows its own
								// message and the method returns true. This is per the comment
								// below.
								if (_ControlSaisies[_Columns[_ColSelect]._TypeSaisie].ControleValidating())
								{
									// lance l´event Edit de validation si ControlValidating est ok
									if (valideChampSaisie != null)
									{
										valideChampSaisie(this, e);
										if (!e.Valide)
										{
											if (_ColSelect >= 0 && _ColSelect < _Columns.Count && (_Selected >= 0 && _Selected < _Items.Count) && CaseEditActivate)
												_ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Focus();
											return true;
										}
									}
								}
								else
									// pas validé => le message derreur est affiché par ce control et le focus garder 
									return true;
								// On met à jour la cellule avec la Donnee de la nouvelle valeur
								_Items[_Selected].data[_Columns[_ColSelect].Index].donnee = _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Donnee;
							}
						}
					}
					else // Le controle est sous entendue valider !! on effectue tout de meme les tests return dans les events !!
					{
						// Without a ValideEdit handler, the chain is ControleValidating and then
						// ValideChampSaisie. A rejection here can also open an error hotspot.
						if (CaseEditActivate)
						{
							ControlSaisie cs = _ControlSaisies[_Columns[_ColSelect]._TypeSaisie];
							// Appel de la méthode permettant de valider le controle
							if (cs.ControleValidating())
							{
								// lance l´event formel de validation du controle lors de la sortie du controle
								if (valideChampSaisie != null)
								{
									EventArgsEdit e = new EventArgsEdit(SensDeLaValidation, _ColSelect, _Selected, cs, _Columns[_ColSelect]);
									valideChampSaisie(this, e);
									if (!e.Valide)
									{
										if (_ColSelect >= 0 && _ColSelect < _Columns.Count && (_Selected >= 0 && _Selected < _Items.Count) && CaseEditActivate)
										{
											// Any previous hotspot is closed first, so only one is
											// open at a time. A new one opens only when the
											// handler set a non-zero NoError.
											CloseSaisieError();
											if (e.NoError != 0)
												_CurrentSaisieError = new VCtrlHotSpot(cs, e.NoError);
											cs.Focus();
										}
										return true;
									}
								}
							}
							else
								// pas validé => le message derreur est affiché par ce control et le focus garder 
								return true;

							// On met à jour la cellule avec la Donnee de la nouvelle valeur si le control est ok
							_Items[_Selected].data[_Columns[_ColSelect].Index].donnee = cs.Donnee;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, so the method returns false and navigation
				// continues.
				RensarenLogs.logs.AddError(ex);
			}
			finally
			{
				_TabPress = false;
				_ValidationEncours = false;
			}
			return false;
		}

		/// <summary>
		/// Runs two checks in order: the evColonneEdit check through _EvColonneEdit, which includes
		/// row and column bounds, then the canEditLine handler. A negative column uses the editing
		/// control at index 0 and a null column header. Only a canEditLine refusal closes an active
		/// editor. Without that handler, passing the first check is enough.
		/// </summary>
		internal bool CanIEditLine(int Colonne, int Ligne)
		{
			ControlSaisie cs = null;
			BColumnHeader ch = null;
			if (Colonne >= 0)
			{
				cs = _ControlSaisies[_Columns[Colonne]._TypeSaisie];
				ch = _Columns[Colonne];
			}
			else
				cs = _ControlSaisies[0];
			EventArgsEdit e = new EventArgsEdit(EventArgsEdit.SensValidation.Aucun, Colonne, Ligne, cs, ch);
			_EvColonneEdit(this, e);
			if (!e.Valide) return false;

			if (canEditLine != null)
			{
				canEditLine(this, e);
				// si on peut pas editer on lache le focus
				if (!e.Valide && CaseEditActivate)
				{
					CaseEditActivate = false;
					_ControlSaisies.SetVisibleFalse();
					Focus();
					Invalidate();
				}
				return e.Valide;
			}
			return true;
		}
		#endregion

        #region Poscolone
        /// <summary>
        /// Takes a snapshot of the columns, indexed by each header's Index. Index values must
        /// therefore lie between 0 and Count - 1. LoadPosCol later uses the length of sauvPosCol as
        /// the expected column count.
        /// </summary>
        protected void SauvOriginalPosCol()
        {
            sauvPosCol = new PosCol[_Columns.Count];
            foreach (BColumnHeader h in _Columns)
            {
                sauvPosCol[h.Index].Order = h.PosIndex;
                sauvPosCol[h.Index].Width = h.Width;
                sauvPosCol[h.Index].StateImageIndex = h.ImageIndex;
            }
        }

        /// <summary>
        /// Does nothing outside a form or in design mode. _ImediateModification stays false and
        /// every layout stays suspended until the finally block restores them, including when
        /// parsing throws.
        /// </summary>
        public void LoadPosCol(string name)
        {
            if (FindForm() != null && !Parametre.Params.DesignMode)
            {
                _ImediateModification = false;
                SuspendLayout();
                bPanel.SuspendLayout();
                tPanel.SuspendLayout();
                bvScrollBar.SuspendLayout();
                foreach (BColumnHeader h in _Columns)
                {
                    h.ControlHeader.SuspendLayout();
                }

                try
                {
                    if (_NomDeSauveGarde.Length == 0)
                    {
                        // The key joins the form type name, the form text, the parent's name and
                        // name. It is cached in _NomDeSauveGarde, so later calls reuse it even if
                        // the form text changes.
                        _NomDeSauveGarde = FindForm().GetType().ToString() + FindForm().Text + Parent.Name + name; 
                    }
                    string[] sTabs;
                    // The stored text is the count followed by order;width;icon for each column.
                    // Example: "2;1;80;-1;0;120;-1;" gives column 0 order 1 width 80, and column 1
                    // order 0 width 120. A missing entry defaults to "", which splits into a
                    // single element, so nothing is restored.
                    sTabs = ((string)(Parametre.CurrentUser.ConfortParams.GetParam(_NomDeSauveGarde, "SauvPosCol.Table", "")).ToString()).Split(';');
                    if (sTabs.Length > 1)
                    {
                        PosCol[] resPosCol = new PosCol[System.Convert.ToInt32(sTabs[0])];
                        for (int i = 0; i < resPosCol.Length; i++)
                        {
                            resPosCol[i].Order = System.Convert.ToInt32(sTabs[i * 3 + 1]);
                            resPosCol[i].Width = System.Convert.ToInt32(sTabs[i * 3 + 2]);
                            // When _SauveIcone is false, the saved icon is ignored and -1 is used
                            // instead.
                            if (_SauveIcone)
                                resPosCol[i].StateImageIndex = System.Convert.ToInt32(sTabs[i * 3 + 3]);
                            else
                                resPosCol[i].StateImageIndex = -1;
                        }
                        // sauvPosCol must already be filled by SauvOriginalPosCol. A layout saved
                        // for a different number of columns is ignored.
                        if (resPosCol != null && resPosCol.Length == sauvPosCol.Length)
                            RestorePosCol(resPosCol);
                    }
                }
                finally
                {
                    _ImediateModification = true;
                    foreach (BColumnHeader h in _Columns)
                    {
                        h.ControlHeader.ResumeLayout();
                    }
                    tPanel.ResumeLayout();
                    bPanel.ResumeLayout();
                    bvScrollBar.ResumeLayout();
                    ResumeLayout();
                }
            }
        }

		/// <summary>
		/// Hidden columns save SauvWidth rather than their current width. Nothing is written unless
		/// the control has both a form and a parent and at least one column. Failures are only
		/// logged as a warning with a translated message.
		/// </summary>
		public void SauvPosCol(string name)
		{
            try
            {
                if (Parametre.Params.DesignMode)
                    return;
                
                PosCol[] resPosCol = new PosCol[_Columns.Count];
                foreach (BColumnHeader h in _Columns)
                {
                    if (h.NonVisible)
                        resPosCol[h.Index].Width = h.SauvWidth;
                    else
                        resPosCol[h.Index].Width = h.Width;

                    resPosCol[h.Index].StateImageIndex = h.ImageIndex;
                    resPosCol[h.Index].Order = h.PosIndex;
                }
                Form f = FindForm();
                Control c = Parent;
                if (f != null && c != null)
                {
                    if (resPosCol.Length > 0)
                    {
                        if (_NomDeSauveGarde.Length == 0)
                        {
                            _NomDeSauveGarde = f.GetType().ToString() + f.Text + c.Name + name;
                        }
                        // Builds the same format that LoadPosCol parses, with a trailing ';' after
                        // each field. Example: one column with order 0, width 80 and icon -1 gives
                        // "1;0;80;-1;".
                        string sTab = resPosCol.Length.ToString() + ";";
                        for (int i = 0; i < resPosCol.Length; i++)
                        {
                            sTab = sTab + resPosCol[i].Order.ToString() + ";" + resPosCol[i].Width.ToString() + ";" + resPosCol[i].StateImageIndex.ToString() + ";";
                        }
                        if(Parametre.CurrentUser.ConfortParams != null)
                            Parametre.CurrentUser.ConfortParams.SetParam(_NomDeSauveGarde, "SauvPosCol.Table", sTab);
                    }
                }
            }
            catch (Exception e)
            {
                RensarenLogs.logs.AddWarning(new Exception(LoadResources.LoadPack.Translate("Erreur à la sauvegarde de la position des colonnes de listes"),e));
            }
		}

		/// <summary>
		/// Maps saved entries to columns through each header's Index. For each column it calls
		/// IsCacher, sets the width, the icon when _SauveIcone is set and the display order. It
		/// calls Cacher again for columns still NonVisible, then calls that column's Comportement
		/// callback. The page is rebuilt and apresRestaureColonnes is raised only after all columns
		/// are updated.
		/// </summary>
		protected void RestorePosCol(PosCol[] resPosCol)
		{
			SuspendLayout();
			bPanel.SuspendLayout();
			BColumnHeader[] cols = new BColumnHeader[_Columns.Count];
			foreach (BColumnHeader h in _Columns)
				cols[h.Index] = h;

			for (int i = 0; i < _Columns.Count; i++)
			{
				if (i < resPosCol.Length)
				{
					cols[i].IsCacher();
					cols[i].Width = resPosCol[i].Width;
					if (_SauveIcone)
					{
						cols[i].ImageIndex = resPosCol[i].StateImageIndex;
					}
					cols[i].PosIndex = resPosCol[i].Order;
					if (cols[i].NonVisible)
						cols[i].Cacher();
					if (cols[i].Comportement != null)
						cols[i].Comportement(cols[i], EventArgs.Empty);
				}
			}
			bPanel.ResumeLayout();
			ResumeLayout();

			RefreshPageList();
			bPanel.Invalidate();

			if (apresRestaureColonnes != null)
				apresRestaureColonnes(this, EventArgs.Empty);
		}
        #endregion

		/// <summary>
		/// Chooses a formatter by runtime type. long and int share ReturnEntier. null, DBNull and
		/// any type not listed, such as decimal or float, give "".
		/// </summary>
		public static string ReturnFormat(object o)
		{
			if (o is long)
				return ReturnEntier(o);
			else if (o is int)
				return ReturnEntier(o);
			else if (o is double)
				return ReturnDouble(o);
			else if (o is TPourcent)
				return ((TPourcent)o).ToString();
			else if (o is TMonnaie)
				return ((TMonnaie)o).ToString();
			else if (o is string)
				return o.ToString();
			else if (o is System.DBNull)
				return "";
			else if (o is DateTime)
				return ReturnDate(o);
			return "";
		}

		#region Conversion string to double
		/// <summary>
		/// Removes the first space and the one character after it, then parses the rest with
		/// LoadPack.CurrentCulture. Example: "12.50 $" becomes "12.50". A null input, or a string
		/// that is empty after the removal, gives 0.
		/// </summary>
		public static double ReturnMonetaire(string sM)
		{
			if (sM == null)
				return 0;

			int _indexEspace = sM.IndexOf(" ");
			if (_indexEspace >= 0)
				sM = sM.Remove(_indexEspace, 2);
			if (sM == "")
				return 0;

			return System.Convert.ToDouble(sM, LoadResources.LoadPack.CurrentCulture);
		}
		#endregion
	}
}
