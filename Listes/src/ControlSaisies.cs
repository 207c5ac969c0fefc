using System;
using System.Collections;
using System.Windows.Forms;

namespace Listes
{
    /// <summary>
	/// Collection of ControlSaisie items.
	/// </summary>
	public class ControlSaisies : CollectionBase
	{
        /// <summary>
        /// Owning list; Add hosts each control in its bPanel and copies its context menu, so it
        /// must be set before the first Add.
        /// </summary>
        internal BListView _Parent;

        /// <summary>
        /// Retourne vrai si au moins un controlsaisie est visible
        /// </summary>
        public bool Visible
        {
            get
            {
                // Stops at the first visible control; an empty collection reports false.
                foreach (ControlSaisie Ctl in this)
                    if (Ctl.Visible == true) return true;
                return false;
            }
        }

        /// <summary>
        /// Met à false tous les @ControlSaisie contenu
        /// </summary>
        public void SetVisibleFalse()
        {
            foreach (ControlSaisie Ctl in this)
                Ctl.Visible = false;
        }

        #region Constructeur

        /// <summary>
        /// Initializes a new instance of ControlSaisies.
        /// </summary>
        public ControlSaisies(BListView Parent)
        {
            _Parent = Parent;
        }
        #endregion

        /// <summary>
        /// Indexer to get or set items within this collection.
        /// </summary>
        public ControlSaisie this[int index]
		{
            // Throws for an index outside 0..Count-1 as ArrayList does; the cast cannot fail
            // because OnValidate lets in only ControlSaisie.
            get { return ((ControlSaisie)(this.List[index]));}
			// Goes through OnSet and OnValidate only: the new control is not added to the panel,
			// not hidden and gets no context menu, unlike Add.
			set { this.List[index] = value; }
        } 
		
		/// <summary>
        /// Add a ControlSaisie with the specified values
		/// to the end of the collection. 
		/// </summary>
        /// <param name="value">ControlSaisie to be added.</param>
        /// <returns>The index at which the new element was inserted.</returns>
        public int Add(ControlSaisie value)
        {
            int nRet = 0;
            // List.Add runs OnValidate and OnInsert before storing, so a null or wrong type throws
            // here before the control is touched.
            nRet = List.Add(value);
            // Starts hidden so the editor only appears when shown on purpose; Visible then stays
            // false until a caller sets it.
            value.Visible = false;

            _Parent.bPanel.Controls.Add(value);
            // Brought to the front so the editor draws over the list content already in the panel.
            value.BringToFront();
            value.ContextMenu = _Parent.ContextMenu;
            // Child controls do not take the parent's ContextMenu, so each one is set by walking
            // the whole tree.
            _ContextMenu(value);

            return nRet;
        }

        /// <summary>
        /// Recursive: depth follows the nesting of the hosted control.
        /// </summary>
        void _ContextMenu(Control Control)
        {
            foreach(Control Child in Control.Controls)
            {
                Child.ContextMenu = _Parent.ContextMenu;
                _ContextMenu(Child);
            }
        }
 
		/// <summary>
        /// Add a series of ControlSaisie 
		/// values to the end of the collection.
		/// </summary>
        /// <param name="value">Array of ControlSaisie.</param>
        public void Add(ControlSaisie[] value)
        {
            // Each item goes through the single Add, so it is hidden, hosted in the panel and
            // given the context menu.
            foreach (ControlSaisie Child in value)
                Add(Child);
        }
 
		/// <summary>
        /// Return the zero-based index of the first occurrence of a
        /// ControlSaisie 
		/// in the collection.
		/// </summary>
		/// <param name="value">ControlSaisie to find.</param>
		/// <returns>The zero-based index of the first occurrence of a </returns>
		/// <remarks>If the value is not found in the collection,
		/// the return value is -1.</remarks>
		public int IndexOf(ControlSaisie value)
        {
            return List.IndexOf(value);
        }
 
		/// <summary>
        /// Inserts a ControlSaisie
		/// into the collection at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index.</param>
        /// <param name="value">The ControlSaisie to insert.</param>
        public void Insert(int index, ControlSaisie value)
        {
            value.Visible = false;
            // Hosts the control in the list itself, not in bPanel as Add does.
            _Parent.Controls.Add(value);
            value.BringToFront();
            // Controls.Add runs first, so a null or wrong value that makes List.Insert throw may
            // already have left a change on the parent.
            List.Insert(index, value);
        }
 
		/// <summary>
		/// Remove a ControlSaisie from the collection.
        /// </summary>
        /// <param name="value">The ControlSaisie to remove.</param>
		public void Remove(ControlSaisie value)
		{
            // Removes from the list's own Controls, which matches Insert; a control placed by Add
            // stays in bPanel.
            _Parent.Controls.Remove(value);
			List.Remove(value);
        }

		/// <summary>
        /// Retourne vrai si une ControlSaisie est déjà dans la collection
		/// </summary>
        /// <param name="value">Le ControlSaisie a rechercher</param>
        /// <returns></returns>
        public bool Contains(ControlSaisie value)
        {
            return List.Contains(value);
        }
 
		/// <summary>
		/// Perform additional custom processes when validating a value.
		/// </summary>
		/// <param name="value">The object to validate.</param>
		/// <exception cref="ArgumentException">
		/// value is not a ControlSaisie
		/// </exception>
		protected override void OnInsert(int index, Object value)
		{
			// Links the control back to this collection before it is stored, so it can reach its
			// container.
			if (! (value is ControlSaisie)) throw new ArgumentException("value must be of type ControlSaisie.", "value");
            (value as ControlSaisie)._ListParent = this;
		}
		
		/// <summary>
		/// Perform additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        /// <exception cref="ArgumentException">
        /// value is not a ControlSaisie
        /// </exception>
        protected override void OnRemove(int index, Object value)
        {
            if (!(value is ControlSaisie)) throw new ArgumentException("value must be of type ControlSaisie.", "value");
        }

        /// <summary>
        /// Perform additional custom processes when validating a value.
		/// </summary>
		/// <param name="oldValue">The object to replace.</param>
        /// <param name="newValue">The object to validate.</param>
        /// <exception cref="ArgumentException">
        /// value is not a ControlSaisie
        /// </exception>
        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (!(newValue is ControlSaisie)) throw new ArgumentException("newValue must be of type ControlSaisie.", "newValue");
        }

        /// <summary>
		/// Perform additional custom processes when validating a value.
        /// </summary>
        /// <param name="value">The object to validate.</param>
        /// <exception cref="ArgumentException">
        /// value is not a ControlSaisie
        /// </exception>
        protected override void OnValidate(Object value)
		{
            if (!(value is ControlSaisie)) throw new ArgumentException("value must be of type ControlSaisie.");
		}
	}
}
