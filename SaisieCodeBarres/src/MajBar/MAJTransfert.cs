using LoadResources;
using System;
using RepGestionSQL;
using RepClient;
using System.Windows.Forms;

namespace SaisieCodeBarres.MajBar
{
    public class MAJTransfert : MiseAJourBar
    {

        protected override String TypeFichier
        {
            get { return LoadPack.Translate("de transfert"); }
        }

        /// <summary>
        /// Builds "MAJTRABAR", the entry number, then ON or OFF from Force, each followed by a
        /// space; for example No_Ent "7" with Force false gives "MAJTRABAR 7 OFF ".
        /// </summary>
        protected override string ReturnCommande(DesignProgress.Traitment Source, string No_Ent, bool Force)
        {
            String strCommande = "MAJTRABAR " + No_Ent.ToString() + " ";
            if (Force)
            {
                strCommande += "ON ";
            }
            else
            {
                strCommande += "OFF ";
            }
            return strCommande;
        }
    }
}
