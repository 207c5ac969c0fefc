/*
 * Wraps the list of mailing filters in a root object whose XML handling comes from a generic base
 * typed on this class itself.
 */
using VReport;
using System.Xml.Serialization;

using TemplateObjet;
using Filters;
using Filters.Extractor;
using MReportDesigner;

#region FiltreMailingXML

namespace Mailing
{
    public class FiltreMailingXML : SerializableXml<FiltreMailingXML>
    {
        /// <summary>
        /// Définition des filtres des Mailings
        /// </summary>
        private FiltreMailings _FiltreMailings = new FiltreMailings();
        /// <summary>
        /// Starts as an empty list, so it is non-null until a caller assigns null.
        /// </summary>
        public FiltreMailings FiltreMailings
        {
            get { return _FiltreMailings; }
            set { _FiltreMailings = value; }
        }

        public FiltreMailingXML() { }
    }
}

#endregion
