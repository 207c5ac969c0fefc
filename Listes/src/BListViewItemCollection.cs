/*
 * Keeps two lists for a tree-shaped list view: the collection itself, holding the rows the view
 * shows, and _ListTree, holding every tree item with each parent before its descendants. The tree
 * methods (AddTree, InsertTree, RemoveTree and their range forms) change _ListTree first. They
 * also keep each parent's child and check counters and the _NodeSuivant sibling chain up to date.
 * An item then goes into the shown list only when TreeVisible finds no closed ancestor. The flat
 * methods Add, Insert and Remove touch only the shown list. After each change, ApresAdd or
 * ApresRemove brings the owning BListView's scroll bar and multi-selection into line; the add and
 * insert paths call ControlTree first so that _ListTree exists.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Listes
{
	public class BListViewItemCollection : ArrayList
	{
		/// <summary>
		/// All tree items, with a branch always forming one contiguous run that starts at its root.
		/// It stays null until ControlTree creates it, and it is created with no view, so its own
		/// ApresAdd and ApresRemove return early while that stays so.
		/// </summary>
		internal BListViewItemCollection _ListTree;
		/// <summary>
		/// Owning view. When it is null, items get no row height from _Tailleligne and the scroll
		/// bar and selection updates are skipped.
		/// </summary>
		internal BListView _ListParent;

		#region Propriétés

		/// <summary>
		/// Retourne l'arbre de la liste
		/// </summary>
		public BListViewItemCollection ListTree
		{
			get
			{
				return _ListTree;
			}
		}
		/// <summary>
		/// Retourne ou définit le parent de la liste
		/// </summary>
		public BListView ListView
		{
			get
			{
				return _ListParent;
			}
			set
			{
				_ListParent=value;
				// Resyncs the scroll bar only when _ImediateModification is set. With 5 shown
				// rows, Maximum becomes 4 and a Value of 6 is pulled back to 4; an empty list
				// resets Value and then Maximum to 0.
				if(_ListParent!=null && _ListParent._ImediateModification==true)
				{
					if(this.Count>0)
					{
						this._ListParent.bvScrollBar.Maximum=this.Count-1;
						if(this._ListParent.bvScrollBar.Value > this._ListParent.bvScrollBar.Maximum)
							this._ListParent.bvScrollBar.Value=this._ListParent.bvScrollBar.Maximum;
					}
					else if(this._ListParent.bvScrollBar.Maximum!=-1)
					{
                        this._ListParent.bvScrollBar.Value=0;
						this._ListParent.bvScrollBar.Maximum=0;
					}
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public new virtual BListViewItem this[int index]
		{
			get
			{
				return (BListViewItem)base[index];
			}
			set
			{
				// Replaces only the shown row; _ListTree and the new item's Parent are left as
				// they were.
				base[index]=value;
				if(this._ListParent!=null)
					this.ApresAdd();
			}
		}
		#endregion

		#region constructeurs

		public BListViewItemCollection():base()
		{
		}
		public BListViewItemCollection(BListView list)
		{
			_ListParent=list;
		}
		#endregion
		#region méthodes
		#region AddTree
		public virtual Int32 AddTree(BListViewItem value,BListViewItem parent)
		{
			// Defaults to open, so the new item gets a positive level and children added under it
			// later are shown.
			return this.AddTree(value,parent,true);
		}
		public virtual Int32 AddTree(BListViewItem value,BListViewItem parent,bool open)
		{
			this.ControlTree();
			int i=this._InternalAddTree(value,parent,open);
			this.ApresAdd();
			return i;
		}
		public virtual void AddTreeRange(BListViewItemCollection value,BListViewItem parent)
		{
			this.ControlTree();
			foreach(BListViewItem item in value)
			{
				// An item that already has a _Node keeps that parent instead of the given one, and
				// whether it is open comes from the sign of its current _Niveau, where zero counts
				// as closed.
				if(item._Node==null)
					this._InternalAddTree(item,parent,(item._Niveau>0));
				else
					this._InternalAddTree(item,item._Node,(item._Niveau>0));
			}
			this.ApresAdd();
		}
			#region Internal
			/// <summary>
			/// Appends value at the end of _ListTree and returns its tree index. The shown list
			/// also gets it at its end, which matches because the tree append puts it after every
			/// other item.
			/// </summary>
			private Int32 _InternalAddTree(BListViewItem value,BListViewItem parent,bool open)
			{
				if(this._ListParent!=null)
				{
					value.Height=this._ListParent._Tailleligne;
				}
				Int32 i = this._ListTree.Add(value);
				
				value._Node=parent;
				if(parent!=null)
				{
					// The counters go up in halves: each child adds 2 to _NBChildTotal, a Checked
					// child adds 2 to _NBChildCheck and an Indeterminate one adds 1. For example,
					// two children with one Checked give a total of 4 and a check count of 2.
					value._Node._NBChild++;
					value._Node._NBChildTotal=value._Node._NBChildTotal+2;
					if(value.CheckTree == CheckState.Indeterminate)
						value._Node._NBChildCheck++;
					else if(value.CheckTree == CheckState.Checked)
						value._Node._NBChildCheck=value._Node._NBChildCheck +2;
					value._Node._ControlCheck();
					
					// The level is one below the parent, negated when closed: a parent with
					// NiveauAbs 2 gives 3 when open and -3 when closed. Only children look at this
					// sign, through TreeVisible.
					if(open)
					{
						value._Niveau=parent.NiveauAbs+1;
					}
					else
						value._Niveau=-(parent.NiveauAbs+1);
				}
				else if(this._ListParent!=null)
				{
					// A root gets level 0 when the view has _EnteteTreeView set, and 1 otherwise
					// or when there is no view.
					if(this._ListParent._EnteteTreeView)
						value._Niveau=0;
					else
						value._Niveau=1;
				}
				else
					value._Niveau=1;
				
                // Le Prem controle est l'index est supérieure à 1
				if(this._ListTree.Count > 1)
				{
					// On prend l'index anterieur a this._ListTree[i-1] dhoit i l'index precedemment enregistre précé
					BListViewItem item=this._ListTree[this._ListTree.Count-2];
					// Walks up from the item that was last before value to find its previous
					// sibling. For [A1, B2] with C added under A, B has level 2, so B._NodeSuivant
					// becomes C. Adding a root D then starts at C, climbs to A at level 1 and sets
					// A._NodeSuivant to D. A shallower item means value is a first child, so
					// nothing is linked.
					do
					{
						if(item.NiveauAbs==value.NiveauAbs)
						{ 
							item._NodeSuivant=value;
							break;
						}
						if(item.NiveauAbs<value.NiveauAbs)
							break;
						item=item._Node;
					}while(item!=null);
				}
				if(this._ListTree.TreeVisible(value))
					base.Add(value);
				value.Parent=this;
				return i;
			}
			#endregion
		#endregion
		/// <summary>
		/// Inserts into the shown list only; it sets no Parent and runs no ApresAdd.
		/// </summary>
		internal void _AddInterne(int index,BListViewItem value)
		{
			base.Insert(index,value);
		}
		/// <summary>
		/// Climbs the _Node chain and reports false as soon as an ancestor has a negative _Niveau.
		/// The item's own sign is not checked, so a closed item stays shown while its children are
		/// hidden.
		/// </summary>
		internal bool TreeVisible(BListViewItem value)
		{
			BListViewItem tree=value._Node;
			while(tree!=null)
			{
				if(tree._Niveau<0)
					return false;
				tree=tree._Node;
			}
			return true;
		}

		/// <summary>
		/// Returns the tree index just past value's branch. In [A1, B2, C2, D1], A gives 3 and C
		/// gives 3; when nothing shallower follows, the tree Count is returned.
		/// </summary>
		public int IndexOfPrecedant(BListViewItem value)
		{
			for(int j=this.IndexOfTree(value)+1;j<this._ListTree.Count;j++)
			{
				if(this._ListTree[j].NiveauAbs<= value.NiveauAbs)
				{
					return j;
				}
			}
			return this._ListTree.Count;
		}

		#region IndexOfTree
		public int IndexOfTree(BListViewItem value)
		{
			return this._ListTree.IndexOf(value);
		}
			#region Intern
			private void ControlTree()
			{
				if(this._ListTree==null) 
					this._ListTree=new BListViewItemCollection();
			}
			#endregion
		#endregion

		#region RemoveTree
		public void RemoveTree(BListViewItem value)
		{
			int i=this._ListTree.IndexOf(value);
			this.RemoveTree(i);
		}
		/// <summary>
		/// A negative index, meaning the item is not in _ListTree, skips the whole removal but
		/// still runs ApresRemove.
		/// </summary>
		public void RemoveTree(int index)
		{
			if(index>=0)
			{
				if(this._ListTree[index]._Node!=null)
				{
					// Undoes the counter changes made when the item was added, using the same
					// weights of 2 and 1.
					this._ListTree[index]._Node._NBChildTotal=this._ListTree[index]._Node._NBChildTotal-2;
					this._ListTree[index]._Node._NBChild--;
					if(this._ListTree[index].CheckTree == CheckState.Indeterminate)
						this._ListTree[index]._Node._NBChildCheck=this._ListTree[index]._Node._NBChildCheck-1;
					else if(this._ListTree[index].CheckTree == CheckState.Checked)
						this._ListTree[index]._Node._NBChildCheck=this._ListTree[index]._Node._NBChildCheck -2;
					this._ListTree[index]._Node._ControlCheck();

					// On enlève le razccord anterieur si on supprime le _Node suivant
					int zParent=this._ListTree.IndexOf(this._ListTree[index]._Node)+1;
					BListViewItem zNodeParent=this._ListTree[zParent];
					for(;;)
					{
						if(zNodeParent._NodeSuivant==this._ListTree[index])
							break;
						if(zNodeParent._NodeSuivant==null)
							break;
						zNodeParent=zNodeParent._NodeSuivant;
					}
					if(zNodeParent._NodeSuivant==this._ListTree[index])
						zNodeParent._NodeSuivant=this._ListTree[index]._NodeSuivant;
				}
				// Removes the whole shown branch, from the item's row up to the next shown row at
				// its level or shallower.
				if(this._ListTree.TreeVisible(this._ListTree[index]))
				{
					int pos=this.IndexOf(this._ListTree[index]);
					base.RemoveRange(pos,this._InernalListe(this,pos)-pos);
				}
				// Removes the branch from the tree: in [A1, B2, C3, D1], removing B at index 1
				// finds D at 3, so B and C, which is 2 items, go.
				int zlongueur=this._InernalListe(this._ListTree,index)-index;
				this._ListTree.InternalRemoveRange(index,zlongueur);
				// Moves the selection back by the number of items removed whenever it was at or
				// after the removed index.
				if(this._ListParent!=null && this._ListParent._Selected>=index)
				{
					this._ListParent._Selected=this._ListParent._Selected-zlongueur;
				}
			}
			this.ApresRemove();
		}
		/// <summary>
		/// Finds the index just past the branch that starts at index: the first later item in list
		/// whose NiveauAbs is not greater.
		/// </summary>
		private int _InernalListe(BListViewItemCollection list,int index)
		{
			for(int j=index+1;j<list.Count;j++)
			{
				if(list[j].NiveauAbs<=list[index].NiveauAbs)
				{
					return j;
				}
			}
			// When nothing shallower follows, the list Count is returned, so a branch that reaches
			// the end of the list is covered whole.
			return list.Count;
		}
		#endregion

		#region InsertFinDeBranche
		/// <summary>
		/// Makes value the new last entry of parent's branch by inserting it at the tree index that
		/// IndexOfPrecedant returns.
		/// </summary>
		public virtual void InsertFinDeBranche(BListViewItem value,BListViewItem parent,bool open)
		{
			int index=this.IndexOfPrecedant(parent);
			this.ControlTree();
			this._InternalInsertTree(value,parent,index,open);
			this.ApresAdd();
		}
		public virtual void InsertRangeFinDeBranche(BListViewItemCollection value,BListViewItem parent,bool open)
		{
			int index=this.IndexOfPrecedant(parent);
			this.ControlTree();
			foreach(BListViewItem item in value)
			{
				if(item._Node==null)
					this._InternalInsertTree(item,parent,index,(item._Niveau>0));
				else
					this._InternalInsertTree(item,item._Node,index,(item._Niveau>0));
				// Advancing index keeps the items in their given order, each one right after the
				// one before.
				index++;
			}
			this.ApresAdd();
		}
		#endregion

		#region InseertTree
		public virtual void InsertRangeTree(BListViewItemCollection value,BListViewItem parent,int index,bool open)
		{
			int i=0;
			this.ControlTree();
			foreach(BListViewItem item in value)
			{
				if(item._Node==null)
					this._InternalInsertTree(item,parent,index+i,(item._Niveau>0));
				else
					this._InternalInsertTree(item,item._Node,index+i,(item._Niveau>0));
				i++;
			}
			this.ApresAdd();
		}
		public virtual void InsertTree(BListViewItem value,BListViewItem parent,int index,bool open)
		{
			this.ControlTree();
			this._InternalInsertTree(value,parent,index,open);
			this.ApresAdd();
		}
		
			#region Intern
		/// <summary>
		/// Inserts value into _ListTree at index, with the same counter and level rules as
		/// _InternalAddTree, then splices it into the sibling chain and the shown list.
		/// </summary>
		private void _InternalInsertTree(BListViewItem value,BListViewItem parent,int index,bool open)
		{
            
            // Compares index with the shown list's Count. An index at or past it falls back to
            // appending at the end of _ListTree, and the call ends there.
            if (index >= Count)
            {
                this._InternalAddTree(value, parent, open);
                return;
            }
			if(this._ListParent!=null)
			{
				value.Height=this._ListParent._Tailleligne;
			}
			// Enregistrement liste master
			_ListTree.Insert(index,value);
			value._Node=parent;
			if(parent!=null)
            {
                value._Node._NBChild++;
                value._Node._NBChildTotal = value._Node._NBChildTotal + 2;
                if (value.CheckTree == CheckState.Indeterminate)
                    value._Node._NBChildCheck++;
				else if(value.CheckTree == CheckState.Checked)
					value._Node._NBChildCheck=value._Node._NBChildCheck +2;
				value._Node._ControlCheck();
				
				if(open)
				{
					value._Niveau=parent.NiveauAbs+1;
				}
				else
					value._Niveau=-(parent.NiveauAbs+1);
			}
			else if(this._ListParent!=null)
			{
				if(this._ListParent._EnteteTreeView)
					value._Niveau=0;
				else
					value._Niveau=1;
			}
			else
				value._Niveau=1;
            
			// le premier controle est l'index est supérieure à 1
			// de plus , on controle l'index supérieure à 0
			if(this._ListTree.Count>1 && index>0)
			{
				// On prend l'index anterieur a this._ListTree[i-1] dhoit i l'index precedemment enregistre précédement
				BListViewItem item=this._ListTree[index-1];
				// Walks up from the tree item now just before value. A same-level item is its
				// previous sibling. A shallower item means value becomes a first child, and where
				// it is shown then depends on the row at index in the shown list.
				do
				{
					if(item.NiveauAbs==value.NiveauAbs)
					{ 
						// Inserts value before the first shown row after item that is at value's
						// level or shallower. If item's branch runs to the end of the shown list,
						// this loop inserts nothing.
						if(this._ListTree.TreeVisible(value))
							for(int i=this.IndexOf(item)+1;i<this.Count;i++)
							{
								if(this[i].NiveauAbs<=value.NiveauAbs)
								{
									base.Insert(i,value);
									break;
								}
							}
						value._NodeSuivant=item._NodeSuivant;
						item._NodeSuivant=value;
						break;
					}
					if(item.NiveauAbs<value.NiveauAbs)
					{
						// If the shown row at index is at value's level, that row becomes value's
						// next sibling and value is shown right after its _Node. If that row is
						// shallower, the walk stops with nothing shown. If it is deeper, value
						// gets no next sibling and is shown after its _Node.
						if(value.NiveauAbs == this[index].NiveauAbs)
						{
							value._NodeSuivant=this[index];
							if(this._ListTree.TreeVisible(value))
								// aj a jour dhoit le premier
								base.Insert(this.IndexOf(value._Node)+1,value);
							break;
						}
						if(value.NiveauAbs <= this[index].NiveauAbs)
							break;
						value._NodeSuivant=null;
						// premeier pas d'ajout aj a jour
						if(this._ListTree.TreeVisible(value))
							base.Insert(this.IndexOf(value._Node)+1,value);
						break;
					}
					item=item._Node;
				}while(item!=null);
			}
			// A visible root goes to the top of the shown list, and a visible item placed last in
			// _ListTree is appended to it.
			if(this._ListTree.TreeVisible(value))
			{
				if(value._Node==null)
					base.Insert(0,value);
				else if(index==this._ListTree.Count-1)
					base.Add(value);
			}
			value.Parent=this;
			// Moves the selection forward one place when the insert lands at or before it.
			if(this._ListParent!=null && this._ListParent._Selected>=index)
			{
				this._ListParent._Selected++;
			}
		
		}
		#endregion
		#endregion

		#region ajoutsInternes
		/// <summary>
		/// A flat add: only the shown list changes, and _ListTree, _Node and _Niveau are left
		/// untouched.
		/// </summary>
		public virtual int Add(BListViewItem value)
		{
			if(this._ListParent!=null) value.Height=this._ListParent._Tailleligne;
			int i=base.Add(value);
			value.Parent=this;
			this.ApresAdd();
			return i;
		}

		/// <summary>
		/// With a view, each item gets the row height, level 0 and this as Parent; with no view,
		/// none of these is set.
		/// </summary>
		public virtual void AddRange(System.Collections.ICollection c)
		{
			if(this._ListParent!=null) foreach(BListViewItem item in c)
			{item.Height=this._ListParent._Tailleligne;item._Niveau=0;item.Parent=this;}
			base.AddRange(c);
			this.ApresAdd();
		}

		public virtual void Insert(int index, BListViewItem value)
		{
			if(this._ListParent!=null) value.Height=this._ListParent._Tailleligne;
			base.Insert(index,value);
			value.Parent=this;
			this.ApresAdd();
		}
		public virtual void InsertRange(int index, System.Collections.ICollection c)
		{
			// Unlike AddRange, this leaves each item's level as it is.
			if(this._ListParent!=null) foreach(BListViewItem item in c) {item.Height=this._ListParent._Tailleligne;item.Parent=this;}
			base.InsertRange(index,c);
			this.ApresAdd();
		}
		#endregion

		#region supressionInternes
		/// <summary>
		/// Hides ArrayList.Clear instead of overriding it, so a call made through an ArrayList or
		/// IList reference reaches ArrayList.Clear and skips both the tree and the view reset.
		/// </summary>
		public virtual void Clear()
		{
			base.Clear();
			if(this._ListTree!=null)
				this._ListTree.Clear();
			if(this._ListParent!=null)
			{
				// Cancels any edit, clears the selected row and column, hides the editors and sets
				// _ForceLoadEdit.
				this._ListParent.AnnuleSaisie();
				this._ListParent._Selected=-1;
				this._ListParent._ColSelect=-1;
                this._ListParent._ForceLoadEdit=true;
				this._ListParent.ControlSaisies.SetVisibleFalse();
				if(this._ListParent._ImediateModification==true)
				{
					// Reset SurTous les Index
					this._ListParent._PremierVisible=0;
					this._ListParent.bvScrollBar.Maximum=0;
					this._ListParent.bvScrollBar.Value=0;
					this._ListParent.bvScrollBar.Invalidate();
					this._ListParent.bPanel.Invalidate();
					this._ListParent.Invalidate();
				}
				if(this._ListParent._ListeMultiSelect.Count>0)
				{
					this._ListParent._ListeMultiSelect.Clear();
					this._ListParent.OnEvMultiSelectChange();
				}
			}
		}
        /// <summary>
        /// Empties this list and every nested tree list, then drops both references. Unlike Clear,
        /// it leaves the scroll bar, the selection and the editors as they are, apart from the
        /// multi-selection.
        /// </summary>
        public void Purge()
        {
            base.Clear();
            if (this._ListTree != null)
                this._ListTree.Purge();
            if (this._ListParent != null && this._ListParent._ListeMultiSelect.Count > 0)
            {
                this._ListParent._ListeMultiSelect.Clear();
                this._ListParent.OnEvMultiSelectChange();
            }
            _ListParent = null;
            _ListTree = null;
        }
		public virtual void Remove(BListViewItem obj)
		{
			base.Remove(obj);
			this.ApresRemove();
		}
        public virtual void RemoveAt(int index)
		{
			base.RemoveAt(index);
			this.ApresRemove();
		}
		public virtual void RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			this.ApresRemove();
		}
		#endregion
		/// <summary>
		/// Does the same work as RemoveRange; RemoveTree uses it to cut a branch out of the tree
		/// list.
		/// </summary>
		internal void InternalRemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			this.ApresRemove();
		}
		#region Nouveaux effets possibles automatiques
		internal virtual void ApresAdd()
		{
			// Sets Maximum to Count - 1 for every change when _ImediateModification is set, so 10
			// shown rows give 9.
			if(this._ListParent!=null && this._ListParent._ImediateModification==true)
			{
				this._ListParent.bvScrollBar.Maximum=this.Count-1;
				this._ListParent.bvScrollBar.Invalidate();
				this._ListParent.bPanel.Invalidate();
			}
		}

		internal virtual void ApresRemove()
		{
			if(this._ListParent!=null)
			{
				int i=0;
				bool modifie=false;
				// Drops multi-selected items that are no longer shown. i advances only when an
				// item stays, because Remove shifts the later entries down one place.
				while(i<_ListParent._ListeMultiSelect.Count)
				{
					BListViewItem item=(BListViewItem)_ListParent._ListeMultiSelect[i];
                    if (!this.Contains(item))
					{
						_ListParent._ListeMultiSelect.Remove(item);
						modifie=true;
					}
					else
						i++;
				}
				if(modifie)
					_ListParent.OnEvMultiSelectChange();
				if(this._ListParent._ImediateModification==true)
				{
					if(this.Count>0)
					{
						this._ListParent.bvScrollBar.Maximum=this.Count-1;
						if(this._ListParent.bvScrollBar.Value > this._ListParent.bvScrollBar.Maximum)
							this._ListParent.bvScrollBar.Value=this._ListParent.bvScrollBar.Maximum;
					}
					else if(this._ListParent.bvScrollBar.Maximum!=-1)
					{
						this._ListParent.bvScrollBar.Value=0;
						this._ListParent.bvScrollBar.Maximum=0;
					}
					this._ListParent.bvScrollBar.Invalidate();
					this._ListParent.bPanel.Invalidate();
				}
			}
		}

		/// <summary>
		/// Follows a run of ever-deeper items starting at Item and returns its last one. In [A1,
		/// B2, C3, D2], starting from A passes B and C and stops before D, which is not deeper than
		/// C, so C is returned. At the end of the tree, the last tree item is returned.
		/// </summary>
		public BListViewItem ReturnBoutBranche(BListViewItem Item)
		{
			int I=this._ListTree.IndexOf(Item);
			int NiveauAbs=Item.NiveauAbs;

			for(;;)
			{
				if(I+1 >= this._ListTree.Count)
				{
					return this._ListTree[this._ListTree.Count-1];
				}

				if(this._ListTree[I+1].NiveauAbs<=NiveauAbs)
				{
					break;
				}
				I++;
				NiveauAbs=this._ListTree[I].NiveauAbs;
			}
			return this._ListTree[I];
		}

		/// <summary>
		/// Sorts the shown list and the tree with the same comparer, each on its own; no _Node or
		/// _NodeSuivant link is changed.
		/// </summary>
		public void Sort(IComparer IComparer)
		{
			base.Sort(IComparer);
			if(this._ListTree!=null)
				this._ListTree.Sort(IComparer);
		}

		public void Sort()
		{
			base.Sort();
			if(this._ListTree!=null)
				this._ListTree.Sort();
		}
	#endregion
	#endregion
	}
}
