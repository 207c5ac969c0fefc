namespace RepCommon
{
	/// <summary>
	///     Les types de code barres :
	///     S_Ean13          -> Ean13
	///     S_Gencode        -> Code barres magasins
	///     S_CodeBizarre    -> Code barres fournisseurs
	///     S_CarteFidelite  -> Carte de fidélitée
	///     S_CartePoint     -> Carte de points
	///     S_BonCadeau      -> Bon cadeau
	///     S_CarteVendeur   -> Carte de vendeur
	///     S_Location       -> mode location
	/// </summary>                        
	public enum TTypeDeCode
	{
		Ean13 = 0,
		Gencod = 1,
		CodeBizarre = 2,
		CarteFidelite = 3,
		CartePoint = 4,
		BonCadeau = 5,
		CarteVendeur = 6,
		Location = 7,
		Carte = 8,
		Bon = 9,
		Doublon = 10,
		CarteCadeaux = 11,
		Client = 17,
		BonObjet = 20,
		Vendeur = 21,
		NonDefini = 23,
		CodeAXEPTA = 24,
		EANUPC = 25,
		Article = 26,
		Boite = 27,
		Marque = 28,
		AchatProducteur = 29,
		Ean13Court = 30,
		Generique = 31,
		Interne_Article = 32,
		Collectivite = 33,
		PARTIELARTICLE = 34,
		QuantiteCodeBarresSaisie = 35,
	}
}
