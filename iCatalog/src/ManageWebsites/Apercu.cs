/*
 * Shows a caller-supplied HTML string in the form's embedded browser control.
 */
using System.Windows.Forms;
using ObnoTor;
using MelnoBex;

namespace iCatalog.ManageWebsites
{
	public partial class Apercu : VForm
	{
		public Apercu()
		{
			InitializeComponent();
		}

		public void SetContent(string content)
		{
			vWebBrowser1.DocumentText = content;
		}

	}

}
