/*
 * Renders a labelled form container as a div, either as a plain framed box or as a collapsible
 * portlet whose header shows or hides its content through jQuery. Each constructor sets the
 * spacing through SetMargins. ToHTML then builds the outer style from Margin, the width and the
 * float flag, opens nested divs through the HTMLRenderer and fills them with RenderChilds or, for
 * the Gadget type, with the overridable RenderGadget. For the retractable and gadget types it also
 * appends jQuery to the renderer's InitScript, which WriteScripts later emits inside a ready
 * handler, so the box already exists in the page when the script runs.
 */
using System;
using System.Text;
using web_ui.Base;
using web_ui.Controls;

namespace web_ui.Containers
{
    /// <summary>
    /// Un WGroupBox est un conteneur dans un formulaire.
    /// </summary>
    public class WGroupBox : WContainer
    {
        /// <summary>
        /// L'étiquette.
        /// </summary>
        public string Label;
        /// <summary>
        /// Chooses the rendering branch in ToHTML. Retractable and Gadget give a portlet with a
        /// toggle script, and any other value gives the plain framed box. Gadget also fixes the
        /// width and calls RenderGadget instead of RenderChilds.
        /// </summary>
        public WGroupBoxTypes Type;

        /// <summary>
        /// Une marge de 0.5 ex en bas et un espacement intérieur de 0.5 em / 0.5 ex.
        /// </summary>
        void SetMargins()
        {
            Margin = new WMargin(new WebUnits(0), new WebUnits(0), new WebUnits(0.5, WMeasureUnit.ex), new WebUnits(0));
            Padding = new WMargin(new WebUnits(0.5, WMeasureUnit.em), new WebUnits(0.5, WMeasureUnit.em), new WebUnits(0.5, WMeasureUnit.ex), new WebUnits(0.5, WMeasureUnit.ex));
        }
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public WGroupBox()
        {
            SetMargins();
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="Label">Etiquette de ce conteneur.</param>
        public WGroupBox(string Label)
        {
            SetMargins();
            this.Label = Label;
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="Label">Etiquette du conteneur.</param>
        /// <param name="Type">Type de conteneur.</param>
        public WGroupBox(string Label, WGroupBoxTypes Type)
        {
            SetMargins();
            this.Label = Label;
            this.Type = Type;
        }

        /// <summary>
        /// Méthode permettant de dire si l'élément générera un identifiant.
        /// </summary>
        /// <returns></returns>
        public override bool _NeedId()
        {
            // Always true, so the box gets an id, and the portlet scripts in ToHTML look the box
            // up through '#' plus Name.
            return true;
        }

        /// <summary>
        /// Rendu HTML.
        /// </summary>
        /// <param name="HTMLDoc"></param>
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {

            base.ToHTML(HTMLDoc);

            StringBuilder style = new StringBuilder();
            style.Append("style='");
            Margin.EncodeToStyle(style, "margin");
            if(this.Type != WGroupBoxTypes.Gadget)
            {
                // A width of zero or less leaves the width to the stylesheet; for example, a
                // ChoosenWidth of 50 writes width:50%;.
                if (ChoosenWidth > 0)
                {
                    style.Append("width:" + ChoosenWidth + "%;");
                }
            }
            else
            {
                // Gadgets ignore ChoosenWidth and always take a fixed 290px.
                style.Append("width:290px;");
            }
            // on verifie si on aligne le groupBox
            if (_Float)
            { 
                style.Append("float:left;");
            }
            style.Append("'");


            if(Type == WGroupBoxTypes.Retractable || Type == WGroupBoxTypes.Gadget)
            {
                // Only this branch writes the id attribute, because the init script appended below
                // finds the box by id; the plain branch writes none.
                HTMLDoc.Open("div", "WGroupBox WGroupBoxRetract portlet", style.ToString(), _GetIdString());
                // Every Open here is paired with a Close in a finally block, so the renderer's tag
                // stack and indentation stay balanced even when a child or RenderGadget throws.
                try
                {
                    style = new StringBuilder();
                    style.Append("style='");
                    Padding.EncodeToStyle(style, "padding");
                    style.Append("'");
                    HTMLDoc.Open("div", "Label portlet-header");
                    HTMLDoc.Write(Label);
                    HTMLDoc.Close();
                    // Padding goes on the content div rather than the outer one, so collapsing the
                    // content also removes its padding while the header stays visible.
                    HTMLDoc.Open("div","portlet-content",style.ToString());
                    try
                    {
                        if(Type == WGroupBoxTypes.Retractable)
                        {
                            RenderChilds(HTMLDoc);
                        }
                        else
                        {
                            RenderGadget(HTMLDoc);
                        }
                        // The spacer sits inside the content div, so it is hidden together with
                        // the children when the portlet is collapsed.
                        HTMLDoc.Open("div","formSpacer");
                        HTMLDoc.Close();
                    }
                    finally
                    {
                        HTMLDoc.Close();
                    }
                }
                finally
                {
                    HTMLDoc.Close();
                }
                // Both scripts add the same widget classes and header icon; they differ only in
                // the icon classes swapped on each click.
                if (Type == WGroupBoxTypes.Gadget)
                {
                    // This is scoped by id, so several gadgets on one page each bind only their
                    // own header.
                    HTMLDoc.InitScript.Append(
                            "$('#" + Name + "')"
                            + ".addClass('ui-widget ui-widget-content ui-helper-clearfix ui-corner-all')"
                            + ".find('.portlet-header')"
                            + ".addClass('ui-widget-header ui-corner-all')"
                            + ".prepend('<span class=\"ui-icon ui-icon-circle-triangle-n\" style=\"float:right;margin:-2px 2px 0 0;padding:0;cursor:pointer;\"></span>')"
                            + ".end().find('.portlet-content');"
                            + "$('#" + Name + " .portlet-header .ui-icon').click(function() {"
                            + "$( this ).toggleClass('ui-icon-minusthick').toggleClass('ui-icon-plusthick');"
                            + "$( this ).parents('.portlet:first').find('.portlet-content').toggle();"
                            + "});"
                    );
                }
                else
                {
                    // On each click the retractable script swaps the header icon between the north
                    // and south triangles and shows or hides the content of the first enclosing
                    // portlet.
                    HTMLDoc.InitScript.Append(
                            "$('#" + Name + "').addClass('ui-widget ui-widget-content ui-helper-clearfix ui-corner-all')"
                            + ".find('.portlet-header')"
                            + ".addClass('ui-widget-header ui-corner-all')"
                            + ".prepend('<span class=\"ui-icon ui-icon-circle-triangle-n\" style=\"float:right;margin:-2px 2px 0 0;padding:0;cursor:pointer;\"></span>')"
                            + ".end().find('.portlet-content');"
                            + "$('#" + Name + " .portlet-header .ui-icon').click(function() {"
                            + "$(this).toggleClass('ui-icon-circle-triangle-n').toggleClass('ui-icon-circle-triangle-s');"
                            + "$(this).parents('.portlet:first').find('.portlet-content').toggle();"
                            + "});"
                    );
                }
            }
            else
            {
                HTMLDoc.Open("div", "WGroupBox WGroupBoxNormal ui-corner-all", style.ToString());
                try
                {
                    HTMLDoc.Open("p", "Label");
                    try
                    {
                        HTMLDoc.Write(Label);
                    }
                    finally
                    {
                        HTMLDoc.Close();
                    }
                    style = new StringBuilder();
                    style.Append("style='");
                    Padding.EncodeToStyle(style, "padding");
                    style.Append("'");
                    HTMLDoc.Open("div", "", style.ToString());
                    try
                    {
                        RenderChilds(HTMLDoc);
                    }
                    finally
                    {
                        HTMLDoc.Close();
                    }
                    // In the plain box the spacer follows the padded child div, inside the framed
                    // outer div.
                    HTMLDoc.Open("div", "formSpacer");
                    HTMLDoc.Close();
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
        }
        /// <summary>
        /// Rendu HTML d'un gadget : tuile bureau (gérer par les classes WGroupBox)
        /// </summary>
        /// <param name="HTMLDoc"></param>
        protected virtual void RenderGadget(HTMLRenderer HTMLDoc)
        {
            // Reached when a Gadget box does not override this method. The exception is thrown
            // inside the content div, and the enclosing finally blocks still close the open tags.
            throw new System.NotImplementedException(LoadResources.LoadPack.Translate("Les WGroupBox de type Gadget doivent implémenter la méthode 'RenderGadget' !"));
        }
    }
}
