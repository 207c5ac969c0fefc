/*
 * Holds the settings agreed with one network peer: protocol version, zipping level, packet flags,
 * network path and the symmetric cipher for packets. SetCryptingMethod builds a DES, 3DES or AES
 * provider from a caller key with a fixed IV. GenerateKey makes a random key and passes it through
 * SetCryptingMethod. The stored provider is what the packet stream uses for encrypted packets, so
 * a method must be set before such packets are sent.
 */
using System;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using LoadResources;
using TemplateObjet;

namespace NetworkLayer.Comm
{
    public sealed class VNWCapabilities
    {


        [Flags]
        public enum PacketOptions
        {
            None = 0,
            NP = 1
        }
 
        public int ProtocolVersion = 1;
        /// <summary>
        /// Only values above 100 count as zipping support; ToString prints the zip part only in
        /// that case.
        /// </summary>
        public int SupportZipping; // const > 100
        public PacketOptions ProtocolFlags;
        public VNWTypeNetPath TypeNetwork;
        public bool IsFromZALVAREN;
        public bool IsNetworkSure;
        /// <summary>
        /// Its ASCII bytes are the IV for both DES and 3DES, whose block is 8 bytes, so its length
        /// must stay at 8.
        /// </summary>
        public const string _DESIV = "Rensaren"; // 8 octets
        /// <summary>
        /// Only the first block-size bytes of its ASCII encoding become the AES IV, so it must be
        /// at least that long.
        /// </summary>
        public const string _AESIV = "RensarenIsTheBestOfTheWorld.YesSir,IamSure!";
        VNWCryptingMethod _CryptMethod = VNWCryptingMethod.None;

        /// <summary>
        /// True only for a WAN path whose peer is not flagged IsFromZALVAREN; a LAN path is never
        /// outside.
        /// </summary>
        public bool IsOutsideLAN{ get { return ( TypeNetwork == VNWTypeNetPath.WAN && !IsFromZALVAREN); } }
        public VNWCryptingMethod CryptingMethod { get { return _CryptMethod; } }
        internal System.Security.Cryptography.SymmetricAlgorithm _CryptProvider = null;
        public System.Security.Cryptography.SymmetricAlgorithm CryptProvider { get { return _CryptProvider; } }
        /// <summary>
        /// On any failure, including a key of the wrong size, both the method and the provider are
        /// reset to None before the exception is rethrown, so no half-set cipher remains. With None
        /// the key is not read and may be null.
        /// </summary>
        public void SetCryptingMethod(VNWCryptingMethod Method, byte[] Key)
        {
            try
            {
                System.Security.Cryptography.SymmetricAlgorithm Sec;
                switch (Method)
                {
                    case VNWCryptingMethod.None:
                        Sec = null;
                        break;
                    case VNWCryptingMethod.DES:
                        Sec = new System.Security.Cryptography.DESCryptoServiceProvider();
                        // The size is checked in bits: an 8-byte key gives 64, the DES size, while
                        // a 16-byte key fails here and reaches the catch.
                        if (!Sec.ValidKeySize(Key.Length * 8)) throw new System.Security.Cryptography.CryptographicException(LoadResources.LoadPack.Translate("La clé DES spécifiée n'a pas une longueur compatible avec le système de cryptage local"));
                        Sec.Key = Key;
                        Sec.IV = System.Text.Encoding.ASCII.GetBytes(_DESIV);
                        break;
                    case VNWCryptingMethod.DES3:
                        Sec = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                        if (!Sec.ValidKeySize(Key.Length * 8)) throw new System.Security.Cryptography.CryptographicException(LoadResources.LoadPack.Translate("La clé 3DES spécifiée n'a pas une longueur compatible avec le système de cryptage local"));
                        Sec.Key = Key;
                        Sec.IV = System.Text.Encoding.ASCII.GetBytes(_DESIV);
                        break;
                    case VNWCryptingMethod.AES:
                        Sec = System.Security.Cryptography.Rijndael.Create();
                        if (!Sec.ValidKeySize(Key.Length * 8)) throw new System.Security.Cryptography.CryptographicException(LoadResources.LoadPack.Translate("La clé AES spécifiée n'a pas une longueur compatible avec le système de cryptage local"));
                        Sec.Key = Key;
                        // Rijndael.Create defaults to a 128-bit block, so the IV is 16 bytes taken
                        // from the start of _AESIV.
                        byte[] nIV = new byte[Sec.BlockSize/8];
                        System.Array.Copy(System.Text.Encoding.ASCII.GetBytes(_AESIV), nIV, nIV.Length);
                        Sec.IV = nIV;
                        break;
                    default:
                        throw new System.NotSupportedException();
                }
                _CryptMethod = Method;
                _CryptProvider = Sec;
            }
            catch
            {
                _CryptProvider = null;
                _CryptMethod = VNWCryptingMethod.None;
                throw;
            }
        }

        /// <summary>
        /// The provider made here only yields a random key of its default size; SetCryptingMethod
        /// then builds a new provider from that key. None clears any current cipher.
        /// </summary>
        public void GenerateKey(VNWCryptingMethod Method)
        {
            System.Security.Cryptography.SymmetricAlgorithm Sec;
            switch (Method)
            {
                case VNWCryptingMethod.None:
                    Sec = null;
                    break;
                case VNWCryptingMethod.DES:
                    Sec = new System.Security.Cryptography.DESCryptoServiceProvider();
                    break;
                case VNWCryptingMethod.DES3:
                    Sec = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                    break;
                case VNWCryptingMethod.AES:
                    Sec = System.Security.Cryptography.Rijndael.Create();
                    break;
                default:
                    throw new System.NotSupportedException();
            }
            if (Sec != null)
            {
                Sec.GenerateKey();
                SetCryptingMethod(Method, Sec.Key);
            }
            else SetCryptingMethod(VNWCryptingMethod.None, null);
        }

        /// <summary>
        /// Example: version 1, no cipher, SupportZipping 150 and flags NP give "protocol1,
        /// zip(150), opt='NP'"; with flags None the end reads opt='None'.
        /// </summary>
        public override string ToString()
        {
            StringBuilder Out = new StringBuilder();
            Out.Append("protocol");
            Out.Append(ProtocolVersion);
            Out.Append(", ");
            if (_CryptMethod != VNWCryptingMethod.None)
            {
                Out.Append(EnumDescription.ReturnDescription(_CryptMethod));
                Out.Append(", ");
            }
            if (SupportZipping > 100)
            {
                Out.Append("zip(");
                Out.Append(SupportZipping);
                Out.Append("), ");
            }
            Out.Append("opt='");
            Out.Append(Enum.Format(typeof(PacketOptions), ProtocolFlags, "G"));
            Out.Append("'");
            return Out.ToString();
        }
    }
}
