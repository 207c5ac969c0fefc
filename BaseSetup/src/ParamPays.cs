/*
 * Sets up a country list window straight over the pays table, keyed on no_pays, with country,
 * province and codeiso columns, the last one headed "Langue".
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// Country list of the "Zones|Pays" menu entry; its record form is
	/// BaseSetup.Entitées.Geographie.ParamPaysModif.
	/// </summary>
	public class ParamPays : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bPays;
		private Browse.BrowseColumnHeader bProvince;
		private Browse.BrowseColumnHeader bCodeIso;
		private System.ComponentModel.IContainer components;

		public ParamPays()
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
		/// Column names are unqualified because only one table is queried.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bPays = new Browse.BrowseColumnHeader();
			this.bProvince = new Browse.BrowseColumnHeader();
			this.bCodeIso = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(366, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 245);
			this.vSeparator2.Size = new System.Drawing.Size(422, 16);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(366, 40);
			this.vLabelTxt.Text = "Gérez ici les pays.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(350, 261);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(253, 261);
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
			this.vPictureBox.ImageFromIconPack = "paramPays";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(426, 183);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(418, 157);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
						this.bPays,
						this.bProvince,
						this.bCodeIso});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(418, 157);
			this.browse.SqlAddTable = "pays";
			this.browse.SqlChampDeReference = "no_pays";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.Entitées.Geographie.ParamPaysModif, BaseSetup";
			// 
			// bPays
			// 
			this.bPays.ChampSQL = "pays";
			this.bPays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.ColForeColor = System.Drawing.Color.Black;
			this.bPays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bPays.FormatChamp = Listes.ColumnCasing.Style;
			this.bPays.IconPackImg = null;
			this.bPays.ImageIndex = 0;
			this.bPays.ListView = this.browse;
			this.bPays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bPays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bPays.Text = "Pays";
			this.bPays.Width = 150;
			// 
			// bProvince
			// 
			this.bProvince.ChampSQL = "province";
			this.bProvince.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bProvince.ColForeColor = System.Drawing.Color.Black;
			this.bProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bProvince.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bProvince.FormatChamp = Listes.ColumnCasing.Style;
			this.bProvince.IconPackImg = null;
			this.bProvince.ListView = this.browse;
			this.bProvince.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bProvince.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bProvince.Text = "Province";
			this.bProvince.Width = 120;
			// 
			// bCodeIso
			// 
			this.bCodeIso.ChampSQL = "codeiso";
			this.bCodeIso.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeIso.ColForeColor = System.Drawing.Color.Black;
			this.bCodeIso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeIso.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bCodeIso.IconPackImg = null;
			this.bCodeIso.ListView = this.browse;
			this.bCodeIso.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bCodeIso.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bCodeIso.Text = "Langue";
			this.bCodeIso.Width = 60;
			// 
			// ParamPays
			// 
			this.ClientSize = new System.Drawing.Size(438, 291);
			this.Intro = "Gérez ici les pays.";
			this.MinimumSize = new System.Drawing.Size(446, 325);
			this.Name = "ParamPays";
			this.Picture = "paramPays";
			this.Rights = JaldaNex.CSTRights.Params_WritePays;
			this.Text = "Fenêtre des pays";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
