/*
 * Builds a tree of category nodes, where each node is either a directory with its own name, image
 * and child list, or a leaf that wraps an ICategorizableItem and reads its title, image and id
 * from it. Directories come from CreateDirectory and items from CreateItem, and AddChild links
 * them by setting the child's parent. Enumerating a node sorts its children, directories first and
 * then by name, and renaming a node flags its parent to sort again. SaveChanges walks down the
 * tree and writes each editable item's chain of ancestor names into the item's CategoryPath.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TemplateObjet.Interfaces;

namespace LanveTo
{
    public class CategoryPath : IEnumerable<CategoryPath>
    {
        /// <summary>
        /// Only used by item nodes and starts as true; directories report enabled whatever it holds
        /// (see IsEnabled).
        /// </summary>
        private bool _IsEnabled = true;
        private string _Nom;
        private string _Image;

        /// <summary>
        /// Cleared whenever a child is added or renamed, which makes the next enumeration sort
        /// _Childs.
        /// </summary>
        private bool _IsChildSorted;
        /// <summary>
        /// Null for directories; whether it is set is what makes a node an item rather than a
        /// directory.
        /// </summary>
        private ICategorizableItem _Object;

        private CategoryPath _Parent;
        /// <summary>
        /// Created only by CreateDirectory; item nodes leave it null.
        /// </summary>
        private List<CategoryPath> _Childs;

        public CategoryPath Parent
        {
            get { return this._Parent; }
        }
        public string Nom
        {
            get
            {
                if (_Object != null)
                    return _Object.Titre;
                else
                    return _Nom;
            }
            // For items the new name goes to the wrapped object and is silently dropped when the
            // object is not editable. After any rename that is applied, the parent is marked
            // unsorted because the sort key has changed.
            set
            {
                if (_Object != null)
                {
                    if (_Object.IsEditable)
                    {
                        _Object.Titre = value;
                        if (_Parent != null)
                            _Parent._IsChildSorted = false;
                    }
                }
                else
                {
                    this._Nom = value;
                    if (_Parent != null)
                        _Parent._IsChildSorted = false;
                }
            }
        }
        public bool IsEnabled
        {
            // Directories keep no flag of their own, so they always read as enabled and the setter
            // ignores them.
            get { return this._Object == null || this._IsEnabled; }
            set
            {
                if (_Object != null) this._IsEnabled = value;
            }
        }
        public string Image
        {
            get
            {
                if (_Object != null)
                    return _Object.Image;
                else
                    return _Image;
            }
            // Items take their image from the wrapped object, so assignments to an item are
            // ignored.
            set
            {
                if (_Object == null)
                    _Image = value;
            }
        }
        public bool IsDirectory { get { if (_Object != null) return false; else return true; } }

        private CategoryPath()
        {
        }



        /// <summary>
        /// Joins the ancestors' parts with '/', using Id for items and _Nom for directories. For
        /// example, root "Root", then directory "Films", then an item with Id "42" gives
        /// "Root/Films/42". A directory with an empty name adds nothing, and no slash is added
        /// after an empty prefix.
        /// </summary>
        public string CompleteId
        {
            get
            {
                string CompleteId = "";
                if (_Parent != null)
                    CompleteId += _Parent.CompleteId;
                if (CompleteId != "")
                    CompleteId += '/';
                if (_Object != null)
                    CompleteId += _Object.Id;
                else if (_Nom != "")
                    CompleteId += _Nom;
                return CompleteId;
            }
        }

        public TemplateObjet.Interfaces.ICategorizableItem Object { get { return _Object; } }

        public bool HaveChilds()
        {
            if (_Childs != null && _Childs.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comparison used by List.Sort: directories come before items, and two nodes of the same
        /// kind are ordered by Nom through string.CompareTo.
        /// </summary>
        public static int SortingPath(CategoryPath A, CategoryPath B)
        {
            if (A.IsDirectory && !B.IsDirectory)
                return -1;
            if (B.IsDirectory && !A.IsDirectory)
                return 1;
            return A.Nom.CompareTo(B.Nom);
        }


        /// <summary>
        /// Scans only the direct children, in a straight line. Directory chooses whether a
        /// directory or an item must match, so a folder and an item can share a name. Returns the
        /// first match, or null if there is none.
        /// </summary>
        private CategoryPath SearchChild(string Name, bool Directory)
        {
            foreach (CategoryPath CurrentEntry in _Childs)
            {
                if (CurrentEntry.Nom == Name && (CurrentEntry._Object == null) == Directory)
                    return CurrentEntry;
            }
            return null;
        }

        /// <summary>
        /// Recupere la liste des items de ce path (et de ces sous-dossiers)
        /// </summary>
        public ICategorizableItem[] GetAllItems()
        {
            List<ICategorizableItem> items = new List<ICategorizableItem>();
            _GetAllItems(this, items);
            return items.ToArray();
        }

        /// <summary>
        /// Works depth first: items are collected, and directories recurse through the sorted
        /// enumerator, so the result follows display order.
        /// </summary>
        private void _GetAllItems(CategoryPath Entry, List<ICategorizableItem>LookedItems)
        {
            if (Entry.Object != null)
            {
                LookedItems.Add(Entry.Object);
            }
            else
            {
                foreach (CategoryPath child in Entry)
                {
                    _GetAllItems(child, LookedItems);
                }
            }
        }

        public CategoryPath SearchDirectory(string DirectoryName)
        {
            return this.SearchChild(DirectoryName, true);
        }

        public CategoryPath SearchEntry(string EntryName)
        {
            return this.SearchChild(EntryName, false);
        }

        /// <summary>
        /// Searches the whole subtree depth first, comparing item Ids, and returns the first match
        /// in child order, or null.
        /// </summary>
        public CategoryPath SearchRecursiveEntryById(string Id)
        {
            if (IsDirectory)
            {
                foreach (CategoryPath childPath in _Childs)
                {
                    CategoryPath result = childPath.SearchRecursiveEntryById(Id);
                    if (result != null)return result;
                }
            }
            else
            {
                if (_Object.Id == Id)
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// A child already in the list, as judged by List.Contains, is ignored. Otherwise the child
        /// is given this node as its parent and this node is marked unsorted.
        /// </summary>
        public void AddChild(CategoryPath ChildToAdd)
        {
            if (!_Childs.Contains(ChildToAdd))
            {
                ChildToAdd._Parent = this;
                _Childs.Add(ChildToAdd);
                this._IsChildSorted = false;
            }
        }
        public void RemoveChild(CategoryPath ChildToRemove)
        {
            int index = _Childs.IndexOf(ChildToRemove);
            if (index >= 0)
                _Childs.RemoveAt(index);
        }
        
        public void SaveChanges()
        {
            if (_Object != null)
            {
                if (_Object.IsEditable)
                {
                    StringBuilder sb = new StringBuilder();
                    // Prepends each ancestor's Nom followed by '/', from the nearest parent up to
                    // the root. For an item under Root, then Films, this gives "Root/Films/".
                    // Unlike CompleteId, the result ends with a slash and uses only names.
                    for (CategoryPath currentPath = this; currentPath._Parent != null; currentPath = currentPath.Parent)
                    {
                        sb.Insert(0, '/');
                        sb.Insert(0, currentPath._Parent.Nom);
                    }
                    _Object.CategoryPath = sb.ToString();
                }
            }
            else
            {
                foreach (CategoryPath child in _Childs)
                {
                    child.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Returns a directory node with an empty child list, ready for AddChild.
        /// </summary>
        public static CategoryPath CreateDirectory(string Nom, string Image)
        {
            return new CategoryPath()
            {
                _Nom = Nom,
                _Image = Image,
                _Childs = new List<CategoryPath>()
            };
        }

        /// <summary>
        /// Returns a leaf node with no child list; its enabled state starts from the given flag.
        /// </summary>
        public static CategoryPath CreateItem(TemplateObjet.Interfaces.ICategorizableItem Object, bool IsEnabled)
        {
            return new CategoryPath()
            {
                _Object = Object,
                _IsEnabled = IsEnabled
            };
        }



        /// <summary>
        /// When the order may be stale, sorts the list in place before handing out its enumerator,
        /// so callers see directories first and then names in order.
        /// </summary>
        public IEnumerator<CategoryPath> GetEnumerator()
        {
            if (!_IsChildSorted)
                _Childs.Sort(SortingPath);
            return _Childs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (!_IsChildSorted)
                _Childs.Sort(SortingPath);
            return _Childs.GetEnumerator();
        }
    }
}
