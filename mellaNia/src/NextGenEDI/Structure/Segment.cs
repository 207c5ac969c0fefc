/*
 * Turns a segment template, whose parts Construction builds from the help dictionaries, into a
 * filled segment instance from parsed data. ToSegment numbers the template's parts once, then
 * walks them alongside the data entries, copying each element or sub-segment, setting values and
 * registering every copy in two lookups: by position and by a code key with an occurrence count.
 * The copy shares the template's InfoSegments list and dictionary. CptSegment counts this segment
 * plus its nested segments, but only while FileExist is true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RepGestionBase;

namespace mellaNia.NextGenEDI.Structure
{
    /// <summary>
    /// Bloc segment réel du message
    /// </summary>
    public class Segment : BloqueSegment
    {
        /// <summary>
        /// Builds the code-to-info index lazily and only once, so later edits to InfoSegments are
        /// not reflected; a repeated info code makes Dictionary.Add throw.
        /// </summary>
        internal void CalculInfoSegments()
        {
            if (DicInfoSegments == null)
            {
                DicInfoSegments = new Dictionary<string, InfoSegment>();
                foreach (InfoSegment item in InfoSegments)
                {
                    DicInfoSegments.Add(item.Code, item);
                }
            }
        }
        /// <summary>
        /// With null data this returns the template itself after numbering. With data, Donnes[0] is
        /// skipped because Cpt starts at 1: for parts [E1, S2] and three entries, E1 takes
        /// Donnes[1] and S2 takes Donnes[2].
        /// </summary>
        internal Segment ToSegment(NextGenEDI NextGenEDI, List<NextGenEDI._Segment> Donnes)
        {
            // Elements and nested elements share one numbering sequence: parts [E, S(a, b), E] get
            // 0, 1, 2, 3, 4 with a=2 and b=3. These numbers become the position keys of
            // DicElements.
            if (!_CodageSegment)
            {
                int Esegment = 0;
                foreach (CodeUtilise item in SousSegments)
                {
                    item.Cpt = Esegment++;
                    if (!(item is Element))
                    {
                        foreach (Element ite in ((SousSegment)item).Elements)
                        {
                            ite.Cpt = Esegment++;
                        }
                    }
                }
                _CodageSegment = true;
            }
            if (Donnes != null)
            {
                // The copy takes only identity fields; its parts and element lookups start empty.
                Segment Segment = new Segment()
                {
                    Code = this.Code
                                                    ,
                    CptMax = this.CptMax
                                                    ,
                    _OrdreEDI = this._OrdreEDI
                                                    ,
                    Type = this.Type,
                    NextGenEDI = NextGenEDI
                };
                int Cpt = 1;

                // Counts each key already seen in this copy, so repeated codes get distinct keys.
                Dictionary<string, int> DCount = new Dictionary<string, int>();
                foreach (CodeUtilise item in SousSegments)
                {
                    // When _SansSousSeg is set, parts past the last data entry are dropped instead
                    // of being copied empty.
                    if (Cpt >= Donnes.Count && NextGenEDI._SansSousSeg)
                        break;
                    Element Element;
                    if (item is Element)
                    {
                        // An element with data is copied before its value is set, so the template
                        // instance is never written; without data a copy of the template element
                        // is used.
                        CodeUtilise CodeUtilise = null;
                        if (Cpt < Donnes.Count && Donnes[Cpt].ChampSegments.Count > 0)
                        {
                            CodeUtilise = item.ToCodeUtilise();
                            Element = (Element)CodeUtilise;
                            // Only the first field of the data entry is used for a standalone
                            // element; any further fields are ignored.
                            Element.Valeur = Donnes[Cpt].ChampSegments[0].Champ;
                        }
                        else
                            CodeUtilise = item.ToCodeUtilise();
                        Segment.SousSegments.Add(CodeUtilise);
                        Segment.AddElement("", (Element)CodeUtilise, item.Cpt, DCount);
                    }
                    else
                    {
                        SousSegment SousSegment = null;
                        int c = 0;
                        if (Cpt < Donnes.Count && Donnes[Cpt].ChampSegments.Count > 0)
                        {
                            foreach (Element modeleElement in ((SousSegment)item).Elements)
                            {
                                // Data fields fill the elements of a sub-segment in order;
                                // elements beyond the received fields take copies of the template elements.
                                if (c < Donnes[Cpt].ChampSegments.Count)
                                {
                                    Element EElement = modeleElement.ToElement();
                                    EElement.Valeur = Donnes[Cpt].ChampSegments[c].Champ;
                                    // The sub-segment copy is created and added to the segment
                                    // only on its first filled element.
                                    if (SousSegment == null)
                                    {
                                        SousSegment = ((SousSegment)item).ToCodeUtiliseBase();
                                        Segment.SousSegments.Add(SousSegment);
                                    }
                                    SousSegment.Elements.Add(EElement);
                                    Segment.AddElement(item.Code, EElement, modeleElement.Cpt, DCount);
                                }
                                else
                                {
                                    // In this branch c is already past the received fields, so
                                    // with _SansSousSeg the rest of the template elements are
                                    // dropped; otherwise they are padded with empty copies.
                                    // Example: S(a, b, c) with two fields gives a and b filled and
                                    // c empty.
                                    if (SousSegment == null || c >= Donnes[Cpt].ChampSegments.Count && NextGenEDI._SansSousSeg)
                                        break;
                                    Element EVide = modeleElement.ToElement();
                                    SousSegment.Elements.Add(EVide);
                                    Segment.AddElement(item.Code, EVide, modeleElement.Cpt, DCount);
                                }
                                c++;
                            }
                        }
                        // No data for this sub-segment: a copy of the template is added, with all
                        // its elements indexed.
                        if (SousSegment == null)
                        {
                            SousSegment = ((SousSegment)item).ToCodeUtiliseBase();
                            Segment.SousSegments.Add(SousSegment);
                            foreach (Element modeleElement in ((SousSegment)item).Elements)
                            {
                                Element ECopie = modeleElement.ToElement();
                                SousSegment.Elements.Add(ECopie);
                                Segment.AddElement(item.Code, ECopie, modeleElement.Cpt, DCount);
                            }
                        }

                    }

                    Cpt++;
                }
                // The copy gets the same list and dictionary instances as the template, not copies
                // of them.
                CalculInfoSegments();
                Segment.InfoSegments = InfoSegments;
                Segment.DicInfoSegments = DicInfoSegments;
                return Segment;
            }
            return this;
        }
        /// <summary>
        /// Registers an element by position and by a key made of the optional sub-segment code, the
        /// element code and an occurrence number: the second X inside sub-segment S gives "S-X-2",
        /// and a standalone X seen once gives "X-1". It also sets the element's segment and
        /// position.
        /// </summary>
        void AddElement(string Code_SousSegment, Element Element, int ISeg, Dictionary<string, int> DCount)
        {
            string Key = "";
            if (Code_SousSegment != "")
                Key = string.Format("{0}-{1}", Code_SousSegment, Element.Code);
            else
                Key = string.Format("{0}", Element.Code);
            if (DCount.ContainsKey(Key))
                DCount[Key]++;
            else
                DCount.Add(Key, 1);
            Key += string.Format("-{0}", DCount[Key]);
            DicElements.Add(ISeg, Element);
            DicSElements.Add(Key, Element);
            Element.Segment = this;
            Element.PosSegment = ISeg;
            ISeg++;
        }
        /// <summary>
        /// Either way this instance is returned; passing false only adds the one-time numbering of
        /// parts.
        /// </summary>
        internal Segment ToSegment(NextGenEDI NextGenEDI, bool SegmentFilsAussi)
        {
            if (SegmentFilsAussi)
                return this;
            return this.ToSegment(NextGenEDI, null);
        }
        /// <summary>
        /// Same as ToSegment with null data: numbers the parts if needed and returns this template.
        /// </summary>
        internal override BloqueSegment ToBloqueSegment(NextGenEDI NextGenEDI)
        {
            return this.ToSegment(NextGenEDI, null);
        }
        /// <summary>
        /// Passes _Cle, as left by the base call, down to every part.
        /// </summary>
        internal override void _CalCulCleSegmentDeDonnee(string Cle)
        {
            base._CalCulCleSegmentDeDonnee(Cle);
            foreach (CodeUtilise item in SousSegments)
            {
                item._CalCulCleSegmentDeDonnee(_Cle);
            }
        }
        /// <summary>
        /// Each code listed for this segment becomes an Element if it is found in the element help,
        /// otherwise a SousSegment if it is found in the sub-segment help; elements are checked
        /// first. An unknown segment or part code throws. This must run before the first ToSegment,
        /// because numbering happens only once.
        /// </summary>
        internal void Construction()
        {
            if (NextGenEDI._AideSegments.DicSegments.ContainsKey(Code))
            {
                AideSegment AideSegment = NextGenEDI._AideSegments.DicSegments[Code];
                foreach (string item in AideSegment.SousSegment)
                {
                    if (NextGenEDI._AideElements.DicElements.ContainsKey(item))
                    {
                        Element Element = new Element(NextGenEDI._AideElements.DicElements[item]);
                        SousSegments.Add(Element);
                    }
                    else if (NextGenEDI._AideSousSegments.DicSousSegments.ContainsKey(item))
                    {
                        SousSegment SousSegment = new SousSegment(NextGenEDI._AideSousSegments.DicSousSegments[item]);
                        SousSegments.Add(SousSegment);
                    }
                    else
                        throw new Exception("Code existant " + Code + " " + item);
                }
            }
            else
                throw new Exception("Code existant " + Code);
        }
        /// <summary>
        /// Counts 1 for this segment plus the counts of its nested Segments, or 0 when FileExist is
        /// false, in which case nested segments are not counted either.
        /// </summary>
        public override int CptSegment()
        {
            int Cpt = 0;
            if (FileExist)
            {
                Cpt++;
                foreach (BloqueSegment item in Segments)
                {
                    Cpt += item.CptSegment();
                }
            }
            return Cpt;
        }
        /// <summary>
        /// int : Position de l'élèment dans le segment
        /// </summary>
        [NonSerialized, XmlIgnore]
        internal int _OrdreEDI;
        /// <summary>
        /// Ordre dans le message
        /// </summary>
        public int OrdreEDI
        {
            get
            {
                // Non-positive orders are reported as 0.
                if (_OrdreEDI > 0)
                    return _OrdreEDI;
                return 0;
            }
        }
        /// <summary>
        /// Template parts in message order, filled by Construction and skipped by XML
        /// serialization.
        /// </summary>
        [NonSerialized, XmlIgnore]
        readonly public SousSegments SousSegments = new SousSegments();
        public List<InfoSegment> InfoSegments = new List<InfoSegment>();
        /// <summary>
        /// Element lookup by the position number assigned during ToSegment's numbering.
        /// </summary>
        internal Dictionary<int, Element> DicElements = new Dictionary<int, Element>();
        /// <summary>
        /// Element lookup by keys such as "S-X-2", built in AddElement.
        /// </summary>
        internal Dictionary<string, Element> DicSElements = new Dictionary<string, Element>();
        [NonSerialized, XmlIgnore]
        bool _CodageSegment = false;
        /// <summary>
        /// Null until CalculInfoSegments builds it.
        /// </summary>
        internal Dictionary<string, InfoSegment> DicInfoSegments;
    }
}
