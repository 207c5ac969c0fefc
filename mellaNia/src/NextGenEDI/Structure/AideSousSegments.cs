/*
 * Loads sub-segment help entries from an embedded XML resource named by
 * NextGenEDI.CheminAideSousSegment plus the given name and indexes them by code in
 * DicSousSegments, skipped by XML serialization. Segment.Construction falls back to this
 * dictionary when a part code is not an element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using TemplateObjet;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideSousSegments : SerializableXml<AideSousSegments>
    {
        public static AideSousSegments LoadFromRecourceXML(string DonneeXML)
        {
            AideSousSegments AideSousSegments = null;
            string CheminAideSousSegment = NextGenEDI.CheminAideSousSegment + DonneeXML;
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(CheminAideSousSegment);
            using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.Default))
            {
                AideSousSegments = LoadFromXML(reader);
            }
            AideSousSegments.DicSousSegments.Clear();
            // Each code must be unique, or Dictionary.Add throws and loading stops.
            foreach (AideSousSegment item in AideSousSegments.SousSegments)
            {
                AideSousSegments.DicSousSegments.Add(item.Code, item);
            }

            return AideSousSegments;
        }
        public List<AideSousSegment> SousSegments = new List<AideSousSegment>();
        [NonSerialized, XmlIgnore]
        public Dictionary<string, AideSousSegment> DicSousSegments = new Dictionary<string, AideSousSegment>();
    }
}
