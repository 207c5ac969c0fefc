/*
 * Holds one inventory's settings as public fields, with XML serialization handled by the
 * SerializableXml base; the constructor dates it to yesterday and names it after that date.
 */
using System;

using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using LoadResources;

namespace RepGestionBase.Utilitaire.Inventaires
{
	public class Inventaire : SerializableXml<Inventaire>
	{
		public string GetFilterQuery()
		{
			// Returns the same FROM clause on every call, listing three tables with no join
			// condition.
			return "FROM article, critmod, modele";
		}

		#region Constructeurs
		public Inventaire()
		{
			NoInvent = "";
			// Rebuilding from year, month and day drops the time, so Date is yesterday at
			// midnight; AddDays rolls back over month and year boundaries.
			Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(-1);
			Name = LoadResources.LoadPack.StringFormat("Inventaire du {0}", new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(-1).ToLongDateString());
			XMLFilter = "";
			NoMonnaies = "";
			Ajust_NoEntMulti = "";
		}
		#endregion

		#region Variables
		public string NoInvent;
		public DateTime Date;
		public string Name;
		public bool KeepQty;
		public bool Private;
		public string XMLFilter;
		public InventaireStates State;
		public string NoMonnaies;
		public string Ajust_NoEntMulti;
		public bool HaveBeenModified;
		#endregion
	}
}
