/*
 * Shows a dialog listing the certificates that a licence server returns for the current licence,
 * and lets the user pick one. The constructor hands GetCertificates to the list as its filler.
 * Selection changes turn the Valider button on or off. Clicking Valider copies the certificate
 * object stored in the selected row into ChoosedCertificate. Callers read ChoosedCertificate after
 * the dialog closes: it stays null if the user cancels or no row is validly selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using JaldaNex;
using Listes;
using LienSGBDM;
using MelnoBex;
using MelnoBex.Templates;
using System.Net;
using System.Collections.Specialized;

namespace Parametrage.Replication
{
    public class StoreCertificatesChooser : VForm
    {
        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private Listes.ListeAvecBouton listeAvecBouton1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateValid;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        /// <summary>
        /// Holds the picked certificate. It is written only by vButtonTemplateValid_Click, so a
        /// null value after closing means nothing was chosen.
        /// </summary>
        public X509Certificate2 ChoosedCertificate = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreCertificatesChooser));
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.listeAvecBouton1 = new Listes.ListeAvecBouton();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateValid = new MelnoBex.Templates.VButtonTemplate();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(666, 32);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // listeAvecBouton1
            // 
            this.listeAvecBouton1.AllowDrop = true;
            this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.BCreer = null;
            this.listeAvecBouton1.BModifier = null;
            this.listeAvecBouton1.BSelect = null;
            this.listeAvecBouton1.BSupprimer = null;
            this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader3});
            this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Location = new System.Drawing.Point(12, 44);
            this.listeAvecBouton1.Name = "listeAvecBouton1";
            this.listeAvecBouton1.SelectNiveauTree = 0;
            this.listeAvecBouton1.Size = new System.Drawing.Size(666, 195);
            this.listeAvecBouton1.TabIndex = 0;
            this.listeAvecBouton1.TailleHeader = 20;
            this.listeAvecBouton1.Tailleligne = 18;
            this.listeAvecBouton1.TailleSupHeader = 20;
            this.listeAvecBouton1.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeAvecBouton1, "");
            this.listeAvecBouton1.TreeColumn = null;
            this.listeAvecBouton1.TypeFormSaisie = "";
            this.listeAvecBouton1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeAvecBouton1_SelectedIndexChanged);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(603, 245);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 1;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vButtonTemplateValid
            // 
            this.vButtonTemplateValid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateValid.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateValid.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateValid.IconSize = 32;
            this.vButtonTemplateValid.Image = null;
            this.vButtonTemplateValid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateValid.ImageFromIconPack = "Ok";
            this.vButtonTemplateValid.Location = new System.Drawing.Point(522, 245);
            this.vButtonTemplateValid.MultiLineLabel = true;
            this.vButtonTemplateValid.Name = "vButtonTemplateValid";
            this.vButtonTemplateValid.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateValid.TabIndex = 2;
            this.vButtonTemplateValid.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateValid, "");
            this.vButtonTemplateValid.UseVisualStyleBackColor = true;
            this.vButtonTemplateValid.Click += new System.EventHandler(this.vButtonTemplateValid_Click);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.listeAvecBouton1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Certificat attribué à :";
            this.bColumnHeader1.Width = 200;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.listeAvecBouton1;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 1;
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Nom de la machine installée";
            this.bColumnHeader2.Width = 160;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.listeAvecBouton1;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.PosIndex = 2;
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Text = "N.U.R.";
            this.bColumnHeader3.Width = 60;
            // 
            // StoreCertificatesChooser
            // 
            this.AcceptButton = this.vButtonTemplateValid;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(690, 280);
            this.Controls.Add(this.vButtonTemplateValid);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.listeAvecBouton1);
            this.Controls.Add(this.vExplainations1);
            this.Name = "StoreCertificatesChooser";
            this.Text = "Magasin de certificats publiques";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        #endregion

        public StoreCertificatesChooser()
        {
            // InitializeComponent must run first, because it creates listeAvecBouton1; assigning
            // ThreadStart before it would dereference a null field.
            InitializeComponent();

            // The list fills itself through this delegate, so the certificate request runs when
            // the list refreshes, not when the dialog is constructed.
            listeAvecBouton1.ThreadStart = new ListeAvecBouton.ListDelegateOrder(GetCertificates);
        }

        
        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vButtonTemplateValid_Click(object sender, EventArgs e)
        {
            // The selection is checked again here, not just trusted from the button's enabled
            // state. Without a valid selection ChoosedCertificate is left unchanged.
            if (listeAvecBouton1.SelectValide())
            {
                // Column 3 of each row holds the X509Certificate2 object built in GetCertificates;
                // the cast depends on that column order.
                ChoosedCertificate = (X509Certificate2)listeAvecBouton1.Items[listeAvecBouton1.Selected].data[3].donnee;
            }
            // The dialog closes whether or not a certificate was taken, so the caller must test
            // ChoosedCertificate rather than assume one.
            this.Close();
        }

        private void listeAvecBouton1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Valider is enabled only while the list reports a valid selection, so an empty or
            // cleared list leaves it disabled.
            if (listeAvecBouton1.SelectValide())
            {
                vButtonTemplateValid.Enabled = true;
                return;
            }
            vButtonTemplateValid.Enabled = false;
        }

        /// <summary>
        /// Clears the list first, so a missing licence or an empty response leaves it empty. Each
        /// non-empty response line is split on ';': field 0 is shown as is, field 1 is Base64 UTF-8
        /// text, field 2 is the Base64 certificate.
        /// </summary>
        private void GetCertificates(ref BListViewItem IndexDeSelection, BListViewItemCollection Items)
        {
            Items.Clear();

            // With no current licence there are no credentials to send, so no request is made and
            // the list stays empty after the Clear above.
            JaldaNex.JaldaNex lic = SGBDM.Replicateur.CurrentLicence;

            if (lic != null)
            {

                WebClient Client = new WebClient();

                NameValueCollection ClientParameters = new NameValueCollection();

                ClientParameters.Add("action", "certificates");
                // The licence ID and passphrase travel as POST form fields together with the
                // "certificates" action.
                ClientParameters.Add("licence_id", lic.LicenceID);
                ClientParameters.Add("passphrase", lic.Passphrase);
                // BypassCache forces a fresh request each time, so the list follows the server's
                // current state rather than a cached answer.
                Client.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                // The Replace call turns any "http:" into "https:", so the licence ID and
                // passphrase are only posted over TLS. A network failure throws out of this
                // method.
                string responsebody = UnicodeEncoding.UTF8.GetString(Client.UploadValues("https://licences.example/licence-validation/".Replace("http:", "https:"), "POST", ClientParameters));
                // Splitting on both '\n' and '\r' turns CRLF into an empty string between the two;
                // the empty-line check below drops it.
                foreach (string line in responsebody.Split('\n', '\r'))
                {
                    if (line != "")
                    {
                        // Example: "a;b" yields two fields and is skipped, and "a;b;" yields three
                        // fields with an empty third one and is also skipped. Only a line whose
                        // third field is non-empty reaches the certificate decoding.
                        string[] fields = line.Split(';');
                        // Lines with fewer than three fields or no certificate are skipped. Field
                        // 1 is still decoded without a check, so invalid Base64 there throws
                        // FormatException.
                        if (fields.Length > 2 && fields[2]!="")
                        {
                            // Invalid Base64 in field 2 throws FormatException. Bytes that do not
                            // form a certificate make the constructor throw
                            // CryptographicException; either one aborts the whole fill.
                            X509Certificate2 CertificateToAdd = new X509Certificate2(Convert.FromBase64String(fields[2]));
                            // Row cells are subject, decoded field 1, raw field 0, then the
                            // certificate object. The fourth cell has no header and only carries
                            // the object that vButtonTemplateValid_Click reads back.
                            BListViewItem itemToAdd = new BListViewItem(new BListViewModule[] { new BListViewModule(CertificateToAdd.Subject), new BListViewModule(UnicodeEncoding.UTF8.GetString(Convert.FromBase64String(fields[1]))), new BListViewModule(fields[0]), new BListViewModule(CertificateToAdd) });
                            Items.Add(itemToAdd);
                        }
                    }
                }

            }
        }
    }
}
