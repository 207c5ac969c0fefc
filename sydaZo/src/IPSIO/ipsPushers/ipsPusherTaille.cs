/*
 * Pushes product size labels from libtaille, sending each row's number, order, label and size grid
 * number, with no joins, filters or DeleteDetector condition of its own.
 */
using System.Runtime.CompilerServices;
using InfosReaders;
using LoadResources;
using sydaZo.IPSIO;
using sydaZo.IPSIO.ipsPushers;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherTaille : ipsPusher
    {
        public ipsPusherTaille() : base("libtaille", "libtaille", "t", 100, LoadResources.LoadPack.PseudoTranslate("Tailles de produit"))
        {
            this._Maps = new ipsPusher.ipsPusherMap[]
		{
			ipsPusher.ipsPusherMap.Create("t.no_libtaille"),
			ipsPusher.ipsPusherMap.Create("t.ordre"),
			ipsPusher.ipsPusherMap.Create("t.libelle"),
			ipsPusher.ipsPusherMap.Create("t.no_grille_taille")
		};
        }
    }
}
