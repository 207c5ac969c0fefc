using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Filters;
using Filters.Extractor;
using Listes;
using LoadResources;
using MelnoBex;
using TemplateObjet;

namespace ExtractionWindow
{
	/// <summary>
	/// Menu des filtres d'une liste : une entrée par catégorie de filtre de la requête, et sous
	/// chacune ses éléments à cocher ou décocher. Chaque changement est porté dans ExtractComponent
	/// puis signalé par SelectedFilter.
	/// </summary>
	public class FilterContextMenu : VContextMenu
	{
		public delegate void FilterCMEventHandler(FilterContextMenu FilterMenu);

		/// <summary>
		/// Se produit après chaque modification du filtre par le menu.
		/// </summary>
		[Browsable(true), Description("Evènement se produisant après la modification du filtre"), Category("Comportement")]
		public event FilterCMEventHandler SelectedFilter;

		private bool _EnabledOwnFilters = true;
		private FilterComponent _ExtractComponent;
		private BListView _List;
		private string _No_Profil = "";
		private EventHandler _WhenClosed;

		[Browsable(true), DefaultValue(true), Description("Autorise les filtres propres au profil"), Category("Comportement")]
		public bool EnabledOwnFilters
		{
			get { return _EnabledOwnFilters; }
			set { _EnabledOwnFilters = value; }
		}

		[Browsable(false)]
		public FilterComponent ExtractComponent
		{
			get { return _ExtractComponent; }
			set { _ExtractComponent = value; }
		}

		[Browsable(false)]
		public BListView List
		{
			get { return _List; }
			set { _List = value; }
		}

		[Browsable(true), DefaultValue(""), Description("Profil des filtres propres"), Category("Comportement")]
		public string No_Profil
		{
			get { return _No_Profil; }
			set { _No_Profil = value; }
		}

		public FilterContextMenu()
		{
			this.Collapse += new EventHandler(FilterContextMenu_Collapse);
		}

		/// <summary>
		/// Ouvre le menu sous le contrôle donné.
		/// </summary>
		public void Show(Control Control)
		{
			Construit();
			Show(Control, new Point(0, Control.Height));
		}

		/// <summary>
		/// Ouvre le menu sur la liste ; WhenClosed est appelé à sa fermeture.
		/// </summary>
		public void ShowDirect(EventHandler WhenClosed)
		{
			_WhenClosed = WhenClosed;
			Construit();
			Show(_List, new Point(0, 0));
		}

		private void FilterContextMenu_Collapse(object sender, EventArgs e)
		{
			EventHandler WhenClosed = _WhenClosed;
			_WhenClosed = null;
			if (WhenClosed != null)
				WhenClosed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reconstruit les entrées depuis les catégories retenues pour la requête de la liste.
		/// </summary>
		private void Construit()
		{
			MenuItems.Clear();
			if (_ExtractComponent == null)
				return;

			_ExtractComponent.LoadAllDatas(new ProgressTraitment());

			List<SQLExtractedCategory> Categories = new List<SQLExtractedCategory>();
			foreach (KeyValuePair<string, SQLExtractedCategory> Current in _ExtractComponent)
				Categories.Add(Current.Value);
			Categories.Sort();

			foreach (SQLExtractedCategory Categorie in Categories)
			{
				string CategoryID = Categorie.Category.ExtractInfos.Id;
				VMenuItem MenuCategorie = new VMenuItem(Categorie.ToString());
				Filter Actuel = _ExtractComponent.GetRawFilter(CategoryID);
				foreach (ExtractItem Item in Categorie.Category)
				{
					VMenuItem MenuItem = new VMenuItem(Item.GetTitre(_ExtractComponent.UserParams));
					MenuItem.Checked = Actuel == null || Actuel[Item.Identifier] == Filter.FilterMode.Include;
					MenuItem.Tag = new string[] { CategoryID, Item.Identifier };
					MenuItem.Click += new EventHandler(MenuItem_Click);
					MenuCategorie.MenuItems.Add(MenuItem);
				}
				if (MenuCategorie.MenuItems.Count == 0)
					MenuCategorie.Enabled = false;
				MenuItems.Add(MenuCategorie);
			}

			VMenuItem MenuAucun = new VMenuItem(LoadPack.Translate("Aucun filtre"));
			MenuAucun.Enabled = _ExtractComponent.FilterActive;
			MenuAucun.Click += new EventHandler(MenuAucun_Click);
			MenuItems.Add(MenuAucun);
		}

		private void MenuItem_Click(object sender, EventArgs e)
		{
			VMenuItem MenuItem = (VMenuItem)sender;
			string[] Cle = (string[])MenuItem.Tag;
			if (MenuItem.Checked)
				_ExtractComponent.Exclude(Cle[0], Cle[1]);
			else
				_ExtractComponent.Include(Cle[0], Cle[1]);
			MenuItem.Checked = !MenuItem.Checked;
			if (SelectedFilter != null)
				SelectedFilter(this);
		}

		private void MenuAucun_Click(object sender, EventArgs e)
		{
			_ExtractComponent.ResetFilter();
			if (SelectedFilter != null)
				SelectedFilter(this);
		}
	}
}
