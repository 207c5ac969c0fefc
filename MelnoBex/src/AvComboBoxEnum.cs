/*
 * A drop-down list whose items are the values of an enum type. The Enumeration property turns a
 * type name into a System.Type. Changing that type or the sort order, or calling Filter or
 * IFilter, rebuilds the list through _ConstructEnum. Each item is a ComboBoxFormatter that pairs a
 * boxed enum value with its description label. The hiding SelectedItem reads and writes raw enum
 * values instead of the wrapper, and the selection handler keeps the tooltip on the selected
 * value's description.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LoadResources;
using System.Collections.Generic;
using TemplateObjet;
using System.Reflection;

namespace MelnoBex
{
	/// <summary>
	/// Summary description for AvComboBoxEnum.
	/// </summary>
    public class AvComboBoxEnum : VComboBox
    {
        /// <summary>
        /// Holds the name exactly as it was set, even when it could not be resolved; the
        /// Enumeration getter only returns it once _TypeEnum is non-null.
        /// </summary>
        String WantedType = "";

        /// <summary>
        /// Created in InitializeComponent and updated by the SelectedIndexChanged handler.
        /// </summary>
        VTooltip vTooltip1;

        /// <summary>
        /// Resolved enum type; null while the name is empty or failed to resolve, in which case
        /// rebuilding leaves the list empty.
        /// </summary>
        System.Type _TypeEnum;

        /// <summary>
        /// Sort order applied at each rebuild; Aucun keeps the order of Enum.GetValues. Setting
        /// SortMode rebuilds with a null filter, so it also drops any earlier Filter or IFilter
        /// restriction.
        /// </summary>
        TypeTriEnum _TypeTri = TypeTriEnum.Aucun;

        /// <summary>
        ///  Obtient ou définit les éléments trié pour l'affichage
        /// </summary>
        [Category("AvComboBoxEnum.Données")]
        [Description("Trier la liste lors de l'affichage")]
        [Browsable(true)]
        [DefaultValue(TypeTriEnum.Aucun)]
        new public TypeTriEnum SortMode { get { return _TypeTri; } set { _TypeTri = value; _ConstructEnum(null); } }
        /// <summary>
        ///  Obtient ou définit le type d'énumération dans laquelle l'utilisateur devra choisir sa valeur
        /// </summary>
        [Description("Obtient ou définit le type d'énumération dans laquelle l'utilisateur devra choisir sa valeur")]
        [Category("AvComboBoxEnum.Données")]
        [Browsable(true)]
        public string Enumeration
        {
            // Reports "" whenever no type is resolved, even though WantedType may still hold the
            // rejected name.
            get
            {
                if (_TypeEnum == null)
                    return "";
                else
                    return WantedType;
            }

            set
            {
                WantedType = value;
                // Cleared first, so that an empty name, or a lookup that ends in the exception,
                // leaves no previous enum type in place.
                _TypeEnum = null;
                if (value != "")
                {
                    try
                    {
                        // First attempt, case-insensitive and throwing: resolves
                        // assembly-qualified names, and plain names found by Type.GetType's own
                        // search.
                        _TypeEnum = System.Type.GetType(value, true, true);
                    }
                    catch
                    {
                        try
                        {
                            // Second attempt, also case-insensitive: the assembly of the code that
                            // called this setter.
                            _TypeEnum = Assembly.GetCallingAssembly().GetType(value, true, true);
                        }
                        catch
                        {
                            // Last resort: each assembly referenced by the caller, with a
                            // case-sensitive lookup that does not throw. The first assembly that
                            // knows the name wins.
                            foreach (AssemblyName n in Assembly.GetCallingAssembly().GetReferencedAssemblies())
                            {
                                Assembly s = Assembly.Load(n);

                                if (s != null)
                                {
                                    _TypeEnum = s.GetType(value, false, false);

                                    if (_TypeEnum != null)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (_TypeEnum == null)
                            {
                                // Throwing here also skips the rebuild at the end of the setter.
                                throw new Exception(LoadPack.Translate("Impossible de localiser le type !"));
                            }
                        }
                    }
                }

                // Rebuilds with no filter, so a new type shows all of its values.
                _ConstructEnum(null);
            }
        }

        /// <summary>
        /// Hidden from the designer and its serializer, so the displayed items come only from the
        /// enum and are never written into form code.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ComboBox.ObjectCollection Items
        {
            get
            {
                return new ComboBox.ObjectCollection(this);
            }
        }


        /// <summary>
        /// Refills base.Items from _TypeEnum. A null Filters shows every value; otherwise only the
        /// values that are keys of Filters are shown. It widens the drop-down to fit the longest
        /// label and selects the first item. When _TypeEnum is null it only clears the list.
        /// </summary>
        private void _ConstructEnum(Dictionary<Object, bool> Filters)
        {
            base.Items.Clear();

            if (_TypeEnum != null)
            {
                // Widest label in pixels. For example, a widest label of 87.3 px gives Ceiling 88,
                // plus two 17-pixel scrollbar widths, for a DropDownWidth of 122.
                float cWidth = 0;

                // Measured on the screen until the list has its window: making it here, before the list is
                // in its form, left it (and a tab page holding it) on Mono's parking window, drawn nowhere.
                using (Graphics g = IsHandleCreated ? this.CreateGraphics() : Graphics.FromHwnd(IntPtr.Zero))
                {
                    // Suppresses repainting while items are added; EndUpdate in the finally block
                    // undoes it even when sorting or a description throws.
                    BeginUpdate();

                    try
                    {
                        //On construit une liste que l'on va trier
                        List<ComboBoxFormatter> listeATrier = new List<ComboBoxFormatter>();

                        // If the resolved type is not an enum, Enum.GetValues throws
                        // ArgumentException here. Enum members that share a value each produce
                        // their own entry.
                        foreach (Object o in Enum.GetValues(_TypeEnum))
                        {
                            String t = EnumDescription.ReturnDescription(o);
                            ComboBoxFormatter cbf = new ComboBoxFormatter(t, o);
                            listeATrier.Add(cbf);
                        }


                        //On tri dans l'ordre spécifié
                        switch (_TypeTri)
                        {
                            case MelnoBex.TypeTriEnum.LibelleAsc:
                                // Ascending by label; the true argument below swaps the operands
                                // for descending order.
                                listeATrier.Sort(new _LibSorter(false));
                                break;
                            case MelnoBex.TypeTriEnum.LibelleDesc:
                                listeATrier.Sort(new _LibSorter(true));
                                break;

                            case MelnoBex.TypeTriEnum.ValeurAsc:
                                // Sorting by value casts each value to int (see _ValueSorter).
                                listeATrier.Sort(new _ValueSorter(false));
                                break;
                            case MelnoBex.TypeTriEnum.ValeurDesc:
                                listeATrier.Sort(new _ValueSorter(true));
                                break;

                            // Any value outside the five named cases throws; the order of case
                            // labels does not affect matching.
                            default:
                                throw new NotImplementedException("Type de tri inconnnu !");
                            case MelnoBex.TypeTriEnum.Aucun:
                                break;
                        }

                        foreach (ComboBoxFormatter cbf in listeATrier)
                        {
                            //On ajoute s'il on veut bien ajouter, ou s'il n'y a pas de
                            //Filtre
                            if (Filters == null || Filters.ContainsKey(cbf.Value))
                            {
                                String t = EnumDescription.ReturnDescription(cbf.Value);
                                base.Items.Add(cbf);

                                // Measured with the control's current Font, so a later Font change
                                // is only taken into account at the next rebuild.
                                float tWidth = g.MeasureString(t, this.Font).Width;
                                if (tWidth > cWidth)
                                    cWidth = tWidth;
                            }
                        }

                    }
                    finally
                    {
                        EndUpdate();
                        g.Dispose();
                    }

                }

                //On ne met pas plus d'une scrollbar !
                DropDownWidth = (int)Math.Ceiling(cWidth) + SystemInformation.VerticalScrollBarWidth * 2;

                // Selects the first item after each rebuild, which raises SelectedIndexChanged and
                // so refreshes the tooltip. -1 covers a filter that excluded every value.
                if (base.Items.Count > 0)
                    SelectedIndex = 0;
                else
                    SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Orders items by Label with string.CompareTo, which is culture-sensitive. The descending
        /// form swaps the operands instead of negating the result.
        /// </summary>
        private class _LibSorter : Comparer<ComboBoxFormatter>
        {
            bool _Desc;
            public _LibSorter(bool desc)
            {
                _Desc = desc;
            }

            public override int Compare(ComboBoxFormatter x, ComboBoxFormatter y)
            {
                if (_Desc)
                    return y.Label.CompareTo(x.Label);
                else
                    return x.Label.CompareTo(y.Label);
            }
        }

        /// <summary>
        /// Unboxes Value to int, so value sorting only works for enums whose underlying type is
        /// int; other underlying types make the cast throw.
        /// </summary>
        private class _ValueSorter : Comparer<ComboBoxFormatter>
        {
            bool _Desc;
            public _ValueSorter(bool desc)
            {
                _Desc = desc;
            }

            public override int Compare(ComboBoxFormatter x, ComboBoxFormatter y)
            {
                if (_Desc)
                    return ((int)y.Value).CompareTo((int)x.Value);
                else
                    return ((int)x.Value).CompareTo((int)y.Value);
            }
        }


        /// <summary>
        /// Applique un filtre spécifié lors de l'affichage des
        /// valeurs de l'énumération
        /// <param name="Restrictions">Les valeurs du filtre</param>
        /// </summary>
        public void Filter(params object[] Restrictions)
        {
            // Builds an allow-list. Passing no arguments gives an empty dictionary, which shows an
            // empty list rather than every value. A repeated value makes Dictionary.Add throw, as
            // does a null entry.
            Dictionary<Object, bool> _Restrictions = new Dictionary<object, bool>();

            foreach (Object o in Restrictions)
            {
                _Restrictions.Add(o, true);
            }

            _ConstructEnum(_Restrictions);
        }

        /// <summary>
        /// Applique un filtre spécifié lors de l'affichage des
        /// valeurs de l'énumération
        /// <param name="Restrictions">Les valeurs que l'on ne veut pas afficher</param>
        /// </summary>
        public void IFilter(Object[] Restrictions)
        {
            // Builds a deny-list: it starts from every value of _TypeEnum and removes the given
            // ones. Values that are not in the enum are ignored, and repeats are harmless.
            // _TypeEnum must be set, since Enum.GetValues throws on null.
            Dictionary<Object, bool> _Restrictions = new Dictionary<object, bool>();

            foreach (Object o in Enum.GetValues(_TypeEnum))
            {
                // The indexer is used rather than Add so that enum members sharing a value do not
                // throw on the second insert.
                _Restrictions[o] = true;
            }

            foreach (Object o in Restrictions)
            {
                if (_Restrictions.ContainsKey(o))
                    _Restrictions.Remove(o);
            }

            _ConstructEnum(_Restrictions);
        }

        /// <summary>
        /// Applique un filtre spécifié lors de l'affichage des
        /// valeurs de l'énumération
        /// <param name="Restrictions">Les valeurs que l'on ne veut pas afficher</param>
        /// </summary>
        public void IFilter(System.Collections.IEnumerable Restrictions)
        {
            // Same deny-list logic for any enumerable, such as a List of enum values. An object[]
            // argument binds to the overload above instead.
            Dictionary<Object, bool> _Restrictions = new Dictionary<object, bool>();

            foreach (Object o in Enum.GetValues(_TypeEnum))
            {
                _Restrictions[o] = true;
            }

            foreach (Object o in Restrictions)
            {
                if (_Restrictions.ContainsKey(o))
                    _Restrictions.Remove(o);
            }

            _ConstructEnum(_Restrictions);
        }

        public new Object SelectedItem
        {
            // Unwraps the formatter to its boxed enum value; null when nothing is selected.
            get
            {
                if (base.SelectedItem != null)
                    return ((base.SelectedItem as ComboBoxFormatter).Value);
                else
                    return null;
            }
            set
            {
                // Selects the first formatter whose Value equals the given one. If nothing
                // matches, including null or a plain int, the selection is left unchanged.
                foreach (ComboBoxFormatter cbf in base.Items)
                {
                    if (cbf.Value.Equals(value))
                    {
                        base.SelectedItem = cbf;
                        break;
                    }
                }
            }
        }

        //=================================================

        public class ComboBoxFormatter
        {
            /// <summary>
            /// Boxed enum value, compared with Equals by the filters and by SelectedItem.
            /// </summary>
            public readonly Object Value;
            public readonly string Label;

            public ComboBoxFormatter(string Label, Object Value)
            {
                this.Value = Value;
                this.Label = Label;
            }

            /// <summary>
            /// The ComboBox shows this text because no DisplayMember is set.
            /// </summary>
            public override string ToString()
            {
                return Label;
            }
        }
        //=================================================
        #region Code généré par le Concepteur de composants

        public AvComboBoxEnum()
        {
            // Cet appel est requis par le Concepteur de composants.
            InitializeComponent();

            //Association d'une méthode mettant à jour l'infobulle
            //avec la description de la valeur sélectionnée.
            SelectedIndexChanged += new EventHandler(AvComboBoxEnum_SelectedIndexChanged);
        }

        void AvComboBoxEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This resolves to the hiding SelectedItem, so o is the enum value itself, not its
            // formatter.
            Object o = this.SelectedItem;
            if (o != null)
            {
                vTooltip1.SetToolTip(this, TemplateObjet.EnumDescription.ReturnDescription(o));
            }
            else
            {
                // Clears the tooltip when the list is empty or unselected.
                vTooltip1.SetToolTip(this, "");
            }
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // AvComboBoxEnum
            // 
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vTooltip1.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
