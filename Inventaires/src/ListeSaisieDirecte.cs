/*
 * Shows a grid with one line per store and one column per size for one critmod of an inventory,
 * and saves what the user types into it. ChangeCritmod builds several SQL queries and runs them
 * through an SQLReader. loadSaisieDirecte_DatasTraitment fills a SaisiesDirectes object with
 * stores and per-size article data. loadSaisieDirecte_TraitmentComplete turns that into columns
 * and store lines, and ConstructMagLine subscribers fill in the cells. SelectToEdit and ValideEdit
 * subscribers decide what a cell shows and accepts, and Sauve asks AvantSauvegarde whether to
 * save, runs Sauvegarde inside a Traitment, then continues with a callback that reloads or
 * navigates.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

using System.Windows.Forms;
using LienSGBDM;
using Filters;
using LoadResources;
using Listes;
using ExtractionWindow;
using RepCommon;
using RepGestionSQL;
using Parametre;
using System.Threading;
using DesignProgress;
using TemplateObjet;


namespace Inventaires
{
	/// <summary>
	/// Description résumée de ListeSaisieDirecte.
	/// </summary>
	public class ListeSaisieDirecte : MelnoBex.VUserControl
	{
        #region Delegate
        /// <summary>
        /// Data for one article of one store at one size position, built from a UID 0 row. The
        /// quantity fields start at zero and are increased by the UID 1 and UID 2 loads.
        /// </summary>
        public class SaisieDirecteInfos
        {
            /// <summary>
            /// Back-reference to the store header that owns this entry, so handlers receiving only
            /// the entry can still reach the store's taxes and other sizes.
            /// </summary>
            public readonly SaisieDirecteEnteteInfos Entete;
            /// <summary>
            /// Size position (lt.ordre); it is both the key in the header's Datas and the value
            /// stored in the matching column's Tag.
            /// </summary>
            public int PositionGrilleTaille = 0;
            public decimal PA = 0;
            public decimal PA_HC = 0;
            public decimal PV = 0;
            public int QSB = 0;
            public int QSR = 0;
            public int QSI = 0;
            /// <summary>
            /// Copy of QSI taken right after the UID 1 rows are added, so later edits to QSI can be
            /// compared with the loaded amount.
            /// </summary>
            public int QSOI = 0;
            public int QSA = 0;
            /// <summary>
            /// Copy of QSA taken right after the UID 2 rows are added.
            /// </summary>
            public int QSOA = 0;
            public string No_Article = "";
            public string No_InvArticle = "";
            public string No_LibTaille = "";
            /// <summary>
            /// Stock read from article.stock when the grid is loaded.
            /// </summary>
            public int CurrentStock = 0;
            public string No_Magasin = "";
            public string Code_barres = "";
            public SaisieDirecteInfos(SaisieDirecteEnteteInfos entete)
            {
                this.Entete = entete;
            }
        }
        /// <summary>
        /// Per-store header shared by all entries of that store; it is created by the UID 0 or UID
        /// 99 load, whichever sees the store first.
        /// </summary>
        public class SaisieDirecteEnteteInfos
        {
            /// <summary>
            /// Taxe1 and Taxe2 stay 0 unless the UID 3 query runs; when it does they hold the rate
            /// plus one.
            /// </summary>
            public decimal Taxe1=0;
            public decimal Taxe2=0;
            public string No_Magasin="";
            public string Nom_Magasin="";
            /// <summary>
            /// Keyed by size position, so each store can hold only one entry per position; a second
            /// UID 0 row with the same store and position makes Dictionary.Add throw.
            /// </summary>
            public Dictionary<int,SaisieDirecteInfos> Datas = new Dictionary<int,SaisieDirecteInfos>();
            /// <summary>
            /// Lets the UID 1 and UID 2 loads, which only return article numbers, find the entry in
            /// Datas; only the first position seen for an article is kept.
            /// </summary>
            public Dictionary<string, int> NoArticle_PositionGr = new Dictionary<string, int>();
            public string No_Monnaies = "";
        }
        /// <summary>
        /// Whole result of one load, passed between the SQLReader callbacks through
        /// ContextReturnData.
        /// </summary>
        public class SaisiesDirectes
        {
            /// <summary>
            /// Size position to size label, filled from UID 0 rows; each key becomes one editable
            /// column.
            /// </summary>
            public Dictionary<int, string> LibTailles = new Dictionary<int, string>();
            /// <summary>
            /// Store numbers in the order they were first met; the grid lines are built in this
            /// order, because Entetes alone does not keep one.
            /// </summary>
            public List<string> NoMagasins = new List<string>();
            public Dictionary<string, SaisieDirecteEnteteInfos> Entetes = new Dictionary<string, SaisieDirecteEnteteInfos>();
            /// <summary>
            /// First bar code seen for each size position, across all stores.
            /// </summary>
            public Dictionary<int, string> CodesBarres = new Dictionary<int, string>();
        }
        /// <summary>
        /// Passed to ConstructMagLine once for each store line right after the line is added, so
        /// the subscriber can fill and tag its cells.
        /// </summary>
        public class ConstructMagLineEventArgs
        {
            public BListView TreeListView;
            public SaisiesDirectes Saisies;
            public SaisieDirecteEnteteInfos InfosMagasin;
            public BListViewItem LigneMagasin;
        }
        public delegate void ConstructMagLineEventHandler(ListeSaisieDirecte List, ConstructMagLineEventArgs Args);
        /// <summary>
        /// Comportement personnalisable de construction de chaque ligne (magasin)
        /// </summary>
        [Category("Comportement"), Description("Etablissement ligne détail magasin")]
        public event ConstructMagLineEventHandler ConstructMagLine;

        /// <summary>
        /// Passed to Sauvegarde while the save Traitment runs; SavingTraitment is that same
        /// Traitment.
        /// </summary>
        public class SauvegardeEventArgs
        {
            public SaisieDirecteInfos[] Saisies;
            public Traitment SavingTraitment;
        }
        public delegate void SauvegardeEventHandler(ListeSaisieDirecte List, SauvegardeEventArgs Args);
        /// <summary>
        /// Comportement personnalisable de sauvegarde
        /// </summary>
        [Category("Comportement"), Description("Il est temps de sauver les données")]
        public event SauvegardeEventHandler Sauvegarde;

        /// <summary>
        /// Demande de passage à la référence suivante
        /// </summary>
        [Category("Comportement"), Description("L'utilisateur veut passer à la référence suivante")]
        public event EventHandler NavNext;
        /// <summary>
        /// Demande de passage à la référence précédente
        /// </summary>
        [Category("Comportement"), Description("L'utilisateur veut passer à la référence précédente")]
        public event EventHandler NavPrevious;

        /// <summary>
        /// ProposeValue starts at 0 and is what the editor shows if the subscriber leaves it
        /// unchanged.
        /// </summary>
        public class SelectToEditEventArgs
        {
            public int ProposeValue = 0;
            public SaisieDirecteInfos Infos;
        }
        public delegate void SelectToEditEventHandler(ListeSaisieDirecte Liste, SelectToEditEventArgs Args);
        /// <summary>
        /// Evenement de sélection pour l'édition afin de proposer une valeur selon les données de la cellule
        /// </summary>
        [Category("Comportement"), Description("Valeur a éditer")]
        public event SelectToEditEventHandler SelectToEdit;

        /// <summary>
        /// Passed to ValideEdit when a cell edit is validated. The edit is refused unless the
        /// subscriber sets Valid to true, and a changed Value replaces what was typed.
        /// </summary>
        public class ValideEditEventArgs
        {
            public bool Valid;
            public SaisieDirecteInfos Infos;
            public int IndexLigne;
            public int Value;
            public BListView TreeViewList;
        }
        public delegate void ValideEditEventHandler(ListeSaisieDirecte Liste, ValideEditEventArgs Args);
        /// <summary>
        /// Evenement de validation de la cellule pour range la saisie dans la bonne donnée
        /// </summary>
        [Category("Comportement"), Description("Valeur a éditer")]
        public event ValideEditEventHandler ValideEdit;

        /// <summary>
        /// NeedSaving starts false; with no subscriber, or with one that leaves it false, Sauve
        /// skips saving and runs its callback at once.
        /// </summary>
        public class AvantSauvegardeEventArgs
        {
            public SaisieDirecteInfos[] Saisies;
            public bool NeedSaving;
        }
        public delegate void AvantSauvegardeEventHandler(ListeSaisieDirecte List, AvantSauvegardeEventArgs Args);
        /// <summary>
        /// Comportement demandant s'il est nécessaire de sauvegarder les informations.
        /// </summary>
        [Category("Comportement"), Description("Interroge pour savoir s'il est nécessaire de sauver les données")]
        public event AvantSauvegardeEventHandler AvantSauvegarde;
        #endregion

        #region Fields d'environnement
        /// <summary>utilise une boite décolé de compter tag des colonne pour n'avoir que les tailles qu'on a vraiment</summary>
        private int _SaisieFirstEditableColumn = 0;
        /// <summary>utilise une boite décolé de compter tag des colonne pour n'avoir que les tailles qu'on a vraiment</summary>
        private int _SaisieLastEditableColumn = 0;
        /// <summary>Index de la ligne éditable</summary>
        private int _EditableLine = -1;
        /// <summary>
        /// Exposed through MinValue.
        /// </summary>
        private int _MinValue = 0;
        /// <summary>Chargement de l'ajustement</summary>
        private bool _LoadAjust = false;
        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Column 0 holds the store name, column 1 the total, and columns from 2 onward one size
        /// each.
        /// </summary>
        private ListeAvecBouton listeSaisie;
        private BColumnHeader bColumnHeaderSaisieMag;
        private BColumnHeader bColumnHeaderSaisieTotal;
        private MelnoBex.VButton vButtonPrevious;
        private MelnoBex.VButton vButtonApply;
        private MelnoBex.VButton vButtonNext;
        /// <summary>
        /// Gives the filter (XMLFilter), inventory number, date and adjustment batch used by the
        /// queries; it must be set before ChangeCritmod reaches the form-attached path.
        /// </summary>
        public RepGestionBase.Utilitaire.Inventaires.Inventaire _Inventaire;
        // utilisé pour redémarrer après une sauvegarde
        private string _NoCritmod = "";
        /// <summary>
        /// Windows key-down message number, used in ProcessCmdKey so that only key presses trigger
        /// F9.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        #endregion

        /// <summary>Constructeur</summary>
		public ListeSaisieDirecte()
		{
			InitializeComponent();

            // Numeric editor for size cells, limited to plus or minus 9999999.
            RenraLix.AvRControlNumerique bcs = new RenraLix.AvRControlNumerique();
            bcs.AvNumerique.Maximum = 9999999;
            bcs.AvNumerique.Minimum = -9999999;

            // Adds the numeric editor to the list's editors. The edit handlers read and write
            // values through ControlSaisies[1].
            this.listeSaisie.ControlSaisies.Add(bcs);
		}

        
        #region Code généré par le Concepteur de composants
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only disposes the designer container when called from Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }

            }

            base.Dispose( disposing );
        }

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			Listes.ORecherche o_recherche = new Listes.ORecherche();
			this.bColumnHeaderSaisieMag = new Listes.BColumnHeader();
			this.listeSaisie = new Listes.ListeAvecBouton();
			this.bColumnHeaderSaisieTotal = new Listes.BColumnHeader();
			this.vButtonPrevious = new MelnoBex.VButton();
			this.vButtonApply = new MelnoBex.VButton();
			this.vButtonNext = new MelnoBex.VButton();
			this.SuspendLayout();
			// 
			// bColumnHeaderSaisieMag
			// 
			this.bColumnHeaderSaisieMag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieMag.ColForeColor = System.Drawing.Color.Black;
			this.bColumnHeaderSaisieMag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieMag.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColumnHeaderSaisieMag.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColumnHeaderSaisieMag.IconPackImg = null;
			this.bColumnHeaderSaisieMag.ListView = this.listeSaisie;
			this.bColumnHeaderSaisieMag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColumnHeaderSaisieMag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieMag.Text = "Magasin";
			this.bColumnHeaderSaisieMag.Width = 170;
			// 
			// listeSaisie
			// 
			this.listeSaisie.ActiveLecture = false;
			this.listeSaisie.AllowDrop = true;
			this.listeSaisie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listeSaisie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.listeSaisie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.listeSaisie.BCreer = null;
			this.listeSaisie.BModifier = null;
			this.listeSaisie.BSelect = null;
			this.listeSaisie.BSupprimer = null;
			o_recherche.ColonneRecherche = this.bColumnHeaderSaisieMag;
			o_recherche.OrdreCroissant = true;
			this.listeSaisie.ColonnesRecherche.Add(o_recherche);
			this.listeSaisie.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.listeSaisie.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.listeSaisie.ColorGrille = System.Drawing.Color.LightGray;
			this.listeSaisie.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(237)), ((System.Byte)(245)));
			this.listeSaisie.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.listeSaisie.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(185)), ((System.Byte)(203)), ((System.Byte)(231)));
			this.listeSaisie.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.listeSaisie.Columns.AddRange(new Listes.BColumnHeader[] {
																			 this.bColumnHeaderSaisieMag,
																			 this.bColumnHeaderSaisieTotal});
			this.listeSaisie.EnteteTreeView = true;
			this.listeSaisie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.listeSaisie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.listeSaisie.HeaderCliquable = false;
			this.listeSaisie.Location = new System.Drawing.Point(0, 0);
			this.listeSaisie.MonoLecture = true;
			this.listeSaisie.Name = "listeSaisie";
			this.listeSaisie.SaisieBox = true;
			this.listeSaisie.SelectNiveauTree = 0;
			this.listeSaisie.Size = new System.Drawing.Size(475, 158);
			this.listeSaisie.TabIndex = 1;
			this.listeSaisie.TailleHeader = 20;
			this.listeSaisie.Tailleligne = 18;
			this.listeSaisie.TailleSupHeader = 20;
			this.listeSaisie.Text = "Saisie d\'inventaire";
			this.listeSaisie.TreeColumn = this.bColumnHeaderSaisieMag;
			this.listeSaisie.TypeFormSaisie = "";
			this.listeSaisie.SelectEdit += new Listes.BListView.PEdit(this.listeSaisie_SelectEdit);
			this.listeSaisie.ValideEdit += new Listes.BListView.PEdit(this.listeSaisie_ValideEdit);
			this.listeSaisie.CanEditLine += new Listes.BListView.PEdit(this.listeSaisie_CanEditLine);
			// 
			// bColumnHeaderSaisieTotal
			// 
			this.bColumnHeaderSaisieTotal.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bColumnHeaderSaisieTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieTotal.ColForeColor = System.Drawing.Color.Black;
			this.bColumnHeaderSaisieTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieTotal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColumnHeaderSaisieTotal.FormatChamp = Listes.ColumnCasing.Upper;
			this.bColumnHeaderSaisieTotal.IconPackImg = null;
			this.bColumnHeaderSaisieTotal.ListView = this.listeSaisie;
			this.bColumnHeaderSaisieTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColumnHeaderSaisieTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bColumnHeaderSaisieTotal.Text = "Total";
			this.bColumnHeaderSaisieTotal.Width = 80;
			// 
			// vButtonPrevious
			// 
			this.vButtonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonPrevious.IconSize = 32;
			this.vButtonPrevious.ImageFromIconPack = null;
			this.vButtonPrevious.Location = new System.Drawing.Point(235, 161);
			this.vButtonPrevious.MultiLineLabel = true;
			this.vButtonPrevious.Name = "vButtonPrevious";
			this.vButtonPrevious.Size = new System.Drawing.Size(75, 23);
			this.vButtonPrevious.TabIndex = 2;
			this.vButtonPrevious.Text = "&Précédent";
			this.vButtonPrevious.UseVisualStyleBackColor = true;
			this.vButtonPrevious.Click += new System.EventHandler(this.vButtonPrevious_Click);
			// 
			// vButtonApply
			// 
			this.vButtonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonApply.IconSize = 32;
			this.vButtonApply.ImageFromIconPack = null;
			this.vButtonApply.Location = new System.Drawing.Point(316, 161);
			this.vButtonApply.MultiLineLabel = true;
			this.vButtonApply.Name = "vButtonApply";
			this.vButtonApply.Size = new System.Drawing.Size(75, 23);
			this.vButtonApply.TabIndex = 3;
			this.vButtonApply.Text = "&Appliquer";
			this.vButtonApply.UseVisualStyleBackColor = true;
			this.vButtonApply.Click += new System.EventHandler(this.vButtonApply_Click);
			// 
			// vButtonNext
			// 
			this.vButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonNext.IconSize = 32;
			this.vButtonNext.ImageFromIconPack = null;
			this.vButtonNext.Location = new System.Drawing.Point(397, 161);
			this.vButtonNext.MultiLineLabel = true;
			this.vButtonNext.Name = "vButtonNext";
			this.vButtonNext.Size = new System.Drawing.Size(75, 23);
			this.vButtonNext.TabIndex = 4;
			this.vButtonNext.Text = "&Suivant (F9)";
			this.vButtonNext.UseVisualStyleBackColor = true;
			this.vButtonNext.Click += new System.EventHandler(this.vButtonNext_Click);
			// 
			// ListeSaisieDirecte
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.vButtonNext);
			this.Controls.Add(this.vButtonApply);
			this.Controls.Add(this.vButtonPrevious);
			this.Controls.Add(this.listeSaisie);
			this.Name = "ListeSaisieDirecte";
			this.Size = new System.Drawing.Size(475, 187);
			this.ResumeLayout(false);

		}
		#endregion
        #endregion

        #region Access Current
        public RepGestionBase.Utilitaire.Inventaires.Inventaire Inventaire
        {
            get { return this._Inventaire; }
            set { this._Inventaire = value; }
        }
        /// <summary>
        /// Last critmod requested. Reload and the Apply button use it again.
        /// </summary>
        public string NoCritmod
        {
            get { return _NoCritmod; }
            set { _NoCritmod = value; }
        }
        /// <summary>
        /// When true, ChangeCritmod also loads the adjustment quantities (UID 2) and taxes (UID 3),
        /// if the inventory has an Ajust_NoEntMulti.
        /// </summary>
        public bool LoadAjust
        {
            get { return _LoadAjust; }
            set { _LoadAjust = value; }
        }
        [Category("Comportement"), Description("Valeur minimale des saisies")]
        public int MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; }
        }
        /// <summary>
        /// Line selected after each load and before the first cell edit starts.
        /// </summary>
        [Category("Comportement"), Description("Index de la ligne qui est éditable")]
        public int EditableLine
        {
            get { return _EditableLine; }
            set { _EditableLine = value; }
        }
        #endregion

        /// <summary>Double les apostrophes d'une valeur insérée dans une requête</summary>
        private static string EscapeSql(string Valeur)
        {
            // Doubles each single quote so a value like O'Brien becomes O''Brien inside a quoted
            // SQL literal; null gives an empty string.
            return Valeur == null ? "" : Valeur.Replace("'", "''");
        }

        // Chargement de l'ensemble des saisies quantitatives
        /// <summary>Change la critmod afin de charger les saisies directes associées</summary>
        /// <param name="NoCritmod">Numéro critmod chargé</param>
        /// <param name="Prepositionne">A True si on doit positionner le curseur sur la premiere ligne libre</param>
		public void ChangeCritmod(string NoCritmod, bool Prepositionne)
		{
            // The critmod is stored before the form check, so a call made before the control is on
            // a form still leaves the value for a later Reload.
            this._NoCritmod = NoCritmod;
            // SQLReader.BeginExecute needs the owning form, so nothing is loaded until the control
            // belongs to one.
            if (this.FindForm() == null)
                // on attend que la fiche soit affichée
                return;

            StringBuilder query = new StringBuilder();
            StringBuilder pquery = new StringBuilder();

            // magasin
            string s_procmag = ProcedureFormatage.ChampSqlMagasin("mag","soc");
            pquery.AppendLine("SELECT mag.no_magasin, ");
            pquery.AppendLine(s_procmag);
            pquery.AppendLine("FROM magasin AS mag LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe)");
            // The filter component is given the query text first and the inventory's XMLFilter
            // after; SQLFilter is then read as a condition for that query. It is reused below in
            // the same order for the article query.
            FrontEndFilterComponent f_magasin = new FrontEndFilterComponent();
            f_magasin.FilterQuery(pquery.ToString());
            f_magasin.XMLFilter = this.Inventaire.XMLFilter;
            if (f_magasin.SQLFilter != "")
            {
                pquery.AppendLine("WHERE ");
                pquery.AppendLine(f_magasin.SQLFilter);
            }

            // paramètre 1
            query.AppendLine("SELECT a.no_article, a.no_magasin, lt.ordre, lt.libelle, MIN(c.code) AS code, ");
            query.AppendLine("a.no_libtaille, a.pa, a.pa_hc, p.pv, a.stock, ");
            query.AppendLine(s_procmag);
            query.AppendLine("FROM article AS a LEFT JOIN magasin AS mag ON (a.no_magasin = mag.no_magasin)");
            // Sale price comes from the user's default tarification. The LEFT JOIN keeps articles
            // without a price, and GetDecimal(8) is then read on the null value.
            query.AppendLine("LEFT JOIN prix_tarification AS p ON (p.no_tarification = '"+(EscapeSql(CurrentUser.Params.Comportement.TarificationDefaut) + "' AND p.no_article = a.no_article)"));
            query.AppendLine("LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe)");
            query.AppendLine("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)");
            query.AppendLine("LEFT JOIN critcode AS cc ON (cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille)");
            query.AppendLine("LEFT JOIN code AS c ON (c.no_code = cc.no_code)");
            // Only articles of this critmod whose size has a non-empty label are loaded.
            query.AppendLine("WHERE a.no_critmod = '"+(EscapeSql(NoCritmod) + "' AND lt.libelle <> ''"));
            f_magasin.FilterQuery(query.ToString());
            f_magasin.XMLFilter = this.Inventaire.XMLFilter;
            if (f_magasin.SQLFilter != "")
            {
                query.AppendLine(" AND ");
                query.AppendLine(f_magasin.SQLFilter);
            }
            // Every non-aggregated selected column is repeated here, so that MIN(c.code) gives one
            // code per article row.
            query.AppendLine("GROUP BY a.no_article, a.no_magasin, lt.ordre, lt.libelle, a.no_libtaille, a.pa, p.pv, a.stock, a.pa_hc, ");
            query.AppendLine(s_procmag);
            // Drops articles that have no code linked through critcode for their size.
            query.AppendLine("HAVING MIN(c.code) IS NOT NULL");
            // Sorted by size order first, so LibTailles and each store's entries are filled in
            // ascending size position.
            query.AppendLine("ORDER BY lt.ordre, mag.code_magasin");

            // paramètre 2 : saisies pré-existantes
            List<SQLQuery> si_paramquery = new List<SQLQuery>();
            // The UIDs pick the branch in loadSaisieDirecte_DatasTraitment: 0 for articles and
            // sizes, 99 for every filtered store, 1 for existing inventory entries, and 2 and 3
            // for adjustments and taxes.
            si_paramquery.Add(new SQLQuery(0, query.ToString()));
            // Lists every store passing the filter, so stores with no article of this critmod
            // still get a grid line.
            si_paramquery.Add(new SQLQuery(99, pquery.ToString()));
            // Existing inventory entries for this inventory and critmod, one row per store and
            // article.
            si_paramquery.Add(new SQLQuery((int)1, "SELECT a.no_magasin, ia.no_article, ia.qsi, ia.qsr, ia.qsb, ia.no_invarticle FROM invarticle AS ia LEFT JOIN article AS a ON (a.no_article = ia.no_article) WHERE ia.no_invent = '" + EscapeSql(_Inventaire.NoInvent) + "' AND a.no_critmod = '" + EscapeSql(NoCritmod) + "'"));
            // Adjustment quantities and taxes are only loaded when LoadAjust is set and an
            // adjustment batch exists.
            if (this._LoadAjust && _Inventaire.Ajust_NoEntMulti!="")
            {
                si_paramquery.Add(new SQLQuery((int)2, "SELECT e.no_magasin, d.no_article, d.qt_liv FROM detmvt AS d LEFT JOIN ligmvt AS l ON (l.no_ligmvt = d.no_ligmvt) LEFT JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt) WHERE l.no_critmod = '" + EscapeSql(NoCritmod) + "' AND e.entmulti = '" + EscapeSql(_Inventaire.Ajust_NoEntMulti) + "'"));

                // For each store, the latest non-quarantined rate on or before the inventory date,
                // for the model's taxes with order 1 and 10 in the store's country; COALESCE turns
                // a missing rate into 0.
                si_paramquery.Add(new SQLQuery(3, "SELECT mag.no_magasin, COALESCE(tt1.taux,0), COALESCE(tt2.taux,0) FROM magasin AS mag LEFT JOIN critmod AS c ON(c.no_critmod = '"+EscapeSql(NoCritmod)+"') LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) LEFT JOIN taxe AS t1 ON(m.no_groupe_taxe = t1.no_groupe_taxe AND t1.no_pays = mag.no_pays AND t1.ordre = 1) LEFT JOIN tauxtaxe AS tt1 ON(tt1.no_taxe = t1.no_taxe AND tt1.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '" + StringSQL.FormatSQLDate(this.Inventaire.Date) + "' AND tt.no_taxe = t1.no_taxe AND tt.quarantaine = '" + 0 + "')) LEFT JOIN taxe AS t2 ON(m.no_groupe_taxe = t2.no_groupe_taxe AND t2.no_pays = mag.no_pays AND t2.ordre = 10) LEFT JOIN tauxtaxe AS tt2 ON(tt2.no_taxe = t2.no_taxe AND tt2.date IN (SELECT MAX(tt.date) FROM tauxtaxe AS tt WHERE tt.date <= '" + StringSQL.FormatSQLDate(this.Inventaire.Date) + "' AND tt.no_taxe = t2.no_taxe AND tt.quarantaine = '"+0+"')) "));
            }
            LienSGBDM.SQLReader siloader = new SQLReader(si_paramquery.ToArray());
            siloader.DatasTraitment += new LienSGBDM.SQLReader.DataTraitmentEventHandler(loadSaisieDirecte_DatasTraitment);
            siloader.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(loadSaisieDirecte_TraitmentComplete);
            // Prepositionne travels in ContextData and decides in the completion handler whether
            // the list takes focus.
            siloader.ContextData = Prepositionne;
            // A fresh SaisiesDirectes for each load, so data from a previous critmod never carries
            // over.
            siloader.ContextReturnData = new SaisiesDirectes();
            siloader.BeginExecute(this.FindForm());
		}
        private void loadSaisieDirecte_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Every result set of the reader is added into the same SaisiesDirectes object.
            SaisiesDirectes saisie = (SaisiesDirectes)Reader.ContextReturnData;
            switch (SqlDataResult.Query.UID)
            {
                // Each row is one article of one store at one size. It registers the size label,
                // creates the store header if new, and adds the article entry.
                case 0:
                    // paramètre 1
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        SaisieDirecteEnteteInfos infomag = null;
                        string no_magasin = SqlDataResult.DataReader.GetString(1);
                        // Size positions are shared by all stores, so only the first label seen
                        // for a position is kept.
                        if (!saisie.LibTailles.ContainsKey(SqlDataResult.DataReader.GetInt32(2)))
                        {
                            saisie.LibTailles.Add(SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetString(3));
                        }

                        if (!saisie.Entetes.ContainsKey(no_magasin))
                        {
                            infomag = new SaisieDirecteEnteteInfos();
                            infomag.No_Magasin = no_magasin;
                            // The store name starts at column 10, right after the ten fixed
                            // columns of the article query.
                            infomag.Nom_Magasin = ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, 10, ProcedureFormatage.NbSqlField_Magasin));
                            saisie.NoMagasins.Add(no_magasin);
                            saisie.Entetes.Add(no_magasin, infomag);
                        }
                        else
                        {
                            infomag = saisie.Entetes[no_magasin];
                        }



                        SaisieDirecteInfos a = new SaisieDirecteInfos(infomag);
                        // For example, a row with lt.ordre 3 gives PositionGrilleTaille 3, later
                        // shown in column 4.
                        a.PositionGrilleTaille = SqlDataResult.DataReader.GetInt32(2);
                        a.No_Article = SqlDataResult.DataReader.GetString(0);
                        a.No_Magasin = no_magasin;
                        a.Code_barres = SqlDataResult.DataReader.GetString(4).Trim();
                        a.PA = SqlDataResult.DataReader.GetDecimal(6);
                        a.PA_HC = SqlDataResult.DataReader.GetDecimal(7);
                        a.PV = SqlDataResult.DataReader.GetDecimal(8);


                        a.CurrentStock = SqlDataResult.DataReader.GetInt32(9);
                        a.No_LibTaille = SqlDataResult.DataReader.GetString(5);
                        // Only the first position of an article is recorded; the UID 1 and UID 2
                        // loads use it to find the entry.
                        if (!infomag.NoArticle_PositionGr.ContainsKey(a.No_Article))
                            infomag.NoArticle_PositionGr.Add(a.No_Article, a.PositionGrilleTaille);
                        infomag.Datas.Add(a.PositionGrilleTaille, a);
                        // utile pour le multiliste
                        if (!saisie.CodesBarres.ContainsKey(a.PositionGrilleTaille))
                            saisie.CodesBarres.Add(a.PositionGrilleTaille, a.Code_barres);
                    }
                    break;
                // Adds existing inventory quantities to the matching entries. Rows for a store or
                // article that the UID 0 rows did not register are ignored.
                case 1:
                    // paramètre 2 (saisies déjà existante pour ce magasin)
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string no_magasin = SqlDataResult.DataReader.GetString(0);
                        string no_article = SqlDataResult.DataReader.GetString(1);
                        if (saisie.Entetes.ContainsKey(no_magasin) && saisie.Entetes[no_magasin].NoArticle_PositionGr.ContainsKey(no_article))
                        {
                            SaisieDirecteInfos info = saisie.Entetes[no_magasin].Datas[saisie.Entetes[no_magasin].NoArticle_PositionGr[no_article]];
                            // modifiable mais  déjà booker, donc existant, on ajoute (car peut-être ajustement existant d'avant)
                            info.No_InvArticle = SqlDataResult.DataReader.GetString(5);
                            // Quantities are added, not assigned. Two rows for the same store and
                            // article, such as 4 and 2, give QSI 6, and QSOI keeps that total.
                            info.QSI += SqlDataResult.DataReader.GetInt32(2);
                            info.QSOI = info.QSI;
                            info.QSR += SqlDataResult.DataReader.GetInt32(3);
                            info.QSB += SqlDataResult.DataReader.GetInt32(4);
                        }
                    }
                    break;
                // Adds the delivered quantity of the adjustment movements to QSA under the same
                // matching rule as UID 1, then copies it into QSOA.
                case 2:
                    // paramètre 3 (ajustement déjà existante pour ce magasin)
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string no_magasin = SqlDataResult.DataReader.GetString(0);
                        string no_article = SqlDataResult.DataReader.GetString(1);
                        // note : il peut exister deux lignes dans ajust, sauf que la table ajustement est censé regorgée les articles multidimmensionnels (on a bien un qt_liv par no_article).
                        // on s'assure en ajoutant aux données existantes
                        if (saisie.Entetes.ContainsKey(no_magasin) && saisie.Entetes[no_magasin].NoArticle_PositionGr.ContainsKey(no_article))
                        {
                            SaisieDirecteInfos info = saisie.Entetes[no_magasin].Datas[saisie.Entetes[no_magasin].NoArticle_PositionGr[no_article]];
                            info.QSA += SqlDataResult.DataReader.GetInt32(2);
                            info.QSOA = info.QSA;
                        }
                    }
                    break;
                // Sets the two tax values on stores already known; a rate of 0.2 is stored as 1.2,
                // and a missing rate, made 0 by COALESCE, as 1.
                case 3:
                    // paramètre 3.9 (taxes pour calcul moyen)
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string no_magasin = SqlDataResult.DataReader.GetString(0);
                        // entete
                        if (saisie.Entetes.ContainsKey(no_magasin))
                        {
                            SaisieDirecteEnteteInfos infomag = saisie.Entetes[no_magasin];

                            // taux1
                            infomag.Taxe1 = SqlDataResult.DataReader.GetDecimal(1) + 1;
                            // taux2
                            infomag.Taxe2 = SqlDataResult.DataReader.GetDecimal(2) + 1;
                        }
                    }
                    break;
                // Creates headers for stores that have no article; the name starts at column 1
                // because this query selects only no_magasin before the store fields. A store
                // already known keeps its existing header.
                case 99:
                    // paramètre 9
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        string no_magasin = SqlDataResult.DataReader.GetString(0);

                        // entete
                        SaisieDirecteEnteteInfos infomag;
                        if (!saisie.Entetes.ContainsKey(no_magasin))
                        {
                            infomag = new SaisieDirecteEnteteInfos();
                            infomag.No_Magasin = no_magasin;
                            infomag.Nom_Magasin = ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, 1, ProcedureFormatage.NbSqlField_Magasin));
                            saisie.NoMagasins.Add(no_magasin);
                            saisie.Entetes.Add(no_magasin, infomag);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Builds the grid from the loaded data. Columns are resized and tagged first, then lines
        /// are added, and finally the editor is placed and the list may take focus.
        /// </summary>
        private void loadSaisieDirecte_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The inner catch throws away any failure while building or placing the editor, so the
            // focus step in the outer finally still runs.
            try
            {
                try
                {
                    // bug sur le focus perdu !
                    try
                    {
                        // BeginUpdate is paired with the EndUpdate in the finally below, so
                        // drawing resumes even if building fails.
                        this.listeSaisie.BeginUpdate();

                        SaisiesDirectes saisi = (SaisiesDirectes)Source.ContextReturnData;
                        //paramètre 3 -> tailles dispo pour les articles en stock	
                        if (this.listeSaisie.Columns.Count < 2 + Parametre.CurrentUser.Params.Comportement.NombreMaxTaille)
                        {
                            for (int i = this.listeSaisie.Columns.Count; i < 2 + Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
                            {
                                BColumnHeader c = new BColumnHeader();
                                c.Width = Parametre.CurrentUser.Params.Comportement.TailleDefaut + 8;
                                c.SauvWidth = c.Width;
                                c.ColAlign = ContentAlignment.MiddleRight;
                                // A placeholder caption; columns still without a size are reset to
                                // it and hidden below.
                                c.Text = ".";// pour pouvoir cacher
                                c.FormatChamp = ColumnCasing.Upper;
                                c.ColonneEdit = false;
                                c.TypeSaisie = TypeSaisieColonne.Numerique;

                                this.listeSaisie.Columns.Add(c);
                            }
                        }

                        // Clears every size column so sizes from the previous critmod do not stay
                        // editable or tagged.
                        for (int i = 2; i < 2 + Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
                        {
                            this.listeSaisie.Columns[i].ColonneEdit = false;
                            this.listeSaisie.Columns[i].Tag = null;
                        }

                        // mise à jour :
                        this.listeSaisie.Items.Clear();
                        // paramètre 3 -> tailles dispo pour les article en stock				
                        _SaisieFirstEditableColumn = -1;
                        // With no sizes loaded, _SaisieFirstEditableColumn stays -1 and is passed
                        // as is to ColSelect below.
                        foreach (KeyValuePair<int, string> v in saisi.LibTailles)
                        {
                            // Size position p goes to column p + 1, so position 1 is column 2 and
                            // position 5 is column 6. A position above NombreMaxTaille points past
                            // the created columns.
                            int c = 2 + v.Key - 1;
                            if (_SaisieFirstEditableColumn < 0)
                                _SaisieFirstEditableColumn = c;
                            _SaisieLastEditableColumn = c;
                            BColumnHeader colHeader = this.listeSaisie.Columns[c];
                            colHeader.Text = v.Value.ToUpper();
                            colHeader.ColonneEdit = true;
                            // The column Tag holds the size position, so handlers can match a
                            // column to a key of the store's Datas.
                            colHeader.Tag = v.Key;// contient l'information de la position de la grille
                        }


                        // Columns shown and hidden per load follow the sizes that exist for this
                        // critmod.
                        for (int i = 2; i < 2 + Parametre.CurrentUser.Params.Comportement.NombreMaxTaille; i++)
                        {
                            if (this.listeSaisie.Columns[i].Tag == null)
                            {
                                this.listeSaisie.Columns[i].Text = ".";
                                this.listeSaisie.Columns[i].Cacher();
                            }
                            else
                            {
                                this.listeSaisie.Columns[i].Montrer();
                            }
                        }

                        // paramètre 4 -> construit chaque magasin selon ses tailles
                        int FirstTaillePosition = this.listeSaisie.Columns.Count;
                        foreach (string no_magasin in saisi.NoMagasins)
                        {
                            SaisieDirecteEnteteInfos infomag = saisi.Entetes[no_magasin];

                            BListViewItem aww = new BListViewItem(FirstTaillePosition);
                            aww.data[0].donnee = infomag.Nom_Magasin;
                            // Lines are added at the top level of the tree, one per store in
                            // NoMagasins order.
                            this.listeSaisie.Items.AddTree(aww, null);

                            // This class only writes the store name. The size cells and their
                            // Tags, which CanEditLine, SelectEdit, ValideEdit and GetModifiedData
                            // depend on, must be filled by the subscriber.
                            if (ConstructMagLine != null)
                            {
                                ConstructMagLineEventArgs args = new ConstructMagLineEventArgs();
                                args.TreeListView = listeSaisie;
                                args.InfosMagasin = infomag;
                                args.LigneMagasin = aww;
                                args.Saisies = saisi;
                                this.ConstructMagLine.Invoke(this, args);
                            }
                        }
                    }
                    finally // bug focus perdu 
                    {
                        this.listeSaisie.EndUpdate();
                    }

                    // à un endroit ou à un autre on va changer le suppression, modification, création
                    // il faut donc s'assurer que la case est editable
                    this.listeSaisie.ColSelect = _SaisieFirstEditableColumn;
                    // EditableLine is -1 unless the host sets it.
                    this.listeSaisie.Selected = _EditableLine;
                    this.listeSaisie.EditPremiereCase();//on va pouvoir changer de ligne et selectionner la ligne et colonne correct
                }
                catch { }
            }
            finally
            {
                // ContextData is the Prepositionne flag passed to ChangeCritmod. Reload passes
                // true, and Apply passes false.
                if ((bool)Source.ContextData)
                {
                    this.listeSaisie.Focus();
                }
            }
        }
        /// <summary>
        /// Sums every cell from column 2 onward into column 1 and skips empty cells; cells holding
        /// 3, null and 5 give 8. Cell values must convert to Int32.
        /// </summary>
        private void SaisieTotalize(int Ligne)
        {
            // totalisation
            int total = 0;
            for (int i = 2; i < this.listeSaisie.Columns.Count; i++)
            {
                if (this.listeSaisie.Items[Ligne].data[i].donnee != null)
                    total += Convert.ToInt32(this.listeSaisie.Items[Ligne].data[i].donnee);
            }
            this.listeSaisie.Items[Ligne].data[1].donnee = total;
        }

        // rechargement pour voir les quantités
        public void Reload()
        {
            // Reloads the last stored critmod and gives focus to the list afterwards.
            ChangeCritmod(this.NoCritmod, true);
        }
        /// <summary>
        /// A cell is editable only if both its line and the cell itself carry a Tag. This class
        /// never sets either tag itself.
        /// </summary>
        private void listeSaisie_CanEditLine(object sender, Listes.EventArgsEdit e)
        {
            e.Valide = false;
            // seule les lignes qui ne sont pas articles sont editables
            if (e.Ligne >= 0 && this.listeSaisie.Items[e.Ligne].Tag != null && e.Colonne >= 0 && this.listeSaisie.Items[e.Ligne].data[e.Colonne].Tag != null)
            {
                e.Valide = true;
            }
        }
        /// <summary>
        /// Validates the editor and stores the accepted value in the cell. Cells whose Tag is a
        /// SaisieDirecteInfos go through ValideEdit, and the line total is recomputed afterwards.
        /// </summary>
        private void listeSaisie_ValideEdit(object sender, Listes.EventArgsEdit e)
        {
            // Formattage
            if (this.listeSaisie.ControlSaisies[1].OnValidating())
            {				
                if (this.listeSaisie.Items[e.Ligne].data[e.Colonne].Tag != null)
                {
                    // récupère le no d'article
                    SaisieDirecteInfos infos = (SaisieDirecteInfos)this.listeSaisie.Items[e.Ligne].data[e.Colonne].Tag;
                    // The Tag of an editable cell is expected to be a SaisieDirecteInfos; any
                    // other Tag type makes the cast throw.
                    int valeur = Convert.ToInt32(this.listeSaisie.ControlSaisies[1].Donnee);
                    if (ValideEdit != null)
                    {
                        ValideEditEventArgs args = new ValideEditEventArgs();
                        args.IndexLigne = e.Ligne;
                        args.Infos = infos;
                        args.Value = valeur;
                        args.TreeViewList = listeSaisie;
                        // Defaults to false, so a subscriber must accept the value explicitly.
                        args.Valid = false;
                        this.ValideEdit.Invoke(this, args);
                        // A subscriber may correct the value, for example clamp 12 to 10; the
                        // corrected value goes back into the editor and into the cell.
                        if (args.Value != valeur)
                        {
                            this.listeSaisie.ControlSaisies[1].Donnee = args.Value;
                            valeur = args.Value;
                        }
                        // A refused value leaves the cell as it was and keeps the total unchanged.
                        if (!args.Valid)
                        {
                            e.Valide = false;
                            return;
                        }
                    }				
					
					
                    // With no ValideEdit subscriber, the typed value is stored as is.
                    this.listeSaisie.Items[e.Ligne].data[e.Colonne].donnee = valeur;
                }
                else
                {
                    // A cell without a Tag is reset to 0 and still accepted.
                    e.Valide = true;
                    this.listeSaisie.Items[e.Ligne].data[e.Colonne].donnee =0;
                }
                // calcul sous-totaux
                SaisieTotalize(e.Ligne);
                e.Valide = true;
            }
            else
            {
                e.Valide = false;
            }
        }
        /// <summary>
        /// Opens the editor only on a size column (index 2 or more) whose cell has a Tag. The value
        /// shown comes from SelectToEdit, or is 0 without a subscriber.
        /// </summary>
        private void listeSaisie_SelectEdit(object sender, Listes.EventArgsEdit e)
        {
            e.Valide = false;
            if (e.Ligne >= 0 && e.Ligne < this.listeSaisie.Items.Count && e.Colonne > 1 && e.Colonne < this.listeSaisie.Columns.Count
                && this.listeSaisie.Items[e.Ligne].data[e.Colonne].Tag != null)
            {
                e.Valide = true;
                int valeur = 0;

                if (SelectToEdit != null)
                {
                    // récupère le no d'article
                    SelectToEditEventArgs args = new SelectToEditEventArgs();
                    args.Infos = (SaisieDirecteInfos)this.listeSaisie.Items[e.Ligne].data[e.Colonne].Tag;
                    this.SelectToEdit.Invoke(this, args);
                    valeur = args.ProposeValue;
                }

                this.listeSaisie.ControlSaisies[1].Donnee = valeur;
            }
        }

        #region Sauvegrade et sauvegarde et action
        private void vButtonPrevious_Click(object sender, EventArgs e)
        {
            SauveAndPrevious();
        }
        private void vButtonNext_Click(object sender, EventArgs e)
        {
            SauveAndNext();
        }
        private void vButtonApply_Click(object sender, EventArgs e)
        {
            SauveAndLoad(this.NoCritmod, false);
        }
        /// <summary>
        /// Despite the name, returns the infos of every tagged size cell in the tree lines, changed
        /// or not; deciding what changed is left to AvantSauvegarde and Sauvegarde subscribers.
        /// </summary>
        private SaisieDirecteInfos[] GetModifiedData()
        {
            List<SaisieDirecteInfos> si = new List<SaisieDirecteInfos>();
            // ListTree is null before anything is loaded, and an empty array is returned then.
            if (this.listeSaisie.Items.ListTree != null)
            {
                foreach (BListViewItem item in this.listeSaisie.Items.ListTree)
                {
                    // et toutes les colonnes
                    for (int colonne = 2; colonne < this.listeSaisie.Columns.Count; colonne++)
                    {
                        // on a un tag pour les colonnes de grille
                        if (item.data[colonne].Tag !=null)
                        {
                            SaisieDirecteInfos info = (SaisieDirecteInfos)item.data[colonne].Tag;
                            si.Add(info);
                        }
                    }
                }
            }
            return si.ToArray();
        }
        /// <summary>
        /// Returns false unless an AvantSauvegarde subscriber sets NeedSaving.
        /// </summary>
        private bool NeedSaving(SaisieDirecteInfos[] Saisies)
        {
            AvantSauvegardeEventArgs args = new AvantSauvegardeEventArgs();
            args.Saisies = Saisies;

            if (AvantSauvegarde != null)
            {
                this.AvantSauvegarde.Invoke(this, args);
            }
            return args.NeedSaving;
        }
        /// <summary>
        /// Public check the host can call, for example before leaving, with the current grid data.
        /// </summary>
        public bool NeedSaving()
        {
            return this.NeedSaving(this.GetModifiedData());
        }
        #endregion

        #region Gestion de saisie manuel
        public void Next()
        {
                if (this.NavNext != null)
                    this.NavNext.Invoke(this, EventArgs.Empty);
        }
        public void Previous()
        {
                if (this.NavPrevious != null)
                    this.NavPrevious.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Saves if needed and then raises NavNext, either after the save completes or at once.
        /// </summary>
        public void SauveAndNext()
        {
            this.Sauve(new ParameterizedThreadStart(nextCallBack), null);
        }
        public void SauveAndPrevious()
        {
            this.Sauve(new ParameterizedThreadStart(prevCallBack), null);
        }
        /// <summary>
        /// The critmod and the prepositioning flag are packed into an object array, which
        /// loadCritCallBack unpacks in the same order.
        /// </summary>
        public void SauveAndLoad(string NoCritmod,bool Prepos)
        {
            this.Sauve(new ParameterizedThreadStart(loadCritCallBack), new object[]{NoCritmod, Prepos});
        }
        private void loadCritCallBack(object args)
        {
            object[] arg = (object[])args;
            this.ChangeCritmod((string)arg[0], (bool)arg[1]);
        }
        private void nextCallBack(object args)
        {
            this.Next();
        }
        private void prevCallBack(object args)
        {
            this.Previous();
        }
        public void Sauve()
        {
            this.Sauve(null, null);
        }
        /// <summary>Sauvegarde les saisies puis appelle le traitement suivant</summary>
        /// <param name="CallBack">Traitement à lancer une fois la sauvegarde terminée (ou immédiatement s'il n'y a rien à sauver)</param>
        /// <param name="CallBackArg">Argument transmis au traitement</param>
        public void Sauve(ParameterizedThreadStart CallBack, object CallBackArg)
        {
            bool save = false;
            // Moving focus to the Apply button closes the cell editor so the value being typed is
            // committed before the data is collected.
            this.vButtonApply.Focus();//pour fermer la boite de saisie avec que l'informatin ne soit a jour pour la sauvegarde !!
            if (Sauvegarde != null)
            {
                SaisieDirecteInfos[] vi = this.GetModifiedData();
                if (NeedSaving(vi))
                {

                    SauvegardeEventArgs savingArgs = new SauvegardeEventArgs();
                    savingArgs.Saisies = vi;
                    // traitement

                    Traitment traitment = new Traitment();
                    // The subscriber gets the running Traitment through the event args.
                    savingArgs.SavingTraitment = traitment;
                    traitment.Title = LoadPack.Translate("Sauvegarde des données");
                    traitment.ContextData = savingArgs;
                    // The callback and its argument travel with the Traitment, to be read back
                    // when it completes.
                    traitment.ContextReturnData = new object[]{CallBack, CallBackArg};
                    traitment.TraitmentProc += new Traitment.TraitmentEventHandler(SaveTraitment_TraitmentProc);
                    traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(SaveTraitment_TraitmentComplete);
                    // The save runs through Traitment.BeginExecute with the owning form.
                    traitment.BeginExecute(this.FindForm());
                    save = true;//pour ne pas relancer la fonction de sauvegarde
                    
                }
            }

            // save is true only when a save was started; in that case the completion handler runs
            // the callback instead of this method.
            if (!save && CallBack != null)
            {
                CallBack.Invoke(CallBackArg);
            }
        }

        /// <summary>
        /// Raises Sauvegarde with the args stored in ContextData when the Traitment starts it.
        /// </summary>
        private void SaveTraitment_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            if (this.Sauvegarde != null)
            {
                this.Sauvegarde.Invoke(this, (SauvegardeEventArgs)Source.ContextData);
            }
        }
        /// <summary>
        /// After a failed save the callback is not run, so the list neither reloads nor navigates.
        /// </summary>
        private void SaveTraitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error != null)
                return;
            // Drops any open edit before the callback reloads or navigates.
            this.listeSaisie.AnnuleSaisie();
            // Holds the callback and its argument packed by Sauve; the callback is null when Sauve
            // was called without one.
            object[] arg = (object[])Source.ContextReturnDatas;
            ParameterizedThreadStart callBack = (ParameterizedThreadStart)arg[0];
            if (callBack != null)
                callBack.Invoke(arg[1]);
        }
        #endregion

        /// <summary>
        /// F9 on key down clicks the Next button, which saves and then raises NavNext; the key is
        /// still passed on to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_KEYDOWN && keyData == Keys.F9)
            {
                this.vButtonNext.PerformClick();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
	}
}
