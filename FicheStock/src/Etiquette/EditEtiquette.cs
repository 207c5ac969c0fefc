/*
 * Shows a dialog that prints labels for one article. When the form is shown, it reads the label
 * format linked to the article through its model. Printing is enabled only once a format is found.
 * Printing then goes one of two ways. If direct thermal printing is on, the article number and
 * quantity go to a printer port inside a progress task. Otherwise a sheet of labels is built from
 * the loaded format, with rows and columns skipped, and then previewed. ChangeToModele sets the
 * article, model and size that the Shown handler and both print paths read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using LoadResources;

using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using TelleLio;

using EditionsSpec;
using RepMetier;
using EditionsSpec.Etiquettes;
using System.Collections.Generic;
using Port;

namespace FicheStock.Etiquette
{
    /// <summary>
    /// The model and size are only shown in texts and the sheet name; only the article number
    /// selects data.
    /// </summary>
    internal class EditEtiquette : VForm
    {
        private System.ComponentModel.IContainer components;
        private VButtonTemplate vFermer;
        private VButtonTemplate vEdition;
        private VGroupBox vGroupBox1;
        private VExplainations vExplainations1;
        private VLabel vLabel3;
        private VLabel vLabel2;
        private VLabel vLabel1;
        /// <summary>
        /// Columns to skip on the first sheet, 0 to 10000.
        /// </summary>
        private VNumericUpDown vNumericUpDown3;
        /// <summary>
        /// Rows to skip on the first sheet, 0 to 10000.
        /// </summary>
        private VNumericUpDown vNumericUpDown2;
        /// <summary>
        /// Quantity to print, from 1 to 10000, so a print never asks for zero labels.
        /// </summary>
        private VNumericUpDown vNumericUpDown1;

        public EditEtiquette()
        {
            InitializeComponent();
            // Loading waits for Shown rather than running in the constructor, so it uses the
            // article set by ChangeToModele before display.
            this.Shown += new EventHandler(this.EditEtiquette_Shown);
        }

        void EditEtiquette_Shown(object sender, EventArgs e)
        {
            // Single quotes in the article number are doubled so the value stays inside the SQL
            // literal; a null number queries for the empty string.
            LienSGBDM.SQLReader Reader = new LienSGBDM.SQLReader(string.Format("SELECT {0} FROM article AS a LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN etiquette AS e ON (e.no_etiquette = m.no_etiquette) WHERE a.no_article = '{1}'", VReport.Etiquette.Etiquettes.SqlFields("e"), (this._No_Article ?? "").Replace("'", "''")));
            Reader.Title = LoadPack.Translate("Chargement du format de l'étiquette");
            Reader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(this.LoadEtiquette_DatasReady);
            Reader.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.LoadEtiquette_TraitmentComplete);
            // Printing stays disabled until a label format has been read.
            vEdition.Enabled = false;
            // The reader runs asynchronously with this form passed in, and its rows arrive in
            // LoadEtiquette_DatasReady.
            Reader.BeginExecute(this);
        }

        void LoadEtiquette_DatasReady(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // With several rows, the last one read decides the format and the button state. With
            // no row, the button stays disabled and the text keeps its loading placeholder.
            while(SqlDataResult.DataReader.Read())
            {
                // Lets the user abort the load between rows.
                Reader.CancelCheck();

                // Each row read replaces the format kept for printing.
                this.Etiqs = VReport.Etiquette.Etiquettes.CreateFromSQLResult(SqlDataResult.DataReader, true);
                
                // A null format means none could be built from the row, so the user is told and
                // printing stays off.
                if(this.Etiqs != null)
                {
                    this.vExplainations1.Text = LoadPack.StringFormat("Vous avez demandé à éditer une ou plusieurs étiquettes du modèle «{0}» en taille «{1}». Préparez le papier adapté aux étiquettes de type «{2}» et cliquez sur le bouton d'édition pour obtenir une prévisualisation. ", this._Modele, this._Taille, this.Etiqs.Libelle);
                    vEdition.Enabled = true;   
                }
                else
                {
                    this.vExplainations1.Text = LoadPack.Translate("Le format de l'étiquette demandé est introuvable ?!");
                    vEdition.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Resets the printing state so a format loaded for the previous article cannot be printed
        /// for this one.
        /// </summary>
        public void ChangeToModele(string NoArticle, string Modele, string Taille)
        {
            // Printing is turned off before the new values are stored, so the dialog never offers
            // printing with a mix of old and new data.
            vEdition.Enabled = false;
            this._No_Article = NoArticle;
            this._Taille = Taille;
            this._Modele = Modele;
            // The third placeholder shows a loading text until LoadEtiquette_DatasReady replaces
            // the whole message.
            this.vExplainations1.Text = LoadPack.StringFormat("Vous avez demandé à éditer une ou plusieurs étiquettes du modèle «{0}» en taille «{1}». Préparez le papier adapté aux étiquettes de type «{2}» et cliquez sur le bouton d'édition pour obtenir une prévisualisation. ", Modele, Taille, LoadPack.Translate("<en chargement>"));
        }
        
        void LoadEtiquette_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
        }

        void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // vFermer is also the CancelButton, so Escape takes the same path.
            this.Close();
        }

        void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            // The direct thermal path does not use the format loaded by the query; it sends only
            // the article number and the quantity to the printer port.
            if(ImpressionDirect.ParamIDirect.OptionIDirect.EltronBon == true)
            {
                // A port of type Aucun means no printer port is configured, so the user is warned
                // and nothing is sent.
                if(ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron.TypeDePort == Port.TypeDePort.Aucun)
                {
                    MessageBox.Show(this.FindForm(), LoadPack.Translate("Aucun port d'imprimante paramétré"), LoadPack.Translate("Erreur de paramétrage"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return; //Pas de port paramétré 
                }
                Port.OptionBons OptionBons = new Port.OptionBons();
                // The article number is passed in the line list so the printer routine can find
                // it.
                OptionBons.Ligne = new List<string>() { _No_Article };//Pour avoir le numero d'article 
                OptionBons.TypeBon = RepCommon.TypeBon.Article;
                // ValueInt of the quantity control, which is never below 1.
                OptionBons.Qte = vNumericUpDown1.ValueInt;

                DesignProgress.Traitment traitement = new DesignProgress.Traitment();
                // The port work runs in traitement_TraitmentProc, not in this click handler.
                traitement.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.traitement_TraitmentProc);
                // OptionBons reaches the worker through ContextDatas as the first element of an
                // object array.
                traitement.BeginExecute(this.FindForm(), OptionBons);
            }
            else
            {
                // The sheet path needs the loaded format and stops here if there is none.
                if(this.Etiqs == null)
                {
                    // Unlike the port path, this failure is only logged; no message box is shown.
                    logger.RensarenLogs.logs.AddError(new logger.UEG_Exception(33554594, new object[0]));
                    
                    return;
                }
                
                // The quantity is passed as a quoted SQL literal, for example 5 becomes '5'.
                PlancheEtiquettes Planche = PlancheEtiquettes.GetPlancheFromTypePlanche(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, this.Etiqs.Normal, PlancheEtiquettes.TypePlanche.Article , null, string.Format("'{0}'", this.vNumericUpDown1.ValueInt), null, new string[] { this._No_Article});
                // Skips rows and then columns on the first sheet, so labels can be printed on a
                // sheet that is already partly used. Both values range from 0 to 10000.
                Planche.ConfigurationTravail.DecalageLine = vNumericUpDown2.ValueInt;
                // For example, 1 row and 2 columns start printing at the third label of the second
                // row on the first sheet.
                Planche.ConfigurationTravail.DecalageColumn = vNumericUpDown3.ValueInt;

                // The sheet name combines model and size, so previews for different articles can
                // be told apart.
                Planche.SetName(LoadPack.StringFormat("Planche d'étiquettes pour {0} - Taille {1}", this._Modele, this._Taille));

                // The preview is built with the current culture.
                LienSGBDM.Impressions.VReporter.BuildAndPreview(this, Planche, LoadPack.CurrentCulture);
            }            
        }

        /// <summary>
        /// The same task object goes to PrintEtiquetteBon, after its context data is unpacked into
        /// the options.
        /// </summary>
        void traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Runs inside the progress task, so the port is driven off the dialog's own handler.
            ImpressionDirect.ParamIDirect.OptionIDirect.PortEltron.PrintEtiquetteBon((Port.OptionBons)((object[])Source.ContextDatas)[0],Source);
        }

        /// <summary>
        /// Frees the designer container's components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. vEdition is the AcceptButton, so Enter starts printing when it is
        /// enabled. Both buttons carry a DialogResult, so a click also ends a modal display.
        /// </summary>
        private void InitializeComponent()
        {
            this.vFermer = new VButtonTemplate();
            this.vEdition = new VButtonTemplate();
            this.vGroupBox1 = new VGroupBox();
            this.vNumericUpDown3 = new VNumericUpDown();
            this.vNumericUpDown2 = new VNumericUpDown();
            this.vNumericUpDown1 = new VNumericUpDown();
            this.vLabel3 = new VLabel();
            this.vLabel2 = new VLabel();
            this.vLabel1 = new VLabel();
            this.vExplainations1 = new VExplainations();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vFermer
            // 
            this.vFermer.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.vFermer.ButtonTemplate = VButtonTemplateType.Close;
            this.vFermer.DialogResult = DialogResult.Cancel;
            this.vFermer.IconSize = 32;
            this.vFermer.Image = null;
            this.vFermer.ImageAlign = ContentAlignment.MiddleLeft;
            this.vFermer.ImageFromIconPack = "Fermer";
            this.vFermer.Location = new Point(227, 189);
            this.vFermer.MultiLineLabel = true;
            this.vFermer.Name = "vFermer";
            this.vFermer.Size = new Size(75, 23);
            this.vFermer.TabIndex = 0;
            this.vFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vFermer, "Ferme la fenêtre");
            this.vFermer.UseVisualStyleBackColor = true;
            this.vFermer.Click += new EventHandler(this.vButtonTemplate1_Click);
            // 
            // vEdition
            // 
            this.vEdition.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.vEdition.ButtonTemplate = VButtonTemplateType.Edition;
            this.vEdition.DialogResult = DialogResult.OK;
            this.vEdition.IconSize = 32;
            this.vEdition.Image = null;
            this.vEdition.ImageAlign = ContentAlignment.MiddleLeft;
            this.vEdition.ImageFromIconPack = "imprimer";
            this.vEdition.Location = new Point(146, 189);
            this.vEdition.MultiLineLabel = true;
            this.vEdition.Name = "vEdition";
            this.vEdition.Size = new Size(75, 23);
            this.vEdition.TabIndex = 1;
            this.vEdition.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vEdition, "Valide les modifications et prépare l'impression des informations");
            this.vEdition.UseVisualStyleBackColor = true;
            this.vEdition.Click += new EventHandler(this.vButtonTemplate2_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vGroupBox1.BackColor = Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vNumericUpDown3);
            this.vGroupBox1.Controls.Add(this.vNumericUpDown2);
            this.vGroupBox1.Controls.Add(this.vNumericUpDown1);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new Point(12, 80);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new Size(290, 103);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Paramétrage de l'édition";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vNumericUpDown3
            // 
            this.vNumericUpDown3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vNumericUpDown3.BackColor = SystemColors.Window;
            this.vNumericUpDown3.ForeColor = SystemColors.WindowText;
            this.vNumericUpDown3.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown3.Location = new Point(193, 69);
            this.vNumericUpDown3.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.vNumericUpDown3.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown3.Name = "vNumericUpDown3";
            this.vNumericUpDown3.SelectionLength = 0;
            this.vNumericUpDown3.SelectionStart = 0;
            this.vNumericUpDown3.Size = new Size(88, 21);
            this.vNumericUpDown3.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vNumericUpDown3, "Nombre de colonnes que le programme va laisser passer sur la première planche d'étiquettes avant de commencer l'impression.");
            this.vNumericUpDown3.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown3.ValueDouble = 0D;
            this.vNumericUpDown3.ValueInt = 0;
            // 
            // vNumericUpDown2
            // 
            this.vNumericUpDown2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vNumericUpDown2.BackColor = SystemColors.Window;
            this.vNumericUpDown2.ForeColor = SystemColors.WindowText;
            this.vNumericUpDown2.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown2.Location = new Point(193, 44);
            this.vNumericUpDown2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.vNumericUpDown2.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown2.Name = "vNumericUpDown2";
            this.vNumericUpDown2.SelectionLength = 0;
            this.vNumericUpDown2.SelectionStart = 0;
            this.vNumericUpDown2.Size = new Size(88, 21);
            this.vNumericUpDown2.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vNumericUpDown2, "Nombre de lignes que le programme va laisser passer sur la première planche d'étiquettes avant de commencer l'impression.");
            this.vNumericUpDown2.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.vNumericUpDown2.ValueDouble = 0D;
            this.vNumericUpDown2.ValueInt = 0;
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vNumericUpDown1.BackColor = SystemColors.Window;
            this.vNumericUpDown1.ForeColor = SystemColors.WindowText;
            this.vNumericUpDown1.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown1.Location = new Point(193, 19);
            this.vNumericUpDown1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.vNumericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.SelectionLength = 0;
            this.vNumericUpDown1.SelectionStart = 0;
            this.vNumericUpDown1.Size = new Size(88, 21);
            this.vNumericUpDown1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vNumericUpDown1, "");
            this.vNumericUpDown1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.vNumericUpDown1.ValueDouble = 1D;
            this.vNumericUpDown1.ValueInt = 1;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = Color.Transparent;
            this.vLabel3.ForeColor = SystemColors.WindowText;
            this.vLabel3.Location = new Point(13, 72);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new Size(161, 17);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Nombre de colonnes à sauter :";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = Color.Transparent;
            this.vLabel2.ForeColor = SystemColors.WindowText;
            this.vLabel2.Location = new Point(13, 47);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new Size(144, 17);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "Nombre de lignes à sauter :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = Color.Transparent;
            this.vLabel1.ForeColor = SystemColors.WindowText;
            this.vLabel1.Location = new Point(13, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new Size(91, 17);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Quantité à sortir :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.vExplainations1.BackColor = Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = ContentAlignment.TopLeft;
            this.vExplainations1.Location = new Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new Size(290, 68);
            this.vExplainations1.TabIndex = 3;
            this.vExplainations1.Text = "-";
            this.vExplainations1.TextAlign = ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // EditEtiquette
            // 
            this.AcceptButton = this.vEdition;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.vFermer;
            this.ClientSize = new Size(314, 224);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vEdition);
            this.Controls.Add(this.vFermer);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EditEtiquette";
            this.Text = "Edition d'étiquettes";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null until a row yields a format; the sheet path checks it before building a
        /// sheet.
        /// </summary>
        VReport.Etiquette.Etiquettes Etiqs;
        /// <summary>
        /// Starts empty so the Shown query has a value even before ChangeToModele is called.
        /// </summary>
        string _No_Article = "";
        string _Taille = "";
        string _Modele = "";
    }
}
