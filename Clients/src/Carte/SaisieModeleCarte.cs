/*
 * Provides a Windows Forms dialog for editing critmodtypecarte rows through an AvModele control,
 * which joins them to articles by tariff and card type. The form hands the control its Previous,
 * Next and Save-and-next buttons. The entity number passes straight through to the control, and
 * the form's modified state is the control's Modif flag. When the control asks for extra fields,
 * the form adds a fixed option and an amount taken from the current row. In entry mode, keypad
 * shortcuts press the navigation buttons.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelleLio;
using RepCommon;
using RepGestionBase.Replication;

#endregion

namespace Clients.Carte
{
    /// <summary>
    ///     Formulaire de saisie de la table critmodtypecarte destiné au calcul
    ///     de la remise sur modèle d'une carte cliente
    /// </summary>
    public class SaisieModeleCarte : ObnoTor.VForm
    {
        /// <summary>
        /// Designer container, released in Dispose only when it is not null.
        /// </summary>
        private IContainer components = null;

        private AvModele avModele1;
        private MelnoBex.Templates.VButtonTemplate vBClose;
        private MelnoBex.VButton vEnregistrement;
        private MelnoBex.VButton vPrecedant;
        private MelnoBex.VButton vSuivant;

        /// <summary>
        /// Stores nothing itself; every read and write goes to avModele1, which the constructor
        /// creates.
        /// </summary>
        public string No_Ent
        {
            get { return avModele1.No_Ent; }
            set { avModele1.No_Ent = value; }
        }

        /// <summary>
        ///     Constructeur par défaut
        /// </summary>
        public SaisieModeleCarte()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Fermeture de la fenêtre
        /// </summary>
        /// <param name="sender">Le controle qui l'évoque</param>
        /// <param name="e">Le contenu de l'evenement</param>
        private void vBClose_Click(Object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     Teste s'il y a eu des modifications
        /// </summary>
        /// <returns>Booléen précisant s'il y a eu des modifications</returns>
        protected override Boolean ContainHasBeenModified()
        {
            // The form keeps no edit state of its own, so the control's flag is the only source.
            return avModele1.Modif;
        }

        /// <summary>
        /// Runs when the control raises AddField; both fields are appended to the list the control
        /// supplied.
        /// </summary>
        private void avModele1_AddField(object sender, AvModele.EventFieldArgs e)
        {
            e.Fields.Add(new Field("option", "0"));
            // The entry column's Donnees is cast to an object array, and its first element is
            // converted to decimal and SQL-formatted. A value that Convert.ToDecimal cannot parse
            // throws here.
            e.Fields.Add(new Field("montant",
                StringSQL.FormatSQLDecimal(Convert.ToDecimal(((Object[]) e.BListViewItem.data[avModele1.PosColonneSaisie].
                    Donnees)[0]))));
        }

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
             
            // Outside entry mode, every key goes to the base handling unchanged.
            if (avModele1.ModeSaisie)
            {
                
                switch (keyData)
                {

                    // Returning true marks the key as consumed, so the focused control never
                    // receives it.
                    case Keys.Add:
                        {
                            vSuivant.PerformClick();
                            return true;
                        }
                    case Keys.Subtract:
                        {
                            vPrecedant.PerformClick();
                            return true;
                        }
                    case Keys.Enter:
                        {
                            vEnregistrement.PerformClick();
                            return true;
                        }     
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        ///     Libère les ressources utilisées
        /// </summary>
        /// <param name="disposing">
        ///     Vrai si ressources gérées doivent être libérées ; faux sinon
        /// </param>
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only on an explicit dispose, never from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        ///     Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///     le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vPrecedant = new MelnoBex.VButton();
            this.vEnregistrement = new MelnoBex.VButton();
            this.vBClose = new MelnoBex.Templates.VButtonTemplate();
            this.vSuivant = new MelnoBex.VButton();
            this.avModele1 = new TelleLio.AvModele();
            this.SuspendLayout();
            // 
            // vPrecedant
            // 
            this.vPrecedant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vPrecedant.IconSize = 32;
            this.vPrecedant.ImageFromIconPack = null;
            this.vPrecedant.Location = new System.Drawing.Point(520, 504);
            this.vPrecedant.MultiLineLabel = true;
            this.vPrecedant.Name = "vPrecedant";
            this.vPrecedant.Size = new System.Drawing.Size(83, 23);
            this.vPrecedant.TabIndex = 3;
            this.vPrecedant.Text = "&Précédant (-)";
            this.vToolTip.SetToolTip(this.vPrecedant, "");
            this.vPrecedant.UseVisualStyleBackColor = true;
            // 
            // vEnregistrement
            // 
            this.vEnregistrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vEnregistrement.AutoSize = true;
            this.vEnregistrement.IconSize = 32;
            this.vEnregistrement.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vEnregistrement.ImageFromIconPack = "WorkingOn";
            this.vEnregistrement.Location = new System.Drawing.Point(699, 504);
            this.vEnregistrement.MultiLineLabel = true;
            this.vEnregistrement.Name = "vEnregistrement";
            this.vEnregistrement.Size = new System.Drawing.Size(162, 23);
            this.vEnregistrement.TabIndex = 2;
            this.vEnregistrement.Text = "Suivant && &Enregistremant";
            this.vToolTip.SetToolTip(this.vEnregistrement, "Passe à la saisie suivante en enregistrant");
            this.vEnregistrement.UseVisualStyleBackColor = true;
            // 
            // vBClose
            // 
            this.vBClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vBClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vBClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vBClose.IconSize = 32;
            this.vBClose.Image = null;
            this.vBClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBClose.ImageFromIconPack = "Fermer";
            this.vBClose.Location = new System.Drawing.Point(867, 504);
            this.vBClose.MultiLineLabel = true;
            this.vBClose.Name = "vBClose";
            this.vBClose.Size = new System.Drawing.Size(75, 23);
            this.vBClose.TabIndex = 1;
            this.vBClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vBClose, "Ferme la fenêtre");
            this.vBClose.UseVisualStyleBackColor = true;
            this.vBClose.Click += new System.EventHandler(this.vBClose_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vSuivant.AutoSize = true;
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vSuivant.ImageFromIconPack = "WorkingOn";
            this.vSuivant.Location = new System.Drawing.Point(609, 504);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(84, 23);
            this.vSuivant.TabIndex = 4;
            this.vSuivant.Text = "&Suivant (+)";
            this.vToolTip.SetToolTip(this.vSuivant, "Passe à la saisie suivante en enregistrant");
            this.vSuivant.UseVisualStyleBackColor = true;
            // 
            // avModele1
            // 
            this.avModele1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avModele1.BackColor = System.Drawing.SystemColors.Control;
            this.avModele1.BEnregistrement = this.vEnregistrement;
            this.avModele1.BPrecedant = this.vPrecedant;
            this.avModele1.BSuivant = this.vSuivant;
            this.avModele1.ChampsLien = "no_typecarte";
            this.avModele1.Location = new System.Drawing.Point(12, 12);
            this.avModele1.Name = "avModele1";
            this.avModele1.No_Ent = "";
            this.avModele1.PvRemise = "ca.montant";
            this.avModele1.Size = new System.Drawing.Size(930, 486);
            this.avModele1.SqlAddTablePlus = "LEFT JOIN critmodtypecarte AS ca ON(ca.no_article = a.no_article AND ca.no_tarifi" +
    "cation = \'{0}\' AND ca.no_typecarte = \'{1}\')";
            this.avModele1.TabIndex = 0;
            this.avModele1.Table = "critmodtypecarte";
            this.vToolTip.SetToolTip(this.avModele1, "");
            this.avModele1.AddField += new System.EventHandler<TelleLio.AvModele.EventFieldArgs>(this.avModele1_AddField);
            // 
            // SaisieModeleCarte
            // 
            this.AcceptButton = this.vEnregistrement;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vBClose;
            this.ClientSize = new System.Drawing.Size(954, 535);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedant);
            this.Controls.Add(this.vEnregistrement);
            this.Controls.Add(this.vBClose);
            this.Controls.Add(this.avModele1);
            this.Name = "SaisieModeleCarte";
            this.Text = "Saisie des \"Remise sur modèles\" pour les cartes de fidélité client";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
