/*
 * Shows a dialog where the user picks one row from a grid whose columns, and optionally whose
 * filter, are copied from a calling search control. The constructor builds the controls, then
 * applies the filter and copies the columns. The list is filled each time the form becomes
 * visible, and every resize re-runs the layout from Params.Distance. Ok or a double-click stores
 * the chosen value in ret and closes the form. Annuler closes it without touching ret.
 */
using System;
using System.Windows.Forms;
using Browse;
using Filters;
using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;
using Parametre;


namespace RenraLix
{
    /// <summary>
    /// Callers read ret once the dialog has closed; it stays empty if the user cancels.
    /// </summary>
    internal class SelectForm : VForm
    {
        private VButtonTemplate vBannuler;
        private VButtonTemplate vBok;
        internal Browse.Browse BSelect;
        public string ret="";

        /// <summary>
        /// InitializeComponent must run before the filter and column steps because it creates
        /// BSelect. AvParent is enumerated without a null check, while a null FilterComponent just
        /// leaves the grid unfiltered.
        /// </summary>
        public SelectForm(string titre, AvRecherche AvParent, Filters.FilterComponent FilterComponent)
        {
            this.Text = titre;
            InitializeComponent();

            if (FilterComponent != null)
            {
                BSelect.SetFilters(FilterComponent.XMLFilter);
                // The filter comes from the caller, so it is not saved back from this dialog.
                BSelect.SauveFiltre = false;
            }

            BrowseColumnHeader c;
            // Columns are copied property by property so the grid shows the same fields and
            // formatting as the calling search control.
            foreach (BrowseColumnHeader colonneParent in AvParent.Columns)
            {
                c = new BrowseColumnHeader();

                c.AutoTrie      = colonneParent.AutoTrie;
                c.ChampSQL      = colonneParent.ChampSQL;
                c.ColAlign      = colonneParent.ColAlign;
                c.ColFont       = colonneParent.ColFont;
                c.ColForeColor  = colonneParent.ColForeColor;
                c.Font          = colonneParent.Font;
                c.ForeColor     = colonneParent.ForeColor;
                c.FormatChamp   = colonneParent.FormatChamp;
                c.IconPackImg   = colonneParent.IconPackImg;
                c.Image         = colonneParent.Image;
                c.ImageAlign    = colonneParent.ImageAlign;
                c.ImageIndex    = colonneParent.ImageIndex;
                c.ImageList     = colonneParent.ImageList;
                c.procStyle     = colonneParent.procStyle;
                c.ReturnLigne   = colonneParent.ReturnLigne ;
                c.ReturnLigneCol = colonneParent.ReturnLigneCol;
                c.Text          = colonneParent.Text;
                c.TextAlign     = colonneParent.TextAlign;
                c.Width         = colonneParent.Width;
                BSelect.Columns.Add(c);
            }
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ok is the AcceptButton and Annuler the CancelButton, so Enter and Escape reach their
        /// click handlers. The double-click, resize and visibility handlers are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.BSelect = new Browse.Browse();
            this.vBannuler = new VButtonTemplate();
            this.vBok = new VButtonTemplate();
            this.SuspendLayout();
            // 
            // BSelect
            // 
            this.BSelect.ActiveLecture = false;
            this.BSelect.AllowDrop = true;
            this.BSelect.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.BSelect.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.BSelect.BCreer = null;
            this.BSelect.BLien = null;
            this.BSelect.BModifier = null;
            this.BSelect.BSelect = null;
            this.BSelect.BSupprimer = null;
            this.BSelect.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.BSelect.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.BSelect.ColorGrille = System.Drawing.Color.LightGray;
            this.BSelect.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.BSelect.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.BSelect.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.BSelect.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.BSelect.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.BSelect.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.BSelect.LinkedTabForms = null;
            this.BSelect.Location = new System.Drawing.Point(8, 8);
            this.BSelect.Name = "BSelect";
            this.BSelect.Size = new System.Drawing.Size(348, 184);
            this.BSelect.SQLLien = "";
            this.BSelect.SupportLocalization = false;
            this.BSelect.TabIndex = 0;
            this.BSelect.TailleHeader = 6;
            this.BSelect.Tailleligne = 18;
            this.BSelect.Text = "browse1";
            this.vToolTip.SetToolTip(this.BSelect, "");
            this.BSelect.TreeColumn = null;
            this.BSelect.TypeFormSaisie = "";
            this.BSelect.UneLigneSur_2 = true;
            this.BSelect.DoubleClick += new System.EventHandler(this.BSelect_DoubleClick);
            // 
            // vBannuler
            // 
            this.vBannuler.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.vBannuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vBannuler.DialogResult = DialogResult.Cancel;
            this.vBannuler.IconSize = 32;
            this.vBannuler.Image = null;
            this.vBannuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBannuler.ImageFromIconPack = "Annuler";
            this.vBannuler.Location = new System.Drawing.Point(281, 200);
            this.vBannuler.MultiLineLabel = true;
            this.vBannuler.Name = "vBannuler";
            this.vBannuler.Size = new System.Drawing.Size(75, 23);
            this.vBannuler.TabIndex = 2;
            this.vBannuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vBannuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vBannuler.UseVisualStyleBackColor = true;
            this.vBannuler.Click += new System.EventHandler(this.vBannuler_Click);
            // 
            // vBok
            // 
            this.vBok.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.vBok.ButtonTemplate = VButtonTemplateType.Select;
            this.vBok.IconSize = 32;
            this.vBok.Image = null;
            this.vBok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vBok.ImageFromIconPack = "Ok";
            this.vBok.Location = new System.Drawing.Point(184, 200);
            this.vBok.MultiLineLabel = true;
            this.vBok.Name = "vBok";
            this.vBok.Size = new System.Drawing.Size(91, 23);
            this.vBok.TabIndex = 1;
            this.vBok.Text = "Sé&lectionner";
            this.vToolTip.SetToolTip(this.vBok, "Sélectionne l\'élément");
            this.vBok.UseVisualStyleBackColor = true;
            this.vBok.Click += new System.EventHandler(this.vBok_Click);
            // 
            // SelectForm
            // 
            this.AcceptButton = this.vBok;
            this.CancelButton = this.vBannuler;
            this.ClientSize = new System.Drawing.Size(368, 230);
            this.Controls.Add(this.vBok);
            this.Controls.Add(this.vBannuler);
            this.Controls.Add(this.BSelect);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "SelectForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.vToolTip.SetToolTip(this, "");
            this.SizeChanged += new System.EventHandler(this.SelectForm_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.SelectForm_VisibleChanged);
            this.ResumeLayout(false);

        }

        private void SelectForm_SizeChanged(object sender, EventArgs e)
        {
            MiseEnForme();
        }

        /// <summary>
        /// Placement is recomputed from Params.Distance instead of keeping designer coordinates.
        /// Suspend and Resume group the moves into one layout pass.
        /// </summary>
        public void MiseEnForme()
        {
            this.SuspendLayout();
            BSelect.Location = new System.Drawing.Point((int)Params.Distance, (int)Params.Distance);
            // Grid height leaves three Distance gaps (top, between grid and buttons, bottom) plus
            // one button height; e.g. Distance 8, client 230 high, button 23: 230-24-23 = 183.
            BSelect.Size = new System.Drawing.Size(ClientRectangle.Width - (int)Params.Distance * 2, ClientRectangle.Height - (int)Params.Distance * 3 - vBok.Height);
            // Annuler is pinned to the bottom-right corner, inset by Distance. For example, a
            // client width of 368, button width 75 and Distance 8 give x = 285.
            vBannuler.Location = new System.Drawing.Point(ClientRectangle.Width - (int)Params.Distance - vBannuler.Width, ClientRectangle.Height - vBannuler.Height - (int)Params.Distance);
            // Ok sits left of Annuler with one Distance gap between them, so Annuler's width must
            // be known before placing Ok.
            vBok.Location = new System.Drawing.Point(ClientRectangle.Width - (int)Params.Distance * 2 - vBannuler.Width - vBok.Width, ClientRectangle.Height - vBannuler.Height - (int)Params.Distance);
            this.ResumeLayout();
        }


        private void vBannuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vBok_Click(object sender, EventArgs e)
        {
            // With no row selected the click does nothing and the dialog stays open; ret keeps its
            // previous value, empty by default.
            if (BSelect.Selected != -1)
            {
                // A configured reference field takes priority; otherwise the first cell text of
                // the selected row is returned.
                if (BSelect.SqlChampDeReference.Length > 0)
                {
                    // The reference field's value is turned into a string, so ret is text in both
                    // branches.
                    ret = BSelect.ChampDeReference.ToString();
                }
                else
                {
                    ret = BSelect.Items[BSelect.Selected].data[0].Text;
                }
                // The form closes only after ret is set, so callers never see a stale value after
                // a successful selection.
                this.Close();
            }
        }

        private void SelectForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                BSelect.ActiveFocus=true;
                // The list is generated each time the form becomes visible, after the filter and
                // columns set in the constructor are in place.
                BSelect.GeneListe();
            }
        }

        private void BSelect_DoubleClick(object sender, EventArgs e)
        {
            // Routing through the Ok button keeps double-click and confirmation on the same
            // selection rule.
            vBok.PerformClick();
        }
    }

}
