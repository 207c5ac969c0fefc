namespace RepCommon
{
	using System;

	/// <summary>
	/// Mixes single flags with masks. The 0x0F bits hold the sign and amount behaviour. Payment
	/// types are values inside Type_Reglement, stepping by 0x80000.
	/// </summary>
	[Flags]
	public enum ComportementReglement
	{
		[System.ComponentModel.Description("Normal")]
		Normal	 = 0x00000000,
		[System.ComponentModel.Description("Ne peut être que positif")]
		Positif	 = 0x00000001,
		[System.ComponentModel.Description("Ne peut être que négatif")]
		Negatif	 = 0x00000002,
		[System.ComponentModel.Description("Unique dans un débit")]
		Unique	 = 0x00000004,
		[System.ComponentModel.Description("Le montant est définit par un paramètre fixe")]
		MontantFix = 0x00000008,
		/// <summary>
		/// A mask over Positif, Negatif, Unique and MontantFix, not a behaviour of its own.
		/// </summary>
		[System.ComponentModel.Description("Comportement")]
		Comportement = 0x0000000F,

		[System.ComponentModel.Description("Devises")]
		Devise	= 0x00000020,

		[System.ComponentModel.Description("Demander une date")]
		Date		= 0x00000040,
		[System.ComponentModel.Description("Réglement de compte")]
		Virtuel		= 0x00000080,
		[System.ComponentModel.Description("Seconde monnaie")]
		SDMonnaies	=0x00000100,
		[System.ComponentModel.Description("DoubleChamp")]
		DoubleChamp	= 0x00000200,
		[System.ComponentModel.Description("Non-modifiable")]
		PasTouche	= 0x00000400,
		[System.ComponentModel.Description("Saisie automatique")]
		SaisieAuto  = 0x00000800,
		/// <summary>
		/// Compare (value &amp; Type_Reglement) with a type instead of using HasFlag. ChequeCadeaux
		/// (0x180000) contains the bits of both Remise and FraisCaisse.
		/// </summary>
		[System.ComponentModel.Description("Type Règlement")]
		Type_Reglement			= 0x07F80000,
		[System.ComponentModel.Description("Remise caisse")]
		Remise			= 0x00080000,
		[System.ComponentModel.Description("Frais de caisse")]
		FraisCaisse		= 0x00100000,
		[System.ComponentModel.Description("Chèques cadeaux")]
		ChequeCadeaux	= 0x00180000,
		[System.ComponentModel.Description("Espèces")]
		Espece			= 0x00200000,
		[System.ComponentModel.Description("Chèques")]
		Cheque			= 0x00280000,
		[System.ComponentModel.Description("Cartes de crédits")]
		CarteCredit		= 0x00300000,
		[System.ComponentModel.Description("Avoirs")]
		Avoir			= 0x00380000,
		[System.ComponentModel.Description("Crédits")]
		Credit			= 0x00400000,
        [System.ComponentModel.Description("Acomptes")]
        Acompte         = 0x00480000,
        [System.ComponentModel.Description("Arrhes")]
        Arrhes          = 0x00500000,
        [System.ComponentModel.Description("Bons cadeaux")]
        BonCadeaux      = 0x00580000,
		[System.ComponentModel.Description("Détaxes")]
		Detaxe			= 0x00600000,
		[System.ComponentModel.Description("Remise fidélité")]
		Remisefidelite	= 0x00680000,
		[System.ComponentModel.Description("Chèque automatique")]
		ChequeAuto		= 0x00700000,
		[System.ComponentModel.Description("Remise automatique")]
		RemiseAuto		= 0x00780000,
		[System.ComponentModel.Description("Recharge des cartes")]
		ReChargeCarte	= 0x00800000,
		[System.ComponentModel.Description("Cartes interne")]
		CarteInterne	= 0x00880000,
		[System.ComponentModel.Description("Remise négative")]
		RemiseNeg		= 0x01000000,
		[System.ComponentModel.Description("Remise négative GB")]
		RemiseNegGB		= 0x02000000,
		/// <summary>
		/// The loyalty discount of a card: both negative-discount bits, one of the three discount
		/// groups that TModRegs.RechercherRemise searches.
		/// </summary>
		[System.ComponentModel.Description("Remise fidélité de carte")]
		Comp_Remise_fidelite	= RemiseNeg | RemiseNegGB,
		/// <summary>
		/// A mask over the debit-state values. EnAttente (0x18000000) is the bits of Annulation and
		/// Fin together, so test with equality after masking.
		/// </summary>
		[System.ComponentModel.Description("Commandes")]
		Commande		= 0x78000000,
		[System.ComponentModel.Description("Annulation du débit")]
		Annulation	    = 0x08000000,
		[System.ComponentModel.Description("Fin de la transaction")]
		Fin			    = 0x10000000,
		[System.ComponentModel.Description("Débit en attente")]
		EnAttente	    = 0x18000000,
	}
}
