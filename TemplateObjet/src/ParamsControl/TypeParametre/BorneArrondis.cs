/*
 * A list of rounding bands, each with a lower bound, a rounding mode and an ArrondireAs setting.
 * The list's Sort orders the bands by lower bound using the nested comparer. The comparer reads
 * the internal field directly rather than the property.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    [Serializable]
    public class BorneArrondis : ListeClone<BorneArrondi>
    {
        /// <summary>
        /// Orders by ascending lower bound: bounds 5 and 10 give -1. Equal bounds give 0, so their
        /// relative order after sorting is not guaranteed. A null band throws.
        /// </summary>
        public class ComparerBorne : Comparer<BorneArrondi>
        {
            public override int Compare(BorneArrondi x, BorneArrondi y)
            {
                if (x._BorneInferieur < y._BorneInferieur)
                {
                    return -1;
                }
                else if (x._BorneInferieur > y._BorneInferieur)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Not virtual, so it hides List.Sort(). Called through a List&lt;BorneArrondi&gt;
        /// reference, the base default-comparer sort runs instead.
        /// </summary>
        public void Sort()
        {
            base.Sort(new ComparerBorne());
        }
    }

    [Serializable]
    public class BorneArrondi : AutoObject
    {
        #region Enum
        public enum TypeArrondi
        {
            [DescriptionAttribute("Aucun")]
            Aucun,
            [DescriptionAttribute("Au plus proche")]
            PlusProche,
            [DescriptionAttribute("A l'inférieur")]
            Inferieur,
            [DescriptionAttribute("Au supérieur")]
            Superieur

        }

        #endregion

        #region Membre
        /// <summary>
        /// Created for every band and exposed without a setter, so callers change its contents but
        /// never replace it.
        /// </summary>
        private ArrondireAs _ArrondireAs = new ArrondireAs();
        /// <summary>
        /// Internal so that ComparerBorne can read it without going through the property.
        /// </summary>
        internal decimal _BorneInferieur;
        private TypeArrondi _TArrondi;
        #endregion

        #region Accesseur
        public ArrondireAs ArrondireAs { get { return _ArrondireAs; } }

        #endregion

        #region Propriete
        public TypeArrondi TArrondi
        {
            get
            {
                return _TArrondi;
            }
            set
            {
                _TArrondi = value;
            }
        }

        public decimal BorneInferieur
        {
            get
            {
                return _BorneInferieur;
            }
            set
            {
                _BorneInferieur = value;
            }
        } 
        #endregion
    }

   
}
