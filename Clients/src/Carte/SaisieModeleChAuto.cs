/*
 * Window for entering discount amounts per item on a gift-voucher model. An AvModele grid does the
 * editing against the critmodchauto table, linked by no_paramchauto. The form forwards No_Ent to
 * the grid and reports the grid's Modif flag as its modified state. When the grid builds a row to
 * write, the AddField handler supplies the option and amount columns. In entry mode, Enter, keypad
 * plus and keypad minus press the save, next and previous buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using RepGestionBase.Replication;
using MelnoBex;
using MelnoBex.Templates;
using TelleLio;

namespace Clients.Carte
{
    /// <summary>
    /// Ecran de saisie pour les modèles de chèques cadeaux
    /// </summary>
    public class SaisieModeleChAuto : VForm
    {
        private IContainer components;
        /// <summary>
        /// The three VButton fields below are handed to this grid as BEnregistrement, BSuivant and
        /// BPrecedant, and this form attaches no Click handler to them itself.
        /// </summary>
        private AvModele avModele1;
        private VButtonTemplate vBClose;
        private VButton vEnregistrement;
        private VButton vPrecedant;
        private VButton vSuivant;

        /// <summary>
        /// Enregistrements à saisir
        /// </summary>
        public string No_Ent
        {
            // Holds no value of its own: reads and writes go straight to the grid.
            get { return avModele1.No_Ent; }
            set { avModele1.No_Ent = value; }
        }
        
        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieModeleChAuto()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clique sur la fermeture de la fenêtre
        /// </summary>
        private void vBClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        protected override bool ContainHasBeenModified()
        {
            // Whether there are unsaved changes is decided by the grid alone.
            return avModele1.Modif;
        }


        /// <summary>
        /// Ajoute un champ de réduction pour un modele de chèque
        /// </summary>
        private void avModele1_AddField(object sender, AvModele.EventFieldArgs e)
        {
            // Each row written gets option fixed to "0".
            e.Fields.Add(new Field("option", "0"));
            // The amount is the first element of the object array stored in the entry column of
            // the row, converted to decimal and formatted for SQL.
            e.Fields.Add(new Field("montant", RepCommon.StringSQL.FormatSQLDecimal(Convert.ToDecimal(((object[])(e.BListViewItem.data[avModele1.PosColonneSaisie].Donnees))[0]))));
        }

        /// <summary>
        /// Permet de lier les touches pour passer au enregsitrement suivant/précédant ou fermer la fenêtre
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Outside entry mode, every key goes to the base handling unchanged.
            if (avModele1.ModeSaisie)
            {
                // keyData includes modifier bits, so Shift or Ctrl combinations match no case and
                // fall through to the base call.
                switch ((int)keyData)
                {
                    // The keypad separator is not intercepted here and reaches the base handling.
                    case (int) (Keys.Separator):
                        break;

                    //Permet d'enregistrer en appuyant sur la touche entrer
                    case (int)Keys.Enter :
                        {
                            vEnregistrement.PerformClick();
                            // Returning true stops the key from reaching the focused control.
                            return true;
                        }

                    //Permet de passer à l'enregistrement suivant
                    case (int) Keys.Add:
                        {
                            vSuivant.PerformClick();
                            return true;
                        }

                    //Permet de passer à l'enregistrement précédant
                    case (int) Keys.Subtract:
                        {
                            vPrecedant.PerformClick();
                            return true;
                        }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Code généré par le Concepteur Windows Forms

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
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
			this.avModele1.ChampsLien = "no_paramchauto";
			this.avModele1.Location = new System.Drawing.Point(12, 12);
			this.avModele1.Name = "avModele1";
			this.avModele1.No_Ent = "";
			this.avModele1.PvRemise = "ca.montant";
			this.avModele1.Size = new System.Drawing.Size(930, 486);
			this.avModele1.SqlAddTablePlus = "LEFT JOIN critmodchauto AS ca ON(ca.no_article = a.no_article AND ca.no_tarificati" +
    "on = \'{0}\' AND ca.no_paramchauto = \'{1}\')";
			this.avModele1.TabIndex = 0;
			this.avModele1.Table = "critmodchauto";
			this.vToolTip.SetToolTip(this.avModele1, "");
			this.avModele1.AddField += new System.EventHandler<TelleLio.AvModele.EventFieldArgs>(this.avModele1_AddField);
			// 
			// SaisieModeleChAuto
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
			this.Name = "SaisieModeleChAuto";
			this.Text = "Saisie des \"Remise sur modèles\" pour les chèques cadeaux";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

    }
}
