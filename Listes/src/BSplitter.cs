/*
 * Provides a Splitter that paints its background from its parent when a visual theme is active and
 * its BackColor is transparent, and that shows a help text in a status bar panel while it has
 * focus. The constructor turns on user painting with double buffering, turns off repainting on
 * resize and sets a transparent BackColor, so the themed path is taken by default. On focus, the
 * panel's text is saved and replaced with StatusBarHelp; on Leave, the saved text is put back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using utilitaires;

namespace Listes
{
    /// <summary>
    /// Cette gestion du Splitter est là pour palier à une faille de windows XP
    /// (sur les forms undocked, le BackColor n'est pas transparant)
    /// </summary>
    class BSplitter : Splitter
    {
        /// <summary>
        /// Shared by all instances and created on the first themed paint.
        /// </summary>
        private static System.Windows.Forms.VisualStyles.VisualStyleRenderer _Renderer;
        private string statusBarHelp = "";


        public BSplitter()
        {
            InitializeComponent();
            this.GotFocus += new EventHandler(myGotFocus);
            this.Leave += new EventHandler(myLooseFocus);
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            BackColor = Color.Transparent;
        }

        private void InitializeComponent()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Draw using Application.RenderWithVisualStyles if that's the case, else
            // resort to default renderer.
            if (ThemeRoutines.IsThemeActive() == 1 && BackColor == Color.Transparent)
            {
                if (_Renderer == null)
                    _Renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.Button.PushButton.Normal);
                _Renderer.DrawParentBackground(pevent.Graphics, ClientRectangle, this);
            }
            else
                base.OnPaintBackground(pevent);
        }

        [Description("Aide à afficher dans le panel d'une statusBar")]
        [Category("Divers")]
        [Browsable(true)]
        [DefaultValue("Utilisez cet outils pour aménager votre fenêtre")]
        public string StatusBarHelp
        {
            get { return statusBarHelp; }
            set { statusBarHelp = value; }
        }

        private StatusBarPanel winStatusBarPanel;
        [Browsable(true)]
        [DefaultValue(null)]
        [Category("Divers")]
        [Description("Panel d'une statusBar où afficher l'aide")]
        public StatusBarPanel WinStatusBarPanel
        {
            get { return winStatusBarPanel; }
            set { winStatusBarPanel = value; }
        }

        /// <summary>
        /// The panel text from before focus, which Leave restores.
        /// </summary>
        private string OldStatusBarHelp;
        private void myGotFocus(object sender, EventArgs e)
        {
            // Without a panel, focus changes have no effect.
            if (winStatusBarPanel != null)
            {
                this.OldStatusBarHelp = winStatusBarPanel.Text;
                winStatusBarPanel.Text = statusBarHelp;
            }
        }

        private void myLooseFocus(object sender, EventArgs e)
        {
            if (winStatusBarPanel != null)
                winStatusBarPanel.Text = OldStatusBarHelp;
        }


    }
}
