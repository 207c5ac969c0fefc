/*
 * Computes MD5 digests of byte arrays, array prefixes, streams or files, and renders them as
 * lowercase hex text with or without dashes. The HexaHash helpers feed a byte-array Hash overload
 * into FormatHash.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace JaldaNex
{
	public class Md5Hash
    {
		public static byte[] Hash(byte[] data)
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			return md5.ComputeHash(data);
		}

        public static byte[] Hash(byte[] data, int Length)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // Only the first Length bytes, starting at offset 0, are hashed.
            return md5.ComputeHash(data, 0, Length);
        }

		public static byte[] Hash(Stream Flux)
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			return md5.ComputeHash(Flux);
		}

		public static byte[] Hash(string Filename)
		{
			// FileShare.ReadWrite allows the read even while other handles have the file open for
			// writing, and the finally block closes it even if hashing throws.
			Stream f = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try
			{
				MD5 md5 = new MD5CryptoServiceProvider();
				return md5.ComputeHash(f);
			}
			finally
			{
				f.Close();
			}
		}

        public static string FormatHash(byte[] Hash, Boolean Separated)
        {
            if (Separated)
            {
                string retval = "";

                foreach (byte b in Hash)
                    retval += "-" + String.Format("{0:x2}", b);

                // Each byte adds a leading dash, so dropping the first character turns {0x0A,
                // 0xFF} into "0a-ff". An empty array leaves an empty string, and Substring(1) then
                // throws.
                return retval.Substring(1);
            }
            else
            {
                string retval = "";

                foreach (byte b in Hash)
                    retval += String.Format("{0:x2}", b);

                return retval;
            }
        }

        public static string HexaHash(byte[] data)
        {
            return FormatHash(Hash(data), false);
        }

        public static string HexaHash(byte[] data, int Len)
        {
            return FormatHash(Hash(data, Len), false);
        }

        public static string SeparatedHexaHash(byte[] data)
        {
            return FormatHash(Hash(data), true);
        }
    }
}
