/*
 * Renders a titled client-side form as a div: its margin and padding go inline, a span carries the
 * title and number as JSON, then come its children and the pending scripts. All of this runs
 * between the renderer's EnterForm and ExitForm, so child controls can reach the current form
 * while they render. FillFields copies request arguments into the form's own WFormElement fields
 * by reflection, matching each argument key against the element's Name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using web_ui.Base;
using web_ui.Controls;
using web_ui.Containers;

namespace web_ui.Containers
{
    /// <summary>
    /// JSON payload written inside the form's args span. Id receives the form's No value, not its
    /// element id.
    /// </summary>
    [Serializable()]
    public class WWorkspaceArgs
    {
        public string Title { get; set; }
        public string Id { get; set; }
    }

    /// <summary>
    /// Représente l'affichage coté client.
    /// </summary>
    public class WForm : WContainer
    {
        public string Title = "N/A";
        public bool Hidden = false;
        protected string No = "";

        public WForm(string Title)
        {
            this.Title = Title;
        }

        /// <summary>
        /// Create a form with an id
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="ID">Set this to null for autoid</param>
        public WForm(string Title, string ID)
        {
            this.Title = Title;
            _ID = ID;
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            // The outer finally keeps EnterForm and ExitForm paired even when rendering throws.
            // Controls such as WComboBox read HTMLDoc.CurrentForm while they render.
            HTMLDoc.EnterForm(this);
            try
            {
                StringBuilder style = new StringBuilder();
                style.Append("style='");
                Margin.EncodeToStyle(style, "margin");
                Padding.EncodeToStyle(style, "padding");
                style.Append("'");
                // The runtime type's full name is added as a CSS class after "WForm", and after
                // "hidden" when Hidden is set. Each form subclass can therefore be styled on its
                // own.
                if (Hidden)
                    HTMLDoc.Open("div", "WForm hidden "+this.GetType().ToString(), style.ToString(), _GetIdString());
                else
                    HTMLDoc.Open("div", "WForm "+this.GetType().ToString(), style.ToString(), _GetIdString());

                try
                {
                    var args = new WWorkspaceArgs();
                    args.Title = Title;
                    args.Id = No;
                    var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // The span holds Title and No as a JSON object, for example
                    // {"Title":"Clients","Id":""}.
                    HTMLDoc.Write("<span class='args'>" + serializer.Serialize(args) + "</span>");

                    RenderChilds(HTMLDoc);

                    // Called after RenderChilds, once the child controls have added their script
                    // text to the renderer.
                    HTMLDoc.WriteScripts();

                    HTMLDoc.DoSpacer();
                }
                finally { HTMLDoc.Close(); }
            }
            finally { HTMLDoc.ExitForm(); }
        }

        public void Request(Dictionary<string, string> Args, HTMLRenderer HTMLDoc) { }

        protected void FillFields(Dictionary<string, string> Args)
        {
            Type controlType = this.GetType();
            // DeclaredOnly limits the scan to public instance fields declared on the concrete
            // subclass. Fields inherited from base classes are not scanned, and GetFields never
            // returns properties.
            System.Reflection.FieldInfo[] fieldInfos = controlType.GetFields(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.GetProperty);

            foreach (System.Reflection.FieldInfo fi in fieldInfos)
            {
                // Any exception raised while reading a field or calling SetValue is swallowed, and
                // the loop moves on to the next field.
                try
                {
                    object val = fi.GetValue(this);
                    if (val is WFormElement)
                    {
                        WFormElement o = (WFormElement)val;
                        // A field is filled only when Args has a key equal to the element's Name.
                        // Arguments with no matching element are ignored.
                        if (Args.ContainsKey(o.Name)) o.SetValue(Args[o.Name]);
                    }
                }
                catch { }
            }
        }
    }
}
