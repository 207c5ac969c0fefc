/*
 * Checks two settings stores: per-user comfort settings, which UtilisateurParam keeps in an XML
 * file named after the user under a "Local" folder of the current directory, and the registered
 * parameter definitions that CurrentUser reads through typed getters. Each UtilisateurParamTests
 * test runs in a fresh temporary folder made the current directory, so the relative "Local" path
 * lands there and no test sees another's file. The settings are written with SetParam or
 * SetParamStruct, saved with SauveXml, then read back by a new instance to show that values keep
 * their types. ParamsTests registers definitions in the shared Params.Set before building the
 * current user's values from it.
 */
using System;
using System.IO;
using Parametre;
using ParamXml;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;
using Xunit;

namespace Parametre.Tests
{
    public class UtilisateurParamTests : IDisposable
    {
        /// <summary>
        /// A value type, to check that GetParamStruct fills a boxed struct field by field.
        /// </summary>
        private struct Position
        {
            public int Left;
            public int Top;
        }

        /// <summary>
        /// A reference type with non-default initial values, so a field left unsaved can be told
        /// from one read back.
        /// </summary>
        private class Options
        {
            public bool Ticket = true;
            public DayOfWeek Jour = DayOfWeek.Monday;
        }

        /// <summary>
        /// A new GUID-named folder for each test instance, since xUnit builds one instance per
        /// test.
        /// </summary>
        private readonly string _Dossier = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _Courant = Environment.CurrentDirectory;

        public UtilisateurParamTests()
        {
            Directory.CreateDirectory(_Dossier);
            Environment.CurrentDirectory = _Dossier;
        }

        public void Dispose()
        {
            // The old directory is restored first, so the temporary folder is no longer current
            // when it is deleted.
            Environment.CurrentDirectory = _Courant;
            Directory.Delete(_Dossier, true);
        }

        [Fact]
        public void ComfortParamsAreSavedAndReadBackWithTheirTypes()
        {
            UtilisateurParam user = new UtilisateurParam("netuser-jean");
            user.SetParam("Entête de ventes", "En Arbre", true);
            user.SetParam("Entête de ventes", "Ordre de Arbre", 3);
            // The characters <, & and > check that the text survives being written into the XML
            // file.
            user.SetParam("Detail SF", "monnaiesAchat1.Choix", "EUR <&>");
            user.SetParam("Detail SF", "Zoom", 1.5m);
            user.SetParam("Caisse", "Jour", DayOfWeek.Friday);
            // A negative Top checks that signs are kept.
            user.SetParamStruct("Fenetre", "PosWindow", new Position { Left = 10, Top = -1 });
            user.SetParamStruct("Fenetre", "ParamUser", new Options { Ticket = false, Jour = DayOfWeek.Sunday });
            user.SauveXml();

            Assert.True(File.Exists(Path.Combine("Local", "netuser-jean.xml")));
            UtilisateurParam read = new UtilisateurParam("netuser-jean");
            Assert.Equal(true, read.GetParam("Entête de ventes", "En Arbre", false));
            Assert.Equal(3, read.GetParam("Entête de ventes", "Ordre de Arbre", 0));
            Assert.Equal("EUR <&>", read.GetParam("Detail SF", "monnaiesAchat1.Choix", ""));
            Assert.Equal(1.5m, read.GetParam("Detail SF", "Zoom", 1m));
            Assert.Equal(DayOfWeek.Friday, read.GetParam("Caisse", "Jour", DayOfWeek.Monday));
            // A key never saved gives back the default passed in.
            Assert.Equal("absent", read.GetParam("Caisse", "Autre", "absent"));

            Position p = (Position)read.GetParamStruct("Fenetre", "PosWindow", new Position { Left = 5, Top = 5 });
            Assert.Equal(10, p.Left);
            Assert.Equal(-1, p.Top);
            Options defaut = new Options();
            Options o = (Options)read.GetParamStruct("Fenetre", "ParamUser", defaut);
            Assert.False(o.Ticket);
            Assert.Equal(DayOfWeek.Sunday, o.Jour);
            // The default object handed to GetParamStruct keeps its own values after the read.
            Assert.True(defaut.Ticket);
            // Fields never saved keep the default's value.
            Assert.Equal(7, ((Position)read.GetParamStruct("Autre", "PosWindow", new Position { Left = 7 })).Left);
        }

        [Fact]
        public void UnreadableFileThrowsUnlessOverwritten()
        {
            // With no file for the user, the constructor succeeds and starts empty.
            Assert.NotNull(new UtilisateurParam("localuser-none"));

            Directory.CreateDirectory("Local");
            // A file cut off mid-element, which cannot be parsed.
            File.WriteAllText(Path.Combine("Local", "netuser-paul.xml"), "<UtilisateurParam><Section");
            Assert.ThrowsAny<Exception>(() => new UtilisateurParam("netuser-paul"));
            // Passing false keeps the error.
            Assert.ThrowsAny<Exception>(() => UtilisateurParam.OverwriteIfError("netuser-paul", false));

            // Passing true drops the unreadable content and gives an empty store, which can then
            // be saved and read again.
            UtilisateurParam user = UtilisateurParam.OverwriteIfError("netuser-paul", true);
            Assert.Equal(0, user.GetParam("a", "b", 0));
            user.SetParam("a", "b", 2);
            user.SauveXml();
            Assert.Equal(2, new UtilisateurParam("netuser-paul").GetParam("a", "b", 0));
        }

        [Fact]
        public void ChainesSplitBackIntoTheirItems()
        {
            UtilisateurParam user = new UtilisateurParam("netuser-jean");
            string chaine = "";
            // An item holding "*-*" must still come back whole from SplitChaine.
            user.AddChaine(ref chaine, "dupont*-*jean");
            user.AddChaine(ref chaine, "durand");
            Assert.Equal(new[] { "dupont*-*jean", "durand" }, user.SplitChaine(chaine));
            // Splitting an empty string gives one empty item, not an empty array.
            Assert.Equal(new[] { "" }, user.SplitChaine(""));
        }
    }

    public class ParamsTests
    {
        [Fact]
        public void ParamsSetGivesTheCurrentUserValues()
        {
            Params.Set.AddParam(new Param("Tests", "TestActif", "Actif", ParamType.Bool, true, ParamLocation.CurrentProfil, ""));
            Params.Set.AddParam(new Param("Tests", "TestNombre", "Nombre", ParamType.Integer, 12, ParamLocation.CurrentProfil, ""));
            Params.Set.AddParam(new Param("Tests", "TestNom", "Nom", ParamType.Text, "caisse", ParamLocation.CurrentMachine, ""));
            Params.Set.AddParam(new Param("Tests", "TestDate", "Date", ParamType.Date, new DateTime(2024, 1, 2), ParamLocation.CurrentBase, ""));

            CurrentUser.Params = ParamsValues.CreateFromSet(Params.Set, null, "");
            Assert.True(CurrentUser.GetBool("TestActif"));
            // The lower-case key still finds "TestNombre".
            Assert.Equal(12, CurrentUser.GetInt("testnombre"));
            Assert.Equal("caisse", CurrentUser.GetString("TestNom"));
            Assert.Equal(new DateTime(2024, 1, 2), CurrentUser.GetDateTime("TestDate"));

            // CurrentUser hands its rounding to new gift-voucher options.
            Assert.Same(CurrentUser.Params.Comportement.Arrondi, new OptionsBonCadeaux().Arrondi);
            Assert.NotNull(CurrentUser.ConfortParams);
        }
    }
}
