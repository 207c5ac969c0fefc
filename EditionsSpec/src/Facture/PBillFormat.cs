using VReport.Formaters;

namespace EditionsSpec.Facture
{
	/// <summary>
	/// Default printable format of the invoice-like documents (BillingLikeBuilder): the bill lines
	/// laid out by the plain printable formatter, one block per bill number.
	/// </summary>
	public class PBillFormat : PrintableFormater
	{
	}
}
