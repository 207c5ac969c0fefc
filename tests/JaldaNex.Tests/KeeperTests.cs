/*
 * Checks the machine binding of a licence. On Unix the computer id is "HWA:" followed by a MAC
 * address. A JaldaNexKeeper saved to disk reloads with its NUR and licence id, but only while its
 * NUR, licence id, computer id and hash attribute are untouched.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace JaldaNex.Tests
{
    public class KeeperTests
    {
        [Fact]
        public void ComputerIdOnUnixIsTheMacOfTheNetworkCard()
        {
            // On other platforms the test returns at once and passes without checking anything.
            if (Environment.OSVersion.Platform != PlatformID.Unix) return;
            Assert.Matches(new Regex("^HWA:([0-9a-fA-F]{2}:){5}[0-9a-fA-F]{2}$"), JaldaNexKeeper.GetComputerID());
        }

        [Fact]
        public void ValidatorFileBindsTheLicenceToThisMachine()
        {
            string path = Path.GetTempFileName();
            try
            {
                JaldaNex l;
                // The swapped keys are needed only to read the licence; the keeper is built after
                // they are restored.
                using (new TestKeys())
                    l = JaldaNex.CreateLicenceFromString(TestKeys.Licence("L-10", 1));
                JaldaNexKeeper k = new JaldaNexKeeper(l, 7);
                // The sign can be recomputed from the magic number, the licence id and the NUR,
                // here 7.
                Assert.Equal(k.GetSign(), JaldaNexKeeper.GetSign(k.GetMagicNumber(), "L-10", 7));
                k.SaveToDisk(path, k.GetSign());

                JaldaNexKeeper back = JaldaNexKeeper.LoadFromDisk(path);
                Assert.Equal(7, back.NUR);
                Assert.True(back.IsCorresponding("L-10"));
                Assert.False(back.IsCorresponding("L-11"));

                string xml = File.ReadAllText(path);
                foreach (string forged in new[] {
                    xml.Replace("<NUR>7</NUR>", "<NUR>8</NUR>"),
                    xml.Replace("<LicenceID>L-10</LicenceID>", "<LicenceID>L-11</LicenceID>"),
                    xml.Replace("<ComputerID>" + k.ComputerID, "<ComputerID>HWA:00:11:22:33:44:55"),
                    xml.Replace(" hash=\"" + k.GetSign() + "\"", "") })
                {
                    File.WriteAllText(path, forged);
                    // Assert.Throws needs exactly System.Exception, not a subclass, from each
                    // forged load.
                    Assert.Throws<Exception>(() => JaldaNexKeeper.LoadFromDisk(path));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
