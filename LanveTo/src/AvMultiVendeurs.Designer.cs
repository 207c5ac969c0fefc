namespace LanveTo
{
    partial class AvMultiVendeurs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.browseVd = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderSte1 = new Browse.BrowseColumnHeader();
            this.SuspendLayout();
            // 
            // browseVd
            // 
            this.browseVd.ActiveLecture = false;
            this.browseVd.AllowDrop = true;
            this.browseVd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseVd.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseVd.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseVd.BCreer = null;
            this.browseVd.BLien = null;
            this.browseVd.BModifier = null;
            this.browseVd.BSelect = null;
            this.browseVd.BSupprimer = null;
            this.browseVd.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseVd.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseVd.ColorGrille = System.Drawing.Color.LightGray;
            this.browseVd.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browseVd.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseVd.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browseVd.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseVd.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browseVd.FenetrePop = false;
            this.browseVd.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseVd.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseVd.LinkedTabForms = null;
            this.browseVd.Location = new System.Drawing.Point(0, 0);
            this.browseVd.MonoLecture = true;
            this.browseVd.Name = "browseVd";
            this.browseVd.SelectNiveauTree = 0;
            this.browseVd.Size = new System.Drawing.Size(392, 144);
            this.browseVd.SqlAddTable = "vendeur AS v";
            this.browseVd.SqlAddWhereAvancer = "";
            this.browseVd.SqlChampDeReference = "v.no_vendeur";
            this.browseVd.SqlHavingFiltre = "";
            this.browseVd.SQLLien = "";
            this.browseVd.SupportLocalization = false;
            this.browseVd.TabIndex = 0;
            this.browseVd.TailleHeader = 20;
            this.browseVd.Tailleligne = 18;
            this.browseVd.TailleSupHeader = 20;
            this.browseVd.Text = "browse1";
            this.browseVd.TreeColumn = null;
            this.browseVd.TypeFormSaisie = "";
            this.browseVd.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browseVd_EvCheckBoxChange);
            this.browseVd.ApresConstructionListe += new Listes.EventBrowse(this.browseMag_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "v.nom";
            this.browseColumnHeader1.CheckBox = true;
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browseVd;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Vendeur";
            this.browseColumnHeader1.Width = 180;
            // 
            // browseColumnHeaderSte1
            // 
            this.browseColumnHeaderSte1.ChampSQL = "nom";
            this.browseColumnHeaderSte1.CheckBox = true;
            this.browseColumnHeaderSte1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderSte1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderSte1.IconPackImg = null;
            this.browseColumnHeaderSte1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderSte1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.Width = 120;
            // 
            // AvMultiVendeurs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browseVd);
            this.Name = "AvMultiVendeurs";
            this.Size = new System.Drawing.Size(392, 144);
            this.Load += new System.EventHandler(this.AvMultiMag_Load);
            this.ResumeLayout(false);

        }

        private Browse.Browse browseVd;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeaderSte1;
    }
}
