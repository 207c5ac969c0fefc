using System;
using System.IO;
using System.IO.Compression;
using HTTP = HttpServer.Constantes.HTTP;

namespace HttpServer
{
    public class HttpCacheItem
    {
        /// <summary>
        /// Type de contenu de cette entrée
        /// </summary>
        public readonly HTTP.ContentTypes ContentType = HTTP.ContentTypes.HTML;
        /// <summary>
        /// Indique si les données sont compressées ou pas
        /// </summary>
        public readonly bool Zipped = true;

        public DateTime DataCreatedTime = DateTime.Now;

        /// <summary>
        /// Stockage de la taille de l'entree en octets
        /// </summary>
        public readonly Int64 Size;

        public readonly Int64 UncompressedSize;

        /// <summary>
        /// Données contenues dans l'entrée
        /// </summary>
        private byte[] _Data;

        private HttpCacheItem(HTTP.ContentTypes CT,  Int64 Size, Int64 uSize, bool Zip)
        {
            ContentType = CT;
            this.Size = Size;
            this.UncompressedSize = uSize;
            Zipped = Zip;
        }

        /// <summary>
        /// Créé une MemoryStream à chaque appel contenant les données en Cache
        /// </summary>
        /// <returns>La stream décompressée</returns>
        public Stream CreateStream()
        {
            return new MemoryStream(_Data);
        }

        /// <summary>
        /// Reads FileData from its current position to the end, gzip-compressing the data when Zip
        /// is true.
        /// </summary>
        public static HttpCacheItem CreateCacheEntry(HTTP.ContentTypes ContentType, bool Zip, Stream FileData, DateTime CreateDate)
        {
            MemoryStream _ds = new MemoryStream();
            Stream _ds2;
            Int64 _FileStartPos = FileData.Position;
            
            if (Zip)
                _ds2 = new GZipStream(_ds, CompressionMode.Compress, true);
            else
                _ds2 = _ds;

            byte[] _buffer = new byte[0xFFFF];
            int _nb;
            while (true)
            {
                _nb = FileData.Read(_buffer, 0, _buffer.Length);
                if (_nb <= 0)
                    break;
                _ds2.Write(_buffer, 0, _nb);
            }

            _ds2.Flush();
            // The gzip stream has to be closed before the size is taken, otherwise the trailing
            // bytes would be missing.
            if (Zip)
                _ds2.Close();

            // Size is the stored byte count and UncompressedSize is how much was read from the
            // source.
            HttpCacheItem _Entry = new HttpCacheItem(ContentType, _ds.Position, FileData.Position - _FileStartPos, Zip);
            _Entry.DataCreatedTime = CreateDate;

            _ds.Seek(0, SeekOrigin.Begin);
            _Entry._Data = _ds.ToArray();

            return _Entry;
        }
    }
}
