/*
 * Draws a panel that marks where a parameter is saved: the constructor picks a brush colour and a
 * tooltip text from the ParamLocation, and OnPaint draws a small outlined circle of that colour
 * near the right edge. The parameter row builders create one per row and place their label and
 * editor inside it, leaving the reserved strip on the right for the circle.
 */
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;

namespace Parametrage.Controls
{
    internal partial class PanelIndicateur
        : MelnoBex.VUserControl
    {
        // réserver pour le dessin, logo etc à l'intérieur du par anel indicateur
        public const int PlaceForDrawing = 16;
        /// <summary>
        /// Diameter of the circle, and how far it sits into the reserved strip.
        /// </summary>
        private const int _Far = 8;
        /// <summary>
        /// Stays null with the parameterless constructor or for a location the switch does not
        /// list, and OnPaint then draws nothing; being public it can be replaced later and is read
        /// on each paint.
        /// </summary>
        public Brush BrushToUse;

        public PanelIndicateur()
        {
            InitializeComponent();
        }

        public PanelIndicateur(TemplateObjet.ParamsControl.ParamLocation TypeLocation, MelnoBex.VTooltip ToolTip)
        {
            InitializeComponent();
 
            switch (TypeLocation)
            {
                case TemplateObjet.ParamsControl.ParamLocation.CurrentBase:
                    BrushToUse = Brushes.Pink;
                    if(ToolTip!=null)
                        ToolTip.SetToolTip(this, LoadResources.LoadPack.Translate("Ce paramétrage concerne tous les utilisateurs de tous les services de réplication"));
                    break;
                case TemplateObjet.ParamsControl.ParamLocation.CurrentMachine:
                    BrushToUse = Brushes.DarkSeaGreen;
                    if (ToolTip != null)
                        ToolTip.SetToolTip(this, LoadResources.LoadPack.Translate("Ce paramétrage concerne cette machine uniquement"));
                    break;
                case TemplateObjet.ParamsControl.ParamLocation.CurrentProfil:
                    BrushToUse = Brushes.LightSteelBlue;
                    if (ToolTip != null)
                        ToolTip.SetToolTip(this, LoadResources.LoadPack.Translate("Ce paramétrage concerne ce profil d'utilisation uniquement"));
                    break;
                case TemplateObjet.ParamsControl.ParamLocation.CurrentProfilForThisSite:
                    BrushToUse = Brushes.Thistle;
                    if (ToolTip != null)
                        ToolTip.SetToolTip(this, LoadResources.LoadPack.Translate("Ce paramétrage concerne ce profil d'utilisation sur ce service de réplication"));
                    break;
                case TemplateObjet.ParamsControl.ParamLocation.CurrentSite:
                    BrushToUse = Brushes.NavajoWhite;
                    if (ToolTip != null)
                        ToolTip.SetToolTip(this, LoadResources.LoadPack.Translate("Ce paramétrage concerne tous les utilisateurs de votre service de réplication"));
                    break;
            }
        }
 
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (BrushToUse == null)
                return;

            Size TheDrawSize = new Size(_Far, _Far);
            // For a panel 384 by 26 the point is (384 − 16 + 8 − 1, 13 − 8) = (375, 5), so the
            // 8-pixel circle spans X 375 to 383 and its bottom meets the vertical middle.
            Point TheDrawPoint = new Point(this.Width - PlaceForDrawing + _Far-1, (this.Height / 2) - TheDrawSize.Height);

            e.Graphics.FillEllipse(BrushToUse, new Rectangle(TheDrawPoint, TheDrawSize));
            // Outline is drawn after the fill so the edge stays visible on top of it.
            e.Graphics.DrawEllipse(SystemPens.ControlDark, new Rectangle(TheDrawPoint, TheDrawSize));
        }
    }
}
