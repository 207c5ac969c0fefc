using System.Collections.Generic;

namespace TemplateObjet
{
    /// <summary>
    /// Dictionnaire generique avec la méthode "ToList"
    /// </summary>
    /// <typeparam name="TClass1">Clef du dictionnaire</typeparam>
    /// <typeparam name="TClass2">Objet du dictionnaire</typeparam>
    public class DictionaryBis<TClass1, TClass2> : Dictionary<TClass1, TClass2>
    {
        /// <summary>
        ///  Transforme le dictionnaire en <code>List&lt;T></code>.
        /// </summary>
        /// <returns>La liste.</returns>
        public List<TClass2> ToList()
        {
            // A new list in Values enumeration order. Later changes to the dictionary do not
            // affect it. An empty dictionary gives an empty list.
            List<TClass2> List = new List<TClass2>();
            foreach (TClass2 item in Values)
            {
                List.Add(item);
            }
            return List;
        }
    }
}
