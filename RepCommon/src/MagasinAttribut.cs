/*
 * Three store descriptors with French labels. MagasinAttributes is a flag set in which Usine, Pro
 * and Gallerie are bits 0 to 2 and Normal means no bit. MagasinSituationsGeo gives the location,
 * and MagasinTailles gives the floor-area bracket, XS to XL, numbered 0 to 4.
 */
namespace RepCommon
{
	using System;


	[Flags]
	public enum MagasinAttributes
	{
		[System.ComponentModel.Description("Point de vente particuliers")]
		Normal = 0,
		[System.ComponentModel.Description("Magasin d'usine")]
		Usine = 1 << 0,
		[System.ComponentModel.Description("Magasin aux professionels")]
		Pro = 1 << 1,
		[System.ComponentModel.Description("Magasin de galerie commerciale")]
		Gallerie = 1 << 2
	}

	public enum MagasinSituationsGeo
	{
		[System.ComponentModel.Description("Centre ville")]
		CentreVille,
		[System.ComponentModel.Description("Périphérie")]
		Peripherie,
		[System.ComponentModel.Description("Zone commerciale")]
		ZoneCommerciale,
		[System.ComponentModel.Description("Zone industrielle")]
		ZoneIndustrielle,
		/// <summary>
		/// The first four members take 0 to 3 implicitly; Autre is fixed at 99.
		/// </summary>
		[System.ComponentModel.Description("Autre")]
		Autre = 99
	}

	public enum MagasinTailles
	{
		[System.ComponentModel.Description("< 30m²")]
		XS,
		[System.ComponentModel.Description("30m² - 49m²")]
		S,
		[System.ComponentModel.Description("50m² - 99m²")]
		M,
		[System.ComponentModel.Description("100m² - 499m²")]
		L,
		[System.ComponentModel.Description("> 500m²")]
		XL
	}
}
