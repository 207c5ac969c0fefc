using System;
using System.Windows.Forms;
using TemplateObjet;
using LienSGBDM;
using Parametre;
using sydaZo.GestionCdes;

namespace iCatalog.UserInterface
{
    /// <summary>
    /// Choix du site Internet d'une nouvelle commande (bouton "Créer" de ListeCdeInternet) : à la
    /// validation, CdeClient est la nouvelle commande de ce site, au profil de l'utilisateur, que
    /// PrepareCde prépare ensuite.
    /// </summary>
    public class ChoixSiteInternet : ObnoTor.VForm
    {
        private RenraLix.AvRechFile avRechFileSite;
        private MelnoBex.VLabel vLabelSite;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateAnnuler;

        private CommandeClient _CdeClient = null;

        public CommandeClient CdeClient
        {
            get { return _CdeClient; }
        }

        public ChoixSiteInternet()
        {
            avRechFileSite = new RenraLix.AvRechFile();
            vLabelSite = new MelnoBex.VLabel();
            vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            vButtonTemplateAnnuler = new MelnoBex.Templates.VButtonTemplate();
            SuspendLayout();
            vLabelSite.Location = new System.Drawing.Point(12, 15);
            vLabelSite.Size = new System.Drawing.Size(80, 17);
            vLabelSite.Text = "Site : ";
            avRechFileSite.Location = new System.Drawing.Point(95, 12);
            avRechFileSite.Name = "avRechFileSite";
            avRechFileSite.Size = new System.Drawing.Size(220, 21);
            avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
            vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            vButtonTemplateOK.Location = new System.Drawing.Point(159, 50);
            vButtonTemplateOK.Name = "vButtonTemplateOK";
            vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            vButtonTemplateOK.Text = "&Valider";
            vButtonTemplateOK.Click += new EventHandler(vButtonTemplateOK_Click);
            vButtonTemplateAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            vButtonTemplateAnnuler.DialogResult = DialogResult.Cancel;
            vButtonTemplateAnnuler.Location = new System.Drawing.Point(240, 50);
            vButtonTemplateAnnuler.Name = "vButtonTemplateAnnuler";
            vButtonTemplateAnnuler.Size = new System.Drawing.Size(75, 23);
            vButtonTemplateAnnuler.Text = "&Annuler";
            AcceptButton = vButtonTemplateOK;
            CancelButton = vButtonTemplateAnnuler;
            ClientSize = new System.Drawing.Size(330, 85);
            Controls.Add(vLabelSite);
            Controls.Add(avRechFileSite);
            Controls.Add(vButtonTemplateOK);
            Controls.Add(vButtonTemplateAnnuler);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ChoixSiteInternet";
            Text = "Site Internet de la nouvelle commande";
            ResumeLayout(false);
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            if (!avRechFileSite.CheckMustExist(true))
                return;
            ConfigSiteInternet Site = ConfigSiteInternet.CreateFromNo(new ProgressTraitment(), SGBDM.ListeConnexions, avRechFileSite.Choix);
            if (Site == null)
                return;
            _CdeClient = new CommandeClient(Site, CurrentUser.Params.No_Profil, CurrentUser.Params);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
