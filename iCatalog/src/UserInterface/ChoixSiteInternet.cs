/*
 * A fixed-size dialog asks for a website and a member client, each picked through a search box,
 * and builds a customer order for them when validated. The site box starts on the user's default
 * website. Validating checks that both choices exist, reads the site configuration, creates the
 * order under the user's profile, attaches the client and their default address, and copies the
 * billing address to delivery. CdeClient is set and the dialog closes with OK only when every step
 * succeeds. On any failure the dialog stays open.
 */
using System;
using System.Windows.Forms;
using TemplateObjet;
using LienSGBDM;
using Parametre;
using sydaZo.GestionCdes;

namespace iCatalog.UserInterface
{
    /// <summary>
    /// Choix du site Internet et du client d'une nouvelle commande (bouton "Créer" de
    /// ListeCdeInternet) : à la validation, CdeClient est la nouvelle commande de ce site, au profil
    /// de l'utilisateur, pour ce client, facturée et livrée à son adresse (celle de sa famille,
    /// comme 014 ModifReservation), que PrepareCde prépare ensuite.
    /// </summary>
    public class ChoixSiteInternet : ObnoTor.VForm
    {
        private RenraLix.AvRechFile avRechFileSite;
        private MelnoBex.VLabel vLabelSite;
        private RenraLix.AvRechFile avRechFileClient;
        private MelnoBex.VLabel vLabelClient;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateAnnuler;

        /// <summary>
        /// Stays null until a validation completes, so a caller reading CdeClient after Cancel gets
        /// null.
        /// </summary>
        private CommandeClient _CdeClient = null;

        public CommandeClient CdeClient
        {
            get { return _CdeClient; }
        }

        public ChoixSiteInternet()
        {
            avRechFileSite = new RenraLix.AvRechFile();
            vLabelSite = new MelnoBex.VLabel();
            avRechFileClient = new RenraLix.AvRechFile();
            vLabelClient = new MelnoBex.VLabel();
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
            // Preselects the user's default website so the common case needs no search.
            avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
            vLabelClient.Location = new System.Drawing.Point(12, 42);
            vLabelClient.Size = new System.Drawing.Size(80, 17);
            vLabelClient.Text = "Client : ";
            avRechFileClient.Location = new System.Drawing.Point(95, 39);
            avRechFileClient.Name = "avRechFileClient";
            avRechFileClient.Size = new System.Drawing.Size(220, 21);
            // The client search runs pre-filtered through re_client, linked on no_membre, and the
            // join brings each member's familleclient row into the lookup.
            avRechFileClient.PreActiveRechereche = true;
            avRechFileClient.PreChampRecherche = "champ";
            avRechFileClient.PreLienRecherche = "no_membre";
            avRechFileClient.PreSQLRecherche = "membre";
            avRechFileClient.PreTableRecherche = "re_client";
            avRechFileClient.SQLAddJointure = "LEFT JOIN familleclient AS f ON(membre.no_familleclient = f.no_familleclient)";
            avRechFileClient.TableToUse = RenraLix.AvRechFile.table.Membre;
            vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            vButtonTemplateOK.Location = new System.Drawing.Point(159, 77);
            vButtonTemplateOK.Name = "vButtonTemplateOK";
            vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            vButtonTemplateOK.Text = "&Valider";
            vButtonTemplateOK.Click += new EventHandler(vButtonTemplateOK_Click);
            vButtonTemplateAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            // Cancel closes through its DialogResult alone and never builds an order.
            vButtonTemplateAnnuler.DialogResult = DialogResult.Cancel;
            vButtonTemplateAnnuler.Location = new System.Drawing.Point(240, 77);
            vButtonTemplateAnnuler.Name = "vButtonTemplateAnnuler";
            vButtonTemplateAnnuler.Size = new System.Drawing.Size(75, 23);
            vButtonTemplateAnnuler.Text = "&Annuler";
            // Enter runs the OK click handler and Escape triggers Cancel.
            AcceptButton = vButtonTemplateOK;
            CancelButton = vButtonTemplateAnnuler;
            ClientSize = new System.Drawing.Size(330, 112);
            Controls.Add(vLabelSite);
            Controls.Add(avRechFileSite);
            Controls.Add(vLabelClient);
            Controls.Add(avRechFileClient);
            Controls.Add(vButtonTemplateOK);
            Controls.Add(vButtonTemplateAnnuler);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ChoixSiteInternet";
            Text = "Site Internet et client de la nouvelle commande";
            ResumeLayout(false);
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // The site is checked first, and because of the short-circuit the client is checked
            // only if the site exists; either failure leaves the dialog open.
            if (!avRechFileSite.CheckMustExist(true) || !avRechFileClient.CheckMustExist(true))
                return;
            try
            {
                // This single ProgressTraitment is shared by every read below.
                ProgressTraitment Lecture = new ProgressTraitment();
                ConfigSiteInternet Site = ConfigSiteInternet.CreateFromNo(Lecture, SGBDM.ListeConnexions, avRechFileSite.Choix);
                // A site number with no readable configuration returns quietly, with no order and
                // the dialog still open.
                if (Site == null)
                    return;
                CommandeClient Cde = new CommandeClient(Site, CurrentUser.Params.No_Profil, CurrentUser.Params);
                // The client is attached before the default addresses are set, and delivery copies
                // the billing address only after that step has filled it.
                Cde.SetClient(InfosReaders.InfosClient.CreateFromNo(Lecture, SGBDM.ListeConnexions, avRechFileClient.Choix));
                Cde.SetDefaultClientAdresse(Lecture, SGBDM.ListeConnexions);
                Cde.SetAdresseLivraison(Cde.AdresseFacturation);
                // Assigned only after every step succeeded, so an exception never exposes a
                // half-built order.
                _CdeClient = Cde;
            }
            catch (Exception Erreur)
            {
                // Errors are logged and the method returns before DialogResult is set, so the user
                // can correct the choices.
                logger.RensarenLogs.logs.AddError(Erreur);
                return;
            }
            // Reached only on success; OK tells the caller that CdeClient holds the new order.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
