/*
 * Collection of TCode objects that adds nothing to TClassWrites<TCode>.
 */
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TCodes : TClassWrites<TCode>
    {
        #region Constructeur
        public TCodes()
        {
                       
        }        
        #endregion
    }
}
