/*
 * Sets up a supplier list window: a browse grid over the fournisseur table, left-joined to pays
 * and marque, with one column per supplier field and editing handed to the form type named in
 * TypeFormSaisie. The constructor builds the columns first, then formats the phone and fax columns
 * and links the three e-mail columns. Filtre can later limit rows to suppliers tied to one brand.
 */
using Browse;
using Listes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelleLio.Lieur;

namespace BaseSetup
{
	public class ParamFournisseurs : Templates.ManagingWindow
	{
		private BrowseColumnHeader browseColumnHeader1;

		private BrowseColumnHeader browseColumnHeader2;

		private BrowseColumnHeader browseColumnHeader3;

		private BrowseColumnHeader browseColumnHeader4;

		private BrowseColumnHeader browseColumnHeader5;

		private BrowseColumnHeader browseColumnHeader6;

		private BrowseColumnHeader browseColumnHeader7;

		private BrowseColumnHeader browseColumnHeader8;

		private BrowseColumnHeader browseColumnHeader9;

		private BrowseColumnHeader browseColumnHeader10;

		private BrowseColumnHeader browseColumnHeaderMailSc;

		private BrowseColumnHeader browseColumnHeaderMailSl;

		private BrowseColumnHeader browseColumnHeaderMailSu;

		private BrowseColumnHeader browseColumnHeader14;

		private BrowseColumnHeader browseColumnHeader15;

		private BrowseColumnHeader browseColumnHeader16;

		public ParamFournisseurs()
		{
			this.InitializeComponent();
			// The "f" argument matches the fournisseur alias used in SqlAddTable and ChampSQL, so
			// it should be kept in step if that alias changes.
			AutoFormat.ForceFormat(this.browseColumnHeader8, FormatHeaderType.Telephone1, new string[]
			{
				"f"
			});
			AutoFormat.ForceFormat(this.browseColumnHeader9, FormatHeaderType.Telephone2, new string[]
			{
				"f"
			});
			AutoFormat.ForceFormat(this.browseColumnHeader10, FormatHeaderType.Fax, new string[]
			{
				"f"
			});
			// Each LieurMail is bound by column index, so these lines must run after
			// InitializeComponent has added the columns to browse.
			new LieurMail(this.browse, this.browseColumnHeaderMailSc.Index);
			new LieurMail(this.browse, this.browseColumnHeaderMailSl.Index);
			new LieurMail(this.browse, this.browseColumnHeaderMailSu.Index);
		}

		/// <summary>
		/// The order of AddRange fixes each column's Index, which the constructor's LieurMail calls
		/// depend on. Every ChampSQL must use an alias declared in SqlAddTable: f, p or m.
		/// </summary>
		private void InitializeComponent()
		{
			this.browseColumnHeader1 = new BrowseColumnHeader();
			this.browseColumnHeader2 = new BrowseColumnHeader();
			this.browseColumnHeader3 = new BrowseColumnHeader();
			this.browseColumnHeader4 = new BrowseColumnHeader();
			this.browseColumnHeader5 = new BrowseColumnHeader();
			this.browseColumnHeader6 = new BrowseColumnHeader();
			this.browseColumnHeader7 = new BrowseColumnHeader();
			this.browseColumnHeader8 = new BrowseColumnHeader();
			this.browseColumnHeader9 = new BrowseColumnHeader();
			this.browseColumnHeader10 = new BrowseColumnHeader();
			this.browseColumnHeaderMailSc = new BrowseColumnHeader();
			this.browseColumnHeaderMailSl = new BrowseColumnHeader();
			this.browseColumnHeaderMailSu = new BrowseColumnHeader();
			this.browseColumnHeader14 = new BrowseColumnHeader();
			this.browseColumnHeader15 = new BrowseColumnHeader();
			this.browseColumnHeader16 = new BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)this.vPictureBox).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			base.SuspendLayout();
			this.vSeparator1.Size = new System.Drawing.Size(596, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			this.vSeparator2.Size = new System.Drawing.Size(652, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			this.vLabelTxt.Size = new System.Drawing.Size(588, 40);
			this.vLabelTxt.Text = "Gérez ici la liste de vos fournisseurs. Si ces derniers sont susceptibles de vous livrer plusieurs marques distinctes, reportez-vous à la fenêtre de paramétrage correspondante.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			this.vButtonClose.Location = new System.Drawing.Point(580, 256);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			this.vButtonSelect.Location = new System.Drawing.Point(476, 256);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
			this.vPictureBox.ImageFromIconPack = "paramFournisseur";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			this.vTabControl.Size = new System.Drawing.Size(652, 184);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			this.vTabPageMain.Size = new System.Drawing.Size(644, 158);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			this.browse.Columns.AddRange(new BColumnHeader[]
			{
				this.browseColumnHeader1,
				this.browseColumnHeader2,
				this.browseColumnHeader3,
				this.browseColumnHeader4,
				this.browseColumnHeader5,
				this.browseColumnHeader6,
				this.browseColumnHeader7,
				this.browseColumnHeader8,
				this.browseColumnHeader9,
				this.browseColumnHeader10,
				this.browseColumnHeaderMailSc,
				this.browseColumnHeaderMailSl,
				this.browseColumnHeaderMailSu,
				this.browseColumnHeader14,
				this.browseColumnHeader15,
				this.browseColumnHeader16
			});
            this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(644, 158);
			this.browse.SqlAddTable = "fournisseur AS f LEFT JOIN pays AS p ON (p.no_pays = f.no_pays) LEFT JOIN marque AS m ON (m.no_marque = f.no_marque)";
			this.browse.SqlChampDeReference = "f.no_fournisseur";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamFournisseursModif, BaseSetup";
			this.browseColumnHeader1.ChampSQL = "f.nom";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader1.Text = "Raison sociale";
			this.browseColumnHeader1.Width = 180;
			this.browseColumnHeader2.ChampSQL = "f.adresse1";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader2.Text = "Adresse";
			this.browseColumnHeader2.Width = 120;
			this.browseColumnHeader3.ChampSQL = "f.adresse2";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader3.Text = "Adresse (2)";
			this.browseColumnHeader3.Width = 100;
			this.browseColumnHeader4.ChampSQL = "f.adresse3";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader4.Text = "Adresse (3)";
			this.browseColumnHeader4.Width = 60;
			this.browseColumnHeader5.ChampSQL = "f.code_postal";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.ListView = this.browse;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader5.Text = "Code Postal";
			this.browseColumnHeader5.Width = 60;
			this.browseColumnHeader6.ChampSQL = "f.ville";
			this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeader6.IconPackImg = null;
			this.browseColumnHeader6.ListView = this.browse;
			this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader6.Text = "Ville";
			this.browseColumnHeader6.Width = 100;
			this.browseColumnHeader7.ChampSQL = "p.pays";
			this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader7.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader7.IconPackImg = null;
			this.browseColumnHeader7.ListView = this.browse;
			this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader7.Text = "Pays";
			this.browseColumnHeader7.Width = 60;
			this.browseColumnHeader8.ChampSQL = "f.Tel1";
			this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader8.IconPackImg = null;
			this.browseColumnHeader8.ListView = this.browse;
			this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader8.Text = "Téléphone Bureau";
			this.browseColumnHeader8.Width = 70;
			this.browseColumnHeader9.ChampSQL = "f.Tel2";
			this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader9.IconPackImg = null;
			this.browseColumnHeader9.ListView = this.browse;
			this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader9.Text = "Cellulaire";
			this.browseColumnHeader9.Width = 70;
			this.browseColumnHeader10.ChampSQL = "f.fax";
			this.browseColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader10.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader10.IconPackImg = null;
			this.browseColumnHeader10.ListView = this.browse;
			this.browseColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader10.Text = "Fax";
			this.browseColumnHeader10.Width = 70;
			this.browseColumnHeaderMailSc.ChampSQL = "f.mail_sc";
			this.browseColumnHeaderMailSc.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeaderMailSc.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderMailSc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderMailSc.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeaderMailSc.IconPackImg = null;
			this.browseColumnHeaderMailSc.ListView = this.browse;
			this.browseColumnHeaderMailSc.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMailSc.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSc.Text = "EMail du service commercial";
			this.browseColumnHeaderMailSc.Width = 100;
			this.browseColumnHeaderMailSl.ChampSQL = "f.mail_sl";
			this.browseColumnHeaderMailSl.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeaderMailSl.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderMailSl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSl.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderMailSl.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeaderMailSl.IconPackImg = null;
			this.browseColumnHeaderMailSl.ListView = this.browse;
			this.browseColumnHeaderMailSl.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMailSl.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSl.Text = "EMail du service livraison";
			this.browseColumnHeaderMailSl.Width = 100;
			this.browseColumnHeaderMailSu.ChampSQL = "f.mail_su";
			this.browseColumnHeaderMailSu.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeaderMailSu.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderMailSu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderMailSu.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeaderMailSu.IconPackImg = null;
			this.browseColumnHeaderMailSu.ListView = this.browse;
			this.browseColumnHeaderMailSu.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderMailSu.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeaderMailSu.Text = "EMail du support";
			this.browseColumnHeaderMailSu.Width = 100;
			this.browseColumnHeader14.ChampSQL = "f.code_compta";
			this.browseColumnHeader14.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader14.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader14.IconPackImg = null;
			this.browseColumnHeader14.ListView = this.browse;
			this.browseColumnHeader14.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader14.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader14.Text = "Code de comptabilité";
			this.browseColumnHeader14.Width = 60;
			this.browseColumnHeader15.ChampSQL = "f.mult";
			this.browseColumnHeader15.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.browseColumnHeader15.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader15.FormatChamp = Listes.ColumnCasing.Entier;
			this.browseColumnHeader15.IconPackImg = null;
			this.browseColumnHeader15.ListView = this.browse;
			this.browseColumnHeader15.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader15.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader15.Text = "Multiplicateur usuel";
			this.browseColumnHeader15.Width = 49;
			this.browseColumnHeader16.ChampSQL = "m.nom";
			this.browseColumnHeader16.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader16.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader16.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader16.FormatChamp = Listes.ColumnCasing.Normal;
			this.browseColumnHeader16.IconPackImg = null;
			this.browseColumnHeader16.ListView = this.browse;
			this.browseColumnHeader16.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader16.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.browseColumnHeader16.Text = "Marque par défaut";
			this.browseColumnHeader16.Width = 75;
			base.ClientSize = new System.Drawing.Size(668, 291);
			base.Intro = "Gérez ici la liste de vos fournisseurs. Si ces derniers sont susceptibles de vous livrer plusieurs marques distinctes, reportez-vous à la fenêtre de paramétrage correspondante.";
			this.MinimumSize = new System.Drawing.Size(676, 325);
			base.Name = "ParamFournisseurs";
			base.Picture = "paramFournisseur";
			base.Rights = JaldaNex.CSTRights.Params_WriteFournisseur;
			this.Text = "Fenêtre des fournisseurs";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)this.vPictureBox).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Narrows the list to suppliers linked to one brand through lienfourmarque. A null filter
		/// leaves any earlier SqlAddWhere in place rather than clearing it.
		/// </summary>
		public override void Filtre(Object Filtre)
		{
			if (Filtre != null)
			{
				// Single quotes are doubled before the brand number is inserted into the SQL
				// literal, so a value like "a'b" becomes 'a''b'. The cast throws if a non-string
				// filter is passed.
				this.browse.SqlAddWhere = string.Format("f.no_fournisseur IN(SELECT no_fournisseur FROM lienfourmarque WHERE no_marque = '{0}')", ((string)Filtre).Replace("'", "''"));
			}
		}
	}
}
