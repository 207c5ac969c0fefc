/*
 * Tests more of the list controls in the "base" collection, through helpers that build a store
 * list in a window, wait for its rows and click an entry of an open popup menu. AutoFormat derives
 * a column's SQL field, caption and hidden state from the user's settings, which the test restores
 * afterwards. PopFiltre applies a store unticked in its menu and reloads the list. procGT is
 * called for each row read and fills a computed column. BrowseClassWrites lists an in-memory
 * collection through per-record callbacks and adds records to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExtractionWindow;
using GestionBase;
using GestionBase.ClassWrite;
using Listes;
using MelnoBex;
using ObnoTor;
using Parametre;
using Xunit;

namespace Browse.Tests
{
    [Collection("base")]
    public class BrowseJobsTests
    {
        /// <summary>
        /// xUnit injects the "base" collection fixture; only its static helpers are used.
        /// </summary>
        readonly BaseBrowse _Base;
        public BrowseJobsTests(BaseBrowse Base) { _Base = Base; }

        /// <summary>
        /// Same column helper as the other browse tests: caption, SQL field, width 80.
        /// </summary>
        static BrowseColumnHeader Colonne(string Texte, string Champ)
        {
            BrowseColumnHeader Col = new BrowseColumnHeader();
            Col.Text = Texte;
            Col.ChampSQL = Champ;
            Col.Width = 80;
            return Col;
        }

        /// <summary>A list of the stores, shown in a window of its own.</summary>
        static global::Browse.Browse Magasins(VForm Fenetre, params BrowseColumnHeader[] Colonnes)
        {
            global::Browse.Browse Liste = new global::Browse.Browse();
            Liste.Columns.AddRange(Colonnes);
            Liste.SqlAddTable = "magasin";
            Liste.SqlChampDeReference = "no_magasin";
            Liste.SqlAddOrder = "no_magasin";
            Liste.Dock = DockStyle.Fill;
            Fenetre.Controls.Add(Liste);
            Fenetre.Show();
            // Returns once the window has a handle; the list then loads by itself, and Charge
            // waits for its rows.
            Assert.True(BaseBrowse.Pump(() => Fenetre.IsHandleCreated));
            return Liste;
        }

        /// <summary>The list loads itself once its window has loaded it (ActiveLecture).</summary>
        static void Charge(global::Browse.Browse Liste, int Lignes)
        {
            // Waits for an exact row count; the store lists here reach 3 (Nord, Sud, Ouest, as the
            // procGT test shows).
            Assert.True(BaseBrowse.Pump(() => Liste.Items.Count == Lignes));
        }

        /// <summary>
        /// Clicks an entry of an open popup menu: its Click, then the popup closes as a mouse click
        /// closes it (Mono's menu loop runs until its tracker is deactivated).
        /// </summary>
        static void Clic(Menu Ouvert, MenuItem Entree)
        {
            Entree.PerformClick();
            // Reads Mono's private tracker of the menu; Deactivate ends its menu loop, so the
            // PerformClick that opened the popup can return.
            object Tracker = typeof(Menu).GetField("tracker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ouvert);
            Tracker.GetType().GetMethod("Deactivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Tracker, null);
        }

        [Fact]
        public void AutoFormat_donne_a_la_colonne_ses_champs_son_titre_et_sa_visibilite_selon_l_utilisateur()
        {
            // CurrentUser.Params is shared by all tests, so the two settings changed here are
            // saved and put back in finally.
            var Comportement = CurrentUser.Params.Comportement;
            int Avant = Comportement.UCategorie1;
            string Titre = Comportement.Categorie1;
            try
            {
                Comportement.Categorie1 = "Rayon";
                // With UCategorie1 at -1 the column is hidden; at 0 it is shown, as the asserts
                // below check.
                Comportement.UCategorie1 = -1;
                BrowseColumnHeader Col = Colonne("", "");
                Col.Width = 90;
                Col.SauvWidth = 90;
                // The prefix picks the field: "_art" gives _art.categorie1, while "c1" below gives
                // c1.libelle.
                AutoFormat.ForceFormat(Col, FormatHeaderType.Categorie1, "_art");
                Assert.Equal("_art.categorie1", Col.ChampSQL);
                Assert.Equal("Rayon", Col.Text);
                Assert.True(Col.IsCacher());

                // The column follows the user's setting when it is evaluated again.
                Comportement.UCategorie1 = 0;
                Comportement.Categorie1 = "Univers";
                // Without this re-evaluation the caption would stay "Rayon" and the column hidden.
                Col.OnModificationComportement();
                Assert.False(Col.IsCacher());
                Assert.Equal("Univers", Col.Text);

                // A joined reference table reads its label; the store column reads four fields.
                BrowseColumnHeader Cat = Colonne("", "");
                AutoFormat.ForceFormat(Cat, FormatHeaderType.Categorie1, "c1");
                Assert.Equal("c1.libelle", Cat.ChampSQL);
                BrowseColumnHeader Mag = Colonne("", "");
                // Two prefixes: m for the store's fields and s for the name from the second table,
                // with the Code casing.
                AutoFormat.ForceFormat(Mag, FormatHeaderType.Magasin, "m", "s");
                Assert.Equal("m.code_magasin, m.nom,m.ville,s.nom", Mag.ChampSQL);
                Assert.Equal(ColumnCasing.Code, Mag.FormatChamp);
            }
            finally
            {
                Comportement.UCategorie1 = Avant;
                Comportement.Categorie1 = Titre;
            }
        }

        [Fact]
        public void PopFiltre_applique_le_filtre_choisi_dans_son_menu_et_recharge_la_liste()
        {
            using (VForm Principale = BaseBrowse.FenetrePrincipale())
            using (VForm Fenetre = new VForm())
            {
                global::Browse.Browse Liste = Magasins(Fenetre, Colonne("Magasin", "nom"));
                Charge(Liste, 3);
                // No filter is active before the menu is used.
                Assert.False(Liste.ActifFiltre);

                Filters.FilterComponent Change = null;
                Liste.FilterChange += delegate(global::Browse.Browse Source, Filters.FilterComponent Filtre) { Change = Filtre; };
                // The browse's "Filtres" entry opens the filter menu of its tab; the store "Sud" is
                // unticked there.
                FieldInfo Champ = typeof(PopFiltre).GetField("FiltersMenu", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo Onglet = typeof(global::Browse.Browse).GetField("_MiniFiltre", BindingFlags.NonPublic | BindingFlags.Instance);
                FilterContextMenu Menu = (FilterContextMenu)Champ.GetValue(Onglet.GetValue(Liste));
                string[] Entrees = null;
                // Opening the menu below blocks the test thread in the menu loop, so another
                // thread waits 500 ms and posts to the UI thread. There it records each store
                // entry with its tick mark, then clicks the second one (Sud, store 2).
                new Thread(() =>
                {
                    Thread.Sleep(500);
                    Principale.BeginInvoke(new MethodInvoker(() =>
                    {
                        MenuItem Categorie = Menu.MenuItems[0];
                        Entrees = new string[Categorie.MenuItems.Count];
                        for (int i = 0; i < Entrees.Length; i++)
                            Entrees[i] = (Categorie.MenuItems[i].Checked ? "x " : "  ") + Categorie.MenuItems[i].Text;
                        Clic(Menu, Categorie.MenuItems[1]);
                    }));
                }).Start();
                // Returns only after Clic has deactivated the menu, so Entrees is filled by then.
                Liste.menuItemFiltre.PerformClick();

                // The categories of the stores' table: the store, its currency, country and company.
                string[] Titres = new string[Menu.MenuItems.Count];
                for (int i = 0; i < Titres.Length; i++)
                    Titres[i] = Menu.MenuItems[i].Text;
                Assert.Equal(new[] { "Magasins", "Monnaies", "Pays", "Sociétés", "Aucun filtre" }, Titres);
                Assert.Equal(new[] { "x Nord", "x Sud", "x Est", "x Ouest" }, Entrees);
                // With Sud unticked, 2 rows remain, and the exclusion lands in SqlAddWhereAvancer.
                Assert.True(BaseBrowse.Pump(() => Liste.Items.Count == 2));
                Assert.Same(Liste.CurrentFilter, Change);
                Assert.True(Liste.ActifFiltre);
                Assert.Contains("NOT IN ('2')", Liste.SqlAddWhereAvancer);
                Assert.Equal(new object[] { "1", "4" }, new object[] { Liste.GetChampDeReference(0), Liste.GetChampDeReference(1) });
            }
        }

        [Fact]
        public void PTransformeGT_est_appele_a_chaque_ligne_et_remplit_la_colonne_calculee()
        {
            using (VForm Principale = BaseBrowse.FenetrePrincipale())
            using (VForm Fenetre = new VForm())
            {
                BrowseColumnHeader Ville = Colonne("Ville", "ville");
                // The column keeps its field "ville", so the reader carries it, but its cells are
                // filled by procGT.
                Ville.FormatChamp = ColumnCasing.Calcule;
                global::Browse.Browse Liste = Magasins(Fenetre, Colonne("Magasin", "nom"), Ville);
                List<string> Appels = new List<string>();
                Liste.procGT = delegate(IDataReader Reader, int l, BrowseColumnHeader[] TableColAdd, BListViewItemCollection items)
                {
                    // procGT runs after each row is added, so the last item is the row just read;
                    // its city, uppercased, goes into the computed cell (lille becomes LILLE).
                    BListViewItem Ligne = items[items.Count - 1];
                    Appels.Add(Ligne.data[0].Text.Trim());
                    Ligne.data[1].Donnee = Reader.GetString(Reader.GetOrdinal("ville")).ToUpper();
                };
                Charge(Liste, 3);

                Assert.Equal(new[] { "Nord", "Sud", "Ouest" }, Appels.ToArray());
                Assert.Equal(new[] { "LILLE", "NICE", "BREST" }, new[] { Liste.Items[0].data[1].Text, Liste.Items[1].data[1].Text, Liste.Items[2].data[1].Text });
            }
        }

        [Fact]
        public void BrowseClassWrites_liste_les_enregistrements_de_sa_collection()
        {
            using (VForm Principale = BaseBrowse.FenetrePrincipale())
            using (VForm Fenetre = new VForm())
            {
                TClassWrites<TTheme> Themes = new TClassWrites<TTheme>();
                foreach (string Libelle in new[] { "Été", "Hiver", "Printemps" })
                {
                    TTheme Theme = new TTheme();
                    Theme.Libelle = Libelle;
                    Themes.Add(Theme);
                }

                BrowseClassWrites Liste = new BrowseClassWrites();
                // An empty field: the rows come from the collection, not from SQL.
                Liste.Columns.Add(Colonne("Thème", ""));
                Liste.ClassWrites = Themes;
                Liste.AppelLigneParLigne = delegate(TClassWrites Collection, TClassWrite Enregistrement, BListViewItem Ligne)
                {
                    Ligne.data[0].Donnee = ((TTheme)Enregistrement).Libelle;
                };
                // Hiver is refused here, so 2 of the 3 records are listed.
                Liste.ControleLigneParLigne = delegate(TClassWrites Collection, TClassWrite Enregistrement, ref bool Afficher)
                {
                    Afficher = ((TTheme)Enregistrement).Libelle != "Hiver";
                };
                Liste.Dock = DockStyle.Fill;
                Fenetre.Controls.Add(Liste);
                // The list builds its rows from the collection when its window loads it.
                Fenetre.Show();
                Assert.True(BaseBrowse.Pump(() => Liste.Items.Count == 2));

                Assert.Equal("Été", Liste.Items[0].data[0].Text);
                // Row 1 is Printemps, Themes[2], because Hiver is skipped; cell 1 holds the record
                // itself.
                Assert.Same(Themes[2], Liste.Items[1].data[1].donnee);

                // A record added through the list goes into the collection and becomes the selection.
                TTheme Nouveau = new TTheme();
                Nouveau.Libelle = "Automne";
                Liste.AddLigne(Nouveau, true);
                // The collection grows to 4 records while the list has 3 rows, Hiver still being
                // left out; the new row is at index 2.
                Assert.Equal(4, Themes.Count);
                Assert.Equal(3, Liste.Items.Count);
                Assert.Equal(2, Liste.Selected);
                Assert.Equal("Automne", Liste.Items[2].data[0].Text);
            }
        }
    }
}
