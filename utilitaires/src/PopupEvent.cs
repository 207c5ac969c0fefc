/*
 * Declares the callback types for popup closed and cancel events.
 */
using System;
using System.Windows.Forms;

namespace utilitaires
{
    public delegate void PopupClosedEventHandler(Object sender, PopupClosedEventArgs e);
    public delegate void PopupCancelEventHandler(Object sender, PopupCancelEventArgs e);
}
