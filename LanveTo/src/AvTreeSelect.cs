/*
 * Provides a drop-down button drawn in a Browse column header that checks rows by grouping. A
 * click queries the grouping table and fills a menu with a disabled title item, then one item per
 * grouping tagged with its reference. It ticks each item from the rows' current state and shows
 * the menu below the button. Choosing an item sets the checkbox column of every Browse row whose
 * added column SqlNoReference holds that reference. It then refreshes the menu ticks, calls
 * CalculMax and raises the Browse's checkbox event, as a manual tick would.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Browse;
using Listes;
using LienSGBDM;
using LoadResources;
using RepGestionSQL;

namespace LanveTo
{
    /// <summary>
    /// Petit bouton placé dans l'entête d'une colonne à cases à cocher d'un Browse : il ouvre la
    /// liste des regroupements (par exemple les sociétés, SqlTable) et cocher un regroupement coche
    /// toutes les lignes du Browse qui lui appartiennent (la colonne SqlNoReference des colonnes
    /// ajoutées SqlAddColSelect du Browse).
    /// </summary>
    public class AvTreeSelect : UserControl
    {
        private Browse.Browse _Browse;
        private BrowseColumnHeader _Column;
        private string _ChampColonne = "nom";
        private string _SqlNoReference = "";
        private string _SqlTable = "";
        private string _SqlWhere = "";
        private string _TexteColonne = "";
        /// <summary>
        /// Rebuilt on each click, with the previous menu disposed first; UpdateSelection does
        /// nothing while it is still null.
        /// </summary>
        private ContextMenuStrip _Menu;

        /// <summary>
        /// Appelé après chaque changement de sélection fait par ce contrôle.
        /// </summary>
        [Browsable(false)]
        public ThreadStart CalculMax;

        [Category("AvTreeSelect"), Description("Liste dont les lignes sont cochées")]
        public Browse.Browse Browse { get { return _Browse; } set { _Browse = value; } }

        [Category("AvTreeSelect"), Description("Colonne à cases à cocher de la liste")]
        public BrowseColumnHeader Column { get { return _Column; } set { _Column = value; } }

        [Category("AvTreeSelect"), Description("Champ libellé des regroupements")]
        public string ChampColonne { get { return _ChampColonne; } set { _ChampColonne = value; } }

        [Category("AvTreeSelect"), Description("Champ référence des regroupements, présent dans les colonnes ajoutées de la liste")]
        public string SqlNoReference { get { return _SqlNoReference; } set { _SqlNoReference = value; } }

        [Category("AvTreeSelect"), Description("Table des regroupements")]
        public string SqlTable { get { return _SqlTable; } set { _SqlTable = value; } }

        [Category("AvTreeSelect"), Description("Restriction des regroupements")]
        public string SqlWhere { get { return _SqlWhere; } set { _SqlWhere = value; } }

        [Category("AvTreeSelect"), Description("Titre de la liste des regroupements")]
        public string TexteColonne { get { return _TexteColonne; } set { _TexteColonne = value; } }

        public AvTreeSelect()
        {
            // The control paints itself entirely in OnPaint, double-buffered, with no separate
            // background erase.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Click += new EventHandler(AvTreeSelect_Click);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Fills the whole client area with the combo arrow, drawn inactive when the control is
            // disabled.
            ControlPaint.DrawComboButton(e.Graphics, this.ClientRectangle, this.Enabled ? ButtonState.Flat : ButtonState.Inactive);
        }

        /// <summary>
        /// Position de la colonne SqlNoReference dans les colonnes ajoutées du Browse (-1 : absente).
        /// </summary>
        private int _IndexReference()
        {
            if (_Browse == null || string.IsNullOrEmpty(_Browse.SqlAddColSelect))
                return -1;
            // Splits on every comma, so positions follow the comma list. Example: "c.societe,
            // c.nom" with SqlNoReference "societe" gives "c.societe" trimmed, then "societe" after
            // the last dot, a case-insensitive match at index 0.
            string[] Cols = _Browse.SqlAddColSelect.Split(',');
            for (int i = 0; i < Cols.Length; i++)
            {
                string Col = Cols[i].Trim();
                if (Col.IndexOf('.') >= 0)
                    Col = Col.Substring(Col.LastIndexOf('.') + 1);
                if (string.Compare(Col, _SqlNoReference, true) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Etat de la case d'un regroupement : cochée si toutes ses lignes le sont, indéterminée si
        /// une partie l'est.
        /// </summary>
        private CheckState _EtatRegroupement(string Reference)
        {
            int Index = _IndexReference();
            int Total = 0, Coches = 0;
            if (Index < 0 || _Browse == null)
                return CheckState.Unchecked;
            for (int i = 0; i < _Browse.Items.Count; i++)
            {
                // Rows are matched to the grouping by the text of their added-column value, the
                // same test Item_Click uses.
                if (Convert.ToString(_Browse.GetCustomData(i, Index)) != Reference)
                    continue;
                Total++;
                if (_Browse.Items[i].data[_ColonneCase()].Check == CheckState.Checked)
                    Coches++;
            }
            // Example: 3 matching rows with 2 checked gives Indeterminate; 3 checked gives
            // Checked; no matching row gives Unchecked.
            if (Total == 0 || Coches == 0)
                return CheckState.Unchecked;
            return Coches == Total ? CheckState.Checked : CheckState.Indeterminate;
        }

        private int _ColonneCase()
        {
            // Falls back to column 0 when Column is unset or is not one of the Browse's columns.
            if (_Column != null && _Browse != null && _Browse.Columns.IndexOf(_Column) >= 0)
                return _Browse.Columns.IndexOf(_Column);
            return 0;
        }

        private void AvTreeSelect_Click(object sender, EventArgs e)
        {
            // Nothing opens until Browse and SqlTable are set.
            if (_Browse == null || _SqlTable == "")
                return;
            // Example: "id", "nom", "societe", "actif=1" give "SELECT id, nom FROM societe WHERE
            // actif=1 ORDER BY nom". The reference must come first and the label second, since
            // they are read with GetString at ordinals 0 and 1.
            string Sql = "SELECT " + _SqlNoReference + ", " + _ChampColonne + " FROM " + _SqlTable
                + (_SqlWhere != "" ? " WHERE " + _SqlWhere : "") + " ORDER BY " + _ChampColonne;
            List<KeyValuePair<string, string>> Regroupements = new List<KeyValuePair<string, string>>();
            SQLDirectReader Reader = new SQLDirectReader(SGBDM.ListeConnexions, Sql);
            // The handler only appends to Regroupements; the menu below is built from that list
            // once Execute has returned.
            Reader.DatasTraitment += delegate (SQLDirectReader Source, SQLReaderResult Result)
            {
                while (Result.DataReader.Read())
                    Regroupements.Add(new KeyValuePair<string, string>(Result.DataReader.GetString(0), Result.DataReader.GetString(1)));
            };
            Reader.Execute();

            if (_Menu != null)
                _Menu.Dispose();
            _Menu = new ContextMenuStrip();
            // The title has no Tag, so UpdateSelection leaves it unticked.
            ToolStripMenuItem Titre = new ToolStripMenuItem(LoadPack.Translate(_TexteColonne));
            Titre.Enabled = false;
            _Menu.Items.Add(Titre);
            foreach (KeyValuePair<string, string> Regroupement in Regroupements)
            {
                ToolStripMenuItem Item = new ToolStripMenuItem(Regroupement.Value);
                // The reference is kept as text and compared with each row's added-column value.
                Item.Tag = Regroupement.Key;
                Item.Click += new EventHandler(Item_Click);
                _Menu.Items.Add(Item);
            }
            // Ticks are set before the menu is shown, so it opens reflecting the current row
            // selection.
            UpdateSelection();
            _Menu.Show(this, new Point(0, this.Height));
        }

        /// <summary>
        /// Coche (ou décoche si elles le sont toutes) les lignes du regroupement choisi, comme un
        /// clic sur leurs cases.
        /// </summary>
        private void Item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem Item = (ToolStripMenuItem)sender;
            string Reference = (string)Item.Tag;
            // Toggle rule: a fully checked grouping is unchecked; an unchecked or partly checked
            // one becomes fully checked.
            CheckState Nouveau = _EtatRegroupement(Reference) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            int Index = _IndexReference();
            int Case = _ColonneCase();
            List<BListViewItem> Lignes = new List<BListViewItem>();
            for (int i = 0; i < _Browse.Items.Count; i++)
            {
                if (Convert.ToString(_Browse.GetCustomData(i, Index)) != Reference)
                    continue;
                // The check state is written straight into the row data, and the touched rows are
                // collected for the event raised below.
                _Browse.Items[i].data[Case].Check = Nouveau;
                Lignes.Add(_Browse.Items[i]);
            }
            // Other groupings sharing no rows keep their ticks; only recomputation from the rows
            // keeps all menu items consistent.
            UpdateSelection();
            if (CalculMax != null)
                CalculMax();
            // As a tick in the rows: the list's owner follows the change.
            _Browse.OnEvCheckBoxChange(new EventArgsCheckBox(Lignes, _Browse.Columns[Case]));
            // The cells were changed directly, so the Browse is repainted to show them.
            _Browse.Invalidate();
        }

        /// <summary>
        /// Met à jour les cases des regroupements d'après les lignes cochées de la liste.
        /// </summary>
        public void UpdateSelection()
        {
            if (_Menu == null)
                return;
            foreach (ToolStripItem Item in _Menu.Items)
            {
                ToolStripMenuItem MenuItem = Item as ToolStripMenuItem;
                if (MenuItem != null && MenuItem.Tag is string)
                    MenuItem.CheckState = _EtatRegroupement((string)MenuItem.Tag);
            }
        }
    }
}
