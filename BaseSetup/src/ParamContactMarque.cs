/*
 * Builds the marque contact list window from its designer layout, then forces phone and fax
 * formats on the tel1, tel2, tel3 and fax columns.
 */
using System.Windows.Forms;

namespace BaseSetup
{
    public partial class ParamContactMarque : Templates.ManagingWindow
    {
        public ParamContactMarque()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates these headers; "f" is the
            // contactmarque alias used in SqlAddTable.
            Browse.AutoFormat.ForceFormat(browseColumnHeader8, Browse.FormatHeaderType.Telephone1, "f");
            Browse.AutoFormat.ForceFormat(browseColumnHeader9, Browse.FormatHeaderType.Telephone2, "f");
            Browse.AutoFormat.ForceFormat(browseColumnHeader10, Browse.FormatHeaderType.Telephone3, "f");
            Browse.AutoFormat.ForceFormat(browseColumnHeader11, Browse.FormatHeaderType.Fax, "f");
        }
    }
}
