/*
 * Describes one column of a BListView. It is a designer component that wraps a BenColumnHeader
 * control for the header, holds the per-column settings the list reads to draw and edit rows, and
 * passes header properties straight to that control. Row-display setters invalidate the list's
 * bPanel and header setters invalidate the header, some unconditionally and the rest only when a
 * list is linked and its _ImediateModification flag is on. Hiding is a width of zero: Cacher,
 * Montrer, NonVisible and IsCacher all go through Width, and the _Cache flag with a SizeChanged
 * handler holds a hidden header at zero. PosIndex renumbers the list's other columns around a
 * move, and GetColonneEdit asks the list and any _EvColonneEdit subscribers whether a row's cell
 * may be edited.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RepCommon;

namespace Listes
{
    [DesignTimeVisibleAttribute(false)]
    public class BColumnHeader : System.ComponentModel.Component
    {
        public Object Tag;

        public ProcedureFormatage.PTransform procStyle;
        /// <summary>
        /// Header control that every header-facing property and SauvWidth read and write; it is
        /// created in the constructor and exposed through Control.
        /// </summary>
        internal BenColumnHeader ControlHeader;
        internal bool _CheckBox = false;
        internal bool _ColorFix = false;
        /// <summary>
        /// Backs the read-only Index property; nothing in this class assigns it.
        /// </summary>
        internal int _Index;
        /// <summary>
        /// Owning list, null until ListView is set; each member here that reaches into the list
        /// checks it first.
        /// </summary>
        internal BListView _ListView;
        internal bool _ReturnLigneCol = false;
        private bool _ColonneEdit = false;

        /// <summary>
        /// Index into the list's ControlSaisies collection; GetColonneEdit uses it to pick the
        /// editor handed to _EvColonneEdit subscribers, so it must be a valid index there whenever
        /// that event has subscribers.
        /// </summary>
        internal int _TypeSaisie = 0;
        internal bool _VideSiDouble = false;
        private EventHandler _Comportement = null;
        /// <summary>
        /// True while the last value given to Width was zero; the SizeChanged handler reads it to
        /// push a header resized by the platform back to zero.
        /// </summary>
        private bool _Cache = false;
        public Object ContextData;
        
        /// <summary>
        /// Creates the header control at width 30, matching the Width property's default value, and
        /// wires the handler that keeps a hidden column at zero.
        /// </summary>
        public BColumnHeader()
        {
            ControlHeader = new BenColumnHeader();
            ControlHeader.Width = 30;
            // A header hidden as its window is made (a saved layout read at the form's Load) is
            // given a width back by Mono when the window's first size comes in: it is hidden again.
            ControlHeader.SizeChanged += (object sender, EventArgs e) => { if (_Cache && ControlHeader.Width != 0) Width = 0; };
        }

        private int _Lieur = 0;
        private bool _NonVisible = false;
        private BListView.PEdit _ColonneEditHandler;
        private bool _AutoTrie = true;

        /// <summary>
        /// Setting it applies the state at once: true hides through Cacher, false calls Montrer,
        /// which restores the column to SauvWidth.
        /// </summary>
        [DefaultValue(false)]
        [Category("Visible")]
        [Description("Vraix force la colonne è rester caché")]
        [Browsable(true)]
        public bool NonVisible
        {
            get { return _NonVisible; }
            set
            {
                _NonVisible = value;

                if (_NonVisible) Cacher();
                else Montrer();
            }
        }
        /// <summary>
        /// Handlers are kept in _ColonneEditHandler and are consulted only by GetColonneEdit; a
        /// handler that leaves the arguments' Valide false vetoes editing of that row's cell.
        /// </summary>
        internal event BListView.PEdit _EvColonneEdit
        {
            add { _ColonneEditHandler += value; }
            remove { _ColonneEditHandler -= value; }
        }
        [Description("Retourne ou définit le lien entre les colonnes")]
        [Category("TitreSuperieur")]
        [DefaultValue(0)]
        [Browsable(true)]
        public int Lieur
        {
            get { return _Lieur; }
            set
            {
                _Lieur = value;
                if (_ListView != null && _ListView._ImediateModification)
                {
                    _ListView.bPanel.Invalidate();
                }
            }
        }
        [Description("Retourne ou définit la possition du titre sur la barre de Colonne supérieur")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Browsable(true)]
        [Category("TitreSuperieur")]
        public ContentAlignment SAlign
        {
            get { return _SAlign; }
            set
            {
                _SAlign = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }
        
        [Category("TitreSuperieur")]
        [Description("Retourne ou définit la font du titre sur la barre de Colonne supérieur")]
        [Browsable(true)]
        public Font SFont
        {
            get { return _SFont; }
            set
            {
                _SFont = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }
        [DefaultValue("")]
        [Description("Retourne ou définit le titre sur la barre de Colonne supérieur")]
        [Browsable(true)]
        [Category("TitreSuperieur")]
        public String TitreSuperieur
        {
            get { return _TitreSuperieur; }
            set
            {
                _TitreSuperieur = value;
            }
        }

        [Browsable(true)]
        [Description("Retourne ou définit les lignes n'affiche pas la même chose deux fois de suite")]
        [DefaultValue(false)]
        [Category("Colonne")]
        public bool VideSiDouble
        {
            get { return _VideSiDouble; }
            set { _VideSiDouble = value; }
        }
        [Description("Retourne ou définit si la colonne est totalisée automatiquement")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool AutoTotal
        {
            get { return _AutoTotal; }
            set { _AutoTotal = value; }
        }
        bool _AutoTotal = false;
        
        [Browsable(false)]
        public System.Windows.Forms.Control Control
        {
            get { return ControlHeader; }
        }
        /// <summary>
        /// Hidden from designer serialization, so it has to be assigned in code; here it is invoked
        /// by OnModificationComportement.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler Comportement
        {
            get { return _Comportement; }
            set { _Comportement = value; }
        }
        /// <summary>
        /// Width remembered on the header control; Montrer restores the column to this value, so if
        /// it is zero a shown column stays at width zero and IsCacher still reports it hidden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SauvWidth
        {
            get { return ControlHeader._SauvWidth; }
            set { ControlHeader._SauvWidth = value; }
        }
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Autorise le tri de la colonne")]
        public bool AutoTrie
        {
            get { return _AutoTrie; }
            set { _AutoTrie = value; }
        }
        [Browsable(true)]
        [Category("Colonne")]
        [DefaultValue(0)]
        [Description("Retourne ou définit la position du type de champ de saisie utilisé dans la liste des ControlSaisies")]
        public int TypeSaisie
        {
            get { return _TypeSaisie; }
            set { _TypeSaisie = value; }
        }
        [Category("Colonne")]
        [Browsable(true)]
        [Description("Retourne et définit si une case à cochée apparait dans tous les éléments de la colonne")]
        [DefaultValue(false)]
        public bool CheckBox
        {
            get { return _CheckBox; }
            set { _CheckBox = value; }
        }
        internal ColumnCasing _FormatChamp = ColumnCasing.Style;

        [DefaultValue(ColumnCasing.Style)]
        [Description("Retourne ou définit le type d'affichage des lignes de la colonne")]
        [Browsable(true)]
        public ColumnCasing FormatChamp
        {
            get { return _FormatChamp; }
            set { _FormatChamp = value; }
        }

        [DefaultValue("")]
        [Description("Retourne ou définit le ToolTip de la colonnne")]
        [Browsable(true)]
        [Category("Entête")]
        public string InfoToolTip
        {
            get { return ControlHeader.InfoToolTip; }
            set
            {
                ControlHeader.InfoToolTip = value;
                if ((_ListView != null) && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
            }
        }
        /// <summary>
        /// Second tooltip text stored on the header beside InfoToolTip; being protected internal,
        /// it is reachable only from this assembly or derived classes.
        /// </summary>
        protected internal String IInfoToolTip
        {
            get { return ControlHeader._IInfoToolTip; }
            set
            {
                ControlHeader._IInfoToolTip = value;
                if ((_ListView != null) && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
            }
        }
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Retourne ou définit si la colonne doit tenir compte des couleurs de thème")]
        [Category("Colonne")]
        public bool ColorFix
        {
            get { return _ColorFix; }
            set { _ColorFix = value; }
        }

        /// <summary>
        /// The getter reports false for any zero-width column whatever the stored flag;
        /// GetColonneEdit reads the field instead and adds the list and event checks.
        /// </summary>
        [Category("Colonne")]
        [DefaultValue(false)]
        [Description("Retourne ou définit si on peut saisie des données dans cette colonne")]
        [Browsable(true)]
        public bool ColonneEdit
        {
            get
            {
                if (IsCacher()) return false;
                return _ColonneEdit;
            }
            set { _ColonneEdit = value; }
        }
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Retourne ou définit si le texte dans les lignes de la colonnne doivent retourner à la ligne en cas de débordement")]
        [Category("Colonne")]
        public bool ReturnLigneCol
        {
            get { return _ReturnLigneCol; }
            set
            {
                _ReturnLigneCol = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }

        [Browsable(true)]
        [Description("Retourne et définit la Font d'affichage des lignes dans la colonne")]
        [Category("Colonne")]
        public Font ColFont
        {
            get { return _ColFont; }
            set
            {
                _ColFont = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }
        /// <summary>
        /// Row font starts as the WinForms default control font, as SFont does.
        /// </summary>
        internal Font _ColFont = System.Windows.Forms.Control.DefaultFont;

        [Category("Colonne")]
        [Browsable(true)]
        [Description("Retourne et définit la couleur d'écriture des lignes dans la colonne")]
        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        public Color ColForeColor
        {
            get { return _ColForeColor; }
            set
            {
                _ColForeColor = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }

        internal Color _ColForeColor = System.Drawing.Color.Black;
        internal ContentAlignment _ColAlign = System.Drawing.ContentAlignment.MiddleLeft;
        internal ContentAlignment _CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;

        [Category("Colonne")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        [Browsable(true)]
        [Description("Retourne ou définit l'alignement de la checkbox dans les lignes des la colonne")]
        public ContentAlignment CheckAlign
        {
            get { return _CheckAlign; }
            set
            {
                _CheckAlign = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }
        [Description("Retourne ou définit l'aligement du texte dans les lignes de la colonne")]
        [DefaultValue(typeof(ContentAlignment), "MiddleLeft")]
        [Browsable(true)]
        [Category("Colonne")]
        public ContentAlignment ColAlign
        {
            get { return _ColAlign; }
            set
            {
                _ColAlign = value;
                if (_ListView != null && _ListView._ImediateModification) { _ListView.bPanel.Invalidate(); }
            }
        }

        [Description("Retourne ou définit les liens avec le control liste")]
        [DefaultValue(null)]
        [Category("Lien")]
        [Browsable(true)]
        public BListView ListView
        {
            get { return _ListView; }
            set { _ListView = value; }
        }
        [Category("Entête")]
        [Description("Retourne ou définit la marge à appliqué au texte de la colonne pour laisser de la place un object(Voir Calcul)")]
        [Browsable(true)]
        public System.Drawing.Rectangle MargeColumn
        {
            get { return ControlHeader.MargeColumn; }
            set
            {
                ControlHeader.MargeColumn = value;
                if (_ListView != null && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
            }
        }
        [Description("Retourne ou définit si le texte de la colonne retourne à la ligne")]
        [DefaultValue(false)]
        [Category("Entête")]
        [Browsable(true)]
        public bool ReturnLigne
        {
            get { return ControlHeader.ReturnLigne; }
            set
            {
                ControlHeader.ReturnLigne = value;
                if (_ListView != null && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
            }
        }
        [Description("Retourne ou définit les libellés de la colonne")]
        [Browsable(true)]
        [DefaultValue("")]
        [Category("Entête")]
        public string Text
        {
            get { return ControlHeader.Text; }
            set
            {
                ControlHeader.Text = value;
                if (_ListView != null && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
            }
        }
        /// <summary>
        /// Zero is the hidden state: _Cache is set before the equality test, so even a repeated
        /// zero marks the column hidden for the SizeChanged handler, and any non-zero value clears
        /// it.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(30)]
        [Category("Entête")]
        [Description("Retourne ou définit la largeur de la colonne")]
        public new int Width
        {
            get { return ControlHeader.Width; }
            set
            {
                _Cache = value == 0;
                if (ControlHeader.Width != value)
                {
                    ControlHeader.Width = value;
                    // After a real width change the list lays its headers out again from the
                    // current horizontal scroll offset, passed negated; this happens even when
                    // _ImediateModification is off.
                    if (_ListView != null)
                    {
                        _ListView._CalculPosHeader(-_ListView.bhScrollBar.Value);
                    }
                    if (_ListView != null && _ListView._ImediateModification) { ControlHeader.Invalidate(); }
                }
            }
        }
        [Browsable(true)]
        [Description("Alignement du test")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Category("Entête")]
        public ContentAlignment TextAlign
        {
            get { return ControlHeader.TextAlign; }
            set
            {
                ControlHeader.TextAlign = value;
                ControlHeader.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Category("Entête")]
        [Description("Alignement de l'image")]
        public ContentAlignment ImageAlign
        {
            get { return ControlHeader.ImageAlign; }
            set
            {
                ControlHeader.ImageAlign = value;
                ControlHeader.Invalidate();
            }
        }
        [Description("Image puisée dans l'IconPack")]
        [DefaultValue("")]
        [Category("Entête")]
        [Browsable(true)]
        public string IconPackImg
        {
            get { return ControlHeader.IconPackImg; }
            set
            {
                ControlHeader.IconPackImg = value;
                ControlHeader.Invalidate();
            }
        }

        /// <summary>
        /// -1 means the column has no display position yet; PosIndex then stores the new value
        /// without shifting any other column.
        /// </summary>
        internal int _PosIndex = -1;

        [Description("Retourne ou définit la postion de la colonne dans la liste")]
        [Category("Entête")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int PosIndex
        {
            get { return _PosIndex; }
            set
            {
                if (_PosIndex == value) return;

                if (_ListView != null)
                {
                    // The loops below treat list index i as the column at display position i, so
                    // the columns are sorted with TrieDansLOdreDAffichage before renumbering and
                    // sorted again afterwards to move this column into its new slot.
                    ListColumnHeader.TrieDansLOdreDAffichage _Comparaison = new ListColumnHeader.TrieDansLOdreDAffichage();
                    _ListView._Columns.Sort(_Comparaison);
                    
                    // A target past the last index, or a column with no position yet, just takes
                    // the value and no other column is renumbered.
                    if (value >= _ListView._Columns.Count || (_PosIndex == -1))
                    {
                        _PosIndex = value;
                    }
                    else if (value < _PosIndex)
                    {
                        // Moving left, e.g. from 4 to 1: the columns at indices 1, 2 and 3 get
                        // positions 2, 3 and 4, which frees position 1 for this column.
                        for (Int32 i = value; i < _PosIndex; i++)
                        {
                            _ListView._Columns[i]._PosIndex = i + 1;
                        }
                    }
                    else if (value > _PosIndex)
                    {
                        // Moving right, e.g. from 1 to 4: the columns at indices 2, 3 and 4 get
                        // positions 1, 2 and 3, which frees position 4 for this column.
                        for (Int32 i = _PosIndex + 1; i <= value; i++)
                        {
                            _ListView._Columns[i]._PosIndex = i - 1;
                        }
                    }
                    _PosIndex = value;
                    _ListView._Columns.Sort(_Comparaison);
                }
                else
                {
                    // With no list there is nothing to renumber, so the value is stored as given.
                    _PosIndex = value;
                }
            }
        }
        
        [Category("Entête")]
        [DefaultValue(HorizontalAlignment.Left)]
        [Browsable(true)]
        [Description("Retourne l'Index de départ")]
        public int Index
        {
            get { return _Index; }
        }

        [DefaultValue(null)]
        [Category("Lien")]
        [Browsable(true)]
        [Description("Retourne ou définit la liste des images")]
        public ImageList ImageList
        {
            get { return ControlHeader.ImageList; }
            set
            {
                ControlHeader.ImageList = value;
                ControlHeader.Invalidate();
            }
        }
        [DefaultValue(-1)]
        [Browsable(true)]
        [Description("Retourne ou définit l'index dans la liste des images")]
        [Category("Entête")]
        public int ImageIndex
        {
            get { return ControlHeader.ImageIndex; }
            set
            {
                ControlHeader.ImageIndex = value;
                ControlHeader.Invalidate();
            }
        }

        [Category("Entête")]
        [Description("Retourne ou définit la Font de la colonne")]
        [Browsable(true)]
        public new Font Font
        {
            get { return ControlHeader.Font; }
            set
            {
                ControlHeader.Font = value;
                ControlHeader.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Entête")]
        [Description("Retourne ou définit la couleur d'écriture de la colonne")]
        public new Color ForeColor
        {
            get { return ControlHeader.ForeColor; }
            set
            {
                ControlHeader.ForeColor = value;
                ControlHeader.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(null)]
        [Description("Image en direct")]
        [Category("Entête")]
        public System.Drawing.Image Image
        {
            get { return ControlHeader.Image; }
            set
            {
                ControlHeader.Image = value;
                ControlHeader.Invalidate();
            }
        }
        /// <summary>
        /// Calls Comportement with this column as sender; nothing happens when it is unset or the
        /// header control is disposed.
        /// </summary>
        public void OnModificationComportement()
        {
            if (ControlHeader != null && !ControlHeader.IsDisposed && _Comportement != null)
            {
                _Comportement(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Hosts an extra control inside the header and brings it to the front of the header's
        /// children so they do not cover it.
        /// </summary>
        public void AddControl(System.Windows.Forms.Control Control)
        {
            ControlHeader.Controls.Add(Control);
            Control.BringToFront();
        }
        private ContentAlignment _SAlign = ContentAlignment.MiddleLeft;
        private Font _SFont = System.Windows.Forms.Control.DefaultFont;
        private string _TitreSuperieur = "";

        /// <summary>
        /// Restores the column to SauvWidth unless NonVisible is set, in which case it hides it
        /// again, so NonVisible always wins over a show request.
        /// </summary>
        public void Montrer()
        {
            if (_NonVisible)
            {
                Cacher();
            }
            else
            {
                Width = SauvWidth;
            }
        }
        /// <summary>
        /// Hides by assigning zero through Width, which also sets _Cache and lays the list's
        /// headers out again.
        /// </summary>
        public void Cacher()
        {
            Width = 0;
        }
        /// <summary>
        /// Any zero width counts as hidden, whether it came from Cacher, NonVisible or a direct
        /// Width assignment.
        /// </summary>
        public bool IsCacher()
        {
            return this.Width == 0;
        }
        public bool IsColumn()
        {
            return !ControlHeader._BoisMort;
        }

        /// <summary>
        /// Returns false without a list or when the list's SaisieBox is off; otherwise it returns
        /// the stored _ColonneEdit flag, except that an editable column with subscribers can be
        /// refused row by row.
        /// </summary>
        public bool GetColonneEdit(int Ligne)
        {
            if (_ListView != null)
            {
                if (!_ListView.SaisieBox) return false;
                if (_ColonneEdit)
                {
                    if (_ColonneEditHandler != null)
                    {
                        // Subscribers receive the column's display position, the row, the editor
                        // at TypeSaisie in the list's ControlSaisies and this column, with
                        // SensValidation.Aucun as the direction.
                        EventArgsEdit e = new EventArgsEdit(EventArgsEdit.SensValidation.Aucun, this.PosIndex, Ligne, ListView.ControlSaisies[_TypeSaisie], this);
                        _ColonneEditHandler(this, e);
                        if (!e.Valide) return false;
                    }
                }
                return _ColonneEdit;
            }
            return false;
        }
        /// <summary>
        /// Forwards to the header control's PerformClick, so the header reacts as if it had been
        /// clicked.
        /// </summary>
        public void PerformClick()
        {
            if (ControlHeader != null)
            {
                ControlHeader.PerformClick();
            }
        }
    }
}
