namespace VReport.Graphs.TypeDonnees
{
	/// <summary>
	///	Represente comment une serie doit tre visualise dans le graphique.
	/// </summary>
	public class Representation
	{
		/// <summary>
		/// A series is visible until this is set otherwise.
		/// </summary>
		private TypeGraphSerie _TypeGraph;
		private bool _Visible=true;

		public bool Visible { get => _Visible; set => _Visible = value; }

        public TypeGraphSerie TypeGraph { get => _TypeGraph; set => _TypeGraph = value; }
        /// <summary>
		/// Initialise une nouvelle reprsentation.
		/// </summary>
		public Representation()
		{			
		}
	}
}
