namespace Port
{
    /// <summary>
    /// Paramètres de la vente passés aux impressions de caisse (ticket, bande de caisse, bons,
    /// fond de caisse...). TOptionPort ne fait que les transmettre au traitement d'impression ;
    /// leurs membres viennent avec les parties qui les lisent et les remplissent (066, 072, 093).
    /// </summary>
    public class OptionVente
    {
    }
}
