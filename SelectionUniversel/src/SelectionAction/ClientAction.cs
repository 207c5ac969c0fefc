/*
 * Adapts the generic action-selection form to clients by pointing its action list and filter at
 * the membre table and its family and address joins, and by showing the client tab. SelectListe
 * pushes the current filter into the client browse as its WHERE clause and then rebuilds the list.
 */
namespace SelectionUniversel.SelectionAction {
    using LoadResources;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ClientAction : SAction {
        public ClientAction() {
            this.listeAction1.TypeParam = PlugIns.PluginSelectList.TypeParam.ListClient;
            this.frontEndFilterComponent1.FilterQuery("FROM membre AS m LEFT JOIN familleclient AS ac ON (m.no_familleclient = ac.no_familleclient) LEFT JOIN adresses AS ad");
            this.SelecteurDeTabPage(this.vTabClient);
            this.Text = LoadPack.Translate("Sélection des actions sur filtres clients");
        }

        private void InitializeComponent() {
            this.vTabModele.SuspendLayout();
            this.vTabClient.SuspendLayout();
            base.SuspendLayout();
            this.vToolTip.SetToolTip(this.listeAction1, "");
            this.vToolTip.SetToolTip(this.vTabModele, "");
            this.vToolTip.SetToolTip(this.vTabClient, "");
            this.vToolTip.SetToolTip(this.bModeles, "");
            this.vToolTip.SetToolTip(this.bClient, "");
            base.ClientSize = new Size(0x358, 0x1a7);
            base.Name = "ClientAction";
            this.vToolTip.SetToolTip(this, "");
            this.vTabModele.ResumeLayout(false);
            this.vTabClient.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override Browse.Browse RetourBrowse() {
            return this.bClient;
        }

        protected override void SelectListe() {
            // The filter text must be set before GeneListe, which rebuilds the list using it.
            this.bClient.SqlAddWhere = this.frontEndFilterComponent1.SQLFilter;
            this.bClient.GeneListe();
        }
    }
}
