/*
 * Lists the login profiles from the profil table, joined to their store and company, with columns
 * for user name, profile type, store, the group flag and the active flag. The constructor attaches
 * three formatting callbacks that turn raw numeric columns into translated text or Oui/Non. It
 * also registers EnhanceSuperAdminProfil, which restyles the rows of profile 16384 after each list
 * build. Selecting a row loads that profile's slideshow into ProfilPicture and turns off deletion
 * for profile 16384. Editing opens ParamProfilsModif, the form named in TypeFormSaisie.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using Parametre;
using Templates;
using Listes;
using LanveTo;
using TemplateObjet.ParamsControl;
using JaldaNex;

namespace BaseSetup
{
	public class ParamProfils : ManagingWindow
	{
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private Browse.BrowseColumnHeader browseColumnHeader3;
		private SqlPhotosCollection.Diaporama ProfilPicture;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader4;
		private Browse.BrowseColumnHeader browseColumnHeader5;
		private BStyle bStyleAdmin;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only bit 0 of p.flag counts: flag 3 shows "Oui", flag 2 shows "Non".
		/// </summary>
		string FormatYesNo(ParamsValues UserParam, object[] data)
		{
			// The unboxing cast needs data[0] to hold exactly an int, so a DBNull or a long here
			// throws InvalidCastException.
			int cod = (int)data[0];

			// For example, flag 6 (binary 110) gives 6&1 = 0 and shows "Non", while flag 5 shows
			// "Oui".
			if ((cod&1) == 0) return "Non";
			return "Oui";
		}

		/// <summary>
		/// Any non-zero p.work shows "Oui".
		/// </summary>
		string FormatActif(ParamsValues UserParam, object[] data)
		{
			int cod = (int) data[0];

			// Negative values count as well: -1 and 2 both show "Oui", and only 0 shows "Non".
			if (cod == 0) return "Non";
			return "Oui";
		}

		/// <summary>
		/// p.type_prog must be a number or a TokenKind name, or Enum.Parse throws; the name is then
		/// translated.
		/// </summary>
		string FormatTypeProf(ParamsValues UserParam, object[] data)
		{
			return LoadResources.LoadPack.Translate(Enum.Parse(typeof(TokenKind), data[0].ToString()).ToString());
		}

		/// <summary>
		/// Constructeur de la classe ParamProfils.
		/// </summary>
		public ParamProfils()
		{
			//
			// Requis pour la prise en support du Concepteur Windows Forms
			//
			InitializeComponent();
			((BColumnHeader) this.browseColumnHeader1).procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatYesNo);
			((BColumnHeader) this.browseColumnHeader4).procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatTypeProf);
			((BColumnHeader) this.browseColumnHeader5).procStyle = new RepCommon.ProcedureFormatage.PTransform(FormatActif);
			// m and o match the table aliases in SqlAddTable.
			Browse.AutoFormat.ForceFormat((BColumnHeader) this.browseColumnHeader2, Browse.FormatHeaderType.Magasin, new string[] { "m", "o" });
			// Set after InitializeComponent so the theme colour replaces the designer's ForeColor.
			this.bStyleAdmin.ForeColor = Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant1;

			//d'ici on met en colorié la ligne dont le profil est administrateur
			browse.ApresConstructionListe += new Listes.EventBrowse(this.EnhanceSuperAdminProfil);
		
		}

		/// <summary>
		/// Runs through ApresConstructionListe after every list build and checks each built row.
		/// </summary>
		void EnhanceSuperAdminProfil(object Source, EventBrowseArgs args)
		{
			for (int i = 0; i < args.Items.Count; i++)
			{
				// Custom data 0 is p.no_profil, first in SqlAddColSelect; profile 16384 has every
				// cell painted Important1.
				if (Convert.ToString(browse.GetCustomData(args.Items, i, 0)) == "16384")
				{
					// Looping to data.Length styles every cell of the row, not only the first
					// column.
					for (int j = 0; j < args.Items[i].data.Length; j ++)
					{
						args.Items[i].data[j].Apparence = Listes.Apparence.PremierAjoute;
					}
				}
			}
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The columns are added in display order (user, type, store, group, active), matching
		/// PosIndex 0 to 4. SqlAddColSelect supplies no_profil and no_sequencephoto as custom data
		/// 0 and 1, which the handlers read.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
			this.ProfilPicture = new SqlPhotosCollection.Diaporama();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
			this.bStyleAdmin = new Listes.BStyle();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(598, 16);
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 285);
			this.vSeparator2.Size = new System.Drawing.Size(654, 12);
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(598, 40);
			this.vLabelTxt.Text = "Cette fenêtre liste l\'intégralité des profils utilisés pour se connecter à votre " +
				"système. D\'ici vous pouvez autoriser ou refuser des profils à se connecter.";
			this.vToolTip.SetToolTip(this.vLabelTxt, "");
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(587, 299);
			this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(490, 299);
			this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Location = new System.Drawing.Point(8, 297);
			this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
			// 
			// vButtonModify
			// 
			this.vButtonModify.Location = new System.Drawing.Point(88, 297);
			this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Location = new System.Drawing.Point(168, 297);
			this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
			// 
			// vPictureBox
			// 
			this.vPictureBox.ImageFromIconPack = "PasswordProfil";
			this.vToolTip.SetToolTip(this.vPictureBox, "");
			// 
			// vTabControl
			// 
			this.vTabControl.Location = new System.Drawing.Point(194, 56);
			this.vTabControl.Size = new System.Drawing.Size(468, 227);
			this.vToolTip.SetToolTip(this.vTabControl, "");
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(460, 201);
			this.vToolTip.SetToolTip(this.vTabPageMain, "");
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
																		this.browseColumnHeader3,
																		this.browseColumnHeader4,
																		this.browseColumnHeader2,
																		this.browseColumnHeader1,
																		this.browseColumnHeader5});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(460, 201);
			this.browse.SqlAddColSelect = "p.no_profil, p.no_sequencephoto";
			this.browse.SqlAddTable = "profil AS p LEFT JOIN magasin m ON (m.no_magasin = p.no_magasin) LEFT JOIN societ" +
				"e AS o ON (o.no_societe = m.no_societe)";
			this.browse.SqlChampDeReference = "p.no_profil";
			this.browse.StyleCase.AddRange(new BStyle[] {
															this.bStyleAdmin});
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.vToolTip.SetToolTip(this.browse, "");
			this.browse.TypeFormSaisie = "BaseSetup.ParamProfilsModif, BaseSetup";
			this.browse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browse_SelectedIndexChanged);
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ChampSQL = "m.nom";
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ListView = this.browse;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.PosIndex = 2;
			this.browseColumnHeader2.Text = "Magasin attribué";
			this.browseColumnHeader2.Width = 120;
			// 
			// browseColumnHeader3
			// 
			this.browseColumnHeader3.ChampSQL = "p.utilisateur";
			this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader3.FormatChamp = Listes.ColumnCasing.Style;
			this.browseColumnHeader3.IconPackImg = null;
			this.browseColumnHeader3.ImageIndex = 0;
			this.browseColumnHeader3.ListView = this.browse;
			this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader3.PosIndex = 0;
			this.browseColumnHeader3.Text = "Nom de l\'utilisateur";
			this.browseColumnHeader3.Width = 130;
			// 
			// ProfilPicture
			// 
			this.ProfilPicture.AllowDrop = true;
			this.ProfilPicture.BackColor = System.Drawing.Color.Transparent;
			this.ProfilPicture.Location = new System.Drawing.Point(8, 56);
			this.ProfilPicture.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
			this.ProfilPicture.Name = "ProfilPicture";
			this.ProfilPicture.OnePictureOnly = false;
			this.ProfilPicture.PhotosSizeMax = 0;
			this.ProfilPicture.Size = new System.Drawing.Size(180, 184);
			this.ProfilPicture.SlideTime = 2000;
			this.ProfilPicture.TabIndex = 6013;
			this.ProfilPicture.TabStop = false;
			this.ProfilPicture.TitleDiaporamaByDefault = "Diaporama";
			this.vToolTip.SetToolTip(this.ProfilPicture, "");
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "p.flag";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.ProcString;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.InfoToolTip = "Oui si le profil admet plusieurs connexions simultanées, non autrement";
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.PosIndex = 3;
			this.browseColumnHeader1.Text = "Groupe ?";
			this.browseColumnHeader1.Width = 60;
			// 
			// browseColumnHeader4
			// 
			this.browseColumnHeader4.ChampSQL = "p.type_prog";
			this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.ProcString;
			this.browseColumnHeader4.IconPackImg = null;
			this.browseColumnHeader4.ListView = this.browse;
			this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader4.PosIndex = 1;
			this.browseColumnHeader4.Text = "Type de profil";
			this.browseColumnHeader4.Width = 90;
			// 
			// browseColumnHeader5
			// 
			this.browseColumnHeader5.ChampSQL = "p.work";
			this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.browseColumnHeader5.FormatChamp = Listes.ColumnCasing.ProcString;
			this.browseColumnHeader5.IconPackImg = null;
			this.browseColumnHeader5.InfoToolTip = "Oui, si le profil est actif, non autrement";
			this.browseColumnHeader5.ListView = this.browse;
			this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader5.PosIndex = 4;
			this.browseColumnHeader5.Text = "Actif ?";
			this.browseColumnHeader5.Width = 50;
			// 
			// bStyleAdmin
			// 
			this.bStyleAdmin.BackColor = System.Drawing.Color.White;
			this.bStyleAdmin.CadreColor = System.Drawing.Color.Black;
			this.bStyleAdmin.EcritureStyleDefaut = false;
			this.bStyleAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyleAdmin.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bStyleAdmin.IconPackImg = null;
			this.bStyleAdmin.IconSize = 32;
			this.bStyleAdmin.SelectBackColor = System.Drawing.SystemColors.Highlight;
			this.bStyleAdmin.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bStyleAdmin.SelectForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// ParamProfils
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(670, 334);
			this.Controls.Add(this.ProfilPicture);
			this.Intro = "Cette fenêtre liste l\'intégralité des profils utilisés pour se connecter à votre " +
				"système. D\'ici vous pouvez autoriser ou refuser des profils à se connecter.";
			this.MinimumSize = new System.Drawing.Size(570, 368);
			this.Name = "ParamProfils";
			this.Picture = "PasswordProfil";
			this.Rights = JaldaNex.CSTRights.Admin_ChangeProfils;
			this.Text = "Liste des profils du système";
			this.vToolTip.SetToolTip(this, "");
			this.Controls.SetChildIndex(this.ProfilPicture, 0);
			this.Controls.SetChildIndex(this.vButtonSelect, 0);
			this.Controls.SetChildIndex(this.vButtonClose, 0);
			this.Controls.SetChildIndex(this.vSeparator2, 0);
			this.Controls.SetChildIndex(this.vButtonCreate, 0);
			this.Controls.SetChildIndex(this.vButtonModify, 0);
			this.Controls.SetChildIndex(this.vButtonDelete, 0);
			this.Controls.SetChildIndex(this.vLabelTxt, 0);
			this.Controls.SetChildIndex(this.vPictureBox, 0);
			this.Controls.SetChildIndex(this.vSeparator1, 0);
			this.Controls.SetChildIndex(this.vTabControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void browse_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The handler is wired only to browse, so list is not expected to be null here.
			Browse.Browse list = sender as Browse.Browse;
			string NoImg = "";
			// When nothing is selected, or Selected is out of range, NoImg stays empty and
			// diaporama 0 is shown.
			if (list.Selected >= 0 && list.Selected < list.Items.Count)
			{
				// Custom data 1 is p.no_sequencephoto; a NULL gives an empty string, so diaporama
				// 0 is shown, as when no row is selected.
				NoImg = list.GetCustomData(1).ToString();

				if (Convert.ToString(list.GetCustomData(0)) == "16384" && this.browse.BSupprimer != null)
					this.browse.BSupprimer.Enabled = false;
			}

			// Convert.ToInt64 throws if the photo sequence column holds non-numeric text.
			if (NoImg != "")
				this.ProfilPicture.NoDiaporama = Convert.ToInt64(NoImg);
			else
				this.ProfilPicture.NoDiaporama = 0L;

		}
		
	}
}
