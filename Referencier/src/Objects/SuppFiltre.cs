/*
 * Removes the selected filter entries from the list held by the browse context, which
 * SetBrowseContext stores and which must be set before DeleteRecord runs, then reports back
 * through the optional callback.
 */
using System;
using System.Collections.Generic;
using mellaNia;
using mellaNia.Common;

namespace Referencier.Objects
{
    public class SuppFiltre : Listes.BrowseDeleteFormTemplate
    {
        private BSuppFiltre _BSuppFiltre;
        
        public override void SetBrowseContext(object Data)
        {
            _BSuppFiltre = (BSuppFiltre) Data;
        }

        public override void DeleteRecord(Object[] reference, Object[] Quarantaine, EventHandler WhenFinishCall)
        {
            foreach (Object obj in reference)
            {
                if (_BSuppFiltre.Liste.IndexOf((InfoFiltreSupp) obj) >= 0)
                    _BSuppFiltre.Liste.Remove((InfoFiltreSupp) obj);
            }
            // A list emptied by the deletion gets one blank entry, so it never stays empty
            // afterwards.
            if (_BSuppFiltre.Liste.Count == 0)
                _BSuppFiltre.Liste.Add(new InfoFiltreSupp());
            if (WhenFinishCall != null)
                WhenFinishCall(_BSuppFiltre, EventArgs.Empty);
        }
    }
}
