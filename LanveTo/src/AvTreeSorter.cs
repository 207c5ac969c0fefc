using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Browse;

namespace LanveTo
{
	/// <summary>
	/// Un niveau de l'arbre d'une colonne : le champ affiché (Field), sa clé (NoRef) et son libellé.
	/// </summary>
	public class SorterItem : Component
	{
		public string Field { get; set; } = "";
		public string NoRef { get; set; } = "";
		public string Libelle { get; set; } = "";
	}

	/// <summary>
	/// Petit bouton posé dans l'entête d'une colonne en arbre (009 Critere) : son menu liste les
	/// niveaux (SorterItems) ; le niveau choisi passe en tête de l'arbre. ApplyModifications
	/// reporte l'ordre des niveaux dans le ChampSQL de la colonne ; ToutesDonnees est le libellé
	/// de la branche où aucun niveau n'est renseigné.
	/// </summary>
	public class AvTreeSorter : MelnoBex.VUserControl
	{
		private readonly List<SorterItem> _SorterItems = new List<SorterItem>();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public List<SorterItem> SorterItems { get { return _SorterItems; } }

		public Browse.Browse Browse { get; set; }

		public BrowseColumnHeader Column { get; set; }

		public string ToutesDonnees { get; set; } = "";

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (SorterItem item in _SorterItems)
			{
				SorterItem choisi = item;
				menu.Items.Add(item.Libelle, null, delegate(object sender, EventArgs args)
				{
					_SorterItems.Remove(choisi);
					_SorterItems.Insert(0, choisi);
					ApplyModifications();
					if (Browse != null)
						Browse.GeneListe();
				});
			}
			menu.Show(this, 0, Height);
		}

		public void ApplyModifications()
		{
			if (Column == null)
				return;
			List<string> champs = new List<string>();
			foreach (SorterItem item in _SorterItems)
				champs.Add(item.Field);
			Column.ChampSQL = string.Join(", ", champs.ToArray());
		}
	}
}
