/*
 * CodeUtilise pairs a code with a type and builds a composite key '<prefix>-<Cpt>-<Code>'. Element
 * adds a value with a presence flag, an EDIFACT format and a link to its Segment. OptionDisponible
 * derives lookup keys from that composite key to fetch the allowed codes from the Segment, so the
 * key must be computed by _CalCulCleSegmentDeDonnee, and Segment set, before it returns anything.
 * Copies made by ToCodeUtilise and ToElement keep only code, type and format.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RepGestionBase.Utilitaire;

namespace mellaNia.NextGenEDI.Structure
{
    public class CodeUtilise
    {
        /// <summary>
        /// Order number placed in the key; it has to be set before the key is computed to be part
        /// of it.
        /// </summary>
        internal int Cpt = 0;

        private string Cle
        {
            get { return _Cle; }
        }
         
        //Code de l'information(UNH;BGM;DTM)
        public string Code = "";
        //[i]Type d'information(CDM:Commentaire|DDMO:Date|TELBO:Téléphone|Expe:...)(CDM;DDMO) 
        public string Type = "";

        /// <summary>
        /// Empty until _CalCulCleSegmentDeDonnee runs; GetKeyShort returns it as it stands.
        /// </summary>
        protected string _Cle = "";

        internal virtual CodeUtilise ToCodeUtilise()
        {
            return new CodeUtilise() { Code = this.Code,
                                        Type = this.Type };
        }
 
        /// <summary>
        /// Prefix 'SG2', Cpt 1 and Code '3035' give 'SG2-1-3035'.
        /// </summary>
        internal virtual void _CalCulCleSegmentDeDonnee(string Cle)
        {
                _Cle = Cle + "-" + Cpt.ToString() + "-" + Code;
        }
    }

    public class Element : CodeUtilise, IBloque
    {
        //true si présence de la donnée
        private bool _Donnee = false;

        /// <summary>
        /// Not serialized, so a deserialized element has no Segment: OptionDisponible then returns
        /// an empty array and GetKeyLong returns the short key.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public Segment Segment = null;

        [XmlIgnore]
        // position du segement dans le message edi (utilisé dans le widget)
        public int PosSegment;

        // enregistre la donnée
        private string _Valeur = "";

        [XmlIgnore]
        //Valeur de l'info (ONJI30133/2;F6;14RENK)
        public string Valeur
        {
            get { return _Valeur; }
            // Donnee follows the value: an empty string clears it, and assigning any non-empty
            // text sets it.
            set { 
                _Valeur = value; 
                if(_Valeur != "")
                    _Donnee = true;
                else
                    _Donnee = false;
            }
        }

        [XmlIgnore]
        //true if value is filled
        public bool Donnee
        {
            get { return _Donnee; }
        }

        // Format de l'information (uNeri|...)
        public string Format = "";

        //Constructeur
        public Element() : base()
        {
            
        }

        /// <summary>
        /// Takes the code and EDIFACT format from the help description; the type stays empty.
        /// </summary>
        internal Element(AideElement AideElement)
            : base()
        {
            Code = AideElement.Code;
            Format = AideElement.FormatEDIFACT;
        }

        /// <summary>
        /// The copy has no value, key, counter, position or segment.
        /// </summary>
        internal Element ToElement() {
            return new Element()
            {
                Code = this.Code,
                Format = this.Format,
                Type = this.Type
            };
        }
        /// <summary>
        /// Returns an Element, so copying through the base method keeps the derived type.
        /// </summary>
        internal override CodeUtilise ToCodeUtilise() {
            return this.ToElement();
        }

        public string[] OptionDisponible()
        {
            if (Segment != null)
            {
                // Key 'SG2-1-3035' splits into three parts; the first lookup joins the
                // third-from-last and last parts into 'SG2-3035'.
                string[] Cpt1 = _Cle.Split('-');
                if (Cpt1.Length > 2)
                {
                    //On teste avec les code en double qualifier 
                   string Cle="";

                   Cle = String.Format("{0}-{1}", Cpt1[Cpt1.Length - 3], Cpt1[Cpt1.Length - 1]);
                    // regarde si un lieux de sauvegarde existe
                   Segment.CalculInfoSegments();
                   if (Segment.DicInfoSegments.ContainsKey(Cle))
                       return Segment.DicInfoSegments[Cle].Codes.Split(';');
                   else
                   {
                       //si il n'a rien trouver essaye avec les numéro d'ordre
                       foreach (KeyValuePair<string, Element> de in Segment.DicSElements)
                           if (de.Value == this)
                           {
                               // Falls back to the key under which this exact element is stored in
                               // DicSElements; when that key has no info, the search stops and the
                               // code-only lookup follows.
                               if (Segment.DicInfoSegments.ContainsKey(de.Key))
                                   return Segment.DicInfoSegments[de.Key].Codes.Split(';');
                               else
                                   break;
                           }
                    }
                }
                // The last try uses the code alone, '3035'; a key with no dash, such as an
                // uncomputed empty one, gets the empty array.
                if(Cpt1.Length>1)
                {
                    //On teste avec le code seul
                    string Cle = Cpt1[Cpt1.Length - 1];

                    // regarde si un lieux de sauvegarde existe
                    Segment.CalculInfoSegments();
                    if (Segment.DicInfoSegments.ContainsKey(Cle))
                        return Segment.DicInfoSegments[Cle].Codes.Split(';');                    
                }
            }
            return new string[] { };

        }

        
        /// <summary>
        /// #numéro d'ordre-code
        /// </summary>
        /// <returns></returns>
        public string GetKeyShort()
        {
            return _Cle;
        }


        /// <summary>
        /// # numéro d'ordre - code-option(code/qauilifieur)
        /// </summary>
        /// <returns></returns>
        public string GetKeyLong()
        {
            if (Segment != null)
            {
                // The TagOptions key is appended only when it is non-empty: 'SG2-1-3035' with
                // option 'A' gives 'SG2-1-3035-A'.
                string opt = (new mellaNia.NextGenEDI.NextGenEDI.TagOptions(this)).GetKey();
                if (opt != "")
                    return _Cle +"-"+ opt;
            }
            return _Cle;
        }

        
    }
}
