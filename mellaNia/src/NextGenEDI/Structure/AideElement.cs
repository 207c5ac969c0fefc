/*
 * Plain data record holding a code, its description and EDIFACT format text.
 */
using System.Xml.Serialization;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideElement
    {
        public string Code="";
        public string Description="";
        public string FormatEDIFACT="";
    }
}
