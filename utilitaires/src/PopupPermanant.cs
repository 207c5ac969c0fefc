using System;
using System.Drawing;
using System.Windows.Forms;

namespace utilitaires
{
    /// <summary>
    /// Affiche une fenêtre surgissante qui accompagne un contrôle (la bande de recherche sous une
    /// liste...). A la différence de PopupWindowHelper, un clic ailleurs ne la ferme pas : elle
    /// reste jusqu'à ClosePopup (ou la fermeture de sa propriétaire), et le contrôle garde le focus.
    /// </summary>
    public class PopupPermanant
    {
        private Control _Control;
        private Form _Popup = null;

        public PopupPermanant(Control Control)
        {
            _Control = Control;
        }

        /// <summary>
        /// Affiche Popup à l'emplacement Location (coordonnées écran), possédée par Owner. Une
        /// fenêtre déjà affichée par cet objet est d'abord fermée ; le focus revient au contrôle.
        /// </summary>
        public void ShowPopup(Form Owner, Form Popup, Point Location)
        {
            ClosePopup();

            _Popup = Popup;
            Popup.StartPosition = FormStartPosition.Manual;
            Popup.Location = Location;
            Popup.Owner = Owner;
            Popup.Closed += new EventHandler(Popup_Closed);
            Popup.Show();
            if (_Control != null && _Control.CanFocus)
            {
                _Control.Focus();
            }
        }

        /// <summary>
        /// Ferme la fenêtre affichée par ShowPopup, s'il y en a une.
        /// </summary>
        public void ClosePopup()
        {
            if (_Popup != null && !_Popup.IsDisposed)
            {
                _Popup.Close();
            }
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
            ((Form)sender).Closed -= new EventHandler(Popup_Closed);
            if (sender == _Popup)
            {
                _Popup = null;
            }
        }
    }
}
