using System;

using LoadResources;

namespace ManagedReports
{
	/// <summary>
	/// Exception levée lors du calcul d'un rapport contenant plusieurs Monnaies de référence, sans monnaie d'analyse spécifiée.
	/// </summary>
	public class MultiMoneyReportException:Exception
	{
        /// <summary>
        /// Construction de l'exception
        /// </summary>
		public MultiMoneyReportException()
			: base(LoadPack.Translate("L'édition ne peut pas mélanger plusieurs monnaies : vous devez choisir une monnaie d'analyse !"))
        {
		}
	}
}
