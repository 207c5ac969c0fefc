using System;
using System.Drawing;
using System.Windows.Forms;
using TemplateObjet;

namespace MelnoBex
{
	/// <summary>
	/// Description rsume de VTabPage.
	/// </summary>
	public class VTabPage : System.Windows.Forms.TabPage, IUpdateIU
	{
		public VTabPage()
		{
			try
			{
				// Styles and the white background are set only at run time, so the designer keeps
				// the default look. Any exception is swallowed, and the page is then still built.
				if (!Parametre.Params.DesignMode) 
				{
					SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
					SetStyle(ControlStyles.ResizeRedraw, false);
					BackColor= Color.White;	 
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The tab control's window is made before the page's: Mono leaves a page whose window is
		/// made first (a tooltip set on a child that has its window asks the page's position) out
		/// of its tab control, and nothing of the page is drawn.
		/// </summary>
		protected override void CreateHandle()
		{
			if (Parent != null && !Parent.IsHandleCreated)
			{
				IntPtr Controle = Parent.Handle;
			}
			base.CreateHandle();
		}

		/// <summary>
		/// Always clears to white in place of the default background, whatever BackColor is set to.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				e.Graphics.Clear(Color.White);	 
			}
			catch
			{
			}
		}
		
		#region IUpdateIU Members

		public virtual void UpdateIU()
		{
			try
			{
				if(Parametre.Params.DesignMode) return;
				// Takes the text colour from the current user's theme; if those settings cannot be
				// read, the page keeps its current colour.
				ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurText;
			}
			catch
			{
			}
		}

		#endregion

		/// <summary>
		/// Taking the page out of the control hides its tab; the page object itself is kept, so
		/// Show can put it back.
		/// </summary>
		public void Hide(TabControl TabControl)
		{
			try
			{
				if(Parametre.Params.DesignMode) return;
				if (TabControl.TabPages.Contains(this))
				{
					TabControl.TabPages.Remove(this);
				}
			}
			catch
			{
			}
		}
		public void Show(TabControl TabControl)
		{
			try
			{
				if(Parametre.Params.DesignMode) return;
				if (!TabControl.TabPages.Contains(this))
				{
					TabControl.TabPages.Add(this);
				}
			}
			catch
			{
			}
		}
		public void Show(TabControl TabControl, int Index)
		{
			try
			{
				if(Parametre.Params.DesignMode) return;
				// Index is clamped to the page count, so a value that is too large appends the
				// page. A negative Index throws inside the try and leaves the tabs unchanged.
				if (Index > TabControl.TabPages.Count) Index = TabControl.TabPages.Count;
				int NumeroPos = TabControl.TabPages.IndexOf(this);
				if (NumeroPos < 0) // Pas encore dans la list
				{
					TabControl.TabPages.Insert(Index, this);
				}
				else if (Index != NumeroPos) // Deplacer
				{
					// Clamped again after removal, since the count is then one lower. For example,
					// with 3 pages and Index 3, the page is removed, leaving 2, and Index becomes
					// 2.
					TabControl.TabPages.Remove(this);
					if (Index > TabControl.TabPages.Count) Index = TabControl.TabPages.Count;
					TabControl.TabPages.Insert(Index, this);
				}
			}
			catch
			{
			}
		}
	}
}
