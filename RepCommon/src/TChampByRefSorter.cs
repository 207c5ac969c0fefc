using System;
using System.Collections;
using System.Collections.Generic;

namespace RepCommon
{
	/// <summary>
	/// Permet de classer dans une liste les champs en fonction de leur numéros de référence.
	/// </summary>
	public class TChampByRefSorter : IComparer, IComparer<TChamp>, IComparer<InfoTable>
	{
		/// <summary>
		/// Comparaison de 2 objets (TChamp).
		/// </summary>
		/// <param name="x">Le premier objet à comparer.</param>
		/// <param name="y">Le second objet à comparer.</param>
		/// <returns>Un signe pour le positionnement (+/-/0).</returns>
		public int Compare(object x, object y)
		{
			// Throws InvalidCastException if either object is not a TChamp.
			return ((TChamp)x).Reference.CompareTo(((TChamp)y).Reference);
		}

		/// <summary>
		/// Comparaison de 2 TChamp.
		/// </summary>
		/// <param name="x">Le premier objet à comparer.</param>
		/// <param name="y">Le second objet à comparer.</param>
		/// <returns>Un signe pour le positionnement (+/-/0).</returns>
		public int Compare(TChamp x, TChamp y)
		{
			return x.Reference.CompareTo(y.Reference);
		}

		/// <summary>
		/// Comparaison de 2 InfoTable.
		/// </summary>
		/// <param name="y">Le premier objet à comparer.</param>
		/// <param name="x">Le second objet à comparer.</param>
		/// <returns>Un signe pour le positionnement (+/-/0).</returns>
		public int Compare(InfoTable y, InfoTable x)
		{
			// Parameters are named in swapped order, so InfoTable is sorted by descending
			// Reference, unlike TChamp.
			return x.Reference.CompareTo(y.Reference);
		}

	}
}
