/*
 * These tests show each test window owned by a fresh main window and wait until its first list is
 * loaded. They then set list selections and check the title, picture, buttons, reported key or
 * dependent lists. They use the shared database fixture, and every wait goes through
 * BaseGestion.Pump with a condition, whose result is asserted true.
 */
using System;
using System.Windows.Forms;
using JaldaNex;
using Listes;
using ObnoTor;
using Xunit;

namespace Templates.Tests
{
    /// <summary>
    /// xUnit injects the collection's BaseGestion fixture into the constructor, so every test here
    /// reads the same database rows.
    /// </summary>
    [Collection("base")]
    public class ManagingWindowTests
    {
        readonly BaseGestion _Base;
        public ManagingWindowTests(BaseGestion Base) { _Base = Base; }

        /// <summary>
        /// Returns the trimmed text of one column for every row, in display order; an empty list
        /// gives an empty array.
        /// </summary>
        static string[] Textes(Browse.Browse Liste, int Colonne)
        {
            string[] Lignes = new string[Liste.Items.Count];
            for (int i = 0; i < Lignes.Length; i++)
                Lignes[i] = Liste.Items[i].data[Colonne].Text.Trim();
            return Lignes;
        }

        [Fact]
        public void ManagingWindow_presente_sa_liste_et_ses_boutons_selon_les_droits_et_renvoie_la_ligne_choisie()
        {
            using (VForm Principale = BaseGestion.FenetrePrincipale())
            {
                // Opened by its type name, as the search controls open a management window.
                ManagingParent Fenetre = (ManagingParent)Activator.CreateInstance(typeof(ParamMagasinsDeTest));
                // The same object is cast twice: as ManagingParent for the caller's OnSelect and
                // ShowOwned, and as the test type for its exposed controls.
                ParamMagasinsDeTest Magasins = (ParamMagasinsDeTest)Fenetre;
                BrowseEventDataArgs Choix = null;
                Fenetre.OnSelect += delegate(object Source, BrowseEventDataArgs e) { Choix = e; };
                Fenetre.Owner = Principale;
                Fenetre.ShowOwned();
                Assert.True(BaseGestion.Pump(() => Magasins.Liste.Items.Count == 4));

                Assert.Equal("Magasins", Magasins.Text);
                Assert.Equal("paramMagasin", Magasins.Image.ImageFromIconPack);
                Assert.Equal("Ce panneau vous permet de créer et modifier les magasins", Magasins.Explication.Text);
                Assert.Equal(new[] { "Lille", "Nice", "Arras", "Gand" }, Textes(Magasins.Liste, 1));
                Assert.True(Magasins.Selectionner.Visible);

                // A connected user may write by default: create, and modify or delete the row chosen.
                Magasins.Liste.Selected = 1;
                // Modifier depends on a selection, so the wait lets the selection take effect
                // before Creer and Supprimer are checked.
                Assert.True(BaseGestion.Pump(() => Magasins.Modifier.Enabled));
                Assert.True(Magasins.Creer.Enabled);
                Assert.True(Magasins.Supprimer.Enabled);
                Assert.Equal("2", Magasins.SelectedNo.ToString());

                // A right the user lacks turns the three buttons off.
                Magasins.Rights = CSTRights.Params_WriteMagasin;
                Assert.False(Magasins.Creer.Enabled);
                Assert.False(Magasins.Modifier.Enabled);
                Assert.False(Magasins.Supprimer.Enabled);

                // The select button hands the chosen row to the caller and closes the window.
                Magasins.Selectionner.PerformClick();
                // The OnSelect handler set Choix during PerformClick, so it is checked without
                // waiting.
                Assert.NotNull(Choix);
                Assert.Equal("2", Choix.ChampDeSelection.ToString());
                // A window that is closed may be either disposed or only hidden; both count.
                Assert.True(BaseGestion.Pump(() => Magasins.IsDisposed || !Magasins.Visible));
            }
        }

        [Fact]
        public void ManagingWindowDouble_liste_le_detail_de_la_ligne_choisie()
        {
            using (VForm Principale = BaseGestion.FenetrePrincipale())
            using (ParamSocietesDeTest Fenetre = new ParamSocietesDeTest())
            {
                Fenetre.Owner = Principale;
                Fenetre.ShowOwned();
                Assert.True(BaseGestion.Pump(() => Fenetre.Maitre.Items.Count == 3));

                Fenetre.Maitre.Selected = 0;
                // The detail reloads after each master selection: the first company has 2 stores
                // and the second has 1.
                Assert.True(BaseGestion.Pump(() => Fenetre.Detail.Items.Count == 2));
                Assert.Equal(new[] { "Lille", "Arras" }, Textes(Fenetre.Detail, 0));

                Fenetre.Maitre.Selected = 1;
                Assert.True(BaseGestion.Pump(() => Fenetre.Detail.Items.Count == 1));
                Assert.Equal(new[] { "Nice" }, Textes(Fenetre.Detail, 0));
            }
        }

        [Fact]
        public void ManagingWindowTriple_enchaine_ses_trois_listes()
        {
            using (VForm Principale = BaseGestion.FenetrePrincipale())
            using (ParamPaysDeTest Fenetre = new ParamPaysDeTest())
            {
                Fenetre.Owner = Principale;
                Fenetre.ShowOwned();
                Assert.True(BaseGestion.Pump(() => Fenetre.Premiere.Items.Count == 2));

                Fenetre.Premiere.Selected = 0;
                Assert.True(BaseGestion.Pump(() => Fenetre.Seconde.Items.Count == 2));
                Assert.Equal(new[] { "Nordis", "Sudis" }, Textes(Fenetre.Seconde, 0));

                Fenetre.Seconde.Selected = 0;
                // The condition also waits for the second row to read "Arras", not just for the
                // count.
                Assert.True(BaseGestion.Pump(() => Fenetre.Troisieme.Items.Count == 2 && Textes(Fenetre.Troisieme, 0)[1] == "Arras"));
                Assert.Equal(new[] { "Lille", "Arras" }, Textes(Fenetre.Troisieme, 0));

                // Choosing another country reloads the companies: the country at index 1 has only
                // Bruxis.
                Fenetre.Premiere.Selected = 1;
                Assert.True(BaseGestion.Pump(() => Fenetre.Seconde.Items.Count == 1));
                Assert.Equal(new[] { "Bruxis" }, Textes(Fenetre.Seconde, 0));
            }
        }
    }
}
