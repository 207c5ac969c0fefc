/*
 * Checks the signed licence of JaldaNex. The product carries only a public key, so these tests
 * make and read licences inside a TestKeys scope that installs a run-time pair; outside that scope
 * the product key refuses the same XML. The tests cover the refusal of tampered, unsigned and
 * foreign-signed XML, the reading of counts, options with an expiry date, the licence expiry with
 * its grace, and the seat tokens derived from the counts.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace JaldaNex.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void ProductShipsOnlyThePublicHalfOfItsKey()
        {
            Assert.NotNull(new JaldaNex());
            Assert.NotNull(JaldaNex.ZALVARENPublicKey);
            Assert.True(JaldaNex.ZALVARENPublicKey.PublicOnly);
            Assert.Null(JaldaNex.ZALVARENPrivateKey);
            // With no private key in the product, GenerateLicence cannot sign and throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new JaldaNex().GenerateLicence(null));
        }

        [Fact]
        public void SignedLicenceIsReadAndTheProductKeyRefusesIt()
        {
            string xml;
            using (new TestKeys())
            {
                xml = TestKeys.Licence("L-1", 2);
                JaldaNex l = JaldaNex.CreateLicenceFromString(xml);
                Assert.Equal("L-1", l.LicenceID);
                // The values come from TestKeys.Licence: NbMagasins "1", NbCaisses 2 and
                // NbConsoles "0", so a count of zero reads as not having the option.
                Assert.Equal(1, l.Magasins);
                Assert.True(l.HaveOption(JaldaNexOptions.NbCaisses));
                Assert.False(l.HaveOption(JaldaNexOptions.NbConsoles));
                // A licence that carries every count is not a partial copy; the
                // Serial-plus-NbMagasins licence below is one.
                Assert.False(l.IsPartialCopy);
            }
            // Signed by a key the product does not know: refused.
            Assert.Throws<CannotReadLicenceException>(() => JaldaNex.CreateLicenceFromString(xml));
        }

        [Fact]
        public void UnsignedOrTamperedLicenceIsRefused()
        {
            using (TestKeys k = new TestKeys())
            {
                string xml = TestKeys.Licence("L-2", 1);
                Assert.Throws<CannotReadLicenceException>(() =>
                    JaldaNex.CreateLicenceFromString(xml.Replace("<NbMagasins>1</NbMagasins>", "<NbMagasins>50</NbMagasins>")));
                string unsigned = "<licence><options><Serial>L-2</Serial><NbMagasins>50</NbMagasins></options></licence>";
                Assert.Throws<CannotReadLicenceException>(() => JaldaNex.CreateLicenceFromString(unsigned));
                // Hash made with the right algorithm over the right buffer, but with another key.
                string data = "NbMagasins=50;Serial=L-2;";
                byte[] other = new RSACryptoServiceProvider(1024).SignData(Encoding.ASCII.GetBytes(data), new SHA1CryptoServiceProvider());
                string forged = "<licence hash=\"" + Convert.ToBase64String(other) + "\"><options><Serial>L-2</Serial><NbMagasins>50</NbMagasins></options></licence>";
                Assert.Throws<CannotReadLicenceException>(() => JaldaNex.CreateLicenceFromString(forged));
                // The same buffer signed with the key in force is accepted: the refusals above come from the signature.
                byte[] good = k.Pair.SignData(Encoding.ASCII.GetBytes(data), new SHA1CryptoServiceProvider());
                string ok = "<licence hash=\"" + Convert.ToBase64String(good) + "\"><options><Serial>L-2</Serial><NbMagasins>50</NbMagasins></options></licence>";
                // This is accepted only because the pair in force signed the buffer; the 50 stores
                // are then read from the XML.
                Assert.Equal(50, JaldaNex.CreateLicenceFromString(ok).Magasins);
                Assert.True(JaldaNex.CreateLicenceFromString(ok).IsPartialCopy);
            }
        }

        [Fact]
        public void OptionValidUntilAndExpiryAreRead()
        {
            using (new TestKeys())
            {
                JaldaNex past = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-3", 1, "OptionPocketPC", "1/1=01-01-2000"));
                Assert.False(past.HaveOption(JaldaNexOptions.OptionPocketPC));
                // An option valued "1/1=date" with a past date is not held and reads as "0", but
                // GetOptionExpirationDate still gives the day-month-year date after "=".
                Assert.Equal("0", past.GetOption(JaldaNexOptions.OptionPocketPC));
                Assert.Equal(new DateTime(2000, 1, 1), past.GetOptionExpirationDate(JaldaNexOptions.OptionPocketPC));
                JaldaNex future = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-4", 1, "OptionPocketPC", "1/1=31-12-2999"));
                Assert.True(future.HaveOption(JaldaNexOptions.OptionPocketPC));
                Assert.True(future.ContainsAll(JaldaNexOptions.OptionPocketPC, JaldaNexOptions.NbCaisses));
                // ContainsAll is true only when every listed option is held, and
                // OptionSiteInternet was never set.
                Assert.False(future.ContainsAll(JaldaNexOptions.OptionPocketPC, JaldaNexOptions.OptionSiteInternet));

                JaldaNex exp = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-5", 1, "ExpirationDate", "2020-06-01"));
                Assert.Equal(new DateTime(2020, 6, 1), exp.GetExpirationDate());
                // With the expiry on 1 June and 15 days of grace, 16 June is still allowed and 17
                // June is not.
                Assert.False(exp.IsDisallowed(new DateTime(2020, 6, 16)));   // 15 days of grace
                Assert.True(exp.IsDisallowed(new DateTime(2020, 6, 17)));
                // Without an argument the current clock is used, which is long past the 2020
                // expiry.
                Assert.True(exp.IsDisallowed());
                Assert.False(future.IsDisallowed());                          // no expiry date
            }
        }

        [Fact]
        public void SeatTokensComeFromTheLicenceOnly()
        {
            using (new TestKeys())
            {
                JaldaNex l = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-6", 3));
                Dictionary<TokenKind, int> n = l.NbOriginalTokens();
                Assert.Equal(1, n[TokenKind.Central]);
                Assert.Equal(3, n[TokenKind.Caisse]);
                Assert.Equal(1, n[TokenKind.Gestion]);

                TokensCollection seats = new TokensCollection(l);
                seats.CreateFromOriginals();
                // The seats made from the originals number 1 Central + 3 Caisse + 1 Gestion = 5,
                // because the other counts are "0".
                Assert.Equal(5, seats.Count);
                // A token rebuilt from its XML is a new object yet is still found, so Contains
                // compares content.
                Token t = Token.LoadFromXml(new Token(l.OriginalTokens[1]).SaveToXml());
                Assert.True(seats.Contains(t));

                JaldaNex other = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-7", 1));
                // The seats of L-6 refuse a token of licence L-7 with exactly Exception.
                Assert.Throws<Exception>(() => seats.Add(new Token(other.OriginalTokens[0])));

                string xml = l.OriginalTokens[1].ToString();
                // Turning a Caisse original token into Central in its XML makes loading it fail.
                Assert.Throws<Exception>(() => OriginalToken.LoadFromXml(xml.Replace("<kind>Caisse</kind>", "<kind>Central</kind>")));
            }
        }
    }
}
