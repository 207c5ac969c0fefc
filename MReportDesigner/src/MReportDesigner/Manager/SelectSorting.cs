/*
 * Shows a dialog where the user sets a report's sort priority by dragging the column headers of a
 * one-row grid, and picks each column's sort direction in a combo cell. Populate must run first.
 * It stores the EMEdition and builds one header for a leading reference column plus one per report
 * column. It orders those headers by their current position in SortUID and fills the single row
 * with each column's current order. On confirmation, Apply reads the row back in displayed order
 * and replaces SortUID; one confirming button also renumbers the report columns' Order to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Listes;
using ManagedReports.Elements;
using ManagedReports.Params;
using RepCommon;
using static RepCommon.ProcedureFormatage;
using VReport.Configuration;
using VReport.Constantes;

namespace MReportDesigner.Manager
{
    public class SelectSorting : ObnoTor.VForm
    {
        /// <summary>
        /// Set by Populate and read by Apply and the click handlers; it is null until Populate has
        /// run, so every button handler relies on Populate having been called first.
        /// </summary>
        private EMEdition ReportParam;

        //***************************************************************************
        // Classe privée de décomposition du tri afin de comparer les objets à trier
        //***************************************************************************
        private class ColumnLocalSorter : System.Collections.IComparer, IComparer<BColumnHeader>
        {
            EMEdition ReportParam;
            public ColumnLocalSorter(EMEdition ReportParam)
            {
                this.ReportParam = ReportParam;
            }

            /// <summary>
            /// Linear scan of SortUID. Index ends as the position of the matching descriptor, or as
            /// the count of SortUID when none matches, so unsorted columns rank after every sorted
            /// one. Example: SortUID [B, A] gives A index 1, B index 0 and any other column index
            /// 2.
            /// </summary>
            public DataSetSorter.Descriptor GetDesc(string UID, out int Index)
            {
                Index = 0;
                foreach (DataSetSorter.Descriptor Desc in ReportParam.SortUID)
                {
                    if (Desc.ColumnUID == UID) return Desc;
                    Index++;
                }
                return null;
            }

            #region IComparer<BColumnHeader> Members

            /// <summary>
            /// Orders headers by sort priority alone; the returned descriptor is ignored. The
            /// reference column (null Tag) is looked up under the same empty UID that Apply writes
            /// for it. Two unsorted columns compare equal.
            /// </summary>
            public int Compare(BColumnHeader x, BColumnHeader y)
            {
                int x_result = 0;
                int y_result = 0;

                int index;
                if (x.Tag == null) GetDesc("", out index);
                else GetDesc(((EMEditionColumn)x.Tag).UID_Element, out index);
                x_result = index;

                if (y.Tag == null) GetDesc("", out index);
                else GetDesc(((EMEditionColumn)y.Tag).UID_Element, out index);
                y_result = index;

                if (x_result > y_result)
                    return 1;
                if (x_result < y_result)
                    return -1;
                return 0;
            }

            #endregion

            #region IComparer Members

            /// <summary>
            /// Non-generic entry point; the casts throw InvalidCastException if either object is of
            /// another type.
            /// </summary>
            public int Compare(object x, object y)
            {
                return Compare((BColumnHeader)x, (BColumnHeader)y);
            }

            #endregion
        }

        //***********************************************************
        // Construction du Viewer de liste des tris sur les éléments
        //***********************************************************
        public SelectSorting()
        {
            InitializeComponent();
            // The editor index returned here lets every header built in Populate point its cells
            // at this ReportSortOrder combo box. The field initializer of -1 has already run, so
            // this assignment replaces it before Populate reads it.
            _IndexComboControlNumber = listeAvecBouton1.ControlSaisies.Add(new RenraLix.AvRControlComboBoxEnum(typeof(ReportSortOrder)));
        }
        int _IndexComboControlNumber = -1;
        public void Populate(EMElementsCollection ECollection, EMEdition ReportParam)
        {
            try
            {
                this.SuspendLayout();
                this.ReportParam = ReportParam;

                listeAvecBouton1.ActiveLecture = false;
                // Clearing both items and columns lets Populate be called again to rebuild the
                // grid from scratch.
                listeAvecBouton1.Items.Clear();
                listeAvecBouton1.Columns.Clear();

                List<BColumnHeader> ColumnList = new List<BColumnHeader>();

                //Première colonne contenant les libellés
                BColumnHeader col_tmp = new BColumnHeader();
                col_tmp.Text = LoadResources.LoadPack.Translate("Référence");
                col_tmp.InfoToolTip = LoadResources.LoadPack.Translate("Colonne de référence des niveaux de totalisation");
                col_tmp.Width = 90;
                col_tmp.Tag = null;
                col_tmp.ColonneEdit = true;
                col_tmp.TypeSaisie = _IndexComboControlNumber;
                col_tmp.procStyle = new PTransform(AffSortOrder);
                col_tmp.FormatChamp = ColumnCasing.StylePrenom;
                ColumnList.Add(col_tmp);

                foreach (EMEditionColumn col in ReportParam.Columns)
                {
                    col_tmp = new BColumnHeader();
                    col_tmp.Text = col.TemplateElement.Title.ToString();
                    col_tmp.InfoToolTip = col.TemplateElement.Name.ToString();
                    col_tmp.Width = 90;
                    col_tmp.Tag = col;
                    col_tmp.ColonneEdit = true;
                    col_tmp.TypeSaisie = _IndexComboControlNumber;
                    col_tmp.procStyle = new PTransform(AffSortOrder);
                    col_tmp.FormatChamp = ColumnCasing.StylePrenom;
                    ColumnList.Add(col_tmp);
                }

                //On applique le tri initial avec le sorter
                ColumnLocalSorter Sorter = new ColumnLocalSorter(ReportParam);
                // Sorting before the headers are added makes the initial left-to-right order
                // follow SortUID, so reopening the dialog shows the saved priority.
                ColumnList.Sort(Sorter);
                foreach (BColumnHeader colL in ColumnList)
                {
                    listeAvecBouton1.Columns.Add(colL);
                }

                //Ajout des données
                BListViewItem item = new BListViewItem(listeAvecBouton1.Columns.Count);
                foreach (BColumnHeader col in listeAvecBouton1.Columns)
                {
                    DataSetSorter.Descriptor desc;
                    int index;
                    if (col.Tag == null) desc = Sorter.GetDesc("", out index);
                    else desc = Sorter.GetDesc(((EMEditionColumn)col.Tag).UID_Element, out index);

                    // Columns absent from SortUID start as NotSorted, so Apply leaves them out
                    // unless the user picks an order.
                    if (desc != null)
                        item.data[col.Index].donnee = new object[] {desc.Order};
                    else
                        item.data[col.Index].donnee = new object[] { ReportSortOrder.NotSorted };
                }
                listeAvecBouton1.Items.Add(item);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Display callback for every cell: turns the stored order into its enum description, and
        /// shows NotSorted when the cell holds null.
        /// </summary>
        private string AffSortOrder(TemplateObjet.ParamsControl.ParamsValues UserParam, object[] data)
        {
            if (data[0] == null) return TemplateObjet.EnumDescription.ReturnDescription(ReportSortOrder.NotSorted);
            return TemplateObjet.EnumDescription.ReturnDescription(data[0]);
        }

        /// <summary>
        /// Retourne les colonnes dans leur ordre d'apparition
        /// </summary>
        /// <returns>la liste des colonnes</returns>
        private BColumnHeader[] GetSortedColumn()
        {
            // Col.Index addresses the cell data, while Col.PosIndex is the displayed position
            // after dragging. Placing each header at its PosIndex therefore gives left-to-right
            // order, assuming the PosIndex values cover 0 to Count-1 once each.
            BColumnHeader[] Result = new BColumnHeader[listeAvecBouton1.Columns.Count];
            foreach (BColumnHeader Col in listeAvecBouton1.Columns)
            {
                Result[Col.PosIndex] = Col;
            }
            return Result;
        }

        /// <summary>
        /// Extrait l'information de tri de la liste et la met dans le ReportParamètre
        /// </summary>
        private void Apply()
        {
            // A fresh sorter means the previous SortUID is replaced, not merged.
            DataSetSorter Sorter = new DataSetSorter();

            //On ajoute l'ordre toujours dans le même ordre que l'affichage des colonnes
            ReportSortOrder Order;
            foreach (BColumnHeader col in GetSortedColumn())
            {
                // Cell data is read through Index, not display position, because the item's cells
                // stay in insertion order.
                Order = (ReportSortOrder)(((object[])listeAvecBouton1.Items[0].data[col.Index].donnee))[0];
                // Dropping NotSorted columns compacts the priority. Example: displayed C
                // (ascending), reference (NotSorted), A (descending) yields SortUID [C ascending,
                // A descending].
                if (Order != ReportSortOrder.NotSorted)
                {
                    if (col.Tag == null)
                        Sorter.ToSort.Add(new DataSetSorter.Descriptor("", Order));
                    else
                        Sorter.ToSort.Add(new DataSetSorter.Descriptor(((EMEditionColumn)col.Tag).UID_Element, Order));
                }
            }
            ReportParam.SortUID = Sorter.SortInformation;
        }
        /// <summary>
        /// Wired to the button that is also the form's AcceptButton, so pressing Enter applies the
        /// sort and renumbers the columns.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            Apply();
            //Prend d'office l'ordre en fonction de l'ordre des colonnes
            int i = 0;
            foreach (BColumnHeader col in GetSortedColumn())
            {
                if (col.Tag != null)
                    ((EMEditionColumn)col.Tag).Order = i++;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            listeAvecBouton1.SauveColList = false;
            base.OnClosing(e);
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            // Same as the renumbering button, but leaves each column's Order untouched.
            Apply();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // No Apply here, so ReportParam.SortUID keeps the value it had when the dialog opened.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Code généré automatiquement par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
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
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.listeAvecBouton1 = new Listes.ListeAvecBouton();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonOKANDSORT = new MelnoBex.VButton();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(4, 4);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(712, 27);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Déplacer les colonnes avec votre souris pour organiser le tri de votre analyse. L" +
                "es colonnes placées en premier seront triées avant les autres.";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // listeAvecBouton1
            // 
            this.listeAvecBouton1.AllowDrop = true;
            this.listeAvecBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.BCreer = null;
            this.listeAvecBouton1.BModifier = null;
            this.listeAvecBouton1.BSelect = null;
            this.listeAvecBouton1.BSupprimer = null;
            this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBouton1.Location = new System.Drawing.Point(7, 34);
            this.listeAvecBouton1.MenuSauve = false;
            this.listeAvecBouton1.Name = "listeAvecBouton1";
            this.listeAvecBouton1.SaisieBox = true;
            this.listeAvecBouton1.SauveColList = false;
            this.listeAvecBouton1.Size = new System.Drawing.Size(706, 68);
            this.listeAvecBouton1.TabIndex = 1;
            this.listeAvecBouton1.TailleHeader = 20;
            this.listeAvecBouton1.Tailleligne = 18;
            this.listeAvecBouton1.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.listeAvecBouton1, "");
            this.listeAvecBouton1.TreeColumn = null;
            this.listeAvecBouton1.TypeFormSaisie = "";
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(638, 108);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 4;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonOK
            // 
            this.vButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonOK.IconSize = 32;
            this.vButtonOK.Image = null;
            this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOK.ImageFromIconPack = "Ok";
            this.vButtonOK.Location = new System.Drawing.Point(557, 108);
            this.vButtonOK.MultiLineLabel = true;
            this.vButtonOK.Name = "vButtonOK";
            this.vButtonOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonOK.TabIndex = 3;
            this.vButtonOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonOK.UseVisualStyleBackColor = true;
            this.vButtonOK.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vButtonOKANDSORT
            // 
            this.vButtonOKANDSORT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonOKANDSORT.IconSize = 32;
            this.vButtonOKANDSORT.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOKANDSORT.ImageFromIconPack = "Ok";
            this.vButtonOKANDSORT.Location = new System.Drawing.Point(356, 108);
            this.vButtonOKANDSORT.MultiLineLabel = true;
            this.vButtonOKANDSORT.Name = "vButtonOKANDSORT";
            this.vButtonOKANDSORT.Size = new System.Drawing.Size(195, 23);
            this.vButtonOKANDSORT.TabIndex = 2;
            this.vButtonOKANDSORT.Text = "&Valider et réorganiser le visuel";
            this.vToolTip.SetToolTip(this.vButtonOKANDSORT, "Valide le tri et réorganise visuellement les colonnes de l\'édition pour qu\'elles s" +
                    "oient dans le même ordre que le tri");
            this.vButtonOKANDSORT.UseVisualStyleBackColor = true;
            this.vButtonOKANDSORT.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // SelectSorting
            // 
            this.AcceptButton = this.vButtonOKANDSORT;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(719, 137);
            this.Controls.Add(this.vButtonOKANDSORT);
            this.Controls.Add(this.vButtonOK);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.listeAvecBouton1);
            this.Controls.Add(this.vExplainations1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectSorting";
            this.Text = "Choix du tri de l\'analyse";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
        #endregion

        private MelnoBex.Templates.VExplainations vExplainations1;
        private Listes.ListeAvecBouton listeAvecBouton1;
        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonOK;
        private MelnoBex.VButton vButtonOKANDSORT;

    }
}
