/*
 * Supplies the inventory variant of the bar update: a translated file type label and the command
 * text sent for an entry.
 */
using GestionBase;
using DesignProgress;
using RepGestionBase.Replication;
using LoadResources;

namespace SaisieCodeBarres.MajBar
{
    public class MAJInventaire : MiseAJourBar
    {
        protected override string TypeFichier { get { return LoadPack.Translate("d'inventaire"); } }

        protected override string ReturnCommande(Traitment Source, string No_Ent, bool Force)
        {
            // For example, No_Ent "12" with Force gives "MAJINVBAR 12 ON ", which keeps a trailing
            // space.
            string strCommande = "MAJINVBAR " + No_Ent.ToString() + " ";
            if (Force)
                strCommande = strCommande + "ON ";
            else
                strCommande = strCommande + "OFF ";

            return strCommande;
        }
    }
}
