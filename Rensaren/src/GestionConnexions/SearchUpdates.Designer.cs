namespace Rensaren.GestionConnexions
{
    partial class SearchUpdates
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing&&(components!=null))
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
            this.vExplainations1=new MelnoBex.Templates.VExplainations();
            this.vSeparator1=new MelnoBex.VSeparator();
            this.vButtonTemplate1=new MelnoBex.Templates.VButtonTemplate();
            this.vPictureBox1=new MelnoBex.VPictureBox();
            this.vSeparator2=new MelnoBex.VSeparator();
            this.vPanelWaiter1=new DesignProgress.VPanelWaiter();
            this.vGroupBox1=new MelnoBex.VGroupBox();
            this.vExplainations3=new MelnoBex.Templates.VExplainations();
            this.vRadioButton2=new MelnoBex.VRadioButton();
            this.vExplainations2=new MelnoBex.Templates.VExplainations();
            this.vRadioButton1=new MelnoBex.VRadioButton();
            this.vLabel1=new MelnoBex.VLabel();
            this.vButtonUpdate=new MelnoBex.VButton();
            this.vButtonMajSee=new MelnoBex.VButton();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).BeginInit();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)
                        |System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor=System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix=true;
            this.vExplainations1.ForeColor=System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image=null;
            this.vExplainations1.ImageAlign=System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location=new System.Drawing.Point(63,9);
            this.vExplainations1.Name="vExplainations1";
            this.vExplainations1.Size=new System.Drawing.Size(297,48);
            this.vExplainations1.TabIndex=0;
            this.vExplainations1.Text="Votre application prend en charge la recherche et l\'installation de mises à jour v" +
    "ia Internet. Cette page vous permet de piloter cette fonction en toute sécurité." +
    "";
            this.vExplainations1.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1,"");
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)
                        |System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor=System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd=System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart=System.Drawing.SystemColors.Control;
            this.vSeparator1.Location=new System.Drawing.Point(9,287);
            this.vSeparator1.Name="vSeparator1";
            this.vSeparator1.Size=new System.Drawing.Size(351,4);
            this.vSeparator1.TabIndex=3;
            this.vSeparator1.TabStop=false;
            this.vToolTip.SetToolTip(this.vSeparator1,"");
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate=MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate1.DialogResult=System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate1.IconSize=32;
            this.vButtonTemplate1.Image=null;
            this.vButtonTemplate1.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack="Fermer";
            this.vButtonTemplate1.Location=new System.Drawing.Point(285,297);
            this.vButtonTemplate1.MultiLineLabel=true;
            this.vButtonTemplate1.Name="vButtonTemplate1";
            this.vButtonTemplate1.Size=new System.Drawing.Size(75,23);
            this.vButtonTemplate1.TabIndex=6;
            this.vButtonTemplate1.Text="&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplate1,"Ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor=true;
            this.vButtonTemplate1.Click+=new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vPictureBox1
            // 
            this.vPictureBox1.BackColor=System.Drawing.Color.Transparent;
            this.vPictureBox1.ImageFromIconPack="update";
            this.vPictureBox1.Location=new System.Drawing.Point(9,9);
            this.vPictureBox1.Name="vPictureBox1";
            this.vPictureBox1.Size=new System.Drawing.Size(48,48);
            this.vPictureBox1.SizeMode=System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.vPictureBox1.TabIndex=3;
            this.vPictureBox1.TabStop=false;
            this.vToolTip.SetToolTip(this.vPictureBox1,"");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left)
                        |System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator2.BackColor=System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd=System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart=System.Drawing.SystemColors.Control;
            this.vSeparator2.Location=new System.Drawing.Point(9,60);
            this.vSeparator2.Name="vSeparator2";
            this.vSeparator2.Size=new System.Drawing.Size(351,14);
            this.vSeparator2.TabIndex=1;
            this.vSeparator2.TabStop=false;
            this.vToolTip.SetToolTip(this.vSeparator2,"");
            // 
            // vPanelWaiter1
            // 
            this.vPanelWaiter1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
                        |System.Windows.Forms.AnchorStyles.Left)
                        |System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelWaiter1.BackColor=System.Drawing.SystemColors.Control;
            this.vPanelWaiter1.Location=new System.Drawing.Point(16,80);
            this.vPanelWaiter1.Name="vPanelWaiter1";
            this.vPanelWaiter1.ShowProgress=true;
            this.vPanelWaiter1.Size=new System.Drawing.Size(344,201);
            this.vPanelWaiter1.TabIndex=5;
            this.vPanelWaiter1.Title="";
            this.vToolTip.SetToolTip(this.vPanelWaiter1,"");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
                        |System.Windows.Forms.AnchorStyles.Left)
                        |System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor=System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vExplainations3);
            this.vGroupBox1.Controls.Add(this.vRadioButton2);
            this.vGroupBox1.Controls.Add(this.vExplainations2);
            this.vGroupBox1.Controls.Add(this.vRadioButton1);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location=new System.Drawing.Point(16,80);
            this.vGroupBox1.Name="vGroupBox1";
            this.vGroupBox1.Size=new System.Drawing.Size(344,201);
            this.vGroupBox1.TabIndex=2;
            this.vGroupBox1.TabStop=false;
            this.vGroupBox1.Text="Mise(s) à jour disponible(s) !";
            this.vToolTip.SetToolTip(this.vGroupBox1,"");
            this.vGroupBox1.Visible=false;
            // 
            // vExplainations3
            // 
            this.vExplainations3.BackColor=System.Drawing.Color.Transparent;
            this.vExplainations3.ColorFix=true;
            this.vExplainations3.ForeColor=System.Drawing.SystemColors.Highlight;
            this.vExplainations3.Image=null;
            this.vExplainations3.ImageAlign=System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations3.Location=new System.Drawing.Point(50,144);
            this.vExplainations3.Name="vExplainations3";
            this.vExplainations3.Size=new System.Drawing.Size(288,54);
            this.vExplainations3.TabIndex=4;
            this.vExplainations3.Text="Les usagers seront déconnectés lors de l\'installation de la mise à jour. Avant de c" +
    "hoisir cette option vous devez avertir les utilisateurs qu\'ils doivent sauver le" +
    "ur modifications.";
            this.vExplainations3.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations3,"");
            // 
            // vRadioButton2
            // 
            this.vRadioButton2.AutoSize=true;
            this.vRadioButton2.BackColor=System.Drawing.Color.Transparent;
            this.vRadioButton2.Checked=true;
            this.vRadioButton2.Font=new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.vRadioButton2.Location=new System.Drawing.Point(34,124);
            this.vRadioButton2.Name="vRadioButton2";
            this.vRadioButton2.Size=new System.Drawing.Size(266,17);
            this.vRadioButton2.TabIndex=3;
            this.vRadioButton2.TabStop=true;
            this.vRadioButton2.Text="Télécharger et mettre à jour (recommandé)";
            this.vToolTip.SetToolTip(this.vRadioButton2,"");
            this.vRadioButton2.UseVisualStyleBackColor=true;
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor=System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix=true;
            this.vExplainations2.ForeColor=System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image=null;
            this.vExplainations2.ImageAlign=System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location=new System.Drawing.Point(50,83);
            this.vExplainations2.Name="vExplainations2";
            this.vExplainations2.Size=new System.Drawing.Size(288,28);
            this.vExplainations2.TabIndex=2;
            this.vExplainations2.Text="Choisissez cette option pour installer les mises à jour qu\'au prochain redémarrage" +
    " du système de réplication.";
            this.vExplainations2.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations2,"");
            // 
            // vRadioButton1
            // 
            this.vRadioButton1.AutoSize=true;
            this.vRadioButton1.BackColor=System.Drawing.Color.Transparent;
            this.vRadioButton1.Location=new System.Drawing.Point(34,63);
            this.vRadioButton1.Name="vRadioButton1";
            this.vRadioButton1.Size=new System.Drawing.Size(238,17);
            this.vRadioButton1.TabIndex=1;
            this.vRadioButton1.Text="Télécharger les mises à jour sans les installer.";
            this.vToolTip.SetToolTip(this.vRadioButton1,"");
            this.vRadioButton1.UseVisualStyleBackColor=true;
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor=System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor=System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location=new System.Drawing.Point(6,22);
            this.vLabel1.Name="vLabel1";
            this.vLabel1.Size=new System.Drawing.Size(266,29);
            this.vLabel1.TabIndex=0;
            this.vLabel1.Text="Des mises à jour ont été trouvées pour votre système. Que souhaitez-vous faire ?";
            this.vToolTip.SetToolTip(this.vLabel1,"");
            // 
            // vButtonUpdate
            // 
            this.vButtonUpdate.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonUpdate.IconSize=32;
            this.vButtonUpdate.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonUpdate.ImageFromIconPack="Ok";
            this.vButtonUpdate.Location=new System.Drawing.Point(204,297);
            this.vButtonUpdate.MultiLineLabel=true;
            this.vButtonUpdate.Name="vButtonUpdate";
            this.vButtonUpdate.Size=new System.Drawing.Size(75,23);
            this.vButtonUpdate.TabIndex=5;
            this.vButtonUpdate.Text="&Valider";
            this.vToolTip.SetToolTip(this.vButtonUpdate,"");
            this.vButtonUpdate.UseVisualStyleBackColor=true;
            this.vButtonUpdate.Visible=false;
            this.vButtonUpdate.Click+=new System.EventHandler(this.vButtonUpdate_Click);
            // 
            // vButtonMajSee
            // 
            this.vButtonMajSee.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonMajSee.IconSize=32;
            this.vButtonMajSee.ImageFromIconPack=null;
            this.vButtonMajSee.Location=new System.Drawing.Point(16,297);
            this.vButtonMajSee.MultiLineLabel=true;
            this.vButtonMajSee.Name="vButtonMajSee";
            this.vButtonMajSee.Size=new System.Drawing.Size(182,23);
            this.vButtonMajSee.TabIndex=4;
            this.vButtonMajSee.Text="&Informations sur les mises à jour";
            this.vToolTip.SetToolTip(this.vButtonMajSee,"");
            this.vButtonMajSee.UseVisualStyleBackColor=true;
            this.vButtonMajSee.Click+=new System.EventHandler(this.vButtonMajSee_Click);
            // 
            // SearchUpdates
            // 
            this.AcceptButton=this.vButtonUpdate;
            this.AuthorizePlugin=false;
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton=this.vButtonTemplate1;
            this.ClientSize=new System.Drawing.Size(372,328);
            this.Controls.Add(this.vButtonMajSee);
            this.Controls.Add(this.vButtonUpdate);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vPanelWaiter1);
            this.Controls.Add(this.vSeparator2);
            this.Controls.Add(this.vPictureBox1);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vSeparator1);
            this.Controls.Add(this.vExplainations1);
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox=false;
            this.Name="SearchUpdates";
            this.ShowIcon=false;
            this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text="Mises à jour...";
            this.vToolTip.SetToolTip(this,"");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox1)).EndInit();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private MelnoBex.VPictureBox vPictureBox1;
        private MelnoBex.VSeparator vSeparator2;
        private DesignProgress.VPanelWaiter vPanelWaiter1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.VRadioButton vRadioButton1;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VRadioButton vRadioButton2;
        private MelnoBex.VButton vButtonUpdate;
        private MelnoBex.Templates.VExplainations vExplainations3;
        private MelnoBex.VButton vButtonMajSee;
    }
}
