/*
 * Displays a tree of categorized items as a browsable folder view. AddItem splits each item's
 * category path into folders under a private root, and GenListe redraws only the children of the
 * current position, adding a ".." entry when below the root. DirUp, DirDown and GoRoot raise
 * BeforeNavigationChanged before moving the position and rebuilding; DirUp and DirDown let a
 * handler cancel the move. Drag and drop, label editing and the new-folder menu change the tree,
 * save through CategoryPath.SaveChanges and raise ModifiedElement. Icon size, text size and view
 * mode are chosen from the context menu, saved per form type when the host form saves its XML, and
 * restored after it reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using MelnoBex;
using ObnoTor;

namespace LanveTo
{
	internal class VListViewIcones : VListView
	{
		/// <summary>
		/// Resource key of the folder image, which GenListe always puts at index 0 of both image
		/// lists; ImgParent goes at index 1.
		/// </summary>
		public string ImgDossier = "Dossier";
		public string ImgParent = "defaulticon";
		/// <summary>
		/// Image key for items that have no image of their own; GenListe puts it at index 2.
		/// </summary>
		private string _ImgItem = "Traitement16";
		/// <summary>
		/// Unnamed root of the tree. GenListe compares _CurrentPosition to it by reference to
		/// decide whether to show the ".." entry, and ClearItems replaces it with a new root.
		/// </summary>
		private CategoryPath _Root = CategoryPath.CreateDirectory(string.Empty, string.Empty);
		private CategoryPath _CurrentPosition;
		/// <summary>
		/// CompleteId of the entry GenListe reselects after each rebuild; empty when nothing is to
		/// be selected.
		/// </summary>
		private string _CurrentSelectedId = "";
		/// <summary>
		/// Pixel side of the large icons: 15, 25 or 35 from the menu, 25 by default.
		/// </summary>
		private int _IconSize = 25;
		/// <summary>
		/// Font point size used by GenListe: 7, 8 or 9 from the menu.
		/// </summary>
		private int _TextSize = 8;

		/// <summary>
		/// Static, so it is translated once and shared by every instance.
		/// </summary>
		private static string LibelleNiveauSuperieur = LoadResources.LoadPack.Translate("..");
		#region Evenement DirUP/DirDown

		public class NavigationEventArgs
		{
			/// <summary>
			/// True when moving down into a folder (DirDown), false for DirUp and GoRoot.
			/// </summary>
			public bool Sens;
			public CategoryPath From;
			public CategoryPath To;
			/// <summary>
			/// Set by a handler to stop DirUp or DirDown; GoRoot ignores it.
			/// </summary>
			public bool Cancel;
		}

		public delegate void NavigationEventHandler(VListViewIcones Source, NavigationEventArgs Args);

		public class ModificationEventArgs
		{
			public TemplateObjet.Interfaces.ICategorizableItem[] EditedItems;
			public ModificationEventArgs(TemplateObjet.Interfaces.ICategorizableItem[] Items)
			{
				EditedItems = Items;
			}
		}

		public delegate void ElementModification(VListViewIcones Source, ModificationEventArgs Args);
		/// <summary>
		/// Backing delegates of the custom events below; each is raised directly after a null
		/// check.
		/// </summary>
		private NavigationEventHandler NavigationChanged;
		private ElementModification ItemModified;
		private EventHandler RefreshAsked;
		private EventHandler onSelectedChanged;
		private EventHandler onDoubleClick;
		/// <summary>
		/// Evenement déclenché avant un changement de répertoire 
		/// </summary>
		public event NavigationEventHandler BeforeNavigationChanged
		{
			add
			{
				NavigationChanged += value;
			}
			remove
			{
				NavigationChanged -= value;
			}
		}

		/// <summary>
		/// Evenement déclenché quand un élement a été modifié
		/// </summary>
		public event ElementModification ModifiedElement
		{
			add
			{
				ItemModified += value;
			}
			remove
			{
				ItemModified -= value;
			}
		}

		/// <summary>
		/// Evenement déclenché quand un rafraichissement est demandé.
		/// </summary>
		public event EventHandler RefreshRequested
		{
			add
			{
				RefreshAsked += value;
			}
			remove
			{
				RefreshAsked -= value;
			}
		}


		/// <summary>
		/// Evenement déclenché quand sur changement de selection
		/// </summary>
		public event EventHandler SelectedChanged
		{
			add
			{
				onSelectedChanged += value;
			}
			remove
			{
				onSelectedChanged -= value;
			}
		}

		/// <summary>
		/// Evenement déclenché sur double clic d'un element
		/// </summary>
		public event EventHandler SelectedChangedDoubleClick
		{
			add
			{
				onDoubleClick += value;
			}
			remove
			{
				onDoubleClick -= value;
			}
		}

		/// <summary>
		/// Passe au repertoire parent
		/// </summary>
		public void DirUp(CategoryPath To)
		{
			// With a null argument the target is the parent of the current position, so
			// double-clicking ".." goes up one level.
			CategoryPath From = _CurrentPosition;
			CategoryPath NextPosition = To == null ? _CurrentPosition.Parent : To;
			// When there is no parent, as at the root, nothing happens and no event is raised.
			if (NextPosition == null) return;
			if (NavigationChanged != null)
			{
				NavigationEventArgs Args = new NavigationEventArgs();
				Args.From = From;
				Args.To = NextPosition;
				Args.Sens = false;
				NavigationChanged(this, Args);
				if (Args.Cancel) return;
			}
			// The position changes only after every handler has had a chance to cancel; GenListe
			// then rebuilds the items and the breadcrumb menu.
			_CurrentPosition = NextPosition;
			GenListe();
		}

		/// <summary>
		/// Passe au rep inferieur
		/// </summary>
		public void DirDown(CategoryPath To)
		{
			// The target is not checked against the current folder's children, so any folder can
			// be passed.
			if (To == null) return;
			if (NavigationChanged != null)
			{
				NavigationEventArgs Args = new NavigationEventArgs();
				Args.From = _CurrentPosition;
				Args.To = To;
				Args.Sens = true;
				NavigationChanged(this, Args);
				if (Args.Cancel) return;
			}
			_CurrentPosition = To;
			GenListe();
		}

		private VMenuItem mitemSmallIcons;
		private VMenuItem mitemMediumIcons;
		private VMenuItem mitemBigIcons;
		private VMenuItem tailleIcones;
		private VMenuItem mitemSmallText;
		private VMenuItem mitemMediumText;
		private VMenuItem mitemBigText;
		private VMenuItem tailleTexte;
		private VMenuItem newDir;
		private VMenuItem ModeLargeIcons;
		private VMenuItem ModeListe;
		private VMenuItem ModeTile;
		private VMenuItem RetourArbo;
		private VMenuItem Renomage;
		#endregion
		/// <summary>
		/// Constructeur
		/// </summary>
		public VListViewIcones()
		{
			Init();
		}
		/// <summary>
		/// Initialisation du controle
		/// </summary>
		private void Init()
		{
			// The view starts at the empty root, so GenListe shows no ".." entry until the user
			// navigates down.
			_CurrentPosition = _Root;

			VContextMenu vcontexteMenu = new VContextMenu();
			mitemSmallIcons = new VMenuItem(LoadResources.LoadPack.Translate("Petite"));
			mitemSmallIcons.Click += new EventHandler(mitemSmallIcons_Click);
			mitemMediumIcons = new VMenuItem(LoadResources.LoadPack.Translate("Moyenne"));
			mitemMediumIcons.Click += new EventHandler(mitemMediumIcons_Click);
			mitemBigIcons = new VMenuItem(LoadResources.LoadPack.Translate("Grande"));
			mitemBigIcons.Click += new EventHandler(mitemBigIcons_Click);
			tailleIcones = new VMenuItem(LoadResources.LoadPack.Translate("Tailles des icones"), new VMenuItem[] { mitemSmallIcons, mitemMediumIcons, mitemBigIcons });
			vcontexteMenu.MenuItems.Add(tailleIcones);
			mitemSmallText = new VMenuItem(LoadResources.LoadPack.Translate("Petit"));
			mitemSmallText.Click += new EventHandler(mitemSmallText_Click);
			mitemMediumText = new VMenuItem(LoadResources.LoadPack.Translate("Moyen"));
			mitemMediumText.Click += new EventHandler(mitemMediumText_Click);
			mitemBigText = new VMenuItem(LoadResources.LoadPack.Translate("Grand"));
			mitemBigText.Click += new EventHandler(mitemBigText_Click);
			tailleTexte = new VMenuItem(LoadResources.LoadPack.Translate("Taille du texte"), new VMenuItem[] { mitemSmallText, mitemMediumText, mitemBigText });
			vcontexteMenu.MenuItems.Add(tailleTexte);
			ModeLargeIcons = new VMenuItem(LoadResources.LoadPack.Translate("Grande icones"));
			ModeLargeIcons.Click += new EventHandler(ModeLargeIcons_Click);
			ModeListe = new VMenuItem(LoadResources.LoadPack.Translate("Liste"));
			ModeListe.Click += new EventHandler(ModeListe_Click);
			ModeTile = new VMenuItem(LoadResources.LoadPack.Translate("Mosaïque"));
			ModeTile.Click += new EventHandler(ModeTile_Click);
			VMenuItem vMode = new VMenuItem(LoadResources.LoadPack.Translate("Mode d'affichage"), new VMenuItem[] { ModeLargeIcons, ModeListe, ModeTile });
			vcontexteMenu.MenuItems.Add(vMode);
			RetourArbo = new VMenuItem(LoadResources.LoadPack.Translate("Retour au dossier"));
			// Stays disabled until GenContextMenu fills it with the ancestors of the current
			// folder.
			RetourArbo.Enabled = false;
			vcontexteMenu.MenuItems.Add(RetourArbo);
			Renomage = new VMenuItem(LoadResources.LoadPack.Translate("Renommer"));
			// Rename and new-folder entries start hidden; OnSelect shows Renommer for an editable
			// selection, and AddItem or GenListe shows the new-folder entry when an editable item
			// exists.
			Renomage.Visible = false;
			Renomage.Click += new EventHandler(Renomage_Click);
			vcontexteMenu.MenuItems.Add(Renomage);
			newDir = new VMenuItem(LoadResources.LoadPack.Translate("Créer un dossier"));
			newDir.Visible = false;
			newDir.Click += new EventHandler(newDir_Click);
			vcontexteMenu.MenuItems.Add(newDir);
			this.ContextMenu = vcontexteMenu;

			// Only one item can be selected, so the handlers that read SelectedItems[0] see the
			// whole selection.
			this.MultiSelect = false;
			// In-place renaming is allowed in general; BeforeLabelEdit cancels it for entries that
			// IsEditable rejects.
			this.LabelEdit = true;
			this.AllowDrop = true;
			this.DragDrop += new DragEventHandler(VListViewIcones_DragDrop);
			this.DragOver += new DragEventHandler(VListViewIcones_DragOver);
			this.ItemDrag += new ItemDragEventHandler(VListViewIcones_ItemDrag);
			this.AfterLabelEdit += new LabelEditEventHandler(VListViewIcones_AfterLabelEdit);
			this.BeforeLabelEdit += new LabelEditEventHandler(VListViewIcones_BeforeLabelEdit);
			this.DoubleClick += new EventHandler(VListViewIcones_DoubleClick);
			this.Click += new EventHandler(VListViewIcones_Click);
			this.KeyDown += new KeyEventHandler(VListViewIcones_KeyDown);
			this.ParentChanged += new EventHandler(VListViewIcones_ParentChanged);
			this.Font = new Font("Verdanna", 8);
		}

		/// <summary>
		/// Each text-size handler stores the size, checks only its own menu item and rebuilds,
		/// because GenListe recreates the font from _TextSize.
		/// </summary>
		void mitemBigText_Click(object sender, EventArgs e)
		{
			_TextSize = 9;
			mitemBigText.Checked = true;
			mitemMediumText.Checked = false;
			mitemSmallText.Checked = false;
			GenListe();
		}

		void mitemMediumText_Click(object sender, EventArgs e)
		{
			_TextSize = 8;
			mitemBigText.Checked = false;
			mitemMediumText.Checked = true;
			mitemSmallText.Checked = false;
			GenListe();
		}

		void mitemSmallText_Click(object sender, EventArgs e)
		{
			_TextSize = 7;
			mitemBigText.Checked = false;
			mitemMediumText.Checked = false;
			mitemSmallText.Checked = true;
			GenListe();
		}

		/// <summary>
		/// Each icon-size handler stores the size and rebuilds, because GenListe recreates the
		/// image lists at _IconSize.
		/// </summary>
		void mitemSmallIcons_Click(object sender, EventArgs e)
		{
			_IconSize = 15;
			mitemSmallIcons.Checked = true;
			mitemMediumIcons.Checked = false;
			mitemBigIcons.Checked = false;
			GenListe();
		}

		void mitemMediumIcons_Click(object sender, EventArgs e)
		{
			_IconSize = 25;
			mitemSmallIcons.Checked = false;
			mitemMediumIcons.Checked = true;
			mitemBigIcons.Checked = false;
			GenListe();
		}

		void mitemBigIcons_Click(object sender, EventArgs e)
		{
			_IconSize = 35;
			mitemSmallIcons.Checked = false;
			mitemMediumIcons.Checked = false;
			mitemBigIcons.Checked = true;
			GenListe();
		}

		/// <summary>
		/// View-mode handlers only switch View and the check marks; the items themselves do not
		/// change, so no rebuild is needed.
		/// </summary>
		void ModeTile_Click(object sender, EventArgs e)
		{
			this.View = View.Tile;
			this.ModeLargeIcons.Checked = false;
			this.ModeListe.Checked = false;
			this.ModeTile.Checked = true;
		}

		void ModeListe_Click(object sender, EventArgs e)
		{
			this.View = View.List;
			this.ModeLargeIcons.Checked = false;
			this.ModeListe.Checked = true;
			this.ModeTile.Checked = false;
		}

		void ModeLargeIcons_Click(object sender, EventArgs e)
		{
			this.View = View.LargeIcon;
			this.ModeLargeIcons.Checked = true;
			this.ModeListe.Checked = false;
			this.ModeTile.Checked = false;
		}


		/// <summary>
		/// Breadcrumb entry: its Tag holds the ancestor folder to return to. The second GenListe
		/// redraws the current folder even when a handler cancels the move.
		/// </summary>
		void menu_Click(object sender, EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			DirUp((CategoryPath)mi.Tag);
			GenListe();
		}
		/// <summary>
		/// Breadcrumb entry for the root, which also empties and disables the breadcrumb menu
		/// through GoRoot.
		/// </summary>
		void menuPrincipal_Click(object sender, EventArgs e)
		{
			_CurrentPosition = _Root;
			GoRoot();
			GenListe();
		}

		void Renomage_Click(object sender, EventArgs e)
		{
			if (SelectedItems.Count > 0)
				SelectedItems[0].BeginEdit();
		}

		/// <summary>
		/// Adds a folder named "Nouveau dossier" with no image to the current folder. No
		/// SaveChanges is called here; renaming it afterwards saves the current position.
		/// </summary>
		void newDir_Click(object sender, EventArgs e)
		{
			CategoryPath newdir = CategoryPath.CreateDirectory("Nouveau dossier", string.Empty);
			_CurrentPosition.AddChild(newdir);

			GenListe();
		}

		/// <summary>
		/// Ajouter Item
		/// </summary>
		public void AddItem(JaldaNex.Rights CurrentRights, TemplateObjet.Interfaces.ICategorizableItem objet)
		{
			// Walks from the root through each segment of the item's category path, split on '|'
			// or '/'. For "A(imgA)/B", the item ends up in folder B inside folder A, and A gets
			// the image "imgA". Empty segments, and segments such as "(x)" whose folder name is
			// empty, are skipped.
			CategoryPath CurPos = _Root;
			char[] sep = new char[] { '|', '/' };
			string canonicalpath = objet.CategoryPath;
			string[] arbo = canonicalpath.Split(sep);
			foreach (string itemArbo in arbo)
			{
				string img = GetImgName(itemArbo);
				string cat = GetFolderName(itemArbo);
				if (cat != string.Empty)
				{
					// The search is made only among the children of CurPos, so segments with the
					// same name at the same level share one folder.
					CategoryPath SearchPos = CurPos.SearchDirectory(cat);
					if (SearchPos == null)
					{ // dossier absent => on va creer 
						SearchPos = CategoryPath.CreateDirectory(cat, img);
						CurPos.AddChild(SearchPos);
					}
					else
					{ // il est déjà existant si l'image est précisé donc faut la modifier car celle par défaut peut pas être null
						// An image given by a later item replaces the folder's current image; a
						// segment without an image keeps the existing one.
						if (img != string.Empty)
							SearchPos.Image = img;
					}
					CurPos = SearchPos;
				}
			}
			// The leaf's enabled flag comes from the user's rights; disabled leaves are greyed out
			// by GenListe and are never returned by SelectedItem.
			CurPos.AddChild(CategoryPath.CreateItem(objet, objet.IsEnabled(CurrentRights)));
			// Shows the new-folder menu entry once any editable item is added; GenListe hides it
			// again unless an editable item is displayed.
			if (objet.IsEditable)
			{
				newDir.Visible = true;
			}
		}

		/// <summary>
		/// Ajouter Items
		/// </summary>
		public void AddItems(JaldaNex.Rights CurrentRights, List<TemplateObjet.Interfaces.ICategorizableItem> Items)
		{
			// Nothing is displayed here; the caller must call GenListe after adding items.
			foreach (TemplateObjet.Interfaces.ICategorizableItem item in Items)
			{
				AddItem(CurrentRights, item);
			}
		}

		/// <summary>
		///Precise l'icone a afficher sur les item sans icone
		/// </summary>
		public void SetDefautItemImg(string Img)
		{
			_ImgItem = Img;
		}

		/// <summary>
		/// Vidage des items
		/// </summary>
		public void ClearItems()
		{
			// Drops the whole tree and the displayed items; _CurrentSelectedId is kept, so an
			// entry with the same CompleteId is reselected after the next rebuild.
			_Root = CategoryPath.CreateDirectory(string.Empty, string.Empty);
			_CurrentPosition = _Root;
			Items.Clear();
		}

		/// <summary>
		/// Get/Set de l'item selectionne
		/// </summary>
		public TemplateObjet.Interfaces.ICategorizableItem SelectedItem
		{
			get
			{
				// Returns null when nothing is selected, for the ".." entry (which has no Tag),
				// for folders and for disabled items.
				ListView.SelectedListViewItemCollection selitms = this.SelectedItems;
				if (selitms.Count == 0) return null;
				CategoryPath Pos = (CategoryPath)selitms[0].Tag;
				if (Pos == null) return null;
				if (Pos.IsDirectory || !Pos.IsEnabled) return null;
				return Pos.Object;
			}
			set
			{
				// Finds the object by Id anywhere in the tree and opens its folder through DirUp,
				// which a handler may cancel. The id is stored afterwards, so the extra GenListe
				// is what selects the entry. A null value or an unknown Id is ignored.
				if (value != null)
				{
					CategoryPath Pos = _Root.SearchRecursiveEntryById(value.Id);
					if (Pos != null)
					{
						if (Pos.Parent != null)
						{
							SelectedItems.Clear();
							DirUp(Pos.Parent);
							if (Pos != null) _CurrentSelectedId = Pos.CompleteId;
							GenListe();
						}
					}
				}
			}
		}
		/// <summary>
		/// Selectionne l'entree donnee
		/// </summary>
		public bool SelectedEntry(string EntryName)
		{
			// Like the SelectedItem setter, but the id is stored before DirUp, so DirUp's own
			// rebuild selects the entry. It returns true whenever the entry is found, even if a
			// handler cancels the navigation.
			CategoryPath Pos = _Root.SearchRecursiveEntryById(EntryName);
			if (Pos != null)
			{
				if (Pos.Parent != null)
				{
					SelectedItems.Clear();
					if (Pos != null) _CurrentSelectedId = Pos.CompleteId;
					DirUp(Pos.Parent);
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Demande du repertoire root
		/// </summary>
		public void GoRoot()
		{
			// Handlers are told about the move, but Cancel is not consulted: the view always
			// returns to the root.
			if (NavigationChanged != null)
			{
				NavigationEventArgs args = new NavigationEventArgs();
				args.Sens = false;
				args.From = _CurrentPosition;
				args.To = _Root;
				NavigationChanged(this, args);
			}
			_CurrentPosition = _Root;
			GenListe();
			RetourArbo.MenuItems.Clear();
			RetourArbo.Enabled = false;
		}

		/// <summary>
		/// Demande le rep donné
		/// </summary>
		public void GoDir(CategoryPath Dir)
		{
			// Unlike DirDown, this raises no navigation event.
			_CurrentPosition = Dir;
			GenListe();
		}
		/// <summary>
		/// precise l'image par defaut
		/// </summary>
		public string DefaultItemImage
		{
			get
			{
				return _ImgItem;
			}
			set
			{
				_ImgItem = value;
			}
		}

		/// <summary>
		/// Get de la racine
		/// </summary>
		public CategoryPath Root
		{
			get
			{
				return _Root;
			}
		}

		#region EVENEMENTS DES ITEMS
		/// <summary>
		/// Folder entries (no Object) can always be dragged, items only when editable, and the ".."
		/// entry never. The data carried is the SelectedItems collection, which DragOver reads
		/// back.
		/// </summary>
		private void VListViewIcones_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Item is ListViewItem)
			{
				CategoryPath item = (CategoryPath)((ListViewItem)e.Item).Tag;
				if (item == null) return;
				if (item.Object == null)
				{
					DoDragDrop(SelectedItems, DragDropEffects.Move);
					return;
				}
				if (item.Object.IsEditable) DoDragDrop(SelectedItems, DragDropEffects.Move);
			}
		}
		private bool _DropOk;
		private ListViewItem _HoverItem;
		/// <summary>
		/// Highlights the entry under the cursor. A Move effect is allowed only over folders or the
		/// ".." entry; _DropOk records whether the dragged data came from this same control, and
		/// DragDrop checks it.
		/// </summary>
		private void VListViewIcones_DragOver(object sender, DragEventArgs e)
		{
			Point ClientPoint = PointToClient(new Point(e.X, e.Y));
			ListViewItem itemrecept = GetItemAt(ClientPoint.X, ClientPoint.Y);
			// Clears the previous highlight before a new entry is taken as the hover target.
			if (_HoverItem != null)
			{
				_HoverItem.BackColor = Color.Transparent;
			}
			_HoverItem = itemrecept;
			ListView.SelectedListViewItemCollection LContentDroped =
				(ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
			_DropOk = false;
			if (LContentDroped != null)
				if (LContentDroped.Count > 0)
					if (LContentDroped[0].ListView == this)
						_DropOk = true;
			if (itemrecept == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			else
			{
				CategoryPath receptitem = (CategoryPath)itemrecept.Tag;
				if (receptitem == null || receptitem.IsDirectory)
				{
					e.Effect = DragDropEffects.Move;
					_HoverItem.BackColor = Color.LightBlue;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// Drops are handled only for drags started in this control and released over an entry.
		/// </summary>
		private void VListViewIcones_DragDrop(object sender, DragEventArgs e)
		{
			if (SelectedItems.Count == 0) return;
			if (!_DropOk) return;

			Point ClientPoint = PointToClient(new Point(e.X, e.Y));
			ListViewItem itemrecept = GetItemAt(ClientPoint.X, ClientPoint.Y);
			if (itemrecept == null) return;

			// Takes a snapshot of the selection before the tree is modified.
			ListViewItem[] LContentDroped = new ListViewItem[SelectedItems.Count];
			for (int i = 0; i <= SelectedItems.Count - 1; i++)
				LContentDroped[i] = SelectedItems[i];

			for (int i = 0; i < LContentDroped.GetLength(0); i++)
			{
				ListViewItem item = LContentDroped[i];
				// Entries that are not editable, and an entry dropped onto itself, are skipped.
				if (IsEditable(item) && item.Tag != itemrecept.Tag)
				{
					CategoryPath cpregenerate = (CategoryPath)item.Tag;
					CategoryPath Container = cpregenerate.Parent;
					// si Itemrecept vaut null alors retour au dossier parent
					if (itemrecept.Tag != null) // si Itemrecept est pas null alors entrée dans un nouveau dosier
					{
						// Entrée dans un nouveau dossier
						((CategoryPath)itemrecept.Tag).AddChild((CategoryPath)item.Tag);
						// The entry is attached to the target folder first, then removed from its
						// old container, which is saved.
						Container.RemoveChild((CategoryPath)item.Tag);
						Container.SaveChanges();
						if (ItemModified != null)
						{
							// Listeners receive the moved item alone, or the items that
							// GetAllItems returns for the old container when a folder was moved.
							if (cpregenerate.Object != null)
								ItemModified(this, new ModificationEventArgs(new TemplateObjet.Interfaces.ICategorizableItem[] { cpregenerate.Object }));
							else
								ItemModified(this, new ModificationEventArgs(Container.GetAllItems()));
						}
					}
					else
					{
						//retour au dossier parent
						CategoryPath Parent = Container.Parent;
						// A drop on ".." moves the entry one level above its container; at the
						// root there is no such level, so the entry is left in place.
						if (Parent == null) continue;
						Parent.AddChild((CategoryPath)item.Tag);
						Container.RemoveChild((CategoryPath)item.Tag);
						// Here it is the receiving parent that is saved, not the old container.
						Parent.SaveChanges();
						if (ItemModified != null)
						{
							if (cpregenerate.Object != null)
								ItemModified(this, new ModificationEventArgs(new TemplateObjet.Interfaces.ICategorizableItem[] { cpregenerate.Object }));
							else
								ItemModified(this, new ModificationEventArgs(Parent.GetAllItems()));
						}
					}
				}
			}
			// One rebuild after all moves shows the updated current folder.
			GenListe();
		}

		/// <summary>
		/// F2 starts renaming when the selection is editable. F5 only raises RefreshRequested;
		/// reloading the items is left to its handlers.
		/// </summary>
		private void VListViewIcones_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.F2:
					if (SelectedIndices.Count > 0)
					{
						if (IsEditable(SelectedItems[0]))
							Renomage_Click(this, null);
					}
					break;
				case Keys.F5:
					if (RefreshAsked != null)
						RefreshAsked(this, EventArgs.Empty);
					break;
			}
		}

		/// <summary>
		/// Label is null when the edit ends with no change, and then nothing is saved. Otherwise
		/// the new name is saved through the current folder and listeners get all items under the
		/// entry.
		/// </summary>
		private void VListViewIcones_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			CategoryPath entree = (CategoryPath)Items[e.Item].Tag;
			if (e.Label == null) return;
			entree.Nom = e.Label;
			_CurrentPosition.SaveChanges();
			if (ItemModified != null)
			{
				ItemModified(this, new ModificationEventArgs(entree.GetAllItems()));
			}
			// The rebuild is posted back to the UI thread through BeginInvoke from a short-lived
			// thread, so it runs after this handler returns instead of clearing Items while the
			// list view is still finishing the edit.
			System.Threading.Thread Parcours = new System.Threading.Thread(delegate()
			{
				this.BeginInvoke(new System.Threading.ThreadStart(delegate() { this.GenListe(); }));
			});
			Parcours.Start();
		}

		/// <summary>
		/// False for the ".." entry and for disabled entries; an enabled folder (no Object) is
		/// editable, and an item is editable when its Object allows it.
		/// </summary>
		private bool IsEditable(ListViewItem item)
		{
			CategoryPath VPOS = (CategoryPath)item.Tag;
			if (VPOS == null || !VPOS.IsEnabled) return false;
			if (VPOS.Object != null)
				if (!VPOS.Object.IsEditable) return false;
			return true;
		}

		private void VListViewIcones_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			e.CancelEdit = !IsEditable(Items[e.Item]);
		}

		/// <summary>
		/// Walks up to the top-level control. If it is a form, the control hooks the form's XML
		/// save and load events; the form must be a VForm for the cast to succeed. Otherwise it
		/// waits for the top control to be attached and tries again. The handler then unsubscribes
		/// from this control.
		/// </summary>
		private void VListViewIcones_ParentChanged(object sender, System.EventArgs e)
		{
			if (Parent != null)
			{
				Control ctrlParent = Parent;
				while (ctrlParent.Parent != null)
					ctrlParent = ctrlParent.Parent;
				if (ctrlParent is Form)
				{
					VForm frm = (VForm)ctrlParent;
					frm.AvantSauvegardXml += new EventHandler(VListViewIcones_AvantSauvegardXml);
					frm.ApresLectureXml += new EventHandler(VListViewIcones_ApresLectureXml);
				}
				else
				{
					ctrlParent.ParentChanged += new EventHandler(VListViewIcones_ParentChanged);
				}
				ParentChanged -= new EventHandler(VListViewIcones_ParentChanged);
			}
		}

		void VListViewIcones_ApresLectureXml(object sender, System.EventArgs e)
		{
			// Settings are stored under the form's full type name. ModeListe holds an int of the
			// View enum, and its default of 0 is View.LargeIcon; any other unhandled mode also
			// falls back to large icons.
			VForm frm = (VForm)FindForm();
			if (frm != null && Parametre.CurrentUser.ConfortParams != null)
			{
				String Key = frm.GetType().ToString();
				int lm = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, "ModeListe", 0);
				View vlm = (View)lm;
				switch (vlm)
				{
					case View.List:
						this.View = View.List;
						ModeListe.Checked = true;
						break;
					case View.Tile:
						this.View = View.Tile;
						ModeTile.Checked = true;
						break;
					default:
						this.View = View.LargeIcon;
						ModeLargeIcons.Checked = true;
						break;
				}
				_TextSize = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, "TailleTexte", 8);
				// 7 checks the small entry and 8 the medium one; any other stored value, such as
				// 9, checks the big entry.
				if (_TextSize == 7) mitemSmallText.Checked = true; else if (_TextSize == 8) mitemMediumText.Checked = true; else mitemBigText.Checked = true;
				_IconSize = (int)Parametre.CurrentUser.ConfortParams.GetParam(Key, "TailleIcones", 25);
				if (_IconSize == 15) mitemSmallIcons.Checked = true; else if (_IconSize == 25) mitemMediumIcons.Checked = true; else mitemBigIcons.Checked = true;
				GenListe();
			}
		}

		void VListViewIcones_AvantSauvegardXml(object sender, System.EventArgs e)
		{
			// Writes the current view mode, icon size and text size under the same per-form key
			// that ApresLectureXml reads.
			VForm frm = (VForm)FindForm();
			if (frm != null)
			{
				String Key = frm.GetType().ToString();
				Parametre.CurrentUser.ConfortParams.SetParam(Key, "ModeListe", (int)View);
				Parametre.CurrentUser.ConfortParams.SetParam(Key, "TailleIcones", _IconSize);
				Parametre.CurrentUser.ConfortParams.SetParam(Key, "TailleTexte", _TextSize);
			}
		}
		#endregion

		/// <summary>
		/// generation du menu contextuel : dur
		/// </summary>
		private void GenContextMenu()
		{
			// Builds the breadcrumb submenu from the ancestors of the current folder, listed from
			// the root down; the current folder itself is not listed. For root/A/B the entries are
			// "Menu principal" and "A".
			CategoryPath cp = _CurrentPosition;
			RetourArbo.MenuItems.Clear();
			List<CategoryPath> LNodes = new List<CategoryPath>();
			while ((cp = cp.Parent) != null)
			{
				LNodes.Add(cp);
			}
			if (LNodes.Count > 0)
			{
				LNodes.Reverse();
				MenuItem mitem;
				foreach (CategoryPath item in LNodes)
				{
					mitem = new MenuItem();
					// Only the root has no parent, so it gets the main-menu entry and handler;
					// every other ancestor goes through DirUp with its Tag.
					if (item.Parent != null)
					{
						mitem.Click += new EventHandler(menu_Click);
						mitem.Text = item.Nom;
					}
					else
					{
						mitem.Click += new EventHandler(menuPrincipal_Click);
						mitem.Text = LoadResources.LoadPack.Translate("Menu principal");
					}
					mitem.Tag = item;
					RetourArbo.MenuItems.Add(mitem);
				}
				RetourArbo.Enabled = true;
			}
			else
			{
				RetourArbo.MenuItems.Clear();
				RetourArbo.Enabled = false;
			}
		}

		/// <summary>
		/// generation de la liste pour le repertoire donné
		/// </summary>
		public void GenListe()
		{
			// Rebuilds everything from scratch. Fresh image lists always hold the folder, parent
			// and default images at indexes 0, 1 and 2, with images named by entries added after
			// them. Only the large list gets the _IconSize size.
			Items.Clear();
			newDir.Visible = false;
			GenContextMenu();
			this.Font = new Font("Verdanna", _TextSize);
			LargeImageList = new ImageList();
			SmallImageList = new ImageList();
			LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
			SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			LargeImageList.ImageSize = new Size(_IconSize, _IconSize);
			Image ImgFolder = LoadResources.LoadPack.GetImage(ImgDossier); //  image des dossiers
			LargeImageList.Images.Add(ImgFolder);
			SmallImageList.Images.Add(ImgFolder);
			Image ImgParent = LoadResources.LoadPack.GetImage(this.ImgParent); //  image du dossier parent
			LargeImageList.Images.Add(ImgParent);
			SmallImageList.Images.Add(ImgParent);
			Image ImgDef = LoadResources.LoadPack.GetImage(_ImgItem); //  image des items
			LargeImageList.Images.Add(ImgDef);
			SmallImageList.Images.Add(ImgDef);
			// The ".." entry has no Tag; drag, double-click and edit handlers treat a null Tag as
			// this parent entry.
			if (_CurrentPosition != _Root)
			{
				ListViewItem itemparent = new ListViewItem();
				itemparent.Text = LibelleNiveauSuperieur;
				itemparent.ImageIndex = 1;
				Items.Add(itemparent);
			}
			if (_CurrentPosition.HaveChilds())
			{
				foreach (CategoryPath cp in _CurrentPosition)
				{
					Items.Add(this.CreateListViewItemFromCategoryPath(cp));
				}
			}
			// Selects the first entry whose CompleteId matches the remembered id, then stops.
			foreach (ListViewItem item in Items)
			{
				CategoryPath pos = (CategoryPath)item.Tag;
				if (pos != null)
				{
					if (pos.CompleteId == _CurrentSelectedId)
					{
						SelectedIndices.Add(item.Index);
						break;
					}
				}
				else
				{
					item.Selected = false;
				}
			}
		}

		private ListViewItem CreateListViewItemFromCategoryPath(CategoryPath path)
		{
			// The new-folder entry reappears when any editable item is shown in this folder.
			if (path.Object != null)
			{
				if (path.Object.IsEditable)
				{
					newDir.Visible = true;
				}
			}

			ListViewItem viewitem = new ListViewItem();
			string imgname = path.Image;
			if (imgname != null)
			{
				if (imgname != string.Empty)
				{
					// Each image is loaded once per rebuild and added under the same key to both
					// lists, in the same order, so an index found in the large list is also valid
					// for the small list.
					if (!LargeImageList.Images.ContainsKey(imgname))
					{
						LargeImageList.Images.Add(imgname, LoadResources.LoadPack.GetImage(imgname));
						SmallImageList.Images.Add(imgname, LoadResources.LoadPack.GetImage(imgname));
					}
					viewitem.ImageIndex = LargeImageList.Images.IndexOfKey(imgname);
				}
			}
			// si pas d'image on set l'image dossier ou fichier
			if (viewitem.ImageIndex < 0)
			{
				// ImageIndex is still -1 when the entry names no image, so the folder or default
				// item image is used instead.
				if (path.IsDirectory)
					viewitem.ImageIndex = 0;
				else
					viewitem.ImageIndex = 2;
			}
			viewitem.Text = path.Nom;
			viewitem.Tag = path;
			// Disabled entries are still shown, but greyed out.
			if (!path.IsEnabled) viewitem.ForeColor = Color.DarkGray;
			return viewitem;
		}

		private void VListViewIcones_Click(object sender, EventArgs e)
		{
			OnSelect(false);
		}
		private void VListViewIcones_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on ".." goes up one level, on a folder goes into it, and on an item
			// reports it through SelectedChangedDoubleClick.
			if (SelectedIndices.Count > 0)
			{
				CategoryPath entree = (CategoryPath)SelectedItems[0].Tag;
				if (entree == null)
				{
					DirUp(null);
				}
				else
				{
					if (entree.IsDirectory)
					{
						DirDown(entree);
					}
					else OnSelect(true);
				}
			}
		}

		private void OnSelect(bool DoubleClick)
		{
			// The selection is always compared with an empty id, so an event is raised whenever a
			// tagged entry is selected and never for ".." or an empty selection.
			string oldSelectedIndex = string.Empty;
			_CurrentSelectedId = string.Empty;
			if (SelectedItems.Count > 0)
			{
				if (IsEditable(SelectedItems[0]))
				{
					Renomage.Visible = true;
				}
				else
				{
					Renomage.Visible = false;
				}

				CategoryPath entree = (CategoryPath)SelectedItems[0].Tag;
				if (entree != null)
				{
					_CurrentSelectedId = entree.CompleteId;
				}
			}
			else
			{
				Renomage.Visible = false;
			}
			if (oldSelectedIndex != _CurrentSelectedId)
			{
				if (!DoubleClick)
				{
					if (onSelectedChanged != null) onSelectedChanged(this, EventArgs.Empty);
				}
				else
				{
					if (onDoubleClick != null) onDoubleClick(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Returns the text between the first '(' and the following ')', for example "icone" from
		/// "Compta(icone)". A '(' in the first position yields an empty string.
		/// </summary>
		private static string GetImgName(string CategoryName)
		{
			// on sort l'imagename entre parentheses dans la categorie
			int index = CategoryName.IndexOf('(');
			if (index > 0)
			{
				int indexend = CategoryName.IndexOf(')', index);
				return CategoryName.Substring(index + 1, indexend - index - 1);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the text before the first '(', for example "Compta" from "Compta(icone)", or the
		/// whole segment when it has no '('.
		/// </summary>
		private static string GetFolderName(string catFolder)
		{
			int indexFirstParent = catFolder.IndexOf('(');
			if (indexFirstParent < 0) return catFolder; // pas d'image
			return catFolder.Substring(0, indexFirstParent);
		}
	}
}
