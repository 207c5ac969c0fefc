namespace ExtractionWindow
{
	/// <summary>
	/// Numéros d'erreur (UEG_Exception IdErr) de l'interface des filtres. La table des numéros n'est
	/// pas dans l'arbre : le numéro est un de ceux qu'aucune autre erreur n'utilise.
	/// </summary>
	public enum eLoadMessage
	{
		/// <summary>
		/// Le menu des filtres d'une liste n'a pas pu s'ouvrir (PopFiltre).
		/// </summary>
		UI_FILTER_ERROR = 0x010000A1
	}
}
