/*
 * Two public enums list the title choices and the sort orders. Each member carries a French
 * display label through the DescriptionAttribute from System.ComponentModel. Each member also has
 * an explicit integer value, so reordering the declarations leaves its number unchanged.
 */
using System.ComponentModel;


namespace EditionsSpec.FactureTraCumulee {
	public enum FactureTraCumuleeTitres {
		[Description("Relevé de facture")]
		Normal = 0,
		[Description("Facture")]
		Facture = 1,
		[Description("Avoir")]
		Avoir = 2,
	}

	/// <summary>
	/// Seven orders, numbered 0 to 6, where each label names its sort keys from first to last.
	/// </summary>
	public enum FactureTraCumuleeTris {
		[Description("Par date des transferts, puis par modèle")]
		Date_Modele = 0,
		[Description("Par sous-famille, puis par modèle")]
		RFS_Modele = 1,
		[Description("Dans l'ordre des bons de transfert")]
		Bons_transfert = 2,
		[Description("Par modèle")]
		Modele = 3,
		[Description("Par marque, puis par modèle")]
		Marque_Modele = 4,
		[Description("Par sous-famille, puis par marque, puis par modèle")]
		RFS_Marque_Modele = 5,
		[Description("Par marque, puis par sous-famille, puis par modèle")]
		Marque_RFS_Modele = 6,
	}
}
