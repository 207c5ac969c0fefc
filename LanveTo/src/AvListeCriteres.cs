/*
 * A Windows Forms control that shows model criteria (TCritMod objects) in an editable grid: a
 * label, four levels, collection, season, a multiple-price check box and two delivery dates. The
 * constructor sets up a lookup editor for each level, collection and season column, and Load
 * starts a Traitment job that reads the default collection and season. InitialisationDatas or
 * SetCriteres binds a criteria collection, and the grid calls BuildList to turn each criterion
 * into a row. The edit, check box and delete handlers write changes straight into the bound
 * TCritMod objects and then raise this control's events. A caller runs CheckDatas before saving,
 * and the Diaporama methods set photo sequence numbers on the criteria. One mutex guards _No_RFS
 * and _SaisonDefaut between the UI thread and the Traitment jobs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DesignProgress;

namespace LanveTo
{
	/// <summary>
	/// Holds the criteria grid, the Créer and Supprimer buttons and the «Mêmes critères» check box.
	/// Rows carry their TCritMod in an extra data slot, and the handlers below find the criterion
	/// through that slot.
	/// </summary>
	public class AvListeCriteres : UserControl
	{
		private System.ComponentModel.IContainer components;

		#region Code généré par le Concepteur de composants
		private MelnoBex.Templates.VButtonTemplate vButtonSupprimer;
		private Browse.BrowseClassWrites browseCriteres;
		private Listes.BColumnHeader bColLibelleCrit;
		private Listes.BColumnHeader bColNiveau1;
		private Listes.BColumnHeader bColNiveau2;
		private Listes.BColumnHeader bColNiveau3;
		private Listes.BColumnHeader bColNiveau4;
		private Listes.BColumnHeader bColCollection;
		private Listes.BColumnHeader bColSaison;
		private Listes.BColumnHeader bColPrixMultiples;
		private Listes.BColumnHeader bColDatePremLiv;
		private Listes.BColumnHeader bColDateDerLiv;
		private MelnoBex.Templates.VButtonTemplate vButtonCreer;
		private Listes.BStyle bStyleErrorOnCollSaison;
		private MelnoBex.VCheckBox vCheckBoxSameCriteres;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of the Columns.AddRange array sets column indexes 0 to 9, and BuildList,
		/// CreateEmptyLine and the switch in browseCriteres_ValideChampSaisie rely on them.
		/// NBColonne is 13, which leaves data slots after the ten columns for the row's object and
		/// its quarantine text. TypeSaisie 1 to 6 on the level, collection and season columns
		/// selects their entry in ControlSaisies, which the constructor fills.
		/// </summary>
		private void InitializeComponent()
		{
			this.vButtonSupprimer = new MelnoBex.Templates.VButtonTemplate();
			this.browseCriteres = new Browse.BrowseClassWrites();
			this.bColLibelleCrit = new Listes.BColumnHeader();
			this.bColNiveau1 = new Listes.BColumnHeader();
			this.bColNiveau2 = new Listes.BColumnHeader();
			this.bColNiveau3 = new Listes.BColumnHeader();
			this.bColNiveau4 = new Listes.BColumnHeader();
			this.bColCollection = new Listes.BColumnHeader();
			this.bColSaison = new Listes.BColumnHeader();
			this.bColPrixMultiples = new Listes.BColumnHeader();
			this.bColDatePremLiv = new Listes.BColumnHeader();
			this.bColDateDerLiv = new Listes.BColumnHeader();
			this.bStyleErrorOnCollSaison = new Listes.BStyle();
			this.vButtonCreer = new MelnoBex.Templates.VButtonTemplate();
			this.vCheckBoxSameCriteres = new MelnoBex.VCheckBox();
			this.SuspendLayout();
			// 
			// vButtonSupprimer
			// 
			this.vButtonSupprimer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonSupprimer.IconSize = 32;
			this.vButtonSupprimer.Image = null;
			this.vButtonSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonSupprimer.ImageFromIconPack = "Supprimer";
			this.vButtonSupprimer.Location = new System.Drawing.Point(81, 193);
			this.vButtonSupprimer.MultiLineLabel = true;
			this.vButtonSupprimer.Name = "vButtonSupprimer";
			this.vButtonSupprimer.Size = new System.Drawing.Size(83, 23);
			this.vButtonSupprimer.TabIndex = 6;
			this.vButtonSupprimer.Text = "&Supprimer";
			this.vButtonSupprimer.UseVisualStyleBackColor = true;
			this.vButtonSupprimer.Click += new System.EventHandler(this.vButtonSupprimer_Click);
			// 
			// browseCriteres
			// 
			this.browseCriteres.ActiveLecture = false;
			this.browseCriteres.AllowDrop = true;
			this.browseCriteres.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.browseCriteres.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.browseCriteres.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.browseCriteres.BCreer = null;
			this.browseCriteres.BModifier = null;
			this.browseCriteres.BSelect = null;
			this.browseCriteres.BSupprimer = null;
			this.browseCriteres.ClassWrites = null;
			this.browseCriteres.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.browseCriteres.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.browseCriteres.ColorGrille = System.Drawing.Color.LightGray;
			this.browseCriteres.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
			this.browseCriteres.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.browseCriteres.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
			this.browseCriteres.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.browseCriteres.Columns.AddRange(new Listes.BColumnHeader[] {
				this.bColLibelleCrit,
				this.bColNiveau1,
				this.bColNiveau2,
				this.bColNiveau3,
				this.bColNiveau4,
				this.bColCollection,
				this.bColSaison,
				this.bColPrixMultiples,
				this.bColDatePremLiv,
				this.bColDateDerLiv});
			this.browseCriteres.FenetrePop = false;
			this.browseCriteres.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.browseCriteres.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.browseCriteres.Location = new System.Drawing.Point(0, 0);
			this.browseCriteres.Name = "browseCriteres";
			this.browseCriteres.NBColonne = 13;
			this.browseCriteres.SaisieBox = true;
			this.browseCriteres.SelectNiveauTree = 0;
			this.browseCriteres.Size = new System.Drawing.Size(439, 187);
			this.browseCriteres.StyleCase.AddRange(new Listes.BStyle[] {
				this.bStyleErrorOnCollSaison});
			this.browseCriteres.TabIndex = 7;
			this.browseCriteres.TailleHeader = 20;
			this.browseCriteres.Tailleligne = 18;
			this.browseCriteres.TailleSupHeader = 20;
			this.browseCriteres.Text = "browse1";
			this.browseCriteres.TreeColumn = null;
			this.browseCriteres.TypeFormSaisie = "";
			this.browseCriteres.CanEditLine += new Listes.BListView.PEdit(this.browseCriteres_CanEditLine);
			this.browseCriteres.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCriteres_SelectedIndexChanged);
			this.browseCriteres.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browseCriteres_EvCheckBoxChange);
			this.browseCriteres.ValideChampSaisie += new Listes.BListView.PEdit(this.browseCriteres_ValideChampSaisie);
			this.browseCriteres.ChangeColonneDePlace += new Listes.BListView.PChangeColonneDePlace(this.browseCriteres_ChangeColonneDePlace);
			this.browseCriteres.ApresConstructionListe += new Listes.EventBrowse(this.browseCriteres_ApresConstructionListe);
			// 
			// bColLibelleCrit
			// 
			this.bColLibelleCrit.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCrit.ColForeColor = System.Drawing.Color.Black;
			this.bColLibelleCrit.ColonneEdit = true;
			this.bColLibelleCrit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCrit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColLibelleCrit.IconPackImg = null;
			this.bColLibelleCrit.InfoToolTip = "Libellé du critère";
			this.bColLibelleCrit.ListView = this.browseCriteres;
			this.bColLibelleCrit.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColLibelleCrit.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColLibelleCrit.Text = "Libellé critère";
			this.bColLibelleCrit.Width = 90;
			// 
			// bColNiveau1
			// 
			this.bColNiveau1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau1.ColForeColor = System.Drawing.Color.Black;
			this.bColNiveau1.ColonneEdit = true;
			this.bColNiveau1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColNiveau1.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColNiveau1.IconPackImg = null;
			this.bColNiveau1.ImageIndex = 0;
			this.bColNiveau1.ListView = this.browseCriteres;
			this.bColNiveau1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColNiveau1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau1.Text = "Niveau 1";
			this.bColNiveau1.TypeSaisie = 1;
			this.bColNiveau1.Width = 75;
			// 
			// bColNiveau2
			// 
			this.bColNiveau2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau2.ColForeColor = System.Drawing.Color.Black;
			this.bColNiveau2.ColonneEdit = true;
			this.bColNiveau2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColNiveau2.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColNiveau2.IconPackImg = null;
			this.bColNiveau2.ImageIndex = 0;
			this.bColNiveau2.ListView = this.browseCriteres;
			this.bColNiveau2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColNiveau2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau2.Text = "Niveau 2";
			this.bColNiveau2.TypeSaisie = 2;
			this.bColNiveau2.Width = 75;
			// 
			// bColNiveau3
			// 
			this.bColNiveau3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau3.ColForeColor = System.Drawing.Color.Black;
			this.bColNiveau3.ColonneEdit = true;
			this.bColNiveau3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColNiveau3.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColNiveau3.IconPackImg = null;
			this.bColNiveau3.ImageIndex = 0;
			this.bColNiveau3.ListView = this.browseCriteres;
			this.bColNiveau3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColNiveau3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau3.Text = "Niveau 3";
			this.bColNiveau3.TypeSaisie = 3;
			this.bColNiveau3.Width = 75;
			// 
			// bColNiveau4
			// 
			this.bColNiveau4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau4.ColForeColor = System.Drawing.Color.Black;
			this.bColNiveau4.ColonneEdit = true;
			this.bColNiveau4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColNiveau4.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColNiveau4.IconPackImg = null;
			this.bColNiveau4.ImageIndex = 0;
			this.bColNiveau4.ListView = this.browseCriteres;
			this.bColNiveau4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColNiveau4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColNiveau4.Text = "Niveau 4";
			this.bColNiveau4.TypeSaisie = 4;
			this.bColNiveau4.Width = 75;
			// 
			// bColCollection
			// 
			this.bColCollection.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.ColForeColor = System.Drawing.Color.Black;
			this.bColCollection.ColonneEdit = true;
			this.bColCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColCollection.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColCollection.IconPackImg = null;
			this.bColCollection.ListView = this.browseCriteres;
			this.bColCollection.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColCollection.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColCollection.Text = "Collection";
			this.bColCollection.TypeSaisie = 5;
			this.bColCollection.Width = 75;
			// 
			// bColSaison
			// 
			this.bColSaison.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColSaison.ColForeColor = System.Drawing.Color.Black;
			this.bColSaison.ColonneEdit = true;
			this.bColSaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColSaison.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColSaison.FormatChamp = Listes.ColumnCasing.Normal;
			this.bColSaison.IconPackImg = null;
			this.bColSaison.ListView = this.browseCriteres;
			this.bColSaison.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColSaison.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColSaison.Text = "Saison";
			this.bColSaison.TypeSaisie = 6;
			this.bColSaison.Width = 75;
			// 
			// bColPrixMultiples
			// 
			this.bColPrixMultiples.AutoTrie = false;
			this.bColPrixMultiples.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bColPrixMultiples.CheckBox = true;
			this.bColPrixMultiples.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPrixMultiples.ColForeColor = System.Drawing.Color.Black;
			this.bColPrixMultiples.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPrixMultiples.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColPrixMultiples.FormatChamp = Listes.ColumnCasing.Boolean;
			this.bColPrixMultiples.IconPackImg = null;
			this.bColPrixMultiples.ListView = this.browseCriteres;
			this.bColPrixMultiples.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColPrixMultiples.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColPrixMultiples.Text = "Prix différents par taille";
			this.bColPrixMultiples.Width = 40;
			// 
			// bColDatePremLiv
			// 
			this.bColDatePremLiv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDatePremLiv.ColForeColor = System.Drawing.Color.Black;
			this.bColDatePremLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDatePremLiv.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColDatePremLiv.FormatChamp = Listes.ColumnCasing.Date;
			this.bColDatePremLiv.IconPackImg = null;
			this.bColDatePremLiv.ListView = this.browseCriteres;
			this.bColDatePremLiv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColDatePremLiv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDatePremLiv.Text = "Date de première livraison";
			this.bColDatePremLiv.Width = 75;
			// 
			// bColDateDerLiv
			// 
			this.bColDateDerLiv.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDateDerLiv.ColForeColor = System.Drawing.Color.Black;
			this.bColDateDerLiv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDateDerLiv.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColDateDerLiv.FormatChamp = Listes.ColumnCasing.Date;
			this.bColDateDerLiv.IconPackImg = null;
			this.bColDateDerLiv.ListView = this.browseCriteres;
			this.bColDateDerLiv.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColDateDerLiv.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bColDateDerLiv.Text = "Date de dernière livraison";
			this.bColDateDerLiv.Width = 75;
			// 
			// bStyleErrorOnCollSaison
			// 
			this.bStyleErrorOnCollSaison.BackColor = System.Drawing.Color.LightSalmon;
			this.bStyleErrorOnCollSaison.CadreColor = System.Drawing.Color.Black;
			this.bStyleErrorOnCollSaison.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyleErrorOnCollSaison.ForeColor = System.Drawing.Color.Crimson;
			this.bStyleErrorOnCollSaison.IconPackImg = null;
			this.bStyleErrorOnCollSaison.IconSize = 32;
			this.bStyleErrorOnCollSaison.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyleErrorOnCollSaison.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyleErrorOnCollSaison.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// vButtonCreer
			// 
			this.vButtonCreer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.vButtonCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreer.IconSize = 32;
			this.vButtonCreer.Image = null;
			this.vButtonCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonCreer.ImageFromIconPack = "Creer";
			this.vButtonCreer.Location = new System.Drawing.Point(0, 193);
			this.vButtonCreer.MultiLineLabel = true;
			this.vButtonCreer.Name = "vButtonCreer";
			this.vButtonCreer.Size = new System.Drawing.Size(75, 23);
			this.vButtonCreer.TabIndex = 5;
			this.vButtonCreer.Text = "&Créer";
			this.vButtonCreer.UseVisualStyleBackColor = true;
			this.vButtonCreer.Click += new System.EventHandler(this.vButtonCreer_Click);
			// 
			// vCheckBoxSameCriteres
			// 
			this.vCheckBoxSameCriteres.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.vCheckBoxSameCriteres.AutoSize = true;
			this.vCheckBoxSameCriteres.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxSameCriteres.ImageFromIconPack = null;
			this.vCheckBoxSameCriteres.Location = new System.Drawing.Point(181, 197);
			this.vCheckBoxSameCriteres.Name = "vCheckBoxSameCriteres";
			this.vCheckBoxSameCriteres.Size = new System.Drawing.Size(97, 17);
			this.vCheckBoxSameCriteres.TabIndex = 8;
			this.vCheckBoxSameCriteres.Text = "Mêmes critères";
			this.vCheckBoxSameCriteres.UseVisualStyleBackColor = true;
			this.vCheckBoxSameCriteres.Visible = false;
			this.vCheckBoxSameCriteres.CheckedChanged += new System.EventHandler(this.vCheckBoxSameCriteres_CheckedChanged);
			// 
			// AvListeCriteres
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.vCheckBoxSameCriteres);
			this.Controls.Add(this.vButtonSupprimer);
			this.Controls.Add(this.browseCriteres);
			this.Controls.Add(this.vButtonCreer);
			this.Name = "AvListeCriteres";
			this.Size = new System.Drawing.Size(439, 216);
			this.Load += new System.EventHandler(this.AvListeCriteres_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The hot spot shown when an empty label is refused on a saved criterion. The next edit of
		/// the label column closes it before validating again.
		/// </summary>
		private ObnoTor.VCtrlHotSpot _ErrorLibCrit;
		/// <summary>
		/// The last non-quarantined criterion that was selected. It is null until such a row is
		/// selected, and CritmodSelected and BindWithDiaporama read it.
		/// </summary>
		private GestionBase.ClassWrite.TCritMod _CritmodSelected;

		public AvListeCriteres()
		{
			// Must run first, because every later step uses the designer fields it creates.
			InitializeComponent();

			// The grid calls BuildList through this delegate to fill a row from each criterion
			// whenever it builds its list.
			browseCriteres.AppelLigneParLigne = new Browse.BrowseClassWrites.TAppelLigneParLigne(this.BuildList);

            RenraLix.AvRechFile avRechFile11 = new RenraLix.AvRechFile();
            avRechFile11.TableToUse = RenraLix.AvRechFile.table.Niveau1;
            avRechFile11.ModeCreation = true;
            // Each column's TypeSaisie is used as an index into ControlSaisies, and the label
            // reads ControlSaisies[0]. These six additions must stay in this order to line up with
            // TypeSaisie 1 to 6 (levels 1-4, then collection, then season).
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile11));
            RenraLix.AvRechFile avRechFile1 = new RenraLix.AvRechFile();
            avRechFile1.TableToUse = RenraLix.AvRechFile.table.Niveau2;
            avRechFile1.ModeCreation = true;
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile1));
            RenraLix.AvRechFile avRechFile2 = new RenraLix.AvRechFile();
            avRechFile2.TableToUse = RenraLix.AvRechFile.table.Niveau3;
            avRechFile2.ModeCreation = true;
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile2));
            RenraLix.AvRechFile avRechFile3 = new RenraLix.AvRechFile();
            avRechFile3.TableToUse = RenraLix.AvRechFile.table.Niveau4;
            avRechFile3.ModeCreation = true;
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile3));
            // Collection and season are not in creation mode, so only existing entries can be
            // picked there, unlike the four levels.
            RenraLix.AvRechFile avRechFile5 = new RenraLix.AvRechFile();
            avRechFile5.TableToUse = RenraLix.AvRechFile.table.Collection;
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile5));
            RenraLix.AvRechFile avRechFile6 = new RenraLix.AvRechFile();
            avRechFile6.TableToUse = RenraLix.AvRechFile.table.Saison;
            browseCriteres.ControlSaisies.Add(new RenraLix.AvRControlSaisie(avRechFile6));

            // Only the label and the four level headers get a forced format; collection, season,
            // the check box and the date columns keep their designer settings.
            Browse.AutoFormat.ForceFormat(bColLibelleCrit, Browse.FormatHeaderType.Critere, "");
            Browse.AutoFormat.ForceFormat(bColNiveau1, Browse.FormatHeaderType.Niveau1, "");
            Browse.AutoFormat.ForceFormat(bColNiveau2, Browse.FormatHeaderType.Niveau2, "");
            Browse.AutoFormat.ForceFormat(bColNiveau3, Browse.FormatHeaderType.Niveau3, "");
            Browse.AutoFormat.ForceFormat(bColNiveau4, Browse.FormatHeaderType.Niveau4, "");
            // FormatColumns casts Reader[0] to string, so for each of these six columns the first
            // value it is given must be a string or null.
            bColNiveau1.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);
            bColNiveau2.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);
            bColNiveau3.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);
            bColNiveau4.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);
            bColCollection.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);
            bColSaison.procStyle = new RepCommon.ProcedureFormatage.PTransform(this.FormatColumns);

            //Gestion des aspects visuels des champs niveaux
            if (Parametre.CurrentUser.Params.Comportement.UNiveau1 == -1)
            {
                // Hiding a column changes only the display. BuildList still writes data[1] to
                // data[4], and CheckDuplicates still compares all four level labels.
                bColNiveau1.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau2 == -1)
            {
                bColNiveau2.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau3 == -1)
            {
                bColNiveau3.Cacher();
            }
            if (Parametre.CurrentUser.Params.Comportement.UNiveau4 == -1)
            {
                bColNiveau4.Cacher();
            }
        }

		/// <summary>
		/// DesignMode is true inside the forms designer. Returning there keeps the designer from
		/// reading user parameters and connections.
		/// </summary>
		private void AvListeCriteres_Load(object sender, EventArgs e)
		{
			//Si on est en mode design on quitte sans rien faire
			if (DesignMode)
			{ 
				return;
			}

			// The job runs loadDefaults_TraitmentProc, with the form that contains this control
			// passed to BeginExecute.
			Traitment traitment = new Traitment();
			traitment.TraitmentProc += new Traitment.TraitmentEventHandler(loadDefaults_TraitmentProc);
			traitment.BeginExecute(FindForm());
		}

		/// <summary>
		/// Both defaults fall back to Empty when the reader returns null. CreateEmptyLine can
		/// therefore read NoCollection, NoSaison and Libelle from them without a null check.
		/// </summary>
		private void loadDefaults_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
		{
            // The default collection depends only on user parameters, so it is read outside the
            // mutex. The season depends on _No_RFS, which InitialisationDatas may be setting from
            // another path.
            _CollectionDefaut = InfosReaders.InfosCollection.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params.Comportement.CollectionDefaut) ?? InfosReaders.InfosCollection.Empty;
			_Mutex.WaitOne();
			try
			{
				// When no RFS number is known yet (empty, or "%nil%" for a model with no
				// sub-family), the default season stays Empty. It is filled in later through
				// InitialisationDatas.
				if (_No_RFS != "" && _No_RFS != "%nil%")
				{
                    _SaisonDefaut = InfosReaders.InfosSaison.CreateFromNoRFS(Source, LienSGBDM.SGBDM.ListeConnexions, _No_RFS) ?? InfosReaders.InfosSaison.Empty;
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// UserParams is not used; the result depends only on the first value of Reader.
		/// </summary>
		private string FormatColumns(TemplateObjet.ParamsControl.ParamsValues UserParams, object[] Reader)
		{
			return TemplateObjet.API.FormatString.Style((string)Reader[0]);
		}

		/// <summary>
		/// This binds the caller's collection itself, not a copy, so edits in the grid change the
		/// caller's objects. SetCriteres binds a clone instead.
		/// </summary>
		public void InitialisationDatas(string noRfs, GestionBase.ClassWrite.TCritMods critmods)
		{
			// The mutex is held while the rows are rebuilt, so a default-loading job that reaches
			// its own WaitOne waits until the grid is filled. Unlike the one-argument overload,
			// this one stores noRfs without starting a season reload. The Load job reads the
			// stored value only if it runs after this call.
			_Mutex.WaitOne();
			try
			{
				_No_RFS = noRfs;
				browseCriteres.ClassWrites = critmods;
				browseCriteres.GeneListeNonThread();
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		/// <summary>
		/// Replaces _No_RFS and starts a job that reloads the default season from it. The rows
		/// already in the grid are left as they are.
		/// </summary>
		public void InitialisationDatas(string noRfs)
		{
			_Mutex.WaitOne();
			try
			{
				_No_RFS = noRfs;
				// The mutex only covers starting the job. The job takes the mutex again itself
				// before it reads _No_RFS.
				Traitment traitment = new Traitment();
				traitment.TraitmentProc += new Traitment.TraitmentEventHandler(loadDefaults_TraitmentProcRFS);
				traitment.BeginExecute(FindForm());
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

        /// <summary>
        /// A utiliser pour chaque création de critère puisqu'on recreer la saison avec le clone tandis que le TraitmentProc n'est appelée qu'à la création du parent
        /// </summary>
        public void InitialisationDatas(Traitment Source, string No_Saison)
        {
            _Mutex.WaitOne();
            try
            {
                _SaisonDefaut = InfosReaders.InfosSaison.CreateFromNo(Source, LienSGBDM.SGBDM.ListeConnexions, No_Saison);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Here only an empty _No_RFS skips the read, so "%nil%" is passed to CreateFromNoRFS. A
        /// null result gives Empty.
        /// </summary>
        private void loadDefaults_TraitmentProcRFS(Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			_Mutex.WaitOne();
			try
			{
				if (_No_RFS != "")
				{
                    _SaisonDefaut = InfosReaders.InfosSaison.CreateFromNoRFS(Source, LienSGBDM.SGBDM.ListeConnexions, _No_RFS) ?? InfosReaders.InfosSaison.Empty;
				}
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}

		private void BuildList(GestionBase.ClassWrite.TClassWrites ClassWrites, GestionBase.ClassWrite.TClassWrite ClassWrite, Listes.BListViewItem Ligne)
		{
			// The cast result is used without a null check, so every item in ClassWrites has to be
			// a TCritMod.
			GestionBase.ClassWrite.TCritMod critMod = ClassWrite as GestionBase.ClassWrite.TCritMod;

			// Columns 1 to 6 each hold a {label, internal number} pair. CreateEmptyLine builds the
			// same shape, and FormatColumns receives these values for display.
			Ligne.data[0].donnee = critMod.Libelle;
            Ligne.data[1].donnee = new object[] { critMod.Niveau1.Libelle, critMod.Niveau1 	.No_Interne };
            Ligne.data[2].donnee = new object[] { critMod.Niveau2.Libelle, critMod.Niveau2	.No_Interne };
            Ligne.data[3].donnee = new object[] { critMod.Niveau3.Libelle, critMod.Niveau3	.No_Interne };
            Ligne.data[4].donnee = new object[] { critMod.Niveau4.Libelle, critMod.Niveau4	.No_Interne };
			Ligne.data[5].donnee = new object[] { critMod.Collection.Libelle, critMod.Collection	.No_Interne };
			Ligne.data[6].donnee = new object[] { critMod.Saison.Libelle, critMod.Saison		.No_Interne };
			Ligne.data[7].donnee = critMod.Pm;
			// Pm is stored both as the cell value and as the check state, because the check
			// handler reads the check state.
			if (critMod.Pm)
			{
				Ligne.data[7].Check = System.Windows.Forms.CheckState.Checked;
			}
			else
			{
				Ligne.data[7].Check = System.Windows.Forms.CheckState.Unchecked;
			}
			// The two dates are shown as they are stored. Nothing in this control edits them.
			Ligne.data[8].donnee = critMod.Premiere_Date_Liv;
			Ligne.data[9].donnee = critMod.Derniere_Date_Liv;
			// The slot just past the last column holds the TCritMod itself; every handler reads
			// the row's object back from it, so it must be filled for every row. The next slot
			// holds the quarantine state as an int in text. NBColonne is 13 for 10 columns, which
			// leaves room for both.
			Ligne.data[browseCriteres.Columns.Count].donnee = critMod;
			Ligne.data[browseCriteres.Columns.Count + 1].donnee = ((int)critMod.Quarantaine).ToString();
		}

		/// <summary>
		/// Unlike InitialisationDatas, this neither takes the mutex nor changes _No_RFS. After this
		/// call, Criteres returns the cloned collection, not the one passed in.
		/// </summary>
		public void SetCriteres(GestionBase.ClassWrite.TCritMods critmods)
		{
			browseCriteres.ClassWrites = (GestionBase.ClassWrite.TClassWrites)critmods.Clone();
			browseCriteres.GeneListeNonThread();
		}
		#region proprietees
		/// <summary>
		/// Guards _No_RFS and _SaisonDefaut. _CollectionDefaut is written by the Load job outside
		/// it.
		/// </summary>
		private System.Threading.Mutex _Mutex = new System.Threading.Mutex();
		/// <summary>
		/// Maps each criterion to the photo sequence it had before AffectSameDiaporamaToAllCritere.
		/// Deleting an unsaved criterion drops its entry.
		/// </summary>
		private Dictionary<GestionBase.ClassWrite.TCritMod, string> _SavedPhotos = new Dictionary<GestionBase.ClassWrite.TCritMod, string>();

		/// <summary>
		/// Both defaults start as Empty, so a criterion created before the Load job finishes gets
		/// an empty collection and season.
		/// </summary>
		private InfosReaders.InfosCollection _CollectionDefaut = InfosReaders.InfosCollection.Empty;
		private InfosReaders.InfosSaison _SaisonDefaut = InfosReaders.InfosSaison.Empty;
		/// <summary>
		/// An empty value means the RFS number is not known yet. The Load job also skips "%nil%".
		/// </summary>
		private string _No_RFS = "";

		/// <summary>
		/// Can be null (see _CritmodSelected). It does not follow selections of quarantined rows.
		/// </summary>
		[Browsable(false)]
		public GestionBase.ClassWrite.TCritMod CritmodSelected
		{
			get
			{
				return _CritmodSelected;
			}
		}

		/// <summary>
		/// Read by browseCriteres_CanEditLine each time a row is about to be edited. Changing it
		/// has no effect on an edit already open.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Si vrai, autorise la modification d'un critère s'il existe déjà dans la base de données. Sinon, bloque la saisie.")]
		public bool EditExistingCritere
		{
			get
			{
				return _EditExistingCritere;
			}
			set
			{
				_EditExistingCritere = value;
			}
		}
		private bool _EditExistingCritere = true;

		/// <summary>
		/// Applies only to saved criteria (non-empty No_Interne). Unsaved rows can always have
		/// their check box changed.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Si vrai, autorise la modification de l'état d'une checkBox d'un critère existant dans la BdD. Sinon, bloque la saisie.")]
		public bool EditCheckBox
		{
			get
			{
				return _EditCheckBox;
			}
			set
			{
				_EditCheckBox = value;
			}
		}
		private bool _EditCheckBox = true;

		/// <summary>
		/// The designer starts the check box hidden, so this is false until a caller sets it.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Si vrai, affiche la coche «Mêmes critères».")]
		public bool DisplayMemesCriteres
		{
			get
			{
				return vCheckBoxSameCriteres.Visible;
			}
			set
			{
				vCheckBoxSameCriteres.Visible = value;
			}
		}

        /// <summary>
        /// Hidden from the designer and not serialized, so it is only set from code at run time.
        /// </summary>
        [Category("Comportement"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Si vrai, rend la coche «Mêmes critères» modifiable.")]
		public bool EnableMemesCriteres
		{
			get
			{
				return vCheckBoxSameCriteres.Enabled;
			}
			set
			{
				vCheckBoxSameCriteres.Enabled = value;
			}
		}

		/// <summary>
		/// Returns whatever collection is bound to the grid. After SetCriteres that is the clone,
		/// and after InitialisationDatas it is the caller's own collection.
		/// </summary>
		[Browsable(false)]
		public GestionBase.ClassWrite.TCritMods Criteres
		{
			get
			{
				return (GestionBase.ClassWrite.TCritMods)this.browseCriteres.ClassWrites;
			}
		}
		#endregion

		#region evenement
		/// <summary>
		/// Raised with the grid, not this control, as sender.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant au changement de positions des colonnes.")]
		public event EventHandler EvColumnsPositionChanged;

		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après l'ajout d'un critère.")]
		public event EventHandler EvCritereAdded;

		/// <summary>
		/// Raised after every validated edit of a row.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après la mise à jour d'un critère.")]
		public event EventUpdateOnCritere EvCritereUpdated;
		/// <summary>
		/// critereUpdated is the live criterion bound to the grid; critereOrigine is a clone taken
		/// before the edit was applied.
		/// </summary>
		public delegate void EventUpdateOnCritere(GestionBase.ClassWrite.TCritMod critereUpdated, GestionBase.ClassWrite.TCritMod critereOrigine);

		/// <summary>
		/// The sender is the criterion. It is raised both when a saved criterion goes into
		/// quarantine and when an unsaved one is removed for good.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après la suppression d'un critère.")]
		public event EventHandler EvCritereRemoved;

		/// <summary>
		/// The sender is the criterion that left quarantine.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après la restauration d'un critère.")]
		public event EventHandler EvCritereRestored;

		/// <summary>
		/// Raised with the grid as sender, even when every change in the batch was reverted.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après le changement d'état d'une coche de prix multiples.")]
		public event EventHandler EvCheckBoxChanged;

		/// <summary>
		/// The sender is this control, and the new state is read through the check box.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Retourne l'événement se produisant après le changement d'état de la coche «Mêmes critères».")]
		public event EventHandler EvMemesCriteresChanged;

		/// <summary>
		/// Forwards the grid's own sender and arguments.
		/// </summary>
		[Category("Comportement"), Browsable(true), Description("Changement de sélection dans le browse.")]
		public event EventHandler SelectedIndexChanged;
		#endregion

		#region Element pour l'enregistrement
		private void browseCriteres_ValideChampSaisie(object sender, Listes.EventArgsEdit e)
		{
			// The criterion comes from the row's extra data slot that BuildList or CreateEmptyLine
			// filled.
			GestionBase.ClassWrite.TCritMod critEdited = browseCriteres.GetChampDeReference(e.Ligne) as GestionBase.ClassWrite.TCritMod;
			// The clone is taken before any change so that EvCritereUpdated gets the values as
			// they were before this edit.
			GestionBase.ClassWrite.TCritMod critOriginal = critEdited.Clone() as GestionBase.ClassWrite.TCritMod;
			Listes.BColumnHeader col = browseCriteres.Columns[e.Colonne];
			// The editor is looked up by the column's TypeSaisie, so the index into ControlSaisies
			// follows the designer settings and not the column position.
			Listes.ControlSaisie saisie = browseCriteres.ControlSaisies[col.TypeSaisie];

			//Si la saisie est invalide il ne faut pas quitter la mise à jour sinon il sera impossible d'en sortir
			if (!saisie.OnValidating())
			{ 
				return;
			}
			// A TypeSaisie above 0 is one of the lookup columns. Their control gives both the text
			// and the chosen number, and both are copied so the label and the number stay in step.
			if (col.TypeSaisie > 0)
			{
				// The cast holds because the constructor adds only AvRControlSaisie entries for
				// TypeSaisie 1 to 6.
				RenraLix.AvRControlSaisie saisieEx = (RenraLix.AvRControlSaisie)saisie;
				// The switch uses the column index. In the designer's order, indexes 1 to 6 match
				// TypeSaisie 1 to 6 (levels 1 to 4, collection, season).
				switch (e.Colonne)
				{
					case 1:
						// The label object and the No_ number are set separately. The row's own
						// {label, number} pair is whatever the grid's editor left in the cell.
						critEdited.Niveau1.Libelle = saisieEx.Text;
                        critEdited.No_Niveau1 = saisieEx.Choix;
						break;

					case 2:
						critEdited.Niveau2.Libelle = saisieEx.Text;
                        critEdited.No_Niveau2 = saisieEx.Choix;
						break;

					case 3:
						critEdited.Niveau3.Libelle = saisieEx.Text;
                        critEdited.No_Niveau3 = saisieEx.Choix;
						break;

					case 4:
						critEdited.Niveau4.Libelle = saisieEx.Text;
                        critEdited.No_Niveau4 = saisieEx.Choix;
						break;

					case 5:
						critEdited.Collection.Libelle = saisieEx.Text;
                        critEdited.No_Collection = saisieEx.Choix;
						break;

					case 6:
						critEdited.Saison.Libelle = saisieEx.Text;
                        critEdited.No_Saison = saisieEx.Choix;
						break;

					default:
						break;
				}
			}
			else
			{
				// Any hot spot left by a previous refused label is closed before the new value is
				// checked.
				if (_ErrorLibCrit != null) 
					_ErrorLibCrit.Close();

				// The label column uses ControlSaisies[0] directly.
				string libelleEdited = browseCriteres.ControlSaisies[0].Text.Trim();

				// An empty label is refused here only on a row that is already saved (non-empty
				// No_Interne) and only when ULibCritere is 1. A new row keeps its label as typed,
				// and an empty one is caught later by CheckDatas.
				if (critEdited.No_Interne != "" &&
					libelleEdited == "" &&
                    Parametre.CurrentUser.Params.Comportement.ULibCritere == 1)
				{
					// e.Valide set to false rejects the value, and the criterion keeps its
					// previous label.
					_ErrorLibCrit = new ObnoTor.VCtrlHotSpot(browseCriteres.ControlSaisies[browseCriteres.Columns[e.Colonne].TypeSaisie], 150994945);
					e.Valide = false;
				}
				else
				{
					critEdited.Libelle = libelleEdited;
				}
			}

			// When a label was refused, critEdited was not changed, so both arguments carry the
			// same values.
			if (EvCritereUpdated != null)
				EvCritereUpdated(critEdited, critOriginal);
		}

		private void vButtonCreer_Click(object sender, EventArgs e)
		{
			try
			{
				// CreateEmptyLine adds the criterion to the collection and raises EvCritereAdded
				// before the row is in the grid. The new row is then selected, and editing starts
				// on its first cell.
				browseCriteres.Items.Add(CreateEmptyLine());
				browseCriteres.Selected = browseCriteres.Items.Count - 1;
				browseCriteres.Focus();
				browseCriteres.EditPremiereCase();
			}
			catch (Exception ex)
			{
				// Any failure while creating the line is logged and not rethrown, so the click
				// never propagates an exception.
				logger.RensarenLogs.logs.AddError(new logger.UEG_Exception(ex, 150995023));
			}
		}

		private Listes.BListViewItem CreateEmptyLine()
		{	
			// The new criterion is added to ClassWrites before the row is built, so CheckDatas and
			// CheckDoublon already count it even while its fields are empty. It starts with the
			// default collection and season, which are Empty if they have not been loaded.
			GestionBase.ClassWrite.TCritMod critMod = new GestionBase.ClassWrite.TCritMod();
			critMod.No_Saison = _SaisonDefaut.NoSaison;
			critMod.Saison.Libelle = _SaisonDefaut.Libelle;
			critMod.No_Collection = _CollectionDefaut.NoCollection;
			critMod.Collection.Libelle = _CollectionDefaut.Libelle;
			((GestionBase.ClassWrite.TCritMods)browseCriteres.ClassWrites).Add(critMod);

			// The row is sized to NBColonne (13), so it has room for the ten columns plus the two
			// extra slots.
			Listes.BListViewItem ligne = new Listes.BListViewItem(this.browseCriteres.NBColonne);
			ligne.data[0].donnee = "";
			ligne.data[1].donnee = new object[2] { "", "" };
			ligne.data[2].donnee = new object[2] { "", "" };
			ligne.data[3].donnee = new object[2] { "", "" };
			ligne.data[4].donnee = new object[2] { "", "" };
			// Collection and season show the defaults copied into critMod, and the four levels and
			// the label start empty.
			ligne.data[5].donnee = new object[2] { critMod.Collection.Libelle, critMod.No_Collection };
			ligne.data[6].donnee = new object[2] { critMod.Saison.Libelle, critMod.No_Saison };
			ligne.data[7].Check = System.Windows.Forms.CheckState.Unchecked;
			ligne.data[7].donnee = false;
			// data[8] and data[9] (the dates) are not set here and keep whatever a new
			// BListViewItem holds.
			ligne.data[browseCriteres.Columns.Count].donnee = critMod;
			// A new row starts out of quarantine ("0").
			ligne.data[browseCriteres.Columns.Count + 1].donnee = "0";
			// The sender of this event is the new TCritMod, not this control.
			if (EvCritereAdded != null)
				EvCritereAdded(critMod, EventArgs.Empty);

			// Handlers of EvCritereAdded run before the caller adds this row to the grid, so they
			// see the criterion in the collection but not yet in Items.
			return ligne;
		}

		private void vButtonSupprimer_Click(object sender, EventArgs e)
		{
			// Without a valid selection the click does nothing.
			if (browseCriteres.SelectValide() == false)
				return;

			// ChampDeReference is the selected row's criterion, from the same extra slot the other
			// handlers read.
			GestionBase.ClassWrite.TCritMod critEdited = (GestionBase.ClassWrite.TCritMod)browseCriteres.ChampDeReference;
			// A saved criterion is never removed here. The button switches it in and out of
			// quarantine, and its template shows which state it is in. Only an unsaved one, with
			// an empty No_Interne, is removed from both the collection and the grid, together with
			// any photo sequence saved for it.
			if (critEdited.No_Interne != "")
			{ //Si le mode était actif on le désactive et vice versa
				// The grid's quarantine display is toggled first, and the criterion's Quarantaine
				// value is updated in the branch below.
				browseCriteres.InverseQuarantaine(browseCriteres.Selected);
				// This test reads the state as it was before the toggle: 0 means the criterion is
				// going into quarantine now.
				if (critEdited.Quarantaine == 0)
				{
					critEdited.Quarantaine = RepCommon.TypeQuarantaine.Enable;
					if (EvCritereRemoved != null)
						EvCritereRemoved(critEdited, EventArgs.Empty);
				}
				else
				{
					critEdited.Quarantaine = 0;
					if (EvCritereRestored != null)
						EvCritereRestored(critEdited, EventArgs.Empty);
				}

				// The button template is flipped so that it shows the action that is now available
				// for the selected row.
				if(vButtonSupprimer.ButtonTemplate == MelnoBex.Templates.VButtonTemplateType.Delete)
					vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Restauration;
				else
					vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			}
			else
			{ // Sinon on le supprime pour de bon
				((GestionBase.ClassWrite.TCritMods)browseCriteres.ClassWrites).Remove(critEdited);
				// The row is removed at the current Selected index, which is the row whose
				// criterion was just taken from ChampDeReference.
				this.browseCriteres.Items.Remove(browseCriteres.Items[browseCriteres.Selected]);
				// Editing restarts on the first cell after the removal.
				browseCriteres.EditPremiereCase();

				if (_SavedPhotos.ContainsKey(critEdited))
				{
					_SavedPhotos.Remove(critEdited);
				}

				if (EvCritereRemoved != null)
					EvCritereRemoved(critEdited, EventArgs.Empty);
			}
		}
		#endregion

		#region evenement du browse
		private void browseCriteres_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (browseCriteres.SelectValide())
			{
				GestionBase.ClassWrite.TCritMod critEdited = (GestionBase.ClassWrite.TCritMod)browseCriteres.ChampDeReference;
				// _CritmodSelected changes only when a non-quarantined row is selected. On a
				// quarantined row it keeps pointing to the previous criterion.
				if (critEdited.Quarantaine == 0)
				{
					// Each selection resets the button template to match the row's quarantine
					// state, which undoes the toggle made in vButtonSupprimer_Click.
					this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
					this._CritmodSelected = critEdited;
				}
				else
				{
					this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Restauration;
				}
			}

			// Forwarded even when the selection is not valid.
			if (SelectedIndexChanged != null) 
				SelectedIndexChanged(sender, e);
		}
		#endregion

		#region evenement d'envoi
		private void browseCriteres_EvCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
		{
			// With no valid selection, the whole batch of changes is ignored and EvCheckBoxChanged
			// is not raised.
			if (browseCriteres.SelectValide() == false)
				return;

			// e.Items can contain several rows, and each one is handled on its own.
			foreach (Listes.BListViewItem ligneEdited in e.Items)
			{
				GestionBase.ClassWrite.TCritMod critEdited = (GestionBase.ClassWrite.TCritMod)browseCriteres.GetChampDeReference(ligneEdited);

				//Si on est en mode edition on bloque la mise à jour
				if (critEdited.No_Interne != "" &&
					_EditCheckBox == false)
				{
					// The check state is set back from Pm, so the display matches the value that
					// was not changed.
					if (critEdited.Pm)
					{
						ligneEdited.data[7].Check = System.Windows.Forms.CheckState.Checked;
					}
					else
					{
						ligneEdited.data[7].Check = System.Windows.Forms.CheckState.Unchecked;
					}
				}
				else
				{
					// Pm follows the new check state. Indeterminate counts as false.
					critEdited.Pm = (ligneEdited.data[7].Check == System.Windows.Forms.CheckState.Checked);
				}
			}

			if (EvCheckBoxChanged != null)
				EvCheckBoxChanged(browseCriteres, EventArgs.Empty);
		}

		/// <summary>
		/// Runs after the grid finishes building its list. An empty list leaves the selection as it
		/// was.
		/// </summary>
		private void browseCriteres_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			//On positionne sur la premiere ligne
			if (this.browseCriteres.Items.Count > 0)
				browseCriteres.Selected = 0;
		}
		#endregion

		#region evenement bloquant
		private void browseCriteres_CanEditLine(object sender, Listes.EventArgsEdit e)
		{
			// Reads the criterion from the row's extra data slot, like the other row handlers.
			GestionBase.ClassWrite.TCritMod critEdited = (GestionBase.ClassWrite.TCritMod)browseCriteres.GetChampDeReference(e.Ligne);
			// A quarantined row is never editable, whatever EditExistingCritere says.
			if (critEdited.Quarantaine == RepCommon.TypeQuarantaine.Enable)
			{
				e.Valide = false;
				return;
			}

			// With EditExistingCritere off, a criterion for which ReadOk is true cannot be edited
			// and the delete button is disabled for it. Other rows re-enable the button.
			if (!_EditExistingCritere)
			{
				// For example, with EditExistingCritere false and ReadOk() true, the row cannot be
				// edited and the delete button is disabled.
				e.Valide = !critEdited.ReadOk();
				// The button state is set each time a row is about to be edited, so it follows the
				// last row checked.
				vButtonSupprimer.Enabled = !critEdited.ReadOk();
			}
		}

		private void browseCriteres_ChangeColonneDePlace(object sender, Listes.EventArgsColonneChange e)
		{
			if (EvColumnsPositionChanged != null)
				EvColumnsPositionChanged(browseCriteres, EventArgs.Empty);
		}

		private void vCheckBoxSameCriteres_CheckedChanged(object sender, EventArgs e)
		{
			if (EvMemesCriteresChanged != null)
				EvMemesCriteresChanged(this, EventArgs.Empty);
		}
		#endregion

		#region avant enregistrement
		/// <summary>
		/// All three checks always run, so every problem is marked at the same time. The method
		/// returns false if any of them fails, and also when the list is empty.
		/// </summary>
		public bool CheckDatas()
		{
			bool ok = true;
			// An empty collection fails the check. Its hot spot is on the grid, like the other
			// two.
			if (browseCriteres.ClassWrites.Count <= 0)
			{
				new ObnoTor.VCtrlHotSpot(browseCriteres, 150994945);
				ok = false;
			}

			// Each failing check creates its own hot spot, so up to three can appear together.
			if (CheckCollectionSaisonAndObligatoire())
			{
				new ObnoTor.VCtrlHotSpot(browseCriteres, 150994945);
				ok = false;
			}

			if (CheckDoublon())
			{
				new ObnoTor.VCtrlHotSpot(browseCriteres, 150994945);
				ok = false;
			}
			return ok;
		}

		/// <summary>
		/// A failing row gets Apparence 2 on every column. Nothing here resets that marking. A
		/// level is required only when its parameter is 1; at -1 the column is hidden in the
		/// constructor.
		/// </summary>
		private bool CheckCollectionSaisonAndObligatoire()
		{
			bool error = false;
			for (int noLigne = 0; noLigne < this.browseCriteres.Items.Count; noLigne++)
			{
				// The criterion is read from the extra slot of each row in Items, so this check
				// covers the rows shown and not the ClassWrites collection.
				GestionBase.ClassWrite.TCritMod critEdited = (GestionBase.ClassWrite.TCritMod)browseCriteres.Items[noLigne].data[browseCriteres.Columns.Count].donnee;
				// A missing collection or season number fails the row, whatever the user
				// parameters say.
				if (critEdited.No_Collection == "" || critEdited.No_Saison == "")
				{
					error = true;
					// Only the ten visible columns are marked; the two extra slots are left alone.
					for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
					{
						browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
					}
				}
				// The label is required only when ULibCritere is 1, the same setting that
				// browseCriteres_ValideChampSaisie checks.
				if (Parametre.CurrentUser.Params.Comportement.ULibCritere == 1)
				{
					if (critEdited.Libelle == "")
					{
						error = true;
						for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
						{
							browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
						}
					}
				}
				
				if (Parametre.CurrentUser.Params.Comportement.UNiveau1 == 1)
				{
					if (critEdited.Niveau1.Libelle == "")
					{
						error = true;
						for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
						{
							browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
						}
					}
				}
				
				if (Parametre.CurrentUser.Params.Comportement.UNiveau2 == 1)
				{
					if (critEdited.Niveau2.Libelle == "")
					{
						error = true;
						for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
						{
							browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
						}
					}
				}
				
				if (Parametre.CurrentUser.Params.Comportement.UNiveau3 == 1)
				{
					if (critEdited.Niveau3.Libelle == "")
					{
						error = true;
						for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
						{
							browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
						}
					}
				}
				
				if (Parametre.CurrentUser.Params.Comportement.UNiveau4 == 1)
				{
					if (critEdited.Niveau4.Libelle == "")
					{
						error = true;
						for (int noCol = 0; noCol < this.browseCriteres.Columns.Count; noCol++)
						{
							browseCriteres.Items[noLigne].data[noCol].Apparence = 2;
						}
					}
				}
			}
			return error;
		}

		/// <summary>
		/// Two criteria count as duplicates when all four level labels match, ignoring case. The
		/// label, collection, season and quarantine state are not compared. For example, rows with
		/// levels ("Robe","","","") and ("ROBE","","","") are duplicates, and so are two rows with
		/// all four levels empty. Every pair is compared, both ways round, so the cost grows with
		/// the square of the row count.
		/// </summary>
		private bool CheckDoublon()
		{
			bool existe = false;
			// Every criterion in ClassWrites takes part, quarantined ones included, since
			// Quarantaine is not tested.
			foreach (GestionBase.ClassWrite.TCritMod myItem in this.browseCriteres.ClassWrites)
			{
				foreach (GestionBase.ClassWrite.TCritMod myItem2 in this.browseCriteres.ClassWrites)
				{
					// Comparing an object with itself is skipped, so a single row never counts as
					// its own duplicate.
					if (!object.ReferenceEquals(myItem2, myItem))
					{
						// ToLower uses the current culture. For example, rows A, B and C where
						// only A and C share all four levels give true, from both the (A, C) and
						// (C, A) pairs.
						if (myItem.Niveau1.Libelle.ToLower() == myItem2.Niveau1.Libelle.ToLower()
							&& myItem.Niveau2.Libelle.ToLower() == myItem2.Niveau2.Libelle.ToLower()
							&& myItem.Niveau3.Libelle.ToLower() == myItem2.Niveau3.Libelle.ToLower()
							&& myItem.Niveau4.Libelle.ToLower() == myItem2.Niveau4.Libelle.ToLower())
						{
							existe = true;
						}
					}
				}
			}
			return existe;
		}
		#endregion

		#region Diaporama
		public void BindWithDiaporama(string diaporama)
		{
			// This applies to _CritmodSelected, which can be null before any non-quarantined row
			// has been selected. Only the selected row is redrawn.
			_CritmodSelected.No_SequencePhoto = diaporama;
			// Only the row at the current selection index is regenerated.
			browseCriteres.GeneListeNonThread(browseCriteres.Selected);
		}

		public void AffectSameDiaporamaToAllCritere(string diaporama)
		{
			// The sequence each criterion had before is recorded first, so that
			// RestoreDiaporamaToAllCritere can bring it back. The record is keyed by object
			// reference.
			_SavedPhotos.Clear();
			// Clear comes first, so only the sequences from the most recent call are kept.
			foreach (GestionBase.ClassWrite.TCritMod critmod in browseCriteres.ClassWrites)
			{
				_SavedPhotos.Add(critmod, critmod.No_SequencePhoto);
			}

			foreach (GestionBase.ClassWrite.TCritMod critmod in browseCriteres.ClassWrites)
			{
				critmod.No_SequencePhoto = diaporama;
			}
			// All rows are rebuilt so that every criterion shows the new sequence.
			browseCriteres.GeneListeNonThread();
		}

		public void RestoreDiaporamaToAllCritere()
		{
			// _SavedPhotos is not cleared here, so calling this again restores the same saved
			// values again.
			foreach (GestionBase.ClassWrite.TCritMod critmod in browseCriteres.ClassWrites)
			{
				// Criteria added after the last AffectSameDiaporamaToAllCritere have no saved
				// entry and keep their current sequence.
				if (_SavedPhotos.ContainsKey(critmod))
				{
					critmod.No_SequencePhoto = (_SavedPhotos[critmod]);
				}
			}
			// All rows are rebuilt to show the restored sequences.
			browseCriteres.GeneListeNonThread();
		}
		#endregion
	}
}
