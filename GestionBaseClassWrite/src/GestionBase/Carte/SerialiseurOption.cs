/*
 * Wraps one TOptionCarte so it can be written to and read from XML through SerializableXml. The
 * XmlInclude attributes let the XmlSerializer handle each of the listed card-option types wherever
 * it occurs.
 */
using TemplateObjet;
using System.Xml.Serialization;

namespace GestionBase.Carte
{
    [System.Xml.Serialization.XmlInclude(typeof(TDeclancheur))]    
    [System.Xml.Serialization.XmlInclude(typeof(TOptionCarte))]    
    [System.Xml.Serialization.XmlInclude(typeof(TRemise))]    
    [System.Xml.Serialization.XmlInclude(typeof(TPoint))]    
    [System.Xml.Serialization.XmlInclude(typeof(TFidelite))]
    [System.Serializable()]
    public class SerialiseurOption : SerializableXml<SerialiseurOption>
    {
        public TOptionCarte OptionCarte;
        
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild the object when
        /// reading.
        /// </summary>
        public SerialiseurOption()
        { }

        public SerialiseurOption(TOptionCarte OptionCarte)
        {
            this.OptionCarte = OptionCarte;
        }
    }
}
