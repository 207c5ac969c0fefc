/*
 * Supplies BListView's static helpers that turn numbers, money, percentages and dates into
 * culture-formatted display text or back into numbers. It also holds instance methods for tree
 * expansion, bulk check-box changes, refilling and re-sorting the rows, cell editing, horizontal
 * scrolling to a column, multi-selection and the column show/hide menu. Most formatters read
 * LoadPack.CurrentCulture and return an empty string for zero, null or unsupported values, while
 * ReturnMonetaire(double), the variants ending in 0 and the Convert methods keep zero. Rows live
 * in the _Items collection, and selection is tracked both by index (_Selected, or the Selected
 * property) and, across a sort, by the item object itself. _TypeSaisie turns a colon-separated
 * search key into typed values matched to the search columns.
 */
namespace Listes
{
    using logger;
    using LoadResources;
    using Parametre;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using TemplateObjet;
    using TemplateObjet.API;
    using MelnoBex;

    public partial class BListView : Control, IUpdateIU
    {
        /// <summary>
        /// Maps the boxed value to a double by exact runtime type; TPourcent and TMonnaie give
        /// their donnee field. Null, DBNull and any type not listed, such as a float or a string,
        /// stay at 0.0, and zero yields an empty string so blank cells show nothing. The currency
        /// digits come from the user's TailleDecimal setting, not the culture: with TailleDecimal
        /// 3, 12.5 shows as 12.500 with the culture's currency symbol and placement.
        /// </summary>
        public static string ReturnMonetaire(object o)
        {
            double D = 0.0;
            if (o is double)
            {
                D = (double) o;
            }
            else if (o is decimal)
            {
                D = Convert.ToDouble((decimal) o);
            }
            else if (o is TPourcent)
            {
                D = (o as TPourcent).donnee;
            }
            else if (o is TMonnaie)
            {
                D = (o as TMonnaie).donnee;
            }
            else if (o is long)
            {
                D = Convert.ToDouble((long) o);
            }
            else if (o is int)
            {
                D = Convert.ToDouble((int) o);
            }
            else if (o is short)
            {
                D = Convert.ToDouble((short) o);
            }
            else if (o is byte)
            {
                D = Convert.ToDouble((byte) o);
            }
            else if (o is DBNull)
            {
                D = 0.0;
            }
            // The culture's NumberFormatInfo is cloned so the digit count is changed on a private
            // copy; the shared culture object keeps its own setting and a read-only instance is
            // never written to.
            System.Globalization.NumberFormatInfo format = (System.Globalization.NumberFormatInfo) LoadPack.CurrentCulture.NumberFormat.Clone();
            format.CurrencyDecimalDigits = CurrentUser.Params.Comportement.TailleDecimal;
            if (D != 0.0)
            {
                return string.Format(format, "{0:C}", new object[] { D }).Trim();
            }
            // Reached for zero, so a true zero amount and a missing one look the same.
            return "";
        }

        /// <summary>
        /// Unlike the object overload, zero is formatted too, giving the culture's zero amount with
        /// TailleDecimal digits; negative amounts follow the culture's negative currency pattern.
        /// </summary>
        public static string ReturnMonetaire(double d)
        {
            System.Globalization.NumberFormatInfo format = (System.Globalization.NumberFormatInfo) LoadPack.CurrentCulture.NumberFormat.Clone();
            format.CurrencyDecimalDigits = CurrentUser.Params.Comportement.TailleDecimal;
            return string.Format(format, "{0:C}", new object[] { d }).Trim();
        }

        /// <summary>
        /// Dates whose year is below 0x3e8 are treated as unset and shown blank, which covers
        /// DateTime.MinValue (year 1). Other dates use the culture's short date pattern ("d"), so
        /// no time of day appears.
        /// </summary>
        public static string ReturnDate(DateTime d)
        {
            if (d.Year < 0x3e8)
            {
                return "";
            }
            return string.Format(LoadPack.CurrentCulture, "{0:d}", new object[] { d }).Trim();
        }

        /// <summary>
        /// Anything other than a boxed DateTime, including null and DBNull, gives an empty string;
        /// the year rule and the format match the DateTime overload.
        /// </summary>
        public static string ReturnDate(object o)
        {
            if (o is DateTime)
            {
                if (((DateTime) o).Year < 0x3e8)
                {
                    return "";
                }
                return string.Format(LoadPack.CurrentCulture, "{0:d}", new object[] { (DateTime) o }).Trim();
            }
            return "";
        }

        /// <summary>
        /// The "n0" format adds the culture's group separators and no decimals, so 1234567 shows as
        /// 1,234,567 under an English culture; zero shows blank.
        /// </summary>
        public static string ReturnEntier(int i32)
        {
            if (i32 != 0)
            {
                return string.Format(LoadPack.CurrentCulture, "{0:n0}", new object[] { i32 }).Trim();
            }
            return "";
        }

        public static string ReturnEntier(long i32)
        {
            if (i32 != 0L)
            {
                return string.Format(LoadPack.CurrentCulture, "{0:n0}", new object[] { i32 }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Converts the boxed value by exact type; double and decimal are rounded to the nearest
        /// integer by Convert.ToInt64 with ties to even, so 2.5 shows as 2 and 3.5 as 4. A double
        /// or decimal outside the long range throws OverflowException. Unlisted types, null and
        /// DBNull count as zero and give an empty string.
        /// </summary>
        public static string ReturnEntier(object o)
        {
            long entier = 0L;
            if (o is long)
            {
                entier = (long) o;
            }
            else if (o is int)
            {
                entier = Convert.ToInt64((int) o);
            }
            else if (o is short)
            {
                entier = Convert.ToInt64((short) o);
            }
            else if (o is byte)
            {
                entier = Convert.ToInt64((byte) o);
            }
            else if (o is double)
            {
                entier = Convert.ToInt64((double) o);
            }
            else if (o is decimal)
            {
                entier = Convert.ToInt64((decimal) o);
            }
            else if (o is DBNull)
            {
                entier = 0L;
            }
            if (entier != 0L)
            {
                return string.Format(LoadPack.CurrentCulture, "{0:n0}", new object[] { entier }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Same conversion as ReturnEntier(object), but zero is kept and shown as "0", so unlisted
        /// types, null and DBNull also display as 0.
        /// </summary>
        public static string ReturnEntier0(object o)
        {
            long entier = 0L;
            if (o is long)
            {
                entier = (long) o;
            }
            else if (o is int)
            {
                entier = Convert.ToInt64((int) o);
            }
            else if (o is short)
            {
                entier = Convert.ToInt64((short) o);
            }
            else if (o is byte)
            {
                entier = Convert.ToInt64((byte) o);
            }
            else if (o is double)
            {
                entier = Convert.ToInt64((double) o);
            }
            else if (o is decimal)
            {
                entier = Convert.ToInt64((decimal) o);
            }
            else if (o is DBNull)
            {
                entier = 0L;
            }
            return string.Format(LoadPack.CurrentCulture, "{0:n0}", new object[] { entier }).Trim();
        }

        /// <summary>
        /// Returns the long that the formatters above would format, with the same rounding and
        /// overflow rules; anything not listed gives 0.
        /// </summary>
        public static long ConvertEntier(object o)
        {
            long entier = 0L;
            if (o is long)
            {
                entier = (long) o;
            }
            else if (o is int)
            {
                entier = Convert.ToInt64((int) o);
            }
            else if (o is short)
            {
                entier = Convert.ToInt64((short) o);
            }
            else if (o is byte)
            {
                entier = Convert.ToInt64((byte) o);
            }
            else if (o is double)
            {
                entier = Convert.ToInt64((double) o);
            }
            else if (o is decimal)
            {
                entier = Convert.ToInt64((decimal) o);
            }
            else if (o is DBNull)
            {
                entier = 0L;
            }
            return entier;
        }

        /// <summary>
        /// Parses with the LoadPack culture as a double and then casts to int, which truncates
        /// toward zero: "12.7" gives 12 and "-3.9" gives -3 under a culture using a dot. Null and
        /// blank input give 0. A parse failure is rethrown as UEG_Exception carrying the error
        /// number and the result of LoadPack.Translate("Entier").
        /// </summary>
        public static int ReturnEntier(string s32)
        {
            try
            {
                if (s32 == null)
                {
                    return 0;
                }
                if (s32.Trim() == "")
                {
                    return 0;
                }
                double nombre = Convert.ToDouble(s32, LoadPack.CurrentCulture);
                return (int) nombre;
            }
            catch (Exception err)
            {
                throw new UEG_Exception(err, 16777225, new object[] { LoadPack.Translate("Entier") });
            }
        }

        /// <summary>
        /// Formats with the class-wide _FormatDecimal pattern under the LoadPack culture; zero
        /// gives an empty string.
        /// </summary>
        public static string ReturnDouble(double D)
        {
            if (D != 0.0)
            {
                return string.Format(LoadPack.CurrentCulture, _FormatDecimal, new object[] { D }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Same type mapping as ReturnMonetaire(object) but without the TPourcent and TMonnaie
        /// cases, so those objects, null, DBNull and unlisted types count as zero and give an empty
        /// string.
        /// </summary>
        public static string ReturnDouble(object o)
        {
            double d = 0.0;
            if (o is double)
            {
                d = (double) o;
            }
            else if (o is decimal)
            {
                d = Convert.ToDouble((decimal) o);
            }
            else if (o is long)
            {
                d = Convert.ToDouble((long) o);
            }
            else if (o is int)
            {
                d = Convert.ToDouble((int) o);
            }
            else if (o is short)
            {
                d = Convert.ToDouble((short) o);
            }
            else if (o is byte)
            {
                d = Convert.ToDouble((byte) o);
            }
            else if (o is DBNull)
            {
                d = 0.0;
            }
            if (d != 0.0)
            {
                return string.Format(LoadPack.CurrentCulture, _FormatDecimal, new object[] { d }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Keeps zero: unlisted types, null and DBNull are formatted as 0 with _FormatDecimal
        /// instead of blank.
        /// </summary>
        public static string ReturnDouble0(object o)
        {
            double d = 0.0;
            if (o is double)
            {
                d = (double) o;
            }
            else if (o is decimal)
            {
                d = Convert.ToDouble((decimal) o);
            }
            else if (o is long)
            {
                d = Convert.ToDouble((long) o);
            }
            else if (o is int)
            {
                d = Convert.ToDouble((int) o);
            }
            else if (o is short)
            {
                d = Convert.ToDouble((short) o);
            }
            else if (o is byte)
            {
                d = Convert.ToDouble((byte) o);
            }
            else if (o is DBNull)
            {
                d = 0.0;
            }
            return string.Format(LoadPack.CurrentCulture, _FormatDecimal, new object[] { d }).Trim();
        }

        /// <summary>
        /// Unformatted double for the same input types; anything not listed gives 0.0, and no
        /// rounding happens.
        /// </summary>
        public static double ConvertDouble(object o)
        {
            double d = 0.0;
            if (o is double)
            {
                d = (double) o;
            }
            else if (o is decimal)
            {
                d = Convert.ToDouble((decimal) o);
            }
            else if (o is long)
            {
                d = Convert.ToDouble((long) o);
            }
            else if (o is int)
            {
                d = Convert.ToDouble((int) o);
            }
            else if (o is short)
            {
                d = Convert.ToDouble((short) o);
            }
            else if (o is byte)
            {
                d = Convert.ToDouble((byte) o);
            }
            else if (o is DBNull)
            {
                d = 0.0;
            }
            return d;
        }

        public static double ReturnDouble(string sD)
        {
            if (sD == null)
            {
                return 0.0;
            }
            if (sD == "")
            {
                return 0.0;
            }
            return Convert.ToDouble(sD, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// The "P" format multiplies by 100 and uses the culture's percent digits and sign, so
        /// 0.125 shows as 12.50 with the percent sign under an English culture. Null, DBNull,
        /// unlisted types and zero give an empty string.
        /// </summary>
        public static string ReturnPourcentage(object o)
        {
            double d = 0.0;
            if (o is double)
            {
                d = (double) o;
            }
            else if (o is decimal)
            {
                d = Convert.ToDouble((decimal) o);
            }
            else if (o is long)
            {
                d = Convert.ToDouble((long) o);
            }
            else if (o is int)
            {
                d = Convert.ToDouble((int) o);
            }
            else if (o is short)
            {
                d = Convert.ToDouble((short) o);
            }
            else if (o is byte)
            {
                d = Convert.ToDouble((byte) o);
            }
            else if (o is DBNull)
            {
                d = 0.0;
            }
            if (d != 0.0)
            {
                return string.Format(LoadPack.CurrentCulture, "{0:P}", new object[] { d }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Same "P" rule for a plain double: 1.0 shows as 100.00 with the percent sign, and zero is
        /// blank.
        /// </summary>
        public static string ReturnPourcentage(double P)
        {
            if (P != 0.0)
            {
                return string.Format(LoadPack.CurrentCulture, "{0:P}", new object[] { P }).Trim();
            }
            return "";
        }

        /// <summary>
        /// Removes only the first "%" and parses the rest with the LoadPack culture. The value is
        /// returned as written, not divided by 100, so "12.5%" yields 12.5. A string that was just
        /// "%" gives 0.0, surrounding spaces are accepted by the parser, and parse failures
        /// propagate.
        /// </summary>
        public static double ReturnPourcentage(string sP)
        {
            if (sP == null)
            {
                return 0.0;
            }
            int index = sP.IndexOf("%");
            if (index >= 0)
            {
                sP = sP.Remove(index, 1);
            }
            if (sP == "")
            {
                return 0.0;
            }
            return Convert.ToDouble(sP, LoadPack.CurrentCulture);
        }

        /// <summary>
        /// Relays the popup event to the parameterless MBrowse_Popup overload.
        /// </summary>
        private void MBrowse_Popup(object sender, EventArgs e)
        {
            this.MBrowse_Popup();
        }

        /// <summary>
        /// Collapses every node. The sign of _Niveau carries the state: a positive level is an open
        /// node and a negative one a closed node. Rows in _Items with a positive level get
        /// CloseTree, then every open node in the full _ListTree has its level negated. Nothing
        /// happens when _ListTree is null, that is, when the list is not a tree.
        /// </summary>
        public void CloseTree()
        {
            if (this._Items._ListTree != null)
            {
                this._ImediateModification = false;
                // Walks from the last row up, so if collapsing a row changes the rows after it,
                // the indices not yet visited still point at the same rows.
                for (int i = this._Items.Count - 1; i >= 0; i--)
                {
                    if (this._Items[i]._Niveau > 0)
                    {
                        this._Items[i].CloseTree();
                    }
                }
                // Negating over _ListTree rather than _Items also marks nodes that have no row in
                // _Items as closed.
                for (int i = 0; i < this._Items._ListTree.Count; i++)
                {
                    if (this._Items._ListTree[i]._Niveau > 0)
                    {
                        this._Items._ListTree[i]._Niveau = -this._Items._ListTree[i]._Niveau;
                    }
                }
                this._ImediateModification = true;
                // The scroll range and the top row are reset because the row count may have
                // shrunk; with one row left the maximum is 0.
                this.bvScrollBar.Maximum = this._Items.Count - 1;
                this._PremierVisible = 0;
                this.bvScrollBar.Invalidate();
                this.bPanel.Invalidate();
            }
        }

        /// <summary>
        /// Expands every node, mirroring CloseTree: rows with a negative level get OpenTree, and
        /// every closed node in _ListTree has its level made positive. Unlike CloseTree, the top
        /// visible row is kept.
        /// </summary>
        public void OpenTree()
        {
            if (this._Items._ListTree != null)
            {
                this._ImediateModification = false;
                // The loop bound re-reads _Items.Count on each pass, so if OpenTree inserts rows,
                // they are visited as well.
                for (int i = 0; i < this._Items.Count; i++)
                {
                    if (this._Items[i]._Niveau < 0)
                    {
                        this._Items[i].OpenTree();
                    }
                }
                for (int i = 0; i < this._Items._ListTree.Count; i++)
                {
                    if (this._Items._ListTree[i]._Niveau < 0)
                    {
                        this._Items._ListTree[i]._Niveau = -this._Items._ListTree[i]._Niveau;
                    }
                }
                this._ImediateModification = true;
                this.bvScrollBar.Maximum = this._Items.Count - 1;
                this.bvScrollBar.Invalidate();
                this.bPanel.Invalidate();
            }
        }

        /// <summary>
        /// Checks every box in the given column and raises evCheckBoxChange once with the rows
        /// affected. For the tree column, only leaves of _ListTree (_NBChild 0) are set through
        /// CheckTree and reported. For any other column, the CheckState is stored in the Tag of the
        /// cell at the column's _PosIndex in each listed row, and the whole _Items collection is
        /// reported.
        /// </summary>
        public void CheckBoxAll(BColumnHeader CheckColumn)
        {
            if ((this._TreeColumn != null) && (this._TreeColumn == CheckColumn))
            {
                List<BListViewItem> feuilles = new List<BListViewItem>();
                for (int i = 0; i < this._Items._ListTree.Count; i++)
                {
                    if (this._Items._ListTree[i]._NBChild == 0)
                    {
                        this._Items._ListTree[i].CheckTree = CheckState.Checked;
                        feuilles.Add(this._Items._ListTree[i]);
                    }
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(feuilles, CheckColumn));
                }
            }
            else
            {
                for (int i = 0; i < this._Items.Count; i++)
                {
                    this._Items[i].data[CheckColumn._PosIndex].Tag = CheckState.Checked;
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(this._Items, CheckColumn));
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Unchecks the column. In the tree column every node, not only leaves, is set Unchecked
        /// through CheckTree, while the event still carries only the leaves; other columns store
        /// CheckState.Unchecked in each listed row's cell Tag.
        /// </summary>
        public void UnCheckBoxAll(BColumnHeader CheckColumn)
        {
            if ((this._TreeColumn != null) && (this._TreeColumn == CheckColumn))
            {
                List<BListViewItem> feuilles = new List<BListViewItem>();
                for (int i = 0; i < this._Items._ListTree.Count; i++)
                {
                    this._Items._ListTree[i].CheckTree = CheckState.Unchecked;
                    if (this._Items._ListTree[i]._NBChild == 0)
                    {
                        feuilles.Add(this._Items._ListTree[i]);
                    }
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(feuilles, CheckColumn));
                }
            }
            else
            {
                for (int i = 0; i < this._Items.Count; i++)
                {
                    this._Items[i].data[CheckColumn._PosIndex].Tag = CheckState.Unchecked;
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(this._Items, CheckColumn));
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Flips each box. A cell whose Tag is not a CheckState counts as Unchecked and becomes
        /// Checked, Checked becomes Unchecked, and Indeterminate is left alone. The tree column
        /// walks all nodes in _ListTree, changes them through CheckTree and reports the leaves;
        /// other columns walk the listed rows and report _Items.
        /// </summary>
        public void InvertCheckBox(BColumnHeader InvertColumn)
        {
            if ((this._TreeColumn != null) && (this._TreeColumn == InvertColumn))
            {
                List<BListViewItem> feuilles = new List<BListViewItem>();
                for (int i = 0; i < this._Items._ListTree.Count; i++)
                {
                    CheckState etat = CheckState.Unchecked;
                    if (this._Items._ListTree[i].data[InvertColumn._PosIndex].Tag is CheckState)
                    {
                        etat = (CheckState) this._Items._ListTree[i].data[InvertColumn._PosIndex].Tag;
                    }
                    if (etat == CheckState.Unchecked)
                    {
                        this._Items._ListTree[i].CheckTree = CheckState.Checked;
                    }
                    else if (etat == CheckState.Checked)
                    {
                        this._Items._ListTree[i].CheckTree = CheckState.Unchecked;
                    }
                    if (this._Items._ListTree[i]._NBChild == 0)
                    {
                        feuilles.Add(this._Items._ListTree[i]);
                    }
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(feuilles, InvertColumn));
                }
            }
            else
            {
                for (int i = 0; i < this._Items.Count; i++)
                {
                    CheckState etat = CheckState.Unchecked;
                    if (this._Items[i].data[InvertColumn._PosIndex].Tag is CheckState)
                    {
                        etat = (CheckState) this._Items[i].data[InvertColumn._PosIndex].Tag;
                    }
                    if (etat == CheckState.Unchecked)
                    {
                        this._Items[i].data[InvertColumn._PosIndex].Tag = CheckState.Checked;
                    }
                    else if (etat == CheckState.Checked)
                    {
                        this._Items[i].data[InvertColumn._PosIndex].Tag = CheckState.Unchecked;
                    }
                }
                if (this.evCheckBoxChange != null)
                {
                    this.evCheckBoxChange(this, new EventArgsCheckBox(this._Items, InvertColumn));
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Marshals the refill onto the control's UI thread with BeginInvoke and returns at once,
        /// so it can be called from a worker thread; the control's handle must already exist. The
        /// refill itself is done by _InvokeItems.
        /// </summary>
        public virtual void BeginInvokeItems(BListViewItemCollection Items, bool OrderListAfterFill)
        {
            this.BeginInvoke(new PInvokeItems(this._InvokeItems), new object[] { Items, OrderListAfterFill });
        }

        public virtual void BeginInvokeItems(BListViewItemCollection Items)
        {
            this.BeginInvoke(new PInvokeItems(this._InvokeItems), new object[] { Items, false });
        }

        /// <summary>
        /// Synchronous form: Invoke blocks the caller until _InvokeItems has run on the UI thread,
        /// and no sort follows the fill.
        /// </summary>
        public virtual void InvokeItems(BListViewItemCollection Items)
        {
            this.Invoke(new PInvokeItems(this._InvokeItems), new object[] { Items, false });
        }

        /// <summary>
        /// Adopts Items as the row collection, points it back at this list and lets
        /// _ControlCheckTree process it, then scrolls to the top. A selection beyond the new last
        /// row is moved to the last row, which is -1 for an empty collection.
        /// </summary>
        private void _InvokeItems(BListViewItemCollection Items, bool OrderListAfterFill)
        {
            this._Items = Items;
            this._Items.ListView = this;
            this._ControlCheckTree(Items);
            this._PremierVisible = 0;
            if (this._Selected > (this._Items.Count - 1))
            {
                this.Selected = this._Items.Count - 1;
            }
            if (OrderListAfterFill)
            {
                // When row 0 is selected, a fresh BListViewItem is passed as the row to keep
                // instead of the current first row, so that row is not followed through the sort.
                if (this._Selected == 0)
                {
                    BListViewItem horsListe = new BListViewItem();
                    this.OrderList(horsListe);
                }
                else
                {
                    this.OrderList();
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Returns true as soon as one column has both an ImageIndex other than -1 and AutoTrie
        /// set; with no such column, or with Columns null, the rows keep their order.
        /// </summary>
        public bool DoitOnTrier()
        {
            if (this.Columns == null)
            {
                return false;
            }
            bool trier = false;
            foreach (BColumnHeader header in this.Columns)
            {
                if ((header.ImageIndex != -1) && header.AutoTrie)
                {
                    trier = true;
                    break;
                }
            }
            return trier;
        }

        /// <summary>
        /// Remembers the selected row as an object, not an index, so OrderList can find it again
        /// after sorting; with no valid selection, null is passed.
        /// </summary>
        public virtual void OrderList()
        {
            BListViewItem IndexDeSelection = null;
            if ((this.Selected >= 0) && (this.Selected < this.Items.Count))
            {
                IndexDeSelection = this.Items[this.Selected];
            }
            this.OrderList(ref IndexDeSelection, this.Items);
        }

        public void OrderList(BListViewItem IndexDeSelection)
        {
            this.OrderList(ref IndexDeSelection, this.Items);
        }

        public void OrderList(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            this.OrderList(ref IndexDeSelection, ItemsTrie, true);
        }

        /// <summary>
        /// Sorts ItemsTrie in place with myReverserClass when DoitOnTrier allows, installs it as
        /// Items if it is another collection, then moves the selection to wherever the remembered
        /// row ended up. With newSelect true the Selected property is used, and
        /// AnnounceNewSelection is called when the index did not change, so a re-sort is still
        /// announced. With newSelect false only the _Selected field is written. IndexDeSelection is
        /// passed by reference but is not reassigned here, and any exception is rethrown as
        /// UEG_Exception.
        /// </summary>
        public virtual void OrderList(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie, bool newSelect)
        {
            try
            {
                BListViewItem ligneSelectionnee = null;
                if (IndexDeSelection != null)
                {
                    ligneSelectionnee = IndexDeSelection;
                }
                if (ItemsTrie.Count > 0)
                {
                    if (this.DoitOnTrier())
                    {
                        IComparer comparer = new myReverserClass(this);
                        ItemsTrie.Sort(comparer);
                    }
                    if (this.Items != ItemsTrie)
                    {
                        this.Items = ItemsTrie;
                    }
                    if (ligneSelectionnee != null)
                    {
                        int index = ItemsTrie.IndexOf(ligneSelectionnee);
                        if (newSelect)
                        {
                            if (index != this.Selected)
                            {
                                this.Selected = index;
                            }
                            else
                            {
                                this.AnnounceNewSelection();
                            }
                        }
                        else if (index != this.Selected)
                        {
                            this._Selected = index;
                        }
                    }
                }
                else
                {
                    // For an empty collection no sort is attempted; with newSelect false,
                    // _Selected is written here even when unchanged.
                    if (this.Items != ItemsTrie)
                    {
                        this.Items = ItemsTrie;
                    }
                    if (ligneSelectionnee != null)
                    {
                        int index = ItemsTrie.IndexOf(ligneSelectionnee);
                        if (newSelect)
                        {
                            if (index != this.Selected)
                            {
                                this.Selected = index;
                            }
                            else
                            {
                                this.AnnounceNewSelection();
                            }
                        }
                        else
                        {
                            this._Selected = index;
                        }
                    }
                }
                // With no row to keep, listeners are still told about the current selection when
                // it is valid and newSelect is set.
                if ((IndexDeSelection == null) && this.SelectValide())
                {
                    if (newSelect)
                    {
                        this.AnnounceNewSelection();
                    }
                }
                // Final clamp into 0..Count-1: with 5 rows, a selection of 7 becomes 4 and a
                // selection of -1 becomes 0. An empty collection turns any non-negative selection
                // into -1, because the second rule needs rows.
                if (newSelect)
                {
                    if (this._Selected >= ItemsTrie.Count)
                    {
                        this.Selected = ItemsTrie.Count - 1;
                    }
                    if ((this._Selected < 0) && (ItemsTrie.Count > 0))
                    {
                        this.Selected = 0;
                    }
                }
                else
                {
                    if (this._Selected >= ItemsTrie.Count)
                    {
                        this._Selected = ItemsTrie.Count - 1;
                    }
                    if ((this._Selected < 0) && (ItemsTrie.Count > 0))
                    {
                        this._Selected = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new UEG_Exception(ex, 16777228, new object[0]);
            }
        }

        /// <summary>
        /// Opens the editor on the first editable cell of the selected row. The search starts at
        /// column 0 when _ColSelect is 0 or less and at _ColSelect otherwise, and only moves
        /// rightward; if no editable column is found, _ColSelect stays as it was. Nothing happens
        /// while an editor is open, when no valid row is selected, or when CanIEditLine refuses the
        /// current column.
        /// </summary>
        public void EditPremiereCase()
        {
            if (!this.CaseEditActivate && (((this._Selected >= 0) && (this._Selected < this.Items.Count)) && this.CanIEditLine(this._ColSelect, this._Selected)))
            {
                if (this._ColSelect <= 0)
                {
                    for (int i = 0; i < this._Columns.Count; i++)
                    {
                        if (this._Columns[i].GetColonneEdit(this._Selected))
                        {
                            this.ColSelect = i;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = this._ColSelect; i < this._Columns.Count; i++)
                    {
                        if (this._Columns[i].GetColonneEdit(this._Selected))
                        {
                            this.ColSelect = i;
                            break;
                        }
                    }
                }
                // Once row and column are in range, the edit flags are raised, _LectureSaisie
                // runs, and SelectAll is called on the editor control chosen by the column's
                // _TypeSaisie.
                if (((this._Selected >= 0) && (this._Selected < this.Items.Count)) && ((this._ColSelect >= 0) && (this._ColSelect < this.Columns.Count)))
                {
                    this.CaseEditActivate = true;
                    this._ForceLoadEdit = true;
                    this._LectureSaisie();
                    this._ControlSaisies[this._Columns[this._ColSelect]._TypeSaisie].SelectAll();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Opens the editor on a given cell when _SaisieBox is set, the column allows editing on
        /// that line and CanIEditLine agrees. Colonne must be a valid index into _Columns, since
        /// the first test reads _Columns[Colonne]. The fields are written directly, so the
        /// ColSelect setter used by EditPremiereCase does not run; a row outside Items leads to a
        /// Refresh instead of an editor.
        /// </summary>
        public void EditCase(int Ligne, int Colonne)
        {
            if ((this._SaisieBox && this._Columns[Colonne].GetColonneEdit(Ligne)) && this.CanIEditLine(Colonne, Ligne))
            {
                this._ColSelect = Colonne;
                this._Selected = Ligne;
                if (((this._Selected >= 0) && (this._Selected < this.Items.Count)) && ((this._ColSelect >= 0) && (this._ColSelect < this.Columns.Count)))
                {
                    this.CaseEditActivate = true;
                    this._ForceLoadEdit = true;
                    this._LectureSaisie();
                    this._ControlSaisies[this._Columns[this._ColSelect]._TypeSaisie].SelectAll();
                }
                else
                {
                    this.Refresh();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns the editor control for the current column, or null when there are no columns, no
        /// current column, or a _TypeSaisie outside _ControlSaisies.
        /// </summary>
        public ControlSaisie GetControlSaisie()
        {
            if (this._Columns == null)
            {
                return null;
            }
            if (((this._ColSelect >= 0) && (this._ColSelect < this._Columns.Count)) && ((this._Columns[this._ColSelect]._TypeSaisie >= 0) && (this._Columns[this._ColSelect]._TypeSaisie < this._ControlSaisies.Count)))
            {
                return this._ControlSaisies[this._Columns[this._ColSelect]._TypeSaisie];
            }
            return null;
        }

        /// <summary>
        /// Scrolls horizontally only as far as needed to bring the column fully into view.
        /// largeurAvant is the width of all columns before the target. The total in largeurTotale,
        /// which also counts the multi-select check column, is not used afterwards.
        /// </summary>
        public void EnsureVisibleColumn(int Index)
        {
            if (this.bhScrollBar.Visible && (Index != -1))
            {
                int largeurTotale = 0;
                int largeurAvant = 0;
                BColumnHeader colonne = null;
                if (this._MultiSelect)
                {
                    largeurTotale += this.benColumnCheck0.Width;
                }
                // Columns are matched by their Index property, not by position, and largeurAvant
                // stops growing once the column is found, so it excludes the column's own width.
                for (int i = 0; i < this._Columns.Count; i++)
                {
                    BColumnHeader entete = this._Columns[i];
                    if (entete.Index == Index)
                    {
                        colonne = entete;
                    }
                    largeurTotale += entete.ControlHeader.Width;
                    if (colonne == null)
                    {
                        largeurAvant += entete.ControlHeader.Width;
                    }
                }
                // bordGauche is the column's left edge as seen on screen, and bordDroit its right edge. For
                // example, with 300 px of columns before it, a scroll of 100 and a width of 80,
                // the column spans 200 to 280 on screen.
                int bordDroit = (largeurAvant - this.bhScrollBar.Value) + colonne.ControlHeader.Width;
                int bordGauche = largeurAvant - this.bhScrollBar.Value;
                if (bordGauche < 0)
                {
                    // Left edge scrolled off: the scroll value becomes the column's offset, so it
                    // starts at the panel's left edge.
                    this.bhScrollBar.Value = largeurAvant;
                    this._CalculPosHeader(-this.bhScrollBar.Value);
                    this.Invalidate();
                }
                else if (bordDroit > this.bPanel.Width)
                {
                    // Right edge past the panel: scrolls just enough to align it with the right
                    // edge. With 300 px before it, width 80, a panel of 250 and scroll 0,
                    // bordDroit is 380 and the scroll becomes 130.
                    this.bhScrollBar.Value = (largeurAvant + colonne.ControlHeader.Width) - this.bPanel.Width;
                    this._CalculPosHeader(-this.bhScrollBar.Value);
                    this.Invalidate();
                }
            }
        }

        public void EnsureVisibleColumn(BColumnHeader colonne)
        {
            this.EnsureVisibleColumn(colonne.Index);
        }

        /// <summary>
        /// Re-raises the scroll bar's visibility change as changeVisibleVScrollbar, with the list
        /// rather than the scroll bar as sender.
        /// </summary>
        private void bvScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            if (this.changeVisibleVScrollbar != null)
            {
                this.changeVisibleVScrollbar(this, e);
            }
        }

        /// <summary>
        /// Same relay for the horizontal scroll bar through changeVisibleHScrollbar.
        /// </summary>
        private void bhScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            if (this.changeVisibleHScrollbar != null)
            {
                this.changeVisibleHScrollbar(this, e);
            }
        }

        public bool IsHScrollVisible()
        {
            return this.bhScrollBar.Visible;
        }

        public bool IsVScrollVisible()
        {
            return this.bvScrollBar.Visible;
        }

        /// <summary>
        /// Works only in multi-select mode: rebuilds _ListeMultiSelect with every row in Items
        /// order. evMultiSelectChange fires when the list was cleared or any row was added, so with
        /// no rows and nothing selected, only selectedIndexChanged fires, and that event fires on
        /// every call.
        /// </summary>
        public void SelectAll()
        {
            if (this._MultiSelect)
            {
                bool modifie = false;
                if (this._ListeMultiSelect.Count > 0)
                {
                    this._ListeMultiSelect.Clear();
                    modifie = true;
                }
                if ((this._Selected < 0) && (this._Selected >= this.Items.Count))
                {
                    this.Selected = this.Items.Count - 1;
                }
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this._ListeMultiSelect.Add(this.Items[i]);
                    modifie = true;
                }
                if (modifie && (this.evMultiSelectChange != null))
                {
                    this.evMultiSelectChange(this, EventArgs.Empty);
                }
                if (this.selectedIndexChanged != null)
                {
                    this.selectedIndexChanged(this, EventArgs.Empty);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Toggles every row's membership in _ListeMultiSelect. The cursor row is first added if
        /// missing, so it counts as selected and is dropped by the toggle. Example: with three
        /// rows, the cursor on row 1 and nothing selected, the list becomes [1], then [1,0], [0],
        /// [0,2], and the cursor lands on row 2.
        /// </summary>
        public void InverseSelect()
        {
            if (this._MultiSelect)
            {
                bool modifie = false;
                if (((this._Selected >= 0) && (this._Selected < this.Items.Count)) && (this._ListeMultiSelect.IndexOf(this.Items[this._Selected]) == -1))
                {
                    this._ListeMultiSelect.Add(this.Items[this._Selected]);
                    modifie = true;
                }
                // Each IndexOf and Remove scans the list, so the cost grows with the square of the
                // row count.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this._ListeMultiSelect.IndexOf(this.Items[i]) == -1)
                    {
                        this._ListeMultiSelect.Add(this.Items[i]);
                        modifie = true;
                    }
                    else
                    {
                        this._ListeMultiSelect.Remove(this.Items[i]);
                        modifie = true;
                    }
                }
                if (this._ListeMultiSelect.Count > 0)
                {
                    // The cursor goes to the last entry of the multi-select list, or -1 when it is
                    // empty; the field is written directly, bypassing the Selected setter.
                    this._Selected = this.Items.IndexOf(this._ListeMultiSelect[this._ListeMultiSelect.Count - 1]);
                }
                else
                {
                    this._Selected = -1;
                }
                if (modifie && (this.evMultiSelectChange != null))
                {
                    this.evMultiSelectChange(this, EventArgs.Empty);
                }
                if (this.selectedIndexChanged != null)
                {
                    this.selectedIndexChanged(this, EventArgs.Empty);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Handles both the hide-current-column entry and the per-column entries of the show/hide
        /// submenu; the clicked item's Tag holds its column. For the hide entry, the column is
        /// hidden and its submenu entry unchecked. For a per-column entry, the check mark is
        /// toggled, and the column is shown or hidden only when its state differs; then the page
        /// list is refreshed and the control and its children are repainted.
        /// </summary>
        private void myNewItem_Click(object sender, EventArgs e)
        {
            VMenuItem item = (VMenuItem) sender;
            BColumnHeader colonne = (BColumnHeader) item.Tag;
            if (colonne != null)
            {
                if (colonne == this.menuItemHideCurColumn.Tag)
                {
                    colonne.Cacher();
                    foreach (VMenuItem entree in (IEnumerable) this.menuItemShowHideColumns.MenuItems)
                    {
                        if (entree.Tag == colonne)
                        {
                            entree.Checked = false;
                            break;
                        }
                    }
                    this.RefreshPageList();
                    base.Invalidate(true);
                }
                else
                {
                    item.Checked = !item.Checked;
                    if (item.Checked && colonne.IsCacher())
                    {
                        colonne.Montrer();
                        this.RefreshPageList();
                        base.Invalidate(true);
                    }
                    else if (!item.Checked && !colonne.IsCacher())
                    {
                        colonne.Cacher();
                        this.RefreshPageList();
                        base.Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Shows every hidden column that has header text; untitled columns stay hidden, matching
        /// UpdateColumns, which lists no untitled column. The menu is then rebuilt so its check
        /// marks match.
        /// </summary>
        public void ShowAllColumns()
        {
            if (this.Columns != null)
            {
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    if (this.Columns[i].IsCacher() && (this.Columns[i].Text != ""))
                    {
                        this.Columns[i].Montrer();
                    }
                }
                this.UpdateColumns();
                this.Invalidate();
            }
        }

        private void menuItemCopyCurColumn_Click(object sender, EventArgs e)
        {
            if (this.SelectValide())
            {
                int preColSelect = this.PreColSelect;
                // Copies the text shown in the cell to the clipboard. The clipboard is cleared
                // first, so an empty or null cell leaves the clipboard empty. PreColSelect is the
                // column's Index; Columns is in display order, so the column is taken by its Index.
                if (((preColSelect > -1) && (preColSelect < this.Columns.Count)) && this.SelectValide())
                {
                    Clipboard.Clear();
                    if (this.Items[this.Selected].data[preColSelect].donnee != null)
                    {
                        BListViewModule cellule = this.Items[this.Selected].data[preColSelect];
                        string text = cellule.formatText(this.ColumnsIndex[preColSelect]);
                        if (text.Length > 0)
                        {
                            Clipboard.SetText(text, TextDataFormat.Text);
                        }
                    }
                }
            }
        }

        private void menuShowAllColumns_Click(object sender, EventArgs e)
        {
            this.ShowAllColumns();
        }

        /// <summary>
        /// Rebuilds the show/hide submenu from scratch: the show-all item, a separator, then one
        /// checkable item per column that has text and is not NonVisible, checked when the column
        /// is shown. Clearing first keeps repeated calls from piling up entries, and each item's
        /// Tag links it to its column for myNewItem_Click.
        /// </summary>
        protected void UpdateColumns()
        {
            this.menuItemShowHideColumns.MenuItems.Clear();
            this.menuItemShowHideColumns.MenuItems.Add(this.menuShowAllColumns);
            this.menuItemShowHideColumns.MenuItems.Add(new VMenuItem("-"));
            foreach (BColumnHeader header in this.Columns)
            {
                if ((header.Text != "") && !header.NonVisible)
                {
                    VMenuItem item = new VMenuItem(header.Text) {
                        ActiveChecked = true
                    };
                    if (!header.IsCacher())
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                    item.Tag = header;
                    item.Click += new EventHandler(this.myNewItem_Click);
                    this.menuItemShowHideColumns.MenuItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Turns a search key into one typed value per colon-separated part, using the casing of
        /// the matching search column: "abc:12" with casings Normal and Entier gives {"ABC", 12.0}.
        /// In a tree list the casings come from _OInfoRecherches; otherwise they come from
        /// _ColonnesRecherche, skipping entries without a column. Parts beyond the available
        /// casings stay null, and with no search columns every slot is null.
        /// </summary>
        private object[] _TypeSaisie(string Recherche)
        {
            List<OInfoRecherche> infos = new List<OInfoRecherche>();
            string[] parties = Recherche.Split(":".ToCharArray());
            object[] valeurs = new object[parties.Length];
            if (this._ColonnesRecherche.Count > 0)
            {
                int position;
                if (this.TreeColumn != null)
                {
                    if (this._OInfoRecherches.Count > 0)
                    {
                        foreach (OInfoRecherche info in this._OInfoRecherches)
                        {
                            infos.Add(new OInfoRecherche(null, info.ColumnCasing, info.OrdreCroissant));
                        }
                    }
                    else
                    {
                        // With no stored infos, one Normal entry is made per part, so every part
                        // is treated as upper-cased text.
                        position = 0;
                        while (position < parties.Length)
                        {
                            infos.Add(new OInfoRecherche(null, ColumnCasing.Normal, true));
                            position++;
                        }
                    }
                }
                else
                {
                    foreach (ORecherche recherche in this._ColonnesRecherche)
                    {
                        if (recherche.ColonneRecherche != null)
                        {
                            infos.Add(new OInfoRecherche(null, recherche.ColonneRecherche.FormatChamp, recherche.OrdreCroissant));
                        }
                    }
                }
                position = 0;
                foreach (OInfoRecherche info in infos)
                {
                    switch (info.ColumnCasing)
                    {
                        case ColumnCasing.Numeric:
                        case ColumnCasing.Entier:
                        case ColumnCasing.Monetaire:
                        case ColumnCasing.Pourcentage:
                        case ColumnCasing.Numeric0:
                        case ColumnCasing.Entier0:
                        {
                            double nombre = 0.0;
                            try
                            {
                                nombre = Convert.ToDouble(parties[position]);
                            }
                            catch
                            {
                            }
                            valeurs[position] = nombre;
                            break;
                        }
                        // The part is split at its first space into a number and a unit: "12.5 kg
                        // net" gives {12.5, "kg net"}. With no space the unit is empty, and a
                        // leading space makes the number 0.0.
                        case ColumnCasing.ProcNumeric:
                        case ColumnCasing.ProcMonnaies:
                        {
                            string[] nombreEtUnite = parties[position].Split(new char[] { ' ' });
                            double nombre = 0.0;
                            try
                            {
                                nombre = Convert.ToDouble(nombreEtUnite[0]);
                            }
                            catch
                            {
                            }
                            string unite = "";
                            if (nombreEtUnite.Length > 1)
                            {
                                unite = parties[position].Substring(parties[position].IndexOf(' ') + 1);
                            }
                            valeurs[position] = new object[] { nombre, unite };
                            break;
                        }
                        // The parsed local date is converted to UTC by ToUniversalTime; a failed
                        // parse falls back to DateTime.Now, which is local time and is not
                        // converted.
                        case ColumnCasing.LocalizedDateTime:
                        {
                            try
                            {
                                valeurs[position] = TemplateObjet.API.FormatDate.GetDate(parties[position]).ToUniversalTime();
                            }
                            catch
                            {
                                valeurs[position] = DateTime.Now;
                            }
                            break;
                        }
                        // Date and DateTime parts keep the parsed value as is, with the same
                        // fallback to the current local time.
                        case ColumnCasing.Date:
                        case ColumnCasing.DateTime:
                        {
                            try
                            {
                                valeurs[position] = TemplateObjet.API.FormatDate.GetDate(parties[position]);
                            }
                            catch
                            {
                                valeurs[position] = DateTime.Now;
                            }
                            break;
                        }
                        // Time-of-day parts go through FormatDate.GetTime, with the same fallback.
                        case ColumnCasing.Heure:
                        {
                            try
                            {
                                valeurs[position] = TemplateObjet.API.FormatDate.GetTime(parties[position]);
                            }
                            catch
                            {
                                valeurs[position] = DateTime.Now;
                            }
                            break;
                        }
                        // Text parts, and any casing not listed above, are upper-cased with the
                        // current culture.
                        default:
                            valeurs[position] = parties[position].ToUpper();
                            break;
                    }
                    position++;
                    // Stops when the key runs out of parts, so extra casings are ignored.
                    if (position >= parties.Length)
                    {
                        break;
                    }
                }
            }
            return valeurs;
        }
    }
}
