/*
 * Holds the payee and the town for a cheque as two strings. Both start null. The fields are
 * internal, so code in the same assembly can set them without going through the properties.
 */
using System;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable]
    public class OrdreSurCheque:AutoObject
    {
        #region Membre
        internal string _Ordre;
        internal string _Ville; 
        #endregion

        #region Propriete
        public string Ordre
        {
            get
            {
                return _Ordre;
            }
            set
            {
                _Ordre = value;
            }
        }
        public string Ville
        {
            get
            {
                return _Ville;
            }
            set
            {
                _Ville = value;
            }
        } 
        #endregion
    }
}
