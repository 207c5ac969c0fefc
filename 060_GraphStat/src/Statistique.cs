using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using Parametre;
using VReport.Graphs.ObjectGraphique;
using VReport.Graphs.TypeDonnees;

namespace GraphStat
{
	/// <summary>
	/// Graphique des séries d'une statistique (Stat). Les séries se remplissent entre BeginGraph et
	/// EndGraph ; EndGraph recalcule le graphique (histogramme / courbes de VReport) et le redessine
	/// avec les couleurs de graphiques de l'utilisateur.
	/// </summary>
	public class Statistique : VUserControl
	{
		private readonly Stat _Stat = new Stat();
		private HistoLigne _Graph;
		private bool _Animate = true;

		public Statistique()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Séries affichées.
		/// </summary>
		[Browsable(false)]
		public Stat Stat
		{
			get { return _Stat; }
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
			_Stat.BeginStat();
		}

		public void EndGraph()
		{
			_Stat.EndStat();
			_Graph = new HistoLigne(CurrentUser.Params, _Stat);
			_Graph.GenerationGraph();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_Graph != null && _Stat.NbVisible > 0)
				_Graph.OnPaint(CurrentUser.Params, ClientRectangle, e.Graphics);
		}
	}
}
