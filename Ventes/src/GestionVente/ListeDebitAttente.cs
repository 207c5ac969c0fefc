/*
 * Lists the pending debits of one sales day and returns the chosen line's number in No_LigVte. The
 * caller sets No_EntVte before showing the form. The Load handler then reads the lines on a pooled
 * connection and shows each debit's number, label and amount, keeping the line number in the
 * item's Tag. OK and a double-click copy that Tag out; Cancel only closes the form and leaves
 * No_LigVte as it was.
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
    /// Pending debits of a sales day (ligvte of No_EntVte whose flag has bit 1, DebitEnAttente),
    /// opened by the till tools (UtilitaireCaisse, "Rechercher un débit"): the debit chosen is
    /// given back in No_LigVte when the window closes ("" when none is chosen).
    /// </summary>
    public class ListeDebitAttente : ObnoTor.VForm
    {
        private ListView listDebits;
        private VButtonTemplate vOk;
        private VButtonTemplate vAnnuler;

        /// <summary>Sales day whose pending debits are listed.</summary>
        public string No_EntVte = "";

        /// <summary>Debit chosen, "" when the window is closed without a choice.</summary>
        public string No_LigVte = "";

        public ListeDebitAttente()
        {
            InitializeComponent();
        }

        private void ListeDebitAttente_Load(object sender, EventArgs e)
        {
            if (Parametre.Params.DesignMode)
                return;
            long noEntVte;
            // A day number that does not parse leaves noEntVte at 0, so the query then runs with
            // 0.
            long.TryParse(No_EntVte, out noEntVte);
            IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Connexion.CreateCommand();
                // A debit with no detvte rows still appears, since the LEFT JOIN gives it one null
                // row whose COALESCE terms make its amount 0. A debit with pvt 12.50 and remise
                // 2.50 on one row, plus pvt 5 on another, sums to 15.00.
                Cmd.CommandText = "SELECT l.no_ligvte, l.n_debit, COALESCE(l.libelle, ''), SUM(COALESCE(d.pvt, 0) - COALESCE(d.remise, 0)) "
                    + "FROM ligvte AS l LEFT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte) "
                    + "WHERE l.no_entvte = :noentvte AND (COALESCE(l.flag, 0) & 1) = 1 AND COALESCE(l.quarantaine, 0) = 0 "
                    + "GROUP BY l.no_ligvte, l.n_debit, l.libelle ORDER BY l.n_debit";
                IDbDataParameter P = Cmd.CreateParameter();
                P.ParameterName = "noentvte";
                P.Value = noEntVte;
                Cmd.Parameters.Add(P);
                using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (Reader.Read())
                    {
                        // Columns follow the query: n_debit, label, then the amount formatted with
                        // two decimals in the current culture, so 15 shows as 15.00.
                        ListViewItem Item = new ListViewItem(new[] { Reader.GetString(1), Reader.GetString(2), Reader.GetDecimal(3).ToString("n2") });
                        Item.Tag = Reader.GetString(0);
                        listDebits.Items.Add(Item);
                    }
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Connexion);
            }
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            if (listDebits.SelectedItems.Count == 0)
                return;
            No_LigVte = (string)listDebits.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.listDebits = new ListView();
            this.vOk = new VButtonTemplate();
            this.vAnnuler = new VButtonTemplate();
            this.SuspendLayout();
            this.listDebits.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listDebits.Location = new Point(8, 8);
            this.listDebits.Name = "listDebits";
            this.listDebits.Size = new Size(420, 220);
            this.listDebits.View = View.Details;
            this.listDebits.FullRowSelect = true;
            this.listDebits.MultiSelect = false;
            this.listDebits.Columns.Add(LoadPack.Translate("Débit"), 90, HorizontalAlignment.Right);
            this.listDebits.Columns.Add(LoadPack.Translate("Libellé"), 210);
            this.listDebits.Columns.Add(LoadPack.Translate("Montant"), 100, HorizontalAlignment.Right);
            this.listDebits.DoubleClick += new EventHandler(this.vOk_Click);
            this.vOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vOk.Location = new Point(240, 236);
            this.vOk.Name = "vOk";
            this.vOk.Size = new Size(90, 28);
            this.vOk.Click += new EventHandler(this.vOk_Click);
            this.vAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.Location = new Point(338, 236);
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new Size(90, 28);
            this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
            this.ClientSize = new Size(436, 272);
            this.Controls.Add(this.listDebits);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "ListeDebitAttente";
            this.Text = "Débits en attente";
            this.Load += new EventHandler(this.ListeDebitAttente_Load);
            this.ResumeLayout(false);
        }
    }
}
