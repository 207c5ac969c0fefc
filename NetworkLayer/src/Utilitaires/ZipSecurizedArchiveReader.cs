/*
 * Unpacks a zip archive into a folder and, when RSA public keys are given, checks a signature over
 * its contents. ExpandTo walks the entries in order, refuses any path that resolves outside the
 * destination, and writes each file while feeding its bytes into a SHA-1 hash. It keeps the Base64
 * text of the entry named hash.md5 as the signature instead of writing it. At the end, if no
 * signature exists or no key matches, the written files are deleted and an exception is thrown;
 * with no keys nothing is checked.
 */
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.IO;
using System.Collections.Generic;
using LoadResources;

namespace NetworkLayer.Utilitaires
{
    public sealed class ZipSecurizedArchiveReader : ZipInputStream
    {
        private bool _SansDossier;
        private RSACryptoServiceProvider[] _publicKeys;

        public bool SansDossier { get { return _SansDossier; } set { _SansDossier = value; } }

        public ZipSecurizedArchiveReader(Stream stream, params RSACryptoServiceProvider[] publicKey)
            : base(stream)
        {
            Password = "";
            _publicKeys = publicKey;
            // A null key array becomes empty, which turns signature checking off.
            if (_publicKeys == null) _publicKeys = new RSACryptoServiceProvider[0];
        }

        public ZipSecurizedArchiveReader(Stream stream) : this(stream, (RSACryptoServiceProvider[])null) { }

        public void ExpandTo(string Pathdir)
        {
            // The base ends with a separator so the prefix check needs a whole folder name: with
            // base C:\out\, a target C:\outside\x is refused though it starts with C:\out.
            Pathdir = Pathdir.TrimEnd(new char[] { '/', '\\' });
            var BaseFullPath = Path.GetFullPath(Pathdir + "/");

            byte[] FinalHash = null;
            var MD5Check = new SHA1CryptoServiceProvider();
            MD5Check.Initialize();
            var WrittenFiles = new List<string>();

            ZipEntry NextEntry;
            while ((NextEntry = GetNextEntry()) != null)
            {
                var CurrentPath = "";
                var CurrentFile = "";
                // When set, folders in entry names are dropped and every file lands directly in
                // the destination, so entries with the same file name overwrite each other.
                if (_SansDossier)
                {
                    CurrentFile = Path.GetFileName(NextEntry.Name);
                    CurrentPath = Pathdir;
                }
                else
                {
                    CurrentPath = Pathdir + "/" + Path.GetDirectoryName(NextEntry.Name);
                    CurrentFile = Path.GetFileName(NextEntry.Name);
                }
                if (CurrentPath.Length > 0)
                {
                    EnsureInsideFolder(BaseFullPath, CurrentPath + "/");
                    Directory.CreateDirectory(CurrentPath);
                }
                // An empty file name marks a folder entry, which needs only the folder created
                // above.
                if (CurrentFile != string.Empty)
                {
                    // Matched by file name alone, so a hash.md5 in any folder is taken; it is
                    // neither written nor hashed, and a later one replaces an earlier one.
                    if (CurrentFile == "hash.md5")
                    {
                        using (var ms = new MemoryStream())
                        {
                            var size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = base.Read(data, 0, data.Length);
                                if (size <= 0) break;
                                ms.Write(data, 0, size);
                            }
                            var s2 = Encoding.ASCII.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                            FinalHash = Convert.FromBase64String(s2);
                        }
                    }
                    else
                    {
                        var CurrentOutPut = "";
                        if (_SansDossier)
                        {
                            CurrentOutPut = Pathdir + "/" + CurrentFile;
                        }
                        else
                        {
                            CurrentOutPut = Pathdir + "/" + NextEntry.Name;
                        }
                        EnsureInsideFolder(BaseFullPath, CurrentOutPut);
                        WrittenFiles.Add(CurrentOutPut);
                        using (var streamWriter = File.Create(CurrentOutPut))
                        {
                            var size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = base.Read(data, 0, data.Length);
                                if (size <= 0) break;
                                streamWriter.Write(data, 0, size);
                                // The hash covers file contents in archive order; names and paths
                                // are not part of it.
                                MD5Check.TransformBlock(data, 0, size, data, 0);
                            }
                        }
                    }
                }
            }
            // A zero-length final block completes the hash without adding data.
            MD5Check.TransformFinalBlock(new byte[1], 0, 0);

            if (_publicKeys != null && _publicKeys.Length > 0)
            {
                // Files are already on disk when this runs, so failure deletes them; created
                // folders remain.
                if (FinalHash == null)
                {
                    DeleteFiles(WrittenFiles);
                    throw new Exception(LoadPack.Translate("Aucune signature dans l'archive ?"));
                }
                foreach (var pk in _publicKeys)
                {
                    // Returns as soon as any one key verifies the SHA-1 hash against the
                    // signature.
                    if (pk.VerifyHash(MD5Check.Hash, CryptoConfig.MapNameToOID("SHA1"), FinalHash)) return;
                }
                DeleteFiles(WrittenFiles);
                throw new Exception(LoadPack.Translate("La signature fournie avec l'archive n'est pas correcte, rien ne prouve que cette archive a été émise par un prestataire de confiance !"));
            }
        }

        private static void DeleteFiles(List<string> Files)
        {
            foreach (var f in Files)
                if (File.Exists(f)) File.Delete(f);
        }

        private static void EnsureInsideFolder(string BaseFullPath, string TargetPath)
        {
            var FullTarget = Path.GetFullPath(TargetPath);
            // The target is made absolute first, resolving .. segments, and the prefix test
            // ignores case.
            if (!FullTarget.StartsWith(BaseFullPath, StringComparison.OrdinalIgnoreCase))
                throw new Exception(LoadPack.Translate("Un élément de l'archive désigne un emplacement situé hors du dossier de destination"));
        }
    }
}
