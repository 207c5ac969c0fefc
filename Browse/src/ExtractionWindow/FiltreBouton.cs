using System;
using System.ComponentModel;

using Filters;
using LoadResources;
using MelnoBex;

namespace ExtractionWindow
{
	/// <summary>
	/// Bouton des filtres d'une fenêtre : un clic ouvre sous le bouton le menu des filtres
	/// (FilterContextMenu) de son FilterComponent ; chaque changement fait lever SelectedFilter.
	/// Le type du bouton donne son libellé.
	/// </summary>
	public class FiltreBouton : VButton
	{
		/// <summary>
		/// Usage du bouton dans sa fenêtre ; il en donne le libellé.
		/// </summary>
		public enum FilterButtonType
		{
			Normal,
			Button,
			Filter,
			FilterButton,
			Main,
			Simple,
			WindowsMini,
			Magasins,
			ModeleFilter,
			Comparative,
			ComparativeFilterButton
		}

		private FilterButtonType _ButtonType = FilterButtonType.Normal;
		private FilterComponent _FilterComponent;
		private readonly FilterContextMenu _Menu = new FilterContextMenu();

		/// <summary>
		/// Se produit après chaque modification du filtre par le menu du bouton.
		/// </summary>
		[Browsable(true), Category("Comportement")]
		public event EventHandler SelectedFilter;

		/// <summary>
		/// Se produit au clic, avant que le menu ne s'ouvre.
		/// </summary>
		[Browsable(true), Category("Comportement")]
		public event EventHandler BeforeDisplayMenu;

		[Browsable(true), DefaultValue(FilterButtonType.Normal), Category("Comportement")]
		public FilterButtonType ButtonType
		{
			get { return _ButtonType; }
			set
			{
				_ButtonType = value;
				switch (value)
				{
					case FilterButtonType.Comparative:
					case FilterButtonType.ComparativeFilterButton:
						Text = LoadPack.Translate("Filtres comparatifs");
						break;
					case FilterButtonType.Magasins:
						Text = LoadPack.Translate("Magasins");
						break;
					case FilterButtonType.ModeleFilter:
						Text = LoadPack.Translate("Filtre des modèles");
						break;
					default:
						Text = LoadPack.Translate("Filtres");
						break;
				}
			}
		}

		/// <summary>
		/// Composant de filtre que le menu du bouton modifie.
		/// </summary>
		[Browsable(true), Category("Comportement")]
		public FilterComponent FilterComponent
		{
			get { return _FilterComponent; }
			set
			{
				_FilterComponent = value;
				_Menu.ExtractComponent = value;
			}
		}

		/// <summary>
		/// Vrai quand le composant porte un filtre actif.
		/// </summary>
		[Browsable(false)]
		public bool IsFiltre
		{
			get { return _FilterComponent != null && _FilterComponent.FilterActive; }
		}

		public FiltreBouton()
		{
			ButtonType = FilterButtonType.Normal;
			_Menu.SelectedFilter += new FilterContextMenu.FilterCMEventHandler(_Menu_SelectedFilter);
		}

		/// <summary>
		/// Remet le menu sur le composant actuel (après un changement de sa requête) ; les entrées
		/// sont reconstruites à chaque ouverture.
		/// </summary>
		public void RefreshMenu()
		{
			_Menu.ExtractComponent = _FilterComponent;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (BeforeDisplayMenu != null)
				BeforeDisplayMenu(this, EventArgs.Empty);
			if (_FilterComponent != null)
				_Menu.Show(this);
		}

		private void _Menu_SelectedFilter(FilterContextMenu FilterMenu)
		{
			if (SelectedFilter != null)
				SelectedFilter(this, EventArgs.Empty);
		}
	}
}
