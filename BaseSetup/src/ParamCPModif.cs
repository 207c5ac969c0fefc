/*
 * Edits one row of the code_postal table: postal code, city, a flag, locality, country and a
 * latitude/longitude pair. The base record class reads the row through SqlSelect and passes it to
 * ReceiptSQLData, which fills the controls. On save, CheckData marks bad fields and PrepareData
 * turns the checkbox into the text kept in _bureau. InstructionAdd and InstructionUpdate read that
 * text, so PrepareData has to run before them. Two buttons either fill the coordinates from a
 * background geolocation lookup keyed by country code, or open a map at the current coordinates.
 */
namespace BaseSetup
{
    using ObnoTor;
    using RenraLix;
    using Browse;
    using DesignProgress;
    using LienSGBDM;
    using LienSGBDM.UIs;
    using Listes;
    using LoadResources;
    using norteRo.GeoLocalisation;
    using RepCommon.Constantes;
    using RepGestionBase;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using TemplateObjet;
    using TemplateRecord;
    using MelnoBex;

    /// <summary>
    /// The column names set through each control's Champs, and the column order in SqlSelect, must
    /// stay in step with the indices that ReceiptSQLData reads.
    /// </summary>
    public class ParamCPModif : RecordSQLObject
    {
        private IContainer components;
        private BrowseColumnHeader browseColumnHeaderPays;
        /// <summary>
        /// Static, so every instance of this form shares one dictionary, and it is read from inside
        /// the background lookup.
        /// </summary>
        private static Dictionary<string, string> _paysCodeIso = new Dictionary<string, string>();
        /// <summary>
        /// Holds "" until PrepareData sets it to "1" or "0".
        /// </summary>
        private string _bureau = "";
        private AvRechFile AvRechFilePays;
        private SchemaNumericUpDown schemaNumericUpDownLat;
        private SchemaNumericUpDown schemaNumericUpDownLng;
        private SchemaTextBox vTextBoxCP;
        private SchemaTextBox vTextBoxLieudit;
        private SchemaTextBox vTextBoxVille;
        private VButton vButtonLocalise;
        private VButton vButtonVerifLocalisation;
        private VCheckBox vCheckBoxBureau;
        private VGroupBox vGroupMain = new VGroupBox();
        private VLabel vLabelCP;
        private VLabel vLabelLat;
        private VLabel vLabelLieudit;
        private VLabel vLabelLng;
        private VLabel vLabelPays;
        private VLabel vLabelVille;

        public ParamCPModif()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every check runs even after one fails, so each empty or out-of-range field gets its own
        /// marker in a single pass.
        /// </summary>
        protected override bool CheckData()
        {
            bool isValid = true;
            if (this.vTextBoxVille.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxVille, 150994945);
                isValid = false;
            }
            if (this.vTextBoxCP.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxCP, 150994945);
                isValid = false;
            }
            // The country is tested through Choix here, while the localise button tests the
            // control's Text.
            if (this.AvRechFilePays.Choix == "")
            {
                new VCtrlHotSpot(this.AvRechFilePays, 150994945);
                isValid = false;
            }
            // Zero is accepted as "no position". Otherwise the latitude must lie between -90 and
            // 90.
            if ((decimal.Compare(this.schemaNumericUpDownLat.Value, 0.0M) != 0) && ((decimal.Compare(this.schemaNumericUpDownLat.Value, -90M) < 0) || (decimal.Compare(this.schemaNumericUpDownLat.Value, 90M) > 0)))
            {
                new VCtrlHotSpot(this.schemaNumericUpDownLat, 150995027);
                isValid = false;
            }
            // Zero again means "no position". Otherwise the longitude must lie between -180 and
            // 180.
            if ((decimal.Compare(this.schemaNumericUpDownLng.Value, 0.0M) != 0) && ((decimal.Compare(this.schemaNumericUpDownLng.Value, -180M) < 0) || (decimal.Compare(this.schemaNumericUpDownLng.Value, 180M) > 0)))
            {
                new VCtrlHotSpot(this.schemaNumericUpDownLng, 150995028);
                isValid = false;
            }
            return isValid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override RepPriorities GetOpPriority()
        {
            return RepPriorities.Medium;
        }

        /// <summary>
        /// Must name the same table as TableSchema.Table in InitializeComponent and the FROM clause
        /// of SqlSelect.
        /// </summary>
        protected override string GetSQLTableName()
        {
            return "code_postal";
        }

        protected override string GetTitleOnCreate()
        {
            // The title is passed through LoadPack.Translate, as the update title is.
            return LoadPack.Translate("Création d'un code postal");
        }

        protected override string GetTitleOnUpdate()
        {
            return LoadPack.Translate("Modification d'un code postal");
        }

        /// <summary>
        /// Only the postal code, city, locality, latitude and longitude controls are bound to
        /// columns, through Champs and FileSchema = base.TableSchema. The flag checkbox and the
        /// country picker have no Champs, so ReceiptSQLData, PrepareData and the instructions move
        /// their values by hand. In the coordinate increments, 0x40000 puts a decimal scale of 4 in
        /// the flags word, so each step is 1 / 10^4 = 0.0001, shown with 8 decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new VGroupBox();
            this.vButtonVerifLocalisation = new VButton();
            this.vButtonLocalise = new VButton();
            this.schemaNumericUpDownLng = new SchemaNumericUpDown();
            this.vLabelLng = new VLabel();
            this.schemaNumericUpDownLat = new SchemaNumericUpDown();
            this.vLabelLat = new VLabel();
            this.vLabelPays = new VLabel();
            this.AvRechFilePays = new AvRechFile();
            this.browseColumnHeaderPays = new BrowseColumnHeader();
            this.vCheckBoxBureau = new VCheckBox();
            this.vTextBoxLieudit = new SchemaTextBox();
            this.vLabelLieudit = new VLabel();
            this.vTextBoxVille = new SchemaTextBox();
            this.vLabelVille = new VLabel();
            this.vTextBoxCP = new SchemaTextBox();
            this.vLabelCP = new VLabel();
            this.vGroupMain.SuspendLayout();
            base.SuspendLayout();
            base.TableSchema.Table = "code_postal";
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vButtonVerifLocalisation);
            this.vGroupMain.Controls.Add(this.vButtonLocalise);
            this.vGroupMain.Controls.Add(this.schemaNumericUpDownLng);
            this.vGroupMain.Controls.Add(this.vLabelLng);
            this.vGroupMain.Controls.Add(this.schemaNumericUpDownLat);
            this.vGroupMain.Controls.Add(this.vLabelLat);
            this.vGroupMain.Controls.Add(this.vLabelPays);
            this.vGroupMain.Controls.Add(this.AvRechFilePays);
            this.vGroupMain.Controls.Add(this.vCheckBoxBureau);
            this.vGroupMain.Controls.Add(this.vTextBoxLieudit);
            this.vGroupMain.Controls.Add(this.vLabelLieudit);
            this.vGroupMain.Controls.Add(this.vTextBoxVille);
            this.vGroupMain.Controls.Add(this.vLabelVille);
            this.vGroupMain.Controls.Add(this.vTextBoxCP);
            this.vGroupMain.Controls.Add(this.vLabelCP);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(0x119, 0xf4);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Code postal";
            this.vButtonVerifLocalisation.IconSize = 0x20;
            this.vButtonVerifLocalisation.ImageFromIconPack = null;
            this.vButtonVerifLocalisation.Location = new System.Drawing.Point(9, 0xd0);
            this.vButtonVerifLocalisation.MultiLineLabel = true;
            this.vButtonVerifLocalisation.Name = "vButtonVerifLocalisation";
            this.vButtonVerifLocalisation.Size = new System.Drawing.Size(0x72, 0x17);
            this.vButtonVerifLocalisation.TabIndex = 14;
            this.vButtonVerifLocalisation.Text = "Vérifier la position";
            this.vButtonVerifLocalisation.UseVisualStyleBackColor = true;
            this.vButtonVerifLocalisation.Click += new EventHandler(this.vButtonVerifLocalisation_Click);
            this.vButtonLocalise.IconSize = 0x20;
            this.vButtonLocalise.ImageFromIconPack = null;
            this.vButtonLocalise.Location = new System.Drawing.Point(9, 0x77);
            this.vButtonLocalise.MultiLineLabel = true;
            this.vButtonLocalise.Name = "vButtonLocalise";
            this.vButtonLocalise.Size = new System.Drawing.Size(0x5f, 0x17);
            this.vButtonLocalise.TabIndex = 9;
            this.vButtonLocalise.Text = "Localiser la ville";
            this.vButtonLocalise.UseVisualStyleBackColor = true;
            this.vButtonLocalise.Click += new EventHandler(this.vButtonLocalise_Click);
            this.schemaNumericUpDownLng.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumericUpDownLng.Champs = "lng";
            this.schemaNumericUpDownLng.DecimalPlaces = 8;
            this.schemaNumericUpDownLng.FileSchema = base.TableSchema;
            this.schemaNumericUpDownLng.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumericUpDownLng.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.schemaNumericUpDownLng.Location = new System.Drawing.Point(0x7a, 0xb2);
            this.schemaNumericUpDownLng.Name = "schemaNumericUpDownLng";
            this.schemaNumericUpDownLng.Negatif = true;
            this.schemaNumericUpDownLng.Size = new System.Drawing.Size(0x99, 20);
            this.schemaNumericUpDownLng.TabIndex = 13;
            this.vLabelLng.AutoSize = true;
            this.vLabelLng.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLng.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLng.Location = new System.Drawing.Point(6, 0xb5);
            this.vLabelLng.Name = "vLabelLng";
            this.vLabelLng.Size = new System.Drawing.Size(0x36, 13);
            this.vLabelLng.TabIndex = 12;
            this.vLabelLng.Text = "Longitude";
            this.schemaNumericUpDownLat.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumericUpDownLat.Champs = "lat";
            this.schemaNumericUpDownLat.DecimalPlaces = 8;
            this.schemaNumericUpDownLat.FileSchema = base.TableSchema;
            this.schemaNumericUpDownLat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumericUpDownLat.Increment = new decimal(new int[] { 1, 0, 0, 0x40000 });
            this.schemaNumericUpDownLat.Location = new System.Drawing.Point(0x7a, 0x98);
            this.schemaNumericUpDownLat.Name = "schemaNumericUpDownLat";
            this.schemaNumericUpDownLat.Negatif = true;
            this.schemaNumericUpDownLat.Size = new System.Drawing.Size(0x99, 20);
            this.schemaNumericUpDownLat.TabIndex = 11;
            this.vLabelLat.AutoSize = true;
            this.vLabelLat.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLat.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLat.Location = new System.Drawing.Point(6, 0x9b);
            this.vLabelLat.Name = "vLabelLat";
            this.vLabelLat.Size = new System.Drawing.Size(0x2d, 13);
            this.vLabelLat.TabIndex = 10;
            this.vLabelLat.Text = "Latitude";
            this.vLabelPays.AutoSize = true;
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(9, 0x63);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(30, 13);
            this.vLabelPays.TabIndex = 8;
            this.vLabelPays.Text = "Pays";
            this.AvRechFilePays.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFilePays.Columns.AddRange(new BColumnHeader[] { this.browseColumnHeaderPays });
            this.AvRechFilePays.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFilePays.IgnoreRef = "";
            this.AvRechFilePays.Location = new System.Drawing.Point(0x51, 0x5c);
            this.AvRechFilePays.Name = "AvRechFilePays";
            this.AvRechFilePays.PreActiveRechereche = false;
            this.AvRechFilePays.Size = new System.Drawing.Size(0xc2, 0x15);
            this.AvRechFilePays.TabIndex = 7;
            this.AvRechFilePays.TableToUse = AvRechFile.table.Pays;
            this.AvRechFilePays.Titre = "Pays";
            this.browseColumnHeaderPays.ChampSQL = "pays";
            this.browseColumnHeaderPays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeaderPays.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderPays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeaderPays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderPays.IconPackImg = null;
            this.browseColumnHeaderPays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderPays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeaderPays.Text = "Pays";
            this.vCheckBoxBureau.AutoSize = true;
            this.vCheckBoxBureau.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxBureau.ImageFromIconPack = null;
            this.vCheckBoxBureau.Location = new System.Drawing.Point(9, 0x45);
            this.vCheckBoxBureau.Name = "vCheckBoxBureau";
            this.vCheckBoxBureau.Size = new System.Drawing.Size(60, 0x11);
            this.vCheckBoxBureau.TabIndex = 4;
            this.vCheckBoxBureau.Text = "&Bureau";
            this.vCheckBoxBureau.UseVisualStyleBackColor = true;
            this.vTextBoxLieudit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxLieudit.Champs = "lieudit";
            this.vTextBoxLieudit.FileSchema = base.TableSchema;
            this.vTextBoxLieudit.ForceColor = false;
            this.vTextBoxLieudit.Location = new System.Drawing.Point(0x7a, 0x42);
            this.vTextBoxLieudit.Name = "vTextBoxLieudit";
            this.vTextBoxLieudit.Size = new System.Drawing.Size(0x99, 20);
            this.vTextBoxLieudit.TabIndex = 6;
            this.vLabelLieudit.AutoSize = true;
            this.vLabelLieudit.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLieudit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLieudit.Location = new System.Drawing.Point(0x4e, 0x45);
            this.vLabelLieudit.Name = "vLabelLieudit";
            this.vLabelLieudit.Size = new System.Drawing.Size(0x26, 13);
            this.vLabelLieudit.TabIndex = 5;
            this.vLabelLieudit.Text = "&Lieudit";
            this.vLabelLieudit.TextAlign = ContentAlignment.BottomLeft;
            this.vTextBoxVille.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBoxVille.Champs = "ville";
            this.vTextBoxVille.FileSchema = base.TableSchema;
            this.vTextBoxVille.ForceColor = false;
            this.vTextBoxVille.Location = new System.Drawing.Point(0x51, 40);
            this.vTextBoxVille.Name = "vTextBoxVille";
            this.vTextBoxVille.Size = new System.Drawing.Size(0xc2, 20);
            this.vTextBoxVille.TabIndex = 3;
            this.vLabelVille.AutoSize = true;
            this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVille.Location = new System.Drawing.Point(0x4e, 0x17);
            this.vLabelVille.Name = "vLabelVille";
            this.vLabelVille.Size = new System.Drawing.Size(0x1a, 13);
            this.vLabelVille.TabIndex = 2;
            this.vLabelVille.Text = "Vi&lle";
            this.vLabelVille.TextAlign = ContentAlignment.BottomLeft;
            this.vTextBoxCP.Champs = "code_poste";
            this.vTextBoxCP.FileSchema = base.TableSchema;
            this.vTextBoxCP.ForceColor = false;
            this.vTextBoxCP.Location = new System.Drawing.Point(9, 40);
            this.vTextBoxCP.Name = "vTextBoxCP";
            this.vTextBoxCP.Size = new System.Drawing.Size(0x42, 20);
            this.vTextBoxCP.TabIndex = 1;
            this.vLabelCP.AutoSize = true;
            this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCP.Location = new System.Drawing.Point(6, 0x17);
            this.vLabelCP.Name = "vLabelCP";
            this.vLabelCP.Size = new System.Drawing.Size(0x3f, 13);
            this.vLabelCP.TabIndex = 0;
            this.vLabelCP.Text = "&Code postal";
            this.vLabelCP.TextAlign = ContentAlignment.BottomLeft;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.Controls.Add(this.vGroupMain);
            base.IdTable = "no_code_postal";
            base.Name = "ParamCPModif";
            base.Size = new System.Drawing.Size(0x119, 0xf7);
            base.SqlSelect = "no_code_postal, code_poste, ville, bureau, lieudit, no_pays, lat, lng FROM code_postal";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            base.ResumeLayout(false);
        }

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            string lat = "0";
            string lng = "0";
            // The control's value is formatted with the current culture, so a comma decimal
            // separator is swapped for a dot before the value goes into the replicated
            // instruction. A latitude of 48,8566 becomes "48.8566".
            lat = this.schemaNumericUpDownLat.Value.ToString().Replace(',', '.');
            // decimal.ToString() writes no group separators, so the only comma it can produce is
            // the decimal one, and a single Replace is enough. For example, -1,5536 becomes
            // "-1.5536".
            lng = this.schemaNumericUpDownLng.Value.ToString().Replace(',', '.');
            // The country is passed as AvRechFilePays.ChoixSql, not as the Choix value that
            // CheckData tests.
            return GestionBase.Add.Code_Postal(this.vTextBoxCP.Text, this.vTextBoxVille.Text, this._bureau, this.vTextBoxLieudit.Text, this.AvRechFilePays.ChoixSql, lat, lng);
        }

        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Both arguments are passed through unchanged to build the delete instruction.
            return GestionBase.Delete.Code_Postal(reference, Quarantaine);
        }

        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            string lat = "0";
            string lng = "0";
            // Uses the same comma-to-dot swap as InstructionAdd. A longitude of 2,3522 is sent as
            // "2.3522".
            lat = this.schemaNumericUpDownLat.Value.ToString().Replace(',', '.');
            lng = this.schemaNumericUpDownLng.Value.ToString().Replace(',', '.');
            // Takes the same arguments as the add instruction, plus reference, which selects the
            // row to change.
            return GestionBase.Update.Code_Postal(this.vTextBoxCP.Text, this.vTextBoxVille.Text, this._bureau, this.vTextBoxLieudit.Text, this.AvRechFilePays.ChoixSql, lat, lng, reference);
        }

        /// <summary>
        /// The flag is stored as "1" or "0" text because the add and update instructions take it in
        /// that form.
        /// </summary>
        protected override void PrepareData()
        {
            // The base preparation runs first, and then the flag text is set.
            base.PrepareData();
            if (this.vCheckBoxBureau.Checked)
            {
                this._bureau = "1";
            }
            else
            {
                this._bureau = "0";
            }
        }

        /// <summary>
        /// The indices follow the column order of SqlSelect: number, postal code, city, flag,
        /// locality, country, latitude, longitude.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // The group title grows with each call, because the postal code is appended to the
            // current title rather than to a fixed one.
            VGroupBox local1 = this.vGroupMain;
            // The postal code is appended to the group title, so the title shows which record is
            // open.
            local1.Text = local1.Text + " " + SqlData[1];
            this.vTextBoxCP.Text = SqlData[1];
            this.vTextBoxVille.Text = SqlData[2];
            // Any stored value other than "0" ticks the box, and that includes an empty string.
            this.vCheckBoxBureau.Checked = SqlData[3] != "0";
            this.vTextBoxLieudit.Text = SqlData[4];
            // Column 5 is no_pays, so the picker receives the country number as its choice.
            this.AvRechFilePays.Choix = SqlData[5];
            // An empty coordinate leaves the control at its current value instead of failing in
            // the parse.
            if (SqlData[6] != "")
            {
                // The value is the text that the load made of the decimal with the current
                // culture, so it is parsed back with that same culture.
                this.schemaNumericUpDownLat.Value = decimal.Parse(SqlData[6]);
            }
            // An empty longitude is skipped in the same way as the latitude.
            if (SqlData[7] != "")
            {
                this.schemaNumericUpDownLng.Value = decimal.Parse(SqlData[7]);
            }
        }

        /// <summary>
        /// The fields are checked in order and only the first empty one is marked, so the lookup
        /// starts only once the postal code, city and country are all filled in.
        /// </summary>
        private void vButtonLocalise_Click(object sender, EventArgs e)
        {
            // Only one hot spot appears per click, because the later checks are in else branches.
            if (this.vTextBoxCP.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxCP, 150994945);
            }
            else if (this.vTextBoxVille.Text == "")
            {
                new VCtrlHotSpot(this.vTextBoxVille, 150994945);
            }
            else if (this.AvRechFilePays.Text == "")
            {
                new VCtrlHotSpot(this.AvRechFilePays, 150994945);
            }
            else
            {
                // loc is shared by the background procedure, which writes it, and the completion
                // handler, which reads it. It stays null if the procedure fails before the lookup
                // returns.
                Localisation loc = null;
                Traitment traitment = new Traitment();
                // This runs away from the UI thread, so it only reads the controls and leaves the
                // results in locals for the completion handler to apply.
                traitment.TraitmentProc += delegate (Traitment Source, ProgressStats Stats)
                {
                    string code_iso = "";
                    // Nothing in this form adds entries to this dictionary, so every lookup that
                    // misses it goes to the database.
                    if (!_paysCodeIso.ContainsKey(this.AvRechFilePays.Choix))
                    {
                        long noPays;
                        // If the choice is not a whole number, TryParse leaves noPays at 0 and the
                        // query is still run with that value.
                        long.TryParse(this.AvRechFilePays.Choix, NumberStyles.Integer, CultureInfo.InvariantCulture, out noPays);
                        // The query is built from the parsed long, so only its digit text goes
                        // into the SQL string.
                        string sqlQuery = "SELECT codeiso FROM pays WHERE no_pays=" + noPays.ToString(CultureInfo.InvariantCulture);
                        SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, sqlQuery);
                        reader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            // When no country row matches, code_iso stays "" and is still passed
                            // on to the geolocation lookup.
                            if (SqlDataResult.DataReader.Read())
                            {
                                // Only two characters from index 3 of the stored code are kept and
                                // lowercased before being handed to the geolocation lookup, so a
                                // stored value shorter than five characters throws here and the
                                // lookup ends with an error.
                                code_iso = SqlDataResult.DataReader.GetString(0).Substring(3, 2).ToLower();
                            }
                        };
                        // Source is passed on to the reader, so the query runs as part of the same
                        // background work before the lookup below.
                        reader.Execute(Source, new object[0]);
                    }
                    else
                    {
                        // The cached entry is cut the same way as a freshly read one, so the cache
                        // must hold the raw stored code, not the already cut value.
                        code_iso = _paysCodeIso[this.AvRechFilePays.Choix].Substring(3, 2).ToLower();
                    }
                    // The country name is passed from the picker's Text, and the two-letter code
                    // from code_iso.
                    loc = new GeoLocalisation(this.vTextBoxCP.Text, this.vTextBoxVille.Text, this.AvRechFilePays.Text, code_iso).LocaliseVille();
                };
                // The coordinates are written only when no error was raised and a location came
                // back, so a failed lookup leaves the values already entered.
                traitment.TraitmentComplete += delegate (Traitment Source, Exception Error, ref bool ExceptionHandled) {
                    if ((Error == null) && (loc != null))
                    {
                        this.schemaNumericUpDownLat.Value = loc.lat;
                        this.schemaNumericUpDownLng.Value = loc.lng;
                    }
                };
                // BeginExecute is given the parent form and returns at once, so the coordinates
                // change only later, when the completion handler runs.
                traitment.BeginExecute(base.FindForm(), new object[0]);
            }
        }

        /// <summary>
        /// Opens a map at whatever the two controls hold. At 0 and 0, which CheckData accepts as no
        /// position, the map still opens at that point.
        /// </summary>
        private void vButtonVerifLocalisation_Click(object sender, EventArgs e)
        {
            // Invariant formatting keeps a dot as the decimal separator in the query string,
            // whatever the user's culture. Zoom level 13 is fixed.
            string[] program = {
                "http://maps.google.fr/maps?q=", this.schemaNumericUpDownLat.Value.ToString(CultureInfo.InvariantCulture), ",", this.schemaNumericUpDownLng.Value.ToString(CultureInfo.InvariantCulture), "&z=13"
            };
            // The URL is handed straight to Process.Start, so whatever program the system links to
            // that address type opens it.
            Process.Start(string.Concat(program));
        }
    }
}
