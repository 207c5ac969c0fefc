/*
 * Shows, in a dockable tab panel, the rows linked to the model selected in a parent FSMere grid,
 * with one quantity column per size and a total row. When the parent grid becomes visible,
 * ContextControlChanged builds a model filter in _baseQuery and calls UpdateData. UpdateData adds
 * the store condition, passes the same store to the movement binder, and refetches only when the
 * filter text has changed. The store choice is copied from the main window's store control at load
 * and kept in step afterwards, and a static event enables only the stores in the current list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using LoadResources;


namespace FicheStock
{
    /// <summary>
    /// Holds two strings shared by ContextControlChanged and UpdateData: _baseQuery, the model
    /// condition, and _cacheRef, the last filter sent to the grid.
    /// </summary>
    internal class Reception : ObnoTor.FormFlottante.TabForm
    {
        /// <summary>
        /// variable de cache de la where lecture modele
        /// </summary>
        string _cacheRef = "";

        /// <summary>
        /// filtre de base de la lecture en fonction du modele
        /// </summary>
        string _baseQuery = "";
        /// <summary>
        /// Created in the constructor over browse2; UpdateData sets its MagFilter on every call, to
        /// "0" when all stores are checked.
        /// </summary>
        private TelleLio.Lieur.LieurMouvements _LieurMouvements;

        /// <summary>
        /// Store selector; when Checked, UpdateData adds no store condition, matching its "all
        /// stores" label.
        /// </summary>
        internal RenraLix.AvMagasin avMagasin1;
        private Browse.Browse browse2;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader bEnt;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader bLigne;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        /// <summary>
        /// Created before InitializeComponent and then docked into vPanel1, which is shown only
        /// while the panel floats.
        /// </summary>
        public IModele infoModele1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        private System.ComponentModel.Container components;


        public Reception()
        {
            infoModele1 = new IModele();
            InitializeComponent();

            // mise en place des format
            Browse.AutoFormat.ForceFormat(browseColumnHeader4, Browse.FormatHeaderType.Magasin, "mag", "soc");
            // The alias strings match those used in the column fields, such as e.code_ent,
            // l.code_ligne and col.libelle.
            Browse.AutoFormat.ForceFormat(browseColumnHeader3, Browse.FormatHeaderType.TypeRecep, "e");
            Browse.AutoFormat.ForceFormat(browseColumnHeader1, Browse.FormatHeaderType.Collection, "col");
            Browse.AutoFormat.ForceFormat(bLigne, Browse.FormatHeaderType.Code_Ligne, "l");
            Browse.AutoFormat.ForceFormat(bEnt, Browse.FormatHeaderType.Code_Ent, "e");

            // ajoute du modele
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            // The 4-pixel margin keeps the docked model info from touching the panel border.
            vPanel1.Height = infoModele1.Height + 4;
            infoModele1.Dock = System.Windows.Forms.DockStyle.Top;

            // The static event is left alone in design mode, so the designer keeps no reference to
            // this panel.
            if (!Parametre.Params.DesignMode)
            {
                FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                // Applies the current store list at once, since the event only reports later
                // changes.
                this.FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }

            // Built after InitializeComponent, because browse2 is null until that call creates it.
            _LieurMouvements = new TelleLio.Lieur.LieurMouvements(this.browse2, TelleLio.Lieur.TypeMouvement.Reception, -1);
            // The save name includes the type name, so this grid's saved layout is kept apart from
            // other grids named browse2.
            browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
        }

        /// <summary>
        /// Runs once from the constructor with FSMere.ListMagasin, then on each store-list change.
        /// </summary>
        void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            avMagasin1.SetAllMagasinActive();
            // Every store is enabled first, then each one not in the list is disabled, so no store
            // stays off from an earlier list.
            foreach (InfosReaders.InfosMagasin infoMag in avMagasin1.MagasinsDispo)
            {
                avMagasin1.SetActivity(infoMag, e.ListMagasin.Contains(infoMag.NoMagasin));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Demande de changement contextuel. pour mettre a jour la fiche si visible 
        /// peut modifier le filtre de la donnée visible
        /// un control est a l'origine de la demande
        /// </summary>
        /// <param name="ContextControl"></param>
        /// <param name="IsVisible"></param>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Only a Browse source that is becoming visible and whose form is an FSMere changes
            // the filter; every other case goes straight to base.
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form parent = ContextControl.FindForm();
                if (parent is FSMere)
                {
                    FSMere explor = parent as FSMere;
                    Browse.Browse GrilleMere = ContextControl as Browse.Browse;

                    // mise a jout de l'info du modele pour l'ajouter a la grille
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    infoModele1.ModifInfo(explor.InfoCurrentModele);
                    browse2.Text = infoModele1.NomDuModele();

                    // Example: a reference of 42 gives _baseQuery "l.no_critmod  = '42'", and an
                    // empty reference gives "l.no_critmod  = '0'".
                    string l = GrilleMere.ChampDeReference.ToString();
                    if (l == "")
                        l = "0";
                    // An empty reference field becomes "0" so the filter stays valid SQL; quotes
                    // are doubled before the value goes inside the literal.
                    _baseQuery = string.Format("l.no_critmod  = '{0}'", EchapperSql(l));
                    // The size-column query is filtered on alias c while the rows use alias l;
                    // both must carry the same model reference, or the size columns will not match
                    // the rows.
                    this.browse2.SqlWhereGT = String.Format("c.no_critmod = '{0}'", EchapperSql(l));
                    // If the model is unchanged, UpdateData finds the same filter in _cacheRef and
                    // does not reload.
                    UpdateData();
                }
            }
            // Base is called in every case, after any refresh.
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        /// <summary>
        /// Mise a jour des données 
        /// </summary>
        private void UpdateData()
        {
            // Example: base "l.no_critmod  = '42'" with store "3" unchecked gives "l.no_critmod  =
            // '42' and e.no_magasin = '3'"; with all stores checked the text stays as the base.
            string stRequete = _baseQuery;
            // When "all stores" is checked, the rows get no store condition and the movement
            // binder gets "0"; otherwise both use the same chosen store code.
            if (!avMagasin1.Checked)
            {
                stRequete += String.Format(" and e.no_magasin = '{0}'", EchapperSql(avMagasin1.Choix));
            }

            if (avMagasin1.Checked)
                _LieurMouvements.MagFilter = "0";
            else
                _LieurMouvements.MagFilter = avMagasin1.Choix;

            // The refetch runs only once a model has been picked (_baseQuery set) and only when
            // the filter text differs from the last one sent, so store events that leave the
            // filter unchanged do not reload the grid.
            if (_baseQuery != "" && this._cacheRef != stRequete)
            {
                // _cacheRef is updated only together with a fetch, so a skipped fetch never marks
                // a filter as already loaded.
                this.browse2.SqlAddWhere = stRequete;
                this._cacheRef = stRequete;
                browse2.GeneListe();
            }
        }

        private static string EchapperSql(string valeur)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
            // through unchanged.
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Configures the grid: rows are ordered and keyed by l.no_ligmvt. Size columns take their
        /// labels from lt.libelle, are ordered by lt.ordre, and read their values from d.qt_liv.
        /// The size table joins modele and critmod so that the c.no_critmod filter set in
        /// ContextControlChanged can apply.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reception));
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.bEnt = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.bLigne = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // avMagasin1
            // 
            this.avMagasin1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Intitule = "T&ous les magasins";
            this.avMagasin1.Location = new System.Drawing.Point(0, 145);
            this.avMagasin1.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(356, 21);
            this.avMagasin1.TabIndex = 1;
            this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasin1, "");
            this.avMagasin1.DataChanged += new System.EventHandler(this.avMagasin1_ChangerCodeMag);
            // 
            // browse2
            // 
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.browse2.AutoGT = true;
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.bEnt,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.bLigne,
            this.browseColumnHeader6,
            this.browseColumnHeader8});
            this.browse2.CreeGT = true;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.FormatChamp = Listes.ColumnCasing.Normal;
            this.browse2.LigneTotal = true;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.NomDeSauveGarde = "Fs Récaption détail";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(488, 137);
            this.browse2.SqlAddOrder = "l.no_ligmvt";
            this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "l.no_ligmvt";
            this.browse2.SqlChampDonneeGT = "d.qt_liv";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlPosGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.EventDataTotal += new Listes.PEventDataTotal(this.browse2_EventDataTotal);
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browse2_AvantAddColonneTaille);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "col.libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse2;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Collections";
            this.browseColumnHeader1.Width = 37;
            // 
            // bEnt
            // 
            this.bEnt.ChampSQL = "e.code_ent";
            this.bEnt.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bEnt.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bEnt.ColForeColor = System.Drawing.Color.Black;
            this.bEnt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bEnt.FormatChamp = Listes.ColumnCasing.Normal;
            this.bEnt.IconPackImg = null;
            this.bEnt.InfoToolTip = "Numéro des entêtes";
            this.bEnt.ListView = this.browse2;
            this.bEnt.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bEnt.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bEnt.Text = "Entêtes";
            this.bEnt.Width = 55;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "e.flag_type";
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.InfoToolTip = "Types de Receptions";
            this.browseColumnHeader3.ListView = this.browse2;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Types";
            this.browseColumnHeader3.Width = 39;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ImageIndex = 0;
            this.browseColumnHeader4.ListView = this.browse2;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Magasins";
            this.browseColumnHeader4.Width = 74;
            // 
            // bLigne
            // 
            this.bLigne.ChampSQL = "l.code_ligne";
            this.bLigne.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bLigne.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bLigne.ColForeColor = System.Drawing.Color.Black;
            this.bLigne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLigne.FormatChamp = Listes.ColumnCasing.Normal;
            this.bLigne.IconPackImg = null;
            this.bLigne.InfoToolTip = "Lignes de réceptions";
            this.bLigne.ListView = this.browse2;
            this.bLigne.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bLigne.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLigne.Text = "Lignes";
            this.bLigne.Width = 47;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "e.date_ent";
            this.browseColumnHeader6.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse2;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Dates de réceptions";
            this.browseColumnHeader6.Width = 74;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.AutoTotal = true;
            this.browseColumnHeader8.ChampSQL = "d.qt_liv";
            this.browseColumnHeader8.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.InfoToolTip = "Total reçu";
            this.browseColumnHeader8.ListView = this.browse2;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Total";
            this.browseColumnHeader8.Width = 44;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(488, 37);
            this.vPanel1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Controls.Add(this.avMagasin1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 37);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(488, 166);
            this.vPanel2.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vButton1
            // 
            this.vButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(413, 143);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // Reception
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 404;
            this.FormMinimumSize = new System.Drawing.Size(448, 404);
            this.FormSize = new System.Drawing.Size(448, 404);
            this.FormWidth = 448;
            this.Name = "Reception";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(488, 203);
            this.Titre = "Réceptions";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Reception_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Reception_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Reception_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void vButton1_Click(object sender, EventArgs e)
        {
            // Closing goes through the tab form's floating-close call rather than Form.Close,
            // since this is a panel and not a form.
            base.CloseFlotante();
        }

        private void avMagasin1_ChangerCodeMag(object sender, EventArgs e)
        {
            // Changes made while the panel is hidden are not fetched; the next visible context
            // change calls UpdateData.
            if (IsVisible)
                this.UpdateData();
        }

        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsVisible)
                this.UpdateData();
        }

        /// <summary>
        /// Runs when the grid builds its total row, which the Total column requests through
        /// AutoTotal.
        /// </summary>
        private void browse2_EventDataTotal(object sender, Listes.EventDataTotalArgs e)
        {
            // The total row's label goes in the store column, because that column has no SQL field
            // of its own.
            e.LigneTotal.data[browseColumnHeader4.Index].Text = LoadPack.Translate("Total");
            e.LigneTotal.data[browseColumnHeader4.Index].Apparence = Listes.Apparence.PremierAjoute + 1;
        }

        /// <summary>
        /// In design mode it returns before base, so no user theme is read. Otherwise the theme
        /// colours are applied to the bold style bStyle2 and to the Types column text.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode) return;
            base.UpdateIU();
            bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            browseColumnHeader3.ColForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3;
        }

        private void Reception_Load(object sender, EventArgs e)
        {
            // Looks the parent form up through Parent, so the panel must already sit in a
            // container when the load event fires.
            Form parent = this.Parent.FindForm();
            if (parent is FSMere)
            {
                RenraLix.AvMagasin mag = ((FSMere)parent).CurrentMagasin;
                mag.DataChanged += new System.EventHandler(CurrentMagasin_DataChanged);
                // Copies the main window's store choice once at load; after that the DataChanged
                // handler keeps the two in step.
                CurrentMagasin_DataChanged(mag, null);
                // The static store-list event, subscribed in the constructor, is unsubscribed when
                // the parent form closes.
                parent.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
        }

        void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Same design-mode test as the constructor, so only a subscription that was made is
            // removed.
            if (!Parametre.Params.DesignMode)
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
        }

        /// <summary>
        /// The sender is cast to AvMagasin, so only a store control may raise this. Reception_Load
        /// calls it directly with null event arguments.
        /// </summary>
        void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            // Setting these fires this panel's DataChanged, which calls UpdateData only while the
            // panel is visible.
            avMagasin1.SelectedMagasin = ((RenraLix.AvMagasin)sender).SelectedMagasin;
            avMagasin1.Checked = ((RenraLix.AvMagasin)sender).Checked;
        }

        // gestion de l'encrage/désencrage

        private void Reception_EventEncrage(object sender, EventArgs e)
        {
            // Docked, the panel hides the model header and the close button; floating, it shows
            // them again.
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        /// <summary>
        /// Floating restores the model header and close button that docking hid.
        /// </summary>
        private void Reception_EventFlotant(object sender, EventArgs e)
        {
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        /// <summary>
        /// Each size column is right-aligned as it is added, like the other numeric columns.
        /// </summary>
        private void browse2_AvantAddColonneTaille(object sender, Listes.BrowseEventColonnneTaille e)
        {
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }
    }
}
