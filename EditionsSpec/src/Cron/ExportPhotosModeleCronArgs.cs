/*
 * Holds options that are read and written through the SerializableXml base: a URL, an e-mail
 * address and subject, filters, an image size of 512 by 512 by default, a file name pattern with
 * placeholders, and two flags.
 */
namespace EditionsSpec.Cron
{
    public class ExportPhotosModeleCronArgs: TemplateObjet.SerializableXml<ExportPhotosModeleCronArgs>
    {
        public bool Strict;
        public string HTMLColor;
        public NetworkLayer.Utilitaires.VNWURL URL=new NetworkLayer.Utilitaires.VNWURL();
        public string EmailAddress="";
        public string EmailSubject="";
        public string Filters="";
        public int Width=512;
        public int Height = 512;
        public string Filename="<Modele>-<Niveau2>-<Ordre>";
        public bool Inform = true;
    }
}
