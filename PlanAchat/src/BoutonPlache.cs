/*
 * An up/down button type used as the header toggle in BrowseRetract.
 */
namespace PlanAchat
{
    public class BoutonPlache : MelnoBex.BoutonUpDown
    {
        public BoutonPlache()
        {
        }
    }
}
