using System;
using System.Drawing;
using System.Windows.Forms;

namespace utilitaires
{
    /// <summary>
    /// Affiche une fenêtre surgissante (calendrier, liste de choix...) à une position de l'écran, au
    /// dessus de sa fenêtre propriétaire. Un clic de souris hors de la fenêtre surgissante, ou la
    /// touche Echap, la ferme.
    /// </summary>
    public class PopupWindowHelper : IMessageFilter
    {
        const int WM_KEYDOWN = 0x0100;
        const int WM_LBUTTONDOWN = 0x0201;
        const int WM_RBUTTONDOWN = 0x0204;
        const int WM_MBUTTONDOWN = 0x0207;
        const int WM_NCLBUTTONDOWN = 0x00A1;
        const int WM_NCRBUTTONDOWN = 0x00A4;
        const int WM_NCMBUTTONDOWN = 0x00A7;

        private Form _Popup = null;

        /// <summary>
        /// Affiche Popup à l'emplacement Location (coordonnées écran), possédée par Owner. Une
        /// fenêtre surgissante déjà affichée par cet objet est d'abord fermée.
        /// </summary>
        public void ShowPopup(Form Owner, Form Popup, Point Location)
        {
            _ClosePopup();

            _Popup = Popup;
            Popup.StartPosition = FormStartPosition.Manual;
            Popup.Location = Location;
            Popup.Owner = Owner;
            Popup.Closed += new EventHandler(Popup_Closed);
            Application.AddMessageFilter(this);
            Popup.Show();
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
            ((Form)sender).Closed -= new EventHandler(Popup_Closed);
            if (sender == _Popup)
            {
                Application.RemoveMessageFilter(this);
                _Popup = null;
            }
        }

        private void _ClosePopup()
        {
            if (_Popup != null && !_Popup.IsDisposed)
            {
                _Popup.Close();
            }
        }

        #region IMessageFilter

        public bool PreFilterMessage(ref Message m)
        {
            if (_Popup == null) return false;
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_NCLBUTTONDOWN:
                case WM_NCRBUTTONDOWN:
                case WM_NCMBUTTONDOWN:
                    // Un clic hors de la fenêtre surgissante la ferme ; le clic suit son cours.
                    if (!_Popup.Bounds.Contains(Control.MousePosition))
                    {
                        _ClosePopup();
                    }
                    break;
                case WM_KEYDOWN:
                    if (((Keys)(int)m.WParam & Keys.KeyCode) == Keys.Escape)
                    {
                        _ClosePopup();
                        return true;
                    }
                    break;
            }
            return false;
        }

        #endregion
    }
}
