namespace GestionVteBis.Cartepaiement
{
	/// <summary>
	/// Numéros des messages d'aide (VCtrlHotSpot) de la saisie d'une carte pré-payée (AddInfoCarte),
	/// repris des numéros que le code emploie déjà pour le même cas : champ obligatoire, valeur
	/// refusée (les deux mots de passe diffèrent), code saisi invalide.
	/// </summary>
	public enum GBXHelpErrorCode
	{
		Champs_Obligatoire = 150994945,
		Mot_De_Passe_Different = 150994946,
		Code_Barre_Non_Numerique = 150995001
	}
}
