/*
 * Lays out two panels side by side as percentage-width divs, the left floated left and the right
 * floated right and clearing right, followed by a spacer so later content starts below both.
 */
using LoadResources;
using web_ui.Base;

namespace web_ui.Containers
{
    public class WSplitter : WElement
    {
        public WPanel LeftPanel = new WPanel();
        public WPanel RightPanel = new WPanel();

        public int LeftPanelWidth = 49;
        public int RightPanelWidth = 49;

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);

            // Widths are percentages of the enclosing block. For example, 60 and 45 sum to 105 and
            // throw before any markup is written, while the defaults 49 and 49 leave a 2% gap.
            if (this.LeftPanelWidth + this.RightPanelWidth  > 100)
                throw new System.ArgumentException(LoadPack.Translate("La largeur des deux panneaux ne doit pas dépasser 100%"));

            HTMLDoc.Open("div", "", "style='width:" + this.LeftPanelWidth.ToString() + "%;float:left;'");
            try
            {
                this.LeftPanel.ToHTML(HTMLDoc);
            }
            finally
            {
                HTMLDoc.Close();
            }
            HTMLDoc.Open("div", "", "style='width:" + this.RightPanelWidth.ToString() + "%;float:right;clear:right;'");
            try
            {
                this.RightPanel.ToHTML(HTMLDoc);
            }
            finally
            {
                HTMLDoc.Close();
            }
            HTMLDoc.DoSpacer();
        }

    }
}
