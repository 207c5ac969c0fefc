/*
 * Carries the rows whose check box changed, together with their column. A list is stored as given,
 * a collection is copied item by item into a new list, and a single row becomes a one-item list,
 * so handlers read a List from any source.
 */
using System;
using System.Collections.Generic;

using Listes;

namespace Listes
{
    public class EventArgsCheckBox : EventArgs
    {
        public readonly List<BListViewItem> Items;
        public readonly BColumnHeader Column;
        public EventArgsCheckBox(List<BListViewItem> Items, BColumnHeader Column)
        {
            this.Column = Column;
            this.Items = Items;
        }

        public EventArgsCheckBox(BListViewItemCollection Items, BColumnHeader Column)
        {
            this.Column = Column;
            this.Items = new List<BListViewItem>();
            foreach (BListViewItem Item in Items)
                this.Items.Add(Item);
        }

        public EventArgsCheckBox(BListViewItem Item, BColumnHeader Column)
        {
            this.Column = Column;
            this.Items = new List<BListViewItem>();
            this.Items.Add(Item);
        }
    }
}
