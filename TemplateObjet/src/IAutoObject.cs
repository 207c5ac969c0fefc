using System;
using System.Collections;

namespace TemplateObjet
{
	/// <summary>
	/// Description résumée de IAutoObject.
	/// </summary>
	public interface IAutoObject : System.ICloneable, System.IComparable
	{
        /// <summary>
        /// on cherche a faire un clone de l'objet en cour a l'aide de sa liste de reference de classes .
        /// </summary>
        /// <param name="Analyse">l'objet qui donne la reference a toutes les classes accessible du champ de l'objet </param>
        /// <returns></returns>
		object Clone( Hashtable Analyse);

        /// <summary>
        /// on cherche a comparer 2 objets en cour (celui-ci avec l'objet en param are Type IautoObject ) a l'aide de sa liste de reference de classes .
        /// </summary>
        /// <param name="Analyse">l'objet qui donne la reference a toutes les classes accessible du champ de l'objet et objet a analyser</param>
        /// <param name="obj">the object to compare with this instance.</param>
        /// <returns>a signed number indicating the relative values of this instance and the obj parameter.</returns>
        int CompareTo(Hashtable Analyse, object obj);
	}
}
