/*
 * Sets up a brand list window over marque left-joined to fournisseur, keyed on m.no_marque, with
 * four columns and ParamMarquesModif as its record form. Filtre can add a WHERE clause that keeps
 * only the brands linked to one supplier.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// Brand list of the "Classifications|Marques" menu entry, also opened by the brand pickers of 042
	/// ("BaseSetup.ParamMarques, BaseSetup"); the default supplier comes through a left join.
	/// </summary>
	public class ParamMarques : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bNom;
		private Browse.BrowseColumnHeader bFournisseur;
		private Browse.BrowseColumnHeader bVille;
		private Browse.BrowseColumnHeader bTel;
		private System.ComponentModel.IContainer components;

		public ParamMarques()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Narrows the list to the brands linked to one supplier through lienfourmarque (042's
		/// brand pickers pass the supplier number), as ParamFournisseurs does for the suppliers of
		/// a brand. A null filter leaves any earlier SqlAddWhere in place.
		/// </summary>
		public override void Filtre(object Filtre)
		{
			// The filter must be a string; each single quote is doubled so the value stays inside
			// the quoted literal, e.g. 12'3 becomes '12''3'.
			if (Filtre != null)
			{
				this.browse.SqlAddWhere = string.Format("m.no_marque IN(SELECT no_marque FROM lienfourmarque WHERE no_fournisseur = '{0}')", ((string)Filtre).Replace("'", "''"));
			}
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
			this.bNom = new Browse.BrowseColumnHeader();
			this.bFournisseur = new Browse.BrowseColumnHeader();
			this.bVille = new Browse.BrowseColumnHeader();
			this.bTel = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(476, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 245);
			this.vSeparator2.Size = new System.Drawing.Size(532, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(476, 40);
			this.vLabelTxt.Text = "Gérez ici la liste de vos marques. Les fournisseurs qui les livrent se gèrent depuis la fiche de chaque marque.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(460, 261);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(363, 261);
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
			this.vPictureBox.ImageFromIconPack = "paramMarque";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(536, 183);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(528, 157);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
						this.bNom,
						this.bFournisseur,
						this.bVille,
						this.bTel});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(528, 157);
			this.browse.SqlAddTable = "marque AS m LEFT JOIN fournisseur AS f ON (f.no_fournisseur = m.no_fournisseur)";
			this.browse.SqlChampDeReference = "m.no_marque";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamMarquesModif, BaseSetup";
			// 
			// bNom
			// 
			this.bNom.ChampSQL = "m.nom";
			this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ColForeColor = System.Drawing.Color.Black;
			this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bNom.FormatChamp = Listes.ColumnCasing.Style;
			this.bNom.IconPackImg = null;
			this.bNom.ImageIndex = 0;
			this.bNom.ListView = this.browse;
			this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bNom.Text = "Marque";
			this.bNom.Width = 150;
			// 
			// bFournisseur
			// 
			this.bFournisseur.ChampSQL = "f.nom";
			this.bFournisseur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFournisseur.ColForeColor = System.Drawing.Color.Black;
			this.bFournisseur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFournisseur.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bFournisseur.FormatChamp = Listes.ColumnCasing.Style;
			this.bFournisseur.IconPackImg = null;
			this.bFournisseur.ListView = this.browse;
			this.bFournisseur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bFournisseur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bFournisseur.Text = "Fournisseur par défaut";
			this.bFournisseur.Width = 130;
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
			// bTel
			// 
			this.bTel.ChampSQL = "m.tel1";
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
			// ParamMarques
			// 
			this.ClientSize = new System.Drawing.Size(548, 291);
			this.Intro = "Gérez ici la liste de vos marques. Les fournisseurs qui les livrent se gèrent depuis la fiche de chaque marque.";
			this.MinimumSize = new System.Drawing.Size(556, 325);
			this.Name = "ParamMarques";
			this.Picture = "paramMarque";
			this.Rights = JaldaNex.CSTRights.Params_WriteMarque;
			this.Text = "Fenêtre des marques";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
