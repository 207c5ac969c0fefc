/*
 * Presents a list of files as one read-only, seekable stream: a header followed by the contents of
 * each file in order. The header is the ASCII text PMPF@, an Int32 file count and one Int64 length
 * per file, all in BitConverter byte order. It is built in memory at construction, while file
 * contents are read lazily from one open FileStream at a time. Seek maps a position to the file
 * holding it and opens that file, and Read copies header bytes, then moves from file to file.
 * CheckIntegrity separately checks a folder of parts against a stored MD5 value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.IO.Compression;

namespace RepClient.Utilitaires
{
    public class MultiFileStreamMaker : System.IO.Stream
    {
        public const string HeaderText = "PMPF@";
        private const int _BlockSize = 16384;
        struct StreamMakerFileInfo
        {
            public string Path;
            public long Size;
            public StreamMakerFileInfo(string Path, long Size)
            {
                this.Path = Path;
                this.Size = Size;
            }
        }

        /// <summary>
        /// Header length plus the sum of the file sizes; the sizes are read once at construction.
        /// </summary>
        private long _Size;
        private List<StreamMakerFileInfo> _Files;
        private FileStream _CurrentFileStream;
        /// <summary>
        /// Index in _Files of the file _CurrentFileStream reads; Read advances it when a file is
        /// exhausted.
        /// </summary>
        private int _CurrentFileIndex;
        private long _InternalPosition;
        private byte[] _Header;

        #region Stream
        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void Flush()
        {
        }

        public override long Length
        {
            get
            {
                return _Size;
            }
        }

        public override long Position
        {
            get
            {
                return _InternalPosition;
            }
            set
            {
                Seek(value, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Closes only the current file; the other files are opened on demand and closed when left.
        /// </summary>
        public override void Close()
        {
            if (_CurrentFileStream != null)
                _CurrentFileStream.Close();
        }
        #endregion

        /// <summary>
        /// Recognises the "|MULTIPART" suffix on a name string, compared with the default EndsWith.
        /// </summary>
        public static bool IsMultiFileStream(string Filename)
        {
            if (Filename.EndsWith("|MULTIPART"))
                return true;
            return false;
        }

        public MultiFileStreamMaker(string[] FilesToZip)
        {
            _Init(FilesToZip);
        }

        /// <summary>
        /// Builds the same stream as the single-argument constructor, from Files alone.
        /// </summary>
        public MultiFileStreamMaker(string Folder, string[] Files)
        {
            _Init(Files);
        }

        private static void _AddToHead(MemoryStream outStream, byte[] Datas)
        {
            outStream.Write(Datas, 0, Datas.Length);
        }

        /// <summary>
        /// For three files of 10, 20 and 30 bytes the header is 5 + 4 + 3 x 8 = 33 bytes and Length
        /// is 33 + 60 = 93. FileInfo.Length throws for a missing file, and an empty list fails in
        /// _PrepareFileInfoForPosition, which opens _Files[0].
        /// </summary>
        private void _Init(string[] Files)
        {
            long I = 0;
            _Files = new List<StreamMakerFileInfo>();
            using (MemoryStream outStream = new MemoryStream())
            {
                _AddToHead(outStream, Encoding.ASCII.GetBytes(HeaderText));
                _AddToHead(outStream, BitConverter.GetBytes(Convert.ToInt32(Files.Length)));
                foreach (string FileName in Files)
                {
                    FileInfo Infos = new FileInfo(FileName);
                    _Files.Add(new StreamMakerFileInfo(FileName, Infos.Length));
                    I += Infos.Length;
                    _AddToHead(outStream, BitConverter.GetBytes(Infos.Length));
                }
                _Header = outStream.ToArray();
                _Size = _Header.Length + I;
            }
            _PrepareFileInfoForPosition(0);
        }

        /// <summary>
        /// Gives the Length that a stream over these files would have, by building the same header
        /// without opening any file.
        /// </summary>
        public static long GetSizeForFiles(string[] Files)
        {
            long I = 0;
            using (MemoryStream outStream = new MemoryStream())
            {
                _AddToHead(outStream, Encoding.ASCII.GetBytes(HeaderText));
                _AddToHead(outStream, BitConverter.GetBytes(Convert.ToInt32(Files.Length)));
                foreach (string FileName in Files)
                {
                    FileInfo Infos = new FileInfo(FileName);
                    I += Infos.Length;
                    _AddToHead(outStream, BitConverter.GetBytes(Infos.Length));
                }
                return outStream.Length + I;
            }
        }

        /// <summary>
        /// Opens the file that holds Position and seeks it to the matching offset; a header
        /// position opens the first file at its start, which Read relies on when it passes from the
        /// header into file data. With the 33-byte header and sizes 10, 20 and 30, position 40
        /// lands in the first file at offset 7 and position 50 in the second at offset 7; a
        /// position at or past Length throws ArgumentException.
        /// </summary>
        private void _PrepareFileInfoForPosition(long Position)
        {
            if (Position < _Header.Length)
            {
                if (_CurrentFileStream != null)
                    _CurrentFileStream.Close();
                _CurrentFileStream = File.OpenRead(_Files[0].Path);
                _CurrentFileIndex = 0;
                return;
            }
            int i = 0;
            long end = _Header.Length;
            foreach (StreamMakerFileInfo FileInfo in _Files)
            {
                if (Position < end + FileInfo.Size)
                {
                    if (_CurrentFileStream != null)
                        _CurrentFileStream.Close();
                    _CurrentFileStream = File.OpenRead(_Files[i].Path);
                    _CurrentFileStream.Seek(Position - end, SeekOrigin.Begin);
                    _CurrentFileIndex = i;
                    return;
                }
                end += FileInfo.Size;
                i++;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Compares the first line of the folder's md5 file with a fingerprint. The other files,
        /// sorted with NaturalComparer, then post.gz and then common.gz give their MD5 text in that
        /// order, and the MD5 of that concatenation as UTF-8 must equal the stored line exactly.
        /// Only files directly in Folder are seen, and ArgumentException is thrown when the md5
        /// file is missing or its first line is empty.
        /// </summary>
        public static bool CheckIntegrity(string Folder)
        {
            List<string> Files = new List<string>(Directory.GetFiles(Folder));
            string Md5ToFound = string.Empty;
            string CommonFile = string.Empty;
            string PostFile = string.Empty;
            string CommonMd5 = string.Empty;
            string PostMd5 = string.Empty;
            string Md5File = string.Empty;
            foreach (string sFile in Files)
            {
                if (Path.GetFileName(sFile) == "md5")
                {
                    Md5File = sFile;
                    using (FileStream sr = File.Open(sFile, FileMode.Open))
                        using (StreamReader sReader = new StreamReader(sr))
                            Md5ToFound = sReader.ReadLine();
                }
                else if (Path.GetFileName(sFile) == "common.gz")
                    CommonFile = sFile;
                else if (Path.GetFileName(sFile) == "post.gz")
                    PostFile = sFile;
            }
            if (Md5ToFound == string.Empty)
                throw new ArgumentException(LoadResources.LoadPack.Translate("Impossible de vérifier l'integrité du dossier !"));
            // The md5, post.gz and common.gz entries are taken out so that post.gz and common.gz
            // count once, at the fixed end of the order.
            Files.Remove(Md5File);
            Files.Remove(PostFile);
            Files.Remove(CommonFile);
            Files.Sort(new TemplateObjet.NaturalComparer());

            string Fingerprint = string.Empty;
            foreach (string sFile in Files)
                Fingerprint += MD5_FileStream.GetFileMD5(sFile);
            Fingerprint += MD5_FileStream.GetFileMD5(PostFile);
            Fingerprint += MD5_FileStream.GetFileMD5(CommonFile);
            byte[] Bytes = System.Text.Encoding.UTF8.GetBytes(Fingerprint);
            MD5 Md5 = MD5.Create();
            Md5.TransformBlock(Bytes, 0, Bytes.Length, null, 0);
            Md5.TransformFinalBlock(new byte[0], 0, 0);
            Fingerprint = MD5_FileStream.GetStringMD5(Md5.Hash);
            if (Md5ToFound == Fingerprint)
                return true;
            return false;
        }

        /// <summary>
        /// Serves header bytes first from the current position, then file data; when a file returns
        /// 0 bytes the next one is opened, and the loop ends after the last file, so a short count
        /// or 0 means end of stream. Reading 50 bytes at position 20 of the 93-byte example copies
        /// 13 header bytes, 10 from the first file and 27 from the second, and moves Position to
        /// 70.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int rc = 0;
            if (_InternalPosition < _Header.Length)
            {
                int CopyCount = (int)(_Header.Length - _InternalPosition);
                if (CopyCount > count)
                    CopyCount = count;
                Array.Copy(_Header, _InternalPosition, buffer, offset, CopyCount);
                rc += CopyCount;
                count -= CopyCount;
                offset += CopyCount;
            }
            while (count > 0)
            {
                int Done = _CurrentFileStream.Read(buffer, offset, count);
                if (Done > 0)
                {
                    offset += Done;
                    rc += Done;
                    count -= Done;
                }
                else
                {
                    if (_CurrentFileIndex + 1 < _Files.Count)
                    {
                        _CurrentFileStream.Close();
                        _CurrentFileStream = File.OpenRead(_Files[++_CurrentFileIndex].Path);
                    }
                    else break;
                }
            }
            _InternalPosition += rc;
            return rc;
        }

        /// <summary>
        /// Begin sets the position, Current adds offset to it, and End subtracts offset from
        /// Length, so End with offset 3 on the 93-byte example gives 90; the matching file is then
        /// opened, so a result at or past Length throws.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    _InternalPosition = offset;
                    break;
                case SeekOrigin.Current:
                    _InternalPosition = offset + Position;
                    break;
                case SeekOrigin.End:
                    _InternalPosition = _Size - offset;
                    break;
            }
            _PrepareFileInfoForPosition(_InternalPosition);
            return _InternalPosition;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
