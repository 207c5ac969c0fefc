/*
 * Label kinds with French labels; Client takes 1 implicitly. Each kind carries an EtiquetteType
 * attribute holding a column reference, a name and two string lists: tables, then variants such as
 * Facturation, Livraison and Mailing.
 */
namespace RepCommon
{
	using System.ComponentModel;

	public enum TypeEtiquette
	{
		[System.ComponentModel.Description("Etiquette article")]
		[EtiquetteType("article.no_article", "custom_no_art", new string[]{"article", "prix_tarification"}, new string[]{"Normal", "Solde", "2nd Solde"})]
		Article=0,
		[System.ComponentModel.Description("Etiquette client")]
		[EtiquetteType("membre.no_membre", "Client", new string[] { "membre", "climailing" }, new string[] { "Facturation", "Livraison", "Mailing" })]
		Client
	}
}
