namespace LanveTo
{
    partial class VBVerrou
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
            this.components = new System.ComponentModel.Container();
            this.vIList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // vIList
            // 
            this.vIList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.vIList.ImageSize = new System.Drawing.Size(32, 32);
            this.vIList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // VBVerrou
            // 
            this.Appearance = System.Windows.Forms.Appearance.Button;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ImageList = this.vIList;
            this.Size = new System.Drawing.Size(32, 32);
            this.TabStop = false;
            this.CheckedChanged += new System.EventHandler(this.VBVerrou_CheckedChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList vIList;
    }

}
