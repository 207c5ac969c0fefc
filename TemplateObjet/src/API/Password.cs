/*
 * Builds a random password of the requested length, drawing each character from a fixed alphabet
 * with a cryptographic random generator.
 */
using System;
using System.Security.Cryptography;

namespace TemplateObjet.API
{
	/// <summary>
	/// Description résumée de Password.
	/// </summary>
	public class Password
	{
		public static string CreateRandomPassword(int passwordLength)
		{

			string allowedChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
			char[] chars = new char[passwordLength];
			using (RNGCryptoServiceProvider rd = new RNGCryptoServiceProvider())
			{
				byte[] buffer = new byte[4];
				for (int i=0; i<passwordLength; i++)
				{
					rd.GetBytes(buffer);
					// Four random bytes become a uint, and its remainder modulo the alphabet
					// length picks the character index.
					chars[i] = allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)];
				}
			}

			return new string(chars);
		}
	}
}
