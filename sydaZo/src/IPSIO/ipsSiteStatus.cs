using System.Xml.Serialization;
using TemplateObjet;
using RepGestionSQL;
using RepGestionBase;
using RepCommon;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;
using InfosReaders;
using sydaZo.Importation;
using RepGestionBase.Utilitaire.TacheCron;
using LoadResources;
using PlugIns;

namespace sydaZo.IPSIO
{
	public class ipsSiteStatus
	{
		public long siteRevision = -1;
		public long localMaxRevision = -1;
		public int ToDoCounter = 0;
		public int DoneCounter = 0;

		public bool IsUpToDate
		{
			get
			{
				// -1 means the site revision is not yet known.
				if (siteRevision == -1)
					return false;
				else
					return (siteRevision == localMaxRevision);
			}
		}

		public bool Scan
		{
			get
			{
				return ToDoCounter != DoneCounter;
			}
		}

		public void Invalidate()
		{
			ToDoCounter++;
		}
	}

}
