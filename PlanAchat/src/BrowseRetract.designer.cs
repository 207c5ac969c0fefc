namespace PlanAchat
{
    partial class BrowseRetract
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseRetract));
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.boutonPlache1 = new BoutonPlache();
            this.SuspendLayout();
            // 
            // EnteteList.ImageList
            // 
            this.EnteteList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("EnteteList.ImageStream")));
            this.EnteteList.Images.SetKeyName(0, "");
            this.EnteteList.Images.SetKeyName(1, "");
            // 
            // minipop
            // 
            this.vTooltip1.SetToolTip(this.minipop, "");
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(104, 24);
            this.vCheckBox1.TabIndex = 0;
            this.vCheckBox1.TabStop = false;
            this.vTooltip1.SetToolTip(this.vCheckBox1, "Sélection toutes la liste");
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // boutonPlache1
            // 
            this.boutonPlache1.Location = new System.Drawing.Point(0, 0);
            this.boutonPlache1.Name = "boutonPlache1";
            this.boutonPlache1.Size = new System.Drawing.Size(150, 150);
            this.boutonPlache1.TabIndex = 0;
            this.boutonPlache1.TabStop = false;
            this.vTooltip1.SetToolTip(this.boutonPlache1, "Agrandir ou réduir la liste");
            this.boutonPlache1.Click += new System.EventHandler(this.boutonPlache1_Click);
            // 
            // BrowseRetract
            // 
            this.vTooltip1.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.BrowseRetract_Load);
            this.EvAvantSelectedIndexChanged += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.BrowseRetract_EvAvantSelectedIndexChanged);
            this.ChangeVisibleVScrollbar += new System.EventHandler(this.BrowseRetract_ChangeVisibleVScrollbar);
            this.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.BrowseRetract_SelectedIndexChanged);
            this.SizeChanged += new System.EventHandler(this.BrowseRetract_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion 

        private MelnoBex.VTooltip vTooltip1;
        private MelnoBex.VCheckBox vCheckBox1;
        private BoutonPlache boutonPlache1;
    }
}
