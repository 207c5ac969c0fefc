namespace VReport.ReportDatas
{
	/// <summary>
	/// Numéros des erreurs (logger.UEG_Exception) levées par les jeux de données.
	/// </summary>
	public static class ExceptionType
	{
		/// <summary>
		/// Une donnée ne peut pas être fusionnée selon le mode d'agrégat de sa colonne
		/// (arguments : la donnée, le mode, le titre de la colonne).
		/// </summary>
		public const int DataMergeParametersInvalid = 33554571;
	}
}
