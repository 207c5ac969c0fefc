using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Filters;
using Filters.Extractor;
using MelnoBex;
using TemplateObjet;

namespace ExtractionWindow
{
	/// <summary>
	/// Filtres d'un composant affichés dans la fenêtre : une branche par catégorie de filtre de la
	/// requête et, dessous, ses éléments à cocher ou décocher. Chaque coche est portée dans
	/// ExtractComponent ; l'arbre est reconstruit quand la requête du composant change.
	/// </summary>
	public class FiltersControl : VUserControl
	{
		private FilterComponent _ExtractComponent;
		private readonly TreeView _Tree = new TreeView();
		private bool _Building;
		private int _Generation;

		public FiltersControl()
		{
			_Tree.CheckBoxes = true;
			_Tree.Dock = DockStyle.Fill;
			_Tree.AfterCheck += new TreeViewEventHandler(_Tree_AfterCheck);
			Controls.Add(_Tree);
		}

		/// <summary>
		/// Composant de filtre affiché et modifié.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public FilterComponent ExtractComponent
		{
			get { return _ExtractComponent; }
			set
			{
				if (_ExtractComponent != null)
					_ExtractComponent.QueryFilterChanged -= new EventHandler(_ExtractComponent_QueryFilterChanged);
				_ExtractComponent = value;
				if (_ExtractComponent != null)
					_ExtractComponent.QueryFilterChanged += new EventHandler(_ExtractComponent_QueryFilterChanged);
				Construit();
			}
		}

		/// <summary>
		/// Named by 004 BaseSetup (ParamProfilsModif, the profile's data filters): the choice of the
		/// lines in quarantine is not offered. This control offers none, so the quarantine of the
		/// extraction stays what ExtractComponent.IncludeQuarantineDatas holds.
		/// </summary>
		[DefaultValue(false)]
		public bool QuarantaineDisabled { get; set; }

		private void _ExtractComponent_QueryFilterChanged(object sender, EventArgs e)
		{
			Construit();
		}

		/// <summary>
		/// Reconstruit l'arbre depuis les catégories retenues pour la requête du composant. Les
		/// éléments des catégories sont lus hors de la thread de l'interface : les listes de la
		/// fenêtre qui se remplissent tiennent des connexions du pool en attendant cette thread.
		/// </summary>
		private void Construit()
		{
			int Generation = ++_Generation;
			_Tree.Nodes.Clear();
			if (_ExtractComponent == null || Parametre.Params.DesignMode || !IsHandleCreated)
				return;
			FilterComponent Composant = _ExtractComponent;
			System.Threading.ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					Composant.LoadAllDatas(new ProgressTraitment());
				}
				catch (Exception Ex)
				{
					if (Generation == _Generation)
						logger.RensarenLogs.logs.AddError(Ex);
					return;
				}
				try
				{
					BeginInvoke(new MethodInvoker(delegate { if (Generation == _Generation && Composant == _ExtractComponent) Remplit(); }));
				}
				catch (InvalidOperationException) { }
			});
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Construit();
		}

		private void Remplit()
		{
			_Building = true;
			_Tree.BeginUpdate();
			try
			{
				List<SQLExtractedCategory> Categories = new List<SQLExtractedCategory>();
				foreach (KeyValuePair<string, SQLExtractedCategory> Current in _ExtractComponent)
					Categories.Add(Current.Value);
				Categories.Sort();

				foreach (SQLExtractedCategory Categorie in Categories)
				{
					string CategoryID = Categorie.Category.ExtractInfos.Id;
					TreeNode NodeCategorie = new TreeNode(Categorie.ToString());
					Filter Actuel = _ExtractComponent.GetRawFilter(CategoryID);
					bool Tous = true;
					foreach (ExtractItem Item in Categorie.Category)
					{
						TreeNode NodeItem = new TreeNode(Item.GetTitre(_ExtractComponent.UserParams));
						NodeItem.Checked = Actuel == null || Actuel[Item.Identifier] == Filter.FilterMode.Include;
						NodeItem.Tag = new string[] { CategoryID, Item.Identifier };
						Tous &= NodeItem.Checked;
						NodeCategorie.Nodes.Add(NodeItem);
					}
					NodeCategorie.Checked = Tous;
					NodeCategorie.Tag = CategoryID;
					_Tree.Nodes.Add(NodeCategorie);
				}
			}
			finally
			{
				_Tree.EndUpdate();
				_Building = false;
			}
		}

		private void _Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (_Building || _ExtractComponent == null)
				return;
			_Building = true;
			try
			{
				string[] Cle = e.Node.Tag as string[];
				if (Cle != null)
				{
					if (e.Node.Checked)
						_ExtractComponent.Include(Cle[0], Cle[1]);
					else
						_ExtractComponent.Exclude(Cle[0], Cle[1]);
				}
				else
				{
					// Une catégorie cochée ou décochée porte son état sur tous ses éléments.
					string CategoryID = (string)e.Node.Tag;
					if (e.Node.Checked)
						_ExtractComponent.IncludeAll(CategoryID);
					else
						_ExtractComponent.ExcludeAll(CategoryID);
					foreach (TreeNode Child in e.Node.Nodes)
						Child.Checked = e.Node.Checked;
				}
			}
			finally
			{
				_Building = false;
			}
		}

		// Named by 069 Mailing (RechercheMailing): the filter of a newly selected line is shown.
		/// <summary>
		/// Reconstruit l'arbre pour le filtre que le composant vient de recevoir (XMLFilter changé).
		/// </summary>
		public void OnNewSelect()
		{
			Construit();
		}

		/// <summary>
		/// Vrai quand le filtre ne peut pas être validé : un montant y est filtré (catégorie
		/// "Decimal.") alors que la requête n'a aucune catégorie qui fixe la monnaie (magasin,
		/// société, pays, monnaie : FilterComponent.CanMultiMonnaies).
		/// </summary>
		public bool CheckMonnaies()
		{
			if (_ExtractComponent == null || _ExtractComponent.CanMultiMonnaies())
				return false;
			foreach (KeyValuePair<string, Filter> Current in _ExtractComponent.RAWFilter)
				if (Current.Key.StartsWith(Filter.TypeDecimal))
					return true;
			return false;
		}
	}
}
