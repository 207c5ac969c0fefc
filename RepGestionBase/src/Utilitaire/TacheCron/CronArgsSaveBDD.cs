/*
 * Holds the settings for a scheduled database save: a remote URL and a name pattern whose date and
 * time tokens are expanded into the save file's name.
 */
using System;
using NetworkLayer.Utilitaires;
using TemplateObjet;

namespace RepGestionBase.Utilitaire.TacheCron
{
	public class CronArgsSaveBDD : SerializableXml<CronArgsSaveBDD>
	{
		public CronArgsSaveBDD()
		{
		}

		/// <summary>
		/// Computed on each read from Name and left out of XML, so only the pattern is saved.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public String FileName
		{
			get
			{
				// The clock is read once, so every token comes from the same moment.
				DateTime now = DateTime.Now;
				return Name
					.Replace("{y}", now.Year.ToString())
					.Replace("{y2}", now.Year.ToString().Substring(2))
					.Replace("{m}", String.Format("{0:00}", now.Month))
					.Replace("{d}", String.Format("{0:00}", now.Day))
					.Replace("{j}", String.Format("{0}", now.DayOfWeek.ToString()))
					.Replace("{ja}", String.Format("{0:000}", now.DayOfYear))
					.Replace("{h}", String.Format("{0:00}", now.Hour))
					.Replace("{i}", String.Format("{0:00}", now.Minute))
					.Replace("{s}", String.Format("{0:00}", now.Second)) + ".rensaren.sav";
			}
		}

		public VNWURL FTP_URL = new VNWURL();
		/// <summary>
		/// The default expands to the product name, a dash and the English weekday, such as
		/// "-Monday".
		/// </summary>
		public String Name = LoadResources.LoadPack.ProductName + "-{j}";
	}
}
