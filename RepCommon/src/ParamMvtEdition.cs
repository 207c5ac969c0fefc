namespace RepCommon
{
    using System;

	/// <summary>
	/// Champs optionels dans une édition de mouvement
	/// </summary>
	[Flags]
	public enum ParamMvtEdition
	{
		PAUHT = 0x00000001,
		PVUHT = 0x00000002,
		PAHT = 0x00000004,
		PVTTC = 0x00000008,
		PAMP = 0x00000010,
		DateLivPrev = 0x00000020,
		Mult = 0x00000040,
		Societe = 0x00000080,
		LibelleModele = 0x00000100,
		LibelleCrit = 0x00000200,
        DontShowEmptyQuantity = 0x00000400,
        FullRFS = 0x00000800,
        Marque = 0x00001000,
        MonnaieSecIfPossible = 0x00002000,
        Categories = 0x00004000,
        // Forced by the slips of 075 EditionsSpec (ForceParams of BonsLivraison, MultiBonsLivraison,
        // MultiBonsCommande); no edition reads them back.
        BlAvecVrac = 0x00008000,
        Multibon = 0x00010000,
        TriParModele = 0x00020000,
        // 007 CronDesigner (UIParamBon): no option chosen, read as "take the user's defaults".
        Standard = 0
	}
}
