namespace RepCommon
{
	/// <summary>
	/// Result of an update. Encours (-1) means the line was busy, and the others count from 0
	/// upward.
	/// </summary>
	public enum OpMaj
	{
		/// <summary>
		/// impossible car une opération est 
		/// déjà en cours sur la ligne
		/// </summary>
		Encours = -1,
		/// <summary>
		/// rien n'a été fait
		/// </summary>
		Aucune,
		/// <summary>
		/// certains élements n'étaient pas 
		/// utilisables
		/// </summary>		
		Partielle,
		/// <summary>
		/// Tout est OK
		/// </summary>
		Totale,
		/// <summary>
		/// détail de vente à ajouter au stock
		/// </summary>
		Ajouter,
		/// <summary>
		/// détail de vente supprimé, à retirer du stock
		/// </summary>
		Delete,
		/// <summary>
		/// ligne modifiée après sa mise à jour
		/// </summary>
		MiseAJour
	}

	public enum OpMvt
	{
        [System.ComponentModel.Description("RT = Retour fournisseur")]
		RT,
        /// <summary>
        /// The label shows AE while the member is named AJ.
        /// </summary>
        [System.ComponentModel.Description("AE = Ajustement sur erreur")]
		AJ
    }

	public enum OpRec
	{
        [System.ComponentModel.Description("RD = Réception directe")]
		RD,
        [System.ComponentModel.Description("RC = Réception sur commande")]
		RC
	}

    /// <summary>
    /// SaisirPrix (0) means neither price is preset. PA and PV can be combined.
    /// </summary>
    [System.Flags]
    public enum OpRecPrix
    {
        SaisirPrix = 0,
        PA = 1 << 0,
        PV = 1 << 1
    }

	/// <summary>
	/// Values follow declaration order, from TD = 0 to TA = 6. Appending keeps the stored values.
	/// </summary>
	public enum OpTra
	{
        [System.ComponentModel.Description("TD = Transfert direct")]
		TD,
        [System.ComponentModel.Description("DT = Demande de transfert")]
		DT,
        [System.ComponentModel.Description("CI = Commande interne")]
		CI,
        [System.ComponentModel.Description("CO = Comparaison")]
		CO,
        [System.ComponentModel.Description("VV = Vérification d'une demande de transfert")]
		VV,
        [System.ComponentModel.Description("VD = Validation d'une demande de transfert")]
		VD,
        [System.ComponentModel.Description("TA = Transfert automatique")]
        TA
	}

    public enum OpTypeGenerationTra
    {
        [System.ComponentModel.Description("0 = Normal")]
        Normal,
        [System.ComponentModel.Description("1 = Par réapprovisionnement")]
        Reapprovisionnement
    }

	public enum TSaisieRecCde
	{
        [System.ComponentModel.Description("Normal")]
		Normal = 0,
        [System.ComponentModel.Description("Multi-Magasins")]
		Multi_Magasin = 1,
        [System.ComponentModel.Description("Éclatement")]
		Eclatement = 2
	}

	/// <summary>
	/// Mask 0x07 covers the TSaisieRecCde values 0 to 2 within a wider field.
	/// </summary>
	public enum TSaisieRecCdeMask
	{
		Value = 0x07
	}
}
