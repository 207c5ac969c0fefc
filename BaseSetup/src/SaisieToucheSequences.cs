/*
 * Lets the user define one key redefinition: the key to redefine, its keyboard type, its label and
 * the ordered sequence of keys it triggers. Keys are either captured from the keyboard or typed as
 * codes. ProcessKeyPreview and ProcessCmdKey write captured keys into two text boxes. Their
 * TextChanged handlers parse the text into _ToucheClavier and _ToucheSuite, and Ajout turns
 * _ToucheSuite into a new entry on a cloned sequence that browseTouches displays. The overridden
 * hooks of the record base class create or load _Touches, fill the screen, validate it in
 * CheckData and copy the fields and the sequence back in Implementation.
 */
using System; 
using System.Collections.Generic; 
using System.ComponentModel; 
using System.Drawing; 
using System.Windows.Forms; 

namespace BaseSetup {
	/// <summary>
	/// Entry screen for one key redefinition: the key to redefine, its keyboard type, its label and
	/// the ordered sequence of keys it triggers.
	/// </summary>
	public class SaisieToucheSequences : TemplateRecord.RecordTClassWrite {
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Composant
		protected Browse.BrowseClassWrites browseTouches;
		private MelnoBex.VGroupBox vGroupBoxSequence;
		protected MelnoBex.VLabel vLabelTouche;
		private MelnoBex.VRadioButton vRadioButtonCodeTouche;
		protected LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
		protected MelnoBex.VLabel vLblLibelle;
		private Listes.BColumnHeader bColHeadTouches;
		private MelnoBex.VLabel vLabelClavier;
		private RenraLix.AvRechFile avRechFileTypeClavier;
		private Browse.BrowseColumnHeader bColHeaderLibClavier;
		private MelnoBex.VRadioButton vRadioButtonSaisieClavier;
		private MelnoBex.VTextBox vTxtBxToucheAscii;
		private MelnoBex.VTextBox vTxtBxSequence;
		private MelnoBex.VGroupBox vGroupBoxClavier;
		private MelnoBex.VGroupBox vGroupBoxTouche;
		private MelnoBex.VButton vButtonAjout;
		private MelnoBex.VRadioButton vRadioBtSeqCode;
		private MelnoBex.VRadioButton vRadioBtSeqClavier;
		protected MelnoBex.VLabel vLabelSequence;
		private MelnoBex.VCheckBox vChkArmement1;
		private MelnoBex.VCheckBox vChkArmement2;
		private MelnoBex.VLabel vLabelAideTouche;
		private MelnoBex.VLabel vLabelAideSequence;
		private MelnoBex.VButton vButtonDelete;
		#endregion
		/// <summary>
		/// Integer code of the key being redefined. It is either a Keys value or a character code,
		/// and 0 when the text parses as neither. vTxtBxToucheAscii_TextChanged sets it, CheckData
		/// sets it again, and Implementation writes it to Touches.Touche.
		/// </summary>
		private int _ToucheClavier;
        /// <summary>
        /// Code of the next key to append to the sequence. vTxtBxSequence_TextChanged parses it
        /// from vTxtBxSequence, and Ajout reads it, so the text must be set before Ajout runs.
        /// </summary>
        private int _ToucheSuite;
        /// <summary>
        /// Record being edited. CreationTClassWrite creates it and ModificationTClassWrite loads
        /// it. Its No_Interne becomes the parent link of every sequence entry Ajout creates.
        /// </summary>
        internal GestionBase.ClassWrite.TTouches _Touches;
        /// <summary>
        /// Working copy of _Touches.SequenceTouchess that the list shows and edits. It replaces the
        /// record's sequence only through Implementation.
        /// </summary>
        internal GestionBase.ClassWrite.TSequenceTouchess _SequenceTouchess;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components are released only on an explicit dispose, not during finalization.
			// The base dispose runs in both cases.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
        /// <summary>
        /// Builds three stacked group boxes: keyboard type, key to redefine, and sequence. In each,
        /// capture mode is checked by default. The radio CheckedChanged handlers are attached after
        /// Checked is set, so ActiveRadioBouton does not run here; the initial enabled states come
        /// from the Enabled = false settings below.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupBoxSequence = new MelnoBex.VGroupBox();
            this.vButtonDelete = new MelnoBex.VButton();
            this.vTxtBxSequence = new MelnoBex.VTextBox();
            this.vLabelAideSequence = new MelnoBex.VLabel();
            this.vChkArmement2 = new MelnoBex.VCheckBox();
            this.vLabelSequence = new MelnoBex.VLabel();
            this.vRadioBtSeqCode = new MelnoBex.VRadioButton();
            this.vRadioBtSeqClavier = new MelnoBex.VRadioButton();
            this.vButtonAjout = new MelnoBex.VButton();
            this.browseTouches = new Browse.BrowseClassWrites();
            this.bColHeadTouches = new Listes.BColumnHeader();
            this.vTxtBxToucheAscii = new MelnoBex.VTextBox();
            this.vRadioButtonCodeTouche = new MelnoBex.VRadioButton();
            this.vRadioButtonSaisieClavier = new MelnoBex.VRadioButton();
            this.vLabelClavier = new MelnoBex.VLabel();
            this.avRechFileTypeClavier = new RenraLix.AvRechFile();
            this.bColHeaderLibClavier = new Browse.BrowseColumnHeader();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.vLblLibelle = new MelnoBex.VLabel();
            this.vLabelTouche = new MelnoBex.VLabel();
            this.vGroupBoxClavier = new MelnoBex.VGroupBox();
            this.vGroupBoxTouche = new MelnoBex.VGroupBox();
            this.vLabelAideTouche = new MelnoBex.VLabel();
            this.vChkArmement1 = new MelnoBex.VCheckBox();
            this.vGroupBoxSequence.SuspendLayout();
            this.vGroupBoxClavier.SuspendLayout();
            this.vGroupBoxTouche.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxSequence
            // 
            this.vGroupBoxSequence.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSequence.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSequence.Controls.Add(this.vButtonDelete);
            this.vGroupBoxSequence.Controls.Add(this.vTxtBxSequence);
            this.vGroupBoxSequence.Controls.Add(this.vLabelAideSequence);
            this.vGroupBoxSequence.Controls.Add(this.vChkArmement2);
            this.vGroupBoxSequence.Controls.Add(this.vLabelSequence);
            this.vGroupBoxSequence.Controls.Add(this.vRadioBtSeqCode);
            this.vGroupBoxSequence.Controls.Add(this.vRadioBtSeqClavier);
            this.vGroupBoxSequence.Controls.Add(this.vButtonAjout);
            this.vGroupBoxSequence.Controls.Add(this.browseTouches);
            this.vGroupBoxSequence.Location = new System.Drawing.Point(0, 198);
            this.vGroupBoxSequence.Name = "vGroupBoxSequence";
            this.vGroupBoxSequence.Size = new System.Drawing.Size(350, 219);
            this.vGroupBoxSequence.TabIndex = 2;
            this.vGroupBoxSequence.TabStop = false;
            this.vGroupBoxSequence.Text = "Séquence de touches à déclencher";
            // 
            // vButtonDelete
            // 
            this.vButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDelete.IconSize = 32;
            this.vButtonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDelete.ImageFromIconPack = null;
            this.vButtonDelete.Location = new System.Drawing.Point(289, 80);
            this.vButtonDelete.MultiLineLabel = true;
            this.vButtonDelete.Name = "vButtonDelete";
            this.vButtonDelete.Size = new System.Drawing.Size(55, 23);
            this.vButtonDelete.TabIndex = 6;
            this.vButtonDelete.Text = "&Effacer";
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime la séquence");
            this.vButtonDelete.UseVisualStyleBackColor = true;
            this.vButtonDelete.Click += new System.EventHandler(this.vButtonDelete_Click);
            // 
            // vTxtBxSequence
            // 
            this.vTxtBxSequence.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTxtBxSequence.Enabled = false;
            this.vTxtBxSequence.ForceColor = false;
            this.vTxtBxSequence.Location = new System.Drawing.Point(112, 82);
            this.vTxtBxSequence.Name = "vTxtBxSequence";
            this.vTxtBxSequence.Size = new System.Drawing.Size(102, 20);
            this.vTxtBxSequence.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTxtBxSequence, "Saisit le code de la touche");
            this.vTxtBxSequence.TextChanged += new System.EventHandler(this.vTxtBxSequence_TextChanged);
            // 
            // vLabelAideSequence
            // 
            this.vLabelAideSequence.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAideSequence.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAideSequence.Location = new System.Drawing.Point(220, 16);
            this.vLabelAideSequence.Name = "vLabelAideSequence";
            this.vLabelAideSequence.Size = new System.Drawing.Size(124, 63);
            this.vLabelAideSequence.TabIndex = 6;
            this.vLabelAideSequence.Text = "Appuyer sur une touche ou combinaison de touche du clavier pour l\'ajouter à la sé" +
                "quence";
            this.vLabelAideSequence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelAideSequence.Visible = false;
            // 
            // vChkArmement2
            // 
            this.vChkArmement2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vChkArmement2.Appearance = System.Windows.Forms.Appearance.Button;
            this.vChkArmement2.AutoSize = true;
            this.vChkArmement2.BackColor = System.Drawing.Color.Transparent;
            this.vChkArmement2.ImageFromIconPack = null;
            this.vChkArmement2.Location = new System.Drawing.Point(164, 19);
            this.vChkArmement2.Name = "vChkArmement2";
            this.vChkArmement2.Size = new System.Drawing.Size(50, 23);
            this.vChkArmement2.TabIndex = 1;
            this.vChkArmement2.Text = "Ac&tiver";
            this.vToolTip.SetToolTip(this.vChkArmement2, "Active la frappe clavier");
            this.vChkArmement2.UseVisualStyleBackColor = true;
            this.vChkArmement2.Click += new System.EventHandler(this.vChkArmement2_Click);
            // 
            // vLabelSequence
            // 
            this.vLabelSequence.AutoSize = true;
            this.vLabelSequence.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSequence.Enabled = false;
            this.vLabelSequence.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSequence.Location = new System.Drawing.Point(5, 85);
            this.vLabelSequence.Name = "vLabelSequence";
            this.vLabelSequence.Size = new System.Drawing.Size(100, 13);
            this.vLabelSequence.TabIndex = 3;
            this.vLabelSequence.Text = "Code de la to&uche :";
            // 
            // vRadioBtSeqCode
            // 
            this.vRadioBtSeqCode.AutoSize = true;
            this.vRadioBtSeqCode.BackColor = System.Drawing.Color.Transparent;
            this.vRadioBtSeqCode.Location = new System.Drawing.Point(8, 59);
            this.vRadioBtSeqCode.Name = "vRadioBtSeqCode";
            this.vRadioBtSeqCode.Size = new System.Drawing.Size(182, 17);
            this.vRadioBtSeqCode.TabIndex = 2;
            this.vRadioBtSeqCode.Text = "Saisir directement le code touc&he";
            this.vToolTip.SetToolTip(this.vRadioBtSeqCode, "Choisit la saisie d\' un code de touche");
            this.vRadioBtSeqCode.UseVisualStyleBackColor = false;
            this.vRadioBtSeqCode.CheckedChanged += new System.EventHandler(this.vRadioBtSeqCode_CheckedChanged);
            // 
            // vRadioBtSeqClavier
            // 
            this.vRadioBtSeqClavier.AutoSize = true;
            this.vRadioBtSeqClavier.BackColor = System.Drawing.Color.Transparent;
            this.vRadioBtSeqClavier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.vRadioBtSeqClavier.Checked = true;
            this.vRadioBtSeqClavier.Location = new System.Drawing.Point(8, 22);
            this.vRadioBtSeqClavier.Name = "vRadioBtSeqClavier";
            this.vRadioBtSeqClavier.Size = new System.Drawing.Size(150, 17);
            this.vRadioBtSeqClavier.TabIndex = 0;
            this.vRadioBtSeqClavier.TabStop = true;
            this.vRadioBtSeqClavier.Text = "I&dentifier par frappe clavier";
            this.vToolTip.SetToolTip(this.vRadioBtSeqClavier, "Choisit l\'appuie sur une touche ou combinasion de touche du clavier");
            this.vRadioBtSeqClavier.UseVisualStyleBackColor = false;
            this.vRadioBtSeqClavier.CheckedChanged += new System.EventHandler(this.vRadioBtSeqClavier_CheckedChanged);
            // 
            // vButtonAjout
            // 
            this.vButtonAjout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAjout.Enabled = false;
            this.vButtonAjout.IconSize = 32;
            this.vButtonAjout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAjout.ImageFromIconPack = null;
            this.vButtonAjout.Location = new System.Drawing.Point(220, 80);
            this.vButtonAjout.MultiLineLabel = true;
            this.vButtonAjout.Name = "vButtonAjout";
            this.vButtonAjout.Size = new System.Drawing.Size(31, 23);
            this.vButtonAjout.TabIndex = 5;
            this.vButtonAjout.Text = "+";
            this.vToolTip.SetToolTip(this.vButtonAjout, "Ajoute à la séquence");
            this.vButtonAjout.UseVisualStyleBackColor = true;
            this.vButtonAjout.Click += new System.EventHandler(this.vButtonAjout_Click);
            // 
            // browseTouches
            // 
            this.browseTouches.ActiveLecture = false;
            this.browseTouches.AllowDrop = true;
            this.browseTouches.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browseTouches.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseTouches.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseTouches.BCreer = null;
            this.browseTouches.BModifier = null;
            this.browseTouches.BSelect = null;
            this.browseTouches.BSupprimer = null;
            this.browseTouches.ClassWrites = null;
            this.browseTouches.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseTouches.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseTouches.ColorGrille = System.Drawing.Color.LightGray;
            this.browseTouches.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseTouches.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseTouches.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseTouches.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseTouches.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColHeadTouches});
            this.browseTouches.FenetrePop = false;
            this.browseTouches.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseTouches.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseTouches.Location = new System.Drawing.Point(8, 109);
            this.browseTouches.Name = "browseTouches";
            this.browseTouches.SelectParClickDroit = true;
            this.browseTouches.Size = new System.Drawing.Size(336, 104);
            this.browseTouches.TabIndex = 7;
            this.browseTouches.TailleHeader = 20;
            this.browseTouches.Tailleligne = 18;
            this.browseTouches.Text = "browseTouche";
            this.vToolTip.SetToolTip(this.browseTouches, "Liste des touches de la séquence");
            this.browseTouches.TreeColumn = null;
            this.browseTouches.TypeFormSaisie = "";
            // 
            // bColHeadTouches
            // 
            this.bColHeadTouches.AutoTrie = false;
            this.bColHeadTouches.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeadTouches.ColForeColor = System.Drawing.Color.Black;
            this.bColHeadTouches.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeadTouches.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColHeadTouches.FormatChamp = Listes.ColumnCasing.StringOrdre;
            this.bColHeadTouches.IconPackImg = null;
            this.bColHeadTouches.ListView = this.browseTouches;
            this.bColHeadTouches.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColHeadTouches.PosIndex = 0;
            this.bColHeadTouches.Text = "Touches";
            this.bColHeadTouches.Width = 200;
            // 
            // vTxtBxToucheAscii
            // 
            this.vTxtBxToucheAscii.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTxtBxToucheAscii.Enabled = false;
            this.vTxtBxToucheAscii.ForceColor = false;
            this.vTxtBxToucheAscii.Location = new System.Drawing.Point(112, 94);
            this.vTxtBxToucheAscii.Name = "vTxtBxToucheAscii";
            this.vTxtBxToucheAscii.Size = new System.Drawing.Size(102, 20);
            this.vTxtBxToucheAscii.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vTxtBxToucheAscii, "Saisit le code de la touche");
            this.vTxtBxToucheAscii.TextChanged += new System.EventHandler(this.vTxtBxToucheAscii_TextChanged);
            // 
            // vRadioButtonCodeTouche
            // 
            this.vRadioButtonCodeTouche.AutoSize = true;
            this.vRadioButtonCodeTouche.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonCodeTouche.Location = new System.Drawing.Point(8, 71);
            this.vRadioButtonCodeTouche.Name = "vRadioButtonCodeTouche";
            this.vRadioButtonCodeTouche.Size = new System.Drawing.Size(182, 17);
            this.vRadioButtonCodeTouche.TabIndex = 4;
            this.vRadioButtonCodeTouche.Text = "&Saisir directement le code touche";
            this.vToolTip.SetToolTip(this.vRadioButtonCodeTouche, "Choisit la saisie d\' un code de touche");
            this.vRadioButtonCodeTouche.UseVisualStyleBackColor = false;
            this.vRadioButtonCodeTouche.CheckedChanged += new System.EventHandler(this.vRadioButtonCodeTouche_CheckedChanged);
            // 
            // vRadioButtonSaisieClavier
            // 
            this.vRadioButtonSaisieClavier.AutoSize = true;
            this.vRadioButtonSaisieClavier.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonSaisieClavier.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.vRadioButtonSaisieClavier.Checked = true;
            this.vRadioButtonSaisieClavier.Location = new System.Drawing.Point(8, 45);
            this.vRadioButtonSaisieClavier.Name = "vRadioButtonSaisieClavier";
            this.vRadioButtonSaisieClavier.Size = new System.Drawing.Size(150, 17);
            this.vRadioButtonSaisieClavier.TabIndex = 2;
            this.vRadioButtonSaisieClavier.TabStop = true;
            this.vRadioButtonSaisieClavier.Text = "&Identifier par frappe clavier";
            this.vToolTip.SetToolTip(this.vRadioButtonSaisieClavier, "Choisit l\'appuie sur une touche ou combinasion de touche du clavier");
            this.vRadioButtonSaisieClavier.UseVisualStyleBackColor = false;
            this.vRadioButtonSaisieClavier.CheckedChanged += new System.EventHandler(this.vRadioButtonSaisieClavier_CheckedChanged);
            // 
            // vLabelClavier
            // 
            this.vLabelClavier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelClavier.BackColor = System.Drawing.Color.Transparent;
            this.vLabelClavier.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelClavier.Location = new System.Drawing.Point(6, 16);
            this.vLabelClavier.Name = "vLabelClavier";
            this.vLabelClavier.Size = new System.Drawing.Size(329, 13);
            this.vLabelClavier.TabIndex = 0;
            this.vLabelClavier.Text = "&Clavier auquel est liée cette redéfinition :";
            // 
            // avRechFileTypeClavier
            // 
            this.avRechFileTypeClavier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileTypeClavier.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTypeClavier.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColHeaderLibClavier});
            this.avRechFileTypeClavier.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTypeClavier.IgnoreRef = "";
            this.avRechFileTypeClavier.Location = new System.Drawing.Point(8, 32);
            this.avRechFileTypeClavier.Name = "avRechFileTypeClavier";
            this.avRechFileTypeClavier.SqlAddTable = "TypeClaviers";
            this.avRechFileTypeClavier.SqlChampDeReference = "No_typeClaviers";
            this.avRechFileTypeClavier.TableToUse = RenraLix.AvRechFile.table.TypeClavier;
            this.avRechFileTypeClavier.Titre = "";
            this.avRechFileTypeClavier.Size = new System.Drawing.Size(336, 21);
            this.avRechFileTypeClavier.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avRechFileTypeClavier, "Utilise ce clavier pour la saisie de touche");
            // 
            // bColHeaderLibClavier
            // 
            this.bColHeaderLibClavier.ChampSQL = "Libelle";
            this.bColHeaderLibClavier.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderLibClavier.ColForeColor = System.Drawing.Color.Black;
            this.bColHeaderLibClavier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColHeaderLibClavier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColHeaderLibClavier.IconPackImg = null;
            this.bColHeaderLibClavier.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColHeaderLibClavier.PosIndex = -1;
            this.bColHeaderLibClavier.Text = "Libellé";
            this.bColHeaderLibClavier.Width = 150;
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(77, 16);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(267, 20);
            this.schemaTextBoxLib.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBoxLib, "Indique un libellé de touche");
            // 
            // vLblLibelle
            // 
            this.vLblLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLblLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLblLibelle.Location = new System.Drawing.Point(6, 19);
            this.vLblLibelle.Name = "vLblLibelle";
            this.vLblLibelle.Size = new System.Drawing.Size(56, 13);
            this.vLblLibelle.TabIndex = 0;
            this.vLblLibelle.Text = "&Libellé";
            // 
            // vLabelTouche
            // 
            this.vLabelTouche.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTouche.Enabled = false;
            this.vLabelTouche.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTouche.Location = new System.Drawing.Point(5, 97);
            this.vLabelTouche.Name = "vLabelTouche";
            this.vLabelTouche.Size = new System.Drawing.Size(100, 13);
            this.vLabelTouche.TabIndex = 5;
            this.vLabelTouche.Text = "&Code de la touche :";
            // 
            // vGroupBoxClavier
            // 
            this.vGroupBoxClavier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxClavier.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxClavier.Controls.Add(this.avRechFileTypeClavier);
            this.vGroupBoxClavier.Controls.Add(this.vLabelClavier);
            this.vGroupBoxClavier.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxClavier.Name = "vGroupBoxClavier";
            this.vGroupBoxClavier.Size = new System.Drawing.Size(350, 62);
            this.vGroupBoxClavier.TabIndex = 0;
            this.vGroupBoxClavier.TabStop = false;
            this.vGroupBoxClavier.Text = "Clavier";
            // 
            // vGroupBoxTouche
            // 
            this.vGroupBoxTouche.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxTouche.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxTouche.Controls.Add(this.vTxtBxToucheAscii);
            this.vGroupBoxTouche.Controls.Add(this.vLabelAideTouche);
            this.vGroupBoxTouche.Controls.Add(this.vChkArmement1);
            this.vGroupBoxTouche.Controls.Add(this.schemaTextBoxLib);
            this.vGroupBoxTouche.Controls.Add(this.vLabelTouche);
            this.vGroupBoxTouche.Controls.Add(this.vRadioButtonCodeTouche);
            this.vGroupBoxTouche.Controls.Add(this.vLblLibelle);
            this.vGroupBoxTouche.Controls.Add(this.vRadioButtonSaisieClavier);
            this.vGroupBoxTouche.Location = new System.Drawing.Point(0, 68);
            this.vGroupBoxTouche.Name = "vGroupBoxTouche";
            this.vGroupBoxTouche.Size = new System.Drawing.Size(350, 124);
            this.vGroupBoxTouche.TabIndex = 1;
            this.vGroupBoxTouche.TabStop = false;
            this.vGroupBoxTouche.Text = "Touche à redéfinir";
            // 
            // vLabelAideTouche
            // 
            this.vLabelAideTouche.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAideTouche.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAideTouche.Location = new System.Drawing.Point(220, 39);
            this.vLabelAideTouche.Name = "vLabelAideTouche";
            this.vLabelAideTouche.Size = new System.Drawing.Size(124, 69);
            this.vLabelAideTouche.TabIndex = 6;
            this.vLabelAideTouche.Text = "Appuyer sur une touche ou combinaison de touche du clavier à redéfinir";
            this.vLabelAideTouche.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vLabelAideTouche.Visible = false;
            // 
            // vChkArmement1
            // 
            this.vChkArmement1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vChkArmement1.Appearance = System.Windows.Forms.Appearance.Button;
            this.vChkArmement1.AutoSize = true;
            this.vChkArmement1.BackColor = System.Drawing.Color.Transparent;
            this.vChkArmement1.ImageFromIconPack = null;
            this.vChkArmement1.Location = new System.Drawing.Point(164, 42);
            this.vChkArmement1.Name = "vChkArmement1";
            this.vChkArmement1.Size = new System.Drawing.Size(50, 23);
            this.vChkArmement1.TabIndex = 3;
            this.vChkArmement1.Text = "Active&r";
            this.vToolTip.SetToolTip(this.vChkArmement1, "Active la frappe clavier");
            this.vChkArmement1.UseVisualStyleBackColor = true;
            this.vChkArmement1.Click += new System.EventHandler(this.VchkArmement1_Click);
            // 
            // SaisieToucheSequences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vGroupBoxTouche);
            this.Controls.Add(this.vGroupBoxClavier);
            this.Controls.Add(this.vGroupBoxSequence);
            this.MinimumSize = new System.Drawing.Size(350, 420);
            this.Name = "SaisieToucheSequences";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(350, 420);
            this.vToolTip.SetToolTip(this, "Commence la séquence de touche");
            this.DataWrited += new TemplateRecord.RecordObjectControl.DataWritedEventHandler(this.SaisieToucheSequences_DataWrited);
            this.ContainerShown += new System.EventHandler(this.SaisieToucheSequences_ContainerShown);
            this.vGroupBoxSequence.ResumeLayout(false);
            this.vGroupBoxSequence.PerformLayout();
            this.vGroupBoxClavier.ResumeLayout(false);
            this.vGroupBoxTouche.ResumeLayout(false);
            this.vGroupBoxTouche.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Type de clavier
        /// </summary>
        public string TypeClavier = "";

		/// <summary>
		/// Constructeur
		/// </summary>
        public SaisieToucheSequences() {
			InitializeComponent();
            // The list calls BuildSequence once per entry to fill that row's text.
            browseTouches.AppelLigneParLigne = BuildSequence;
            // The sequence section stays disabled until vTxtBxToucheAscii_TextChanged accepts a
            // key.
            vGroupBoxSequence.Enabled = false;
	    }
        /// <summary>
        /// Génération d'une ligne de touches (pour la séquence de touches)
        /// </summary>
        /// <param name="ClassWrites"></param>
        /// <param name="ClassWrite"></param>
        /// <param name="Ligne"></param>
        private void BuildSequence(GestionBase.ClassWrite.TClassWrites ClassWrites, GestionBase.ClassWrite.TClassWrite ClassWrite, Listes.BListViewItem Ligne) {
            // Each row object is viewed as a TSequenceTouches, the type Ajout adds to the list.
            GestionBase.ClassWrite.TSequenceTouches SequenceToucheClavier = ClassWrite as GestionBase.ClassWrite.TSequenceTouches;
            // Touche is stored as an int and is cast to Keys so the row displays the key name.
            Ligne.data[0].donnee = (Keys)SequenceToucheClavier.Touche;
        }
        /// <summary>
        /// Création des données pour la classe d'écriture
        /// </summary> 
        /// <returns>Classe d'écriture</returns>
        protected override GestionBase.ClassWrite.TClassWrite CreationTClassWrite() {
            // Kept in _Touches so OnOpeningCreation can clone its sequence and Ajout can read its
            // No_Interne.
            _Touches = new GestionBase.ClassWrite.TTouches();
			return _Touches;
		}
        /// <summary>
        /// Modification des données à partir des informations contenues dans la base
        /// </summary>
        /// <param name="LoadingTraitment">Traitment de la base de donnée</param>
        /// <returns>Classe d'écriture</returns>
        protected override GestionBase.ClassWrite.TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment) {
            // Loads the record for the current reference from the reader. The result replaces
            // _Touches before DataLoaded fills the controls from it.
            _Touches = GestionBase.ClassWrite.TTouches.CreateToTouches(this._Reference.ToString(), LoadingTraitment);
            return _Touches;
        }
        /// <summary>
        /// Traitements des saisies à chaque frappe
        /// </summary>
        /// <param name="m">Message </param>
        /// <returns>Frappe gérée</returns>
        protected override bool ProcessKeyPreview(ref Message m) {
            if (this.vChkArmement1.Checked) {
                // 0x102 is the Win32 WM_CHAR message. While key capture is armed, the typed
                // character itself (including Alt-code characters) becomes the key to redefine.
                // Returning true consumes it so it does not also reach the focused control, and
                // capture disarms after one character.
                if (m.Msg == 0x102) {
                    // WParam carries the character code, so a code of 233 becomes "é" in the box.
                    char c = (char)(int)m.WParam;
                    this.vTxtBxToucheAscii.Text = c.ToString();
                    this.vChkArmement1.Checked = false;
                    return true;
                }
            }
            // Messages other than WM_CHAR, and all messages while capture is not armed, go through
            // normal preview handling.
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Processes the keys.
        /// </summary>
        /// <param name="msg">Message associated.</param>
        /// <param name="keyData">Key to process</param>
        /// <returns>Keys event handled.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            switch(keyData) {
                // Keypad "+" acts as the add button, but only in direct-code mode. In the other
                // modes it goes on to the capture logic below.
                case Keys.Add:
                    if (this.vRadioBtSeqCode.Checked)
                    {
                        this.Ajout();
                        return true;
                    }
                    break;
            }
            // Key-to-redefine capture is tested before sequence capture. When either toggle is
            // armed by a click, ActivationFrappe unchecks the other one.
            if (this.vChkArmement1.Checked)
            {
                switch (keyData)
                {
                    // These cases are presses of a modifier alone: Shift, Control (ControlKey =
                    // ShiftKey|LButton = 17) and Alt (Menu = ShiftKey|RButton = 18). They fall
                    // through so a combination is not captured before its real key arrives.
                    case Keys.Shift | Keys.Shift | Keys.ShiftKey:
                    case Keys.Control | Keys.Control | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Alt | Keys.RButton | Keys.ShiftKey:
                    // Space|ShiftKey is 32 + 16 = 48, which is Keys.D0. The following cases up to
                    // Back|LButton|ShiftKey (56 + 1 = 57, D9) are Alt plus a top-row digit.
                    case Keys.Alt | Keys.Space | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.RButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.RButton | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.MButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.MButton | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.RButton | Keys.MButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.RButton | Keys.MButton | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.Back | Keys.ShiftKey:
                    case Keys.Alt | Keys.Space | Keys.Back | Keys.LButton | Keys.ShiftKey:
                    // Alt plus a keypad digit is not captured here, so an Alt-code can finish and
                    // arrive as WM_CHAR in ProcessKeyPreview.
                    case Keys.Alt | Keys.NumPad0:
                    case Keys.Alt | Keys.NumPad1:
                    case Keys.Alt | Keys.NumPad2:
                    case Keys.Alt | Keys.NumPad3:
                    case Keys.Alt | Keys.NumPad4:
                    case Keys.Alt | Keys.NumPad5:
                    case Keys.Alt | Keys.NumPad6:
                    case Keys.Alt | Keys.NumPad7:
                    case Keys.Alt | Keys.NumPad8:
                    case Keys.Alt | Keys.NumPad9:
                        break;
                    default:
                        // Setting the text fires vTxtBxToucheAscii_TextChanged, which parses it
                        // back into _ToucheClavier and enables or disables the sequence group.
                        this.vTxtBxToucheAscii.Text = TemplateObjet.EnumDescription.ReturnDescription(keyData);
                        this.vChkArmement1.Checked = false;
                        return true;
                }
            }
            if (this.vChkArmement2.Checked)
            {
                switch (keyData)
                {
                    // Only lone modifiers are skipped for the sequence. Alt-codes are not handled
                    // here, and there is no WM_CHAR path for the sequence.
                    case Keys.Shift | Keys.Shift | Keys.ShiftKey:
                    case Keys.Control | Keys.Control | Keys.LButton | Keys.ShiftKey:
                    case Keys.Alt | Keys.Alt | Keys.RButton | Keys.ShiftKey:
                        break;
                    default:
                        // The order matters: the TextChanged handler updates _ToucheSuite from
                        // this text before Ajout reads it. Capture stays armed, so each further
                        // key appends another entry.
                        this.vTxtBxSequence.Text = TemplateObjet.EnumDescription.ReturnDescription(keyData);
                        this.Ajout();
                        return true;
                }
            }
            // Keys not consumed above follow the normal command-key handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Ouverture de la fenetre
        /// </summary>
        protected override void OnOpeningCreation() {
            // The keyboard type is preselected before base.OnOpeningCreation runs, which is
            // assumed to create _Touches used just below.
            this.avRechFileTypeClavier.Choix = TypeClavier;
            avRechFileTypeClavier.BaseModifier ="";
            // The base opening creates the record state that the clone below reads, so this call
            // must come before that clone.
            base.OnOpeningCreation();
            // The sequence is edited on a clone. Additions and clears touch only _SequenceTouchess
            // until Implementation copies it into _Touches at save.
            this._SequenceTouchess = (GestionBase.ClassWrite.TSequenceTouchess)this._Touches.SequenceTouchess.Clone();
            this.browseTouches.ClassWrites = this._SequenceTouchess;
            // Rebuilds the rows from the cloned collection through BuildSequence.
            this.browseTouches.GeneListe();
        }
        /// <summary>
        /// Obtient le nom de la table concernée
        /// </summary>
        /// <returns>Table concernée</returns>
        protected override string GetSQLTableName() {
            // Table name the base class uses for this record type.
            return "touches";
        }

        #region Titre de la fenetre
        protected override string GetTitleOnCreate() {
            // Window titles go through the translation pack, so the French text serves as the
            // lookup key.
            return LoadResources.LoadPack.Translate("Création de la redéfinition de touches");
        }
        protected override string GetTitleOnUpdate() {
            return LoadResources.LoadPack.Translate("Modification de la redéfinition de touches");
        }
		#endregion

        /// <summary>
        /// Données chargées
        /// </summary>
        /// <param name="LoadedData">Données chargées</param>
        protected override void DataLoaded(object LoadedData) {
            // Copies the loaded record into the controls. Setting the key text below fires
            // vTxtBxToucheAscii_TextChanged, which re-parses _ToucheClavier and enables the
            // sequence section.
            this.schemaTextBoxLib.Text = this._Touches.Libelle;
            // Converting back through Keys shows the name when one exists, otherwise the number.
            // Either form parses again in CheckData.
            this.vTxtBxToucheAscii.Text = Convert.ToString((Keys)this._Touches.Touche);
            // Preselects the stored keyboard type in the lookup control.
            this.avRechFileTypeClavier.Choix = this._Touches.No_TypeClaviers;
            // Same cloning as on creation, so cancelling leaves the loaded sequence untouched.
            this._SequenceTouchess = (GestionBase.ClassWrite.TSequenceTouchess)this._Touches.SequenceTouchess.Clone();
            this.browseTouches.ClassWrites = this._SequenceTouchess;
            this.browseTouches.GeneListe();
        }
        /// <summary>
        /// Verification des données saisie
        /// </summary>
        /// <returns>Les données sont elle correctes</returns>
        protected override bool CheckData() {
            bool ok = true;
            // Every failing check is flagged, not only the first, so all faulty fields are marked
            // at once.
            if (this.vTxtBxToucheAscii.Text == "") {
                // Marks the control as faulty with the given message code. The check result is
                // carried by ok, not by an exception.
                new ObnoTor.VCtrlHotSpot(vTxtBxToucheAscii, 150994948);
                ok = false;
            }
            // At least one sequence entry is required; the count comes from the displayed rows.
            if (this.browseTouches.Items.Count == 0)
            {
                new ObnoTor.VCtrlHotSpot(browseTouches, 150994945);
                ok = false;
            }
            // A sequence of one key equal to the key being redefined is rejected. The comparison
            // is on display text, so it relies on the row text and this box using the same Keys
            // formatting.
            if (this.browseTouches.Items.Count == 1)
            {
                if (this.browseTouches.Items[0].data[0].donnee.ToString() == this.vTxtBxToucheAscii.Text)
                {
                    new ObnoTor.VCtrlHotSpot(vTxtBxToucheAscii, 150994961);
                    ok = false;
                }
            }
            try
            {
                // Key names are tried first, so "F1" maps to its Keys value. Enum.Parse also
                // accepts numeric text, so "5" gives 5, not the character code 53. Only text that
                // fails to parse and has length 1 falls back to the character code.
                this._ToucheClavier = (int)Enum.Parse(typeof(Keys), this.vTxtBxToucheAscii.Text);
            }
            catch
            {
                if (this.vTxtBxToucheAscii.Text.Length == 1)
                {
                    // A single character that is not a Keys name, such as "é", is stored as its
                    // character code (233).
                    this._ToucheClavier = Convert.ToChar(this.vTxtBxToucheAscii.Text);
                }
                else
                {
                    this._ToucheClavier = 0;
                    new ObnoTor.VCtrlHotSpot(vTxtBxToucheAscii, 150994948);
                    ok = false;
                }
            }
            // An empty or blank label defaults to the key text, and this happens even when other
            // checks fail.
            if (this.schemaTextBoxLib.Text == "" || this.schemaTextBoxLib.Text.Trim() == "") {
                // The label fallback is written into the box itself, so Implementation saves the
                // key text as the label.
                this.schemaTextBoxLib.Text = this.vTxtBxToucheAscii.Text;
            }
            // A keyboard type must be chosen. An empty Choix means nothing is selected in the
            // lookup.
            if (this.avRechFileTypeClavier.Choix == "") {
                new ObnoTor.VCtrlHotSpot(avRechFileTypeClavier, 150994948);
                ok = false;
            }

            // False keeps the base class from going on to Implementation and the write, assuming
            // the base acts on this result.
            return ok;
        }
        /// <summary>
        /// Ecriture des données saisies dans les classe
        /// </summary>
        /// <param name="TModule">Module WInForm</param>
        protected override void Implementation(GestionBase.ClassWrite.TClassWrite TModule)
        {
            // The base passes the record to fill. It is cast to TTouches, the type created and
            // loaded above.
            GestionBase.ClassWrite.TTouches Touches = (GestionBase.ClassWrite.TTouches)TModule;
            {
                Touches.No_TypeClaviers = avRechFileTypeClavier.Choix;
                // _ToucheClavier comes from the parse CheckData just repeated, not from the
                // record.
                Touches.Touche = this._ToucheClavier;
                Touches.Libelle = this.schemaTextBoxLib.Text;
                // Moves the edited clone into the record's own sequence collection. Before this,
                // changes to the sequence live only in _SequenceTouchess.
                Touches.SequenceTouchess.Implementation(_SequenceTouchess);
            }
        }
        /// <summary>
        /// Suppression des données demandées
        /// </summary>
        /// <param name="reference">Reference de suppresion</param>
        /// <param name="Quarantaine">Emplacement quarantaine</param>
        /// <returns>Instruction de suppression</returns>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine) {
            // Deletion of the record is built by a shared helper from the reference and the
            // quarantine location.
            return GestionBase.Delete.Touches(reference, Quarantaine);
        }
        /// <summary>
        /// Suppression de la séquence
        /// </summary>
        private void EffacerSequence()
        {
            // The && short-circuits, so no question is shown when the list is already empty.
            // Answering No leaves the sequence unchanged.
            if (this.browseTouches.Items.Count > 0 && MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Voulez-vous effacer votre scripte de touches?"),
                LoadResources.LoadPack.Translate("Effacement de la séquence"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The rows and the backing collection are both cleared so the count Ajout uses for
                // Ordre matches what is shown.
                this.browseTouches.Items.Clear();
                this._SequenceTouchess.Clear();
            }
        }
        /// <summary>
        /// Actvation de frappe
        /// </summary>
        private void ActivationFrappe()
        {
            // Runs after a click has already toggled the checkbox, so Checked holds the new state.
            if (this.vChkArmement1.Checked)
            {
                this.vLabelAideTouche.Visible = true;
                // The two capture modes are exclusive: arming one disarms the other.
                this.vChkArmement2.Checked = false;
            }
            else
            {
                this.vLabelAideTouche.Visible = false;
            }
            if (this.vChkArmement2.Checked)
            {
                // Arming sequence capture first offers to clear the existing sequence, so the
                // captured keys start a new sequence.
                this.EffacerSequence();
                this.vLabelAideSequence.Visible = true;
                this.vChkArmement1.Checked = false;
            }
            else
            {
                this.vLabelAideSequence.Visible = false;
            }
        }
        /// <summary>
        /// Ajout d'une touche
        /// </summary>
        private void vButtonAjout_Click(object sender, EventArgs e)
        {
            this.Ajout();
        }
        /// <summary>
        /// Ajout d'une touche
        /// </summary>
        private void Ajout()
        {
            // Each call appends exactly one entry. Duplicates are allowed, so the same key can
            // appear several times in the sequence.
            GestionBase.ClassWrite.TSequenceTouches SequenceTouches = new GestionBase.ClassWrite.TSequenceTouches();
            // In creation mode this is the No_Interne of the fresh TTouches.
            SequenceTouches.No_Touches = this._Touches.No_Interne;
            // _ToucheSuite holds whatever vTxtBxSequence_TextChanged last parsed, which is 0 when
            // the text was neither a key name nor a single character.
            SequenceTouches.Touche = this._ToucheSuite;
            // Ordre is 1-based and follows the current count, e.g. two entries give "3". After
            // EffacerSequence empties the list, numbering restarts at "1".
            SequenceTouches.Ordre = Convert.ToString(this._SequenceTouchess.Count + 1);
            this._SequenceTouchess.Add(SequenceTouches);
            // Regenerates the whole list so the new entry appears with its key name.
            this.browseTouches.GeneListe();
        }

        private void vTxtBxToucheAscii_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same parse rules as in CheckData: a key name or numeric text first. Any key that
                // parses unlocks the sequence section.
                this._ToucheClavier = (int)Enum.Parse(typeof(Keys), (sender as MelnoBex.VTextBox).Text);
                this.vGroupBoxSequence.Enabled = true;
            }
            catch
            {
                if (this.vTxtBxToucheAscii.Text.Length == 1)
                {
                    // A single character that is not a key name, such as "é", gives its character
                    // code (233).
                    this._ToucheClavier = Convert.ToChar(this.vTxtBxToucheAscii.Text);
                    this.vGroupBoxSequence.Enabled = true;
                }
                else
                {
                    // With no valid key to redefine, the sequence section is disabled and its
                    // capture is disarmed so keystrokes are no longer appended.
                    this._ToucheClavier = 0;
                    this.vGroupBoxSequence.Enabled = false;
                    this.vChkArmement2.Checked = false;
                }
            }
        }

        private void vTxtBxSequence_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rules for the sequence key: a name or a number through Keys, else a single
                // character code, else 0.
                this._ToucheSuite = (int)Enum.Parse(typeof(Keys), (sender as MelnoBex.VTextBox).Text);
            }
            catch
            {
                if (this.vTxtBxSequence.Text.Length == 1)
                {
                    this._ToucheSuite = Convert.ToChar(this.vTxtBxSequence.Text);
                }
                else
                {
                    this._ToucheSuite = 0;
                }
            }
            // Refreshes the control states after each change. In direct-code mode this also keeps
            // the focus in vTxtBxSequence.
            this.ActiveRadioBouton();
        }

        /// <summary>
        /// The radios in each group box exclude each other, so one change raises CheckedChanged for
        /// both radios of that box. Each handler recomputes all the states.
        /// </summary>
        private void vRadioButtonCodeTouche_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveRadioBouton();
        }

        private void vRadioButtonSaisieClavier_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveRadioBouton();
        }

        private void vRadioBtSeqClavier_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveRadioBouton();
        }

        private void vRadioBtSeqCode_CheckedChanged(object sender, EventArgs e)
        {
            this.ActiveRadioBouton();
        }
        /// <summary>
        /// Mise à jour des boutons radios
        /// </summary>
        private void ActiveRadioBouton()
        {
            // Capture mode for the key to redefine: the code box is read-only for the user, and
            // only the arming toggle is usable.
            if (this.vRadioButtonSaisieClavier.Checked)
            {
                this.vLabelTouche.Enabled = false;
                this.vTxtBxToucheAscii.Enabled = false;
                this.vChkArmement1.Enabled = true;
            }
            else if (this.vRadioButtonCodeTouche.Checked)
            {
                this.vLabelTouche.Enabled = true;
                this.vTxtBxToucheAscii.Enabled = true;
                this.vChkArmement1.Enabled = false;
                // Leaving capture mode for direct code entry also disarms capture, otherwise
                // ProcessKeyPreview/ProcessCmdKey would keep overwriting the box.
                this.vChkArmement1.Checked = false;
                this.vLabelAideTouche.Visible = false;
                this.vTxtBxToucheAscii.Focus();
            }

            // Capture mode for the sequence: entries come only from captured keys, so the add
            // button is disabled.
            if (this.vRadioBtSeqClavier.Checked)
            {
                this.vTxtBxSequence.Enabled = false;
                this.vLabelSequence.Enabled = false;
                this.vChkArmement2.Enabled = true;
                this.vButtonAjout.Enabled = false;
            }
            else if (this.vRadioBtSeqCode.Checked)
            {
                this.vTxtBxSequence.Enabled = true;
                this.vLabelSequence.Enabled = true;
                this.vChkArmement2.Enabled = false;
                // Same for the sequence: disarming stops ProcessCmdKey from appending keys while
                // codes are typed.
                this.vChkArmement2.Checked = false;
                this.vLabelAideSequence.Visible = false;
                // In direct-code mode the "+" button (or keypad "+" through ProcessCmdKey) appends
                // the parsed _ToucheSuite.
                this.vButtonAjout.Enabled = true;
                this.vTxtBxSequence.Focus();
            }
        }

        /// <summary>
        /// Click is used rather than CheckedChanged, so the Checked = false assignments made
        /// elsewhere do not run ActivationFrappe or its clear prompt.
        /// </summary>
        private void vChkArmement2_Click(object sender, EventArgs e)
        {
            this.ActivationFrappe();
        }

        private void VchkArmement1_Click(object sender, EventArgs e)
        {
            this.ActivationFrappe();
        }

        private void vButtonDelete_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before clearing, and only when the sequence has entries.
            this.EffacerSequence();
        }

        private void SaisieToucheSequences_DataWrited(object sender, TemplateRecord.RecordObjectControl.DataWritedEventArgs e) {
            // After a successful write, keyboards are told the redefinitions changed.
            Claviers.ParamClavier.OnChangementDeClavier();
        }

        private void SaisieToucheSequences_ContainerShown(object sender, EventArgs e) {
            // Keyboard handling in the host window is turned off while this screen is shown, so
            // key presses can be captured here.
            this.GetWindow().ActiverClavier = false;
        }

    }
}
