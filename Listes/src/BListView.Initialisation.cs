/*
 * Sets up an owner-drawn list control: its state fields and their defaults, the constructor that
 * builds and nests the child panels, scrollbars, header cells and context menu, and helpers for
 * column layout, the totals menu entry and painting. The constructor calls InitializeComponent
 * first, because the child controls it then links together and parents are only created there. It
 * then derives the selection colours, computes header and row sizes, and appends translated
 * entries after the thirteen designer menu items. RestaureColonnes compares the current columns
 * with a saved layout and reapplies it only when they differ. While _ImediateModification is
 * false, both paint overrides return without drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

using LoadResources;


using MelnoBex;

using utilitaires;

using TemplateObjet;

namespace Listes
{
    public partial class BListView : Control, IUpdateIU
    {
        internal Mutex _MutexMulti = new Mutex();
        internal Dictionary<object, bool> _ListCheck = new Dictionary<object, bool>();
        #region matrix
        /// <summary>
        /// Identity matrix except for a 0.5 alpha scale on the diagonal; in the 5x5 layout used by
        /// System.Drawing.Imaging.ColorMatrix it keeps red, green and blue and halves opacity, so a
        /// pixel at alpha 255 comes out near 127.
        /// </summary>
        private float[][] _MatrixItems = new float[][] { 
            new float[]{ 1,  0,  0,  0,  0}, 
            new float[]{ 0,  1,  0,  0,  0}, 
            new float[]{ 0,  0,  1,  0,  0}, 
            new float[]{ 0,  0,  0, .5f,  0}, 
            new float[]{ 0,  0,  0,  0,  1}
        };
        #endregion


#region differents choix lors du save des images
        /// <summary>
        /// Mirrors the Checked state of menuItemActiveSauv; its click handler in the constructor
        /// writes this field after toggling.
        /// </summary>
        bool _SauveColList = true;
        bool _MenuSauve = true;
#endregion

        private List<_SupEnteteInfo> _InfosSupEntete = new List<_SupEnteteInfo>();

#region Liste Contenant les 
        internal List<BListViewItem> _ListeMultiSelect = new List<BListViewItem>();
#endregion
        int _TaillePlusHeader = 6;
        int _TailleEspace = 2;
        private Dictionary<int, BColumnHeader> _ColumnsIndex = new Dictionary<int, BColumnHeader>();

        #region Champs de gestion du déplacement des Headers
        bool _ColumnMove = true;
        #endregion

        #region Clase contenant la session de recherche en cours
        private OInfoRecherches _OInfoRecherches = new OInfoRecherches();
        #endregion

#region Nom des fichiers de sauvegarde
        string _NomDeSauveGarde = "";
#endregion
        internal bool _FenetrePop = true;// sert a fermer la minifenetre de recherche lors du click a l'exterieur
#region Totalisation
        internal Color _ColorFondTotal = SystemColors.Window;
        Color _ColorTotal = SystemColors.WindowText;
        /// <summary>
        /// Starts at Haut; the menuPosTotal click handler flips it between Haut and Bas.
        /// </summary>
        internal PosTaille _PosLigneTotal = PosTaille.Haut;
#endregion

        internal VTooltip _BToolTip = new VTooltip();

        internal Mutex _ItemMutex = new Mutex();

#region Stockage des indexs des Headers Cliquable (pour le déplacement)
        /// <summary>
        /// The value -1 in these three fields means no header column is involved.
        /// </summary>
        internal int _PreColSelect = -1;
        internal int _PrePosColSelect = -1;
        internal int _ColSelect = -1;
#endregion

#region gestion du temps de l'image entre la recherche (rafraichissement toutes les 1s)
        bool _TimeOutRecherche = true;   // bool pour savoir si on utilise cette fonction
        int _LimiteTimeOutRecherche = 2000;   // limitation du temps de recherche

#endregion

#region variable de recherche
        internal string _ChampRecherche = "";        // propriété de la colonne indexé par la series
        #endregion

#region Gestion des tail de Header Ligne
        /// <summary>
        /// These are starting values only: after InitializeComponent the constructor calls
        /// _CalTailleHeader, _CalSubTailleHeader and _CalTailleLigne.
        /// </summary>
        internal int _Tailleligne = 20;
        internal bool _TailleHeaderAuto = true;
        private bool _TailleLigneAuto = true;
        internal bool _HeaderCliquable = true;
        internal bool _HeaderVisible = true;

        internal bool _TailleSupHeaderAuto = true;
        internal int _TailleSupHeader = 30;
        /// <summary>
        /// Non géré par le design : Rajoute la Deuxième ligne non personnalisable uniquement par le programme
        /// </summary>
        internal List<SupColumnHeader> _SupColumns = new List<SupColumnHeader>();
        #endregion

#region pour gestion de la selection
        protected internal int _Selected = -1;     //lignes sélectionnées
        internal int _PreSelect = -1;     // ligne  préSélectionnée
        /// <summary>
        /// When false, OnPaintBackground and OnPaint return at once, so nothing is drawn until it
        /// is set back to true.
        /// </summary>
        internal bool _ImediateModification = true;
        internal bool _ActiveSelection = true;
        internal bool _ActivePreSelection = true;
#endregion

#region pour le design
        internal int _TailleHeader = 30;
        internal Color _BackColor_ligne1 = Color.FromArgb(220, 232, 255);
        private Color _ForeColor_ligne1 = SystemColors.WindowText;
        internal Color _BackColor_ligne2 = SystemColors.Window;
        private Color _ForeColor_ligne2 = SystemColors.WindowText;
        internal Color _ColorPreSelectFond = Color.LightSteelBlue;
        /// <summary>
        /// Overwritten in the constructor while _CSContour2CSFond is true, so this default only
        /// remains when that flag is false.
        /// </summary>
        private Color _ColorSelectFond = Color.LightSteelBlue;
        internal Color _ColorSelectContour = SystemColors.Highlight;
        internal Color _ColorGrille = Color.LightGray;
        /// <summary>
        /// True by default, so the constructor derives the selection fill from _ColorSelectContour
        /// and the pre-selection fill from that selection fill, in that order.
        /// </summary>
        bool _CSContour2CSFond = true;
        internal bool _GrillVertical = true;
        Color _ColorDisable = SystemColors.GrayText;

        bool _ActionEnter = true;

        #region one time used
        System.Drawing.SolidBrush _Selb = new System.Drawing.SolidBrush(Color.White);
        System.Drawing.SolidBrush _Bush = new System.Drawing.SolidBrush(Color.White);
        #endregion
#endregion

        /// <summary>
        /// Removes the sort indicator by setting each column's ImageIndex to -1; only the header
        /// image changes here, and the item order is left as it is.
        /// </summary>
        public void AnnulTrie()
        {
            foreach (BColumnHeader BCH in Columns)
                BCH.ImageIndex = -1;
        }

        public BListView()
        {
            // The collections and helpers get a reference to this list before any child control
            // exists.
            _ColonnesRecherche = new ORecherches(this);
            _StyleCase = new ListStyle(this);
            _Columns = new ListColumnHeader(this);
            _Items = new BListViewItemCollection(this);
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the control
            // paint itself in one buffered pass; ResizeRedraw is off, so a resize does not
            // invalidate the control by itself.
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            // Must come before the lines below: bPanel, the scrollbars, the header cells and
            // vCheckBoxAll are created there, and InitializeComponent sets bPanel.ParentList to
            // null, which the next line replaces.
            InitializeComponent();
            bPanel.ParentList = this;
            // Builds the nesting: the vertical scrollbar sits inside its own panel, and the first
            // header cell and the check cell sit inside bPanel, with the check-all box filling the
            // check cell.
            this.Controls.Add(vPanelScrollV);
            this.Controls.Add(bhScrollBar);
            vPanelScrollV.Controls.Add(bvScrollBar);
            bPanel.Controls.Add(benColumnHeader0);
            bPanel.Controls.Add(benColumnCheck0);
            benColumnCheck0.Controls.Add(vCheckBoxAll);
            vCheckBoxAll.Dock = System.Windows.Forms.DockStyle.Fill;
            vCheckBoxAll.TabStop = false;
            this.Controls.Add(bPanel);
            this.Controls.Add(tPanel);
            _ControlSaisies = new ControlSaisies(this);
            // Registers one editor, an EditBoxSaisie, as the default in-cell editor.
            _ControlSaisies.Add(new EditBoxSaisie());
            benColumnHeader0.Index = 0;
            benColumnCheck0.Index = 0;
            // The wheel is handled at the list level and sent to the same handler bPanel uses.
            this.MouseWheel += new MouseEventHandler(BPanel_MouseWheel);
            if (_CSContour2CSFond)
            {
                _ColorSelectFond = Drawsplus.HLSSelect(_ColorSelectContour);
                _ColorPreSelectFond = Drawsplus.HLSSelect(_ColorSelectFond);
            }
            // Taille des différents élément par défaut
            _CalTailleHeader(); // utiliser que pour la premiere fois du design
            _CalSubTailleHeader();// utiliser que pour la premiere fois du design
            _CalTailleLigne();
            _SizeHeader(0);


            #region Création du popup de recherches
            this.minipop = new PopRecherche(this);
            #endregion

            #region Création du Menu de la fenêtre (pour les branches)
            // Each lambda reads ActiveColumn at click time, not when the handler is attached, so
            // the check commands apply to whichever column is active when the menu is used.
            vClose.Click += new EventHandler((object sender, EventArgs e) => { this.CloseTree(); });
            vOpen.Click += new EventHandler((object sender, EventArgs e) => { this.OpenTree(); });
            vAllCheck.Click += new EventHandler((object sender, EventArgs e) => { this.CheckBoxAll(ActiveColumn); });
            vAllUncheck.Click += new EventHandler((object sender, EventArgs e) => { this.UnCheckBoxAll(ActiveColumn); });
            vInverse.Click += new EventHandler((object sender, EventArgs e) => { this.InvertCheckBox(ActiveColumn); });
            vInverseSelect.Click += new EventHandler((object sender, EventArgs e) => { InverseSelect(); });
            vSelectAll.Click += new EventHandler((object sender, EventArgs e) => { SelectAll(); });
            vPrint.Click += new EventHandler((object sender, EventArgs e) => { this.PrintPreview(); });
            vAutoResize.Click += new EventHandler(vAutoResize_Click);

            #region Ajout d'éléments au menu (Ici pour avoir un contrôle du menu (couleur: pour Destkop))


            // Numbering starts at 5 and each added entry takes the next value through i++;
            // menuShowAllColumns alone is given index 0.
            int i = 5;
            menuItemShowHideColumns = new VMenuItem(LoadPack.Translate("Montrer/Cacher les colonnes"));
            menuItemShowHideColumns.Index = i++;
            menuItemHideCurColumn = new VMenuItem("");
            menuItemHideCurColumn.Click += new EventHandler(myNewItem_Click);
            menuItemHideCurColumn.Index = i++;


            menuItemCopyCurColumn = new VMenuItem(LoadPack.Translate("Copier vers le presse papier"));
            menuItemCopyCurColumn.Index = i++;
            menuItemCopyCurColumn.Tag = null;
            menuItemCopyCurColumn.Click += new EventHandler(menuItemCopyCurColumn_Click);

            menuShowAllColumns = new VMenuItem(LoadPack.Translate("Montrer toutes les colonnes"));
            menuShowAllColumns.DefaultItem = true;
            menuShowAllColumns.Index = 0;
            menuShowAllColumns.Click += new EventHandler(menuShowAllColumns_Click);

            // These three entries are appended after the thirteen items that InitializeComponent
            // put into MBrowse.
            MBrowse.MenuItems.AddRange(new VMenuItem[] { menuItemShowHideColumns, menuItemHideCurColumn, menuItemCopyCurColumn });

            menuItemDefault = new VMenuItem(LoadPack.Translate("Restaurer la position de la liste par défaut"));
            menuItemDefault.Index = i++;
            menuItemDefault.Click += new EventHandler((object sender, EventArgs e) => { RestaureColonnes(); });

            menuItemActiveSauv = new VMenuItem(LoadPack.Translate("Sauvegarder la taille et l'ordre de chaque colonne"));
            menuItemActiveSauv.Index = i++;
            menuItemActiveSauv.ActiveChecked = true;
            // Turning column saving off also unchecks and disables the sort-saving entry and
            // clears SauveIcone. Turning it back on only re-enables that entry and leaves it
            // unchecked, so sorting must be re-checked by hand. Either way, _SauveColList ends up
            // equal to the new Checked value.
            menuItemActiveSauv.Click += new EventHandler((object sender, EventArgs e) =>
                {
                    if (((MenuItem)sender).Checked)
                    {
                        ((MenuItem)sender).Checked = false;
                        menuItemActiveSauvTrie.Checked = false;
                        SauveIcone = false;
                        menuItemActiveSauvTrie.Enabled = false;
                    }
                    else
                    {
                        ((MenuItem)sender).Checked = true;
                        menuItemActiveSauvTrie.Enabled = true;
                    }
                    _SauveColList = ((MenuItem)sender).Checked;
                }
                );
            menuItemActiveSauvTrie = new VMenuItem(LoadPack.Translate("Sauvegarder le tri des colonnes"));
            menuItemActiveSauvTrie.Index = i++;
            menuItemActiveSauvTrie.ActiveChecked = true;
            // Toggles its own check mark and copies the result into SauveIcone.
            menuItemActiveSauvTrie.Click += new EventHandler((object sender, EventArgs e) =>
            {
                if (((MenuItem)sender).Checked)
                {
                    ((MenuItem)sender).Checked = false;
                }
                else
                {
                    ((MenuItem)sender).Checked = true;
                }
                SauveIcone = ((MenuItem)sender).Checked;
            }
                );



            menuItemAnnulTrie = new VMenuItem(LoadPack.Translate("Annuler le tri sur toutes les colonnes"));
            menuItemAnnulTrie.Index = i++;
            menuItemAnnulTrie.Click += new EventHandler((object sender, EventArgs e) => { AnnulTrie(); });

            menuItemSeparateur1 = new VMenuItem("-");
            menuItemSeparateur1.Index = i++;

            menuItemSeparateur4 = new VMenuItem("-");
            menuItemSeparateur4.Index = i++;

            menuItemSeparateur3 = new VMenuItem("-");
            menuItemSeparateur3.Index = i++;

            menuPosTotal = new VMenuItem("");
            menuPosTotal.Index = i++;
            // Swaps the totals row between Haut and Bas, then refreshes the menu label so that it
            // offers the opposite position.
            menuPosTotal.Click += new EventHandler((object sender, EventArgs e) => { if (PosLigneTotal == PosTaille.Bas) PosLigneTotal = PosTaille.Haut; else PosLigneTotal = PosTaille.Bas; AfficherTypeTotalPop(); });



            MBrowse.MenuItems.AddRange(new VMenuItem[] { menuItemSeparateur4, menuItemDefault, menuItemAnnulTrie, menuItemSeparateur1, menuItemActiveSauv, menuItemActiveSauvTrie, menuItemSeparateur3, menuPosTotal });

            #endregion // Ajout d'éléments

            #endregion
            _PlatformID = Environment.OSVersion.Platform;

            // Forwards progress notifications from bPanel's GraphicWaiter as evAffichageProgress,
            // with this list as the sender; nothing is raised when no handler is attached.
            this.bPanel.GraphicWaiter.EvAffichageProgress += new EventHandler((object sender, EventArgs e) =>
            {
                if (evAffichageProgress != null)
                {
                    evAffichageProgress(this, EventArgs.Empty);
                }
            });


            // Toolmessage liese a la colonne checkBox
            String toolTipText = LoadPack.Translate("Cette coche : coche ou décoche les cases de multi-sélection en fonction de sa valeur.\n");
            // The five translated lines describe the Space shortcuts; the same text is attached to
            // the check cell and to the check-all box, so both show the same tooltip.
            toolTipText += LoadPack.Translate("[Espace] Inverse l'état des coches des lignes sélectionnées.\n");
            toolTipText += LoadPack.Translate("[Ctrl] + [Espace] Force sur l'état coché sur les lignes sélectionnées.\n");
            toolTipText += LoadPack.Translate("[Shif] + [Espace] (avec ou sans [Ctrl]) Force sur l'état dé-coché sur les lignes sélectionnées.\n");
            toolTipText += LoadPack.Translate("[Alt] + [Espace] décoche toutes les coches de la liste.");
            _BToolTip.SetToolTip(this.benColumnCheck0, toolTipText);
            _BToolTip.SetToolTip(this.vCheckBoxAll, toolTipText);
        }
        /// <summary>
        /// Does nothing while menuPosTotal is null. The label always proposes the position opposite
        /// to PosLigneTotal, for example Bas gives the "en haut" text. The entry and its separator
        /// are hidden whenever LigneTotal is false.
        /// </summary>
        void AfficherTypeTotalPop()
        {
            if (menuPosTotal != null)
            {
                if (PosLigneTotal == PosTaille.Bas)
                {
                    menuPosTotal.Text = LoadPack.Translate("Afficher la ligne de totalisation en haut de la liste");
                }
                else
                {
                    menuPosTotal.Text = LoadPack.Translate("Afficher la ligne de totalisation en bas de la liste");
                }
                if (!LigneTotal)
                {
                    menuPosTotal.Visible = false;
                    menuItemSeparateur3.Visible = false;
                }
                else
                {
                    menuPosTotal.Visible = true;
                    menuItemSeparateur3.Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns when there is no saved layout or no column. It indexes Columns by the same i it
        /// uses for sauvPosCol, so Columns must hold at least sauvPosCol.Length entries. The first
        /// column whose index, width or sort image differs from the saved Order, Width or
        /// StateImageIndex stops the scan; for example, a matching width but a different order is
        /// enough. Only then is the layout restored, the items re-sorted if DoitOnTrier asks for
        /// it, the columns refreshed and apresDefautColonne raised.
        /// </summary>
        public void RestaureColonnes()
        {
            if (sauvPosCol == null || Columns.Count == 0)
                return;
            bool bUpdt = false;
            for (int i = 0; i < sauvPosCol.Length; i++)
            {
                if (Columns[i].Index != sauvPosCol[i].Order || Columns[i].Width != sauvPosCol[i].Width || Columns[i].ImageIndex != sauvPosCol[i].StateImageIndex)
                {
                    bUpdt = true;
                    break;
                }
            }
            if (bUpdt)
            {
                RestorePosCol(sauvPosCol);
                if (DoitOnTrier())
                {
                    IComparer myreverse = new myReverserClass(this);
                    Items.Sort(myreverse);
                }
                UpdateColumns();
                // utilisé pour le mode Desktop uniquement
                if (apresDefautColonne != null)
                {
                    apresDefautColonne(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Creates the child controls and the thirteen context-menu entries with indexes 0 to 12,
        /// then wires their events. timer2 ticks every 500 ms, while timer1 keeps the default Timer
        /// interval. Layout is suspended around the setup and resumed without forcing a layout
        /// pass.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.vPanelScrollV = new MelnoBex.VPanel();
            this.timer1 = new System.Windows.Forms.Timer(components);
            this.timer2 = new System.Windows.Forms.Timer(components);
            this.MBrowse = new MelnoBex.VContextMenu();
            this.vAllCheck = new MelnoBex.VMenuItem();
            this.vAllUncheck = new MelnoBex.VMenuItem();
            this.vInverse = new MelnoBex.VMenuItem();
            this.vSeparateur1 = new MelnoBex.VMenuItem();
            this.vOpen = new MelnoBex.VMenuItem();
            this.vClose = new MelnoBex.VMenuItem();
            this.vSeparateur2 = new MelnoBex.VMenuItem();
            this.vSelectAll = new MelnoBex.VMenuItem();
            this.vInverseSelect = new MelnoBex.VMenuItem();
            this.vSeparateur3 = new MelnoBex.VMenuItem();
            this.vPrint = new MelnoBex.VMenuItem();
            this.vSeparateur4 = new MelnoBex.VMenuItem();
            this.vAutoResize = new MelnoBex.VMenuItem();
            this.benColumnHeader0 = new Listes.BenColumnHeader();
            this.benColumnCheck0 = new Listes.BenColumnHeader();
            this.bPanel = new Listes.BPanel();
            this.bvScrollBar = new Listes.BVScrollBar();
            this.bhScrollBar = new Listes.BHScrollBar();
            this.tPanel = new Listes.TPanel();
            this.vCheckBoxAll = new Listes.CheckBoxList();
            this.SuspendLayout();
            // 
            // vPanelScrollV
            // 
            this.vPanelScrollV.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelScrollV.Location = new System.Drawing.Point(357, 17);
            this.vPanelScrollV.Name = "vPanelScrollV";
            this.vPanelScrollV.Size = new System.Drawing.Size(200, 100);
            this.vPanelScrollV.TabIndex = 0;
            this.vPanelScrollV.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // MBrowse
            // 
            this.MBrowse.ColorBar = System.Drawing.SystemColors.Highlight;
            this.MBrowse.IconMenu = null;
            this.MBrowse.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vAllCheck,
            this.vAllUncheck,
            this.vInverse,
            this.vSeparateur1,
            this.vOpen,
            this.vClose,
            this.vSeparateur2,
            this.vSelectAll,
            this.vInverseSelect,
            this.vSeparateur3,
            this.vPrint,
            this.vSeparateur4,
            this.vAutoResize});
            this.MBrowse.Popup += new System.EventHandler(this.MBrowse_Popup);
            // 
            // vAllCheck
            // 
            this.vAllCheck.Image = null;
            this.vAllCheck.ImageFromIconPack = null;
            this.vAllCheck.Index = 0;
            this.vAllCheck.OwnerDraw = true;
            this.vAllCheck.Text = "Tout cocher";
            // 
            // vAllUncheck
            // 
            this.vAllUncheck.Image = null;
            this.vAllUncheck.ImageFromIconPack = null;
            this.vAllUncheck.Index = 1;
            this.vAllUncheck.OwnerDraw = true;
            this.vAllUncheck.Text = "Tout décocher";
            // 
            // vInverse
            // 
            this.vInverse.Image = null;
            this.vInverse.ImageFromIconPack = null;
            this.vInverse.Index = 2;
            this.vInverse.OwnerDraw = true;
            this.vInverse.Text = "Inverser l\'état des coches";
            // 
            // vSeparateur1
            // 
            this.vSeparateur1.Image = null;
            this.vSeparateur1.ImageFromIconPack = null;
            this.vSeparateur1.Index = 3;
            this.vSeparateur1.OwnerDraw = true;
            this.vSeparateur1.Text = "-";
            // 
            // vOpen
            // 
            this.vOpen.Image = null;
            this.vOpen.ImageFromIconPack = null;
            this.vOpen.Index = 4;
            this.vOpen.OwnerDraw = true;
            this.vOpen.Text = "Tout étendre";
            // 
            // vClose
            // 
            this.vClose.Image = null;
            this.vClose.ImageFromIconPack = null;
            this.vClose.Index = 5;
            this.vClose.OwnerDraw = true;
            this.vClose.Text = "Tout contracter";
            // 
            // vSeparateur2
            // 
            this.vSeparateur2.Image = null;
            this.vSeparateur2.ImageFromIconPack = null;
            this.vSeparateur2.Index = 6;
            this.vSeparateur2.OwnerDraw = true;
            this.vSeparateur2.Text = "-";
            // 
            // vSelectAll
            // 
            this.vSelectAll.Image = null;
            this.vSelectAll.ImageFromIconPack = null;
            this.vSelectAll.Index = 7;
            this.vSelectAll.OwnerDraw = true;
            this.vSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.vSelectAll.Text = "Séléctionner tout";
            // 
            // vInverseSelect
            // 
            this.vInverseSelect.Image = null;
            this.vInverseSelect.ImageFromIconPack = null;
            this.vInverseSelect.Index = 8;
            this.vInverseSelect.OwnerDraw = true;
            this.vInverseSelect.Text = "Inverser la selection";
            // 
            // vSeparateur3
            // 
            this.vSeparateur3.Image = null;
            this.vSeparateur3.ImageFromIconPack = null;
            this.vSeparateur3.Index = 9;
            this.vSeparateur3.OwnerDraw = true;
            this.vSeparateur3.Text = "-";
            // 
            // vPrint
            // 
            this.vPrint.Image = null;
            this.vPrint.ImageFromIconPack = null;
            this.vPrint.Index = 10;
            this.vPrint.OwnerDraw = true;
            this.vPrint.Text = "&Impression";
            // 
            // vSeparateur4
            // 
            this.vSeparateur4.Image = null;
            this.vSeparateur4.ImageFromIconPack = null;
            this.vSeparateur4.Index = 11;
            this.vSeparateur4.OwnerDraw = true;
            this.vSeparateur4.Text = "-";
            // 
            // vAutoResize
            // 
            this.vAutoResize.Image = null;
            this.vAutoResize.ImageFromIconPack = null;
            this.vAutoResize.Index = 12;
            this.vAutoResize.OwnerDraw = true;
            this.vAutoResize.Text = "Ajuster la taille des colonnes automatiquement";
            // 
            // benColumnHeader0
            // 
            this.benColumnHeader0.AllowDrop = true;
            this.benColumnHeader0.BoisMort = true;
            this.benColumnHeader0.IconPackImg = null;
            this.benColumnHeader0.Index = 0;
            this.benColumnHeader0.InfoToolTip = "";
            this.benColumnHeader0.Location = new System.Drawing.Point(0, 0);
            this.benColumnHeader0.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.benColumnHeader0.Name = "benColumnHeader0";
            this.benColumnHeader0.Size = new System.Drawing.Size(0, 30);
            this.benColumnHeader0.TabIndex = 0;
            this.benColumnHeader0.TabStop = false;
            // 
            // benColumnCheck0
            // 
            this.benColumnCheck0.AllowDrop = true;
            this.benColumnCheck0.BoisMort = true;
            this.benColumnCheck0.IconPackImg = null;
            this.benColumnCheck0.Index = 0;
            this.benColumnCheck0.InfoToolTip = "";
            this.benColumnCheck0.Location = new System.Drawing.Point(0, 0);
            this.benColumnCheck0.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.benColumnCheck0.Name = "benColumnCheck0";
            this.benColumnCheck0.Size = new System.Drawing.Size(0, 30);
            this.benColumnCheck0.TabIndex = 0;
            this.benColumnCheck0.TabStop = false;
            // 
            // bPanel
            // 
            this.bPanel.BackColor = System.Drawing.SystemColors.Window;
            this.bPanel.Location = new System.Drawing.Point(0, 0);
            this.bPanel.Name = "bPanel";
            this.bPanel.ParentList = null;
            this.bPanel.Size = new System.Drawing.Size(200, 100);
            this.bPanel.TabIndex = 0;
            this.bPanel.EvTreeCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bPanel_EvTreeCheckBoxChange);
            this.bPanel.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bPanel_EvCheckBoxChange);
            // 
            // bvScrollBar
            // 
            this.bvScrollBar.Location = new System.Drawing.Point(250, 17);
            this.bvScrollBar.Name = "bvScrollBar";
            this.bvScrollBar.Size = new System.Drawing.Size(17, 80);
            this.bvScrollBar.TabIndex = 0;
            this.bvScrollBar.VisibleChanged += new System.EventHandler(this.bvScrollBar_VisibleChanged);
            this.bvScrollBar.ValueChanged += new System.EventHandler(this.bvScrollBar_ValueChanged);
            this.bvScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.bvScrollBar_Scroll);
            // 
            // bhScrollBar
            // 
            this.bhScrollBar.LargeChange = 20;
            this.bhScrollBar.Location = new System.Drawing.Point(475, 17);
            this.bhScrollBar.Name = "bhScrollBar";
            this.bhScrollBar.Size = new System.Drawing.Size(80, 17);
            this.bhScrollBar.SmallChange = 5;
            this.bhScrollBar.TabIndex = 0;
            this.bhScrollBar.Visible = false;
            this.bhScrollBar.VisibleChanged += new System.EventHandler(this.bhScrollBar_VisibleChanged);
            this.bhScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.bhScrollBar_Scroll);
            // 
            // tPanel
            // 
            this.tPanel.Location = new System.Drawing.Point(582, 17);
            this.tPanel.Name = "tPanel";
            this.tPanel.Size = new System.Drawing.Size(200, 100);
            this.tPanel.TabIndex = 0;
            this.tPanel.Visible = false;
            // 
            // vCheckBoxAll
            // 
            this.vCheckBoxAll.AutoSize = true;
            this.vCheckBoxAll.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAll.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vCheckBoxAll.ImageFromIconPack = null;
            this.vCheckBoxAll.Location = new System.Drawing.Point(0, 0);
            this.vCheckBoxAll.Name = "vCheckBoxAll";
            this.vCheckBoxAll.Size = new System.Drawing.Size(104, 24);
            this.vCheckBoxAll.TabIndex = 0;
            this.vCheckBoxAll.UseVisualStyleBackColor = true;
            this.vCheckBoxAll.CheckedChanged += new System.EventHandler(this.vCheckBoxAll_CheckedChanged);
            // 
            // BListView
            // 
            this.AllowDrop = true;
            this.ContextMenu = this.MBrowse;
            this.Name = "BListView";
            this.VisibleChanged += new System.EventHandler(this.BListView_VisibleChanged);
            this.Leave += new System.EventHandler(this.BListView_Leave);
            this.ParentChanged += new System.EventHandler(this.BListView_ParentChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BListView_KeyPress);
            this.Enter += new System.EventHandler(this.BListView_Enter);
            this.SystemColorsChanged += new System.EventHandler(this.BListView_SystemColorsChanged);
            this.SizeChanged += new System.EventHandler(this.BListView_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BListView_KeyDown);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Clears to white and draws a one-pixel border, red while _ActifFiltre is set and
        /// ControlDark otherwise. Width - 1 and Height - 1 keep the right and bottom edges inside
        /// the client area. It also resets bPanel._Decalageligne to 1 on every background paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            if (!_ImediateModification) return;
            pe.Graphics.Clear(Color.White);

            if (!_ActifFiltre)
            {
                pe.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            }
            else
            {
                pe.Graphics.DrawRectangle(new Pen(Color.Red), 0, 0, Width - 1, Height - 1);
            }

            bPanel._Decalageligne = 1;

        }
        /// <summary>
        /// Draws nothing, and because base.OnPaint is not called, handlers on this control's Paint
        /// event are not raised; ListPainted raises listViewPainted separately.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!_ImediateModification) return;

        }
        /// <summary>
        /// Raises ListViewPainted with the paint arguments it was given. Nothing is raised when no
        /// handler is attached.
        /// </summary>
        internal void ListPainted(PaintEventArgs pe)
        {
            if (listViewPainted != null)
            {
                listViewPainted(this, pe);
            }
        }
        
        // Nommé par 018 AvModele, 019 PlanSoldeBis et 093 StandardVentes : Entrée termine la
        // saisie d'une case quand il vaut true (_ActionEnter, lu par ProcessCmdKey).
        public bool ActionEnter
        {
            get { return _ActionEnter; }
            set { _ActionEnter = value; }
        }
    }

}
