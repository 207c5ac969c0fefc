/*
 * Lists transfer headers from enttra, joined to their collection, in a browse grid and keeps the
 * code of the row the user picks. Selecting takes the raw value of the third column, formats it
 * with PCode under the current user's settings, stores it and closes the form. Closing without a
 * valid row leaves the stored code as it was, which is empty until a selection is made.
 * SetCollection narrows the rows to one collection number, and both it and RefreshBrowse reload
 * the grid only while the form is visible.
 */
using System;
using System.Windows.Forms;
using Browse;
using ObnoTor;
using Parametre;
using RepCommon;

namespace LanveTo
{
    /// <summary>
    /// Interface de sélection des transferts (AvBonsSelect en mode TypeBon.Transfert), comme
    /// ListeCDE et ListeREC pour les commandes et les réceptions : le bouton Sélectionner rend le
    /// numéro du transfert choisi.
    /// </summary>
    internal class ListeTRA : VForm, AvBonsSelect.IListeMvts
    {
        internal Browse.Browse browseTra;
        private BrowseColumnHeader bColumnTraColl;
        private BrowseColumnHeader bColumnTraDate;
        private BrowseColumnHeader bColumnTraCodeEnt;
        private BrowseColumnHeader bColumnTraLib;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private MelnoBex.Templates.VButtonTemplate vButtonFermer;
        private string _SelectedCode = "";

        public ListeTRA()
        {
            InitializeComponent();
            AutoFormat.ForceFormat(bColumnTraCodeEnt, FormatHeaderType.Code_Ent, "e");
            browseTra.CurrentFilter.AddImpossibleExtraction(new[] { "collection" });
        }

        private void InitializeComponent()
        {
            this.browseTra = new Browse.Browse();
            this.bColumnTraColl = new BrowseColumnHeader();
            this.bColumnTraDate = new BrowseColumnHeader();
            this.bColumnTraCodeEnt = new BrowseColumnHeader();
            this.bColumnTraLib = new BrowseColumnHeader();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            this.bColumnTraColl.ChampSQL = "c.libelle";
            this.bColumnTraColl.ListView = this.browseTra;
            this.bColumnTraColl.Text = "Collection";
            this.bColumnTraColl.Width = 100;
            this.bColumnTraDate.ChampSQL = "e.date_ent";
            this.bColumnTraDate.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnTraDate.ListView = this.browseTra;
            this.bColumnTraDate.Text = "Date";
            this.bColumnTraDate.Width = 75;
            this.bColumnTraCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnTraCodeEnt.ListView = this.browseTra;
            this.bColumnTraCodeEnt.Text = "N° de transfert";
            this.bColumnTraCodeEnt.Width = 75;
            this.bColumnTraLib.ChampSQL = "e.libelle";
            this.bColumnTraLib.ListView = this.browseTra;
            this.bColumnTraLib.Text = "Libellé";
            this.bColumnTraLib.Width = 200;
            this.browseTra.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.browseTra.Columns.AddRange(new BrowseColumnHeader[] {
            this.bColumnTraColl,
            this.bColumnTraDate,
            this.bColumnTraCodeEnt,
            this.bColumnTraLib});
            this.browseTra.Location = new System.Drawing.Point(3, 3);
            this.browseTra.Name = "browseTra";
            this.browseTra.Size = new System.Drawing.Size(573, 302);
            this.browseTra.SqlAddTable = "enttra AS e LEFT JOIN collection AS c ON (c.no_collection = e.no_collection)";
            this.browseTra.SqlChampDeReference = "e.no_enttra";
            this.browseTra.TypeFormSaisie = "Mouvements.EnteteTransfert, Mouvements";
            this.browseTra.TabIndex = 0;
            this.vButtonTemplate1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonTemplate1.Location = new System.Drawing.Point(420, 311);
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 1;
            this.vButtonTemplate1.Text = "&Sélectionner";
            this.vButtonTemplate1.Click += new EventHandler(this.vButtonTemplate1_Click);
            this.vButtonFermer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.Location = new System.Drawing.Point(501, 311);
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vButtonFermer.Click += new EventHandler(this.vButtonFermer_Click);
            this.ClientSize = new System.Drawing.Size(580, 340);
            this.Controls.Add(this.browseTra);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vButtonFermer);
            this.Name = "ListeTRA";
            this.Text = "Liste des transferts";
            this.ResumeLayout(false);
        }

        public void RefreshBrowse()
        {
            if (Visible) browseTra.GeneListe();
        }

        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // Selected is checked against both bounds, so with no row chosen (a negative index)
            // the stored code is left unchanged instead of indexing Items.
            if (browseTra.Selected >= 0 && browseTra.Selected < browseTra.Items.Count)
                _SelectedCode = ProcedureFormatage.PCode(CurrentUser.Params, (object[])browseTra.Items[browseTra.Selected].data[2].donnee);
            Close();
        }

        public string GetSelectedCode()
        {
            return _SelectedCode;
        }

        public void SetCollection(string NoCollection)
        {
            // Single quotes are doubled so the number stays inside the SQL literal, and a null
            // number is treated as an empty string.
            browseTra.SqlAddWhere = string.Format("e.no_collection = '{0}'", (NoCollection ?? "").Replace("'", "''"));
            // A hidden form only records the filter here and does not load rows.
            if (Visible) browseTra.GeneListe();
        }
    }
}
