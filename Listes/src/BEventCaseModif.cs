/*
 * Event-argument classes that carry data between list events and their handlers: a resized column,
 * a selection with a cancel flag, a total row with its figures and the row collection, a row
 * collection alone, and a record edit form. Each one only holds public fields that its
 * constructors fill, and handlers can read and write them.
 */
using System;
using System.Windows.Forms;

namespace Listes
{
    public class BrowseEventColonnneTaille : EventArgs
    {
        public BColumnHeader ColonneTaille;

        public BrowseEventColonnneTaille()
        {
        }
        public BrowseEventColonnneTaille(BColumnHeader ColonneTaille)
        {
            this.ColonneTaille = ColonneTaille;
        }
    }

    public class BrowseEventDataArgs : EventArgs
    {
        public bool Cancel;
        public object ChampDeSelection = "";

        public object[] ChampsDeSelection;
        public object[] Quarantaines;

        public object BrowseContext;

        public BrowseEventDataArgs()
        {
        }

        /// <summary>
        /// The single value is also wrapped in a one-element ChampsDeSelection array, so a handler
        /// reading either field sees it.
        /// </summary>
        public BrowseEventDataArgs(bool cancel, object champDeSelection)
        {
            Cancel = cancel;
            ChampDeSelection = champDeSelection;
            ChampsDeSelection = new object[] {champDeSelection};
        }

        /// <summary>
        /// With a null or empty array, ChampsDeSelection stays null and ChampDeSelection keeps its
        /// initial empty string. Otherwise the last element becomes ChampDeSelection; for example,
        /// {a, b, c} gives c.
        /// </summary>
        public BrowseEventDataArgs(bool cancel, object[] champsDeSelection)
        {
            Cancel = cancel;

            if (champsDeSelection != null && champsDeSelection.Length > 0)
            {
                ChampsDeSelection = champsDeSelection;
                ChampDeSelection = champsDeSelection[champsDeSelection.Length - 1];
            }
        }

        /// <summary>
        /// Chains to the array constructor to fill the selection fields, then adds the quarantine
        /// values; Cancel is assigned a second time with the same value.
        /// </summary>
        public BrowseEventDataArgs(bool cancel, object[] champsDeSelection, object[] quarantaines) : this(cancel, champsDeSelection)
        {
            Cancel = cancel;
            Quarantaines = quarantaines;
        }
    }

    public class EventDataTotalArgs : EventArgs
    {
        public double[] DataTotal;
        public BListViewItem LigneTotal;
        public BListViewItemCollection Items;

        public EventDataTotalArgs()
        {
        }

        public EventDataTotalArgs(double[] dataTotal, BListViewItem ligneTotal, BListViewItemCollection Items)
        {
            DataTotal = dataTotal;
            LigneTotal = ligneTotal;
            this.Items = Items;
        }
    }

    public class EventBrowseArgs : EventArgs
    {
        public BListViewItemCollection Items;

        public EventBrowseArgs()
        {
        }

        public EventBrowseArgs(BListViewItemCollection Items)
        {
            this.Items = Items;
        }
    }

    public class EventRecord : EventArgs
    {
        public IBrowseRecordFormTemplate CtrlModif;

        public EventRecord()
        {
        }
        public EventRecord(IBrowseRecordFormTemplate CtrlModif)
        {
            this.CtrlModif = CtrlModif;
        }
    }
}
