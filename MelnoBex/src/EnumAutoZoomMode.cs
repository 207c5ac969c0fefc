namespace MelnoBex
{
    /// <summary>
    /// Mode de zoom automatique
    /// </summary>
    public enum EnumAutoZoomMode
    {
        /// <summary>
        /// FitAll fits the whole content; FitWidth fits only the width.
        /// </summary>
        FitAll = 0,
        FitWidth = 1
    }
}
