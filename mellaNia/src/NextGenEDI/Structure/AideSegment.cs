/*
 * Help record for one segment: its code, name, description and the ordered codes of the elements
 * or sub-segments that make it up.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideSegment
    {
        public string Code = "";

        public string Nom = "";

        public string Description = "";

        public List<string> SousSegment = new List<string>();
    }
}
