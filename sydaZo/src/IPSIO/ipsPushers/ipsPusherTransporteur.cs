/*
 * Defines the pusher for carrier rows read from si_transporteur. It sets only the constructor
 * arguments and the column maps, with no query overrides.
 */
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using InfosReaders;
using LoadResources;
using sydaZo.GestionCdes;
using System.Web;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using System.IO;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherTransporteur : ipsPusher
    {
        public ipsPusherTransporteur()
            : base("transporteur", "si_transporteur", "t", 100, LoadPack.PseudoTranslate("Transporteurs"))
        {
            // no_transporteur is sent from t.no_si_si_transporteur. quarantaine is 1 when the row
            // is quarantined or belongs to another site than {1}, so a row with quarantaine 0 and
            // no_si_site 3, pushed to site 5, is sent as quarantined.
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_transporteur", new string[]{"t.no_si_transporteur"}),
                ipsPusherMap.Create("t.nom"),
				ipsPusherMap.Create("t.description"),
                ipsPusherMap.Create("quarantaine", new string[]{"CASE WHEN (t.quarantaine = 1 OR t.no_si_site <> {1}) THEN 1 ELSE 0 END"}),
            };
        }
    }
}
