/*
 * List of CodeUtilise whose XmlInclude attributes let XmlSerializer accept Element and SousSegment
 * entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using RepGestionBase.Utilitaire;

namespace mellaNia.NextGenEDI.Structure
{
    [XmlInclude(typeof(Element))]
    [XmlInclude(typeof(SousSegment))]
    public class SousSegments : List<CodeUtilise>
    {
        public SousSegments()
        {
        }
    }
}
