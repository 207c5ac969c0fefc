/*
 * Shows, in a dockable tab form, the lots linked to the model selected in a parent FSMere browse.
 * ContextControlChanged reads that browse's reference value, escapes it into a WHERE condition and
 * sets the SQL of the aggregated columns. It then calls UpdateData when the form is visible.
 * UpdateData builds the join text for the current model type and regenerates browse2 only when the
 * condition or the joins differ from the cached copies. The float and dock events show or hide the
 * model info panel and the close button.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Browse;
using MelnoBex;
using MelnoBex.Templates;
using Listes;
using LienSGBDM;
using JaldaNex;

namespace FicheStock
{
	/// <summary>
	/// Description résumée de l'action FicheStock.
    /// Tout le code Fiche stock utilise directement le Schéma SGBDM pour pouvoir générer du code soit avec le schéma 
    /// Access ou Serveur. Les informations critères, modèles, articles sont utilisées depuis les formes 
    /// correspondantes.
	/// </summary>
	internal class Lots : ObnoTor.FormFlottante.TabForm
	{
        /// <summary>
        /// Set in ContextControlChanged and read again in UpdateData, so the filter alias and the
        /// join root always follow the same model type: Lot filters on l and starts from article,
        /// any other type filters on lc and starts from lotcomposant.
        /// </summary>
        private RepCommon.TypeModeles _TypeModeleSelect;

        public VButtonTemplate vButton1;
        private BStyle bStyle1;
        private BStyle bStyle2;
        private VPanel vPanel1;
        private VPanel vPanel2;
        public Browse.Browse browse2;
        public IModele infoModele1;
        private BrowseColumnHeader b1CodeModele;
        private BrowseColumnHeader b1Marque;
        private BrowseColumnHeader b1Rfs;
        private BrowseColumnHeader b1Cat1;
        private BrowseColumnHeader b1Cat2;
        private BrowseColumnHeader b1Cat3;
        private BrowseColumnHeader b1Cat4;
        private BrowseColumnHeader b1Niv3;
        private BrowseColumnHeader b1Niv4;
        private BrowseColumnHeader b1Saison;
        private BrowseColumnHeader b1Niv1;
        private BrowseColumnHeader b1Niv2;
        private BrowseColumnHeader b1Collection;
        private BrowseColumnHeader b1LibelleModele;
        private BrowseColumnHeader b1LibelleCritere;
        private BrowseColumnHeader bPa;
        private BrowseColumnHeader bPv;
        private BrowseColumnHeader bQteLot;

        /// <summary>
        /// Requete SQL actuelle.
        /// </summary>
        private string _CacheRef = "";
        /// <summary>
        /// Condition SQL sur le modèle sélectionné.
        /// </summary>
        private string _BaseQuery = "";

        /// <summary>
        /// Join text last pushed to browse2, compared in UpdateData with the newly built text to
        /// skip a needless GeneListe.
        /// </summary>
        private string _CacheRefTable = "";

		/// <summary>
		/// Variable nécessaire du concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructeur de la forme
        /// </summary>
        /// <remarks></remarks>
		public Lots()
		{
            infoModele1 = new IModele();
            InitializeComponent();
            //Initialisation de la liste modele.
            this.vPanel1.Visible = false;
            // vPanel1 is created inside InitializeComponent, so the model info control can only be
            // added after that call.
            this.vPanel1.Controls.Add(infoModele1);
            // The panel is sized to the info control plus a 4 pixel margin.
            this.vPanel1.Height = this.infoModele1.Height + 4;
            infoModele1.Dock = DockStyle.Top;
            // Forcer le formatage de chaque colonne.
            Browse.AutoFormat.ForceFormat(b1CodeModele, FormatHeaderType.Code_Modele, "m");
            Browse.AutoFormat.ForceFormat(b1Marque, FormatHeaderType.Marque, "ma");
            Browse.AutoFormat.ForceFormat(b1Rfs, FormatHeaderType.Sous_famille, "sf");
            Browse.AutoFormat.ForceFormat(b1Cat1, FormatHeaderType.Categorie1, "c1");
            Browse.AutoFormat.ForceFormat(b1Cat2, FormatHeaderType.Categorie2, "c2");
            Browse.AutoFormat.ForceFormat(b1Cat3, FormatHeaderType.Categorie3, "c3");
            Browse.AutoFormat.ForceFormat(b1Cat4, FormatHeaderType.Categorie4, "c4");
            Browse.AutoFormat.ForceFormat(b1Niv1, FormatHeaderType.Niveau1, "n1");
            Browse.AutoFormat.ForceFormat(b1Niv2, FormatHeaderType.Niveau2, "n2");
            Browse.AutoFormat.ForceFormat(b1Niv3, FormatHeaderType.Niveau3, "n3");
            Browse.AutoFormat.ForceFormat(b1Niv4, FormatHeaderType.Niveau4, "n4");
            Browse.AutoFormat.ForceFormat(b1Saison, FormatHeaderType.Saison, "sa");
            Browse.AutoFormat.ForceFormat(b1Collection, FormatHeaderType.Collection, "col");
            Browse.AutoFormat.ForceFormat(this.b1LibelleModele, FormatHeaderType.Modele, "m");
            Browse.AutoFormat.ForceFormat(this.b1LibelleCritere, FormatHeaderType.Critere, "c");
            Browse.AutoFormat.ForceFormat(this.bPa, FormatHeaderType.MonnaieMag, "mon");
            Browse.AutoFormat.ForceFormat(this.bPv, FormatHeaderType.MonnaieMag, "mon");		
            // The type name makes the saved layout key specific to this form, giving
            // "browse2FicheStock.Lots".
            browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();


		}

        /// <summary>
        /// Masque la colonne des prix d'achat lors du chargement de la forme si l'utilisateur n'a pas les droits.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>.
        /// <remarks>Replication.CurrentRights : Permet de masquer les PA si l'utilisateur n'a pas les droits. Evite de modifier la view et la procédure
        /// coté FeuilleDeSytle pour les habilitations</remarks>
        private void CodeArticle_Load(object sender, System.EventArgs e)
        {
            // Only the display of the purchase price column is hidden; its ChampSQL is still set
            // in ContextControlChanged.
            if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.PaFicheST))
            {
                this.bPa.NonVisible = true;
            }
        }

        /// <summary>
        /// Notification venant de FSMere
        /// </summary>
        /// <param name="ContextControl">Contrôle de contexte</param>
        /// <param name="IsVisible">Indique si la forme est visible</param>
        /// <remarks>
        /// Met à jour la liste en fonction du modele sélectionné.
        /// </remarks>
        public override void ContextControlChanged(Control ContextControl, bool IsVisible)
        {
            // Only a Browse hosted in an FSMere form updates the list; any other context control
            // goes straight to the base call.
            if (ContextControl is Browse.Browse)
            {
                Form f = ContextControl.FindForm();
                if (f is FSMere)
                {
                    FSMere fm = f as FSMere;
                    Browse.Browse bContext = (ContextControl as Browse.Browse);
                    infoModele1.BrowseRef = ContextControl as Browse.Browse;

                    this.infoModele1.ModifInfo(fm.InfoCurrentModele);
                    this.browse2.Text = this.infoModele1.NomDuModele();
                    // With no reference value the condition is kept syntactically valid by using
                    // "0", which gives for example lc.no_critmod = '0'.
                    string refCritmod = bContext.ChampDeReference.ToString();
                    if (refCritmod == "")
                    {
                        refCritmod = "0";
                    }
                    // Doubling single quotes keeps the value inside the SQL literal: O'B becomes
                    // O''B.
                    refCritmod = refCritmod.Replace("'", "''");
                    this.browse2.SqlAddColSelect = "m.no_modele";
                    this.browse2.SqlChampDeReference = "c.no_critmod";
                    // Purchase and sale prices are averages paired with the currency symbol, and
                    // the lot quantity keeps the larger of the component and lot quantities.
                    bPa.ChampSQL = "AVG(a.pa), mon.symbole";
                    bPv.ChampSQL = "AVG(pt.pv), mon.symbole";
                    bQteLot.ChampSQL = "GREATEST(lc.qte, l.qte)";
                    _TypeModeleSelect = fm.TypeModeleSelect();
                    // For a Lot model the filter targets the lot's own critmod; otherwise it
                    // targets the component rows carrying the selected critmod.
                    switch (_TypeModeleSelect)
                    {
                        case RepCommon.TypeModeles.Lot:
                            _BaseQuery = string.Format("l.no_critmod = '{0}'", refCritmod);
                            break;
                        default:
                            _BaseQuery = string.Format("lc.no_critmod = '{0}'", refCritmod);
                            break;
                    }

                    // When the form is hidden, only the condition and the model type are stored
                    // and the list is left as is.
                    if (IsVisible)
                    {
                        this.UpdateData();
                    }
                }
            }
            // The base notification runs for every context control, whether or not the list was
            // updated.
            base.ContextControlChanged(ContextControl, IsVisible);
        }


        /// <summary>
        /// Met à jour le browse2 avec la requête actuelle.
        /// </summary>
        /// <remarks>
        /// Le browse2 n'est mis à jour que si une nouvelle requête est chargée
        /// </remarks>
        private void UpdateData()
        {
            // The condition comes only from ContextControlChanged; this method adds the joins that
            // match _TypeModeleSelect.
            string where = _BaseQuery;
            string table = "";
            StringBuilder sqlTable = new StringBuilder();

            switch (_TypeModeleSelect)
            {
                case RepCommon.TypeModeles.Lot:
                    // Lot root: rows start from article, and c is reached through the article's
                    // critmod.
                    sqlTable.Append("article AS a ");
                    sqlTable.Append("LEFT JOIN lotcomposant AS lc ON(lc.no_critmod = a.no_critmod) "); // lotcomposant peut contenir le même article dans 2 lots différents
                    sqlTable.Append("LEFT JOIN lotprix AS lp ON(lp.no_lotprix = lc.no_lotprix) ");
                    sqlTable.Append("LEFT JOIN lot AS l ON(l.no_lot = lp.no_lot) ");
                    sqlTable.Append("LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) ");
                    break;
                default:
                    // Other types: rows start from lotcomposant, and both article and c are
                    // reached through lotprix and lot.
                    sqlTable.Append("lotcomposant AS lc ");
                    sqlTable.Append("LEFT JOIN lotprix AS lp ON(lp.no_lotprix = lc.no_lotprix) ");
                    sqlTable.Append("LEFT JOIN article AS a ON(lp.no_article = a.no_article) ");
                    sqlTable.Append("LEFT JOIN lot AS l ON(l.no_lot = lp.no_lot) ");
                    sqlTable.Append("LEFT JOIN critmod AS c ON(l.no_critmod = c.no_critmod) "); 
                    break;
            }

                // These joins use the aliases a and c, which the switch above declares, so they
                // must stay after it.
                sqlTable.Append("LEFT JOIN magasin AS mag ON(mag.no_magasin = a.no_magasin) ");
                sqlTable.Append("LEFT JOIN monnaies AS mon ON(mon.no_monnaies = mag.no_monnaies) ");
                sqlTable.Append("LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) ");
                // Niveaux
                sqlTable.Append("LEFT JOIN niveau1 AS n1 ON(c.no_niveau1 = n1.no_niveau1) ");
                sqlTable.Append("LEFT JOIN niveau2 AS n2 ON(c.no_niveau2 = n2.no_niveau2) ");
                sqlTable.Append("LEFT JOIN niveau3 AS n3 ON(c.no_niveau3 = n3.no_niveau3) ");
                sqlTable.Append("LEFT JOIN niveau4 AS n4 ON(c.no_niveau4 = n4.no_niveau4) ");
                // Categories
                sqlTable.Append("LEFT JOIN categorie1 AS c1 ON(m.no_categorie1 = c1.no_categorie1) ");
                sqlTable.Append("LEFT JOIN categorie2 AS c2 ON(m.no_categorie2 = c2.no_categorie2) ");
                sqlTable.Append("LEFT JOIN categorie3 AS c3 ON(m.no_categorie3 = c3.no_categorie3) ");
                sqlTable.Append("LEFT JOIN categorie4 AS c4 ON(m.no_categorie4 = c4.no_categorie4) ");
                // Marque et SFam
                sqlTable.Append("LEFT JOIN marque AS ma ON(m.no_marque= ma.no_marque) ");
                sqlTable.Append("LEFT JOIN sous_famille AS sf ON(m.no_sous_famille = sf.no_sous_famille) ");
                // Saison et collec
                sqlTable.Append("LEFT JOIN saison AS sa ON(c.no_saison = sa.no_saison) ");
                sqlTable.Append("LEFT JOIN collection AS col ON(c.no_collection = col.no_collection) ");
                // Sale prices are limited to the user's default tarification, so AVG(pt.pv)
                // averages a single tariff.
                sqlTable.AppendFormat("LEFT JOIN prix_tarification AS pt ON(a.no_article = pt.no_article AND pt.no_tarification = '{0}') ", Parametre.CurrentUser.Params.Comportement.TarificationDefaut);

                // The built text is never empty, so the table test below reduces to comparing it
                // with the cache.
                table = sqlTable.ToString();
                
            // On the first call the caches are empty, so the list is generated. Selecting the same
            // model again with the same tariff leaves both texts unchanged and skips the reload.
            if ((_BaseQuery != "" && _CacheRef != where) || (table != "" && _CacheRefTable != table))
            {
                // The condition and the joins are set, and the caches updated, before GeneListe so
                // the regenerated list uses the new SQL.
                this.browse2.SqlAddWhere = where;
                this.browse2.SqlAddTable = table;
                _CacheRef = where;
                _CacheRefTable = table;

                this.browse2.GeneListe();
            }
        }

        /// <summary>
        /// Evene appelé lorsque la forme flotante est lancée.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeArticle_EventFlotant(object sender, System.EventArgs e)
        {
            // When the form floats it has no parent to show the model, so the info panel and the
            // close button become visible.
            this.vButton1.Visible = true;
            this.vPanel1.Visible = true;
        }

        /// <summary>
        /// Evenement appelé lorsque la forme flotante est encrée dans la forme principale.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CodeArticle_EventEncrage(object sender, System.EventArgs e)
        {
            // Once docked, the parent shows the model context, so the panel and the button are
            // hidden again.
            this.vPanel1.Visible = false;
            this.vButton1.Visible = false;
        }

        private void vButton1_Click(object sender, System.EventArgs e)
        {
            // The button only exists while floating (see the float and dock events), so closing
            // targets the floating window.
            this.CloseFlotante();
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base dispose runs
			// in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            Listes.ORecherche oRecherche1 = new Listes.ORecherche();
            this.browse2 = new Browse.Browse();
            this.b1CodeModele = new Browse.BrowseColumnHeader();
            this.b1Marque = new Browse.BrowseColumnHeader();
            this.b1Rfs = new Browse.BrowseColumnHeader();
            this.b1Cat1 = new Browse.BrowseColumnHeader();
            this.b1Cat2 = new Browse.BrowseColumnHeader();
            this.b1Cat3 = new Browse.BrowseColumnHeader();
            this.b1Cat4 = new Browse.BrowseColumnHeader();
            this.b1Niv1 = new Browse.BrowseColumnHeader();
            this.b1Niv2 = new Browse.BrowseColumnHeader();
            this.b1Niv3 = new Browse.BrowseColumnHeader();
            this.b1Niv4 = new Browse.BrowseColumnHeader();
            this.b1Saison = new Browse.BrowseColumnHeader();
            this.b1Collection = new Browse.BrowseColumnHeader();
            this.b1LibelleModele = new Browse.BrowseColumnHeader();
            this.b1LibelleCritere = new Browse.BrowseColumnHeader();
            this.bPa = new Browse.BrowseColumnHeader();
            this.bPv = new Browse.BrowseColumnHeader();
            this.bQteLot = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel2 = new MelnoBex.VPanel();
            this.vPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // browse2
            // 
            this.browse2.ActiveGroupeBy = true;
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BDetailParDefaut = true;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            oRecherche1.ColonneRecherche = null;
            oRecherche1.OrdreCroissant = true;
            this.browse2.ColonnesRecherche.AddRange(new Listes.ORecherche[] {
            oRecherche1});
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.b1CodeModele,
            this.b1Marque,
            this.b1Rfs,
            this.b1Cat1,
            this.b1Cat2,
            this.b1Cat3,
            this.b1Cat4,
            this.b1Niv1,
            this.b1Niv2,
            this.b1Niv3,
            this.b1Niv4,
            this.b1Saison,
            this.b1Collection,
            this.b1LibelleModele,
            this.b1LibelleCritere,
            this.bPa,
            this.bPv,
            this.bQteLot});
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(905, 165);
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 1;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.browse2.Text = "browse2";
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            // 
            // b1CodeModele
            // 
            this.b1CodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1CodeModele.ColForeColor = System.Drawing.Color.Black;
            this.b1CodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1CodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1CodeModele.IconPackImg = null;
            this.b1CodeModele.ImageIndex = 0;
            this.b1CodeModele.ListView = this.browse2;
            this.b1CodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1CodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1CodeModele.Width = 90;
            // 
            // b1Marque
            // 
            this.b1Marque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Marque.ColForeColor = System.Drawing.Color.Black;
            this.b1Marque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Marque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Marque.IconPackImg = null;
            this.b1Marque.ListView = this.browse2;
            this.b1Marque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Marque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Marque.Width = 90;
            // 
            // b1Rfs
            // 
            this.b1Rfs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Rfs.ColForeColor = System.Drawing.Color.Black;
            this.b1Rfs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Rfs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Rfs.IconPackImg = null;
            this.b1Rfs.ListView = this.browse2;
            this.b1Rfs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Rfs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Rfs.Width = 90;
            // 
            // b1Cat1
            // 
            this.b1Cat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat1.ColForeColor = System.Drawing.Color.Black;
            this.b1Cat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Cat1.IconPackImg = null;
            this.b1Cat1.ListView = this.browse2;
            this.b1Cat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Cat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat1.Width = 90;
            // 
            // b1Cat2
            // 
            this.b1Cat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat2.ColForeColor = System.Drawing.Color.Black;
            this.b1Cat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Cat2.IconPackImg = null;
            this.b1Cat2.ListView = this.browse2;
            this.b1Cat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Cat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat2.Width = 90;
            // 
            // b1Cat3
            // 
            this.b1Cat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat3.ColForeColor = System.Drawing.Color.Black;
            this.b1Cat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Cat3.IconPackImg = null;
            this.b1Cat3.ListView = this.browse2;
            this.b1Cat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Cat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat3.Width = 90;
            // 
            // b1Cat4
            // 
            this.b1Cat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat4.ColForeColor = System.Drawing.Color.Black;
            this.b1Cat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Cat4.IconPackImg = null;
            this.b1Cat4.ListView = this.browse2;
            this.b1Cat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Cat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Cat4.Width = 90;
            // 
            // b1Niv1
            // 
            this.b1Niv1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv1.ColForeColor = System.Drawing.Color.Black;
            this.b1Niv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Niv1.IconPackImg = null;
            this.b1Niv1.ListView = this.browse2;
            this.b1Niv1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Niv1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv1.Width = 90;
            // 
            // b1Niv2
            // 
            this.b1Niv2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv2.ColForeColor = System.Drawing.Color.Black;
            this.b1Niv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Niv2.IconPackImg = null;
            this.b1Niv2.ListView = this.browse2;
            this.b1Niv2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Niv2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv2.Width = 90;
            // 
            // b1Niv3
            // 
            this.b1Niv3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv3.ColForeColor = System.Drawing.Color.Black;
            this.b1Niv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Niv3.IconPackImg = null;
            this.b1Niv3.ListView = this.browse2;
            this.b1Niv3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Niv3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv3.Width = 90;
            // 
            // b1Niv4
            // 
            this.b1Niv4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv4.ColForeColor = System.Drawing.Color.Black;
            this.b1Niv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Niv4.IconPackImg = null;
            this.b1Niv4.ListView = this.browse2;
            this.b1Niv4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Niv4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Niv4.Width = 90;
            // 
            // b1Saison
            // 
            this.b1Saison.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Saison.ColForeColor = System.Drawing.Color.Black;
            this.b1Saison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Saison.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Saison.IconPackImg = null;
            this.b1Saison.ListView = this.browse2;
            this.b1Saison.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Saison.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Saison.Width = 90;
            // 
            // b1Collection
            // 
            this.b1Collection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Collection.ColForeColor = System.Drawing.Color.Black;
            this.b1Collection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Collection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1Collection.IconPackImg = null;
            this.b1Collection.ListView = this.browse2;
            this.b1Collection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1Collection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1Collection.Width = 90;
            // 
            // b1LibelleModele
            // 
            this.b1LibelleModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleModele.ColForeColor = System.Drawing.Color.Black;
            this.b1LibelleModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1LibelleModele.IconPackImg = null;
            this.b1LibelleModele.ListView = this.browse2;
            this.b1LibelleModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1LibelleModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleModele.Width = 90;
            // 
            // b1LibelleCritere
            // 
            this.b1LibelleCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleCritere.ColForeColor = System.Drawing.Color.Black;
            this.b1LibelleCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleCritere.ForeColor = System.Drawing.SystemColors.ControlText;
            this.b1LibelleCritere.IconPackImg = null;
            this.b1LibelleCritere.ListView = this.browse2;
            this.b1LibelleCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.b1LibelleCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.b1LibelleCritere.Width = 90;
            // 
            // bPa
            // 
            this.bPa.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPa.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa.ColForeColor = System.Drawing.Color.Black;
            this.bPa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPa.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPa.IconPackImg = null;
            this.bPa.ListView = this.browse2;
            this.bPa.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPa.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPa.Text = "Prix d\'achats";
            this.bPa.Width = 60;
            // 
            // bPv
            // 
            this.bPv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPv.ColForeColor = System.Drawing.Color.Black;
            this.bPv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPv.FormatChamp = Listes.ColumnCasing.Monetaire;
            this.bPv.IconPackImg = null;
            this.bPv.ListView = this.browse2;
            this.bPv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bPv.Text = "Prix de ventes";
            this.bPv.Width = 60;
            // 
            // bQteLot
            // 
            this.bQteLot.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bQteLot.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bQteLot.ColForeColor = System.Drawing.Color.Black;
            this.bQteLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bQteLot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bQteLot.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bQteLot.IconPackImg = null;
            this.bQteLot.ListView = this.browse2;
            this.bQteLot.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bQteLot.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bQteLot.Text = "Quantité dans les lots";
            this.bQteLot.Width = 60;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.EcritureStyleDefaut = false;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle1.ForeColor = System.Drawing.Color.Brown;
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
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle2.ForeColor = System.Drawing.Color.Coral;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButton1.IconSize = 32;
            this.vButton1.Image = null;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(830, 171);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 2;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vPanel1
            // 
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanel1.Location = new System.Drawing.Point(0, 0);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(905, 35);
            this.vPanel1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // vPanel2
            // 
            this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel2.Controls.Add(this.browse2);
            this.vPanel2.Controls.Add(this.vButton1);
            this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanel2.Location = new System.Drawing.Point(0, 35);
            this.vPanel2.Name = "vPanel2";
            this.vPanel2.Size = new System.Drawing.Size(905, 194);
            this.vPanel2.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vPanel2, "");
            // 
            // Lots
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel2);
            this.Controls.Add(this.vPanel1);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(750, 300);
            this.FormSize = new System.Drawing.Size(750, 300);
            this.FormWidth = 750;
            this.Name = "Lots";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(905, 229);
            this.Titre = "Lots";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.CodeArticle_EventFlotant);
            this.EvLoadConteneur += new System.EventHandler(this.CodeArticle_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.CodeArticle_EventEncrage);
            this.vPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

    }
}
