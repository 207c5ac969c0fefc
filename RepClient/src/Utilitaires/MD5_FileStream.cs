/*
 * Computes MD5 digests and formats them as lowercase hexadecimal; GetFileMD5 streams a file
 * through MD5 and passes the digest to GetStringMD5.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Empreintes MD5 en hexadécimal minuscule (comme md5sum).
	/// </summary>
	public static class MD5_FileStream
	{
		public static string GetFileMD5(string Filename)
		{
			using (FileStream fs = File.OpenRead(Filename))
			using (MD5 Md5 = MD5.Create())
				return GetStringMD5(Md5.ComputeHash(fs));
		}

		public static string GetStringMD5(byte[] Hash)
		{
			StringBuilder sb = new StringBuilder(Hash.Length * 2);
			// "x2" pads each byte to two lowercase digits, so 10 gives "0a" and a 16-byte MD5
			// digest gives 32 characters.
			foreach (byte b in Hash)
				sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}
}
