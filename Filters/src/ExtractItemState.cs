using System;
using LoadResources;
using logger;
using System.Xml.Serialization;
using RepGestionSQL;
using TemplateObjet.CommonError;

namespace Filters
{
    /// <summary>
    /// Indique l'état d'un filtre appliqué sur un extract
    /// </summary>
    [Flags]
    public enum ExtractItemState
    {
        /// <summary>
        /// These are flags: an item can be both Selected and NotExists.
        /// </summary>
        Selected = 1, NotExists = 2
    }

}
