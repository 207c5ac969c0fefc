/*
 * Cancels the order and then, if the remaining balance is negative, records a settlement of that
 * negative amount. Annulation must run first because ResteAPayer is read after it. Example: a
 * balance of -40 after cancellation adds a settlement of -40.
 */
using System.Xml.Serialization;
using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests
{
    public class SOAPRequestCancelCde : SOAPRequestWithinCde
    {
        public override string HumanName()
        {
            return LoadResources.LoadPack.Translate("Annulation d'une commande");
        }

        public override void ProcessWithinCde(CommandeClient CurrentCde, RepGestionBase.ContexteMetier Context, System.Data.IDbConnection SqlConnection)
        {
            CurrentCde.Annulation(Context.ProgressTraitment, SqlConnection, Context.UserParam);

            decimal cafAnnul = CurrentCde.ResteAPayer;
            if (cafAnnul < 0)
            {
                CurrentCde.AddReglement(Context.ProgressTraitment, SqlConnection, Context.UserParam, "32768", cafAnnul, "rmb");
            }
        }
    }
}
