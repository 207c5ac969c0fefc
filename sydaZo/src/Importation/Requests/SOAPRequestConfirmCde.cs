/*
 * Handles a request run within an order: it confirms the order, then force-assigns it to the
 * preparer profile set on the order's web site.
 */
namespace sydaZo.Importation.Requests
{
	using System.Data;
	using System.Data.SqlClient;

	using RepGestionBase;
	using RepGestionBase.Utilitaire.TacheCron;

	using TemplateObjet;

	using RepGestionSQL;
	using InfosReaders;

	using sydaZo.GestionCdes;

	using LoadResources;

	public class SOAPRequestConfirmCde : SOAPRequestWithinCde
	{
		public override string HumanName()
		{
			return LoadResources.LoadPack.Translate("Confirmation d'une commande");
		}

		public override void ProcessWithinCde(CommandeClient CurrentCde, ContexteMetier Context, IDbConnection SqlConnection)
		{
			CurrentCde.Confirme();
			// The profile is loaded through the request's own connection, wrapped together with
			// the context pool.
			CurrentCde.ForceAffecteCommande(InfosProfil.CreateFromNo(Context.ProgressTraitment, new SqlDirectConnection(Context.Pool, SqlConnection), CurrentCde.SiteInternet.No_Profil_Preparateur));
		}
	}
}
