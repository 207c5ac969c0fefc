using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Listes;
using Browse;
using TemplateObjet.API;
using ObnoTor;
using LienSGBDM;
using MelnoBex;
using CronDesigner.LocalControls;
using RepGestionBase.Utilitaire.TacheCron;
using evleNex;

namespace Ralvemex
{
	public class ArgsRalvemexImportClient : VUserControl , ICronConfControl
	{
		public ArgsRalvemexImportClient()
		{
			InitializeComponent();
		}
		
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
		
		//Requise par le Concepteur
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VPanel vPanel1;
		private MelnoBex.VTooltip vTooltip1;
		private Browse.BrowseColumnHeader browseColumnHeader1;
		private Browse.BrowseColumnHeader browseColumnHeader2;
		private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
		private MelnoBex.VLabel vLabel1;
		private RenraLix.AvRechFile avCarte;
		private RenraLix.AvRechFile avMagasin;
		private MelnoBex.VLabel vLabel2;
		private ObnoTor.VCtrlHotSpot _VCtrlHotSpot1;
		private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
		
		#region Code généré par le Concepteur Windows Form
		
		//REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		//Elle peut être modifiée en utilisant le Concepteur Windows Form.  
		//Ne la modifiez pas en utilisant l'éditeur de code.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
			this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
			this.vPanel1 = new MelnoBex.VPanel();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vLabel1 = new MelnoBex.VLabel();
			this.avCarte = new RenraLix.AvRechFile();
			this.avMagasin = new RenraLix.AvRechFile();
			this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
			this.vTooltip1 = new MelnoBex.VTooltip();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// browseColumnHeader2
			// 
			this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader2.IconPackImg = null;
			this.browseColumnHeader2.ImageIndex = 0;
			this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader2.Width = 90;
			// 
			// browseColumnHeader1
			// 
			this.browseColumnHeader1.AutoTrie = false;
			this.browseColumnHeader1.ChampSQL = "\'\'";
			this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.browseColumnHeader1.ColonneEdit = true;
			this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Upper;
			this.browseColumnHeader1.IconPackImg = null;
			this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.browseColumnHeader1.Width = 120;
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.vLabel2);
			this.vPanel1.Controls.Add(this.vLabel1);
			this.vPanel1.Controls.Add(this.avCarte);
			this.vPanel1.Controls.Add(this.avMagasin);
			this.vPanel1.Controls.Add(this.ftpConfigurator1);
			this.vPanel1.Location = new System.Drawing.Point(10, 13);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(685, 671);
			this.vPanel1.TabIndex = 2;
			this.vTooltip1.SetToolTip(this.vPanel1, "");
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.Location = new System.Drawing.Point(3, 192);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(193, 21);
			this.vLabel2.TabIndex = 32;
			this.vLabel2.Text = "Carte privilège";
			this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel2, "");
			// 
			// vLabel1
			// 
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.Location = new System.Drawing.Point(3, 165);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(170, 21);
			this.vLabel1.TabIndex = 31;
			this.vLabel1.Text = "&Magasin";
			this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vTooltip1.SetToolTip(this.vLabel1, "");
			// 
			// avCarte
			// 
			this.avCarte.BackColor = System.Drawing.SystemColors.Control;
			this.avCarte.FormSize = new System.Drawing.Size(0, 0);
			this.avCarte.IgnoreRef = "";
			this.avCarte.Location = new System.Drawing.Point(219, 192);
			this.avCarte.Name = "avCarte";
			this.avCarte.PreActiveRechereche = false;
			this.avCarte.Size = new System.Drawing.Size(176, 21);
			this.avCarte.TabIndex = 30;
			this.avCarte.TableToUse = RenraLix.AvRechFile.table.TypeCarte;
			this.avCarte.Titre = "";
			this.vTooltip1.SetToolTip(this.avCarte, "");
			// 
			// avMagasin
			// 
			this.avMagasin.BackColor = System.Drawing.SystemColors.Control;
			this.avMagasin.FormSize = new System.Drawing.Size(0, 0);
			this.avMagasin.IgnoreRef = "";
			this.avMagasin.Location = new System.Drawing.Point(219, 165);
			this.avMagasin.Name = "avMagasin";
			this.avMagasin.PreActiveRechereche = false;
			this.avMagasin.Size = new System.Drawing.Size(176, 21);
			this.avMagasin.TabIndex = 29;
			this.avMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
			this.avMagasin.Titre = "";
			this.vTooltip1.SetToolTip(this.avMagasin, "");
			// 
			// ftpConfigurator1
			// 
			this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
			this.ftpConfigurator1.Location = new System.Drawing.Point(3, 3);
			this.ftpConfigurator1.Name = "ftpConfigurator1";
			this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
			this.ftpConfigurator1.TabIndex = 28;
			this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
			this.vTooltip1.AutoPopDelay = 5000;
			this.vTooltip1.ToolTipTitle = "";
			// 
			// ArgsRalvemexImportClient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vPanel1);
			this.Name = "ArgsRalvemexImportClient";
			this.Size = new System.Drawing.Size(707, 700);
			this.vTooltip1.SetToolTip(this, "");
			this.vPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
		
		evleNex.CronArgsRalvemexImportClient _CronArgsRalvemexImportClient;

		public void LoadFromString(string XML)
		{
			_CronArgsRalvemexImportClient = evleNex.CronArgsRalvemexImportClient.LoadFromXML(XML);
			if(_CronArgsRalvemexImportClient == null)
			{
				_CronArgsRalvemexImportClient = new CronArgsRalvemexImportClient();
			}
			
			ftpConfigurator1.URL = _CronArgsRalvemexImportClient.URL;
			avMagasin.Choix = _CronArgsRalvemexImportClient.No_Magasin;
			avCarte.Choix = _CronArgsRalvemexImportClient.No_Type_Carte;
		}

		public void PostData(string NoProfil)
		{
			
		}

		public string SaveToString()
		{
			if(_VCtrlHotSpot1 != null)
				_VCtrlHotSpot1.Close();
			_VCtrlHotSpot1 = null;
			if(_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();
			_VCtrlHotSpot2 = null;
			
			//On vérifie les erreurs
			bool ErreurChampsRequis = false;
			if(!avMagasin.CheckMustExist(true))
				ErreurChampsRequis = true;
			if(!avCarte.CheckMustExist(true))
				ErreurChampsRequis = true;
			if(ErreurChampsRequis)
			{
				return "";
			}
			
			_CronArgsRalvemexImportClient.URL = ftpConfigurator1.URL;
			_CronArgsRalvemexImportClient.No_Magasin = avMagasin.Choix;
			_CronArgsRalvemexImportClient.No_Type_Carte = avCarte.Choix;
			
			return _CronArgsRalvemexImportClient.ToXml();
		}
	}
}
