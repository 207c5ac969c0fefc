/*
 * Shows a list of in-memory images and serves each one as PNG on request. Add gives each photo a
 * one-based ID; ToHTML writes one img per photo whose URL carries the element Name and that ID,
 * and OnRessourceRequest maps the photo argument back to the list position. With more than one
 * photo the list also gets a jDiaporama slideshow script.
 */
using System.Collections.Generic;
using System.Drawing;
using web_ui.Base;

namespace web_ui.Controls
{
    public class WPhotoCollection : WElement
    {
        private List<WPhoto> _Photos = new List<WPhoto>();

        public string SQLTable = "";
        public string SQLField = "";

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            // With no photos only the base output is written.
            if (_Photos.Count > 0)
            {
                if (_Photos.Count > 1)
                {
                    HTMLDoc.InitScript.Append("$('#" + Name + "').jDiaporama({animationSpeed:'slow', delay:3});");
                }
                HTMLDoc.Open("div", "WPhotoCollection", _GetIdString());
                try
                {
                    HTMLDoc.Open("ul");
                    try
                    {
                        foreach (WPhoto Photo in _Photos)
                        {
                            HTMLDoc.Open("li");
                            try
                            {
                                Image myImage = Photo.Image;
                                // Width and height are taken from the image itself, so each img is
                                // sized to the image's pixels.
                                HTMLDoc.OpenClose("img", "src='/iw/rsc?id=" + Name + "&amp;photo=" + Photo.ID + "'", "alt='" + Photo.ImgName + "'", "style='height:" + myImage.Height + "px;width:" + myImage.Width + "px'");
                                myImage = null; 
                            }
                            finally
                            {
                                HTMLDoc.Close();
                            }
                            
                        }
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
                HTMLDoc.DoSpacer();
            }
        }

        public void Add(Image Img, string Title)
        {
            WPhoto Photo = new WPhoto();
            Photo.ImgName = Title;
            Photo.Image = Img;
            // IDs follow position, e.g. the third photo added gets "3"; nothing here removes
            // photos, so IDs stay aligned with the list.
            Photo.ID = (_Photos.Count + 1).ToString();
            _Photos.Add(Photo);
        }

        public override void OnRessourceRequest(Dictionary<string, string> Args, HttpServer.HttpResponse Response)
        {
            try
            {
                // photo=3 maps to index 2; a missing, non-numeric or out-of-range value throws and
                // is caught, so nothing is served.
                int ID = int.Parse(Args["photo"]) - 1;
                System.IO.MemoryStream MemImg = new System.IO.MemoryStream();
                Image myImage = _Photos[ID].Image;
                myImage.Save(MemImg, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinds to the start so the served stream begins at the first PNG byte.
                MemImg.Seek(0, System.IO.SeekOrigin.Begin);
                Response.ServeFromStream(MemImg, HttpServer.Constantes.HTTP.ContentTypes.PNG, HttpServer.HttpResponse.ResourcesCreationDate);
            }
            catch { }

        }
    }

    class WPhoto
    {
        public string ID;
        public Image Image;
        public string ImgName = "";
    }
}
