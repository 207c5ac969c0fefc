/*
 * A WinForms user control for choosing one criterion from a drop-down list, or ticking a checkbox
 * meaning all criteria. Callers fill it with SCritMod or TCritMod objects; each is copied into a
 * LocalCritere and wrapped in a Critere that records its position, and its level labels are joined
 * into the combo text by NiveauxToString. _Criteres and the combo items are kept in step by
 * position, so each Critere.Index must equal its combo index. Selection changes go through
 * _DisplayCritere, which updates the combo, _IndexSelected and _CritereSelected and raises
 * DataChanged when the displayed criterion changes. The previous and next buttons and the
 * Home/End/PageUp/PageDown keys move through the list and wrap around at either end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using MelnoBex;
using GestionBase.ClassWrite;
using Parametre;
using LoadResources;
using TemplateObjet.API;
using logger;

namespace RenraLix
{
    public class AvCritereManuel : VUserControl
    {
        #region Privé

        #region Membres de données

        /// <summary>
        /// Set to true only while ProcessCmdKey handles one of its four navigation keys, and reset
        /// to false at the start of every ProcessCmdKey call; handlers raised during that
        /// navigation see true through ControlKeys.
        /// </summary>
        private bool _ControlKeys = false;
        /// <summary>
        /// Raised by _DisplayCritere while it sets vComboBox1.SelectedIndex, so
        /// vComboBox1_SelectedIndexChanged ignores that change instead of calling _DisplayCritere
        /// again.
        /// </summary>
        private bool _ConstructingComboBox;
        /// <summary>
        /// Caption of the checkbox, also shown as combo text whenever no criterion is displayed;
        /// replaced through Intitule.
        /// </summary>
        private string _DefaultValue = LoadPack.Translate("Tous les critères");
        /// <summary>
        /// Position of the current criterion in both _Criteres and the combo; RemoveCritere can set
        /// it to -1 once the list is empty.
        /// </summary>
        private int _IndexSelected = 0;
        /// <summary>
        /// LocalCritere currently shown, or null when none is shown; compared by reference in
        /// _DisplayCritere to decide whether DataChanged fires.
        /// </summary>
        private LocalCritere _CritereSelected;
        /// <summary>
        /// When true the checkbox is hidden and the combo and buttons stay enabled whatever its
        /// checked state.
        /// </summary>
        bool _bHideCheckBox;
        /// <summary>
        /// Entries in combo order; Critere.Index is the combo position of the entry's label.
        /// </summary>
        List<Critere> _Criteres = new List<Critere>();
        /// <summary>
        /// Display slot for each level label, set by SetOrder; an empty list keeps the natural
        /// level order.
        /// </summary>
        List<int> _OrderToDisplay=new List<int>() ;

        #endregion

        #endregion

        #region Publique

        #region Fonctions
        /// <summary>
        /// Constructeur
        /// </summary>
        public AvCritereManuel()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Lays out the row from the right edge: next button flush right, previous button to its
        /// left, a 2-pixel gap, then the combo fills the remaining width. With Width 273 and
        /// 21-pixel buttons, next sits at 252, previous at 231, and a hidden checkbox leaves the
        /// combo at 0 with width 229.
        /// </summary>
        private void ResizeFromCheckBox(int larg)
        {
            int newX;
            if (_bHideCheckBox)
            {
                newX = this.Width;
                newX = newX - vSuivant.Width;
                vSuivant.Location = new Point(newX, vSuivant.Location.Y);

                newX = newX - vPrecedent.Width;
                vPrecedent.Location = new Point(newX, vSuivant.Location.Y);

                newX = newX - 2;
                vComboBox1.Location = new Point(0, vComboBox1.Location.Y);
                vComboBox1.Width = newX;
            }
            else
            {
                // With larg 124: minWidth = 10 + 124 + 21 + 21 + 2 = 178, so the combo gets 273 -
                // 178 + 10 = 105 pixels from x = 124 and ends at 229; at the minimum width the
                // combo is 10 pixels wide.
                int minWidth = 10 + larg + vPrecedent.Width + vSuivant.Width + 2;
                int XBlocksVChamps = this.Width - minWidth;

                // Only this branch raises MinimumSize; the hidden branch leaves it as it is.
                this.MinimumSize = new Size(minWidth, this.MinimumSize.Height);

                vCheckBoxAllCriteres.Width = larg;

                newX = this.Width;
                newX = newX - vSuivant.Width;
                vSuivant.Location = new Point(newX, vSuivant.Location.Y);

                newX = newX - vPrecedent.Width;
                vPrecedent.Location = new Point(newX, vSuivant.Location.Y);

                newX = newX - 2;
                vComboBox1.Location = new Point(larg, vComboBox1.Location.Y);
                vComboBox1.Width = XBlocksVChamps + 10;
            }
        }

        private void UpdateUI()
        {
            try
            {
                this.SuspendLayout();
                // The combo and both buttons are disabled only while the checkbox is visible and
                // ticked.
                bool isEnabled = _bHideCheckBox || !vCheckBoxAllCriteres.Checked;
                vComboBox1.Enabled = isEnabled;
                vPrecedent.Enabled = isEnabled;
                vSuivant.Enabled = isEnabled;
            }
            finally
            {
                // Runs in finally so layout resumes even if an Enabled setter throws.
                this.ResumeLayout();
            }
        }

        private void ReloadDatas()
        {
            // Same effect as Clear; _IndexSelected and _CritereSelected are left unchanged.
            this.vComboBox1.Items.Clear();
            _Criteres.Clear();
        }

        /// <summary>
        /// Copies the number, label and four level labels; each Niveau property is dereferenced
        /// directly, so all four must be non-null.
        /// </summary>
        private LocalCritere ConvertCritere(SCritMod critmod)
        {
            return new LocalCritere
            {
                NoCritere = critmod.No_Interne,
                Libelle = critmod.Libelle,
                LibNiveau1 = critmod.Niveau1.Libelle,
                LibNiveau2 = critmod.Niveau2.Libelle,
                LibNiveau3 = critmod.Niveau3.Libelle,
                LibNiveau4 = critmod.Niveau4.Libelle
            };
        }

        /// <summary>
        /// Same mapping as the SCritMod overload, for the other source type.
        /// </summary>
        private LocalCritere ConvertCritere(TCritMod critmod)
        {
            return new LocalCritere
            {
                NoCritere = critmod.No_Interne,
                Libelle = critmod.Libelle,
                LibNiveau1 = critmod.Niveau1.Libelle,
                LibNiveau2 = critmod.Niveau2.Libelle,
                LibNiveau3 = critmod.Niveau3.Libelle,
                LibNiveau4 = critmod.Niveau4.Libelle
            };
        }

        /// <summary>
        /// Searches on the stored Index instead of the list position; returns null when nothing
        /// matches, for instance for -1 or an empty list.
        /// </summary>
        private Critere GetCritere(int index)
        {
            foreach (var crit in _Criteres)
            {
                if(crit.Index == index)
                    return crit;
            }

            return null;
        }

        /// <summary>
        /// Returns the first entry whose SCritMod has the same No_Interne and compares equal with
        /// ==, or null.
        /// </summary>
        private Critere GetCritere(SCritMod critmod)
        {
            foreach(var crit in _Criteres)
            {
                if(crit.SCritMod.No_Interne == critmod.No_Interne && crit.SCritMod == critmod)
                    return crit;
            }

            return null;
        }

        /// <summary>
        /// Returns the first entry whose TCritMod has the same No_Interne and compares equal with
        /// ==, or null.
        /// </summary>
        private Critere GetCritere(TCritMod critmod)
        {
            foreach(var crit in _Criteres)
            {
                if(crit.TCritMod.No_Interne == critmod.No_Interne && crit.TCritMod == critmod)
                    return crit;
            }

            return null;
        }
        #endregion

        #region Fonctions Publiques

        /// <summary>
        /// Retourne ou définit si tous les critères sont sélectionnés
        /// </summary>
        [Description("Retourne ou définit si tous les critères sont sélectionnés")]
        [Category("Base"), Browsable(true)]
        public bool Checked
        {
            get  { return vCheckBoxAllCriteres.Checked; }
            set 
            { 
                vCheckBoxAllCriteres.Checked = value;
                // Calls the handler directly, so enabling and redisplay run on every assignment,
                // including one that leaves the value unchanged.
                vCheckBoxAllCriteres_CheckedChanged(vCheckBoxAllCriteres, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Retourne ou définit l'intitulé du checkbox
        /// </summary>
        [Description("Retourne ou définit l'intitulé du checkbox")]
        [Category("Base"), Browsable(true)]
        public string Intitule
        {
            get { return vCheckBoxAllCriteres.Text; }
            set 
            {
                // An empty string restores the translated default caption; any other value, null
                // included, is stored as given.
                if (value == "")
                { _DefaultValue = LoadPack.Translate("Tous les critères"); }
                else
                { _DefaultValue = value;}

                vCheckBoxAllCriteres.Text = _DefaultValue;

                // Only while "all criteria" is shown does the combo display the caption, so it is
                // refreshed there too.
                if (vCheckBoxAllCriteres.Checked && !_bHideCheckBox)
                { vComboBox1.Text = _DefaultValue; }
            }
        }
        /// <summary>
        /// Retourne ou définit la longueur de l'intitulé du checkbox (en px)
        /// </summary>
        [Description("Retourne ou définit la longueur de l'intitulé du checkbox (en px)")]
        [Category("Base"), Browsable(true)]
        public int LongueurIntitule
        {
            get { return vCheckBoxAllCriteres.Width; }
            set
            {
                vCheckBoxAllCriteres.Width = value;
                // Relayouts the row, which also raises MinimumSize when the checkbox is visible.
                ResizeFromCheckBox(value);
            }
        }
        /// <summary>
        /// Retourne ou définit si le checkbox doit être caché
        /// </summary>
        [Description("Retourne ou définit si le checkbox doit être caché")]
        [Category("Base"), Browsable(true)]
        public bool HideCheckBox
        {
            get { return _bHideCheckBox; }
            set
            {
                _bHideCheckBox = value;
                
                if (_bHideCheckBox)
                    vCheckBoxAllCriteres.Hide();
                else
                    vCheckBoxAllCriteres.Show();

                // Uses the checkbox's current width, so showing it again restores the earlier
                // label width; UpdateUI then re-evaluates which controls are enabled.
                ResizeFromCheckBox(vCheckBoxAllCriteres.Width);
                UpdateUI();
            }
        }

        /// <summary>
        /// Retourne le libellé du critère sélectionné
        /// </summary>
        public string Libelle
        {
            // The combo text is the joined level labels, or the default caption, not
            // LocalCritere.Libelle.
            get { return vComboBox1.Text; }
        }
        #endregion
        #region Evennements/Fonctions publiques
        /// <summary>
        /// Retourne le bouton suivant
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VButton Suivant { get { return vSuivant; } }

        /// <summary>
        /// Retourne le bouton précédent
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VButton Precedent { get { return vPrecedent; } }

        /// <summary>
        /// Evénement se produisant après le clic sur le bouton précédent
        /// </summary>
        [Description("Evénement se produisant après le clic sur le bouton précédent")]
        [Category("AvCritereManuel"), Browsable(true)]
        public event EventHandler EvClickPrecedant;

        /// <summary>
        /// Evénement se produisant après le clic sur le bouton suivant
        /// </summary>
        [Description("Evénement se produisant après le clic sur le bouton suivant")]
        [Category("AvCritereManuel"), Browsable(true)]
        public event EventHandler EvClickSuivant;
        /// <summary>
        /// Retourne vrai si on est entrain de de se déplacer dans le critères
        /// </summary>
        [Browsable(false)]
        public bool ControlKeys
        {
            get { return _ControlKeys; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SCritMod SCritModSelected
        {
            // Requires an entry at _IndexSelected; returns null for an entry built from a
            // TCritMod, since each Critere holds only one of the two references.
            get { return GetCritere(_IndexSelected).SCritMod; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TCritMod TCritModSelected
        {
            // Requires an entry at _IndexSelected; returns null for an entry built from an
            // SCritMod.
            get { return GetCritere(_IndexSelected).TCritMod; }
        }

        [Browsable(true), Category("Rensaren Event"), Description("Evénement produit lors du changement de la sélection")]
        public event EventHandler DataChanged;
        #endregion
        #region Fonctions (Critère)
        public void ListCriteres(SCritMods critmods)
        {
            // Selection state is kept; AddCritere selects the first new item when the checkbox
            // allows it.
            ReloadDatas();
            
            foreach (SCritMod critmod in critmods)
            {
                AddCritere(critmod);
            }
        }

        public void ListCriteres(TCritMods critmods)
        {
            ReloadDatas();

            foreach (TCritMod critmod in critmods)
            {
                AddCritere(critmod);
            }
        }

        /// <summary>
        /// The new Critere takes Count before insertion as its Index, matching the position of the
        /// label just added to the combo.
        /// </summary>
        public void AddCritere(SCritMod critmod)
        {
            var critere = ConvertCritere(critmod);

            vComboBox1.Items.Add(NiveauxToString(critere));
            _Criteres.Add(new Critere(_Criteres.Count, critere, critmod));

            // Only the first item is auto-selected, and only when the checkbox is unchecked or
            // hidden; setting SelectedIndex raises SelectedIndexChanged, which displays it through
            // _DisplayCritere.
            if (_Criteres.Count == 1)
            {
                if (!this.Checked || _bHideCheckBox)
                {
                    vComboBox1.SelectedIndex= 0;
                }
            }
        }

        public void AddCritere(TCritMod critmod)
        {
            var critere = ConvertCritere(critmod);

            vComboBox1.Items.Add(NiveauxToString(critere));
            // Same indexing and first-item selection as the SCritMod overload.
            _Criteres.Add(new Critere(_Criteres.Count, critere, critmod));
            if (_Criteres.Count == 1)
            {
                if (!this.Checked || _bHideCheckBox)
                {
                    vComboBox1.SelectedIndex = 0;
                }
            }
        }

        private void AddCritere(int index, LocalCritere critere)
        {

        }

        /// <summary>
        /// Clears the internal list and the combo box items.
        /// </summary>
        public void Clear()
        {
            // Empties both lists without touching _IndexSelected or _CritereSelected.
            this.vComboBox1.Items.Clear();
            _Criteres.Clear();
        }

        public void RemoveCritere(SCritMod critmod)
        {
            RemoveCritere(GetCritere(critmod));
        }

        public void RemoveCritere(TCritMod critmod)
        {
            RemoveCritere(GetCritere(critmod));
        }

        private void RemoveCritere(Critere critToDel)
        {
            // GetCritere returns null when no entry matches, which ends the removal silently.
            if (critToDel == null) return;

            _Criteres.Remove(critToDel);
            // Later entries shift down one position to keep Index equal to combo position:
            // removing index 1 from entries 0 to 3 turns 2 into 1 and 3 into 2.
            foreach (var crit in _Criteres)
            {
                if (crit.Index > critToDel.Index)
                    crit.Index--;
            }

            // Items.Remove removes the first item equal to this label.
            vComboBox1.Items.Remove(NiveauxToString(critToDel.LocalCritere));

            // Clamps the selection: with 4 items and index 3 selected, removing one gives index 2;
            // an emptied list gives -1 and the default caption.
            if (_IndexSelected >= vComboBox1.Items.Count)
            {
                _IndexSelected = vComboBox1.Items.Count - 1;
            }

            if (_IndexSelected >= 0)
            {
                vComboBox1.SelectedIndex = _IndexSelected;
            }
            else
            {
                this.vComboBox1.Text = _DefaultValue;
            }
        }

        /// <summary>
        /// Replaces the entry's data and label in place; a displayed entry now holds a new
        /// LocalCritere reference, so its next display through _DisplayCritere raises DataChanged.
        /// </summary>
        public void UpdateCritere(SCritMod critmod)
        {
            var crit = GetCritere(critmod);
            if (crit != null)
            {
                var critere = ConvertCritere(critmod);
                crit.LocalCritere = critere;
                vComboBox1.Items[crit.Index] = NiveauxToString(critere);
            }
        }

        public void UpdateCritere(TCritMod critmod)
        {
            var crit = GetCritere(critmod);
            if (crit != null)
            {
                var critere = ConvertCritere(critmod);
                crit.LocalCritere = critere;
                vComboBox1.Items[crit.Index] = NiveauxToString(critere);
            }
        }
        #endregion
        #region Evennements Privé
        /// <summary>
        /// UpdateUI runs first so the controls are enabled before focus moves to the combo.
        /// </summary>
        private void vCheckBoxAllCriteres_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
            if (vCheckBoxAllCriteres.Checked)
            {
                // -1 is out of range, so the default caption is shown and _CritereSelected becomes
                // null.
                _DisplayCritere(-1);
            }
            else
            {
                // Unticking always returns to the first criterion, whatever was selected before.
                _IndexSelected = 0;
                _DisplayCritere(_IndexSelected);
                vComboBox1.Focus();
                vComboBox1.SelectAll();
            }
        }
      
        /// <summary>
        /// Wraps backwards: with 5 entries, index 0 becomes 4.
        /// </summary>
        private void vBPrecedent_Click(object sender, EventArgs e)
        {
            if (_IndexSelected == 0)
                _IndexSelected = _Criteres.Count - 1;
            else
                _IndexSelected--;

            _DisplayCritere(_IndexSelected);

            // Raised after the display so subscribers see the new selection.
            if (EvClickPrecedant != null)
            {
                EvClickPrecedant(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wraps forwards: with 5 entries, index 4 becomes 0.
        /// </summary>
        private void vSuivant_Click(object sender, EventArgs e)
        {
            if (_IndexSelected == _Criteres.Count - 1)
                _IndexSelected = 0;
            else
                _IndexSelected++;

            _DisplayCritere(_IndexSelected);

            if (EvClickSuivant != null)
            {
                EvClickSuivant(this, EventArgs.Empty);
            }
        }

        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes made by _DisplayCritere itself; a user pick is redisplayed, and index
            // -1 shows the default caption.
            if (!_ConstructingComboBox)
            {
                _IndexSelected = vComboBox1.SelectedIndex;
                _DisplayCritere(_IndexSelected);
            }
        }

        /// <summary>
        /// Indexes inside 0..Count-1 display that entry; any other index shows the default caption
        /// and clears _CritereSelected while leaving _IndexSelected as it was.
        /// </summary>
        private void _DisplayCritere(int index)
        {
            bool hasChanged = false;
            // In design mode nothing is displayed and hasChanged stays false, so DataChanged is
            // not raised.
            if (!Params.DesignMode)
            {
                try
                {
                    _ConstructingComboBox = true;
                    if (index > -1 && index < _Criteres.Count)
                    {
                        var crit = GetCritere(index);
                        if (_CritereSelected != crit.LocalCritere)
                        {
                            hasChanged = true;
                        }
                        
                        _CritereSelected = crit.LocalCritere;
                        // Raises SelectedIndexChanged, which the guard flag makes the handler
                        // ignore.
                        vComboBox1.SelectedIndex = index;

                        _IndexSelected = index;
                        vComboBox1.Text = (string) vComboBox1.Items[index];
                    }
                    else
                    {
                        if (_CritereSelected != null)
                        hasChanged = true;
                        vComboBox1.Text = _DefaultValue;
                        _CritereSelected = null;
                    }
                }
                finally
                {
                    _ConstructingComboBox = false;
                }
            }

            // DataChanged fires only when the displayed LocalCritere reference changed, so showing
            // the same entry again is silent.
            if (DataChanged != null)
            {
                if (hasChanged)
                {
                    DataChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Matches the first entry by NoCritere; with no match nothing changes.
        /// </summary>
        public void SetCritere(string NoCritere)
        {
            foreach (var crit in _Criteres)
            {
                if (crit.LocalCritere.NoCritere == NoCritere)
                {
                    // Unticking first displays index 0 through the handler, so DataChanged can
                    // fire twice: once for the first entry and once for the match.
                    this.Checked = false;
                    _DisplayCritere(crit.Index);
                    break;
                }
            }
        }

        public void SetOrder(List<int> ordre)
        {

            // Reduces each value modulo the count, so with 4 entries [1,2,3,4] becomes [1,2,3,0];
            // negative values stay negative under the C# % operator.
            for(int i=0;i<ordre.Count;i++){
                ordre[i] = ordre[i] % (ordre.Count);
            }
            // Stores the caller's list itself, already modified in place, so later changes to it
            // affect display.
            _OrderToDisplay = ordre;

            // Labels are rebuilt only if the combo already has items; otherwise the order applies
            // as criteria are added.
            if (vComboBox1.Items.Count > 0)
            {
                vComboBox1.Items.Clear();
                foreach (var crit in _Criteres)
                {
                    vComboBox1.Items.Add(NiveauxToString(crit.LocalCritere));
                }
            }
        }

        /// <summary>
        /// Slot _OrderToDisplay[k] receives level k+1, and levels whose UNiveau setting is -1 are
        /// left out. With order [1,0,2,3] and labels A, B, C, D the slots become B, A, C, D, giving
        /// the styled "B | A | C | D".
        /// </summary>
        private string NiveauxToString(LocalCritere c)
        {
            // At least 4 slots, so the natural order always fits.
            String[] niveaux = new String[Math.Max(_OrderToDisplay.Count, 4)];
            try
            {
                if (_OrderToDisplay.Count > 0)
                {
                    if (CurrentUser.Params.Comportement.UNiveau1 != -1)
                        niveaux[_OrderToDisplay[0]] = FormatString.Style(c.LibNiveau1);

                    if (CurrentUser.Params.Comportement.UNiveau2 != -1)
                        niveaux[_OrderToDisplay[1]] = FormatString.Style(c.LibNiveau2);

                    if (CurrentUser.Params.Comportement.UNiveau3 != -1)
                        niveaux[_OrderToDisplay[2]] = FormatString.Style(c.LibNiveau3);

                    if (CurrentUser.Params.Comportement.UNiveau4 != -1)
                        niveaux[_OrderToDisplay[3]] = FormatString.Style(c.LibNiveau4);
                }
                else
                {
                    if (CurrentUser.Params.Comportement.UNiveau1 != -1)
                        niveaux[0] = FormatString.Style(c.LibNiveau1);

                    if (CurrentUser.Params.Comportement.UNiveau2 != -1)
                        niveaux[1] = FormatString.Style(c.LibNiveau2);

                    if (CurrentUser.Params.Comportement.UNiveau3 != -1)
                        niveaux[2] = FormatString.Style(c.LibNiveau3);

                    if (CurrentUser.Params.Comportement.UNiveau4 != -1)
                        niveaux[3] = FormatString.Style(c.LibNiveau4);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as an order list shorter than 4 or a slot outside the array,
                // is logged as a warning and the slots filled so far are still used.
                RensarenLogs.logs.AddWarning(new Exception(String.Format("Erreur rencontrée lors du formatage de l'affichage des critères"), e));
            }

            var result = "";
            foreach (var str in niveaux)
            {
                // Null and blank slots are skipped, so gaps left by hidden levels produce no empty
                // separators.
                if(str != null && str.Trim() != "")
                    result += str + " | ";
            }

            // Removes the final 3-character " | "; with no label at all the translated default
            // text is returned.
            if (result.Length > 0)
                return result.Remove(result.Length - 3);
            else
                return LoadPack.Translate("Par défaut");
        }
        #endregion
        #region Evennements Publiques
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            _ControlKeys = false;
            // Navigation keys work only while the checkbox is unticked; a hidden but ticked
            // checkbox still blocks them.
            if (!vCheckBoxAllCriteres.Checked)
            {
                Keys key = keyData;
                switch (key)
                {
                    case Keys.Home:
                        _ControlKeys = true;
                        _DisplayCritere(0);
                        // Returning true consumes the key so the combo does not also handle it.
                        return true;
                    case Keys.End:
                        _ControlKeys = true;
                        _DisplayCritere(_Criteres.Count - 1);
                        return true;
                    // PageUp clicks the next button and PageDown the previous one; both go through
                    // the click handlers, so they wrap and raise their events.
                    case Keys.PageUp:
                        _ControlKeys = true;
                        vSuivant.PerformClick();
                        return true;
                    case Keys.PageDown:
                        _ControlKeys = true;
                        vPrecedent.PerformClick();
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Displays the first entry without changing the checkbox or raising a click event.
        /// </summary>
        public void Home()
        {
            _DisplayCritere(0);
        }

        public void OnPrecedent()
        {
            // Goes through the click handler, so the move wraps and EvClickPrecedant is raised.
            vPrecedent.PerformClick();
        }

        public void OnSuivant()
        {
            vSuivant.PerformClick();
        }
        #endregion
        #endregion

        #region Private Class

        /// <summary>
        /// Plain copy of a criterion; only the four level labels are used to build the display
        /// text, and NoCritere is used by SetCritere.
        /// </summary>
        private class LocalCritere
        {
            public string NoCritere;
            public string Libelle;
            public string LibNiveau1;
            public string LibNiveau2;
            public string LibNiveau3;
            public string LibNiveau4;
        }
        /// <summary>
        /// Exactly one of SCritMod or TCritMod is set, depending on the constructor used.
        /// </summary>
        class Critere
        {
            public LocalCritere LocalCritere;
            public SCritMod SCritMod;
            public TCritMod TCritMod;
            public int Index = -1;
            public Critere(int index, LocalCritere localCrit, SCritMod sCrit)
            {
                this.Index = index;
                this.LocalCritere = localCrit;
                this.SCritMod = sCrit;
            }
            public Critere(int index, LocalCritere localCrit, TCritMod tCrit)
            {
                this.Index = index;
                this.LocalCritere = localCrit;
                this.TCritMod = tCrit;
            }
        }
        #endregion

        #region Membres de données

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private VButton vSuivant;
        private VButton vPrecedent;
        private VCheckBox vCheckBoxAllCriteres;
        private VComboBox vComboBox1;

        #endregion
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vSuivant = new VButton();
            this.vPrecedent = new VButton();
            this.vCheckBoxAllCriteres = new VCheckBox();
            this.vComboBox1 = new VComboBox();
            this.SuspendLayout();
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vSuivant.Enabled = false;
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_fast";
            this.vSuivant.Location = new Point(252, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new Size(21, 21);
            this.vSuivant.TabIndex = 4;
            this.vSuivant.TabStop = false;
            this.vSuivant.Click += vSuivant_Click;
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.vPrecedent.Enabled = false;
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new Point(231, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new Size(21, 21);
            this.vPrecedent.TabIndex = 3;
            this.vPrecedent.TabStop = false;
            this.vPrecedent.Click += vBPrecedent_Click;
            // 
            // vCheckBoxAllCriteres
            // 
            this.vCheckBoxAllCriteres.BackColor = Color.Transparent;
            this.vCheckBoxAllCriteres.Checked = true;
            this.vCheckBoxAllCriteres.CheckState = CheckState.Checked;
            this.vCheckBoxAllCriteres.ImageFromIconPack = null;
            this.vCheckBoxAllCriteres.Location = new Point(0, 0);
            this.vCheckBoxAllCriteres.Name = "vCheckBoxAllCriteres";
            this.vCheckBoxAllCriteres.Size = new Size(124, 21);
            this.vCheckBoxAllCriteres.TabIndex = 0;
            this.vCheckBoxAllCriteres.Text = "Tous les critères";
            this.vCheckBoxAllCriteres.UseVisualStyleBackColor = false;
            this.vCheckBoxAllCriteres.CheckedChanged += vCheckBoxAllCriteres_CheckedChanged;
            // 
            // vComboBox1
            // 
            this.vComboBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vComboBox1.BackColor_ligne1 = Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBox1.BackColor_ligne2 = SystemColors.Window;
            this.vComboBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.vComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vComboBox1.ForeColor_ligne1 = SystemColors.WindowText;
            this.vComboBox1.ForeColor_ligne2 = SystemColors.WindowText;
            this.vComboBox1.FormattingEnabled = true;
            this.vComboBox1.Location = new Point(124, 0);
            this.vComboBox1.Name = "vComboBox1";
            this.vComboBox1.Size = new Size(105, 21);
            this.vComboBox1.TabIndex = 5;
            this.vComboBox1.SelectedIndexChanged += vComboBox1_SelectedIndexChanged;
            // 
            // AvCritereManuel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.vComboBox1);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vCheckBoxAllCriteres);
            this.Name = "AvCritereManuel";
            this.Size = new Size(273, 21);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
