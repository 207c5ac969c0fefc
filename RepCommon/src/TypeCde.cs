namespace RepCommon
{
	/// <summary>
	///     Les différents types de commandes
	///     
	///     CdesEtat byte = Valeur décimale, en base 256
	///       RC Reception de commande
	///       RD Reception direct
	///       RT Retour fournisseur
	///       
	///       SC Saison commande
	///       SR Saison reception
	///       SA Saison annulee
	///       
	///        D Demande
	///        P Recu partiellement
	///        A Annulee
	///        R Recue et archivee
	///        _ Etat seul
	/// </summary>
	public enum TypeCde
	{
        [System.ComponentModel.Description("SCD = Commande de saison")]
		SCD = 0,
        [System.ComponentModel.Description("SCP = Commande de saison annulée partiellement")]
		SCP = 1,
        [System.ComponentModel.Description("SCA = Commande de saison annulée")]
		SCA = 2,
        [System.ComponentModel.Description("SCR = Commande entièrement reçue")]
		SCR = 3,
        [System.ComponentModel.Description("SRP = Commande reçue et annulée")]
		SRP = 4,

        [System.ComponentModel.Description("RCD = Commande de réassort")]
		RCD = 256,
        [System.ComponentModel.Description("RCP = Commande de réassort annulée partiellement")]
		RCP = 257,
        [System.ComponentModel.Description("RCA = Commande de réassort annulée")]
		RCA = 258,
        [System.ComponentModel.Description("RCR = Commande de réassort entièrement reçue")]
		RCR = 259,
        [System.ComponentModel.Description("RRP = Commande de réassort reçue et annulée")]
        RRP = 260
    }
}
