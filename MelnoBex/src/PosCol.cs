/*
 * Value type holding a column's display order, width and state image index; being a struct, each
 * copy changes independently.
 */
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using utilitaires;

namespace MelnoBex
{
    #region Struct
    //***************************************
    // structure Mise en place Column GRID
    //***************************************
    public struct PosCol
    {
        public int Order;
        public int Width;
        public int StateImageIndex;
    }
    #endregion

}
