/*
 * Pushes the niveau3 table, aliased t, sending only its number and label through two column maps.
 */
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherNiveau3 : ipsPusher
    {
        public ipsPusherNiveau3()
            : base("niveau3", "niveau3", "t", 100, LoadPack.PseudoTranslate("Niveaux 3 de déclinaison"))
        {
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("t.no_niveau3"),
                ipsPusherMap.Create("t.libelle")
            };
        }
    }
}
