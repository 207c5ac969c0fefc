/*
 * Shows a statistics chart as an image across two requests. Rendering builds the chart from the
 * stored Stat and the session's user parameters, then writes an img whose URL carries this
 * element's name. A resource request paints that chart onto a 600x400 bitmap and serves it as
 * JPEG.
 */
using HttpServer;
using web_ui.Base;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System;
using System.Collections.Generic;

namespace web_ui.Controls
{
    public class WGraphOld : WElement
    {
        private VReport.Graphs.TypeDonnees.Stat _Stat;
        private VReport.Graphs.ObjectGraphique.HistoLigne _Graph;
        private TemplateObjet.ParamsControl.ParamsValues _UserParams;

        public WGraphOld()
        {
        }

        public void SetStat(VReport.Graphs.TypeDonnees.Stat Stat)
        {
            this._Stat = Stat;
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);

            this._UserParams = HTMLDoc.Session.UserParams;

            if (this._Stat != null)
            {
                this._Graph = new VReport.Graphs.ObjectGraphique.HistoLigne(_UserParams, this._Stat);
                this._Graph.GenerationGraph();
                // The id in the image URL is this element's Name. It is set because _NeedId
                // returns true.
                HTMLDoc.OpenClose("img", "src='/iw/rsc/?id=" + this.Name + "'");
            }
        }

        public override void OnRessourceRequest(Dictionary<string, string> Args, HttpResponse Response)
        {
            if (this._Stat != null)
            {

                Image aGraph = new System.Drawing.Bitmap(600, 400);
                Graphics g = Graphics.FromImage(aGraph);

                try
                {
                    // Paints the graph built during ToHTML. The Graphics object is disposed even
                    // if painting throws.
                    this._Graph.OnPaint(_UserParams, new Rectangle(0, 0, 600, 400), g);
                }
                finally
                {
                    g.Dispose();
                }
                Stream A = new MemoryStream();
                aGraph.Save(A, ImageFormat.Jpeg);
                // Rewinds the stream to its start so the whole JPEG is served from the first byte.
                A.Seek(0, SeekOrigin.Begin);
                Response.ServeFromStream(A, HttpServer.Constantes.HTTP.ContentTypes.JPEG, default(DateTime));
            }
        }

    }
}
