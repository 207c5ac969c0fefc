/*
 * Serializable record of a prepared print job. It holds a base64 PDF text, the voucher type and a
 * list of label data. The factory copies only TypeBon from a sheet configuration, leaving the PDF
 * text empty and the label list empty.
 */
using System.Collections.Generic;
using RepCommon;
using EditionsSpec.Etiquettes;
using TemplateObjet;
namespace EditionsSpec.TravailPrepare
{
	public class TravailImpressionPreparee : SerializableXml<TravailImpressionPreparee>
	{
		public string b64PDF = string.Empty;
		public TypeBon TypeBon;
		public List<InfoEtiquetteEltron> EltronData = new List<InfoEtiquetteEltron>();

		public static TravailImpressionPreparee CreateFromConfigurationPlanche(ConfigurationPlanche Configuration)
		{
			return new TravailImpressionPreparee()
			{
				TypeBon = Configuration.TypeBon
			};
		}
	}
}
