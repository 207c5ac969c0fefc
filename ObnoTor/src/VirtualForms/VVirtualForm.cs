using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObnoTor.VirtualForms
{
    /// <summary>
    /// Fenêtre flottante sans bordure ni barre des tâches, toujours au premier plan, qui ne prend
    /// pas le focus. Les classes dérivées dessinent son contenu dans PerformPaint ; elle apparaît et
    /// disparaît en fondu à son niveau de transparence Alpha.
    /// </summary>
    public class VVirtualForm : Form
    {
        /// <summary>
        /// Mode d'animation à l'apparition et à la disparition
        /// </summary>
        public enum AnimateMode
        {
            Blend
        }

        /// <summary>
        /// Nombre de pas d'un fondu
        /// </summary>
        const int NbPasAnimation = 10;

        byte _Alpha = 255;

        public VVirtualForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
        }

        /// <summary>
        /// Niveau d'opacité de la fenêtre affichée : 0 transparente, 255 opaque
        /// </summary>
        public byte Alpha
        {
            get { return _Alpha; }
            set
            {
                _Alpha = value;
                if (base.Visible)
                {
                    Opacity = _Alpha / 255d;
                }
            }
        }

        /// <summary>
        /// Zone de dessin de la fenêtre, en coordonnées de la fenêtre
        /// </summary>
        public Rectangle Bound
        {
            get { return new Rectangle(Point.Empty, Size); }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000 | 0x00000080; // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW
                return cp;
            }
        }

        public new virtual void Show()
        {
            Opacity = _Alpha / 255d;
            base.Show();
        }

        public new virtual void Close()
        {
            base.Close();
        }

        /// <summary>
        /// Affiche la fenêtre en passant de transparente à Alpha en TimeMs millisecondes
        /// </summary>
        public void ShowAnimate(AnimateMode Mode, uint TimeMs)
        {
            if (IsDisposed) return;
            Opacity = 0;
            base.Show();
            _Fondu(0, _Alpha, TimeMs);
        }

        /// <summary>
        /// Masque la fenêtre en passant de Alpha à transparente en TimeMs millisecondes
        /// </summary>
        public void HideAnimate(AnimateMode Mode, uint TimeMs)
        {
            if (IsDisposed || !base.Visible) return;
            _Fondu(_Alpha, 0, TimeMs);
            base.Hide();
        }

        private void _Fondu(byte Debut, byte Fin, uint TimeMs)
        {
            for (int i = 1; i <= NbPasAnimation; i++)
            {
                Opacity = (Debut + (Fin - Debut) * i / NbPasAnimation) / 255d;
                Update();
                System.Threading.Thread.Sleep((int)(TimeMs / NbPasAnimation));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PerformPaint(e);
        }

        /// <summary>
        /// Dessin du contenu de la fenêtre
        /// </summary>
        protected virtual void PerformPaint(PaintEventArgs e)
        {
        }
    }
}
