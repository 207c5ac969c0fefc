/*
 * Serializable options for the cumulative transfer invoice, with defaults for every field. Every
 * boolean starts false, the clothing tax value is 0.11, the price method is CessionHT, the code
 * ranges start as an empty array rather than null, and the text fields start empty. FilterQuery is
 * a constant table list for filtering.
 */
using TemplateObjet;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
namespace EditionsSpec.FactureTraCumulee
{
	public class FactureTransfertCumuleeOptions : SerializableXml<FactureTransfertCumuleeOptions>
	{
		public bool OptionSociete = false;
		public bool TotalRayon = false;
		public bool TotalMarque = false;
		public bool TotalRFS = false;
		public bool DetailTaille = false;
		public bool PasDeTVA = false;
		public bool TaxeHabillement = false;
		public decimal ValeurTaxeHabillement = 0.11m;
		public string NoCollection = "";
		public bool UtiliserLibellePrix = false;
		public FactureTraCumuleePrix MethodPrix = FactureTraCumuleePrix.CessionHT;
		public FactureTraCumuleeTitres Titre;
		public FactureTraCumuleeTris Tri;
		public CronArgsBon.PlageBon[] CodeBons = new CronArgsBon.PlageBon[0];
		public string NoFacture = "";
		public string Txt = "";
		public bool DemandesTransfert = false;
		public string XMLFilters = "";
		public const string FilterQuery = "FROM enttra, ligtra, dettra";
	}
}
