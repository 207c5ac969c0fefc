/*
 * Holds a filter's category and description for display, sorted by category.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using LoadResources;

namespace VReport
{
	public class FilterShowData : System.IComparable
	{
		public readonly string Category;
		public readonly string List;

		public FilterShowData(string Category, string List)
		{
			this.Category = Category;
			this.List = List;
		}

		public static FilterShowData NoFilter()
		{
			return NoFilter(LoadPack.CurrentCulture);
		}

		/// <summary>
		/// Builds the entry shown when no data filter is set, with both texts translated into the
		/// given culture; the overload without parameters uses LoadPack.CurrentCulture.
		/// </summary>
		public static FilterShowData NoFilter(CultureInfo Culture)
		{
			return new FilterShowData(LoadPack.Translate(Culture, "Aucun"), LoadPack.Translate(Culture, "aucun filtre de données n'est positionné pour cette analyse (hormis ceux du profil, si existants)") + ".");
		}

		/// <summary>
		/// Sorts by category text; any object that is not a FilterShowData compares as equal (0).
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is FilterShowData)
			{
				return Category.CompareTo((obj as FilterShowData).Category);
			}
			return 0;
		}
	}
}
