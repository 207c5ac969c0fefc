/*
 * Gives the list of mailing filters its own named type, adding nothing to List beyond a
 * parameterless constructor.
 */
using System.Collections.Generic;
using VReport;
using System.Xml.Serialization;

using TemplateObjet;
using Filters;
using Filters.Extractor;
using MReportDesigner;

#region Mailings

namespace Mailing
{
    /// <summary>
    /// Collection de FiltreMailings
    /// </summary>
    public class FiltreMailings : List<FiltreMailing>
    {
        public FiltreMailings() { }
    }
}

#endregion
