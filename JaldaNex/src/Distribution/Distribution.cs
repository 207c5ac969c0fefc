/*
 * Wraps a data set of any type that has a public parameterless constructor in a container that
 * round-trips through XmlSerializer and checks an XML digital signature on import. Import reads
 * the stream twice. First it loads an XmlDocument and checks the first Signature element against
 * candidate certificates, then against RSA keys. It then seeks back and deserializes, storing the
 * result of the check and the matching certificate in fields that are not serialized. Saving
 * serializes to a file, then passes that file to DistributionSignature.Sign when the main private
 * key is loaded.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using LoadResources;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Security.Cryptography;
using logger;
using System.Security.Cryptography.X509Certificates;

namespace JaldaNex.Distribution {
        // Permet de détecter de façon simple la signature avec la clé principale de la licence pour les archives "Archive100%"
    [global::System.Serializable]
    public class DistributionFile<DataSet> where DataSet : new()
    {
        public DataSet Data;
        /// <summary>
        /// Excluded from binary and XML serialization, so the content of a loaded archive cannot
        /// set this flag; in this file it is assigned only by ImportFromXml.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        internal bool _Authentified = false;
        [NonSerialized]
        [XmlIgnore]
        private X509Certificate2 _AuthenticateCert = null;
        public bool IsAuthentified
        {
            get { return _Authentified; }
        }
        public X509Certificate2 Signataire
        {
            get { return _AuthenticateCert; }
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; a new file starts with a freshly
        /// constructed Data.
        /// </summary>
        public DistributionFile()
        {
            this.Data = new DataSet();
        }
        public DistributionFile(DataSet DataToSave)
        {
            this.Data = DataToSave;
        }

        #region Exports archives
        /// <summary>
        /// Serializes the whole wrapper, so the root element is the DistributionFile and Data sits
        /// inside it; the stream is left open for the caller.
        /// </summary>
        public void ExportToXml(Stream St)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DistributionFile<DataSet>));
            serializer.Serialize(St, this);
        }
        public static DistributionFile<DataSet> ImportFromStdAuthArchiveXml(string Filename)
        {
            // Opened read-only with shared read; the finally closes it even when verification or
            // deserialization throws.
            Stream RsaPublicKeyStream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                return ImportFromStdAuthArchiveXml(RsaPublicKeyStream);
            }
            finally
            {
                RsaPublicKeyStream.Close();
            }
        }
        public static DistributionFile<DataSet> ImportFromStdAuthArchiveXml(Stream St)
        {
            Stream RsaPublicKeyStream = St;
            // Certificates registered under "DistributionArchive" are tried first, then the main
            // public key alone.
            X509Certificate2[] cetrificates = JaldaNex.GetPublicCertificates("DistributionArchive");
            return ImportFromXml(RsaPublicKeyStream, cetrificates, new RSACryptoServiceProvider[] { JaldaNex.ZALVARENPublicKey });
        }
        public static DistributionFile<DataSet> ImportFromXml(Stream St, params RSACryptoServiceProvider[] PublicKeys)
        {
            // A null or empty key list falls back to the main public key, and no certificates are
            // tried.
            if (PublicKeys == null || PublicKeys.Length < 1) PublicKeys = new RSACryptoServiceProvider[] { JaldaNex.ZALVARENPublicKey };
            return ImportFromXml(St, null, PublicKeys);
        }
        public static DistributionFile<DataSet> ImportFromXml(Stream St, X509Certificate2[] PublicCertificates, RSACryptoServiceProvider[] PublicKeys)
        {
            // Saved so the stream can be rewound after XmlDocument consumes it; the stream must
            // therefore support Position and Seek.
            long position = St.Position;
            bool isAuthentified = false;
            X509Certificate2 SignedCertificate = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // External resolution is disabled during load. Whitespace is preserved because the
                // signature covers the exact text, and normalizing it would make valid signatures
                // fail.
                xmlDoc.XmlResolver = null;
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.Load(St);

                // Vérification de la signature
                SignedXml signedXml = new SignedXml(xmlDoc);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");
                // Only the first element named Signature is used. If there is none, LoadXml
                // receives null and throws; the outer catch swallows that and the archive stays
                // unauthenticated.
                signedXml.LoadXml((XmlElement)nodeList[0]);

                // check the signature
                // 1er test sur les certificats
                if (PublicCertificates != null)
                    foreach (X509Certificate2 C in PublicCertificates)
                    {
                        try
                        {
                            // Certificates are tried in order, and one whose key cannot be read or
                            // whose check throws is skipped. The first success records the
                            // certificate and logs its simple name.
                            isAuthentified = signedXml.CheckSignature(C.PublicKey.Key);
                            if (isAuthentified)
                            {
                                SignedCertificate = C;
                                RensarenLogs.logs.AddDebugMsg(LoadPack.StringFormat("L'archive a été signée avec le certificat de «{0}»", SignedCertificate.GetNameInfo(X509NameType.SimpleName, false)));
                                break;
                            }

                        }
                        catch { };
                    }
                // 2eme test sur les clefs publics
                if (!isAuthentified && PublicKeys != null)
                    foreach (RSACryptoServiceProvider key in PublicKeys)
                    {
                        try
                        {
                            // Raw keys are tried only when no certificate matched. A match here
                            // leaves Signataire null, so callers can tell a key match from a
                            // certificate match.
                            isAuthentified = signedXml.CheckSignature(key);
                            if (isAuthentified) break;
                        }
                        catch { }
                    }
            }
            catch { }
            finally
            {
                // Runs whether or not verification succeeded, so deserialization always starts
                // from the original position.
                St.Seek(position, SeekOrigin.Begin);
            }
            {
                XmlSerializer AB = new XmlSerializer(typeof(DistributionFile<DataSet>));
                // Deserialization errors are not caught and reach the caller, unlike signature
                // errors, which only leave IsAuthentified false.
                DistributionFile<DataSet> result = (DistributionFile<DataSet>)AB.Deserialize(St);
                result._AuthenticateCert = SignedCertificate;
                result._Authentified = isAuthentified;
                return result;
            }
        }
        #endregion
        
        #region Sauvegarde
        static public DistributionFile<DataSet> CreateFrom(string Filename)
        {
            DistributionFile<DataSet> result = null;

            StreamReader SaveFile = null;
            try
            {
                SaveFile = new StreamReader(Filename);
                result = CreateFrom(SaveFile);
            }
            finally
            {
                if (SaveFile != null)
                {
                    SaveFile.Close();
                }
            }
            return result;
        }
        static public DistributionFile<DataSet> CreateFrom(StreamReader Stream)
        {
            DistributionFile<DataSet> result = null;
            // Uses the reader's underlying stream directly; the reader has not read yet, so the
            // stream is still where it was opened. Only the main public key is tried.
            result = DistributionFile<DataSet>.ImportFromXml(Stream.BaseStream);
            return result;
        }

        public void Save(string Filename)
        {
            StreamWriter SavingFile = null;
            try
            {
                SavingFile = new StreamWriter(Filename);
                ExportToXml(SavingFile.BaseStream);
                // Closed and nulled before signing so the file is complete when
                // DistributionSignature.Sign opens it, and the finally does not close it again.
                SavingFile.Close();
                SavingFile = null;
                // Without the main private key the file is left unsigned.
                if (JaldaNex.ZALVARENPrivateKey != null)
                {
                    DistributionSignature.Sign(Filename);
                }
            }
            finally
            {
                if (SavingFile != null)
                {
                    SavingFile.Close();
                }
            }
        }
        #endregion
    }

    public class SignatureException:Exception 
    {
        /// <summary>
        /// Both constructors use the same translated message; the second keeps the underlying
        /// cause.
        /// </summary>
        public SignatureException() : base(LoadPack.Translate("L'archive n'est pas reconnue comme étant une archive originale provenant de votre distributeur !")) { }
        public SignatureException(Exception InnerException) : base(LoadPack.Translate("L'archive n'est pas reconnue comme étant une archive originale provenant de votre distributeur !"), InnerException) { }
    }
}
