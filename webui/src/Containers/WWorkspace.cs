/*
 * Keeps an ordered stack of forms shown as a breadcrumb trail. Add pushes a form and takes its
 * title; BackTo returns to an earlier form by Name, making it visible again and dropping every
 * form after it. ToHTML writes the title and id as JSON, then a trail of links that call
 * getBackTo, then each form's own markup. Every access to the form list is done under a lock on
 * it.
 */
using System;
using System.Collections.Generic;

namespace web_ui.Containers
{
    public class WWorkspace : Base.WElement
    {
        public string Title = "";
        public string Icon = "";
        public bool Closable = true;

        public void Add(WForm Form)
        {
            lock (_Childs)
            {
                _Childs.Add(Form);
            }
            Title = Form.Title;
        }

        /// <summary>
        /// Hides every form; BackTo later unhides only the one it returns to.
        /// </summary>
        public void HideAll()
        {
            lock (_Childs)
            {
                foreach (WForm Forms in _Childs)
                    Forms.Hidden = true;
            }
        }

        #region Herited
        public override bool _NeedId()
        {
            return true;
        }

        /// <summary>
        /// Example: forms A, B, C, D and BackTo("B") gives ct 1 and index 2, shows B and removes C
        /// and D. An unknown name leaves the index at -1 and changes nothing.
        /// </summary>
        public void BackTo(string WFormID)
        {
            int myWFormIndex = -1;
            int ct = 0;
            lock (_Childs)
            {
                foreach (WForm Forms in _Childs)
                {
                    if (Forms.Name == WFormID)
                    {
                        this.Title = Forms.Title;
                        // Index is one-based so that -1 and the > 0 checks mean not found.
                        myWFormIndex = ct + 1;
                        break;
                    }
                    ct++;
                }

                if (myWFormIndex > 0 && myWFormIndex <= _Childs.Count)
                {
                    _Childs[myWFormIndex - 1].Hidden = false;
                }

                if (myWFormIndex > 0)
                    _Childs.RemoveRange(myWFormIndex, this._Childs.Count - myWFormIndex);
            }
        }

        
        public override void ToHTML(Base.HTMLRenderer HTMLDoc)
        {
            WWorkspaceArgs args = new WWorkspaceArgs();
            args.Title = this.Title;
            args.Id = this.Name;
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            HTMLDoc.Write("<span class='args'>" + serializer.Serialize(args) + "</span>");

            
            lock (_Childs)
            {
                if (_Childs.Count > 0)
                {
                    HTMLDoc.Open("p", "fil");
                    try
                    {                            
                        int i = 0;
                        foreach (WForm F in _Childs)
                        {
                            i++;
                            // AssureNewId is called before F.Name is read for the link.
                            F.AssureNewId(HTMLDoc.Session);
                            HTMLDoc.OpenInLine("a", "", "href='#'", "onclick='getBackTo(\"" + F.Name + "\");'");
                            try
                            {
                                HTMLDoc.WriteInLine(F.Title);
                            }
                            finally
                            {
                                HTMLDoc.CloseInLine();
                            }

                            // A separator follows every link except the last.
                            if (i != _Childs.Count)
                            {
                                HTMLDoc.Open("span", "filSep");
                                HTMLDoc.Write(" > ");
                                HTMLDoc.Close();
                            }
                        }
                    }
                    finally
                    {
                        HTMLDoc.Close();
                    }
                }
                foreach (WForm V in _Childs)
                    V.ToHTML(HTMLDoc);
            }
        }
                        
        #endregion

        /// <summary>
        /// Declared last but initialized with the object, before any method can lock it.
        /// </summary>
        private List<WForm> _Childs = new List<WForm>();

    }
}
