using System.Windows.Forms;

namespace TemplateRecord
{
    using Listes;
	public partial class RecordObjectContainer : ObnoTor.VForm, IBrowseRecordFormTemplateContainer
	{
	}
}
