/*
 * Wraps a list of strings in a class deriving from SerializableXml.
 */
using System.Collections.Generic;
using TemplateObjet;


namespace LanveTo.Saison
{
    public class ListRecante : SerializableXml<ListRecante>
    {
        /// <summary>
        /// Starts as an empty list, so it is never null after construction.
        /// </summary>
        public List<string> Liste = new List<string>();

        public ListRecante()
        {
        }
    }
}
