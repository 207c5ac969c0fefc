/*
 * Renders the user's dashboard as sortable columns of gadgets taken from the session's dashboard
 * settings. Each gadget is a group box plugin fetched by its call entry. Gadgets are ordered by
 * column, then by position, and written into columns 1 to ColCount. Empty columns pad the row up
 * to four, so jQuery UI can drag gadgets among all of them.
 */
using System;
using System.Collections.Generic;
using web_ui.Base;
using web_ui.Controls;
using System.Linq;

namespace web_ui.Containers
{
    public class WDashboard : WElement
    {
        const int MaxColCount = 4;

        public WDashboard()
        {
        }

        public override bool _NeedId()
        {            
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "WDashboard", new string[] { _GetIdString() });

            // connectWith makes every column a drop target for the others, including the empty
            // padding columns.
            HTMLDoc.InitScript.Append("$('.WDashboardCol').sortable({connectWith:'.WDashboardCol'});");
            for (int i = 1; i <= HTMLDoc.Session.WUsersParams.DashBoardArgs.ColCount; i++)
            {
                HTMLDoc.Open("div", "WDashboardCol");
                // The list is copied and sorted again for each column. Gadgets at (col,pos) (1,2),
                // (2,1), (1,1) sort to (1,1), (1,2), (2,1), so column 1 renders two gadgets and
                // breaks on (2,1).
                List<WGadgetArgs> gad = HTMLDoc.Session.WUsersParams.DashBoardArgs.Gadgets.ToList();
                gad.Sort(new CompareGadgetArgs());
                foreach (WGadgetArgs args in gad)
                {
                    if (args.Col == i){
                        // The cast throws InvalidCastException if the plugin is not a WGroupBox.
                        // Gadgets whose Col lies outside 1..ColCount are never rendered.
                        WGroupBox box = (WGroupBox)HTMLDoc.Session.GetPlugin(args.CallEntry);
                        box.ToHTML(HTMLDoc);
                    }
                    else if (args.Col > i)
                        break;
                }
                HTMLDoc.Close();
            }
            if (HTMLDoc.Session.WUsersParams.DashBoardArgs.ColCount < MaxColCount)
            {
                // A ColCount of 3 adds one empty column; 4 or more adds none.
                int cpt = MaxColCount - HTMLDoc.Session.WUsersParams.DashBoardArgs.ColCount;
                for (int i = 0; i < cpt; i++)
                {
                    HTMLDoc.Open("div", "WDashboardCol");
                    HTMLDoc.Close();
                }
            }
            HTMLDoc.InitScript.Append("$('.WDashboardCol').disableSelection();");

            HTMLDoc.Close();
        }

        public override void Init(Dictionary<string, string> Args)
        {            
            base.Init(Args);
        }

        class CompareGadgetArgs : Comparer<WGadgetArgs>
        {
            public override int Compare(WGadgetArgs x, WGadgetArgs y)
            {
                if (x.Col < y.Col)
                    return -1;
                else if (x.Col > y.Col)
                    return 1;
                else if (x.Pos < y.Pos)
                    return -1;
                else if (x.Pos > y.Pos)
                    return 1;
                else return 0;
            }
        }
    }

    [Serializable]
    public class WDashboardArgs
    {
        public WGadgetArgs[] Gadgets { get; set; }
        public int ColCount { get; set; }
    }

    [Serializable]
    public class WGadgetArgs
    {
        public string CallEntry { get; set; }
        public int Col { get; set; }
        public int Pos { get; set; }
    }
}
