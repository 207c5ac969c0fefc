/*
 * Shows, for one model's criteria, a grid of quantities per store and per size, with one row for
 * each chosen figure: orders, receipts, stock and sales. When a model browse on an FSMere form
 * becomes visible, ContextControlChanged filters the list on its reference and UpdateData has
 * browse2 rebuild it. For each database row, FormatDetail fills or creates the rows for its store
 * and adds the same quantities into four per-column dictionaries. Before a rebuild,
 * browse2_EventAvantGesliste clears those dictionaries. After the rebuild,
 * browse2_ApresConstructionListe turns them into "Total magasins" rows placed at the top. The four
 * check boxes choose which rows appear, save that choice per user and rebuild the list.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MelnoBex;
using Browse;
using TemplateRecord;
using Listes;
using TemplateObjet;
using ObnoTor;
using RepCommon;

namespace FicheStock
{
	internal class Magasin : ObnoTor.FormFlottante.TabForm
	{
		/// <summary>
		/// Last filter handed to browse2; UpdateData compares against it so that an unchanged
		/// filter does not rebuild the list.
		/// </summary>
		string _cacheRef = "";
		/// <summary>
		/// Filter on the article's no_critmod built in ContextControlChanged; it stays empty until
		/// a model browse has been seen, and UpdateData does nothing while it is empty.
		/// </summary>
		string _baseQuery = "";
        /// <summary>
        /// Per-size sums across all stores, keyed by grid column index (ordre + 2). These four
        /// dictionaries are filled in FormatDetail whatever the check boxes say, and are read in
        /// browse2_ApresConstructionListe.
        /// </summary>
        Dictionary<long, long> _Stocks = new Dictionary<long, long>();
        Dictionary<long, long> _Ventes = new Dictionary<long, long>();
        Dictionary<long, long> _Commande = new Dictionary<long, long>();
        Dictionary<long, long> _Reception = new Dictionary<long, long>();
        /// <summary>
        /// Store number of the previous database row; FormatDetail uses it to decide whether to
        /// start a new group of rows or reuse the current one.
        /// </summary>
        string _No_Magasin = "";
        /// <summary>
        /// Becomes true once a first list has been built, so check box changes before that (for
        /// example while Reception_Load restores them) only save the preference.
        /// </summary>
        bool _Test = false;

        private Browse.Browse browse2;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        public IModele infoModele1;
        private VPanel vPanel1;
        private VPanel vPanel2;
        private MelnoBex.Templates.VButtonTemplate vButton1;
        private BrowseColumnHeader bMagasin;
        private BrowseColumnHeader bTag;
        private BrowseColumnHeader bTotal;
        private MelnoBex.VCheckBox vCheckCde;
        private MelnoBex.VCheckBox vCheckVte;
        private MelnoBex.VCheckBox vCheckSto;
        private MelnoBex.VCheckBox vCheckRec;
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// infoModele1 must exist before InitializeComponent runs, because the panel setup below
        /// adds it to vPanel1.
        /// </summary>
        public Magasin() : base()
		{
            infoModele1 = new IModele();
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            Browse.AutoFormat.ForceFormat(bMagasin, FormatHeaderType.Magasin, "m", "s");

            // The info panel starts hidden; the docking events show it when the form floats and
            // hide it when it is docked.
            vPanel1.Visible = false;
            vPanel1.Controls.Add(infoModele1);
            // The height is sized to the model info control plus a small margin so that control
            // fits once it is docked to the top.
            vPanel1.Height = infoModele1.Height +4;
            infoModele1.Dock = DockStyle.Top;

            // FormatDetail is called for each database row in place of the browse's default
            // size-grid fill.
            browse2.procGT = new Browse.PTransformeGT(FormatDetail);
            bMagasin.procStyle = new ProcedureFormatage.PTransform(PTransform);       
            bTag.procStyle = new ProcedureFormatage.PTransform(PTransform2);

            // Replaces the designer's save name with one that includes the type name.
            browse2.NomDeSauveGarde = "browse2"+GetType().ToString();
		}

        /// <summary>
        /// The store column holds either a store row value or, for total rows, a one-element
        /// object[] holding the translated label. Length 1 means the label is returned as is; any
        /// other value goes to the store formatter.
        /// </summary>
        private string PTransform(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            // pas de procPopulateStyle sur le browse recap commande, donc il faut vérifier le type du data[0]
            // car il contient soit le no_magasin (type string) soit la désignation du type de mouvement (type object[])
            if (Reader.Length == 1)
                return (string)Reader[0];

            return ProcedureFormatage.PMagasin(UserParams, Reader);
        }

        /// <summary>
        /// The tag column value is an object[] of {row kind index, translated label}; only the
        /// label at index 1 is styled.
        /// </summary>
        private string PTransform2(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
        {
            return TemplateObjet.API.FormatString.Style((string)Reader[1]);
        }
			
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Reacts only when a Browse becomes visible on an FSMere form; any other context change is
        /// just passed on to the base.
        /// </summary>
        public override void ContextControlChanged(System.Windows.Forms.Control ContextControl, bool IsVisible)
        {
            if (IsVisible && ContextControl is Browse.Browse)
            {
                Form form = ContextControl.FindForm();
                if (form is FSMere)
                {
                    FSMere frm = form as FSMere;

                    Browse.Browse br = ContextControl as Browse.Browse;

                    infoModele1.BrowseRef = ContextControl as Browse.Browse;
                    infoModele1.ModifInfo(frm.InfoCurrentModele);
                    browse2.Text = infoModele1.NomDuModele();
                    string IdModele = br.ChampDeReference.ToString();
                    // An empty reference becomes "0", so the query still gets a literal to compare
                    // against.
                    if (IdModele == "")
                        IdModele = "0";
                    // Single quotes are doubled before the value goes into SQL text. The main
                    // query filters on alias a (article), while the size-grid query filters on
                    // alias c (critmod), as its table list requires.
                    _baseQuery = string.Format("a.no_critmod  = '{0}'", IdModele.Replace("'", "''"));
                    browse2.SqlWhereGT = string.Format("c.no_critmod = '{0}'", IdModele.Replace("'", "''"));
                    UpdateData();
                }
            }
            base.ContextControlChanged(ContextControl, IsVisible);
        }
        
        /// <summary>
        /// Rebuilds only when a filter exists and differs from the cached one. Example: switching
        /// back to the model already shown leaves _cacheRef equal to NewSql, so there is no reload.
        /// </summary>
        private void UpdateData()
        {

            string NewSql = _baseQuery;
            if (_baseQuery != "" && _cacheRef != NewSql)
            {
                browse2.SqlAddWhere = NewSql;
                _cacheRef = NewSql;
                browse2.GeneListe();
            }
        }

		#region Code généré par le Concepteur Windows Form
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.browse2 = new Browse.Browse();
            this.bMagasin = new Browse.BrowseColumnHeader();
            this.bTag = new Browse.BrowseColumnHeader();
            this.bTotal = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vCheckVte = new MelnoBex.VCheckBox();
            this.vCheckSto = new MelnoBex.VCheckBox();
            this.vCheckRec = new MelnoBex.VCheckBox();
            this.vCheckCde = new MelnoBex.VCheckBox();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browse2
            // 
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(233)), ((System.Byte)(242)), ((System.Byte)(250)));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((System.Byte)(189)), ((System.Byte)(219)), ((System.Byte)(248)));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bMagasin,
            this.bTag,
            this.bTotal});
            this.browse2.CreeGT = true;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.FormatChamp = Listes.ColumnCasing.Normal;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.NomDeSauveGarde = "Fs Récaption détail";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(488, 137);
            this.browse2.SqlAddColSelect = "a.stock, a.qvt, lt.ordre, a.cde, a.qlv";
            this.browse2.SqlAddOrder = "m.no_magasin, lt.ordre";
            this.browse2.SqlAddTable = "article AS a LEFT JOIN magasin AS m ON(a.no_magasin = m.no_magasin) LEFT JOIN soc" +
                "iete AS s ON(s.no_societe = m.no_societe) LEFT JOIN libtaille AS lt ON(lt.no_lib" +
                "taille = a.no_libtaille)";
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "m.no_magasin";
            this.browse2.SqlChampGT = "lt.libelle";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.SqlNoGT = "lt.no_grille_taille";
            this.browse2.SqlOrderGT = "lt.ordre";
            this.browse2.SqlPosGT = "lt.ordre";
            this.browse2.SqlTableGT = "libtaille AS lt LEFT JOIN modele AS m ON (m.no_grille_taille = lt.no_grille_taille)" +
                " LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele)";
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
            this.browse2.EventAvantGesliste += new System.EventHandler(this.browse2_EventAvantGesliste);
            this.browse2.EventDataTotal += new Listes.PEventDataTotal(this.browse2_EventDataTotal);
            this.browse2.AvantAddColonneTaille += new Listes.PEventAddColonneTaille(this.browse2_AvantAddColonneTaille);
            this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
            // 
            // bMagasin
            // 
            this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bMagasin.ColForeColor = System.Drawing.Color.Black;
            this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMagasin.IconPackImg = null;
            this.bMagasin.ImageIndex = 0;
            this.bMagasin.ListView = this.browse2;
            this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bMagasin.Text = "Magasin";
            this.bMagasin.VideSiDouble = true;
            this.bMagasin.Width = 105;
            // 
            // bTag
            // 
            this.bTag.ChampSQL = "''";
            this.bTag.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bTag.ColForeColor = System.Drawing.Color.Black;
            this.bTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bTag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTag.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bTag.IconPackImg = null;
            this.bTag.ImageIndex = 0;
            this.bTag.ListView = this.browse2;
            this.bTag.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTag.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // 
            // bTotal
            // 
            this.bTotal.ChampSQL = "0";
            this.bTotal.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bTotal.ColForeColor = System.Drawing.Color.Black;
            this.bTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTotal.FormatChamp = Listes.ColumnCasing.Normal;
            this.bTotal.IconPackImg = null;
            this.bTotal.ListView = this.browse2;
            this.bTotal.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTotal.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bTotal.Text = "Total";
            this.bTotal.Width = 60;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
            this.vPanel2.Controls.Add(this.vCheckVte);
            this.vPanel2.Controls.Add(this.vCheckSto);
            this.vPanel2.Controls.Add(this.vCheckRec);
            this.vPanel2.Controls.Add(this.vCheckCde);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 37);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(488, 166);
            this.vPanel2.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // vCheckVte
            // 
            this.vCheckVte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckVte.AutoSize = true;
            this.vCheckVte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckVte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCheckVte.ImageFromIconPack = null;
            this.vCheckVte.Location = new System.Drawing.Point(241, 146);
            this.vCheckVte.Name = "vCheckVte";
            this.vCheckVte.Size = new System.Drawing.Size(59, 17);
            this.vCheckVte.TabIndex = 7;
            this.vCheckVte.Text = "Ventes";
            this.vToolTip.SetToolTip(this.vCheckVte, "");
            this.vCheckVte.UseVisualStyleBackColor = false;
            this.vCheckVte.CheckedChanged += new System.EventHandler(this.vCheckVte_CheckedChanged);
            // 
            // vCheckSto
            // 
            this.vCheckSto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckSto.AutoSize = true;
            this.vCheckSto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckSto.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCheckSto.ImageFromIconPack = null;
            this.vCheckSto.Location = new System.Drawing.Point(176, 146);
            this.vCheckSto.Name = "vCheckSto";
            this.vCheckSto.Size = new System.Drawing.Size(59, 17);
            this.vCheckSto.TabIndex = 6;
            this.vCheckSto.Text = "Stocks";
            this.vToolTip.SetToolTip(this.vCheckSto, "");
            this.vCheckSto.UseVisualStyleBackColor = false;
            this.vCheckSto.CheckedChanged += new System.EventHandler(this.vCheckSto_CheckedChanged);
            // 
            // vCheckRec
            // 
            this.vCheckRec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckRec.AutoSize = true;
            this.vCheckRec.BackColor = System.Drawing.Color.Transparent;
            this.vCheckRec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCheckRec.ImageFromIconPack = null;
            this.vCheckRec.Location = new System.Drawing.Point(90, 146);
            this.vCheckRec.Name = "vCheckRec";
            this.vCheckRec.Size = new System.Drawing.Size(80, 17);
            this.vCheckRec.TabIndex = 5;
            this.vCheckRec.Text = "Réceptions";
            this.vToolTip.SetToolTip(this.vCheckRec, "");
            this.vCheckRec.UseVisualStyleBackColor = false;
            this.vCheckRec.CheckedChanged += new System.EventHandler(this.vCheckRec_CheckedChanged);
            // 
            // vCheckCde
            // 
            this.vCheckCde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckCde.AutoSize = true;
            this.vCheckCde.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCheckCde.ImageFromIconPack = null;
            this.vCheckCde.Location = new System.Drawing.Point(0, 146);
            this.vCheckCde.Name = "vCheckCde";
            this.vCheckCde.Size = new System.Drawing.Size(84, 17);
            this.vCheckCde.TabIndex = 4;
            this.vCheckCde.Text = "Commandes";
            this.vToolTip.SetToolTip(this.vCheckCde, "");
            this.vCheckCde.UseVisualStyleBackColor = false;
            this.vCheckCde.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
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
            this.vButton1.Location = new System.Drawing.Point(413, 143);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 3;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = false;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // Magasin
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 404;
            this.FormMinimumSize = new System.Drawing.Size(448, 404);
            this.FormSize = new System.Drawing.Size(448, 404);
            this.FormWidth = 448;
            this.Name = "Magasin";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(488, 203);
            this.Titre = "Magasins";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Reception_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.Reception_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Reception_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.vPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        private void vButton1_Click(object sender, System.EventArgs e)
        {
            CloseFlotante();
        }

        /// <summary>
        /// Refreshes only while the form is visible; UpdateData still skips the reload if the
        /// filter has not changed.
        /// </summary>
        private void avMagasin1_ChangerCodeMag(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                UpdateData();
            }
        }

        private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                UpdateData();
            }
        }

        /// <summary>
        /// Puts the translated "Total" label in the store column of the browse's total line.
        /// </summary>
        private void browse2_EventDataTotal(object sender, EventDataTotalArgs e)
        {
            e.LigneTotal.data[bMagasin.Index].Text = LoadResources.LoadPack.Translate("Total");
            e.LigneTotal.data[bMagasin.Index].Apparence = 3;
        }

        public override void UpdateIU()
        {
            // Theme colours are not read in design mode.
            if (Parametre.Params.DesignMode) return;
            base.UpdateIU();

            // bStyle2 is the bold cell style; its text colour follows the current user's theme.
            bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
        }

        /// <summary>
        /// Restores the saved visibility of each row kind, defaulting to shown. At this point _Test
        /// is normally still false, so these changes do not rebuild the list.
        /// </summary>
        private void Reception_Load(object sender, EventArgs e)
        {            
            vCheckCde.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Affiche ligne", "Commande", true);
            vCheckRec.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Affiche ligne", "Reception", true);
            vCheckSto.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Affiche ligne", "Stock", true);
            vCheckVte.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam("Affiche ligne", "Vente", true);

            return;
        }

        /// <summary>
        /// Docked, the form hides its model header and close button; floating, it shows them again.
        /// </summary>
        private void Reception_EventEncrage(object sender, EventArgs e)
        {            
            vPanel1.Visible = false;
            vButton1.Visible = false;
        }

        private void Reception_EventFlotant(object sender, EventArgs e)
        {           
            vPanel1.Visible = true;
            vButton1.Visible = true;
        }

        /// <summary>
        /// Size columns are right-aligned like numbers.
        /// </summary>
        private void browse2_AvantAddColonneTaille(object sender, BrowseEventColonnneTaille e)
        {
            e.ColonneTaille.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Called once per database row (one store and one size). The browse has already appended
        /// an item for the row, and that item becomes the first checked kind. Each further checked
        /// kind gets a new item. Later rows for the same store find their items again counting back
        /// from the end of the list. items must already hold at least one item, since the new rows
        /// copy the width of items[0].
        /// </summary>
        void FormatDetail(System.Data.IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            bool flag = false;

            BListViewItem itemCde = new BListViewItem(items[0].data.Length );
            BListViewItem itemRec = new BListViewItem(items[0].data.Length );
            BListViewItem itemSto = new BListViewItem(items[0].data.Length );
            BListViewItem itemVte = new BListViewItem(items[0].data.Length );

            // With no kind checked nothing is filled, and browse2_ApresConstructionListe then
            // clears the list.
            int max = 0;
            if (vCheckCde.Checked) max++;
            if (vCheckRec.Checked) max++;
            if (vCheckSto.Checked) max++;
            if (vCheckVte.Checked) max++;
            if (max == 0)
                return;

            // A new store number starts a new group, built in the fixed order Commandes,
            // Réceptions, Stocks, Ventes.
            if (_No_Magasin != Reader.GetString(Reader.GetOrdinal("no_magasin")))
            {
                // The store value is read from the item the browse just added, before that item is
                // overwritten as the first checked kind.
                object valeurMagasin=items[items.Count - 1].data[0].donnee;
                if (vCheckCde.Checked)
                {
                    // flag stays false until a kind has taken the browse's own item; after that,
                    // each checked kind appends a fresh item.
                    if (flag)
                    {
                        itemCde = new BListViewItem(items[0].data.Length);
                        items.Add(itemCde);
                    }
                    else
                        itemCde = items[items.Count - 1];

                    // The leading number in the tag value (0 to 3) gives the row kind's place in
                    // the fixed order; the same pairs are used for the total rows.
                    itemCde.data[1].donnee = new object[] { 0, LoadResources.LoadPack.Translate("Commandes") };
                    itemCde.data[0].donnee = valeurMagasin;
                    // Each row built here also sets the slot at Columns.Count + 1 to 0, as the
                    // total rows do.
                    itemCde.data[browse2.Columns.Count + 1].donnee = 0;
                    flag = true;
                }

                if (vCheckRec.Checked)
                {
                    if (flag)
                    {
                        itemRec = new BListViewItem(items[0].data.Length);
                        items.Add(itemRec);
                    }
                    else
                        itemRec = items[items.Count - 1];

                    itemRec.data[1].donnee = new object[] { 1, LoadResources.LoadPack.Translate("Réceptions") };
                    itemRec.data[0].donnee = valeurMagasin;
                    itemRec.data[browse2.Columns.Count + 1].donnee = 0;
                    flag = true;
                }

                if (vCheckSto.Checked)
                {
                    if (flag)
                    {
                        itemSto = new BListViewItem(items[0].data.Length);
                        items.Add(itemSto);
                    }
                    else
                        itemSto = items[items.Count - 1];

                    itemSto.data[1].donnee = new object[] { 2, LoadResources.LoadPack.Translate("Stocks") };
                    itemSto.data[0].donnee = valeurMagasin;
                    itemSto.data[browse2.Columns.Count + 1].donnee = 0;
                    flag = true;
                }
                if (vCheckVte.Checked)
                {
                    if (flag)
                    {
                        itemVte = new BListViewItem(items[0].data.Length);
                        items.Add(itemVte);
                    }
                    else
                        itemVte = items[items.Count - 1];

                    itemVte.data[1].donnee = new object[] { 3, LoadResources.LoadPack.Translate("Ventes") };
                    itemVte.data[0].donnee = valeurMagasin;
                    itemVte.data[browse2.Columns.Count + 1].donnee = 0;
                    flag = true;
                }
            }
            else
            {
                // Same store as the previous row: the group's items are the last ones in the list,
                // in the fixed order, so they are taken back from the end. Example: with only
                // Commandes and Stocks checked, Stocks is items[Count-1] and Commandes is
                // items[Count-2].
                int i = 1;
                if (vCheckVte.Checked) { itemVte = items[items.Count - i]; i++; }
                if (vCheckSto.Checked) { itemSto = items[items.Count - i]; i++; }
                if (vCheckRec.Checked) { itemRec = items[items.Count - i]; i++; }
                if (vCheckCde.Checked) { itemCde = items[items.Count - i]; i++; }
            }
            // The store number is remembered only after the group is resolved, so the comparison
            // above always sees the previous row's store.
            _No_Magasin = Reader.GetString(Reader.GetOrdinal("no_magasin"));

            #region
            // Columns 0 to 2 are store, tag and total, so sizes start at index 2 + ordre. Example:
            // ordre 3 goes to data[5].
            long IndCol = BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("ordre"))) + 2;
            long l_qlv = BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qlv")));
            long l_cde = BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("cde")));
            long l_qvt = BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("qvt")));
            long l_stock = BListView.ConvertEntier(Reader.GetValue(Reader.GetOrdinal("stock")));

            if (vCheckCde.Checked)
            {
                itemCde.data[IndCol].donnee = l_cde;
                // Column 2 keeps a running total of the row across all its sizes.
                itemCde.data[2].donnee = itemCde.data[2].Int64+l_cde;
            }

            if (vCheckRec.Checked)
            {
                itemRec.data[IndCol].donnee = l_qlv;
                itemRec.data[2].donnee = itemRec.data[2].Int64 + l_qlv;
            }

            if (vCheckSto.Checked)
            {
                itemSto.data[IndCol].donnee = l_stock;
                itemSto.data[2].donnee = itemSto.data[2].Int64+l_stock;
            }

            if (vCheckVte.Checked)
            {
                itemVte.data[IndCol].donnee = l_qvt;                                
                itemVte.data[2].donnee = itemVte.data[2].Int64 + l_qvt;
            }
            #endregion

            // The cross-store sums share one lock with the clearing done in
            // browse2_EventAvantGesliste. A size seen again for another store adds to its existing
            // entry instead of replacing it.
            lock (this)
            {
                if (_Stocks.ContainsKey(IndCol))
                    _Stocks[IndCol] += l_stock;
                else
                    _Stocks.Add(IndCol, l_stock);


                if (_Ventes.ContainsKey(IndCol))
                    _Ventes[IndCol] += l_qvt;
                else
                    _Ventes.Add(IndCol, l_qvt);

                if (_Commande.ContainsKey(IndCol))
                    _Commande[IndCol] += l_cde;
                else
                    _Commande.Add(IndCol, l_cde);


                if (_Reception.ContainsKey(IndCol))
                    _Reception[IndCol] += l_qlv;
                else
                    _Reception.Add(IndCol, l_qlv);
                
            }

            return;
        }

        /// <summary>
        /// Runs before each rebuild, so totals and store grouping start fresh and do not carry over
        /// from the previous list.
        /// </summary>
        private void browse2_EventAvantGesliste(object sender, EventArgs e)
        {
            lock (this)
            {
                _Stocks.Clear();
                _Ventes.Clear();
                _Commande.Clear();
                _Reception.Clear();
                _No_Magasin = "";
            }
        }

        /// <summary>
        /// Builds one total row per kind from the cross-store dictionaries; column 2 gets the sum
        /// over all sizes.
        /// </summary>
        private void browse2_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            int nb = 0;
            if (vCheckCde.Checked)
                nb++;
            if (vCheckRec.Checked)
                nb++;
            if (vCheckSto.Checked)
                nb++;
            if (vCheckVte.Checked)
                nb++;
            // With every kind unchecked, the rows the browse generated are removed, so nothing is
            // shown.
            if (nb == 0)
                browse2.Items.Clear();

            if (browse2.Items.Count > 0)
            {
                BListViewItem itemCde = new BListViewItem(browse2.Items[0].data.Length);
                BListViewItem itemRec = new BListViewItem(browse2.Items[0].data.Length);
                BListViewItem itemSto = new BListViewItem(browse2.Items[0].data.Length);
                BListViewItem itemVte = new BListViewItem(browse2.Items[0].data.Length);
              

                long tot = 0;
                foreach (KeyValuePair<long, long> item in _Stocks)
                {
                    tot += item.Value;
                    itemSto.data[item.Key].donnee = item.Value;
                }
                itemSto.data[2].donnee = tot;

                tot = 0;
                foreach (KeyValuePair<long, long> item in _Ventes)
                {
                    tot += item.Value;
                    itemVte.data[item.Key].donnee = item.Value;
                }
                itemVte.data[2].donnee = tot;

                tot = 0;
                foreach (KeyValuePair<long, long> item in _Commande)
                {
                    tot += item.Value;
                    itemCde.data[item.Key].donnee = item.Value;
                }
                itemCde.data[2].donnee = tot;

                tot = 0;
                foreach (KeyValuePair<long, long> item in _Reception)
                {
                    tot += item.Value;
                    itemRec.data[item.Key].donnee = item.Value;
                }
                itemRec.data[2].donnee = tot;


                itemSto.data[1].donnee = new object[] { 2, LoadResources.LoadPack.Translate("Stocks") };
                itemVte.data[1].donnee = new object[] { 3, LoadResources.LoadPack.Translate("Ventes") };
                itemCde.data[1].donnee = new object[] { 0, LoadResources.LoadPack.Translate("Commandes") };
                itemRec.data[1].donnee = new object[] { 1, LoadResources.LoadPack.Translate("Réceptions") };

                // The label is wrapped in a one-element array so PTransform shows it directly
                // instead of formatting it as a store.
                itemSto.data[0].donnee = new object[] { LoadResources.LoadPack.Translate(" Total magasins") }; ;
                itemVte.data[0].donnee = new object[] { LoadResources.LoadPack.Translate(" Total magasins") }; ;
                itemCde.data[0].donnee = new object[] { LoadResources.LoadPack.Translate(" Total magasins") }; ;
                itemRec.data[0].donnee = new object[] { LoadResources.LoadPack.Translate(" Total magasins") };

                // Each total row is inserted at position 0 in the order Ventes, Stocks,
                // Réceptions, Commandes, so at the top they read Commandes, Réceptions, Stocks,
                // Ventes, the same order as the store groups.
                if (vCheckVte.Checked) 
                {
                    itemVte.data[browse2.Columns.Count + 1].donnee = 0;
                    browse2.Items.Insert(0, itemVte);
                }
                if (vCheckSto.Checked)
                {
                    itemSto.data[browse2.Columns.Count+1].donnee = 0;
                    browse2.Items.Insert(0, itemSto);
                }
                if (vCheckRec.Checked)
                {
                    itemRec.data[browse2.Columns.Count+1].donnee = 0;
                    browse2.Items.Insert(0, itemRec);
                }
                if (vCheckCde.Checked) 
                {
                    itemCde.data[browse2.Columns.Count+1].donnee = 0;
                    browse2.Items.Insert(0, itemCde);
                 }
            }

            // From here on, check box changes rebuild the list.
            _Test = true;
            return;
        }

        /// <summary>
        /// The list is rebuilt only after a first build; either way, the choice is saved in the
        /// user's preferences under the same key that Reception_Load reads.
        /// </summary>
        private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_Test)
                browse2.GeneListe();

            Parametre.CurrentUser.ConfortParams.SetParam("Affiche ligne", "Commande", vCheckCde.Checked);
        }

        private void vCheckRec_CheckedChanged(object sender, EventArgs e)
        {
            if (_Test)
                browse2.GeneListe();

            Parametre.CurrentUser.ConfortParams.SetParam("Affiche ligne", "Reception", vCheckRec.Checked);
        }

        private void vCheckSto_CheckedChanged(object sender, EventArgs e)
        {
            if (_Test)
                browse2.GeneListe();

            Parametre.CurrentUser.ConfortParams.SetParam("Affiche ligne", "Stock", vCheckSto.Checked);
        }

        private void vCheckVte_CheckedChanged(object sender, EventArgs e)
        {
            if (_Test)
                browse2.GeneListe();

            Parametre.CurrentUser.ConfortParams.SetParam("Affiche ligne", "Vente", vCheckVte.Checked);
        }

    }
}
