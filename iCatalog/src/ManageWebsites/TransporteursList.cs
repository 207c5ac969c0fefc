/*
 * Carrier list window; columns, query and edit form come from designer setup.
 */
namespace iCatalog.ManageWebsites
{
    public partial class TransporteursList : Templates.ManagingWindow
    {
        public TransporteursList()
        {
            InitializeComponent();
        }
    }
}
