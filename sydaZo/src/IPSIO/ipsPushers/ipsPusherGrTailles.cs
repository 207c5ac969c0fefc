
/*
 * Pushes rows of grille_taille, alias t, sending each size grid's number and label.
 */
namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherGrTailles : ipsPusher
	{
        public ipsPusherGrTailles()
            : base("grille_taille", "grille_taille", "t", 100, LoadResources.LoadPack.PseudoTranslate("Grilles de tailles", new object[] { }))
        {
            this._Maps = new ipsPusherMap[] {
            ipsPusherMap.Create("t.no_grille_taille"),
            ipsPusherMap.Create("t.libelle")
        };
        }
    }
}
