namespace Ventes
{
	/// <summary>
	/// Error numbers of the till's checks (the table of numbers is not in the tree): each reuses
	/// the number the other parts give the same case.
	/// </summary>
	internal static class ErrCommon
	{
		internal enum TypeInfo
		{
			/// <summary>Required setting missing, its name as argument (as 019 TypeErros.ChampVide).</summary>
			ChampManquant = 150994945,
			/// <summary>Operation cancelled, logged as a plain warning (logger.UEG_Exception.Erreurs).</summary>
			AnnulOperation = logger.UEG_Exception.Erreurs.avertissement,
		}
	}
}
