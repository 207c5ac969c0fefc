/*
 * Renders a floating jQuery UI slider whose value is mirrored into a disabled text input. The
 * input carries the element's id, and the slider div gets that id prefixed with 's'. The slide
 * callback copies each new value into the input, and SetValue reads an integer back from a request
 * string.
 */
using System.Text;
using web_ui.Base;

namespace web_ui.Controls
{
    /// <summary>
    /// Slider jquery
    /// </summary>
    public class WSlider : WFormElement
    {
        public int Min;
        public int Value;
        public int Max = 10;

        public WSlider()
        {
            // Sliders float, so a container's RenderChilds adds a spacer after a run of floating
            // siblings.
            _Float = true;
            Margin = new WMargin(new WebUnits(.5, WMeasureUnit.em),
                                new WebUnits(1, WMeasureUnit.em),
                                new WebUnits(.5, WMeasureUnit.ex),
                                new WebUnits(.5, WMeasureUnit.ex));
        }
        public WSlider(string Label)
            : base(Label)
        {
            _Float = true;
            Margin = new WMargin(new WebUnits(.5, WMeasureUnit.em),
                                 new WebUnits(1, WMeasureUnit.em),
                                 new WebUnits(.5, WMeasureUnit.ex),
                                 new WebUnits(.5, WMeasureUnit.ex));
        }
        public WSlider(string Label, int Value)
            : base(Label)
        {
            _Float = true;
            this.Value = Value;
            Margin = new WMargin(new WebUnits(.5, WMeasureUnit.em),
                                 new WebUnits(1, WMeasureUnit.em),
                                 new WebUnits(.5, WMeasureUnit.ex),
                                 new WebUnits(.5, WMeasureUnit.ex));
        }

        public override void SetValue(string Value)
        {
            int i;

            // A string that does not parse as an int, such as an empty string or '3.5', leaves the
            // current Value unchanged.
            if(int.TryParse(Value, out i))
                this.Value = i;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            CheckID(HTMLDoc);

            StringBuilder A = new StringBuilder();

            A.Append("style='");
            Margin.EncodeToStyle(A, "margin");

            // ChoosenWidth is a percentage. At 0 or below, no width is written.
            if (ChoosenWidth > 0)
                A.Append("width:" + ChoosenWidth + "%;");
            if (_Float)
                A.Append("float:left;");
            A.Append("'");

            string CC = "";
            // Optional or read-only sliders get the ' opt' class suffix, whereas WFormElement
            // marks required controls with ' req'.
            if (this.Optional || this.ReadOnly)
                CC = " opt";
            

            HTMLDoc.Open("div", "sliderC" + CC, A.ToString());

            try
            {
                HTMLDoc.Open("label");
                try
                {
                    HTMLDoc.Write(Label);
                }
                finally
                {
                    HTMLDoc.Close();
                }

                HTMLDoc.OpenClose("input"    , "type='text'",
                                               "size='2'",
                                               _GetIdString(),
                                               "value='" + this.Value + "'",
                                               "disabled='disabled'");
                // The 's' prefix gives the slider div an id distinct from the input's id. The init
                // script below targets both ids.
                HTMLDoc.Open("div", "slider", "id='s" + Name + "'");
                HTMLDoc.Close();
            }
            finally
            {
                HTMLDoc.Close(); // slider
            }

            // Script values come straight from the fields. For example, Value 3, Min 0 and Max 10
            // give a slider from 0 to 10, starting at 3, in steps of 1.
            HTMLDoc.InitScript.Append("$('#s" + Name + "').slider({value:" + this.Value + " ,min: " + Min + ", max: " + Max + ", step: 1, ");
            HTMLDoc.InitScript.Append("slide: function( event, ui ) {$('#" + Name + "').val(ui.value);}}); ");
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
        }

    }
}
