/*
 * Lists the values of an enumeration type, named by a string, in a one-column list view. Each row
 * holds the value's description text and the value itself. Setting Enumeration resolves the type
 * through a widening search and then calls _ConstructEnum. Filter and IFilter call the same method
 * to show a subset of the values. SelectedItem reads and writes the enum value of the current row,
 * and the tooltip follows the selection. A double-click clicks the linked DoubleClic button, and
 * the single column is resized to fit the control's width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Listes;
using MelnoBex;

namespace RenraLix
{
    public class AvListEnum : BListView
    {
        BColumnHeader bColumnHeader1;
        private MelnoBex.VTooltip vTooltip1;
        /// <summary>
        /// The string last given to Enumeration; its getter returns it only while _TypeEnum is
        /// resolved.
        /// </summary>
        private string WantedType;
        private Type _TypeEnum;
        #region Proprietes
        [Category("AvListEnum.Données"),
        Description("Bouton a activté en cas de double clique sur le menue"),
        Browsable(true)]
        public VButton DoubleClic
        {
            get { return _DoubleClic; }
            set { _DoubleClic = value; }
        }
        private VButton _DoubleClic;

        /// <summary>
        /// Read only when the list is built, so a change takes effect at the next Enumeration,
        /// Filter or IFilter call.
        /// </summary>
        private bool _Trie;
        [DefaultValue(false),
        Description("Trier la liste lors de l'affichage"),
        Category("AvListEnum.Données"),
        Browsable(true)]
        public bool Trie
        {
            get { return _Trie; }
            set { _Trie = value; }
        }


        [Category("AvListEnum.Données"),
        Description("Obtient ou définit le type d'énumération dans laquelle l'utilisateur devra choisir sa valeur"),
        Browsable(true)]
        public string Enumeration
        {
            get
            {
                if (_TypeEnum == null)
                    return("");

                return(WantedType);
            }
            set
            {
                WantedType = value;
                // Reset first, so an empty string or a failed lookup that throws leaves no earlier
                // type in place.
                _TypeEnum = null;

                if (value != "")
                {
                    try
                    {
                        // Lookup order: Type.GetType ignoring case, then the calling assembly
                        // ignoring case, then each assembly it references with case respected. The
                        // translated exception is thrown only when all of these fail.
                        _TypeEnum = System.Type.GetType(value, true, true);
                    }
                    catch
                    {
                        try
                        {
                            _TypeEnum = System.Reflection.Assembly.GetCallingAssembly().GetType(value, true, true);
                        }
                        catch
                        {
                            foreach (AssemblyName assemblyName in System.Reflection.Assembly.GetCallingAssembly().GetReferencedAssemblies())
                            {
                                Assembly intermediary = System.Reflection.Assembly.Load(assemblyName);
                                if (intermediary != null)
                                {
                                    _TypeEnum = intermediary.GetType(value, false, false);
                                    if (_TypeEnum != null)
                                        break;
                                }
                            }

                            if (_TypeEnum == null)
                                throw new Exception(LoadResources.LoadPack.Translate("Impossible de localiser le type !"));
                        }
                    }
                }



                // Rebuilds with no filter, so every value of the new type is shown.
                _ConstructEnum(null);
            }
        }
        #endregion
        /// <summary>
        /// Filters, when given, is the set of values to keep, and null keeps all of them. Items are
        /// cleared even when no type is resolved, and in that case Selected is left untouched.
        /// </summary>
        void _ConstructEnum(Dictionary<object, bool> Filters)
        {
            Items.Clear();

            if (_TypeEnum != null)
            {
                List<BListViewItem> lvis = new List<BListViewItem>();

                // Column 0 holds the description text used for sorting and display; column 1 holds
                // the boxed enum value read by SelectedItem and by the filters.
                foreach (object objValue in Enum.GetValues(_TypeEnum))
                {
                    string strText = TemplateObjet.EnumDescription.ReturnDescription(objValue);
                    BListViewItem lvi = new BListViewItem(new object[] { strText, objValue });
                    lvis.Add(lvi);
                }

                if (_Trie)
                    lvis.Sort(new _Sorter());
					
                // BeginUpdate and EndUpdate sit in try/finally so the list repaints once and is
                // released even if adding throws.
                BeginUpdate();
                try
                {
                    foreach (BListViewItem lvi in lvis)
                    {
                        // Keys are boxed enum values, so a restriction given as a plain integer is
                        // not equal to them and matches no row.
                        if (Filters == null || Filters.ContainsKey(lvi.data[1].donnee))
                        {
                            string str = TemplateObjet.EnumDescription.ReturnDescription(lvi.data[1].donnee);
                            this.Items.Add(lvi);
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }

                // After a rebuild the first row is selected, or -1 when the filter left no rows.
                if (Items.Count > 0)
                    Selected = 0;
                else
                    Selected = -1;
            }
        }

        public void Filter(Object[] Restrictions)
        {
            Dictionary<object, bool> Filter = new Dictionary<object, bool>();
            // Add throws ArgumentException if the same value is passed twice.
            foreach (object o in Restrictions)
                Filter.Add(o, true);
            _ConstructEnum(Filter);
        }

        /// <summary>
        /// Inverse of Filter: shows every value except those listed. It needs a resolved type,
        /// because it enumerates _TypeEnum directly.
        /// </summary>
        public void IFilter(Object[] Restrictions)
        {
            Dictionary<object, bool> Filter = new Dictionary<object, bool>();
            // Indexer assignment tolerates enum members that share one underlying value.
            foreach (object o in Enum.GetValues(_TypeEnum))
                Filter[o] = true;

            foreach (object o in Restrictions)
            {
                if (Filter.ContainsKey(o))
                    Filter.Remove(o);
            }
            _ConstructEnum(Filter);
        }


        /// <summary>
        /// Retourne la valeur sélectionner
        /// </summary>
        public object SelectedItem
        {
            get
            {
                // Returns null when SelectValide reports no valid selection.
                if (SelectValide())
                    return (Items[Selected].data[1].donnee);
                return(null);
            }
            set
            {
                // Linear search by Equals; with no match the selection is unchanged.
                foreach ( BListViewItem b in Items)
                {
                    if (b.data[1].donnee.Equals(value))
                    {
                        Selected = Items.IndexOf(b);
                        break;
                    }
                }
            }
        }

        public AvListEnum()
            : base()
        {
            this.InitializeComponent();
            this.SelectedIndexChanged += new PSelectedIndexChanged(AvListEnum_SelectedIndexChanged);
        }

        /// <summary>
        /// The tooltip shows the selected value's description, or is emptied when nothing is
        /// selected.
        /// </summary>
        void AvListEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            object SelectItem = SelectedItem;
            if (SelectItem != null)
                this.vTooltip1.SetToolTip(this, TemplateObjet.EnumDescription.ReturnDescription(SelectItem));
            else
                this.vTooltip1.SetToolTip(this, "");

        }
        private void InitializeComponent()
        {
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();

            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // vTooltip1
            // 
            this.vTooltip1.SetToolTip(this.minipop, "");
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.AutoTrie = false;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 0;
            this.bColumnHeader1.ListView = this;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Commandes";

            // 
            // oRecherche1
            // 
            oRecherche1.ColonneRecherche = this.bColumnHeader1;
            oRecherche1.OrdreCroissant = true;

            this.ColonnesRecherche.Add(oRecherche1);
            this.ColumnMove = false;
            this.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.GrillVertical = false;
            this.HeaderCliquable = false;
            this.HeaderVisible = false;
            this.TailleHeader = 20;
            this.Tailleligne = 18;
            this.TailleSupHeader = 20;
            this.vTooltip1.SetToolTip(this, "");
            this.DoubleClick += new System.EventHandler(this.AvListEnum_DoubleClick);
            this.ChangeVisibleHScrollbar += new EventHandler(AvListEnum_ChangeVisibleHScrollbar);
            this.Resize += new EventHandler(AvListEnum_Resize);
            this.ResumeLayout(false);
        }

        void AvListEnum_Resize(object sender, EventArgs e)
        {
            this._Resize();
        }

        /// <summary>
        /// A change in scrollbar visibility changes the space available, so the width is recomputed
        /// as on a resize.
        /// </summary>
        void AvListEnum_ChangeVisibleHScrollbar(object sender, EventArgs e)
        {
            this._Resize();
        }
        /// <summary>
        /// Column width is the control width less 5 and less HauteurScrollBarH, so a width of 200
        /// with HauteurScrollBarH at 17 gives 178. Columns are refreshed only when that width
        /// actually changes.
        /// </summary>
        void _Resize()
        {
            bool changed = false;

            if (this.bColumnHeader1.Width != this.Width - 5 - HauteurScrollBarH)
            {
                changed = true;
            }

            if (changed)
            {
                this.bColumnHeader1.Width = (this.Width - 5 - HauteurScrollBarH);
                this.RefreshColumns();
            }
        }
        void AvListEnum_DoubleClick(object sender, EventArgs e)
        {
            // With no button linked, a double-click does nothing.
            if (_DoubleClic != null)
                _DoubleClic.PerformClick();
        }

        private class _Sorter : Comparer<BListViewItem>
        {
            public override int Compare(BListViewItem x, BListViewItem y)
            {
                // Orders rows by the description text in column 0, using a culture-sensitive
                // comparison.
                return ((string)x.data[0].donnee).CompareTo(y.data[0].donnee);
            }
        }

    }
}
