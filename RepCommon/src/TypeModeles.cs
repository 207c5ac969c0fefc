namespace RepCommon
{
	using System;

	// Type de modeles de documents :
	public enum TypeModeles
	{
		[System.ComponentModel.Description("Normal")]
		Normal = 0,
		[System.ComponentModel.Description("Lot")]
		Lot = 1,
		[System.ComponentModel.Description("Service")]
		Service = 2,
		[System.ComponentModel.Description("Habillement")]
		Habillement = 3,
		/// <summary>
		/// Mask 0x0F keeps the model kind within a wider value. The kinds are 0 to 3.
		/// </summary>
		Mask = 0X0F
	}
}
