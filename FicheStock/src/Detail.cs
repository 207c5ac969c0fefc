/*
 * Shows stock movements of one model per size, with a second list of average prices per currency
 * symbol. ContextControlChanged takes the model from the parent's list and builds the filters,
 * then UpdateData hands the full filter to browse2 and regenerates it. During the build, browse2
 * calls FormatDetail for each reader row: it folds the quantities into fixed labelled rows and
 * adds the prices into _DicPrix, keyed by symbol. browse2_ApresConstructionListe then derives
 * totals, stock and percentages and rebuilds Browse1 from _DicPrix. The store filter follows the
 * parent form's selector and the static store-list event, and the purchase-currency choice swaps
 * the FROM clause and is saved and restored through ConfortParams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using RenraLix;
using InfosReaders;
using Browse;
using ObnoTor;
using ObnoTor.FormFlottante;
using LienSGBDM;
using RepCommon;
using LoadResources;
using LanveTo;
using MelnoBex;

namespace FicheStock
{
    /// <summary>
    /// Tab form made of three docked panels. vPanel1 holds the model header and is shown only while
    /// floating, vPanel2 holds the price list Browse1, and vPanel3 holds the size grid browse2 with
    /// the store and currency selectors and the close button.
    /// </summary>
    class Detail : TabForm
    {
        /// <summary>
        /// Running price totals for one currency symbol. Averages are taken later by dividing by
        /// _SumTaille, the number of reader rows added in.
        /// </summary>
        class DonneePrix
        {
            /// <summary>
            /// Each _Sum field adds up one reader column in FormatDetail. For example, _SumPamp
            /// adds "pampm" and _SumPast adds "past".
            /// </summary>
            public Decimal _SumPamp;
            public Decimal _SumPa;
            public Decimal _SumPv;
            public Decimal _SumPast;
            public Decimal _SumPahc;
            /// <summary>
            /// These three sums feed the purchase-currency columns 7 to 9 of Browse1 and are
            /// labelled with _Sym instead of _Symbole.
            /// </summary>
            public Decimal _SumPre_Pa2;
            public Decimal _SumPa_HC2;
            public Decimal _SumPamp2;

            public int _SumTaille;
            /// <summary>
            /// Both are overwritten on every reader row for this key, so they hold the values of
            /// the last row read.
            /// </summary>
            public string _Sym = "";
            public string _Symbole = "";
        } 

        /// <summary>
        /// Close button. It is hidden when docked and shown when floating, and a click calls
        /// CloseFlotante.
        /// </summary>
        public MelnoBex.Templates.VButtonTemplate vButton1;
        /// <summary>
        /// Size grid: column 0 holds the labels, column 1 the totals, and one column per size
        /// follows, added by the list itself.
        /// </summary>
        private Browse.Browse browse2;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        /// <summary>
        /// Price summary list. It gets one row per _DicPrix entry, rebuilt after every browse2
        /// build.
        /// </summary>
        private Browse.Browse Browse1;
        private Browse.BrowseColumnHeader bPa;
        private Browse.BrowseColumnHeader bPamp;
        private Browse.BrowseColumnHeader bPv;
        private Browse.BrowseColumnHeader bPaStock;
        private Browse.BrowseColumnHeader bDate2;
        /// <summary>
        /// Store filter. When it is not checked, UpdateData restricts articles to the store in its
        /// Choix.
        /// </summary>
        internal RenraLix.AvMagasin avMagasin1;
        private Listes.BStyle bStyle4;
        private Listes.BStyle bStyle5;
        /// <summary>
        /// Model header. It is created in the constructor, not in InitializeComponent, and placed
        /// in vPanel1.
        /// </summary>
        public IModele infoModele1;
        private Browse.BrowseColumnHeader bDate1;
        private MelnoBex.VPanel vPanel1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.VPanel vPanel3;
        private Browse.BrowseColumnHeader bPa_HC;
        /// <summary>
        /// Purchase-currency selector. Check shows the purchase-currency columns, and Choix is the
        /// currency number put into _SQL.
        /// </summary>
        private FicheStock.TabForms.MonnaiesAchat monnaiesAchat1;
        /// <summary>
        /// bPre_Pa2, bPa2 and bPamp2 stay hidden unless monnaiesAchat1 is checked.
        /// </summary>
        private Browse.BrowseColumnHeader bPre_Pa2;
        private Browse.BrowseColumnHeader bPa2;
        private Browse.BrowseColumnHeader bPamp2;

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The last full WHERE text given to browse2. UpdateData compares against it to avoid
        /// rebuilding the same list.
        /// </summary>
        private string _CacheRef = "";
        /// <summary>
        /// Stays empty until ContextControlChanged sets it, and UpdateData does nothing while it is
        /// empty.
        /// </summary>
        private string _BaseQuery = "";
        /// <summary>
        /// Keyed by the row's "symbole" value, so each currency gets its own line in Browse1.
        /// Filled by FormatDetail and read by browse2_ApresConstructionListe. Both take a lock on
        /// it.
        /// </summary>
        private Dictionary<string, DonneePrix> _DicPrix = new Dictionary<string, DonneePrix>();
        /// <summary>
        /// Reception dates read from the first reader row of each build and copied into every
        /// Browse1 row.
        /// </summary>
        private DateTime _Date1 = DateTime.MinValue, _Date2 = DateTime.MinValue;
        /// <summary>
        /// Set after the first model is loaded. Until then, changing the purchase currency only
        /// swaps the SQL and does not regenerate the list.
        /// </summary>
        private bool _PreLec = false;
        /// <summary>
        /// {0} is the purchase currency joined through pamonnaies, and {1} is the default pricing.
        /// When no purchase currency is chosen, 0 is passed for {0}.
        /// </summary>
        private string _SQL = "article AS a"+
            " LEFT JOIN prix_tarification AS p ON (p.no_article= a.no_article and p.no_tarification = '{1}')"+
            " LEFT JOIN critmod AS c ON (a.no_critmod=c.no_critmod)"+
            " LEFT JOIN modele AS m ON (c.no_modele = m.no_modele)"+
            " LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille)"+
            " LEFT JOIN magasin AS mag ON (a.no_magasin=mag.no_magasin)"+
            " LEFT JOIN pamonnaies AS pa ON(pa.no_article = a.no_article AND pa.no_monnaies = '{0}') " +
            " LEFT JOIN monnaies AS mo ON(pa.no_monnaies = mo.no_monnaies) "+
            " LEFT JOIN monnaies AS mon ON(mon.no_monnaies = mag.no_monnaies)";

        public Detail()
        {
            // Must run first, because every line below uses controls it creates.
            InitializeComponent();

            // Each reader row of browse2 is folded into fixed rows by FormatDetail, not shown as a
            // row of its own.
            browse2.procGT = new PTransformeGT(FormatDetail);

            // The header goes into vPanel1, which stays hidden until the form floats. The panel is
            // sized to the header plus 4 pixels.
            this.infoModele1 = new IModele();
            this.vPanel1.Visible = false;
            this.vPanel1.Controls.Add(this.infoModele1);
            this.vPanel1.Height = this.infoModele1.Height + 4;
            this.infoModele1.Dock = DockStyle.Top;

            if (!Parametre.Params.DesignMode)
            {
                // This is a static event, so it is removed again in Form_FormClosed. The direct
                // call right after syncs the store list at once.
                FSMere.EvModificationDesMagasins += new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
                FSMere_EvModificationDesMagasins(this, new FSMere.EventArgsListMagasin(FSMere.ListMagasin));
            }
            // The purchase-currency columns start hidden, with PPrixVide as their style procedure.
            this.bPa2.NonVisible = true;
            this.bPamp2.NonVisible = true;
            this.bPre_Pa2.NonVisible = true;
            this.bPamp2.procStyle = ProcedureFormatage.PPrixVide;
            this.bPa2.procStyle = ProcedureFormatage.PPrixVide;
            this.bPre_Pa2.procStyle = ProcedureFormatage.PPrixVide;
            // Starts without a purchase currency. monnaiesAchat1_EvChangement replaces this once
            // the saved choice applies.
            this.browse2.SqlAddTable = string.Format(_SQL, 0, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
            // Read under the same keys that Detail_Close writes.
            this.monnaiesAchat1.Check = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Detail SF", "monnaiesAchat1.Check", false);
            this.monnaiesAchat1.Choix = (string)Parametre.CurrentUser.ConfortParams.GetParam("Detail SF", "monnaiesAchat1.Choix", "");
            // The group keys include the currency symbol, so one size can give several rows, one
            // per symbol.
            this.browse2.SqlManualGroupBy = "c.no_critmod, qcdeint, c.Premiere_Date_Liv, c.Derniere_Date_Liv, lt.ordre, COALESCE(mo.Symbole, '')";    
            //libelle des prix
            AutoFormat.ForceFormat(this.bPa, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(this.bPa_HC, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(this.bPamp, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(this.bPaStock, FormatHeaderType.Prix, "");
            AutoFormat.ForceFormat(this.bPv, FormatHeaderType.Prix, "");
            // Replaces the designer's save name with one built from the runtime type name, so the
            // saved layout key follows the class.
            this.browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal.
        /// </summary>
        private static string EchappeSql(object valeur)
        {
            // Convert.ToString gives an empty string for null, so a null value becomes the literal
            // ''.
            return Convert.ToString(valeur).Replace("'", "''");
        }

        private void FSMere_EvModificationDesMagasins(object sender, FSMere.EventArgsListMagasin e)
        {
            // Every store is turned on first, then each is set to match whether it appears in the
            // new list.
            this.avMagasin1.SetAllMagasinActive();
            foreach (InfosMagasin infosmag in this.avMagasin1.MagasinsDispo)
            this.avMagasin1.SetActivity(infosmag, e.ListMagasin.Contains(infosmag.NoMagasin));
        }

        /// <summary>
        /// Acts only when a Browse becomes visible inside an FSMere form. In every case the base
        /// method is called at the end.
        /// </summary>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form parentForm = ContextControl.FindForm();
                if (parentForm is FSMere)
                {
                    FSMere fsMere = parentForm as FSMere;
                    Browse.Browse brContext = ContextControl as Browse.Browse;

                    // The header is pointed at the parent list and refreshed from the parent's
                    // current model. Its name then becomes browse2's title.
                    this.infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    this.infoModele1.ModifInfo(fsMere.InfoCurrentModele);

                    this.browse2.Text = this.infoModele1.NomDuModele();

                    // The parent list's ChampDeReference, as text, is the critmod number used in
                    // both filters below.
                    string comrefToString = brContext.ChampDeReference.ToString();
                    // An empty reference becomes "0", so the filter is never an empty literal.
                    if (comrefToString == "")
                        comrefToString = "0";

                    // _BaseQuery is the article filter. UpdateData adds the store filter on top of
                    // it.
                    this._BaseQuery = String.Format("a.no_critmod  = '{0}'", EchappeSql(comrefToString));
                    // Filters the size-grid query (SqlTableGT, alias c) on the same critmod as the
                    // article filter.
                    this.browse2.SqlWhereGT = String.Format("c.no_critmod = '{0}'", EchappeSql(comrefToString));

                    // Marks that a model is loaded, so later currency changes can regenerate the
                    // list.
                    this._PreLec = true;
                    UpdateData();
                }
            }
            // Runs whether or not the filters changed above.
            base.ContextControlChanged(ContextControl, IsVisible);
        }

        /// <summary>
        /// Regenerates browse2 only once a model is chosen and only when the full filter text
        /// differs from the last one used, so repeat calls with the same filter do nothing.
        /// </summary>
        private void UpdateData()
        {
            // Checked on avMagasin1 means all stores. When it is off, the chosen store is ANDed
            // on, so "a.no_critmod  = '12'" becomes "a.no_critmod  = '12' and a.no_magasin = '3'".
            string sqlwhere = this._BaseQuery;

            // Filtre sur magasin
            if (!this.avMagasin1.Checked)
                sqlwhere += String.Format(" and a.no_magasin = '{0}'", EchappeSql(this.avMagasin1.Choix));

            // Needs a model filter and a text different from _CacheRef. Picking another model or
            // another store changes the text, so each such change regenerates once.
            if (this._BaseQuery != "" && this._CacheRef != sqlwhere)
            {
                this.browse2.SqlAddWhere = sqlwhere;
                // _CacheRef is stored before GeneListe runs, so the next call with the same filter
                // is skipped.
                this._CacheRef = sqlwhere;
                this.browse2.GeneListe();
            }
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Detail));
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.bStyle5 = new Listes.BStyle();
            this.Browse1 = new Browse.Browse();
            this.bPa_HC = new Browse.BrowseColumnHeader();
            this.bPa = new Browse.BrowseColumnHeader();
            this.bPamp = new Browse.BrowseColumnHeader();
            this.bPv = new Browse.BrowseColumnHeader();
            this.bPaStock = new Browse.BrowseColumnHeader();
            this.bDate1 = new Browse.BrowseColumnHeader();
            this.bDate2 = new Browse.BrowseColumnHeader();
            this.bPre_Pa2 = new Browse.BrowseColumnHeader();
            this.bPa2 = new Browse.BrowseColumnHeader();
            this.bPamp2 = new Browse.BrowseColumnHeader();
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vPanel3 = new MelnoBex.VPanel();
            this.monnaiesAchat1 = new FicheStock.TabForms.MonnaiesAchat();
            this.vPanel2.SuspendLayout();
            this.vPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(869, 140);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 2;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = false;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // browse2
            // 
            this.browse2.ActiveGroupeBy = true;
            this.browse2.ActiveLecture = false;
            this.browse2.ActiveSelection = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse2.CreeGT = true;
            this.browse2.FenetrePop = false;
            this.browse2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 3);
            this.browse2.Name = "browse2";
            this.browse2.NomDeSauveGarde = "Fs Critère détail";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(944, 131);
            this.browse2.SqlAddColSelect = resources.GetString("browse2.SqlAddColSelect");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "c.no_critmod";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille) LEFT" +
    " JOIN critmod AS c ON (c.no_modele = m.no_modele)";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4,
            this.bStyle5});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(browse2_AvantAddColonneTaille);
            this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "\'\'";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.ColorFix = true;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse2;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.Text = "Taille";
            this.browseColumnHeader1.Width = 88;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.AutoTrie = false;
            this.browseColumnHeader2.ChampSQL = "\'\'";
            this.browseColumnHeader2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse2;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader2.Text = "Total";
            this.browseColumnHeader2.Width = 50;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.ColorStyleDefaut = false;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.ColorStyleDefaut = false;
            this.bStyle3.EcritureStyleDefaut = false;
            this.bStyle3.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
            this.bStyle3.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle3.SelectForeColor = System.Drawing.Color.Black;
            this.bStyle3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.ColorStyleDefaut = false;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle5
            // 
            this.bStyle5.BackColor = System.Drawing.Color.White;
            this.bStyle5.CadreColor = System.Drawing.Color.Black;
            this.bStyle5.ColorStyleDefaut = false;
            this.bStyle5.EcritureStyleDefaut = false;
            this.bStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle5.IconPackImg = null;
            this.bStyle5.IconSize = 32;
            this.bStyle5.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle5.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle5.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // Browse1
            // 
            this.Browse1.ActiveLecture = false;
            this.Browse1.ActiveSelection = false;
            this.Browse1.AllowDrop = true;
            this.Browse1.BackColor_ligne1 = System.Drawing.Color.White;
            this.Browse1.BackColor_ligne2 = System.Drawing.Color.White;
            this.Browse1.BCreer = null;
            this.Browse1.BLien = null;
            this.Browse1.BModifier = null;
            this.Browse1.BSelect = null;
            this.Browse1.BSupprimer = null;
            this.Browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.Browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.Browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.Browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.Browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.Browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.Browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.Browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bPa_HC,
            this.bPa,
            this.bPamp,
            this.bPv,
            this.bPaStock,
            this.bDate1,
            this.bDate2,
            this.bPre_Pa2,
            this.bPa2,
            this.bPamp2});
            this.Browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browse1.FenetrePop = false;
            this.Browse1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.Browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.Browse1.LigneColorFix = true;
            this.Browse1.LinkedTabForms = null;
            this.Browse1.Location = new System.Drawing.Point(0, 0);
            this.Browse1.Name = "Browse1";
            this.Browse1.NomDeSauveGarde = "Fs Critère total";
            this.Browse1.SelectNiveauTree = 0;
            this.Browse1.Size = new System.Drawing.Size(944, 51);
            this.Browse1.SqlAddWhereAvancer = "";
            this.Browse1.SqlHavingFiltre = "";
            this.Browse1.SQLLien = "";
            this.Browse1.SupportLocalization = false;
            this.Browse1.TabIndex = 0;
            this.Browse1.TabStop = false;
            this.Browse1.TailleHeader = 20;
            this.Browse1.Tailleligne = 18;
            this.Browse1.TailleSupHeader = 20;
            this.Browse1.Text = "Browse1";
            this.vToolTip.SetToolTip(this.Browse1, "");
            this.Browse1.TreeColumn = null;
            this.Browse1.TypeFormSaisie = "";
            this.Browse1.ApresRestaureColonnes += new System.EventHandler(this.browse1_ApresRestaureColonnes);
            this.Browse1.ChangeVisibleHScrollbar += new System.EventHandler(this.browse1_ChangeVisibleHScrollbar);
            // 
            // bPa_HC
            // 
            this.bPa_HC.AutoTrie = false;
            this.bPa_HC.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa_HC.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa_HC.ColForeColor = System.Drawing.Color.Black;
            this.bPa_HC.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPa_HC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa_HC.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPa_HC.IconPackImg = null;
            this.bPa_HC.InfoToolTip = "Prix catalogue fournisseur";
            this.bPa_HC.ListView = this.Browse1;
            this.bPa_HC.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa_HC.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa_HC.Text = "P.C.F.H.T.";
            this.bPa_HC.Width = 90;
            // 
            // bPa
            // 
            this.bPa.AutoTrie = false;
            this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa.ColForeColor = System.Drawing.Color.Black;
            this.bPa.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPa.IconPackImg = null;
            this.bPa.InfoToolTip = "Prix d\'achat avec coefficient";
            this.bPa.ListView = this.Browse1;
            this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa.Text = "P.A.H.T.";
            this.bPa.Width = 115;
            // 
            // bPamp
            // 
            this.bPamp.AutoTrie = false;
            this.bPamp.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPamp.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPamp.ColForeColor = System.Drawing.Color.Black;
            this.bPamp.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPamp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPamp.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPamp.IconPackImg = null;
            this.bPamp.InfoToolTip = "Prix d\'achat moyen pondéré H.T. Calcul sur le prix de revient";
            this.bPamp.ListView = this.Browse1;
            this.bPamp.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPamp.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPamp.Text = "P.A.M.P.";
            this.bPamp.Width = 91;
            // 
            // bPv
            // 
            this.bPv.AutoTrie = false;
            this.bPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPv.ColForeColor = System.Drawing.Color.Black;
            this.bPv.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPv.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPv.IconPackImg = null;
            this.bPv.InfoToolTip = "Prix de vente unitaire moyen T.T.C.";
            this.bPv.ListView = this.Browse1;
            this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPv.Text = "Prix de vente";
            this.bPv.Width = 105;
            // 
            // bPaStock
            // 
            this.bPaStock.AutoTrie = false;
            this.bPaStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPaStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPaStock.ColForeColor = System.Drawing.Color.Black;
            this.bPaStock.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPaStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPaStock.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPaStock.IconPackImg = null;
            this.bPaStock.InfoToolTip = "Prix d\'achat du stock H.T.";
            this.bPaStock.ListView = this.Browse1;
            this.bPaStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPaStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPaStock.Text = "P.A. du Stock";
            this.bPaStock.Width = 119;
            // 
            // bDate1
            // 
            this.bDate1.AutoTrie = false;
            this.bDate1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bDate1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDate1.ColForeColor = System.Drawing.Color.Black;
            this.bDate1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bDate1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDate1.FormatChamp = Listes.ColumnCasing.Date;
            this.bDate1.IconPackImg = null;
            this.bDate1.ListView = this.Browse1;
            this.bDate1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDate1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDate1.Text = "Première date de réception";
            this.bDate1.Width = 101;
            // 
            // bDate2
            // 
            this.bDate2.AutoTrie = false;
            this.bDate2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bDate2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDate2.ColForeColor = System.Drawing.Color.Black;
            this.bDate2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bDate2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDate2.FormatChamp = Listes.ColumnCasing.Date;
            this.bDate2.IconPackImg = null;
            this.bDate2.ListView = this.Browse1;
            this.bDate2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDate2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDate2.Text = "Dernière date de réception";
            this.bDate2.VideSiDouble = true;
            this.bDate2.Width = 101;
            // 
            // bPre_Pa2
            // 
            this.bPre_Pa2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPre_Pa2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPre_Pa2.ColForeColor = System.Drawing.Color.Black;
            this.bPre_Pa2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPre_Pa2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPre_Pa2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
            this.bPre_Pa2.IconPackImg = null;
            this.bPre_Pa2.InfoToolTip = "Premier prix d\'achat en monnaie d\'achat";
            this.bPre_Pa2.ListView = this.Browse1;
            this.bPre_Pa2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPre_Pa2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPre_Pa2.Text = "Premier prix d\'achat";
            this.bPre_Pa2.VideSiDouble = true;
            this.bPre_Pa2.Width = 90;
            // 
            // bPa2
            // 
            this.bPa2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa2.ColForeColor = System.Drawing.Color.Black;
            this.bPa2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPa2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
            this.bPa2.IconPackImg = null;
            this.bPa2.InfoToolTip = "Prix d\'achat en cours en monnaie d\'achat";
            this.bPa2.ListView = this.Browse1;
            this.bPa2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa2.Text = "Prix d\'achat en cours";
            this.bPa2.Width = 90;
            // 
            // bPamp2
            // 
            this.bPamp2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPamp2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPamp2.ColForeColor = System.Drawing.Color.Black;
            this.bPamp2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.bPamp2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPamp2.FormatChamp = Listes.ColumnCasing.ProcMonnaies;
            this.bPamp2.IconPackImg = null;
            this.bPamp2.InfoToolTip = "Prix d\'achat moyen pondéré H.T. Calcul sur le prix d\'achat hors coefficient de la m" +
    "onnaie d\'achat";
            this.bPamp2.ListView = this.Browse1;
            this.bPamp2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPamp2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPamp2.Text = "PA.Moy";
            this.bPamp2.Width = 90;
            // 
            // avMagasin1
            // 
            this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Intitule = "T&ous les magasins";
            this.avMagasin1.Location = new System.Drawing.Point(0, 142);
            this.avMagasin1.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(356, 21);
            this.avMagasin1.TabIndex = 1;
            this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasin1, "");
            this.avMagasin1.DataChanged += new System.EventHandler(this.avMagasin1_ChangerCodeMag);
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(944, 37);
            this.vPanel1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            this.vPanel1.Visible = false;
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.Browse1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel2.Location = new System.Drawing.Point(0, 37);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(944, 51);
            this.vPanel2.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vPanel3
            // 
            this.vPanel3.AutoScroll = true;
            this.vPanel3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel3.Controls.Add(this.monnaiesAchat1);
            this.vPanel3.Controls.Add(this.browse2);
            this.vPanel3.Controls.Add(this.avMagasin1);
            this.vPanel3.Controls.Add(this.vButton1);
            this.vPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel3.Location = new System.Drawing.Point(0, 88);
            this.vPanel3.Name = "vPanel3";
            this.vPanel3.Size = new System.Drawing.Size(944, 163);
            this.vPanel3.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vPanel3, "");
            // 
            // monnaiesAchat1
            // 
            this.monnaiesAchat1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.monnaiesAchat1.BackColor = System.Drawing.SystemColors.Control;
            this.monnaiesAchat1.Check = false;
            this.monnaiesAchat1.Choix = "";
            this.monnaiesAchat1.Location = new System.Drawing.Point(372, 142);
            this.monnaiesAchat1.Name = "monnaiesAchat1";
            this.monnaiesAchat1.Size = new System.Drawing.Size(305, 21);
            this.monnaiesAchat1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.monnaiesAchat1, "");
            this.monnaiesAchat1.EvChangement += new System.EventHandler(this.monnaiesAchat1_EvChangement);
            // 
            // Detail
            // 
            this.Controls.Add(this.vPanel3);
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(554, 300);
            this.FormSize = new System.Drawing.Size(554, 300);
            this.FormWidth = 554;
            this.Name = "Detail";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(944, 251);
            this.Titre = "Détail";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Detail_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Detail_Load);
            this.Close += new System.EventHandler(this.Detail_Close);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Detail_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.vPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void vButton1_Click(object sender, System.EventArgs e)
        {
            this.CloseFlotante();
        }

        /// <summary>
        /// Called once per reader row. The first call, when only the template row exists, adds 12
        /// rows, sets their labels and clears the price totals. Later calls add into the cells of
        /// the row's size column.
        /// </summary>
        private void FormatDetail(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            // Holds the _DicPrix lock while the sums and their reset are changed.
            // browse2_ApresConstructionListe takes the same lock to read them.
            lock (this._DicPrix)
            {
                // Count is 1 only on the first reader row, so the rows and the dates are set up
                // once per list build.
                if (items.Count == 1)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        BListViewItem item = new BListViewItem();
                        // Each new row gets a data array as wide as the template row's.
                        item.data = new BListViewModule[items[0].data.Length];
                        // Copies the value at index Columns.Count, past the visible columns, into
                        // each added row.
                        item.data[this.browse2.Columns.Count].Donnee = items[0].data[this.browse2.Columns.Count].Donnee;
                        // Alternates style 5 and 6 on the total cell from row to row.
                        item.data[1].Apparence = 5 + (i % 2);
                        items.Add(item);
                    }
                    // The template row itself becomes the first labelled row, with style 6 on its
                    // total cell.
                    items[0].data[1].Apparence = 6;
                    // Labels go through LoadPack.Translate. Their row indexes are the ones the
                    // quantity and derived-row code writes to.
                    items[0].data[0].Text = LoadPack.Translate("Stock début");
                    items[1].data[0].Text = LoadPack.Translate("Commandes");
                    items[2].data[0].Text = LoadPack.Translate("Réceptions");
                    items[3].data[0].Text = LoadPack.Translate("Transferts +");
                    items[4].data[0].Text = LoadPack.Translate("Transferts -");
                    items[5].data[0].Text = LoadPack.Translate("Ventes");
                    items[6].data[0].Text = LoadPack.Translate("Ventes en solde");
                    items[7].data[0].Text = LoadPack.Translate("Stocks");
                    items[8].data[0].Text = LoadPack.Translate("Performance");
                    items[9].data[0].Text = LoadPack.Translate("Performance des ventes");
                    items[10].data[0].Text = LoadPack.Translate("Stocks d'alerte");
                    items[11].data[0].Text = LoadPack.Translate("Commandes client en cours");
                    // Clearing here, on the first reader row, keeps sums from the previous build
                    // from carrying over.
                    this._DicPrix.Clear();

                    // Reception dates come from the first row only.
                    _Date1 = (DateTime)Reader.GetDateTime(Reader.GetOrdinal("premiere_date_liv"));
                    _Date2 = (DateTime)Reader.GetDateTime(Reader.GetOrdinal("derniere_date_liv"));
                }

                // The same text is both the dictionary key and _Symbole.
                string sym = Reader.GetString(Reader.GetOrdinal("symbole"));
                if (!_DicPrix.ContainsKey(sym))
                    _DicPrix.Add(sym, new DonneePrix());

                this._DicPrix[sym]._SumPahc += Reader.GetDecimal(Reader.GetOrdinal("pa_hc"));
                // For example, two rows of symbol € with pa 10 and 14 give _SumPa 24 and
                // _SumTaille 2, which later shows as 12 in the P.A. column.
                this._DicPrix[sym]._SumPa += Reader.GetDecimal(Reader.GetOrdinal("pa"));
                this._DicPrix[sym]._SumPamp += Reader.GetDecimal(Reader.GetOrdinal("pampm"));
                this._DicPrix[sym]._SumPv += Reader.GetDecimal(Reader.GetOrdinal("pv"));
                this._DicPrix[sym]._SumPast += Reader.GetDecimal(Reader.GetOrdinal("past"));
                this._DicPrix[sym]._SumPre_Pa2 += Reader.GetDecimal(Reader.GetOrdinal("pre_pa2"));
                this._DicPrix[sym]._SumPa_HC2 += Reader.GetDecimal(Reader.GetOrdinal("pa_hc2"));
                this._DicPrix[sym]._SumPamp2 += Reader.GetDecimal(Reader.GetOrdinal("pamp2"));
                // "sym" labels the purchase-currency prices and "symbole" labels the others.
                this._DicPrix[sym]._Sym = Reader.GetString(Reader.GetOrdinal("sym"));                
                this._DicPrix[sym]._Symbole = Reader.GetString(Reader.GetOrdinal("symbole"));


                // Counts rows per symbol. This is the divisor for the average prices.
                this._DicPrix[sym]._SumTaille++;

                // "ordre" is 1-based, so subtract 1 to get the index into TmpTableColAdd. Sizes
                // with no column (null) are skipped.
                int ordre = Reader.GetInt32(Reader.GetOrdinal("ordre")) - 1;
                if (TmpTableColAdd[ordre] != null)
                {
                    // The size's column index in browse2. Rows 7, 8 and 9 are not read here,
                    // because they are derived after the build.
                    int indexcol = TmpTableColAdd[ordre].Index;
                    // Several reader rows can share a size, one per symbol in the group keys, so
                    // their quantities add up in the same cell.
                    items[0].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("std")));
                    items[1].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("cde")));
                    items[2].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qlv")));
                    items[3].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qrc")));
                    items[4].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qrd")));
                    items[5].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qvt")));
                    items[6].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qvs")));
                    items[10].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qsm")));
                    items[11].data[indexcol].Int64 += BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qrev")));
                }
            }
        }

        /// <summary>
        /// Column 0 holds the labels, column 1 the totals, and columns from 2 onward one size each.
        /// This fills totals and the derived rows 7 to 9, then rebuilds Browse1 from _DicPrix.
        /// </summary>
        private void browse2_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // Past this point rows 0 to 11 are indexed directly, so they must have been added by
            // FormatDetail.
            if (e.Items.Count <= 0)
                return;

            // Totals over the size columns, in row order: sce opening stock, cde orders, lv
            // receipts, rc and rd transfers, vt sales, vs sales in sale, sm alert stock, prev
            // customer orders.
            long cde = 0, lv = 0, rc = 0, rd = 0, vt = 0, vs = 0, sm = 0, prev = 0, sce = 0;
            // sstock sums the derived stock of every size shown.
            long sstock = 0,
                sstockachat = 0,
                sstockvente = 0;

            // Per-size work arrays, indexed by column minus 2.
            long[] stock = new long[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille],
                vente = new long[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille],
                stockrev = new long[Parametre.CurrentUser.Params.Comportement.NombreMaxTaille];
            
            // Starts at 2 to skip the label and Total columns. Each index i - 2 must fit in the
            // NombreMaxTaille-sized arrays.
            for (int i = 2; i < this.browse2.Columns.Count; i++)
            {
                sce += e.Items[0].data[i].Int64;
                cde += e.Items[1].data[i].Int64;
                lv += e.Items[2].data[i].Int64;
                rc += e.Items[3].data[i].Int64;
                rd += e.Items[4].data[i].Int64;
                vt += e.Items[5].data[i].Int64;
                vs += e.Items[6].data[i].Int64;
                sm += e.Items[10].data[i].Int64;
                prev += e.Items[11].data[i].Int64;

                // Stock = opening stock + receipts + transfers in − transfers out − sales. For
                // example, 10 + 5 + 2 − 1 − 4 = 12.
                stock[i - 2] = e.Items[0].data[i].Int64 + e.Items[2].data[i].Int64 + e.Items[3].data[i].Int64 - e.Items[4].data[i].Int64 - e.Items[5].data[i].Int64;
                vente[i - 2] = e.Items[5].data[i].Int64;
                stockrev[i - 2] = e.Items[11].data[i].Int64;
            }

            // Each total goes into column 1 of its row. Row 7's total is set later from sstock.
            e.Items[0].data[1].Donnee = sce;
            e.Items[1].data[1].Donnee = cde;
            e.Items[2].data[1].Donnee = lv;
            e.Items[3].data[1].Donnee = rc;
            e.Items[4].data[1].Donnee = rd;
            e.Items[5].data[1].Donnee = vt;
            e.Items[6].data[1].Donnee = vs;
            e.Items[10].data[1].Donnee = sm;
            e.Items[11].data[1].Donnee = prev;
            // Walks the same sizes again, with i as the array index and i + 2 as the column.
            for (int i = 0; i < Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
            {
                // Stops at the last size column shown.
                if (i + 2 >= this.browse2.Columns.Count)
                    break;

                sstock += stock[i];
                // Style 4 marks the derived stock cells. The row's label and total get styles 3
                // and 4 below.
                e.Items[7].data[i + 2].Donnee = stock[i];
                e.Items[7].data[i + 2].Apparence = 4;

                // Sell-through = sales / (stock + sales). For example, 4 / (12 + 4) = 25%. The
                // cell is left empty when the divisor is 0.
                if ((stock[i] + vente[i]) != 0)
                    e.Items[8].data[i + 2].Donnee = new TPourcent((double)vente[i] / (stock[i] + vente[i]));

                // This size's share of all sales. For example, 4 of 20 = 20%. Skipped when there
                // are no sales.
                if (vt != 0)
                    e.Items[9].data[i + 2].Donnee = new TPourcent((double)vente[i] / vt);
            }
            e.Items[7].data[1].Donnee = sstock;
            e.Items[7].data[0].Apparence = 3;
            e.Items[7].data[1].Apparence = 4;

            // The same sell-through figure over all sizes.
            if ((sstock + vt) != 0)
                e.Items[8].data[1].Donnee = new TPourcent((double)vt / (sstock + vt));

            // Rebuilds the price list under the lock that FormatDetail holds while it fills
            // _DicPrix.
            lock (this._DicPrix)
            {
                // Clear and refill happen between BeginUpdate and EndUpdate, and the finally block
                // runs EndUpdate even if filling throws.
                this.Browse1.BeginUpdate();
                this.Browse1.Items.Clear();
                try
                {
                    // One Browse1 row per currency symbol. The data indexes follow the column
                    // order in Browse1.Columns.AddRange: 0 P.C.F., 1 P.A., 2 P.A.M.P., 3 P.V., 4
                    // P.A. du stock, 5 and 6 dates, 7 to 9 purchase-currency prices.
                    foreach (DonneePrix value in _DicPrix.Values)
                    {
                        BListViewItem item = new BListViewItem();
                        item.data = new BListViewModule[this.Browse1.Columns.Count];

                        // Every row shows the same two dates, taken from the first reader row.
                        item.data[this.bDate1.Index].donnee = _Date1;
                        item.data[this.bDate2.Index].donnee = _Date2;
                        // Averages per row. For example, totals of 30 over 3 rows give 10. Left
                        // empty when there are no rows.
                        if (value._SumTaille != 0)
                        {
                            // Each price cell holds a two-item array of amount and symbol, with
                            // indexes following Browse1's column order.
                            item.data[0].Donnee = new object[] { value._SumPahc / value._SumTaille, value._Symbole };
                            item.data[1].Donnee = new object[] { value._SumPa / value._SumTaille, value._Symbole };
                            item.data[3].Donnee = new object[] { value._SumPv / value._SumTaille, value._Symbole };

                            // Column 7 is bPre_Pa2, 8 is bPa2 (fed from _SumPa_HC2) and 9 is
                            // bPamp2.
                            item.data[7].Donnee = new object[] { value._SumPre_Pa2 / value._SumTaille, value._Sym };
                            item.data[8].Donnee = new object[] { value._SumPa_HC2 / value._SumTaille, value._Sym };
                            item.data[9].Donnee = new object[] { value._SumPamp2 / value._SumTaille, value._Sym };
                        }
                        // P.A.M.P. is divided by the total stock, not by the row count. It shows 0
                        // when the stock is 0.
                        if (sstock != 0)
                            item.data[2].Donnee = new object[] { value._SumPamp / sstock, value._Symbole };
                        else
                            item.data[2].Donnee = new object[] { 0, value._Symbole };
                        
                        // The stock purchase value is the plain total, not an average.
                        item.data[4].Donnee = new object[] { value._SumPast, value._Symbole };
                        // A _DicPrix entry only exists after a reader row with its symbol, so each
                        // row has at least one source row.
                        this.Browse1.Items.Add(item);
                    }
                }
                finally
                {
                    this.Browse1.EndUpdate();
                }
            }

            // Run after the rows change, since the scroll bar may have appeared or gone.
            Resize_Browse();
            this.Browse1.Invalidate();
        }

        /// <summary>
        /// Store changes regenerate only while the form is visible. Otherwise the next UpdateData
        /// call picks up the new store.
        /// </summary>
        private void avMagasin1_ChangerCodeMag(object sender, System.EventArgs e)
        {
            if (this.IsVisible)
                this.UpdateData();
        }

        /// <summary>
        /// Sizes the panel to a header plus one row plus the borders, and adds room for the
        /// horizontal scroll bar when one is shown. Otherwise 2 pixels are added.
        /// </summary>
        private void Resize_Browse()
        {
            if (this.Browse1.IsHScrollVisible())
                this.vPanel2.Height = this.Browse1.TailleHeader +
                    this.Browse1.Tailleligne +
                    (this.Browse1.DistanceAvecleBord * 2) +
                    this.Browse1.HauteurScrollBarH;
            else
                this.vPanel2.Height = this.Browse1.TailleHeader +
                    this.Browse1.Tailleligne +
                    (this.Browse1.DistanceAvecleBord * 2) +
                    2;
            // Browse1 is docked Fill in vPanel2, and its height is also set to match the panel.
            this.Browse1.Height = this.vPanel2.Height;
            this.Browse1.Invalidate();
        }

        public override void UpdateIU()
        {
            // No theme is available in design mode.
            if (Parametre.Params.DesignMode)
                return;

            // The base update runs before the styles are recoloured.
            base.UpdateIU();

            // Styles 2 to 5 take their colours and fonts from the user's theme. HLSSelect derives
            // the background of styles 2, 3 and 4 from the total background colour, and style 5
            // uses that colour as is.
            bStyle5.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurTextTotal;
            bStyle4.BackColor = utilitaires.Drawsplus.HLSSelect(Parametre.CurrentUser.Params.Theme.ParamsCouleurFondTotal);
            bStyle4.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurTextTotal;
            bStyle5.BackColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurFondTotal;

            bStyle3.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurTextTotal;
            bStyle3.BackColor = utilitaires.Drawsplus.HLSSelect(Parametre.CurrentUser.Params.Theme.ParamsCouleurFondTotal);

            bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
            bStyle2.BackColor = utilitaires.Drawsplus.HLSSelect(Parametre.CurrentUser.Params.Theme.ParamsCouleurFondTotal);

            bStyle5.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;
            bStyle4.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;
            bStyle3.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;
            bStyle2.Font = Parametre.CurrentUser.Params.Theme.ParamsFontLigne;

            this.Resize_Browse();
        }

        private void Detail_Load(object sender, System.EventArgs e)
        {
            // Parent must already be set when EvLoadConteneur fires, since FindForm is called on
            // it.
            Form ParentForm = this.Parent.FindForm();
            if (ParentForm is FSMere)
            {
                RenraLix.AvMagasin currentMagasin = (ParentForm as FSMere).CurrentMagasin;
                currentMagasin.DataChanged += new EventHandler(CurrentMagasin_DataChanged);
                // Copies the parent's current store choice at once, then follows its changes.
                CurrentMagasin_DataChanged(currentMagasin, null);
                // When the parent form closes, the static store-list handler added in the
                // constructor is removed.
                ParentForm.FormClosed += new FormClosedEventHandler(Form_FormClosed);
            }
            // Without the Administration right, the cost-price columns are hidden.
            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(new JaldaNex.CSTRights[] { JaldaNex.CSTRights.PaFicheST }))
            {
                // Rights are checked once at load, so these columns stay hidden for the life of
                // the form.
                this.bPa.NonVisible = true;
                this.bPamp.NonVisible = true;
                this.bPaStock.NonVisible = true;
                this.bPa_HC.NonVisible = true;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Same design-mode check as the constructor, so the handler is removed only when it
            // was added.
            if (!Parametre.Params.DesignMode)
                FSMere.EvModificationDesMagasins -= new EventHandler<FSMere.EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
        }

        private void CurrentMagasin_DataChanged(object sender, EventArgs e)
        {
            // The sender is the parent's AvMagasin, both from Detail_Load's direct call and from
            // its DataChanged event. The selection and the all-stores flag are both copied.
            avMagasin1.SelectedMagasin = (sender as AvMagasin).SelectedMagasin;
            avMagasin1.Checked = (sender as AvMagasin).Checked;
        }

        /// <summary>
        /// When docked, the model header and close button are hidden and the price panel is
        /// resized.
        /// </summary>
        private void Detail_EventEncrage(object sender, EventArgs e)
        {
            this.vPanel1.Visible = false;
            this.vButton1.Visible = false;
            this.Resize_Browse();
        }

        private void Detail_EventFlotant(object sender, EventArgs e)
        {
            // When floating, the close button and model header are shown again.
            this.vButton1.Visible = true;
            this.vPanel1.Visible = true;
            this.Resize_Browse();
        }

        private void browse1_ChangeVisibleHScrollbar(object sender, System.EventArgs e)
        {
            // Keeps vPanel2's height right when Browse1's horizontal scroll bar appears or
            // disappears.
            this.Resize_Browse();
        }

        private void browse1_ApresRestaureColonnes(object sender, System.EventArgs e)
        {
            // Restored column widths can change whether the scroll bar is needed.
            this.Resize_Browse();
        }

        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            // Every size column browse2 adds is right-aligned like the other numeric columns.
            e.ColonneTaille.ColAlign = ContentAlignment.MiddleRight;
        }

		private void monnaiesAchat1_EvChangement(object sender, System.EventArgs e)
        {
            if (this.monnaiesAchat1.Check)
            {
                this.bPa2.NonVisible = false;
                this.bPamp2.NonVisible = false;
                this.bPre_Pa2.NonVisible = false;
                // Shows the purchase-currency columns and rebuilds the query with the escaped
                // currency.
                this.browse2.SqlAddTable = string.Format(_SQL, EchappeSql(this.monnaiesAchat1.Choix), Parametre.CurrentUser.Params.Comportement.TarificationDefaut);

                // The list is regenerated only once a model has been loaded.
                if (_PreLec)
                    this.browse2.GeneListe();

                // RefreshColumns is called after the NonVisible flags change, then the panel
                // height is recomputed.
                this.Browse1.RefreshColumns();
                this.Resize_Browse();
            }
            else
            {
                // Going back to 0 for the currency does not regenerate the list. The new SQL
                // applies on the next build.
                this.browse2.SqlAddTable = string.Format(_SQL, 0, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
                this.bPa2.NonVisible = true;
                this.bPamp2.NonVisible = true;
                this.bPre_Pa2.NonVisible = true;

                // Same refresh and resize as the checked branch, after hiding the three columns.
                this.Browse1.RefreshColumns();
                this.Resize_Browse();
            }
        }

        private void Detail_Close(object sender, EventArgs e)
        {
            // Saved under the keys the constructor reads, so the currency choice persists between
            // openings.
            Parametre.CurrentUser.ConfortParams.SetParam("Detail SF", "monnaiesAchat1.Check", this.monnaiesAchat1.Check);
            Parametre.CurrentUser.ConfortParams.SetParam("Detail SF", "monnaiesAchat1.Choix", this.monnaiesAchat1.Choix);  
        }
    }
}
