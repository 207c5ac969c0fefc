/*
 * A Windows Forms dialog that lets the user type or load one read-only SELECT query, runs it
 * through SQLReader and shows either the rows in a list or an error text. _Execution checks the
 * text, subscribes two handlers and starts the reader. The DatasTraitment handler turns the data
 * reader into headers and items and parks them in Reader.ContextReturnData. DatasReady then fills
 * the list and enables Save. Any edit to the query hides the error and disables Save again, so
 * Save is only enabled by a DatasReady that stored data since the last edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using MelnoBex;
using JaldaNex;
using DesignProgress;
using TemplateObjet;
using LienSGBDM;
using RepGestionSQL;
using Listes;
using MelnoBex.Templates;
using JaldaNex.Distribution;

namespace ManagedReports
{
    public class QueryLauncher : VForm
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private VTextBox vTextBoxQuery;
        private VButton vButtonExecute;
        private VButton vButtonErase;
        /// <summary>
        /// Panel1 holds the result list and Panel2 the error text; the handlers collapse one or the
        /// other so that only one shows at a time.
        /// </summary>
        private VSplitContainer vSplitContainerResult;
        private VTextBox vTextBoxErr;
        private VLabel vLabelIntro;
        private VSplitContainer vSplitContainerMain;
        private VButton vButtonFromFile;
        private OpenFileDialog openFileDialog1;
        private MelnoBex.Templates.VButtonTemplate vButtonClose;
        private VButton vButtonSave;
        private SaveFileDialog saveFileDialog1;
        private ListeAvecBouton bListViewResult;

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
            this.vTextBoxQuery = new MelnoBex.VTextBox();
            this.vButtonExecute = new MelnoBex.VButton();
            this.vButtonErase = new MelnoBex.VButton();
            this.vSplitContainerResult = new MelnoBex.VSplitContainer();
            this.bListViewResult = new Listes.ListeAvecBouton();
            this.vTextBoxErr = new MelnoBex.VTextBox();
            this.vLabelIntro = new MelnoBex.VLabel();
            this.vSplitContainerMain = new MelnoBex.VSplitContainer();
            this.vButtonSave = new MelnoBex.VButton();
            this.vButtonFromFile = new MelnoBex.VButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.vSplitContainerResult.Panel1.SuspendLayout();
            this.vSplitContainerResult.Panel2.SuspendLayout();
            this.vSplitContainerResult.SuspendLayout();
            this.vSplitContainerMain.Panel1.SuspendLayout();
            this.vSplitContainerMain.Panel2.SuspendLayout();
            this.vSplitContainerMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTextBoxQuery
            // 
            this.vTextBoxQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxQuery.BackColor = System.Drawing.SystemColors.Window;
            this.vTextBoxQuery.ForceColor = false;
            this.vTextBoxQuery.Location = new System.Drawing.Point(0, 0);
            this.vTextBoxQuery.Multiline = true;
            this.vTextBoxQuery.Name = "vTextBoxQuery";
            this.vTextBoxQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.vTextBoxQuery.Size = new System.Drawing.Size(543, 38);
            this.vTextBoxQuery.TabIndex = 0;
            this.vTextBoxQuery.Text = "SELECT ";
            this.vToolTip.SetToolTip(this.vTextBoxQuery, "");
            this.vTextBoxQuery.TextChanged += new System.EventHandler(this.vTextBoxQuery_TextChanged);
            // 
            // vButtonExecute
            // 
            this.vButtonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonExecute.IconSize = 32;
            this.vButtonExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonExecute.ImageFromIconPack = "ToDo";
            this.vButtonExecute.Location = new System.Drawing.Point(468, 44);
            this.vButtonExecute.MultiLineLabel = true;
            this.vButtonExecute.Name = "vButtonExecute";
            this.vButtonExecute.Size = new System.Drawing.Size(75, 23);
            this.vButtonExecute.TabIndex = 1;
            this.vButtonExecute.Text = "&Exécuter";
            this.vToolTip.SetToolTip(this.vButtonExecute, "");
            this.vButtonExecute.UseVisualStyleBackColor = true;
            this.vButtonExecute.Click += new System.EventHandler(this.vButtonExecute_Click);
            // 
            // vButtonErase
            // 
            this.vButtonErase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonErase.IconSize = 32;
            this.vButtonErase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonErase.ImageFromIconPack = "Annuler";
            this.vButtonErase.Location = new System.Drawing.Point(387, 44);
            this.vButtonErase.MultiLineLabel = true;
            this.vButtonErase.Name = "vButtonErase";
            this.vButtonErase.Size = new System.Drawing.Size(75, 23);
            this.vButtonErase.TabIndex = 2;
            this.vButtonErase.Text = "Eff&acer";
            this.vToolTip.SetToolTip(this.vButtonErase, "");
            this.vButtonErase.UseVisualStyleBackColor = true;
            this.vButtonErase.Click += new System.EventHandler(this.vButtonErase_Click);
            // 
            // vSplitContainerResult
            // 
            this.vSplitContainerResult.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainerResult.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainerResult.Name = "vSplitContainerResult";
            // 
            // vSplitContainerResult.Panel1
            // 
            this.vSplitContainerResult.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerResult.Panel1.Controls.Add(this.bListViewResult);
            this.vToolTip.SetToolTip(this.vSplitContainerResult.Panel1, "");
            // 
            // vSplitContainerResult.Panel2
            // 
            this.vSplitContainerResult.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerResult.Panel2.Controls.Add(this.vTextBoxErr);
            this.vToolTip.SetToolTip(this.vSplitContainerResult.Panel2, "");
            this.vSplitContainerResult.Panel2Collapsed = true;
            this.vSplitContainerResult.Size = new System.Drawing.Size(543, 90);
            this.vSplitContainerResult.SplitterDistance = 269;
            this.vSplitContainerResult.TabIndex = 4;
            this.vSplitContainerResult.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerResult, "");
            // 
            // bListViewResult
            // 
            this.bListViewResult.ActiveLecture = false;
            this.bListViewResult.AllowDrop = true;
            this.bListViewResult.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewResult.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewResult.BCreer = null;
            this.bListViewResult.BModifier = null;
            this.bListViewResult.BSelect = null;
            this.bListViewResult.BSupprimer = null;
            this.bListViewResult.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewResult.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewResult.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewResult.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListViewResult.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewResult.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListViewResult.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewResult.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewResult.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewResult.Location = new System.Drawing.Point(0, 0);
            this.bListViewResult.Name = "bListViewResult";
            this.bListViewResult.SelectNiveauTree = 0;
            this.bListViewResult.Size = new System.Drawing.Size(543, 90);
            this.bListViewResult.TabIndex = 0;
            this.bListViewResult.TailleHeader = 6;
            this.bListViewResult.Tailleligne = 4;
            this.vToolTip.SetToolTip(this.bListViewResult, "");
            this.bListViewResult.TreeColumn = null;
            this.bListViewResult.TypeFormSaisie = "";
            this.bListViewResult.ApresConstructionListe += new Listes.EventBrowse(this.bListViewResult_ApresConstructionListe);
            // 
            // vTextBoxErr
            // 
            this.vTextBoxErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTextBoxErr.ForceColor = true;
            this.vTextBoxErr.ForeColor = System.Drawing.Color.DarkRed;
            this.vTextBoxErr.Location = new System.Drawing.Point(0, 0);
            this.vTextBoxErr.Multiline = true;
            this.vTextBoxErr.Name = "vTextBoxErr";
            this.vTextBoxErr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.vTextBoxErr.Size = new System.Drawing.Size(96, 100);
            this.vTextBoxErr.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTextBoxErr, "");
            // 
            // vLabelIntro
            // 
            this.vLabelIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelIntro.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIntro.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelIntro.Location = new System.Drawing.Point(12, 9);
            this.vLabelIntro.Name = "vLabelIntro";
            this.vLabelIntro.Size = new System.Drawing.Size(543, 37);
            this.vLabelIntro.TabIndex = 0;
            this.vLabelIntro.Text = "Ce module vous permet d\'exécuter des requêtes SQL en lecture sur la base de donné" +
                "es. Seules les requêtes de type \"Select\" sont autorisées. Une seule requête à la" +
                " fois.";
            this.vToolTip.SetToolTip(this.vLabelIntro, "");
            // 
            // vSplitContainerMain
            // 
            this.vSplitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainerMain.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Location = new System.Drawing.Point(12, 49);
            this.vSplitContainerMain.Name = "vSplitContainerMain";
            this.vSplitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainerMain.Panel1
            // 
            this.vSplitContainerMain.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonSave);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonFromFile);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonExecute);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vTextBoxQuery);
            this.vSplitContainerMain.Panel1.Controls.Add(this.vButtonErase);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel1, "");
            // 
            // vSplitContainerMain.Panel2
            // 
            this.vSplitContainerMain.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainerMain.Panel2.Controls.Add(this.vSplitContainerResult);
            this.vToolTip.SetToolTip(this.vSplitContainerMain.Panel2, "");
            this.vSplitContainerMain.Size = new System.Drawing.Size(543, 176);
            this.vSplitContainerMain.SplitterDistance = 82;
            this.vSplitContainerMain.TabIndex = 1;
            this.vSplitContainerMain.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainerMain, "");
            // 
            // vButtonSave
            // 
            this.vButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSave.Enabled = false;
            this.vButtonSave.IconSize = 32;
            this.vButtonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSave.ImageFromIconPack = "sauver";
            this.vButtonSave.Location = new System.Drawing.Point(136, 44);
            this.vButtonSave.MultiLineLabel = true;
            this.vButtonSave.Name = "vButtonSave";
            this.vButtonSave.Size = new System.Drawing.Size(101, 23);
            this.vButtonSave.TabIndex = 3;
            this.vButtonSave.Text = "Enregi&strer...";
            this.vToolTip.SetToolTip(this.vButtonSave, "");
            this.vButtonSave.UseVisualStyleBackColor = true;
            this.vButtonSave.Click += new System.EventHandler(this.vButtonSave_Click);
            // 
            // vButtonFromFile
            // 
            this.vButtonFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonFromFile.IconSize = 32;
            this.vButtonFromFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFromFile.ImageFromIconPack = "disk";
            this.vButtonFromFile.Location = new System.Drawing.Point(0, 44);
            this.vButtonFromFile.MultiLineLabel = true;
            this.vButtonFromFile.Name = "vButtonFromFile";
            this.vButtonFromFile.Size = new System.Drawing.Size(130, 23);
            this.vButtonFromFile.TabIndex = 4;
            this.vButtonFromFile.Text = "A &partir d\'un fichier...";
            this.vToolTip.SetToolTip(this.vButtonFromFile, "");
            this.vButtonFromFile.UseVisualStyleBackColor = true;
            this.vButtonFromFile.Click += new System.EventHandler(this.vButtonFromFile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "sql.xml";
            this.openFileDialog1.Filter = "Archive de requêtes SQL|*.sql.xml";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Sélectionnez votre fichier de commande SQL";
            // 
            // vButtonClose
            // 
            this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(480, 231);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 1;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "sql.xml";
            this.saveFileDialog1.FileName = "query";
            this.saveFileDialog1.Filter = "Archive de requêtes SQL|*.sql.xml";
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.Title = "Enregistrez votre fichier de commande SQL";
            // 
            // QueryLauncher
            // 
            this.AcceptButton = this.vButtonExecute;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonClose;
            this.ClientSize = new System.Drawing.Size(567, 266);
            this.Controls.Add(this.vButtonClose);
            this.Controls.Add(this.vSplitContainerMain);
            this.Controls.Add(this.vLabelIntro);
            this.MinimumSize = new System.Drawing.Size(575, 300);
            this.Name = "QueryLauncher";
            this.Text = "Interrogation de la base de données";
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainerResult.Panel1.ResumeLayout(false);
            this.vSplitContainerResult.Panel2.ResumeLayout(false);
            this.vSplitContainerResult.Panel2.PerformLayout();
            this.vSplitContainerResult.ResumeLayout(false);
            this.vSplitContainerMain.Panel1.ResumeLayout(false);
            this.vSplitContainerMain.Panel1.PerformLayout();
            this.vSplitContainerMain.Panel2.ResumeLayout(false);
            this.vSplitContainerMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Without the "SQL" licence specifics the query box is read-only for the user, so text can
        /// then only arrive from a loaded archive.
        /// </summary>
        public QueryLauncher()
        {
            InitializeComponent();

            if (!SGBDM.Replicateur.CurrentLicence.ContainsAllSpecifics ("SQL"))
            {
                this.vTextBoxQuery.Enabled = false;
                this.vButtonSave.Enabled = false;
            }
        }


        private void vButtonErase_Click(object sender, EventArgs e)
        {
            // Restores the same "SELECT " prefix, with its trailing space, that _Execution
            // requires; setting Text also fires TextChanged and so disables Save.
            vTextBoxQuery.Text = "SELECT ";
        }

        /// <summary>
        /// Shows the message in place of the result list.
        /// </summary>
        private void DisplayError(string error)
        {
            vTextBoxErr.Text = error;
            vSplitContainerResult.Panel1Collapsed = true;
            vSplitContainerResult.Panel2Collapsed = false;
        }

        private void vTextBoxQuery_TextChanged(object sender, EventArgs e)
        {
            vSplitContainerResult.Panel1Collapsed = false;
            vSplitContainerResult.Panel2Collapsed = true;
            vButtonSave.Enabled = false;
        }

        private void vButtonExecute_Click(object sender, EventArgs e)
        {
            _Execution();
        }

        private void _Execution()
        {
            string strSQL = this.vTextBoxQuery.Text;
            // The test is case-insensitive but needs a space after SELECT: "select * from t"
            // passes, while "SELECT\n*" or text with leading blanks is rejected.
            if (!strSQL.ToUpper().StartsWith("SELECT "))
            {
                DisplayError("Requête SQL invalide : uniquement requête de type SELECT !");
                return;
            }
            // Trailing semicolons and whitespace are stripped first, so "SELECT 1;" passes and
            // "SELECT 1; SELECT 2" is refused; a semicolon inside a string literal is refused too.
            if (strSQL.TrimEnd(';', ' ', '\t', '\r', '\n').Contains(";"))
            {
                DisplayError("Requête SQL invalide : une seule requête à la fois !");
                return;
            }

            // Both handlers are attached before BeginExecute so that neither event can be missed.
            SQLReader sqlReader = new SQLReader (strSQL);
            sqlReader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(sqlReader_DatasTraitment);
            sqlReader.DatasReady += new SQLReader.DataReadyEventHandler(sqlReader_DatasReady);
            sqlReader.BeginExecute(this);
        }

        void sqlReader_DatasTraitment(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            BListViewItemCollection listItems = new BListViewItemCollection();
            List<BColumnHeader> listHeaders = new List<BColumnHeader>();
            bool bFirstTime = true;
            // Headers are built only while reading the first row, so a query returning no rows
            // yields an empty header list and empty items.
            while (SqlDataResult.DataReader.Read())
            {
                // Checked on every row so that a cancel stops a long read between rows.
                Reader.CancelCheck();

                int nFieldCount = SqlDataResult.DataReader.FieldCount;
                BListViewItem item = new BListViewItem(nFieldCount);
                for (int i = 0; i < nFieldCount; i++)
                {
                    if (bFirstTime)
                    {
                        BColumnHeader header = new BColumnHeader();
                        string strTmp = SqlDataResult.DataReader.GetName(i);
                        // Capitalises the first letter only: "name" becomes "Name", and an empty
                        // column name is kept as is.
                        header.Text = strTmp.Length > 0 ? strTmp.Substring(0, 1).ToUpper() + strTmp.Substring(1) : strTmp;
                        header.Width = 75;
                        header.FormatChamp = ColumnCasing.StylePrenom;
                        listHeaders.Add(header);
                    }
                    // Every value becomes a string for display; DBNull converts to an empty
                    // string.
                    item.data[i].donnee = Convert.ToString(SqlDataResult.DataReader.GetValue(i));

                }
                bFirstTime = false;
                listItems.Add(item);
            }

            // A two-element array: index 0 holds the headers and index 1 the items, read back in
            // that order by sqlReader_DatasReady.
            Reader.ContextReturnData = new object[] { listHeaders, listItems };
        }

        void sqlReader_DatasReady(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // When no data was stored, the list and the Save button are left as they were.
            if (Reader.ContextReturnData != null)
            {
                bListViewResult.BeginUpdate();
                // Clearing first makes each run replace the previous columns instead of adding to
                // them.
                bListViewResult.Columns.Clear();
                bListViewResult.Columns.AddRange(((List<BColumnHeader>)((object[])Reader.ContextReturnDatas)[0]).ToArray());
                bListViewResult.Items = (BListViewItemCollection)((object[])Reader.ContextReturnDatas)[1];
                bListViewResult.EndUpdate();

                vButtonSave.Enabled = true;
            }
        }

        private void vButtonFromFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Dialogue avec l'utilisateur
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    DistributionFile<QueryExportFormat> tmpGrf = DistributionFile<QueryExportFormat>.ImportFromStdAuthArchiveXml(openFileDialog1.FileName);
                    if (tmpGrf == null)
                    {
                        throw new Exception(LoadResources.LoadPack.Translate("Format de fichier non reconnu !"));
                    }
                    // Without the SQL licence, only authenticated archives may be loaded.
                    if (!SGBDM.Replicateur.CurrentLicence.ContainsAllSpecifics("SQL") && !tmpGrf.IsAuthentified)
                    {
                        throw new SignatureException();
                    }

                    StringBuilder bSql = new StringBuilder();
                    bool bQueryReached = false;
                    // CRLF is reduced to LF so that every line splits cleanly on '\n'.
                    string[] aLines = tmpGrf.Data.Query.Replace("\r", "").Split('\n');
                    foreach (string line in aLines)
                    {
                        // Blank lines and lines starting with "//" or "--" are dropped; an
                        // indented comment line is kept.
                        if (line.Length > 0 && !line.StartsWith("//") && !line.StartsWith("--"))
                        {
                            // Only the first kept line must start with "select": "-- note\nSELECT
                            // a\nFROM t" gives "SELECT a FROM t ".
                            if (!line.ToLower().StartsWith("select") && !bQueryReached)
                            {
                                throw new logger.UEG_Exception(50331652);
                            }
                            bQueryReached = true;
                            bSql.Append(line);
                            // Joining with a space means a file line holding just "SELECT" still
                            // yields the "SELECT " prefix that _Execution needs.
                            bSql.Append(" ");
                        }
                    }

                    // Rejects a file made only of comments or blank lines.
                    if (bSql.Length <= 0)
                    {
                        throw new logger.UEG_Exception(50331652);
                    }
                    vTextBoxQuery.Text = bSql.ToString();
                    // Runs the loaded query through the same path as the Execute button.
                    vButtonExecute.PerformClick();
                }
                catch (Exception err)
                {
                    // Le fichier n'est pas bon
                    logger.RensarenLogs.logs.AddError(err);
                }
            }
        }

        private void vButtonSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Dialogue avec l'utilisateur
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Wraps the current query text in a distribution file; a failure while saving is
                // not caught here.
                DistributionFile<QueryExportFormat> tmpGrf = new DistributionFile<QueryExportFormat>(new QueryExportFormat(vTextBoxQuery.Text));
                tmpGrf.Save(saveFileDialog1.FileName);
                MessageBox.Show("Requête enregistrée avec succès.", "Sauvegarde");
            }
        }

        private void vButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bListViewResult_ApresConstructionListe(object sender, EventBrowseArgs e)
        {
            // The current query runs again each time the list raises ApresConstructionListe.
            _Execution();
        }

    }
}
