/*
 * Keeps an in-memory map from a remote file name to an HttpCacheItem, filled from files or streams
 * and read back by name. Every read and write of the map locks the dictionary itself, so threads
 * can share one instance. The total stored size is kept in a field and recomputed only after a
 * change marks it stale with -1.
 */
using System;
using System.IO;
using System.Collections.Generic;
using HttpServer.Constantes;

namespace HttpServer
{
    public class HttpCache
    {
        private Dictionary<string, HttpCacheItem> _CacheEntries = new Dictionary<string, HttpCacheItem>();

        /// <summary>
        /// Sum of the stored sizes of all entries, or -1 when an add, delete or clear has made it
        /// stale.
        /// </summary>
        private Int64 _CacheSize = -1;

        public Int64 CacheSize
        {
            get 
            {
                // The stale check runs outside the lock; only the recomputation takes it, and a
                // fresh value is returned without locking.
                if (_CacheSize < 0)
                {
                    lock (_CacheEntries)
                    {
                        _ComputeCacheSize();
                        return _CacheSize;
                    }
                }
                return _CacheSize; 
            }
        }

        /// <summary>
        ///  Nb d'entrée dans le cache
        /// </summary>
        public int CacheNb
        {
            get
            {
                lock (_CacheEntries)
                {
                    return _CacheEntries.Count;
                }
            }
        }

        /// <summary>
        /// Adds up each item's Size, the byte count of its stored data (compressed when the item
        /// was zipped), e.g. entries of 100 and 250 bytes give 350.
        /// </summary>
        private void _ComputeCacheSize()
        {
            Int64 _siz = 0;
            lock (_CacheEntries)
            {
                foreach (KeyValuePair<string, HttpCacheItem> kp in _CacheEntries)
                {
                    _siz += kp.Value.Size;
                }
            }
            _CacheSize = _siz;
        }

        public void AddFromFile(string SourceFilename, string RemoteFilename, Constantes.HTTP.ContentTypes ContentType, bool Zip)
        {
            // The file's UTC last-write time becomes the item's data date.
            DateTime _LastWriteTime = File.GetLastWriteTimeUtc(SourceFilename);
            FileStream _source = File.OpenRead(SourceFilename);
            try
            {
                AddFromStream(_source, _LastWriteTime, RemoteFilename, ContentType, Zip);
            }
            finally
            {
                // The file is closed even when reading or compressing it throws.
                _source.Close();
            }
        }

        public void AddFromStream(Stream Source, DateTime CreatedDate, string RemoteFilename, Constantes.HTTP.ContentTypes ContentType, bool Zip)
        {
            // The item is built before the lock is taken, so reading and compressing the stream
            // does not block other cache users.
            HttpCacheItem _item = HttpCacheItem.CreateCacheEntry(ContentType, Zip, Source,CreatedDate);
            lock (_CacheEntries)
            {
                // An existing name is overwritten, so the newest content wins.
                if (_CacheEntries.ContainsKey(RemoteFilename))
                {
                    _CacheEntries[RemoteFilename] = _item;
                }
                else
                {
                    _CacheEntries.Add(RemoteFilename, _item);
                }
                // Marks the total size stale for the next CacheSize read.
                _CacheSize = -1;
            }
        }

        public void CleanCache()
        {
            lock (_CacheEntries)
            {
                _CacheEntries.Clear();
                _CacheSize = -1;
            }
        }

        /// <summary>
        /// Efface le cache pour une entrée spécifique
        /// </summary>
        /// <param name="RemoteFilename">Nom de l'entrée</param>
        /// <returns>true si Cache supprimé</returns>
        public bool DeleteFromCache(string RemoteFilename)
        {
            lock (_CacheEntries)
            {
                // Returns false when the name is absent, leaving the cached size untouched.
                if (_CacheEntries.ContainsKey(RemoteFilename))
                {
                    _CacheEntries.Remove(RemoteFilename);
                    _CacheSize = -1;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Retoure l'entrée du cache si trouvé, null sinon
        /// </summary>
        /// <param name="RemoteFilename">Nom de l'entrée</param>
        /// <returns>HttpCacheEntry ou null</returns>
        public HttpCacheItem GetEntry(string RemoteFilename)
        {
            // Stays null when the name has no entry.
            HttpCacheItem _entry = null;
            lock (_CacheEntries)
            {
                if (_CacheEntries.ContainsKey(RemoteFilename))
                {
                    _entry = _CacheEntries[RemoteFilename];
                }
            }
            return _entry;
        }

    }
}
