#region Espace de nom

using System.Windows.Forms;

using logger;

#endregion Espace de nom

namespace ObnoTor
{
    /// <summary>
    /// Déclaration du type de délégation utilisé pour les événements de type un type Form en paramètre
    /// </summary>
    public delegate void WindowsManagerStdEventHandler(Form Window, out bool bCancel);

    /// <summary>
    /// Saved window position, size and state.
    /// </summary>
    internal struct SauvPos
    {
        #region Variables locales

        public int Left;
        public int Top;
        public int Width;
        public int Height;
        public int WindowState;
        #endregion Variables locales
    }
}
