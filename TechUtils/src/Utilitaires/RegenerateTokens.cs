/*
 * Forces tokens to be regenerated by deleting every row from rep_wanted_token and then rep_token.
 * Only the master service may use it: the launch hook refuses otherwise and shows no form. The
 * service must not be online while the rows are deleted.
 */
using System;
using System.Windows.Forms;
using RepGestionSQL;
using NetworkLayer.Utilitaires;

namespace TechUtils.Utilitaires
{
    public class RegenerateTokens : IUtilitaires
    {
        public override string ToString()
        {
            return "Regénération des jetons";
        }

        public override Form OnUserInterfaceLaunch()
        {
            if (!Configuration.IsMasterRep) throw new Exception("Cet utilitaire ne concerne que le service TLR. Vous semblez souhaiter l'utiliser sur un service secondaire ?!");
            // Returning null means no settings form is shown before Run.
            return null;
        }

        public override void Run(TemplateObjet.ProgressTraitment Traitment)
        {
            try
            {
                AssureRepIsNotOnline(Traitment);
                SqlConnexion(false);

                Log("Destruction des jetons actuels pour regénération...", LogType.Step);

                //On détruit tout !
                var Cmd = CreateQuery("DELETE FROM rep_wanted_token");
                Cmd.ExecuteNonQuery();
                Cmd = CreateQuery("DELETE FROM rep_token");
                Cmd.ExecuteNonQuery();
            }
            finally
            {
                // If a delete throws, the connection is still released, but the exception
                // propagates and the completion message is not logged.
                SqlDeconnexion();
            }

            Log("Regénération terminée !", LogType.Titre);
        }
    }
}
