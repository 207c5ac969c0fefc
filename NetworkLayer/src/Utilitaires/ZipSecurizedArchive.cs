/*
 * Writes a zip archive and keeps a SHA-1 hash of every byte added through AddFile or AddStream.
 * Close(rsa) signs that hash and stores the signature as one last entry before closing the zip.
 * Entries go in first, and Close(rsa) is called once at the end.
 */
using System;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace NetworkLayer.Utilitaires
{
  public sealed class ZipSecurizedArchive : ZipOutputStream
  {
    /// <summary>
    /// Accumulates across all hashed entries, in the order they are written.
    /// </summary>
    private System.Security.Cryptography.HashAlgorithm hasher = new System.Security.Cryptography.SHA1CryptoServiceProvider();

    public ZipSecurizedArchive(Stream stream)
      : base(stream)
    {
      base.Password = "";
      // Compression level 5 on the library's scale of 0 to 9.
      base.SetLevel(5);
      hasher.Initialize();
    }

    public void AddFile(String SourceFilename, String NameIntoArchive)
    {
      FileStream FileToCrypt = new FileStream(SourceFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
      try
      {
        AddStream(NameIntoArchive, FileToCrypt);
      }
      finally
      {
        if (FileToCrypt != null)
          FileToCrypt.Close();
      }
    }

    public void AddStream(String NameIntoArchive, Stream StreamToAdd)
    {
      byte[] buffer = new byte[4096];

      // Turns "dir\a.txt" into "dir/a.txt" on Windows and "./a.txt" into "a.txt".
      NameIntoArchive = NameIntoArchive.Replace(Path.DirectorySeparatorChar, '/');
      if (NameIntoArchive.StartsWith("./"))
        NameIntoArchive = NameIntoArchive.Substring(2);
      PutNextEntry(new ZipEntry(NameIntoArchive));

      int ReadOctets;
      do
      {
        ReadOctets = StreamToAdd.Read(buffer, 0, buffer.Length);
        if (ReadOctets > 0)
          Write(buffer, 0, ReadOctets);
      }
      while (ReadOctets > 0);
    }

    /// <summary>
    /// Writes through base.Write, so its bytes stay out of the hash, and the name is kept
    /// unchanged.
    /// </summary>
    public void AddNonProtectedStream(String NameIntoArchive, Stream StreamToAdd)
    {
      byte[] buffer = new byte[4096];

      PutNextEntry(new ZipEntry(NameIntoArchive));

      int ReadOctets;
      do
      {
        ReadOctets = StreamToAdd.Read(buffer, 0, buffer.Length);
        if (ReadOctets > 0)
          base.Write(buffer, 0, ReadOctets);
      }
      while (ReadOctets > 0);
    }

    /// <summary>
    /// Hashes the uncompressed bytes after handing them to the zip, so the signature covers entry
    /// contents in write order but not entry names.
    /// </summary>
    public override void Write(byte[] buffer, int offset, int count)
    {
      base.Write(buffer, offset, count);
      hasher.TransformBlock(buffer, offset, count, buffer, offset);
    }

    public void Close(System.Security.Cryptography.RSACryptoServiceProvider rsa)
    {
      byte[] hashNul = new byte[1];
      // A zero-length final block completes the hash without adding data.
      hasher.TransformFinalBlock(hashNul, 0, 0);
      string hash = Convert.ToBase64String(
        rsa.SignHash(hasher.Hash,
          System.Security.Cryptography.CryptoConfig.MapNameToOID("SHA1"))).Replace("-", "");

      byte[] hashBytes = ASCIIEncoding.ASCII.GetBytes(hash);
      MemoryStream hashStream = new MemoryStream(hashBytes);

      // The signature entry is added unhashed, so it does not alter the hash it holds.
      AddNonProtectedStream("hash.md5", hashStream);
      base.Close();
    }
  }
}
