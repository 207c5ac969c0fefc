/*
 * Tests the LoadPack static helpers: loading an icon pack by assembly name and reading bitmaps and
 * icons from it, picking and scaling sized images, formatting byte counts and durations, and
 * translating strings. The current icon pack is static state, so the test that switches packs puts
 * "IconPack" back in a finally block. Translation is checked in a separate process. A tiny program
 * is compiled against the library in a temporary folder holding language files, then run under
 * mono with a "--lang" argument, and its console output is compared.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using LoadResources;
using Microsoft.CSharp;
using Xunit;

namespace LoadResources.Tests
{
    public class LoadPackTests
    {
        [Fact]
        public void LoadIconPackGivesImagesAndIcons()
        {
            LoadPack.LoadIconPack("IconPack");
            Assert.Equal("IconPack", LoadPack.CurrentIconPack);
            Assert.IsType<Bitmap>(LoadPack.Images("analyses", 32));
            Assert.IsType<Icon>(LoadPack.Icons("AttachmentIcon"));
        }

        [Fact]
        public void ImagesFallsBackScalesAndFailsOnUnknownNames()
        {
            // Loads the default pack first, because the images asked for below are read from it.
            LoadPack.LoadIconPack("IconPack");
            // No sized "working16..64": the unsuffixed entry is used.
            Assert.NotNull(LoadPack.Images("working", 32));
            // Larger than asked: scaled into a Size x Size bitmap.
            Assert.Equal(new Size(8, 8), LoadPack.Images("analyses", 8).Size);
            Assert.Throws<ArgumentException>(() => LoadPack.Images("nothing_like_this", 32));
        }

        [Fact]
        public void ThemeSwitchLoadsThePackByAssemblyName()
        {
            try
            {
                // The settings' theme names (088 IconPacks): Yellow is built, Red is not in the tree.
                LoadPack.LoadIconPack("IconPackYellow");
                Assert.IsType<Bitmap>(LoadPack.Images("Annuler", 16));
                // An unbuilt pack must throw exactly Exception, and the pack loaded before it
                // stays current.
                Assert.Throws<Exception>(() => LoadPack.LoadIconPack("IconPackRed"));
                Assert.Equal("IconPackYellow", LoadPack.CurrentIconPack);
            }
            finally
            {
                // Restores the default pack so that other tests reading images find the ones they
                // expect.
                LoadPack.LoadIconPack("IconPack");
            }
        }

        [Fact]
        public void FormatSizeAndDuration()
        {
            // The invariant culture makes the decimal separator a dot in the expected strings.
            CultureInfo C = CultureInfo.InvariantCulture;
            Assert.Equal("1024 o.", LoadPack.FormatSize(C, false, 1024L));
            Assert.Equal("2 ko.", LoadPack.FormatSize(C, false, 1536L));
            // With true, sizes step by 1000: 2500000 gives 2.50, whereas dividing by 1048576 would
            // give 2.38.
            Assert.Equal("2.50 mio.", LoadPack.FormatSize(C, true, 2500000L));
            Assert.Equal("1.00 tio.", LoadPack.FormatSize(C, true, 1000000000001d));
            // 90061 seconds is 86400 + 3600 + 60 + 1, which is one of each unit.
            Assert.Equal("1jours 1heures 1mins 1secs", LoadPack.FormatDuration(90061));
            Assert.Equal("250ms", LoadPack.FormatDuration(TimeSpan.FromMilliseconds(250)));
        }

        /// <summary>
        /// The language comes from "--lang" on the command line and its file from beside the
        /// executable, so this runs a small program built next to language files.
        /// </summary>
        [Fact]
        public void TranslateReadsTheLanguageFileBesideTheProgram()
        {
            // A unique folder per run keeps parallel or leftover runs from sharing files.
            string Dir = Path.Combine(Path.GetTempPath(), "loadpack-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            try
            {
                string Lib = typeof(LoadPack).Assembly.Location;
                // The library sits beside the compiled program so that it loads and finds the
                // localisations files in that folder.
                File.Copy(Lib, Path.Combine(Dir, Path.GetFileName(Lib)));
                File.WriteAllText(Path.Combine(Dir, "localisations-en.xml"),
                    "<?xml version=\"1.0\"?><root><data><c>Bonjour {0}</c><t>Hello {0}</t></data><data><c>Vide</c><t></t></data></root>");
                File.WriteAllText(Path.Combine(Dir, "localisations-fr.xml"),
                    "<?xml version=\"1.0\"?><root><data><c>Bonjour {0}</c><t>Salut {0}</t></data></root>");
                CompilerParameters P = new CompilerParameters(new string[] { "System.dll", Lib }, Path.Combine(Dir, "lang.exe"));
                P.GenerateExecutable = true;
                CompilerResults R = new CSharpCodeProvider().CompileAssemblyFromSource(P,
                    "class P { static void Main() { System.Console.Write(LoadResources.LoadPack.StringFormat(\"Bonjour {0}\", \"Lea\") + \"|\" + LoadResources.LoadPack.Translate(\"Vide\") + \"|\" + LoadResources.LoadPack.Translate(\"Absent\")); } }");
                Assert.False(R.Errors.HasErrors);

                // "Vide" has an empty translation and "Absent" has no entry, so both come back as
                // their key. With fr-FR the source text is expected even though the French file
                // maps it to "Salut".
                Assert.Equal("Hello Lea|Vide|Absent", Run(Dir, "--lang en-US"));
                Assert.Equal("Bonjour Lea|Vide|Absent", Run(Dir, "--lang fr-FR"));
            }
            finally
            {
                // The recursive delete also removes the compiled program and the copied library.
                Directory.Delete(Dir, true);
            }
        }

        static string Run(string Dir, string Args)
        {
            ProcessStartInfo I = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "lang.exe") + "\" " + Args);
            I.UseShellExecute = false;
            I.RedirectStandardOutput = true;
            using (Process Pr = Process.Start(I))
            {
                // The output is read to the end before waiting, so a full pipe cannot block the
                // child process.
                string Out = Pr.StandardOutput.ReadToEnd();
                Pr.WaitForExit();
                return Out;
            }
        }
    }
}
