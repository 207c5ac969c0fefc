/*
 * XML-serializable resize settings: the maximum side in pixels (1024 by default) and the photo
 * sets to include.
 */
using TemplateObjet;

namespace mellaNia.TacheCron
{
    public class CronArgsPhotoReTaille : SerializableXml<CronArgsPhotoReTaille>
    {
		public int TailleMax = 1024;
		public bool ReTailleModele;
		public bool ReTailleClient;
    }
}
