using System.Xml.Serialization;
using TemplateObjet;
using TemplateObjet.Network.HTTP;
using RepGestionSQL;
using RepGestionBase;
using GestionBase.BaseDesc;
using RepGestionBase.BaseDesc;
using RepCommon;
using ralrifen_EditionsSpec;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;
using RepGestionBase.Logger;
using TemplateObjet.Persistent.Logger;
using GestionBase.ClassRead;
using InfosReaders;
using sydaZo.Importation;
using RepGestionBase.Utilitaire.TacheCron;
using LoadResources;
using PlugIns;
using PlugIns.PluginSOAP;
using RepCommon.Network;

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
