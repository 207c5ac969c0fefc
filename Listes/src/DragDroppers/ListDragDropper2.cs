/*
 * Handles drag-and-drop between two BListView lists, or within a single one. Assigning ListFrom or
 * ListTo first unhooks the handlers from both current lists, then stores the new list and hooks
 * both again. DragEnter and DragDrop accept only a ListDragObject whose first item belongs to
 * ListFrom. DragOver records the mouse point and moves ListFrom's drop marker to its pre-selected
 * item, and each repaint draws the drag thumbnail at that point. When a drop passes ConfirmDrop,
 * the marker and the thumbnail are cleared, and ListDragDropDone receives the dropped items and
 * the target's pre-selected item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Listes.DragDroppers
{
    public class ListDragDropper2 : Component
    {
        #region Propriétés publiques

        /// <summary>
        /// Last drag position in screen coordinates, as given by DragEventArgs; painting converts
        /// it to the client coordinates of the list being painted.
        /// </summary>
        private Point _OldDrag = new Point();

        private BListView _listFrom;

        [Description("Liste d'où le drag&drop démarre")]
        [Category("Comportement")]
        [Browsable(true)]
        public BListView ListFrom
        {
            get { return _listFrom; }
            set
            {
                // Unhooking before the swap takes the handlers and the drag flag off the old list;
                // then both lists are hooked again. ListTo follows the same pattern.
                ClearListView();
                _listFrom = value;
                InitListView();
            }
        }

        private BListView _listTo;

        [Description("Liste où accepter le drag&drop")]
        [Category("Comportement")]
        [Browsable(true)]
        public BListView ListTo
        {
            get { return _listTo; }
            set
            {
                ClearListView();
                _listTo = value;
                InitListView();
            }
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Evenement qui gère le retour exécution standard du mode drag and drop
        /// </summary>
        [Description("Se déclenche après traitement d'un drag and drop réussi !")]
        [Category("Comportement")]
        [Browsable(true)]
        public event ListDragDropDoneEventHandler ListDragDropDone;

        public delegate void ListDragDropDoneEventHandler(ListDragDropper2 Source, ListDragDropDoneEventArgs Args);

        public class ListDragDropDoneEventArgs
        {
            public BListViewItem[] DroppedItems;
            public BListViewItem DroppedOnItem;
        }

        #endregion

        public ListDragDropper2()
        {
        }

        #region Initialisation/Nettoyage
        private void ClearListView()
        {
            if (_listFrom != null)
            {
                _listFrom._HandleDragAndDrop = false;

                _listFrom.DragDrop -= _parentList_DragDrop;
                _listFrom.ListViewPainted -= _parentList_ListViewPainted;
            }

            if (_listTo != null)
            {
                _listTo._HandleDragAndDrop = false;

                _listTo.DragDrop -= _parentList_DragDrop;
                _listTo.DragEnter -= _parentList_DragEnter;
                _listTo.DragLeave -= _parentList_DragLeave;
                _listTo.DragOver -= _parentList_DragOver;

                _listTo.ListViewPainted -= _parentList_ListViewPainted;
            }
        }

        private void InitListView()
        {
            if (_listFrom != null)
            {
                _listFrom._HandleDragAndDrop = true;

                _listFrom.DragDrop += _parentList_DragDrop;
                _listFrom.ListViewPainted += _parentList_ListViewPainted;
            }

            if (_listTo != null)
            {
                _listTo._HandleDragAndDrop = true;

                // When both properties name the same list, its DragDrop handler is already hooked
                // through ListFrom, and hooking it a second time would run each drop twice.
                if (_listTo != _listFrom)
                    _listTo.DragDrop += _parentList_DragDrop;
                _listTo.DragEnter += _parentList_DragEnter;
                _listTo.DragLeave += _parentList_DragLeave;
                _listTo.DragOver += _parentList_DragOver;

                _listTo.ListViewPainted += _parentList_ListViewPainted;
            }
        }
        #endregion


        #region gestion DragDrop

        /// <summary>
        /// Draws the thumbnail at the last drag point over whichever list repainted. When the
        /// repaint came from the other list, the target is also invalidated so its overlay keeps
        /// up.
        /// </summary>
        private void _parentList_ListViewPainted(object sender, PaintEventArgs e)
        {
            if (_Thumbnail != null)
            {
                e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                Point PosDrag = ((BListView)sender).PointToClient(_OldDrag);
                e.Graphics.DrawImage(_Thumbnail, PosDrag.X, PosDrag.Y);
            }
            // When _listTo is null, nothing is invalidated on a repaint of the source list.
            if (sender != _listTo && _listTo != null)
                _listTo.Invalidate();
        }

        /// <summary>
        /// Overridable method used to return whether the data associated with the current drag offset can be handled 
        /// by the target.
        /// </summary>
        /// <param name="e"></param>
        public virtual void IsDragDropDataHandled(DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            

            // Attempt to unpack the object from the DataObject.
            if (e.Data.GetDataPresent(typeof(ListDragObject)))
            {
                ListDragObject dragObject = e.Data.GetData(typeof(ListDragObject)) as ListDragObject;

                if (dragObject.FirstItem == null) return;
                // Verify that it is from the right source and is of the right type
                if (dragObject.FirstItem.Parent._ListParent != _listFrom) return;

                e.Effect = DragDropEffects.Move;
                _Thumbnail = dragObject.Thumbnail;
            }
        }

        /// <summary>
        /// Overridable method used to deal with a drop from the data object
        /// </summary>
        /// <param name="e"></param>
        public virtual BListViewItem[] ConfirmDrop(DragEventArgs e)
        {
            if (_listTo == null)
            {
                e.Effect = DragDropEffects.None;
                return null;
            }

            if (e.Data.GetDataPresent(typeof(ListDragObject)))
            {
                ListDragObject dragObject = e.Data.GetData(typeof(ListDragObject)) as ListDragObject;

                if (dragObject.FirstItem == null || dragObject.FirstItem.Parent._ListParent == _listFrom && _listFrom._DropBeforeItem == dragObject.FirstItem)
                    return null;
                return dragObject.Items;
            }
            return null;
        }

        /// <summary>
        /// Acts only when the drag is accepted and the point has moved. The marker then follows
        /// ListFrom's pre-selected item, and ListFrom repaints to show it.
        /// </summary>
        private void _parentList_DragOver(object sender, DragEventArgs e)
        {
            if (e.Effect != DragDropEffects.None)
                if (e.X != _OldDrag.X || e.Y != _OldDrag.Y)
                {
                    _OldDrag.X = e.X;
                    _OldDrag.Y = e.Y;
                    if (_listFrom._DropBeforeItem != _listFrom.PreSelectedItem)
                    {
                        if (e.Effect != DragDropEffects.None)
                        {
                            _listFrom._DropBeforeItem = _listFrom.PreSelectedItem;
                        }
                        else _listFrom._DropBeforeItem = null;
                    }
                    _listFrom.Invalidate();
                }
        }

        /// <summary>
        /// Clears the thumbnail, and clears the marker through the DropBeforeItem property rather
        /// than the field that DragOver writes.
        /// </summary>
        private void _parentList_DragLeave(object sender, EventArgs e)
        {
            if (_listFrom == null) return;
            _Thumbnail = null;
            _listFrom.DropBeforeItem = null;
        }

        /// <summary>
        /// With no target, every drag is refused; otherwise acceptance and the thumbnail come from
        /// IsDragDropDataHandled.
        /// </summary>
        private void _parentList_DragEnter(object sender, DragEventArgs e)
        {
            if (_listTo == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            IsDragDropDataHandled(e);

        }

        private System.Drawing.Bitmap _Thumbnail;
        /// <summary>
        /// The data is checked again here because this handler also runs for ListFrom, which has no
        /// DragEnter handler of its own.
        /// </summary>
        private void _parentList_DragDrop(object sender, DragEventArgs e)
        {
            if (_listTo == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            IsDragDropDataHandled(e);
            // Verify that this is the correct data type.
            if (e.Effect != DragDropEffects.None)
            {
                BListViewItem[] itemsDroppe = ConfirmDrop(e);
                _Thumbnail = null;
                _listFrom.DropBeforeItem = null;
                // Notifier les langs que le drop est fini le drop est fini 
                if (ListDragDropDone != null && itemsDroppe!=null)
                {
                    ListDragDropDoneEventArgs dragArgs = new ListDragDropDoneEventArgs();
                    dragArgs.DroppedItems = itemsDroppe;
                    dragArgs.DroppedOnItem = _listTo.PreSelectedItem;
                    ListDragDropDone(this, dragArgs);
                }

            }
            else
            {
                // A refused drop still clears the thumbnail and the drop marker.
                _Thumbnail = null;
                _listFrom.DropBeforeItem = null;
            }
        }
        #endregion
    }
}
