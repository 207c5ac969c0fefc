/*
 * Cron task whose Config string is its typed configuration, saved to and loaded from XML.
 */
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using System.Data.OleDb;

namespace RepGestionBase.Utilitaire.TacheCron
{
	public abstract class CronTacheWithArgs<TypeConf> : CronTache where TypeConf : SerializableXml<TypeConf>,new()
	{
		protected TypeConf _Configuration;

		public override string Config
		{
			get
			{
				return _Configuration.ToXml();
			}

			set
			{
				// An empty string gives a fresh default configuration.
				if (value.Length > 0)
					_Configuration = SerializableXml<TypeConf>.LoadFromXML(value);
				else
					_Configuration = new TypeConf();
			}
		}
	}
}
