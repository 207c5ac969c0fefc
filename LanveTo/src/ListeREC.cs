/*
 * Dialog that lists goods receptions in a Browse list and returns the code of the chosen one
 * through IListeMvts. The constructor sets column formats, a per-row hook that sets each row's
 * icon and, by the user's rights, hides price columns. SetCollection filters the query on a
 * collection number, and both it and RefreshBrowse rebuild the list only while the form is
 * visible. One shared browse is moved between five tab pages, each changing header icons and
 * column order before the list is reordered. Sélectionner stores the selected row's formatted code
 * before closing, and GetSelectedCode hands it back to the caller afterwards.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using static LanveTo.AvBonsSelect;
using RepCommon;
using Parametre;
using Browse;
using LienSGBDM;
using JaldaNex;
using System.Data.OleDb;
using System.Data;
using Listes;

namespace LanveTo
{
    /// <summary>
    /// Interface de sélection des réceptions
    /// </summary>
    internal class ListeREC : ObnoTor.VForm, IListeMvts
    {
        /// <summary>
        /// Position du champ de la mise à jour
        /// </summary>
        private int _Pos = -1;

        /// <summary>
        /// Initialisation du composant
        /// </summary>
        public ListeREC()
        {
            // Must run first: everything below writes to the browse and columns it creates.
            InitializeComponent();

            // Called once per row while the list is built, so the update-state icon is set as each
            // row is read.
            this.browseRec.procGT = new Browse.PTransformeGT(this.IconMaj);

            ////Forcage du format Magasin
            Browse.AutoFormat.ForceFormat(this.bColumnRecCodeEnt, FormatHeaderType.Code_Ent, "e");
            // The aliases given here ("e", "ecde", "mag") match the table prefixes in each
            // column's ChampSQL.
            Browse.AutoFormat.ForceFormat(this.bColumnRecCodeEntCde, FormatHeaderType.Code_Ent, "ecde");
            // Unlike the other formats, the store column gets two aliases, mag and soc.
            Browse.AutoFormat.ForceFormat(this.bColumnRecMag, FormatHeaderType.Magasin, new string[] { "mag","soc"});
            Browse.AutoFormat.ForceFormat(this.bColumnRecType, FormatHeaderType.TypeRecep, "e");
            // The three amount columns share the currency alias mon.
            Browse.AutoFormat.ForceFormat(this.bColumnRecPa, FormatHeaderType.MonnaieMag, "mon");
            Browse.AutoFormat.ForceFormat(this.bColumnRecPv, FormatHeaderType.MonnaieMag, "mon");
            Browse.AutoFormat.ForceFormat(this.bColumnRecFrais, FormatHeaderType.MonnaieMag, "mon");

            // Keeps the collection field out of extraction, since the list is filtered on
            // collection through SetCollection.
            this.browseRec.CurrentFilter.AddImpossibleExtraction(new string[] { "collection" });

            // Read once at construction, so a later change of rights does not show or hide these
            // columns again.
            JaldaNex.Rights droits = SGBDM.Replicateur.CurrentRights;
            // The rights set must contain StockAchat. Without it the purchase price and
            // coefficient columns are hidden.
            if( !droits.ContainsAll(new CSTRights[] { CSTRights.PaFicheST }))
            {
                //Mode location, pas de réapprovisionnement possible
                bColumnRecPa.NonVisible = true;
                // Only purchase price and coefficient are hidden; sale price and fees stay
                // visible.
                bColumnRecCoeff.NonVisible = true;
            }
        }

        /// <summary>
        /// Sets the first cell's Apparence from the row's maj value.
        /// </summary>
        private void IconMaj(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd
            , BListViewItemCollection items)
        {
            // The hook runs after the row has been appended, so the last item in the collection is
            // the row the reader is currently on.
            BListViewItem item = items[items.Count - 1];

            // The "maj" ordinal is looked up on the first row only and reused for every later
            // load, so the query must keep "maj" at the same position for as long as the form
            // lives.
            if (_Pos == -1)
                _Pos = Reader.GetOrdinal("maj");

            // Throws if "maj" is null or not an integer, so the query must always return a value
            // for it.
            int maj = Reader.GetInt32(_Pos);

            // 1 and 2 get their own icons. Any other value, 0 included, falls back to icon 2.
            switch (maj)
            {
                case 1: // Partiellement service
                    item.data[0].Apparence = 3;  // Index dans la liste des images sur le BListView
                    break;
                case 2: 
                    item.data[0].Apparence = 4;
                    break;
                default:
                    item.data[0].Apparence = 2;
                    break;
            }
        }

        /// <summary>
        /// Rafraîchit la liste des réceptions
        /// </summary>
        public void RefreshBrowse()
        {
            // Does nothing while the form is hidden, so refreshes requested before the form is
            // shown are not carried out here.
            if (this.Visible)
                this.browseRec.GeneListe();
        }

        /// <summary>
        /// Ajoute l'objet browse à la page d'onglet sélectionnée
        /// </summary>
        private void vTabControlRec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A control has only one parent, so adding the browse here moves the single shared
            // list from the previous page onto the newly selected one.
            this.vTabControlRec.SelectedTab.Controls.Add(browseRec);

            // Every tab except the default one first clears all header icons and restores each
            // column's natural position. The block below then sets only that tab's sort columns.
            // The default tab keeps whatever the last tab left.
            if (this.vTabControlRec.SelectedTab != vTabPageRec0)
            {
                // Resetting PosIndex to Index undoes a front move made by an earlier tab before
                // this tab applies its own.
                for (int i = 0; i < browseRec.Columns.Count; i++)
                {
                    browseRec.Columns[i].ImageIndex = -1;
                    browseRec.Columns[i].PosIndex = browseRec.Columns[i].Index;
                }
            }

            #region En-têtes de colonnes
            //En fonction de la page d'onglet sélectionnée il y a des changements à opérer en matière d'entêtes de colonnes

            //Présentation par collection / numéro de BL
            if (this.vTabControlRec.SelectedTab == vTabPageRec1)
            {
                bColumnRecColl.ImageIndex = 0;
                bColumnRecCodeEnt.ImageIndex = 0;

                // Columns this tab marks are shown again even if the user had hidden them, so the
                // marked headers stay visible.
                if (bColumnRecColl.IsCacher())
                    bColumnRecColl.Montrer();
                if (bColumnRecCodeEnt.IsCacher())
                    bColumnRecCodeEnt.Montrer();
            }
            //Présentation par date / magasin
            else if (this.vTabControlRec.SelectedTab == vTabPageRec2)
            {
                bColumnRecDateLiv.ImageIndex = 1;
                bColumnRecMag.ImageIndex = 0;

                if (bColumnRecDateLiv.IsCacher())
                    bColumnRecDateLiv.Montrer();
                if (bColumnRecMag.IsCacher())
                    bColumnRecMag.Montrer();

                // PosIndex 0 moves this column to the front of the list.
                bColumnRecDateLiv.PosIndex = 0;
            }
            //Présentation par fournisseur / date de livraison
            else if (this.vTabControlRec.SelectedTab == vTabPageRec3)
            {
                bColumnRecDateLiv.ImageIndex = 1;
                bColumnRecFourn.ImageIndex = 0;

                if (bColumnRecDateLiv.IsCacher())
                    bColumnRecDateLiv.Montrer();
                if (bColumnRecFourn.IsCacher())
                    bColumnRecFourn.Montrer();

                // Here the supplier, not the date, moves to the front, though both headers get
                // icons.
                bColumnRecFourn.PosIndex = 0;
            }
            //Présentation des réceptions par libellé
            else if (this.vTabControlRec.SelectedTab == vTabPageRec4)
            {
                bColumnRecLib.ImageIndex = 0;

                if (bColumnRecLib.IsCacher())
                    bColumnRecLib.Montrer();

                // Only the label column is marked on this tab.
                bColumnRecLib.PosIndex = 0;               
            }

            #endregion

            //Il faut ordonner la liste pour faire apparaitre les images dans les entêtes
            browseRec.OrderList(null);
            // Runs after ordering so the headers show the new icons and positions.
            browseRec.RefreshColumns();
        }

        /// <summary>
        /// Raffraichit la liste des réceptions lorsque les données de la collection ont changées
        /// </summary>
        private void avCollection1_DataChanged(object sender, EventArgs e)
        {
            // Does nothing while the form is hidden, since RefreshBrowse checks Visible.
            this.RefreshBrowse();
        }

        /// <summary>
        /// Ferme la fenêtre lors d'un click sur Fermer
        /// </summary>
        private void vButtonFermer_Click(object sender, EventArgs e)
        {
            // Closes without touching _SelectedCode; as the CancelButton with DialogResult.Cancel,
            // this button also answers Escape.
            this.Close();
        }

        /// <summary>
        /// Ferme la fenêtre lors d'un click sur Sélectionner
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // The third cell of the selected row is cast to object[] and formatted by PCode with
            // the current user's parameters; the bounds test avoids an index error when nothing is
            // selected.
            Browse.Browse br = this.browseRec;
            // When nothing valid is selected, _SelectedCode keeps its previous value, which is
            // empty at first, and the window closes anyway.
            if (br.Selected >= 0 && br.Selected < br.Items.Count)
                this._SelectedCode = ProcedureFormatage.PCode(CurrentUser.Params, (object[])br.Items[br.Selected].data[2].donnee);
            this.Close();
        }

        /// <summary>
        /// Stays empty when the window is closed without a selection, for example through Fermer or
        /// Escape.
        /// </summary>
        private string _SelectedCode = "";
        /// <summary>
        /// IListeMvts.GetSelectedCode
        /// </summary>
        public string GetSelectedCode()
        {
            // Returns the code from the last valid Sélectionner click, not the row selected at the
            // moment of the call.
            return this._SelectedCode;
        }

        /// <summary>
        /// IListeMvts.SetCollection
        /// </summary>
        public void SetCollection(string NoCollection)
        {
            // Single quotes are doubled so the number stays inside the SQL literal. A null number
            // gives the filter no_collection = ''.
            this.browseRec.SqlAddWhere = string.Format("e.no_collection = '{0}'", (NoCollection ?? "").Replace("'", "''"));

            // When the form is hidden, the filter is stored but the list is not rebuilt.
            if (this.Visible)
                this.browseRec.GeneListe();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal, so other classes in the same assembly can reach the list directly.
        /// </summary>
        internal Browse.Browse browseRec;
        private BrowseColumnHeader bColumnRecColl;
        private BrowseColumnHeader bColumnRecCodeEnt;
        private BrowseColumnHeader bColumnRecCodeEntCde;
        private BrowseColumnHeader bColumnRecDateLiv;
        private BrowseColumnHeader bColumnRecMag;
        private BrowseColumnHeader bColumnRecFourn;
        private BrowseColumnHeader bColumnRecType;
        private BrowseColumnHeader bColumnRecLib;
        private BrowseColumnHeader bColumnRecFrais;
        private BrowseColumnHeader bColumnRecQtLiv;
        private BrowseColumnHeader bColumnRecPa;
        private BrowseColumnHeader bColumnRecPv;
        private BrowseColumnHeader bColumnRecCoeff;
        private BrowseColumnHeader bColumnRecSymb2;
        private MelnoBex.Templates.VButtonTemplate vButtonFermer;
        /// <summary>
        /// Holds three images keyed MajAucun, MajPartielle and MajTotale and serves as the browse's
        /// SmallImageList.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// The three cell styles point at images 0, 1 and 2 of imageList1, in that order.
        /// </summary>
        private Listes.BStyle bStyleRecAucun;
        private Listes.BStyle bStyleRecPartiel;
        private Listes.BStyle bStyleRecTotal;
        private MelnoBex.VTabControl vTabControlRec;
        private MelnoBex.VTabPage vTabPageRec1;
        private MelnoBex.VTabPage vTabPageRec2;
        private MelnoBex.VTabPage vTabPageRec3;
        private MelnoBex.VTabPage vTabPageRec4;
        private MelnoBex.VTabPage vTabPageRec0;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private BrowseColumnHeader browseColumnTag;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, so disposing it releases the image list; the base call
            // then disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Conception du formulaire
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListeREC));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.vTabControlRec = new MelnoBex.VTabControl();
            this.vTabPageRec0 = new MelnoBex.VTabPage();
            this.browseRec = new Browse.Browse();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.bColumnRecColl = new Browse.BrowseColumnHeader();
            this.bColumnRecDateLiv = new Browse.BrowseColumnHeader();
            this.bColumnRecCodeEnt = new Browse.BrowseColumnHeader();
            this.bColumnRecMag = new Browse.BrowseColumnHeader();
            this.bColumnRecCodeEntCde = new Browse.BrowseColumnHeader();
            this.bColumnRecFourn = new Browse.BrowseColumnHeader();
            this.bColumnRecType = new Browse.BrowseColumnHeader();
            this.bColumnRecFrais = new Browse.BrowseColumnHeader();
            this.bColumnRecQtLiv = new Browse.BrowseColumnHeader();
            this.bColumnRecLib = new Browse.BrowseColumnHeader();
            this.bColumnRecCoeff = new Browse.BrowseColumnHeader();
            this.bColumnRecPa = new Browse.BrowseColumnHeader();
            this.bColumnRecPv = new Browse.BrowseColumnHeader();
            this.bColumnRecSymb2 = new Browse.BrowseColumnHeader();
            this.browseColumnTag = new Browse.BrowseColumnHeader();
            this.bStyleRecAucun = new Listes.BStyle();
            this.bStyleRecPartiel = new Listes.BStyle();
            this.bStyleRecTotal = new Listes.BStyle();
            this.vTabPageRec1 = new MelnoBex.VTabPage();
            this.vTabPageRec2 = new MelnoBex.VTabPage();
            this.vTabPageRec3 = new MelnoBex.VTabPage();
            this.vTabPageRec4 = new MelnoBex.VTabPage();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControlRec.SuspendLayout();
            this.vTabPageRec0.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "MajAucun.png");
            this.imageList1.Images.SetKeyName(1, "MajPartielle.png");
            this.imageList1.Images.SetKeyName(2, "MajTotale.png");
            // 
            // vTabControlRec
            // 
            this.vTabControlRec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlRec.Controls.Add(this.vTabPageRec0);
            this.vTabControlRec.Controls.Add(this.vTabPageRec1);
            this.vTabControlRec.Controls.Add(this.vTabPageRec2);
            this.vTabControlRec.Controls.Add(this.vTabPageRec3);
            this.vTabControlRec.Controls.Add(this.vTabPageRec4);
            this.vTabControlRec.Location = new System.Drawing.Point(12, 12);
            this.vTabControlRec.Name = "vTabControlRec";
            this.vTabControlRec.SelectedIndex = 0;
            this.vTabControlRec.Size = new System.Drawing.Size(587, 335);
            this.vTabControlRec.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControlRec, "");
            this.vTabControlRec.SelectedIndexChanged += new System.EventHandler(this.vTabControlRec_SelectedIndexChanged);
            // 
            // vTabPageRec0
            // 
            this.vTabPageRec0.Controls.Add(this.browseRec);
            this.vTabPageRec0.Location = new System.Drawing.Point(4, 22);
            this.vTabPageRec0.Name = "vTabPageRec0";
            this.vTabPageRec0.Size = new System.Drawing.Size(579, 309);
            this.vTabPageRec0.TabIndex = 4;
            this.vTabPageRec0.Text = "Par défaut";
            this.vToolTip.SetToolTip(this.vTabPageRec0, "");
            // 
            // browseRec
            // 
            this.browseRec.AllowDrop = true;
            this.browseRec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseRec.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseRec.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseRec.BCreer = null;
            this.browseRec.BLien = null;
            this.browseRec.BModifier = null;
            this.browseRec.BSelect = this.vButtonTemplate1;
            this.browseRec.BSupprimer = null;
            this.browseRec.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseRec.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseRec.ColorGrille = System.Drawing.Color.LightGray;
            this.browseRec.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseRec.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseRec.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseRec.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseRec.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnRecColl,
            this.bColumnRecDateLiv,
            this.bColumnRecCodeEnt,
            this.bColumnRecMag,
            this.bColumnRecCodeEntCde,
            this.bColumnRecFourn,
            this.bColumnRecType,
            this.bColumnRecFrais,
            this.bColumnRecQtLiv,
            this.bColumnRecLib,
            this.bColumnRecCoeff,
            this.bColumnRecPa,
            this.bColumnRecPv,
            this.bColumnRecSymb2,
            this.browseColumnTag});
            this.browseRec.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseRec.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseRec.LinkedTabForms = null;
            this.browseRec.Location = new System.Drawing.Point(3, 3);
            this.browseRec.Name = "browseRec";
            this.browseRec.SelectNiveauTree = 0;
            this.browseRec.Size = new System.Drawing.Size(573, 303);
            this.browseRec.SmallImageList = this.imageList1;
            this.browseRec.SqlAddColSelect = "e.entmulti, e.maj";
            this.browseRec.SqlAddTable = resources.GetString("browseRec.SqlAddTable");
            this.browseRec.SqlAddWhereAvancer = "";
            this.browseRec.SqlChampDeReference = "e.no_entmvt";
            this.browseRec.SqlHavingFiltre = "";
            this.browseRec.SQLLien = "";
            this.browseRec.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyleRecAucun,
            this.bStyleRecPartiel,
            this.bStyleRecTotal});
            this.browseRec.SupportLocalization = false;
            this.browseRec.TabIndex = 0;
            this.browseRec.TailleHeader = 20;
            this.browseRec.Tailleligne = 18;
            this.browseRec.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browseRec, "");
            this.browseRec.TreeColumn = null;
            this.browseRec.TypeFormSaisie = "Mouvements.EnteteReception, Mouvements";
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonTemplate1.IconSize = 8;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Ok";
            this.vButtonTemplate1.Location = new System.Drawing.Point(427, 352);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(91, 23);
            this.vButtonTemplate1.TabIndex = 1;
            this.vButtonTemplate1.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Sélectionne l\'élément");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // bColumnRecColl
            // 
            this.bColumnRecColl.ChampSQL = "c.libelle";
            this.bColumnRecColl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecColl.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecColl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecColl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecColl.IconPackImg = null;
            this.bColumnRecColl.ListView = this.browseRec;
            this.bColumnRecColl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecColl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecColl.Text = "Collection";
            this.bColumnRecColl.Width = 65;
            // 
            // bColumnRecDateLiv
            // 
            this.bColumnRecDateLiv.ChampSQL = "e.date_ent";
            this.bColumnRecDateLiv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecDateLiv.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecDateLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecDateLiv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecDateLiv.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnRecDateLiv.IconPackImg = null;
            this.bColumnRecDateLiv.ImageIndex = 0;
            this.bColumnRecDateLiv.ListView = this.browseRec;
            this.bColumnRecDateLiv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecDateLiv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecDateLiv.Text = "Date de livraison";
            this.bColumnRecDateLiv.Width = 75;
            // 
            // bColumnRecCodeEnt
            // 
            this.bColumnRecCodeEnt.ChampSQL = "e.code_ent";
            this.bColumnRecCodeEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEnt.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecCodeEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecCodeEnt.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnRecCodeEnt.IconPackImg = null;
            this.bColumnRecCodeEnt.ImageIndex = 0;
            this.bColumnRecCodeEnt.ListView = this.browseRec;
            this.bColumnRecCodeEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecCodeEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEnt.Text = "N° de livraison";
            this.bColumnRecCodeEnt.Width = 75;
            // 
            // bColumnRecMag
            // 
            this.bColumnRecMag.ChampSQL = "mag.nom";
            this.bColumnRecMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecMag.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecMag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecMag.IconPackImg = null;
            this.bColumnRecMag.ListView = this.browseRec;
            this.bColumnRecMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecMag.Text = "Magasin";
            this.bColumnRecMag.Width = 75;
            // 
            // bColumnRecCodeEntCde
            // 
            this.bColumnRecCodeEntCde.ChampSQL = "ecde.code_ent";
            this.bColumnRecCodeEntCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEntCde.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecCodeEntCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEntCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecCodeEntCde.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnRecCodeEntCde.IconPackImg = null;
            this.bColumnRecCodeEntCde.ListView = this.browseRec;
            this.bColumnRecCodeEntCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecCodeEntCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCodeEntCde.Text = "N° de commande";
            this.bColumnRecCodeEntCde.Width = 75;
            // 
            // bColumnRecFourn
            // 
            this.bColumnRecFourn.ChampSQL = "f.nom";
            this.bColumnRecFourn.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFourn.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFourn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecFourn.IconPackImg = null;
            this.bColumnRecFourn.ListView = this.browseRec;
            this.bColumnRecFourn.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecFourn.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFourn.Text = "Fournisseur";
            this.bColumnRecFourn.Width = 75;
            // 
            // bColumnRecType
            // 
            this.bColumnRecType.ChampSQL = "e.flag_type";
            this.bColumnRecType.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecType.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecType.IconPackImg = null;
            this.bColumnRecType.ListView = this.browseRec;
            this.bColumnRecType.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecType.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecType.Text = "Type";
            this.bColumnRecType.Width = 40;
            // 
            // bColumnRecFrais
            // 
            this.bColumnRecFrais.ChampSQL = "e.frais";
            this.bColumnRecFrais.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnRecFrais.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFrais.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecFrais.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFrais.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecFrais.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bColumnRecFrais.IconPackImg = null;
            this.bColumnRecFrais.ListView = this.browseRec;
            this.bColumnRecFrais.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecFrais.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecFrais.Text = "Frais";
            this.bColumnRecFrais.Width = 45;
            // 
            // bColumnRecQtLiv
            // 
            this.bColumnRecQtLiv.ChampSQL = "e.qt_liv";
            this.bColumnRecQtLiv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnRecQtLiv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecQtLiv.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecQtLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecQtLiv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecQtLiv.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnRecQtLiv.IconPackImg = null;
            this.bColumnRecQtLiv.ListView = this.browseRec;
            this.bColumnRecQtLiv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecQtLiv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecQtLiv.Text = "Quantité";
            this.bColumnRecQtLiv.Width = 55;
            // 
            // bColumnRecLib
            // 
            this.bColumnRecLib.ChampSQL = "e.libelle";
            this.bColumnRecLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecLib.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecLib.IconPackImg = null;
            this.bColumnRecLib.ListView = this.browseRec;
            this.bColumnRecLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecLib.Text = "Libellé";
            this.bColumnRecLib.Width = 75;
            // 
            // bColumnRecCoeff
            // 
            this.bColumnRecCoeff.ChampSQL = "e.coef_pa";
            this.bColumnRecCoeff.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnRecCoeff.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCoeff.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecCoeff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCoeff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecCoeff.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bColumnRecCoeff.IconPackImg = null;
            this.bColumnRecCoeff.ListView = this.browseRec;
            this.bColumnRecCoeff.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecCoeff.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecCoeff.Text = "Coefficient";
            this.bColumnRecCoeff.Width = 55;
            // 
            // bColumnRecPa
            // 
            this.bColumnRecPa.ChampSQL = "e.pa";
            this.bColumnRecPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnRecPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPa.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecPa.IconPackImg = null;
            this.bColumnRecPa.ListView = this.browseRec;
            this.bColumnRecPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPa.Text = "PA HT";
            this.bColumnRecPa.Width = 55;
            // 
            // bColumnRecPv
            // 
            this.bColumnRecPv.ChampSQL = "e.pv";
            this.bColumnRecPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnRecPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPv.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecPv.IconPackImg = null;
            this.bColumnRecPv.ListView = this.browseRec;
            this.bColumnRecPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecPv.Text = "PV TTC";
            this.bColumnRecPv.Width = 55;
            // 
            // bColumnRecSymb2
            // 
            this.bColumnRecSymb2.ChampSQL = "mon2.symbole";
            this.bColumnRecSymb2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecSymb2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnRecSymb2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecSymb2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnRecSymb2.IconPackImg = null;
            this.bColumnRecSymb2.ListView = this.browseRec;
            this.bColumnRecSymb2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnRecSymb2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnRecSymb2.Text = "2de monnaie";
            this.bColumnRecSymb2.Width = 65;
            // 
            // browseColumnTag
            // 
            this.browseColumnTag.ChampSQL = "e.tag";
            this.browseColumnTag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnTag.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnTag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnTag.IconPackImg = null;
            this.browseColumnTag.ListView = this.browseRec;
            this.browseColumnTag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnTag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnTag.Text = "Tag";
            // 
            // bStyleRecAucun
            // 
            this.bStyleRecAucun.BackColor = System.Drawing.Color.White;
            this.bStyleRecAucun.CadreColor = System.Drawing.Color.Black;
            this.bStyleRecAucun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecAucun.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleRecAucun.IconPackImg = null;
            this.bStyleRecAucun.IconSize = 32;
            this.bStyleRecAucun.ImageIndex = 0;
            this.bStyleRecAucun.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleRecAucun.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecAucun.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleRecPartiel
            // 
            this.bStyleRecPartiel.BackColor = System.Drawing.Color.White;
            this.bStyleRecPartiel.CadreColor = System.Drawing.Color.Black;
            this.bStyleRecPartiel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecPartiel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleRecPartiel.IconPackImg = null;
            this.bStyleRecPartiel.IconSize = 32;
            this.bStyleRecPartiel.ImageIndex = 1;
            this.bStyleRecPartiel.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleRecPartiel.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecPartiel.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyleRecTotal
            // 
            this.bStyleRecTotal.BackColor = System.Drawing.Color.White;
            this.bStyleRecTotal.CadreColor = System.Drawing.Color.Black;
            this.bStyleRecTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyleRecTotal.IconPackImg = null;
            this.bStyleRecTotal.IconSize = 32;
            this.bStyleRecTotal.ImageIndex = 2;
            this.bStyleRecTotal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyleRecTotal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyleRecTotal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabPageRec1
            // 
            this.vTabPageRec1.Location = new System.Drawing.Point(4, 22);
            this.vTabPageRec1.Name = "vTabPageRec1";
            this.vTabPageRec1.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageRec1.Size = new System.Drawing.Size(579, 309);
            this.vTabPageRec1.TabIndex = 0;
            this.vTabPageRec1.Text = "Par collection / n° BL";
            this.vToolTip.SetToolTip(this.vTabPageRec1, "");
            this.vTabPageRec1.UseVisualStyleBackColor = true;
            // 
            // vTabPageRec2
            // 
            this.vTabPageRec2.Location = new System.Drawing.Point(4, 22);
            this.vTabPageRec2.Name = "vTabPageRec2";
            this.vTabPageRec2.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPageRec2.Size = new System.Drawing.Size(579, 309);
            this.vTabPageRec2.TabIndex = 1;
            this.vTabPageRec2.Text = "Par date / magasin";
            this.vToolTip.SetToolTip(this.vTabPageRec2, "");
            this.vTabPageRec2.UseVisualStyleBackColor = true;
            // 
            // vTabPageRec3
            // 
            this.vTabPageRec3.Location = new System.Drawing.Point(4, 22);
            this.vTabPageRec3.Name = "vTabPageRec3";
            this.vTabPageRec3.Size = new System.Drawing.Size(579, 309);
            this.vTabPageRec3.TabIndex = 2;
            this.vTabPageRec3.Text = "Par fournisseur / date";
            this.vToolTip.SetToolTip(this.vTabPageRec3, "");
            // 
            // vTabPageRec4
            // 
            this.vTabPageRec4.Location = new System.Drawing.Point(4, 22);
            this.vTabPageRec4.Name = "vTabPageRec4";
            this.vTabPageRec4.Size = new System.Drawing.Size(579, 309);
            this.vTabPageRec4.TabIndex = 3;
            this.vTabPageRec4.Text = "Par libellé";
            this.vToolTip.SetToolTip(this.vTabPageRec4, "");
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(524, 352);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // ListeREC
            // 
            this.AcceptButton = this.vButtonTemplate1;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(611, 387);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vTabControlRec);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(406, 317);
            this.Name = "ListeREC";
            this.Text = "Liste des réceptions";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControlRec.ResumeLayout(false);
            this.vTabPageRec0.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
