/*
 * Plain code, name and description record, each defaulting to empty.
 */
using System.Xml.Serialization;

namespace mellaNia.NextGenEDI.Structure
{
    public class Option
    {
        public string Code = "";

        public string Nom = "";

        public string Description = "";
    }
}
