/*
 * Holds the column headers of a BListView as a typed collection and keeps the list view's header
 * panel in step with it. Once an owning list view is set, each insert through List adds the
 * column's header control to the panel, wires its click, move and edit events to the list view,
 * and recomputes sizes and header positions. Each removal or clear unhooks those handlers and
 * takes the controls off the panel. The methods that work on InnerList directly skip the
 * CollectionBase hooks, so they read, replace or reorder columns without touching the panel.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms.Layout;
using System.Windows.Forms;

namespace Listes
{
	public class ListColumnHeader :  System.Collections.CollectionBase 
	{
        private BListView _ListView;
        /// <summary>
        /// Setting the owner only copies the reference into each column already held. Adding their
        /// header controls to the panel and wiring their events happens only in OnInsertComplete.
        /// </summary>
        public BListView ListView
        {
            get
            {
                return _ListView;
            }
            set
            {
                _ListView = value;
                foreach (BColumnHeader BCol in this)
                {
                    BCol._ListView = _ListView;
                }
                
            }
		}
		
		public virtual BColumnHeader this[int index]  
		{
			get
			{
				return((BColumnHeader)(List[index]));
			}
		}

		public ListColumnHeader()
		{
		}
		public ListColumnHeader(BListView listParent)
		{
			_ListView = listParent;
		}

		
		public virtual int Add(BColumnHeader value) 
		{
            return(List.Add(value));
		}

        /// <summary>
        /// When an owner is set, panel layout is suspended around the loop. Each List.Add still
        /// runs OnInsertComplete, so every column is wired one at a time.
        /// </summary>
        public virtual void AddRange(BColumnHeader[] value)
		{
            if (_ListView != null)
            {
                _ListView.bPanel.SuspendLayout();
            }
			for (int i = 0; ( i < value.Length ); i= ( i + 1 ))
			{
				this.List.Add(value[i]);
			}
			if (_ListView != null)
            {
                _ListView.bPanel.ResumeLayout();
            }
		}
		
		public virtual int IndexOf(BColumnHeader value) 
		{
			return(List.IndexOf(value));
		}
		
		/// <summary>
		/// This and the other InnerList-based methods below act on the underlying ArrayList, so no
		/// insert or remove hook runs for them.
		/// </summary>
		public virtual int IndexOf(BColumnHeader value, int startIndex) 
		{
			return(InnerList.IndexOf(value, startIndex));
		}
		
		public virtual int IndexOf(BColumnHeader value, int startIndex, int count) 
		{
            return (InnerList.IndexOf(value, startIndex, count));
		}
		
		public virtual System.Collections.ArrayList GetRange(int index, int count) 
		{
			return(InnerList.GetRange(index, count));
		}
		
        
		public virtual void Insert(int index, BColumnHeader value) 
		{
            
		    List.Insert(index, value);
            
		}
		
		public virtual int LastIndexOf(BColumnHeader value) 
		{
			return(InnerList.LastIndexOf(value));
		}
		
		public virtual int LastIndexOf(BColumnHeader value, int startIndex) 
		{
			return(InnerList.LastIndexOf(value, startIndex));
		}
		
		public virtual int LastIndexOf(BColumnHeader value, int startIndex, int count) 
		{
			return(InnerList.LastIndexOf(value, startIndex, count));
		}
		
        
		public virtual void Remove(BColumnHeader value) 
		{
            
			List.Remove(value);
            
		}
		
		
		public virtual void RemoveAt(int index) 
		{
			List.RemoveAt(index);
		}
		
		
		/// <summary>
		/// Because neither OnInsertComplete nor OnRemoveComplete runs here, replaced columns keep
		/// their header controls on the panel and the new ones are not added or wired.
		/// </summary>
		public virtual void SetRange(int index, BColumnHeader[] value) 
		{
			InnerList.SetRange(index, value);
		}
		
		/// <summary>
		/// The default comparer needs BColumnHeader to implement IComparable once two or more
		/// columns are held. Sort(IComparer) with TrieDansLOdreDAffichage orders the columns by
		/// display position instead.
		/// </summary>
		public virtual void Sort() 
		{
			InnerList.Sort();
		}
		
		public virtual void Sort(System.Collections.IComparer comparer) 
		{
			InnerList.Sort(comparer);
		}
		
		public virtual void Sort(int index, int count, System.Collections.IComparer comparer) 
		{
			InnerList.Sort(index, count, comparer);
		}

		


		#region "CollectionBase Methods" 


		/// <summary>
		/// base.Clear runs OnClear while the columns are still in the list, then empties it. No
		/// per-item OnRemoveComplete is raised.
		/// </summary>
		public new void Clear()
		{
            base.Clear();
		}

		protected override void OnInsertComplete(int index, object value)
		{
            
            if (_ListView != null)
            {
                
                // Layout is suspended only when the column lands at position 0, which includes the
                // first column added to an empty list.
                if (index == 0)
                {
                    _ListView.bPanel.SuspendLayout();
                }
                BColumnHeader BCol = (BColumnHeader)value;
                
                // The Contains check stops a header control that is already on the panel from
                // being added and wired a second time, which would subscribe its handlers twice.
                if (!(_ListView.bPanel.Controls.Contains(BCol.ControlHeader)))
                {
                    _ListView._CalTailleHeader();
                    _ListView._CalSubTailleHeader();
                    _ListView._CalTailleLigne();
                    BCol.ListView = _ListView;
                    BCol.ImageList = _ListView._HeaderImageList;
                    BCol._Index = index; 
                    BCol.ControlHeader.HeaderClickColumn += new BListView.PHeaderClickColumn(_ListView.HeaderClick);

                    BCol.ControlHeader.ChangeColonneDePlace += new BListView.PChangeColonneDePlace(_ListView.ActionChangeColonneDePlace);
                    BCol.ControlHeader.Cliquable = _ListView._HeaderCliquable;
                    BCol.ControlHeader.Height = _ListView._TailleHeader;
                    _ListView.bPanel.Controls.Add(BCol.ControlHeader);
                    BCol.ControlHeader._Colonne = BCol;
                    BCol.ControlHeader.Index =  index;
                    // The negated horizontal scroll value is passed, for example -40 when the view
                    // is scrolled 40 to the right.
                    _ListView._CalculPosHeader(- _ListView.bhScrollBar.Value);
                    if ((BCol.ControlHeader.Text != null) && (_ListView._BToolTip.GetToolTip(BCol.ControlHeader) != BCol.ControlHeader.Text))
                    {
                        _ListView._BToolTip.SetToolTip(BCol.ControlHeader, BCol.ControlHeader.Text);
                    }
                    // The fixed header and check cells are resized and refreshed only when their
                    // height differs from the newly computed header height.
                    if (_ListView.benColumnHeader0.Height != _ListView._TailleHeader)
                    {
                        _ListView.benColumnHeader0.Height = _ListView._TailleHeader;
                        _ListView.benColumnHeader0.Refresh();
                    }
                    if (_ListView.benColumnCheck0.Height != _ListView._TailleHeader)
                    {
                        _ListView.benColumnCheck0.Height = _ListView._TailleHeader;
                        _ListView.benColumnCheck0.Refresh();
                    }
                    BCol._EvColonneEdit += new BListView.PEdit(_ListView._EvColonneEdit);
                }
                // An appended column has index equal to Count - 1. With 3 columns held, the new
                // one has index 3 and Count is 4, so layout is resumed.
                if (index == this.Count - 1)
                {
                    _ListView.bPanel.ResumeLayout();
                }
            }
		}

		protected override void OnRemoveComplete(int index, object value)
		{
            if (_ListView != null)
            {
                
                _ListView.bPanel.SuspendLayout();
                BColumnHeader BCol = (BColumnHeader)value;
                // The handlers are detached only if the header control is still on the panel. The
                // edit handler at the end is removed in either case.
                if (_ListView.bPanel.Controls.Contains((BenColumnHeader)BCol.ControlHeader))
                {
                    BCol._ListView = null;
                    // Removing a delegate with -= new delegate works because delegates compare
                    // equal when their target and method match.
                    BCol.ControlHeader.HeaderClickColumn -= new BListView.PHeaderClickColumn(_ListView.HeaderClick);

                    BCol.ControlHeader.ChangeColonneDePlace -= new BListView.PChangeColonneDePlace(_ListView.ActionChangeColonneDePlace );
                    BCol.ControlHeader.AllowDrop = false;
                    _ListView.bPanel.Controls.Remove(BCol.ControlHeader);
                }
                _ListView.bPanel.Invalidate();
                _ListView.bPanel.ResumeLayout();
                BCol._EvColonneEdit -= new BListView.PEdit(_ListView._EvColonneEdit);
            }
		}

        protected override void OnClear()
        {
            if (_ListView != null)
            {
                _ListView.bPanel.SuspendLayout();
                // The panel's controls are copied into an array first, because removing from
                // Controls while a foreach enumerates it would change the collection being
                // enumerated.
                Control[] _List = new Control[_ListView.bPanel.Controls.Count];
                int i = 0;
                foreach (Control benColumnHeader in _ListView.bPanel.Controls)
                {
                    _List[i] = benColumnHeader;
                    i++;
                }
                foreach (Control bC in _List)
                {
                    // Only BenColumnHeader controls not flagged _BoisMort are unhooked and
                    // removed. Any other control on the panel stays.
                    if (bC is BenColumnHeader)
                    {
                        if (!(((BenColumnHeader)bC)._BoisMort))
                        {
                            ((BenColumnHeader)bC).HeaderClickColumn -= new BListView.PHeaderClickColumn(_ListView.HeaderClick);
                            ((BenColumnHeader)bC).ChangeColonneDePlace -= new BListView.PChangeColonneDePlace(_ListView.ActionChangeColonneDePlace);
                            ((BenColumnHeader)bC).AllowDrop = false; 
                            _ListView.bPanel.Controls.Remove(bC);
                        }
                    }
                }
                foreach (BColumnHeader BCol in this)
                {
                    if (!(BCol.ControlHeader._BoisMort))
                    {
                        BCol._EvColonneEdit -= new BListView.PEdit(_ListView._EvColonneEdit);
                    }
                }
                _ListView.bPanel.ResumeLayout();
            }
        }

		#endregion 

		/// <summary>
		/// Orders columns by PosIndex, their display position, rather than by their place in the
		/// list. Passing anything other than BColumnHeader items fails on the cast.
		/// </summary>
		public class TrieDansLOdreDAffichage : IComparer
		{
			public int Compare(Object x, Object y)
			{
				int x2 = ((BColumnHeader)x).PosIndex;
				int y2 = ((BColumnHeader)y).PosIndex;
				return x2.CompareTo(y2);
			}
		}
	}
}
