/*
 * Lists the text placement modes for a display: right, left, centred, or scrolling left or right.
 */
using System.Xml.Serialization;
using LienSGBDM;
using RepCommon;


namespace ImpressionDirect.Afficheur
{
    public enum TAffichage
    {
        Droit = 0,
        Gauche = 1,
        Centrer = 2,
        DefilementGauche = 3,
        DefilementDroit = 4
    };

}
