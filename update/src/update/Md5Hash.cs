using System;
using System.IO;
using System.Security.Cryptography;

namespace update
{
    /// <summary>
    /// Objet utilitaire de gestion de l'empreinte MD5 (signature) des fichiers
    /// </summary>
    public class Md5Hash
    {
        /// <summary>
        /// Calcul de l'empreinte MD5 d'un tableau d'octets (grille)
        /// </summary>
        public static Byte[] Hash(Byte[] data)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(data);
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un tableau d'octets (grille) à partir du début du tableau, au nombre d'octets spécifié
        /// </summary>
        public static Byte[] Hash(Byte[] data, int Length)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(data, 0, Length);
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un flux d'informations (fichier)
        /// </summary>
        public static Byte[] Hash(Stream Flux)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            return md5.ComputeHash(Flux);
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un flux fichier
        /// </summary>
        public static Byte[] Hash(string Filename)
        {
            // FileShare.ReadWrite lets a file that another process still has open be hashed.
            Stream F = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                return md5.ComputeHash(F);
            }
            finally
            {
                F.Close();
            }
        }

        /// <summary>
        /// Mise en forme des 16 octets d'une empreinte MD5 en un ensemble d'octets affichable
        /// </summary>
        public static string FormatHash(Byte[] Hash, bool Separated)
        {
            if (Separated) // si l'option sépararation est setté
            {
                string hash = "";
                foreach (byte b in Hash)
                {
                    // Each byte becomes two lowercase hex digits, e.g. 0x0A gives "0a"; the
                    // separated form looks like "0a-ff-...".
                    hash += "-" + string.Format("{0:x2}", b);
                }
                // Drops the leading dash; an empty hash array would make Substring(1) throw.
                return hash.Substring(1); // virer le premier tiret
            }
            else
            {
                string hash = "";
                // boucle sur chaque octets du Xème byte
                foreach (byte b in Hash)
                {
                    // A 16-byte MD5 becomes 32 hex characters.
                    hash += string.Format("{0:x2}", b);
                }
                return hash;
            }
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un tableau d'octets (grille) et mise en forme pour l'affichage
        /// </summary>
        public static string HexaHash(Byte[] data)
        {
            return FormatHash(Hash(data), false);
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un tableau d'octets (grille) et mise en forme pour l'affichage à partir du début du tableau, au nombre d'octets spécifié
        /// </summary>
        public static string HexaHash(Byte[] data, int Len)
        {
            return FormatHash(Hash(data, Len), false);
        }

        /// <summary>
        /// Calcul de l'empreinte MD5 d'un tableau d'octets (grille) et mise en forme pour l'affichage en séparant les bytes finaux par des tirets
        /// </summary>
        public static string SeparatedHexaHash(Byte[] data)
        {
            return FormatHash(Hash(data), true);
        }
    }
}
