using System;

namespace Port
{
    /// <summary>
    /// Paramètres de l'impression d'un chèque, transmis par TOptionPort.PrintCheque au traitement
    /// d'impression ; leurs membres viennent avec la partie qui les lit (066).
    /// </summary>
    public class OptionCheque
    {
        public DateTime Date;
        public decimal Montant;
        public string OrdreCheque = "";
        public string Ville = "";
    }
}
