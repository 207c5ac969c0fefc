using System;
using System.Windows.Forms;
using MelnoBex;
using LoadResources;
using sydaZo.GestionCdes;
using sydaZo.GestionCdes.FIAnet;

namespace iCatalog.UserInterface
{
    /// <summary>
    /// Bandeau de PrepareCde : résultat du contrôle anti-fraude FIA-NET (SAC) de la commande
    /// (CommandeClient.FIANetSACEval / FIANetSACInfo, posés par le serveur, 077 FIAnet_SAC).
    /// Caché tant que la commande n'a pas été soumise ; "Actualiser" demande le rechargement de
    /// la commande (NeedRefreshCde).
    /// </summary>
    public class FIANetSACResult : VPanel
    {
        public event EventHandler NeedRefreshCde;

        private VLabel vLabelEtat;
        private VButton vButtonActualiser;

        public FIANetSACResult()
        {
            vLabelEtat = new VLabel();
            vButtonActualiser = new VButton();
            vLabelEtat.Dock = DockStyle.Fill;
            vButtonActualiser.Dock = DockStyle.Right;
            vButtonActualiser.Text = LoadPack.Translate("Actualiser");
            vButtonActualiser.Click += (sender, e) =>
            {
                if (NeedRefreshCde != null)
                    NeedRefreshCde(this, EventArgs.Empty);
            };
            Controls.Add(vLabelEtat);
            Controls.Add(vButtonActualiser);
        }

        public void ShowForCde(CommandeClient Cde)
        {
            FIAnet_SAC.CtrlState Etat = Cde.FIANetSACEval;
            vLabelEtat.Text = LoadPack.Translate("Contrôle FIA-NET") + " : " + Etat.ToString()
                + (String.IsNullOrEmpty(Cde.FIANetSACInfo) ? "" : " (" + Cde.FIANetSACInfo + ")");
            Visible = (Etat != FIAnet_SAC.CtrlState.Aucun);
        }
    }
}
