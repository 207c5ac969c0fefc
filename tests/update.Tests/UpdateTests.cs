using System;
using System.Diagnostics;
using System.IO;
using RepClient.Utilitaires;
using Xunit;

namespace update.Tests
{
    /// <summary>
    /// Runs update.exe under mono on folders made in a temp directory. The Unix log is
    /// /var/log/update-rensaren.log; ProcessId is a pid that cannot exist, so nothing is waited for.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        const string LogFile = "/var/log/update-rensaren.log";
        readonly string root = Path.Combine(Path.GetTempPath(), "updtest-" + Guid.NewGuid().ToString("N"));
        readonly string exe = typeof(UpdateParams).Assembly.Location;

        public UpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "app"));
            Directory.CreateDirectory(Path.Combine(root, "cwd"));
        }

        public void Dispose()
        {
            try { Directory.Delete(root, true); } catch { }
        }

        string App(string f) { return Path.Combine(root, "app", f); }

        string Patch(string name, params string[] files)
        {
            string dir = Path.Combine(root, name);
            foreach (string f in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, f)));
                File.WriteAllText(Path.Combine(dir, f), "NEW " + name + " " + f);
            }
            return dir;
        }

        UpdateParams Params(UpdateParams.ExecutingMethod mode, params string[] patches)
        {
            UpdateParams p = new UpdateParams();
            p.ExeMode = mode;
            p.WorkingDir = Path.Combine(root, "app") + "/";
            p.ExeFullFile = exe; // relancé sans paramètre, il sort aussitôt
            p.ProcessId = int.MaxValue;
            p.Patches.AddRange(patches);
            return p;
        }

        /// <summary>Runs update.exe and waits for it and for what it started (they share its stdout).</summary>
        int Run(string args)
        {
            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            si.WorkingDirectory = Path.Combine(root, "cwd");
            si.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(si))
            {
                p.OutputDataReceived += delegate { };
                p.BeginOutputReadLine();
                if (!p.WaitForExit(60 * 1000))
                {
                    p.Kill();
                    Assert.True(false, "update.exe n'a pas fini");
                }
                p.WaitForExit(); // jusqu'à la fin de la sortie, que partagent les programmes qu'il a lancés
                return p.ExitCode;
            }
        }

        [Fact]
        public void Base64ParamsSwapInFilesWriteLogAndRestart()
        {
            File.WriteAllText(App("a.dll"), "OLD");
            string patch = Patch("patch", "a.dll", "sub/c.dll");

            Assert.Equal(0, Run(Params(UpdateParams.ExecutingMethod.Console, patch).CreateParams()));

            Assert.Equal("NEW patch a.dll", File.ReadAllText(App("a.dll")));
            Assert.Equal("NEW patch sub/c.dll", File.ReadAllText(App("sub/c.dll")));
            Assert.False(File.Exists(App("a.dll.update-backup-point")));
            Assert.False(Directory.Exists(patch));
            string log = File.ReadAllText(LogFile);
            Assert.Contains("Copie de «" + patch + "/a.dll» vers", log);
            Assert.Contains("Lancement «mono " + exe, log);
        }

        [Fact]
        public void BadCopyRollsBackFromBackup()
        {
            File.WriteAllText(App("a.dll"), "OLD");
            Directory.CreateDirectory(App("b.dll")); // b.dll ne peut pas être copié
            string patch = Patch("patch", "a.dll", "b.dll");

            Assert.Equal(0, Run(Params(UpdateParams.ExecutingMethod.Console, patch).CreateParams()));

            Assert.Equal("OLD", File.ReadAllText(App("a.dll")));
            Assert.Contains("Reversion de «" + root + "/app//a.dll»", File.ReadAllText(LogFile));
        }

        [Fact]
        public void ArgFileIsReadDeletedAndNextPatchRunsThroughNewUpdateExe()
        {
            File.WriteAllText(App("a.dll"), "OLD");
            string p1 = Patch("p1", "a.dll");
            string p2 = Patch("p2", "b.dll");
            File.Copy(exe, Path.Combine(p2, "update.exe"));
            string argfile = Params(UpdateParams.ExecutingMethod.Console, p1, p2).SaveIntoArgsFile();

            Assert.Equal(0, Run("argfile \"" + argfile + "\""));

            Assert.False(File.Exists(argfile));
            Assert.Equal("NEW p1 a.dll", File.ReadAllText(App("a.dll")));
            Assert.Equal("NEW p2 b.dll", File.ReadAllText(App("b.dll")));
            Assert.True(File.Exists(App("update.exe")));
            Assert.False(Directory.Exists(p1) || Directory.Exists(p2));
        }

        [Fact]
        public void FrontEndModeShowsWindowRunsUpdateAndCloses()
        {
            File.WriteAllText(App("a.dll"), "OLD");
            string patch = Patch("patch", "a.dll");

            Assert.Equal(0, Run(Params(UpdateParams.ExecutingMethod.FrontEnd, patch).CreateParams()));

            Assert.Equal("NEW patch a.dll", File.ReadAllText(App("a.dll")));
        }

        [Fact]
        public void BadParamsEndWithMinusOneAndTouchNothing()
        {
            File.WriteAllText(App("a.dll"), "OLD");

            Assert.Equal(255, Run("pas-du-base64"));
            Assert.Equal(255, Run(""));

            Assert.Equal("OLD", File.ReadAllText(App("a.dll")));
        }
    }
}
