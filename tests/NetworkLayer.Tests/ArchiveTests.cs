/*
 * Builds signed zip archives in memory with ZipSecurizedArchive and checks how
 * ZipSecurizedArchiveReader expands them into a temporary folder. One test uses the signer key and
 * then an unrelated key, and the other uses an entry path that climbs out of the folder. Each test
 * instance creates its own folder in the constructor and deletes it, with its contents, in
 * Dispose.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using NetworkLayer.Utilitaires;
using Xunit;

namespace NetworkLayer.Tests
{
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// The "N" format of a fresh Guid gives each test instance its own folder name, so tests
        /// never share extracted files.
        /// </summary>
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "vnwzip-" + Guid.NewGuid().ToString("N"));

        public ArchiveTests() { Directory.CreateDirectory(_Dir); }
        public void Dispose() { Directory.Delete(_Dir, true); }

        /// <summary>
        /// Writes one UTF-8 entry into a MemoryStream and closes the archive with the key.
        /// IsStreamOwner set to false leaves the MemoryStream open after Close, so ToArray can
        /// still read the finished archive.
        /// </summary>
        private static byte[] Signed(RSACryptoServiceProvider Key, string Name, string Content)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ZipSecurizedArchive zip = new ZipSecurizedArchive(ms);
                zip.IsStreamOwner = false;
                zip.AddStream(Name, new MemoryStream(Encoding.UTF8.GetBytes(Content)));
                zip.Close(Key);
                return ms.ToArray();
            }
        }

        [Fact]
        public void SignedArchiveExpandsOnlyWithTheSignerKey()
        {
            using (RSACryptoServiceProvider signer = new RSACryptoServiceProvider(1024))
            using (RSACryptoServiceProvider other = new RSACryptoServiceProvider(1024))
            {
                byte[] zip = Signed(signer, "./sub/ventes.csv", "1;2;3");

                // With both the unrelated and the signer key given, expansion succeeds, and the
                // "./sub/" prefix of the entry name becomes a "sub" folder under the target.
                new ZipSecurizedArchiveReader(new MemoryStream(zip), other, signer).ExpandTo(_Dir);
                Assert.Equal("1;2;3", File.ReadAllText(Path.Combine(_Dir, "sub", "ventes.csv")));

                // With only the unrelated key, ExpandTo must throw. Assert.Throws<Exception>
                // passes only for the exact type Exception, not for a subclass.
                Assert.Throws<Exception>(() => new ZipSecurizedArchiveReader(new MemoryStream(zip), other).ExpandTo(_Dir));
            }
        }

        [Fact]
        public void EntryOutsideTheTargetFolderIsRefused()
        {
            using (RSACryptoServiceProvider signer = new RSACryptoServiceProvider(1024))
            {
                // "../evil.txt" would resolve into the parent of the target folder, so the reader
                // must refuse it with a message containing "hors du dossier", and the next check
                // confirms that no file appeared there.
                byte[] zip = Signed(signer, "../evil.txt", "x");
                Exception e = Assert.Throws<Exception>(() => new ZipSecurizedArchiveReader(new MemoryStream(zip)).ExpandTo(_Dir));
                Assert.Contains("hors du dossier", e.Message);
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(_Dir), "evil.txt")));
            }
        }
    }
}
