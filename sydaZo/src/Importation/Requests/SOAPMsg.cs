/*
 * Wraps a batch of requests for XML serialization. Each XmlInclude lets XmlSerializer handle one
 * concrete request type inside Requests, so a subclass left off the list cannot be serialized. The
 * array starts empty rather than null.
 */
using System.Xml.Serialization;
using TemplateObjet;

namespace sydaZo.Importation.Requests
{
    [XmlInclude(typeof(SOAPRequestUseCC))]
    [XmlInclude(typeof(SOAPRequestUseResa))]
    [XmlInclude(typeof(SOAPRequestDoVte))]
    [XmlInclude(typeof(SOAPRequestConfirmCde))]
    [XmlInclude(typeof(SOAPRequestVisit))]
    [XmlInclude(typeof(SOAPRequestMembre))]
    [XmlInclude(typeof(SOAPRequestCancelCde))]
    [XmlInclude(typeof(SOAPRequestCreateCde))]
    [XmlInclude(typeof(SOAPRequestAddress))]
    [XmlInclude(typeof(SOAPRequestCdeDetail))]
    [XmlInclude(typeof(SOAPRequestUserRating))]
    [XmlInclude(typeof(SOAPRequestUseBon))]
    public class SOAPMsg : SerializableXml<SOAPMsg>
    {
        public SOAPRequest[] Requests = new SOAPRequest[] { };
    }
}
