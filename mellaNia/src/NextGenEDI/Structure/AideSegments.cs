/*
 * Loads segment help entries from an embedded XML resource named by NextGenEDI.CheminAideSegment
 * plus the given name, then indexes them by code in DicSegments, which XML serialization skips.
 * Segment.Construction reads that dictionary to find a segment's parts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TemplateObjet;
using System.IO;
using System.Reflection;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideSegments : SerializableXml<AideSegments>
    {
        public static AideSegments LoadFromRecourceXML(string DonneeXML)
        {
            AideSegments AideSegments = null;
            string CheminAideSegment = NextGenEDI.CheminAideSegment + DonneeXML;
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(CheminAideSegment);
            using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.Default))
            {
                AideSegments = LoadFromXML(reader);
            }
            AideSegments.DicSegments.Clear();
            // A duplicate segment code surfaces as the dictionary's own exception, without the
            // code being named in the message.
            foreach (AideSegment item in AideSegments.Segments)
            {
                AideSegments.DicSegments.Add(item.Code, item);
            }

            return AideSegments;
        }
        public List<AideSegment> Segments = new List<AideSegment>();
        [NonSerialized, XmlIgnore]
        public Dictionary<string, AideSegment> DicSegments = new Dictionary<string, AideSegment>();
    }
}
