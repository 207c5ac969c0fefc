/*
 * Wraps the owning ListView's own Columns collection. Adds, inserts, removals and queries are
 * forwarded to it, and items come back typed as VColumnHeader. Add, Insert, Remove and RemoveAt
 * raise ColumnAdded or ColumnRemoved after the change. ActiveIcon fetches the native header
 * control's handle and attaches the owner's HeaderImageList to it, so the owner must be a
 * VListView.
 */
using System;
using System.Collections;
using Win32Types;
using System.Windows.Forms ;

namespace MelnoBex
{
	public class VColumnHeaderCollection : ListView.ColumnHeaderCollection
	{
		public ListView listview ;
		public event EventHandler ColumnAdded ;
		public event EventHandler ColumnRemoved ;
	
		/// <summary>
		/// Counts every column of the owner, including ones added without going through this
		/// wrapper.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return listview.Columns.Count ;
			}
		}
		/// <summary>
		/// The native header control handle; only ActiveIcon sets it.
		/// </summary>
		public IntPtr	Handle = IntPtr.Zero ;

		public VColumnHeaderCollection (ListView owner) : base(owner)
		{
			listview = owner ;
		}

		/// <summary>
		/// Casts the owner to VListView, which throws if it is not one. The image list is sent only
		/// when it is set and the header handle came back non-zero.
		/// </summary>
		public virtual void ActiveIcon ()
		{
			this.Handle = Win32.SendMessage (this.listview.Handle, Win32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero) ;
			if (((VListView) this.listview).HeaderImageList != null)
			{
				if (this.Handle != IntPtr.Zero)
					Win32.SendMessage (this.Handle, Win32.HDM_SETIMAGELIST, IntPtr.Zero, ((VListView)this.listview).HeaderImageList.Handle) ;
			}
		}

		public virtual int Add(VColumnHeader value)
		{
			int i = this.listview.Columns.Add (value) ;
			// ColumnAdded passes the collection as sender, while ColumnRemoved passes the removed
			// header.
			if (ColumnAdded != null)
				ColumnAdded (this, EventArgs.Empty) ;
			return i ;
		}

		public virtual VColumnHeader Add(string str, int width, HorizontalAlignment textAlign, HorizontalAlignment colAlign)	
		{
			VColumnHeader ch = new VColumnHeader();
			ch.Text 		= str;
			ch.Width 		= width;
			ch.TextAlign 	= textAlign;
			ch.ColAlign		= colAlign;
			this.Add(ch);
			// Add appends, so the last index is the header just added.
			return this[Count - 1];
		}

		public virtual void AddRange(VColumnHeader[] values)
		{
			foreach(VColumnHeader header in values)
			{
				this.Add(header);
			}
		}

		public virtual VColumnHeader this[int index]
		{
			get
			{
				// "as" gives null for a column that is a plain ColumnHeader rather than a
				// VColumnHeader.
				return this.listview.Columns[index] as VColumnHeader ;
			}
		}

		public virtual void Remove(VColumnHeader value)
		{
			this.listview.Columns.Remove (value) ;
			if (ColumnRemoved != null)
				ColumnRemoved (value, EventArgs.Empty) ;
		}

		public virtual void RemoveAt(int index)
		{
			// The header is captured before removal so the event can still pass it as sender.
			VColumnHeader value = (VColumnHeader) this[index] ;
			this.listview.Columns.RemoveAt (index) ;
			if (ColumnRemoved != null)
				ColumnRemoved (value, EventArgs.Empty) ;
		}

		public virtual void Insert(int index, VColumnHeader value)
		{
			this.listview.Columns.Insert (index, value) ;
			if (ColumnAdded != null)
				ColumnAdded (this, EventArgs.Empty) ;
		}

		public virtual int IndexOf(VColumnHeader value)
		{
			return this.listview.Columns.IndexOf (value) ;
		}

		public virtual bool Contains(VColumnHeader value)
		{
			return this.listview.Columns.Contains (value) ;
		}

		/// <summary>
		/// Clear raises no ColumnRemoved event.
		/// </summary>
		public virtual void Clear()
		{
			this.listview.Columns.Clear() ;
		}

		public virtual IEnumerator GetEnumerator()
		{
			return this.listview.Columns.GetEnumerator () ;
		}
		public bool IsReadOnly
		{
			get
			{
				return this.listview.Columns.IsReadOnly ;
			}
		}
	}
}
