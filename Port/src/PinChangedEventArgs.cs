using System;

namespace Port
{
    /// <summary>
    /// Arguments de l'événement de changement d'une ligne de contrôle du port.
    /// </summary>
    public class PinChangedEventArgs : EventArgs
    {
    }
}
