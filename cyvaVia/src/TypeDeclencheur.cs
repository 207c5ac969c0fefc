/*
 * Declares the trigger kinds that make a guelte payable and the kinds of gain it pays, each value
 * carrying a French description.
 */
using System.ComponentModel;
namespace cyvaVia
{
	/// <summary>
	/// Values are numbered from 0 in declaration order, and PTypeDeclencheurGuelte converts
	/// integers back using that numbering, so reordering would change how stored numbers are read.
	/// </summary>
	public enum TypeDeclencheur
	{
		[Description("Nombre d'articles vendus sur la période de guelte")]
		NbArtPeriode=0,
		[Description("Nombre d'articles vendus en une seule vente")]
		NbArtVente,
		[Description("C.A. dépassé sur la période de la guelte")]
		CAPeriode,
		[Description("C.A. dépassé en une seule vente")]
		CAVente,
		[Description("% d'un panier moyen")]
		PanierMoyen,
		[Description("% d'objectif vendeur dépassé")]
		PourcentObjVendeur,
		[Description("% d'objectif par magasin dépassé ")]
		PourcentObjMagasin
	}

	public enum TypeGain
	{
		[Description("% du C.A. des articles concernés")]
		PourcentCA=0,
		[Description("% de la marge des articles concernés")]
		PourcentMarge,
		[Description("Montant fixe")]
		MontantFixe,
		[Description("Nombre fixe de points")]
		PointsFixe
	}
}
