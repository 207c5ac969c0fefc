/*
 * Tests of the TemplateObjet library: declared parameters and their values, comparison of
 * AutoObject graphs, XML save and load of a rounding rule, and the API helpers for EAN-13 keys,
 * barcode text, string and date formatting, natural sorting and passwords. DeclaredSet builds a
 * fresh parameter set for each test that needs one, so no test shares state with another. The date
 * test changes two cultures and puts both back in its finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using TemplateObjet.ParamsControl.TypeParametre;
using Xunit;

namespace TemplateObjet.Tests
{
    public class ParamsControlTests
    {
        /// <summary>
        /// A root category Ventes with its child Caisse, and three parameters: two in Caisse with
        /// indexes 2 and 1, and one with no index whose category "Inconnue" is never declared.
        /// </summary>
        private static ParamsSet DeclaredSet()
        {
            ParamsSet set = new ParamsSet();
            set.AddCategory(new ParamCategory("", "Ventes", "Ventes", ""));
            set.AddCategory(new ParamCategory("Ventes", "Caisse", 10, "Caisse", ""));
            set.AddParam(new Param("Caisse", "ParamsTiroir", 2, "Tiroir", ParamType.Bool, true, ParamLocation.CurrentMachine, ""));
            set.AddParam(new Param("Caisse", "ParamsArrondi", 1, "Arrondi", ParamType.Arrondi, PreParamsComportement.DefautArrondi(), ParamLocation.CurrentProfil, ""));
            set.AddParam(new Param("Inconnue", "ParamsNbLignes", "Lignes", ParamType.Integer, 4, ParamLocation.CurrentProfil, ""));
            return set;
        }

        [Fact]
        public void DeclaredParamsGiveDefaultsAndRoundTripThroughTheirXmlConverter()
        {
            ParamsSet set = DeclaredSet();
            // Every value starts from its parameter's declared default, so the tiroir is true and
            // the line count is 4.
            ParamsValues values = ParamsValues.CreateFromSet(set, null, "7");
            // The copy is taken before any change so that Differences below has something to
            // compare against.
            ParamsValues before = (ParamsValues)values.Clone();

            // Names are matched without regard to case: "PARAMSTIROIR" and "paramsNbLignes" both
            // find their declared parameters.
            Assert.True(values.GetBool("PARAMSTIROIR"));
            Assert.Equal(4, values.GetInt("paramsNbLignes"));

            // Stored as ParamStock does: the value's converter to a string, and back.
            Arrondi arrondi = (Arrondi)values["ParamsArrondi"];
            TypeConverter tc = TypeDescriptor.GetConverter(arrondi.GetType());
            string stored = tc.ConvertToString(null, CultureInfo.InvariantCulture, arrondi);
            Arrondi read = (Arrondi)tc.ConvertFrom(null, CultureInfo.InvariantCulture, stored);
            // The copy read back from the string must still round 123.4 with 2 to 125.
            Assert.Equal(125m, read.Round(123.4m, 2));

            values["ParamsNbLignes"] = 9;
            // Only the changed parameter is reported, and its name comes back in lower case.
            Assert.Equal(new[] { "paramsnblignes" }, values.Differences(before).Cast<string>().ToArray());
            // An undeclared name throws instead of returning null.
            Assert.Throws<ArgumentException>(() => values["absent"]);
        }

        [Fact]
        public void SetFiltersByLocationOrdersByIndexAndBuildsTheCategoryTree()
        {
            ParamsSet set = DeclaredSet();
            // A second declaration under the name ParamsTiroir: the count stays at 3, and the
            // machine filter below still finds one parameter, so the first, CurrentMachine
            // declaration is the one kept.
            set.AddParam(new Param("Caisse", "ParamsTiroir", "Doublon", ParamType.Text, "", ParamLocation.CurrentBase, ""));

            Assert.Equal(3, set.Length);
            // AllParam gives back the set itself, not a filtered copy.
            Assert.Same(set, set.FiltreSet(ParamLocation.AllParam));
            ParamsSet machine = set.FiltreSet(ParamLocation.CurrentMachine);
            Assert.Equal(1, machine.Length);
            // The filtered set keeps the category of its parameter, and the lookup ignores case.
            Assert.True(machine.ContainCategory("VENTES"));

            // Index 1 comes before index 2, and the parameter without an index comes last; names
            // are lower-cased.
            Assert.Equal(new[] { "paramsarrondi", "paramstiroir", "paramsnblignes" }, set.Ordered.Select(p => p.Name).ToArray());

            // The parameter of an unknown category goes to the default one.
            CategoryTreeItem[] roots = set.BuildCategoryTree("ventes");
            Assert.Single(roots);
            Assert.Equal("ventes", set.GetTopRootCategory(set["paramstiroir"]).Name);
        }

        [Fact]
        public void BehaviourAndColoursCompareByTheirDateAndColourValues()
        {
            PreParamsComportement comportement = new PreParamsComportement();
            // A clone compares equal to its source.
            Assert.Equal(0, AutoObject.StaticCompareTo(comportement, AutoObject.StaticClone(comportement)));

            // The first two colours become the same; the other object keeps them apart.
            PreParamsGraphs graphs = new PreParamsGraphs();
            graphs.Colors1 = graphs.Colors0;
            Assert.NotEqual(0, AutoObject.StaticCompareTo(graphs, new PreParamsGraphs()));
        }

        /// <summary>
        /// Each child points back to its parent, so the graph has a cycle that comparison has to
        /// get through.
        /// </summary>
        private class Noeud : AutoObject
        {
            public Noeud Parent;
            public Noeud Enfant;
            public string Nom;
        }

        private static Noeud Arbre(string NomEnfant)
        {
            Noeud racine = new Noeud { Nom = "racine" };
            racine.Enfant = new Noeud { Parent = racine, Nom = NomEnfant };
            return racine;
        }

        [Fact]
        public void ChildrenThatPointBackToTheirParentAreCompared()
        {
            // Same names give 0; a differing child name must be found past the back-link.
            Assert.Equal(0, Arbre("a").CompareTo(Arbre("a")));
            Assert.NotEqual(0, Arbre("a").CompareTo(Arbre("b")));
        }

        [Fact]
        public void ParamListsWithTheSameParamsCompareEqual()
        {
            ParamListes list = new ParamListes(), same = new ParamListes();
            // Two sets are built separately, so the lists hold distinct Param instances with equal
            // contents.
            foreach (Param p in DeclaredSet())
                list.Add(p);
            foreach (Param p in DeclaredSet())
                same.Add(p);
            Assert.Equal(0, list.CompareTo(same));
        }
    }

    public class SerializableXmlTests
    {
        [Fact]
        public void SavedFileLoadsBackAndBadXmlFailsQuietlyOrLoudly()
        {
            string file = Path.GetTempFileName();
            try
            {
                PreParamsComportement.DefautArrondi().SaveToXmlFile(file);
                Assert.Equal(125m, Arrondi.LoadFromXmlFile(file).Round(123.4m, 2));
            }
            finally { File.Delete(file); }

            // XML with the wrong root gives null here, while the WithError variant throws.
            Assert.Null(Arrondi.LoadFromXML("<pas-un-arrondi/>"));
            Assert.ThrowsAny<InvalidOperationException>(() => Arrondi.LoadFromXMLWithError("<pas-un-arrondi/>"));

            XmlConvertor<Arrondi> convertor = new XmlConvertor<Arrondi>();
            // An empty string converts to null, and null converts to an empty string.
            Assert.Null(convertor.ConvertFrom(null, null, ""));
            Assert.Equal("", convertor.ConvertTo(null, null, null, typeof(string)));
        }
    }

    public class ApiTests
    {
        [Fact]
        public void Ean13CheckDigitsAndBarcodeFont()
        {
            // EAN-13 weights are 1 and 3 in turn: 4+0+3+1+3+9=20 and 3×(0+6+8+3+3+3)=69, total 89,
            // and 10−9 gives 1.
            Assert.Equal("1", Ean13.CalCulKey("400638133393"));
            Assert.Equal("4006381333931", Ean13.CalculEan("400638133393"));
            Assert.True(Ean13.VerificationKey("4006381333931"));
            Assert.False(Ean13.VerificationKey("4006381333932"));
            // A short body is keyed as if left-padded with zeros.
            Assert.Equal("6", Ean13.CalCulKey("123"));
            // A non-digit character gives an empty key.
            Assert.Equal("", Ean13.CalCulKey("12A"));

            // First digit 4 selects the L G L L G G parity of the left half.
            Assert.Equal("'!0A63IB-dddjdb!", Codebarres.Format("4006381333931", "EAN13"));
            // Invalid input gives an empty string, and so does a DBNull in place of the symbology
            // name.
            Assert.Equal("", Codebarres.Format("-", "EAN13"));
            Assert.Equal("", Codebarres.Format("4006381333931", DBNull.Value));
        }

        [Fact]
        public void FormatStringHelpers()
        {
            // Each word is capitalised, including the part after a hyphen, and runs of spaces are
            // kept.
            Assert.Equal("Adrien Le Vert   Pierre-Marie", FormatString.StylePrenom("aDrIen Le vert   pierre-MARIE"));
            // Leading zeros are dropped and the digits are grouped by three from the right.
            Assert.Equal("4 006 381 333 931", FormatString.FormatageCodeBarre("0004006381333931"));
            // Null and empty items are skipped; the integer 2 is written as text.
            Assert.Equal("a, 2", FormatString.Liste(", ", "a", null, "", 2));
            // The result is 4 characters long: three letters and the ellipsis.
            Assert.Equal("abc…", FormatString.TruncateWithGlyph("abcdef", 4));
        }

        [Fact]
        public void FormatDateReadsShortInputInTheCultureOrder()
        {
            CultureInfo thread = Thread.CurrentThread.CurrentCulture;
            CultureInfo pack = LoadResources.LoadPack.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = LoadResources.LoadPack.CurrentCulture = new CultureInfo("fr-FR");
                // In fr-FR a day/month input comes first, and a missing year means the current
                // one.
                Assert.Equal(new DateTime(DateTime.Now.Year, 1, 3), FormatDate.GetDate("3/1"));
                // A two-digit year of 24 reads as 2024.
                Assert.Equal(new DateTime(2024, 3, 1), FormatDate.GetDate("1.3.24"));
                // EndDay of February 2024 is the 29th, since 2024 is a leap year.
                Assert.Equal(new DateTime(2024, 2, 29), FormatDate.ScriptDate(new DateTime(2024, 2, 10), "<EndDay>/<Month>/<Year>"));
                // The base year 2024 plus one gives 2025, and the expected day is the last day of
                // April, the 30th.
                Assert.Equal(new DateTime(2025, 4, 30), FormatDate.ScriptDate(new DateTime(2024, 2, 10), "4/<YearPlus1>"));
                // A script with four parts gives DateTime.MinValue.
                Assert.Equal(DateTime.MinValue, FormatDate.ScriptDate(new DateTime(2024, 2, 10), "a/b/c/d"));
                // 2 March 2024 is a Saturday, which is one of the flags; 3 March 2024 is a Sunday,
                // which is not Monday.
                Assert.True(FormatDate.RetourJourOk((int)(FormatDate.JourBase.Lundi | FormatDate.JourBase.Samedi), new DateTime(2024, 3, 2)));
                Assert.False(FormatDate.RetourJourOk((int)FormatDate.JourBase.Lundi, new DateTime(2024, 3, 3)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = thread;
                LoadResources.LoadPack.CurrentCulture = pack;
            }
        }

        [Fact]
        public void NaturalComparerOrdersNumbersByValue()
        {
            List<string> list = new List<string> { "a10", "b", "a2", null, "a1", "a01" };
            list.Sort(new NaturalComparer());
            // Null sorts first, and numbers are compared by value, so a2 comes before a10.
            Assert.Equal(new[] { null, "a1", "a01", "a2", "a10", "b" }, list.ToArray());
        }

        [Fact]
        public void RandomPasswordAvoidsLookAlikeCharacters()
        {
            // 200 characters make the absence of the look-alike characters a meaningful check.
            string password = Password.CreateRandomPassword(200);
            Assert.Equal(200, password.Length);
            Assert.True(password.All(char.IsLetterOrDigit));
            Assert.DoesNotContain('l', password);
            Assert.DoesNotContain('I', password);
            Assert.NotEqual(password, Password.CreateRandomPassword(200));
        }
    }
}
