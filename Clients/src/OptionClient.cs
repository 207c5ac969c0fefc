/*
 * Holds default settings for client records as mutable static fields that other code reads
 * directly.
 */
namespace Clients
{
	using System;
	using System.Windows.Forms;
	using GestionBase;
	using ExtractionWindow;
	using RepCommon.Formats;
	using RepCommon;
	/// <summary>
	/// Summary description for OptionClient.
	/// </summary>
	public class OptionClient
	{
		public OptionClient()
		{
			
		}

		public static string IdentDefaut = "";
		public static RepCommon.Sexe SexeDefaut = RepCommon.Sexe.Femme;
		public static TypeMembre TypeMembre = RepCommon.Formats.TypeMembre.NomPrenom;
		public static bool Mailing = true;
		public static TypeClient TypeClient = RepCommon.TypeClient.Client;
		public static TypeCompte TypeCompte = RepCommon.TypeCompte.Famille;

		public static string CarteDefaut = 16384.ToString();
		/// <summary>
		/// The client barcode plugin checks scanned codes against this value as their leading
		/// digits.
		/// </summary>
		public static string TypeCode = "299999";
		public static bool SaisieCodeBarre = false;
		public static bool ForceCpVille = false;
	}
}
