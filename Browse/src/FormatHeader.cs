/*
 * Declares one delegate type taking a data reader, an int, column headers and list items.
 */
using System.Windows.Forms;
using System.Data;
using Listes ;

namespace Browse
{
	#region delegate
	public delegate void PTransformeGT(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items);
	#endregion
}
