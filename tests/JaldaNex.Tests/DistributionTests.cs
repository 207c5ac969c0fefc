/*
 * Checks that a DistributionFile of Archive reads its data whether it is signed or not.
 * IsAuthentified is true only when the signature made by DistributionSignature.Sign verifies
 * against a key passed to ImportFromXml. A wrong key, the product-key import and an edit made
 * after signing all give false.
 */
using System.IO;
using System.Security.Cryptography;
using JaldaNex.Distribution;
using Xunit;

namespace JaldaNex.Tests
{
    /// <summary>
    /// The payload that is saved and read back; its Nom "rapport" is the text edited after signing.
    /// </summary>
    public class Archive
    {
        public string Nom;
    }

    public class DistributionTests
    {
        [Fact]
        public void ArchiveIsTrustedOnlyWhenItsSignatureVerifies()
        {
            string path = Path.GetTempFileName();
            try
            {
                new DistributionFile<Archive>(new Archive { Nom = "rapport" }).Save(path);   // no private key: saved unsigned
                Assert.False(Import(path, null).IsAuthentified);
                // The unsigned file still gives back its data, so reading the data does not depend
                // on authentication.
                Assert.Equal("rapport", Import(path, null).Data.Nom);

                // This fresh 1024-bit pair signs the file and, passed to Import, also verifies it.
                RSACryptoServiceProvider key = new RSACryptoServiceProvider(1024);
                DistributionSignature.Sign(path, key);
                Assert.True(Import(path, key).IsAuthentified);
                Assert.False(Import(path, new RSACryptoServiceProvider(1024)).IsAuthentified);
                Assert.False(DistributionFile<Archive>.ImportFromStdAuthArchiveXml(path).IsAuthentified);  // product key

                // Editing the signed text after signing must break verification, even with the
                // right key.
                File.WriteAllText(path, File.ReadAllText(path).Replace("rapport", "rapport modifié"));
                Assert.False(Import(path, key).IsAuthentified);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A null key passes a null key array, so nothing can verify the file; the stream is closed
        /// by the using.
        /// </summary>
        static DistributionFile<Archive> Import(string path, RSACryptoServiceProvider key)
        {
            using (Stream s = File.OpenRead(path))
                return DistributionFile<Archive>.ImportFromXml(s, key == null ? null : new[] { key });
        }
    }
}
