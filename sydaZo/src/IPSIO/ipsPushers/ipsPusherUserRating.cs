/*
 * Pushes customer ratings from si_userrating, renaming some columns, and limits rows to one site
 * and to members whose mail is not empty.
 */
using System.Text;
using NetworkLayer;



namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherUserRating:ipsPusher
    {
        public ipsPusherUserRating()
            : base("userrating", "si_userrating", "t", 100, LoadResources.LoadPack.PseudoTranslate("Avis et commentaires clients"))
        {
            // Source columns go out under other names: no_si_userrating becomes no_userrating,
            // no_membre becomes no_client and published becomes shown.
            _Maps = new ipsPusherMap[] { ipsPusherMap.Create("no_userrating", "t.no_si_userrating"), ipsPusherMap.Create("t.no_modele") , ipsPusherMap.Create("no_client","t.no_membre"), ipsPusherMap.Create("t.date_rating"), ipsPusherMap.Create("t.rate"), ipsPusherMap.Create("t.libelle"), ipsPusherMap.Create("t.avis"), ipsPusherMap.Create("shown","t.published") };

        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            // Joins membre as m so the WHERE clause can test the member's mail.
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = t.no_membre) ");
        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            
            // A true result means the base already wrote a condition, so AND must come before this
            // one.
            if (base.ComputeAdditionalGetDataWhere(StringToComplete,Config))
            {

                StringToComplete.Append(" AND ");
            }
            
            StringToComplete.Append("t.no_si_site = '{1}'");                        
            // Rows with no matching member are dropped too, because a NULL mail fails the <> ''
            // test.
            StringToComplete.Append(" AND m.mail <> ''");
            return true;

        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            // Does not call the base, so only rows with quarantaine = 0 match.
            StringToComplete.Append("(t.quarantaine = 0)");
        }
        
        
    }
}
