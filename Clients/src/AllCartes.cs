/*
 * Shows the cards in the inherited browse grid. InitializeComponent builds sixteen SQL-bound
 * columns and keys rows on c.no_carte. It also adds a member-number select, loads extra table SQL
 * from resources and sets the entry form type. The constructor then applies monetary formatting,
 * and the pre-delete handler cancels deletion of cards tied to a member.
 */
namespace Clients
{
    using Browse;
    using JaldaNex;
    using Listes;
    using LoadResources;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Templates;

    /// <summary>
    /// Card list screen; the grid, its SQL and the card editor are set up in InitializeComponent,
    /// and deletion is gated by browse_EvAvantDemandeSuppression.
    /// </summary>
    public class AllCartes : ManagingWindow
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Grid order differs from numbering: AddRange puts header 12 (card type) second, after
        /// header 1.
        /// </summary>
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;
        private BrowseColumnHeader browseColumnHeader3;
        private BrowseColumnHeader browseColumnHeader4;
        private BrowseColumnHeader browseColumnHeader5;
        private BrowseColumnHeader browseColumnHeader6;
        private BrowseColumnHeader browseColumnHeader7;
        private BrowseColumnHeader browseColumnHeader8;
        private BrowseColumnHeader browseColumnHeader9;
        private BrowseColumnHeader browseColumnHeader10;
        private BrowseColumnHeader browseColumnHeader11;
        private BrowseColumnHeader browseColumnHeader12;
        private BrowseColumnHeader browseColumnHeader13;
        private BrowseColumnHeader browseColumnHeader14;
        private BrowseColumnHeader browseColumnHeader15;
        private BrowseColumnHeader browseColumnHeader16;

        public AllCartes()
        {
            // Must run first, since the headers passed to ForceFormat are only created inside
            // InitializeComponent.
            this.InitializeComponent();
            // The three money columns select "<amount>, mon.symbole", so they are forced to
            // monetary format with the "mon" alias to pair each amount with its currency symbol.
            AutoFormat.ForceFormat(this.browseColumnHeader3, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            AutoFormat.ForceFormat(this.browseColumnHeader5, FormatHeaderType.MonnaieMag, new string[] { "mon" });
            AutoFormat.ForceFormat(this.browseColumnHeader6, FormatHeaderType.MonnaieMag, new string[] { "mon" });
        }

        /// <summary>
        /// Leaving e.Cancel false lets the browse go on with the deletion.
        /// </summary>
        private void browse_EvAvantDemandeSuppression(object sender, CancelEventArgs e)
        {
            // Custom data 0 is the extra select COALESCE(m.no_membre, 0), so a card with no member
            // reads as 0 and only a card linked to a member is blocked.
            if (Convert.ToInt64(this.browse.GetCustomData(0)) != 0L)
            {
                // Both texts pass through LoadPack.Translate at display time, and the box is owned
                // by the containing form.
                MessageBox.Show(base.FindForm(), LoadPack.Translate("Il n'est pas possible de supprimer une carte rattachée à un client. Vous devez supprimer le client pour supprimer la carte. Mais vous pouvez toujours invalider cette carte en changeant la date de validité"), LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Cancelling stops the browse from deleting the row; the message points the user
                // to the validity date instead.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, while base.Dispose runs
            // in both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The headers are created before AddRange refers to them, and layout stays suspended until
        /// the end. Hex sizes read as pixels, e.g. 0x7d is 125 wide and a row height of 0x12 is 18.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AllCartes));
            this.browseColumnHeader1 = new BrowseColumnHeader();
            this.browseColumnHeader2 = new BrowseColumnHeader();
            this.browseColumnHeader3 = new BrowseColumnHeader();
            this.browseColumnHeader4 = new BrowseColumnHeader();
            this.browseColumnHeader5 = new BrowseColumnHeader();
            this.browseColumnHeader6 = new BrowseColumnHeader();
            this.browseColumnHeader7 = new BrowseColumnHeader();
            this.browseColumnHeader8 = new BrowseColumnHeader();
            this.browseColumnHeader9 = new BrowseColumnHeader();
            this.browseColumnHeader10 = new BrowseColumnHeader();
            this.browseColumnHeader11 = new BrowseColumnHeader();
            this.browseColumnHeader12 = new BrowseColumnHeader();
            this.browseColumnHeader13 = new BrowseColumnHeader();
            this.browseColumnHeader14 = new BrowseColumnHeader();
            this.browseColumnHeader15 = new BrowseColumnHeader();
            this.browseColumnHeader16 = new BrowseColumnHeader();
            ((ISupportInitialize)this.vPictureBox).BeginInit();
            this.vTabControl.SuspendLayout();
            this.vTabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelTxt
            // 
            this.vLabelTxt.Text = "Gérer ici toutes les cartes de fidélité de vos membres.";
            this.vToolTip.SetToolTip(this.vLabelTxt, "");
            // 
            // vButtonClose
            // 
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            // 
            // vButtonSelect
            // 
            this.vToolTip.SetToolTip(this.vButtonSelect, "Sélectionne l'élément");
            // 
            // vButtonCreate
            // 
            this.vToolTip.SetToolTip(this.vButtonCreate, "Crée un nouvel enregistrement");
            // 
            // vButtonModify
            // 
            this.vToolTip.SetToolTip(this.vButtonModify, "Modifie l'enregistrement actuellement sélectionné");
            // 
            // vButtonDelete
            // 
            this.vToolTip.SetToolTip(this.vButtonDelete, "Supprime l'enregistrement actuellement sélectionné");
            // 
            // vPictureBox
            // 
            this.vPictureBox.ImageFromIconPack = "paramCarteFidel";
            this.vToolTip.SetToolTip(this.vPictureBox, "");
            // 
            // vTabControl
            // 
            this.vToolTip.SetToolTip(this.vTabControl, "");
            // 
            // vTabPageMain
            // 
            this.vToolTip.SetToolTip(this.vTabPageMain, "");
            // 
            // browse
            // 
            this.browse.Columns.AddRange(new BColumnHeader[] { 
                this.browseColumnHeader1, this.browseColumnHeader12, this.browseColumnHeader2, this.browseColumnHeader3, this.browseColumnHeader4, this.browseColumnHeader5, this.browseColumnHeader6, this.browseColumnHeader7, this.browseColumnHeader8, this.browseColumnHeader9, 
                this.browseColumnHeader10, this.browseColumnHeader11, this.browseColumnHeader13, this.browseColumnHeader14, this.browseColumnHeader15, this.browseColumnHeader16
              });
            this.browse.Rights = CSTRights.Client_WriteCarte | CSTRights.Client_WriteCarte | CSTRights.Client_WriteCarte | CSTRights.Client_WriteCarte;
            this.browse.SqlAddColSelect = "COALESCE(m.no_membre, 0)";
            this.browse.SqlAddTable = resources.GetString("browse.SqlAddTable");
            this.browse.SqlChampDeReference = "c.no_carte";
            this.browse.TailleHeader = 20;
            this.browse.Tailleligne = 0x12;
            this.browse.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.browse, "");
            this.browse.TypeFormSaisie = "Clients.ModifCarte,Clients";
            this.browse.EvAvantDemandeSuppression += new EventHandler<CancelEventArgs>(this.browse_EvAvantDemandeSuppression);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "c.date_validite";
            this.browseColumnHeader1.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader1.ColForeColor = Color.Black;
            this.browseColumnHeader1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader1.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = ColumnCasing.StringMulti;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ListView = this.browse;
            this.browseColumnHeader1.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader1.Text = "Date de validité";
            this.browseColumnHeader1.Width = 110;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "c.n_article";
            this.browseColumnHeader2.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader2.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader2.ColForeColor = Color.Black;
            this.browseColumnHeader2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader2.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = ColumnCasing.Numeric;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse;
            this.browseColumnHeader2.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader2.Text = "Nb articles sur carte";
            this.browseColumnHeader2.Width = 0x7d;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "c.vente, mon.symbole";
            this.browseColumnHeader3.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader3.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader3.ColForeColor = Color.Black;
            this.browseColumnHeader3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader3.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader3.FormatChamp = ColumnCasing.Monetaire;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse;
            this.browseColumnHeader3.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader3.Text = "Total des ventes sur la carte";
            this.browseColumnHeader3.Width = 130;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "c.n_passage";
            this.browseColumnHeader4.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader4.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader4.ColForeColor = Color.Black;
            this.browseColumnHeader4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader4.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = ColumnCasing.Numeric;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse;
            this.browseColumnHeader4.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader4.Text = "Nb de passages";
            this.browseColumnHeader4.Width = 0x5f;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "c.montant_cadeaux, mon.symbole";
            this.browseColumnHeader5.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader5.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader5.ColForeColor = Color.Black;
            this.browseColumnHeader5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader5.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader5.FormatChamp = ColumnCasing.Monetaire;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse;
            this.browseColumnHeader5.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader5.Text = "Montant des cadeaux";
            this.browseColumnHeader5.Width = 120;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "c.total_vente, mon.symbole";
            this.browseColumnHeader6.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader6.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader6.ColForeColor = Color.Black;
            this.browseColumnHeader6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader6.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader6.FormatChamp = ColumnCasing.Monetaire;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse;
            this.browseColumnHeader6.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader6.Text = "Total des ventes avec la carte";
            this.browseColumnHeader6.Width = 130;
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "c.total_article";
            this.browseColumnHeader7.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader7.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader7.ColForeColor = Color.Black;
            this.browseColumnHeader7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader7.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader7.FormatChamp = ColumnCasing.Numeric;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ListView = this.browse;
            this.browseColumnHeader7.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader7.Text = "Total des articles vendus";
            this.browseColumnHeader7.Width = 130;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.ChampSQL = "c.total_passage";
            this.browseColumnHeader8.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader8.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader8.ColForeColor = Color.Black;
            this.browseColumnHeader8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader8.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader8.FormatChamp = ColumnCasing.Numeric;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.ListView = this.browse;
            this.browseColumnHeader8.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader8.Text = "Total des passages";
            this.browseColumnHeader8.Width = 110;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.ChampSQL = "c.n_point";
            this.browseColumnHeader9.ColAlign = ContentAlignment.MiddleRight;
            this.browseColumnHeader9.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader9.ColForeColor = Color.Black;
            this.browseColumnHeader9.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader9.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader9.FormatChamp = ColumnCasing.Numeric;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.ListView = this.browse;
            this.browseColumnHeader9.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader9.Text = "Nombre de points";
            this.browseColumnHeader9.Width = 0x69;
            // 
            // browseColumnHeader10
            // 
            this.browseColumnHeader10.ChampSQL = "c.date_passage";
            this.browseColumnHeader10.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader10.ColForeColor = Color.Black;
            this.browseColumnHeader10.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader10.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader10.FormatChamp = ColumnCasing.StringMulti;
            this.browseColumnHeader10.IconPackImg = null;
            this.browseColumnHeader10.ListView = this.browse;
            this.browseColumnHeader10.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader10.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader10.Text = "Dernier passage";
            this.browseColumnHeader10.Width = 95;
            // 
            // browseColumnHeader11
            // 
            this.browseColumnHeader11.ChampSQL = "c.date_emit";
            this.browseColumnHeader11.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader11.ColForeColor = Color.Black;
            this.browseColumnHeader11.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader11.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader11.FormatChamp = ColumnCasing.StringMulti;
            this.browseColumnHeader11.IconPackImg = null;
            this.browseColumnHeader11.ListView = this.browse;
            this.browseColumnHeader11.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader11.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader11.Text = "Création de la carte";
            this.browseColumnHeader11.Width = 0x73;
            // 
            // browseColumnHeader12
            // 
            this.browseColumnHeader12.ChampSQL = "tc.libelle";
            this.browseColumnHeader12.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader12.ColForeColor = Color.Black;
            this.browseColumnHeader12.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader12.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader12.IconPackImg = null;
            this.browseColumnHeader12.ListView = this.browse;
            this.browseColumnHeader12.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader12.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader12.Text = "Type de carte";
            this.browseColumnHeader12.Width = 0x6b;
            // 
            // browseColumnHeader13
            // 
            this.browseColumnHeader13.ChampSQL = "c.p_rem";
            this.browseColumnHeader13.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader13.ColForeColor = Color.Black;
            this.browseColumnHeader13.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader13.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader13.FormatChamp = ColumnCasing.Pourcentage;
            this.browseColumnHeader13.IconPackImg = null;
            this.browseColumnHeader13.ListView = this.browse;
            this.browseColumnHeader13.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader13.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader13.Text = "% de remise";
            this.browseColumnHeader13.Width = 0x4b;
            // 
            // browseColumnHeader14
            // 
            this.browseColumnHeader14.ChampSQL = "m.nom";
            this.browseColumnHeader14.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader14.ColForeColor = Color.Black;
            this.browseColumnHeader14.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader14.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader14.IconPackImg = null;
            this.browseColumnHeader14.ListView = this.browse;
            this.browseColumnHeader14.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader14.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader14.Text = "Nom du membre";
            this.browseColumnHeader14.Width = 0x4b;
            // 
            // browseColumnHeader15
            // 
            this.browseColumnHeader15.ChampSQL = "m.prenom";
            this.browseColumnHeader15.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader15.ColForeColor = Color.Black;
            this.browseColumnHeader15.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader15.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader15.IconPackImg = null;
            this.browseColumnHeader15.ListView = this.browse;
            this.browseColumnHeader15.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader15.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader15.Text = "Prénom";
            this.browseColumnHeader15.Width = 0x4b;
            // 
            // browseColumnHeader16
            // 
            this.browseColumnHeader16.ChampSQL = "cod.code";
            this.browseColumnHeader16.ColFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader16.ColForeColor = Color.Black;
            this.browseColumnHeader16.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader16.ForeColor = SystemColors.ControlText;
            this.browseColumnHeader16.IconPackImg = null;
            this.browseColumnHeader16.ListView = this.browse;
            this.browseColumnHeader16.MargeColumn = new Rectangle(0, 0, 0, 0);
            this.browseColumnHeader16.SFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.browseColumnHeader16.Text = "Code barres de la carte";
            this.browseColumnHeader16.Width = 80;
            // 
            // AllCartes
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(448, 286);
            this.Intro = "Gérer ici toutes les cartes de fidélité de vos membres.";
            this.Name = "AllCartes";
            this.Picture = "paramCarteFidel";
            this.Rights = CSTRights.Client_WriteCarte | CSTRights.Client_ReadCarte | CSTRights.Client_WriteCarte | CSTRights.Client_WriteCarte;
            this.Text = "Cartes de fidélité";
            this.vToolTip.SetToolTip(this, "");
            ((ISupportInitialize)this.vPictureBox).EndInit();
            this.vTabControl.ResumeLayout(false);
            this.vTabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
