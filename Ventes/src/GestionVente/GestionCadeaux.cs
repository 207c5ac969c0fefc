/*
 * A dialog that lets the user spend the points of a loyalty card either on one amount (a discount
 * or a gift cheque) or on article gifts picked in a list. Carte decides whether the gifts tab
 * stays, and Avant supplies the starting gifts, which are deep-copied into Apres. The list edit
 * handler and the amount radio handler both change Apres. On load the spent total and amount are
 * computed from Apres, and the list is then generated through a UNION query whose rows
 * reader_DatasTraitment turns into items. Carte, Avant, FPoint, No_Magasin and Symbole must be set
 * before the form is shown.
 */
namespace Ventes.GestionVente
{
	using System;
	using System.ComponentModel;


	/// <summary>
	/// Choix des cadeaux obtenus avec les points d'une carte.
	/// </summary>
	public class GestionCadeaux : global::ObnoTor.VForm
	{
		/// <summary>
		/// Designer container for components such as fileCode, and Dispose releases it.
		/// </summary>
		private IContainer components;
		private MelnoBex.Templates.VButtonTemplate vCancel;
		private MelnoBex.Templates.VButtonTemplate vValiditer;
		private MelnoBex.VTabControl vTabControl1;
		private MelnoBex.VTabPage vTabPage2;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VLabel vLabel1;
		private Listes.BColumnHeader bColumnHeader15;
		private Listes.BColumnHeader bColumnHeader16;
		private Listes.BColumnHeader bColumnHeader1;
		/// <summary>
		/// Gift list with three visible columns: label, value in points, and an editable quantity
		/// that ValideEdit checks.
		/// </summary>
		private Listes.ListeAvecBouton TWListePointCadeaux;
		private Listes.BColumnHeader bColumnHeader17;
		private Listes.BColumnHeader bColumnHeader10;
		private Listes.BColumnHeader bColumnHeader2;
		/// <summary>
		/// Barcode entry that searches articles through the code table; when a search ends, the
		/// matching row in the list is selected.
		/// </summary>
		private LectureCodeBarres.ControlCode controlCode1;
		private MelnoBex.VLabel vLabel3;
		private LienSGBDM.UIs.FileSchema fileCode;
		private MelnoBex.VGroupBox vGroupBox2;
		private MelnoBex.VRadioButton vRCadeaux;
		private MelnoBex.VRadioButton vRMontant;
		private MelnoBex.VCheckBox vCheckBox11;
		/// <summary>
		/// Points spent over every entry of _Apres, amount entries included. It is set on load and
		/// after each accepted quantity edit, then shown in vLabel2.
		/// </summary>
		private int _PointDepencer;

		/// <summary>
		/// Releases the designer container before the base form is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vValiditer = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vLabel3 = new MelnoBex.VLabel();
            this.controlCode1 = new LectureCodeBarres.ControlCode();
            this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.TWListePointCadeaux = new Listes.ListeAvecBouton();
            this.bColumnHeader17 = new Listes.BColumnHeader();
            this.bColumnHeader10 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader16 = new Listes.BColumnHeader();
            this.bColumnHeader15 = new Listes.BColumnHeader();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vRCadeaux = new MelnoBex.VRadioButton();
            this.vRMontant = new MelnoBex.VRadioButton();
            this.vCheckBox11 = new MelnoBex.VCheckBox();
            this.vTabControl1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vCancel
            // 
            this.vCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vCancel.IconSize = 32;
            this.vCancel.Image = null;
            this.vCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCancel.ImageFromIconPack = "Annuler";
            this.vCancel.Location = new System.Drawing.Point(369, 293);
            this.vCancel.MultiLineLabel = true;
            this.vCancel.Name = "vCancel";
            this.vCancel.Size = new System.Drawing.Size(75, 23);
            this.vCancel.TabIndex = 6;
            this.vCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vCancel.UseVisualStyleBackColor = true;
            this.vCancel.Click += new System.EventHandler(this.vCancel_Click);
            // 
            // vValiditer
            // 
            this.vValiditer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vValiditer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vValiditer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vValiditer.IconSize = 32;
            this.vValiditer.Image = null;
            this.vValiditer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vValiditer.ImageFromIconPack = "Ok";
            this.vValiditer.Location = new System.Drawing.Point(288, 293);
            this.vValiditer.MultiLineLabel = true;
            this.vValiditer.Name = "vValiditer";
            this.vValiditer.Size = new System.Drawing.Size(75, 23);
            this.vValiditer.TabIndex = 5;
            this.vValiditer.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vValiditer, "Valide les modifications et ferme la fenêtre");
            this.vValiditer.UseVisualStyleBackColor = true;
            this.vValiditer.Click += new System.EventHandler(this.vValiditer_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(12, 97);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(432, 190);
            this.vTabControl1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vLabel3);
            this.vTabPage2.Controls.Add(this.controlCode1);
            this.vTabPage2.Controls.Add(this.TWListePointCadeaux);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(424, 164);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Cadeaux";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-3, 147);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 1;
            this.vLabel3.Text = "&Codes barres";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // controlCode1
            // 
            this.controlCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.controlCode1.Champs = "code";
            this.controlCode1.FileSchema = this.fileCode;
            this.controlCode1.ForceColor = false;
            this.controlCode1.KeepDisplay = false;
            this.controlCode1.Location = new System.Drawing.Point(110, 144);
            this.controlCode1.Name = "controlCode1";
            this.controlCode1.Size = new System.Drawing.Size(256, 20);
            this.controlCode1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.controlCode1, "");
            this.controlCode1.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCode1.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCode1_EvRechercheTerminee);
            // 
            // fileCode
            // 
            this.fileCode.Table = "code";
            // 
            // TWListePointCadeaux
            // 
            this.TWListePointCadeaux.ActiveLecture = false;
            this.TWListePointCadeaux.AllowDrop = true;
            this.TWListePointCadeaux.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TWListePointCadeaux.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.TWListePointCadeaux.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.TWListePointCadeaux.BCreer = null;
            this.TWListePointCadeaux.BModifier = null;
            this.TWListePointCadeaux.BSelect = null;
            this.TWListePointCadeaux.BSupprimer = null;
            this.TWListePointCadeaux.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.TWListePointCadeaux.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.TWListePointCadeaux.ColorGrille = System.Drawing.Color.LightGray;
            this.TWListePointCadeaux.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.TWListePointCadeaux.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.TWListePointCadeaux.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.TWListePointCadeaux.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader17,
            this.bColumnHeader10,
            this.bColumnHeader2});
            this.TWListePointCadeaux.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.Location = new System.Drawing.Point(0, 0);
            this.TWListePointCadeaux.Name = "TWListePointCadeaux";
            this.TWListePointCadeaux.Quarantaine = false;
            this.TWListePointCadeaux.SaisieBox = true;
            this.TWListePointCadeaux.Size = new System.Drawing.Size(424, 138);
            this.TWListePointCadeaux.TabIndex = 0;
            this.TWListePointCadeaux.TailleHeader = 20;
            this.TWListePointCadeaux.Tailleligne = 18;
            this.vToolTip.SetToolTip(this.TWListePointCadeaux, "");
            this.TWListePointCadeaux.TreeColumn = null;
            this.TWListePointCadeaux.TypeFormSaisie = "";
            this.TWListePointCadeaux.ValideEdit += new Listes.BListView.PEdit(this.TWListePointCadeaux_ValideEdit);
            // 
            // bColumnHeader17
            // 
            this.bColumnHeader17.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader17.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader17.IconPackImg = null;
            this.bColumnHeader17.ListView = this.TWListePointCadeaux;
            this.bColumnHeader17.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader17.PosIndex = 0;
            this.bColumnHeader17.Text = "Libellé";
            this.bColumnHeader17.Width = 146;
            // 
            // bColumnHeader10
            // 
            this.bColumnHeader10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader10.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnHeader10.IconPackImg = null;
            this.bColumnHeader10.ListView = this.TWListePointCadeaux;
            this.bColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader10.PosIndex = 1;
            this.bColumnHeader10.Text = "Valeur en points";
            this.bColumnHeader10.Width = 100;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.ColonneEdit = true;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.TWListePointCadeaux;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 2;
            this.bColumnHeader2.Text = "Nombre d\'articles";
            this.bColumnHeader2.TypeSaisie = 1;
            this.bColumnHeader2.Width = 120;
            // 
            // bColumnHeader16
            // 
            this.bColumnHeader16.AutoTrie = false;
            this.bColumnHeader16.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader16.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader16.FormatChamp = Listes.ColumnCasing.Heure;
            this.bColumnHeader16.IconPackImg = null;
            this.bColumnHeader16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader16.PosIndex = 0;
            this.bColumnHeader16.Width = 73;
            // 
            // bColumnHeader15
            // 
            this.bColumnHeader15.AutoTrie = false;
            this.bColumnHeader15.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader15.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader15.FormatChamp = Listes.ColumnCasing.Entier;
            this.bColumnHeader15.IconPackImg = null;
            this.bColumnHeader15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader15.PosIndex = 1;
            this.bColumnHeader15.Width = 100;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.ColonneEdit = true;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Decimal;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 2;
            this.bColumnHeader1.TypeSaisie = 1;
            this.bColumnHeader1.Width = 180;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 49);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(428, 42);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(230, 16);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(139, 13);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "Nombre de points dépensés";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(145, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nombre de points sur la carte";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vRCadeaux);
            this.vGroupBox2.Controls.Add(this.vRMontant);
            this.vGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(428, 31);
            this.vGroupBox2.TabIndex = 0;
            this.vGroupBox2.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // vRCadeaux
            // 
            this.vRCadeaux.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vRCadeaux.AutoSize = true;
            this.vRCadeaux.BackColor = System.Drawing.Color.Transparent;
            this.vRCadeaux.Location = new System.Drawing.Point(274, 8);
            this.vRCadeaux.Name = "vRCadeaux";
            this.vRCadeaux.Size = new System.Drawing.Size(142, 17);
            this.vRCadeaux.TabIndex = 1;
            this.vRCadeaux.TabStop = true;
            this.vRCadeaux.Text = "Un ou plusieurs cadeau&x";
            this.vToolTip.SetToolTip(this.vRCadeaux, "");
            this.vRCadeaux.UseVisualStyleBackColor = true;
            // 
            // vRMontant
            // 
            this.vRMontant.AutoSize = true;
            this.vRMontant.BackColor = System.Drawing.Color.Transparent;
            this.vRMontant.Location = new System.Drawing.Point(9, 9);
            this.vRMontant.Name = "vRMontant";
            this.vRMontant.Size = new System.Drawing.Size(215, 17);
            this.vRMontant.TabIndex = 0;
            this.vRMontant.TabStop = true;
            this.vRMontant.Text = "Une &remise ou un chèque cadeau de : ";
            this.vToolTip.SetToolTip(this.vRMontant, "");
            this.vRMontant.UseVisualStyleBackColor = true;
            this.vRMontant.CheckedChanged += new System.EventHandler(this.vRMontant_CheckedChanged);
            // 
            // vCheckBox11
            // 
            this.vCheckBox11.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox11.ImageFromIconPack = null;
            this.vCheckBox11.Location = new System.Drawing.Point(12, 296);
            this.vCheckBox11.Name = "vCheckBox11";
            this.vCheckBox11.Size = new System.Drawing.Size(195, 18);
            this.vCheckBox11.TabIndex = 4;
            this.vCheckBox11.Text = "Créer et éditer un c&hèque cadeaux";
            this.vToolTip.SetToolTip(this.vCheckBox11, "");
            this.vCheckBox11.UseVisualStyleBackColor = true;
            // 
            // GestionCadeaux
            // 
            this.AcceptButton = this.vValiditer;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vCancel;
            this.ClientSize = new System.Drawing.Size(456, 328);
            this.Controls.Add(this.vCheckBox11);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vValiditer);
            this.Controls.Add(this.vCancel);
            this.MinimumSize = new System.Drawing.Size(464, 362);
            this.Name = "GestionCadeaux";
            this.Text = "Gestion des cadeaux";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.GestionPoint_Load);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage2.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion



		/// <summary>
		/// Currency symbol put into the cloned number format when the amount label is built on
		/// load.
		/// </summary>
		private string	  _Symbole;
		/// <summary>
		/// Store number added as a filter to every gift query, with null treated as an empty
		/// string.
		/// </summary>
		private string	  _No_Magasin = "";

		public string Symbole{ get { return _Symbole; } set{ _Symbole = value;}}

		/// <summary>
		/// n'autoriser que le choix de cadeaux
		/// </summary>
		public bool SeulementCadeaux
		{
			// Write-only. True disables the amount choice and forces gifts, while false only
			// re-enables the amount choice.
			set
			{
				if(value)
				{
					vRMontant.Enabled = false;
					vRCadeaux.Checked = true;
					vRMontant.Checked = false;
				}
				else
					vRMontant.Enabled = true;
			}
		}

		/// <summary>
		/// Reads the gifts radio button, so it tells the caller which kind of spending was chosen.
		/// </summary>
		public bool Cadeaux
		{
			get{return vRCadeaux.Checked;}
			set
			{
				if(value)
				{
					vRCadeaux.Checked = true;
					vRMontant.Checked = false;
				}
				else
				{
					// Checking the amount choice raises vRMontant_CheckedChanged, which drops the
					// article gifts from Apres.
					vRMontant.Checked = true;
					vRCadeaux.Checked = false;
				}
			}
		}

		/// <summary>
		/// Mirrors the gift cheque check box, and the form itself never reads it.
		/// </summary>
		public bool EnChequeCadeaux{ get{return vCheckBox11.Checked;} set{vCheckBox11.Checked = value;}}
		private System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux> _Avant;
		/// <summary>
		/// Entries are keyed by article number for article gifts, and amount entries have an empty
		/// No_Article.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux> Avant
		{
			get{return _Avant;}
			set
			{
				_Avant = value;
				// Edits are made on a deep copy, so Avant keeps the state from before the dialog.
				// Setting Avant again discards every change made to Apres.
				_Apres = (System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux>)TemplateObjet.AutoObject.StaticClone(value);
			}
		}

		private System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux> _Apres;
		/// <summary>
		/// Returns the working dictionary itself and not a copy, so a caller that changes it also
		/// changes what the form uses.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux> Apres{get{return _Apres;}}
	
		public string No_Magasin
		{
			get{return _No_Magasin;}
			set{_No_Magasin = value;}
		}

		private int						  _FPoint;
		/// <summary>
		/// Points available on the card. It is shown on load and is the ceiling that ValideEdit
		/// checks against the new spent total.
		/// </summary>
		public int	          FPoint		{ get {return _FPoint;}		set {_FPoint = value;} }
		private GestionBase.ClassWrite.LCarte _Carte;
		/// <summary>
		/// Must be set before the list is generated, because AppelTraitement reads
		/// _Carte.TypeCarte.Selecteurs. Nothing re-adds the gifts tab once it has been removed, so
		/// setting a later card cannot bring it back.
		/// </summary>
		public GestionBase.ClassWrite.LCarte Carte{ get{return _Carte;} 
			set
			{
				lock(this)
				{
					_Carte = value;

					//retirer l'onglet cadeau si aucun sélecteur n'est défini dans la carte
					int NbSelecteur = 0;
					foreach(GestionBase.ClassWrite.TSelecteur Selecteur in _Carte.TypeCarte.Selecteurs)
					{
						// A selector counts only when it is not quarantined (Quarantaine 0) and is
						// of the gifts type, the same test AppelTraitement uses.
						if((Selecteur.Quarantaine == 0) && (Selecteur.Type == RepCommon.TypeSelecteur.Cadeaux))
						{
							NbSelecteur++;
							// One active article selector is enough to keep the tab, so the count
							// never goes above 1.
							break;
						}
					}
					// The gifts tab is removed when the card type has no active article selector
					// or its options do not allow gifts. In that case only the amount choice is
					// left to the user.
					if((NbSelecteur == 0) || (!((GestionBase.Carte.TDeclancheur)_Carte.TypeCarte.OptionCarte).Cadeau))
						vTabControl1.TabPages.Remove(vTabPage2);

				}
			}
		}

		public GestionCadeaux()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
			// Defaults to Cancel, so any close other than Valider reports Cancel.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// Handler the list uses to fill its items; it builds and runs the gift query.
			TWListePointCadeaux.AppelTraitement += new Listes.PAppelTraitement(TWListePointCadeaux_AppelTraitement);
			// Numeric entry control for the list. ValideEdit validates and reads quantities
			// through ControlSaisies[1].
			TWListePointCadeaux.ControlSaisies.Add(new RenraLix.AvRControlNumerique());

		}

		/// <summary>
		/// Builds one SELECT per active article selector and joins them with UNION. Column 9 is the
		/// selector's Donnee as an integer, which is the gift's value in points. With no active
		/// selector no query runs and the list stays empty. Carte and Avant must be set before the
		/// list is generated.
		/// </summary>
		private void TWListePointCadeaux_AppelTraitement(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats, ref Listes.BListViewItem IndexDeSelection, Listes.BListViewItemCollection Items)
		{
			// Takes the same lock as the Carte setter while reading _Carte and _No_Magasin.
			lock(this)
			{
				// Stays empty when no selector qualifies, which skips the query below.
				string SQL = "";

				//calcul des catalogues autorisés pour la carte
				ExtractionWindow.FrontEndFilterComponent Filter = new ExtractionWindow.FrontEndFilterComponent();
				// The filter component gets the base query with 0 in the points column, and below
				// it serves only to turn each selector's parameters into a WHERE clause.
				Filter.FilterQuery(string.Format(@"SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
					" FROM article AS a" +
					" LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)" +
					" LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)" +
					" LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)" +
					" LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) " +
					" LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) " +
					" LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) " +
					" LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)", 0));

				foreach(GestionBase.ClassWrite.TSelecteur Selecteur in _Carte.TypeCarte.Selecteurs)
				{
					if((Selecteur.Quarantaine == 0) && (Selecteur.Type == RepCommon.TypeSelecteur.Cadeaux))
					{
						// Assigning a selector's XML parameters makes SQLFilter return that
						// selector's condition. An empty condition leaves only the store filter.
						Filter.XMLFilter = Selecteur.ParamSelecteur;
						string WHERE = Filter.SQLFilter;
						string Union = "";
						if(WHERE != "")
						{
							// The store number is embedded as a quoted literal, so its single
							// quotes are doubled.
							Union = string.Format(@"{0} WHERE {1} AND a.no_magasin = '{2}'",
								string.Format(@"SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
								" FROM article AS a" +
								" LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)" +
								" LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)" +
								" LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)" +
								" LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) " +
								" LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) " +
								" LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) " +
								" LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)", Convert.ToInt32(Selecteur.Donnee)), WHERE, (_No_Magasin ?? "").Replace("'", "''"));
						}
						else
						{
							Union = string.Format(@"{0} WHERE  a.no_magasin = '{1}'", 
								string.Format(@"SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n3.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
								" FROM article AS a" +
								" LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod)" +
								" LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)" +
								" LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)" +
								" LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) " +
								" LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) " +
								" LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) " +
								" LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)", Convert.ToInt32(Selecteur.Donnee)), (_No_Magasin ?? "").Replace("'", "''"));
						}

						// UNION drops rows that are identical. An article reached by two selectors
						// with the same point value therefore appears once, but with values of 10
						// and 20 it appears twice.
						if(SQL == "")
							SQL = Union;
						else
							SQL = SQL + " UNION " + Union;
					}
				}
				if(SQL != "")
				{
					//sélectionner les articles suivant le catalogue
					LienSGBDM.SQLReader reader = new LienSGBDM.SQLReader(SQL);
					reader.DatasTraitment +=new LienSGBDM.SQLReader.DataTraitmentEventHandler(reader_DatasTraitment);
					reader.Execute(Source, new object[]{Items});
				}
			}
		}

		/// <summary>
		/// DialogResult keeps the Cancel value set in the constructor.
		/// </summary>
		private void vCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void vValiditer_Click(object sender, System.EventArgs e)
		{
			// The result is set explicitly before closing, so the caller sees OK only through this
			// button.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void GestionPoint_Load(object sender, System.EventArgs e)
		{
			// Avant must be set before the form loads, because the totals below are read from
			// _Apres.
			vLabel1.Text = LoadResources.LoadPack.StringFormat("Nombre de points sur la carte : {0}", _FPoint);
			decimal Montant;
			// Gives the points spent over all of _Apres and the sum of the amount entries; the
			// returned entry is ignored here.
			_RechercheParMontant(out _PointDepencer, out Montant);
			System.Globalization.NumberFormatInfo Format = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
			Format.CurrencySymbol = _Symbole;
			// The culture's number format is cloned so that changing the symbol and decimals does
			// not alter the shared culture.
			Format.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
			// The {0:c} format uses the cloned symbol and decimal count. For example, an amount of
			// 15 with TailleDecimal 2 is written with two decimals and _Symbole, placed as the
			// culture's currency pattern says.
			vRMontant.Text = string.Format(Format, LoadResources.LoadPack.Translate("Une remise ou un chèque cadeau de : {0:c}"), Montant);
			_AffichePointDepencer();
			// Runs last, after the totals, so each row's quantity is read from the current _Apres.
			TWListePointCadeaux.GeneListe();
		}

		private void _AffichePointDepencer()
		{
	        vLabel2.Text = LoadResources.LoadPack.StringFormat("Nombre de points dépensés : {0}", _PointDepencer);
	    }

		private void reader_DatasTraitment(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			Listes.BListViewItemCollection Items = (Listes.BListViewItemCollection)((object[])Reader.ContextDatas)[0];
			
			while(SqlDataResult.DataReader.Read())
			{
				// Checked for every row, so a cancel request from the progress source stops
				// reading between rows.
				Reader.CancelCheck();
                // Six slots per row, but only slots 0-2 are shown: label, points, quantity. Slot 3
                // holds the article number, read by ValideEdit, and slots 4-5 hold critmod and
                // libtaille, matched by IndexReference.
                Listes.BListViewItem LgItem = new Listes.BListViewItem(6);
				System.Collections.Generic.List<string> Modele = new System.Collections.Generic.List<string>();
				// Each display flag in TypeAffichageVte adds one part of the label, in this order:
				// model code, model label, criteria from columns 3 to 6, criteria label, then the
				// size in parentheses.
				if((quaveZa.ParamVente.OptionVente.TypeAffichageVte & quaveZa.TypeAffichageVte.Modele) != 0)
					Modele.Add(SqlDataResult.DataReader.GetString(0).ToUpper());
				if((quaveZa.ParamVente.OptionVente.TypeAffichageVte & quaveZa.TypeAffichageVte.LibModele) != 0)
					Modele.Add(TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(1)));
				if((quaveZa.ParamVente.OptionVente.TypeAffichageVte & quaveZa.TypeAffichageVte.Critere) != 0)
					Modele.Add(TemplateObjet.API.FormatString.SansChaineVide(TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(3)), TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(4)), TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(5)), TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(6))));
				if((quaveZa.ParamVente.OptionVente.TypeAffichageVte & quaveZa.TypeAffichageVte.LibCritere) != 0)
					Modele.Add(TemplateObjet.API.FormatString.Style(SqlDataResult.DataReader.GetString(2)));
				if((quaveZa.ParamVente.OptionVente.TypeAffichageVte & quaveZa.TypeAffichageVte.Taille) != 0)
					Modele.Add(string.Format("({0})", SqlDataResult.DataReader.GetString(7).ToUpper()));
				LgItem.data[0].donnee = TemplateObjet.API.FormatString.SansChaineVide(Modele);
				// Column 9 holds the selector's point value that the query put in, read as text
				// and turned into an integer.
				LgItem.data[1].donnee = Convert.ToInt32(SqlDataResult.DataReader.GetString(9));
				string No_Article = SqlDataResult.DataReader.GetString(8);
				LgItem.data[3].donnee = No_Article;
			
				// The quantity is taken from _Apres, so regenerating the list keeps the quantities
				// already chosen.
				if(_Apres.ContainsKey(No_Article))
				{
                    LgItem.data[2].donnee = _Apres[No_Article].Qte;
				}
				else
				{
					LgItem.data[2].donnee = 0;
				}
                LgItem.data[4].donnee = SqlDataResult.DataReader.GetString(10);
                LgItem.data[5].donnee = SqlDataResult.DataReader.GetString(11);

				Items.Add(LgItem);
			}
		}

		private void TWListePointCadeaux_ValideEdit(object sender, Listes.EventArgsEdit e)
		{
			// When the entry does not validate, nothing is changed and e.Valide is left as it is.
			if(TWListePointCadeaux.ControlSaisies[1].OnValidating())
			{
				// Convert.ToInt32 rounds a decimal entry to the nearest integer, with halves going
				// to even, so 2.5 becomes 2 and 3.5 becomes 4.
				int Qte = Convert.ToInt32(TWListePointCadeaux.ControlSaisies[1].Donnee);
				int Point = Convert.ToInt32(TWListePointCadeaux.Items[e.Ligne].data[1].donnee);
				string No_Article = Convert.ToString(TWListePointCadeaux.Items[e.Ligne].data[3].donnee);
				int PointDepender;
				// Returns this article's entry, if any, and the points spent over all of _Apres
				// including that entry.
				GestionBase.ClassWrite.TLigVte.TInfoCadeaux Info = _RechercheParArticle(No_Article, out PointDepender);
				if(Info != null)
				{
					// Removes this article's current share, leaving only the points spent on
					// everything else. Example: 70 spent including 2 × 10 for this article gives
					// 50. On a card with 100 points, a new quantity of 5 gives 100 and is
					// accepted, while 6 gives 110 and is refused.
					PointDepender -= Info.Point * Info.Qte;
					//si les valeurs en points du cadeau ont changée entre temps
					if(Info.Point != Point)
					{
						e.Valide = false;
						// The edit is refused before the exception is thrown, so the quantity is
						// not stored.
						throw new logger.UEG_Exception(16777289);
					}
				}
				//si selon les nouvelles quantités c'est supérieur alors on refuse
				if(PointDepender + Point * Qte > _FPoint)
				{
					// Puts back the quantity shown in the row, because the refused value must not
					// stay in the entry control.
					TWListePointCadeaux.ControlSaisies[1].Donnee = Convert.ToDecimal(TWListePointCadeaux.Items[e.Ligne].data[2].donnee);
					// The refused edit leaves _Apres and _PointDepencer unchanged.
					e.Valide = false;
					return;
				}
				// A quantity of zero removes the article from _Apres. Any other quantity adds or
				// updates it and switches the choice to gifts.
				if(Qte != 0)
				{
					// Stores the article's point value from the list at the time of the first
					// edit, which later edits compare against.
					if(Info == null)
					{
						Info = new GestionBase.ClassWrite.TLigVte.TInfoCadeaux();
						Info.No_Article = No_Article;
						Info.Point = Point;
						Info.Qte = Qte;
						_Apres.Add(No_Article, Info);
					}
					Info.Qte = Qte;
					// Switching to gifts does not remove amount entries from _Apres.
					vRCadeaux.Checked = true;
				}
				else
				{
					if(Info != null)
						_Apres.Remove(Info.No_Article);
					Info = null;
				}
				// Recomputed from the other entries plus this one, so the total matches _Apres
				// after the add, update or removal.
				_PointDepencer = PointDepender + ((Info != null) ? Info.Point * Info.Qte : 0);
				// Refreshes the label after each accepted edit.
				_AffichePointDepencer();
			}
		}
		/// <summary>
		/// Rechercher si il existe un cadeaux avec un montant et dans le même temps
		/// calcule le nombre de points dépencer
		/// </summary>
		/// <param name="TotalPoint"></param>
		/// <param name="Montant"></param>
		/// <returns></returns>
		private GestionBase.ClassWrite.TLigVte.TInfoCadeaux _RechercheParMontant(out int TotalPoint, out decimal Montant)
		{
			// With several amount entries, the last one met is returned while Montant adds them
			// all; two entries of 5 and 10 give 15. TotalPoint counts article and amount entries
			// alike.
			GestionBase.ClassWrite.TLigVte.TInfoCadeaux Resultat = null;
			TotalPoint = 0;
			Montant = 0;
			foreach(GestionBase.ClassWrite.TLigVte.TInfoCadeaux Info in _Apres.Values)
			{
				if(Info.No_Article == "")
				{
					Resultat = Info;
					Montant += Info.Montant;
				}
				TotalPoint += (Info.Qte * Info.Point);
			}
			return Resultat;
		}
		/// <summary>
		/// Rechercher si il existe un article cadeau et dans le même temps 
		/// calcule le nombre total de points dépencer
		/// </summary>
		/// <param name="No_Article"></param>
		/// <param name="TotalPoint"></param>
		/// <returns></returns>
		private GestionBase.ClassWrite.TLigVte.TInfoCadeaux _RechercheParArticle(string No_Article, out int TotalPoint)
		{
			// Does a full scan even after a match, because the total needs every entry. An unknown
			// article returns null with the full total.
			GestionBase.ClassWrite.TLigVte.TInfoCadeaux Resultat = null;
			TotalPoint = 0;
			foreach(GestionBase.ClassWrite.TLigVte.TInfoCadeaux Info in _Apres.Values)
			{
				if(Info.No_Article == No_Article)
					Resultat = Info;
				TotalPoint += (Info.Qte * Info.Point);
			}
			return Resultat;
		}

		private void controlCode1_EvRechercheTerminee(object sender, LectureCodeBarres.EventArgsSelect e)
		{
			// The search result carries the scanned article's critmod and libtaille numbers.
			LectureCodeBarres.QueVeuxTu.RetourArticle Element = (LectureCodeBarres.QueVeuxTu.RetourArticle)e.Parametre;
			// A scanned article is found by its critmod and libtaille. When nothing matches, the
			// selection is cleared.
			int IndexRetour = IndexReference(Element.No_CritMod, Element.No_LibTaille);
			if(IndexRetour < 0)
			{
				TWListePointCadeaux.Selected = -1;
				return;
			}
			TWListePointCadeaux.Selected = IndexRetour; 
			// Focus moves to the list so the selected row's quantity can be edited next.
			TWListePointCadeaux.Focus();
		}
		/// <summary>
		/// Returns the first row whose slots 4 and 5 equal both values, or -1. The values are
		/// compared as strings.
		/// </summary>
		public int IndexReference(string No_Critmod, string No_LibTaille)
		{
			// Linear scan that returns the first match. When the UNION kept the same article
			// twice, the earlier row wins.
			for(int i = 0; i < TWListePointCadeaux.Items.Count; i++)
				if((No_Critmod == (string)TWListePointCadeaux.Items[i].data[4].donnee)
					&& ((No_LibTaille == (string)TWListePointCadeaux.Items[i].data[5].donnee))) 
					return i;
			return -1;
		}

		private void vRMontant_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler only acts when the amount choice becomes checked; unchecking it leaves
			// _Apres unchanged.
			if(vRMontant.Checked)
			{//si le type montant est choisi alors on supprime les articles cadeaux
				// Only amount entries are kept, and they are keyed by their amount rather than by
				// article number.
				System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux> Apres = new System.Collections.Generic.Dictionary<string, GestionBase.ClassWrite.TLigVte.TInfoCadeaux>();
				foreach(GestionBase.ClassWrite.TLigVte.TInfoCadeaux Info in _Apres.Values)
				{
					if(Info.No_Article == "")
						Apres.Add(Info.Montant.ToString(), Info);
				}
				// The list is regenerated only when article gifts were actually dropped.
				if(_Apres.Count != Apres.Count)
				{
					_Apres = Apres;
					// Regenerating after the article gifts were dropped shows a quantity of 0 on
					// every row.
					TWListePointCadeaux.GeneListe();
				}
			}
		}
	}
}
