/*
 * Sets up a managing window that lists banks in four SQL-bound columns (name, postal code, city,
 * country), keyed on b.no_banque. Each row is edited in ParamBanqueModif, and the window is tied
 * to the Params_WriteBanque right.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// Bank list of the "Entités|Banque" menu entry (the accounts are in ParamCompteBanque); the
	/// country comes through a left join, so a bank without one still appears.
	/// </summary>
	public class ParamBanque : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bNom;
		private Browse.BrowseColumnHeader bCP;
		private Browse.BrowseColumnHeader bVille;
		private Browse.BrowseColumnHeader bPays;
		private System.ComponentModel.IContainer components;

		public ParamBanque()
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
			this.bNom = new Browse.BrowseColumnHeader();
			this.bCP = new Browse.BrowseColumnHeader();
			this.bVille = new Browse.BrowseColumnHeader();
			this.bPays = new Browse.BrowseColumnHeader();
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
			this.vLabelTxt.Text = "Gérez ici la liste de vos banques.";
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
			this.vPictureBox.ImageFromIconPack = "paramSociete";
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
						this.bCP,
						this.bVille,
						this.bPays});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(528, 157);
			this.browse.SqlAddTable = "banque AS b LEFT JOIN pays AS p ON (p.no_pays = b.no_pays)";
			this.browse.SqlChampDeReference = "b.no_banque";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamBanqueModif, BaseSetup";
			// 
			// bNom
			// 
			this.bNom.ChampSQL = "b.nom";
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
			this.bNom.Text = "Raison sociale";
			this.bNom.Width = 180;
			// 
			// bCP
			// 
			this.bCP.ChampSQL = "b.code_postal";
			this.bCP.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCP.ColForeColor = System.Drawing.Color.Black;
			this.bCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCP.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCP.IconPackImg = null;
			this.bCP.ListView = this.browse;
			this.bCP.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCP.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCP.Text = "Code postal";
			this.bCP.Width = 70;
			// 
			// bVille
			// 
			this.bVille.ChampSQL = "b.ville";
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
			this.bVille.Width = 120;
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
			this.bPays.Width = 90;
			// 
			// ParamBanque
			// 
			this.ClientSize = new System.Drawing.Size(548, 291);
			this.Intro = "Gérez ici la liste de vos banques.";
			this.MinimumSize = new System.Drawing.Size(556, 325);
			this.Name = "ParamBanque";
			this.Picture = "paramSociete";
			this.Rights = JaldaNex.CSTRights.Params_WriteBanque;
			this.Text = "Fenêtre des banques";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
