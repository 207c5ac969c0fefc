/*
 * Lists the kinds of carrier, from standard or express delivery to pickup, relay points, stations
 * and downloads, each with a French label.
 */
using System.ComponentModel;

namespace sydaZo.Parametrage
{
    public enum TypeTransporteur
    {
        /// <summary>
        /// Transporteur is 0, so it is the kind used when none has been set.
        /// </summary>
        [Description("Livraison traditionnelle")]
        Transporteur=0,
        [Description("Livraison express")]
        TransporteurExpress=1,
        [Description("Retrait marchandise")]
        Retrait=2,
        [Description("Retrait en points relai")]
        Relai=3,
        [Description("Livraison en gare, aéroport...")]
        Gare=4,
        [Description("Livraison digitale (téléchargement)")]
        Digitale=5,
        [Description("Autre type de transporteur")]
        Autre=6
    }
}
