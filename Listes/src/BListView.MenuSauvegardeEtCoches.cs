/*
 * This part of the list control drives the context menu, saves and restores the per-user layout,
 * tears the control down when its form closes, reapplies the user's theme and timing settings, and
 * keeps the multi-check set. MBrowse_Popup shows or hides menu entries from the active column, the
 * tree column and the multi-select mode, tagging them with that column. LoadBrowse and SauveBrowse
 * read and write one semicolon string in CurrentUser.ConfortParams under NomDeSauveGarde, and
 * Params_EventLoad and Params_EventSauv call them. The check methods change _ListCheck under
 * _MutexMulti, using the value in the data slot that follows the last column as the key.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using TemplateObjet;
using MelnoBex;
using ObnoTor;
using LoadResources;
using ParamXml;
using Parametre;
namespace Listes
{
	public partial class BListView : System.Windows.Forms.Control, TemplateObjet.IUpdateIU
	{
        /// <summary>
        /// The parameterless overload passes a throwaway counter, and the overload shown neither
        /// reads nor changes it.
        /// </summary>
        protected virtual void CreatePopUp() { int a = 0; CreatePopUp(ref a); }
        protected virtual void CreatePopUp(ref int Compteur) { 

            // _MenuSauve shows or hides the whole save group, and the two sort entries also need
            // _TriePossible.
            if ( _MenuSauve ) 
            {
                menuItemDefault.Visible = true;
                menuItemActiveSauv.Visible=true;
                menuItemActiveSauvTrie.Visible = _TriePossible;
                menuItemAnnulTrie.Visible = _TriePossible;
                menuItemSeparateur1.Visible=true;
                menuItemSeparateur4.Visible=true;
            }
            else
            {
                menuItemDefault.Visible = false;
                menuItemActiveSauv.Visible = false;
                menuItemActiveSauvTrie.Visible = false;
                menuItemAnnulTrie.Visible = false;
                menuItemSeparateur1.Visible = false;
                menuItemSeparateur4.Visible = false;
            }
        }


        #region Browse

        protected virtual void MBrowse_Popup()
        {
            // Any cell edit in progress is cancelled before the menu opens.
            AnnuleSaisie();
            bool isVisible = false;
            BColumnHeader curCol = null;

            vSeparateur1.Visible = false;
            vSeparateur2.Visible = false;

            // The active column is read once, and every column-specific entry gets it as Tag so
            // that its click handler knows which column to act on.
            curCol = ActiveColumn;

            if (curCol != null)
            {
                // isVisible records that at least one column-specific group is shown, which later
                // decides whether vSeparateur2 appears.
                if (curCol._CheckBox==true)
                {
                    vAllCheck.Visible = true;
                    vAllCheck.Tag = curCol;

                    vAllUncheck.Visible = true;
                    vAllUncheck.Tag = curCol;

                    vInverse.Visible = true;
                    vInverse.Tag = curCol;

                    isVisible = true;
                }
                else
                {
                    vAllCheck.Visible = false;
                    vAllUncheck.Visible = false;
                    vInverse.Visible = false;
                }


                if (_TreeColumn != null)
                {
                    // Open and close apply only to the tree column; vSeparateur1 is shown only
                    // when that column is also a checkbox column, so that it sits between the two
                    // visible groups.
                    if (_TreeColumn == ActiveColumn)
                    {
                        if (curCol._CheckBox)
                        {
                            vSeparateur1.Visible = true;
                        }
                        vOpen.Visible = true;
                        vOpen.Tag = curCol;

                        vClose.Visible = true;
                        vClose.Tag = curCol;

                        isVisible = true;
                    }
                    else
                    {

                        vOpen.Visible = false;
                        vClose.Visible = false;
                    }
                }
                else
                {
                    vOpen.Visible = false;
                    vClose.Visible = false;
                }
                // vSeparateur2 stays hidden when it is the last entry of the context menu or when
                // no column group is shown, so the menu never ends or starts a block with a bare
                // separator.
                if (this.ContextMenu.MenuItems.IndexOf(vSeparateur2) < this.ContextMenu.MenuItems.Count -1)
                {
                    if (isVisible)
                    {
                        vSeparateur2.Visible = true;
                    }
                }
            }
            else
            {
                vOpen.Visible = false;
                vClose.Visible = false;
                vAllCheck.Visible = false;
                vAllUncheck.Visible = false;
                vInverse.Visible = false;
                vSeparateur2.Visible = false;
            }


            // Select-all and invert-selection only make sense when several rows can be selected.
            if (_MultiSelect)
            {
                vSelectAll.Visible = true;
                vSeparateur3.Visible = true;
                vInverseSelect.Visible = true;
            }
            else
            {
                vSelectAll.Visible = false;
                vSeparateur3.Visible = false;
                vInverseSelect.Visible = false;
            }


            // With no active column the hide and copy entries are disabled and their Tag cleared,
            // so a click can never act on a stale column.
            if (curCol == null)
            {
                menuItemHideCurColumn.Text = LoadResources.LoadPack.Translate("Aucune colonne sélectionnée");
                menuItemHideCurColumn.Enabled = false;
                menuItemHideCurColumn.Tag = null;

                menuItemCopyCurColumn.Enabled = false;
            }
            else
            {
                menuItemHideCurColumn.Enabled = true;
                // For a column titled "Prix" the entry reads "Cacher la colonne « Prix »", built
                // through the translating StringFormat.
                menuItemHideCurColumn.Text = LoadResources.LoadPack.StringFormat("Cacher la colonne « {0} »", curCol.Text);
                menuItemHideCurColumn.Tag = curCol;

                menuItemCopyCurColumn.Tag = curCol;
                menuItemCopyCurColumn.Enabled = true;
            }

            // The total-type entries and column entries are refreshed before subscribers see the
            // menu.
            AfficherTypeTotalPop();
            UpdateColumns();
            // Subscribers to ContextMenuShowed receive the menu items last, after every built-in visibility
            // change, so they can override any of them.
            if (contextMenuShowed != null) contextMenuShowed(this, MBrowse.MenuItems);
        }
        #endregion //Browse

        #region Sauvegarde
        /// <summary>
        /// Restores the saved layout only at run time and only once the control sits on a form.
        /// </summary>
        protected virtual void LoadBrowse()
        { 
            if (( FindForm() != null ) && (!Params.DesignMode))
			{
				// With no explicit name, the key is the form's full type name followed by the
				// parent's and this control's names, so each list on each form has its own entry.
				if (NomDeSauveGarde.Length == 0)
					NomDeSauveGarde = FindForm().GetType().ToString()+this.Parent.Name+this.Name;

                // These defaults (both flags on, total row at the top) stay in force when nothing
                // has been saved yet.
                SauveIcone = true;
                _SauveColList = true;
                PosLigneTotal = PosTaille.Haut;

                // The stored value has the form "SauveIcone;_SauveColList;PosLigneTotal as an
                // int", for example "True;False;0". An empty value splits into one element, so the
                // defaults above are kept.
                string TParam=(string)CurrentUser.ConfortParams.GetParam(NomDeSauveGarde,"SauveBrowse","");
                string []T = TParam.Split(';');
                if ( T.Length > 1 ) 
                {
                    // The comparison is against the exact text that bool.ToString writes; any
                    // other text counts as false.
                    if ( T[0] == "True" )
                        SauveIcone = true;
                    else
                        SauveIcone = false;

                    if ( T[1] == "True" )
                        _SauveColList = true;
                    else
                        _SauveColList = false;



                    // Column positions, and the total row position when LigneTotal is set, are
                    // restored only when column saving is on; T[2] is read only here, so it needs
                    // the third field.
                    if ( _SauveColList == true )
                    {
                        LoadPosCol(Name);
                        if (LigneTotal)
                            PosLigneTotal = (PosTaille)Convert.ToInt32(T[2]);
                    }
                }


                // Saving the sort depends on saving the columns, so turning column saving off also
                // forces SauveIcone off and greys out its entry.
                menuItemActiveSauv.Checked = _SauveColList;

                if (_SauveColList == true)
                {
                    menuItemActiveSauvTrie.Enabled = true;
                }
                else
                {
                    menuItemActiveSauvTrie.Enabled = false;
                    SauveIcone = false;
                }
                menuItemActiveSauvTrie.Checked = SauveIcone;

                // Listeners are told after every loaded setting has been applied to the control
                // and the menu.
                if (eventApresLectureXml != null)
                    eventApresLectureXml(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the same string that LoadBrowse parses, after saving column positions when column
        /// saving is on.
        /// </summary>
        protected virtual void SauveBrowse()
        {
             if (( this.FindForm() != null ) && (!Params.DesignMode))
            {
                if (_SauveColList == true)
                    SauvPosCol(Name);

				if (NomDeSauveGarde.Length == 0)
					NomDeSauveGarde = this.FindForm().GetType().ToString()+this.Parent.Name+this.Name;

                // With both flags true the result is "True;True;" followed by the integer value of
                // PosLigneTotal; it is written even when column saving is off, so that the off
                // state itself persists.
                string b = SauveIcone.ToString() + ";" + _SauveColList.ToString() + ";" + ((int)PosLigneTotal).ToString();
                // Nothing is written when the user has no ConfortParams; LoadBrowse has no such
                // check.
                if(CurrentUser.ConfortParams != null)
                    CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "SauveBrowse", b);
            }
        }

        #endregion

        #region Closed
        /// <summary>
        /// Saves the layout, then detaches the handlers hooked on CurrentUser and the form so that
        /// they no longer point at this control. It then empties items and columns, turns off drag
        /// and drop, disposes the extra columns and clears tooltips.
        /// </summary>
        protected virtual void VBrowse_Closed(Object sender, System.EventArgs e)
        {
            if (!Params.DesignMode)
            {
                SauveBrowse();
                
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                CurrentUser.EventLoad -= new System.EventHandler(Params_EventLoad);
                CurrentUser.EventSauv -= new System.EventHandler(Params_EventSauv);

                if (_Form != null)
                {
                    _Form.Closed -= new EventHandler(OldForm_Closed);
                    _Form.Enter -= new EventHandler(OldForm_Enter);
                    _Form.Activated -= new EventHandler(BListView_InvalidateFocus);
                    _Form.Deactivate -= new EventHandler(BListView_InvalidateFocus);                    
                    _Form.Activated -= new EventHandler(OldForm_Activated);
                    _Form.Load -= new EventHandler(OldForm_Load);
                    // Clearing _Form makes a second call skip this block instead of unhooking
                    // twice.
                    _Form = null;
                }
                
            }
            // This cleanup runs in design mode as well.
            _Items.Purge();
            Columns.Clear();

            benColumnHeader0.AllowDrop = false;
            
            benColumnCheck0.AllowDrop=false;
            AllowDrop = false;


            foreach (SupColumnHeader Sup in _SupColumns) 
            { 
                Sup.AllowDrop=false;
                Sup.Dispose();
            }
            _BToolTip.RemoveAll();
        }
        #endregion

        #region Design manager

        /// <summary>
        /// Restores the positions kept in sauvPosCol first, then LoadBrowse overlays the user's
        /// saved layout, and only then are the rows re-sorted when DoitOnTrier says so. The
        /// IsDisposed guard covers the event firing after the control was disposed.
        /// </summary>
        protected void Params_EventLoad(object sender, System.EventArgs e)
        {
            if (IsDisposed) return;
            RestorePosCol(sauvPosCol);
            LoadBrowse();
            if (DoitOnTrier()) 
            {
                IComparer ics = new myReverserClass(this);
                this.Items.Sort(ics);
            }
        }

        /// <summary>
        /// The same disposal guard applies, since the user-level event can outlive the control.
        /// </summary>
        protected void Params_EventSauv(object sender, System.EventArgs e)
        {
            if (IsDisposed) return;
            SauveBrowse();
        }


        #endregion

		#region Gestion du repaint pour la grille (header)
		/// <summary>
		/// Update repaints any invalidated area at once, so the focus look follows form activation
		/// and deactivation.
		/// </summary>
		private void BListView_InvalidateFocus(object sender, System.EventArgs e)
		{
			Update();
		}
		#endregion

		#region Sélection changement de ligne avec latence
		/// <summary>
		/// timer1 acts once per start: it disables itself, reloads its interval (500 ms by default
		/// here, against 100 ms in UpdateIU), then announces the selection.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{	
			if (Parametre.Params.DesignMode) return;
			timer1.Enabled=false;
            if (Parametre.CurrentUser.Params.Comportement.LatenceDeChangementDeLigne != 0)
                timer1.Interval = Parametre.CurrentUser.Params.Comportement.LatenceDeChangementDeLigne;
            else
                timer1.Interval = 500;

			AnnounceNewSelection();
		}
		
		/// <summary>
		/// Raises selectedIndexChanged, when anyone has subscribed, without checking whether the
		/// selection really changed.
		/// </summary>
		public virtual void AnnounceNewSelection()
		{
			if (selectedIndexChanged != null) selectedIndexChanged(this,EventArgs.Empty);
		}
				# endregion Sélection changement de ligne avec latence

               #region Property

        #region UpdateUI
        /// <summary>
        /// Reapplies the user's theme and behaviour settings. Row colours are kept when
        /// _LigneColorFix is set and column text colours when _ColorFix is set, but fonts are
        /// always rebuilt from the theme, keeping each current style.
        /// </summary>
        public virtual void UpdateIU()
        {
            if (Parametre.Params.DesignMode == true)
                return;

            if (_LigneColorFix == false)
            {
                BackColor_ligne1 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1;
                BackColor_ligne2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne2;
                UneLigneSur_2 = Parametre.CurrentUser.Params.Theme.ParamsUneligneSur2;
            }
            ColorSelectContour = Parametre.CurrentUser.Params.Theme.ParamsCouleurSelect;
            ColorGrille = Parametre.CurrentUser.Params.Theme.ParamsCouleurGrille;

            ForeColor_ligne1 = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            ForeColor_ligne2 = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            ColorTotal = Parametre.CurrentUser.Params.Theme.ParamsCouleurTextTotal;
            ColorFondTotal = Parametre.CurrentUser.Params.Theme.ParamsCouleurFondTotal;

            foreach (BColumnHeader Col in _Columns)
            {
                if (Col._ColorFix == false)
                {
                    Col.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurText;
                    Col.ColForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
                }
                Col.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontEntete, Col.Font.Style);
                Col.ColFont = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, Col._ColFont.Style);
            }
            // Assigning the auto-size flags their own backing values runs the property setters
            // again after the font change, and _SizeHeader(0) then resizes the header.
            TailleHeaderAuto = _TailleHeaderAuto;
            TailleLigneAuto = _TailleLigneAuto;
            _SizeHeader(0);

            foreach (BStyle SC in _StyleCase)
            {
                // Cell styles with _FixFont keep their own fonts; the others take the theme's row
                // font in their current style.
                if (SC._FixFont == false)
                {
                    SC.Font = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne,SC._Font.Style);
                    SC.SelectFont = new Font(Parametre.CurrentUser.Params.Theme.ParamsFontLigne, SC._SelectFont.Style);
                }
            }

            if (Parametre.CurrentUser.Params.Comportement.LatenceDeChangementDeLigne != 0)
                timer1.Interval = Parametre.CurrentUser.Params.Comportement.LatenceDeChangementDeLigne;
            else
                timer1.Interval = 100;

            if (Parametre.CurrentUser.Params.Comportement.LatenceDeSaisie != 0)
                timer2.Interval = Parametre.CurrentUser.Params.Comportement.LatenceDeSaisie;
            else
                timer2.Interval = 500;

            _TimeOutRecherche = Parametre.CurrentUser.Params.Comportement.ActiveRechercheAvancer;
            _LimiteTimeOutRecherche = Parametre.CurrentUser.Params.Comportement.LantenceRechercheAvancer;

            // With TailleDecimal 2 this gives "{0:n2}", so 1234.5 is shown as "1,234.50" under an
            // English culture.
            _FormatDecimal = "{0:n" + Parametre.CurrentUser.Params.Comportement.TailleDecimal + "}";

            // Columns are told last, once every shared setting above is in place.
            if (Columns != null)
                for (int i = 0; i < Columns.Count; i++)
                {
                    Columns[i].OnModificationComportement();
                }
        }
        #endregion


        #region timer selection

        /// <summary>
        /// TimeSelection : Designe la latence minimal entre une selection de ligne et l'affichage des donnée de la ligne selectionné
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // timer2 also acts once per start, and it moves the pending _TSelected into Selected
            // only after the typing delay has passed without a restart.
            if (Parametre.Params.DesignMode ) return;
            timer2.Enabled = false;
            if (Parametre.CurrentUser.Params.Comportement.LatenceDeSaisie != 0)
                timer2.Interval = Parametre.CurrentUser.Params.Comportement.LatenceDeSaisie;
            else
                timer2.Interval = 500;
            Selected = _TSelected;
        }
        #endregion
        #endregion // Property

        #region Gestion Update
        /// <summary>
        /// Returns true only when the control has just become visible, and updates the cached state
        /// on every change; becoming hidden, or no change, returns false.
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
                else
                {
                    return false;
                }
            }
        }
        private void BListView_VisibleChanged(object sender, System.EventArgs e)
        {
            AnnuleSaisie();
            // The theme is reapplied only when the control turns visible.
            if (TagVisible)
            {
                UpdateIU();
            }
        }
        #endregion

        // CHECK BOX

        public void AddRemoveMultiCheck(int Index)
        {
            // Out-of-range indexes are ignored; the same check guards the two index overloads
            // below.
            if ((Index >= 0) && (Index < Items.Count))
                AddRemoveMultiCheck(Items[Index]);
        }

        public void AddMultiCheck(int Index)
        {
            if ((Index >= 0) && (Index < Items.Count))
                AddMultiCheck(Items[Index]);
        }

        public void RemoveMultiCheck(int Index)
        {
            if ((Index >= 0) && (Index < Items.Count))
                RemoveMultiCheck(Items[Index]);
        }

        /// <summary>
        /// Flips the given item and then, one by one, every other item in _ListeMultiSelect, so
        /// mixed states stay mixed: with A checked and B unchecked, toggling A leaves A unchecked
        /// and B checked. Nothing happens while a cell editor is active.
        /// </summary>
        public void AddRemoveMultiCheck(BListViewItem Item)
        {
            if (CaseEditActivate)
                return;
            _MutexMulti.WaitOne();
            try
            {
                // Being a key in _ListCheck is what marks a row checked here; the value stored
                // with it is always false.
                if (_ListCheck.ContainsKey(Item.data[_Columns.Count].donnee))
                {
                    _ListCheck.Remove(Item.data[_Columns.Count].donnee);
                }
                else
                {
                    _ListCheck.Add(Item.data[_Columns.Count].donnee, false);
                }

                foreach (BListViewItem IGlobal in _ListeMultiSelect)
                {
                    if (Item != IGlobal)
                    {
                        if (_ListCheck.ContainsKey(IGlobal.data[_Columns.Count].donnee))
                        {
                            _ListCheck.Remove(IGlobal.data[_Columns.Count].donnee);
                        }
                        else
                        {
                            _ListCheck.Add(IGlobal.data[_Columns.Count].donnee, false);
                        }
                    }
                }

                // The event is raised inside the mutex, so handlers run while it is still held.
                if (evMultiSelectCheckChange != null)
                    evMultiSelectCheckChange(this, EventArgs.Empty); 
            }

            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            // The repaint is requested only after the mutex is released.
            Invalidate();

        }
        /// <summary>
        /// Adds only the keys that are missing; ok tracks whether anything was added, so the event
        /// fires only on a real change.
        /// </summary>
        public void AddMultiCheck(BListViewItem Item)
        {
            bool ok = false;
           if (CaseEditActivate)
                return;
            _MutexMulti.WaitOne();
            try
            {
                if (_ListCheck.ContainsKey(Item.data[_Columns.Count].donnee) == false)
                {
                    _ListCheck.Add(Item.data[_Columns.Count].donnee, false);
                    ok = true;
                }
                foreach (BListViewItem IGlobal in _ListeMultiSelect)
                {
                    if (Item != IGlobal)
                    {
                        if (_ListCheck.ContainsKey(IGlobal.data[_Columns.Count].donnee) == false)
                        {
                            _ListCheck.Add(IGlobal.data[_Columns.Count].donnee, false);
                            ok = true;
                        }
                    }
                }

                if (evMultiSelectCheckChange != null)
                    if (ok)
                        evMultiSelectCheckChange(this, EventArgs.Empty);
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            Invalidate();

        }
        /// <summary>
        /// Removes only the keys that are present, and raises the event only if at least one was
        /// removed.
        /// </summary>
        public void RemoveMultiCheck(BListViewItem Item)
        {
            bool ok = false;

           if (CaseEditActivate)
                return;
            _MutexMulti.WaitOne();
            try
            {
                if (_ListCheck.ContainsKey(Item.data[_Columns.Count].donnee))
                {
                    _ListCheck.Remove(Item.data[_Columns.Count].donnee);
                    ok = true;
                }

                foreach (BListViewItem IGlobal in _ListeMultiSelect)
                {
                    if (Item != IGlobal)
                    {
                        if (_ListCheck.ContainsKey(IGlobal.data[_Columns.Count].donnee))
                        {
                            _ListCheck.Remove(IGlobal.data[_Columns.Count].donnee);
                            ok = true;
                        }
                    }
                }

                if (evMultiSelectCheckChange != null)
                    if (ok)
                        evMultiSelectCheckChange(this, EventArgs.Empty);
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            // The list is invalidated even when nothing changed.
            Invalidate();
        }
	}
}
