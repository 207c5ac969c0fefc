using System.Xml.Serialization;
using RepCommon;
using TemplateObjet;
using GestionBase.ClassWrite;
using RepGestionSQL;
using GestionBase;

namespace quaveZa
{
    /// <summary>
    /// Les arguments sérialisables en XML de la tâche planifiée
    /// </summary>
    public class CronArgsCV : SerializableXml<CronArgsCV>
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type.
        /// </summary>
        public CronArgsCV()
        {
        }
    }
}
