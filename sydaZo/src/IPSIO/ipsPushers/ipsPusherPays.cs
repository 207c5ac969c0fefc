/*
 * Defines the pusher for country rows. It adds no query logic of its own; it only sets the
 * constructor arguments and the list of columns to send.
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
    internal class ipsPusherPays : ipsPusher
    {
        /// <summary>
        /// The base class receives "pays" both as the name of the pushed item and as the source
        /// table, aliased "t" so the column maps match.
        /// </summary>
        public ipsPusherPays()
            : base("pays", "pays", "t", 100, LoadPack.PseudoTranslate("Pays"))
        {
            // Columns pushed for each country row, all read from the country table aliased "t".
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("t.no_pays"),
                ipsPusherMap.Create("t.pays"),
                ipsPusherMap.Create("t.Province"),
                ipsPusherMap.Create("t.CodeISO"),
            };
        }
    }
}
