/*
 * Runs FtpClient against FakeFtp to check that interrupted transfers are resumed. In the download
 * test, the client continues from a local temporary file registered with
 * ResumeTransfertCapability. In the upload test, it continues a remote ".uploading" file and
 * renames it once complete. The assertions compare full contents and look for the expected REST
 * command in the server's command log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NetworkLayer.Utilitaires;
using TemplateObjet;
using Xunit;

namespace NetworkLayer.Tests
{
    public class FtpTests
    {
        [Fact]
        public void DownloadResumesTheRegisteredTemporaryFile()
        {
            using (FakeFtp ftp = new FakeFtp())
            {
                byte[] content = new byte[100000];
                // A fixed seed makes the random content the same on every run.
                new Random(1).NextBytes(content);
                ftp.Files["stock.dat"] = content;
                string tmp = Path.GetTempFileName(), local = Path.GetTempFileName();
                // The temporary file holds the first 30000 bytes, as a download cut short would
                // leave it.
                byte[] part = new byte[30000];
                Array.Copy(content, part, part.Length);
                File.WriteAllBytes(tmp, part);

                FtpClient client = new FtpClient(new logger.VLogger(), null);
                // User "bob" with password "pw", the only password FakeFtp accepts, on the fake
                // server's port.
                client.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + ftp.Port + "/");
                client.ResumePoint = new ResumeTransfertCapability();
                // Registering the remote name with tmp should make Download send REST 30000 and
                // fetch only the remaining 70000 bytes into the existing part.
                client.ResumePoint.RegisterJob("stock.dat", tmp);
                List<int> progress = new List<int>();
                client.DownloadProgress += (c, a) => progress.Add(a.PercentProgress);

                client.Download(new ProgressTraitment(), "stock.dat", local);

                Assert.Equal(content, File.ReadAllBytes(local));
                Assert.Contains("REST 30000", ftp.Commands);
                // The last progress event must report 100 percent.
                Assert.Equal(100, progress[progress.Count - 1]);
                // After success, the job is no longer registered, so GetCurrentJob returns an
                // empty string for the name.
                Assert.Equal("", client.ResumePoint.GetCurrentJob("stock.dat"));
                File.Delete(local);
            }
        }

        [Fact]
        public void UploadResumesTheRemotePartAndRenamesAtTheEnd()
        {
            using (FakeFtp ftp = new FakeFtp())
            {
                byte[] content = new byte[50000];
                new Random(2).NextBytes(content);
                byte[] part = new byte[20000];
                Array.Copy(content, part, part.Length);
                // The server already holds 20000 bytes under "inv.csv.uploading". The client
                // should send REST 20000 and then the remaining 30000 bytes, and at the end rename
                // the file to "inv.csv".
                ftp.Files["inv.csv.uploading"] = part;
                string local = Path.GetTempFileName();
                File.WriteAllBytes(local, content);

                FtpClient client = new FtpClient(new logger.VLogger(), null);
                client.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + ftp.Port + "/");
                client.Upload(new ProgressTraitment(), local, "inv.csv");

                Assert.Equal(content, ftp.Files["inv.csv"]);
                Assert.False(ftp.Files.ContainsKey("inv.csv.uploading"));
                Assert.Contains("REST 20000", ftp.Commands);
                File.Delete(local);
            }
        }
    }
}
