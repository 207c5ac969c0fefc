namespace Port.Params
{
    /// <summary>
    /// Paramètres de l'édition d'une saisie par codes à barres, transmis par
    /// TOptionPort.PrintSaisieBarre au traitement d'impression ; leurs membres viennent avec les
    /// parties qui les lisent et les remplissent (056, 066).
    /// </summary>
    public class OptionSaisieBarre
    {
    }
}
