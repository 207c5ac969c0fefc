/*
 * Declares an EDI export class whose only member is an empty public constructor, so creating one
 * does no work and holds no state.
 */
using mellaNia.Common;
using System.Data.SqlClient;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using mellaNia.EDI;
using RepGestionBase.Utilitaire;
using TemplateObjet.API;
using mellaNia.EDI.Block;

namespace mellaNia.ExportationEDI
{
    class ExportEanComD6A
    {
        #region Fonction Export

        public ExportEanComD6A()
        {
            
        }
      
        #endregion
    }
}
