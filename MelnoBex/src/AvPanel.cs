using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Parametre;

using utilitaires;

namespace MelnoBex
{
    //===================================
    // Enumeration lié au CONTROLE AvPanel
    //===================================
    #region Enum AvPanel

    public enum VerHorAlignment
    {
        /// <summary>
        /// Vertical
        /// </summary>
        Verticale = 0,
        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal = 1
    }


    /// <summary>
    /// Type de décoration du panel
    /// </summary>
    public enum PanelExStyle
    {
        /// <summary>
        /// Panel normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Panel avec bordure légèrement en relief
        /// </summary>
        LightRaise = 1,
        /// <summary>
        /// Panel avec bordure couleur d'avertissement
        /// </summary>
        Warn = 2,
        /// <summary>
        /// Panel avec bordure légèrement enfoncée
        /// </summary>
        LightDown = 3,
        /// <summary>
        /// Panel avec bordure styles XP
        /// </summary>
        XP = 4
    }


    #endregion
}
