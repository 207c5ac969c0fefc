/*
 * Panel that draws the total row of its parent BListView; every method casts Parent to BListView,
 * so it only works inside one. Painting happens only when the parent's _ImediateModification is
 * set. It fills the background and draws a separator strip on the side facing the rows. Then it
 * prints each total cell through the parent's _PrintCase with _PrintTotal raised, and adds
 * vertical grid lines. Mouse moves record the column under the cursor in the parent's
 * _PreColSelect, repainting when it changes.
 */
using System.Windows.Forms;
using utilitaires;
using System.Drawing;

namespace Listes
{
    /// <summary>
    /// Kept out of the designer's toolbox.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    class TPanel : Panel
    {
        private System.Windows.Forms.VisualStyles.VisualStyleRenderer _Renderer = null;

        public TPanel()
        {
            InitializeComponent();
            // Double-buffered user painting avoids flicker when the total row is redrawn.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // Resizing does not invalidate the panel by itself; redraws come from Invalidate or
            // the parent.
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, false);
        }

        private void InitializeComponent()
        {
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TPanel_MouseMove);
        }

        /// <summary>
        /// Ne trace le fond que si la liste autorise la modification immédiate
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            BListView BList = (BListView)Parent;
            // With modification disabled nothing is painted, not even the background.
            if (!BList._ImediateModification)
            {
                return;
            }

            base.OnPaintBackground(pevent);
        }


        /// <summary>
        /// Méthode de tracé du totaliseur
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            BListView BrowseLocal = (BListView)Parent;           
            
            if (!BrowseLocal._ImediateModification)
            {
                return;
            }

            //Vérifie que la liste le nécessite
            BrowseLocal.InitTotal();

            // The whole clip area is filled with the total background colour before anything is
            // drawn on it.
            pe.Graphics.FillRectangle(new SolidBrush(BrowseLocal._ColorFondTotal), pe.ClipRectangle);
            Rectangle recEffet;
            // With the total at the bottom the 4-pixel strip goes along the top edge, facing the
            // rows; otherwise along the bottom edge. It overhangs 2 pixels on each side.
            if (BrowseLocal._PosLigneTotal == PosTaille.Bas)
            {
                recEffet = new Rectangle(DisplayRectangle.X - 2, 0, DisplayRectangle.Width + 4, 4);
            }
            else
            {
                recEffet = new Rectangle(DisplayRectangle.X - 2, DisplayRectangle.Height - 4, DisplayRectangle.Width + 4, 4);
            }

            // A return of 1 means visual styles are active; the text box renderer is then created
            // once and reused, otherwise an etched 3D border is drawn.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                if (_Renderer == null)
                {
                    _Renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox.TextEdit.Normal);
                }
                _Renderer.DrawBackground(pe.Graphics, recEffet);
            }
            else
            {
                ControlPaint.DrawBorder3D(pe.Graphics, recEffet, Border3DStyle.Etched);
            }

            // Starting at minus the horizontal scroll value keeps total cells aligned with the
            // scrolled columns above.
            OnPaintLigne(pe.Graphics, -BrowseLocal.bhScrollBar.Value, 0);
        }

        /// <summary>
        /// Méthode de tracé du totaliseur
        /// </summary>
        ///<param name="X">Position de départ de la colonne en cours</param>
        private void OnPaintLigne(System.Drawing.Graphics pe, int X, int W)
        {
            //Tracer les lignes calées sur les colonnes
            //Ligne par ligne : pour chaque colonnes, on trace le text puis la ligne séparatrice
            BListView BrowseLocal = (BListView)Parent;
            BrowseLocal._ForceNondouble = false;
            int Y = 0;
            if (BrowseLocal._PosLigneTotal == PosTaille.Bas)
            {
                // Leaves room below the 4-pixel separator strip drawn at the top.
                Y = 5;
            }

            //Objets graphique
            StringFormat SF = new StringFormat();
            SF.Trimming = StringTrimming.EllipsisCharacter;
            // Long text ends with an ellipsis; an ampersand underlines the next character instead
            // of printing.
            SF.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

            int X2 = X; //Ajuste X si valeur multiselect

            //Indique dans UpdateRow que les données à afficher sont [totalligne]
            BrowseLocal._PrintTotal = true;

            if (BrowseLocal._MultiSelect)
            {
                // In multi-select mode the checkbox column comes first, so the cells start after
                // its width.
                X2 += BrowseLocal.benColumnCheck0.Width;
            }

            //Trace les valeurs
            Rectangle zone;
            foreach (BColumnHeader colonne in BrowseLocal._Columns)
            {
                // Only columns overlapping the panel are printed, but X2 always advances: with X2
                // = -50 and width 40 the column is skipped and the next starts at -10.
                if (X2 + colonne.Width > 0 && X2 < Width)
                {
                    zone = new Rectangle(X2, Y, colonne.Width, BrowseLocal._Tailleligne);
                    // Guards against columns whose Index lies beyond the cells of the total row.
                    if (colonne.Index < BrowseLocal.donneeTotal.data.Length)
                    {
                        BrowseLocal._PrintCase(pe, zone, BrowseLocal.donneeTotal, colonne, SF, -3, false);
                    }
                }
                X2 += colonne.Width;
            }

            // Lowered again so later cell drawing reads ordinary row data.
            BrowseLocal._PrintTotal = false;

            //Trace les lignes verticale
            if (BrowseLocal._GrillVertical)
            {
                X2 = X;
                Pen pink = new Pen(BrowseLocal._ColorGrille);
                if (BrowseLocal._MultiSelect)
                {
                    // The separator after the checkbox column is shifted left by _Decalageligne,
                    // like the column separators below.
                    pe.DrawLine(pink,
                                X2 + BrowseLocal.benColumnCheck0.Width - BrowseLocal.bPanel._Decalageligne, Y,
                                X2 + BrowseLocal.benColumnCheck0.Width - BrowseLocal.bPanel._Decalageligne, Y + BrowseLocal._Tailleligne - 1);
                    X2 += BrowseLocal.benColumnCheck0.Width;
                }

                foreach (BColumnHeader colonne in BrowseLocal._Columns)
                {
                    if (X2 + colonne.Width > 0 && X2 < Width)
                    {
                        // Each line sits on the right edge of its column, less _Decalageligne.
                        pe.DrawLine(pink, X2 + colonne.Width - BrowseLocal.bPanel._Decalageligne, Y, X2 + colonne.Width - BrowseLocal.bPanel._Decalageligne, Y + BrowseLocal._Tailleligne - 1);
                    }

                    X2 += colonne.Width;
                }
            }
        }

        private void  TPanel_MouseMove(object sender, MouseEventArgs e)
        {
BListView Bl = (BListView)Parent;
// Reads the global cursor position rather than the event's point; outside the client area the
// hovered column is reset to -1.
Point pt = PointToClient(Cursor.Position);

if (pt.X < 0  || pt.X > ClientRectangle.Width ||
    pt.Y < 0  || pt.Y > ClientRectangle.Height)
{
    Bl._PreColSelect = -1;
}
else
{
    // Column edges start at minus the scroll value, matching how the totals are painted.
    int Elargi = -Bl.bhScrollBar.Value;
    int cla = -1;
    foreach (BColumnHeader colonne in Bl._Columns)
    {                    
        if (pt.X >= Elargi && pt.X < Elargi + colonne.Width)
        {
            cla = colonne.Index;
            // Repaints only when the hovered column actually changes and a total row exists.
            if (cla != Bl.PreColSelect && Bl.donneeTotal != null)
            {
                Invalidate();
            }
            Bl._PreColSelect = cla;
            break;
        }
        Elargi += colonne.Width;
    }
    // If the cursor lies past the last column, cla is still -1 and that is stored.
    Bl._PreColSelect = cla;
}
        }
    }
}
