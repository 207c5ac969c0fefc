/*
 * Flag set of grouping elements, one power of two per element, so several can be combined in one
 * int. Each element other than Aucun carries a French display label. The column elements also
 * carry a column name in TagNInterne and a filter name in TagFiltre.
 */
namespace RepCommon
{
	using System;

	[Flags]
	public enum ElementDeSaisie
	{
		/// <summary>
		/// Aucun is zero, so Enum.HasFlag(Aucun) is true for every value; test for it with equality
		/// instead.
		/// </summary>
		Aucun = 0,
		/// <summary>
		/// Sous_famille through Taille use bits 0 to 13, whose OR is 16383; barreTra is bit 14.
		/// </summary>
		[System.ComponentModel.Description("Sous-famille")]
		[TagNInterne("no_sous_famille")]
		[TagFiltre("RFS")]
		Sous_famille = 1,
		[System.ComponentModel.Description("Marque")]
		[TagNInterne("no_marque")]
		[TagFiltre("Marque")]
		Marque = 2,
		[System.ComponentModel.Description("Magasin")]
		[TagNInterne("no_magasin")]
		[TagFiltre("Magasin")]
		Magasin = 4,
		[System.ComponentModel.Description("<Cat1>")]
		[TagNInterne("no_categorie1")]
		[TagFiltre("Categorie1")]
		Cat1 = 8,
		[System.ComponentModel.Description("<Cat2>")]
		[TagNInterne("no_categorie2")]
		[TagFiltre("Categorie2")]
		Cat2 = 16,
		[System.ComponentModel.Description("<Cat3>")]
		[TagNInterne("no_categorie3")]
		[TagFiltre("Categorie3")]
		Cat3 = 32,
		[System.ComponentModel.Description("<Cat4>")]
		[TagNInterne("no_categorie4")]
		[TagFiltre("Categorie4")]
		Cat4 = 64,
		[System.ComponentModel.Description("<Niv1>")]
		[TagNInterne("no_niveau1")]
		[TagFiltre("Niveau1")]
		Niv1 = 128,
		[System.ComponentModel.Description("<Niv2>")]
		[TagNInterne("no_niveau2")]
		[TagFiltre("Niveau2")]
		Niv2 = 256,
		[System.ComponentModel.Description("<Niv3>")]
		[TagNInterne("no_niveau3")]
		[TagFiltre("Niveau3")]
		Niv3 = 512,
		[System.ComponentModel.Description("<Niv4>")]
		[TagNInterne("no_niveau4")]
		[TagFiltre("Niveau4")]
		Niv4 = 1024,
		[System.ComponentModel.Description("Rayon")]
		[TagNInterne("no_rayon")]
		[TagFiltre("Rayon")]
		Rayon = 2048,
		[System.ComponentModel.Description("Famille")]
		[TagNInterne("no_famille")]
		[TagFiltre("Famille")]
		Famille = 4096,
		/// <summary>
		/// The only column element whose filter tag is empty.
		/// </summary>
		[System.ComponentModel.Description("Taille")]
		[TagNInterne("no_libtaille")]
		[TagFiltre("")]
		Taille = 8192,
		/// <summary>
		/// Not a column: a plan whose detail level has this bit also counts the transfers.
		/// </summary>
		[System.ComponentModel.Description("Transferts")]
		barreTra = 16384
	}
}
