/*
 * Sale option flags: Normal is zero, and the others are bits 0 to 2.
 */
namespace RepCommon
{
	using System;

	[Flags]
	public enum OptionVte
	{
		Normal = 0x00000000,
		DebitEnAttente = 0x00000001,
		DebitAnnuler = 0x00000002,
		VenteInternet = 0x00000004
	}
}
