/*
 * Holds the settings and state for one remote site and sends commands to it by HTTP POST.
 * SendToSite gets a client from GetWebClient, which calls Cleanup when there is no client or the
 * current one is over two hours old. SendToSite then adds protocol fields and an MD5 token from
 * ComputeSignature and splits the reply into a status line and a message. Two replies change state
 * and then throw a retry: RELOAD flags revisions for reload, and NEW CHALLENGE replaces the export
 * key and the AES IV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VReport;
using System.Data.OleDb;
using NetworkLayer.Utilitaires;
using RepGestionBase;

namespace sydaZo.IPSIO
{

    public class ipsSite
    {
        public string SiteName = "";
        public string URL = "";
        public string NoSiSite = "";
        public string NoMagasin = "";
        public string NoPays = "";
        public string NoMagasins = "";
        public string NoMagasinsStockImm = "";
        public string NoMagasinsStockDiff = "";
        public string NoMagasinsPV = "";
        public string NoMonnaie = "";
        public string SignExportKey = "";
        public string SignImportKey = "";
        public string AuthID = "";
        public bool ReloadRevisions = false;
        public int SyncStep = 0;
        public Parametrage.StockMethod StockMethod;
        public int StockDiffere = 0;

        /// <summary>quand WebClient a été réinitialisé pour la dernière fois</summary>
        public DateTime WebClientLastReset = DateTime.Now;

        /// <summary>Ne sera pas utilisé avant cette date et heure</summary>
        public DateTime DontSendBefore = DateTime.Now.AddDays(-1);


        private ReplicationDaemon Daemon; // back reference

        public Dictionary<string, ipsSiteStatus> StatusByPusherId = new Dictionary<string, ipsSiteStatus>();
        internal Dictionary<string, System.Collections.Generic.List<ipsSiteStatus>> _StatusByTableName = new Dictionary<string, List<ipsSiteStatus>>();
        /// <summary>
        /// Holds three query texts per pusher ID; GetPusherQuery fills it on first use.
        /// </summary>
        private Dictionary<string, string[]> QueriesCacheByPusherId = new Dictionary<string, string[]>();

        internal void ChangeExportKey(string NewKey)
        {
            // The IV is the first 16 bytes of the key's UTF-8 text, so a key shorter than that
            // makes ExtractBytes throw.
            AESProvider.IV = ExtractBytes(NewKey, 16);
            SignExportKey = NewKey;
        }

        /// <summary>
        /// Unlike the export key, the import key leaves the AES IV unchanged.
        /// </summary>
        internal void ChangeImportKey(string NewKey)
        {
            SignImportKey = NewKey;
        }

        /// <summary>
        /// The first request for a pusher builds all three queries (indexes 0 to 2). Later calls
        /// for the same ID return cached text, and a Query outside 0 to 2 throws.
        /// </summary>
        internal string GetPusherQuery(ipsPushers.ipsPusher Pusher, int Query)
        {
            if (!QueriesCacheByPusherId.ContainsKey(Pusher.ID))
            {
                string[] Mem = new string[3];

                for (int i = 0; i < Mem.Length; i++)
                {
                    Mem[i] = Pusher.ComputeGetDataQuery(this, i);
                }
                QueriesCacheByPusherId[Pusher.ID] = Mem;
            }
            return QueriesCacheByPusherId[Pusher.ID][Query];
        }

        private DateTime _LastInformTADate = DateTime.Now.AddDays(-1);

        public ipsSite(ReplicationDaemon Daemon)
        {
            this.Daemon = Daemon;
        }

        /// <summary>
        /// The writer encodes UTF-8 without a byte-order mark and is closed before the copy, which
        /// flushes its buffer; ToArray still works on the closed stream. Text shorter than Len
        /// bytes makes Array.Copy throw.
        /// </summary>
        internal byte[] ExtractBytes(String Source, int Len)
        {
            using (System.IO.MemoryStream MS = new System.IO.MemoryStream())
            {
                using (System.IO.StreamWriter SW = new System.IO.StreamWriter(MS))
                {
                    SW.Write(Source);
                }
                byte[] ret = new byte[Len];
                Array.Copy(MS.ToArray(), ret, Len);
                return ret;
            }
        }

        public System.Security.Cryptography.SymmetricAlgorithm AESProvider;
        public CookieAwareWebClient WebClient;

        /// <summary>
        /// Builds a UTF-8 client with a 10-minute timeout, stores it in WebClient and restarts the
        /// age clock that GetWebClient reads.
        /// </summary>
        public System.Net.WebClient Cleanup()
        {
            CookieAwareWebClient ret = new CookieAwareWebClient();
            ret.TimeOut = 10 * 60 * 1000;  // 10 minutes
            try
            {
                ret.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
            }
            catch // not critical
            {
            }
            ret.Encoding = System.Text.Encoding.UTF8;
            WebClientLastReset = DateTime.Now;
            WebClient = ret;
            return ret;
        }

        public ipsPopFromServer POP;

        internal System.Net.WebClient GetWebClient(TemplateObjet.ProgressTraitment PushTraitment)
        {

            var wc = WebClient;

            var deltaTime = DateTime.Now - WebClientLastReset;
            // Age counts from the last Cleanup. A null client, as at start or after a failed send,
            // also triggers a rebuild.
            if ((wc == null) || (deltaTime.TotalSeconds > 7200)) /* 2 hours */
            {
                Cleanup();
                wc = WebClient;
            }
            return wc;
        }

        /// <summary>
        /// Calcul de la signature d'une requête
        /// </summary>
        /// <param name="Key">Clé secrête</param>
        /// <param name="Action">Action demandée au site</param>
        /// <param name="DataToSign">Données à signer</param>
        /// <returns>Chaine de la signature</returns>
        internal string ComputeSignature(string Key, string Action, string DataToSign)
        {
            // The token is the MD5 of key, data, action, licence ID and AuthID, written in that
            // order, so reordering these writes changes every token.
            using (System.Security.Cryptography.MD5 Hasher = System.Security.Cryptography.MD5.Create())
            {
                using (System.Security.Cryptography.CryptoStream HashStream = new System.Security.Cryptography.CryptoStream(System.IO.Stream.Null, Hasher, System.Security.Cryptography.CryptoStreamMode.Write))
                {
                    using (System.IO.StreamWriter Writer = new System.IO.StreamWriter(HashStream))
                    {
                        Writer.Write(Key);
                        Writer.Write(DataToSign);
                        Writer.Write(Action);
                        Writer.Write(this.Daemon.Environment.LicenceID);
                        Writer.Write(AuthID);
                    }
                }
                // The hash is final only after the writer and the CryptoStream have been disposed,
                // which is why Hasher.Hash is read here.
                return JaldaNex.Md5Hash.FormatHash(Hasher.Hash, false);
            }
        }

        /// <summary>
        /// Ajout de la signature à une requête sortante
        /// </summary>
        /// <param name="Args">Paramêtres à envoyer au script</param>
        private void AddExportSignature(System.Collections.Specialized.NameValueCollection Args)
        {
            string Signature;
            // Only push signs its data field; every other action signs an empty string in its
            // place.
            if (Args["action"] == "push")
            {
                Signature = ComputeSignature(this.SignExportKey, Args["action"], Args["data"]);
            }
            else
            {
                Signature = ComputeSignature(this.SignExportKey, Args["action"], "");
            }
            Args.Add("token", Signature);
        }

        internal void InformTA(TemplateObjet.ProgressTraitment InformTraitment, ipsPushers.ipsPusher Pusher, int SizeInBytes)
        {
            if ((DateTime.Now - _LastInformTADate).Seconds >= 0)
            {
                // Example: site Alpha, pusher Grilles and 2048 bytes give "(Alpha) START_PUSH
                // Grilles (2048)".
                Daemon.OptionalBroadCast(InformTraitment, "IPSNOTICE",
                    string.Format("({0}) START_PUSH {1} ({2})", SiteName, Pusher.HumanName, SizeInBytes),
                    RepCommon.Utilitaires.SessionType.FrontEnd, false, false, null);
                _LastInformTADate = DateTime.Now;
            }
        }

        internal string SendToSite(TemplateObjet.ProgressTraitment SendTraitment, string Cmd, System.Collections.Specialized.NameValueCollection Args, out string ErrStr)
        {
            SendTraitment.CancelCheck();
            System.Net.WebClient WebClient = GetWebClient(SendTraitment);
            // The caller's collection is changed in place; when none is given, a new empty one is
            // used.
            if (Args == null)
            {
                Args = new System.Collections.Specialized.NameValueCollection();
            }
            Args.Add("action", Cmd);
            Args.Add("v", (2).ToString());
            Args.Add("sdv", LoadResources.LoadPack.ProductRelease);
            // Signing comes after action is added because the token covers it; v and sdv are not
            // signed.
            AddExportSignature(Args);
            string str;
            try
            {
                str = System.Text.Encoding.UTF8.GetString(WebClient.UploadValues(URL, "POST", Args));
            }
            catch
            {
                // Clearing the client makes GetWebClient build a new one on the next call; the
                // exception goes on unchanged.
                this.WebClient = null;
                throw;
            }
            // le retour est de la forme reponse(\n(.*))
            // un message peut suivre la première ligne
            string Response = "";
            string Message = "";
            // Example: "OK\nstock low" gives Response "OK" and message "stock low", and "OK\n"
            // gives an empty message. A body with no newline leaves both empty.
            int i = str.IndexOf('\n', 0);
            if (i >= 0)
            {
                Response = str.Substring(0, i);
                if (str.Length > i + 1)
                {
                    Message = str.Substring(i + 1);
                }
                else
                {
                    Message = "";
                }
            }

            // Both special replies throw after changing state, so the caller never gets them back
            // as a Response.
            switch (Response)
            {
                case "RELOAD":
                    this.ReloadRevisions = true;
                    throw new ipsPushToServer.RetryException(LoadResources.LoadPack.Translate("Le site a demandé une mise au point des révisions !"));
                case "NEW CHALLENGE":
                    // The text after NEW CHALLENGE becomes the export key and IV source, so it
                    // needs at least 16 UTF-8 bytes.
                    this.ChangeExportKey(Message);
                    throw new ipsPushToServer.RetryException(LoadResources.LoadPack.Translate("Le site a publié un nouveau challenge !"));
            }
            ErrStr = Message;
            return Response;
        }
    }
}
