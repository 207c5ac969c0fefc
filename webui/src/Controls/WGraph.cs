/*
 * Builds a jqPlot chart. AddSerie collects series and maps each series' X and Y titles onto at
 * most two horizontal and two vertical axes. ToHTML writes a div and, when there is at least one
 * series, queues script that builds the data array, the options object and the $.jqplot call. Axis
 * titles link the two steps: rendering places each series on the primary or secondary axis by
 * comparing its title with the stored primary title.
 */
using System;
using System.Collections.Generic;
using web_ui.Containers;
using web_ui.Base;
using VReport;
using LoadResources;
using TemplateObjet;

namespace web_ui.Controls
{
    /// <summary>
    /// Affiche un graphique
    /// </summary>
    public class WGraph : Base.WElement
    {
        /// <summary>
        /// Titre du graph
        /// </summary>
        public string Title = "";

        private List<WSerie> _Series = new List<WSerie>();

        /// <summary>
        /// These hold the primary and secondary axis titles. An empty string marks an axis not yet
        /// claimed.
        /// </summary>
        string _XAxisTitle = "";
        string _X2AxisTitle = "";
        string _YAxisTitle = "";
        string _Y2AxisTitle = "";
      

        public WGraph()
        {
        }

        /// <summary>
        /// Ajoute une série au graphique
        /// </summary>
        /// <param name="Serie"></param>
        public void AddSerie(WSerie Serie)
        {
            // The series is appended before the axis checks, so it stays in the list even when a
            // third distinct title makes this method throw.
            _Series.Add(Serie);
            // Example: X titles Mois, Mois, Année put the first two series on xaxis and the third
            // on x2axis, and a fourth title Semaine throws ArgumentException. Y titles follow the
            // same rule independently.
            if (_XAxisTitle == "" || _XAxisTitle == Serie.XTitle.Title)
                _XAxisTitle = Serie.XTitle.Title;
            else if (_X2AxisTitle == "" || _X2AxisTitle == Serie.XTitle.Title)
                _X2AxisTitle = Serie.XTitle.Title;
            else
                throw new ArgumentException(LoadPack.Translate("Le graphique peut avoir au maximum deux axes horizontaux"));
            if (_YAxisTitle == "" || _YAxisTitle == Serie.YTitle.Title)
                _YAxisTitle = Serie.YTitle.Title;
            else if (_Y2AxisTitle == "" || _Y2AxisTitle == Serie.YTitle.Title)
                _Y2AxisTitle = Serie.YTitle.Title;
            else
                throw new ArgumentException(LoadPack.Translate("Le graphique peut avoir au maximum deux axes verticaux"));
        }

        public override bool _NeedId()
        {
            return true;
        }
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "WGraph", new string[] { _GetIdString() });
            {
                // Without series nothing is queued, and the div stays empty.
                if (_Series.Count > 0)
                    GetJs(HTMLDoc);
            }
            HTMLDoc.Close();         
        }

        void GetJs(HTMLRenderer HTMLDoc)
        {  
            // series is a JavaScript array of arrays, one inner array per WSerie, each holding
            // [label, value] pairs.
            HTMLDoc.InitScript.AppendLine("var series = [ ");
            foreach (WSerie Serie in _Series)
            {
                HTMLDoc.InitScript.AppendLine("[");
                foreach (VReport.Graphs.TypeDonnees.Donnee Val in Serie)
                {
                    HTMLDoc.InitScript.AppendLine("[");
                    // Legends are JavaScript-string-encoded because they sit inside single quotes.
                    HTMLDoc.InitScript.AppendLine("'" + System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(Val.Legende)) + "',");
                    // Invariant culture keeps the decimal separator a dot whatever the server
                    // culture, so the number is valid JavaScript.
                    HTMLDoc.InitScript.AppendLine(Convert.ToString(Val.Valeur, System.Globalization.CultureInfo.InvariantCulture));
                    HTMLDoc.InitScript.AppendLine("],");    
                }
                HTMLDoc.InitScript.Remove(HTMLDoc.InitScript.Length - 1, 1);
                HTMLDoc.InitScript.AppendLine("],");
            }
            HTMLDoc.InitScript.AppendLine("]");
            HTMLDoc.InitScript.AppendLine("var opts = {");
            if (Title != "")
                HTMLDoc.InitScript.AppendLine("title: '" + System.Web.HttpUtility.JavaScriptStringEncode(Title) + "',");            
            HTMLDoc.InitScript.AppendLine("axesDefault: {");
            HTMLDoc.InitScript.AppendLine("tickRenderer: $.jqplot.CanvasAxisTickRenderer ,");
            HTMLDoc.InitScript.AppendLine("tickOptions: { angle: 30}");
            HTMLDoc.InitScript.AppendLine("},");            
            HTMLDoc.InitScript.AppendLine("series:[");
            int i = 1;
            foreach (WSerie Serie in _Series)
            {
                HTMLDoc.InitScript.AppendLine("{");
                // The renderer name is the enum value's description, appended to $.jqplot to name
                // a jqPlot renderer.
                HTMLDoc.InitScript.AppendLine("renderer:$.jqplot." + EnumDescription.ReturnDescription(Serie.TypeGraph) + ",");
                // A series goes to the secondary axis whenever its title differs from the primary
                // title.
                if (Serie.XTitle.Title == _XAxisTitle)
                    HTMLDoc.InitScript.AppendLine("xaxis:'xaxis',");
                else
                    HTMLDoc.InitScript.AppendLine("xaxis:'x2axis',");

                if (Serie.YTitle.Title == _YAxisTitle)
                    HTMLDoc.InitScript.AppendLine("yaxis:'yaxis',");
                else
                    HTMLDoc.InitScript.AppendLine("yaxis:'y2axis',");
                HTMLDoc.InitScript.AppendLine("},");
                i++;
            }
            HTMLDoc.InitScript.AppendLine("],");
            HTMLDoc.InitScript.AppendLine("axes:{");
            i = 1;
            // One axis block is written per series, so an axis key can repeat in the object
            // literal. JavaScript keeps the last block for each key.
            foreach (WSerie Serie in _Series)
            {                
                if (Serie.XTitle.Title == _XAxisTitle)
                    HTMLDoc.InitScript.AppendLine("xaxis : {");
                else
                    HTMLDoc.InitScript.AppendLine("x2axis : {");
                HTMLDoc.InitScript.AppendLine("label:'" + System.Web.HttpUtility.JavaScriptStringEncode(Serie.XTitle.Title) + "',");
                HTMLDoc.InitScript.AppendLine("labelRenderer:$.jqplot.CanvasAxisLabelRenderer");
                HTMLDoc.InitScript.AppendLine("},");
                if (Serie.YTitle.Title == _YAxisTitle)
                    HTMLDoc.InitScript.AppendLine("yaxis : {");
                else
                    HTMLDoc.InitScript.AppendLine("y2axis : {");
                HTMLDoc.InitScript.AppendLine("label:'" + System.Web.HttpUtility.JavaScriptStringEncode(Serie.YTitle.Title) + "',");
                HTMLDoc.InitScript.AppendLine("labelRenderer:$.jqplot.CanvasAxisLabelRenderer");
                HTMLDoc.InitScript.AppendLine("},");                
                i++;
            }
            HTMLDoc.InitScript.AppendLine("}");
            HTMLDoc.InitScript.AppendLine("}");
            HTMLDoc.InitScript.AppendLine("");
            HTMLDoc.InitScript.AppendLine("");
            HTMLDoc.InitScript.AppendLine("");
            // Name is passed as the id of the element that jqPlot draws into.
            HTMLDoc.InitScript.AppendLine("$.jqplot('" + Name + "', series, opts);");            
        }
    }

    /// <summary>
    /// Carries an axis title as a plain string, empty by default.
    /// </summary>
    public class WGraphTitle
    {
        public string Title = "";

        public WGraphTitle()
        {

        }
    }
}
