/*
 * A Windows Forms control that lists stores from a query, lets the user tick stores and reorder
 * the rows, and exposes the result as an ordered list of store codes with their ticks. Setting the
 * list reorders the loaded rows to match it, and each rebuild of the rows is reordered again from
 * that list. Reading the list rebuilds it from the rows on screen. Every step that touches the
 * list is done under a lock on the control, and the same thread may take that lock more than once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using MelnoBex;
using Browse;
using Listes.DragDroppers;
using Listes;


namespace LanveTo
{
    
    /// <summary>
    /// Le contrôle standard AvMagOrdre est le composant visuel qui affiche la liste des magasins.
    /// Il permet a un utilisateur de cocher parmis la liste les magasins et d'en modifier l'ordre
    /// </summary>
    public class AvMagOrdre : MelnoBex.VUserControl
    {
        #region Donnée privée
        /// <summary>
        /// Holds the order and ticks as last set or read; it is empty until the first set or read.
        /// </summary>
        private List<DonneeMag> _ListeMagasin = new List<DonneeMag>(); 
        #endregion
        #region Composants
        private System.ComponentModel.IContainer components;
        private Browse.Browse browseMag;
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader3;
        private BrowseColumnHeader browseColumnHeader4;
        private BrowseColumnHeader browseColumnHeader5;
        private BrowseColumnHeader browseColumnHeader6;
        private BrowseColumnHeader browseColumnHeader7;
        private BrowseColumnHeader browseColumnHeader8;
        private BrowseColumnHeader browseColumnHeader9;
        private BrowseColumnHeader browseColumnHeaderSte1;
        private ListDragDropper listDragDropper1;
        private BoutonSwap boutonSwap1;
        #endregion
        #region ListeSite
        /// <summary>
        /// Hidden from the designer and the property grid, so a list is never written into designer
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<DonneeMag> ListeMagasin
        {
            // The control keeps the given list and may append to it while reordering rows.
            set
            {
                // The lock is still held while MiseEnOrdre takes it again; the lock allows this
                // because it is the same thread.
                lock (this)
                {
                    _ListeMagasin = value;
                    MiseEnOrdre();
                }
            }
            // Rebuilt from the rows on every read, so the result always follows the current
            // on-screen order and ticks.
            get
            {
                // The list is the same instance on every read, so a caller that keeps it sees it
                // cleared and refilled on the next read.
                _CalCul();
                return _ListeMagasin;
            }
        }
        #endregion
        #region Constructeur
        public AvMagOrdre()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the first column only exists once that
            // method has run.
            AutoFormat.ForceFormat(browseColumnHeader1, FormatHeaderType.Magasin, "m","s");
        }
        #endregion
        #region Mise en ordre 
        /// <summary>
        /// Applies the stored order and ticks to the given row collection, which is either the rows
        /// passed in with the build event or the rows already in the list.
        /// </summary>
        private void _MiseEnOrdre(BListViewItemCollection Items)
        {
            lock (this)
            {
                Dictionary<int, BListViewItem> listViewItems = new Dictionary<int, BListViewItem>();
                foreach (BListViewItem item in Items)
                {
                    // Rows are keyed by the store code held in custom data slot 1; two rows with
                    // the same code make Add throw.
                    listViewItems.Add(Convert.ToInt32(browseMag.GetCustomData(item, 1)), item);
                }
                // The rows are held in the dictionary, so clearing only empties the list view
                // before it is refilled in the stored order.
                Items.Clear();
                // Codes in the stored list with no matching row are skipped. For example, a list
                // {7, 3} over rows 3, 5, 7 gives 7, 3, then 5.
                foreach (DonneeMag donnee in _ListeMagasin)
                {
                    if (listViewItems.ContainsKey(donnee.Code_Magasin))
                    {
                        Items.Add(listViewItems[donnee.Code_Magasin]);
                        // A tick is shown in the first data cell of the row, which is the column
                        // that has a checkbox.
                        if (donnee.Check)
                            listViewItems[donnee.Code_Magasin].data[0].Check = CheckState.Checked;
                        else
                            listViewItems[donnee.Code_Magasin].data[0].Check = CheckState.Unchecked;
                        // Removing the matched row leaves only unmatched rows for the next loop.
                        // It also means that if a code appears twice in the stored list, its
                        // second entry is skipped.
                        listViewItems.Remove(donnee.Code_Magasin);
                    }
                }
                // Rows the stored list did not mention go last, unchecked, and are appended to the
                // list so it covers every row.
                foreach (BListViewItem item in listViewItems.Values)
                {
                    Items.Add(item);
                    // The new entry takes its code from the same custom data slot as the
                    // dictionary key, so the list and the rows stay keyed alike.
                    _ListeMagasin.Add(new DonneeMag(Convert.ToInt32(browseMag.GetCustomData(item, 1)), false));
                    item.data[0].Check = CheckState.Unchecked;
                }
            }
        }
        public void MiseEnOrdre()
        {
            // Reorders the rows already loaded, then repaints so the new order shows.
            _MiseEnOrdre(((BListView)browseMag).Items);
            ((BListView)browseMag).Invalidate();
        }
        #endregion
        #region Evenements du principal
        /// <summary>
        /// Runs once the rows are built, so a stored order set earlier is applied to the fresh
        /// rows.
        /// </summary>
        private void browseMag_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            _MiseEnOrdre(e.Items);
            // With one row or none there is nothing to reorder, so the whole control is disabled.
            if (((BListView)browseMag).Items.Count <= 1)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }
        #endregion
        #region calcul données
        /// <summary>
        /// Copies the on-screen order into the list, one entry for each row, with ticked meaning
        /// the first cell is Checked.
        /// </summary>
        private void _CalCul()
        {
            lock (this)
            {
                // The list is rebuilt from scratch so that removed or moved rows leave no stale
                // entries.
                _ListeMagasin.Clear();
                int Code_magasin;
                foreach (BListViewItem item in ((BListView)browseMag).Items)
                {
                    Code_magasin = Convert.ToInt32(browseMag.GetCustomData(item, 1));
                    _ListeMagasin.Add(new DonneeMag(Code_magasin,
                        (item.data[0].Check == CheckState.Checked)));
                }
            }
        }
        #endregion


        private void browseMag_ApresGenerationList(object sender, EventArgs e)
        {
            // Syncs the stored list right after the rows are generated.
            _CalCul();
        }
        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Disposes the designer container only when called from Dispose and not from a finalizer.
        /// The base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the store list with a checkbox on its first column. The drag dropper only accepts
        /// drops that come from this same list. The swap button sits to the right of the list and
        /// is bound to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.browseMag = new Browse.Browse();
            this.browseColumnHeader1 = new BrowseColumnHeader();
            this.browseColumnHeader3 = new BrowseColumnHeader();
            this.browseColumnHeader4 = new BrowseColumnHeader();
            this.browseColumnHeader5 = new BrowseColumnHeader();
            this.browseColumnHeader6 = new BrowseColumnHeader();
            this.browseColumnHeader7 = new BrowseColumnHeader();
            this.browseColumnHeader8 = new BrowseColumnHeader();
            this.browseColumnHeader9 = new BrowseColumnHeader();
            this.browseColumnHeaderSte1 = new BrowseColumnHeader();
            this.listDragDropper1 = new ListDragDropper();
            this.boutonSwap1 = new BoutonSwap();
            this.SuspendLayout();
            // 
            // browseMag
            // 
            this.browseMag.AllowDrop = true;
            this.browseMag.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.browseMag.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseMag.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseMag.BCreer = null;
            this.browseMag.BLien = null;
            this.browseMag.BModifier = null;
            this.browseMag.BSelect = null;
            this.browseMag.BSupprimer = null;
            this.browseMag.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseMag.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseMag.ColorGrille = System.Drawing.Color.LightGray;
            this.browseMag.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseMag.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseMag.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseMag.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseMag.Columns.AddRange(new BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.browseColumnHeader7,
            this.browseColumnHeader8,
            this.browseColumnHeader9});
            this.browseMag.FenetrePop = false;
            this.browseMag.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseMag.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseMag.LinkedTabForms = null;
            this.browseMag.Location = new System.Drawing.Point(0, 0);
            this.browseMag.MonoLecture = true;
            this.browseMag.Name = "browseMag";
            this.browseMag.SelectNiveauTree = 0;
            this.browseMag.Size = new System.Drawing.Size(584, 104);
            this.browseMag.SqlAddColSelect = "m.no_societe, m.code_magasin";
            this.browseMag.SqlAddTable = "magasin AS m LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = m.no_monnaies) LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)";
            this.browseMag.SqlAddWhereAvancer = "";
            this.browseMag.SqlChampDeReference = "m.no_magasin";
            this.browseMag.SqlHavingFiltre = "";
            this.browseMag.SQLLien = "";
            this.browseMag.SupportLocalization = false;
            this.browseMag.TabIndex = 1;
            this.browseMag.TailleHeader = 20;
            this.browseMag.Tailleligne = 18;
            this.browseMag.TailleSupHeader = 20;
            this.browseMag.Text = "browse1";
            this.browseMag.TreeColumn = null;
            this.browseMag.TypeFormSaisie = "";
            this.browseMag.ApresGenerationList += new System.EventHandler(this.browseMag_ApresGenerationList);
            this.browseMag.ApresConstructionListe += new EventBrowse(this.browseMag_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "m.nom";
            this.browseColumnHeader1.CheckBox = true;
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browseMag;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Magasin";
            this.browseColumnHeader1.Width = 85;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.AutoTrie = false;
            this.browseColumnHeader3.ChampSQL = "mon.nom";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.InfoToolTip = "Monnaie principale";
            this.browseColumnHeader3.ListView = this.browseMag;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.PosIndex = 1;
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Monnaie";
            this.browseColumnHeader3.Width = 60;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.AutoTrie = false;
            this.browseColumnHeader4.ChampSQL = "m.adresse1";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browseMag;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.PosIndex = 2;
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Adresse";
            this.browseColumnHeader4.Width = 120;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.AutoTrie = false;
            this.browseColumnHeader5.ChampSQL = "m.adresse2";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browseMag;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.PosIndex = 3;
            this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Adresse (2)";
            this.browseColumnHeader5.Width = 100;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.AutoTrie = false;
            this.browseColumnHeader6.ChampSQL = "m.adresse3";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browseMag;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.PosIndex = 4;
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Adresse (3)";
            this.browseColumnHeader6.Width = 60;
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.AutoTrie = false;
            this.browseColumnHeader7.ChampSQL = "m.Code_Postal";
            this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ListView = this.browseMag;
            this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.PosIndex = 5;
            this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.Text = "Code Postal";
            this.browseColumnHeader7.Width = 60;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.AutoTrie = false;
            this.browseColumnHeader8.ChampSQL = "m.ville";
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.ListView = this.browseMag;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.PosIndex = 6;
            this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Ville";
            this.browseColumnHeader8.Width = 60;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.AutoTrie = false;
            this.browseColumnHeader9.ChampSQL = "p.pays";
            this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.ListView = this.browseMag;
            this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.PosIndex = 7;
            this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.Text = "Pays";
            this.browseColumnHeader9.Width = 60;
            // 
            // browseColumnHeaderSte1
            // 
            this.browseColumnHeaderSte1.ChampSQL = "nom";
            this.browseColumnHeaderSte1.CheckBox = true;
            this.browseColumnHeaderSte1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderSte1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderSte1.IconPackImg = null;
            this.browseColumnHeaderSte1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderSte1.PosIndex = 0;
            this.browseColumnHeaderSte1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.Width = 120;
            // 
            // listDragDropper1
            // 
            this.listDragDropper1.ParentListView = this.browseMag;
            this.listDragDropper1.Restriction = ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            // 
            // boutonSwap1
            // 
            this.boutonSwap1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right)));
            this.boutonSwap1.BackColor = System.Drawing.SystemColors.Control;
            this.boutonSwap1.Liste = this.browseMag;
            this.boutonSwap1.Location = new System.Drawing.Point(590, 0);
            this.boutonSwap1.Name = "boutonSwap1";
            this.boutonSwap1.Size = new System.Drawing.Size(20, 104);
            this.boutonSwap1.TabIndex = 2;
            // 
            // AvMagOrdre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.boutonSwap1);
            this.Controls.Add(this.browseMag);
            this.Name = "AvMagOrdre";
            this.Size = new System.Drawing.Size(610, 104);
            this.ResumeLayout(false);
        }
        #endregion
        #region Structures
        /// <summary>
        /// One store in the ordered selection: its code and whether it is ticked.
        /// </summary>
        public class DonneeMag
        {
            /// <summary>
            /// The store code, matched against custom data slot 1 of each row.
            /// </summary>
            public int Code_Magasin;
            /// <summary>
            /// True when the row is, or should be, ticked.
            /// </summary>
            public bool Check;
            /// <summary>
            /// Leaves the code at 0 and the tick off.
            /// </summary>
            public DonneeMag() { }
            public DonneeMag(int Code_Magasin, bool Check)
            {
                this.Code_Magasin = Code_Magasin;
                this.Check = Check;
            }
        } 
        #endregion

    }
}
