namespace EditionsSpec.Brouillard
{
	/// <summary>
	/// Size of each kind of line of the brouillard: its kind in the first slot, then one slot per
	/// column of its table in BrouillardCaisse.OnBuild (13 detail columns, 8 accounting columns).
	/// </summary>
	internal static class DBrouillard
	{
		internal enum Niveaux_edition
		{
			Comptable = 9,
			Detail = 14
		}
	}

	internal static class BrouillardPositionInfos
	{
		/// <summary>
		/// The accounting block header is a line of the accounting table.
		/// </summary>
		internal const int BlockDetail = (int)DBrouillard.Niveaux_edition.Comptable;
	}
}
