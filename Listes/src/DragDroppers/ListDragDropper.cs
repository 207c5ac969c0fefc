/*
 * Adds drag-and-drop moving of rows to a BListView. Assigning ParentListView hooks that list's
 * drag events and its ListViewPainted event to this component. On DragEnter, and again on
 * DragDrop, IsDragDropDataHandled accepts only data carrying a ListDragObject that passes the
 * Restriction check, and it keeps that object's thumbnail. DragOver records the pointer position
 * and marks the row under the pointer as the drop-before target, and the paint handler draws the
 * thumbnail at that position. ConfirmDrop then moves the dragged row from its source list into
 * this list, before the target row. DragDrop or DragLeave clears the thumbnail and the target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Listes.DragDroppers
{
    /// <summary>
    /// Gère le drag and drop des lignes d'une liste
    /// </summary>
    public class ListDragDropper : System.ComponentModel.Component
    {
        #region Enum
        /// <summary>
        /// Restriction compares the list that owns the first dragged item with ParentListView;
        /// AcceptAll, the default, applies no check at all.
        /// </summary>
        public enum RestrictMode
        {
            [Description("Uniquement d'autre listes")]
            AcceptOnlyFromOther,
            [Description("Uniquement cette liste")]
            AcceptOnlyFromThis,
            [Description("Aucune")]
            AcceptAll            
        };
        #endregion

        #region Propriétés
        [Description("Restriction de drag and drop"), Category("Comportement"), Browsable(true)]
        public RestrictMode Restriction
        {
            get { return _Restriction; }
            set { _Restriction = value; }
        }

        [Description("Restreint le drag and drop entre les lignes d'une même liste"), Category("Comportement"), Browsable(true)]
        public BListView ParentListView
        {
            get { return _parentList; }
            // Goes through InitListView so the handlers move from the old list to the new one;
            // assigning null only detaches.
            set { InitListView(value); }
        }
        #endregion

        #region Gestion des événements
        /// <summary>
        /// Raised by the DragDrop handler after ConfirmDrop whenever the effect is not None, with
        /// the original sender and arguments, including when ConfirmDrop returned without moving
        /// anything.
        /// </summary>
        [Category("Comportement"), Browsable(true),
        Description("Se déclenche après traitement d'un drag and drop réussi !")]
        public event DragEventHandler DragDropCompletedSuccessfully;


        /// <summary>
        /// Raised by ConfirmDrop after the item has left its source list and before it is inserted;
        /// the index is where it will be inserted, or -1 when it will be appended.
        /// </summary>
        [Category("Event rensaren"), Browsable(true),
        Description("Evenement généré avant les swaps")]
        public event EventHandler<SwapEventArgs> EvAvantSwap;
        #endregion

        #region Variables membres
        #region Restreindre l'Item drag and drop
        RestrictMode _Restriction = RestrictMode.AcceptAll;
        #endregion

        #region Variables mebres pour le rendu visuel de la ligne dragger
        /// <summary>
        /// Holds the screen coordinates given by the last DragOver; the paint handler converts them
        /// with PointToClient.
        /// </summary>
        Point _OldDrag = new Point();    // coordonnée invalidate de la liste cible du drag
        Bitmap _Thumbnail = null;        // image de la ligne dragger
        #endregion

        #region Variables membres information du drag and drop
        private BListView _parentList;
        #endregion
        #endregion

        #region Constructeur
        public ListDragDropper()
        {
        }
        #endregion


        #region Méthodes publiques
        /// <summary>
        /// Détermine si la liste en gère les déposes
        /// </summary>
        /// <param name="e"></param>
        public virtual void IsDragDropDataHandled(DragEventArgs e)
        {
            // Starts as None so every early return rejects the drop; only a ListDragObject that
            // passes the restriction sets Move.
            e.Effect = DragDropEffects.None;

            // Vérifier si le drag and drop a bien une liste à traiter
            if (e.Data.GetDataPresent(typeof(ListDragObject)))
            {
                ListDragObject LDO = e.Data.GetData(typeof(ListDragObject)) as ListDragObject;
                 
                switch (_Restriction)
                {
                    case RestrictMode.AcceptOnlyFromOther:
                        // The source list is reached through the first dragged item's parent, so
                        // here a drag within this same list is refused.
                        if (LDO.FirstItem.Parent._ListParent == _parentList)
                            return;
                        break;
                    case RestrictMode.AcceptOnlyFromThis:
                        if (LDO.FirstItem.Parent._ListParent != _parentList)
                            return;
                        break;
                }

                // Always Move, never Copy, which makes ConfirmDrop remove the item from its source
                // list.
                e.Effect = DragDropEffects.Move;
                _Thumbnail = LDO.Thumbnail;
            }
        }

        /// <summary>
        /// Gère le drop de l'élement dans la liste
        /// </summary>
        /// <param name="e"></param>
        public virtual void ConfirmDrop(DragEventArgs e)
        {
            if (_parentList == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            //  On récupère la sélection si possible
            if (e.Data.GetDataPresent(typeof(ListDragObject)))
            {
                ListDragObject LDO = e.Data.GetData(typeof(ListDragObject)) as ListDragObject;

                BListViewItem itemP = LDO.FirstItem;

                // Dropping a row just before itself in its own list changes nothing, so the method
                // returns before any removal.
                if (itemP.Parent._ListParent == _parentList && _parentList._DropBeforeItem == itemP)
                    return;

                BListViewItem itemSel = null;
                // The selected item is kept, not its index, because removal and insertion shift
                // indices; its index is looked up again at the end.
                if (_parentList.SelectValide()) itemSel = _parentList.Items[_parentList.Selected];

                // Removal happens before the drop index is computed, so the index already accounts
                // for the gap. Example: with rows A,B,C,D and A dropped before C, removal leaves
                // B,C,D, C is at 1, and inserting A at 1 gives B,A,C,D.
                if (e.Effect == DragDropEffects.Move)
                    itemP.Parent._ListParent.Items.Remove(itemP);

                // Insérer dans la liste
                int idDrop = -1;
                // With no target row the index stays -1, which falls through to Add at the end of
                // the list.
                if (_parentList._DropBeforeItem != null)
                    idDrop = _parentList.Items.IndexOf(_parentList._DropBeforeItem);

                // Evenement
                if (EvAvantSwap != null)
                    EvAvantSwap(this, new SwapEventArgs(itemP, idDrop));


                if (idDrop >= 0 && idDrop < _parentList.Items.Count)
                    _parentList.Items.Insert(idDrop, itemP);
                else
                    _parentList.Items.Add(itemP);

                if (itemSel != null)
                    _parentList.Selected = _parentList.Items.IndexOf(itemSel);

                // Recalculer l'affichage
                _parentList.Invalidate();
            }
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Unhooks before hooking, so assigning the same list again or a new one never leaves
        /// duplicate handlers, and the old list's _HandleDragAndDrop flag is cleared.
        /// </summary>
        private void InitListView(BListView ParentList)
        {
            // Désactiver l'ancienne liste
            if(_parentList != null)
            {
                _parentList._HandleDragAndDrop = false;
                _parentList.DragDrop -= new DragEventHandler(_parentList_DragDrop);
                _parentList.DragEnter -= new DragEventHandler(_parentList_DragEnter);
                _parentList.DragLeave -= new EventHandler(_parentList_DragLeave);
                _parentList.DragOver -= new DragEventHandler(_parentList_DragOver);
                _parentList.ListViewPainted -= new PaintEventHandler(_parentList_ListViewPainted);
            }
            _parentList = ParentList;
            if(_parentList != null)
            {
                _parentList._HandleDragAndDrop = true;
                _parentList.DragDrop += new DragEventHandler(_parentList_DragDrop);
                _parentList.DragEnter += new DragEventHandler(_parentList_DragEnter);
                _parentList.DragLeave += new EventHandler(_parentList_DragLeave);
                _parentList.DragOver += new DragEventHandler(_parentList_DragOver);
                _parentList.ListViewPainted += new PaintEventHandler(_parentList_ListViewPainted);
            }
        }
        #endregion

        #region Gestion détaillé du drag and drop
        void _parentList_ListViewPainted(object sender, PaintEventArgs e)
        {
            // Afficher si de la thumbnail est disponible
            if (_Thumbnail != null)
            {
                e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                // _OldDrag holds the screen coordinates from DragEventArgs, so they are converted
                // to this list's client area before drawing.
                Point TmpDrag = _parentList.PointToClient(_OldDrag);
                e.Graphics.DrawImage(_Thumbnail, TmpDrag.X, TmpDrag.Y);
            }
        }

        void _parentList_DragOver(object sender, DragEventArgs e)
        {
            if(e.Effect != DragDropEffects.None)
            {

                // The target and repaint are updated only when the pointer has moved, not on
                // repeated DragOver calls at the same position.
                if(e.X != _OldDrag.X || e.Y != _OldDrag.Y)
                {
                    _OldDrag.X = e.X;
                    _OldDrag.Y = e.Y;

                    // PreSelectedItem, the row the list currently tracks under the pointer,
                    // becomes the row the dropped item will be inserted before.
                    if(_parentList._DropBeforeItem != _parentList.PreSelectedItem )
                    {
                        if(e.Effect != DragDropEffects.None)
                            _parentList._DropBeforeItem = _parentList.PreSelectedItem;
                        else
                            _parentList._DropBeforeItem = null;
                    }
                    // Invalidates so that the next paint shows the new drop target and the
                    // thumbnail at its new position.
                    _parentList.Invalidate();
                }
            }
        }

        void _parentList_DragLeave(object sender, EventArgs e)
        {
            if (_parentList == null) return;

            // Leaving the list drops the preview so that no stale thumbnail is painted; the next
            // DragEnter sets it again.
            _Thumbnail = null; 
            _parentList.DropBeforeItem = null;
        }

        void _parentList_DragEnter(object sender, DragEventArgs e)
        {
            if (_parentList == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            IsDragDropDataHandled(e);
        }

        void _parentList_DragDrop(object sender, DragEventArgs e)
        {
            if (_parentList == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // The effect is computed again here, so the Restriction check guards the drop itself
            // and not only the entry into the list.
            IsDragDropDataHandled(e);

            if (e.Effect != DragDropEffects.None)
            {
                ConfirmDrop(e);
                _Thumbnail = null;
                _parentList.DropBeforeItem = null;

                if (DragDropCompletedSuccessfully != null)
                    DragDropCompletedSuccessfully(sender, e);
            }
            else
            {
                // A rejected drop still clears the preview state.
                _Thumbnail = null;
                _parentList.DropBeforeItem = null;
            }
        }
        #endregion
    }
}
