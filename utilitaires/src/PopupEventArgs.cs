using System;
using System.ComponentModel;

namespace utilitaires
{
    /// <summary>
    /// Data of the event raised when a popup has closed (PopupClosedEventHandler).
    /// </summary>
    public class PopupClosedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of the event raised before a popup closes; setting Cancel keeps it open
    /// (PopupCancelEventHandler).
    /// </summary>
    public class PopupCancelEventArgs : CancelEventArgs
    {
    }
}
