/*
 * Dialog that imports a theme file chosen by the user, applies it at once and then opens a
 * ThemeAccept window holding the previous parameters and theme, so the change can be confirmed or
 * undone there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TemplateObjet.ParamsControl;

namespace Parametrage
{
    public partial class ImportTheme : ObnoTor.VForm
    {
        public ImportTheme()
        {
            InitializeComponent();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // With no file chosen, the file selector is highlighted instead and the dialog stays
            // open.
            if (avFichier1.Fichier != "")
            {
                try
                {
                    ThemeFileContent theme = new ThemeFileContent();
                    using (StreamReader reader = new StreamReader(avFichier1.Fichier))
                    using (XmlReader xmlReader = XmlReader.Create(reader))
                    {
                        theme.ReadXml(xmlReader);
                    }

                    // Both snapshots are taken before ApplyToCurrent; taken after it, they would
                    // already hold the imported theme.
                    ThemeAccept accept = new ThemeAccept();
                    accept.OldValues = (ParamsValues)Parametre.CurrentUser.Params.Clone();
                    accept.OldTheme = ThemeFileContent.CreateWithCurrent();
                    theme.ApplyToCurrent();
                    ObnoTor.WindowsManager.Manager.Open(null, accept);
                    this.Close();
                }
                catch (Exception ex)
                {
                    // Any failure in reading, snapshotting or applying is only logged, and the
                    // dialog stays open.
                    logger.RensarenLogs.logs.AddError(ex);
                }
            }
            else
            {
                new ObnoTor.VCtrlHotSpot(avFichier1, 150994945);
            }
        }
    }
}
