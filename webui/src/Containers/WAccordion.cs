using System.Collections.Generic;
using System.Linq;
using web_ui.Base;
using web_ui.Controls;

namespace web_ui.Containers
{
    /// <summary>
    /// Cette classe est dériver de la démo jQueryUI de manière à pouvoir facilement 
    /// l'alimenter et la manipuler depuis un conténaire passif tel qu'une WColumn.
    /// </summary>
    public class WAccordion : WElement
    {
        private List<WAccordionGroup> _Childs = new List<WAccordionGroup>();

        public WAccordion()
            : base()
        {
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "WAccordion", _GetIdString());
            try
            {
                foreach (WAccordionGroup Child in _Childs)
                    Child.ToHTML(HTMLDoc);

            }
            finally
            {
                HTMLDoc.Close();
            }
            HTMLDoc.InitScript.Append("$('#" + Name + "').accordion();");

        }

        public void Add(WAccordionGroup Child)
        {
            _Childs.Add(Child);
        }

        public void Add(params WAccordionGroup[] Childs)
        {
            foreach (WAccordionGroup acc in Childs)
                Add(acc);

        }
    }
}
