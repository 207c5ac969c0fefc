/*
 * Provides a form that creates, edits or deletes one row of the parites table, which holds a rate,
 * a validity date and a currency. The form's SqlSelect and IdTable are set in InitializeComponent.
 * ReceiptSQLData reads the selected row by column position and fills the rate, date and currency
 * controls. CheckData gates saving, and InstructionAdd, InstructionUpdate and InstructionDelete
 * build their instructions from the current control values. RefreshPariteExample rewrites the
 * preview text on opening, on loading and whenever the rate or currency changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;

using Listes;

using LienSGBDM;

using MelnoBex;
using MelnoBex.Templates;


using Browse;

using ObnoTor;

using RenraLix;

using GestionBase;

using RepGestionBase;

using RepCommon;

using RepCommon.Constantes;

using TemplateRecord;

using RepGestionBase.Replication;


using System.Text.RegularExpressions;

using PlugIns;

namespace BaseSetup
{
	/// <summary>
	/// Create or edit form for one exchange rate row in the parites table, keyed by p.no_parites.
	/// </summary>
	public class ParamPariteModif : RecordSQLObject
	{
        #region Membres

        private VGroupBox vGroupMain;
		private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownParite;
		private VLabel vLabelParite;
		private VLabel vLabelDateValidite;
		private VLabel vLabelMonnaie;
		private AvRechFile avRechercheMonnaie;
		private AvDate avDate1;
		private BrowseColumnHeader browseColumnHeader1;
		private BrowseColumnHeader browseColumnHeader2;
		private VExplainations vExplainations1;

		/// <summary>
		/// Read only in OnOpeningCreation, so a caller must set it before the creation view opens
		/// for it to take effect.
		/// </summary>
		public string monnaie = "";
        #endregion
        #region Constructeur

        /// <summary>
        /// Fenetre de Gestion des Paritées
        /// </summary>
        public ParamPariteModif()
		{
			InitializeComponent();
		}
        #endregion

        #region Virtuals et overrides
        // base data request

        protected override string GetSQLTableName()
        {
            return "parites";
        }


		protected override void OnOpeningCreation()
		{
			RefreshPariteExample();
		    // Preselects the currency from the public monnaie field so a caller can open creation
		    // on a given currency.
		    avRechercheMonnaie.Choix=monnaie;
			avRechercheMonnaie.BaseModifier = "";
            base.OnOpeningCreation();
		}

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
            return RepCommon.Constantes.RepPriorities.High;
        }

        // data treatment
        protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData (SqlData);

			// SqlData follows the SqlSelect column order: 0 no_parites, 1 parite, 2 date_validite,
			// 3 no_monnaies.
			this.vGroupMain.Text += " " + SqlData[3];

			// Parses the stored rate with Convert.ToDecimal, which throws on text it cannot read
			// as a decimal.
			vNumericUpDownParite.Value = Convert.ToDecimal(SqlData[1]);
			avDate1.Date = StringSQL.FromSQLDateTime(SqlData[2]);
			// Runs before the currency is set, so this preview may still show the previous
			// currency text.
			RefreshPariteExample();

			avRechercheMonnaie.Choix = SqlData[3];
			avRechercheMonnaie.BaseModifier = "";
		}

		private void RefreshPariteExample()
		{
			// informe l'utilisateur du résultat obtenu suivant la parité choisi.

			try
			{
				// Changes the shared culture's currency digits to the user's decimal size, which
				// affects every later currency format using it.
				LoadResources.LoadPack.CurrentCulture.NumberFormat.CurrencyDecimalDigits=Parametre.CurrentUser.Params.Comportement.TailleDecimal;
                // Shows the inverse of the rate, e.g. a rate of 4 gives 1 X = 0.25; a rate of 0
                // throws on decimal division and is caught below.
                this.vExplainations1.Text = LoadResources.LoadPack.StringLangFormat(LoadResources .LoadPack.CurrentCulture, "A partir de la date indiquée ci-dessus, 1 {0} vaudra {1:C}", avRechercheMonnaie.Text, 1 / this.vNumericUpDownParite.Value);
			}
			catch
			{
				// Any failure, including a zero rate or a formatting error, leaves the preview
				// blank rather than showing stale text.
				this.vExplainations1.Text = "";
			}
		}

        public bool IsNumeric(string variable)
        {
            // Every part is optional, so an empty string matches.
            bool isnum = (new Regex("^([0-9]*)([\\.|,]{0,1})([0-9]*)$")).IsMatch(variable);
            return isnum;
        }
		
		/// <summary>
		/// Runs every check rather than stopping early, so all faulty fields get flagged together.
		/// </summary>
		protected override bool CheckData()
		{
			bool checkok=true;

            if (!avRechercheMonnaie.CheckMustExist(true))
				checkok	= false;
			
            
			// The control's minimum is 0, so zero is the only invalid rate reachable here, and the
			// preview cannot divide by it.
			if ((vNumericUpDownParite.Value == 0))
            {
				
                // Attaches a VCtrlHotSpot to the rate control before marking the check failed.
                new ObnoTor.VCtrlHotSpot (vNumericUpDownParite, 150994946);
				checkok = false;
			}
			return checkok;
		}

		protected override string GetTitleOnCreate() 
		{
            return LoadResources.LoadPack.Translate("Création d'une parité");
		}
		
		protected override string GetTitleOnUpdate()
		{
            return LoadResources.LoadPack.Translate("Modification d'une parité");
		}

        protected override Instruction InstructionAdd()
        {
			// Inserts using the current currency, date and rate; CheckData is what keeps a zero
			// rate from reaching here.
			return GestionBase.Add.Parites(avRechercheMonnaie.Choix,avDate1.Date,vNumericUpDownParite.Value);
		}

        protected override Instruction InstructionUpdate(string reference)
        {
			// Same values as InstructionAdd, plus the reference of the row being changed.
			return GestionBase.Update.Parites(avRechercheMonnaie.Choix,avDate1.Date,vNumericUpDownParite.Value, reference);
            
		}
		protected override Instruction InstructionDelete(string reference,string Quarantaine)
        {
            // Needs only the row reference and the quarantine argument, not the control values.
            return GestionBase.Delete.Parites(reference, Quarantaine);
            
		}
		#endregion

        #region Component Designer generated code

        /// <summary>
        /// All three handlers recompute the preview, so it follows both the rate and the currency
        /// choice.
        /// </summary>
        private void vNumericUpDownParite_ValueChanged(object sender, EventArgs e)
		{
			RefreshPariteExample();
		}

		private void avRechercheMonnaie_AvValidated(object sender, EventArgs e)
		{
			RefreshPariteExample();
		}

		private void avRechercheMonnaie_DataChanged(object sender, EventArgs e)
		{
			RefreshPariteExample();
		}

		/// <summary>
		/// Binds the currency lookup to the monnaies table, listing nom and symbole and returning
		/// no_monnaies. Binds the rate to the parite field, with a range of 0 to 100 and a step of
		/// 1. Sets SqlSelect, whose column order ReceiptSQLData relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupMain = new VGroupBox();
			this.avDate1 = new AvDate();
			this.avRechercheMonnaie = new AvRechFile();
			this.browseColumnHeader1 = new BrowseColumnHeader();
			this.browseColumnHeader2 = new BrowseColumnHeader();
			this.vLabelMonnaie = new VLabel();
			this.vNumericUpDownParite = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabelParite = new VLabel();
			this.vLabelDateValidite = new VLabel();
			this.vExplainations1 = new VExplainations();
			this.vGroupMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.vExplainations1);
			this.vGroupMain.Controls.Add(this.avDate1);
			this.vGroupMain.Controls.Add(this.avRechercheMonnaie);
			this.vGroupMain.Controls.Add(this.vLabelMonnaie);
			this.vGroupMain.Controls.Add(this.vNumericUpDownParite);
			this.vGroupMain.Controls.Add(this.vLabelParite);
			this.vGroupMain.Controls.Add(this.vLabelDateValidite);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(245, 156);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Parite";
			// 
			// avDate1
			// 
			this.avDate1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.avDate1.BackColor = System.Drawing.SystemColors.Control;
			this.avDate1.DateMin = null;
			this.avDate1.Location = new System.Drawing.Point(81, 75);
			this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(156, 21);
			this.avDate1.TabIndex = 5;
			// 
			// avRechercheMonnaie
			// 
			this.avRechercheMonnaie.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.avRechercheMonnaie.BackColor = System.Drawing.SystemColors.Control;
			this.avRechercheMonnaie.Columns.AddRange(new Listes.BColumnHeader[] {
                                                    this.browseColumnHeader1,
                                                    this.browseColumnHeader2});
			this.avRechercheMonnaie.FormSize = new System.Drawing.Size(300, 250);
			this.avRechercheMonnaie.IgnoreRef = "";
			this.avRechercheMonnaie.Location = new System.Drawing.Point(81, 19);
			this.avRechercheMonnaie.Name = "avRechercheMonnaie";
            this.avRechercheMonnaie.Size = new System.Drawing.Size(156, 21);
			this.avRechercheMonnaie.SqlAddColSelect = "nom, symbole";
			this.avRechercheMonnaie.SqlAddTable = "monnaies";
			this.avRechercheMonnaie.SqlChampDeReference = "no_monnaies";
			this.avRechercheMonnaie.TabIndex = 1;
			this.avRechercheMonnaie.TableToUse = AvRechFile.table.Monnaie;
			this.avRechercheMonnaie.Titre = "Monnaies";
			this.avRechercheMonnaie.AvValidated += new EventHandler(avRechercheMonnaie_AvValidated);
			this.avRechercheMonnaie.DataChanged += new EventHandler(avRechercheMonnaie_DataChanged);
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "nom";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = -1;
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader1.Text = "Nom";
			this.browseColumnHeader1.Width = 120;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "symbole";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = -1;
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.browseColumnHeader2.Text = "Symbole";
			this.browseColumnHeader2.Width = 70;
			// 
			// vLabelMonnaie
			// 
			this.vLabelMonnaie.AutoSize = true;
			this.vLabelMonnaie.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMonnaie.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelMonnaie.Location = new System.Drawing.Point(6, 24);
			this.vLabelMonnaie.Name = "vLabelMonnaie";
			this.vLabelMonnaie.Size = new System.Drawing.Size(48, 13);
			this.vLabelMonnaie.TabIndex = 0;
			this.vLabelMonnaie.Text = "&Monnaie";
			this.vLabelMonnaie.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vNumericUpDownParite
			// 
			this.vNumericUpDownParite.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			this.vNumericUpDownParite.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDownParite.Champs = "parite";
			this.vNumericUpDownParite.FileSchema = this.TableSchema;
			this.vNumericUpDownParite.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDownParite.Increment = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.vNumericUpDownParite.Location = new System.Drawing.Point(81, 49);
			this.vNumericUpDownParite.Maximum = new System.Decimal(new int[] {
																		100,
																		0,
																		0,
																		0});
			this.vNumericUpDownParite.Minimum = new System.Decimal(new int[] {
																		0,
																		0,
																		0,
																		0});
			this.vNumericUpDownParite.Name = "vNumericUpDownParite";
			this.vNumericUpDownParite.SelectionLength = 0;
			this.vNumericUpDownParite.SelectionStart = 0;
            this.vNumericUpDownParite.Size = new System.Drawing.Size(156, 20);
			this.vNumericUpDownParite.TabIndex = 3;
			this.vNumericUpDownParite.Value = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.vNumericUpDownParite.ValueDouble = 0;
			this.vNumericUpDownParite.ValueInt = 0;
			this.vNumericUpDownParite.ValueChanged += new EventHandler(this.vNumericUpDownParite_ValueChanged);
			// 
			// vLabelParite
			// 
			this.vLabelParite.AutoSize = true;
			this.vLabelParite.BackColor = System.Drawing.Color.Transparent;
			this.vLabelParite.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelParite.Location = new System.Drawing.Point(6, 53);
			this.vLabelParite.Name = "vLabelParite";
			this.vLabelParite.Size = new System.Drawing.Size(34, 13);
			this.vLabelParite.TabIndex = 2;
			this.vLabelParite.Text = "&Parité";
			this.vLabelParite.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vLabelDateValidite
			// 
			this.vLabelDateValidite.AutoSize = true;
			this.vLabelDateValidite.BackColor = System.Drawing.Color.Transparent;
			this.vLabelDateValidite.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelDateValidite.Location = new System.Drawing.Point(6, 80);
			this.vLabelDateValidite.Name = "vLabelDateValidite";
			this.vLabelDateValidite.Size = new System.Drawing.Size(55, 13);
			this.vLabelDateValidite.TabIndex = 4;
			this.vLabelDateValidite.Text = "&A partir de";
			this.vLabelDateValidite.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// vExplainations1
			// 
			this.vExplainations1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.ColorFix = true;
			this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.vExplainations1.Image = null;
			this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.vExplainations1.Location = new System.Drawing.Point(6, 110);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(233, 43);
			this.vExplainations1.TabIndex = 6;
			this.vExplainations1.Text = "A partir de la date indiquée ci-dessus, 1 X vaudra Y";
			this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ParamPariteModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.Controls.Add(this.vGroupMain);
			this.IdTable = "p.no_parites";
			this.Name = "ParamPariteModif";
			this.Size = new System.Drawing.Size(245, 158);
			this.SqlSelect = "p.no_parites, p.parite, p.date_validite, p.no_monnaies FROM parites AS p";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.ResumeLayout(false);

        }


        #endregion
    }
}
