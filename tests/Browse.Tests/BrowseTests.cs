/*
 * Builds a store list over the magasin table in its own window, with a delete button attached, and
 * follows it through two loads. A filter that excludes store 2 goes through UpdateForFilter and
 * GeneListe. The test then checks the generated SELECT, that the rows arrive on a thread other
 * than the test's (seen through AppelTraitement), and each row's reference value. It then shows
 * quarantined rows and checks their flag and look, and that selecting one switches the button
 * between delete and restore.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Listes;
using MelnoBex.Templates;
using ObnoTor;
using Xunit;

namespace Browse.Tests
{
    [Collection("base")]
    public class BrowseTests
    {
        /// <summary>
        /// xUnit injects the fixture of the "base" collection; the tests themselves use only its
        /// static helpers.
        /// </summary>
        readonly BaseBrowse _Base;
        public BrowseTests(BaseBrowse Base) { _Base = Base; }

        /// <summary>
        /// Builds a column header with a caption, an SQL field and a width of 80; the fields of the
        /// columns open the SELECT in the order the columns are added.
        /// </summary>
        static BrowseColumnHeader Colonne(string Texte, string Champ)
        {
            BrowseColumnHeader Col = new BrowseColumnHeader();
            Col.Text = Texte;
            Col.ChampSQL = Champ;
            Col.Width = 80;
            return Col;
        }

        [Fact]
        public void Browse_construit_son_SELECT_avec_le_filtre_et_charge_les_lignes_en_arriere_plan()
        {
            using (VForm Principale = BaseBrowse.FenetrePrincipale())
            using (VForm Fenetre = new VForm())
            {
                global::Browse.Browse Liste = new global::Browse.Browse();
                Liste.Columns.AddRange(new BColumnHeader[] { Colonne("Code", "code_magasin"), Colonne("Magasin", "nom") });
                Liste.SqlAddTable = "magasin";
                Liste.SqlChampDeReference = "no_magasin";
                Liste.SqlAddOrder = "no_magasin";
                // With Quarantaine on, the COALESCE(magasin.quarantaine, 0) field and its default
                // "= 0" condition are added to the query, as the expected SELECT shows.
                Liste.Quarantaine = true;
                // Kept off, the rows come from the explicit GeneListe calls below.
                Liste.ActiveLecture = false;
                VButtonTemplate Supprimer = new VButtonTemplate();
                Supprimer.ButtonTemplate = VButtonTemplateType.Delete;
                Liste.BSupprimer = Supprimer;
                Liste.Dock = DockStyle.Fill;
                Fenetre.Controls.Add(Liste);
                Fenetre.Controls.Add(Supprimer);
                Fenetre.Show();
                Assert.True(BaseBrowse.Pump(() => Fenetre.IsHandleCreated));

                // Set by the handler, which runs on the loading thread, so its managed thread id
                // can be compared with the test thread's below.
                int ThreadDeChargement = 0;
                DesignProgress.Traitment Traitement = null;
                Liste.AppelTraitement += delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats, ref BListViewItem Selection, BListViewItemCollection Items)
                {
                    ThreadDeChargement = Thread.CurrentThread.ManagedThreadId;
                    Traitement = Source;
                };

                // The store filter excludes store 2; the browse turns it into its WHERE clause.
                Liste.CurrentFilter.FilterQuery("FROM magasin WHERE");
                Liste.CurrentFilter.Exclude("Magasin", "2");
                // UpdateForFilter comes before GeneListe so the filter's WHERE is in the query
                // that GeneListe loads.
                Liste.UpdateForFilter();
                Liste.GeneListe();
                Assert.True(BaseBrowse.Pump(() => Liste.Items.Count == 2));

                // Store 2 is filtered out and store 3, in quarantine, is left out by default.
                Assert.Equal("SELECT code_magasin,nom,no_magasin,COALESCE(magasin.quarantaine, 0) FROM magasin WHERE (magasin.no_magasin NOT IN ('2'))AND (( COALESCE(magasin.quarantaine, 0) ) = 0) ORDER BY no_magasin", Liste.SqlSelect);
                Assert.NotNull(Traitement);
                Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, ThreadDeChargement);
                // GetChampDeReference(i) gives the no_magasin of row i: with 2 filtered out and 3
                // quarantined, stores 1 and 4 remain.
                Assert.Equal(new object[] { "1", "4" }, new object[] { Liste.GetChampDeReference(0), Liste.GetChampDeReference(1) });

                // With the quarantine shown, store 3 comes back with its flag after the reference.
                Liste.CurrentFilter.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
                Liste.UpdateForFilter();
                Liste.GeneListe();
                Assert.True(BaseBrowse.Pump(() => Liste.Items.Count == 3));
                Assert.Equal(new object[] { "1", "3", "4" }, new object[] { Liste.GetChampDeReference(0), Liste.GetChampDeReference(1), Liste.GetChampDeReference(2) });
                // Cell 1 is the nom column; its text is padded, hence Trim.
                Assert.Equal("Est", Liste.Items[1].data[1].Text.Trim());
                // Row 0 is store 1 with flag "0"; row 1 is store 3 with flag "1".
                Assert.Equal("0", Liste.ChampDeQuarantaine(0));
                Assert.Equal("1", Liste.ChampDeQuarantaine(1));
                // The first cell of the quarantined row gets look 1.
                Assert.Equal(1, Liste.Items[1].data[0].Apparence);
                // Maps a reference back to its row: "4" is the third row, so index 2.
                Assert.Equal(2, Liste.GetIndexForChampDeReference("4"));

                // Selecting a row gives its reference; on a row in quarantine the delete button
                // becomes the restore button (the change is announced after the list's latency).
                Liste.Selected = 1;
                Assert.Equal("3", Liste.ChampDeReference.ToString());
                Assert.True(BaseBrowse.Pump(() => Supprimer.ButtonTemplate == VButtonTemplateType.Restauration));
                Liste.Selected = 2;
                Assert.Equal("4", Liste.ChampDeReference.ToString());
                Assert.True(BaseBrowse.Pump(() => Supprimer.ButtonTemplate == VButtonTemplateType.Delete));
            }
        }
    }
}
