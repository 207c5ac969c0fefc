using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using RepClient.Utilitaires;
using Xunit;

namespace RepClient.Tests
{
    public class MultiFileStreamTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pmpf-" + Guid.NewGuid().ToString("N"));

        public MultiFileStreamTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        static string ReadAll(Stream s)
        {
            MemoryStream m = new MemoryStream();
            byte[] b = new byte[7];
            int n;
            while ((n = s.Read(b, 0, b.Length)) > 0)
                m.Write(b, 0, n);
            return Encoding.UTF8.GetString(m.ToArray());
        }

        /// <summary>
        /// A PMPF archive made of a gzip file and a plain file is read back as the concatenation
        /// of the gzip's content and the plain file.
        /// </summary>
        [Fact]
        public void PackedFilesAreUnpackedAndUncompressedInOrder()
        {
            string gz = Path.Combine(dir, "dump.sql.gz");
            using (FileStream f = File.Create(gz))
            using (GZipStream z = new GZipStream(f, CompressionMode.Compress))
            {
                byte[] b = Encoding.UTF8.GetBytes("CREATE TABLE t (a int);\n");
                z.Write(b, 0, b.Length);
            }
            string plain = Path.Combine(dir, "post.sql");
            File.WriteAllText(plain, "INSERT INTO t VALUES (1);\n");
            string pmpf = Path.Combine(dir, "base.pmpf");
            using (MultiFileStreamMaker maker = new MultiFileStreamMaker(new[] { gz, plain }))
            using (FileStream f = File.Create(pmpf))
                maker.CopyTo(f);

            using (FileStream f = File.OpenRead(pmpf))
            {
                Assert.Equal(ArchiveType.Pmpf, MultiFileStreamUnpacker.DetectArchiveFormat(f));
                Assert.Equal(0, f.Position);
                Assert.Equal("CREATE TABLE t (a int);\nINSERT INTO t VALUES (1);\n", ReadAll(new MultiFileStreamUnpacker(f)));
            }

            MultiFileStreamUnpacker.DecompressMultiFileStreamFile(pmpf, "");
            Assert.Equal("CREATE TABLE t (a int);\nINSERT INTO t VALUES (1);\n", File.ReadAllText(pmpf + ".decompressed"));
        }

        /// <summary>
        /// An empty file reached just as the previous one ends does not end the stream: the files
        /// after it are read too.
        /// </summary>
        [Fact]
        public void AnEmptyFileDoesNotEndTheStream()
        {
            string[] files = { Path.Combine(dir, "a.sql"), Path.Combine(dir, "vide.sql"), Path.Combine(dir, "b.sql") };
            File.WriteAllText(files[0], "SELECT;");
            File.WriteAllText(files[1], "");
            File.WriteAllText(files[2], "END;");
            MemoryStream pmpf = new MemoryStream();
            using (MultiFileStreamMaker maker = new MultiFileStreamMaker(files))
                maker.CopyTo(pmpf);
            pmpf.Position = 0;
            Assert.Equal("SELECT;END;", ReadAll(new MultiFileStreamUnpacker(pmpf)));
        }

        [Fact]
        public void EmptyOrForeignStreamsAreRefused()
        {
            MemoryStream empty = new MemoryStream();
            empty.Write(Encoding.ASCII.GetBytes("PMPF@"), 0, 5);
            empty.Write(BitConverter.GetBytes(0), 0, 4);
            empty.Position = 0;
            Assert.Throws<ArgumentException>(() => new MultiFileStreamUnpacker(empty));
            Assert.Throws<ArgumentException>(() => new MultiFileStreamUnpacker(new MemoryStream(Encoding.ASCII.GetBytes("PK\x03\x04 not a pmpf"))));
        }
    }
}
