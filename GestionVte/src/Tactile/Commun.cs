/*
 * Shared static sizes that any caller can read or change at runtime.
 */
namespace GestionVte.Tactile
{
    public class Commun
    {
        public Commun()
        {
        }

        #region Public
        public static int Taille = 36;

        public static int MaxImage = 96;
        #endregion Public
    }
}
