using System.Drawing;
using System.Windows.Forms;
using Browse;
using Listes;

namespace LanveTo
{
    partial class AvMultiMag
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

        private void InitializeComponent()
        {
            this.browseMag = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
            this.browseColumnHeaderSte1 = new Browse.BrowseColumnHeader();
            this.avTreeSelect1 = new LanveTo.AvTreeSelect();
            this.SuspendLayout();
            // 
            // browseMag
            // 
            this.browseMag.ActiveLecture = false;
            this.browseMag.AllowDrop = true;
            this.browseMag.BackColor_ligne1 = Color.FromArgb(220, 232, 255);
            this.browseMag.BackColor_ligne2 = SystemColors.Window;
            this.browseMag.BCreer = null;
            this.browseMag.BLien = null;
            this.browseMag.BModifier = null;
            this.browseMag.BSelect = null;
            this.browseMag.BSupprimer = null;
            this.browseMag.ColorDisable = SystemColors.GrayText;
            this.browseMag.ColorFondTotal = SystemColors.Window;
            this.browseMag.ColorGrille = Color.LightGray;
            this.browseMag.ColorPreSelectFond = Color.FromArgb(233, 242, 250);
            this.browseMag.ColorSelectContour = SystemColors.Highlight;
            this.browseMag.ColorSelectFond = Color.FromArgb(189, 219, 248);
            this.browseMag.ColorTotal = SystemColors.WindowText;
            this.browseMag.Columns.AddRange(new BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6,
            this.browseColumnHeader7,
            this.browseColumnHeader8,
            this.browseColumnHeader9});
            this.browseMag.Dock = DockStyle.Fill;
            this.browseMag.ForeColor_ligne1 = SystemColors.WindowText;
            this.browseMag.ForeColor_ligne2 = SystemColors.WindowText;
            this.browseMag.LinkedTabForms = null;
            this.browseMag.Location = new Point(0, 0);
            this.browseMag.Name = "browseMag";
            this.browseMag.SauveFiltre = false;
            this.browseMag.SelectNiveauTree = 0;
            this.browseMag.Size = new Size(392, 144);
            this.browseMag.SqlAddColSelect = "m.no_societe, m.code_magasin, m.no_monnaies";
            this.browseMag.SqlAddTable = "magasin AS m LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = m.no_monnaies) LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)";
            this.browseMag.SqlAddWhereAvancer = "";
            this.browseMag.SqlChampDeReference = "m.no_magasin";
            this.browseMag.SqlHavingFiltre = "";
            this.browseMag.SQLLien = "";
            this.browseMag.SupportLocalization = false;
            this.browseMag.TabIndex = 0;
            this.browseMag.TailleHeader = 20;
            this.browseMag.Tailleligne = 18;
            this.browseMag.TailleSupHeader = 20;
            this.browseMag.Text = "browse1";
            this.browseMag.TreeColumn = null;
            this.browseMag.TypeFormSaisie = "";
            this.browseMag.EventAvantGesliste += new System.EventHandler(this.browseMag_EventAvantGesliste);
            this.browseMag.EvCheckBoxChange += new System.EventHandler<EventArgsCheckBox>(this.browseMag_EvCheckBoxChange);
            this.browseMag.ApresConstructionListe += new EventBrowse(this.browseMag_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "m.nom";
            this.browseColumnHeader1.CheckBox = true;
            this.browseColumnHeader1.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = Color.Black;
            this.browseColumnHeader1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browseMag;
            this.browseColumnHeader1.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Magasin";
            this.browseColumnHeader1.Width = 105;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "mon.nom";
            this.browseColumnHeader3.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = Color.Black;
            this.browseColumnHeader3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.InfoToolTip = "Monnaie principale";
            this.browseColumnHeader3.ListView = this.browseMag;
            this.browseColumnHeader3.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Monnaie";
            this.browseColumnHeader3.Width = 60;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "m.adresse1";
            this.browseColumnHeader4.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = Color.Black;
            this.browseColumnHeader4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browseMag;
            this.browseColumnHeader4.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.Text = "Adresse";
            this.browseColumnHeader4.Width = 120;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "m.adresse2";
            this.browseColumnHeader5.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = Color.Black;
            this.browseColumnHeader5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browseMag;
            this.browseColumnHeader5.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.Text = "Adresse (2)";
            this.browseColumnHeader5.Width = 100;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "m.adresse3";
            this.browseColumnHeader6.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = Color.Black;
            this.browseColumnHeader6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browseMag;
            this.browseColumnHeader6.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.Text = "Adresse (3)";
            this.browseColumnHeader6.Width = 60;
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "m.Code_Postal";
            this.browseColumnHeader7.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = Color.Black;
            this.browseColumnHeader7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ListView = this.browseMag;
            this.browseColumnHeader7.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.Text = "Code Postal";
            this.browseColumnHeader7.Width = 60;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.ChampSQL = "m.ville";
            this.browseColumnHeader8.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ColForeColor = Color.Black;
            this.browseColumnHeader8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.ListView = this.browseMag;
            this.browseColumnHeader8.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.Text = "Ville";
            this.browseColumnHeader8.Width = 60;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.ChampSQL = "p.pays";
            this.browseColumnHeader9.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ColForeColor = Color.Black;
            this.browseColumnHeader9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.ListView = this.browseMag;
            this.browseColumnHeader9.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.Text = "Pays";
            this.browseColumnHeader9.Width = 60;
            // 
            // browseColumnHeaderSte1
            // 
            this.browseColumnHeaderSte1.ChampSQL = "nom";
            this.browseColumnHeaderSte1.CheckBox = true;
            this.browseColumnHeaderSte1.ColFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ColForeColor = Color.Black;
            this.browseColumnHeaderSte1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.ForeColor = SystemColors.ControlText;
            this.browseColumnHeaderSte1.IconPackImg = null;
            this.browseColumnHeaderSte1.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderSte1.SFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderSte1.Width = 120;
            // 
            // avTreeSelect1
            // 
            this.avTreeSelect1.BackColor = SystemColors.Control;
            this.avTreeSelect1.Browse = this.browseMag;
            this.avTreeSelect1.ChampColonne = "nom";
            this.avTreeSelect1.Column = this.browseColumnHeader1;
            this.avTreeSelect1.Location = new Point(67, 1);
            this.avTreeSelect1.Name = "avTreeSelect1";
            this.avTreeSelect1.Size = new Size(16, 19);
            this.avTreeSelect1.SqlNoReference = "no_societe";
            this.avTreeSelect1.SqlTable = "societe";
            this.avTreeSelect1.SqlWhere = "";
            this.avTreeSelect1.TabIndex = 3;
            this.avTreeSelect1.TabStop = false;
            this.avTreeSelect1.TexteColonne = "Sociétés";
            // 
            // AvMultiMag
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.browseMag);
            this.Name = "AvMultiMag";
            this.Size = new Size(392, 144);
            this.Load += new System.EventHandler(this.AvMultiMag_Load);
            this.Enter += new System.EventHandler(this.AvMultiMag_Enter);
            this.ResumeLayout(false);

        }

        #endregion

        private Browse.Browse browseMag;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader7;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Browse.BrowseColumnHeader browseColumnHeader9;
        private Browse.BrowseColumnHeader browseColumnHeaderSte1;
        private AvTreeSelect avTreeSelect1;
    }
}
