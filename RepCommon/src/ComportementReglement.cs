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

		// Members the till (093 Ventes) names and no member above stands for. They use only bits
		// no member above uses: 0x10 and 0x10000-0x40000 (flags), 0xF000 (the entry mode of the
		// payment data cell, one value of the AnyTextBox field), bit 31, and types of the
		// Type_Reglement field with bit 26 set (0x04000000 | n * 0x80000).
		[System.ComponentModel.Description("Rendu")]
		Rendu = 0x00000010,
		[System.ComponentModel.Description("Vente")]
		Vente = 0x00010000,
		[System.ComponentModel.Description("Rendu monnaie")]
		RenduMonnaie = 0x00020000,
		[System.ComponentModel.Description("Coût TTC obligatoire")]
		CoutTTCObligatoire = 0x00040000,
		[System.ComponentModel.Description("Complément de détaxe")]
		COMPLDETAXE = unchecked((int)0x80000000),
		[System.ComponentModel.Description("Saisie")]
		AnyTextBox = 0x0000F000,
		RemiseSurCaisse = 0x00001000,
		LibelleCaisse = 0x00002000,
		CodeBarreCarteFidelite = 0x00003000,
		CodeBarreGiftBons = 0x00004000,
		IdentifiantCarteFidelite = 0x00005000,
		NoChequeCadeau = 0x00006000,
		NoFideliteDefini = 0x00007000,
		NoGiftBons = 0x00008000,
		TextBoxLibre = 0x00009000,
		[System.ComponentModel.Description("Bons retour")]
		BonRetour = 0x04080000,
		[System.ComponentModel.Description("Tickets restaurant")]
		BonResto = 0x04100000,
		[System.ComponentModel.Description("Sans contrepartie")]
		SansContre = 0x04180000,
		[System.ComponentModel.Description("Avoirs marchandise")]
		AvoirMarchandise = 0x04200000,
		[System.ComponentModel.Description("Consignes")]
		PCConsigne = 0x04280000,
		[System.ComponentModel.Description("Bons d'achat")]
		BonAchat = 0x04300000,
		[System.ComponentModel.Description("Bons lavage")]
		BonLavage = 0x04380000,
		[System.ComponentModel.Description("Echéances")]
		Echeance = 0x04400000,
		[System.ComponentModel.Description("Compte prestation")]
		Cpte_Prestation = 0x04480000,
		[System.ComponentModel.Description("Compte porte-monnaie")]
		Cpte_Porte_Monnaie = 0x04500000,
		[System.ComponentModel.Description("Arrondi espèces")]
		ARRONDI_ESPECES = 0x04580000,
		// The change given is a negative cash payment: the Z (075 ZCaisse), the day sheet and the
		// change of a cheque (093 OVentes, InfoVente.ReglementES) count it as Espece.
		[System.ComponentModel.Description("Rendu espèces")]
		RENDU_ESPECES = Espece,
		[System.ComponentModel.Description("Bons de revalorisation")]
		Bon_Revalorisation = 0x04680000,
		[System.ComponentModel.Description("Bons de réduction")]
		Bon_Reduction = 0x04700000,
		[System.ComponentModel.Description("Non rendu")]
		NonRendu = 0x04780000,
		// The voucher-return types (n = 16..31); 093's _DroitReglement masks a value with the OR of
		// BonRetour_Arrhes, _Avoir, _Chèque, _Rien, _TicketRestaurant and _ModeDéjàUtilisé, which
		// covers the whole range.
		BonRetour_ModeDéjàUtilisé = 0x04F80000,
		BonRetour_TicketRestaurant = 0x04800000,
		BonRetour_Rien = 0x04880000,
		BonRetour_Chèque = 0x04900000,
		BonRetour_ModeDéjàUtilisé_Rendu = 0x04980000,
		BonRetour_Avoir = 0x04A00000,
		BonRetour_AvoirCompatible = 0x04A80000,
		BonRetour_ResteSurPlace = 0x04B00000,
		ModeDéjàUtilisé_Arrhes = 0x04B80000,
		BonRetour_ModeDéjàUtilisé_Arrhes = 0x04C00000,
		BonRetour_Arrhes = BonRetour_ModeDéjàUtilisé_Arrhes,
		ModeDéjàUtilisé_Avoir = 0x04C80000,
		ModeDéjàUtilisé_ChèqueDéplacé = 0x04D00000,
		ModeDéjàUtilisé_Chèque = 0x04D80000,
		ModeDéjàUtilisé_ResteSurPlace = 0x04E00000,
		BonRetour_ModeDéjàUtilisé_Chèque = 0x04E80000,
		BonRetour_ModeDéjàUtilisé_Avoir = 0x04F00000,
		BonRetour_ModeDéjàUtilisé_TicketRestaurant = 0x04F80000,
		// Exchange rights of a Rendu payment (093 _DroitReglement compares the whole value).
		RenduEchange_SilenceFacultatif = Rendu | RenduMonnaie,
		RenduEchange_SilenceObligatoire = Rendu | Vente,
		// Payment type (Type_Reglement field, bit 26 with n = 0) whose payments require the
		// customer's postcode (093 ModificationVte looks for it with TModRegs.RechercherReg).
		[System.ComponentModel.Description("Saisie obligatoire du code postal")]
		SaisieOblCodePostal = 0x04000000,
	}
}
