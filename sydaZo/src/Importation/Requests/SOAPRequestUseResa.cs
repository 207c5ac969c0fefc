using System.Data;

using RepGestionSQL;
using TemplateObjet;
using JaldaNex;
using RepCommon;
using RepGestionBase;

using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests {
	/// <summary>
	/// Requête d'utilisation de réservation
	/// </summary>
	public class SOAPRequestUseResa : SOAPRequestWithinCde {
		// Constructeur par défaut
		public SOAPRequestUseResa() {
		}

		/// <summary>
		/// Nom humain de la requête (souvent en Français)
		/// </summary>
		public override string HumanName() {
			// The name is passed through the translation pack, so the French text serves as the
			// lookup key.
			return LoadResources.LoadPack.Translate("Réservation");
		}

		/// <summary>
		/// Numéro de magasin
		/// </summary>
		public string NoMagasin = "";
		/// <summary>
		/// Validité réservation
		/// </summary>
		public int Validity = 2;

		/// <summary>
		/// Traitement simple sur la requête
		/// </summary>
		/// <param name="CurrentCde">Commande courante</param>
		/// <param name="Context">Contexte d'exécution</param>
		/// <param name="SqlConnection">Connection Sql à utiliser</param>
		public override void ProcessWithinCde(GestionCdes.CommandeClient CurrentCde, ContexteMetier Context, IDbConnection SqlConnection) {
			// The final argument is always true for reservations made by this request.
			CurrentCde.ConvertToReservation(Context, this.NoMagasin, this.Validity, true);
		}
	}
}
