using System;
using System.Select.Attribut;
using RepCommon;
using TemplateObjet;
using VReport.Etiquette;

namespace EditionsSpec.Etiquettes
{
	/// <summary>
	/// Conserve les options d'impressions des étiquettes 
	/// </summary>
	/// <remarks>
	/// Version 3.4 (depuis 1.1) : Ajout de la variable XMLFilter permettant de conserver le filtre associé aux étiquettes
	/// </remarks>
	[SelectAttributVersion("3.6 beta 7")]
	public class ConfigurationPlanche : SerializableXml<ConfigurationPlanche>
	{
		/// <summary>
		/// Label sheet print settings, saved as XML between sessions.
		/// </summary>
		public Etiquette Etiquette=null;

		/// <summary>
		/// Column and line offsets on the sheet.
		/// </summary>
		public int DecalageColumn=0;
		public int DecalageLine=0;
		// Client
		public SortEtiquettesClient SortingClient;

		// Stock
		public SortEtiquettesStock[] SortingStock = new SortEtiquettesStock[]{
																				  SortEtiquettesStock.Magasin,
																				  SortEtiquettesStock.Modele,
																				  SortEtiquettesStock.Taille
																			  };

		public PlancheEtiquettes.TypePlanche TypeGeneration;
		public TypeBon TypeBon = TypeBon.Commande;
		public PlancheEtiquettesOptions CalculOptions=0;
		/// <summary>
		/// Defaults to the literal '1' in quotes.
		/// </summary>
		public string QtyString="'1'";
		/// <summary>
		/// Empty means no filter is kept with the labels.
		/// </summary>
		public string XMLFilter="";
	}
}
