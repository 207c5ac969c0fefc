/*
 * A stock-sheet window lists model variants from the database in a Browse grid, with icon columns
 * for stock, orders and stock alerts, a photo diaporama, a barcode search and a store picker. The
 * constructor sets up column formats, the row-styling callback and the image list, and hooks into
 * a static store-list event. On Shown, the window either preselects a variant through SelectModele
 * and Reader_DatasReady or builds the full list. Each row read passes through IconTypeModele. Each
 * valid selection fills InfoCurrentModele, rebinds the diaporama and runs a background query for
 * the variant's stores. That query's result replaces the static ListMagasin and is broadcast to
 * every open sheet. Closing the form removes its static subscriptions and its entry in
 * LieurFiche.FicheEncours.
 */
using System.Threading;
using Parametre;
using RenraLix;
using System.Windows.Forms;
using System.Drawing;
using System;
using JaldaNex;
using ObnoTor;
using TelleLio;
using Filters;
using InfosReaders;
using MelnoBex;
using LoadResources;
using SqlPhotosCollection;
using static LectureCodeBarres.QueVeuxTu;
using System.Collections.Generic;
using LienSGBDM;
using DesignProgress;
using RepGestionSQL;
using LectureCodeBarres;
using TemplateObjet.ParamsControl;
using TemplateObjet;
using Browse;
using System.Resources;
using Listes;

namespace FicheStock
{
	/// <summary>
	/// Description résumée de FSMere.
	/// </summary>
	public class FSMere : ObnoTor.VForm, TelleLio.Lieur.IFormLier
	{
		/// <summary>
		/// Raised only from the selection completion handler, after a store query that ended
		/// without error. Its arguments carry the freshly read list, whose contents match
		/// ListMagasin at that moment.
		/// </summary>
		public static event System.EventHandler<EventArgsListMagasin> EvModificationDesMagasins = null;
		/// <summary>
		/// Holds the no_magasin values of the variant last queried in any sheet. It starts empty,
		/// so a sheet opened before any selection gets every store disabled by
		/// FSMere_EvModificationDesMagasins.
		/// </summary>
		public static System.Collections.Generic.List<string> ListMagasin = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Cached reader ordinals of flag, artstock, artcde and artalert. A value of -1 means "not
		/// resolved yet", and only _Pos1 is tested for it.
		/// </summary>
		int _Pos1 = -1, _Pos2 = -1, _Pos3 = -1, _Pos4 = -1;
		public class EventArgsListMagasin : System.EventArgs
		{
			public readonly System.Collections.Generic.List<string> ListMagasin;
			/// <summary>
			/// Leaves ListMagasin null. Every place in this class that raises or applies the event
			/// uses the list constructor instead.
			/// </summary>
			public EventArgsListMagasin() { }
			public EventArgsListMagasin(System.Collections.Generic.List<string> ListMagasin) { this.ListMagasin = ListMagasin; }
		}
		/// <summary>
		/// Exposes the store picker whose active stores follow the shared ListMagasin.
		/// </summary>
		public RenraLix.AvMagasin CurrentMagasin
		{
			get { return avMagasin1; }
		}


		/// <summary>
		/// Both selection results stay empty until vButtonSelect_Click. They are reset to empty
		/// there when no valid row is selected.
		/// </summary>
		string _NoModeleSelected = "";
		string _NoCritModSelected = "";
		public string NoModeleSelected
		{
			get { return _NoModeleSelected;}
		}
		public string NoCritModSelected
		{
			get { return _NoCritModSelected;}
		}
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Browse.Browse browse1;
		private Browse.BrowseColumnHeader bModele;
		private Browse.BrowseColumnHeader bNiveau1;
		private Browse.BrowseColumnHeader bNiveau2;
		private Browse.BrowseColumnHeader bNiveau3;
		private Browse.BrowseColumnHeader bRfs;
		private Browse.BrowseColumnHeader bMarque;
		private Browse.BrowseColumnHeader bModLib;
        private Browse.BrowseColumnHeader bCritLib;
        MelnoBex.VTabControl vTabControl1;
		MelnoBex.VTabPage vTabPage1;
		MelnoBex.VTabPage vTabPage2;
		MelnoBex.VTabPage vTabPage3;
		private Browse.BrowseColumnHeader bCollect;
		private Browse.BrowseColumnHeader bSaison;
		private Browse.BrowseColumnHeader bDateLiv;
		SqlPhotosCollection.MiniPhoto.DiaporamaModele Diaporama1;
		private Browse.BrowseColumnHeader bCategorie1;
		private Browse.BrowseColumnHeader bCategorie2;
		private Browse.BrowseColumnHeader bCategorie3;
		private Browse.BrowseColumnHeader bCategorie4;
		MelnoBex.Templates.VButtonTemplate vfermer;
		RenraLix.AvMagasin avMagasin1;
		MelnoBex.VTabPage vTabPage4;
		private Browse.BrowseColumnHeader bNiveau4;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateSupp;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateModif;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateCreate;
		private MelnoBex.VSplitContainer vSplitContainerHautBas;
		private MelnoBex.VSplitContainer vSplitContainerGchDroit;
		private MelnoBex.Templates.VButtonTemplate vButtonSelect;
		/// <summary>
		/// Has one slot per InfoModele value. browse1_SelectedIndexChanged overwrites all eleven
		/// slots with the formatted cell texts on each valid selection, so the values always belong
		/// to the last valid selection.
		/// </summary>
		public readonly string[] InfoCurrentModele = new string[11];
		private ObnoTor.FormFlottante.ConteneurTabForm conteneurTabForm1;
        private MelnoBex.VLabel vLabelCB;
        private MelnoBex.VLabel vLabelMonnaie;
        private MelnoBex.VLabel vLabelTarification;
        private RenraLix.AvRechFile avRechFileTarification;
        private RenraLix.AvRechFile avRechFileMonnaie;
        private LectureCodeBarres.ControlCode vTextBoxCB;
        private LienSGBDM.UIs.FileSchema fcode;
        private MelnoBex.VSplitContainer vSplitFix;
		private MelnoBex.VCheckBox vCheckPhoto;
		private System.Windows.Forms.ImageList imageList1;
		private Listes.BStyle bSNormal;
		private Listes.BStyle bSlot;
		private Listes.BStyle bSService;
		private Listes.BStyle bSRouge;
		private Listes.BStyle bSVert;
		private Listes.BStyle bSJaune;
		private Listes.BStyle bSBleu;
		private Listes.BStyle bSVide;
		private Browse.BrowseColumnHeader bTagStock;
		private Browse.BrowseColumnHeader bTagCde;
		private Browse.BrowseColumnHeader bTagSTM;
		Browse.BrowseColumnHeader bDatedebliv;
		TelleLio.Lieur.GenericLieurFiche _GenericLieurFiche;
		/// <summary>
		/// Holds the last variant whose stores were queried. Reselecting the same variant therefore
		/// does not start another store query.
		/// </summary>
		private string _oldrefCrit = "";
		public FSMere()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// Forces the format of each grouping and label column; the strings are the aliases
			// passed to Browse.AutoFormat for that column.
			Browse.AutoFormat.ForceFormat(bRfs, Browse.FormatHeaderType.Sous_famille, new string[] { "rfs" });
			Browse.AutoFormat.ForceFormat(bSaison, Browse.FormatHeaderType.Saison, new string[] { "s" });
			Browse.AutoFormat.ForceFormat(bNiveau1, Browse.FormatHeaderType.Niveau1, new string[] { "n1" });
			Browse.AutoFormat.ForceFormat(bNiveau2, Browse.FormatHeaderType.Niveau2, new string[] { "n2" });
			Browse.AutoFormat.ForceFormat(bNiveau3, Browse.FormatHeaderType.Niveau3, new string[] { "n3" });
			Browse.AutoFormat.ForceFormat(bNiveau4, Browse.FormatHeaderType.Niveau4, new string[] { "n4" });
			Browse.AutoFormat.ForceFormat(bCategorie1, Browse.FormatHeaderType.Categorie1, new string[] { "c1" });
			Browse.AutoFormat.ForceFormat(bCategorie2, Browse.FormatHeaderType.Categorie2, new string[] { "c2" });
			Browse.AutoFormat.ForceFormat(bCategorie3, Browse.FormatHeaderType.Categorie3, new string[] { "c3" });
			Browse.AutoFormat.ForceFormat(bCategorie4, Browse.FormatHeaderType.Categorie4, new string[] { "c4" });
			Browse.AutoFormat.ForceFormat(bModLib, Browse.FormatHeaderType.Modele, new string[] { "m" });
			Browse.AutoFormat.ForceFormat(bCritLib, Browse.FormatHeaderType.Critere, new string[] { "c" });
			Browse.AutoFormat.ForceFormat(bCollect, Browse.FormatHeaderType.Collection, new string[] { "col" });
			Browse.AutoFormat.ForceFormat(bMarque, Browse.FormatHeaderType.Marque, new string[] { "mf" });
			Browse.AutoFormat.ForceFormat(bModele, Browse.FormatHeaderType.Code_Modele, new string[] { "m" });
			this.browse1.Select();
			// Both pickers only display the user's default tarification and currency. They are
			// disabled so those defaults cannot be changed from this window.
			this.avRechFileTarification.Enabled = false;
			this.avRechFileTarification.Choix = Parametre.CurrentUser.Params.Comportement.TarificationDefaut;
			this.avRechFileMonnaie.Enabled = false;
			this.avRechFileMonnaie.Choix = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
			// Registers this sheet in the shared list of open sheets. FSMere_FormClosed removes
			// it.
			TelleLio.Lieur.LieurFiche.FicheEncours.Add(this);
			if(!Params.DesignMode)
			{
				// The event and ListMagasin are static, so every open stock sheet follows the
				// stores of the model last selected in any of them. The handler is removed again
				// in FSMere_FormClosed so a closed form is not kept alive by the static event.
				EvModificationDesMagasins += new System.EventHandler<EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
				// Applies the current shared store list at once, so a newly opened window matches
				// the others.
				this.FSMere_EvModificationDesMagasins(this, new EventArgsListMagasin(ListMagasin));
			}
			this._GenericLieurFiche = new TelleLio.Lieur.GenericLieurFiche(this.browse1);
			// The order of these images must match the ImageIndex values 0 to 7 of the BStyle
			// entries (bSNormal to bSVide), because each style draws the image at its own index.
			this.imageList1.Images.Add(LoadPack.Images("ModNormal"));
			this.imageList1.Images.Add(LoadPack.Images("ModLot"));
			this.imageList1.Images.Add(LoadPack.Images("ModService"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT1"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT2"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT3"));
			this.imageList1.Images.Add(LoadPack.Images("StockIdealModT4"));
			this.imageList1.Images.Add(LoadPack.Images("vide"));

			// Gives the browse a callback that runs for each row read, and IconTypeModele styles
			// that row's tag and model cells.
			this.browse1.procGT = new PTransformeGT(this.IconTypeModele);

			((BColumnHeader)this.bTagCde).procStyle = new RepCommon.ProcedureFormatage.PTransform(this._TransformTag);
			((BColumnHeader)this.bTagSTM).procStyle = new RepCommon.ProcedureFormatage.PTransform(this._TransformTag);
			((BColumnHeader)this.bTagStock).procStyle = new RepCommon.ProcedureFormatage.PTransform(this._TransformTag);

			// The ?IMG<name> markers use the same pack image names that fill imageList1, so the
			// tooltip legends show the icons drawn in the cells.
			this.bModele.InfoToolTip = LoadPack.Translate("Modèles\n?IMG<ModNormal> Modèle normal\n?IMG<ModLot> Lot\n?IMG<ModService> Service");
			this.bTagStock.InfoToolTip = LoadPack.Translate("Marque les modèles en stock\n?IMG<vide> Modèle sans stock\n?IMG<StockIdealModT2> Modèle avec du stock\n?IMG<StockIdealModT1> Modèle en stock négatif");
            this.bTagCde.InfoToolTip = LoadPack.Translate("Marque les modèles en commande\n?IMG<vide> Modèle sans commande\n?IMG<StockIdealModT4> Modèle en commandes");
			this.bTagSTM.InfoToolTip = LoadPack.Translate("Marque les modèles en alerte de stock\n?IMG<vide> Modèle non paramétré\n?IMG<StockIdealModT3> Modèle avec un stock idéal\n?IMG<StockIdealModT1> Modèle en alerte de stock");

			// FSMere_EvPlugIn applies the plug-in parameter when it is an object array. A string
			// parameter is handled in FSMere_Shown instead.
			EvPlugIn += new System.EventHandler(this.FSMere_EvPlugIn);
		}
		/// <summary>
		/// Returning an empty string leaves the three tag columns without text. Only the style
		/// image chosen in IconTypeModele is visible there.
		/// </summary>
		string _TransformTag(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader) { return ""; }
		/// <summary>
		/// ParamPlug as object[] carries the plug-in kind at [0] and a FilterComponent at [1].
		/// SauveFiltre is turned off so the filter applied by the plug-in is not saved as the
		/// user's filter.
		/// </summary>
		private void FSMere_EvPlugIn(object sender, System.EventArgs e)
		{
			if(ParamPlug != null && ParamPlug is object[])
			{
				object[] plug = (object[])ParamPlug;
				// The casts expect plug[0] to be a TypeParam and plug[1] to be a FilterComponent,
				// and any other element types throw InvalidCastException. Plug-in kinds other than
				// ListCrit leave the browse unchanged.
				if(((PlugIns.PluginSelectList.TypeParam)plug[0]) == PlugIns.PluginSelectList.TypeParam.ListCrit)
				{
					this.browse1.SauveFiltre = false;
					this.browse1.SetFilters(((Filters.FilterComponent)plug[1]).XMLFilter);
				}
			}
		}
		/// <summary>
		/// Runs once per row read, after the row has been added, so the row to style is always the
		/// last item. data[0] to data[3] are the first four columns in Columns order: stock tag,
		/// order tag, stock-alert tag and model.
		/// </summary>
		void IconTypeModele(System.Data.IDataReader Reader,int l, Browse.BrowseColumnHeader[] TmpTableColAdd,Listes.BListViewItemCollection items)
		{
			Listes.BListViewItem TmpItem = items[items.Count - 1];
			// Column ordinals are looked up on the first row only and kept for the life of the
			// form, so the column names must stay the same in every query of this browse.
			if(_Pos1 == -1)
			{
				_Pos1 = Reader.GetOrdinal("flag");
				_Pos2 = Reader.GetOrdinal("artstock");
				_Pos3 = Reader.GetOrdinal("artcde");
				_Pos4 = Reader.GetOrdinal("artalert");
			}
			// The mask keeps only the model-type bits of flag. A masked value matching none of the
			// three cases leaves the model cell's appearance as it was.
			switch((RepCommon.TypeModeles)(Reader.GetInt32(_Pos1) & (int)RepCommon.TypeModeles.Mask))
			{
				case RepCommon.TypeModeles.Normal:
					TmpItem.data[3].Apparence = (int)BListViewItemApparenceData.Apparences.StyleNormal;
					break;
				case RepCommon.TypeModeles.Lot:
					TmpItem.data[3].Apparence = (int)BListViewItemApparenceData.Apparences.StyleSlot;
					break;
				case RepCommon.TypeModeles.Service:
					TmpItem.data[3].Apparence = (int)BListViewItemApparenceData.Apparences.StyleService;
					break;
			}
			// A positive artstock shows green and zero shows the empty style.
			if(Reader.GetInt32(_Pos2) > 0)
				TmpItem.data[0].Apparence = (int)BListViewItemApparenceData.Apparences.StyleVert;
			else if(Reader.GetInt32(_Pos2) < 0)
				TmpItem.data[0].Apparence = (int)BListViewItemApparenceData.Apparences.StyleRouge;
			else
				TmpItem.data[0].Apparence = (int)BListViewItemApparenceData.Apparences.StyleVide;
			// artcde is 1 when c.n_artencde is non-zero, so any order quantity, positive or
			// negative, shows blue.
			if(Reader.GetInt32(_Pos3) != 0)
				TmpItem.data[1].Apparence = (int)BListViewItemApparenceData.Apparences.StyleBleu;
			else
				TmpItem.data[1].Apparence = (int)BListViewItemApparenceData.Apparences.StyleVide;
			// artalert is built in SQL as (alert << 1) + (minimum stock set). Example: minimum set
			// with no alert gives 0 + 1 = 1, shown yellow; alert with minimum set gives 2 + 1 = 3,
			// shown red; 0 and 2 show empty.
			switch(Reader.GetInt32(_Pos4))
			{
				case 1:
					TmpItem.data[2].Apparence = (int)BListViewItemApparenceData.Apparences.StyleJaune;
					break;
				case 3:
					TmpItem.data[2].Apparence = (int)BListViewItemApparenceData.Apparences.StyleRouge;
					break;
				case 2:
				default:
					TmpItem.data[2].Apparence = (int)BListViewItemApparenceData.Apparences.StyleVide;
					break;
			}
		}
		/// <summary>
		/// Enables only the stores in e.ListMagasin. If nothing is selected yet, the first
		/// available store becomes the selection. With no stores available the selection is
		/// cleared.
		/// </summary>
		private void FSMere_EvModificationDesMagasins(object sender, EventArgsListMagasin e)
		{
			// Activates every store first. The loop then enables or disables each available store
			// by membership in e.ListMagasin.
			this.avMagasin1.SetAllMagasinActive();
			int count = 0;
			foreach(InfosReaders.InfosMagasin mag in avMagasin1.MagasinsDispo)
			{
				this.avMagasin1.SetActivity(mag, e.ListMagasin.Contains(mag.NoMagasin));
				// Only the first store in MagasinsDispo order can be picked, and only when nothing
				// is selected. It is picked even if that store was just disabled.
				if(this.avMagasin1.SelectedMagasin == null)
					this.avMagasin1.SelectedMagasin = mag;
				++count;
			}
			// A count of zero means no store is available at all, not that none is in the list.
			if(count == 0)
				avMagasin1.SelectedMagasin = null;
		}
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Called whenever any MiniPhoto saves. For a multi-photo save the whole list is rebuilt;
		/// otherwise the new sequence number is stored only if it concerns the selected critmod. An
		/// empty sequence number means no photos and maps to 0.
		/// </summary>
		private void MiniPhoto_EvSqlSauve(object sender, SqlPhotosCollection.EventArgsSequencePhoto e)
		{
			Browse.Browse Liste = browse1;
			if(e.MultiPhoto)
			{
				// Convert.ToInt64 expects digits. An empty sequence number binds the diaporama to
				// number 0, meaning no photos.
				string no_exist = e.No_SequencePhoto;
				if(no_exist != "")
					this.Diaporama1.NoDiaporama = Convert.ToInt64(no_exist);
				else
					this.Diaporama1.NoDiaporama = 0;

                Diaporama1.SetReference((string)Liste.ChampDeReference);
				// The diaporama is bound read-only here, whatever the designer value Always says.
				this.Diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Never;
				// A multi-photo save can affect several rows, so the whole list is regenerated
				// rather than one row patched.
				Liste.GeneListe();
			}
			else if((string)Liste.ChampDeReference == e.No_Reference)
			{
				
				// Stores the sequence number in custom data 0 of the selected row, which is where
				// browse1_SelectedIndexChanged reads it on a later selection. An empty number is
				// stored as 0L.
				Liste.SetCustomData(0, e.No_SequencePhoto == "" ? 0L : Convert.ToInt64(e.No_SequencePhoto));
				// The value read back is a long, so its text is never empty. An empty sequence
				// number therefore arrives here as "0" and binds number 0.
				string no_exist = Liste.GetCustomData(0).ToString();
				if(no_exist != "")
					this.Diaporama1.NoDiaporama = Convert.ToInt64(no_exist);
				else
					this.Diaporama1.NoDiaporama = 0;

				this.Diaporama1.SetReference((string)Liste.ChampDeReference);
				this.Diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Never;
			}
		}
		/// <summary>
		/// The select button starts disabled and is enabled by the first valid row selection.
		/// </summary>
		public void ActiveSelectModele()
		{
			// The designer hides this button. Making it visible is what lets
			// browse1_SelectedIndexChanged enable it, since that handler only enables a visible
			// button.
			this.vButtonSelect.Show();
			this.vButtonSelect.Enabled = false;
		}

		/// <summary>
		/// Each assignment appends to the existing SQL clause; nothing is replaced.
		/// </summary>
		public string AddConditionWhere
		{
			// Nothing is inserted between successive values. For example, setting " AND x" then "
			// AND y" yields " AND x AND y", so each value must bring its own leading connector.
			set { this.browse1.SqlAddWhere += value; }
		}
		public string AddTable
		{
			// Like AddConditionWhere, each value is concatenated to SqlAddTable as given, with no
			// separator added.
			set { this.browse1.SqlAddTable += value; }
		}

		/// <summary>
		/// For a model photo the list is rebuilt. Otherwise the new diaporama number is stored as
		/// custom data 0 of the selected row; the lock serializes this with other code that locks
		/// the browse.
		/// </summary>
		private void Diaporama1_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
		{
			// A model-level photo applies to every variant of the model, so the list is rebuilt
			// instead of updating one row.
			if(this.Diaporama1.PhotoModele)
			{
				browse1.GeneListe();
			}
			else if(this.browse1.SelectValide())
			{
				lock(this.browse1)
				{
					this.browse1.SetCustomData(0,Source.NoDiaporama);
				}
			}
		}
		/// <summary>
		/// A control has a single parent, so the shared browse is moved onto the newly selected tab
		/// page. The default tab keeps the user's column layout; the other tabs reset icons and
		/// positions, then show their two grouping columns and move the first one to position 0.
		/// </summary>
		private void vTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// pour forcer l'affichage dans le nouveau tableau :
			this.vTabControl1.SelectedTab.Controls.Add(this.browse1);
			
			// Leaving the default tab's columns untouched keeps the user's layout there. Every
			// other tab starts from image index -1 and the designer column order.
			if(this.vTabControl1.SelectedTab != this.vTabPage4)
			{
				for(int i = 0; i < this.browse1.Columns.Count;i++)
				{
					this.browse1.Columns[i].ImageIndex = -1;
					this.browse1.Columns[i].PosIndex = this.browse1.Columns[i].Index;
				}
			}
			if(this.vTabControl1.SelectedTab == this.vTabPage1)
			{
				// Sets image index 0 on this tab's two grouping columns, after the loop above
				// cleared it on every column, and shows them if they are hidden.
				bModele.ImageIndex = 0;
				bMarque.ImageIndex = 0;
				if(bModele.IsCacher())
					bModele.Montrer();
				if(bMarque.IsCacher())
					bMarque.Montrer();
			}
			else if(this.vTabControl1.SelectedTab == this.vTabPage2)
			{
				bMarque.ImageIndex = 0;
				bRfs.ImageIndex = 0;
				if(bRfs.IsCacher())
					bRfs.Montrer();
				if(bMarque.IsCacher())
					bMarque.Montrer();
				// Moves Marque to the first display position, so this tab groups by brand and then
				// sub-family.
				bMarque.PosIndex = 0;
			}
			else if(this.vTabControl1.SelectedTab == this.vTabPage3)
			{
				bMarque.ImageIndex = 0;
				bRfs.ImageIndex = 0;
				if(bRfs.IsCacher())
					bRfs.Montrer();
				if(bMarque.IsCacher())
					bMarque.Montrer();
				// Moves the sub-family column first, which is the reverse order of vTabPage2.
				bRfs.PosIndex = 0;
			}
			// Reorders and redraws with the new column positions; this must follow the PosIndex
			// changes.
			this.browse1.OrderList(null);
			this.browse1.RefreshColumns();
		}
		/// <summary>
		/// Runs on each selection change. Everything below is skipped unless the browse reports a
		/// valid selection.
		/// </summary>
		private void browse1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.browse1.SelectValide())
			{
				Browse.Browse Liste = sender as Browse.Browse; // pour les appel recursif
				if (Liste.SelectValide())
				{
					if (vButtonSelect.Visible)
						vButtonSelect.Enabled = true;
					this.Diaporama1.TitleDiaporamaByDefault = LoadPack.StringFormat("Modèle {0}",Liste.Items[Liste.Selected].data[0].donnee);
					// Custom data 0 holds c.no_sequencephoto, the first column of SqlAddColSelect;
					// an empty value means the model has no photo set.
					string no_exist = Liste.GetCustomData(0).ToString();
					if(no_exist != "")
						this.Diaporama1.NoDiaporama = Convert.ToInt64(no_exist);
					else
						this.Diaporama1.NoDiaporama = 0;

					Diaporama1.SetReference((string)this.browse1.ChampDeReference);
					this.Diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Never;
					// infos modele ========================================================================
					this.InfoCurrentModele[(int)InfoModele.NoModele] = Liste.Items[Liste.Selected].data[this.bModele.Index].formatText(this.bModele);
					this.InfoCurrentModele[(int)InfoModele.Niv1] = Liste.Items[Liste.Selected].data[this.bNiveau1.Index].formatText(this.bNiveau1);
					this.InfoCurrentModele[(int)InfoModele.Niv2] = Liste.Items[Liste.Selected].data[this.bNiveau2.Index].formatText(this.bNiveau2);
					this.InfoCurrentModele[(int)InfoModele.Niv3] = Liste.Items[Liste.Selected].data[this.bNiveau3.Index].formatText(this.bNiveau3);
					this.InfoCurrentModele[(int)InfoModele.NoRFS] = Liste.Items[Liste.Selected].data[this.bRfs.Index].formatText(this.bRfs);
					this.InfoCurrentModele[(int)InfoModele.NoMarque] = Liste.Items[Liste.Selected].data[this.bMarque.Index].formatText(this.bMarque);
					this.InfoCurrentModele[(int)InfoModele.Saison] = Liste.Items[Liste.Selected].data[this.bSaison.Index].formatText(this.bSaison);
					this.InfoCurrentModele[(int)InfoModele.NoCollection] = Liste.Items[Liste.Selected].data[this.bCollect.Index].formatText(this.bCollect);
					this.InfoCurrentModele[(int)InfoModele.ModelLib] = Liste.Items[Liste.Selected].data[this.bModLib.Index].formatText(this.bModLib);
					this.InfoCurrentModele[(int)InfoModele.CriterionLib] = Liste.Items[Liste.Selected].data[this.bCritLib.Index].formatText(this.bCritLib);
					this.InfoCurrentModele[(int)InfoModele.Niv4] = Liste.Items[Liste.Selected].data[this.bNiveau4.Index].formatText(this.bNiveau4);
					// evite les plantages quand la sélection n'est pas correcte :
					if(this.browse1.ChampDeReference.ToString() != "" && _oldrefCrit != this.browse1.ChampDeReference.ToString())
					{
						DesignProgress.Traitment Thread;
						// Rows are collected into a local list on the worker thread; the shared
						// ListMagasin is only replaced in the completion handler, after a run
						// without error.
						List<string> liste = new System.Collections.Generic.List<string>();
						// Set before the query runs. A query that fails for this variant is not
						// retried until another variant has been selected in between.
						_oldrefCrit = this.browse1.ChampDeReference.ToString();

						Thread = new Traitment();
						Thread.TraitmentProc += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
						{
							// comme c'est une multi requêtes on passe pas par BrowseExecuter !
							SQLDirectReader DirectReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT a.no_magasin FROM article as a LEFT JOIN magasin AS mag ON (a.no_magasin=mag.no_magasin) WHERE (a.no_critmod = '{0}') GROUP BY a.no_magasin,mag.code_magasin ORDER BY mag.code_magasin",this.browse1.ChampDeReference.ToString().Replace("'", "''")));
							DirectReader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
							{
								while(SqlDataResult.DataReader.Read())
								{
									// Checking for cancellation on each row lets the progress
									// dialog stop a long read.
									Reader.CancelCheck();
									liste.Add(SqlDataResult.DataReader.GetString(0));
								}
							};
                            // Runs the reader inside the same treatment, so its progress and
                            // cancellation go through Source.
                            DirectReader.Execute(Source);
						};
						Thread.TraitmentComplete += delegate(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
						{ 
							// On error, ListMagasin and every sheet's store picker keep their
							// previous state.
							if(Error == null)
							{
								// Raises the static event, so every open stock sheet is updated,
								// this one included.
								ListMagasin.Clear();
								ListMagasin.AddRange(liste);
								if(EvModificationDesMagasins != null)
									EvModificationDesMagasins(this,new EventArgsListMagasin(liste));
								// The event handler still selects the first available store even
								// when every store is disabled. This clears the selection in this
								// sheet only when the variant has no store.
								if(liste.Count == 0)
									avMagasin1.SelectedMagasin = null;
							}
						};
						// Starts the treatment in the background with the owner form as its
						// parent. The completion handler then updates the shared store state.
						Thread.BeginExecute(this.Owner);
					}
				}
			}
		}
		/// <summary>
		/// Store changes are published to the linked tab forms only once the list has been built
		/// once (_Lecture is set in ApresConstructionListe).
		/// </summary>
		private void avMagasin1_ChangerCodeMag(object sender, System.EventArgs e)
		{
			// Before the first list build, store changes are not passed on to the linked tab
			// forms.
			if(this._Lecture)
				this.conteneurTabForm1.PublishContextChanged(this.browse1);
		}
		/// <summary>
		/// Collects the no_modele (custom data 1) of every selected row when MultiSelect is on, or
		/// of the current row otherwise, and passes them to the ParamModeleModif dialog.
		/// </summary>
		private void browse1_EventApresSuppression(object sender, Listes.EventRecord e)
		{
			object[] noModele;
			if(this.browse1.MultiSelect)
			{
				List<Listes.BListViewItem> items = this.browse1.GetMultiSelect();
				noModele = new object[items.Count];
				for(int i=0; i<items.Count; i++)
					noModele[i] = browse1.GetCustomData(items[i], 1).ToString();
			}
			else
			{
				noModele = new object[1];
				noModele[0] = browse1.GetCustomData(1).ToString();
			}
			((ParamModeleModif)e.CtrlModif).ReferenceModele = noModele;
			((ParamModeleModif)e.CtrlModif)._Dialog = ((ParamModeleModif)e.CtrlModif).AppelWindows();
		}

		/// <summary>
		/// A string ParamPlug is a critmod to preselect; otherwise the list is built unfiltered.
		/// </summary>
		private void FSMere_Shown(object sender, System.EventArgs e)
		{
			browse1.ActiveFocus = true;
			if(ParamPlug != null && ParamPlug is string)
			{
				SelectModele((string)ParamPlug);
			}
			else
			{
				browse1.GeneListe();
			}
		}

		/// <summary>
		/// Leaves both selected values empty when no valid row is selected, then closes the form;
		/// callers read NoModeleSelected and NoCritModSelected afterwards.
		/// </summary>
		private void vButtonSelect_Click(object sender, System.EventArgs e)
		{
			if(browse1.SelectValide())
			{
				// Returns the model number from custom data 1 and the variant from the reference
				// field c.no_critmod. The button is also the form's AcceptButton.
				_NoModeleSelected = browse1.GetCustomData(1).ToString();
				_NoCritModSelected = Convert.ToString(browse1.ChampDeReference);
			}
			else
			{
				_NoModeleSelected = "";
				_NoCritModSelected = "";
			}
			this.Close();
		}

		private void browse1_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			// Set after the first list build and never reset. From then on every store change is
			// published.
			this._Lecture = true;
		}

		bool _Lecture = false;

        /// <summary>
        /// A barcode restricts the filter to the critmod of the article found. If the browse has no
        /// current filter, nothing changes.
        /// </summary>
        private void vTextBoxCB_EvRechercheTerminer(object sender, LectureCodeBarres.EventArgsSelect e)
        {
            // The cast expects the search result to be a RetourArticle, and any other type throws
            // InvalidCastException.
            RetourArticle ar = (RetourArticle)e.Parametre;
            const string modele = "Modele";
            // Stops any browse search still running before the filter is replaced.
            browse1.CancelRecherche();
            FilterComponent Filtre = this.browse1.CurrentFilter;
            if (Filtre == null) return;
            Filtre.ResetFilter();
            // Excludes every model and then includes the scanned article's variant. For example,
            // scanning an article of variant X leaves only X in the list.
            Filtre.ExcludeAll(modele);
            Filtre.Include(modele, ar.No_CritMod);

            this.browse1.SetFilters(Filtre.XMLFilter);
            this.browse1.ActiveFocus = true;
            // Builds the list and positions on the scanned variant, as Reader_DatasReady does.
            this.browse1.GeneListe(ar.No_CritMod);
        }

		private void Diaporama1_DiaporamaSqlSauve(object sender, SqlPhotosCollection.EventArgsSequencePhoto e)
		{
		}

		private void FSMere_Load(object sender, System.EventArgs e)
		{
			// MiniPhoto_EvSqlSauve is a static event. FSMere_FormClosed removes the handler so a
			// closed form is no longer called.
			SqlPhotosCollection.MiniPhoto.MiniPhoto.EvSqlSauve += new System.EventHandler<EventArgsSequencePhoto>(MiniPhoto_EvSqlSauve);
		}
		/// <summary>
		/// Lists every critmod of the same model as No_Critmod, so the filter shows the whole
		/// model. A null value is treated as an empty string. The list itself is built in
		/// Reader_DatasReady.
		/// </summary>
		public void SelectModele(string No_Critmod)
		{
			// The subquery finds the model of the given variant, and the outer query returns all
			// of that model's variants. For example, a variant of model M yields every critmod
			// whose no_modele is M.
			LienSGBDM.SQLReader Sel = new LienSGBDM.SQLReader(string.Format("SELECT no_critmod FROM critmod WHERE no_modele IN (SELECT c.no_modele FROM critmod AS c WHERE c.no_critmod = '{0}')",(No_Critmod ?? "").Replace("'", "''")));

			Sel.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler (this.Reader_DatasReady);
			// ContextData carries the variant to position on once the asynchronous read completes.
			Sel.ContextData = No_Critmod;
            // Runs asynchronously with the containing form as parent, and Reader_DatasReady
            // receives the rows.
            Sel.BeginExecute(FindForm());
		}
		public string GetSelectedModele()
		{
			// The reference field is c.no_critmod, so this returns the selected variant, not the
			// model.
			return (string)browse1.ChampDeReference;
		}
		/// <summary>
		/// The filter is reset to exclude all models, then each critmod read is included.
		/// UpdateForFilter must come before GeneListe, which then positions on the critmod passed
		/// as ContextData.
		/// </summary>
		private void Reader_DatasReady(LienSGBDM.SQLReader Reader,RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			// on force le filtre avec les critmod voulu :
			browse1.CurrentFilter.ResetFilter();
			// If the read returns no rows, everything stays excluded and the rebuilt list is
			// empty.
			browse1.CurrentFilter.ExcludeAll("Modele");

			while(SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				browse1.CurrentFilter.Include("Modele", SqlDataResult.DataReader.GetString(0));
			}

			browse1.UpdateForFilter();
			
			browse1.ActiveFocus = true;
			browse1.GeneListe((string)Reader.ContextData);
		}

		/// <summary>
		/// Closes without touching the selection results. The button also carries
		/// DialogResult.Cancel and is the form's CancelButton.
		/// </summary>
		private void vfermer_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSMere));
            this.vButtonTemplateCreate = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateSupp = new MelnoBex.Templates.VButtonTemplate();
            this.conteneurTabForm1 = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage4 = new MelnoBex.VTabPage();
            this.browse1 = new Browse.Browse();
            this.bTagStock = new Browse.BrowseColumnHeader();
            this.bTagCde = new Browse.BrowseColumnHeader();
            this.bTagSTM = new Browse.BrowseColumnHeader();
            this.bModele = new Browse.BrowseColumnHeader();
            this.bNiveau1 = new Browse.BrowseColumnHeader();
            this.bNiveau2 = new Browse.BrowseColumnHeader();
            this.bNiveau3 = new Browse.BrowseColumnHeader();
            this.bNiveau4 = new Browse.BrowseColumnHeader();
            this.bRfs = new Browse.BrowseColumnHeader();
            this.bCategorie1 = new Browse.BrowseColumnHeader();
            this.bCategorie2 = new Browse.BrowseColumnHeader();
            this.bCategorie3 = new Browse.BrowseColumnHeader();
            this.bCategorie4 = new Browse.BrowseColumnHeader();
            this.bMarque = new Browse.BrowseColumnHeader();
            this.bModLib = new Browse.BrowseColumnHeader();
            this.bCritLib = new Browse.BrowseColumnHeader();
            this.bCollect = new Browse.BrowseColumnHeader();
            this.bSaison = new Browse.BrowseColumnHeader();
            this.bDatedebliv = new Browse.BrowseColumnHeader();
            this.bDateLiv = new Browse.BrowseColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.bSNormal = new Listes.BStyle();
            this.bSlot = new Listes.BStyle();
            this.bSService = new Listes.BStyle();
            this.bSRouge = new Listes.BStyle();
            this.bSVert = new Listes.BStyle();
            this.bSJaune = new Listes.BStyle();
            this.bSBleu = new Listes.BStyle();
            this.bSVide = new Listes.BStyle();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.Diaporama1 = new SqlPhotosCollection.MiniPhoto.DiaporamaModele();
            this.vSplitContainerHautBas = new MelnoBex.VSplitContainer();
            this.vSplitContainerGchDroit = new MelnoBex.VSplitContainer();
            this.vLabelCB = new MelnoBex.VLabel();
            this.vTextBoxCB = new LectureCodeBarres.ControlCode();
            this.fcode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabelMonnaie = new MelnoBex.VLabel();
            this.vLabelTarification = new MelnoBex.VLabel();
            this.vfermer = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitFix = new MelnoBex.VSplitContainer();
            this.avRechFileMonnaie = new RenraLix.AvRechFile();
            this.avRechFileTarification = new RenraLix.AvRechFile();
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.vCheckPhoto = new MelnoBex.VCheckBox();
            this.vTabControl1.SuspendLayout();
            this.vTabPage4.SuspendLayout();
            this.vSplitContainerHautBas.Panel1.SuspendLayout();
            this.vSplitContainerHautBas.Panel2.SuspendLayout();
            this.vSplitContainerHautBas.SuspendLayout();
            this.vSplitContainerGchDroit.Panel1.SuspendLayout();
            this.vSplitContainerGchDroit.Panel2.SuspendLayout();
            this.vSplitContainerGchDroit.SuspendLayout();
            this.vSplitFix.Panel1.SuspendLayout();
            this.vSplitFix.Panel2.SuspendLayout();
            this.vSplitFix.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonTemplateCreate
            // 
            this.vButtonTemplateCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonTemplateCreate.IconSize = 32;
            this.vButtonTemplateCreate.Image = null;
            this.vButtonTemplateCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCreate.ImageFromIconPack = "Creer";
            this.vButtonTemplateCreate.Location = new System.Drawing.Point(0, 145);
            this.vButtonTemplateCreate.MultiLineLabel = true;
            this.vButtonTemplateCreate.Name = "vButtonTemplateCreate";
            this.vButtonTemplateCreate.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCreate.TabIndex = 1;
            this.vButtonTemplateCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCreate, "Crée un nouvel enregistrement");
            this.vButtonTemplateCreate.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateModif
            // 
            this.vButtonTemplateModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonTemplateModif.IconSize = 32;
            this.vButtonTemplateModif.Image = null;
            this.vButtonTemplateModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateModif.ImageFromIconPack = "Modifier";
            this.vButtonTemplateModif.Location = new System.Drawing.Point(81, 145);
            this.vButtonTemplateModif.MultiLineLabel = true;
            this.vButtonTemplateModif.Name = "vButtonTemplateModif";
            this.vButtonTemplateModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateModif.TabIndex = 2;
            this.vButtonTemplateModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonTemplateModif, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateModif.UseVisualStyleBackColor = true;
            // 
            // vButtonTemplateSupp
            // 
            this.vButtonTemplateSupp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateSupp.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplateSupp.IconSize = 32;
            this.vButtonTemplateSupp.Image = null;
            this.vButtonTemplateSupp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateSupp.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateSupp.Location = new System.Drawing.Point(162, 145);
            this.vButtonTemplateSupp.MultiLineLabel = true;
            this.vButtonTemplateSupp.Name = "vButtonTemplateSupp";
            this.vButtonTemplateSupp.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateSupp.TabIndex = 3;
            this.vButtonTemplateSupp.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplateSupp, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateSupp.UseVisualStyleBackColor = true;
            // 
            // conteneurTabForm1
            // 
            this.conteneurTabForm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conteneurTabForm1.Location = new System.Drawing.Point(0, 0);
            this.conteneurTabForm1.Name = "conteneurTabForm1";
            this.conteneurTabForm1.SelectedIndex = 0;
            this.conteneurTabForm1.Size = new System.Drawing.Size(851, 138);
            this.conteneurTabForm1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.conteneurTabForm1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage4);
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(598, 139);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // vTabPage4
            // 
            this.vTabPage4.Controls.Add(this.browse1);
            this.vTabPage4.Location = new System.Drawing.Point(4, 22);
            this.vTabPage4.Name = "vTabPage4";
            this.vTabPage4.Size = new System.Drawing.Size(590, 113);
            this.vTabPage4.TabIndex = 3;
            this.vTabPage4.Text = "Par Défaut";
            this.vToolTip.SetToolTip(this.vTabPage4, "");
            // 
            // browse1
            // 
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = this.vButtonTemplateCreate;
            this.browse1.BLien = null;
            this.browse1.BModifier = this.vButtonTemplateModif;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = this.vButtonTemplateSupp;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.Color.Wheat;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Browse.BrowseColumnHeader[] {
            this.bTagStock,
            this.bTagCde,
            this.bTagSTM,
            this.bModele,
            this.bNiveau1,
            this.bNiveau2,
            this.bNiveau3,
            this.bNiveau4,
            this.bRfs,
            this.bCategorie1,
            this.bCategorie2,
            this.bCategorie3,
            this.bCategorie4,
            this.bMarque,
            this.bModLib,
            this.bCritLib,
            this.bCollect,
            this.bSaison,
            this.bDatedebliv,
            this.bDateLiv});
            this.browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.Join_collapse_limit = 1;
            this.browse1.LinkedTabForms = this.conteneurTabForm1;
            this.browse1.Location = new System.Drawing.Point(0, 0);
            this.browse1.MultiSelect = true;
            this.browse1.Name = "browse1";
            this.browse1.Rights = ((JaldaNex.CSTRights)(((((JaldaNex.CSTRights.Params_ReadFicheStock | JaldaNex.CSTRights.Params_WriteFicheStock)
            | JaldaNex.CSTRights.Params_WriteFicheStock)
            | JaldaNex.CSTRights.Params_WriteFicheStock)
            | JaldaNex.CSTRights.Params_WriteFicheStock)));
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(590, 113);
            this.browse1.SmallImageList = this.imageList1;
            this.browse1.SqlAddColSelect = "c.no_sequencephoto, c.no_modele, m.flag, COALESCE(l.qte, 0) AS qtelot";
            this.browse1.SqlAddTable = resources.GetString("browse1.SqlAddTable");
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "c.no_critmod";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "art.no_critmod";
            this.browse1.SqlLimite = 10;
            this.browse1.StyleCase.AddRange(new Listes.BStyle[] {
            this.bSNormal,
            this.bSlot,
            this.bSService,
            this.bSRouge,
            this.bSVert,
            this.bSJaune,
            this.bSBleu,
            this.bSVide});
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "FicheStock.ParamModeleModif, FicheStock";
            this.browse1.EventApresSuppression += new Listes.PEventArpreConstructeur(this.browse1_EventApresSuppression);
            this.browse1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse1_SelectedIndexChanged);
            this.browse1.EventModification += new Listes.EventData(this.browse1_EventModification);
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
            // 
            // bTagStock
            // 
            this.bTagStock.ChampSQL = "\'\', (case when c.n_artenstock > 0 then 1 when c.n_artenstock < 0 then -1 ELSE 0 END) AS artstock";
            this.bTagStock.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagStock.ColForeColor = System.Drawing.Color.Black;
            this.bTagStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagStock.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTagStock.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bTagStock.IconPackImg = null;
            this.bTagStock.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bTagStock.InfoToolTip = "Marque les modèles en stock";
            this.bTagStock.ListView = this.browse1;
            this.bTagStock.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTagStock.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagStock.Text = "Stock";
            this.bTagStock.Width = 20;
            // 
            // bTagCde
            // 
            this.bTagCde.ChampSQL = "\'\', (case when c.n_artencde <> 0 then 1 ELSE 0 END) AS artcde";
            this.bTagCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagCde.ColForeColor = System.Drawing.Color.Black;
            this.bTagCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTagCde.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bTagCde.IconPackImg = null;
            this.bTagCde.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bTagCde.InfoToolTip = "Marque les modèles en commande";
            this.bTagCde.ListView = this.browse1;
            this.bTagCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTagCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagCde.Text = "Commande";
            this.bTagCde.Width = 20;
            // 
            // bTagSTM
            // 
            this.bTagSTM.ChampSQL = "\'\', ((case when c.n_artenalerte <> 0 then 1 ELSE 0 END) << 1) + (case when c.n_" +
                "artavecstockmin <> 0 then 1 ELSE 0 END) AS artalert";
            this.bTagSTM.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagSTM.ColForeColor = System.Drawing.Color.Black;
            this.bTagSTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagSTM.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bTagSTM.FormatChamp = Listes.ColumnCasing.ProcString;
            this.bTagSTM.IconPackImg = null;
            this.bTagSTM.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bTagSTM.InfoToolTip = "Marque les modèles a réasortir sur \"Stock Idéaux\"";
            this.bTagSTM.ListView = this.browse1;
            this.bTagSTM.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bTagSTM.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bTagSTM.Text = "Idéaux (Stock)";
            this.bTagSTM.Width = 20;
            // 
            // bModele
            // 
            this.bModele.ChampSQL = "code_modele";
            this.bModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModele.ColForeColor = System.Drawing.Color.Black;
            this.bModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bModele.IconPackImg = null;
            this.bModele.ImageIndex = 0;
            this.bModele.ListView = this.browse1;
            this.bModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModele.Text = "Modèles";
            this.bModele.Width = 90;
            // 
            // bNiveau1
            // 
            this.bNiveau1.ChampSQL = "niveau1";
            this.bNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau1.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau1.IconPackImg = null;
            this.bNiveau1.ListView = this.browse1;
            this.bNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau1.Text = "Matières";
            this.bNiveau1.Width = 90;
            // 
            // bNiveau2
            // 
            this.bNiveau2.ChampSQL = "niveau2";
            this.bNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau2.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau2.IconPackImg = null;
            this.bNiveau2.ListView = this.browse1;
            this.bNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau2.Text = "Couleurs";
            this.bNiveau2.Width = 90;
            // 
            // bNiveau3
            // 
            this.bNiveau3.ChampSQL = "niveau3";
            this.bNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau3.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau3.IconPackImg = null;
            this.bNiveau3.ListView = this.browse1;
            this.bNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau3.Text = "Divers";
            this.bNiveau3.Width = 60;
            // 
            // bNiveau4
            // 
            this.bNiveau4.ChampSQL = "niveau4";
            this.bNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau4.ColForeColor = System.Drawing.Color.Black;
            this.bNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNiveau4.IconPackImg = null;
            this.bNiveau4.ListView = this.browse1;
            this.bNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bNiveau4.Text = "Divers 2";
            this.bNiveau4.Width = 60;
            // 
            // bRfs
            // 
            this.bRfs.ChampSQL = "code_rfs";
            this.bRfs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bRfs.ColForeColor = System.Drawing.Color.Black;
            this.bRfs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bRfs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRfs.IconPackImg = null;
            this.bRfs.ListView = this.browse1;
            this.bRfs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRfs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bRfs.Text = "Sous-Familles";
            this.bRfs.Width = 90;
            // 
            // bCategorie1
            // 
            this.bCategorie1.ChampSQL = "categorie1";
            this.bCategorie1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie1.ColForeColor = System.Drawing.Color.Black;
            this.bCategorie1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCategorie1.IconPackImg = null;
            this.bCategorie1.ListView = this.browse1;
            this.bCategorie1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCategorie1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie1.Text = "Catégorie 1";
            this.bCategorie1.Width = 90;
            // 
            // bCategorie2
            // 
            this.bCategorie2.ChampSQL = "categorie2";
            this.bCategorie2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie2.ColForeColor = System.Drawing.Color.Black;
            this.bCategorie2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCategorie2.IconPackImg = null;
            this.bCategorie2.ListView = this.browse1;
            this.bCategorie2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCategorie2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie2.Text = "Catégorie 2";
            this.bCategorie2.Width = 90;
            // 
            // bCategorie3
            // 
            this.bCategorie3.ChampSQL = "categorie3";
            this.bCategorie3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie3.ColForeColor = System.Drawing.Color.Black;
            this.bCategorie3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCategorie3.IconPackImg = null;
            this.bCategorie3.ListView = this.browse1;
            this.bCategorie3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCategorie3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie3.Text = "Catégorie 3";
            this.bCategorie3.Width = 90;
            // 
            // bCategorie4
            // 
            this.bCategorie4.ChampSQL = "categorie4";
            this.bCategorie4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie4.ColForeColor = System.Drawing.Color.Black;
            this.bCategorie4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCategorie4.IconPackImg = null;
            this.bCategorie4.ListView = this.browse1;
            this.bCategorie4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCategorie4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCategorie4.Text = "Catégorie 4";
            this.bCategorie4.Width = 90;
            // 
            // bMarque
            // 
            this.bMarque.ChampSQL = "marque_nom";
            this.bMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bMarque.ColForeColor = System.Drawing.Color.Black;
            this.bMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMarque.IconPackImg = null;
            this.bMarque.ImageIndex = 0;
            this.bMarque.ListView = this.browse1;
            this.bMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bMarque.Text = "Marque";
            this.bMarque.Width = 90;
            // 
            // bModLib
            // 
            this.bModLib.ChampSQL = "mod_libelle";
            this.bModLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModLib.ColForeColor = System.Drawing.Color.Black;
            this.bModLib.ColonneEdit = true;
            this.bModLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bModLib.IconPackImg = null;
            this.bModLib.ListView = this.browse1;
            this.bModLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bModLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bModLib.Text = "Libellés modèles";
            this.bModLib.Width = 100;
            // 
            // bCritLib
            // 
            this.bCritLib.ChampSQL = "crit_libelle";
            this.bCritLib.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCritLib.ColForeColor = System.Drawing.Color.Black;
            this.bCritLib.ColonneEdit = true;
            this.bCritLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCritLib.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCritLib.IconPackImg = null;
            this.bCritLib.ListView = this.browse1;
            this.bCritLib.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCritLib.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCritLib.Text = "Libellés critères";
            this.bCritLib.Width = 100;
            // 
            // bCollect
            // 
            this.bCollect.ChampSQL = "col_libelle";
            this.bCollect.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCollect.ColForeColor = System.Drawing.Color.Black;
            this.bCollect.ColonneEdit = true;
            this.bCollect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCollect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bCollect.IconPackImg = null;
            this.bCollect.ListView = this.browse1;
            this.bCollect.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bCollect.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bCollect.Text = "Collection";
            this.bCollect.Width = 80;
            // 
            // bSaison
            // 
            this.bSaison.ChampSQL = "saison";
            this.bSaison.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSaison.ColForeColor = System.Drawing.Color.Black;
            this.bSaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSaison.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSaison.IconPackImg = null;
            this.bSaison.ListView = this.browse1;
            this.bSaison.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bSaison.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSaison.Text = "Saison";
            this.bSaison.Width = 50;
            // 
            // bDatedebliv
            // 
            this.bDatedebliv.ChampSQL = "c.premiere_date_liv";
            this.bDatedebliv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDatedebliv.ColForeColor = System.Drawing.Color.Black;
            this.bDatedebliv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDatedebliv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDatedebliv.FormatChamp = Listes.ColumnCasing.Date;
            this.bDatedebliv.IconPackImg = null;
            this.bDatedebliv.InfoToolTip = "Première date de réception dans la base du critère";
            this.bDatedebliv.ListView = this.browse1;
            this.bDatedebliv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDatedebliv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDatedebliv.Text = "Pre Date Liv";
            this.bDatedebliv.Width = 60;
            // 
            // bDateLiv
            // 
            this.bDateLiv.ChampSQL = "c.Derniere_Date_Liv";
            this.bDateLiv.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bDateLiv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDateLiv.ColForeColor = System.Drawing.Color.Black;
            this.bDateLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDateLiv.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bDateLiv.FormatChamp = Listes.ColumnCasing.Date;
            this.bDateLiv.IconPackImg = null;
            this.bDateLiv.InfoToolTip = "Dernière date de réception dans la base du critère";
            this.bDateLiv.ListView = this.browse1;
            this.bDateLiv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bDateLiv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bDateLiv.Text = "Der Date Liv";
            this.bDateLiv.Width = 90;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // bSNormal
            // 
            this.bSNormal.BackColor = System.Drawing.Color.White;
            this.bSNormal.CadreColor = System.Drawing.Color.Black;
            this.bSNormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSNormal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSNormal.IconPackImg = null;
            this.bSNormal.IconSize = 32;
            this.bSNormal.ImageIndex = 0;
            this.bSNormal.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSNormal.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSNormal.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSlot
            // 
            this.bSlot.BackColor = System.Drawing.Color.White;
            this.bSlot.CadreColor = System.Drawing.Color.Black;
            this.bSlot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSlot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSlot.IconPackImg = null;
            this.bSlot.IconSize = 32;
            this.bSlot.ImageIndex = 1;
            this.bSlot.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSlot.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSlot.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSService
            // 
            this.bSService.BackColor = System.Drawing.Color.White;
            this.bSService.CadreColor = System.Drawing.Color.Black;
            this.bSService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSService.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSService.IconPackImg = null;
            this.bSService.IconSize = 32;
            this.bSService.ImageIndex = 2;
            this.bSService.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSService.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSService.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSRouge
            // 
            this.bSRouge.BackColor = System.Drawing.Color.White;
            this.bSRouge.CadreColor = System.Drawing.Color.Black;
            this.bSRouge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSRouge.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSRouge.IconPackImg = null;
            this.bSRouge.IconSize = 32;
            this.bSRouge.ImageIndex = 3;
            this.bSRouge.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSRouge.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSRouge.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSVert
            // 
            this.bSVert.BackColor = System.Drawing.Color.White;
            this.bSVert.CadreColor = System.Drawing.Color.Black;
            this.bSVert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSVert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSVert.IconPackImg = null;
            this.bSVert.IconSize = 32;
            this.bSVert.ImageIndex = 4;
            this.bSVert.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSVert.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSVert.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSJaune
            // 
            this.bSJaune.BackColor = System.Drawing.Color.White;
            this.bSJaune.CadreColor = System.Drawing.Color.Black;
            this.bSJaune.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSJaune.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSJaune.IconPackImg = null;
            this.bSJaune.IconSize = 32;
            this.bSJaune.ImageIndex = 5;
            this.bSJaune.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSJaune.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSJaune.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSBleu
            // 
            this.bSBleu.BackColor = System.Drawing.Color.White;
            this.bSBleu.CadreColor = System.Drawing.Color.Black;
            this.bSBleu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSBleu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSBleu.IconPackImg = null;
            this.bSBleu.IconSize = 32;
            this.bSBleu.ImageIndex = 6;
            this.bSBleu.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSBleu.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSBleu.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bSVide
            // 
            this.bSVide.BackColor = System.Drawing.Color.White;
            this.bSVide.CadreColor = System.Drawing.Color.Black;
            this.bSVide.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSVide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bSVide.IconPackImg = null;
            this.bSVide.IconSize = 32;
            this.bSVide.ImageIndex = 7;
            this.bSVide.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bSVide.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bSVide.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(590, 113);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Par Modèle/Marque";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(590, 113);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Par Marque/Sous-famille";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // vTabPage3
            // 
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(590, 113);
            this.vTabPage3.TabIndex = 2;
            this.vTabPage3.Text = "Par Sous-famille/Marque";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // Diaporama1
            // 
            this.Diaporama1.AllowDrop = true;
            this.Diaporama1.BackColor = System.Drawing.SystemColors.Window;
            this.Diaporama1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Diaporama1.Location = new System.Drawing.Point(0, 0);
            this.Diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.Diaporama1.Name = "Diaporama1";
            this.Diaporama1.OnePictureOnly = false;
            this.Diaporama1.PhotosSizeMax = 0;
            this.Diaporama1.Size = new System.Drawing.Size(249, 168);
            this.Diaporama1.SlideTime = 0;
            this.Diaporama1.TabIndex = 0;
            this.Diaporama1.TabStop = false;
            this.Diaporama1.TitleDiaporamaByDefault = "Diaporama";
            this.vToolTip.SetToolTip(this.Diaporama1, "");
            this.Diaporama1.DiaporamaBinded += new SqlPhotosCollection.StdDiaporamaEvent(this.Diaporama1_DiaporamaBinded);
            this.Diaporama1.DiaporamaSqlSauve += new System.EventHandler<SqlPhotosCollection.EventArgsSequencePhoto>(this.Diaporama1_DiaporamaSqlSauve);
            // 
            // vSplitContainerHautBas
            // 
            this.vSplitContainerHautBas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainerHautBas.Location = new System.Drawing.Point(12, 42);
            this.vSplitContainerHautBas.Name = "vSplitContainerHautBas";
            this.vSplitContainerHautBas.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerHautBas.Panel1
            // 
            this.vSplitContainerHautBas.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerHautBas.Panel1.Controls.Add(this.vSplitContainerGchDroit);
            this.vToolTip.SetToolTip(this.vSplitContainerHautBas.Panel1, "");
            // 
            // vSplitContainerHautBas.Panel2
            // 
            this.vSplitContainerHautBas.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerHautBas.Panel2.Controls.Add(this.conteneurTabForm1);
            this.vToolTip.SetToolTip(this.vSplitContainerHautBas.Panel2, "");
            this.vSplitContainerHautBas.Size = new System.Drawing.Size(851, 310);
            this.vSplitContainerHautBas.SplitterDistance = 168;
            this.vSplitContainerHautBas.TabIndex = 0;
            this.vSplitContainerHautBas.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerHautBas, "");
            // 
            // vSplitContainerGchDroit
            // 
            this.vSplitContainerGchDroit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerGchDroit.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainerGchDroit.Name = "vSplitContainerGchDroit";
            // 
            // vSplitContainerGchDroit.Panel1
            // 
            this.vSplitContainerGchDroit.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerGchDroit.Panel1.Controls.Add(this.Diaporama1);
            this.vToolTip.SetToolTip(this.vSplitContainerGchDroit.Panel1, "");
            // 
            // vSplitContainerGchDroit.Panel2
            // 
            this.vSplitContainerGchDroit.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vLabelCB);
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vButtonTemplateCreate);
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vTextBoxCB);
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vTabControl1);
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vButtonTemplateModif);
            this.vSplitContainerGchDroit.Panel2.Controls.Add(this.vButtonTemplateSupp);
            this.vToolTip.SetToolTip(this.vSplitContainerGchDroit.Panel2, "");
            this.vSplitContainerGchDroit.Size = new System.Drawing.Size(851, 168);
            this.vSplitContainerGchDroit.SplitterDistance = 249;
            this.vSplitContainerGchDroit.TabIndex = 0;
            this.vSplitContainerGchDroit.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerGchDroit, "");
            // 
            // vLabelCB
            // 
            this.vLabelCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(251, 150);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 1;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // vTextBoxCB
            // 
            this.vTextBoxCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vTextBoxCB.Champs = "code";
            this.vTextBoxCB.FileSchema = this.fcode;
            this.vTextBoxCB.ForceColor = false;
            this.vTextBoxCB.KeepDisplay = false;
            this.vTextBoxCB.Location = new System.Drawing.Point(321, 147);
            this.vTextBoxCB.Name = "vTextBoxCB";
            this.vTextBoxCB.Size = new System.Drawing.Size(178, 20);
            this.vTextBoxCB.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vTextBoxCB, "");
            this.vTextBoxCB.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.vTextBoxCB.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.vTextBoxCB_EvRechercheTerminer);
            // 
            // fcode
            // 
            this.fcode.Table = "code";
            // 
            // vLabelMonnaie
            // 
            this.vLabelMonnaie.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMonnaie.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMonnaie.Location = new System.Drawing.Point(-3, 0);
            this.vLabelMonnaie.Name = "vLabelMonnaie";
            this.vLabelMonnaie.Size = new System.Drawing.Size(70, 21);
            this.vLabelMonnaie.TabIndex = 0;
            this.vLabelMonnaie.Text = "Monn&aie";
            this.vLabelMonnaie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelMonnaie, "");
            // 
            // vLabelTarification
            // 
            this.vLabelTarification.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTarification.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTarification.Location = new System.Drawing.Point(-1, 0);
            this.vLabelTarification.Name = "vLabelTarification";
            this.vLabelTarification.Size = new System.Drawing.Size(70, 21);
            this.vLabelTarification.TabIndex = 0;
            this.vLabelTarification.Text = "Tarificati&on";
            this.vLabelTarification.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabelTarification, "");
            // 
            // vfermer
            // 
            this.vfermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vfermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vfermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vfermer.IconSize = 32;
            this.vfermer.Image = null;
            this.vfermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vfermer.ImageFromIconPack = "Fermer";
            this.vfermer.Location = new System.Drawing.Point(788, 358);
            this.vfermer.MultiLineLabel = true;
            this.vfermer.Name = "vfermer";
            this.vfermer.Size = new System.Drawing.Size(75, 23);
            this.vfermer.TabIndex = 4;
            this.vfermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vfermer, "Ferme la fenêtre");
            this.vfermer.Click += new System.EventHandler(this.vfermer_Click);
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonSelect.IconSize = 32;
            this.vButtonSelect.Image = null;
            this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSelect.ImageFromIconPack = "Ok";
            this.vButtonSelect.Location = new System.Drawing.Point(691, 358);
            this.vButtonSelect.MultiLineLabel = true;
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
            this.vButtonSelect.TabIndex = 3;
            this.vButtonSelect.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Visible = false;
            this.vButtonSelect.Click += new System.EventHandler(this.vButtonSelect_Click);
            // 
            // vSplitFix
            // 
            this.vSplitFix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitFix.IsSplitterFixed = true;
            this.vSplitFix.Location = new System.Drawing.Point(363, 12);
            this.vSplitFix.Name = "vSplitFix";
            // 
            // vSplitFix.Panel1
            // 
            this.vSplitFix.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitFix.Panel1.Controls.Add(this.vLabelMonnaie);
            this.vSplitFix.Panel1.Controls.Add(this.avRechFileMonnaie);
            this.vToolTip.SetToolTip(this.vSplitFix.Panel1, "");
            // 
            // vSplitFix.Panel2
            // 
            this.vSplitFix.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitFix.Panel2.Controls.Add(this.vLabelTarification);
            this.vSplitFix.Panel2.Controls.Add(this.avRechFileTarification);
            this.vToolTip.SetToolTip(this.vSplitFix.Panel2, "");
            this.vSplitFix.Size = new System.Drawing.Size(500, 21);
            this.vSplitFix.SplitterDistance = 250;
            this.vSplitFix.TabIndex = 2;
            this.vSplitFix.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitFix, "");
            // 
            // avRechFileMonnaie
            // 
            this.avRechFileMonnaie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileMonnaie.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMonnaie.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMonnaie.IgnoreRef = "";
            this.avRechFileMonnaie.Location = new System.Drawing.Point(73, 0);
            this.avRechFileMonnaie.Name = "avRechFileMonnaie";
            this.avRechFileMonnaie.PreActiveRechereche = false;
            this.avRechFileMonnaie.Size = new System.Drawing.Size(171, 21);
            this.avRechFileMonnaie.TabIndex = 1;
            this.avRechFileMonnaie.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avRechFileMonnaie.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileMonnaie, "");
            // 
            // avRechFileTarification
            // 
            this.avRechFileTarification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTarification.IgnoreRef = "";
            this.avRechFileTarification.Location = new System.Drawing.Point(75, 0);
            this.avRechFileTarification.Name = "avRechFileTarification";
            this.avRechFileTarification.PreActiveRechereche = false;
            this.avRechFileTarification.Size = new System.Drawing.Size(171, 21);
            this.avRechFileTarification.TabIndex = 1;
            this.avRechFileTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechFileTarification.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTarification, "");
            // 
            // avMagasin1
            // 
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Intitule = "&Tous les magasins";
            this.avMagasin1.Location = new System.Drawing.Point(12, 12);
            this.avMagasin1.MinimumSize = new System.Drawing.Size(178, 0);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(342, 21);
            this.avMagasin1.TabIndex = 1;
            this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Normal;
            this.vToolTip.SetToolTip(this.avMagasin1, "");
            this.avMagasin1.DataChanged += new System.EventHandler(this.avMagasin1_ChangerCodeMag);
            // 
            // vCheckPhoto
            // 
            this.vCheckPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckPhoto.AutoSize = true;
            this.vCheckPhoto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckPhoto.Checked = true;
            this.vCheckPhoto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckPhoto.ImageFromIconPack = null;
            this.vCheckPhoto.Location = new System.Drawing.Point(12, 362);
            this.vCheckPhoto.Name = "vCheckPhoto";
            this.vCheckPhoto.Size = new System.Drawing.Size(106, 17);
            this.vCheckPhoto.TabIndex = 5;
            this.vCheckPhoto.Text = "&Photo du modèle";
            this.vToolTip.SetToolTip(this.vCheckPhoto, "");
            this.vCheckPhoto.UseVisualStyleBackColor = true;
            this.vCheckPhoto.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // FSMere
            // 
            this.AcceptButton = this.vButtonSelect;
            this.CancelButton = this.vfermer;
            this.ClientSize = new System.Drawing.Size(875, 393);
            this.Controls.Add(this.vCheckPhoto);
            this.Controls.Add(this.vSplitFix);
            this.Controls.Add(this.vButtonSelect);
            this.Controls.Add(this.avMagasin1);
            this.Controls.Add(this.vfermer);
            this.Controls.Add(this.vSplitContainerHautBas);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.MinimumSize = new System.Drawing.Size(709, 300);
            this.Name = "FSMere";
            this.Text = "Fiche Stock";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FSMere_FormClosed);
            this.Load += new System.EventHandler(this.FSMere_Load);
            this.Shown += new System.EventHandler(this.FSMere_Shown);
            this.ApresLectureXml += new System.EventHandler(this.FSMere_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.FSMere_AvantSauvegardXml);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage4.ResumeLayout(false);
            this.vSplitContainerHautBas.Panel1.ResumeLayout(false);
            this.vSplitContainerHautBas.Panel2.ResumeLayout(false);
            this.vSplitContainerHautBas.ResumeLayout(false);
            this.vSplitContainerGchDroit.Panel1.ResumeLayout(false);
            this.vSplitContainerGchDroit.Panel2.ResumeLayout(false);
            this.vSplitContainerGchDroit.Panel2.PerformLayout();
            this.vSplitContainerGchDroit.ResumeLayout(false);
            this.vSplitFix.Panel1.ResumeLayout(false);
            this.vSplitFix.Panel2.ResumeLayout(false);
            this.vSplitFix.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Custom data 2 is m.flag; only the type bits are kept. With no valid selection a plain
		/// model is returned.
		/// </summary>
		public RepCommon.TypeModeles TypeModeleSelect()
		{
			if(browse1.SelectValide())
			{
				// Custom data 2 is m.flag, the third column of SqlAddColSelect.
				int model = Convert.ToInt32(browse1.GetCustomData(browse1.Selected, 2));
				return (RepCommon.TypeModeles)(model & (int)RepCommon.TypeModeles.Mask);
			}
			
			return RepCommon.TypeModeles.Normal;
		}
		/// <summary>
		/// Vetoes browse modifications for model types whose value is above Lot. With no valid
		/// selection, TypeModeleSelect returns Normal, so the modification goes ahead.
		/// </summary>
		private void browse1_EventModification(object sender, Listes.BrowseEventDataArgs e)
		{
			int flag = (int)TypeModeleSelect();
			if(flag > (int)RepCommon.TypeModeles.Lot)
			{
				MessageBox.Show(this, LoadPack.Translate("Ce type de modèle n'est pas modifiable!"), LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Setting Cancel tells the browse not to continue with the modification.
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Unsubscribes from the static events and leaves the list of open sheets, so the closed
		/// form is no longer referenced or called.
		/// </summary>
		private void FSMere_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Mirrors the constructor, which only subscribes outside design mode.
			if(!Params.DesignMode)
				EvModificationDesMagasins -= new System.EventHandler<EventArgsListMagasin>(FSMere_EvModificationDesMagasins);
			if(TelleLio.Lieur.LieurFiche.FicheEncours.Contains(this))
				TelleLio.Lieur.LieurFiche.FicheEncours.Remove(this);
			// Delegates compare equal by target and method, so removing a new delegate detaches
			// the one added in FSMere_Load.
			SqlPhotosCollection.MiniPhoto.MiniPhoto.EvSqlSauve -= new System.EventHandler<EventArgsSequencePhoto>(this.MiniPhoto_EvSqlSauve);
			Diaporama1.DiaporamaBinded -= new StdDiaporamaEvent(this.Diaporama1_DiaporamaBinded);
		}
		/// <summary>
		/// Forwards to the form's own IsDisposed, so the sheet linker can test a registered form
		/// through the interface.
		/// </summary>
		bool TelleLio.Lieur.IFormLier.IsDisposed
		{
			get { return this.IsDisposed; }
		}
		private void vCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Panel1 holds the diaporama, so unchecking collapses the photo panel and gives its
			// space to the list.
			if(this.vCheckPhoto.Checked)
				this.vSplitContainerGchDroit.Panel1Collapsed = false;
			else
				this.vSplitContainerGchDroit.Panel1Collapsed = true;
		}
		/// <summary>
		/// The photo panel setting is saved per form under "Photo Modele" and defaults to shown.
		/// </summary>
		private void FSMere_ApresLectureXml(object sender, System.EventArgs e)
		{
			// The key "Photo Modele" must match the one used in FSMere_AvantSauvegardXml. The
			// stored value is cast to bool.
			this.vCheckPhoto.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(this.NomDeSauveGarde, "Photo Modele", true);
		}

		private void FSMere_AvantSauvegardXml(object sender, System.EventArgs e)
		{
			// Saved just before the form's XML settings are written, so the next
			// FSMere_ApresLectureXml restores this state.
			Parametre.CurrentUser.ConfortParams.SetParam(this.NomDeSauveGarde, "Photo Modele", this.vCheckPhoto.Checked);
		}
	}
}
