/*
 * Shows the rows of groupe_profils in a ManagingWindow list with one column, groupname, keyed on
 * no_groupe_profils. The window's create, modify and delete buttons work through the browse
 * control, which uses the input form type named in TypeFormSaisie, and the window is tied to the
 * GroupeDroits right.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex;
using Browse;
using Templates;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Gestion des groupes d'utilisateurs (menu Système) : la liste des groupes de profils
	/// (groupe_profils) ; chaque groupe s'ouvre dans sa fiche BaseSetup.ParamGroupeProfilsModif
	/// (004), qui en règle le nom, les membres et les droits.
	/// </summary>
	public class ParamGroupeProfils : Templates.ManagingWindow
	{
		private IContainer components;
		private BrowseColumnHeader browseColumnHeader1;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).BeginInit();
			this.vTabControl.SuspendLayout();
			this.vTabPageMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// vSeparator1
			// 
			this.vSeparator1.Size = new System.Drawing.Size(449, 16);
			// 
			// vSeparator2
			// 
			this.vSeparator2.Location = new System.Drawing.Point(8, 245);
			this.vSeparator2.Size = new System.Drawing.Size(505, 16);
			// 
			// vLabelTxt
			// 
			this.vLabelTxt.Size = new System.Drawing.Size(449, 40);
			this.vLabelTxt.Text = "Gérer ici les groupes d'utilisateurs et leurs droits.";
			// 
			// vButtonClose
			// 
			this.vButtonClose.Location = new System.Drawing.Point(438, 261);
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Location = new System.Drawing.Point(341, 261);
			// 
			// vButtonCreate
			// 
			this.vButtonCreate.Location = new System.Drawing.Point(8, 261);
			// 
			// vButtonModify
			// 
			this.vButtonModify.Location = new System.Drawing.Point(88, 261);
			// 
			// vButtonDelete
			// 
			this.vButtonDelete.Location = new System.Drawing.Point(168, 261);
			// 
			// vTabControl
			// 
			this.vTabControl.Size = new System.Drawing.Size(509, 183);
			// 
			// vTabPageMain
			// 
			this.vTabPageMain.Size = new System.Drawing.Size(501, 157);
			// 
			// browse
			// 
			this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
			this.browseColumnHeader1});
			this.browse.SauveIcone = true;
			this.browse.Size = new System.Drawing.Size(501, 157);
			this.browse.SqlAddTable = "groupe_profils AS g";
			this.browse.SqlChampDeReference = "g.no_groupe_profils";
			this.browse.TailleHeader = 20;
			this.browse.Tailleligne = 18;
			this.browse.TypeFormSaisie = "BaseSetup.ParamGroupeProfilsModif, BaseSetup";
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.ChampSQL = "g.groupname";
			this.browseColumnHeader1.ListView = this.browse;
			this.browseColumnHeader1.PosIndex = 0;
			this.browseColumnHeader1.Text = "Groupe";
			this.browseColumnHeader1.Width = 240;
			// 
			// ParamGroupeProfils
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(521, 291);
			this.Intro = "Gérer ici les groupes d'utilisateurs et leurs droits.";
			this.MinimumSize = new System.Drawing.Size(529, 325);
			this.Name = "ParamGroupeProfils";
			this.Rights = JaldaNex.CSTRights.GroupeDroits;
			this.Text = "Groupes d'utilisateurs";
			((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
			this.vTabControl.ResumeLayout(false);
			this.vTabPageMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public ParamGroupeProfils()
		{
			InitializeComponent();
		}
	}
}
