/*
 * Declares the choices offered for label layout: horizontal and vertical alignment, gradient
 * direction and currency-symbol mode. Each member carries a French Description attribute.
 */
namespace VReport.Etiquette
{
    public enum EtiquetteAlignment
    {
        [System.ComponentModel.Description("Proche")]
        Near = 0,
        [System.ComponentModel.Description("Centré")]
        Center =1,
        [System.ComponentModel.Description("Eloigné")]
        Far=2
    }
    public enum EtiquetteLineAlignment
    {
        [System.ComponentModel.Description("Proche")]
        Near = 0,
        [System.ComponentModel.Description("Centré")]
        Center = 1,
        [System.ComponentModel.Description("Eloigné")]
        Far = 2
    }
    /// <summary>
    /// The values are set explicitly and out of declaration order: Horizontal is 0, Vertical 1,
    /// ForwardDiagonal 2, BackwardDiagonal 3.
    /// </summary>
    public enum EtiquetteDegradMode
    {
        [System.ComponentModel.Description("Biais à gauche")]
        BackwardDiagonal = 3,
        [System.ComponentModel.Description("Biais à droite")]
        ForwardDiagonal = 2,
        [System.ComponentModel.Description("Horizontal")]
        Horizontal = 0,
        [System.ComponentModel.Description("Vertical")]
        Vertical = 1,
    }

    /// <summary>
    /// The members have implicit values, so None is 0, Principal 1 and Secondaire 2; reordering
    /// them changes their numbers.
    /// </summary>
    public enum EtiquetteMoneyMode
    {
        [System.ComponentModel.Description("Pas de symbole")]
        None,

        [System.ComponentModel.Description("Symb. Monnaie principale")]
        Principal,

        [System.ComponentModel.Description("Symb. Monnaie secondaire")]
        Secondaire
    }
}
