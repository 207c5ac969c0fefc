/*
 * Enumerations shared by the web UI controls: how content is opened, button roles, text alignment
 * and casing, widths, group box kinds, column formats, inline placement, font weight, graph kinds
 * and CSS measure units.
 */
using System;
using System.ComponentModel;

namespace web_ui
{
    public enum WOpenMethod
    {
        NewWorkspace = 0,
        CurrentWorkspace = 1,
        Windowed = 2,
        ModalWindowed = 3,
        ToolBox = 4
    }

    public enum WButtonType
    {
        Submit = 0,
        Login = 1,
        Cancel = 2
    }

    public enum WTextAlign
    {
        Left,
        Right,
        Center,
        Justify,
        Inherit
    }

    public enum HeadLinkType
    {
        JS = 0x0000,
        CSS = 0x0001
    }

    /// <summary>
    /// Values are counts of em. WDateTimePicker writes (int)WWidth.Small as width:6em for its date
    /// box and Tiny as 3em for its time box.
    /// </summary>
    public enum WWidth
    {
        Tiny = 3,
        Small = 6,
        Medium = 9,
        Large = 18
    }

    public enum WTextBoxType
    {
        Normal,
        UserName,
        Password,
        Multiline
    }

    public enum WGroupBoxTypes
    {
        Normal = 0,
        Retractable = 1,
        Gadget = 2
    }

    public enum WCases
    {
        Normal,
        UpperCase,
        LowerCase,
        UCWords
    }

    public enum WColumnCasing
    {
        Lower,
        Normal,
        Upper,
        Style,
        StylePrenom,
        Numeric,
        Entier,
        Monetaire,
        Pourcentage,
        Boolean,
        SelonType,
        Numeric0,
        Entier0,
        Duree,
        StringOrdre,
    }

    /// <summary>
    /// Each value is a separate bit, so PermitLeft | PermitRight gives 3, and None (0) means that
    /// neither side is allowed.
    /// </summary>
    [Flags]
    public enum WInlineModes
    {
        None = 0x0000,
        PermitLeft = 0x0001,
        PermitRight = 0x0002
    }

    public enum FontWeight
    {
        Normal,
        Bold,
        Bolder,
        Lighter
    }

    public enum WGraphType
    {
        //Nom de la classe de rendu du grpah de jqPlot
        [Description("BarRenderer")]
        Histogramme = 0,
        [Description("LineRenderer")]
        Ligne = 1,
    }
}

namespace web_ui.Base
{
    /// <summary>
    /// This enumeration is declared in web_ui.Base, unlike the others above, so callers need that
    /// namespace.
    /// </summary>
    public enum WMeasureUnit
    {
        px = 0,
        em = 1,
        ex = 2,
        pt = 3,
        pourcent = 4,
        nonused = 5,
    }
}
