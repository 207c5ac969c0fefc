/*
 * An ordered list of tier entries, each pairing a Palier threshold with a Valeur. Neither class
 * checks ranges, sorts, or rejects duplicate thresholds. The list type adds nothing to ListeClone
 * beyond fixing the element type.
 */
using System;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable]
    public class GroupePaliers : ListeClone<GroupePalier>
    { }

    [Serializable]
    public class GroupePalier : AutoObject
    {
        #region Membre
        private decimal _Palier;
        private decimal _Valeur; 
        #endregion

        #region Propriete
        public decimal Palier
        {
            get
            {
                return _Palier;
            }
            set
            {
                _Palier = value;
            }
        }

        public decimal Valeur
        {
            get
            {
                return _Valeur;
            }
            set
            {
                _Valeur = value;
            }
        } 
        #endregion
    }
}
