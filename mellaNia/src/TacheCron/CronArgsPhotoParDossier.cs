/*
 * XML-serializable settings for a folder photo task: source URL, file mask, name pattern, and two
 * flags.
 */
using NetworkLayer.Utilitaires;
using TemplateObjet;

namespace mellaNia.TacheCron
{
	public class CronArgsPhotoParDossier : SerializableXml<CronArgsPhotoParDossier>
    {
		public VNWURL URL;
		public string NameFiles = "*.*";
		public string FormeNom = "<modele>-<niveau2>.jpg";
        public bool DeleteServeur;
        public bool Modifier;
    }
}
