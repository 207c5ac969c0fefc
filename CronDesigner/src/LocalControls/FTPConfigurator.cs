/*
 * A user control that maps FTP connection fields to a VNWURL and back, and tests those settings by
 * logging in to the server. The URL getter builds the address from the host box, credentials, the
 * passive and SSL checkboxes, and the directory. The setter fills the same fields from an address.
 * The check button reads the address through the getter and logs in through a proxy-aware client
 * inside a progress task.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RenraLix;

namespace CronDesigner.LocalControls
{
    public partial class FTPConfigurator : MelnoBex.VUserControl
    {
        /// <summary>
        /// URL du serveur FTP
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NetworkLayer.Utilitaires.VNWURL URL
        {
            get
            {
                NetworkLayer.Utilitaires.VNWURL U = new NetworkLayer.Utilitaires.VNWURL();
                // The last piece after ':' is taken as the port and the piece before it as the
                // host, so "srv:2121" gives host "srv" and port 2121, and any earlier pieces are
                // dropped.
                string[] H = vTextBoxHost.Text.Trim().Split(':');
                if (H.Length > 1)
                {
                    U.Host = H[H.Length - 2];
                    try
                    {
                        // 21 is assigned first so that a non-numeric suffix, whose exception is
                        // swallowed, leaves the default: "srv:abc" yields port 21.
                        U.Port = 21;
                        U.Port = (ushort)Convert.ToInt32(H[H.Length - 1]);
                    }
                    catch { ; }
                }
                else
                {
                    U.Host = H[0];
                    U.Port = 21;
                }
                U.Password = vTextBoxPass.Text;
                U.User = vTextBoxUser.Text;
                // Passive mode adds a leading "p" and SSL a trailing "s", giving ftp, pftp, ftps
                // or pftps, the same four names the setter recognizes.
                U.Protocol = "ftp";
                if (vCheckBoxPassif.Checked)
                    U.Protocol = "p" + U.Protocol;
                if (vCheckBoxSSL.Checked)
                    U.Protocol = U.Protocol + "s";
                // "dir\sub" becomes "dir/sub/", and an empty directory becomes "/".
                U.Path = vTextBoxPath.Repertoire.Replace('\\', '/');
                if (!U.Path.EndsWith("/"))
                    U.Path += "/";

                return U;
            }
            set
            {
                // A null value leaves every field unchanged.
                if (value != null)
                {
                    vTextBoxHost.Text = value.Host;
                    // Port 21 is left out of the text because the getter supplies it when no port
                    // is given.
                    if (value.Port != 21)
                        vTextBoxHost.Text += ":" + Convert.ToString(value.Port);
                    vTextBoxPass.Text = value.Password;
                    vTextBoxUser.Text = value.User;
                    vTextBoxPath.Repertoire = value.Path;
                    // Any other protocol name leaves both checkboxes as they were.
                    switch(value.Protocol.ToLower())
                    {
                        case "ftp" :
                            vCheckBoxPassif.Checked = vCheckBoxSSL.Checked = false;
                            break;
                        case "pftp" :
                            vCheckBoxPassif.Checked = true;
                            vCheckBoxSSL.Checked = false;
                            break;
                        case "ftps" :
                            vCheckBoxPassif.Checked = false;
                            vCheckBoxSSL.Checked = true;
                            break;
                        case "pftps" :
                            vCheckBoxPassif.Checked = vCheckBoxSSL.Checked = true;
                            break;
                    }
                    
                    
                }
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public FTPConfigurator()
        {
            InitializeComponent();
        }

        private void FTPConfigurator_Enter(object sender, EventArgs e)
        {

        }

        private void vButtonCheck_Click(object sender, EventArgs e)
        {
            DesignProgress.Traitment T = new DesignProgress.Traitment();
            T.Title = LoadResources.LoadPack.Translate("Test du site FTP fourni");
            // Only success shows a message; on failure this handler does nothing and leaves
            // ExceptionHandled as it was.
            T.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                    MessageBox.Show(LoadResources.LoadPack.Translate("Félicitations, le site FTP est correctement paramétré !"),
                        LoadResources.LoadPack.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            T.TraitmentProc += delegate (DesignProgress.Traitment Source, 
                TemplateObjet.ProgressStats Stats)
            {
                NetworkLayer.Utilitaires.VNWURL U = URL;
                // The proxy comes from the current user's "ParamsProxy" parameter, parsed as a
                // URL.
                NetworkLayer.Utilitaires.FtpClient Client = new NetworkLayer.Utilitaires.FtpClient(
                    NetworkLayer.Utilitaires.VNWURL.FromString(Parametre.CurrentUser.Params.GetString("ParamsProxy")));
                Client.URL = U;
                // Success means Login and Close return without throwing, so the completion handler
                // receives a null Error.
                Client.Login(Source);
                Client.Close();
            };
            T.BeginExecute(FindForm());
        }
    }
}
