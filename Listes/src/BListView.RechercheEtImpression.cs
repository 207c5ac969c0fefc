/*
 * Adds searching, column auto-sizing, printing and multi-selection handling to the BListView grid.
 * Search either walks the sorted items with one binary search per ':'-separated part of the typed
 * key and picks a row, or, for a key in brackets, tests every row against a wildcard pattern and
 * puts the matches in _ListeMultiSelect. ConstructReport turns the visible columns (Width > 0) and
 * the rows into a VReport DataSet through GetReportData, and both must follow the same column
 * order. PrintPreview renders that DataSet in a Traitment and opens the preview when it completes.
 * Row checks live in _ListCheck, keyed by the value in each row's data slot just past the last
 * column, and row multi-selection lives in _ListeMultiSelect. AnnuleMultiSelect,
 * SetAnnuleMultiSelect and the check-all handler take _MutexMulti and raise a change event only
 * for a list they actually changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using LoadResources;
using VReport;
using VReport.Configuration;
using VReport.ReportDatas;
using VReport.Formaters;
using VReport.Constantes;
using LienSGBDM.Impressions;
using DesignProgress;
using TemplateObjet;
using LienSGBDM;
using System.Text.RegularExpressions;
using RepGestionSQL;

namespace Listes
{
    public partial class BListView : Control, IUpdateIU
    {
        /// <summary>
        /// Event data for a right click: the mouse position and a CancelContextMenu flag that
        /// starts false.
        /// </summary>
        public class RightClickEventArgs
        {
            public System.Drawing.Point MouseCoords = new System.Drawing.Point();
            public bool CancelContextMenu = false;
        }

        /// <summary>
        /// Event data naming the item whose tree check state changed.
        /// </summary>
        public class TreeCheckStateChangeEventArgs
        {       
            public BListViewItem ItemChanged;
        }

        /// <summary>
        /// Composite format that shows a number with group separators and two decimals; being
        /// static, it is shared by every instance.
        /// </summary>
        protected static string _FormatDecimal = "{0:n2}";
        /// <summary>
        /// Settings grouped under _SupEnteteInfo: a text, a Taille, a font, an alignment that is
        /// MiddleLeft unless set, the BColumnHeader objects attached to it, and the Lieur and
        /// Unique values.
        /// </summary>
        internal class _SupEnteteInfo
        {
            public string Text = "";
            public int Taille;
            public System.Drawing.Font SFont;
            public System.Drawing.ContentAlignment SAlign = System.Drawing.ContentAlignment.MiddleLeft;
            public List<BColumnHeader> BColumnHeaders = new List<BColumnHeader>();
            public int Lieur = 0;
            public bool Unique = false;
        }

        /// <summary>
        /// Returns at once for an empty key or when _ColonnesRecherche is empty; this test runs
        /// before the try block, so the wait cursor is not set for those calls.
        /// </summary>
        public virtual void Search(string ChampRecherche)
        {
            if (ChampRecherche.Length == 0 || _ColonnesRecherche.Count == 0) return;
            // The wait cursor goes on the form and the finally block restores the default cursor,
            // even when the search throws.
            this.FindForm().Cursor = Cursors.WaitCursor;
            try
            {
                int result = 0;
                IRecherCheDansUneColonne IIRecCol;
                // Keys not starting with '[' take the part-by-part binary search. A key starting
                // with '[' and ending with ']' takes the wildcard search; one starting with '['
                // without a closing ']' matches neither branch and selects nothing.
                if (ChampRecherche[0] != '[')
                {
                    #region Recherche Normal
                    //1) Recherche avec le caractere ':' qui represente la decomposition

                    string[] ChampRechercheSplit = ChampRecherche.Split(":".ToCharArray());
                    // _ChampRecherche grows by one part per loop, so each binary search uses the
                    // real text of the matched row's leading parts followed by the typed part. For
                    // "ab:c" the first search uses "ab"; if the row found reads "ABC:CD", the
                    // prefix becomes "ABC:" and the second search uses "ABC:c", after which the
                    // second part of the row it finds is appended.
                    string _ChampRecherche = "";
                    int u = 0;
                    foreach (string s in ChampRechercheSplit)
                    {
                        // A comparer for each key: it reads the casing of as many parts as its
                        // first key has.
                        IIRecCol = new IRecherCheDansUneColonne(this);
                        result = _Items.BinarySearch(_TypeSaisie(_ChampRecherche + s), IIRecCol);
                        // A negative result is turned back into an insertion index with -1 -
                        // result, so -4 becomes 3.
                        if (result < 0) result = -1 - result;
                        // An insertion point at the end leaves result equal to _Items.Count and
                        // stops the loop; the test after the loop then selects the last row.
                        if (result >= _Items.Count || result < 0) break;//L'element n'est plus dans l'arbre

                        string FullString = "";
                        // With a tree column the row's path is built from its own text up through
                        // each _Node parent, root first: a row "B" under "A" gives "A:B".
                        if (_TreeColumn != null)
                        {
                            BListViewItem _Train = _Items[result];
                            FullString = _Train.data[_TreeColumn.Index].formatText(_TreeColumn);
                            while (_Train._Node != null)
                            {
                                _Train = _Train._Node;
                                FullString = _Train.data[_TreeColumn.Index].formatText(_TreeColumn) + ":" + FullString;
                            }
                        }
                        else
                        {
                            // Without a tree column the formatted values of the search columns are
                            // joined with ':' in _ColonnesRecherche order; Substring(1) drops the
                            // leading colon, and the list cannot be empty here because of the
                            // early return.
                            foreach (ORecherche ORech1 in _ColonnesRecherche)
                            {
                                FullString += ":" + _Items[result].data[ORech1.ColonneRecherche.Index].formatText(ORech1.ColonneRecherche);
                            }
                            FullString = FullString.Substring(1);
                        }

                        string[] StrSplit = FullString.Split(":".ToCharArray());
                        // A row with fewer parts than the current position adds nothing for that
                        // part, so the prefix can end up shorter than the typed key.
                        if (StrSplit.Length > u)
                            _ChampRecherche += StrSplit[u] + ":";
                        u++;
                    }
                    // The split is capped at the number of typed parts so the last slot keeps any
                    // remainder, and that slot is then replaced by the last part as typed. In the
                    // example, "ABC:CD:" splits into "ABC" and "CD:", the last becomes "c", and
                    // ChampRecherche ends up "ABC:C". When the loop stopped early and fewer slots
                    // exist, no replacement is made.
                    string[] _ChampR = _ChampRecherche.Split(":".ToCharArray(), ChampRechercheSplit.Length);
                    if (ChampRechercheSplit.Length <= _ChampR.Length) _ChampR[ChampRechercheSplit.Length - 1] = ChampRechercheSplit[ChampRechercheSplit.Length - 1];
                    _ChampRecherche = "";
                    foreach (string __ChampR in _ChampR) _ChampRecherche += ":" + __ChampR;
                    this.ChampRecherche = _ChampRecherche.Substring(1).ToUpper();
                    // On an empty list the loop always stops with result 0, so this branch selects
                    // -1.
                    if (result >= _Items.Count)
                    {
                        result = _Items.Count - 1;
                        if (_Selected != result) Selected = result;
                    }
                    else if (result >= 0 && result < Items.Count)
                    {
                        // A binary search can land on any of several equal rows; without a tree
                        // column this steps back while the row above has the same joined
                        // search-column text, so the first of the equal rows is chosen.
                        if (TreeColumn == null)
                        {
                            string _Element = "";
                            foreach (ORecherche ORech1 in _ColonnesRecherche)
                            {
                                _Element += ":" + _Items[result].data[ORech1.ColonneRecherche.Index].formatText(ORech1.ColonneRecherche);
                            }
                            while (result > 0)
                            {
                                string _Element1 = "";
                                foreach (ORecherche ORech1 in _ColonnesRecherche)
                                {
                                    _Element1 += ":" + _Items[result - 1].data[ORech1.ColonneRecherche.Index].formatText(ORech1.ColonneRecherche);
                                }
                                if (_Element1 != _Element) break;
                                result--;
                            }
                        }
                        // The row is stored in _TSelected instead of being assigned to Selected,
                        // and timer2 is switched off and on again to restart it.
                        if (_Selected != result)
                        {
                            _TSelected = result;
                            timer2.Enabled = false;
                            timer2.Enabled=true;
                        }
                    }
                    #endregion
                }
                else if (ChampRecherche[ChampRecherche.Length - 1] == ']') /* Recherche avec magique */
                {
                    #region Recherche Magique
                    // Trim strips every leading and trailing '[' and ']', so "[[a*]]" becomes
                    // "a*".
                    ChampRecherche = ChampRecherche.Trim(new char[] { '[', ']' });

                    string[] ChampRechercheSplit = ChampRecherche.Split(":".ToCharArray());
                    string _ChampRecherche = "";
                    foreach (string s in ChampRechercheSplit)
                    {
                        _ChampRecherche = _ChampRecherche + ":" + s;
                    }
                    // The parts are joined back with ':' and anchored, and only ? and * are
                    // rewritten, each to a capture group: "a?c*" becomes "^a(.)c(.*)$". Every
                    // other character reaches the regex as typed.
                    _ChampRecherche = "^" + _ChampRecherche.Substring(1) + "$";
                    _ChampRecherche = _ChampRecherche.Replace("?", "(.)");
                    _ChampRecherche = _ChampRecherche.Replace("*", "(.*)");
                    // An invalid pattern makes the Regex constructor throw, and the search ends in
                    // the catch block with nothing selected.
                    Regex motif = new Regex(_ChampRecherche, RegexOptions.IgnoreCase);
                    // AlInvalid is set when an earlier multi-selection was cleared, so EvMultiSelectChange still
                    // fires even if nothing matches now.
                    bool AlInvalid = false;
                    if (_ListeMultiSelect.Count > 0)
                    {
                        _ListeMultiSelect.Clear();
                        AlInvalid = true;
                    }
                    for (int i = 0; i < _Items.Count; i++)
                    {
                        BListViewItem VItems = _Items[i];
                        string FullString = "";
                        if (TreeColumn != null)
                        {
                            FullString = VItems.data[TreeColumn.Index].formatText(TreeColumn);
                            while (VItems._Node != null)
                            {
                                VItems = VItems._Node;
                                FullString = VItems.data[TreeColumn.Index].formatText(TreeColumn) + ":" + FullString;
                            }
                        }
                        else
                        {
                            foreach (ORecherche ORech1 in _ColonnesRecherche)
                            {
                                FullString += ":" + _Items[i].data[ORech1.ColonneRecherche.Index].formatText(ORech1.ColonneRecherche);
                            }
                            FullString = FullString.Substring(1);
                        }
                        // The row text is upper-cased and the regex ignores case, so letter case
                        // does not matter. A zero-length match, such as "*" against an empty row
                        // text, is not counted.
                        Match m = motif.Match(FullString.ToUpper());
                        if (m.Length > 0)
                        {
                            _ListeMultiSelect.Add(_Items[i]);
                            AlInvalid = true;
                        }
                    }
                    if (AlInvalid)
                    {
                        if (evMultiSelectChange != null)
                        {
                            evMultiSelectChange(this, System.EventArgs.Empty);
                        }
                    }
                    // With no match the first row is selected.
                    if (_ListeMultiSelect.Count == 0)
                    {
                        Selected = 0;
                    }
                    else
                    {
                        // In multi-select mode the matches stay in _ListeMultiSelect and the field
                        // _Selected is set to the first match directly, bypassing the Selected
                        // property, before scrolling to it and repainting. Otherwise only the
                        // first match is selected through Selected and the match list is emptied.
                        if (_MultiSelect)
                        {
                            _Selected = _Items.IndexOf(_ListeMultiSelect[0]);
                            EnsureVisible(_Selected);
                            Invalidate();
                        }
                        else
                        {
                            Selected = Items.IndexOf(_ListeMultiSelect[0]);
                            _ListeMultiSelect.Clear();
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Any exception in either search is logged and not rethrown; the finally block
                // still restores the cursor.
                logger.RensarenLogs.logs.AddError(e);
            }
            finally
            {
                this.FindForm().Cursor = Cursors.Default;
            }
        }

        public partial class IRecherCheDansUneColonne : System.Collections.IComparer
        {
            /// <summary>
            /// Set once by the constructor from the BListView that Search passes in; Search builds
            /// a new comparer for each part of the key.
            /// </summary>
            BListView liste;
            System.Collections.Generic.List<OInfoRecherche> ListInfo = new List<OInfoRecherche>();

            public IRecherCheDansUneColonne(BListView Liste)
            {
                liste = Liste;
            }
        }

        /// <summary>
        /// True only when _Selected indexes an existing row: -1, or any value equal to or above
        /// Items.Count, gives false.
        /// </summary>
        public bool SelectValide()
        {
            if (_Selected >= 0 && _Selected < Items.Count) return true;
            else return false;
        }

        /// <summary>
        /// Replaces the item collection under _ItemMutex without purging the previous one: editing
        /// is stopped, the new collection is bound to this view, scrolling returns to the top and
        /// an out-of-range selection is pulled back to the last row, which is -1 for an empty
        /// collection. The mutex is released in finally even when a step throws.
        /// </summary>
        public void SetItemSansPurge(BListViewItemCollection value)
        {
            _ItemMutex.WaitOne();
            try
            {
                this.CaseEditActivate = false;
                this._ControlSaisies.SetVisibleFalse();
                BListViewItemCollection _Childrens = _Items;
                _Items = value;
                // The field is cleared to -1 and later assigned back through the ColSelect
                // property, so the property receives a value that differs from the one the field
                // holds.
                int _OldColSelect =  _ColSelect;
                _ColSelect = -1;
                _Items.ListView = this;
                _ControlCheckTree(value);
                _PremierVisible = 0;
                if (_Selected > _Items.Count - 1)
                {
                    this.Selected = _Items.Count - 1;
                }
                this.ColSelect = _OldColSelect;
                this.Invalidate();
                // The old collection's _ListParent link is cleared only after the new one is in
                // place.
                _Childrens._ListParent = null;
            }
            finally
            {
                _ItemMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Sets _ForceLoadEdit, then, when both the selected row and column are in range, loads the
        /// editor registered for the column's _TypeSaisie with the row, the column position and the
        /// cell's raw donnee. The cell is read at the column's Index, which can differ from its
        /// position in Columns.
        /// </summary>
        internal void _LectureSaisie()
        {
            this._ForceLoadEdit = true;
            if (this._Selected >= 0 && this._Selected < this.Items.Count && this._ColSelect >= 0 && this._ColSelect < this.Columns.Count)
            {
                _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Ligne = _Selected;
                _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Colonne = _ColSelect;
                _ControlSaisies[_Columns[_ColSelect]._TypeSaisie].Donnee = _Items[_Selected].data[_Columns[_ColSelect].Index].donnee;
            }
        }

        /// <summary>
        /// Height above the rows: 0 when the header is hidden, even if the super header is visible;
        /// otherwise _TailleHeader, plus _TailleSupHeader when the super header shows, so 20 and 18
        /// give 38.
        /// </summary>
        internal int _TailleEntete()
        {
            int titre = 0;
            if (_HeaderVisible)
            {
                titre = _TailleHeader;
                if (_SupHeaderVisible)
                {
                    titre += _TailleSupHeader;
                }
            }
            return titre;
        }

        /// <summary>
        /// Each overload returns "0" here. GetReportData calls the item overload and sends true to
        /// the hidden {QUARANTAINE} report column for any other value, which strikes out that row's
        /// cells in the report.
        /// </summary>
        public virtual string ChampDeQuarantaine()
        {
            return "0";
        }

        public virtual string ChampDeQuarantaine(int Index)
        {
            return "0";
        }

        public virtual string ChampDeQuarantaine(BListViewItem Item)
        {
            return "0";
        }

        private void vAutoResize_Click(object sender, EventArgs e)
        {
            // The grid stays disabled while columns are measured in the background. autoResize_TraitmentComplete re-enables
            // it when the work completes.
            this.Enabled = false;
            Traitment _TraitAutoRes = new Traitment(LoadResources.LoadPack.Translate("Redimensionnement des colonnes"));
            _TraitAutoRes.QuietTime = 1000;
            _TraitAutoRes.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // Text is measured with a Graphics created from this control and disposed once
                // every column is done; the measurements and the width updates are run through
                // Invoke on the control's thread.
                using (Graphics g = this.CreateGraphics())
                {
                    int i;
                    for (int indCol = 0; indCol < this.Columns.Count; indCol++)
                    {
                        // Hidden columns and zero-width columns keep their size.
                        if (!this.Columns[indCol].NonVisible && this.Columns[indCol].Width > 0)
                        {
                            bool _Tree = false;
                            // The starting width is the header text width rounded up, less the
                            // right margin when one is set, plus the header image width when an
                            // image is assigned.
                            int maxCol = (int)Math.Ceiling(g.MeasureString(this.Columns[indCol].Text, this.Columns[indCol].Font).Width);
                            if (_TreeColumn == (BColumnHeader)this.Columns[indCol])
                            {
                                _Tree = true;
                            }
                            if (this.Columns[indCol].MargeColumn.Right != 0)
                            {
                                maxCol -= this.Columns[indCol].MargeColumn.Right;
                            }
                            if (this.Columns[indCol].ImageIndex != -1 && this.Columns[indCol].ImageList != null)
                            {
                                maxCol += this.Columns[indCol].ImageList.Images[this.Columns[indCol].ImageIndex].Width;
                            }
                            Font[] _UseFont = null;
                            bool _UseBoldFont = false;
                            // When this column is the first search column, a bold copy of each
                            // StyleCase font is made in StyleCase order, so it can be indexed by a
                            // cell's Apparence.
                            if (this.ColonnesRecherche.Count > 0 && this.ColonnesRecherche[0].ColonneRecherche == this._Columns[indCol])
                            {
                                _UseBoldFont = true;
                                _UseFont = new Font[StyleCase.Count];
                                i = 0;
                                foreach (BStyle Style in StyleCase)
                                {
                                    _UseFont[i++] = new Font(Style.Font, Style.Font.Style | FontStyle.Bold);
                                }
                            }
                            foreach (BListViewItem item in this.Items)
                            {
                                int width;
                                int _MaxLongeur = 0;
                                // Rows whose data array does not reach the column's Index are
                                // skipped.
                                if (item.data.Length > this.Columns[indCol].Index)
                                {
                                    ThreadStart _StartIcone = null;
                                    ThreadStart _StartPasIcone = null;
                                    Font _Font = null;
                                    string s = item.data[this.Columns[indCol].Index].formatText(this.Columns[indCol]);
                                    width = 0;
                                    // A cell whose Apparence names an existing style is measured
                                    // with that style's font; a style with an image adds
                                    // item.Height for the icon, and two TailleEspace margins are
                                    // added. Example: 80 pixels of text, an image, a height of 16
                                    // and TailleEspace 3 give 102.
                                    if (item.data[indCol].Apparence <= StyleCase.Count - 1)
                                    {
                                        BStyle _BStyle = StyleCase[item.data[indCol].Apparence];
                                        _Font = _BStyle.Font;
                                        if (_StartIcone == null)
                                        {
                                            _StartIcone = delegate()
                                            {
                                                _MaxLongeur = (int)g.MeasureString(s, _Font).Width;
                                            };
                                        }
                                        this.Invoke(_StartIcone);
                                        if (_BStyle.ImageIndex != -1)
                                        {
                                            width += item.Height + _MaxLongeur;
                                        }
                                        else
                                        {
                                            width += _MaxLongeur;
                                        }
                                        width += TailleEspace * 2;
                                        if (_UseBoldFont)
                                        {
                                            _Font = _UseFont[item.data[indCol].Apparence];
                                        }
                                    }
                                    else
                                    {
                                        _Font = this.Font;
                                        if (_StartPasIcone == null)
                                        {
                                            _StartPasIcone = delegate()
                                            {
                                                _MaxLongeur = (int)g.MeasureString(s, _Font).Width;
                                            };
                                        }
                                        this.Invoke(_StartPasIcone);
                                    }
                                    // In the tree column each absolute level adds item.Height + 2
                                    // for indentation: level 2 with a height of 16 adds 36.
                                    if (_Tree)
                                    {
                                        width += item.NiveauAbs * (item.Height + 2);
                                    }
                                    // Only the widest value seen so far, header included, is kept.
                                    if (width > maxCol)
                                    {
                                        maxCol = width;
                                    }
                                }
                            }
                            _UseFont = null;
                            // The width is applied column by column, as soon as that column is
                            // measured.
                            this.Invoke(new ThreadStart(delegate()
                            {
                                this.Columns[indCol].Width = maxCol;
                            }));
                        }
                    }
                }
            };
            _TraitAutoRes.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(autoResize_TraitmentComplete); 
            _TraitAutoRes.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Returns true when there are no columns. While a cell is being edited and no validation
        /// is already running, a visible editor whose ValidetedEdit call returns true leaves
        /// editing on and returns false. Otherwise editing is turned off, focus returns to the grid
        /// if the editor had it, the editor is hidden, the grid repaints, the next edit reloads,
        /// and true is returned. With no cell being edited it returns false.
        /// </summary>
        public bool AnnuleSaisie()
        {
            if (Columns == null)
            {
                return true;
            }
            if (this.CaseEditActivate)
            {
                bool hasFocus = false;
                ControlSaisie cSaisie = this.GetControlSaisie();
                if (cSaisie != null)
                {
                    hasFocus = cSaisie.Focused;
                }
                bool _ControlSaisieState = this.ControlSaisies.Visible;
                if (!_ValidationEncours)
                    if (_ControlSaisieState && ValidetedEdit(EventArgsEdit.SensValidation.Aucun)) return false;
                this.CaseEditActivate = false;
                if (hasFocus)
                {
                    this.Focus();
                }
                this._ControlSaisies.SetVisibleFalse();
                this.Refresh();
                this._ForceLoadEdit = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base version returns no filters, so ConstructReport shows the report as unfiltered;
        /// overrides receive the report's Traitment.
        /// </summary>
        protected virtual FilterShowData[] GetTextualsFilters(Traitment ReportComputeTraitment)
        {
            return new FilterShowData[0];
        }

        /// <summary>
        /// The DataSet is built on the calling thread before the Traitment starts; only rendering
        /// runs in the Traitment, with the DataSet passed through ContextData.
        /// </summary>
        public void PrintPreview()
        {
            DataSet _ReportData = this.ConstructReport(); 
            Traitment _TraitConReport = new Traitment();
            _TraitConReport.Title = LoadResources.LoadPack.Translate("Création de l'impression");
            _TraitConReport.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(print_creation_TraitmentComplete);
            _TraitConReport.TraitmentProc += new Traitment.TraitmentEventHandler(print_creation_TraitmentProc);
            _TraitConReport.ContextData = _ReportData;
            _TraitConReport.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Renders the DataSet from ContextData into a PrintableFormater and hands the formatter to
        /// the completion handler through ContextReturnData.
        /// </summary>
        private void print_creation_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            VReport.Formaters.PrintableFormater _Formater = new VReport.Formaters.PrintableFormater();
            _Formater.Render((VReport.ReportDatas.DataSet)Source.ContextData);
            Source.ContextReturnData = _Formater;
        }

        /// <summary>
        /// Opens the preview only when rendering ended without error; on error nothing is shown and
        /// ExceptionHandled is left as it came.
        /// </summary>
        private void print_creation_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Fin du traitement de création de l'affichage d'impression.
                VReport.ReportDatas.DataSet _ReportDataSet = (VReport.ReportDatas.DataSet)Source.ContextData;
                VPreviewWindow.CreatePreviewBox((PrintableFormater)Source.ContextReturnData);
            }
        }

        /// <summary>
        /// Builds one report row: slot 0 is the line number, slot 1 is true when
        /// ChampDeQuarantaine(Item) is not "0", then one slot per column with Width &gt; 0 in
        /// _Columns order, the same filter and order ConstructReport uses for its column
        /// descriptions. NbColumns counts the quarantine column plus the visible columns, so three
        /// visible columns give NbColumns 4 and an array of five.
        /// </summary>
        private object[] GetReportData(BListViewItem Item, int NbColumns, int Ligne)
        {
            object[] Ret = new object[NbColumns + 1];
            int pos = 0;
            Ret[pos++] = Ligne;
            Ret[pos++] = ChampDeQuarantaine(Item) != "0";
            foreach (BColumnHeader Col in _Columns)
            {
                if (Col.Width > 0)
                {
                    BListViewModule Champ = Item.data[Col.Index];
                    // Booleans pass the raw value, dates and times go as formatted text, numeric
                    // kinds as decimal (null when the value is null or a string), and every other
                    // kind as formatted text.
                    switch (Col._FormatChamp)
                    {
                        case ColumnCasing.Boolean:
                            Ret[pos] = Champ.donnee;
                            break;
                        case ColumnCasing.Date:
                        case ColumnCasing.DateTime:
                        case ColumnCasing.LocalizedDateTime:
                        case ColumnCasing.Heure:
                        case ColumnCasing.DateSiFuture:
                            Ret[pos] = Champ.formatText(Col);
                            break;
                        case ColumnCasing.Numeric:
                        case ColumnCasing.Entier:
                        case ColumnCasing.Monetaire:
                        case ColumnCasing.Pourcentage:
                        case ColumnCasing.Numeric0:
                        case ColumnCasing.Entier0:
                            if (Champ.donnee == null || Champ.donnee is string)
                                Ret[pos] = null;
                            else
                                Ret[pos] = Convert.ToDecimal(Champ.donnee);
                            break;
                        case ColumnCasing.Lower:
                        default:
                            if (Col != _TreeColumn)
                            {
                                Ret[pos] = Champ.formatText(Col);
                            }
                            else
                            {
                                // The tree column is indented by four spaces per level beyond the
                                // first: NiveauAbs 3 gives eight spaces.
                                string espace = "";
                                Ret[pos] = espace.PadLeft(4*(Item.NiveauAbs-1))+Champ.formatText(Col);
                            }
                            break;
                    }
                    pos++;
                }
            }
            return Ret;
        }

        /// <summary>
        /// Returns null in design mode. Otherwise it names the report, sets its filters and
        /// options, and describes a line-number level, a hidden {QUARANTAINE} column and one column
        /// per visible grid column. It then adds the optional total row followed by every item and
        /// linearizes the result.
        /// </summary>
        public DataSet ConstructReport()
        {
            if (Parametre.Params.DesignMode)
                return null;
            
            Traitment _Traitement = new Traitment();
            VReport.VReport _Report = new VReport.VReport(Parametre.CurrentUser.Params);
            LocalizableString _Name = new LocalizableString();
            string _NameTexte = this.Text;
            // The control's Text is the title unless it is empty, equals the control's Name, or
            // starts with "browse" or "blistview" in any case; then the form title is used,
            // followed by the tab or group title when the parent is one of the listed containers.
            if (_NameTexte == "" || _NameTexte == this.Name || _NameTexte.ToLower().StartsWith("browse")
                || _NameTexte.ToLower().StartsWith("blistview"))
            {
                _NameTexte = this.FindForm().Text;
                if (this.Parent is ObnoTor.FormFlottante.TabForm)
                {
                    _NameTexte+=" : "+((ObnoTor.FormFlottante.TabForm)this.Parent).Titre;
                }
                else if (this.Parent is MelnoBex.VTabPage || this.Parent is MelnoBex.VGroupBox || this.Parent is System.Windows.Forms.TabPage)
                {
                    _NameTexte += " : " + this.Parent.Text;
                }

            }
            _Name[LoadPack.CurrentCulture] = _NameTexte;
            _Report.SetName(_Name);
            FilterShowData[] _PreFilters = this.GetTextualsFilters(_Traitement);
            _Report.ClearShowedFilters();
            if (_PreFilters.Length > 0)
            {
                _Report.AddShowedFilter(_PreFilters);
            }
            else
                _Report.AddShowedFilter(FilterShowData.NoFilter(LoadPack.CurrentCulture));
            // Filter changes are allowed unless the user's VReport_Filters setting is false; if
            // reading that setting throws, the exception is swallowed and filter changes stay
            // allowed.
            _Report.Options |= ReportOptions.CanChangeFilters;
            try
            {
                if (!Parametre.CurrentUser.GetBool("VReport_Filters"))
                {
                    _Report.Options &= ~ReportOptions.CanChangeFilters;
                }
            }
            catch { }
            _Report.Options &= ~ReportOptions.IsDragable;
            // The report cannot be dragged, but its sort and aggregates can be changed.
            _Report.Options |= ReportOptions.CanUpdateSort | ReportOptions.CanAddSortOrAgregat | ReportOptions.CanIndependentAgregat;
            #region Paramètres des Colonnes Autonomes
            LevelParameter _NumLgParam = new LevelParameter();
            _NumLgParam.Name[LoadPack.CurrentCulture] = LoadPack.Translate("Numéro de ligne");
            _NumLgParam.Title[LoadPack.CurrentCulture] = LoadPack.Translate("No. Lg.");
            _NumLgParam.Type = ElementFieldType.Quantity;
            _Report.LevelsDesc.Add(_NumLgParam);
            // This hidden Boolean column receives slot 1 of every row; each visible column below
            // compares its value with "true" to strike out quarantined rows.
            ColumnParameter _QuarantaineChamp = new ColumnParameter();
            _QuarantaineChamp.Visible = false;
            _QuarantaineChamp.UID = "{QUARANTAINE}";
            _QuarantaineChamp.Title[LoadPack.CurrentCulture] = LoadPack.Translate("Eff.");
            _QuarantaineChamp.Name[LoadPack.CurrentCulture] = LoadPack.Translate("Elément en quarantaine");
            _QuarantaineChamp.CreateNoFormulaColumns(ElementFieldType.Bool, VReportAgregatMode.Invariant);
            _Report.ColumnsDesc.Add(_QuarantaineChamp);
            #endregion
            // Starts at 1 for the quarantine column; each visible column adds one, giving the slot
            // count GetReportData expects.
            int NbColumns = 1;

            foreach (BColumnHeader Col in _Columns)
            {
                if (Col.Width > 0)
                {
                    ElementFieldType _DestinationFieldType;
                    // Date and time kinds map to text because GetReportData sends them already
                    // formatted.
                    switch (Col._FormatChamp)
                    {
                        case ColumnCasing.Boolean:
                            _DestinationFieldType = ElementFieldType.Bool;
                            break;
                        case ColumnCasing.Date:
                        case ColumnCasing.DateTime:
                        case ColumnCasing.LocalizedDateTime:
                        case ColumnCasing.Heure:
                        case ColumnCasing.DateSiFuture:
                            _DestinationFieldType = ElementFieldType.Texte;
                            break;
                        case ColumnCasing.Entier:
                        case ColumnCasing.Entier0:
                            _DestinationFieldType = ElementFieldType.Quantity;
                            break;
                        case ColumnCasing.Numeric:
                        case ColumnCasing.Numeric0:
                            _DestinationFieldType = ElementFieldType.Multiplic;
                            break;
                        case ColumnCasing.Monetaire:
                            _DestinationFieldType = ElementFieldType.Money;
                            break;
                        case ColumnCasing.Pourcentage:
                            _DestinationFieldType = ElementFieldType.Percentage;
                            break;
                        case ColumnCasing.Lower:
                        default:
                            _DestinationFieldType = ElementFieldType.Texte;
                            break;
                    }
                    ColumnParameter _Column = new ColumnParameter();
                    _Column.Title[LoadPack.CurrentCulture] = Col.Text;
                    _Column.Name[LoadPack.CurrentCulture] = Col.Text;
                    _Column.CreateNoFormulaColumns(_DestinationFieldType, VReportAgregatMode.Invariant);
                    _Column.StyleOnCondition.TextStyle = System.Drawing.FontStyle.Strikeout;
                    _Column.StyleCondition.IsActive = true;
                    _Column.StyleCondition.Operand1 = _QuarantaineChamp.UID;
                    _Column.StyleCondition.Operand2 = "true";
                    _Column.StyleCondition.Operator = ConditionOperator.Equality;
                    _Report.ColumnsDesc.Add(_Column);
                    NbColumns++;
                }
            }
            DataSet _DataSet = new DataSet(_Traitement, LienSGBDM.SGBDM.ListeConnexions, _Report, LoadResources.LoadPack.CurrentCulture);
            int ligne = 0;
            // When a total line is shown, donneeTotal becomes the first row with line number 0, so
            // items are numbered from 1; otherwise items start at 0.
            if (_LigneTotal)
            {
                object[] _Data = GetReportData(donneeTotal, NbColumns, ligne++);
                if (_Data.Length > 1 && _Data[1] is string && (string)_Data[1]=="")
                {
                    _Data[1] = LoadResources.LoadPack.Translate("TOTAL");
                }
                _DataSet.AddData(_Data);
            }
            foreach (BListViewItem Item in _Items)
            {
                _DataSet.AddData(GetReportData(Item, NbColumns, ligne++));
            }
            // Linearize is called once, after all rows are added and before the DataSet is
            // returned.
            _DataSet.Linearize(_Traitement);
            return _DataSet;
        }

        /// <summary>
        /// Both lists are cleared under _MutexMulti. EvMultiSelectCheckChange and EvMultiSelectChange fire only for a list that was not
        /// already empty.
        /// </summary>
        public void AnnuleMultiSelect()
        {
            _MutexMulti.WaitOne();
            try
            {
                if (this._ListCheck.Count > 0)
                {
                    _ListCheck.Clear();
                    if (this.evMultiSelectCheckChange != null)
                    {
                        this.evMultiSelectCheckChange(this, System.EventArgs.Empty);
                    }
                }
                if (this._ListeMultiSelect.Count > 0)
                {
                    _ListeMultiSelect.Clear();
                    if (this.evMultiSelectChange != null)
                    {
                        this.evMultiSelectChange(this, System.EventArgs.Empty);
                    }
                }
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            // The repaint is requested after the mutex is released and happens even when both
            // lists were already empty.
            this.Invalidate();
        }

        /// <summary>
        /// Checking the box adds every row's key to _ListCheck with the value false, skipping keys
        /// already there so a duplicate key is stored once; the event fires only if a key was
        /// added. Unchecking clears the list and fires the event only if it held something.
        /// </summary>
        private void vCheckBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            _MutexMulti.WaitOne();
            try
            {
                if (vCheckBoxAll.Checked)
                {
                    bool ajoute = false;
                    foreach (BListViewItem Ele in Items)
                    {
                        if (!_ListCheck.ContainsKey(Ele.data[Columns.Count].donnee))
                        {
                            this._ListCheck.Add(Ele.data[Columns.Count].donnee, false);
                            ajoute = true;
                        }
                    }
                    if (this.evMultiSelectCheckChange != null && ajoute)
                    {
                        this.evMultiSelectCheckChange(this, System.EventArgs.Empty);
                    }
                }
                else
                {
                    if (this._ListCheck.Count > 0)
                    {
                        _ListCheck.Clear();
                        if (this.evMultiSelectCheckChange != null)
                        {
                            this.evMultiSelectCheckChange(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            this.Invalidate();
        }

        /// <summary>
        /// With a single column, that column fills the control less 5 pixels, and less
        /// HauteurScrollBarV when the vertical bar shows: a width of 300 with a 17-pixel bar gives
        /// 278.
        /// </summary>
        private void BrowseDynamique_Resize(object sender, EventArgs e)
        {
            if (Columns.Count == 1)
            {
                int width = 0;
                if (IsVScrollVisible())
                    width = this.Width - 5 - this.HauteurScrollBarV;
                else
                    width = this.Width - 5;
                this.Columns[0].Width = width;
            }
        }

        /// <summary>
        /// Returns the multi-selection list itself, not a copy, when it holds rows; otherwise a new
        /// list with the selected row, or an empty list when the selection is out of range.
        /// </summary>
        internal List<BListViewItem> SelectedLines()
        {
            if (_ListeMultiSelect.Count > 0)
            {
                return _ListeMultiSelect;
            }
            List<BListViewItem> Liste = new List<BListViewItem>();
            if (this.SelectValide())
            {
                Liste.Add(Items[_Selected]);
            }
            return Liste;
        }

        /// <summary>
        /// Checked rows come first: the rows in display order whose key is in _ListCheck are
        /// returned, each key once. Otherwise the multi-selection is returned with the current row
        /// added to it; when there is no multi-selection or no current row, a new list holding the
        /// current row, if any, is returned.
        /// </summary>
        public List<BListViewItem> GetMultiSelect()
        {
            List<BListViewItem> ListRet;
            _MutexMulti.WaitOne();
            try
            {
                if (_ListCheck.Count > 0)
                {
                    Dictionary<object, bool> NewCheck = new Dictionary<object, bool>();
                    List<BListViewItem> _ListRet = new List<BListViewItem>();
                    foreach (BListViewItem _Item in Items)
                    {
                        if (_ListCheck.ContainsKey(_Item.data[Columns.Count].donnee) && !NewCheck.ContainsKey(_Item.data[Columns.Count].donnee))
                        {
                            _ListRet.Add(_Item);
                            NewCheck.Add(_Item.data[Columns.Count].donnee, true);
                        }
                    }
                    // _ListCheck is replaced by the keys actually found, so keys of rows no longer
                    // in Items are dropped and each kept key now maps to true; if none were found
                    // the check list ends up empty and the code falls through to the selection.
                    _ListCheck = NewCheck;
                    if (_ListRet.Count > 0)
                    {
                        return _ListRet;
                    }
                }
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
            BListViewItem Item = this.SelectedItem;
            // This part runs after the mutex has been released.
            if (_ListeMultiSelect.Count == 0 || Item == null)
            {
                ListRet = new List<BListViewItem>();
                if (Item != null)
                {
                    ListRet.Add(SelectedItem);
                }
                return ListRet;
            }
            // The current row is added to the multi-selection if missing, which raises
            // EvMultiSelectChange, and the list itself is returned.
            if (_ListeMultiSelect.IndexOf(Item) < 0)
            {
                _ListeMultiSelect.Add(Item);
                if (evMultiSelectChange != null)
                {
                    evMultiSelectChange(this, System.EventArgs.Empty);
                }
            }
            return _ListeMultiSelect;
        }

        /// <summary>
        /// Removes one row's key from the checks and the row from the multi-selection under
        /// _MutexMulti; each list that changes raises its own event, so a row in both raises two.
        /// </summary>
        public void SetAnnuleMultiSelect(BListViewItem Item)
        {
            _MutexMulti.WaitOne();
            try
            {
                if (_ListCheck.ContainsKey(Item.data[Columns.Count].donnee))
                {
                    _ListCheck.Remove(Item.data[Columns.Count].donnee);
                    if (evMultiSelectCheckChange != null)
                    {
                        evMultiSelectCheckChange(this, System.EventArgs.Empty);
                    }
                }
                if (_ListeMultiSelect.IndexOf(Item) >= 0)
                {
                    _ListeMultiSelect.Remove(Item);
                    if (evMultiSelectChange != null)
                    {
                        evMultiSelectChange(this, System.EventArgs.Empty);
                    }
                }
            }
            finally
            {
                _MutexMulti.ReleaseMutex();
            }
        }

        /// <summary>
        /// Lets other code fire the change events with this control as sender; nothing is sent when
        /// no handler is attached.
        /// </summary>
        public void OnEvMultiSelectCheckChange()
        {
            if (evMultiSelectCheckChange != null)
            {
                evMultiSelectCheckChange(this, System.EventArgs.Empty);
            }
        }

        public void OnEvCheckBoxChange(EventArgsCheckBox e)
        {
            if (this.evCheckBoxChange != null)
            {
                this.evCheckBoxChange(this, e);
            }
        }

        public void OnEvMultiSelectChange()
        {
            if (evMultiSelectChange != null)
            {
                evMultiSelectChange(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Re-raises the panel's check box events with this control as sender, passing the same
        /// event data.
        /// </summary>
        private void bPanel_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            if (this.evCheckBoxChange != null)
            {
                this.evCheckBoxChange(this, e);
            }
        }

        private void bPanel_EvTreeCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            if (this.evTreeCheckBoxChange != null)
            {
                this.evTreeCheckBoxChange(this, e);
            }
        }

        /// <summary>
        /// Re-enables the grid once auto-resizing ends, whether or not it failed; ExceptionHandled
        /// is not changed.
        /// </summary>
        private void autoResize_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            Enabled = true;
        }
    }
}
