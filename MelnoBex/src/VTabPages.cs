/*
 * A tab page collection that keeps its owning tab control. After its own Add, AddRange or Insert,
 * it calls UpdateIU on each new page that implements IUpdateIU, but only while the owner is
 * visible, so pages added at run time pick up the current theme. Its indexer returns pages as
 * VTabPage, or null for a page of another type.
 */
using System;
using System.Windows.Forms;
using TemplateObjet;

namespace MelnoBex
{
	/// <summary>
	/// Description résumée de VTabPages.
	/// </summary>
	public class VTabPages : System.Windows.Forms.TabControl.TabPageCollection
	{
		private TabControl _Owner;
		public VTabPages(TabControl Owner) : base(Owner)
		{
			_Owner = Owner;
		}
        public virtual VTabPage this[int index] { get { return base[index] as VTabPage; } }
		
        public void Add(TabPage TabPage)
        {
            // Pages added while a VTabControl owner is hidden are refreshed by that control's own
            // UpdateIU when it is next shown.
            base.Add (TabPage);
            // Ajout d'un UpdateIU
            if (_Owner != null && _Owner.Visible && TabPage is IUpdateIU)
                ((IUpdateIU) TabPage).UpdateIU();
        }

        public void AddRange(TabPage[] TabPage)
        {
            base.AddRange (TabPage);
            // Ajout de plusieurs UpdateIU
            if (_Owner != null && _Owner.Visible)
                foreach (TabPage page in TabPage)
                    if (page is IUpdateIU)
                        ((IUpdateIU) page).UpdateIU();
        }

        public void Insert(int Index, TabPage TabPage)
        {
            base.Insert(Index, TabPage);
            // Ajout d'un UpdateIU
            if (_Owner != null && _Owner.Visible && TabPage is IUpdateIU)
                ((IUpdateIU) TabPage).UpdateIU();
        }

	}
}
