/*
 * Exposes the list control's public settings and events, and pushes each change out to the child
 * controls that display it. Color setters depend on each other through _CSContour2CSFond: the
 * contour color drives the selected background, which drives the pre-selected background, each
 * derived by HLSSelect. Header-size setters recompute heights, lay out the header, resize each
 * column header control and then repaint bPanel. The Items setter swaps the row collection while
 * holding _ItemMutex, closing any edit, resetting scroll and clamping the selection. Events store
 * handlers in backing delegate fields, and two internal methods raise the right-click and tree
 * check-state events.
 */
#region Usings

using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using utilitaires;
using Microsoft.Win32;
using TemplateObjet;
#endregion

namespace Listes
{
	public partial class BListView : Control, IUpdateIU
	{
		#region Proprietes
		/// <summary>
		/// When _CSContour2CSFond is true the assigned value is ignored and the pre-selection
		/// background is recomputed from the current selected background; otherwise the value is
		/// stored as given.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.Description("Retourne ou définit la couleur de fond de la ligne pre-sélectionnée si elle n'est pas calculée")]
		public Color ColorPreSelectFond {
			get { return _ColorPreSelectFond; }
			set {
				// Derived mode reads _ColorSelectFond, so the result follows whatever
				// ColorSelectFond last computed or stored, not the value passed here.
				if (_CSContour2CSFond) {
					_ColorPreSelectFond = utilitaires.Drawsplus.HLSSelect(_ColorSelectFond);
				} else {
					_ColorPreSelectFond = value;
				}
				Invalidate();
			}
		}


		/// <summary>
		/// In derived mode the value is ignored: the background is rebuilt from _ColorSelectContour
		/// and the pre-selection color is then rebuilt from it.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.Description("Retourne ou définit la couleur de fond de la ligne sélectionnée si elle n'est pas calculée")]
		public Color ColorSelectFond {
			get { return _ColorSelectFond; }
			set {
				if (_CSContour2CSFond) {
					_ColorSelectFond = utilitaires.Drawsplus.HLSSelect(_ColorSelectContour);
					// This must run after _ColorSelectFond is updated, or the pre-selection color
					// would be derived from the previous background.
					_ColorPreSelectFond = utilitaires.Drawsplus.HLSSelect(_ColorSelectFond);
				} else {
					_ColorSelectFond = value;
				}
				Invalidate();
			}
		}


		/// <summary>
		/// The contour is stored before any derivation because the ColorSelectFond setter reads
		/// _ColorSelectFond's source from _ColorSelectContour.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.Description("Retourne ou définit la couleur de contour de la ligne sélectionnée")]
		public Color ColorSelectContour {
			get { return _ColorSelectContour; }
			set {
				_ColorSelectContour = value;
				if (_CSContour2CSFond) {
					// Going through the property rather than the field also refreshes the
					// pre-selection color; the argument itself is discarded in that branch, since
					// the setter recomputes from the stored contour.
					ColorSelectFond = utilitaires.Drawsplus.HLSSelect(_ColorSelectContour);
				}
				Invalidate();
			}
		}


		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.Description("Retourne ou définit la couleur de la grille")]
		public Color ColorGrille {
			get { return _ColorGrille; }
			set {
				_ColorGrille = value;
				Invalidate();
			}
		}


		/// <summary>
		/// DefaultValue only tells the designer which value need not be serialized; it does not
		/// initialise _GrillHorizontal.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Retourne ou définit si la grille horizontale est affiché")]
		public bool GrillHorizontal {
			get { return _GrillHorizontal; }
			set {
				_GrillHorizontal = value;
				Invalidate();
			}
		}


		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Retourne ou définit si la grille Verticale est affichée")]
		public bool GrillVertical {
			get { return _GrillVertical; }
			set {
				_GrillVertical = value;
				Invalidate();
			}
		}


		/// <summary>
		/// Only the flag is stored; no repaint is requested.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Retourne ou définit si la sélection se fait sous la souris")]
		public bool ActiveSelection {
			get { return _ActiveSelection; }
			set {
				_ActiveSelection = value;
			}
		}


		/// <summary>
		/// Like ActiveSelection, this only stores the flag and does not repaint.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Active la pre-sélection sous la souris")]
		public bool ActivePreSelection {
			get { return _ActivePreSelection; }
			set {
				_ActivePreSelection = value;
			}
		}


		/// <summary>
		/// Extra pixels added when header heights are calculated, so changing it recomputes the
		/// header rather than just storing a number.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(6), System.ComponentModel.Description(" Retourne ou définit la valeur additionnel prise en compte pendant les calculs de la hauteur des entête de colonnes(en pixels)")]
		public int TaillePlusHeader {
			get { return _TaillePlusHeader; }
			set {
				_TaillePlusHeader = value;
				// Both calculations run before _SizeHeader and the height loop, because those read
				// _TailleHeader and need the value that includes the new extra size.
				_CalTailleHeader();
				_CalSubTailleHeader();
				_SizeHeader(0);
				foreach (BColumnHeader col in _Columns) {
					col.ControlHeader.Height = _TailleHeader;
				}
				// Only bPanel is invalidated, not the whole control.
				bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Unlike TaillePlusHeader, this assigns _TailleHeader directly with no recomputation, so
		/// the value given is the height that is laid out and applied.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Apparence"), System.ComponentModel.DefaultValue(30), System.ComponentModel.Description("Retourne ou définit la taille de l'entête (en pixels)")]
		public int TailleHeader {
			get { return _TailleHeader; }
			set {
				_TailleHeader = value;
				_SizeHeader(0);
				foreach (BColumnHeader col in _Columns) {
					col.ControlHeader.Height = _TailleHeader;
				}
				// The two leading header controls take the value of _TailleEntete() instead of
				// _TailleHeader, so they follow the full header height as that method computes it.
				int hei = _TailleEntete();
				benColumnHeader0.Height = hei;
				benColumnCheck0.Height = hei;
				bPanel.Invalidate();
			}
		}

		/// <summary>
		/// Read-only; DesignerSerializationVisibility.Content makes the designer serialize the
		/// styles inside the list rather than assign a new list.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Retourne la liste des styles"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ListStyle StyleCase {
			get {
				return _StyleCase;
			}
		}

		/// <summary>
		/// The setter only stores the reference; no header layout, image list or repaint is applied
		/// here.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Retourne ou définit la liste des entêtes de colonne"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ListColumnHeader Columns {
			get {
				return _Columns;
			}
			set {
				_Columns = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid and never serialized by the designer.
		/// </summary>
		[System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ControlSaisies ControlSaisies {
			get {
				return _ControlSaisies;
			}
		}

		/// <summary>
		/// Replacing the rows resets view state that referred to the old rows. Everything happens
		/// between WaitOne and ReleaseMutex, and the finally block releases _ItemMutex even if a
		/// step throws.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Retourne ou définit les listes des lignes"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BListViewItemCollection Items {
			get {
				return _Items;
			}
			set {
				_ItemMutex.WaitOne();
				try {
					// Editing is closed and input controls hidden first, because they were placed
					// over cells of the outgoing rows.
					CaseEditActivate = false;
					_ControlSaisies.SetVisibleFalse();
					// The outgoing collection is kept so it can be purged once the new one is
					// attached.
					BListViewItemCollection ome = _Items;
					_Items = value;
					// The column selection is saved and set to -1, then reassigned through the
					// ColSelect property after the swap, so its setter runs again against the new
					// rows.
					int sav = _ColSelect;
					_ColSelect = -1;
					// The new collection is attached to this control before the check and tree
					// setup that follows.
					_Items.ListView = this;
					_ControlCheckTree(value);
					// Scrolling restarts at the first row, which DernierVisible then measures
					// from.
					_PremierVisible = 0;
					// Clamping goes through the Selected property. For example, _Selected 9 with 5
					// new rows gives Selected = 4; an empty collection gives -1.
					if (_Selected > (_Items.Count - 1)) {
						Selected = _Items.Count - 1;
					}
					ColSelect = sav;
					// Purging only when a different instance was assigned means reassigning the
					// current collection does not purge the rows still in use.
					if (ome != value) {
						ome.Purge();
					}
					Invalidate();
				} finally {
					_ItemMutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// The same ImageList is handed to every column header control and every SupColumnHeader
		/// present at assignment time.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.DefaultValue(null), System.ComponentModel.Description("Retourne ou définit la liste des icones pour l'entête de colonne. ")]
		public System.Windows.Forms.ImageList HeaderImageList {
			get {
				return _HeaderImageList;
			}
			set {
				_HeaderImageList = value;
				foreach (BColumnHeader col in _Columns) {
					col.ControlHeader.ImageList = _HeaderImageList;
				}
				foreach (SupColumnHeader sup in _SupColumns) {
					sup.ImageList = _HeaderImageList;
				}
			}
		}

		/// <summary>
		/// Stored only; nothing is repainted here.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.DefaultValue(null), System.ComponentModel.Description("Retourne ou définit la liste des petits icones pour les lignes")]
		public System.Windows.Forms.ImageList SmallImageList {
			get {
				return _SmallImageList;
			}
			set {
				_SmallImageList = value;
 			}
		}

		/// <summary>
		/// Index of the row drawn at the top of bPanel; the Items setter resets it to 0.
		/// </summary>
		public int PremierVisible {
			get {
				return _PremierVisible;
			}
		}

		/// <summary>
		/// Adds row heights to the header height, starting at PremierVisible, and stops once the
		/// running total exceeds bPanel's client height. Example: header 30, client height 100,
		/// rows of 25 starting at 0 give totals of 55 (row 0) and 80 (row 1); 105 passes 100, so
		/// the result is 1.
		/// </summary>
		public int DernierVisible {
			get {
				// Starts at PremierVisible, so an empty list, or a first row too tall to fit,
				// returns PremierVisible even though no row fits.
				int DernierVisible = _PremierVisible;
				int GlobalHeight = _TailleEntete();
				int i = _PremierVisible;
				while (i < _Items.Count) {
					GlobalHeight += _Items[i].Height;
					if ((GlobalHeight > bPanel.ClientRectangle.Height)) {
						break;
					}
					DernierVisible = i;
					i += 1;
				}
				return DernierVisible;
			}
		}
		#endregion

		/// <summary>
		/// Every event below follows the same pattern. Handlers live in a backing delegate field,
		/// and the Synchronized accessors lock on this instance, so concurrent add and remove calls
		/// on the same control are serialized.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Retourne ou définit l'événement se produisant après la lecture des options XML du browse")]
		public event System.EventHandler EventApresLectureXml {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { eventApresLectureXml += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { eventApresLectureXml -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Retourne ou définit l'événement se produisant après la restauration des colonnes")]
		public event System.EventHandler ApresDefautColonne {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { apresDefautColonne += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { apresDefautColonne -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit apres la restauration des colonnes")]
		public event System.EventHandler ApresRestaureColonnes {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { apresRestaureColonnes += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { apresRestaureColonnes -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit quand la ScrollBar verticale devient visible ou non visible")]
		public event System.EventHandler ChangeVisibleVScrollbar {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changeVisibleVScrollbar += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changeVisibleVScrollbar -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit quand la ScrollBar horizontale devient visible ou non visible")]
		public event System.EventHandler ChangeVisibleHScrollbar {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changeVisibleHScrollbar += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changeVisibleHScrollbar -= value; }
		}

		/// <summary>
		/// Per its description, raised when a checkbox value changes through the mouse.
		/// EvTreeCheckBoxChange below covers checkboxes inside a tree.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit lors d'un changement de valeur d'un CheckBox avec la souris")]
		public event EventHandler<EventArgsCheckBox> EvCheckBoxChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evCheckBoxChange += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evCheckBoxChange -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit lors d'un changement de valeur d'un CheckBox dans un arbre")]
		public event EventHandler<EventArgsCheckBox> EvTreeCheckBoxChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evTreeCheckBoxChange += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evTreeCheckBoxChange -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit apres la restauration des colonnes")]
		public event System.EventHandler EvAffichageProgress {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evAffichageProgress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evAffichageProgress -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Ce produit quand la multi selection par coche change")]
		public event System.EventHandler EvMultiSelectCheckChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evMultiSelectCheckChange += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evMultiSelectCheckChange -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Ce produit quand la multi selection par coche change")]
		public event System.EventHandler EvMultiSelectChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evMultiSelectChange += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evMultiSelectChange -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit après une modification sur la taille des colonnes +++")]
		public event System.EventHandler EventResizeColonne {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { eventResizeColonne += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { eventResizeColonne -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit quand on clic sur l'entête d'une colonne")]
		public event PHeaderClickColumn HeaderClickColumn {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { headerClickColumn += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { headerClickColumn -= value; }
		}

		/// <summary>
		/// SelectedIndexChanged reports a selection change after it happens.
		/// EvAvantSelectedIndexChanged below passes CancelEventArgs before the change, so a handler
		/// can set Cancel.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand l'index de sélection change")]
		public event PSelectedIndexChanged SelectedIndexChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { selectedIndexChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { selectedIndexChanged -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit avant que l'index de sélection ne change")]
		public event EventHandler<System.ComponentModel.CancelEventArgs> EvAvantSelectedIndexChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evAvantSelectedIndexChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evAvantSelectedIndexChanged -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand la colonne change d'ordre")]
		public event PChangeColonneDePlace ChangeColonneDePlace {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changeColonneDePlace += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changeColonneDePlace -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand le champ de recherche change")]
		public event PRechercheChanged RechercheChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { rechercheChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { rechercheChanged -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit à la demande de colonne à éditer")]
		public event PEdit EvColonneEdit {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { evColonneEdit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { evColonneEdit -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand l'EditBox prend le focus")]
		public event PEdit SelectEdit {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { selectEdit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { selectEdit -= value; }
		}

		/// <summary>
		/// Per its description, handlers decide whether the entered value is valid.
		/// ValideChampSaisie below covers the case where the input field is also checked.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand l'EditBox est validé. Doit retourner vrai si la saisie est valide")]
		public event PEdit ValideEdit {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { valideEdit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { valideEdit -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand l'EditBox est validé et que le champs de saisie est contôlé. Doit retourner vrai si la saisie est valide")]
		public event PEdit ValideChampSaisie {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { valideChampSaisie += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { valideChampSaisie -= value; }
		}

		/// <summary>
		/// Per its description, handlers decide whether a row may be edited at all.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Doit retourner vrai si une ligne peut être éditée")]
		public event PEdit CanEditLine {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { canEditLine += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { canEditLine -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit quand le contrôle a trouvé la fenêtre")]
		public event System.EventHandler FormTrouver {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { formTrouver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { formTrouver -= value; }
		}

		/// <summary>
		/// Raised after the full repaint, so handlers can draw on top of the finished list.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit une fois le contrôle entièrement redessiné, afin de completer le dessin au besoin")]
		public event System.Windows.Forms.PaintEventHandler ListViewPainted {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { listViewPainted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { listViewPainted -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Comportement"), System.ComponentModel.Description("Se produit lorsque le menu contextuel est affiché (vous permet d'ajouter vos options au menu)")]
		public event BListView.ContextMenuShowedEventHandler ContextMenuShowed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { contextMenuShowed += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { contextMenuShowed -= value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("BListView.Action"), System.ComponentModel.Description("Se produit quand l'utilisateur relache le bouton droit de la souris sur le contenu de la liste")]
		public event BListView.RightClickEventHandler RightClick {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { rightClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { rightClick -= value; }
		}
		/// <summary>
		/// Lets other parts of the control raise RightClick with arguments they have prepared;
		/// nothing happens when no handler is attached.
		/// </summary>
		internal void _DoRightClickEventProcess (BListView.RightClickEventArgs args)
		{
			if ((rightClick != null))
				rightClick(this, args);
		}
		/// <summary>
		/// This event has no designer attributes; OnCheckStateChange raises it.
		/// </summary>
		public event BListView.TreeCheckStateChangeEventHandler TreeCheckStateChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { treeCheckStateChange += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { treeCheckStateChange -= value; }
		}
		/// <summary>
		/// The argument object is created only when a handler is attached, and carries the item
		/// whose check state changed as ItemChanged.
		/// </summary>
		internal void OnCheckStateChange (BListViewItem Item)
		{
			if ((treeCheckStateChange != null)) {
				BListView.TreeCheckStateChangeEventArgs args = new BListView.TreeCheckStateChangeEventArgs();
				args.ItemChanged = Item;
				treeCheckStateChange(this, args);
			}
		}
	}
}
