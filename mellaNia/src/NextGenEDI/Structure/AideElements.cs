/*
 * Loads a list of help elements from an XML resource embedded in an assembly and indexes them by
 * code in DicElements, which XML serialization skips. In the shown code, only LoadFromRecourceXML
 * fills that dictionary, so plain deserialization leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using TemplateObjet;
using System.Reflection;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideElements : SerializableXml<AideElements>
    {
        public static AideElements LoadFromRecourceXML(string DonneeXML)
        {
            AideElements AideElements = null;
            // The resource name is the NextGenEDI.CheminAideElement prefix followed by the given
            // name, looked up in the calling assembly's manifest.
            string CheminAideElement = NextGenEDI.CheminAideElement + DonneeXML;
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(CheminAideElement);
            using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.Default))
            {
                AideElements = LoadFromXML(reader);
            }
            AideElements.DicElements.Clear();
            string code = "";
            // A repeated code makes Dictionary.Add throw; the code being added is kept so the
            // rethrown exception names it.
            try
            {
                foreach (AideElement item in AideElements.Elements)
                {
                    code = item.Code;
                    AideElements.DicElements.Add(item.Code, item);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Code aideelement en doublons " + code, e);
            }

            return AideElements;
        }
        /// <summary>
        /// Liste d'éléments avec ok ou nok
        /// </summary>
        public List<AideElement> Elements = new List<AideElement>();
        [NonSerialized, XmlIgnore]
        public Dictionary<string, AideElement> DicElements = new Dictionary<string, AideElement>();
    }
}
