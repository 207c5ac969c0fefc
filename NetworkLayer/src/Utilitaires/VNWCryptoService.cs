using System.Security.Cryptography;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Déchiffrage d'un bloc de données avec l'algorithme symétrique (clé et IV) d'un correspondant.
    /// </summary>
    public class VNWCryptoService
    {
        private readonly SymmetricAlgorithm _Provider;

        public VNWCryptoService(SymmetricAlgorithm Provider)
        {
            _Provider = Provider;
        }

        public byte[] Decrypt(byte[] Data)
        {
            using (ICryptoTransform Decryptor = _Provider.CreateDecryptor())
            {
                return Decryptor.TransformFinalBlock(Data, 0, Data.Length);
            }
        }
    }
}
