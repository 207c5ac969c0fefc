/*
 * Binds a licence and a station number (NUR) to the current machine. The machine ID comes from the
 * network hardware address on Unix or from the system volume's serial number elsewhere. It is
 * reduced to a short magic number and combined with the licence ID and NUR into a signature.
 * SaveToDisk writes a LicenceValidator element carrying that signature, and LoadFromXml recomputes
 * it from the stored values and throws on a mismatch. IsCorresponding compares the stored machine
 * and licence with the current ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using LoadResources;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Management;
using logger;

namespace JaldaNex
{
    // Permet de créer le fichier normal qui valide la licence sur la machine courante (ne prend pas en compte la limitation des postes en réseau)
    public class JaldaNexKeeper
    {
        #region Propriétés
        string _licenceID;
        /// <summary>
        /// Station number; GetSign writes it with at least three digits in front of the key.
        /// </summary>
        int _NUR = 0;
        public string LicenceID { get { return _licenceID; } }
        public int NUR { get { return _NUR; } }
        public string ComputerID { get { return _computerID; } }
        #endregion
        
        // controle
        ControlDroit ControlDroit = new ControlDroit();

        // Données invariables
        static byte[] SyncProtectKey = new Byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        /// <summary>
        /// Thirty-symbol alphabet for ConvertToBaseZALVAREN; 'Z' is not in it, so the left padding
        /// cannot be mistaken for a digit.
        /// </summary>
        static char[] BaseZALVAREN = new Char[] { '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K', 'L', 'N', 'P', 'Q', 'R', 'S', 'T', 'M',
                                                'V', 'W', 'X', 'Y' };
        
        string _computerID = "";
        
        /// <summary>
        /// Reads the machine ID, which can throw InvalidOperationException on Windows; LoadFromXml
        /// uses this constructor and then overwrites the ID with the stored one.
        /// </summary>
        public JaldaNexKeeper()
        {
            // N'est utilisé que pour valider une sauvegarde d'une licence, NE PAS UTILISER pour la création de licence puisqu'elle sera en reseau (sinon commenter la validation de la licence dans le EDT correspondant)
            _computerID = GetComputerID();
        }
        public JaldaNexKeeper(JaldaNex Licence, int NUR)
        {
            _computerID = GetComputerID();
            this._NUR = NUR;
            this._licenceID = Licence.LicenceID;
        }

        public string GetMagicNumber()
        {
            string TxtToSign = "";
            TxtToSign += _computerID + ";";
            uint SumLetters = 1;
            // Multiplies (byte + 1) over the UTF-8 bytes, wrapping modulo 2^32 in an unchecked
            // context. Example: an empty computer ID leaves only ';' (59), giving 60, which
            // converts to "ZZZZZ42".
            foreach (byte B in Encoding.UTF8.GetBytes(TxtToSign)) SumLetters *= (((uint)B) + 1);
            return ConvertToBaseZALVAREN(SumLetters);
        }

        // obtention des numeros de série HW du support de la machine exécutante
        public static string GetComputerID()
        {
            string result = "";
            if (result == "")
            {
                // Unix path: runs /sbin/ifconfig and reads all of its output. The first line with
                // an HWaddr or ether token supplies the address (the last such token on that
                // line), and "unknowned" remains if none matches.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    string H = "unknowned";
                    Regex a = new Regex(@"(?:HWaddr|ether) (?<hwa>[^ ]+)", RegexOptions.IgnoreCase);
                    ProcessStartInfo XX = new ProcessStartInfo("/sbin/ifconfig");
                    XX.CreateNoWindow = true;
                    XX.UseShellExecute = false;
                    XX.RedirectStandardOutput = true;
                    Process p = System.Diagnostics.Process.Start(XX);
                    bool findAdr = false;
                    while (!p.StandardOutput.EndOfStream)
                    {
                        string line = p.StandardOutput.ReadLine();
                        if (!findAdr)
                            foreach (Match m in a.Matches(line))
                            {
                                H = m.Groups["hwa"].Value;
                                findAdr = true;
                            }
                    }
                    // Called only after the output has been read to the end, so the child cannot
                    // block on a full pipe.
                    p.WaitForExit();
                    result = "HWA:" + H;
                }
                else
                {
                    try
                    {
                        // Windows path: queries logical disks through WMI with a one-minute
                        // timeout and takes the serial of the disk whose DeviceID starts the
                        // system directory path. If no disk matches, the result stays empty.
                        ManagementObjectSearcher cogs = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk");
                        cogs.Options.Timeout = new TimeSpan(0, 1, 0);
                        ManagementObjectCollection coll = cogs.Get();
                        foreach (ManagementObject B in coll)
                        {
                            if (Environment.SystemDirectory.StartsWith(Convert.ToString(B["DeviceID"])))
                            {
                                result = "DSK:" + Convert.ToString(B["VolumeSerialNumber"]).Trim();
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // Any failure in the WMI block becomes this single exception, and the
                        // original error is not kept.
                        throw new InvalidOperationException(LoadPack.Translate("Impossible de déterminer l'identifiant de la machine ! Assurez vous que le service \"Infrastructure de gestion Windows\" est bien démarré !"));
                    }
                }
            }
            return result;
        }
        // Signature pour empêcher la modification du fichier licence
        public byte[] GetSignableBuffer()
        {
            return GetSignableBuffer(GetMagicNumber());
        }
        byte[] GetSignableBuffer(String MagicID)
        {
            // Semicolons delimit every field; magic "ZZZZZ42", licence L1 and NUR 5 give
            // ";ZZZZZ42;L1;5;".
            string BufToSign = ";" + MagicID + ";" + _licenceID + ";" + _NUR.ToString() + ";";
            return Encoding.ASCII.GetBytes(BufToSign);
        }
        public static string ConvertToBaseZALVAREN(UInt32 NbBase10)
        {
            string Result = "";
            UInt32 Number = NbBase10;
            while (Number > 0)
            {
                // Builds digits from the least significant upward by prepending, then pads to
                // seven with 'Z'. Example: 31 gives '3' (31 mod 30 = 1), then 1 gives '3', so "33"
                // becomes "ZZZZZ33"; zero gives "ZZZZZZZ". Since 30^7 exceeds 2^32, no UInt32
                // needs more than seven symbols.
                Result = BaseZALVAREN[Number % BaseZALVAREN.Length] + Result;
                Number /= (uint)BaseZALVAREN.Length;
            }
            return Result.PadLeft(7, 'Z');
        }
        public static string GetZALVARENKey(byte[] Data)
        {
            string Result = "";
            // Reads a 4-byte unsigned value at every sixth offset, converts each to seven symbols
            // and joins them with dashes; Substring(1) drops the leading dash. BitConverter uses
            // the platform's byte order.
            for (int i = 0; i < Data.Length; i += 6)
            {
                Result += "-";
                Result += ConvertToBaseZALVAREN(BitConverter.ToUInt32(Data, i));
            }
            return Result.Substring(1);
        }
        /// <summary>
        /// Signs a supplied magic number. It builds an instance, so it reads the current machine ID
        /// and can throw as that constructor does, yet the signature depends only on the arguments.
        /// </summary>
        public static string GetSign(string MagicID, string LicenceID, int NUR) {
            JaldaNexKeeper ick = new JaldaNexKeeper();
            ick._licenceID = LicenceID;
            ick._NUR = NUR;
            return ick.GetSign(MagicID);
        }
        public string GetSign()
        {
            return this.GetSign(GetMagicNumber());
        }
        string GetSign(String MagicID)
        {
            DESCryptoServiceProvider p = new DESCryptoServiceProvider();
            p.Key = SyncProtectKey;
            // The IV has the key's length. It is filled from the first bytes of the magic number's
            // UTF-8 form and right-padded with spaces (32) when that form is shorter.
            byte[] Initialisation = new byte[SyncProtectKey.Length];
            byte[] MagicBuf = Encoding.UTF8.GetBytes(MagicID);
            if (MagicBuf.Length > Initialisation.Length)
                for (int i = 0; i < Initialisation.Length; i++) Initialisation[i] = MagicBuf[i];
            else
            {
                for (int i = 0; i < MagicBuf.Length; i++) Initialisation[i] = MagicBuf[i];
                for (int i = MagicBuf.Length; i < Initialisation.Length; i++) Initialisation[i] = 32;
            }
            p.IV = Initialisation;


            ICryptoTransform Encrypt = p.CreateEncryptor(SyncProtectKey, Initialisation);
            // Encrypts the Md5Hash of the semicolon buffer rather than the buffer itself;
            // TransformFinalBlock applies the provider's default padding.
            byte[] BufToEncrypt = Md5Hash.Hash(GetSignableBuffer(MagicID));
            byte[] result = Encrypt.TransformFinalBlock(BufToEncrypt, 0, BufToEncrypt.Length);
            // Example: NUR 5 gives the prefix "005-", followed by the dashed seven-symbol groups
            // from GetZALVARENKey.
            return NUR.ToString().PadLeft(3,'0') + "-" + GetZALVARENKey(result);
        }
        public void SaveToDisk(string Path, string Sign)
        {
            // InstallDate is written here but is not read back by LoadFromXml and is not part of
            // the signature.
            string Txt = "<LicenceValidator hash=\"" + Sign + "\"><ComputerID>" + _computerID + "</ComputerID><NUR>" + _NUR.ToString() + "</NUR><LicenceID>" + _licenceID + "</LicenceID><InstallDate>"
                            + DateTime.Now.Ticks.ToString() + "</InstallDate></LicenceValidator>";
            StreamWriter Sw = null;
            try
            {
                Sw = File.CreateText(Path);
                Sw.WriteLine(Txt);
            }
            finally
            {
                if(Sw!=null) Sw.Close();
            }
        }

        public static JaldaNexKeeper LoadFromDisk(String Path)
        {
            XmlDocument Xml = new XmlDocument();
            Xml.XmlResolver = null;
            Xml.Load(Path);
            // FirstChild must be the LicenceValidator element; a file that starts with an XML
            // declaration fails with ArgumentException.
            return LoadFromXml(Xml.FirstChild);
        }
        public static JaldaNexKeeper LoadFromStream(Stream stream) {
            XmlDocument Xml = new XmlDocument();
            Xml.XmlResolver = null;
            Xml.Load(stream);
            return LoadFromXml(Xml.FirstChild);
        }
        public bool IsCorresponding(string WantedLicenceID)
        {
            // Compares the stored machine ID with a fresh read, so the check fails on another
            // machine or after the identifying disk or network hardware changes.
            if (_computerID == GetComputerID() && _licenceID == WantedLicenceID) return true;
            return false;
        }
        public static JaldaNexKeeper LoadFromXml(XmlNode node)
        {
            if (node.LocalName != "LicenceValidator") throw new ArgumentException();
            JaldaNexKeeper Result = new JaldaNexKeeper();

            foreach (XmlNode subNode in node)
                switch (subNode.LocalName)
                {
                    case "ComputerID":
                        Result._computerID = subNode.InnerText;
                        break;
                    case "NUR":
                        Result._NUR = Convert.ToInt32(subNode.InnerText);
                        break;
                    case "LicenceID":
                        Result._licenceID = subNode.InnerText;
                        break;
                }
            string sign = null;
            foreach (XmlAttribute attrib in node.Attributes)
                if (attrib.LocalName == "hash")
                {
                    sign = attrib.InnerText;
                    break;
                }
            // Recomputes the signature from the stored ComputerID, LicenceID and NUR, so editing
            // any of them, or a missing hash attribute, throws.
            if (sign == null || Result.GetSign() != sign) throw new Exception("Mauvaise signature");
            return Result;
        }
    }

    #region Régulation d'accès
    public class ControlDroit
    {
        /// <summary>
        /// Enum.GetValues lists a value once per name, so two CSTRights names that share a number
        /// trigger the exception.
        /// </summary>
        static bool Control()
        {
            Dictionary<CSTRights, bool> Dict = new Dictionary<CSTRights, bool>();
            foreach (CSTRights C in Enum.GetValues(typeof(CSTRights)))
            {
                if (Dict.ContainsKey(C)) throw new UEG_Exception(16777278, new object[0]);
                Dict.Add(C, true);
            }
            return true;
        }
        
        /// <summary>
        /// Field initializer, so the check runs for each ControlDroit created and therefore for
        /// every JaldaNexKeeper constructed.
        /// </summary>
        bool _DroitOK = Control();
        public ControlDroit()
        {
        }
    }
    #endregion
}
