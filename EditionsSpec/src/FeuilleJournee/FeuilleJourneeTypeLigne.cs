/*
 * Internal enum of seven line kinds, numbered 0 to 6, each with a French label in a
 * DescriptionAttribute, and visible only inside its own assembly.
 */
using System.ComponentModel;


namespace EditionsSpec.FeuilleJournee {
	enum FeuilleJourneeTypeLigne {
		[Description("Normale")]
		Normale = 0,
		[Description("Solde")]
		Solde = 1,
		[Description("Promotion")]
		Promotion = 2,
		[Description("Gratuit")]
		Gratuit = 3,
		[Description("Défectueux")]
		Defectueux = 4,
		[Description("Retour")]
		Retour = 5,
		[Description("Annulé")]
		Annule = 6,
	}
}
