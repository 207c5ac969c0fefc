using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Values are implicit from 0; adding members anywhere but the end shifts stored formats.
    /// </summary>
    public enum TypeJourSemaine
    {
        /// <summary>
        /// Nom du jour entier
        /// </summary>
        [Description("Nom du jour entier")]
        Long,
        /// <summary>
        /// Nom du jour abrégé
        /// </summary>
        [Description("Nom du jour abrégé")]
        Court,
        /// <summary>
        /// UltraCourt keeps only the first letter, so different days can show the same letter.
        /// </summary>
        [Description("Première lettre du nom")]
        UltraCourt
    }
}
