using System.Collections.Generic;
using logger;
using TemplateObjet;
using RepCommon;

namespace obraVel
{
	public class CronArgsPririfen : SerializableXml<CronArgsPririfen>
	{
		/// <summary>
		/// Mapping must be exactly 5 characters for sales export. Its last two characters go into
		/// each ticket line, and the whole value goes into the sales file name.
		/// </summary>
		public class MapMagasin
		{
			public string No_Magasin = "";
			public string Mapping = "";
		}

		public bool ExportArticle;
		public bool ExportMagasin;
		public bool ExportVente;
		public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
		public string No_Fournisseur = "";
		/// <summary>
		/// Sales are taken from Date minus NbJours days up to Date, both ends included.
		/// </summary>
		public int NbJours = 10;
		/// <summary>
		/// "&lt;TODAY&gt;" (any case) or an empty value means the current date.
		/// </summary>
		public string Date = "<TODAY>";
		public List<string> ListeMagasin = new List<string>();
		public List<MapMagasin> MappingMagasin = new List<MapMagasin>();
		public string EmailAddress = "";
		public string EmailSubject = "";
	}
}
