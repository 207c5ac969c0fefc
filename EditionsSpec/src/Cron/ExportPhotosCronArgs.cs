/*
 * XML-serializable settings for the photo export task. They hold the destination URL, a filter
 * string, the target size (512 by 512 by default), the Strict flag, a file name prefix, the Inform
 * flag and an optional HTML colour.
 */
using static RepGestionBase.Utilitaire.TacheCron.CronArgsBon;
using TemplateObjet.ParamsControl;
using RepCommon;
using NetworkLayer.Utilitaires;

namespace EditionsSpec.Cron
{
    /// <summary>
    /// Arguments pour l'exécutable de Cron
    /// </summary>
    public class ExportPhotosCronArgs : TemplateObjet.SerializableXml<ExportPhotosCronArgs>
    {
        public VNWURL FTP_URL = new VNWURL();
        public string Filters = "";
        public int Width = 512, Height = 512;
        public bool Strict = false;
        public string Filename = "photo-";
        public bool Inform = true;
        /// <summary>
        /// Null by default, unlike the other strings, which start as empty text or a prefix.
        /// </summary>
        public string HTMLColor = null;
    }
}
