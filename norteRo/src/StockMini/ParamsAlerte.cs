/*
 * Holds an alert type number and a decimal coefficient as public fields.
 */
using TemplateObjet;

namespace norteRo.StockMini
{
	public class ParamsAlerte : SerializableXml<ParamsAlerte>
	{
		public int TypeAlerte;
		public decimal Coefficient;
		public ParamsAlerte()
		{
		}
	}
}
