/*
 * Edits one row of the reglement table (a payment method) inside the RecordSQLObject record
 * template. The designer binds text boxes to the libelle, libellecourt and type_reg fields and
 * sets the SELECT and the key column. When an existing row is opened, ReceiptSQLData spreads the
 * five selected columns over the controls, keeps the stored flag in _Flag and lists that flag's
 * behaviours; when a new row is created, OnOpeningCreation resets the form instead. CheckData must
 * run before InstructionAdd or InstructionUpdate, because it puts the chosen currency into
 * _No_Monnaie, which both methods read to pick a currency, card or plain flag. Two check-box
 * handlers keep the currency option and the card option from both being checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RepCommon;
using LienSGBDM.UIs;
using MelnoBex;
using TemplateRecord;
using RepGestionBase;
using RepClient;
using TemplateObjet;
using logger;
using Listes;
using Browse;
using LoadResources;
using ObnoTor;
using RenraLix;
using LanveTo;

namespace BaseSetup
{
    /// <summary>
    /// Saisie d'un mode de règlement.
    /// </summary>
    public class ParamModeReglModif : RecordSQLObject
    {
        #region Controles
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private VLabel vLabelLibelle;
        private SchemaTextBox schemaTextBoxLibelle;
        private SchemaTextBox schemaTextBoxAbrev;
        private VLabel vLabelLibelleCourt;
        private SchemaTextBox schemaTextBoxCourt;
        private VGroupBox vGroupMain;
        private VLabel vLabelModeRegl;
        private AvRechFile avRechFileMonnaie;
        private VCheckBox vCheckBoxMonnaie;
        private BListView bListView1;
        private BColumnHeader bColumnHeader1;
        private VCheckBox vCarte;
        #endregion

        /// <summary>
        /// Stored behaviour flag, set only in ReceiptSQLData; on creation it keeps the enum's
        /// default value, which CheckData and InstructionUpdate still read.
        /// </summary>
        private RepCommon.ComportementReglement _Flag;
        /// <summary>
        /// Currency number to save, with "%nil%" meaning no currency; CheckData sets it and the
        /// Instruction methods compare against it.
        /// </summary>
        private string _No_Monnaie = "%nil%";

        #region méthode d'origine
        /// <summary> 
        /// Nettoyage
        /// </summary>
        protected override void Dispose( bool disposing )
        {

            // Releases the designer container when there is one, then lets the base class dispose
            // the rest.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur de composants
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vCarte = new MelnoBex.VCheckBox();
            this.bListView1 = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vCheckBoxMonnaie = new MelnoBex.VCheckBox();
            this.avRechFileMonnaie = new RenraLix.AvRechFile();
            this.vLabelModeRegl = new MelnoBex.VLabel();
            this.vLabelLibelleCourt = new MelnoBex.VLabel();
            this.schemaTextBoxCourt = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.schemaTextBoxAbrev = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vCarte);
            this.vGroupMain.Controls.Add(this.bListView1);
            this.vGroupMain.Controls.Add(this.vCheckBoxMonnaie);
            this.vGroupMain.Controls.Add(this.avRechFileMonnaie);
            this.vGroupMain.Controls.Add(this.vLabelModeRegl);
            this.vGroupMain.Controls.Add(this.vLabelLibelleCourt);
            this.vGroupMain.Controls.Add(this.schemaTextBoxCourt);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.schemaTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.schemaTextBoxAbrev);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(311, 226);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Mode de règlement";
            // 
            // vCarte
            // 
            this.vCarte.AutoSize = true;
            this.vCarte.BackColor = System.Drawing.Color.Transparent;
            this.vCarte.ImageFromIconPack = null;
            this.vCarte.Location = new System.Drawing.Point(9, 105);
            this.vCarte.Name = "vCarte";
            this.vCarte.Size = new System.Drawing.Size(101, 17);
            this.vCarte.TabIndex = 8;
            this.vCarte.Text = "&Carte de crédit";
            this.vCarte.UseVisualStyleBackColor = true;
            this.vCarte.CheckedChanged += new System.EventHandler(this.vCarte_CheckedChanged);
            // 
            // bListView1
            // 
            this.bListView1.AllowDrop = true;
            this.bListView1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListView1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListView1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListView1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListView1.ColorGrille = System.Drawing.Color.LightGray;
            this.bListView1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListView1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListView1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListView1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListView1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bListView1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListView1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListView1.Location = new System.Drawing.Point(9, 128);
            this.bListView1.Name = "bListView1";
            this.bListView1.Size = new System.Drawing.Size(293, 92);
            this.bListView1.TabIndex = 9;
            this.bListView1.TailleHeader = 20;
            this.bListView1.Tailleligne = 18;
            this.bListView1.Text = "bListView1";
            this.bListView1.TreeColumn = null;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListView1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Text = "Comportement du mode de règlement";
            this.bColumnHeader1.Width = 270;
            // 
            // vCheckBoxMonnaie
            // 
            this.vCheckBoxMonnaie.AutoSize = true;
            this.vCheckBoxMonnaie.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMonnaie.Checked = true;
            this.vCheckBoxMonnaie.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMonnaie.ImageFromIconPack = null;
            this.vCheckBoxMonnaie.Location = new System.Drawing.Point(160, 61);
            this.vCheckBoxMonnaie.Name = "vCheckBoxMonnaie";
            this.vCheckBoxMonnaie.Size = new System.Drawing.Size(67, 17);
            this.vCheckBoxMonnaie.TabIndex = 6;
            this.vCheckBoxMonnaie.Text = "&Monnaie";
            this.vCheckBoxMonnaie.UseVisualStyleBackColor = true;
            this.vCheckBoxMonnaie.CheckedChanged += new System.EventHandler(this.vCheckBoxMonnaie_CheckedChanged);
            // 
            // avRechFileMonnaie
            // 
            this.avRechFileMonnaie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileMonnaie.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileMonnaie.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileMonnaie.IgnoreRef = "";
            this.avRechFileMonnaie.Location = new System.Drawing.Point(160, 79);
            this.avRechFileMonnaie.Name = "avRechFileMonnaie";
            this.avRechFileMonnaie.Size = new System.Drawing.Size(145, 21);
            this.avRechFileMonnaie.TabIndex = 7;
            this.avRechFileMonnaie.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avRechFileMonnaie.Titre = "";
            // 
            // vLabelModeRegl
            // 
            this.vLabelModeRegl.AutoSize = true;
            this.vLabelModeRegl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelModeRegl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelModeRegl.Location = new System.Drawing.Point(6, 22);
            this.vLabelModeRegl.Name = "vLabelModeRegl";
            this.vLabelModeRegl.Size = new System.Drawing.Size(98, 13);
            this.vLabelModeRegl.TabIndex = 0;
            this.vLabelModeRegl.Text = "Mode de &règlement";
            // 
            // vLabelLibelleCourt
            // 
            this.vLabelLibelleCourt.AutoSize = true;
            this.vLabelLibelleCourt.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelleCourt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelleCourt.Location = new System.Drawing.Point(6, 62);
            this.vLabelLibelleCourt.Name = "vLabelLibelleCourt";
            this.vLabelLibelleCourt.Size = new System.Drawing.Size(65, 13);
            this.vLabelLibelleCourt.TabIndex = 4;
            this.vLabelLibelleCourt.Text = "Libellé c&ourt";
            // 
            // schemaTextBoxCourt
            // 
            this.schemaTextBoxCourt.Champs = "libellecourt";
            this.schemaTextBoxCourt.FileSchema = this.TableSchema;
            this.schemaTextBoxCourt.ForceColor = false;
            this.schemaTextBoxCourt.Location = new System.Drawing.Point(9, 80);
            this.schemaTextBoxCourt.Name = "schemaTextBoxCourt";
            this.schemaTextBoxCourt.Size = new System.Drawing.Size(145, 20);
            this.schemaTextBoxCourt.TabIndex = 5;
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(157, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(77, 13);
            this.vLabelLibelle.TabIndex = 2;
            this.vLabelLibelle.Text = "&Libellé complet";
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLibelle.Champs = "libelle";
            this.schemaTextBoxLibelle.FileSchema = this.TableSchema;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(160, 39);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(145, 20);
            this.schemaTextBoxLibelle.TabIndex = 3;
            // 
            // schemaTextBoxAbrev
            // 
            this.schemaTextBoxAbrev.Champs = "type_reg";
            this.schemaTextBoxAbrev.Enabled = false;
            this.schemaTextBoxAbrev.FileSchema = this.TableSchema;
            this.schemaTextBoxAbrev.ForceColor = false;
            this.schemaTextBoxAbrev.Location = new System.Drawing.Point(9, 39);
            this.schemaTextBoxAbrev.Name = "schemaTextBoxAbrev";
            this.schemaTextBoxAbrev.Size = new System.Drawing.Size(145, 20);
            this.schemaTextBoxAbrev.TabIndex = 1;
            // 
            // ParamModeReglModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_reglement";
            this.Name = "ParamModeReglModif";
            this.Size = new System.Drawing.Size(311, 226);
            this.SqlSelect = "no_monnaies, type_reg, libelle, libellecourt, flag FROM reglement";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Constructeur
        //----------------------------------------------------------------------------
        ///<summary>
        ///Constructeur de la classe </summary>
        //----------------------------------------------------------------------------
        public ParamModeReglModif()
            : base()
        {
            // Also sets IdTable and SqlSelect; the column order of SqlSelect is the index order
            // that ReceiptSQLData reads.
            InitializeComponent();
        }
        #endregion

        #region fonctions pour TemplateRecord
        //-------------------------------------------------------
        ///<summary>
        /// Renvoi le nom de la table de donnees SQL
        /// SQL Server étant insensible à la casse il n'y a pas de problèmes de cet ordre
        /// </summary>
        //-------------------------------------------------------
        protected override string GetSQLTableName()
        {
            return "reglement";
        }
        //-------------------------------------------------------
        ///<summary>
        /// Provide title of AForms the first time the windows is opened (creation mode)
        ///</summary>
        //----------------------------------------------------------------------------
        protected override string GetTitleOnCreate()
        {
            // The creation title goes through LoadPack.Translate, so it follows the loaded
            // language pack.
            return LoadPack.Translate("Création d'un mode de règlement");
        }
        //-------------------------------------------------------
        ///<summary>
        /// Provide title of AForms the first time the windows is opened (Update mode)
        ///</summary>
        //----------------------------------------------------------------------------
        protected override string GetTitleOnUpdate()
        {
            // Same translation path as the creation title, used when an existing row is opened.
            return LoadPack.Translate("Modification d'un mode de règlement");
        }
        //-------------------------------------------------------
        ///<summary>
        /// Initialisation des données de création
        ///</summary>
        //----------------------------------------------------------------------------
        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // The designer disables the type_reg box, so the code can be typed only while
            // creating; on an existing row it stays read-only.
            this.schemaTextBoxAbrev.Enabled = true;
            // Unchecking fires vCheckBoxMonnaie_CheckedChanged, which disables and clears the
            // currency lookup.
            this.vCheckBoxMonnaie.Checked = false;
            this._No_Monnaie = "%nil%";
        }
        //----------------------------------------------------------------------------
        ///<summary>
        ///Renvoi le niveau de priorité de l'opérateur (l'utilisateur)
        ///suivant le fichier => qui a droit de mettre à jour la base de données
        ///</summary>
        //----------------------------------------------------------------------------
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

        //-----------------------------------------------------------------------
        ///<summary>
        ///reception des données SQL
        /// il est impossible de recevoir les données dans le désordre (contrôle)
        /// sauf pour les cases à cocher !!!
        ///</summary>
        //------------------------------------------------------------------------
        protected override void ReceiptSQLData(string[] SqlDatas)
        {
            // SqlDatas follows the SqlSelect order: 0 no_monnaies, 1 type_reg, 2 libelle, 3
            // libellecourt, 4 flag.
            base.ReceiptSQLData(SqlDatas);

            // Appends the full label to the group title, for example "Mode de règlement" plus " "
            // plus the label.
            this.vGroupMain.Text = this.vGroupMain.Text + " " + SqlDatas[2];

            // An empty no_monnaies column means no currency; any other value is shown as the
            // lookup's choice.
            if (SqlDatas[0] != "")
            {
                this.vCheckBoxMonnaie.Checked = true;
                this.avRechFileMonnaie.Choix = SqlDatas[0];
            }
            else
            {
                this.vCheckBoxMonnaie.Checked = false;
            }
            this.schemaTextBoxAbrev.Text = SqlDatas[1];
            this.schemaTextBoxLibelle.Text = SqlDatas[2];
            this.schemaTextBoxCourt.Text = SqlDatas[3];

            // Convert.ToInt32 throws a FormatException if the flag column holds an empty or
            // non-numeric string.
            this._Flag = (ComportementReglement)Convert.ToInt32(SqlDatas[4]);

            // When the payment type is Carte the method returns here, so the behaviour list stays
            // empty for card methods even if other bits are also set.
            if ((this._Flag & ComportementReglement.Type_Reglement) == ComportementReglement.CarteCredit)
            {
                this.vCarte.Checked = true;
                return;
            }
            this.vCarte.Checked = false;

            // Lists the description of every enum value whose bits are all present in the flag,
            // including multi-bit values, and always skips Normal.
            foreach (RepCommon.ComportementReglement comport in Enum.GetValues(typeof(RepCommon.ComportementReglement)))
            {
                if ((this._Flag & comport) == comport && comport != ComportementReglement.Normal)
                {
                    string texte = TemplateObjet.EnumDescription.ReturnDescription(comport);
                    this.bListView1.Items.Add(new Listes.BListViewItem(texte));
                }
            }
        }


        //----------------------------------------------------------------------------
        ///<summary>
        /// Controle des valeurs données par l'utilisateur avant sauvegarde ou création
        ///</summary>
        ///<returns>true, les données saisies sont valides</returns>
        //-----------------------------------------------------------------------------
        protected override bool CheckData()
        {
            // All checks run before returning, so every empty required field gets its own hot spot
            // at once.
            Boolean checkIsOK = true;
            if (this.vCheckBoxMonnaie.Checked)
            {
                // The currency is copied into _No_Monnaie only when the lookup says the choice
                // exists; otherwise the previous value stays.
                if (!this.avRechFileMonnaie.CheckMustExist(true))
                {
                    checkIsOK = false;
                }
                else
                {
                    this._No_Monnaie = this.avRechFileMonnaie.Choix;
                }
            }
            else
            {
                // Resets to the no-currency marker so the Instruction methods store no currency.
                _No_Monnaie = "%nil%";
            }

            // Type code and full label are required; the short label is not checked.
            if (schemaTextBoxAbrev.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxAbrev, 150994945);
                checkIsOK = false;
            }
            if (schemaTextBoxLibelle.Text == "")
            {
                new VCtrlHotSpot(schemaTextBoxLibelle, 150994945);
                checkIsOK = false;
            }
            // Runs after the field checks, so a flag with any Virtuel bit differing from Normal
            // raises exception 903 instead of returning false.
            if ((this._Flag & ComportementReglement.Virtuel) != ComportementReglement.Normal)
            {
                throw new UEG_Exception(903);
            }

            return checkIsOK;
        }

        //----------------------------------------------------------------------------
        ///<summary>
        ///Renvoi du status d'insertion 
        /// (en allant voir tous les contrôles contenant des données).
        ///Ne pas utiliser de nouveau les contrôles!!, si cela est nécessaire
        ///utilisez une variable (par exemple dans CheckData)
        ///</summary>
        //-----------------------------------------------------------------------------
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The currency takes precedence: with a currency the row is saved as Devise even if
            // the card box were checked, and without one the card box chooses between CarteCredit
            // and Normal. Behaviour bits read into _Flag are not carried over on creation.
            if (this._No_Monnaie == "%nil%")
            {
                if (this.vCarte.Checked)
                {
                    return GestionBase.Add.ModeReglement(this.schemaTextBoxLibelle.Text,
                                  this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, ComportementReglement.CarteCredit);
                }
                return GestionBase.Add.ModeReglement(this.schemaTextBoxLibelle.Text,
                                  this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, ComportementReglement.Normal);
            }
            return GestionBase.Add.ModeReglement(this.schemaTextBoxLibelle.Text,
                                this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, ComportementReglement.Devise);

        }

        //----------------------------------------------------------------------------
        ///<summary>
        ///Renvoi du status de mise à jour
        /// (en allant voir tous les contrôles contenant des données).
        ///Les données à mettre à jour sont ReadSequentiel from TableToUpdate
        ///Ne pas utiliser de nouveau les contrôles!!, si cela est nécessaire
        ///utilisez une variable (par exemple dans CheckData)
        ///</summary>
        //-------------------------------------------------------
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            // Without a currency the card option replaces only the payment type and the currency
            // bit; the other behaviour bits read into _Flag are kept. A chosen currency stores
            // ReglementAMonnaie alone, as in InstructionAdd.
            if (this._No_Monnaie == "%nil%")
            {
                // Removes the Devise bits, since no currency is being saved.
                ComportementReglement Autres = this._Flag & ~ComportementReglement.Devise;
                // Type bits are cleared when the card is checked, so CarteCredit can be set
                // cleanly. They are also cleared when the stored type was CarteCredit, so
                // unchecking the card drops that type instead of keeping it.
                if (this.vCarte.Checked || (Autres & ComportementReglement.Type_Reglement) == ComportementReglement.CarteCredit)
                    Autres &= ~ComportementReglement.Type_Reglement;
                if (this.vCarte.Checked)
                {
                    return GestionBase.Update.ModeReglement(this.schemaTextBoxLibelle.Text,
                                  this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, Autres | ComportementReglement.CarteCredit, reference);
                }
                return GestionBase.Update.ModeReglement(this.schemaTextBoxLibelle.Text,
                                  this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, Autres, reference);
            }
            // With a currency, Devise replaces every stored behaviour bit.
            return GestionBase.Update.ModeReglement(this.schemaTextBoxLibelle.Text,
                                this.schemaTextBoxCourt.Text, this.schemaTextBoxAbrev.Text, this._No_Monnaie, ComportementReglement.Devise, reference);
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// renvoi du status de mise à jour s'il faut effacer plusieurs enregitrements
        /// </summary>
        /// <param name="reference">la cle des enregistrements à effacer</param>
        //-------------------------------------------------------------------
        protected override RepGestionBase.Replication.Instruction InstructionDelete(String reference, String Quarantaine)
        {
            // Passes the key and the quarantine argument through unchanged.
            return GestionBase.Delete.ModeReglement(reference, Quarantaine);
        }
        #endregion

        private void vCheckBoxMonnaie_CheckedChanged(object sender, EventArgs e)
        {
            // The lookup is usable only while the currency box is checked; unchecking also resets
            // its selection.
            avRechFileMonnaie.Enabled = vCheckBoxMonnaie.Checked;
            if (!vCheckBoxMonnaie.Checked)
            {
                avRechFileMonnaie.ResetObject();
            }
            else
            {
                if (vCarte.Checked)
                {
                    // Choosing a currency clears the card; this does not loop back, because
                    // vCarte_CheckedChanged acts only when the card becomes checked.
                    vCarte.Checked = false;
                }
            }
        }

        private void vCarte_CheckedChanged(object sender, EventArgs e)
        {
            // Currency and credit card exclude each other: checking the card clears the currency
            // box, whose handler disables and empties the lookup, so the card is what is saved.
            if (avRechFileMonnaie.Enabled && vCarte.Checked)
            {
                // This path runs only while the lookup is enabled, which means the currency box is
                // checked.
                vCheckBoxMonnaie.Checked = false;
            }
        }
    }
}
