/*
 * Sets up a managing window over bank accounts: the constructor only runs InitializeComponent,
 * which points the inherited browse at the joined tables, keys rows on cb.no_comptebanque and
 * names ParamCompteBanqueModif as the entry form type.
 */
using Browse;
using JaldaNex;

namespace BaseSetup
{
    /// <summary>
    /// Bank account list; each account shows its name and the name of its bank through a left join,
    /// so an account with no bank still appears.
    /// </summary>
    public class ParamCompteBanque : Templates.ManagingWindow
    {
        #region Variables locales
        Browse.BrowseColumnHeader bNom;
        Browse.BrowseColumnHeader bBanque;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructeurs
        public ParamCompteBanque()
        {
            InitializeComponent();
        }
        #endregion

        #region Fonctions
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when it exists, and base disposal runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bNom = new Browse.BrowseColumnHeader();
            this.bBanque = new Browse.BrowseColumnHeader();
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
            this.vSeparator2.Size = new System.Drawing.Size(652, 16);
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Size = new System.Drawing.Size(588, 40);
            this.vLabelTxt.Text = "Gérez ici la liste de vos comptes bancaires.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vButtonClose.Location = new System.Drawing.Point(580, 256);
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Location = new System.Drawing.Point(476, 256);
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l\'élément");
            // 
            // vButtonCreate
            // 
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l\'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l\'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramSociete";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vTabControl.Size = new System.Drawing.Size(652, 184);
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vTabPageMain.Size = new System.Drawing.Size(644, 158);
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bNom,
            this.bBanque});
            this.browse.SauveIcone = true;
            this.browse.Size = new System.Drawing.Size(644, 158);
            this.browse.SqlAddTable = "comptebanque AS cb LEFT JOIN banque As b ON(b.no_banque = cb.no_banque)";
            this.browse.SqlChampDeReference = "cb.no_comptebanque";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 18;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "BaseSetup.ParamCompteBanqueModif, BaseSetup";
            // 
            // bNom
            // 
            this.bNom.ChampSQL = "cb.nom";
            this.bNom.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bNom.ColForeColor = System.Drawing.Color.Black;
            this.bNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bNom.FormatChamp = Listes.ColumnCasing.Style;
            this.bNom.IconPackImg = null;
            this.bNom.ImageIndex = 0;
            this.bNom.ListView = this.browse;
            this.bNom.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bNom.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bNom.Text = "Nom du compte";
            this.bNom.Width = 180;
            // 
            // bBanque
            // 
            this.bBanque.ChampSQL = "b.nom";
            this.bBanque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBanque.ColForeColor = System.Drawing.Color.Black;
            this.bBanque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBanque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bBanque.FormatChamp = Listes.ColumnCasing.Style;
            this.bBanque.IconPackImg = null;
            this.bBanque.ListView = this.browse;
            this.bBanque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bBanque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bBanque.Text = "Raison sociale";
            this.bBanque.Width = 120;
            // 
            // ParamCompteBanque
            // 
            this.ClientSize = new System.Drawing.Size(668, 291);
            this.Intro = "Gérez ici la liste de vos comptes bancaires.";
            this.MinimumSize = new System.Drawing.Size(676, 325);
            this.Name = "ParamCompteBanque";
            this.Picture = "paramSociete";
            this.Rights = JaldaNex.CSTRights.Params_WriteCptBanque;
            this.Text = "Fenêtre des comptes bancaires";
            this.vToolTip.SetToolTip(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.vPictureBox)).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
