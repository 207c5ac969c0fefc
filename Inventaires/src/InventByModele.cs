/*
 * Shows, for the model selected in a Browse of an FSMere form, a tree of open inventories with
 * stock quantities, values and average markdown, spread over one column per size of the model's
 * size grid. ContextControlChanged and the store selector set the model and store keys, then ask
 * the list to regenerate; the list's ThreadStart delegate is _UpdateData. _UpdateData starts two
 * queries asynchronously. readData_DatasReady builds the size columns from query 0 into a shared
 * dictionary, then fills the rows from query 1 through that dictionary. Store availability comes
 * from a static FSMere event, attached in the constructor and detached when the host form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor.FormFlottante;
using Listes;
using MelnoBex.Templates;
using RepGestionSQL;
using LienSGBDM;
using DesignProgress;
using Parametre;
using JaldaNex;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using TemplateObjet;
using RepGestionBase;
using RenraLix;
using LanveTo;
using SaisieCodeBarres;
using ExtractionWindow;
using FicheStock;
using Browse;
using RepCommon;
using MReportDesigner;
using ManagedReports;
using RepClient;
using Filters;

namespace Inventaires
{
/// <summary>
/// Dockable tab panel: vPanel1, holding the model summary, and the close button are only shown
/// while floating, as set by the EventFlotant and EventEncrage handlers.
/// </summary>
public 	class InventByModele : TabForm
	{
		/// <summary>
		/// Model summary control created in the constructor rather than by the designer, and docked
		/// at the top of vPanel1.
		/// </summary>
		public IModele infoModele1;
		private System.ComponentModel.IContainer components;
		private MelnoBex.VPanel vPanel1;
		private MelnoBex.VPanel vPanel2;
		private MelnoBex.Templates.VButtonTemplate vButton1;
		internal RenraLix.AvMagasin avMagasin1;
		private Listes.BStyle bStyle1;
		private Listes.BStyle bStyle2;
		private Listes.ListeAvecBouton listeAvecBouton1;
		/// <summary>
		/// Model key used in both queries; an empty Browse reference is stored as "0".
		/// </summary>
		private string _noCritmod = "";
		/// <summary>
		/// Store filter; empty means all stores, which is the case whenever avMagasin1 is checked.
		/// </summary>
		private string _noMag = "";
		/// <summary>
		/// Last store/model key the list was regenerated for, e.g. "3/125", or "/125" for all
		/// stores; lets ContextControlChanged skip a reload.
		/// </summary>
		private string _cacheRef = "";
		public InventByModele()
		{
			InitializeComponent();
			infoModele1 = new IModele();
			// Hidden until the panel floats; the height leaves 4 pixels beyond the summary
			// control.
			vPanel1.Visible = false;
			vPanel1.Controls.Add(infoModele1);
			vPanel1.Height = infoModele1.Height + 4;
			infoModele1.Dock = System.Windows.Forms.DockStyle.Top;
			listeAvecBouton1.ThreadStart = new Listes.ListeAvecBouton.ListDelegateOrder(_UpdateData);
			// Skipped in the designer; the direct call applies the current store list once so the
			// selector starts in sync.
			if (!Parametre.Params.DesignMode)
			{
				FicheStock.FSMere.EvModificationDesMagasins += FSMere_EvModificationDesMagasins;
				FSMere_EvModificationDesMagasins(this, new FicheStock.FSMere.EventArgsListMagasin(FicheStock.FSMere.ListMagasin));
			}
		}

		private void FSMere_EvModificationDesMagasins(object sender, FicheStock.FSMere.EventArgsListMagasin e)
		{
			// A store is active in the selector only if its number is in the event's list; others
			// are deactivated, not removed.
			foreach (InfosReaders.InfosMagasin m in avMagasin1.MagasinsDispo) avMagasin1.SetActivity(m, e.ListMagasin.Contains(m.NoMagasin));
		}

		private void Transfert_Load(object sender, EventArgs e)
		{
			// Parent must already be set when EvLoadConteneur fires; hooks are added only inside
			// an FSMere.
			Form parent = Parent.FindForm();
			if (parent is FSMere)
			{
				(parent as FSMere).CurrentMagasin.DataChanged += CurrentMagasin_DataChanged;
				avMagasin1.DataChanged += avMagasin1_DataChanged;
				parent.FormClosed += Form_FormClosed;
			}
		}

		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A static event keeps a reference to this panel and would keep calling it after the
			// form is gone, so the handler is detached here.
			if (Parametre.Params.DesignMode == false)
			{
				FicheStock.FSMere.EvModificationDesMagasins -= FSMere_EvModificationDesMagasins;
			}
		}

		private void CurrentMagasin_DataChanged(object sender, EventArgs e)
		{
			// Copies the host form's store choice and all-stores flag into this panel's selector;
			// sender is cast to AvMagasin.
			avMagasin1.SelectedMagasin = (sender as RenraLix.AvMagasin).SelectedMagasin;
			avMagasin1.Checked = (sender as RenraLix.AvMagasin).Checked;
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Acts only when a Browse inside an FSMere becomes visible; every call still reaches
			// the base class.
			if (IsVisible && ContextControl is Browse.Browse)
			{
				Form browseform = ContextControl.FindForm();
				if (browseform is FicheStock.FSMere)
				{
					FSMere fsmere = browseform as FSMere;
					Browse.Browse browse = ContextControl as Browse.Browse;
					infoModele1.BrowseRef = ContextControl as Browse.Browse;
					infoModele1.ModifInfo(fsmere.InfoCurrentModele);
					listeAvecBouton1.Text = infoModele1.NomDuModele();
					// An empty reference becomes "0", so the key placed in the SQL is never empty.
					string NewValue = browse.ChampDeReference.ToString();
					if (NewValue == "")
					{
						NewValue = "0";
					}
					_noCritmod = NewValue;
					_noMag = "";
					if (avMagasin1.Checked == false)
					{
						_noMag = avMagasin1.Choix;
					}
					// Reloads only when the store/model pair differs from the last one, e.g.
					// "/125" to "/126"; the summary and title above are refreshed regardless.
					if (_noMag + "/" + _noCritmod != _cacheRef)
					{
						_cacheRef = _noMag + "/" + _noCritmod;
						listeAvecBouton1.GeneListe();
					}
				}
			}
			base.ContextControlChanged(ContextControl, IsVisible);
		}

		private void vButton1_Click(object sender, EventArgs e)
		{
			CloseFlotante();
		}

		private void Transfert_EventEncrage(object sender, EventArgs e)
		{
			vPanel1.Visible = false;
			vButton1.Visible = false;
		}

		private void Transfert_EventFlotant(object sender, EventArgs e)
		{
			vPanel1.Visible = true;
			vButton1.Visible = true;
		}

		private void avMagasin1_DataChanged(object sender, EventArgs e)
		{
			if (IsVisible)
			{
				// Rebuilds while visible but leaves _cacheRef unchanged, so the next context
				// change compares against the key from before this store change.
				_noMag = "";
				if (avMagasin1.Checked == false)
				{
					_noMag = avMagasin1.Choix;
				}
				listeAvecBouton1.GeneListe();
			}
		}

		/// <summary>
		/// Rows under each inventory: the numeric value indexes targetIndex, declaration order is
		/// row order, and Description gives the row label.
		/// </summary>
		private enum ListViewLinesType : int
		{
			[Description("Quantité en stock")]
			StockOrdi = 0,
			[Description("Quantité inventoriée")]
			StockManuel = 1,
			[Description("Différence")]
			StockDiff = 2,
			[Description("Valeur du stock")]
			ValeurOrdi = 3,
			[Description("Valeur inventoriée")]
			ValeurManuel = 4,
			[Description("Différence")]
			ValeurDiff = 5,
			[Description("Décôte moyenne")]
			Decote = 6
		}

		/// <summary>
		/// Doubles single quotes for quoted SQL literals, e.g. O'Neil becomes O''Neil; null stays
		/// null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void _UpdateData(ref BListViewItem SelectedItem, BListViewItemCollection ItemsList)
		{
			// Sums real (qsr) and inventoried (qsi) quantities and their values at pamp, and
			// averages decote, per size order and inventory, for this model and open inventories
			// only.
			string sqlRequest = string.Format("SELECT lt.ordre, i.no_invent, i.libelle, mon.symbole, SUM(ia.qsr), SUM(ia.qsi), SUM(ia.qsr * ia.pamp), SUM(ia.qsi * ia.pamp), AVG(ia.decote) FROM invarticle AS ia LEFT JOIN invent AS i ON (i.no_invent = ia.no_invent) LEFT JOIN article AS art ON (art.no_article = ia.no_article) LEFT JOIN libtaille AS lt ON (lt.no_libtaille = art.no_libtaille) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = i.no_monnaies) WHERE art.no_critmod = '{0}' AND i.state = '{1}'", EscapeSql(_noCritmod), Convert.ToInt32(InventaireStates.Open));
			if (_noMag != "")
			{
				sqlRequest += string.Format("AND art.no_magasin = '{0}' ", EscapeSql(_noMag));
			}
			// Query 0 lists the model's size grid and drives the columns; query 1 is ordered by
			// inventory so each inventory's rows arrive together.
			SQLReader sqlreaders = new SQLReader(new SQLQuery[] { new SQLQuery(0, string.Format("SELECT DISTINCT lt.ordre, lt.libelle FROM libtaille AS lt LEFT JOIN modele AS m ON (m.No_Grille_Taille = lt.No_Grille_Taille) LEFT JOIN critmod AS c ON (c.no_modele = m.no_modele) WHERE c.no_critmod = '{0}' ORDER BY lt.ordre", EscapeSql(_noCritmod))), new SQLQuery(1, sqlRequest + "GROUP BY lt.ordre, i.no_invent, i.libelle, mon.symbole ORDER BY i.no_invent") });
			sqlreaders.DatasReady += readData_DatasReady;
			// Context data carries the target collection and an empty size-order-to-column map
			// shared by both result callbacks.
			sqlreaders.BeginExecute(FindForm(), new object[] { ItemsList, new Dictionary<int, int>() });
		}

		private void readData_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			BListViewItemCollection targetCollection = (BListViewItemCollection)(((object[])Reader.ContextData))[0];
			Dictionary<int, int> indexColumnHeaderInvent = (Dictionary<int, int>)(((object[])Reader.ContextData))[1];
			// Size result: resets the columns, putting the tree and row labels in column 0, then
			// records each size order's column position.
			if (SqlDataResult.Query.UID == 0)
			{
				listeAvecBouton1.Columns.Clear();
				BColumnHeader libItemHeader = new BColumnHeader();
				libItemHeader.Width = 200;
				libItemHeader.Text = LoadResources.LoadPack.Translate("Inventaire / Informations");
				libItemHeader.ColAlign = ContentAlignment.MiddleLeft;
				listeAvecBouton1.Columns.Add(libItemHeader);
				listeAvecBouton1.TreeColumn = libItemHeader;
				System.Data.IDataReader ireader = (System.Data.IDataReader)SqlDataResult.DataReader;
				while (ireader.Read())
				{
					Reader.CancelCheck();
					// This is lt.ordre, the size order, used as the map key.
					int idInvent = ireader.GetInt32(0);
					BColumnHeader bcol = new BColumnHeader();
					bcol.Width = 40;
					bcol.Text = ireader.GetString(1).ToUpper();
					bcol.ColAlign = ContentAlignment.MiddleRight;
					int posHeaderColumn = listeAvecBouton1.Columns.Add(bcol);
					// Example: sizes with orders 1, 2 and 3 land in columns 1, 2 and 3 after the
					// label column.
					indexColumnHeaderInvent.Add(idInvent, posHeaderColumn);
				}
			}
			else
			{
				// Row index of each line type under the current inventory, indexed by
				// ListViewLinesType value and rewritten when a new inventory starts.
				int[] targetIndex = new int[7];
				BListViewItem parentItem = null;
				string curModele = "";
				System.Data.IDataReader ireader = (System.Data.IDataReader)SqlDataResult.DataReader;
				// Value rows and cells are produced only when the user holds the PaFicheST right.
				bool rightsV = LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(new CSTRights[] { CSTRights.PaFicheST });
				while (ireader.Read())
				{
					Reader.CancelCheck();
					if (listeAvecBouton1.Sortie)
					{
						return;
					}
					int idInvent = ireader.GetInt32(0);
					// Needs the size result to have been handled first; an order missing from the
					// map throws here.
					int posHeaderColumn = indexColumnHeaderInvent[idInvent];
					// Column 1 is i.no_invent; a change starts a new branch, which relies on the
					// ORDER BY no_invent.
					string libModele = ireader.GetString(1);
					if (libModele != curModele)
					{
						BListViewItem treeItemModele = new BListViewItem(listeAvecBouton1.Columns.Count);
						treeItemModele.data[0].donnee = FormatString.Style(ireader.GetString(2));
						targetCollection.AddTree(treeItemModele, null);
						parentItem = treeItemModele;
						curModele = libModele;
						foreach (ListViewLinesType itttt in Enum.GetValues(typeof(ListViewLinesType)))
						{
							// Skipped value rows keep an earlier targetIndex slot, which is only
							// read when rightsV is true.
							if ((itttt == ListViewLinesType.ValeurDiff || itttt == ListViewLinesType.ValeurManuel || itttt == ListViewLinesType.ValeurOrdi) && !rightsV)
							{
								continue;
							}
							BListViewItem treeItem = new BListViewItem(listeAvecBouton1.Columns.Count);
							treeItem.data[0].donnee = TemplateObjet.EnumDescription.ReturnDescription(itttt);
							targetIndex[Convert.ToInt32(itttt)] = targetCollection.AddTree(treeItem, parentItem);
						}
					}
					string devise = ireader.GetString(3);
					int qsr = ireader.GetInt32(4);
					int qsi = ireader.GetInt32(5);
					decimal vsr = ireader.GetDecimal(6);
					decimal vsi = ireader.GetDecimal(7);
					decimal decote = ireader.GetDecimal(8);
					// Zero values leave cells blank: qsr 10 and qsi 7 show 10, 7 and 3, while qsr
					// 5 and qsi 5 show no difference.
					if (qsr != 0)
					{
						targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.StockOrdi)]].data[posHeaderColumn].donnee = qsr.ToString();
					}
					if (qsi != 0)
					{
						targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.StockManuel)]].data[posHeaderColumn].donnee = qsi.ToString();
					}
					if (qsr - qsi != 0)
					{
						ref BListViewModule argdata = ref targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.StockDiff)]].data[posHeaderColumn];
						argdata.donnee = (qsr - qsi).ToString();
					}
					if (rightsV)
					{
						if (vsr != 0)
						{
							ref BListViewModule argdata = ref targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.ValeurOrdi)]].data[posHeaderColumn];
							// Formatted as a price using the currency symbol from column 3.
							argdata.donnee = ProcedureFormatage.PPrix(Parametre.CurrentUser.Params, new object[] { vsr, devise });
						}
						if (vsi != 0)
						{
							ref BListViewModule argdata = ref targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.ValeurManuel)]].data[posHeaderColumn];
							argdata.donnee = ProcedureFormatage.PPrix(Parametre.CurrentUser.Params, new object[] { vsi, devise });
						}
						if (vsr - vsi != 0)
						{
							ref BListViewModule argdata = ref targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.ValeurDiff)]].data[posHeaderColumn];
							argdata.donnee = ProcedureFormatage.PPrix(Parametre.CurrentUser.Params, new object[] { vsr - vsi, devise });
						}
					}
					if (decote != 0)
					{
						// p2 shows the fraction as a percentage with two decimals, e.g. 0.125
						// gives 12.50 with the culture's percent sign.
						targetCollection[targetIndex[Convert.ToInt32(ListViewLinesType.Decote)]].data[posHeaderColumn].donnee = string.Format("{0:p2}", decote);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// vPanel2 fills the panel with the list above the store selector and close button; the
		/// floating, docking and load events are wired at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.vPanel1 = new MelnoBex.VPanel();
			this.vPanel2 = new MelnoBex.VPanel();
			this.listeAvecBouton1 = new Listes.ListeAvecBouton();
			this.vButton1 = new MelnoBex.Templates.VButtonTemplate();
			this.avMagasin1 = new RenraLix.AvMagasin();
			this.bStyle2 = new Listes.BStyle();
			this.bStyle1 = new Listes.BStyle();
			this.vPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// vPanel1
			// 
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.vPanel1.Location = new System.Drawing.Point(0, 0);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(932, 25);
			this.vPanel1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vPanel1, "");
			// 
			// vPanel2
			// 
			this.vPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel2.Controls.Add(this.listeAvecBouton1);
			this.vPanel2.Controls.Add(this.vButton1);
			this.vPanel2.Controls.Add(this.avMagasin1);
			this.vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vPanel2.Location = new System.Drawing.Point(0, 25);
			this.vPanel2.Name = "vPanel2";
			this.vPanel2.Size = new System.Drawing.Size(932, 288);
			this.vPanel2.TabIndex = 2;
			this.vToolTip.SetToolTip(this.vPanel2, "");
			// 
			// listeAvecBouton1
			// 
			this.listeAvecBouton1.ActiveLecture = false;
			this.listeAvecBouton1.AllowDrop = true;
			this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.listeAvecBouton1.BCreer = null;
			this.listeAvecBouton1.BModifier = null;
			this.listeAvecBouton1.BSelect = null;
			this.listeAvecBouton1.BSupprimer = null;
			this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
			this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
			this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
			this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.EnteteTreeView = true;
			this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.HeaderCliquable = false;
			this.listeAvecBouton1.Location = new System.Drawing.Point(0, 0);
			this.listeAvecBouton1.Name = "listeAvecBouton1";
			this.listeAvecBouton1.SelectNiveauTree = 0;
			this.listeAvecBouton1.Size = new System.Drawing.Size(932, 261);
			this.listeAvecBouton1.TabIndex = 4;
			this.listeAvecBouton1.TailleHeader = 6;
			this.listeAvecBouton1.Tailleligne = 4;
			this.listeAvecBouton1.TailleSupHeader = 6;
			this.listeAvecBouton1.Text = "listeAvecBouton1";
			this.vToolTip.SetToolTip(this.listeAvecBouton1, "");
			this.listeAvecBouton1.TreeColumn = null;
			this.listeAvecBouton1.TypeFormSaisie = "";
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
			this.vButton1.Location = new System.Drawing.Point(857, 264);
			this.vButton1.MultiLineLabel = true;
			this.vButton1.Name = "vButton1";
			this.vButton1.Size = new System.Drawing.Size(75, 23);
			this.vButton1.TabIndex = 3;
			this.vButton1.Text = "&Fermer";
			this.vToolTip.SetToolTip(this.vButton1, "Ferme la fenêtre");
			this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
			// 
			// avMagasin1
			// 
			this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasin1.Checked = true;
			this.avMagasin1.Location = new System.Drawing.Point(0, 267);
			this.avMagasin1.Name = "avMagasin1";
			this.avMagasin1.Size = new System.Drawing.Size(347, 21);
			this.avMagasin1.TabIndex = 1;
			this.avMagasin1.TMagasin = default(RenraLix.AvMagasin.TypeAvMagasin);
			this.vToolTip.SetToolTip(this.avMagasin1, "");
			// 
			// bStyle2
			// 
			this.bStyle2.BackColor = System.Drawing.Color.White;
			this.bStyle2.CadreColor = System.Drawing.Color.Black;
			this.bStyle2.EcritureStyleDefaut = false;
			this.bStyle2.FixFont = true;
			this.bStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.bStyle2.IconPackImg = null;
			this.bStyle2.IconSize = 32;
			this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// bStyle1
			// 
			this.bStyle1.BackColor = System.Drawing.Color.White;
			this.bStyle1.Bordure = System.Windows.Forms.AnchorStyles.Top;
			this.bStyle1.CadreColor = System.Drawing.SystemColors.ControlDarkDark;
			this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyle1.IconPackImg = null;
			this.bStyle1.IconSize = 32;
			this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// InventByModele
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(200, 200);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vPanel2);
			this.Controls.Add(this.vPanel1);
			this.FormHeight = 300;
			this.FormMinimumSize = new System.Drawing.Size(624, 300);
			this.FormSize = new System.Drawing.Size(624, 300);
			this.FormWidth = 624;
			this.Name = "InventByModele";
			this.Size = new System.Drawing.Size(932, 313);
			this.Titre = "Inventaires";
			this.vToolTip.SetToolTip(this, "");
			this.EventEncrage += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventEncrage);
			this.EvLoadConteneur += new System.EventHandler(this.Transfert_Load);
			this.EventFlotant += new ObnoTor.FormFlottante.TabForm.EventMoveEncrage(this.Transfert_EventFlotant);
			this.vPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
