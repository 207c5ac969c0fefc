namespace VReport.Graphs.TypeDonnees {
	/// <summary>
	/// Classe de gestion de légende de série à valeurs multiples.
	/// </summary>
	public class SerieLegende {
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Legende">libellé de la série</param>
		/// <param name="NbSerie">nombre de valeurs</param>
		public SerieLegende(string Legende, int NbSerie) {
			this._Legende = Legende;
			this._Valeurs = new decimal[NbSerie];
			this._Series = new Serie[NbSerie];
		}

		private decimal[] _Valeurs;
		private Serie[] _Series;
		/// <summary>
		/// multiple de la série suivante si vu ce jour
		/// </summary>
		private SerieLegende _SerieSuivante;
		/// <summary>
		/// multiple de la série précédente si vu ce jour
		/// </summary>
		private SerieLegende _SeriePrecedante;

		internal SerieLegende SerieSuivante {
			get { return _SerieSuivante; }
			set { _SerieSuivante = value; }
		}

		internal SerieLegende SeriePrecedante {
			get { return _SeriePrecedante; }
			set { _SeriePrecedante = value; }
		}

		/// <summary>
		/// Série relatives aux valeurs de cette série
		/// </summary>
		public Serie[] Series {
			get { return _Series; }
		}

		private string _Legende = "";

		/// <summary>
		/// Libellé du mutiple de la série
		/// </summary>
		public string Legende {
			get { return _Legende; }
		}

		/// <summary>
		/// valeurs du multiple de la série
		/// </summary>
		public decimal[] Valeurs {
			get { return _Valeurs; }
		}
	}
}
