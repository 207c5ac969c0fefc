/*
 * Shows accounting accounts in a browse grid of six columns, with edits going to the form type
 * named in TypeFormSaisie. The constructor runs after InitializeComponent and adjusts the shop
 * column, so that it shows a name when the row has one and a formatted company or shop otherwise.
 */
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO.Compression;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;

namespace BaseSetup {

public class ParamCompta : Templates.ManagingWindow
{
	private Browse.BrowseColumnHeader bCompte;

	private Browse.BrowseColumnHeader bMagasin;

	private Browse.BrowseColumnHeader bLien;

	private Browse.BrowseColumnHeader bSens;

	private Browse.BrowseColumnHeader blibelle;

	private Browse.BrowseColumnHeader bInfo;

	public ParamCompta()
	{
		this.InitializeComponent();
		Browse.AutoFormat.ForceFormat(this.bMagasin, Browse.FormatHeaderType.Magasin, new string[2] { "m", "s" });
		// Appends s1.nom to the shop column's query so _Transform receives it at index 4.
		this.bMagasin.ChampSQL = $"{this.bMagasin.ChampSQL}, s1.nom";
		this.bMagasin.procStyle = _Transform;
		// Replaces the untranslated text and tooltip set in InitializeComponent.
		this.bMagasin.Text = LoadResources.LoadPack.Translate("Société ou Magasins");
		this.bMagasin.InfoToolTip = LoadResources.LoadPack.Translate("Société ou Magasins du comptes");
		// The link and direction columns are shown through the LienCompta and SensCompta enums.
		this.bLien.procStyle = ProcedureFormatage.CEnum<LienCompta>.PEnum;
		this.bSens.procStyle = ProcedureFormatage.CEnum<SensCompta>.PEnum;
	}

	/// <summary>
	/// Shows the name at index 4 when it is not null; otherwise formats the first four values as
	/// company or shop.
	/// </summary>
	private string _Transform(ParamsControl.ParamsValues UserParams, object[] Reader)
	{
		// Reader[4] is the appended s1.nom; a DBNull there falls back to PMagasin.
		if (!(Reader[4] is DBNull))
		{
			return TemplateObjet.API.FormatString.Style((string)Reader[4]);
		}
		return ProcedureFormatage.PMagasin(UserParams, Reader[0], Reader[1], Reader[2], Reader[3]);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSetup.ParamCompta));
		this.bCompte = new Browse.BrowseColumnHeader();
		this.bMagasin = new Browse.BrowseColumnHeader();
		this.bLien = new Browse.BrowseColumnHeader();
		this.bSens = new Browse.BrowseColumnHeader();
		this.blibelle = new Browse.BrowseColumnHeader();
		this.bInfo = new Browse.BrowseColumnHeader();
		((System.ComponentModel.ISupportInitialize)this.vPictureBox).BeginInit();
		this.vTabControl.SuspendLayout();
		this.vTabPageMain.SuspendLayout();
		base.SuspendLayout();
		this.vSeparator1.Size = new System.Drawing.Size(596, 16);
		this.vToolTip.SetToolTip(this.vSeparator1, "");
		this.vSeparator2.Size = new System.Drawing.Size(652, 16);
		this.vToolTip.SetToolTip(this.vSeparator2, "");
		this.vLabelTxt.Size = new System.Drawing.Size(588, 40);
		this.vLabelTxt.Text = "Gérez ici la liste de vos comptes de comptabilité.";
		this.vToolTip.SetToolTip(this.vLabelTxt, "");
		this.vButtonClose.Location = new System.Drawing.Point(580, 256);
		this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
		this.vButtonSelect.Location = new System.Drawing.Point(476, 256);
		this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
		this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
		this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
		this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
		this.vPictureBox.ImageFromIconPack = "paramSociete";
		this.vToolTip.SetToolTip(this.vPictureBox, "");
		this.vTabControl.Size = new System.Drawing.Size(652, 184);
		this.vToolTip.SetToolTip(this.vTabControl, "");
		this.vTabPageMain.Size = new System.Drawing.Size(644, 158);
		this.vToolTip.SetToolTip(this.vTabPageMain, "");
		this.browse.Columns.AddRange(new Listes.BColumnHeader[] { this.bCompte, this.bMagasin, this.bLien, this.bSens, this.blibelle, this.bInfo });
		this.browse.SauveIcone = true;
		this.browse.Size = new System.Drawing.Size(644, 158);
		this.browse.SqlAddTable = resources.GetString("browse.SqlAddTable");
		this.browse.SqlChampDeReference = "cc.no_cpt_compte";
		this.browse.TailleHeader = 20;
		this.browse.Tailleligne = 18;
		this.browse.TailleSupHeader = 20;
		this.vToolTip.SetToolTip(this.browse, "");
		this.browse.TypeFormSaisie = "BaseSetup.ParamComptaModif, BaseSetup";
		this.bCompte.ChampSQL = "cc.compte";
		this.bCompte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bCompte.ColForeColor = System.Drawing.Color.Black;
		this.bCompte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bCompte.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bCompte.FormatChamp = Listes.ColumnCasing.Upper;
		this.bCompte.IconPackImg = null;
		this.bCompte.ListView = this.browse;
		this.bCompte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.bCompte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bCompte.Text = "Comptes";
		this.bCompte.Width = 90;
		this.bMagasin.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bMagasin.ColForeColor = System.Drawing.Color.Black;
		this.bMagasin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bMagasin.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bMagasin.IconPackImg = null;
		this.bMagasin.InfoToolTip = "Sociétés ou magasins du compte";
		this.bMagasin.ListView = this.browse;
		this.bMagasin.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.bMagasin.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bMagasin.Text = "Sociétés/Magasins";
		this.bMagasin.Width = 220;
		this.bLien.ChampSQL = "cc.lien";
		this.bLien.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bLien.ColForeColor = System.Drawing.Color.Black;
		this.bLien.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bLien.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bLien.FormatChamp = Listes.ColumnCasing.ProcString;
		this.bLien.IconPackImg = null;
		this.bLien.ListView = this.browse;
		this.bLien.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.bLien.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bLien.Text = "Type de liens";
		this.bLien.Width = 90;
		this.bSens.ChampSQL = "cc.sens";
		this.bSens.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bSens.ColForeColor = System.Drawing.Color.Black;
		this.bSens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bSens.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bSens.FormatChamp = Listes.ColumnCasing.ProcString;
		this.bSens.IconPackImg = null;
		this.bSens.ListView = this.browse;
		this.bSens.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.bSens.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bSens.Text = "Sens";
		this.bSens.Width = 60;
		this.blibelle.ChampSQL = "cc.libelle";
		this.blibelle.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.blibelle.ColForeColor = System.Drawing.Color.Black;
		this.blibelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.blibelle.ForeColor = System.Drawing.SystemColors.ControlText;
		this.blibelle.IconPackImg = null;
		this.blibelle.ListView = this.browse;
		this.blibelle.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.blibelle.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.blibelle.Text = "Libellé";
		this.blibelle.Width = 90;
		this.bInfo.ChampSQL = resources.GetString("bInfo.ChampSQL");
		this.bInfo.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bInfo.ColForeColor = System.Drawing.Color.Black;
		this.bInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bInfo.ForeColor = System.Drawing.SystemColors.ControlText;
		this.bInfo.FormatChamp = Listes.ColumnCasing.Style;
		this.bInfo.IconPackImg = null;
		this.bInfo.ListView = this.browse;
		this.bInfo.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.bInfo.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
		this.bInfo.Text = "Liens";
		this.bInfo.Width = 120;
		base.ClientSize = new System.Drawing.Size(668, 291);
		base.Intro = "Gérez ici la liste de vos comptes de comptabilité.";
		base.MinimumSize = new System.Drawing.Size(676, 325);
		base.Name = "ParamCompta";
		base.Picture = "paramSociete";
		base.Rights = JaldaNex.CSTRights.Params_WriteCompta;
		base.Text = "Fenêtre des comptes de comptabilité";
		this.vToolTip.SetToolTip(this, "");
		((System.ComponentModel.ISupportInitialize)this.vPictureBox).EndInit();
		this.vTabControl.ResumeLayout(false);
		this.vTabPageMain.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
}
