#region Using Directives
using System;

#endregion


namespace VReport.Graphs.TypeDonnees
{
	/// <summary>
	/// Represente l'echelle d'une serie.
	/// </summary>
	public class SerieEchelle
	{
		public string Format => _Format;

        public string Name => _Name;

        public decimal Max => _Max;

        public decimal Min => _Min;

        /// <summary>
        /// With Min at most 0 and Max at least 0, Delta is the full span.
        /// </summary>
        public decimal Delta => _Max-_Min;

        public decimal P100Plus
		{
			get
			{
				// Share of the span above zero, e.g. Max 80 and Min -20 give 0.8; zero when the
				// span is empty.
				if (_Max-_Min!=0)
					return _Max/(_Max-_Min);
				else
					return 0;
			}
		}

		private string _Format="";
		private string _Name="";
		private decimal _Max;
		private decimal _Min;
		

		/// <summary>
		/// Initialise une nouvelle echelle de serie.
		/// </summary>
		/// <param name="Name">Nom de la serie</param>
		/// <param name="Max">Valeur Max de la serie</param>
		/// <param name="Min">Valeur Min de la serie</param>
		/// <param name="Format">Format des valeurs</param>
		public SerieEchelle(string Name,decimal Max,decimal Min,string Format)
		{
			// Min keeps only negative values and Max only positive ones, so zero stays inside the
			// scale.
			if (Min<0)
				_Min=Min;
			if (Max>0)
				_Max=Max;
			_Name=Name;
			_Format=Format;
		}

		/// <summary>
		/// Recalcule le maximum d'une serie pour avoir une echelle arrondie.
		/// </summary>
		/// <param name="Max">Valeur Maximum de la serie.</param>
		/// <returns>Le max arrondie</returns>
		public decimal RecalMax(decimal Max)
		{
			int Pos=_Posdecimal(Max);
			double Pos1=Math.Pow(10,(double)Pos);
			double Pos2=Math.Pow(10,(double)(Pos-1));
			if (Max==(decimal)(Math.Truncate((double)Max/Pos2)*Pos2))
				return Max;
			else
			{
				decimal Max1=(decimal)((Math.Truncate((double)Max/Pos1)+ 1)*Pos1);
				decimal Max2=(decimal)((Math.Truncate((double)Max/Pos2)+ 5)*Pos2);
				if (Max1<Max2)
					return Max1;
				else
					return Max2;
			}
		}

		/// <summary>
		/// Recherche la premire puissance de 10 superieure  Num
		/// </summary>
		/// <param name="Num">Nombre observ</param>
		/// <returns>La puissance trouve</returns>
		private int _Posdecimal(decimal Num)
		{
			int P;
			// Values below 1 count down, e.g. 0.05 gives -2; zero or negatives give 0.
			if (Num<1)
			{
				P=0;
				while(Num<1 && Num>0)
				{
					P--;
					Num*=10;
				}
				return P;
			}
			else
			{
				P=0;
				// Strictly greater than 10, so 10 gives 0 and 100 gives 1.
				while(Num>10)
				{
					P++;
					Num/=10;
				}
				return P;
			}	
		}
	}
}
