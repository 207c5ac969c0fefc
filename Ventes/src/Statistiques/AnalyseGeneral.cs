/*
 * Builds a per-store revenue table from a ParameCaisse selection as the form opens. The
 * constructor stores the selection first, because InitializeComponent reads its dates for the
 * title. It then builds the controls before _Lecture, which fills listCA. _Lecture runs one
 * grouped SQL query, adds a row per store while summing the three figures, and adds the total row
 * after the connection is released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM;
using LoadResources;
using MelnoBex;
using MelnoBex.Templates;
using RepCommon;

namespace Ventes.Statistiques
{
    /// <summary>
    /// C.A. Général (ListAction.CAGeneral of Utilitaires): for the days, stores and tills chosen
    /// there (ParameCaisse), one row per store with its tickets, quantities sold and revenue
    /// (lines' pvt less their discount, as AnalyseCA counts it), and a total row.
    /// </summary>
    public class AnalyseGeneral : ObnoTor.VForm
    {
        private ListView listCA;
        private VButtonTemplate vFermer;
        private readonly ParameCaisse _ParameCaisse;

        public AnalyseGeneral(ParameCaisse ParameCaisse)
        {
            _ParameCaisse = ParameCaisse;
            InitializeComponent();
            _Lecture();
        }

        private void _Lecture()
        {
            // Store numbers that fail to parse are dropped, and a null list gives an empty array.
            // ANY over an empty array matches no store, so only a zero total row appears.
            List<long> magasins = new List<long>();
            foreach (string m in _ParameCaisse.ListMagasin ?? new List<string>())
            {
                long no;
                if (long.TryParse(m, out no))
                    magasins.Add(no);
            }
            int tickets = 0;
            decimal quantite = 0, ca = 0;
            IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Connexion.CreateCommand();
                // The LEFT JOIN keeps sale lines without details, and COALESCE makes their figures
                // 0. The count is DISTINCT, so a line with two details (pvt 10, remise 2 and pvt
                // 5, remise 0) counts once and adds 13 to the revenue.
                Cmd.CommandText = "SELECT m.code_magasin, m.nom, COUNT(DISTINCT l.no_ligvte), SUM(COALESCE(d.qt_vte, 0)), SUM(COALESCE(d.pvt, 0) - COALESCE(d.remise, 0)) "
                    + "FROM entvte AS e JOIN magasin AS m ON (m.no_magasin = e.no_magasin) JOIN ligvte AS l ON (l.no_entvte = e.no_entvte) LEFT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte) "
                    + "WHERE e.date_vte >= :debut AND e.date_vte <= :fin AND e.no_magasin = ANY(:magasins) AND (:toutes OR e.caisse BETWEEN :caissedeb AND :caissefin) "
                    + "GROUP BY m.code_magasin, m.nom ORDER BY m.code_magasin";
                _Parametre(Cmd, "debut", _ParameCaisse.DateDeb.Date);
                _Parametre(Cmd, "fin", _ParameCaisse.DateFin.Date);
                _Parametre(Cmd, "magasins", magasins.ToArray());
                // When AllCaisse is true the OR ignores the till range, though caissedeb and
                // caissefin are still bound.
                _Parametre(Cmd, "toutes", _ParameCaisse.AllCaisse);
                _Parametre(Cmd, "caissedeb", _ParameCaisse.CaisseDeb);
                _Parametre(Cmd, "caissefin", _ParameCaisse.CaisseFin);
                using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    while (Reader.Read())
                    {
                        int t = Reader.GetInt32(2);
                        decimal q = Reader.GetDecimal(3), c = Reader.GetDecimal(4);
                        listCA.Items.Add(new ListViewItem(new[] { Reader.GetString(0) + " " + TemplateObjet.API.FormatString.Style(Reader.GetString(1)), t.ToString(), q.ToString("n0"), c.ToString("n2") }));
                        tickets += t;
                        quantite += q;
                        ca += c;
                    }
            }
            finally
            {
                // Releasing in finally frees the connection even if the query throws; an exception
                // then skips the total row.
                SGBDM.ListeConnexions.Delock(Connexion);
            }
            listCA.Items.Add(new ListViewItem(new[] { LoadPack.Translate("Total"), tickets.ToString(), quantite.ToString("n0"), ca.ToString("n2") }));
        }

        /// <summary>
        /// Names are given without the colon that marks them in the SQL text.
        /// </summary>
        private static void _Parametre(IDbCommand Cmd, string Nom, object Valeur)
        {
            IDbDataParameter P = Cmd.CreateParameter();
            P.ParameterName = Nom;
            P.Value = Valeur;
            Cmd.Parameters.Add(P);
        }

        private void vFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.listCA = new ListView();
            this.vFermer = new VButtonTemplate();
            this.SuspendLayout();
            this.listCA.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listCA.Location = new Point(8, 8);
            this.listCA.Name = "listCA";
            this.listCA.Size = new Size(520, 260);
            this.listCA.View = View.Details;
            this.listCA.FullRowSelect = true;
            this.listCA.Columns.Add(LoadPack.Translate("Magasin"), 220);
            this.listCA.Columns.Add(LoadPack.Translate("Tickets"), 80, HorizontalAlignment.Right);
            this.listCA.Columns.Add(LoadPack.Translate("Quantités"), 90, HorizontalAlignment.Right);
            this.listCA.Columns.Add(LoadPack.Translate("C.A."), 110, HorizontalAlignment.Right);
            this.vFermer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vFermer.ButtonTemplate = VButtonTemplateType.Close;
            this.vFermer.Location = new Point(438, 276);
            this.vFermer.Name = "vFermer";
            this.vFermer.Size = new Size(90, 28);
            this.vFermer.Click += new EventHandler(this.vFermer_Click);
            this.ClientSize = new Size(536, 312);
            this.Controls.Add(this.listCA);
            this.Controls.Add(this.vFermer);
            this.Name = "AnalyseGeneral";
            this.Text = LoadPack.StringFormat("C.A. Général du {0:d} au {1:d}", _ParameCaisse.DateDeb, _ParameCaisse.DateFin);
            this.ResumeLayout(false);
        }
    }
}
