using System.Collections.Generic;

namespace VReport.Graphs.TypeDonnees
{
	/// <summary>
	/// Objet représentant des séries d'affichage contenu dans des échelles distinctes. Exemple : une échelle avec les données de combustible, une échelle avec les données de froid, une échelle avec les données de dates, etc.
	/// </summary>
	internal class Echelle : Dictionary<string, List<Serie>>
	{
		/// <summary>
		/// Permet de savoir si au moins une série de l'échelle demandée doit être affichée.
		/// </summary>
		/// <param name="Name">Nom de l'échelle.</param>
		/// <returns>Vrai si au moins une série doit être affichée.</returns>
		public bool Afficher(string Name)
		{
			// Stops at the first visible series, so Count is only ever 0 or 1.
			int Count = 0;	// Nombre de données à tracer

			// On compte le nombre de données non nulles à tracer.
			foreach (Serie Serie in this[Name])
			{
				if (Serie.Visible)
				{
					Count++;
					break;
				}
			}

			return Count != 0;
		}

		/// <summary>
		/// Permet de récupérer les données min et max sur l'échelle ainsi que le format d'affichage des données.
		/// </summary>
		/// <param name="Name">Nom de l'échelle.</param>
		/// <param name="Max">Variable de retour de la valeur maximale.</param>
		/// <param name="Min">Variable de retour de la valeur minimale.</param>
		/// <param name="Format">Variable de retour du format d'affichage des données.</param>
		/// <returns>Le nombre de séries sur l'échelle.</returns>
		public int Borme(string Name, out decimal Max, out decimal Min, ref string Format)
		{
			// The sentinels are replaced by the first value read, and any later value narrows the
			// range.
			Max = decimal.MinValue;
			Min = decimal.MaxValue;

			// Stays true when no visible series holds a point, which also covers the case of no
			// visible series.
			bool NullData = true;		// état des données, valeurs nulles uniquement.
			int NbSeries = 0;	// Nombre de séries sur l'échelle.

			// Pour chaque série présent sur l'échelle demandée.
			foreach (Serie Serie in this[Name])
			{
				if (Serie.Visible)
				{
					// On récupère la borne max et min
					foreach (Donnee Data in Serie)
					{
						if (Max < Data.Valeur)
							Max = Data.Valeur;
						if (Min > Data.Valeur)
							Min = Data.Valeur;

						NullData = false;
					}
	
                    // The format of the last visible series wins. If there is none, the caller's
                    // Format is left untouched.
                    Format = Serie.FormatText;
					
					NbSeries++;
				}
			}

			// On avait pas de données non nulles.
			if (NullData)
			{
				// With no points, the sentinels are reset to a 0..0 range so callers do not scale
				// to MinValue/MaxValue.
				Max = 0;
				Min = 0;
			}

			return NbSeries;
		}
	}
}
