/*
 * Turns the first reader value, either a TypeDeclencheur or a value convertible to an integer,
 * into the part of its description before any '=' sign, and returns an empty string when
 * conversion or lookup throws.
 */
using System;
namespace cyvaVia
{
	public static class ProcedureFormatageGueltes
	{
		public static string PTypeDeclencheurGuelte(TemplateObjet.ParamsControl.ParamsValues UserParam, params Object[] Reader)
		{
			TypeDeclencheur TypeDeclenchement;

			try
			{
				if( Reader[0] is TypeDeclencheur )
					TypeDeclenchement=(TypeDeclencheur)Reader[0];
				else TypeDeclenchement=(TypeDeclencheur)Convert.ToInt32(Reader[0]);

				String[] temp=TemplateObjet.EnumDescription.ReturnDescription(TypeDeclenchement).Split('=');
				return temp[0].Trim();
			}
			catch { }
			return "";
		}
	}
}
