/*
 * Represents a signed licence token holding a unique id, creation and expiry times, software
 * generation, kind and licence ID. These fields are joined into a semicolon-separated ASCII buffer
 * that is signed with the main private key. SaveToXml emits an orgtoken element carrying the
 * Base64 signature in its hash attribute. LoadFromXml rebuilds the fields and rejects the token
 * unless the main public key verifies the same buffer. GetMasterRights turns a token kind into a
 * Rights set, trimmed by the licence's filtered rights.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Xml;
using LoadResources;

namespace JaldaNex
{
    // Jeton d'origine, il est créé puis attribué à une licence spécifique.
    public sealed class OriginalToken
    {
        /// <summary>
        /// Shared by all instances and incremented by every constructor call, including the one
        /// inside LoadFromXml, so tokens created within the same clock tick still get distinct ids.
        /// </summary>
        static private int NoJetonGenUID = 0;
        static public string CurrentSupportedGeneration = "POLA3";
        /// <summary>
        /// Cached XML returned by ToString; it stays empty until SaveToXml or LoadFromXml fills it.
        /// </summary>
        string StringForm = "";
        string _uid;    // Identifiant du jeton, se basant sur la date de génération et un compteur, cela permet d'avoir des jetons différents lors de la génération de jetons avec les mêmes caractéristiques au même instant.
        string _generation = CurrentSupportedGeneration; // Numéro de version du logiciel supportée par ce jeton
        TokenKind _kind;// Type du jeton
        DateTime _dateCreated;// Date de création du jeton
        DateTime _dateExpire; // Date d'expiration du jeton
        string _licenceID;// licence de rattachement

        public string Uid { get { return _uid; } }
        public TokenKind Kind { get { return _kind; } }
        public string Generation { get { return _generation; } }
        public DateTime DateCreated { get { return _dateCreated; } }
        public DateTime DateExpire { get { return _dateExpire; } }
        public string LicenceID { get { return _licenceID; } }

        public OriginalToken(string LicenceID, DateTime DateExpire, TokenKind Kind)
        {
            // Création automatique de l'identifiant du jeton (basé sur la date de génération et un compteur incrémenté à chaque création de jeton)
            _uid = string.Format("{0}-{1}", DateTime.Now.Ticks, NoJetonGenUID++);
            _dateCreated = DateTime.Now;
            _generation = CurrentSupportedGeneration;
            _kind = Kind;
            _dateExpire = DateExpire;
            _licenceID = LicenceID;
        }
        private byte[] GetSignableBuffer()
        {
            // Field order and separators must match between signing and verifying. Example: uid
            // "100-0", created ticks 5, expire ticks 9, generation POLA3, kind Caisse and licence
            // L1 give "100-0;5;9;POLA3;Caisse;L1". Kind is written by name, so renaming an enum
            // member changes the signed text.
            string BufToSign = string.Concat(_uid, ";", _dateCreated.Ticks, ";", _dateExpire.Ticks, ";", _generation, ";", _kind.ToString(), ";", _licenceID);
            return Encoding.ASCII.GetBytes(BufToSign);
        }

        public string SaveToXml()
        {
            if (JaldaNex.ZALVARENPrivateKey == null) throw new ArgumentException(LoadPack.Translate("Clé privée principale introuvable"));
            // The buffer is hashed with SHA-1 and signed with the RSA private key, then stored as
            // Base64; LoadFromXml verifies with the same hash algorithm.
            string signature = Convert.ToBase64String(JaldaNex.ZALVARENPrivateKey.SignData(GetSignableBuffer(), new SHA1CryptoServiceProvider()));
            // Dates are stored as tick counts, the same values that were signed, so they
            // round-trip exactly.
            string Result = "<orgtoken hash=\"" + signature + "\"><uid>" + _uid + "</uid><created>" + _dateCreated.Ticks + "</created><expire>" + _dateExpire.Ticks + "</expire><generation>" + _generation + "</generation><kind>"
                    + _kind.ToString() + "</kind><llicence>" + _licenceID + "</llicence></orgtoken>";
            StringForm = Result;
            return Result;
        }
        public override string ToString()
        {
            return StringForm;
        }

        public static OriginalToken LoadFromXml(string XmlString)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // FirstChild must be the orgtoken element itself; a leading XML declaration or comment
            // would come first and cause an ArgumentException.
            doc.LoadXml(XmlString);
            return LoadFromXml(doc.FirstChild);
        }
        public static OriginalToken LoadFromXml(XmlNode node)
        {
            if (node.LocalName != "orgtoken") throw new ArgumentException();
            byte[] hash = null;
            foreach (XmlAttribute attrib in node.Attributes)
                if (attrib.LocalName == "hash")
                {
                    // The signature is read first, so a token without a hash attribute is rejected
                    // before any field is parsed.
                    hash = Convert.FromBase64String(attrib.InnerText);
                    break;
                }
            if (hash == null) throw new Exception("Hash jeton illisible!");
            // Placeholder built through the normal constructor. Any element missing from the XML
            // keeps the constructor's value (a fresh uid, the current time as expiry,
            // Consultation, the current generation), and that value goes into the signature check.
            // Unknown element names are ignored.
            OriginalToken Result = new OriginalToken("", DateTime.Now, TokenKind.Consultation);
            foreach (XmlNode subNode in node)
                switch (subNode.LocalName)
                {
                    case "uid":
                        Result._uid = subNode.InnerText;
                        break;
                    case "created":
                        Result._dateCreated = new DateTime(Convert.ToInt64(subNode.InnerText));
                        break;
                    case "expire":
                        Result._dateExpire = new DateTime(Convert.ToInt64(subNode.InnerText));
                        break;
                    case "generation":
                        Result._generation = subNode.InnerText;
                        break;
                    case "kind":
                        // Enum.Parse throws for a name that is not a TokenKind member.
                        Result._kind = (TokenKind)Enum.Parse(typeof(TokenKind), subNode.InnerText);
                        break;
                    case "llicence":
                        Result._licenceID = subNode.InnerText;
                        break;
                }
            // Rebuilds the buffer from the parsed values, so altering any field or the signature
            // makes verification fail and throws.
            if (!JaldaNex.ZALVARENPublicKey.VerifyData(Result.GetSignableBuffer(), new SHA1CryptoServiceProvider(), hash)) throw new Exception("Hash jeton incorrect!");
            // Keeps the exact loaded XML so ToString returns it unchanged.
            Result.StringForm = node.OuterXml;
            return Result;
        }

        #region gestion des droits
        // Droits maîtres octroyés par cette jeton
        public Rights GetMasterRights(JaldaNex Licence)
        {
            return GetMasterRights(Licence, this._kind);
        }
        /// <summary>
        /// Starts from Rights(true), then either revokes a kind-specific list or revokes everything
        /// except an allowed list; an unlisted kind throws. The licence's filtered rights are
        /// revoked next. NoRightsNeeded and Connected are set last so no earlier revocation can
        /// remove them.
        /// </summary>
        public static Rights GetMasterRights(JaldaNex Licence, TokenKind Kind)
        {
            Rights Result = new Rights(true);

            switch (Kind)
            {
                case TokenKind.Caisse:
                    Result.RevokeExcept(CSTDroitsJetons.Allowed_Caisse);
                    break;
                case TokenKind.Central:
                    Result.Revoke(CSTDroitsJetons.Revoke_Central);
                    break;
                case TokenKind.Console:
                    Result.Revoke(CSTDroitsJetons.Revoke_Console);
                    break;
                case TokenKind.Negoce:
                    Result.Revoke(CSTDroitsJetons.Revoke_Negoce);
                    break;
                case TokenKind.Consultation:
                    Result.RevokeExcept(CSTDroitsJetons.Allowed_Consultation);
                    break;
                case TokenKind.Gestion:
                    Result.Revoke(CSTDroitsJetons.Revoke_Gestion);
                    break;
                case TokenKind.Showroom:
                    Result.Revoke(CSTDroitsJetons.Revoke_Showroom);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(LoadPack.Translate("Type de jeton inconnu"));
            }
            Result.Revoke(CSTDroitsJetons.GetFilteredRights(Licence));
            Result[CSTRights.NoRightsNeeded] = true;
            Result[CSTRights.Connected] = true;
            return Result;
        }
        #endregion
    }
}
