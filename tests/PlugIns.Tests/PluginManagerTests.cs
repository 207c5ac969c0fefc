/*
 * The tests compile a small plug-in library from source into a fresh temp folder, next to a file
 * that is not an assembly, load that folder through PluginManager and check what gets registered,
 * indexed and shown. LoadTestPlugins scans the folder, then calls Attrib with no licence and no
 * rights, so each test starts from the state before login. Attrib has to come after the scan, and
 * calling it again, as the rights test does, recomputes what is visible. The last test runs the
 * same scan over a copy of the solution's bin folder and compares the result with a reflection
 * search of its own.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using JaldaNex;
using Microsoft.CSharp;
using PlugIns;
using PlugIns.Addons;
using Xunit;

namespace PlugIns.Tests
{
    public class PluginManagerTests
    {
        // Test data: a plug-in library compiled at run time into a temp folder, beside a file that
        // is no assembly.
        const string PlugSource = @"
using System;
using System.Collections;
using JaldaNex;
using PlugIns;
using PlugIns.Addons;
namespace TestPlug
{
    public class Ecran : IPluggable
    {
        public event EventHandler EvPlugIn;
        public void RunPlug(PluginEntry Options, object Param) { ((IList)Param).Add(Options.Name); }
    }
    public class Admin : Ecran { }
    public class Option : Ecran { }
    public class Specif : Ecran { }
    public class Tache { }
    public class Maj { }
    public class Soap { }
    public class Web { }
    public class App { }

    public class Base : Plugin
    {
        protected override string GetName() { return ""base""; }
        protected override PluginEntry[] GetEntries()
        {
            return new PluginEntry[] {
                new PluginWindowsAddonTab(""Fiche"", ""tabs"", ""Libre"", typeof(Ecran)),
                new PluginWindowsAddonTab(""Fiche"", ""tabs"", ""Admin"", typeof(Admin), CSTRights.Admin_ChangeProfils),
                new PluginCronTache(""Export"", typeof(Tache), ""TestPlug.Conf"", ""Cat""),
                new PluginMAJTraitment(""maj1"", typeof(Maj)),
                new PluginSOAP(""soap1"", typeof(Soap)),
                new PluginWebModule(""web1"", typeof(Web)),
                new PluginWebApp(""app"", typeof(App)) };
        }
    }

    public class Licencie : Plugin
    {
        protected override string GetName() { return ""licencie""; }
        protected override JaldaNexOptions[] GetLicenceNeed() { return new JaldaNexOptions[] { JaldaNexOptions.PluginDataExport }; }
        protected override PluginEntry[] GetEntries() { return new PluginEntry[] { new PluginWindowsAddonTab(""Fiche"", ""tabs"", ""Option"", typeof(Option)) }; }
    }

    public class Specifique : Plugin
    {
        protected override string GetName() { return ""specifique""; }
        protected override string GetSpecificsNeed() { return ""Pririfen""; }
        protected override PluginEntry[] GetEntries() { return new PluginEntry[] { new PluginWindowsAddonTab(""Fiche"", ""tabs"", ""Specif"", typeof(Specif)) }; }
    }
}";

        /// <summary>
        /// Lazy runs the compilation at most once for every test in the class. The Guid keeps
        /// separate runs from sharing a folder.
        /// </summary>
        static readonly Lazy<string> PlugFolder = new Lazy<string>(() =>
        {
            string dir = Path.Combine(Path.GetTempPath(), "plugins-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // broken.dll has the plug-in extension but cannot be loaded, yet the tests still
            // expect the three plug-ins of TestPlug.dll to be registered.
            File.WriteAllText(Path.Combine(dir, "broken.dll"), "not an assembly");
            // Each reference is located from a type that is already loaded, so the generated
            // library builds against the same assemblies the test runs with.
            CompilerParameters cp = new CompilerParameters(new string[] {
                "System.dll", typeof(Plugin).Assembly.Location, typeof(JaldaNex.JaldaNex).Assembly.Location,
                typeof(TemplateObjet.ProgressTraitment).Assembly.Location, typeof(LoadResources.LoadPack).Assembly.Location },
                Path.Combine(dir, "TestPlug.dll"));
            CompilerResults cr = new CSharpCodeProvider().CompileAssemblyFromSource(cp, PlugSource);
            // On compile errors the factory fails with every compiler message, one per line. Lazy
            // caches that exception, so each later test fails the same way.
            Assert.False(cr.Errors.HasErrors, string.Join("\n", cr.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return dir;
        });

        static PluginManager LoadTestPlugins()
        {
            PluginManager m = new PluginManager();
            // The null callback means no per-file notification is wanted here.
            m.LookForPlugins(PlugFolder.Value, ".dll", true, null, true);
            m.Attrib(null, null);
            return m;
        }

        static string[] Names(PluginEntry[] entries)
        {
            return entries.Select(e => e.Name).ToArray();
        }

        [Fact]
        public void LookForPluginsRegistersEntriesHidesFailedNeedsAndIndexesThem()
        {
            PluginManager m = LoadTestPlugins();

            // Registry keys are the plug-in names returned by GetName, not type names.
            Assert.Equal(new[] { "base", "licencie", "specifique" }, m.GetPluginsRefList().Keys.OrderBy(k => k).ToArray());
            // Before login: empty licence and Rights(false) leave only the entry that needs nothing.
            Assert.Equal(new[] { "Libre" }, Names(m.GetAddonsForWindow("FICHE")));

            // CreateInstance takes a full type name from the scanned library and returns null for
            // an unknown name instead of throwing.
            Assert.Equal("TestPlug.Tache", m.CreateInstance("TestPlug.Tache").GetType().FullName);
            Assert.Null(m.CreateInstance("TestPlug.Inconnu"));

            Assert.Equal(new[] { "Export" }, Names(m.CronTasks));
            // A cron task is keyed by plug-in name, "|", then the full name of the entry's type.
            // GetPluginEntry below uses the same form, while SOAP and MAJ entries are found by
            // entry name alone.
            Assert.Same(m.CronTasks[0], m.SearchCronTaskByEntryName("base|TestPlug.Tache"));
            Assert.Equal("soap1", m.SearchSOAPByEntryName("soap1").Name);
            Assert.Equal("maj1", m.SearchMAJTraitmentByEntryName("maj1").Name);
            Assert.Equal(new[] { "web1" }, Names(m.GetWebModules()));
            Assert.Equal("app", m.GetWebApp().Name);
            Assert.Equal("Admin", m.GetPluginEntry("base|TestPlug.Admin").Name);
        }

        [Fact]
        public void RightsShowEntriesButTheEmptyLicenceKeepsOptionsAndSpecificsHidden()
        {
            PluginManager m = LoadTestPlugins();
            List<string> runs = new List<string>();
            // This walks every window add-on of every plug-in, hidden or not. RunPlug in the test
            // library adds the entry's Name to the list it receives, so the list shows which
            // launches actually ran.
            foreach (PluginEntry pe in m.GetPluginsRefList().Values.SelectMany(p => p.PluginEntries.Where(e => e is PluginWindowsAddon)))
            {
                pe.Launch(runs);
            }
            // Hidden entries are not launched either.
            Assert.Equal(new[] { "Libre" }, runs.ToArray());

            // Every right shows the rights entry; none unlocks what the empty licence lacks.
            m.Attrib(null, new Rights(true));
            // Window names match without regard to case: the first test asks for FICHE and this
            // one for Fiche, and both find the entries declared under Fiche.
            Assert.Equal(new[] { "Libre", "Admin" }, Names(m.GetAddonsForWindow("Fiche")));
            // licencie asks for PluginDataExport, which a null licence cannot grant. base asks for
            // no licence option, so it passes.
            Assert.False(m["licencie"].ControlLicence(null));
            Assert.True(m["base"].ControlLicence(null));
        }

        [Fact]
        public void LookForPluginsFailsOnAMissingFolderAndKeepsThePluginsOnAppend()
        {
            PluginManager m = LoadTestPlugins();
            // Assert.Throws demands exactly Exception, so a derived exception type would fail this
            // check.
            Assert.Throws<Exception>(() => m.LookForPlugins(Path.Combine(PlugFolder.Value, "absent"), ".dll", false, null, true));
            List<string> seen = new List<string>();
            // The folder holds no .exe, so the callback never fires. With false as the third
            // argument the earlier registrations stay, leaving three plug-ins and a single Export
            // task with no duplicates.
            m.LookForPlugins(PlugFolder.Value, ".exe", false, (mgr, file) => seen.Add(file), true);
            Assert.Empty(seen);
            Assert.Equal(3, m.GetPluginsRefList().Count);
            Assert.Equal("Export", m.CronTasks.Single().Name);
        }

        [Fact]
        public void LookForPluginsOnTheBinFolderFindsItsPlugins()
        {
            // This walks up from the test output folder until it reaches the directory that holds
            // Enterprise.sln.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            // The client's folder as it stands now: the build may still be writing it.
            string bin = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            // Copying gives the scan a fixed snapshot of bin.
            foreach (string file in Directory.GetFiles(Path.Combine(root, "bin")))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));

            PluginManager m = new PluginManager();
            List<string> seen = new List<string>();
            // As the client does: programs first with a clean registry, then libraries.
            m.LookForPlugins(bin, ".exe", true, (mgr, file) => seen.Add(Path.GetFileName(file)), true);
            m.LookForPlugins(bin, ".dll", false, (mgr, file) => seen.Add(Path.GetFileName(file)), true);
            m.Attrib(null, null);

            Assert.Contains("PlugIns.dll", seen);
            Assert.Contains("JaldaNex.dll", seen);
            // This overload takes a plug-in name plus a type name.
            Assert.IsType<JaldaNex.JaldaNex>(m.CreateInstance("jaldanex", "JaldaNex.JaldaNex"));

            // Every public Plugin subclass there that can be created is registered.
            List<string> expected = new List<string>();
            // The expected list is built on its own: exported, non-abstract subclasses of Plugin
            // whose parameterless construction succeeds. Files that fail to load and types that
            // throw on construction are skipped.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(Directory.GetFiles(bin, "*.exe")))
            {
                Type[] types;
                try { types = Assembly.LoadFrom(file).GetExportedTypes(); }
                catch { continue; }
                foreach (Type t in types.Where(t => t.IsSubclassOf(typeof(Plugin)) && !t.IsAbstract))
                {
                    try { Activator.CreateInstance(t); expected.Add(t.FullName); }
                    catch { }
                }
            }
            // The manager enumerates its plug-ins. Both lists are sorted, so the order of the scan
            // does not matter, but a plug-in registered twice would show as a mismatch.
            string[] found = m.Cast<Plugin>().Select(p => p.GetType().FullName).OrderBy(n => n).ToArray();
            Assert.Equal(expected.OrderBy(n => n).ToArray(), found);
            Directory.Delete(bin, true);
        }
    }
}
