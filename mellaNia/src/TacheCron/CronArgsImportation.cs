/*
 * Holds the settings of an import task as public fields with inline defaults, and takes its XML
 * loading and saving from the SerializableXml<CronArgsImportation> base, which is given this class
 * as its type argument.
 */
using System.Collections.Generic;
using TemplateObjet;
using NetworkLayer.Utilitaires;
using RepCommon;
using mellaNia.Common;

namespace mellaNia.TacheCron
{
	/// <summary>
	/// Classe des Paramètres pour le traitement d'importations
	/// </summary>
	public class CronArgsImportation : SerializableXml<CronArgsImportation>
	{
		/// <summary>
		/// Pairs an import type with a file-type string; TypeFileImport holds a list of these.
		/// </summary>
		public class ImportFile 
		{
			public TImp TImp;
			public string TypeFile = "";
			public ImportFile()
			{
			}
		}
		public string NameFiles = "";
		public TImp TypeImportations;
		public VNWURL URL;
		/// <summary>
		/// Starts as an empty list rather than null.
		/// </summary>
		public List<ImportFile> TypeFileImport = new List<ImportFile>();
		public string No_Param_Referencier = "";
		public bool DeleteServeur = false;
		public bool Archive = false;
		public string CheminArchive="";
		public string No_Marque="";
		public string No_Saison="";
		public List<string> ListMagasin = new List<string>();
		public string No_Magasin="";
		public string No_MagasinE="";
		public string No_MagasinR="";
		/// <summary>
		/// Starts at 1 instead of the decimal default of 0.
		/// </summary>
		public decimal Coef_Pa = 1;
		public string No_Sous_Famille="";
		public TypeCde TypeCde;
		public bool ForceMaj = false;
		public bool SansModifStock = false;
		public string No_Vendeur="";
		public bool UpdateExistant=false;
		public string No_Monnaies="";
		public bool ForcerMonnaies =false;
		public OpTra OpTra;
	}
}
