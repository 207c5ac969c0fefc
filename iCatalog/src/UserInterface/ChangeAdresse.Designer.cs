using System;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace iCatalog.UserInterface
{
    public class ChangeAdresse : global::ObnoTor.VForm
    {
        private TypeAdresse _TypeAdresse;
        private sydaZo.GestionCdes.CommandeClient _CdeClient;

        private System.ComponentModel.IContainer components = null;
        private VButtonTemplate vButtonClose;
        private VButtonTemplate vButtonSelect;
        private Clients.TabForms.BrowseAdresses browseAdresses1;
        private MelnoBex.VGroupBox vGroupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        public ChangeAdresse()
        {
            this.InitializeComponent();
        }

        public ChangeAdresse(TypeAdresse TypeAdresse, sydaZo.GestionCdes.CommandeClient cdeclient) : this()
        {
            this._CdeClient = cdeclient;
            this._TypeAdresse = TypeAdresse;
            if (TypeAdresse == global::iCatalog.UserInterface.TypeAdresse.Facturation)
            {
                this.Text += " facturation";
            }
            else
            {
                this.Text += " livraison";
            }
            this.browseAdresses1.LoadFromTabForm(cdeclient.Client.NoMembre);
        }

        private void vButtonSelect_Click(object sender, EventArgs e)
        {
            if (this.browseAdresses1.browse1.SelectValide())
            {
                try
                {
                    string no_adresse = Convert.ToString(this.browseAdresses1.browse1.ChampDeReference);
                    DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                    traitment.TraitmentProc += delegate (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
                    {
                        InfosReaders.InfosAdresse adr = InfosReaders.InfosAdresse.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, no_adresse);
                        if (this._TypeAdresse == global::iCatalog.UserInterface.TypeAdresse.Livraison)
                        {
                            this._CdeClient.SetAdresseLivraison(adr);
                        }
                        else
                        {
                            this._CdeClient.SetAdresseFacturation(adr);
                        }
                        ((PrepareCde)base.Owner).RecordCommande(Source);
                    };
                    traitment.TraitmentComplete += delegate (DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        base.Close();
                    };
                    traitment.BeginExecute(this, new object[0]);
                }
                catch (Exception exception)
                {
                    logger.RensarenLogs.logs.AddError(exception);
                }
            }
        }

        private void vButtonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonSelect = new MelnoBex.Templates.VButtonTemplate();
            this.browseAdresses1 = new Clients.TabForms.BrowseAdresses();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // vButtonClose
            //
            this.vButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(545, 310);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 0;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
            //
            // vButtonSelect
            //
            this.vButtonSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonSelect.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonSelect.IconSize = 32;
            this.vButtonSelect.Image = null;
            this.vButtonSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSelect.ImageFromIconPack = "Ok";
            this.vButtonSelect.Location = new System.Drawing.Point(517, 263);
            this.vButtonSelect.MultiLineLabel = true;
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
            this.vButtonSelect.TabIndex = 1;
            this.vButtonSelect.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Click += new System.EventHandler(this.vButtonSelect_Click);

            // 
            // browseAdresses1
            // 
            this.browseAdresses1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseAdresses1.BackColor = System.Drawing.SystemColors.Control;
            this.browseAdresses1.BrowseParent = null;
            this.browseAdresses1.Location = new System.Drawing.Point(6, 19);
            this.browseAdresses1.Name = "browseAdresses1";
            this.browseAdresses1.ShowButtonAdrPrincipale = false;
            this.browseAdresses1.Size = new System.Drawing.Size(602, 267);
            this.browseAdresses1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.browseAdresses1, "");
            //
            // vGroupBox1
            //
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vButtonSelect);
            this.vGroupBox1.Controls.Add(this.browseAdresses1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(614, 292);
            this.vGroupBox1.TabIndex = 3;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Sélectionner une adresse";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            //
            // ChangeAdresse
            //
            this.AcceptButton = this.vButtonSelect;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonClose;
            this.ClientSize = new System.Drawing.Size(638, 345);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonClose);
            this.Name = "ChangeAdresse";
            this.Text = "Changement de l'adresse de";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
