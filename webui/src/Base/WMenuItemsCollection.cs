/*
 * Keeps a list of menu items whose parent element follows the collection's parent. Items added
 * through Add, and all items already present when SetParent runs, get the same parent.
 */
using web_ui.Controls;
using System.Collections.Generic;
namespace web_ui.Base
{
    public class WMenuItemsCollection : List<WMenuBaseItem>
    {
        private WElement _Parent;
        public void SetParent(WElement Parent)
        {
            _Parent = Parent;
            foreach (WMenuBaseItem itm in this)
                itm.SetParent(Parent);
        }
        
        /// <summary>
        /// Because `new` hides List.Add, a call made through a List&lt;WMenuBaseItem&gt; reference
        /// skips the parent assignment.
        /// </summary>
        public new void Add(WMenuBaseItem Item)
        {
            Item.SetParent(_Parent);
            base.Add(Item);
        }
        
        public WMenuItemsCollection(WElement Parent)
        {
            SetParent(Parent);
        }
    }
}
