/*
 * Sets up a seller list window whose six columns read fields of vendeur joined to magasin. Rows
 * are keyed on v.no_vendeur, and the ParamVendeursModif type is set as the entry form.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// Seller list of the "Entités|Vendeurs" menu entry; the store a seller is linked to comes through
	/// a left join, so a seller linked to no store still appears.
	/// </summary>
	public class ParamVendeurs : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bCode;
		private Browse.BrowseColumnHeader bNom;
		private Browse.BrowseColumnHeader bPrenom;
		private Browse.BrowseColumnHeader bVille;
		private Browse.BrowseColumnHeader bTel;
		/// <summary>
		/// Reads m.nom from the joined store table, so a seller linked to no store gets no value in
		/// this column.
		/// </summary>
		private Browse.BrowseColumnHeader bMagasin;
		private System.ComponentModel.IContainer components;

		public ParamVendeurs()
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bCode = new Browse.BrowseColumnHeader();
			this.bNom = new Browse.BrowseColumnHeader();
			this.bPrenom = new Browse.BrowseColumnHeader();
			this.bVille = new Browse.BrowseColumnHeader();
			this.bTel = new Browse.BrowseColumnHeader();
			this.bMagasin = new Browse.BrowseColumnHeader();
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
			this.vLabelTxt.Text = "Gérez ici la liste de vos vendeurs.";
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
			this.vPictureBox.ImageFromIconPack = "paramVendeur";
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
						this.bPrenom,
						this.bVille,
						this.bTel,
						this.bMagasin});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(648, 157);
			this.browse.SqlAddTable = "vendeur AS v LEFT JOIN magasin AS m ON (m.no_magasin = v.no_magasin)";
			this.browse.SqlChampDeReference = "v.no_vendeur";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamVendeursModif, BaseSetup";
			// 
			// bCode
			// 
			this.bCode.ChampSQL = "v.code_vendeur";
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
			this.bNom.ChampSQL = "v.nom";
			this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ColForeColor = System.Drawing.Color.Black;
			this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNom.FormatChamp = Listes.ColumnCasing.Style;
			this.bNom.IconPackImg = null;
			this.bNom.ListView = this.browse;
			this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.Text = "Nom";
			this.bNom.Width = 120;
			// 
			// bPrenom
			// 
			this.bPrenom.ChampSQL = "v.prenom";
			this.bPrenom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ColForeColor = System.Drawing.Color.Black;
			this.bPrenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPrenom.FormatChamp = Listes.ColumnCasing.StylePrenom;
			this.bPrenom.IconPackImg = null;
			this.bPrenom.ListView = this.browse;
			this.bPrenom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPrenom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPrenom.Text = "Prénom";
			this.bPrenom.Width = 100;
			// 
			// bVille
			// 
			this.bVille.ChampSQL = "v.ville";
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
			this.bVille.Width = 100;
			// 
			// bTel
			// 
			this.bTel.ChampSQL = "v.tel1";
			this.bTel.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTel.ColForeColor = System.Drawing.Color.Black;
			this.bTel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bTel.IconPackImg = null;
			this.bTel.ListView = this.browse;
			this.bTel.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bTel.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bTel.Text = "Téléphone";
			this.bTel.Width = 90;
			// 
			// bMagasin
			// 
			this.bMagasin.ChampSQL = "m.nom";
			this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ColForeColor = System.Drawing.Color.Black;
			this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bMagasin.FormatChamp = Listes.ColumnCasing.Style;
			this.bMagasin.IconPackImg = null;
			this.bMagasin.ListView = this.browse;
			this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bMagasin.Text = "Magasin";
			this.bMagasin.Width = 110;
			// 
			// ParamVendeurs
			// 
			this.ClientSize = new System.Drawing.Size(668, 291);
			this.Intro = "Gérez ici la liste de vos vendeurs.";
			this.MinimumSize = new System.Drawing.Size(676, 325);
			this.Name = "ParamVendeurs";
			this.Picture = "paramVendeur";
			this.Rights = JaldaNex.CSTRights.Params_WriteVendeur;
			this.Text = "Fenêtre des vendeurs";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
