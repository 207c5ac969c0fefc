/*
 * A list window over the clavierstactile table, where the inherited browse shows each layout's
 * libelle under "Nom" and opens ParamsTactile for entry. The Exportation button is enabled only
 * when the built list has items, and it opens a save dialog if browse.SelectValide() returns true.
 * Confirming a file name raises FileOk, which starts a Traitment task. That task queries the
 * selected row's donnees, loads it as a ToucheTactilesXML and saves it to the chosen path. The
 * file name is captured before the task starts, and the browse reference key is read inside the
 * task.
 */
using Browse;
using LienSGBDM;
using Listes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TemplateObjet;
using MelnoBex;
using Templates;
using RepGestionSQL;
using LoadResources;
using DesignProgress;

namespace GestionVte.Tactile
{
    /// <summary>
    /// Window listing till touch-screen keyboard layouts, with an added button that exports the
    /// selected layout to an XML file.
    /// </summary>
    internal sealed class ClaviersTactile : Templates.ManagingWindow
    {
        /// <summary>
        /// Disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private MelnoBex.VButton vExportation;
        /// <summary>
        /// Suggests "Clavier Tactil.Xml" with an Xml filter; the export itself runs only in its
        /// FileOk handler.
        /// </summary>
        private SaveFileDialog saveFileDialog1;

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vExportation = new MelnoBex.VButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Text = "Gestion des claviers tactiles de caisse.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramClaviers";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1});
            this.browse.Rights = JaldaNex.CSTRights.Designer_ClavierTactil;
            this.browse.SqlAddTable = "clavierstactile";
            this.browse.SqlChampDeReference = "no_clavierstactile";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "GestionVte.Tactile.ParamsTactile,GestionVte";
            this.browse.ApresConstructionListe += new Listes.EventBrowse(this.browse_ApresConstructionListe);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "libelle";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.browseColumnHeader1.Text = "Nom";
            this.browseColumnHeader1.Width = 403;
            // 
            // vExportation
            // 
            this.vExportation.IconSize = 32;
            this.vExportation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vExportation.ImageFromIconPack = "export";
            this.vExportation.Location = new System.Drawing.Point(123, 55);
            this.vExportation.MultiLineLabel = true;
            this.vExportation.Name = "vExportation";
            this.vExportation.Size = new System.Drawing.Size(95, 22);
            this.vExportation.TabIndex = 9;
            this.vExportation.Text = "&Exportation";
            this.vToolTip.SetToolTip(this.vExportation, "");
            this.vExportation.UseVisualStyleBackColor = true;
            this.vExportation.Click += new System.EventHandler(this.vExportation_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "Xml";
            this.saveFileDialog1.FileName = "Clavier Tactil.Xml";
            this.saveFileDialog1.Filter = "Fichier Xml|*.Xml";
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.Title = "Dossier d\'exportation";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // ClaviersTactile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 286);
            this.Controls.Add(this.vExportation);
            this.Intro = "Gestion des claviers tactiles de caisse.";
            this.Name = "ClaviersTactile";
            this.Picture = "paramClaviers";
            this.Text = "Claviers tactiles";
            this.vToolTip.SetToolTip(this, "");
            this.Controls.SetChildIndex(this.vSeparator2, 0);
            this.Controls.SetChildIndex(this.vButtonClose, 0);
            this.Controls.SetChildIndex(this.vButtonSelect, 0);
            this.Controls.SetChildIndex(this.vButtonCreate, 0);
            this.Controls.SetChildIndex(this.vButtonModify, 0);
            this.Controls.SetChildIndex(this.vButtonDelete, 0);
            this.Controls.SetChildIndex(this.vLabelTxt, 0);
            this.Controls.SetChildIndex(this.vPictureBox, 0);
            this.Controls.SetChildIndex(this.vSeparator1, 0);
            this.Controls.SetChildIndex(this.vTabControl, 0);
            this.Controls.SetChildIndex(this.vExportation, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public ClaviersTactile()
            : base()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        private void vExportation_Click(object sender, System.EventArgs e)
        {
            // If SelectValide returns false, no dialog is shown and nothing is exported.
            if (base.browse.SelectValide() == true)
            {
                // Each export starts in the user's documents folder, since the designer sets
                // RestoreDirectory.
                this.saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // The dialog's result is ignored here, because FileOk has already done the work by
                // the time ShowDialog returns; cancelling the dialog raises no FileOk, so nothing
                // is written.
                this.saveFileDialog1.ShowDialog(this);
            }
        }

        /// <summary>
        /// Export is allowed only while the list holds at least one layout.
        /// </summary>
        private void browse_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // An empty list, for example after every layout is deleted, disables the button; any
            // later rebuild with items enables it again.
            if (e.Items.Count == 0)
            {
                this.vExportation.Enabled = false;
            }
            else
            {
                this.vExportation.Enabled = true;
            }
        }

        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // Captured in a local so the closures below write to the path chosen in this dialog.
            string file = this.saveFileDialog1.FileName;
            Traitment trt = new Traitment();
            // The query and export run as a Traitment handler, and the Source it receives is
            // passed on to the reader.
            trt.TraitmentProc += new Traitment.TraitmentEventHandler(delegate (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                // Doubles backslashes and single quotes so the key can sit inside the quoted SQL
                // literal below; it is spliced in with string.Format, not bound as a parameter.
                string reference = Convert.ToString((object)this.browse.ChampDeReference).Replace("\\", "\\\\").Replace("'", "''");
                // For example, a key of O'B becomes O''B inside the literal. The query selects
                // donnees and libelle, but only column 0 (donnees) is read below.
                SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT donnees, libelle FROM clavierstactile WHERE no_clavierstactile = '{0}'", reference));

                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate (RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
                {
                    // When no row matches the key, nothing is read and no file is written.
                    if (SqlDataResult.DataReader.Read() == true)
                    {
                        // Only the first row is used; the reader is told to stop checking once it
                        // has been read.
                        Reader.CancelCheck();
                        ToucheTactilesXML clavier = null;
                        // Stored layout data that fails to load is ignored here, and an empty
                        // layout is written instead.
                        try
                        {
                            // Column 0 is donnees, which holds the layout as XML text.
                            clavier = SerializableXml<ToucheTactilesXML>.LoadFromXML(SqlDataResult.DataReader.GetString(0));
                        }
                        catch { };
                        if (clavier == null)
                        {
                            clavier = new ToucheTactilesXML();
                        }

                        // The file is written inside the progress task started from FileOk, so it
                        // may still be in progress after the dialog has closed.
                        clavier.SaveToXmlFile(file);
                    }
                });

                // Runs the query with the Source that the Traitment passed to this handler.
                reader.Execute(Source);
            });
            // Starts the handler with this form passed as the argument.
            trt.BeginExecute(this);
        }


    }
}
