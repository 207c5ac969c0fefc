/*
 * Sets up a store list window: a browse over magasin joined to pays, monnaies and societe, keyed
 * on m.no_magasin, showing six columns and opening BaseSetup.ParamMagasinsModif as its record
 * form, under the Params_WriteMagasin right.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// Store list of the "Entités|Magasins" menu entry; each store shows its country, currency and
	/// company through left joins, so a store without them still appears. ParamMagasinsc and
	/// ParamMagasinsd reuse it on the magasinc/magasind views, whose columns bear the same names.
	/// </summary>
	public class ParamMagasins : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bCode;
		private Browse.BrowseColumnHeader bNom;
		private Browse.BrowseColumnHeader bVille;
		private Browse.BrowseColumnHeader bPays;
		private Browse.BrowseColumnHeader bMonnaie;
		private Browse.BrowseColumnHeader bSociete;
		private System.ComponentModel.IContainer components;

		public ParamMagasins()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each ChampSQL uses the join aliases m, p, s and o, so renaming an alias in SqlAddTable
		/// means editing those columns too.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bCode = new Browse.BrowseColumnHeader();
			this.bNom = new Browse.BrowseColumnHeader();
			this.bVille = new Browse.BrowseColumnHeader();
			this.bPays = new Browse.BrowseColumnHeader();
			this.bMonnaie = new Browse.BrowseColumnHeader();
			this.bSociete = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(596, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 245);
			this.vSeparator2.Size = new System.Drawing.Size(652, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(596, 40);
			this.vLabelTxt.Text = "Gérez ici la liste de vos magasins.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(580, 261);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(483, 261);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vButtonModify.Location = new System.Drawing.Point(88, 261);
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Location = new System.Drawing.Point(168, 261);
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vPictureBox.ImageFromIconPack = "paramMagasin";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(656, 183);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(648, 157);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
						this.bCode,
						this.bNom,
						this.bVille,
						this.bPays,
						this.bMonnaie,
						this.bSociete});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(648, 157);
			this.browse.SqlAddTable = "magasin AS m LEFT JOIN pays AS p ON (p.no_pays = m.no_pays) LEFT JOIN monnaies AS s ON (s.no_monnaies = m.no_monnaies) LEFT JOIN societe AS o ON (o.no_societe = m.no_societe)";
			this.browse.SqlChampDeReference = "m.no_magasin";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamMagasinsModif, BaseSetup";
			// 
			// bCode
			// 
			this.bCode.ChampSQL = "m.code_magasin";
			this.bCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ColForeColor = System.Drawing.Color.Black;
			this.bCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCode.FormatChamp = Listes.ColumnCasing.Entier;
			this.bCode.IconPackImg = null;
			this.bCode.ImageIndex = 0;
			this.bCode.ListView = this.browse;
			this.bCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCode.Text = "Code";
			this.bCode.Width = 50;
			// 
			// bNom
			// 
			this.bNom.ChampSQL = "m.nom";
			this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ColForeColor = System.Drawing.Color.Black;
			this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNom.FormatChamp = Listes.ColumnCasing.Style;
			this.bNom.IconPackImg = null;
			this.bNom.ListView = this.browse;
			this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.Text = "Enseigne";
			this.bNom.Width = 150;
			// 
			// bVille
			// 
			this.bVille.ChampSQL = "m.ville";
			this.bVille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bVille.ColForeColor = System.Drawing.Color.Black;
			this.bVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bVille.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bVille.FormatChamp = Listes.ColumnCasing.Style;
			this.bVille.IconPackImg = null;
			this.bVille.ListView = this.browse;
			this.bVille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bVille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bVille.Text = "Ville";
			this.bVille.Width = 110;
			// 
			// bPays
			// 
			this.bPays.ChampSQL = "p.pays";
			this.bPays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.ColForeColor = System.Drawing.Color.Black;
			this.bPays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPays.FormatChamp = Listes.ColumnCasing.Style;
			this.bPays.IconPackImg = null;
			this.bPays.ListView = this.browse;
			this.bPays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.Text = "Pays";
			this.bPays.Width = 80;
			// 
			// bMonnaie
			// 
			this.bMonnaie.ChampSQL = "s.nom";
			this.bMonnaie.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMonnaie.ColForeColor = System.Drawing.Color.Black;
			this.bMonnaie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMonnaie.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMonnaie.FormatChamp = Listes.ColumnCasing.Style;
			this.bMonnaie.IconPackImg = null;
			this.bMonnaie.ListView = this.browse;
			this.bMonnaie.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMonnaie.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMonnaie.Text = "Monnaie";
			this.bMonnaie.Width = 80;
			// 
			// bSociete
			// 
			this.bSociete.ChampSQL = "o.nom";
			this.bSociete.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSociete.ColForeColor = System.Drawing.Color.Black;
			this.bSociete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSociete.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bSociete.FormatChamp = Listes.ColumnCasing.Style;
			this.bSociete.IconPackImg = null;
			this.bSociete.ListView = this.browse;
			this.bSociete.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bSociete.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bSociete.Text = "Société";
			this.bSociete.Width = 120;
			// 
			// ParamMagasins
			// 
			this.ClientSize = new System.Drawing.Size(668, 291);
			this.Intro = "Gérez ici la liste de vos magasins.";
			this.MinimumSize = new System.Drawing.Size(676, 325);
			this.Name = "ParamMagasins";
			this.Picture = "paramMagasin";
			this.Rights = JaldaNex.CSTRights.Params_WriteMagasin;
			this.Text = "Fenêtre des magasins";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
