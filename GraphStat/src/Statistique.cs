using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using VReport.Graphs.TypeDonnees;

namespace GraphStat
{
	/// <summary>
	/// Statistique : le graphique de ses séries (Graph) et, dessous, la liste de leurs valeurs par
	/// légende (BrowseStat). Les séries se remplissent entre BeginGraph et EndGraph ; EndGraph
	/// redessine le graphique et reconstruit la liste.
	/// </summary>
	public class Statistique : VUserControl
	{
		private readonly Graph _Graph = new Graph();
		private readonly BrowseStat _Liste = new BrowseStat();
		private bool _Animate = true;

		public Statistique()
		{
			_Graph.Dock = DockStyle.Fill;
			_Liste.Dock = DockStyle.Bottom;
			_Liste.Height = 100;
			Splitter Separation = new Splitter();
			Separation.Dock = DockStyle.Bottom;
			Controls.Add(_Graph);
			Controls.Add(Separation);
			Controls.Add(_Liste);
		}

		/// <summary>
		/// Séries affichées.
		/// </summary>
		[Browsable(false)]
		public Stat Stat
		{
			get { return _Graph.Stat; }
		}

		/// <summary>
		/// Réglage d'animation que posent les concepteurs ; le graphique est toujours dessiné d'un
		/// coup.
		/// </summary>
		[Browsable(true), DefaultValue(true), Category("Comportement")]
		public bool Animate
		{
			get { return _Animate; }
			set { _Animate = value; }
		}

		public void BeginGraph()
		{
			_Graph.BeginGraph();
		}

		public void EndGraph()
		{
			_Graph.EndGraph();
			BrowseGenListe();
		}

		/// <summary>
		/// Reconstruit la liste des séries : une colonne par légende, une ligne par série.
		/// </summary>
		public void BrowseGenListe()
		{
			_Liste.ConstructionColonne(Stat);
		}
	}
}
