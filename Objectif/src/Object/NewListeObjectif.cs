using System;

namespace Objectif.Object
{
	/// <summary>
	/// La liste des jours du mois de SaisieObjectifs : une ligne par date, remplie par
	/// SaisieObjectifs.LigneManage (AppelLigneParLigne).
	/// </summary>
	public class NewListeObjectif : Listes.BrowseMem<DateTime>
	{
	}
}
