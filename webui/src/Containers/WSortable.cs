using System.Collections.Generic;
using System.Linq;
using web_ui.Base;
using web_ui.Controls;

namespace web_ui.Containers
{
    /// <summary>
    /// Cette classe est dériver de la démo jQueryUI de la gestion du drag n drop 
    /// de manière à pouvoir facilement l'alimenter et la manipuler depuis un conténaire passif tel qu'une WColumn.
    /// </summary>
    public class WSortable : WElement
    {
        private List<WSortableElement> _Childs = new List<WSortableElement>();

        public WSortable()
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
            HTMLDoc.InitScript.Append("$('#" + Name + "').sortable(); $('#" + Name + "').disableSelection();");

            HTMLDoc.Open("ul", "WSortable", _GetIdString());
            try
            {
                foreach (WSortableElement Child in _Childs)
                    Child.ToHTML(HTMLDoc);

            }
            finally
            {
                HTMLDoc.Close();
            }
        }

        public void Add(WSortableElement el)
        {
            _Childs.Add(el);
        }

        public void Add(params WSortableElement[] els)
        {
            foreach (WSortableElement el in els)
                Add(el);
        }
    }
}
