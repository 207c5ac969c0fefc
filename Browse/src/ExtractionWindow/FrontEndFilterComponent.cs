using RepGestionSQL;

using Filters;
using LienSGBDM;
using Parametre;

namespace ExtractionWindow
{
	/// <summary>
	/// Composant de filtres du poste client : il lit les catégories par la liste de connexions du
	/// client et contrôle leur cache par le réplicateur, avec les paramètres de l'utilisateur courant.
	/// </summary>
	public class FrontEndFilterComponent : FilterComponent
	{
		/// <summary>
		/// Filtres de données forcés de la session : ceux du profil connecté (profil.datafilters),
		/// lus à la connexion (050 formRensaren.ProfilReading) ; vides hors connexion. Les fenêtres
		/// les passent en XML aux composants de filtres de leurs calculs (UserFilterComponent).
		/// </summary>
		public static Filters.Extractor.Filters CurrentSessionFF = new Filters.Extractor.Filters();

		public FrontEndFilterComponent()
		{
			UserParams = CurrentUser.Params;
		}

		/// <summary>
		/// Forme des concepteurs : le composant est ajouté au conteneur de la fenêtre.
		/// </summary>
		public FrontEndFilterComponent(System.ComponentModel.IContainer container) : base(container)
		{
			UserParams = CurrentUser.Params;
		}

		public override ISqlConnectionsPool GetLieur()
		{
			return SGBDM.ListeConnexions;
		}

		public override RepClient.RepStream GetRepLink()
		{
			return SGBDM.Replicateur;
		}
	}
}
