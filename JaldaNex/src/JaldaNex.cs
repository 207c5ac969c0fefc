/*
 * Holds a signed XML licence and answers questions about its options, tokens and expiry.
 * LoadLicenceFromXml (reached from a string or a file) parses each option element, checks the
 * RSA/SHA1 signature with the public key that the static constructor loads from the assembly
 * resources, and only then replaces the option table. HaveOption, GetOption and the expiry helpers
 * read that table together with any per-option modifiers, such as a ValidUntil date. On the
 * generating side, a private key loaded from disk lets the indexer change options, and
 * GenerateLicence rebuilds the token list, signs the options and writes the XML that
 * LoadLicenceFromXml reads back.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using LoadResources;
using Microsoft.Win32;
using logger;

namespace JaldaNex
{
    #region "classe JaldaNex"
    /// <summary>
    /// Enumerating an instance yields the JaldaNexOptions keys present in the licence, not their
    /// values.
    /// </summary>
    public sealed class JaldaNex : IEnumerable
    {
        #region "private"
        /// <summary>
        /// Verified option values keyed by option. When an element carried modifiers after a '/',
        /// only the text before the '/' is stored here.
        /// </summary>
        private Dictionary<JaldaNexOptions, string> _licence_options = new Dictionary<JaldaNexOptions, string>(); 
        /// <summary>
        /// Modifiers parsed from the text after '/' in an option element, keyed by option and then
        /// by modifier type. HaveOption, GetOption and GetOptionExpirationDate read it to apply
        /// ValidUntil.
        /// </summary>
        private Dictionary<JaldaNexOptions, Dictionary<OptionModifierType, string>> _Options_Args = new Dictionary<JaldaNexOptions, Dictionary<OptionModifierType, string>>();
        /// <summary>
        /// True after a load unless a non-empty originaltokens element was found, so a licence
        /// shared without its tokens is reported as a partial copy.
        /// </summary>
        private bool _PartialCopy;
        private string _licenceStr = "";
        private string _LicenceMD5 = "";
        /// <summary>
        /// The loaded licence XML with the originaltokens element cut out; LoadLicenceFromXml fills
        /// it after a successful load.
        /// </summary>
        private string _licencePartialShare = "";
        private OriginalToken[] _originalTokens = new OriginalToken[0];

        /// <summary>
        /// Lower-cased names from the Specifics option, built lazily on first use and reset to null
        /// on each load.
        /// </summary>
        private Dictionary<string, bool> _specifs_cust_granted_cache;

        public OriginalToken[] OriginalTokens { get { return _originalTokens; } }
        public bool IsPartialCopy { get { return _PartialCopy; } }

        /// <summary>
        /// Like Name, Passphrase, Release and Magasins, this indexes the table directly, so it
        /// throws KeyNotFoundException when the licence lacks the option.
        /// </summary>
        public string LicenceID
        {
            get { return _licence_options[JaldaNexOptions.Serial]; }
        }

        public string LicenceMD5
        {
            get { return _LicenceMD5; }
        }

        public string Name
        {
            get { return _licence_options[JaldaNexOptions.Name]; }
        }

        public string Passphrase
        {
            get { return _licence_options[JaldaNexOptions.Passphrase]; }
        }

        public string Release
        {
            get { return _licence_options[JaldaNexOptions.Release]; }
        }

        public int Magasins
        {
            get { return Convert.ToInt32(_licence_options[JaldaNexOptions.NbMagasins]); }
        }

        /// <summary>
        /// A licence without an OptionNbReplicateurs entry reports 10 replicators. A present entry
        /// is converted as is, so "0" gives 0.
        /// </summary>
        public int Replicateurs
        {
            get 
            {
                if (_licence_options.ContainsKey(JaldaNexOptions.OptionNbReplicateurs))
                    return Convert.ToInt32(_licence_options[JaldaNexOptions.OptionNbReplicateurs]);
                return 10;
            }
        }

        /// <summary>
        /// Null unless a private key file was found. The indexer setter and GenerateLicence refuse
        /// to work without it.
        /// </summary>
        public static RSACryptoServiceProvider ZALVARENPrivateKey;
        public static RSACryptoServiceProvider ZALVARENPublicKey;  


        /// <summary>
        /// The static constructor runs once per process. A failure to read the public key is
        /// rethrown, and because it happens in a static constructor, every later use of the type
        /// then fails with TypeInitializationException.
        /// </summary>
        static JaldaNex ()
        {
            // Each TryLoadPrivateKey call first resets the key to null, so the three directories
            // are tried in order and the search stops at the first that yields a key.
            if (!TryLoadPrivateKey(@"..\..\sources\JaldaNex\JaldaNex\Keys") && !TryLoadPrivateKey(".")) TryLoadPrivateKey("/etc/rensaren");
            // A key file in the current directory, if present, replaces whatever the directory
            // search loaded. If parsing it fails, the key is left null.
            if (File.Exists("ZALVARENPrivateKey.xml"))
            {
                StreamReader tr = null;
                try
                {
                    tr = File.OpenText("ZALVARENPrivateKey.xml");
                    ZALVARENPrivateKey = new RSACryptoServiceProvider();
                    ZALVARENPrivateKey.FromXmlString(tr.ReadToEnd());

                }
                catch
                {
                    ZALVARENPrivateKey = null;
                }
                finally
                {
                    if (tr != null) tr.Close();
                }
            }

            Stream s = null;
            try
            {
                ZALVARENPublicKey = new RSACryptoServiceProvider();
                // The public key is an embedded resource, so it does not depend on the working
                // directory, unlike the private key.
                s = Assembly.GetExecutingAssembly().GetManifestResourceStream("JaldaNex.Keys.ZALVARENPublicKey.xml");
                Byte[] b = new Byte[s.Length];
                s.Read(b, 0, (int)s.Length);
                ZALVARENPublicKey.FromXmlString(UTF8Encoding.UTF8.GetString(b));
            }
            catch (Exception e)
            {
                ZALVARENPublicKey = null;
                throw new Exception(string.Format("Impossible de charger la clé publique de l'organisme ZALVAREN Informatique ( {0} ) !", e.Message));
            }
            finally
            {
                if (s != null) s.Close();
            }
        }

        #endregion
        #region "public"

        public JaldaNex()
        { }

        /// <summary>
        /// Load the public keys from the resources of the current assembly.
        /// </summary>
        /// <param name="Category">Category of the keys.</param>
        /// <returns></returns>
        /// <remarks>Adding new public keys for the category &lt;category&gt; imply that the name of each new public key file start with "&lt;category&gt;.".</remarks>
        public static X509Certificate2[] GetPublicCertificates(string Category)
        {
            // Each certificate that fails to load is logged as a warning and skipped, so the
            // result may be shorter than the number of matching resources, or empty.
            List<X509Certificate2> certs = new List<X509Certificate2>();
            Assembly a = Assembly.GetExecutingAssembly();
            string CategoryLC = Category.ToLower();
            // Matching ignores case: category "Foo" picks resources named like
            // "JaldaNex.Keys.foo.x" but not "JaldaNex.Keys.foobar".
            foreach (string resname in a.GetManifestResourceNames())
                if (resname.ToLower().StartsWith("jaldanex.keys." + CategoryLC + "."))
                    try
                    {
                        var c = a.GetManifestResourceStream(resname);
                        var b = new byte[c.Length];
                        c.Read(b, 0, (int)c.Length);
                        var nc = new X509Certificate2(b);
                        certs.Add(nc);
                    }
                    catch (Exception e)
                    {
                        RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Impossible de charger le certificat «{0}» depuis les ressources, " +
                            "les éléments provenants de cette clé seront refusés !", resname), e));
                    }
            return certs.ToArray();
        }

        /// <summary>
        /// Any failure during parsing or verification is wrapped in CannotReadLicenceException, and
        /// the option table is replaced only after the signature check passes.
        /// </summary>
        public void LoadLicenceFromXml(XmlNode node)
        {
            try
            {
                _specifs_cust_granted_cache = null;
                Dictionary<JaldaNexOptions, string> licence_options = new Dictionary<JaldaNexOptions, string>();
                Dictionary<string, string> hash_options = new Dictionary<string, string>();

                // A root element not named "licence" adds no options, which then ends in the
                // empty-licence error below.
                if (node.LocalName == "licence")
                {
                    //recup hash
                    Byte[] hash = null;
                    foreach (XmlAttribute xa in node.Attributes)
                        if (xa.LocalName == "hash")
                        {
                            hash = Convert.FromBase64String(xa.InnerText);
                            break;
                        }
                    if (hash == null)
                        throw new Exception("Hash licence illisible!");

                    //recup des autres champs
                    _PartialCopy = true;
                    foreach (XmlNode nChild in node.ChildNodes)
                    {
                        switch (nChild.LocalName.Trim().ToLower())
                        {
                            case "options":
                                foreach (XmlNode nOpt in nChild.ChildNodes)
                                {
                                    try
                                    {
                                        // The raw text goes into hash_options before the name is
                                        // parsed, so the signature also covers elements whose
                                        // names are not JaldaNexOptions members. A repeated
                                        // element name makes this Add throw, and the empty catch
                                        // below then skips that repeat entirely.
                                        hash_options.Add(nOpt.LocalName, nOpt.InnerText);
                                        JaldaNexOptions Opt = (JaldaNexOptions)Enum.Parse(typeof(JaldaNexOptions), nOpt.LocalName);
                                        // Element text such as "3/1=a-b-c" splits into the value
                                        // "3" and a modifier list. Each '*'-separated "type=value"
                                        // pair maps the integer type to an OptionModifierType,
                                        // where 1 is ValidUntil.
                                        string[] data = nOpt.InnerText.Split(new char[] { '/' });
                                        if (data.Length > 1)
                                        {
                                            licence_options.Add(Opt, data[0]);
                                            foreach (string r in data[1].Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                                            {
                                                string[] arg = r.Split(new char[] { '=' });
                                                string key = arg[0];
                                                string value = arg[1];
                                                Dictionary<OptionModifierType, string> ds = new Dictionary<OptionModifierType, string>();
                                                ds.Add((OptionModifierType)int.Parse(key), value);
                                                _Options_Args.Add(Opt, ds);
                                            }
                                        }
                                        else
                                        {
                                            licence_options.Add(Opt, nOpt.InnerText);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                break;
                            case "originaltokens":
                                try
                                {
                                    XmlDocument xmltokens = new XmlDocument();
                                    string xml = nChild.InnerXml;
                                    if (xml != "")
                                    {
                                        // Only a non-empty token list clears the partial-copy
                                        // flag. The tokens are wrapped in a temporary list element
                                        // so that several sibling elements form one parsable
                                        // document.
                                        _PartialCopy = false;
                                        xmltokens.LoadXml("<list>" + xml + "</list>");
                                        List<OriginalToken> lotokens = new List<OriginalToken>();
                                        foreach (XmlNode nToken in xmltokens.ChildNodes[0])
                                            lotokens.Add(OriginalToken.LoadFromXml(nToken));
                                        _originalTokens = lotokens.ToArray();
                                    }
                                }
                                catch (Exception e)
                                {
                                    throw new Exception("Pb. Jetons : " + e.Message);
                                }
                                break;
                        }
                    }
                    // The signature is checked over the option elements only. Token elements are
                    // not part of the signed buffer.
                    if (!ZALVARENPublicKey.VerifyData(GetSignableBuffer(hash_options), new SHA1CryptoServiceProvider(), hash))
                        throw new Exception("Hash licence incorrect!");

                }

                if (licence_options.Count > 0)
                    _licence_options = licence_options;
                else
                    throw new Exception("Licence vide!");
            }
            catch (Exception e)
            {
                throw new CannotReadLicenceException(e);
            }

            _licenceStr = node.OuterXml;
            // The MD5 hex digest is taken over the UTF-8 bytes of the exact outer XML, so any
            // change in formatting gives a different value.
            _LicenceMD5 = Md5Hash.HexaHash(UTF8Encoding.UTF8.GetBytes(_licenceStr));
            
            _licencePartialShare = _licenceStr;
            // Cuts from the opening tag through the closing tag. For "<licence
            // hash=..><originaltokens>T</originaltokens><options>O</options></licence>" the shared
            // text is "<licence hash=..><options>O</options></licence>".
            int idt = _licenceStr.IndexOf("<originaltokens>");
            if (idt >= 0)
            {
                int ift = _licenceStr.IndexOf("</originaltokens>");
                if (ift >= 0)
                {
                    ift += "</originaltokens>".Length;
                    _licencePartialShare = _licenceStr.Substring(0, idt) + _licenceStr.Substring(ift, _licenceStr.Length - ift);
                }
            }
        }

        public string LicenceXML { get { return _licenceStr; } }
        public string LicencePartialShareXML { get { return _licencePartialShare; } }

        /// <summary>
        /// FirstChild is handed over as is, so the licence element must be the first node of the
        /// string, with no declaration or comment before it.
        /// </summary>
        public void LoadLicenceFromString(string XmlString)
        {
            XmlDocument d = new XmlDocument();
            d.LoadXml(XmlString);
            LoadLicenceFromXml(d.FirstChild);
        }


        public static JaldaNex CreateLicenceFromString(string XmlString)
        {
            JaldaNex n = new JaldaNex();
            n.LoadLicenceFromString(XmlString);
            return n;
        }

        /// <summary>
        /// An empty file is reported as CannotReadLicenceException. A missing file or malformed XML
        /// throws the framework's own exceptions, which are not wrapped.
        /// </summary>
        public void LoadLicenceFromDisk(string szPath)
        {

            string xmlS = "";
            StreamReader tr = null;
            try
            {
                tr = File.OpenText(szPath);
                xmlS = tr.ReadToEnd();
            }
            finally
            {
                if (tr != null) tr.Close();
            }
            if (xmlS == "") throw new CannotReadLicenceException(new Exception("Licence vide!"));

            XmlDocument licenceFile = new XmlDocument();
            licenceFile.LoadXml(xmlS);
            LoadLicenceFromXml(licenceFile.ChildNodes[0]);

        }

        /// <summary>
        /// Reads the stored text directly and ignores any ValidUntil modifier. A missing option or
        /// a non-numeric value returns DefaultValue.
        /// </summary>
        public int GetValueInt32(JaldaNexOptions Option, int DefaultValue)
        {
            int iRes = DefaultValue;
            try
            {
                iRes = Convert.ToInt32(_licence_options[Option]);
            }
            catch
            {
            }
            return iRes;
        }

        /// <summary>
        /// Write-only indexer for building a licence. The change is not signed until
        /// GenerateLicence runs, and the lock only serialises writers of this table.
        /// </summary>
        public string this[JaldaNexOptions Option]
        {
            set
            {
                if (ZALVARENPrivateKey == null)
                    throw new ArgumentException(LoadPack.Translate("Clé privée principale introuvable !"));
                lock (_licence_options)
                {
                    if (_licence_options.ContainsKey(Option))
                        _licence_options[Option] = value;
                    else
                        _licence_options.Add(Option, value);
                }
            }
        }

        /// <summary>
        /// True only when the option exists, any ValidUntil date has not passed, and the value is
        /// neither "" nor "0". For example, "NbCaisses" stored as "3" gives true, and "0" gives
        /// false.
        /// </summary>
        public bool HaveOption(JaldaNexOptions Option)
        {
            if (!_licence_options.ContainsKey(Option)) return false;
            if (_Options_Args.ContainsKey(Option))
            {
                Dictionary<OptionModifierType, string> opts = _Options_Args[Option];
                if (opts.ContainsKey(OptionModifierType.ValidUntil))
                {
                    string vu = opts[OptionModifierType.ValidUntil];
                    // ValidUntil is written as day-month-year separated by '-'. The date stays
                    // valid through the whole of that day, because only dates strictly before
                    // today count as expired.
                    string[] v_u = vu.Split(new char[] { '-' });
                    DateTime d_arg = new DateTime(Int32.Parse(v_u[2]), Int32.Parse(v_u[1]), Int32.Parse(v_u[0]));
                    if (d_arg.Date < DateTime.Now.Date)
                        return false;
                }
                if (_licence_options[Option] == "" || _licence_options[Option] == "0") return false;
                return true;
            }
            else
            {
                if (_licence_options[Option] == "" || _licence_options[Option] == "0") return false;
                return true;
            }
        }

        /// <summary>
        /// Returns "0" for an option whose ValidUntil date has passed and "" for an option that is
        /// absent. Otherwise it returns the stored text.
        /// </summary>
        public string GetOption(JaldaNexOptions Option)
        {
            if (_Options_Args.ContainsKey(Option))
            {
                Dictionary<OptionModifierType, string> opts = _Options_Args[Option];
                if (opts.ContainsKey(OptionModifierType.ValidUntil))
                {
                    string vu = opts[OptionModifierType.ValidUntil];
                    string[] v_u = vu.Split(new char[] { '-' });
                    DateTime d_arg = new DateTime(Int32.Parse(v_u[2]), Int32.Parse(v_u[1]), Int32.Parse(v_u[0]));
                    if (d_arg.Date < DateTime.Now.Date)
                        return "0";
                }
                return _licence_options[Option];
            }
            else
            {
                if (_licence_options.ContainsKey(Option))
                    return _licence_options[Option];
                return "";
            }
        }

        /// <summary>
        /// DateTime.MinValue means the option has no ValidUntil modifier, not that it has expired.
        /// </summary>
        public DateTime GetOptionExpirationDate(JaldaNexOptions Option)
        {
            if (_Options_Args.ContainsKey(Option))
            {
                Dictionary<OptionModifierType, string> opts = _Options_Args[Option];
                if (opts.ContainsKey(OptionModifierType.ValidUntil))
                {
                    string vu = opts[OptionModifierType.ValidUntil];
                    string[] v_u = vu.Split(new char[] { '-' });
                    DateTime d_arg = new DateTime(Int32.Parse(v_u[2]), Int32.Parse(v_u[1]), Int32.Parse(v_u[0]));
                    return d_arg;
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Applies a 15-day grace period after the licence expiration. For an expiration at
        /// midnight on day D, the licence stays allowed until midnight on day D+15. No expiration
        /// option means it is never disallowed.
        /// </summary>
        public bool IsDisallowed()
        {
            DateTime expDate = GetExpirationDate();
            if (expDate == DateTime.MaxValue) return false;
            if (expDate.AddDays(15) < DateTime.Now)
                return true;
            return false;
        }

        /// <summary>
        /// Same rule as the overload above, measured against the given date instead of the current
        /// time.
        /// </summary>
        public bool IsDisallowed(DateTime Date)
        {
            DateTime expDate = GetExpirationDate();
            if (expDate == DateTime.MaxValue) return false;
            if (expDate.AddDays(15) < Date)
                return true;
            return false;
        }


        public DateTime GetExpirationDate()
        {
            // The value goes through GetOption, so a ValidUntil modifier on ExpirationDate itself
            // also applies here.
            string expDate = GetOption(JaldaNexOptions.ExpirationDate);
            if ((expDate != "") && (expDate != null))
                return FromSQLDateTime(expDate);
            else
                return DateTime.MaxValue;
        }

        /// <summary>
        /// Convertit la chaîne au format DateTime de SQL Server xx/xx/xxxx xx:xx:xx en DateTime
        /// Retourne new DateTime() si invalide.
        /// </summary>
        private static DateTime FromSQLDateTime(string SqlResult)
        {
            // Convert.ToDateTime parses with the current culture, so the day/month order of the
            // stored text has to match that culture.
            if (SqlResult != "")
            {
                return Convert.ToDateTime(SqlResult);
            }
            else
                return new DateTime();
        }

        public override string ToString()
        {
            return LoadPack.StringFormat("Licence {0} accordée à {1}", LicenceID, Name);
        }

        #region "privée"
        /// <summary>
        /// Construit le contenu de Data pour la signature numérique de la licence
        /// </summary>
        /// <returns>Array of bytes contenant la chaîne prête à être signée / validée.</returns>
        private byte[] GetSignableBuffer(Dictionary<string, string> Options)
        {
            // Builds sorted "key=value;" pairs so that the bytes do not depend on dictionary
            // order. For example, {Serial=12, Name=X} gives "Name=X;Serial=12;". ASCII encoding
            // turns any non-ASCII character into '?', both when signing and when verifying.
            List<string> keys = new List<string>();
            string Data = "";
            foreach (KeyValuePair<string, string> optpair in Options) keys.Add(optpair.Key + "=" + optpair.Value);
            keys.Sort();
            foreach (string k in keys) Data += k + ";";
            return System.Text.Encoding.ASCII.GetBytes(Data);
        }

        /// <summary>
        /// Always resets the shared private key first, so a failed attempt clears a key loaded
        /// earlier. Errors are swallowed, and the return value reports whether a key object was
        /// set.
        /// </summary>
        public static bool TryLoadPrivateKey(string PathToLicence)
        {
            ZALVARENPrivateKey = null;
            try
            {
                // Adds the platform separator when the path lacks one, so "." becomes "./" or ".\"
                // before the file name is appended.
                if (!PathToLicence.EndsWith("/") && !PathToLicence.EndsWith("\\"))
                    PathToLicence += Path.DirectorySeparatorChar;
                if (File.Exists(PathToLicence + "ZALVARENPrivateKey.xml"))
                {
                    StreamReader tr = null;
                    try
                    {
                        tr = File.OpenText(PathToLicence + "ZALVARENPrivateKey.xml");
                        ZALVARENPrivateKey = new RSACryptoServiceProvider();
                        ZALVARENPrivateKey.FromXmlString(tr.ReadToEnd());

                    }
                    finally
                    {
                        if (tr != null) tr.Close();
                    }
                }
            }
            catch
            {
            }
            if (ZALVARENPrivateKey == null) return false;
            return true;
        }

        /// <summary>
        /// Writes two files into the current directory: one with the private parameters
        /// (ToXmlString(true)) and one with only the public part, both named after KeyOwner.
        /// </summary>
        public static void CreatePrivateKey(string KeyOwner)
        {
            RSACryptoServiceProvider k = new RSACryptoServiceProvider(512);

            StreamWriter tr = File.CreateText("./rsa-" + KeyOwner + "-private-key.xml");
            try
            {
                tr.WriteLine(k.ToXmlString(true));
            }
            finally
            {
                tr.Close();
            }

            tr = File.CreateText("./rsa-" + KeyOwner + "-public-key.xml");
            try
            {
                tr.WriteLine(k.ToXmlString(false));
            }
            finally
            {
                tr.Close();
            }
        }
        #endregion
        #endregion

        #region Génération de licence

        /// <summary>
        /// Reuses the first kept token of this kind and removes it from the pool so that it is used
        /// only once. When the pool for that kind is empty, it creates a new token bound to
        /// LicenceID and valid for 100 years from now.
        /// </summary>
        private OriginalToken CreateOrUse(TokenKind Kind, Dictionary<TokenKind, List<OriginalToken>> OldTokens)
        {
            if (OldTokens.ContainsKey(Kind))
            {
                List<OriginalToken> ot = OldTokens[Kind];
                if (ot.Count > 0)
                {
                    OriginalToken res = ot[0];
                    ot.Remove(res);
                    return res;
                }
            }
            return new OriginalToken(LicenceID, DateTime.Now.AddYears(100), Kind);
        }

        /// <summary>
        /// Kept tokens are grouped by kind, and the licence counts decide how many of each kind are
        /// emitted. For example, NbCaisses "2" with one kept Caisse token reuses it and adds one
        /// new token. Kept tokens beyond a count are dropped.
        /// </summary>
        private OriginalToken[] CreateOriginalTokens(OriginalToken[] TokensToKeep)
        {
            List<OriginalToken> res = new List<OriginalToken>();

            Dictionary<TokenKind, List<OriginalToken>> tokens = new Dictionary<TokenKind, List<OriginalToken>>();
            if (TokensToKeep != null)
                foreach (OriginalToken o in TokensToKeep)
                {
                    if (!tokens.ContainsKey(o.Kind))
                        tokens.Add(o.Kind, new List<OriginalToken>());
                    tokens[o.Kind].Add(o);
                }

            // Exactly one Central token is always present, whatever the counts say.
            res.Add(CreateOrUse(TokenKind.Central, tokens));

            // Each count option must be present and numeric, or the indexer or the conversion
            // throws and generation stops.
            for (int i = 0; i < System.Convert.ToInt32(_licence_options[JaldaNexOptions.NbCaisses]); i++)
                res.Add(CreateOrUse(TokenKind.Caisse, tokens));
            for (int i = 0; i < Convert.ToInt32(_licence_options[JaldaNexOptions.NbPosteGestions]); i++)
                res.Add(CreateOrUse(TokenKind.Gestion, tokens));
            for (int i = 0; i < Convert.ToInt32(_licence_options[JaldaNexOptions.NbShowRooms]); i++)
                res.Add(CreateOrUse(TokenKind.Showroom, tokens));
            for (int i = 0; i < Convert.ToInt32(_licence_options[JaldaNexOptions.NbConsoles]); i++)
                res.Add(CreateOrUse(TokenKind.Console, tokens));
            for (int i = 0; i < Convert.ToInt32(_licence_options[JaldaNexOptions.NbPosteConsultations]); i++)
                res.Add(CreateOrUse(TokenKind.Consultation, tokens));
            for (int i = 0; i < Convert.ToInt32(_licence_options[JaldaNexOptions.NbNegoces]); i++)
                res.Add(CreateOrUse(TokenKind.Negoce, tokens));
                
            return res.ToArray();

        }

        /// <summary>
        /// Génère la licence en tant que XML et retourne la chaîne
        /// </summary>
        /// <param name="TokensToKeep"></param>
        /// <returns></returns>
        public string GenerateLicence(OriginalToken[] TokensToKeep)
        {
            string retString = "";
            if (ZALVARENPrivateKey == null)
                throw new ArgumentException(LoadPack.Translate("Clé privée principale introuvable !"));

            string otXML = "";
            // Replaces the instance's token list, so OriginalTokens and NbOriginalTokens reflect
            // the generated licence afterwards.
            _originalTokens = CreateOriginalTokens(TokensToKeep);
            foreach (OriginalToken originalToken in _originalTokens) otXML += originalToken.SaveToXml();

            string szLicenceElement;
            Dictionary<string, string> hash_options = new Dictionary<string, string>();
            // Keys are the enum member names, the same names written as element names below, so
            // loading the result rebuilds an identical signable buffer.
            foreach (KeyValuePair<JaldaNexOptions, string> oldLO in _licence_options)
                hash_options.Add(Convert.ToString(oldLO.Key), oldLO.Value);

            string licenceHash = Convert.ToBase64String(ZALVARENPrivateKey.SignData(GetSignableBuffer(hash_options), new SHA1CryptoServiceProvider()));
            retString = "";
            retString += "<licence hash=\"" + licenceHash + "\">";
            retString += "<originaltokens>" + otXML + "</originaltokens><options>";
            foreach (KeyValuePair<JaldaNexOptions, string> newLO in _licence_options)
            {
                szLicenceElement = Enum.GetName(typeof(JaldaNexOptions), newLO.Key);
                retString += "<" + szLicenceElement + ">" + newLO.Value + "</" + szLicenceElement + ">";
            }
            retString += "</options></licence>";
            // Only the XML text is updated here. LicenceMD5 and LicencePartialShareXML keep the
            // values from the last load.
            _licenceStr = retString;
            return retString;
        }

        /// <summary>
        /// Génère la licence sur disque dur.
        /// </summary>
        /// <param name="DiskFile">Fichier licence à écrire</param>
        public void GenerateLicenceToDisk(string DiskFile, OriginalToken[] TokensToKeep)
        {
            // The file is overwritten if it already exists, and any generation error propagates
            // before the file is touched.
            string xmlS = GenerateLicence(TokensToKeep);
            StreamWriter tr = null;
            try
            {
                tr = File.CreateText(DiskFile);
                tr.WriteLine(xmlS);
            }
            finally
            {
                if (tr != null) tr.Close();
            }
        }
        #endregion

        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        {
            return _licence_options.Keys.GetEnumerator();
        }
        #endregion

        public bool ContainsAtLeastOne(params JaldaNexOptions[] ControlOptions)
        {
            // No options to check counts as satisfied, so an empty or null list returns true.
            if (ControlOptions == null || ControlOptions.Length == 0) return true;
            foreach (JaldaNexOptions c in ControlOptions)
                if (HaveOption(c)) return true;
            return false;
        }

        public bool ContainsAll(params JaldaNexOptions[] ControlOptions)
        {
            // Null or empty input also returns true. Otherwise every option must pass HaveOption.
            if (ControlOptions != null)
                foreach (JaldaNexOptions c in ControlOptions)
                    if (!HaveOption(c)) return false;
            return true;
        }

        private Dictionary<string, bool> ComputeSpecificsCache()
        {
            var res = new Dictionary<string, bool>();
            string specifics; _licence_options.TryGetValue(JaldaNexOptions.Specifics, out specifics);
            if (specifics == null || specifics == "") return res;
            // Names may be separated by commas, semicolons or spaces. "Abc; def" yields the keys
            // "abc" and "def", with empty pieces and repeats ignored.
            string[] Specs = specifics.Split(new char[] { ',', ';', ' ' });
            foreach (string s in Specs)
            {
                string ss = s.Trim().ToLower();
                if (ss != "" && !res.ContainsKey(ss))
                    res.Add(ss, true);
            }
            return res;
        }

        /// <summary>
        /// Retourne Vrai si au moins une chaine de Specifics existe dans (Specification_cust_grantedN)
        /// </summary>
        /// <param name="Specifics"></param>
        /// <returns></returns>
        public bool ContainsAtLeastOneSpecific(params string[] Specifics)
        {
            if (Specifics == null || Specifics.Length == 0) return true;
            // The ?? assignment builds the set once and then reuses it until the next load clears
            // it.
            var cache = _specifs_cust_granted_cache ?? (_specifs_cust_granted_cache = ComputeSpecificsCache());
            foreach (string s in Specifics)
                if (cache.ContainsKey(s.Trim().ToLower())) return true;
            return false;
        }

        /// <summary>
        /// Retourne Vrai uniquement si toutes les chaines de Specifics existent dans (Specification_cust_grantedN)
        /// </summary>
        /// <param name="Specifics"></param>
        /// <returns></returns>
        public bool ContainsAllSpecifics(params string[] Specifics)
        {
            if (Specifics == null || Specifics.Length == 0) return true;
            var cache = _specifs_cust_granted_cache ?? (_specifs_cust_granted_cache = ComputeSpecificsCache());
            foreach (string s in Specifics)
                if (!cache.ContainsKey(s.Trim().ToLower()))
                    return false;
            return true;
        }

        public Dictionary<TokenKind, int> NbOriginalTokens()
        {
            Dictionary<TokenKind, int> res = new Dictionary<TokenKind, int>();
            // Every TokenKind starts at zero, so kinds absent from the licence still appear with a
            // count of 0.
            lock (this)
            {
                // on initialise le dictionnaire
                foreach (TokenKind tk in Enum.GetValues(typeof(TokenKind)))
                    res.Add(tk, 0);

                // Pour chaque originalToken qui existe dans la licence :
                foreach (OriginalToken ot in _originalTokens)
                {
                    // on incremente l'identifieur du dictionnaire
                    int i = res[ot.Kind];
                    i = i + 1;
                    res[ot.Kind] = i;
                }
            }
            return res;
        }

        /// <summary>
        /// Expects "data=&lt;base64&gt;;sign=&lt;base64&gt;", and anything after the second ';' is
        /// ignored. A malformed prefix or bad base64 raises ArgumentException, and a signature that
        /// does not match raises the final Exception. On success it returns the data decoded as
        /// UTF-8.
        /// </summary>
        public static string GetSignedString(string SignedString)
        {
            string[] dt = SignedString.Split(';');
            if (dt.Length < 2 || !dt[0].StartsWith("data=") || !dt[1].StartsWith("sign="))
                throw new ArgumentException(LoadPack.Translate("Chaîne signée non vérifiable !"));
            try
            {
                Byte[] data = System.Convert.FromBase64String(dt[0].Substring(5));
                Byte[] sign = System.Convert.FromBase64String(dt[1].Substring(5));
                // Verification uses the embedded public key with SHA1, the same scheme as the
                // licence hash.
                if (ZALVARENPublicKey.VerifyData(data, new SHA1CryptoServiceProvider(), sign))
                    return UTF8Encoding.UTF8.GetString(data);
            }
            catch (Exception e)
            {
                throw new ArgumentException(LoadPack.Translate("Chaîne signée non vérifiable !"), e);
            }
            throw new Exception(LoadPack.Translate("Signature incorrecte!"));
        }
    }
    #endregion
}
