namespace CronDesigner.LocalControls
{
    partial class UIParamBon
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            vGroupBox2 = new MelnoBex.VGroupBox();
            vCheckBoxCategories = new MelnoBex.VCheckBox();
            vCheckBoxMSec = new MelnoBex.VCheckBox();
            vCheckBoxMarque = new MelnoBex.VCheckBox();
            vCheckBoxFullRFS = new MelnoBex.VCheckBox();
            vCB_LibCrit = new MelnoBex.VCheckBox();
            vCB_LibMod = new MelnoBex.VCheckBox();
            vCB_PAMP = new MelnoBex.VCheckBox();
            vCB_DateLiv = new MelnoBex.VCheckBox();
            vCB_PVTTC = new MelnoBex.VCheckBox();
            vCB_PAHT = new MelnoBex.VCheckBox();
            vCB_Mult = new MelnoBex.VCheckBox();
            vCB_PVUHT = new MelnoBex.VCheckBox();
            vCB_PAUHT = new MelnoBex.VCheckBox();
            vGroupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // vGroupBox2
            // 
            vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            vGroupBox2.Controls.Add(vCheckBoxCategories);
            vGroupBox2.Controls.Add(vCheckBoxMSec);
            vGroupBox2.Controls.Add(vCheckBoxMarque);
            vGroupBox2.Controls.Add(vCheckBoxFullRFS);
            vGroupBox2.Controls.Add(vCB_LibCrit);
            vGroupBox2.Controls.Add(vCB_LibMod);
            vGroupBox2.Controls.Add(vCB_PAMP);
            vGroupBox2.Controls.Add(vCB_DateLiv);
            vGroupBox2.Controls.Add(vCB_PVTTC);
            vGroupBox2.Controls.Add(vCB_PAHT);
            vGroupBox2.Controls.Add(vCB_Mult);
            vGroupBox2.Controls.Add(vCB_PVUHT);
            vGroupBox2.Controls.Add(vCB_PAUHT);
            vGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            vGroupBox2.Location = new System.Drawing.Point(0, 0);
            vGroupBox2.Name = "vGroupBox2";
            vGroupBox2.Size = new System.Drawing.Size(278, 298);
            vGroupBox2.TabIndex = 1;
            vGroupBox2.TabStop = false;
            vGroupBox2.Text = "Options d'éditions de &bons";
            // 
            // vCheckBoxMSec
            // 
            vCheckBoxMSec.AutoSize = true;
            vCheckBoxMSec.BackColor = System.Drawing.Color.Transparent;
            vCheckBoxMSec.ImageFromIconPack = null;
            vCheckBoxMSec.Location = new System.Drawing.Point(18, 275);
            vCheckBoxMSec.Name = "vCheckBoxMSec";
            vCheckBoxMSec.Size = new System.Drawing.Size(239, 17);
            vCheckBoxMSec.TabIndex = 11;
            vCheckBoxMSec.Text = "Editer les bons dans leur monnaie secondaire";
            vCheckBoxMSec.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMarque
            // 
            vCheckBoxMarque.AutoSize = true;
            vCheckBoxMarque.BackColor = System.Drawing.Color.Transparent;
            vCheckBoxMarque.ImageFromIconPack = null;
            vCheckBoxMarque.Location = new System.Drawing.Point(18, 254);
            vCheckBoxMarque.Name = "vCheckBoxMarque";
            vCheckBoxMarque.Size = new System.Drawing.Size(186, 17);
            vCheckBoxMarque.TabIndex = 10;
            vCheckBoxMarque.Text = "Inclure les informations de marque";
            vCheckBoxMarque.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxFullRFS
            // 
            vCheckBoxFullRFS.AutoSize = true;
            vCheckBoxFullRFS.BackColor = System.Drawing.Color.Transparent;
            vCheckBoxFullRFS.ImageFromIconPack = null;
            vCheckBoxFullRFS.Location = new System.Drawing.Point(18, 233);
            vCheckBoxFullRFS.Name = "vCheckBoxFullRFS";
            vCheckBoxFullRFS.Size = new System.Drawing.Size(213, 17);
            vCheckBoxFullRFS.TabIndex = 9;
            vCheckBoxFullRFS.Text = "Utiliser le nom complet des sous-familles";
            vCheckBoxFullRFS.UseVisualStyleBackColor = true;
            // 
            // vCB_LibCrit
            // 
            vCB_LibCrit.AutoSize = true;
            vCB_LibCrit.BackColor = System.Drawing.Color.Transparent;
            vCB_LibCrit.ImageFromIconPack = null;
            vCB_LibCrit.Location = new System.Drawing.Point(18, 191);
            vCB_LibCrit.Name = "vCB_LibCrit";
            vCB_LibCrit.Size = new System.Drawing.Size(241, 17);
            vCB_LibCrit.TabIndex = 8;
            vCB_LibCrit.Text = "Inclure le libellé critère (déclinaison) si existant";
            vCB_LibCrit.UseVisualStyleBackColor = true;
            // 
            // vCB_LibMod
            // 
            vCB_LibMod.AutoSize = true;
            vCB_LibMod.BackColor = System.Drawing.Color.Transparent;
            vCB_LibMod.ImageFromIconPack = null;
            vCB_LibMod.Location = new System.Drawing.Point(18, 170);
            vCB_LibMod.Name = "vCB_LibMod";
            vCB_LibMod.Size = new System.Drawing.Size(184, 17);
            vCB_LibMod.TabIndex = 7;
            vCB_LibMod.Text = "Inclure le libellé modèle si existant";
            vCB_LibMod.UseVisualStyleBackColor = true;
            // 
            // vCB_PAMP
            // 
            vCB_PAMP.AutoSize = true;
            vCB_PAMP.BackColor = System.Drawing.Color.Transparent;
            vCB_PAMP.ImageFromIconPack = null;
            vCB_PAMP.Location = new System.Drawing.Point(18, 149);
            vCB_PAMP.Name = "vCB_PAMP";
            vCB_PAMP.Size = new System.Drawing.Size(226, 17);
            vCB_PAMP.TabIndex = 6;
            vCB_PAMP.Text = "Considérer le PAMP au lieu du prix d'achat";
            vCB_PAMP.UseVisualStyleBackColor = true;
            // 
            // vCB_DateLiv
            // 
            vCB_DateLiv.AutoSize = true;
            vCB_DateLiv.BackColor = System.Drawing.Color.Transparent;
            vCB_DateLiv.ImageFromIconPack = null;
            vCB_DateLiv.Location = new System.Drawing.Point(18, 128);
            vCB_DateLiv.Name = "vCB_DateLiv";
            vCB_DateLiv.Size = new System.Drawing.Size(229, 17);
            vCB_DateLiv.TabIndex = 5;
            vCB_DateLiv.Text = "Présenter la date de livraison prévisionnelle";
            vCB_DateLiv.UseVisualStyleBackColor = true;
            // 
            // vCB_PVTTC
            // 
            vCB_PVTTC.AutoSize = true;
            vCB_PVTTC.BackColor = System.Drawing.Color.Transparent;
            vCB_PVTTC.ImageFromIconPack = null;
            vCB_PVTTC.Location = new System.Drawing.Point(18, 107);
            vCB_PVTTC.Name = "vCB_PVTTC";
            vCB_PVTTC.Size = new System.Drawing.Size(212, 17);
            vCB_PVTTC.TabIndex = 4;
            vCB_PVTTC.Text = "Afficher le total théorique de vente TTC";
            vCB_PVTTC.UseVisualStyleBackColor = true;
            // 
            // vCB_PAHT
            // 
            vCB_PAHT.AutoSize = true;
            vCB_PAHT.BackColor = System.Drawing.Color.Transparent;
            vCB_PAHT.ImageFromIconPack = null;
            vCB_PAHT.Location = new System.Drawing.Point(18, 86);
            vCB_PAHT.Name = "vCB_PAHT";
            vCB_PAHT.Size = new System.Drawing.Size(171, 17);
            vCB_PAHT.TabIndex = 3;
            vCB_PAHT.Text = "Afficher le prix d'achat HT total";
            vCB_PAHT.UseVisualStyleBackColor = true;
            // 
            // vCB_Mult
            // 
            vCB_Mult.AutoSize = true;
            vCB_Mult.BackColor = System.Drawing.Color.Transparent;
            vCB_Mult.ImageFromIconPack = null;
            vCB_Mult.Location = new System.Drawing.Point(18, 65);
            vCB_Mult.Name = "vCB_Mult";
            vCB_Mult.Size = new System.Drawing.Size(187, 17);
            vCB_Mult.TabIndex = 2;
            vCB_Mult.Text = "Présenter le multiplicateur pratiqué";
            vCB_Mult.UseVisualStyleBackColor = true;
            // 
            // vCB_PVUHT
            // 
            vCB_PVUHT.AutoSize = true;
            vCB_PVUHT.BackColor = System.Drawing.Color.Transparent;
            vCB_PVUHT.ImageFromIconPack = null;
            vCB_PVUHT.Location = new System.Drawing.Point(18, 44);
            vCB_PVUHT.Name = "vCB_PVUHT";
            vCB_PVUHT.Size = new System.Drawing.Size(198, 17);
            vCB_PVUHT.TabIndex = 1;
            vCB_PVUHT.Text = "Afficher le prix de vente TTC unitaire";
            vCB_PVUHT.UseVisualStyleBackColor = true;
            // 
            // vCB_PAUHT
            // 
            vCB_PAUHT.AutoSize = true;
            vCB_PAUHT.BackColor = System.Drawing.Color.Transparent;
            vCB_PAUHT.ImageFromIconPack = null;
            vCB_PAUHT.Location = new System.Drawing.Point(18, 23);
            vCB_PAUHT.Name = "vCB_PAUHT";
            vCB_PAUHT.Size = new System.Drawing.Size(185, 17);
            vCB_PAUHT.TabIndex = 0;
            vCB_PAUHT.Text = "Afficher le prix d'achat HT unitaire";
            vCB_PAUHT.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxCategories
            // 
            vCheckBoxCategories.AutoSize = true;
            vCheckBoxCategories.BackColor = System.Drawing.Color.Transparent;
            vCheckBoxCategories.ImageFromIconPack = null;
            vCheckBoxCategories.Location = new System.Drawing.Point(18, 212);
            vCheckBoxCategories.Name = "vCheckBoxCategories";
            vCheckBoxCategories.Size = new System.Drawing.Size(234, 17);
            vCheckBoxCategories.TabIndex = 12;
            vCheckBoxCategories.Text = "Inclure les libellés des catégories si existants";
            vCheckBoxCategories.UseVisualStyleBackColor = true;
            // 
            // UIParamBon
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(vGroupBox2);
            Name = "UIParamBon";
            Size = new System.Drawing.Size(278, 298);
            vGroupBox2.ResumeLayout(false);
            vGroupBox2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VCheckBox vCB_PAMP;
        private MelnoBex.VCheckBox vCB_DateLiv;
        private MelnoBex.VCheckBox vCB_PVTTC;
        private MelnoBex.VCheckBox vCB_PAHT;
        private MelnoBex.VCheckBox vCB_Mult;
        private MelnoBex.VCheckBox vCB_PVUHT;
        private MelnoBex.VCheckBox vCB_PAUHT;
        private MelnoBex.VCheckBox vCB_LibCrit;
        private MelnoBex.VCheckBox vCB_LibMod;
        private MelnoBex.VCheckBox vCheckBoxMarque;
        private MelnoBex.VCheckBox vCheckBoxFullRFS;
        private MelnoBex.VCheckBox vCheckBoxMSec;
        private MelnoBex.VCheckBox vCheckBoxCategories;
    }
}
