/*
 * Direction a sensor counts; the attributes hold its French display labels.
 */
using System.ComponentModel;

namespace melnoZo
{
    public enum TSens
    {
        [Description("Entrées et sorties")]
		Bidirectionnel,
        [Description("Entrées")]
        Enter,
        [Description("Sorties")]
        Sortie,
    }
}
