namespace mellaNia
{
	/// <summary>
	/// Numéros d'erreur levés par l'extracteur et les lecteurs EDI (UEG_Exception). Pas de table de
	/// messages : chaque numéro est celui que le code emploie déjà pour le même cas.
	/// </summary>
	public static class RetourErreur
	{
		/// <summary>Champ requis absent ou inactif (comme IChequeCad, IBaseGeneral).</summary>
		public const int ChampNonActifBizarre = 16777319;
		/// <summary>Le contrôle des fichiers déjà traités (filecontrol) n'a rendu aucune ligne (comme 040 TacheRalvemexImport).</summary>
		public const int ControleErreurImportation = 16777332;
		/// <summary>Ligne EDI mal formée (comme l'UNA de NextGenEDI).</summary>
		public const int ERR_FormatFile = 16777338;
		/// <summary>Norme ou message EDI non pris en charge (comme LecteurFile.ReturnLecteurEDI).</summary>
		public const int ERR_NotSupport = 16777335;
	}
}

namespace mellaNia.Importateur
{
	/// <summary>
	/// Numéros d'erreur des importateurs des ventes (IVente).
	/// </summary>
	public enum eErreur
	{
		/// <summary>Champ requis absent (comme IChequeCad).</summary>
		Code_A_Definir = 16777319,
		/// <summary>Les codes assemblés dépassent la taille de la colonne (comme IModele).</summary>
		A_Definir = 16777331,
	}

	/// <summary>
	/// Numéros d'erreur de l'importateur des sous-familles (ISous_Famille).
	/// </summary>
	public enum eObjetErr
	{
		/// <summary>Champ requis absent (comme IChequeCad).</summary>
		ALL_CHAMP_MANQUANT = 16777319,
	}

	/// <summary>
	/// Numéros d'erreur de l'importateur d'inventaires (IInventaireBarres).
	/// </summary>
	public enum RalrifenProduitsError : uint
	{
		/// <summary>Champ requis absent (comme IChequeCad).</summary>
		ImportImpossible = 16777319,
	}
}
