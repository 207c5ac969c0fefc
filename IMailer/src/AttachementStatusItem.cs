using System.Windows.Forms;
using LoadResources;
using MelnoBex;
using RepClient.RepMessaging;

namespace IMailer
{
    /// <summary>
    /// One row of AttachmentsStatus (written for the gap): the name of an attachment being fetched
    /// from the service and its progression (blocks received over blocks expected), its pause or
    /// its error.
    /// </summary>
    public class AttachementStatusItem : VPanel
    {
        private readonly string _NomPiece;
        private VLabel _Nom;
        private ProgressBar _Progression;

        public AttachementStatusItem(PJProfil Progression, string Nom)
        {
            _NomPiece = Nom;
            _Nom = new VLabel();
            _Nom.Dock = DockStyle.Fill;
            _Progression = new ProgressBar();
            _Progression.Dock = DockStyle.Right;
            _Progression.Width = 100;
            Controls.Add(_Nom);
            Controls.Add(_Progression);
            Height = 20;
            SetProgression(Progression);
        }

        /// <summary>Shows the state that the poller last read for this attachment.</summary>
        public void SetProgression(PJProfil Progression)
        {
            PJProgress Piece = Progression.PieceJointe;
            _Progression.Value = Piece.NbBlockTotal > 0 ? System.Math.Min(100, Piece.NbBlockDone * 100 / Piece.NbBlockTotal) : 0;
            _Progression.Visible = Piece.Erreur == "";
            if (Piece.Erreur != "")
                _Nom.Text = _NomPiece + " (" + Piece.Erreur + ")";
            else if (Progression.Pause)
                _Nom.Text = _NomPiece + " (" + LoadPack.Translate("en pause") + ")";
            else
                _Nom.Text = _NomPiece;
        }
    }
}
