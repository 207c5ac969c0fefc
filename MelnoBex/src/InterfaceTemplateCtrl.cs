using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelnoBex
{
    /// <summary>
    /// Exposes a read-only index for each automatically saved control.
    /// </summary>
    public interface ISauveAuto
    {
        int Indice { get; }
    }

    /// <summary>
    /// Controls that report changes only once validated, rather than as they change.
    /// </summary>
    public interface INonHotModifiableCtrl
    {
        event System.EventHandler Validated;
    }

    /// <summary>
    /// Interface de récupération des controles d'un formulaire
    /// </summary>
    public interface InterfaceFrom
    {
        List<Control> ListSauveControl { get; }
    }

}
