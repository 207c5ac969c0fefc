/*
 * A generic list that is itself an IAutoObject and holds only IAutoObject elements. Its comparison
 * and cloning are handed to the static helpers of AutoObject, passing the list itself as the
 * object to work on.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TemplateObjet
{
    [Serializable]
    public class ListeClone<T> : System.Collections.Generic.List<T>, IAutoObject
        where T : TemplateObjet.IAutoObject
    {
        #region IComparable Membres

        public int CompareTo(object obj)
        {
            return AutoObject.StaticCompareTo(this, obj);
        }

        public int CompareTo(Hashtable Analyse, object obj)
        {
            return AutoObject.StaticCompareTo(Analyse,this, obj);
        }

        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Virtual, so derived lists can replace cloning. The overload taking a Hashtable is not
        /// virtual and passes the caller's table on unchanged.
        /// </summary>
        public virtual object Clone()
        {
            return AutoObject.StaticClone(this);
        }

        public object Clone(Hashtable Analyse)
        {
            return AutoObject.StaticClone(Analyse, this);    
        }


        #endregion
    }
}
