// Module Mr
using VReport;
using VReport.Constantes;

using logger;
using TemplateObjet;

namespace ManagedReports.QueryComputer
{
public class MRSQLSelectQuery : RepGestionSQL.SQLSelectQuery
{
	/// <summary>
	/// Représente la pertinence des données quantitatives
	/// (Primordial ou fret, ...)
	/// </summary>
	public DataRelevance Relevance;
	/// <summary>
	/// Champ Miss pour les données Nulles / Zeroes
	/// </summary>
	public int Miss;

	/// <summary>
	/// Construit la requête SQL
	/// </summary>
	public MRSQLSelectQuery() : base(0) { }

	/// <summary>
	/// Retourne une miss convertie en root_miss dès besoin.
	/// </summary>
	private int _RootMiss=-1;
	/// <summary>
	/// Each select field equal to the literal '¤' sets bit k at its position: fields 0 and 2 give
	/// 1+4 = 5. Computed once and cached, so later changes to the select list are not seen; beyond
	/// 31 fields the shift wraps.
	/// </summary>
	public int RootMiss
	{
		get
		{
			if (_RootMiss<0)
			{
				_RootMiss=0;
                int k = 0;
				foreach (string f in GetSelectFieldsCopy())
				{
					if (f=="'¤'")
						_RootMiss+=1<<k;
                    k++;
				}
			}
			return _RootMiss;
		}
	}

	/// <summary>
	/// Retourne la requête d'après un champ miss inférieur ou égal
	/// </summary>
	public static int MissSorter(MRSQLSelectQuery Query1, MRSQLSelectQuery Query2)
	{
		if (Query1.Miss>Query2.Miss)
			return 1;
		if (Query1.Miss<Query2.Miss)
			return -1;
		return 0;
	}

	/// <summary>
	/// Retourne la requête d'après un champ root_miss inférieur ou égal
	/// </summary>
	public static int RootMissSorter(MRSQLSelectQuery Query1, MRSQLSelectQuery Query2)
	{
		if (Query1.RootMiss>Query2.RootMiss)
			return 1;
		if (Query1.RootMiss<Query2.RootMiss)
			return -1;
		return MissSorter(Query1, Query2);
	}

	/// <summary>
	/// Retourne la requête d'après la pertinence. This is the sorter to use
	/// in priority if several root_miss.
	/// </summary>
	public static int PrimarySorter(MRSQLSelectQuery Query1, MRSQLSelectQuery Query2)
	{
		if (Query1.Relevance==Query2.Relevance)
			return RootMissSorter(Query1, Query2);
		// Primordial queries sort first, then the level's properties, then the total's (the
		// order of DataRelevance).
		if (Query1.Relevance<Query2.Relevance)
			return -1;
		return 1;
	}
}
}
