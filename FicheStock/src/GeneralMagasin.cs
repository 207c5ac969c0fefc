/*
 * Shows, for the model selected in a parent FSMere form, one row per store with stock quantities,
 * sales, prices and ratios, and fills in the ratio totals by hand. When a Browse becomes visible
 * in that parent, ContextControlChanged copies the model info into the hidden infoModele1 header
 * and builds a WHERE clause from that browse's reference. UpdateData then pushes the clause to
 * browse2 and regenerates the list only if it changed. After the list is built,
 * browse2_ApresConstructionListe marks the best-performing row and the alert-stock cells and
 * writes the multiplier, coefficient and sales-percentage totals. browse2_EventDataTotal labels
 * the total row and sets the performance total. Docking and floating events show or hide the
 * header and close button, and Resize lays out whichever are in use.
 */
using System;
using System.Data;

using System.Windows.Forms;

using ObnoTor.FormFlottante;
using Browse;
using MelnoBex;
using static RepCommon.ProcedureFormatage;
using RepGestionBase;
using TemplateObjet.ParamsControl;
using LienSGBDM;
using JaldaNex;

namespace FicheStock
{
	/// <summary>
	/// Description rapide de Magasin.
	/// </summary>
	internal class GeneralMagasin : TabForm
	{
		private Browse.Browse browse2;
		private BrowseColumnHeader browseColumnHeader13;
		private BrowseColumnHeader bStock;
		private BrowseColumnHeader browseColumnHeader15;
		private BrowseColumnHeader browseColumnHeader16;
		private BrowseColumnHeader browseColumnHeader17;
		private BrowseColumnHeader bVte;
		private BrowseColumnHeader browseColumnHeader19;
		private BrowseColumnHeader browseColumnHeader20;
		private BrowseColumnHeader browseColumnHeader21;
		private BrowseColumnHeader browseColumnHeader22;
		private BrowseColumnHeader browseColumnHeader23;
		private BrowseColumnHeader browseColumnHeader24;
		private BrowseColumnHeader browseColumnHeader25;
		private BrowseColumnHeader browseColumnHeader26;
		private BrowseColumnHeader bMulti;
		private BrowseColumnHeader bPerf;
		private VButton vButton1;
		private Listes.BStyle bStyle1;
		private Listes.BStyle bStyle2;
		private Listes.BStyle bStyle3;
		private Listes.BStyle bStyle4;
		/// <summary>
		/// Created in the constructor rather than by the designer; it stays hidden until the tab
		/// floats, and ContextControlChanged binds it to the browse that supplied the current
		/// model.
		/// </summary>
		public IModele infoModele1;
		private BrowseColumnHeader bCoefPerf;
		private BrowseColumnHeader bSolde;
		#region Attributs
		/// <summary>
		/// Last WHERE clause actually applied to browse2; UpdateData compares against it to skip
		/// regenerating the same list.
		/// </summary>
		private string _cacheRef = "";
		/// <summary>
		/// WHERE clause built from the latest context browse; it stays empty until a Browse inside
		/// an FSMere has been shown.
		/// </summary>
		private string _baseQuery = "";
		#endregion

		#region Constructeur
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="GeneralMagasin"/>.
		/// </summary>
		public GeneralMagasin()
		{
			infoModele1 = new FicheStock.IModele();
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();

			// configure browse
			Browse.AutoFormat.ForceFormat(this.browseColumnHeader13, Browse.FormatHeaderType.Magasin,new string[]{"mag", "soc"});
			// The bSolde cell is drawn by PTransform because its FormatChamp is ProcStyle.
			this.bSolde.procStyle = this.PTransform;

			// configure modele
			this.infoModele1.Visible = false;
			this.Controls.Add(infoModele1);

			// auto format colonne prix
			Browse.AutoFormat.AutoColonnesPrix(this.browse2, "mag");

			// personalisation browse
			this.browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
		}

		
		/// <summary>
		/// Returns 1 − Reader[0] / Reader[1] as a percentage. The values arrive in the order of
		/// bSolde.ChampSQL on rows, and as {bPrixCaisseTotal, bSoldeTotalCatTheo} on the total row;
		/// for 80 and 100 this gives "20.00 %". A zero divisor or an unconvertible value yields an
		/// empty cell.
		/// </summary>
		private string PTransform(ParamsValues UserParams, object[] Reader)
		{
			// Reader[0] is the summed canet and Reader[1] the summed catheo, as listed in
			// bSolde.ChampSQL. A DBNull or a Reader shorter than two items throws inside the try
			// and ends as an empty cell.
			try
			{
				decimal cattheo = Convert.ToDecimal(Reader[0]);
				decimal catnet = Convert.ToDecimal(Reader[1]);;
				if (catnet != 0)
					return String.Format("{0:p}", 1 - (cattheo / catnet));
				else
					return "";
			}
			catch
			{
				return "";
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Evenement provoqué lors de la presence d'un tabForm
		/// </summary>
		/// <param name="ContextControl">Context Control</param>
		/// <param name="IsVisible">true si la liste est presente </param>
		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Every other visibility change, and any non-Browse context, goes straight to the base
			// call below without touching the filter.
			if (IsVisible && ContextControl is Browse.Browse)
			{
				Form parent = ContextControl.FindForm();
				if (parent is FSMere)
				{
					FSMere fsmere = parent as FSMere;
					Browse.Browse browseRef = ContextControl as Browse.Browse;
					this.infoModele1.BrowseRef = ContextControl as Browse.Browse;
					// The model info comes from the parent form, while the reference used for the
					// filter comes from the context browse itself.
					this.infoModele1.ModifInfo(fsmere.InfoCurrentModele);
					this.browse2.Text = this.infoModele1.NomDuModele();
                    string ChampRef = browseRef.ChampDeReference.ToString();
                    
					// An empty reference falls back to "0", so the query stays well formed and
					// matches no model.
					if(ChampRef == "")
					    ChampRef = "0";

					// Quotes are doubled because the reference is inlined into SQL. Only rows with
					// some non-zero movement or stock quantity are kept.
					_baseQuery = String.Format(
						"art.no_critmod  = '{0}' AND (" +
						"art.cde <> 0 or " +
						"art.std <> 0 or " +
						"art.qlv <> 0 or " +
						"art.qrc <> 0 or " +
						"art.qrd <> 0 or " +
						"art.qvt <> 0 or " +
						"art.qvs <> 0 or " +
						"art.qsm <> 0 or " +
						"art.qrev <> 0)", ChampRef.Replace("'", "''"));
					// Called on every matching visibility change; UpdateData decides whether the
					// list really has to be rebuilt.
					UpdateData();
				}
			}
			base.ContextControlChanged (ContextControl, IsVisible);
		}

		#endregion

		#region Methodes
		private  void UpdateData()
		{
			string myQuery = this._baseQuery;

			// The list is regenerated only when the filter changes, so showing the same model
			// again does not requery. An empty base query means no model has been selected yet.
			if (this._baseQuery != "" && this._cacheRef != myQuery)
			{
				// The model filter goes into SqlAddWhere, so it is added to the browse's own query
				// rather than replacing it.
				this.browse2.SqlAddWhere = myQuery;
				this._cacheRef = myQuery;
                this.browse2.GeneListe();
			}
		}
		#endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The AddRange order below fixes each header's Index, which the handlers use to address
		/// cells. The four SqlAddColSelect expressions come after the declared columns: the
		/// conditional count read as the alert flag, then the canet, paht and catheo sums read as
		/// custom data 1 to 3.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralMagasin));
            this.browse2 = new Browse.Browse();
            this.browseColumnHeader13 = new Browse.BrowseColumnHeader();
            this.bStock = new Browse.BrowseColumnHeader();
            this.bPerf = new Browse.BrowseColumnHeader();
            this.bMulti = new Browse.BrowseColumnHeader();
            this.bCoefPerf = new Browse.BrowseColumnHeader();
            this.bSolde = new Browse.BrowseColumnHeader();
            this.browseColumnHeader15 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader16 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader17 = new Browse.BrowseColumnHeader();
            this.bVte = new Browse.BrowseColumnHeader();
            this.browseColumnHeader19 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader20 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader21 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader22 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader23 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader24 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader25 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader26 = new Browse.BrowseColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.vButton1 = new MelnoBex.VButton();
            this.SuspendLayout();
            // 
            // browse2
            // 
            this.browse2.ActiveGroupeBy = true;
            this.browse2.ActiveLecture = false;
            this.browse2.AllowDrop = true;
            this.browse2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((byte)(220)), ((byte)(232)), ((byte)(255)));
            this.browse2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse2.BCreer = null;
            this.browse2.BLien = null;
            this.browse2.BModifier = null;
            this.browse2.BSelect = null;
            this.browse2.BSupprimer = null;
            this.browse2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader13,
            this.bStock,
            this.bPerf,
            this.bMulti,
            this.bCoefPerf,
            this.bSolde,
            this.browseColumnHeader15,
            this.browseColumnHeader16,
            this.browseColumnHeader17,
            this.bVte,
            this.browseColumnHeader19,
            this.browseColumnHeader20,
            this.browseColumnHeader21,
            this.browseColumnHeader22,
            this.browseColumnHeader23,
            this.browseColumnHeader24,
            this.browseColumnHeader25,
            this.browseColumnHeader26});
            this.browse2.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse2.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse2.ColorGrille = System.Drawing.Color.LightGray;
            this.browse2.ColorPreSelectFond = System.Drawing.Color.FromArgb(((byte)(233)), ((byte)(242)), ((byte)(250)));
            this.browse2.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse2.ColorSelectFond = System.Drawing.Color.FromArgb(((byte)(189)), ((byte)(219)), ((byte)(248)));
            this.browse2.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse2.LigneTotal = true;
            this.browse2.LinkedTabForms = null;
            this.browse2.Location = new System.Drawing.Point(0, 0);
            this.browse2.Name = "browse2";
            this.browse2.NomDeSauveGarde = "Fsgeneraldetail";
            this.browse2.SelectNiveauTree = 0;
            this.browse2.Size = new System.Drawing.Size(751, 190);
            this.browse2.SqlAddColSelect = "Count(art.qsm>(art.std+art.qlv+art.qrc-art.qrd) OR NULL), COALESCE(SUM(art.canet)" +
                ", 0), COALESCE(SUM(art.paht), 0),  COALESCE(SUM(art.catheo), 0)";
            this.browse2.SqlAddTable = resources.GetString("browse2.SqlAddTable");
            this.browse2.SqlAddWhereAvancer = "";
            this.browse2.SqlChampDeReference = "mag.no_magasin";
            this.browse2.SqlHavingFiltre = "";
            this.browse2.SQLLien = "";
            this.browse2.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2,
            this.bStyle3,
            this.bStyle4});
            this.browse2.SupportLocalization = false;
            this.browse2.TabIndex = 0;
            this.browse2.TailleHeader = 20;
            this.browse2.Tailleligne = 18;
            this.browse2.TailleSupHeader = 20;
            this.browse2.Text = "browse2";
            this.vToolTip.SetToolTip(this.browse2, "");
            this.browse2.TreeColumn = null;
            this.browse2.TypeFormSaisie = "";
            this.browse2.UneLigneSur_2 = true;
            this.browse2.EventDataTotal += new Listes.PEventDataTotal(this.browse2_EventDataTotal);
            this.browse2.ApresConstructionListe += new Listes.EventBrowse(this.browse2_ApresConstructionListe);
            // 
            // browseColumnHeader13
            // 
            this.browseColumnHeader13.ChampSQL = "mag.code_magasin";
            this.browseColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader13.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader13.IconPackImg = null;
            this.browseColumnHeader13.ImageIndex = 0;
            this.browseColumnHeader13.ListView = this.browse2;
            this.browseColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader13.Text = "Magasin";
            this.browseColumnHeader13.Width = 120;
            // 
            // bStock
            // 
            this.bStock.AutoTotal = true;
            this.bStock.ChampSQL = "SUM(art.stock)";
            this.bStock.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.ColForeColor = System.Drawing.Color.Black;
            this.bStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStock.FormatChamp = Listes.ColumnCasing.Entier;
            this.bStock.IconPackImg = null;
            this.bStock.ListView = this.browse2;
            this.bStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStock.Text = "Stock";
            this.bStock.Width = 60;
            // 
            // bPerf
            // 
            this.bPerf.ChampSQL = "SDIV(SUM(art.qvt),SUM(art.std+art.qlv+art.qrc-art.qrd))";
            this.bPerf.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPerf.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPerf.ColForeColor = System.Drawing.Color.Black;
            this.bPerf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPerf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPerf.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.bPerf.IconPackImg = null;
            this.bPerf.InfoToolTip = "Quantité vendue / (quantité en stock + quantité vendue)";
            this.bPerf.ListView = this.browse2;
            this.bPerf.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPerf.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPerf.Text = "Performances";
            this.bPerf.Width = 60;
            // 
            // bMulti
            // 
            this.bMulti.ChampSQL = "SDIV(MIN(p.pv),MIN(art.pa))";
            this.bMulti.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMulti.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.ColForeColor = System.Drawing.Color.Black;
            this.bMulti.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMulti.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bMulti.IconPackImg = null;
            this.bMulti.ListView = this.browse2;
            this.bMulti.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMulti.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMulti.Text = "Multiplicateur";
            this.bMulti.Width = 45;
            // 
            // bCoefPerf
            // 
            this.bCoefPerf.ChampSQL = "SDIV(COALESCE(SUM(art.canet), 0), COALESCE(SUM(art.paht), 0))";
            this.bCoefPerf.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bCoefPerf.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCoefPerf.ColForeColor = System.Drawing.Color.Black;
            this.bCoefPerf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCoefPerf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCoefPerf.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bCoefPerf.IconPackImg = null;
            this.bCoefPerf.InfoToolTip = "CA Net TTC / PA HT";
            this.bCoefPerf.ListView = this.browse2;
            this.bCoefPerf.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCoefPerf.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCoefPerf.Text = "Coefficient de sortie";
            this.bCoefPerf.Width = 60;
            // 
            // bSolde
            // 
            this.bSolde.ChampSQL = "COALESCE(SUM(art.canet), 0), COALESCE(SUM(art.catheo), 0)";
            this.bSolde.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bSolde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.ColForeColor = System.Drawing.Color.Black;
            this.bSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSolde.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bSolde.IconPackImg = null;
            this.bSolde.InfoToolTip = "Ce pourcentage tient compte des soldes, des promos et de remise caisse";
            this.bSolde.ListView = this.browse2;
            this.bSolde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bSolde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bSolde.Text = "Pourcentage de soldes";
            this.bSolde.Width = 60;
            // 
            // browseColumnHeader15
            // 
            this.browseColumnHeader15.AutoTotal = true;
            this.browseColumnHeader15.ChampSQL = "SUM(art.cde)";
            this.browseColumnHeader15.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader15.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader15.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader15.IconPackImg = null;
            this.browseColumnHeader15.ListView = this.browse2;
            this.browseColumnHeader15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader15.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader15.Text = "Commandes";
            this.browseColumnHeader15.Width = 50;
            // 
            // browseColumnHeader16
            // 
            this.browseColumnHeader16.AutoTotal = true;
            this.browseColumnHeader16.ChampSQL = "SUM(art.std)";
            this.browseColumnHeader16.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader16.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader16.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader16.IconPackImg = null;
            this.browseColumnHeader16.ListView = this.browse2;
            this.browseColumnHeader16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader16.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader16.Text = "Stocks débuts";
            this.browseColumnHeader16.Width = 50;
            // 
            // browseColumnHeader17
            // 
            this.browseColumnHeader17.AutoTotal = true;
            this.browseColumnHeader17.ChampSQL = "SUM(art.qlv)";
            this.browseColumnHeader17.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader17.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader17.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader17.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader17.IconPackImg = null;
            this.browseColumnHeader17.ListView = this.browse2;
            this.browseColumnHeader17.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader17.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader17.Text = "Réceptions";
            this.browseColumnHeader17.Width = 50;
            // 
            // bVte
            // 
            this.bVte.AutoTotal = true;
            this.bVte.ChampSQL = "SUM(art.qvt)";
            this.bVte.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bVte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bVte.ColForeColor = System.Drawing.Color.Black;
            this.bVte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bVte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bVte.FormatChamp = Listes.ColumnCasing.Entier;
            this.bVte.IconPackImg = null;
            this.bVte.ListView = this.browse2;
            this.bVte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bVte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bVte.Text = "Ventes";
            this.bVte.Width = 50;
            // 
            // browseColumnHeader19
            // 
            this.browseColumnHeader19.AutoTotal = true;
            this.browseColumnHeader19.ChampSQL = "SUM(art.qvs)";
            this.browseColumnHeader19.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader19.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader19.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader19.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader19.IconPackImg = null;
            this.browseColumnHeader19.ListView = this.browse2;
            this.browseColumnHeader19.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader19.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader19.Text = "Ventes soldées";
            this.browseColumnHeader19.Width = 50;
            // 
            // browseColumnHeader20
            // 
            this.browseColumnHeader20.ChampSQL = "SUM(art.qrc)";
            this.browseColumnHeader20.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader20.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader20.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader20.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader20.IconPackImg = null;
            this.browseColumnHeader20.InfoToolTip = "Quantité créditée par les transferts dans le magasin";
            this.browseColumnHeader20.ListView = this.browse2;
            this.browseColumnHeader20.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader20.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader20.Text = "Tra +";
            this.browseColumnHeader20.Width = 50;
            // 
            // browseColumnHeader21
            // 
            this.browseColumnHeader21.ChampSQL = "SUM(art.qrd)";
            this.browseColumnHeader21.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader21.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader21.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader21.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader21.IconPackImg = null;
            this.browseColumnHeader21.InfoToolTip = "Quantité débitée par les transferts dans le magasin";
            this.browseColumnHeader21.ListView = this.browse2;
            this.browseColumnHeader21.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader21.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader21.Text = "Tra -";
            this.browseColumnHeader21.Width = 50;
            // 
            // browseColumnHeader22
            // 
            this.browseColumnHeader22.ChampSQL = "MAX(art.Derniere_Date_Vte)";
            this.browseColumnHeader22.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader22.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader22.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader22.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader22.IconPackImg = null;
            this.browseColumnHeader22.ListView = this.browse2;
            this.browseColumnHeader22.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader22.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader22.Text = "Dernière date de vente";
            this.browseColumnHeader22.Width = 79;
            // 
            // browseColumnHeader23
            // 
            this.browseColumnHeader23.AutoTotal = true;
            this.browseColumnHeader23.ChampSQL = "SUM(art.qsm)";
            this.browseColumnHeader23.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader23.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader23.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader23.FormatChamp = Listes.ColumnCasing.Entier;
            this.browseColumnHeader23.IconPackImg = null;
            this.browseColumnHeader23.ListView = this.browse2;
            this.browseColumnHeader23.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader23.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader23.Text = "Stock d\'alerte";
            this.browseColumnHeader23.Width = 50;
            // 
            // browseColumnHeader24
            // 
            this.browseColumnHeader24.ChampSQL = "MIN(art.pa)";
            this.browseColumnHeader24.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader24.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader24.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader24.FormatChamp = Listes.ColumnCasing.Prix;
            this.browseColumnHeader24.IconPackImg = null;
            this.browseColumnHeader24.InfoToolTip = "Plus petit prix d\'achat d\'une taille";
            this.browseColumnHeader24.ListView = this.browse2;
            this.browseColumnHeader24.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader24.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader24.Text = "P.A.HT";
            this.browseColumnHeader24.Width = 50;
            // 
            // browseColumnHeader25
            // 
            this.browseColumnHeader25.ChampSQL = "MIN(p.pv)";
            this.browseColumnHeader25.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader25.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader25.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader25.FormatChamp = Listes.ColumnCasing.Prix;
            this.browseColumnHeader25.IconPackImg = null;
            this.browseColumnHeader25.InfoToolTip = "Plus petit prix de vente d\'une taille";
            this.browseColumnHeader25.ListView = this.browse2;
            this.browseColumnHeader25.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader25.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader25.Text = "P.V.TTC";
            this.browseColumnHeader25.Width = 50;
            // 
            // browseColumnHeader26
            // 
            this.browseColumnHeader26.AutoTotal = true;
            this.browseColumnHeader26.ChampSQL = "SUM((art.std+art.qlv+art.qrc-art.qrd-art.qvt)*art.pa)";
            this.browseColumnHeader26.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.browseColumnHeader26.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader26.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader26.FormatChamp = Listes.ColumnCasing.Prix;
            this.browseColumnHeader26.IconPackImg = null;
            this.browseColumnHeader26.ListView = this.browse2;
            this.browseColumnHeader26.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader26.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader26.Text = "P.A.HT du stock";
            this.browseColumnHeader26.Width = 60;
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
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.Color.RoyalBlue;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.EcritureStyleDefaut = false;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.Color.IndianRed;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.Color.IndianRed;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButton1.ImageFromIconPack = "Fermer";
            this.vButton1.Location = new System.Drawing.Point(676, 196);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 1;
            this.vButton1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButton1, "");
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // GeneralMagasin
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.browse2);
            this.FormHeight = 300;
            this.FormMinimumSize = new System.Drawing.Size(318, 300);
            this.FormSize = new System.Drawing.Size(318, 300);
            this.FormWidth = 318;
            this.Name = "GeneralMagasin";
            this.NomDeSauveGarde = "";
            this.Size = new System.Drawing.Size(751, 219);
            this.Titre = "Général";
            this.vToolTip.SetToolTip(this, "");
            this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.GeneralMagasin_EventFlotant);
            this.Resize += new System.EventHandler(this.GeneralMagasin_Resize);
            this.EvLoadConteneur += new System.EventHandler(this.GeneralMagasin_Load);
            this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.GeneralMagasin_EventEncrage);
            this.ResumeLayout(false);

		}
		#endregion

		private void vButton1_Click(object sender, System.EventArgs e)
		{
			// The button is only visible while floating, so this closes the floating window that
			// holds the tab.
			this.CloseFlotante ();
		}

		private void browse2_EventDataTotal(object sender, Listes.EventDataTotalArgs e)
		{
			e.LigneTotal.data[0].Text = LoadResources.LoadPack.Translate("Total");
			// The first cell of the total row carries the translated label instead of a store
			// code.
			e.LigneTotal.data[0].Apparence = 5;
			// The total performance is sales / (stock + sales). For example, 30 sold with 70 in
			// stock gives 0.3. A zero denominator shows 0.
			if(e.DataTotal[this.bStock.Index] + e.DataTotal[this.bVte.Index] != 0)
			{
				e.LigneTotal.data[this.bPerf.Index].Donnee = e.DataTotal[this.bVte.Index]/ (e.DataTotal[this.bStock.Index] + e.DataTotal[this.bVte.Index]);
			}
			else 
			{
				e.LigneTotal.data[this.bPerf.Index].Donnee = 	0.0;		
			}
		}

		#endregion

		private void browse2_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			// Despite its name, this holds the highest performance seen so far, not an average. On
			// ties the first row wins, and if no row is above zero, no row is highlighted.
			double moyenneDePerformances = 0.0;
			double perfTmp = 0;
			int count = 0;
			int iMaxPerf = -1;
			// Running sums for the totals. bPrixCaisseTotal sums canet, bCoefDeductionCaisseTotal
			// sums paht and bSoldeTotalCatTheo sums catheo, matching custom data 1, 2 and 3.
			decimal bMultiTotal = 0;
			decimal bPrixCaisseTotal = 0;
			decimal bCoefDeductionCaisseTotal = 0;
			decimal bSoldeTotalCatTheo = 0;

			foreach(Listes.BListViewItem viewItem in e.Items)
			{
				// Each row's performance is computed by SQL as qvt / (std + qlv + qrc − qrd)
				// through SDIV.
				perfTmp = viewItem.data[this.bPerf.Index].Double;
				if(moyenneDePerformances < perfTmp)
				{
					moyenneDePerformances = perfTmp;
					iMaxPerf = count;
				}
				count ++;
				
				// This reads an extra select column placed after the declared columns, so it
				// depends on the order of SqlAddColSelect. The unboxing cast to long throws if
				// that value is not stored as a long.
				if ((long)viewItem.data[this.browse2.Columns.Count + 2].Donnee > 0)
				{
					viewItem.data[this.browseColumnHeader23.Index].Apparence = 4;
				}
				else
				{
					viewItem.data[this.browseColumnHeader23.Index].Apparence = 2;
				}

				bMultiTotal += viewItem.data[this.bMulti.Index].Decimal;
				// Custom data 1, 2 and 3 follow the order of SqlAddColSelect after its first item.
				// Reordering that string silently swaps these totals.
				bPrixCaisseTotal += Convert.ToDecimal(this.browse2.GetCustomData(viewItem, 1));
				bCoefDeductionCaisseTotal += Convert.ToDecimal(this.browse2.GetCustomData(viewItem, 2));
				bSoldeTotalCatTheo += Convert.ToDecimal(this.browse2.GetCustomData(viewItem, 3));
			}

			if(iMaxPerf != -1)
			{
				// Only one row gets appearance 3, the first with the strictly highest performance.
				e.Items[iMaxPerf].data[this.bPerf.Index].Apparence = 3;
			}

			// The multiplier total is an unweighted mean of the row values. For rows of 2.0 and
			// 3.0 it shows 2.5, whatever the quantities are.
			if (e.Items.Count > 0)
				this.browse2.donneeTotal.data[this.bMulti.Index].Donnee =
					bMultiTotal / e.Items.Count;
			else
				this.browse2.donneeTotal.data[this.bMulti.Index].Donnee =  0.0;

            // The coefficient total is a ratio of sums, not a mean of the row ratios. For sums of
            // 300 net and 100 purchase it shows 3.0.
            if (bCoefDeductionCaisseTotal != 0)
            {
                this.browse2.donneeTotal.data[this.bCoefPerf.Index].Donnee =
                    bPrixCaisseTotal / bCoefDeductionCaisseTotal;
            }
            else
            {
                this.browse2.donneeTotal.data[this.bCoefPerf.Index].Donnee = 0.0;
            }

			// The two sums are stored in the order PTransform reads them. For example, 80 canet
			// and 100 catheo show 20.00 %.
			this.browse2.donneeTotal.data[this.bSolde.Index].Donnee =
				new object[]{bPrixCaisseTotal, bSoldeTotalCatTheo};
		}

        /// <summary>
		/// Mise a jour de l'interface utilisateur
		/// </summary>
		public override void UpdateIU()
		{
			// In design mode the current user's theme is not read.
			if (Parametre.Params.DesignMode)
				return;

			// The base update runs first, then the three styles take the user's theme colours in
			// place of the designer's ControlText, RoyalBlue and IndianRed.
			base.UpdateIU();
			
			this.bStyle4.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurEcriture;
			this.bStyle2.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant1;
			this.bStyle3.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2;
		}

		private void GeneralMagasin_Load(object sender, System.EventArgs e)
		{
			// Purchase-price columns and the multiplier stay hidden unless the user has the
			// pricing right.
			if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(new CSTRights[]{CSTRights.PaFicheST}))
			{
				this.browseColumnHeader24.NonVisible = true;
				this.browseColumnHeader26.NonVisible = true;
				this.bMulti.NonVisible = true;
			}
		}

		private void GeneralMagasin_Resize(object sender, System.EventArgs e)
		{
			// When ModeFenetre is false, the list takes the whole area and the header and button
			// are not placed.
			if (!this.ModeFenetre)
			{
				this.browse2.SetBounds(0, 0, this.Width, this.Height);
			}
			else
			{
                System.Drawing.Point pBouton;

				this.infoModele1.SetBounds(0, 0, this.Width, this.infoModele1.Height);
                this.vButton1.Top = this.Height - this.vButton1.Height;
                this.vButton1.Left = this.Width - this.vButton1.Width;            
                // Both points come from this control, so pBouton.Y − pHaut.Y equals vButton1.Top.
                // With a height of 219, a button 23 high and a header 40 high, the list starts at
                // 44 and is 196 − 4 − 44 = 148 high.
                pBouton = this.PointToScreen(new System.Drawing.Point(0, this.vButton1.Top));
                
                System.Drawing.Point pHaut = this.PointToScreen(new System.Drawing.Point(0, 0));
                // The list fills the space between the model header and the close button, with a
                // 4-pixel gap on each side.
                this.browse2.SetBounds(0, 4 + this.infoModele1.Height, this.Width, (pBouton.Y - pHaut.Y) - 4 - (4 + this.infoModele1.Height));
            }
		}

        /// <summary>
        /// When docked, the model header and close button are hidden; they come back when the tab
        /// floats.
        /// </summary>
        private void GeneralMagasin_EventEncrage(object sender, System.EventArgs e)
        {            
            this.infoModele1.Visible = false;
            this.vButton1.Visible = false;
        }

		private void GeneralMagasin_EventFlotant(object sender, System.EventArgs e)
		{
			// These are the two controls the floating branch of GeneralMagasin_Resize positions.
			this.vButton1.Visible = true;
            this.infoModele1.Visible = true;
		}
	}
}
