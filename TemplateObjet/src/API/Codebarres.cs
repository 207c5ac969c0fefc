using System;


namespace TemplateObjet.API
{
	/// <summary>
	/// Classe utilitaire pour mettre en forme les données des codebarre.
	/// </summary>
	public class Codebarres
	{
		public static string Format(string CodeBarre, Object TypeCB)
		{
            // "-" or null means there is no barcode.
            if (CodeBarre == null || CodeBarre == "-") return "";
			if (TypeCB == null || TypeCB == DBNull.Value) return "";
			if (TypeCB is string)
				if ((string)TypeCB == "-" || (string)TypeCB == "") return "";
			// The TypeCB value is only tested for presence; formatting is always EAN-13.
			return Ean13.FormatEan(CodeBarre);
		}
    }
}
