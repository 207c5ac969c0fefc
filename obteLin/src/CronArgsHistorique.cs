/*
 * XML-serializable job arguments: a TypeDeRecolte and the HPermanent flag.
 */
using TemplateObjet;

namespace obteLin
{
    public class CronArgsHistorique : SerializableXml<CronArgsHistorique>
    {
        public TypeDeRecolte TypeDeRecolte;
        public bool HPermanent;
    }
}
