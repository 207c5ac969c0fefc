/*
 * Lists the payment modes that are not in quarantine, each with its code and styled label, in a
 * single-select grid, and hands back the chosen code in Ret. The Load handler fills the list from
 * one query on a pooled connection that is always released, then preselects the first row. OK and
 * a double-click close the form with OK; Cancel closes it with Cancel, and Ret is set only on OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM;
using LoadResources;
using MelnoBex.Templates;

namespace Ventes.GestionVente
{
    /// <summary>
    /// Payment-mode help of the till (key F2, OVentes): the payment modes of the base with their
    /// code (reglement.type_reg, the code the search field takes for a payment) and label; the
    /// chosen one's code is given in Ret with DialogResult OK.
    /// </summary>
    public class AideReglement : ObnoTor.VForm
    {
        private ListView listReglements;
        private VButtonTemplate vOk;
        private VButtonTemplate vAnnuler;

        /// <summary>Code of the payment mode chosen ("" without a choice).</summary>
        public string Ret = "";

        public AideReglement()
        {
            InitializeComponent();
        }

        private void AideReglement_Load(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;
            IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Connexion.CreateCommand();
                // COALESCE turns null codes or labels into empty strings so GetString never meets
                // a null, and the rows come sorted by code.
                Cmd.CommandText = "SELECT COALESCE(type_reg, ''), COALESCE(libelle, '') FROM reglement WHERE quarantaine = 0 ORDER BY type_reg";
                using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (Reader.Read())
                        listReglements.Items.Add(new ListViewItem(new[] { Reader.GetString(0), TemplateObjet.API.FormatString.Style(Reader.GetString(1)) }));
            }
            finally
            {
                // Runs even when the query throws, so the connection taken from the pool is always
                // handed back.
                SGBDM.ListeConnexions.Delock(Connexion);
            }
            if (listReglements.Items.Count > 0)
                listReglements.Items[0].Selected = true;
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK does nothing: the form stays open and Ret keeps its
            // previous value.
            if (listReglements.SelectedItems.Count == 0)
                return;
            Ret = listReglements.SelectedItems[0].Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.listReglements = new ListView();
            this.vOk = new VButtonTemplate();
            this.vAnnuler = new VButtonTemplate();
            this.SuspendLayout();
            this.listReglements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listReglements.Location = new Point(8, 8);
            this.listReglements.Name = "listReglements";
            this.listReglements.Size = new Size(330, 220);
            this.listReglements.View = View.Details;
            this.listReglements.FullRowSelect = true;
            this.listReglements.MultiSelect = false;
            this.listReglements.Columns.Add(LoadPack.Translate("Code"), 80);
            this.listReglements.Columns.Add(LoadPack.Translate("Mode de règlement"), 220);
            this.listReglements.DoubleClick += new EventHandler(this.vOk_Click);
            this.vOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vOk.Location = new Point(150, 236);
            this.vOk.Name = "vOk";
            this.vOk.Size = new Size(90, 28);
            this.vOk.Click += new EventHandler(this.vOk_Click);
            this.vAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.Location = new Point(248, 236);
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new Size(90, 28);
            this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
            this.ClientSize = new Size(346, 272);
            this.Controls.Add(this.listReglements);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "AideReglement";
            this.Text = "Aide sur les modes de règlement";
            this.Load += new EventHandler(this.AideReglement_Load);
            this.ResumeLayout(false);
        }
    }
}
