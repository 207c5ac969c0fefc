/*
 * Carries a list item and an index for a swap event, given through the constructor or the public
 * fields.
 */
namespace Listes.DragDroppers
{
    using System;

	public class SwapEventArgs : System.EventArgs
	{
		public BListViewItem Item;
		public int Index;

		public SwapEventArgs() {}

		public SwapEventArgs(BListViewItem Item, int Index)
		{
			this.Item = Item;
			this.Index = Index;
		}
	}
}
