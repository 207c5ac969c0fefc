/*
 * A WinForms user control that lists critmod rows joined to their modele in a Browse grid. The
 * user can narrow the list with a filter button, find a row by barcode, or step through rows with
 * Previous/Next or Alt+P/Alt+S. Each change of row goes through Choix, which may ask about unsaved
 * data, raises a vetoable EvAvantSelectModele and then raises EvNewSelectModele. CalculWhere
 * builds the list's WHERE clause from SQLAddWhere and the filter, and it is recomputed before each
 * load unless SetSelectionByNoCritmod has locked the control on one number.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using TelleLio.Lieur;
using Browse;
using Filters;
using static Filters.Extractor.Filters;
using Filters.Dynamique;
using LectureCodeBarres;
using static LectureCodeBarres.QueVeuxTu;
using Listes;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using RepCommon;
using static RepCommon.ProcedureFormatage;
using ExtractionWindow;
using MelnoBex;
using System;
using System.ComponentModel;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;

namespace SelectionUniversel
{
	public class AvListeRecherCriteres : VUserControl
	{
		/// <summary>
		/// Receives the XML text of a sales criterion taken from the dynamic filter data.
		/// </summary>
		public delegate void EventDynamicFilterOnVentes(string xmlFilter);

		/// <summary>
		/// Set only by SetSelectionByNoCritmod. While it is true, list reloads keep the
		/// single-number WHERE clause instead of the filter.
		/// </summary>
		private bool _ForceSurUnNo;

		/// <summary>
		/// SelectedFilter and SetFilterComponent raise and lower this counter in try/finally pairs.
		/// It therefore returns to its previous value even when a step throws.
		/// </summary>
		private int _ControlFilter;

		/// <summary>
		/// Built in the constructor around vListeSelect and exposed to derived classes.
		/// </summary>
		protected GenericLieurFiche _GenericLieurFiche;

		/// <summary>
		/// While set, each row change asks the user to confirm first. It is cleared whenever a
		/// change is accepted through Choix, OnPrecedent or OnSuivant.
		/// </summary>
		private bool _bHasBeenAModification;

		private System.ComponentModel.IContainer components;

		private VTooltip vTooltip1;

		private BrowseColumnHeader b1CodeModele;

		private BrowseColumnHeader b1Marque;

		private BrowseColumnHeader b1Rfs;

		private BrowseColumnHeader b1Cat1;

		private BrowseColumnHeader b1Cat2;

		private BrowseColumnHeader b1Cat3;

		private BrowseColumnHeader b1Cat4;

		private BrowseColumnHeader b1LibelleModele;

		private ControlCode controlCodeBarres;

		private VLabel vLabelCodeBarres;

		private VLabel vLabel1;

		private FiltreBouton filtreBouton1;

		private VButton vPrecedent;

		private VButton vSuivant;

		protected BrowseColumnHeader b1Niv1;

		protected BrowseColumnHeader b1Niv2;

		protected BrowseColumnHeader b1Niv3;

		protected BrowseColumnHeader b1Niv4;

		protected BrowseColumnHeader b1Saison;

		protected BrowseColumnHeader b1Collection;

		protected BrowseColumnHeader b1LibelleCritere;

		protected Browse.Browse vListeSelect;

		private FrontEndFilterComponent frontEndFilterComponent1;

		private ImageList imageList1;

		/// <summary>
		/// The eight styles are added to StyleCase in field order, and each one points at the image
		/// with the same index in imageList1.
		/// </summary>
		private BStyle bSNormal;

		private BStyle bSlot;

		private BStyle bSService;

		private BStyle bSRouge;

		private BStyle bSVert;

		private BStyle bSJaune;

		private BStyle bSBleu;

		private BStyle bSVide;

		/// <summary>
		/// These are the reader ordinals of flag, artstock, artcde and artalert, in that order.
		/// They stay at -1 until the first row is read.
		/// </summary>
		private int _Pos1 = -1;

		private int _Pos2 = -1;

		private int _Pos3 = -1;

		private int _Pos4 = -1;

		/// <summary>
		/// Holds the reference value of the selected row as text, which is c.no_critmod per
		/// SqlChampDeReference. It is empty when there is no valid selection.
		/// </summary>
		private string _Choix = "";

		/// <summary>
		/// A fixed condition that CalculWhere puts before the user filter. When it is empty, the
		/// filter is used alone.
		/// </summary>
		private string _SQLAddWhere = "";

		/// <summary>
		/// The table schema given to the barcode control, which searches its "code" field.
		/// </summary>
		private FileSchema fileCode;

		/// <summary>
		/// Icon-only columns. Their SQL outputs an empty display value plus a computed alias that
		/// IconTypeModele reads.
		/// </summary>
		protected BrowseColumnHeader bTagSTM;

		protected BrowseColumnHeader bTagStock;

		protected BrowseColumnHeader bTagCde;

		/// <summary>
		/// Setting it to true makes the next row change ask for confirmation.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBeenAModification
		{
			get
			{
				return this._bHasBeenAModification;
			}
			set
			{
				this._bHasBeenAModification = value;
			}
		}

		/// <summary>
		/// Returns the filter button's component, which is frontEndFilterComponent1 as wired in
		/// InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public FilterComponent FilterComponent
		{
			get
			{
				return this.filtreBouton1.FilterComponent;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VContextMenu MBrowse
		{
			get
			{
				return this.vListeSelect.MBrowse;
			}
		}

		/// <summary>
		/// A pass-through to the list. SetSelectionByNoCritmod forces it to false.
		/// </summary>
		[Category("AvListeRecherCriteres"), DefaultValue(true), Browsable(true), Description("Active ou désactive la lecture automatique du browse")]
		public bool ActiveLecture
		{
			get
			{
				return this.vListeSelect.ActiveLecture;
			}
			set
			{
				this.vListeSelect.ActiveLecture = value;
			}
		}

		/// <summary>
		/// Setting it does not reload the list. The new value is used at the next CalculWhere, from
		/// SelectedFilter, SetFilterComponent or a list load.
		/// </summary>
		[Category("AvListeRecherCriteres"), DefaultValue(""), Browsable(true), Description("Filtre supplémentaire sur la liste")]
		public string SQLAddWhere
		{
			get
			{
				return this._SQLAddWhere;
			}
			set
			{
				this._SQLAddWhere = value;
			}
		}

		/// <summary>
		/// Setting it runs the full change protocol: the unsaved-data prompt, the vetoable
		/// EvAvantSelectModele, storing the value and then EvNewSelectModele.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Choix
		{
			get
			{
				return this._Choix;
			}
			set
			{
				// Assigning the same value does nothing: no prompt and no events.
				if (this._Choix != value)
				{
					// Declining the unsaved-data prompt leaves _Choix unchanged. The list's own
					// selection is not put back on this path.
					if (this._bHasBeenAModification && this._DisplayMessage() == DialogResult.No)
					{
						return;
					}
					if (this.EvAvantSelectModele != null)
					{
						CancelEventArgs cancelEventArgs = new CancelEventArgs();
						this.EvAvantSelectModele(this, cancelEventArgs);
						// A listener can veto the change. The list is then reselected on the
						// previous _Choix so the highlight matches the value kept.
						if (cancelEventArgs.Cancel)
						{
							this.vListeSelect.SetSelected(this._Choix);
							return;
						}
					}
					this._Choix = value;
					if (this.EvNewSelectModele != null)
					{
						this.EvNewSelectModele(this, EventArgs.Empty);
					}
					// The modification flag is cleared only after the new model has been
					// announced. Listeners still see it set while they handle the change.
					this._bHasBeenAModification = false;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool PrixDiff
		{
			get
			{
				// The value is false when there is no valid selection. Otherwise it reads custom
				// data slot 2 of the selected row as a bool.
				return this.vListeSelect.SelectValide() && (bool)this.vListeSelect.GetCustomData(2);
			}
		}

		/// <summary>
		/// Turning this on makes IsMultiSelection and ListNo meaningful, since both read the list's
		/// multi-selection.
		/// </summary>
		[DefaultValue(false), Browsable(true), Description("Active la multi-sélection de la liste")]
		public bool MultiSelect
		{
			get
			{
				return this.vListeSelect.MultiSelect;
			}
			set
			{
				this.vListeSelect.MultiSelect = value;
			}
		}

		/// <summary>
		/// Raised by the Choix setter and by AnnounceNewSelection. Setting Cancel to true keeps the
		/// current row.
		/// </summary>
		[Category("AvListeRecherCriteres"), Browsable(true), Description("Se produit avant le changement du modèle dans la liste")]
		public event EventHandler<CancelEventArgs> EvAvantSelectModele;

		/// <summary>
		/// Raised after _Choix already holds the new value.
		/// </summary>
		[Category("AvListeRecherCriteres"), Browsable(true), Description("Se produit à chaque changement de modèle dans la liste")]
		public event EventHandler EvNewSelectModele;

		/// <summary>
		/// Raised by OnPrecedent and OnSuivant only after the selection has actually moved.
		/// </summary>
		[Category("AvListeRecherCriteres"), Browsable(true), Description("Se produit quand un autre contrôle peut être sélectionné")]
		public event EventHandler EvSelectAutreControl;

		/// <summary>
		/// Raised by filtreBouton1_SelectedFilter only when the "Ventes" criterion has non-empty
		/// XML.
		/// </summary>
		[Category("AvListeRecherCriteres"), Browsable(true), Description("Se produit quand un filtre dynamique a été placé sur les ventes")]
		public event AvListeRecherCriteres.EventDynamicFilterOnVentes DynamicFilterOnVentes;

		/// <summary>
		/// The format keys given to ForceFormat ("m", "ma", "c1", and so on) match the table
		/// aliases used by the list queries.
		/// </summary>
		public AvListeRecherCriteres()
		{
			// This must run first, because every later step uses the columns, image list and
			// filter component it creates.
			this.InitializeComponent();
			AutoFormat.ForceFormat(this.b1CodeModele, FormatHeaderType.Code_Modele, new string[]
			{
				"m"
			});
			AutoFormat.ForceFormat(this.b1Marque, FormatHeaderType.Marque, new string[]
			{
				"ma"
			});
			AutoFormat.ForceFormat(this.b1Rfs, FormatHeaderType.Sous_famille, new string[]
			{
				"sf"
			});
			AutoFormat.ForceFormat(this.b1Cat1, FormatHeaderType.Categorie1, new string[]
			{
				"c1"
			});
			AutoFormat.ForceFormat(this.b1Cat2, FormatHeaderType.Categorie2, new string[]
			{
				"c2"
			});
			AutoFormat.ForceFormat(this.b1Cat3, FormatHeaderType.Categorie3, new string[]
			{
				"c3"
			});
			AutoFormat.ForceFormat(this.b1Cat4, FormatHeaderType.Categorie4, new string[]
			{
				"c4"
			});
			AutoFormat.ForceFormat(this.b1Niv1, FormatHeaderType.Niveau1, new string[]
			{
				"n1"
			});
			AutoFormat.ForceFormat(this.b1Niv2, FormatHeaderType.Niveau2, new string[]
			{
				"n2"
			});
			AutoFormat.ForceFormat(this.b1Niv3, FormatHeaderType.Niveau3, new string[]
			{
				"n3"
			});
			AutoFormat.ForceFormat(this.b1Niv4, FormatHeaderType.Niveau4, new string[]
			{
				"n4"
			});
			AutoFormat.ForceFormat(this.b1Saison, FormatHeaderType.Saison, new string[]
			{
				"sa"
			});
			AutoFormat.ForceFormat(this.b1Collection, FormatHeaderType.Collection, new string[]
			{
				"col"
			});
			AutoFormat.ForceFormat(this.b1LibelleModele, FormatHeaderType.Modele, new string[]
			{
				"m"
			});
			AutoFormat.ForceFormat(this.b1LibelleCritere, FormatHeaderType.Critere, new string[]
			{
				"c"
			});
			// The order of the images matters, because the styles reference them by index: 0
			// normal, 1 lot, 2 service, 3 to 6 stock-ideal icons, 7 empty.
			this.imageList1.Images.Add(LoadPack.Images("ModNormal"));
			this.imageList1.Images.Add(LoadPack.Images("ModLot"));
			this.imageList1.Images.Add(LoadPack.Images("ModService"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT1"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT2"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT3"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT4"));
			this.imageList1.Images.Add(LoadPack.Images("vide"));
			// Row icons are set by IconTypeModele while the list reads rows.
			this.vListeSelect.procGT = new PTransformeGT(this.IconTypeModele);
			this.b1CodeModele.InfoToolTip = LoadPack.Translate("Modèles\n?IMG<ModNormal> Modèles normaux\n?IMG<ModLot> Lots\n?IMG<ModService> Services");
			this.bTagStock.InfoToolTip = LoadPack.Translate("Marque les modèles en stock\n?IMG<vide> Modèles sans stock\n?IMG<StockIdealModT2> Modèles avec du stock\n?IMG<StockIdealModT1> Modèle en stock négatif");
			this.bTagCde.InfoToolTip = LoadPack.Translate("Marque les modèles en commande\n?IMG<vide> Modèles sans commande\n?IMG<StockIdealModT4> Modèles en commande");
			this.bTagSTM.InfoToolTip = LoadPack.Translate("Marque les modèles en alerte de stock\n?IMG<vide> Modèles non paramétrés\n?IMG<StockIdealModT3> Modèle avec un stock idéal\n?IMG<StockIdealModT1> Modèle en alerte de stock");
			// Filter queries run against critmod aliased as c joined to modele aliased as m. The
			// column SQL and the filter text use these aliases.
			this.frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)");
			// The three tag columns share _TransformTag, so their cell text is the empty string it
			// returns.
			this.bTagCde.procStyle = new PTransform(this._TransformTag);
			this.bTagSTM.procStyle = new PTransform(this._TransformTag);
			this.bTagStock.procStyle = new PTransform(this._TransformTag);
			// Created last, after the list has its columns, styles and callbacks.
			this._GenericLieurFiche = new GenericLieurFiche(this.vListeSelect);
		}

		/// <summary>
		/// Both parameters are ignored and every row gets an empty string.
		/// </summary>
		private string _TransformTag(ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			return "";
		}

		/// <summary>
		/// Runs once per row the list reads, on the row just added. The data[] indexes follow the
		/// column order given to Columns.AddRange: 0 is bTagStock, 1 is bTagCde, 2 is bTagSTM and 3
		/// is b1CodeModele. Reordering those columns would move the icons to other cells.
		/// </summary>
		private void IconTypeModele(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
		{
			// The row just appended is always the last item in the collection.
			BListViewItem items2 = items[items.Count - 1];
			// The column ordinals are looked up on the first row only and reused for every later
			// row and reload. So the SELECT must keep returning flag, artstock, artcde and
			// artalert under these aliases.
			if (this._Pos1 == -1)
			{
				this._Pos1 = Reader.GetOrdinal("flag");
				this._Pos2 = Reader.GetOrdinal("artstock");
				this._Pos3 = Reader.GetOrdinal("artcde");
				this._Pos4 = Reader.GetOrdinal("artalert");
			}
			// For example, flag = 17 gives 17 & 15 = 1, so cell 3 gets Apparence 3.
			int num = Convert.ToInt32(Reader.GetInt32(this._Pos1));
			// Only the low four bits of flag choose the model type icon. Values other than 0, 1
			// and 2 leave that cell's Apparence as it was.
			switch (num & 15)
			{
			case 0:
				items2.data[3].Apparence = 2;
				break;
			case 1:
				items2.data[3].Apparence = 3;
				break;
			case 2:
				items2.data[3].Apparence = 4;
				break;
			}
			// artstock is computed in SQL as -1, 0 or 1, so only its sign matters here.
			if (Reader.GetInt32(this._Pos2) > 0)
			{
				items2.data[0].Apparence = 6;
			}
			else
			{
				if (Reader.GetInt32(this._Pos2) < 0)
				{
					items2.data[0].Apparence = 5;
				}
				else
				{
					items2.data[0].Apparence = 9;
				}
			}
			// artcde is 0 or 1 from its SQL CASE, so any non-zero value gets the order icon.
			if (Reader.GetInt32(this._Pos3) != 0)
			{
				items2.data[1].Apparence = 8;
			}
			else
			{
				items2.data[1].Apparence = 9;
			}
			// artalert is built in SQL as (alert bit << 1) + stock-min bit. For example,
			// n_artenalerte = 5 and n_artavecstockmin = 2 give (1 << 1) + 1 = 3, the alert icon.
			// Stock-min alone gives 1. Alert without stock-min gives 2, which falls to the empty
			// icon.
			switch (Reader.GetInt32(this._Pos4))
			{
			case 1:
				items2.data[2].Apparence = 7;
				return;
			case 3:
				items2.data[2].Apparence = 5;
				return;
			default:
				items2.data[2].Apparence = 9;
				return;
			}
		}

		/// <summary>
		/// The parameter is cast to RetourArticle, so the barcode control must deliver that type or
		/// the cast throws.
		/// </summary>
		protected virtual void avCritModSelect1_EvRechercheTerminee(object sender, EventArgsSelect e)
		{
			this.vListeSelect.SetSelected(((RetourArticle)e.Parametre).No_CritMod);
		}

		/// <summary>
		/// A click follows the same path as Alt+P and goes through OnPrecedent.
		/// </summary>
		private void vPrecedent_Click(object sender, EventArgs e)
		{
			this.OnPrecedent();
		}

		/// <summary>
		/// A click follows the same path as Alt+S and goes through OnSuivant.
		/// </summary>
		private void vSuivant_Click(object sender, EventArgs e)
		{
			this.OnSuivant();
		}

		public void OnPrecedent()
		{
			// The button takes focus and Alt+P is sent again. ProcessCmdKey then finds the button
			// focused and calls back here. This makes any pending edit in another control lose
			// focus before the selection moves.
			if (this.vPrecedent.Focused)
			{
				// Nothing happens at the first row or when nothing is selected.
				if (this.vListeSelect.Selected > 0)
				{
					if (this._bHasBeenAModification && this._DisplayMessage() == DialogResult.No)
					{
						return;
					}
					// The flag is cleared before the move. If changing Selected raises
					// SelectedIndexChanged, the Choix setter then finds it cleared and does not
					// ask a second time.
					this._bHasBeenAModification = false;
					this.vListeSelect.Selected--;
					if (this.EvSelectAutreControl != null)
					{
						this.EvSelectAutreControl(this, EventArgs.Empty);
						return;
					}
				}
			}
			else
			{
				this.vPrecedent.Focus();
				// "%p" is Alt+P in SendKeys notation.
				SendKeys.Send("%p");
			}
		}

		/// <summary>
		/// This mirrors OnPrecedent. For example, with 5 items, Selected 3 moves to 4, while
		/// Selected 4 fails the test and is not within the past-the-end branch either, so nothing
		/// happens.
		/// </summary>
		public void OnSuivant()
		{
			if (this.vSuivant.Focused)
			{
				if (this.vListeSelect.Selected < this.vListeSelect.Items.Count - 1)
				{
					if (this._bHasBeenAModification && this._DisplayMessage() == DialogResult.No)
					{
						return;
					}
					// Selected was last - 1 or less here, so the increment stays within the list.
					this._bHasBeenAModification = false;
					this.vListeSelect.Selected++;
					if (this.EvSelectAutreControl != null)
					{
						this.EvSelectAutreControl(this, EventArgs.Empty);
						return;
					}
				}
				else
				{
					// This branch applies only when the selection index is past the end. It is
					// then brought back to the last row.
					if (this.vListeSelect.Selected >= this.vListeSelect.Items.Count)
					{
						if (this._bHasBeenAModification && this._DisplayMessage() == DialogResult.No)
						{
							return;
						}
						this._bHasBeenAModification = false;
						this.vListeSelect.Selected = this.vListeSelect.Items.Count - 1;
						if (this.EvSelectAutreControl != null)
						{
							this.EvSelectAutreControl(this, EventArgs.Empty);
						}
					}
				}
			}
			else
			{
				this.vSuivant.Focus();
				// "%s" is Alt+S in SendKeys notation.
				SendKeys.Send("%s");
			}
		}

		private void ListeSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.vListeSelect.SelectValide())
			{
				// An invalid or empty selection sets Choix to the empty string, which goes through
				// the same prompt and events as any other change.
				this.Choix = Convert.ToString(this.vListeSelect.ChampDeReference);
				return;
			}
			this.Choix = "";
		}

		/// <summary>
		/// A hook that lets derived classes reshape the filter text. The base version returns
		/// SQLFilter unchanged.
		/// </summary>
		protected virtual string GeneWhere(FilterComponent FilterComponent)
		{
			return FilterComponent.SQLFilter;
		}

        private void filtreBouton1_SelectedFilter(object sender, System.EventArgs e)
        {
            // The sender is cast to FiltreBouton, so this handler must only be wired to filter
            // buttons.
            var l = (FiltreBouton) sender;
            // A sales criterion in the dynamic "Modele" data is passed to the host as XML before
            // the list itself is refiltered.
            var data = l.FilterComponent.GetDataDynamique("Modele");
            if (data.Count > 0 && data[0].ContainsKey("Ventes"))
            {
                var save = data[0]["Ventes"];
                // An empty XML filter raises no event.
                if (save.XMLFilter != "")
                {
                    if (this.DynamicFilterOnVentes != null)
                    {
                        this.DynamicFilterOnVentes(save.XMLFilter);
                    }
                }
            }
            this.SelectedFilter();
        }

		/// <summary>
		/// A public entry that recomputes the WHERE clause, reloads the list and repaints.
		/// </summary>
		public void SelectedFilter()
		{
			// This is a re-entrancy guard. While SetFilterComponent or another SelectedFilter call
			// holds the counter above zero, filter events do not regenerate the list.
			if (this._ControlFilter != 0)
			{
				return;
			}
			this._ControlFilter++;
			try
			{
				this.vListeSelect.SqlAddWhere = this.CalculWhere();
				this.vListeSelect.GeneListe();
				base.Invalidate();
			}
			finally
			{
				this._ControlFilter--;
			}
		}

		/// <summary>
		/// Only the XML text is copied. filtreBouton1 keeps its own component instance, so later
		/// changes to the argument are not seen.
		/// </summary>
		public void SetFilterComponent(FilterComponent FilterComponent)
		{
			if (FilterComponent == null)
			{
				return;
			}
			// The counter is raised before the XML filter is assigned. Any SelectedFilter
			// triggered by that assignment then returns at once, so only the WHERE clause is
			// updated and the list is not reloaded here.
			this._ControlFilter++;
			try
			{
				this.filtreBouton1.FilterComponent.XMLFilter = FilterComponent.XMLFilter;
				// This sets the filter's FROM to the list's SqlAddTable, replacing the
				// critmod/modele query set in the constructor.
				this.filtreBouton1.FilterComponent.FilterQuery("FROM " + this.vListeSelect.SqlAddTable);
				this.vListeSelect.SqlAddWhere = this.CalculWhere();
			}
			finally
			{
				this._ControlFilter--;
			}
		}

		/// <summary>
		/// The result is assigned to the list by SelectedFilter, SetFilterComponent,
		/// SetForceSelection and each pre-load event.
		/// </summary>
		private string CalculWhere()
		{
			if (this._SQLAddWhere != "")
			{
				// The fixed filter and the user filter are ANDed. For example, "m.flag = 0" and
				// "c.pm = 1" give "m.flag = 0 AND c.pm = 1". The filter text is inserted without
				// parentheses.
				return string.Format("{0} AND {1}", this._SQLAddWhere, this.GeneWhere(this.filtreBouton1.FilterComponent));
			}
			return this.GeneWhere(this.filtreBouton1.FilterComponent);
		}

		/// <summary>
		/// No prompt about unsaved data is shown on either path.
		/// </summary>
		public void SetForceSelection(string No)
		{
			// If the number is already in the list, it is just selected and no query runs.
			int num = this.vListeSelect.IndexReference(No);
			if (num >= 0)
			{
				this.vListeSelect.Selected = num;
				return;
			}
			// Otherwise the row is ORed onto the current filter so it appears even when the filter
			// excludes it. For example, "A AND B" with No "42" gives "A AND B OR c.no_critmod =
			// 42".
			this.vListeSelect.SqlAddWhere = string.Format("{0} OR {1}", this.CalculWhere(), this.ChampInterne(No));
			// A later reload that raises EventAvantGesliste replaces this OR clause with the
			// output of CalculWhere again, unless _ForceSurUnNo is set.
			this.vListeSelect.GeneListe(No);
		}

		/// <summary>
		/// A hook for derived classes that key rows on another column. NombreSQL keeps the value
		/// numeric.
		/// </summary>
		protected virtual string ChampInterne(string No)
		{
			return string.Format("c.no_critmod = {0}", NombreSQL(No));
		}

		/// <summary>
		/// The value is parsed as a long and written back in invariant culture, so only digits and
		/// a sign reach the SQL text. Anything unparsable, including empty or null, becomes NULL,
		/// and a comparison with NULL matches no row.
		/// </summary>
		private static string NombreSQL(string valeur)
		{
			long nombre;
			if (long.TryParse(valeur, out nombre))
			{
				return nombre.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return "NULL";
		}

		/// <summary>
		/// Runs before each list load, so filter changes made elsewhere are picked up without a
		/// call to SelectedFilter.
		/// </summary>
		private void vListeSelect_EventAvantGesliste(object sender, EventArgs e)
		{
			// Once SetSelectionByNoCritmod has run, the single-number filter must survive list
			// reloads, so the filter WHERE clause is not recalculated. No member of this class
			// sets _ForceSurUnNo back to false.
			if (!this._ForceSurUnNo)
			{
				this.vListeSelect.SqlAddWhere = this.CalculWhere();
			}
		}

		/// <summary>
		/// Only the barcode text is cleared. The list, the filter and the selection stay as they
		/// are.
		/// </summary>
		public void ResetObject()
		{
			this.controlCodeBarres.Text = "";
		}

		public void SetSelectionByNoCritmod(string No_Critmod)
		{
			// This locks the control on one record: filter, barcode search, navigation and
			// automatic reading are all disabled before the list is loaded.
			this._ForceSurUnNo = true;
			this.filtreBouton1.Enabled = false;
			this.controlCodeBarres.Enabled = false;
			this.vPrecedent.Enabled = false;
			this.vSuivant.Enabled = false;
			this.vListeSelect.ActiveLecture = false;
			// The clause comes from the virtual hook rather than CalculWhere, so both SQLAddWhere
			// and the user filter are left out.
			this.vListeSelect.SqlAddWhere = this.SetSelectionByNoCritmodSQL(No_Critmod);
			this.vListeSelect.GeneListe(No_Critmod);
		}

		/// <summary>
		/// This builds the same clause as ChampInterne through a separate hook, so the two can be
		/// overridden independently.
		/// </summary>
		protected virtual string SetSelectionByNoCritmodSQL(string No_Critmod)
		{
			return string.Format("c.no_critmod = {0}", NombreSQL(No_Critmod));
		}

		/// <summary>
		/// Callers treat only No as a refusal, so any other result lets the change go on.
		/// </summary>
		private DialogResult _DisplayMessage()
		{
			// The default button is No, so pressing Enter keeps the unsaved data.
			return MessageBox.Show("Vous êtes sur le point de perdre les données saisies. Voulez-vous continuer ?", "Changement de modèle", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
		}

		/// <summary>
		/// This raises the selection events again for the current row without changing _Choix. A
		/// veto reselects _Choix.
		/// </summary>
		public void AnnounceNewSelection()
		{
			if (this.vListeSelect.SelectValide())
			{
				// Nothing is raised when the list has no valid selection.
				if (this.EvAvantSelectModele != null)
				{
					CancelEventArgs cancelEventArgs = new CancelEventArgs();
					this.EvAvantSelectModele(this, cancelEventArgs);
					if (cancelEventArgs.Cancel)
					{
						this.vListeSelect.SetSelected(this._Choix);
						return;
					}
				}
				// Unlike the Choix setter, this shows no unsaved-data prompt and leaves
				// HasBeenAModification as it is.
				if (this.EvNewSelectModele != null)
				{
					this.EvNewSelectModele(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Returns every loaded row's reference value in list order, not just the selected rows.
		/// The result is empty when the list has no rows.
		/// </summary>
		public List<string> ToArrayNo()
		{
			List<string> list = new List<string>();
			foreach (BListViewItem current in this.vListeSelect.Items)
			{
				list.Add(Convert.ToString(this.vListeSelect.GetChampDeReference(current)));
			}
			return list;
		}

		/// <summary>
		/// This uses the same focus-then-resend step as OnPrecedent and OnSuivant. The resent key
		/// comes back here and finds the button focused.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
			// Alt+P and Alt+S are caught here with or without Shift. They are reported as handled
			// so that the button mnemonics do not fire a second time.
			case Keys.P | Keys.Alt:
			case Keys.P | Keys.Shift | Keys.Alt:
				if (this.vPrecedent.Focused)
				{
					this.OnPrecedent();
				}
				else
				{
					this.vPrecedent.Focus();
					SendKeys.Send("%p");
				}
				return true;
			case Keys.S | Keys.Alt:
			case Keys.S | Keys.Shift | Keys.Alt:
				if (this.vSuivant.Focused)
				{
					this.OnSuivant();
				}
				else
				{
					this.vSuivant.Focus();
					SendKeys.Send("%s");
				}
				return true;
			default:
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}

		public bool IsMultiSelection()
		{
			// The result is true only when more than one row is selected.
			return this.vListeSelect.GetMultiSelect().Count > 1;
		}

		/// <summary>
		/// The values are copied into a new list, so callers can change it without touching the
		/// selection.
		/// </summary>
		public List<string> ListNo()
		{
			List<string> list = new List<string>();
			list.AddRange(this.vListeSelect.GetSelectedNoInterne());
			return list;
		}

		/// <summary>
		/// The components container holds frontEndFilterComponent1, fileCode and imageList1.
		/// base.Dispose handles the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order given to Columns.AddRange fixes the data[] indexes that IconTypeModele uses.
		/// SqlAddColSelect adds m.flag, which IconTypeModele reads by name. SqlChampDeReference
		/// makes c.no_critmod the value behind Choix, IndexReference and ToArrayNo.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AvListeRecherCriteres));
			this.vLabel1 = new VLabel();
			this.filtreBouton1 = new FiltreBouton();
			this.frontEndFilterComponent1 = new FrontEndFilterComponent(this.components);
			this.controlCodeBarres = new ControlCode();
			this.fileCode = new FileSchema(this.components);
			this.vLabelCodeBarres = new VLabel();
			this.vListeSelect = new Browse.Browse();
			this.bTagStock = new BrowseColumnHeader();
			this.bTagCde = new BrowseColumnHeader();
			this.bTagSTM = new BrowseColumnHeader();
			this.b1CodeModele = new BrowseColumnHeader();
			this.b1Marque = new BrowseColumnHeader();
			this.b1Rfs = new BrowseColumnHeader();
			this.b1Cat1 = new BrowseColumnHeader();
			this.b1Cat2 = new BrowseColumnHeader();
			this.b1Cat3 = new BrowseColumnHeader();
			this.b1Cat4 = new BrowseColumnHeader();
			this.b1Niv1 = new BrowseColumnHeader();
			this.b1Niv2 = new BrowseColumnHeader();
			this.b1Niv3 = new BrowseColumnHeader();
			this.b1Niv4 = new BrowseColumnHeader();
			this.b1Saison = new BrowseColumnHeader();
			this.b1Collection = new BrowseColumnHeader();
			this.b1LibelleModele = new BrowseColumnHeader();
			this.b1LibelleCritere = new BrowseColumnHeader();
			this.imageList1 = new ImageList(this.components);
			this.bSNormal = new BStyle();
			this.bSlot = new BStyle();
			this.bSService = new BStyle();
			this.bSRouge = new BStyle();
			this.bSVert = new BStyle();
			this.bSJaune = new BStyle();
			this.bSBleu = new BStyle();
			this.bSVide = new BStyle();
			this.vTooltip1 = new VTooltip();
			this.vPrecedent = new VButton();
			this.vSuivant = new VButton();
			this.SuspendLayout();
			// 
			// vLabel1
			// 
			this.vLabel1.BackColor = Color.Transparent;
			this.vLabel1.ForeColor = SystemColors.WindowText;
			this.vLabel1.Location = new Point(-2, 1);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new Size(247, 32);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = "Sélectionner votre filtre de données puis votre modèle dans la liste ci dessous";
			this.vLabel1.TextAlign = ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel1, "");
			// 
			// filtreBouton1
			// 
			this.filtreBouton1.BackColor = SystemColors.Control;
			this.filtreBouton1.ButtonType = default(FiltreBouton.FilterButtonType);
			this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
			this.filtreBouton1.Location = new Point(272, 0);
			this.filtreBouton1.Name = "filtreBouton1";
			this.filtreBouton1.Size = new Size(97, 33);
			this.filtreBouton1.TabIndex = 1;
			this.vTooltip1.SetToolTip(this.filtreBouton1, "Filtre des modèles de la liste ci dessous");
			this.filtreBouton1.SelectedFilter += new System.EventHandler(this.filtreBouton1_SelectedFilter);
			// 
			// frontEndFilterComponent1
			// 
			this.frontEndFilterComponent1.IncludeQuarantineDatas = default(QuarantineState);
			this.frontEndFilterComponent1.Name_OwnedFilter = "";
			this.frontEndFilterComponent1.No_OwnedFilter = "";
			this.frontEndFilterComponent1.XMLFilter = "";
			// 
			// controlCodeBarres
			// 
			this.controlCodeBarres.Champs = "code";
			this.controlCodeBarres.FileSchema = this.fileCode;
			this.controlCodeBarres.ForceColor = false;
			this.controlCodeBarres.KeepDisplay = false;
			this.controlCodeBarres.Location = new Point(460, 8);
			this.controlCodeBarres.Name = "controlCodeBarres";
			this.controlCodeBarres.Size = new Size(179, 20);
			this.controlCodeBarres.TabIndex = 6;
			this.controlCodeBarres.TabStop = false;
			this.vTooltip1.SetToolTip(this.controlCodeBarres, "Recherche d'un modèles par codes barres");
			this.controlCodeBarres.TypeRecherche = TypeRecherche.Article;
			this.controlCodeBarres.EvRechercheTerminee += new EventHandler<EventArgsSelect>(this.avCritModSelect1_EvRechercheTerminee);
			// 
			// fileCode
			// 
			this.fileCode.Table = "code";
			// 
			// vLabelCodeBarres
			// 
			this.vLabelCodeBarres.AutoSize = true;
			this.vLabelCodeBarres.BackColor = Color.Transparent;
			this.vLabelCodeBarres.ForeColor = SystemColors.WindowText;
			this.vLabelCodeBarres.Location = new Point(375, 11);
			this.vLabelCodeBarres.Name = "vLabelCodeBarres";
			this.vLabelCodeBarres.Size = new Size(64, 13);
			this.vLabelCodeBarres.TabIndex = 2;
			this.vLabelCodeBarres.Text = "Code &barres";
			this.vTooltip1.SetToolTip(this.vLabelCodeBarres, "");
			// 
			// vListeSelect
			// 
			this.vListeSelect.AllowDrop = true;
			this.vListeSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vListeSelect.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
			this.vListeSelect.BackColor_ligne2 = SystemColors.Window;
			this.vListeSelect.BCreer = null;
			this.vListeSelect.BLien = null;
			this.vListeSelect.BModifier = null;
			this.vListeSelect.BSelect = null;
			this.vListeSelect.BSupprimer = null;
			this.vListeSelect.ColorDisable = SystemColors.GrayText;
			this.vListeSelect.ColorFondTotal = SystemColors.Window;
			this.vListeSelect.ColorGrille = Color.LightGray;
			this.vListeSelect.ColorPreSelectFond = Color.FromArgb(233, 242, 250);
			this.vListeSelect.ColorSelectContour = SystemColors.Highlight;
			this.vListeSelect.ColorSelectFond = Color.FromArgb(189, 219, 248);
			this.vListeSelect.ColorTotal = SystemColors.WindowText;
			this.vListeSelect.Columns.AddRange(new BColumnHeader[] {
				this.bTagStock,
				this.bTagCde,
				this.bTagSTM,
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
				this.b1LibelleCritere});
			this.vListeSelect.DesActiveFiltre = true;
			this.vListeSelect.ForeColor_ligne1 = SystemColors.WindowText;
			this.vListeSelect.ForeColor_ligne2 = SystemColors.WindowText;
			this.vListeSelect.Join_collapse_limit = 1;
			this.vListeSelect.LinkedTabForms = null;
			this.vListeSelect.Location = new Point(0, 39);
			this.vListeSelect.Name = "vListeSelect";
			this.vListeSelect.SelectNiveauTree = 0;
			this.vListeSelect.Size = new Size(816, 71);
			this.vListeSelect.SmallImageList = this.imageList1;
			this.vListeSelect.SqlAddColSelect = "m.no_modele, m.flag, c.pm";
			this.vListeSelect.SqlAddTable = resources.GetString("vListeSelect.SqlAddTable");
			this.vListeSelect.SqlAddWhereAvancer = "";
			this.vListeSelect.SqlChampDeReference = "c.no_critmod";
			this.vListeSelect.SqlHavingFiltre = "";
			this.vListeSelect.SQLLien = "";
			this.vListeSelect.StyleCase.AddRange(new BStyle[] {
				this.bSNormal,
				this.bSlot,
				this.bSService,
				this.bSRouge,
				this.bSVert,
				this.bSJaune,
				this.bSBleu,
				this.bSVide});
			this.vListeSelect.SupportLocalization = false;
			this.vListeSelect.TabIndex = 5;
			this.vListeSelect.TailleHeader = 20;
			this.vListeSelect.Tailleligne = 18;
			this.vListeSelect.TailleSupHeader = 20;
			this.vListeSelect.Text = "browse1";
			this.vTooltip1.SetToolTip(this.vListeSelect, "Liste des modèles");
			this.vListeSelect.TreeColumn = null;
			this.vListeSelect.TypeFormSaisie = "";
			this.vListeSelect.EventAvantGesliste += new System.EventHandler(this.vListeSelect_EventAvantGesliste);
			this.vListeSelect.SelectedIndexChanged += new BListView.PSelectedIndexChanged(this.ListeSelect_SelectedIndexChanged);
			// 
			// bTagStock
			// 
			this.bTagStock.ChampSQL = "'', (case when c.n_artenstock > 0 then 1 when c.n_artenstock < 0 then -1 ELSE 0 END) AS artstock";
			this.bTagStock.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.ColForeColor = Color.Black;
			this.bTagStock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.ForeColor = SystemColors.ControlText;
			this.bTagStock.FormatChamp = ColumnCasing.Icone;
			this.bTagStock.IconPackImg = null;
			this.bTagStock.InfoToolTip = "Marque les modèles en stock";
			this.bTagStock.ListView = this.vListeSelect;
			this.bTagStock.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bTagStock.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagStock.Text = "Stock";
			this.bTagStock.Width = 20;
			// 
			// bTagCde
			// 
			this.bTagCde.ChampSQL = "'', (case when c.n_artencde <> 0 then 1 ELSE 0 END) AS artcde";
			this.bTagCde.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagCde.ColForeColor = Color.Black;
			this.bTagCde.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagCde.ForeColor = SystemColors.ControlText;
			this.bTagCde.FormatChamp = ColumnCasing.Icone;
			this.bTagCde.IconPackImg = null;
			this.bTagCde.InfoToolTip = "Marque les modèles en commande";
			this.bTagCde.ListView = this.vListeSelect;
			this.bTagCde.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bTagCde.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagCde.Text = "Commande";
			this.bTagCde.Width = 20;
			// 
			// bTagSTM
			// 
			this.bTagSTM.ChampSQL = "'', ((case when c.n_artenalerte <> 0 then 1 ELSE 0 END) << 1) + (case when c.n_artavecstockmin <> 0 then 1 ELSE 0 END) AS artalert";
			this.bTagSTM.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagSTM.ColForeColor = Color.Black;
			this.bTagSTM.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagSTM.ForeColor = SystemColors.ControlText;
			this.bTagSTM.FormatChamp = ColumnCasing.Icone;
			this.bTagSTM.IconPackImg = null;
			this.bTagSTM.InfoToolTip = "Marque les modèles a réasortir sur \"Stock Idéaux\"";
			this.bTagSTM.ListView = this.vListeSelect;
			this.bTagSTM.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.bTagSTM.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bTagSTM.Text = "Idéaux (Stock)";
			this.bTagSTM.Width = 20;
			// 
			// b1CodeModele
			// 
			this.b1CodeModele.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1CodeModele.ColForeColor = Color.Black;
			this.b1CodeModele.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1CodeModele.ForeColor = SystemColors.ControlText;
			this.b1CodeModele.IconPackImg = null;
			this.b1CodeModele.ImageIndex = 0;
			this.b1CodeModele.ListView = this.vListeSelect;
			this.b1CodeModele.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1CodeModele.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1CodeModele.Width = 90;
			// 
			// b1Marque
			// 
			this.b1Marque.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Marque.ColForeColor = Color.Black;
			this.b1Marque.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Marque.ForeColor = SystemColors.ControlText;
			this.b1Marque.IconPackImg = null;
			this.b1Marque.ListView = this.vListeSelect;
			this.b1Marque.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Marque.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Marque.Width = 90;
			// 
			// b1Rfs
			// 
			this.b1Rfs.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Rfs.ColForeColor = Color.Black;
			this.b1Rfs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Rfs.ForeColor = SystemColors.ControlText;
			this.b1Rfs.IconPackImg = null;
			this.b1Rfs.ListView = this.vListeSelect;
			this.b1Rfs.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Rfs.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Rfs.Width = 90;
			// 
			// b1Cat1
			// 
			this.b1Cat1.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat1.ColForeColor = Color.Black;
			this.b1Cat1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat1.ForeColor = SystemColors.ControlText;
			this.b1Cat1.IconPackImg = null;
			this.b1Cat1.ListView = this.vListeSelect;
			this.b1Cat1.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Cat1.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat1.Width = 90;
			// 
			// b1Cat2
			// 
			this.b1Cat2.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat2.ColForeColor = Color.Black;
			this.b1Cat2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat2.ForeColor = SystemColors.ControlText;
			this.b1Cat2.IconPackImg = null;
			this.b1Cat2.ListView = this.vListeSelect;
			this.b1Cat2.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Cat2.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat2.Width = 90;
			// 
			// b1Cat3
			// 
			this.b1Cat3.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat3.ColForeColor = Color.Black;
			this.b1Cat3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat3.ForeColor = SystemColors.ControlText;
			this.b1Cat3.IconPackImg = null;
			this.b1Cat3.ListView = this.vListeSelect;
			this.b1Cat3.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Cat3.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat3.Width = 90;
			// 
			// b1Cat4
			// 
			this.b1Cat4.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat4.ColForeColor = Color.Black;
			this.b1Cat4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat4.ForeColor = SystemColors.ControlText;
			this.b1Cat4.IconPackImg = null;
			this.b1Cat4.ListView = this.vListeSelect;
			this.b1Cat4.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Cat4.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Cat4.Width = 90;
			// 
			// b1Niv1
			// 
			this.b1Niv1.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv1.ColForeColor = Color.Black;
			this.b1Niv1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv1.ForeColor = SystemColors.ControlText;
			this.b1Niv1.IconPackImg = null;
			this.b1Niv1.ListView = this.vListeSelect;
			this.b1Niv1.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Niv1.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv1.Width = 90;
			// 
			// b1Niv2
			// 
			this.b1Niv2.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv2.ColForeColor = Color.Black;
			this.b1Niv2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv2.ForeColor = SystemColors.ControlText;
			this.b1Niv2.IconPackImg = null;
			this.b1Niv2.ListView = this.vListeSelect;
			this.b1Niv2.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Niv2.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv2.Width = 90;
			// 
			// b1Niv3
			// 
			this.b1Niv3.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv3.ColForeColor = Color.Black;
			this.b1Niv3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv3.ForeColor = SystemColors.ControlText;
			this.b1Niv3.IconPackImg = null;
			this.b1Niv3.ListView = this.vListeSelect;
			this.b1Niv3.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Niv3.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv3.Width = 90;
			// 
			// b1Niv4
			// 
			this.b1Niv4.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv4.ColForeColor = Color.Black;
			this.b1Niv4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv4.ForeColor = SystemColors.ControlText;
			this.b1Niv4.IconPackImg = null;
			this.b1Niv4.ListView = this.vListeSelect;
			this.b1Niv4.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Niv4.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Niv4.Width = 90;
			// 
			// b1Saison
			// 
			this.b1Saison.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Saison.ColForeColor = Color.Black;
			this.b1Saison.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Saison.ForeColor = SystemColors.ControlText;
			this.b1Saison.IconPackImg = null;
			this.b1Saison.ListView = this.vListeSelect;
			this.b1Saison.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Saison.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Saison.Width = 90;
			// 
			// b1Collection
			// 
			this.b1Collection.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Collection.ColForeColor = Color.Black;
			this.b1Collection.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Collection.ForeColor = SystemColors.ControlText;
			this.b1Collection.IconPackImg = null;
			this.b1Collection.ListView = this.vListeSelect;
			this.b1Collection.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1Collection.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1Collection.Width = 90;
			// 
			// b1LibelleModele
			// 
			this.b1LibelleModele.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleModele.ColForeColor = Color.Black;
			this.b1LibelleModele.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleModele.ForeColor = SystemColors.ControlText;
			this.b1LibelleModele.IconPackImg = null;
			this.b1LibelleModele.ListView = this.vListeSelect;
			this.b1LibelleModele.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1LibelleModele.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleModele.Width = 90;
			// 
			// b1LibelleCritere
			// 
			this.b1LibelleCritere.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleCritere.ColForeColor = Color.Black;
			this.b1LibelleCritere.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleCritere.ForeColor = SystemColors.ControlText;
			this.b1LibelleCritere.IconPackImg = null;
			this.b1LibelleCritere.ListView = this.vListeSelect;
			this.b1LibelleCritere.MargeColumn = new Rectangle(0, 0, 0, 0);
			this.b1LibelleCritere.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.b1LibelleCritere.Width = 90;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new Size(32, 32);
			this.imageList1.TransparentColor = Color.Transparent;
			// 
			// bSNormal
			// 
			this.bSNormal.BackColor = Color.White;
			this.bSNormal.CadreColor = Color.Black;
			this.bSNormal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSNormal.ForeColor = SystemColors.ControlText;
			this.bSNormal.IconPackImg = null;
			this.bSNormal.IconSize = 32;
			this.bSNormal.ImageIndex = 0;
			this.bSNormal.SelectBackColor = SystemColors.Highlight;
			this.bSNormal.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSNormal.SelectForeColor = SystemColors.ControlText;
			// 
			// bSlot
			// 
			this.bSlot.BackColor = Color.White;
			this.bSlot.CadreColor = Color.Black;
			this.bSlot.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSlot.ForeColor = SystemColors.ControlText;
			this.bSlot.IconPackImg = null;
			this.bSlot.IconSize = 32;
			this.bSlot.ImageIndex = 1;
			this.bSlot.SelectBackColor = SystemColors.Highlight;
			this.bSlot.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSlot.SelectForeColor = SystemColors.ControlText;
			// 
			// bSService
			// 
			this.bSService.BackColor = Color.White;
			this.bSService.CadreColor = Color.Black;
			this.bSService.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSService.ForeColor = SystemColors.ControlText;
			this.bSService.IconPackImg = null;
			this.bSService.IconSize = 32;
			this.bSService.ImageIndex = 2;
			this.bSService.SelectBackColor = SystemColors.Highlight;
			this.bSService.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSService.SelectForeColor = SystemColors.ControlText;
			// 
			// bSRouge
			// 
			this.bSRouge.BackColor = Color.White;
			this.bSRouge.CadreColor = Color.Black;
			this.bSRouge.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSRouge.ForeColor = SystemColors.ControlText;
			this.bSRouge.IconPackImg = null;
			this.bSRouge.IconSize = 32;
			this.bSRouge.ImageIndex = 3;
			this.bSRouge.SelectBackColor = SystemColors.Highlight;
			this.bSRouge.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSRouge.SelectForeColor = SystemColors.ControlText;
			// 
			// bSVert
			// 
			this.bSVert.BackColor = Color.White;
			this.bSVert.CadreColor = Color.Black;
			this.bSVert.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSVert.ForeColor = SystemColors.ControlText;
			this.bSVert.IconPackImg = null;
			this.bSVert.IconSize = 32;
			this.bSVert.ImageIndex = 4;
			this.bSVert.SelectBackColor = SystemColors.Highlight;
			this.bSVert.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSVert.SelectForeColor = SystemColors.ControlText;
			// 
			// bSJaune
			// 
			this.bSJaune.BackColor = Color.White;
			this.bSJaune.CadreColor = Color.Black;
			this.bSJaune.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSJaune.ForeColor = SystemColors.ControlText;
			this.bSJaune.IconPackImg = null;
			this.bSJaune.IconSize = 32;
			this.bSJaune.ImageIndex = 5;
			this.bSJaune.SelectBackColor = SystemColors.Highlight;
			this.bSJaune.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSJaune.SelectForeColor = SystemColors.ControlText;
			// 
			// bSBleu
			// 
			this.bSBleu.BackColor = Color.White;
			this.bSBleu.CadreColor = Color.Black;
			this.bSBleu.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSBleu.ForeColor = SystemColors.ControlText;
			this.bSBleu.IconPackImg = null;
			this.bSBleu.IconSize = 32;
			this.bSBleu.ImageIndex = 6;
			this.bSBleu.SelectBackColor = SystemColors.Highlight;
			this.bSBleu.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSBleu.SelectForeColor = SystemColors.ControlText;
			// 
			// bSVide
			// 
			this.bSVide.BackColor = Color.White;
			this.bSVide.CadreColor = Color.Black;
			this.bSVide.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSVide.ForeColor = SystemColors.ControlText;
			this.bSVide.IconPackImg = null;
			this.bSVide.IconSize = 32;
			this.bSVide.ImageIndex = 7;
			this.bSVide.SelectBackColor = SystemColors.Highlight;
			this.bSVide.SelectFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.bSVide.SelectForeColor = SystemColors.ControlText;
			// 
			// vTooltip1
			// 
			this.vTooltip1.AutoPopDelay = 5000;
			this.vTooltip1.ToolTipTitle = "";
			// 
			// vPrecedent
			// 
			this.vPrecedent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.vPrecedent.IconSize = 32;
			this.vPrecedent.ImageAlign = ContentAlignment.MiddleLeft;
			this.vPrecedent.ImageFromIconPack = "sqlpc_back";
			this.vPrecedent.Location = new Point(655, 6);
			this.vPrecedent.MultiLineLabel = true;
			this.vPrecedent.Name = "vPrecedent";
			this.vPrecedent.Size = new Size(78, 21);
			this.vPrecedent.TabIndex = 3;
			this.vPrecedent.TabStop = false;
			this.vPrecedent.Text = "&Précédent";
			this.vTooltip1.SetToolTip(this.vPrecedent, "Passer au modèle précédent");
			this.vPrecedent.UseVisualStyleBackColor = true;
			this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
			// 
			// vSuivant
			// 
			this.vSuivant.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.vSuivant.IconSize = 32;
			this.vSuivant.ImageAlign = ContentAlignment.MiddleRight;
			this.vSuivant.ImageFromIconPack = "sqlpc_play";
			this.vSuivant.Location = new Point(739, 6);
			this.vSuivant.MultiLineLabel = true;
			this.vSuivant.Name = "vSuivant";
			this.vSuivant.Size = new Size(77, 21);
			this.vSuivant.TabIndex = 4;
			this.vSuivant.TabStop = false;
			this.vSuivant.Text = "&Suivant";
			this.vTooltip1.SetToolTip(this.vSuivant, "Passer au modèle suivant");
			this.vSuivant.UseVisualStyleBackColor = true;
			this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
			// 
			// AvListeRecherCriteres
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.vSuivant);
			this.Controls.Add(this.vPrecedent);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.filtreBouton1);
			this.Controls.Add(this.controlCodeBarres);
			this.Controls.Add(this.vListeSelect);
			this.Controls.Add(this.vLabelCodeBarres);
			this.MinimumSize = new Size(816, 110);
			this.Name = "AvListeRecherCriteres";
			this.Size = new Size(816, 110);
			this.vTooltip1.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
