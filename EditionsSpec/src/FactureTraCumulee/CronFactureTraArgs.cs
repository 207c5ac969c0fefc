/*
 * Serializable task arguments for the cumulative transfer invoice: report output options plus
 * invoice options, with a default report name built from the product name and a braced-placeholder
 * suffix.
 */
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
namespace EditionsSpec.FactureTraCumulee
{
	public class CronFactureTraArgs : SerializableXml<CronFactureTraArgs>
	{
		public CronArgsReport ReportOptions = new CronArgsReport();
		public FactureTransfertCumuleeOptions FacturesOptions = new FactureTransfertCumuleeOptions();
		public CronFactureTraArgs() : base()
		{
			this.ReportOptions.Name = LoadResources.LoadPack.ProductName + "-" + LoadResources.LoadPack.Translate("Facture de transferts cumulés") + "-{y}-{m}-{d}-{h}-{i}";
		}
	}
}
