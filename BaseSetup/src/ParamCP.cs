/*
 * Management window that lists postal codes with city, lieudit and country. Rows are edited
 * through ParamCPModif, and access requires the Params_WriteCP right.
 */
using Browse;
using LoadResources;
using Templates;
using JaldaNex;

namespace BaseSetup
{
	public class ParamCP : ManagingWindow
	{
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private Browse.BrowseColumnHeader browseColumnHeader3;
		/// <summary>
		/// The country column comes from the joined pays table, so postal codes without a country
		/// still appear with an empty country.
		/// </summary>
		private BrowseColumnHeader browseColumnHeaderPays;

		public ParamCP()
		{
			InitializeComponent();
		}
		
		void InitializeComponent()
		{
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.browseColumnHeaderPays = new Browse.BrowseColumnHeader();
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
			this.vLabelTxt.Text = "Gérer ici les codes postaux existants.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(355, 261);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(258, 261);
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
			this.vPictureBox.ImageFromIconPack = "paramCodePostal";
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
			this.browse.BSelect = this.vButtonSelect;
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
						this.browseColumnHeader1,
						this.browseColumnHeader2,
						this.browseColumnHeader3,
						this.browseColumnHeaderPays});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(418, 157);
			this.browse.SqlAddTable = "code_postal AS p LEFT JOIN pays pa ON (p.no_pays = pa.no_pays)";
			this.browse.SqlChampDeReference = "p.no_code_postal";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TailleSupHeader = 20;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamCPModif, BaseSetup";
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "p.code_poste";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.ImageIndex = 0;
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Text = "Code Postal";
			this.browseColumnHeader1.Width = 95;
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "p.ville";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Text = "Ville";
			this.browseColumnHeader2.Width = 140;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "p.lieudit";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.Text = "Lieudit";
			this.browseColumnHeader3.Width = 70;
			// 
			// browseColumnHeaderPays
			// 
			this.browseColumnHeaderPays.ChampSQL = "pa.pays";
			this.browseColumnHeaderPays.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderPays.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeaderPays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderPays.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeaderPays.IconPackImg = null;
			this.browseColumnHeaderPays.ListView = this.browse;
			this.browseColumnHeaderPays.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeaderPays.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeaderPays.Text = "Pays";
			this.browseColumnHeaderPays.Width = 80;			
			// 
			// ParamCP
			// 
			this.ClientSize = new System.Drawing.Size(438, 291);
			this.Intro = "Gérer ici les codes postaux existants.";
			this.MinimumSize = new System.Drawing.Size(446, 325);
			this.Name = "ParamCP";
			this.Picture = "paramCodePostal";
			this.Rights = JaldaNex.CSTRights.Params_WriteCP;
			this.Text = "Fenêtre des codes postaux";
			this.vToolTip.SetToolTip(this, "");
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
