/*
 * Pairs a control with an index; the parameterless constructor leaves Control null and Index 0.
 */
using System;

namespace Listes
{
    internal class DataDragDrop
    {
        public System.Windows.Forms.Control Control;
        public int Index;

        public DataDragDrop()
        {
        }
        public DataDragDrop(System.Windows.Forms.Control Control, int Index)
        {
            this.Control = Control;
            this.Index = Index;
        }
    }
}
