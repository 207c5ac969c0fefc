/*
 * Column collection whose indexer returns each header as BrowseColumnHeader, or null when a header
 * is of another type.
 */
using Listes;

namespace Browse
{
    public class BrowseColumnHeaderCollection : ListColumnHeader
    {
        public Listes.PIcone procIcone = null;
        public int SubCount = 0;

        public BrowseColumnHeaderCollection(Browse owner)
            : base(owner)
        {
        }
        public virtual new BrowseColumnHeader this[int index]
        {            
            get { return base[index] as BrowseColumnHeader; }
        }
    }
}
