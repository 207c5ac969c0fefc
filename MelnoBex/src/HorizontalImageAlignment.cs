namespace MelnoBex
{
    /// <summary>
    /// Alignement horizontal de l'image
    /// </summary>
    public enum HorizontalImageAlignment
    {
        /// <summary>
        /// Right uses 4096 instead of 1; the value is kept as given.
        /// </summary>
        Left = 0,
        Right = 4096
    }
}
