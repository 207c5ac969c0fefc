/*
 * Shows each prepaid card row from cp_carte, joined to its card type, code and customer, as a
 * browse list whose rows open in ModifCartePaiement, with Params_WriteCartePaie as its rights
 * setting.
 */
using System.Windows.Forms;
using Browse;
using Listes;
using Templates;

namespace GestionVteBis.Cartepaiement
{
    /// <summary>
    /// Liste de toutes les cartes pré-payées (cartes internes, table cp_carte) du menu
    /// Ventes|Cartes pré-payées|Liste ; chaque carte s'ouvre dans sa fiche ModifCartePaiement. Les
    /// cartes d'un client sont aussi listées dans l'onglet Clients.ListeCarteInterne de sa fiche.
    /// </summary>
    public class ListCarteInterne : ManagingWindow
    {
        private BrowseColumnHeader bCode;
        private BrowseColumnHeader bType;
        private BrowseColumnHeader bClient;
        private BrowseColumnHeader bValeur;
        private BrowseColumnHeader bEmise;
        private BrowseColumnHeader bValidite;
        private BrowseColumnHeader bVendue;
        private BrowseColumnHeader bVerrou;

        public ListCarteInterne()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates bClient; "m" matches the membre alias
            // used in the browse joins.
            AutoFormat.ForceFormat(bClient, FormatHeaderType.Membre, "m");
        }

        private void InitializeComponent()
        {
            this.bCode = new BrowseColumnHeader();
            this.bType = new BrowseColumnHeader();
            this.bClient = new BrowseColumnHeader();
            this.bValeur = new BrowseColumnHeader();
            this.bEmise = new BrowseColumnHeader();
            this.bValidite = new BrowseColumnHeader();
            this.bVendue = new BrowseColumnHeader();
            this.bVerrou = new BrowseColumnHeader();
            this.SuspendLayout();
            this.vLabelTxt.Text = "Cartes de paiement internes";
            this.vPictureBox.ImageFromIconPack = "paramModReg";
            this.bCode.ChampSQL = "c.code";
            this.bCode.Text = "Code";
            this.bCode.Width = 110;
            this.bCode.FormatChamp = ColumnCasing.Code;
            this.bType.ChampSQL = "p.libelle";
            this.bType.Text = "Type de carte";
            this.bType.Width = 130;
            this.bType.FormatChamp = ColumnCasing.Style;
            this.bClient.ChampSQL = "m.nom, m.prenom";
            this.bClient.Text = "Client";
            this.bClient.Width = 130;
            this.bClient.FormatChamp = ColumnCasing.Nom;
            this.bValeur.ChampSQL = "cp.valeur";
            this.bValeur.Text = "Valeur";
            this.bValeur.Width = 70;
            this.bValeur.FormatChamp = ColumnCasing.Numeric;
            this.bEmise.ChampSQL = "cp.date_emit";
            this.bEmise.Text = "Emise le";
            this.bEmise.Width = 80;
            this.bEmise.FormatChamp = ColumnCasing.Date;
            this.bValidite.ChampSQL = "cp.date_validite";
            this.bValidite.Text = "Date de validité";
            this.bValidite.Width = 90;
            this.bValidite.FormatChamp = ColumnCasing.Date;
            this.bVendue.ChampSQL = "cp.vendue";
            this.bVendue.Text = "Vendue";
            this.bVendue.Width = 50;
            this.bVendue.FormatChamp = ColumnCasing.Boolean;
            this.bVerrou.ChampSQL = "cp.verrou";
            this.bVerrou.Text = "Verrouillée";
            this.bVerrou.Width = 60;
            this.bVerrou.FormatChamp = ColumnCasing.Boolean;
            this.browse.Columns.AddRange(new BColumnHeader[] { this.bCode, this.bType, this.bClient, this.bValeur, this.bEmise, this.bValidite, this.bVendue, this.bVerrou });
            this.browse.SqlAddTable = "cp_carte AS cp LEFT JOIN cp_param AS p ON (p.no_cp_param = cp.no_cp_param) LEFT JOIN code AS c ON (c.no_code = cp.no_code) LEFT JOIN membre AS m ON (m.no_membre = cp.no_membre)";
            this.browse.SqlChampDeReference = "cp.no_cp_carte";
            this.browse.TypeFormSaisie = "GestionVteBis.Cartepaiement.ModifCartePaiement, GestionVteBis";
            this.ClientSize = new System.Drawing.Size(640, 320);
            this.Intro = "Cartes de paiement internes";
            this.Name = "ListCarteInterne";
            this.Picture = "paramModReg";
            this.Rights = JaldaNex.CSTRights.Params_WriteCartePaie;
            this.Text = "Cartes pré-payées";
            this.ResumeLayout(false);
        }
    }
}
