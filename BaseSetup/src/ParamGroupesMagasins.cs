/*
 * Lists the rows of groupe_magasins by their libelle, keyed by no_groupe_magasins. Creating or
 * opening a row uses the form type named in TypeFormSaisie. Access is tied to the
 * Admin_ConfigGroupesMag right.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
	/// <summary>
	/// List of the store groups of the "Entités|Groupes de magasins" menu entry; a group is a label
	/// and the stores linked to it in magasin_groupe (ParamGroupesMagasinsModif).
	/// </summary>
	public class ParamGroupesMagasins : Templates.ManagingWindow
	{
		private Browse.BrowseColumnHeader bLibelle;
		private System.ComponentModel.IContainer components;

		public ParamGroupesMagasins()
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
			this.bLibelle = new Browse.BrowseColumnHeader();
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
			this.vLabelTxt.Text = "Gérez ici les groupes de magasins.";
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
			this.vPictureBox.ImageFromIconPack = "paramMagasin";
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
						this.bLibelle});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(418, 157);
			this.browse.SqlAddTable = "groupe_magasins AS gm";
			this.browse.SqlChampDeReference = "gm.no_groupe_magasins";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamGroupesMagasinsModif, BaseSetup";
			// 
			// bLibelle
			// 
			this.bLibelle.ChampSQL = "gm.libelle";
			this.bLibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibelle.ColForeColor = System.Drawing.Color.Black;
			this.bLibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibelle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLibelle.FormatChamp = Listes.ColumnCasing.Style;
			this.bLibelle.IconPackImg = null;
			this.bLibelle.ImageIndex = 0;
			this.bLibelle.ListView = this.browse;
			this.bLibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bLibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLibelle.Text = "Libellé";
			this.bLibelle.Width = 200;
			// 
			// ParamGroupesMagasins
			// 
			this.ClientSize = new System.Drawing.Size(438, 291);
			this.Intro = "Gérez ici les groupes de magasins.";
			this.MinimumSize = new System.Drawing.Size(446, 325);
			this.Name = "ParamGroupesMagasins";
			this.Picture = "paramMagasin";
			this.Rights = JaldaNex.CSTRights.Admin_ConfigGroupesMag;
			this.Text = "Fenêtre des groupes de magasins";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
