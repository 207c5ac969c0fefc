using LienSGBDM;
using ManagedReports.Elements;
using Parametre;
using TemplateObjet;

namespace ManagedReports
{
	/// <summary>
	/// Analyse du poste client : elle lit la base par la liste de connexions du client, avec les
	/// paramètres de l'utilisateur connecté,.
	/// </summary>
	public class FEManagedReport : ManagedReport
	{
		public FEManagedReport()
			: base(SGBDM.ListeConnexions, CurrentUser.Params)
		{
		}

		/// <summary>
		/// Avec une collection déjà chargée, l'analyse la reprend ; sans collection, les droits et
		/// les éléments sont chargés par LoadingTraitment.
		/// </summary>
		public FEManagedReport(ProgressTraitment LoadingTraitment, EMElementsCollection Collection)
			: base(SGBDM.ListeConnexions, CurrentUser.Params, Collection)
		{
			if (Collection == null)
			{
				LoadRights(LoadingTraitment);
				LoadElements(LoadingTraitment);
			}
		}
	}
}
