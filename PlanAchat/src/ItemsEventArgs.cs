/*
 * Event data that hands a list item collection and an int-keyed dictionary of plan data to event
 * handlers. The parameterless constructor leaves both public fields null, and the two-argument
 * constructor assigns them.
 */
using System;
using System.Collections.Generic;
using Listes;

namespace PlanAchat
{
    /// <summary>
    /// Descrition des donnees relaives aux items des listes
    /// </summary>
    public class ItemsEventArgs : EventArgs
    {
        public BListViewItemCollection Items;
        public Dictionary<int,DonneesPlan> DicTaille ;

        public ItemsEventArgs()
            : base()
        { 
        }

        public ItemsEventArgs(BListViewItemCollection Items, Dictionary<int,DonneesPlan> DicTaille)
            : this()
        {
            this.Items = Items;
            this.DicTaille = DicTaille;
        }
    }
}
