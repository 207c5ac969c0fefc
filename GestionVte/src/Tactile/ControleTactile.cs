/*
 * Builds a panel of buttons from a ToucheTactiles list, each sized in grid cells of Taille pixels
 * and tagged with a SendKeys string made from its key sequence. A click sends that string to the
 * active application. Build clears the old buttons, asks a fresh PosCarre for the first free spot
 * for each one, then resizes the control to the bounding box of all buttons. PosCarre keeps an
 * occupancy grid whose rows are TailleClavier cells wide; when vertical is false, width and height
 * are swapped on the way in and out, so the layout is limited to TailleClavier rows and grows to
 * the right instead. Any failure in Build is rethrown wrapped in UEG_Exception.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
using Claviers;
using logger;
using LoadResources;

#endregion

namespace GestionVte.Tactile
{
    /// <summary>
    /// Controle mixant des composants et Sendkeys
    /// Au choix pour charger les sendkeys arrrivant des options ou par programmation
    /// Pour un composant c'est les propriétés d'un VButton
    /// </summary>
    public class ControleTactile : VUserControl
    {
        /// <summary>
        /// Pour le design
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each button's tooltip shows the key's Nom.
        /// </summary>
        private VTooltip ToolTactile;
        /// <summary>
        /// Taille d'un bouton
        /// </summary>
        private int Taille = GestionVte.Tactile.Commun.Taille;
        /// <summary>
        /// Constructeur pour le Windows Form Designer
        /// </summary>
        public ControleTactile()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Génére les boutons à partir d'une liste de bouton
        /// </summary>
        public void Build(ToucheTactiles ToucheTactiles, int TailleClavier, bool vertical)
        {
            // The finally block makes ResumeLayout run even when building fails.
            try
            {
                this.SuspendLayout();
                // Removing from the end keeps the remaining indices valid while the collection
                // shrinks.
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    Controls.RemoveAt(i);
                }
                int MaxWitdth = 0;
                int MaxHeight = 0;
                // A new grid for each Build, so placement always starts from an empty layout.
                PosCarre P = new PosCarre(TailleClavier);
                foreach (ToucheTactile toucheTactile in ToucheTactiles)
                {
                    MelnoBex.BoutonSansFocus Bt = new BoutonSansFocus();
                    // Size in cells, e.g. x2x1 gives (2,1), so the button is 2*Taille wide and
                    // Taille high.
                    Point TailleBloc = TailleBlock(toucheTactile.Taille);
                    Bt.Size = new Size(TailleBloc.X * Taille, TailleBloc.Y * Taille);
                    Bt.Text = toucheTactile.TextBouton;
                    // The stored integers are cast directly to ContentAlignment values.
                    Bt.TextAlign = (ContentAlignment)toucheTactile.AlignementText;
                    Bt.ImageAlign = (ContentAlignment)toucheTactile.AlignementImage;
                    Bt.Image = toucheTactile.Image;
                    Bt.Visible = true;
                    ToolTactile.SetToolTip(Bt, toucheTactile.Nom);
                    // TailleBloc is reused here to hold the cell position returned by the grid.
                    TailleBloc = P.PlaceDispo(TailleBloc, vertical);
                    Bt.Location = new Point(TailleBloc.X * Taille, TailleBloc.Y * Taille);
                    string SendKeys = "";
                    // Key codes are converted one by one and concatenated in order; an empty
                    // sequence leaves an empty string.
                    foreach (int Touches in toucheTactile.SequenceTouchess)
                        SendKeys += ParamClavier.ConvertKeys((Keys)Touches);
                    Bt.Tag = SendKeys;
                    Bt.Click += new EventHandler(b_Click);
                    Controls.Add(Bt);
                    // Tracks the rightmost and bottom edges; an empty key list leaves the control
                    // at size 0x0.
                    if (MaxWitdth < Bt.Location.X + Bt.Size.Width)
                        MaxWitdth = Bt.Location.X + Bt.Size.Width;
                    if (MaxHeight < Bt.Location.Y + Bt.Size.Height)
                        MaxHeight = Bt.Location.Y + Bt.Size.Height;

                }
                Size = new Size(MaxWitdth, MaxHeight);
            }
            catch (Exception e)
            {
                throw new UEG_Exception(e, 16777265);
            }
            finally
            {
                this.ResumeLayout(); ;
            }
        }
        #region PosCarre
        /// <summary>
        /// CLasse aidant le positionnement des touches sans espace vide
        /// </summary>
        private class PosCarre
        {
            /// <summary>
            /// Index of the first row worth scanning; rows above it were found full.
            /// </summary>
            private int _Full = 0;
            private int _Colonne;
            /// <summary>
            /// One bool array per row, _Colonne cells long; true means the cell is taken.
            /// </summary>
            private List<bool[]> _ListCase = new List<bool[]>();
            public PosCarre(int Colonne)
            {
                _Colonne = Colonne;
            }
            private Point SwapPoint(Point p, bool Swap)
            {
                if (Swap)
                {
                    int Temp = p.X;
                    p.X = p.Y;
                    p.Y = Temp;
                }
                return p;
            }
            public Point PlaceDispo(Point Tailleblock, bool vertical)
            {
                Tailleblock = SwapPoint(Tailleblock, !vertical);
                // A block wider than the grid gets (0,0) and no cell is marked for it.
                if (Tailleblock.X > _Colonne)
                    return new Point();
                //POur chaque ligne depuis la premiere vide on cherche la premiere column comnpatible
                for (int y = _Full; y < _ListCase.Count; y++)
                {
                    // Stays true only if no free cell is found in this row.
                    bool LigneFull = true;
                    bool[] Ligne = _ListCase[y];
                    // Tries each free cell from left to right as the top-left corner of the block.
                    for (int x = 0; x < Ligne.Length; x++)
                        if (!Ligne[x])
                        {
                            // Une case est vide on cherche à voir si le block est possible à placer
                            bool CoPossible = true;
                            LigneFull = false;
                            // Checks every cell the block would cover: missing rows below are
                            // appended on demand, and a cell past the row end or already taken
                            // rejects this corner (break leaves only the inner loop, but
                            // CoPossible stays false).
                            for (int xx = 0; xx < Tailleblock.X; xx++)
                                for (int yy = 0; yy < Tailleblock.Y; yy++)
                                {
                                    // Si le block depasse de la ligne en cours on ajoute la ligne
                                    if (y + yy >= _ListCase.Count)
                                        _ListCase.Add(new bool[_Colonne]);
                                    //Case ne peut pas entrer
                                    if (x + xx >= _ListCase[y + yy].Length)
                                    {
                                        CoPossible = false;
                                        break;
                                    }
                                    //Une case est deja prise
                                    if (_ListCase[y + yy][x + xx])
                                    {
                                        CoPossible = false;
                                        break;
                                    }
                                }
                            if (CoPossible)
                            {
                                // Reserves the block's cells so later keys cannot be placed over
                                // it.
                                for (int xx = 0; xx < Tailleblock.X; xx++)
                                    for (int yy = 0; yy < Tailleblock.Y; yy++)
                                        _ListCase[y + yy][x + xx] = true;
                                // Swaps back so the caller gets the position in its own
                                // orientation.
                                return SwapPoint(new Point(x, y), !vertical);
                            }
                        }
                    //Si une ligne est pleine on ajoute la ligne
                    if (LigneFull && _Full < y)
                        _Full = y;
                }

                //Il n'y a plus de possibilité dans les touches existantes on ajoute des lignes
                int Offset = _ListCase.Count;
                // Reached when no existing row fits, including the very first call on an empty
                // grid, which places the key at (0,0); new rows are appended and the block is
                // marked starting at column 0 of the first new row.
                for (int xx = 0; xx < Tailleblock.X; xx++)
                    for (int yy = 0; yy < Tailleblock.Y; yy++)
                    {
                        _ListCase.Add(new bool[_Colonne]);
                        _ListCase[Offset + yy][xx] = true;
                    }
                return SwapPoint(new Point(0, Offset), !vertical);

            }
        }
        #endregion
        /// <summary>
        /// Envoi la Sendkey du Tag
        /// </summary>
        private void b_Click(object sender, EventArgs e)
        {
            Control sd = (Control)sender;

            // Only string tags are sent, so buttons without a tag do nothing.
            if (sd.Tag != null && sd.Tag is string)
            {
                string SendKey = (string)sd.Tag;
                if (SendKey.Length > 0)
                {
                    // Flush processes the pending messages first; SendWait then waits until the
                    // keys have been handled.
                    System.Windows.Forms.SendKeys.Flush();
                    System.Windows.Forms.SendKeys.SendWait(SendKey);
                }
            }
        }
        /// <summary>
        /// Obtient la taille du block à afficher en fonction de la taille de la touche
        /// </summary>
        private Point TailleBlock(TailleBouton TailleBouton)
        {
            // Starts at (0,0); a size value matched by neither switch leaves that dimension at 0.
            Point Res = new Point();
            switch (TailleBouton)
            {
                case TailleBouton.x1x1:
                case TailleBouton.x1x2:
                case TailleBouton.x1x3:
                    Res.X = 1;
                    break;
                case TailleBouton.x2x1:
                case TailleBouton.x2x2:
                case TailleBouton.x2x3:
                    Res.X = 2;
                    break;
                case TailleBouton.x3x1:
                case TailleBouton.x3x2:
                case TailleBouton.x3x3:
                    Res.X = 3;
                    break;
            }
            // The first switch sets the width, this one the height, from the same size value.
            switch (TailleBouton)
            {
                case TailleBouton.x1x1:
                case TailleBouton.x2x1:
                case TailleBouton.x3x1:
                    Res.Y = 1;
                    break;
                case TailleBouton.x1x2:
                case TailleBouton.x2x2:
                case TailleBouton.x3x2:
                    Res.Y = 2;
                    break;
                case TailleBouton.x1x3:
                case TailleBouton.x2x3:
                case TailleBouton.x3x3:
                    Res.Y = 3;
                    break;
            }
            return Res;
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the tooltip used for the buttons' names, with a default size that Build
        /// overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.ToolTactile = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // ControleTactile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ControleTactile";
            this.Size = new System.Drawing.Size(267, 154);
            this.ToolTactile.SetToolTip(this, "");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
