namespace FicheStock
{
	/// <summary>
	/// Styles de case de la liste des modèles de FSMere (BListViewModule.Apparence) : les index
	/// des styles que son designer ajoute à StyleCase, dans leur ordre, après les deux styles que
	/// ListeAvecBouton y installe.
	/// </summary>
	internal static class BListViewItemApparenceData
	{
		internal enum Apparences
		{
			StyleNormal = Listes.Apparence.PremierAjoute,
			StyleSlot,
			StyleService,
			StyleRouge,
			StyleVert,
			StyleJaune,
			StyleBleu,
			StyleVide
		}
	}
}
