/*
 * Builds the SQL text for the store, salesperson and model lookups. Each method joins a fixed
 * SELECT/FROM to a column list that a ProcedureFormatage helper builds from the table aliases used
 * in that query.
 */
using TemplateObjet.ParamsControl;
using RepCommon;

namespace VReport.AutoFormat
{
	public static class VReportAutoFormat
	{
		/// <summary>
		/// Returns the store number and code plus the formatted columns. The LEFT JOIN keeps a
		/// store whose no_societe matches no societe row, with its s columns null.
		/// </summary>
		public static string Magasin(ParamsValues UserParams)
		{
			return
			"SELECT m.no_magasin, m.code_magasin, " + ProcedureFormatage.ChampSqlMagasin("m", "s") +
			" FROM magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)";
		}

		/// <summary>
		/// Unlike Magasin, the query comes back wrapped in braces behind a PVendeur token.
		/// </summary>
		public static string Vendeur(ParamsValues UserParams)
		{
			return
			"{PVendeur, SELECT v.no_vendeur, v.code_vendeur, " + ProcedureFormatage.ChampSqlVendeur("v") + " FROM vendeur AS v}";
		}

		/// <summary>
		/// The key is c.no_critmod and the second column is an empty literal. The niveau tables are
		/// all left-joined, so a critmod row missing any level still appears.
		/// </summary>
		public static string Modele(ParamsValues UserParams)
		{
			return
				"{PModele, SELECT c.no_critmod, '', " + ProcedureFormatage.ChampModele("m", "c", "n1", "n2", "n3", "n4") + " FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)}";
		}
	}
}
