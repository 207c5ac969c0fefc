using System;
using System.Security.Cryptography;
using Xunit;

// The tests below swap the static keys of JaldaNex for a pair made in memory, so they must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JaldaNex.Tests
{
    /// <summary>
    /// Puts an RSA pair made at run time (never written anywhere) in place of the product keys,
    /// and puts the product keys back on Dispose.
    /// </summary>
    sealed class TestKeys : IDisposable
    {
        readonly RSACryptoServiceProvider _pub = JaldaNex.ZALVARENPublicKey;
        readonly RSACryptoServiceProvider _priv = JaldaNex.ZALVARENPrivateKey;
        public readonly RSACryptoServiceProvider Pair = new RSACryptoServiceProvider(1024);

        public TestKeys()
        {
            JaldaNex.ZALVARENPrivateKey = Pair;
            JaldaNex.ZALVARENPublicKey = Pair;
        }

        public void Dispose()
        {
            JaldaNex.ZALVARENPublicKey = _pub;
            JaldaNex.ZALVARENPrivateKey = _priv;
        }

        /// <summary>A licence signed with the run-time key; values as the licence XML carries them.</summary>
        public static string Licence(string serial, int caisses, string extraName = null, string extraValue = null)
        {
            JaldaNex l = new JaldaNex();
            l[JaldaNexOptions.Serial] = serial;
            l[JaldaNexOptions.Name] = "Magasin test";
            l[JaldaNexOptions.NbMagasins] = "1";
            l[JaldaNexOptions.NbCaisses] = caisses.ToString();
            l[JaldaNexOptions.NbPosteGestions] = "1";
            l[JaldaNexOptions.NbShowRooms] = "0";
            l[JaldaNexOptions.NbConsoles] = "0";
            l[JaldaNexOptions.NbPosteConsultations] = "0";
            l[JaldaNexOptions.NbNegoces] = "0";
            if (extraName != null)
                l[(JaldaNexOptions)Enum.Parse(typeof(JaldaNexOptions), extraName)] = extraValue;
            return l.GenerateLicence(null);
        }
    }
}
