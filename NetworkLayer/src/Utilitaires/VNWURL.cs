using System;
using System.Net;
using System.Text;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Adresse de connexion sous forme d'URL : protocole://utilisateur:motdepasse@hôte:port/chemin
    /// (par exemple pgsql://user:pass@host:5432/base). Le chemin est gardé sans le '/' qui le sépare
    /// de l'hôte, un port à 0 signifie "port par défaut". L'utilisateur et le mot de passe sont
    /// échappés (%xx) dans la forme texte.
    /// </summary>
    [Serializable]
    public class VNWURL
    {
        public const string SCHEMA_FTP = "ftp";
        public const string SCHEMA_PFTP = "pftp";
        public const string SCHEMA_FTPS = "ftps";
        public const string SCHEMA_PFTPS = "pftps";
        public const string SCHEMA_FILE = "file";
        public const string SCHEMA_IMSG = "imsg";
        public const string SCHEMA_EMAIL = "email";

        public string Protocol = "";
        public string Host = "";
        public ushort Port = 0;
        public string User = "";
        public string Password = "";
        public string Path = "";

        public VNWURL()
        {
        }

        public VNWURL(string Host, ushort Port)
        {
            this.Host = Host;
            this.Port = Port;
        }

        public VNWURL Clone()
        {
            return (VNWURL)MemberwiseClone();
        }

        /// <summary>
        /// Décode une URL texte. Une chaîne vide (ou null) ne désigne rien et retourne null.
        /// </summary>
        public static VNWURL FromString(string URL)
        {
            if (URL == null || URL.Trim() == "")
                return null;

            VNWURL Result = new VNWURL();
            string Rest = URL.Trim();

            int ProtocolEnd = Rest.IndexOf("://");
            if (ProtocolEnd >= 0)
            {
                Result.Protocol = Rest.Substring(0, ProtocolEnd);
                Rest = Rest.Substring(ProtocolEnd + 3);
            }

            // Les identifiants s'arrêtent au dernier '@' placé avant le chemin
            int PathStart = Rest.IndexOf('/');
            int CredentialsEnd = (PathStart >= 0) ? Rest.LastIndexOf('@', PathStart) : Rest.LastIndexOf('@');
            if (CredentialsEnd >= 0)
            {
                string Credentials = Rest.Substring(0, CredentialsEnd);
                Rest = Rest.Substring(CredentialsEnd + 1);
                int PasswordStart = Credentials.IndexOf(':');
                if (PasswordStart >= 0)
                {
                    Result.User = Uri.UnescapeDataString(Credentials.Substring(0, PasswordStart));
                    Result.Password = Uri.UnescapeDataString(Credentials.Substring(PasswordStart + 1));
                }
                else
                    Result.User = Uri.UnescapeDataString(Credentials);
                PathStart = Rest.IndexOf('/');
            }

            if (PathStart >= 0)
            {
                Result.Path = Rest.Substring(PathStart + 1);
                Rest = Rest.Substring(0, PathStart);
            }

            // Hôte IPv6 entre crochets : [::1]:2000
            string PortPart = "";
            if (Rest.StartsWith("["))
            {
                int HostEnd = Rest.IndexOf(']');
                if (HostEnd < 0)
                    throw new FormatException(LoadResources.LoadPack.StringFormat("L'adresse «{0}» est mal formée !", URL));
                Result.Host = Rest.Substring(1, HostEnd - 1);
                PortPart = Rest.Substring(HostEnd + 1);
                if (PortPart.StartsWith(":"))
                    PortPart = PortPart.Substring(1);
            }
            else
            {
                int PortStart = Rest.IndexOf(':');
                if (PortStart >= 0 && PortStart == Rest.LastIndexOf(':'))
                {
                    Result.Host = Rest.Substring(0, PortStart);
                    PortPart = Rest.Substring(PortStart + 1);
                }
                else
                    Result.Host = Rest; // Aucun port, ou IPv6 sans crochets
            }
            if (PortPart != "")
                Result.Port = Convert.ToUInt16(PortPart);

            return Result;
        }

        public override string ToString()
        {
            return ToString(true);
        }

        /// <summary>
        /// Forme texte de l'URL, sans le "protocole://" si WithProtocol est faux (hôte:port).
        /// </summary>
        public string ToString(bool WithProtocol)
        {
            return _Format(WithProtocol, false);
        }

        /// <summary>
        /// Forme texte de l'URL où le mot de passe est masqué, pour les journaux.
        /// </summary>
        public string ToSecureString()
        {
            return _Format(true, true);
        }

        private string _Format(bool WithProtocol, bool MaskPassword)
        {
            StringBuilder Out = new StringBuilder();
            if (WithProtocol)
            {
                Out.Append(Protocol);
                Out.Append("://");
            }
            if (!string.IsNullOrEmpty(User))
            {
                Out.Append(Uri.EscapeDataString(User));
                if (!string.IsNullOrEmpty(Password))
                {
                    Out.Append(':');
                    Out.Append(MaskPassword ? "****" : Uri.EscapeDataString(Password));
                }
                Out.Append('@');
            }
            if (Host != null && Host.Contains(":"))
            {
                Out.Append('[');
                Out.Append(Host);
                Out.Append(']');
            }
            else
                Out.Append(Host);
            if (Port != 0)
            {
                Out.Append(':');
                Out.Append(Port);
            }
            if (!string.IsNullOrEmpty(Path))
            {
                Out.Append('/');
                Out.Append(Path);
            }
            return Out.ToString();
        }

        /// <summary>
        /// Proxy web désigné par cette URL (hôte, port et identifiants), null si aucun hôte.
        /// </summary>
        public WebProxy CreateProxyFromURL()
        {
            if (string.IsNullOrEmpty(Host))
                return null;

            WebProxy Proxy = (Port != 0) ? new WebProxy(Host, Port) : new WebProxy(Host);
            if (!string.IsNullOrEmpty(User))
                Proxy.Credentials = new NetworkCredential(User, Password);
            return Proxy;
        }
    }
}
