/*
 * Defines XML-serialisable structures and loads them from embedded resources.
 * Messages.LoadFromRecourceXML deserialises a resource under NextGenEDI.CheminMessage, then walks
 * the segment tree depth-first to number each Segment and call its Construction.
 * AideBloqueSegments loads from CheminAideBloqueSegment the same way and indexes its entries by
 * Code in a dictionary that is rebuilt after each load rather than serialised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using TemplateObjet;

namespace mellaNia.NextGenEDI.Structure
{
    /// <summary>
    /// Lets the list hold elements of either type when serialised.
    /// </summary>
    [XmlInclude(typeof(Segment))]
    [XmlInclude(typeof(BloqueSegment))]
    public class Segments : List<BloqueSegment>
    { }

    public class ParametreExport
    {
        public class XmlSerializer : SerializableXml<XmlSerializer>
        {
            public ParametreExport ParametreExport = new ParametreExport();
        }

        public bool LigneEntete;
        public String DefautEntete = "";

        /// <summary>
        /// Being private, this list is not written by XmlSerializer.
        /// </summary>
        List<NextGenEDI.OrdreNewLigne> NewLigne = new List<NextGenEDI.OrdreNewLigne>();
    }
    
    public class Messages : SerializableXml<Messages>
    {
        public static Messages LoadFromRecourceXML(string DonneeXML)
        {
            Messages Blocs = null;
            string PathXML = NextGenEDI.CheminMessage + DonneeXML;
            // The resource is looked up in the calling assembly. If the name is not found, the
            // stream is null and the StreamReader constructor throws.
            Stream streamXML = Assembly.GetCallingAssembly().GetManifestResourceStream(PathXML);
            StreamReader srXML = new StreamReader(streamXML, System.Text.Encoding.Default);
            try
            {
                Blocs = SerializableXml<Messages>.LoadFromXML(srXML);
            }
            finally
            {
                srXML.Close();
            }
            // Numbers are pre-incremented from -3, so the first Segment in depth-first order gets
            // -2, the next -1, then 0.
            int Ordre = -3;
            foreach (BloqueSegment item in Blocs.Segments)
            {
                Blocs._CalculSegment(item, ref Ordre);
            }
            return Blocs;
        }

        private void _CalculSegment(BloqueSegment BloqueSegment, ref int Ordre)
        {
            // Only Segment instances get a number and a Construction call, but the children of
            // every BloqueSegment are visited, and each parent is numbered before its children.
            if (BloqueSegment is Segment)
            {
                (BloqueSegment as Segment)._OrdreEDI = ++Ordre;
                (BloqueSegment as Segment).Construction();
            }
            foreach (var item in BloqueSegment.Segments)
            {
                _CalculSegment(item, ref Ordre);
            }
        }

        public Segments Segments = new Segments();
    }

    /// <summary>
    /// Liste des Aides stock par bloc de segments
    /// </summary>
    public class AideBloqueSegments : SerializableXml<AideBloqueSegments>
    {
        /// <summary>
        /// Charge directement le fichier
        /// </summary>

        public static AideBloqueSegments LoadFromRecourceXML(string DonneeXML)
        {
            AideBloqueSegments AideBlocks = null;
            string PathXML = NextGenEDI.CheminAideBloqueSegment + DonneeXML;
            Stream streamXML = Assembly.GetCallingAssembly().GetManifestResourceStream(PathXML);
            StreamReader srXML = new StreamReader(streamXML, System.Text.Encoding.Default);
            try
            {
                AideBlocks = SerializableXml<AideBloqueSegments>.LoadFromXML(srXML);
            }
            finally
            {
                srXML.Close();
            }
            // Dictionary.Add throws if two entries share a Code or a Code is null.
            AideBlocks.DicBloqueSegments.Clear();
            foreach (AideBloqueSegment AideBloc in AideBlocks.BloqueSegments)
            {
                AideBlocks.DicBloqueSegments.Add(AideBloc.Code, AideBloc);
            }
            return AideBlocks;
        }

        public List<AideBloqueSegment> BloqueSegments = new List<AideBloqueSegment>();

        /// <summary>
        /// Excluded from serialisation, so LoadFromRecourceXML must rebuild it after each load.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public Dictionary<string, AideBloqueSegment> DicBloqueSegments = new Dictionary<string, AideBloqueSegment>();
    }
}
