/*
 * Lets the user pick a date range, stores and payment kinds (cheques, cards), lists the matching
 * payments not yet attached to a bank deposit, edits them in browse1, and writes the edits back
 * through the replicator. Every read and save runs through a Traitment. Its TraitmentProc builds
 * or queries the data, and the TraitmentComplete handler passed in decides what follows: reloading
 * the list, applying, or opening the next window. When automatic search is on, changing the dates,
 * stores or kinds first saves pending edits through Sauvegarde and then rereads through
 * ReadReglement. Checked rows feed running card and cheque totals kept in _TotalCarte and
 * _TotalCheque.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObnoTor;
using LanveTo;
using LoadResources;
using RepGestionBase;
using RepGestionBase.Replication;
using RepClient;
using TemplateObjet;
using DesignProgress;
using MelnoBex;
using RepGestionSQL;
using MelnoBex.Templates;

namespace GestionVte.RemiseBanque
{
	/// <summary>
	/// Description résumée de SaisieRemiseBanque.
	/// </summary>
	public class SaisieRemiseBanque : VForm
	{
		#region Variable privée

		private System.ComponentModel.IContainer components;
		private VButtonTemplate vAnnuler;
		private VButtonTemplate vOk;
		private AvDate avDateFin;
		private AvDate avDatedebut;
		private VRetractGroup2 vRetractGroup21;
		private VPanel vPanel1;
		private VLabel vLabel2;
		private VLabel vLabel1;
		private BRemiseBanque browse1;
		private VCheckBox vCheckCarte;
		private VCheckBox vCheckCheque;
		private AvMultiMag avMultiMag1;
		private VCheckBox vCheckAuto;
		private VButton vAppliquer;
		private VLabel vCarte;
		private VLabel vCheque;

		/// <summary>
		/// Running sums of the amounts of checked rows, split by type. CD rows count in
		/// _TotalCheque, since only Carte rows go to _TotalCarte. _CalculTotal updates them and
		/// _AfficheTotal shows them.
		/// </summary>
		private decimal _TotalCheque;
		private decimal _TotalCarte;

		/// <summary>
		/// Currency symbol shown in the totals. CheckData replaces it with the currency symbol of
		/// the first selected store.
		/// </summary>
		private string _Symbole = "€";
		#endregion

		#region Constructeur/Destructeur
		public SaisieRemiseBanque()
		{
			InitializeComponent();

			// Shows both totals at zero with the default symbol before any data is read.
			_AfficheTotal();        
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.avDateFin = new ObnoTor.AvDate();
            this.avDatedebut = new ObnoTor.AvDate();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vCarte = new MelnoBex.VLabel();
            this.vCheque = new MelnoBex.VLabel();
            this.vAppliquer = new MelnoBex.VButton();
            this.vCheckAuto = new MelnoBex.VCheckBox();
            this.vCheckCarte = new MelnoBex.VCheckBox();
            this.vCheckCheque = new MelnoBex.VCheckBox();
            this.avMultiMag1 = new LanveTo.AvMultiMag();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vPanel1 = new MelnoBex.VPanel();
            this.browse1 = new GestionVte.RemiseBanque.BRemiseBanque(this.components);
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Fermer";
            this.vAnnuler.Location = new System.Drawing.Point(733, 313);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 0;
            this.vAnnuler.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vAnnuler, "Ferme la fenêtre");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(652, 313);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // avDateFin
            // 
            this.avDateFin.BackColor = System.Drawing.SystemColors.Control;
            this.avDateFin.DateMin = this.avDatedebut;
            this.avDateFin.Location = new System.Drawing.Point(275, 6);
            this.avDateFin.Name = "avDateFin";
            this.avDateFin.Size = new System.Drawing.Size(101, 21);
            this.avDateFin.TabIndex = 2;
            this.vToolTip.SetToolTip(this.avDateFin, "");
            this.avDateFin.DataChanged += new System.EventHandler(this.avDateFin_DataChanged);
            // 
            // avDatedebut
            // 
            this.avDatedebut.BackColor = System.Drawing.SystemColors.Control;
            this.avDatedebut.DateMin = this.avDatedebut;
            this.avDatedebut.Location = new System.Drawing.Point(100, 6);
            this.avDatedebut.Name = "avDatedebut";
            this.avDatedebut.Size = new System.Drawing.Size(101, 21);
            this.avDatedebut.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDatedebut, "");
            this.avDatedebut.DataChanged += new System.EventHandler(this.avDatedebut_DataChanged);
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(796, 157);
            this.vRetractGroup21.TabIndex = 5;
            this.vRetractGroup21.Title = "Paramètres de sélections";
            this.vToolTip.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCarte);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCheque);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vAppliquer);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCheckAuto);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCheckCarte);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCheckCheque);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.avMultiMag1);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel2);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel1);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.avDateFin);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.avDatedebut);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(778, 136);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vCarte
            // 
            this.vCarte.AutoSize = true;
            this.vCarte.BackColor = System.Drawing.Color.Transparent;
            this.vCarte.Location = new System.Drawing.Point(241, 115);
            this.vCarte.Name = "vCarte";
            this.vCarte.Size = new System.Drawing.Size(0, 13);
            this.vCarte.TabIndex = 12;
            this.vToolTip.SetToolTip(this.vCarte, "");
            // 
            // vCheque
            // 
            this.vCheque.AutoSize = true;
            this.vCheque.BackColor = System.Drawing.Color.Transparent;
            this.vCheque.Location = new System.Drawing.Point(4, 115);
            this.vCheque.Name = "vCheque";
            this.vCheque.Size = new System.Drawing.Size(0, 13);
            this.vCheque.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vCheque, "");
            // 
            // vAppliquer
            // 
            this.vAppliquer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAppliquer.IconSize = 32;
            this.vAppliquer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAppliquer.ImageFromIconPack = "Appliquer";
            this.vAppliquer.Location = new System.Drawing.Point(688, 110);
            this.vAppliquer.MultiLineLabel = true;
            this.vAppliquer.Name = "vAppliquer";
            this.vAppliquer.Size = new System.Drawing.Size(90, 23);
            this.vAppliquer.TabIndex = 7;
            this.vAppliquer.Text = "&Appliquer";
            this.vToolTip.SetToolTip(this.vAppliquer, "");
            this.vAppliquer.UseVisualStyleBackColor = true;
            this.vAppliquer.Click += new System.EventHandler(this.vButton1_Click_1);
            // 
            // vCheckAuto
            // 
            this.vCheckAuto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckAuto.AutoSize = true;
            this.vCheckAuto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckAuto.ImageFromIconPack = null;
            this.vCheckAuto.Location = new System.Drawing.Point(622, 9);
            this.vCheckAuto.Name = "vCheckAuto";
            this.vCheckAuto.Size = new System.Drawing.Size(140, 17);
            this.vCheckAuto.TabIndex = 10;
            this.vCheckAuto.Text = "Recherche automatique";
            this.vToolTip.SetToolTip(this.vCheckAuto, "");
            this.vCheckAuto.UseVisualStyleBackColor = true;
            // 
            // vCheckCarte
            // 
            this.vCheckCarte.AutoSize = true;
            this.vCheckCarte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCarte.ImageFromIconPack = null;
            this.vCheckCarte.Location = new System.Drawing.Point(467, 9);
            this.vCheckCarte.Name = "vCheckCarte";
            this.vCheckCarte.Size = new System.Drawing.Size(105, 17);
            this.vCheckCarte.TabIndex = 9;
            this.vCheckCarte.Text = "Cartes de crédits";
            this.vToolTip.SetToolTip(this.vCheckCarte, "");
            this.vCheckCarte.UseVisualStyleBackColor = true;
            this.vCheckCarte.CheckedChanged += new System.EventHandler(this.vCheckCarte_CheckedChanged);
            // 
            // vCheckCheque
            // 
            this.vCheckCheque.AutoSize = true;
            this.vCheckCheque.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCheque.ImageFromIconPack = null;
            this.vCheckCheque.Location = new System.Drawing.Point(393, 9);
            this.vCheckCheque.Name = "vCheckCheque";
            this.vCheckCheque.Size = new System.Drawing.Size(68, 17);
            this.vCheckCheque.TabIndex = 8;
            this.vCheckCheque.Text = "Chèques";
            this.vToolTip.SetToolTip(this.vCheckCheque, "");
            this.vCheckCheque.UseVisualStyleBackColor = true;
            this.vCheckCheque.CheckedChanged += new System.EventHandler(this.vCheckCheque_CheckedChanged);
            // 
            // avMultiMag1
            // 
            this.avMultiMag1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avMultiMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMag1.Location = new System.Drawing.Point(7, 33);
            this.avMultiMag1.Name = "avMultiMag1";
            this.avMultiMag1.Size = new System.Drawing.Size(771, 71);
            this.avMultiMag1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.avMultiMag1, "");
            this.avMultiMag1.EvChangeSelection += new System.EventHandler(this.avMultiMag1_EvChangeSelection);
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(207, 6);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(62, 21);
            this.vLabel2.TabIndex = 6;
            this.vLabel2.Text = "Date de fin";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(4, 6);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(90, 21);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Date de début";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.browse1);
            this.vPanel1.Controls.Add(this.vRetractGroup21);
            this.vPanel1.Location = new System.Drawing.Point(12, 12);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(796, 295);
            this.vPanel1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // browse1
            // 
            this.browse1.AllowDrop = true;
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = null;
            this.browse1.ActiveLecture = false;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.Location = new System.Drawing.Point(0, 157);
            this.browse1.Modif = false;
            this.browse1.Name = "browse1";
            this.browse1.SaisieBox = true;
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(796, 138);
            this.browse1.TabIndex = 6;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            this.browse1.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse1_EvCheckBoxChange);
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
            // 
            // SaisieRemiseBanque
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(820, 348);
            this.Controls.Add(this.vPanel1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.MinimumSize = new System.Drawing.Size(800, 386);
            this.Name = "SaisieRemiseBanque";
            this.Text = "Remise en Banque";
            this.vToolTip.SetToolTip(this, "");
            this.ApresLectureXml += new System.EventHandler(this.SaisieRemiseBanque_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.SaisieRemiseBanque_AvantSauvegardXml);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.PerformLayout();
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		private void vAnnuler_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		#region Lecture

		/// <summary>
		/// Lecture des reglements
		/// </summary>
		private void ReadReglement()
		{
			// Builds the payment query. It returns one row per modreg, joined to the sale, its
			// settlement, any existing remisebanque row and the card member, with the column order
			// matching the indexes read in reader_DatasTraitment.
			StringBuilder BdSAvion = new StringBuilder();

			BdSAvion.Append( "SELECT e.date_vte, " );
			BdSAvion.Append( "COALESCE(rb.banque, ''), " );
			BdSAvion.Append( "COALESCE(rb.no_banque, '0'), " );
			// Names and member number prefer the values stored on the remisebanque row and fall
			// back to the card's member, then to '' or '0' when neither exists, so the reader can
			// call GetString on them without a null.
			BdSAvion.Append( "COALESCE(rb.nom, COALESCE(m2.nom, '')), " );
			BdSAvion.Append( "COALESCE(rb.prenom, COALESCE(m2.prenom, '')), " );
			BdSAvion.Append( "COALESCE(rb.no_membre, COALESCE(m2.no_membre, '0')), " );
			// The amount is mr.rg when the settlement has no currency of its own, otherwise the
			// amount in that currency; the symbol column below follows the same choice.
			BdSAvion.Append( "CASE WHEN r.no_monnaies IS null THEN mr.rg ELSE mr.valeurdevise END, " );
			BdSAvion.Append( "COALESCE(rb.note, l.libelle), " );
			BdSAvion.Append( "mr.no_modreg, " );
			BdSAvion.Append( "COALESCE(rb.no_remisebanque, '0'), " );
			BdSAvion.Append( "r.flag, " );
			BdSAvion.Append( "COALESCE(mor.symbole, mo.symbole), " );
			BdSAvion.Append( "m.code_magasin, m.nom, m.ville, s.nom, " );
			BdSAvion.Append( "COALESCE(notedit, true), " );
			BdSAvion.Append( "mr.date_dif " );
			BdSAvion.Append( "FROM modreg As mr " );
			BdSAvion.Append( "LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) " );
			BdSAvion.Append( "LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) " );
			BdSAvion.Append( "LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) " );
			BdSAvion.Append( "LEFT JOIN remisebanque AS rb ON(rb.no_modreg = mr.no_modreg) " );
			BdSAvion.Append( "LEFT JOIN banque AS b ON(b.no_banque = rb.no_banque) " );
			BdSAvion.Append( "LEFT JOIN membre AS m1 ON(m1.no_membre = rb.no_membre) " );
			BdSAvion.Append( "LEFT JOIN carte AS c ON(c.no_carte = l.no_carte AND c.quarantaine = 0) " );
			BdSAvion.Append( "LEFT JOIN membre AS m2 ON(m2.no_membre = c.no_membre AND m2.quarantaine = 0) " );
			BdSAvion.Append( "LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) " );
			BdSAvion.Append( "LEFT JOIN monnaies AS mo ON(mo.no_monnaies = m.no_monnaies) " );
			BdSAvion.Append( "LEFT JOIN monnaies AS mor ON(mor.no_monnaies = r.no_monnaies) " );
			BdSAvion.Append( "LEFT JOIN societe AS s ON(s.no_societe = m.no_societe) " );
			// A payment is in range by its sale date when it has no deferred date, otherwise by
			// its deferred date; Sauvegarde uses the same dates and store list again.
			BdSAvion.AppendFormat( "WHERE ((e.date_vte >= '{0}' AND e.date_vte <= '{1}' AND mr.date_dif IS null) OR (mr.date_dif >= '{0}' AND mr.date_dif <= '{1}')) AND e.no_magasin IN({2}) AND (", RepCommon.StringSQL.FormatSQLDate( (DateTime)avDatedebut.Date ), RepCommon.StringSQL.FormatSQLDate (  (DateTime)avDateFin.Date ), RepCommon.StringSQL.GenerationIN( avMultiMag1.GetListMags() ) );
			// The kind filter is built inside parentheses. Cheque only gives (cheque test), both
			// give (cheque test OR card test), and card only gives (card test). With neither box
			// checked the first condition still adds the cheque test, so the parentheses are never
			// empty.
			if ( vCheckCheque.Checked || vCheckCarte.Checked == false)
			{
				// r.flag & 133693440 = 2621440
				BdSAvion.AppendFormat( "r.flag & {0} = {1} ", 133693440, 2621440 );
			}
			if ( vCheckCheque.Checked && vCheckCarte.Checked )
			{
				BdSAvion.Append( "OR " );
			}
			if ( vCheckCarte.Checked )
			{
				// r.flag & 133693440 = 3145728
				BdSAvion.AppendFormat( "r.flag & {0} = {1} ", 133693440, 3145728 );
			}
			BdSAvion.Append( ")");
			// Leaves out payments whose remisebanque row is already attached to a deposit header.
			BdSAvion.Append( " AND rb.no_entremisebanque is null");
			// The query text travels in ContextDatas; Traitment_TraitmentProc runs it and
			// Traitment_TraitmentComplete loads the result into browse1.
			Traitment t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler( Traitment_TraitmentProc );
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Traitment_TraitmentComplete);
			t.BeginExecute( this, new object[] { BdSAvion.ToString() } );
		}

		/// <summary>
		/// On success, replaces browse1.Liste under the same lock taken in InstructionWrite and the
		/// Valider handler, then rebuilds the list. On error the current list stays as it is.
		/// </summary>
		private void Traitment_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if ( Error == null )
			{
				lock(browse1){browse1.Liste = (List<DonneeBanque>)((object[])Source.ContextReturnDatas)[0];}
				browse1.GeneListeNonThread();
			}
		}

		private void Traitment_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// Runs the query and hands the reader's result, an object array holding the
			// DonneeBanque list, back as this Traitment's ContextReturnData.
			SQLDirectReader reader = new SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions, (string)((object[])Source.ContextDatas)[0] );
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			((ProgressTraitment)reader).Execute( Source );
			((ProgressTraitment)Source).ContextReturnData = ((ProgressTraitment)reader).ContextReturnData;
		}

		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// Maps each row by column position and calls CancelCheck on every row, so cancellation
			// is checked while reading.
			List<DonneeBanque> donnees = new List<DonneeBanque>();
			while( SqlDataResult.DataReader.Read() )
			{
				((ProgressTraitment)Reader).CancelCheck();
				DonneeBanque donnee = new DonneeBanque();
				donnee.Date_Vte = SqlDataResult.DataReader.GetDateTime(0);
				donnee.NomBanque = SqlDataResult.DataReader.GetString(1);
				donnee.No_Banque = SqlDataResult.DataReader.GetString(2);
				donnee.Nom = SqlDataResult.DataReader.GetString(3);
				donnee.Prenom = SqlDataResult.DataReader.GetString(4);
				donnee.No_Membre = SqlDataResult.DataReader.GetString(5);
				donnee.Montant = SqlDataResult.DataReader.GetDecimal(6);
				// The note is lower-cased here, so InstructionWrite writes it back in lower case.
				donnee.Note = SqlDataResult.DataReader.GetString(7).ToLower();
				donnee.No_ModReg = SqlDataResult.DataReader.GetString(8);
				donnee.No_RemiseBanque = SqlDataResult.DataReader.GetString(9);
				// The flag, masked the same way as in the query, decides the type. A value equal
				// to the cheque value gives Cheque, or CD when bit 64 is also set, in which case
				// column 17 (date_dif) is read. Any other row, which the query only lets through
				// as a card, becomes Carte.
				if ( (SqlDataResult.DataReader.GetInt32(10) & 133693440 ) == 2621440 )
				{
					// Si Cheque différé
					if ( ( SqlDataResult.DataReader.GetInt32(10) & 64 ) == 64 )
					{
						donnee.Type = TypeDonneeBanque.CD;
						donnee.DateDif = SqlDataResult.DataReader.GetDateTime(17);
					}
					else
					{
						donnee.Type = TypeDonneeBanque.Cheque;
					}
				}
				else
				{
					donnee.Type = TypeDonneeBanque.Carte;
				}
				donnee.Symbole = SqlDataResult.DataReader.GetString(11);
				donnee.Code_magasin = SqlDataResult.DataReader.GetInt32(12);
				donnee.NomMagasin = SqlDataResult.DataReader.GetString(13);
				donnee.Ville = SqlDataResult.DataReader.GetString(14);
				donnee.NomSociete = SqlDataResult.DataReader.GetString(15);
				donnee.NotEdit = SqlDataResult.DataReader.GetBoolean(16);
				donnees.Add(donnee);
			}
			((ProgressTraitment)Reader).ContextReturnData = new object[] {donnees};
		}

		#endregion
        #region Event control

		/// <summary>
		/// Tells the form base whether unsaved edits exist; browse1.Modif is cleared after each
		/// successful save.
		/// </summary>
		protected override bool ContainHasBeenModified()
		{
			return browse1.Modif;
		}

        /// <summary>
        /// Apply button. CheckData returns true on error, so the save and reread run only on valid
        /// input, with warnings shown. Sauvegarde(false, ...) asks before writing pending edits.
        /// </summary>
        private void vButton1_Click_1(object sender, EventArgs e)
        {
            if (!CheckData(true))
            {
                this.Sauvegarde(false, new Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentCompleteAppliquation));
            }
        }

        private void vCheckCarte_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps at least one kind selected. Unchecking the last box rechecks the other, which
            // raises that box's handler and so a second _Autolecture.
            if (!vCheckCarte.Checked && !vCheckCheque.Checked)
            {
                vCheckCheque.Checked = true;
            }
            _Autolecture();
        }

        private void vCheckCheque_CheckedChanged(object sender, EventArgs e)
        {
            if (!vCheckCarte.Checked && !vCheckCheque.Checked)
            {
                vCheckCarte.Checked = true;
            }
            _Autolecture();
        }

        private void avDateFin_DataChanged(object sender, EventArgs e)
        {
            _Autolecture();
        }

        private void avDatedebut_DataChanged(object sender, EventArgs e)
        {
            _Autolecture();
        }

        private void avMultiMag1_EvChangeSelection(object sender, EventArgs e)
        {
            _Autolecture();
        }

        private void _Autolecture()
        {
            // Acts only when automatic search is on. Pending edits go through Sauvegarde, which
            // may prompt, and the reload handler rereads once it completes.
            if (vCheckAuto.Checked)
            {
                // On sauve les valeurs, puis on lis les données
                this.Sauvegarde(false, new Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentCompleteReLoad));
            }
        }
        #endregion

        #region Check des données

		/// <summary>
		/// Returns true when the input is invalid. The start date must not be after the end date,
		/// comparing dates only, and avMultiMag1 validates the store selection; with Message true
		/// both show their own warnings. When the input is valid, it also refreshes the currency
		/// symbol and the totals.
		/// </summary>
		private bool CheckData(bool Message)
		{
			bool erreur = false;

			if (avDatedebut.Date.Date > avDateFin.Date.Date)
			{
				erreur = true;
				if ( Message )
				{
					new VCtrlHotSpot(avDatedebut, 150994945);
				}
			}

			if (avMultiMag1.ControlSaisie(true, Message, ""))
			{
				erreur = true;
			}
			if (erreur == false)
			{
				// Only the first selected store's currency is used for the totals, even when
				// several stores are selected.
				string mag = avMultiMag1.GetListMags()[0];
				_Symbole = LienSGBDM.SGBDM.Magasins.GetByNo(mag).Monnaie.Symbole;
				_AfficheTotal();
			}
			return erreur;
		}
		#endregion

        #region Action des modifications

		private void SaisieRemiseBanque_ApresLectureXml(object sender, EventArgs e)
		{
			// Each option defaults to true when nothing is saved. Setting Checked raises the
			// CheckedChanged handlers; because vCheckAuto is restored last, those handlers start a
			// read only if it was already checked.
			vCheckCarte.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckCarte", true);
			vCheckCheque.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckCheque", true);
			vCheckAuto.Checked = (bool)Parametre.CurrentUser.ConfortParams.GetParam(NomDeSauveGarde, "vCheckAuto", true);
		}

		/// <summary>
		/// Stores the three options under the form's save name so ApresLectureXml can restore them.
		/// </summary>
		private void SaisieRemiseBanque_AvantSauvegardXml(object sender, EventArgs e)
		{
			Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckCarte", vCheckCarte.Checked);
			Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckCheque", vCheckCheque.Checked);
			Parametre.CurrentUser.ConfortParams.SetParam(NomDeSauveGarde, "vCheckAuto", vCheckAuto.Checked);
		}
		/// <summary>
		/// Sauvegarde des modifications
		/// </summary>
		/// <param name="Test">Indique d'il s'agit d'un enregistrement forcé</param>
		private void Sauvegarde(bool Test, Traitment.TraitmentCompleteEventHandler Proc)
		{
			// Builds a query of remisebanque ids for the current selection, with the same date,
			// store and kind filters as ReadReglement, limited to rows with notedit false that are
			// not yet in a deposit. Its result reaches the completion handler as
			// ContextReturnData.
			StringBuilder BdSAvion = new StringBuilder();

			BdSAvion.Append( "SELECT rb.no_remisebanque  " );
			BdSAvion.Append( "FROM modreg As mr " );
			BdSAvion.Append( "LEFT JOIN ligvte AS l ON(mr.no_ligvte = l.no_ligvte) " );
			BdSAvion.Append( "LEFT JOIN entvte AS e ON(e.no_entvte = l.no_entvte) " );
			BdSAvion.Append( "LEFT JOIN reglement AS r ON(r.no_reglement = mr.no_reglement) " );
			BdSAvion.Append( "LEFT JOIN remisebanque AS rb ON(rb.no_modreg = mr.no_modreg) " );
			BdSAvion.AppendFormat( "WHERE ((e.date_vte >= '{0}' AND e.date_vte <= '{1}' AND mr.date_dif IS null) OR (mr.date_dif >= '{0}' AND mr.date_dif <= '{1}')) AND e.no_magasin IN({2}) AND (", RepCommon.StringSQL.FormatSQLDate( (DateTime)avDatedebut.Date ), RepCommon.StringSQL.FormatSQLDate (  (DateTime)avDateFin.Date ), RepCommon.StringSQL.GenerationIN( avMultiMag1.GetListMags() ) );
			if ( vCheckCheque.Checked || vCheckCarte.Checked == false)
			{
				// r.flag & 133693440 = 2621440
				BdSAvion.AppendFormat( "r.flag & {0} = {1} ", 133693440, 2621440 );
			}
			if ( vCheckCheque.Checked && vCheckCarte.Checked )
			{
				BdSAvion.Append( "OR " );
			}
			if ( vCheckCarte.Checked )
			{
				// r.flag & 133693440 = 3145728
				BdSAvion.AppendFormat( "r.flag & {0} = {1} ", 133693440, 3145728 );
			}
			BdSAvion.Append( ")");
			BdSAvion.Append( " AND rb.notedit = false AND rb.no_entremisebanque is null");

			Traitment t;
			// On Sauve seulement les modifs
			if (browse1.Modif)
			{
				// Test true forces the write. Otherwise the user is asked, with No as the default,
				// and Yes turns it into a forced write.
				if (! Test &&
					MessageBox.Show(this, LoadPack.Translate("Les dernières modifications ne sont pas enregistrées, voulez-vous le faire maintenant?"), LoadPack.Translate("Demande sauvegarde"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					Test = true;
				}

				if (Test)
				{
					t = new Traitment();
					t.TraitmentProc += new Traitment.TraitmentEventHandler( enregistrement_TraitmentProc );
					t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Proc.Invoke );
					t.BeginExecute( this, new object[] { InstructionWrite(), BdSAvion.ToString() } );
					return;
				}
				// The user declined: an empty Instructions is sent, so nothing is written, only
				// the id query runs, and the completion handler still fires.
				t = new Traitment();
				t.TraitmentProc += new Traitment.TraitmentEventHandler( enregistrement_TraitmentProc );
				t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Proc.Invoke );
				t.BeginExecute( this, new object[] { new Instructions(), BdSAvion.ToString() } );
				return;
			}
			// No edits: the same path with an empty Instructions.
			t = new Traitment();
			t.TraitmentProc += new Traitment.TraitmentEventHandler( enregistrement_TraitmentProc );
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Proc.Invoke );
			t.BeginExecute( this, new object[] { new Instructions(), BdSAvion.ToString() } );
		}

		/// <summary>
		/// Reload after save. It clears the modified flag, then rereads when CheckData finds no
		/// error; otherwise it empties the list and repaints it. CheckData(false) shows no
		/// warnings.
		/// </summary>
		private void enregistrement_TraitmentCompleteReLoad(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				this.browse1.Modif = false;
				if (CheckData(false) == false)
					ReadReglement();
				else
				{
                    browse1.Items.Clear();
					browse1.Invalidate();
				}
			}
		}

		/// <summary>
		/// Apply after save. It clears the modified flag and rereads; vButton1_Click_1 has already
		/// checked the input.
		/// </summary>
		private void enregistrement_TraitmentCompleteAppliquation(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				this.browse1.Modif = false;
				ReadReglement();
			}
		}

		/// <summary>
		/// Validate after save. If any row is checked, it opens the ParamRemiseBanqueModif window
		/// owned by this form and gives it the ids returned by the save query; if none is checked,
		/// it closes the form. A row counts as checked by its first cell, and the loop stops at the
		/// first checked one since only presence matters.
		/// </summary>
		private void enregistrement_TraitmentCompleteValider(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error == null)
			{
				this.browse1.Modif = false;
				int compteur = 0;
				lock(browse1)
				{
					for (int nCpt=0; nCpt<this.browse1.Items.Count; nCpt++)
					{
						if (browse1.Items[nCpt].data[0].Check == CheckState.Checked)
						{
							compteur ++;
							break;
						}
					}
				}
				if (compteur > 0)
				{
					ParamRemiseBanqueModif record = new ParamRemiseBanqueModif();
					VForm win = record.CreateRecordWindow(FindForm());
					win.Owner = FindForm();
					win.ApresParentReactive += new EventHandler(Window_ApresParentReactive);
					// Source.ContextReturnData is the List<string> of ids built by
					// readno_DatasTraitment.
					record.SetBrowseContext( Source.ContextReturnData );
					record.LoadData("");
				}
				else
					this.Close();
			}
		}

		/// <summary>
		/// When that window ends with OK, this form is ended with Kill.
		/// </summary>
		private void Window_ApresParentReactive(object sender, EventArgs e)
		{
			if (((VForm)sender).DialogResult == DialogResult.OK)
				Kill();
		}

		/// <summary>
		/// Sends the instructions to the replicator when there are any and throws RepException if
		/// the answer is not OK, so the id query is not run. Otherwise it then runs the id query
		/// and returns its result.
		/// </summary>
		private void enregistrement_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			//Insertion des remisebanque non dans la base
			Instructions instructions = (Instructions)((object[])Source.ContextDatas)[0];
			if (instructions.Count > 0)
			{
				RepMessage repmess = LienSGBDM.SGBDM.SendToReplicateur(Source, instructions);
				if (repmess.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				{
					throw new RepException(repmess);
				}
			}

			SQLDirectReader reader = new SQLDirectReader( LienSGBDM.SGBDM.ListeConnexions, (string)((object[])Source.ContextDatas)[1] );
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readno_DatasTraitment);
			((ProgressTraitment)reader).Execute( Source );
			((ProgressTraitment)Source).ContextReturnData = ((ProgressTraitment)reader).ContextReturnData;
		}

		/// <summary>
		/// Collects column 0 of each row as a string, checking for cancellation on each row.
		/// </summary>
		private void readno_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			List<string> so = new List<string>();
			while( SqlDataResult.DataReader.Read() )
			{
				((ProgressTraitment)Reader).CancelCheck();
				so.Add(SqlDataResult.DataReader.GetString(0));
			}
			((ProgressTraitment)Reader).ContextReturnData = so;
		}


		/// <summary>
		/// Création des enregitrements non envoyé a la base de données 
		/// </summary>
		/// <returns></returns>
		private Instructions InstructionWrite()
		{
			// Turns each modified DonneeBanque into one instruction on remisebanque, holding the
			// browse1 lock while it reads Liste.
			Instructions instructions = new Instructions();
			lock(browse1)
			{
				foreach (DonneeBanque donnee in browse1.Liste)
				{
					if (donnee.Modif)
					{
						Instruction instruction = null;
						Fields fields = new Fields();

						fields.Add( new Field("date_vte", donnee.Date_Vte ) );
						// An empty or '0' bank or member id, the defaults the read query puts in
						// place of null, is written as the "%nil%" marker instead.
						if (donnee.No_Banque!="" && donnee.No_Banque!="0")
							fields.Add( new Field("no_banque", donnee.No_Banque ) );
						else
							fields.Add( new Field("no_banque", "%nil%" ) );
						if (donnee.No_Membre!="" && donnee.No_Membre!="0")
							fields.Add( new Field("no_membre", donnee.No_Membre ) );
						else
							fields.Add( new Field("no_membre", "%nil%" ) );
						fields.Add( new Field("nom", donnee.Nom ) );
						fields.Add( new Field("prenom", donnee.Prenom ) );
						fields.Add( new Field("banque", donnee.NomBanque ) );
						fields.Add( new Field("note", donnee.Note ) );
						fields.Add( new Field("notedit", donnee.NotEdit ) );
						// Each written row is detached from any deposit header.
						fields.Add( new Field("no_entremisebanque", "%nil%" ) );

						// With no existing remisebanque id ('' or '0' from the query), a new row
						// is inserted that also carries the modreg link and the amount. Otherwise
						// the row is updated by its id, leaving no_modreg and montant untouched.
						if (donnee.No_RemiseBanque == "" || donnee.No_RemiseBanque == "0")
						{
							fields.Add( new Field("no_modreg", donnee.No_ModReg ) );
							fields.Add( new Field("montant", donnee.Montant ) );
							instruction = new InstructionInsert("remisebanque", fields);
						}
						else
						{
							instruction = new InstructionUpdate("remisebanque", fields, donnee.No_RemiseBanque);
						}
						instructions.Add(instruction);
					}
				}
			}
			return instructions;
		}


		/// <summary>
		/// Validation des données
		/// </summary>
		private void vOk_Click(object sender, EventArgs e)
		{
			// Valider forces the write of pending edits without asking;
			// enregistrement_TraitmentCompleteValider then decides the next step.
			this.Sauvegarde(true, new Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentCompleteValider) );
		}

        #endregion
        #region Affichage total


		private void _AfficheTotal()
		{
			// Works on a clone of the current culture so that changing its currency symbol leaves
			// the shared culture untouched; {0:c} then formats each total with _Symbole.
			System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)LoadResources.LoadPack.CurrentCulture.Clone();
			culture.NumberFormat.CurrencySymbol = _Symbole;
			
			vCarte.Text = LoadResources.LoadPack.StringFormat(culture.NumberFormat, "Total cartes : {0:c}", _TotalCarte);
			vCheque.Text = LoadResources.LoadPack.StringFormat(culture.NumberFormat, "Total chèques : {0:c}", _TotalCheque);
		}

		private void browse1_EvCheckBoxChange(object sender, Listes.EventArgsCheckBox e)
		{
			// A single changed item is applied as a change to the running totals; a larger set
			// resets both totals and sums them from zero.
			if (e.Items.Count == 1)
			{
				_CalculTotal(e.Items, false);
			}
			else
			{
				// Pour éviter les boucles, on envoi le total des cases cochées
				_TotalCarte = 0;
				_TotalCheque = 0;
				_CalculTotal(e.Items, true);
			}
		}

		/// <summary>
		/// With Total false, checked items add their amount and unchecked ones subtract it:
		/// checking a 50 card row raises _TotalCarte by 50, and unchecking it lowers it by 50
		/// again. With Total true, the totals are reset beforehand and only checked items are
		/// added. Any type other than Carte, Cheque or CD, counts as cheque. The labels are
		/// refreshed at the end.
		/// </summary>
		private void _CalculTotal(System.Collections.IEnumerable Items, bool Total)
		{
			foreach(Listes.BListViewItem item in Items)
			{
				DonneeBanque row = (DonneeBanque)browse1.GetChampDeReference(item);
				if (item.data[0].Check == CheckState.Checked)
				{
					if (row.Type == TypeDonneeBanque.Carte)
					{
						_TotalCarte += row.Montant;
					}
					else
					{
						_TotalCheque += row.Montant;
					}
				}
				else
				{
					// Lors d'une modif on effectue le calcul du total présent ET du cas décochée
					// Lors d'un total ALL on effectue le calcul du total qui sera => 0
					// On met donc ELSE si pas total
					if (Total == false)
					{
						if (row.Type == TypeDonneeBanque.Carte)
						{
							_TotalCarte -= row.Montant;
						}
						else
						{
							_TotalCheque -= row.Montant;
						}
					}
				}
			}
			_AfficheTotal();
		}

		/// <summary>
		/// After the list is rebuilt, recomputes both totals from all items.
		/// </summary>
		private void browse1_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
		{
			_TotalCheque = 0;
			_TotalCarte = 0;
			_CalculTotal(browse1.Items, true);
		}
        #endregion
    }
}
