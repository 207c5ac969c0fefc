/*
 * Adds a bon settlement identified by IdBon to the current order during import.
 */
using System.Data;
using TemplateObjet;
using RepGestionBase;
using LoadResources;
using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests
{
    public class SOAPRequestUseBon : SOAPRequestWithinCde
    {
        /// <summary>
        /// The empty default is checked by _AssureIsANo before any settlement is added.
        /// </summary>
        public string IdBon = "";

        public override string HumanName()
        {
            return LoadPack.Translate("Utilisation d'un bon");
        }

        public override void ProcessWithinCde(CommandeClient CurrentCde, ContexteMetier Context, System.Data.IDbConnection SqlConnection)
        {
            _AssureIsANo("IdBon", IdBon);

            CurrentCde.AddReglementBon(Context.ProgressTraitment, SqlConnection, Context.UserParam, IdBon);
        }
    }
}
