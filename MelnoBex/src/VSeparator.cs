/*
 * Draws a single separator line, horizontal or vertical, across the full length of the control,
 * stroked with a linear gradient between two colours. Colours left at SystemColors.Control are
 * replaced at paint time by the current user's theme separator colours. InverseColor swaps the
 * ends, and on a disabled control both colours are passed through Drawsplus.HLS_Transform. Every
 * property setter invalidates, so OnPaint rebuilds the line from the fields on each repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Forms;
using Parametre;
using System;
using System.ComponentModel;

namespace MelnoBex
{
    /// <summary>
    /// VSeparator est un control ce comporte comme un séparateur
    /// il peut être vertical ou horizontal.
    /// la décoration de la ligne de séparation est faite d'un dégradé
    /// </summary>
    public class VSeparator : VUserControl
    {
        #region Cstor
        /// <summary>
        /// Contructeur
        /// </summary>
        public VSeparator()
        {
            // User painting with transparent-background support lets the line be drawn over the
            // parent's background, and TabStop is off so keyboard focus passes over the separator.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        #endregion
        #region privates membres
        /// <summary>
        /// Pen width in pixels used by OnPaint; the pen is centred on the line's position, so
        /// widths over 1 spread to both sides.
        /// </summary>
        private int lineSize = 2;
        bool isVerticalLine = false; // true = vertival
        /// <summary>
        /// Position of the line across the control: 0 or a negative value centres it, and a
        /// positive value n places it at pixel n - 1 from the left or top edge.
        /// </summary>
        int decalPosition = 0;
        bool mayInverseColors = false;
        #endregion        
        private Color _ColorFrom = SystemColors.Control;
        private Color _ColorTo = SystemColors.Control;

        #region Publics Membres
        /// <summary>
        /// Taille en (pixel) de la ligne
        /// </summary>
        [Browsable(true), Description("Largeur en pixel du séparateur"), Category("Apparence"), DefaultValue(2)]
        public int LineWidth
        {
            get { return lineSize; }
            set { lineSize = value; Invalidate(); }
        }

        /// <summary>
        /// Autorise le tracement d'une ligne vertical
        /// </summary>
        [Browsable(true), Description("Le séparateur est-il une ligne verticale plutôt qu'horizontale ?"), Category("Apparence"), DefaultValue(false)]
        public bool VerticalSeparator
        {
            get
            {
                return isVerticalLine;
            }
            set
            {
                isVerticalLine = value;
                Invalidate();
            }
        }



        /// <summary>
        /// Pixel depuis le debut du Control - Laissez 0 pour le centrer dans le control
        /// </summary>
        [Browsable(true),       
        Description("Décalage de pixels (+1) avant début de la ligne, laissez 0 pour centrer dans le control"),
        Category("Apparence"), DefaultValue(0)]        
        public int PixelDecalage
        {
            get
            {
                return decalPosition;
            }
            set
            {
                decalPosition = value;
                Invalidate();
            }
        }

        [Browsable(true), Description("Inverser le dégradé de couleurs"), Category("Dégradé de couleurs"), DefaultValue(false)]
        public bool InverseColor
        {
            get { return mayInverseColors; }
            set
            {
                mayInverseColors = value;
                Invalidate();
            }
        }


        [Browsable(true), DefaultValue(false), Description("Couleur 1"), Category("Dégradé de couleurs")]
        public Color ColorStart
        {
            get { return _ColorFrom; }
            set
            {
                _ColorFrom = value;
                Invalidate();
            }
        }

        [Browsable(true), DefaultValue(false), Description("Couleur 1"), Category("Dégradé de couleurs")]
        public Color ColorEnd
        {
            get { return _ColorTo; }
            set
            {
                _ColorTo = value;
                Invalidate();
            }
        }
        #endregion
        #region Methodes privates

        /// <summary>
        /// Methods permttant de redessiner
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // themématique
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1)
                return;

            int angle;
            if (this.isVerticalLine)
                angle = 90;
            else
                angle = 0;

            Color cstart = _ColorFrom;
            Color cend = _ColorTo;

            #region Test parametre
            // SystemColors.Control is both the default and the sign to use the theme, so a colour
            // explicitly set to that value is still replaced.
            if (cstart == SystemColors.Control)
                cstart = CurrentUser.Params.Theme.ParamsCouleurSeparateur1;

            if (cend == SystemColors.Control)
                cend = CurrentUser.Params.Theme.ParamsCouleurSeparateur2;
            #endregion 

            // color
            if (mayInverseColors)
            {
                Color temp;
                temp = cstart;
                cstart = cend;
                cend = temp;
            }

            if (!this.Enabled)
            {
                cstart = utilitaires.Drawsplus.HLS_Transform(cstart, 0, -100);
                cend = utilitaires.Drawsplus.HLS_Transform(cend, 0, -100);
            }
            // The brush spans the whole client rectangle at 0 degrees for a horizontal line and 90
            // for a vertical one, so the colour varies along the line; it runs from cend to
            // cstart.
            LinearGradientBrush grad = new LinearGradientBrush(ClientRectangle, cend, cstart, angle, false);

            Pen p = new Pen(grad, lineSize);

            Point point1 = new Point();
            Point point2 = new Point();

            // Example for a vertical line in a 10 by 40 client area: PixelDecalage 0 gives X = 5,
            // PixelDecalage 3 gives X = 2, and the line runs from Y = 0 to Y = 40. The horizontal
            // case mirrors this on Y.
            if (isVerticalLine)
            {
                // le decalage est 0 ?
                // on le met au centre du control
                if (decalPosition < 1)
                    point1.X = ClientRectangle.X + this.ClientRectangle.Width / 2;
                else
                    point1.X = ClientRectangle.X + decalPosition - 1;

                point1.Y = ClientRectangle.Y;

                point2.X = point1.X;
                point2.Y = ClientRectangle.Y + this.ClientRectangle.Height;
            }
            else
            {
                point1.X = ClientRectangle.X;

                // le decalage est 0 ?
                // on le met au centre du control
                if (decalPosition < 1)
                    point1.Y = ClientRectangle.Y + this.ClientRectangle.Height / 2;
                else
                    point1.Y = ClientRectangle.Y + decalPosition - 1;

                point2.X = ClientRectangle.X + this.ClientRectangle.Width;
                point2.Y = point1.Y;
            }

            e.Graphics.DrawLine(p, point1, point2);
            // The pen and brush are created for each paint and released here after drawing; they
            // are not reused across paints.
            p.Dispose();
            grad.Dispose();
            base.OnPaint(e);
        }


        /// <summary>
        /// Methode permettant de gerer le redimensionnement
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // The base class turns ResizeRedraw off, so without this invalidation the centred line
            // and its gradient would not be redrawn for the new size.
            base.OnResize(e);
            Invalidate();	// réaffiche sur un OnResize
        }
        #endregion
        #region Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VSeparator
            // 
            this.Name = "VSeparator";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
