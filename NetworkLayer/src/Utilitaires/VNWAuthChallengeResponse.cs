/*
 * GetResponse returns the Base64 HMAC-SHA1 of a challenge, keyed with a password.
 * GenerateChallenge and ResolveChallenge pair up: a random secret is RSA-encrypted with a public
 * key and recovered as Base64 with the private key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NetworkLayer.Utilitaires {
	/// <summary>
	/// Handle HMAC challenge/response for authentification
	/// </summary>
	public class VNWAuthChallengeResponse {
		/// <summary>
		/// Build the response from a challenge
		/// </summary>
		/// <returns>BASE64(HMAC_SHA1(password,defi))</returns>
		public static string GetResponse(string password,string defi) {
			byte[] Password		= Encoding.ASCII.GetBytes(password);
			byte[] Defi			= Encoding.ASCII.GetBytes(defi);
			
			HMACSHA1 SHA = new HMACSHA1(Password);
			
			CryptoStream stream = new CryptoStream(Stream.Null,SHA,CryptoStreamMode.Write);
			stream.Write(Defi,0,Defi.Length);
			// Closing the CryptoStream finishes the HMAC; SHA.Hash is only set after that.
			stream.Close();
			
			byte[] res = SHA.Hash;
			
			return Convert.ToBase64String(res);
		}
		
		public static void GenerateChallenge(RSACryptoServiceProvider PublicKey,out string Challenge,out string Response)
		{
			// A 2048-bit key gives 2048/12 = 170 random bytes. Response is their Base64, which
			// ResolveChallenge returns from the challenge with the matching private key.
			byte[] Defi = new byte[PublicKey.KeySize/12];
			
			RNGCryptoServiceProvider G = new RNGCryptoServiceProvider();
			G.GetBytes(Defi);
			
			Challenge = Convert.ToBase64String(PublicKey.Encrypt(Defi,false));
			Response = Convert.ToBase64String(Defi);
		}
		
		public static string ResolveChallenge(RSACryptoServiceProvider PrivateKey,string Challenge)
		{
			byte[] Defi;
			
			Defi = PrivateKey.Decrypt(Convert.FromBase64String(Challenge),false);
			
			return Convert.ToBase64String(Defi);
		}
	}
}
