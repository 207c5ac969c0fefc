/*
 * Abstract base for the editors a list shows over a cell: subclasses supply font, colour, value
 * (Donnee), selection and placement inside a cell, while the base starts hidden and
 * double-buffered and holds the Ligne and Colonne being edited. ControleValidating merges
 * OnValidating with EvValidating subscribers, and EnsureVisibleColumn asks the owning list to
 * scroll its selected column into view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Listes
{
    public abstract class ControlSaisie : UserControl 
    {
        internal ControlSaisies _ListParent;
        public int Ligne;
        public int Colonne;
        private int _TailleMin = 0;
        public abstract Font Font {get;set;}
        public abstract Color BackColor { get;set;}
        public abstract Object Donnee { get;set;}
        public abstract int SelectionStart { get;set;}
        public abstract int SelectionLength { get;set;}
        public abstract int TextLength {get;}

        private EventHandler<CancelEventArgs> _ValidatingHandler;
        public event EventHandler<CancelEventArgs> EvValidating
        {
            add { _ValidatingHandler += value; }
            remove { _ValidatingHandler -= value; }
        }

        public int TailleMin { get { return _TailleMin; } set { _TailleMin = value; } }

        public abstract void SelectAll();
        public abstract Rectangle DefBounds(Rectangle rectangle);
        /// <summary>
        /// The default text is Donnee.ToString(), so a subclass whose Donnee can be null must
        /// override it.
        /// </summary>
        public virtual string Text
        {
            get { return Donnee.ToString(); }
        }

        public bool Focused { get { return ContainsFocus; } }

		public ControlSaisie() : base() 
		{
            Visible = false;
            DoubleBuffered = true;
		}

        public void EnsureVisibleColumn()
        {
            if ((_ListParent != null) && (_ListParent._Parent != null))
            {
				_ListParent._Parent.EnsureVisibleColumn(_ListParent._Parent._ColSelect);
            }
        }
        public virtual bool OnValidating()
        {
            return true;
        }
        /// <summary>
        /// With subscribers, Cancel starts as the opposite of OnValidating and each subscriber may
        /// change it, so they have the last word; without subscribers the OnValidating result is
        /// returned as is.
        /// </summary>
        internal bool ControleValidating()
        {
            if (_ValidatingHandler != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                e.Cancel = !OnValidating();
                _ValidatingHandler(this, e);
                return !e.Cancel;
            }
            return OnValidating();
        }
        
        public virtual void SelectEdit(BColumnHeader Column, int Ligne)
        {
        }
    }
}
