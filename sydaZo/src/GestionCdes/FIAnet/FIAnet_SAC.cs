/*
 * Submits web orders to a remote order-screening service over HTTP and polls it for verdicts,
 * keeping each order's progress in the fianet_sac and fianet_sac_info columns of si_entcdecli. The
 * static Process reads, for each site with a service id, the orders in state Demande or Encours,
 * then builds one FIAnet_SAC for that site and calls Submit on the Demande orders before Check on
 * the Encours ones. Submit sends one XML document per order and marks it Encours, and Check writes
 * the state chosen by the response. Both methods hold the instance mutex around each HTTP call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RepGestionBase;
using RepCommon;
using InfosReaders;
using TemplateObjet;
using TemplateObjet.API;
using NetworkLayer.Utilitaires;
using System.Xml;
using RepGestionSQL;
using LoadResources;
using NetworkLayer.Comm;
using RepGestionBase.Replication;
using sydaZo.Parametrage;
using logger;
using JaldaNex;

namespace sydaZo.GestionCdes.FIAnet
{
    /// <summary>
    /// One instance carries one site's id, login, password and mode, and the URL getters pick the
    /// production or test variant from _ProductionMode.
    /// </summary>
    public class FIAnet_SAC
    {
        /// <summary>
        /// Stored as its integer value in si_entcdecli.fianet_sac. Process picks up Demande orders
        /// to submit and Encours orders to poll, Submit moves an order to Encours, and Check writes
        /// Encours, Demande, Erreur, PasBon, Bon or Excellent.
        /// </summary>
        public enum CtrlState
        {
            Aucun = 0,
            Demande = 1,
            Encours = 2,
            Erreur = 3,
            PasBon = 4,
            Bon = 5,
            Excellent = 6,
            Livraison = 7,
            Abandon = 8,
        }

        /// <summary>
        /// The production and test variants differ only in their path, and _Adresse can swap their
        /// fixed host prefix for FIAnet_URL.
        /// </summary>
        const string _FIAnetCdeValidURL_Production = "https://secure.FIA-NET.com/fscreener/engine/stacking.cgi";
        const string _FIAnetCdeValidURL_Test = "https://secure.FIA-NET.com/pprod/engine/stacking.cgi";
        /// <summary>
        /// The back-office templates take site id, login, password and reference id, in that order;
        /// GetBackOfficeURL fills only the first three.
        /// </summary>
        const string _FIAnetBackOfficeURL_Production = "https://secure.FIA-NET.com/fscreener/BO/visucheck_detail.php?sid={0}&log={1}&pwd={2}&rid={3}";
        const string _FIAnetBackOfficeURL_Test = "https://secure.FIA-NET.com/pprod/BO/visucheck_detail.php?sid={0}&log={1}&pwd={2}&rid={3}";
        /// <summary>
        /// The placeholders are site id, password and reference id, which Check fills with
        /// URI-escaped values.
        /// </summary>
        const string _FIAnetCheckURL_Production = "https://secure.FIA-NET.com/fscreener/get_validation.cgi?SiteID={0}&Pwd={1}&RefID={2}&Mode=mini&RepFT=0";
        const string _FIAnetCheckURL_Test = "https://secure.FIA-NET.com/pprod/engine/get_validation.cgi?SiteID={0}&Pwd={1}&RefID={2}&Mode=mini&RepFT=0";

        public logger.ActiveInformationLogger ALogs;

        bool _ProductionMode;
        string _FIAnet_SiteId = "";
        string _FIAnet_Log = "";
        string _FIAnet_Pwd = "";
        FIAnetTypeProduits _TypeProduitParDefault = FIAnetTypeProduits.Vetements;
        /// <summary>
        /// Serializes the HTTP calls of Submit and Check on this instance. Each CancelableWaitOne
        /// on it is paired with a ReleaseMutex in a finally block. Process builds a separate
        /// instance for each site.
        /// </summary>
        System.Threading.Mutex _OneAccessOnly = new System.Threading.Mutex();

        /// <summary>
        /// Only stores the settings; FIAnet_URL is assigned by the caller afterwards, as Process
        /// does.
        /// </summary>
        public FIAnet_SAC(ActiveInformationLogger ActiveLogger, string SiteID, string LogName, string Pwd, bool ProductionMode)
        {
            ALogs = ActiveLogger;
            _FIAnet_SiteId = SiteID;
            _FIAnet_Log = LogName;
            _FIAnet_Pwd = Pwd;
            _ProductionMode = ProductionMode;
        }

        /// <summary>
        /// The site's FIAnet_URL setting, when given, stands for https://secure.FIA-NET.com.
        /// </summary>
        public string FIAnet_URL = "";

        /// <summary>
        /// Returns Url unchanged when FIAnet_URL is empty. Otherwise it replaces the fixed host
        /// prefix with FIAnet_URL stripped of all trailing slashes, so a configured base ending in
        /// '/' does not produce a doubled slash before the path.
        /// </summary>
        string _Adresse(string Url)
        {
            return FIAnet_URL == "" ? Url : Url.Replace("https://secure.FIA-NET.com", FIAnet_URL.TrimEnd('/'));
        }

        string GetSACURL()
        {
            if (_ProductionMode)
                return _Adresse(_FIAnetCdeValidURL_Production);

            return _Adresse(_FIAnetCdeValidURL_Test);
        }

        string GetSACCheckURL()
        {
            if (_ProductionMode)
                return _Adresse(_FIAnetCheckURL_Production);

            return _Adresse(_FIAnetCheckURL_Test);
        }

        /// <summary>
        /// Fills site id, login and password into the template and writes the literal {0} back into
        /// the reference-id slot. The returned string is therefore itself a format template, which
        /// the caller passes to string.Format with a reference id.
        /// </summary>
        public string GetBackOfficeURL()
        {
            string LUrl;
            if (_ProductionMode)
                LUrl = _FIAnetBackOfficeURL_Production;
            else
                LUrl = _FIAnetBackOfficeURL_Test;

            return string.Format(_Adresse(LUrl), _FIAnet_SiteId, _FIAnet_Log, _FIAnet_Pwd, "{0}");
        }

        /// <summary>
        /// Maps null to an empty string and turns &lt;, &gt;, &amp;, double quote and apostrophe
        /// into XML entities. This lets a value go into element text or into a double-quoted
        /// attribute of the request.
        /// </summary>
        static string XmlEscape(string Value)
        {
            return Value == null ? "" : System.Security.SecurityElement.Escape(Value);
        }

        /// <summary>
        /// Returns true when a Submit call for any site sent and marked at least one order; Check
        /// results do not affect it. Sites whose FIAnet_Id is empty are skipped entirely.
        /// </summary>
        public static bool Process(ProgressTraitment SubmitTraitment, RepEnvironment RepEnv, params ConfigSiteInternet[] Sites)
        {
            bool LComptaReseau = false;

            foreach (var LSite in Sites)
                if (LSite.ExtendedConfig.FIAnet_Id != "")
                {
                    // Set by the reader callback on the first row, so no instance is built for a
                    // site with nothing pending.
                    bool YaBoulot = false;
                    List<string> LCdePush = new List<string>();
                    List<string> LCdeCtrl = new List<string>();

                    // Column 0 is the order number passed on to Submit or Check. Column 1 is the
                    // state that decides which of the two lists receives it.
                    SQLDirectReader LReader = new SQLDirectReader(RepEnv.Daemon.SqlPool, string.Format("SELECT no_si_entcdecli, fianet_sac FROM si_entcdecli WHERE no_si_site = {0} AND (fianet_sac = {1} OR fianet_sac = {2})", LSite.NoSite, (int)CtrlState.Demande, (int)CtrlState.Encours));
                    LReader.DatasTraitment += (Reader, SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            YaBoulot = true;
                            if (SqlDataResult.DataReader.GetInt32(1) == (int)CtrlState.Demande)
                                LCdePush.Add(SqlDataResult.DataReader.GetString(0));
                            else
                                LCdeCtrl.Add(SqlDataResult.DataReader.GetString(0));
                        }
                    };
                    // The flag and lists filled by the callback are read right after this call.
                    LReader.Execute(SubmitTraitment);

                    if (YaBoulot)
                    {
                        FIAnet_SAC LSAC = new FIAnet_SAC(((VNWDaemon)RepEnv.Daemon).ALogs, LSite.ExtendedConfig.FIAnet_Id, LSite.ExtendedConfig.FIAnet_Login, LSite.ExtendedConfig.FIAnet_Password, LSite.ExtendedConfig.FIAnet_Production);
                        LSAC.FIAnet_URL = LSite.ExtendedConfig.FIAnet_URL;
                        // Submit runs before Check, but both lists were built beforehand, so an
                        // order that Submit has just marked Encours is not polled in the same
                        // pass.
                        if (LCdePush.Count > 0)
                            LComptaReseau |= LSAC.Submit(SubmitTraitment, RepEnv, LCdePush);
                        if (LCdeCtrl.Count > 0)
                            LSAC.Check(SubmitTraitment, RepEnv, LCdeCtrl);
                    }
                }

            return LComptaReseau;
        }

        /// <summary>
        /// Polls the service once per order number and writes the resulting state and info text
        /// back. An exception from reading the order, the HTTP call, the XML parse or an unluck
        /// element ends the loop, so later orders in NoCde are not handled by this call.
        /// </summary>
        public void Check(ProgressTraitment SubmitTraitment, RepEnvironment RepEnv, IEnumerable<string> NoCde)
        {
            SqlConnectionsPool LPool = RepEnv.Daemon.SqlPool;

            CookieAwareWebClient LHttp = new CookieAwareWebClient();

            // Failures while setting up the client are ignored, leaving it with its defaults.
            try
            {
                LHttp.TimeOut = 600000; // Timeout du WebClient en millisecondes (10 minutes)
                LHttp.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);

                LHttp.Encoding = Encoding.UTF8;
            }
            catch { }

            foreach (var LNoCde in NoCde)
            {
                ALogs.Enter(false, "Contrôle commande");
                try
                {
                    string LCdeCode = "";

                    ALogs.ChangeStep("Lecture commande");
                    // The order's formatted code, not its number, is the reference id sent to the
                    // service.
                    CommandeClient LCdeCli = CommandeClient.CreateFromNoCdeClient(SubmitTraitment, LPool, RepEnv.UserParams, LNoCde);
                    LCdeCode = LCdeCli.CodeCdeFormated;

                    ALogs.Replace(true, "Vérification réponse FIAnet pour la commande #{0}", LCdeCode);

                    // Kept when the response holds no recognised outcome, in which case the update
                    // below also overwrites any earlier info with an empty string.
                    CtrlState LNewState = CtrlState.Encours;
                    string LNewInfo = "";

                    ALogs.ChangeStep("Attente dispo. tunnel");
                    // Blocks until this instance's mutex is free. The finally below releases it
                    // whether the request and parsing succeed or throw.
                    SubmitTraitment.CancelableWaitOne(_OneAccessOnly);
                    try
                    {
                        ALogs.ChangeStep("Contrôle");
                        try
                        {
                            LHttp.Encoding = Encoding.Default;

                            // Site id, password and order code are URI-escaped into the query of
                            // the check URL.
                            string LResponse = LHttp.DownloadString(string.Format(GetSACCheckURL(), Uri.EscapeDataString(_FIAnet_SiteId), Uri.EscapeDataString(_FIAnet_Pwd), Uri.EscapeDataString(LCdeCode)));
                            XmlDocument LXmlDoc = new XmlDocument();
                            // With no resolver, external resources referenced by the response are
                            // not fetched while it loads.
                            LXmlDoc.XmlResolver = null;

                            LXmlDoc.LoadXml(LResponse);

                            // Any unluck element throws with its text before any result is read,
                            // so the stored state of this order is left unchanged.
                            foreach (XmlNode LXmlItem in LXmlDoc.GetElementsByTagName("unluck"))
                                throw new Exception(LoadPack.StringFormat("Erreur renvoyée par FIAnet : {0}", LXmlItem.InnerText));

                            // Only results carrying a retour attribute are considered. For
                            // trouvee, its transaction children are searched.
                            foreach (XmlNode LXmlItem in LXmlDoc.GetElementsByTagName("result"))
                            {
                                XmlAttribute retourAtt = LXmlItem.Attributes["retour"];
                                if (retourAtt != null)
                                    if (retourAtt.Value == "absente")
                                    {
                                        // absente sends the order back to Demande, the state
                                        // Process selects for submission, so a later run submits
                                        // it again.
                                        LNewState = CtrlState.Demande;
                                    }
                                    else if (retourAtt.Value == "trouvee")
                                        foreach (XmlNode LXmlTransfer in LXmlItem.ChildNodes)
                                            if (LXmlTransfer.LocalName == "transaction")
                                            {
                                                // Only the traitee and error progress values change
                                                // the state; any other value keeps Encours.
                                                XmlAttribute avancementAtt = LXmlTransfer.Attributes["avancement"];
                                                if (avancementAtt != null)
                                                    if (avancementAtt.Value == "traitee")
                                                    {
                                                        foreach (XmlNode LXmlMore in LXmlTransfer.ChildNodes)
                                                            if (LXmlMore.LocalName == "analyse")
                                                            {
                                                                foreach (XmlNode LXmlSubNode in LXmlMore.ChildNodes)
                                                                    if (LXmlSubNode.LocalName == "eval")
                                                                    {
                                                                        // When several eval nodes appear, the last one
                                                                        // decides both the state and the info.
                                                                        XmlAttribute infoAtt = LXmlSubNode.Attributes["info"];
                                                                        if (infoAtt != null)
                                                                            LNewInfo = infoAtt.Value;

                                                                        // The eval text selects the state: -1 gives Bon, 0
                                                                        // gives PasBon, 100 gives Excellent, and any other
                                                                        // text, such as 50, gives Erreur.
                                                                        switch (LXmlSubNode.InnerText)
                                                                        {
                                                                            case "-1":
                                                                                LNewState = CtrlState.Bon;
                                                                                break;
                                                                            case "0":
                                                                                LNewState = CtrlState.PasBon;
                                                                                break;
                                                                            case "100":
                                                                                LNewState = CtrlState.Excellent;
                                                                                break;
                                                                            default:
                                                                                LNewState = CtrlState.Erreur;
                                                                                break;
                                                                        }
                                                                    }
                                                            }
                                                    }
                                                    else if (avancementAtt.Value == "error")
                                                    {
                                                        LNewState = CtrlState.Erreur;

                                                        // Each detail's text is appended on its own line,
                                                        // then every newline character becomes ' - '.
                                                        // Details A and B therefore yield text like 'A - B -
                                                        // ', ending with a separator.
                                                        var LNewDesc = new System.Text.StringBuilder();
                                                        foreach (XmlNode LXmlSubNode in LXmlTransfer.ChildNodes)
                                                            if (LXmlSubNode.LocalName == "detail")
                                                                LNewDesc.AppendLine(LXmlSubNode.InnerText);

                                                        LNewInfo = LNewDesc.ToString().Replace("\n", " - ");
                                                    }
                                            }
                            }
                        }
                        catch { throw; }
                    }
                    finally
                    {
                        _OneAccessOnly.ReleaseMutex();
                    }

                    ALogs.ChangeStep("Attente connexion base");
                    // The connection is taken only after the mutex is released. It is returned
                    // through Delock in the finally even when the update fails.
                    IDbConnection LCon = LPool.GetConnection(SubmitTraitment);

                    try
                    {
                        ALogs.ChangeStep("Marquage commande");

                        // Writes both state and info to the si_entcdecli row keyed by the order
                        // number, through an Operation wrapping a RepJob.
                        var LUpdate = new InstructionUpdate("si_entcdecli", new Field[] { new Field("fianet_sac", (int)LNewState), new Field("fianet_sac_info", LNewInfo) }, LNoCde);
                        var LOperation = new Operation(new RepJob(LUpdate));

                        LOperation.TraitementOperation(SubmitTraitment, RepEnv, LCon);
                    }
                    finally
                    {
                        LPool.Delock(LCon);
                    }
                }
                finally
                {
                    ALogs.Exit();
                }
            }
        }

        /// <summary>
        /// Returns false without sending anything unless the licence option for this service equals
        /// "3". Otherwise, for each order, it builds the request XML on a pooled connection,
        /// releases the connection, and sends the request under the mutex. It then marks the order
        /// Encours. The result is true once any order has been sent and marked.
        /// </summary>
        public bool Submit(ProgressTraitment SubmitTraitment, RepEnvironment RepEnv, IEnumerable<string> NoCde)
        {
            if (RepEnv.Daemon.Licence.GetOption(JaldaNexOptions.OptionsFianet) != "3")
                return false;

            bool LComptaReseau = false;
            SqlConnectionsPool LPool = RepEnv.Daemon.SqlPool;

            CookieAwareWebClient LHttp = new CookieAwareWebClient();

            try
            {
                LHttp.TimeOut = 600000; // Timeout du WebClient en millisecondes (10 minutes)
                LHttp.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);

                LHttp.Encoding = Encoding.UTF8;
            }
            catch { }

            foreach (var LNoCde in NoCde)
            {
                ALogs.Enter(false, "Contrôle commande");
                try
                {
                    // Stays empty when the order's own site has no FIAnet_Id; its length decides
                    // below whether anything is sent.
                    StringBuilder LRequestData = new StringBuilder();

                    ALogs.ChangeStep("Attente connexion base");
                    IDbConnection LCon = LPool.GetConnection(SubmitTraitment);

                    try
                    {
                        ALogs.ChangeStep("Lecture commande");
                        // The order, the detail query and the relay-point read all share the held
                        // connection.
                        CommandeClient LCdeCli = CommandeClient.CreateFromNoCdeClient(SubmitTraitment, new SqlDirectConnection(LPool, LCon), RepEnv.UserParams, LNoCde);
                        if (LCdeCli.SiteInternet.ExtendedConfig.FIAnet_Id != "")
                        {
                            ALogs.Replace(true, "Soumission de la commande #{0} à FIAnet", LCdeCli.CodeCdeFormated);

                            Dictionary<string, string[]> infosSup = new Dictionary<string, string[]>();
                            // Fetches, for each order detail, the sub-family code and the code
                            // linked to the article's model criteria and size. The order number is
                            // embedded between single quotes, with any quote doubled.
                            SQLDirectReader LInfoSup = new SQLDirectReader(LCon,
                                                string.Format("SELECT sd.no_si_detcdecli, rfs.code_rfs, cd.code FROM si_detcdecli AS sd "
                                                            + "LEFT JOIN si_ligcdecli AS sl ON (sl.no_si_ligcdecli = sd.no_si_ligcdecli) "
                                                            + "LEFT JOIN article AS a ON (a.no_article = sd.no_article) "
                                                            + "LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) "
                                                            + "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) "
                                                            + "LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = m.no_sous_famille) "
                                                            + "LEFT JOIN critcode AS cc ON (cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille) "
                                                            + "LEFT JOIN code AS cd ON (cd.no_code = cc.no_code) "
                                                            + "WHERE sl.no_si_entcdecli = '{0}'", Convert.ToString((object)LCdeCli.NoCde).Replace("'", "''")));
                            LInfoSup.DatasTraitment += (Reader, SqlDataResult) =>
                            {
                                while (SqlDataResult.DataReader.Read())
                                {
                                    string LInfoSupNo = SqlDataResult.DataReader.GetString(0);
                                    // Only the first row per detail number is kept; later rows for
                                    // the same detail, which the joins can produce, are ignored.
                                    if (!infosSup.ContainsKey(LInfoSupNo))
                                        infosSup.Add(LInfoSupNo, new string[] { SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetString(2) });
                                }
                            };
                            LInfoSup.Execute(SubmitTraitment);

                            int infosSupTransport = 0;
                            // Transport types map to codes 1 to 5. Autre and TransporteurExpress
                            // share 4, and unlisted types fall back to 1. Code 4 later adds a
                            // delivery address, and code 1 a relay-point block.
                            switch (LCdeCli.Transporteur.TypeTransporteur)
                            {
                                case TypeTransporteur.Relai:
                                    infosSupTransport = 1;
                                    break;

                                case TypeTransporteur.Transporteur:
                                    infosSupTransport = 2;
                                    break;

                                case TypeTransporteur.Retrait:
                                    infosSupTransport = 3;
                                    break;

                                case TypeTransporteur.Autre:
                                case TypeTransporteur.TransporteurExpress:
                                    infosSupTransport = 4;
                                    break;

                                case TypeTransporteur.Digitale:
                                    infosSupTransport = 5;
                                    break;

                                default:
                                    infosSupTransport = 1;
                                    break;
                            }

                            LRequestData.Append(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                            LRequestData.Append(@"<stack>");
                            LRequestData.Append(@"<control>");

                            // An empty title becomes 'm.'. Only the exact titles sa, sarl and soc
                            // mark a company, because the switch compares case-sensitively and
                            // nothing lower-cases the title.
                            string LClientTitle = LCdeCli.Client.Titre.Trim();
                            if (LClientTitle == "")
                                LClientTitle = "m.";

                            int LClientType = (int)FIAnetTypeClient.Particulier;
                            switch (LClientTitle)
                            {
                                case "sa":
                                case "sarl":
                                case "soc":
                                    LClientType = (int)FIAnetTypeClient.Societe;
                                    break;
                            }

                            LRequestData.AppendFormat(@"<utilisateur type=""facturation"" qualite=""{0}"">", LClientType);
                            LRequestData.AppendFormat(@"<nom titre=""{0}"">{1}</nom>", XmlEscape(LClientTitle), XmlEscape(LCdeCli.Client.Nom.ToUpper()));
                            LRequestData.AppendFormat(@"<prenom>{0}</prenom>", XmlEscape(FormatString.StylePrenom(LCdeCli.Client.Prenom)));
                            // Strips dashes, dots, plus signs and spaces, so '+12 3.45-6' becomes
                            // '123456'.
                            LRequestData.AppendFormat(@"<telhome>{0}</telhome>", XmlEscape(LCdeCli.AdresseFacturation.Telephone.Replace("-", "").Replace(".", "").Replace("+", "").Replace(" ", "")));
                            LRequestData.AppendFormat(@"<email>{0}</email>", XmlEscape(LCdeCli.Client.Email));
                            LRequestData.AppendFormat(@"</utilisateur>");
                            LRequestData.Append(@"<adresse type=""facturation"" format=""1"">");
                            LRequestData.AppendFormat(@"<rue1>{0}</rue1>", XmlEscape(LCdeCli.AdresseFacturation.Adresse1));
                            LRequestData.AppendFormat(@"<rue2>{0}</rue2>", XmlEscape((LCdeCli.AdresseFacturation.Adresse2 + " " + LCdeCli.AdresseFacturation.Adresse3).Trim()));
                            LRequestData.AppendFormat(@"<cpostal>{0}</cpostal>", XmlEscape(LCdeCli.AdresseFacturation.CodePostal.ToUpper()));
                            LRequestData.AppendFormat(@"<ville>{0}</ville>", XmlEscape(LCdeCli.AdresseFacturation.Ville.ToUpper()));
                            LRequestData.AppendFormat(@"<pays>{0}</pays>", XmlEscape(LCdeCli.AdresseFacturation.Pays.Nom.ToUpper()));
                            LRequestData.Append(@"</adresse>");

                            // Only code 4, Autre or TransporteurExpress, sends a separate delivery
                            // address.
                            if (infosSupTransport == 4)
                            {
                                LRequestData.Append(@"<adresse type=""livraison"" format=""1"">");
                                LRequestData.AppendFormat(@"<rue1>{0}</rue1>", XmlEscape(LCdeCli.AdresseLivraison.Adresse1));
                                LRequestData.AppendFormat(@"<rue2>{0}</rue2>", XmlEscape((LCdeCli.AdresseLivraison.Adresse2 + " " + LCdeCli.AdresseLivraison.Adresse3).Trim()));
                                LRequestData.AppendFormat(@"<cpostal>{0}</cpostal>", XmlEscape(LCdeCli.AdresseLivraison.CodePostal.ToUpper()));
                                LRequestData.AppendFormat(@"<ville>{0}</ville>", XmlEscape(LCdeCli.AdresseLivraison.Ville.ToUpper()));
                                LRequestData.AppendFormat(@"<pays>{0}</pays>", XmlEscape(LCdeCli.AdresseLivraison.Pays.Nom.ToUpper()));
                                LRequestData.Append(@"</adresse>");
                            }

                            LRequestData.Append(@"<infocommande>");
                            LRequestData.AppendFormat(@"<siteid>{0}</siteid>", XmlEscape(_FIAnet_SiteId));
                            LRequestData.AppendFormat(@"<refid>{0}</refid>", XmlEscape(LCdeCli.CodeCdeFormated));
                            // The total is formatted with two decimals in the invariant culture,
                            // so 1234.5 is sent as 1234.50 with a dot whatever the server culture.
                            LRequestData.AppendFormat(@"<montant devise=""EUR"">{0}</montant>", LCdeCli.TotalGeneralTTC.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));

                            // The ip element is sent only when an address is known. It is stamped
                            // with the order date as zero-padded year-month-day
                            // hour:minute:second.
                            if (LCdeCli.InternauteIP != "")
                                LRequestData.AppendFormat(@"<ip timestamp=""{0}"">{1}</ip>", string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", LCdeCli.DateCde.Year, LCdeCli.DateCde.Month, LCdeCli.DateCde.Day, LCdeCli.DateCde.Hour, LCdeCli.DateCde.Minute, LCdeCli.DateCde.Second), XmlEscape(LCdeCli.InternauteIP));

                            LRequestData.Append(@"<transport>");
                            LRequestData.AppendFormat(@"<type>{0}</type>", infosSupTransport);
                            LRequestData.AppendFormat(@"<nom>{0}</nom>", XmlEscape(LCdeCli.Transporteur.Nom));

                            // Only Autre and TransporteurExpress add a speed element; every other
                            // type omits it.
                            switch (LCdeCli.Transporteur.TypeTransporteur)
                            {
                                case TypeTransporteur.Autre:
                                    LRequestData.Append(@"<rapidite>2</rapidite>"); // Rapidté estimée
                                    break;

                                case TypeTransporteur.TransporteurExpress:
                                    LRequestData.Append(@"<rapidite>1</rapidite>"); // Rapidté garantie
                                    break;
                            }

                            // Code 1 covers Relai and every unlisted transport type. The relay
                            // point is read from the order's store number on the held connection.
                            if (infosSupTransport == 1)
                            {
                                InfosMagasin LMagInfo = InfosMagasin.CreateFromNo(SubmitTraitment, new SqlDirectConnection(LPool, LCon), LCdeCli.No_Magasin);

                                LRequestData.Append(@"<pointrelais>");
                                LRequestData.AppendFormat(@"<identifiant>{0}</identifiant>", XmlEscape(Convert.ToString(LMagInfo.CodeMagasin)));
                                LRequestData.AppendFormat(@"<enseigne>{0}</enseigne>", XmlEscape(LMagInfo.Libelle.ToUpper()));
                                LRequestData.Append(@"<adresse>");
                                LRequestData.AppendFormat(@"<rue1>{0}</rue1>", XmlEscape(LMagInfo.Adresse1));
                                LRequestData.AppendFormat(@"<rue2>{0}</rue2>", XmlEscape((LMagInfo.Adresse2 + " " + LMagInfo.Adresse3).Trim()));
                                LRequestData.AppendFormat(@"<cpostal>{0}</cpostal>", XmlEscape(LMagInfo.CodePostal.ToUpper()));
                                LRequestData.AppendFormat(@"<ville>{0}</ville>", XmlEscape(LMagInfo.Ville.ToUpper()));
                                LRequestData.AppendFormat(@"<pays>{0}</pays>", XmlEscape(LMagInfo.Pays.Nom.ToUpper()));
                                LRequestData.Append(@"</adresse>");
                                LRequestData.Append(@"</pointrelais>");
                            }

                            LRequestData.Append(@"</transport>");

                            // nbproduit is the sum of TotalQteEnCommande over the order lines, so
                            // lines of 2 and 3 give 5. Each product element below carries its own
                            // sub-line Qte_cde instead.
                            int LTotalQteProduit = 0;
                            foreach (var LLineCde in LCdeCli)
                                LTotalQteProduit += LLineCde.TotalQteEnCommande;

                            LRequestData.AppendFormat(@"<list nbproduit=""{0}"">", LTotalQteProduit);
                            foreach (var LLineCde in LCdeCli)
                                foreach (var LSubLineCde in LLineCde)
                                {
                                    // Every product is sent with the default product type.
                                    // Classement and ref come from the detail query, or '?' when
                                    // the detail had no row there.
                                    int no_Type = (int)_TypeProduitParDefault;
                                    string no_Classement = "?";
                                    string no_Ref = "?";

                                    if (infosSup.ContainsKey(LSubLineCde.NoDetail))
                                    {
                                        no_Classement = infosSup[LSubLineCde.NoDetail][0];
                                        no_Ref = infosSup[LSubLineCde.NoDetail][1];
                                    }

                                    // Prices use two invariant-culture decimals. The label joins
                                    // the upper-cased model code, the web label and the
                                    // upper-cased size label with spaces.
                                    LRequestData.AppendFormat(@"<produit type=""{0}"" classement=""{1}"" ref=""{2}"" nb=""{3}"" prixunit=""{4}"">{5}</produit>", no_Type, XmlEscape(no_Classement), XmlEscape(no_Ref), LSubLineCde.Qte_cde, LSubLineCde.Pvuttc.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), XmlEscape(LLineCde.Produit.CodeModele.ToUpper() + " " + LLineCde.Produit.LibelleInternet + " " + LSubLineCde.Taille.Libelle.ToUpper()));
                                }
                            LRequestData.Append(@"</list>");

                            int no_Saisie = 1;
                            // The first character of the formatted order code selects the entry
                            // channel: '2' gives 2, and '0' or anything else gives 1.
                            switch (LCdeCli.CodeCdeFormated[0])
                            {
                                case '0':
                                    no_Saisie = 1; // Internet
                                    break;

                                case '2':
                                    no_Saisie = 2; // Télévente
                                    break;
                            }

                            LRequestData.AppendFormat(@"<saisiecommande>{0}</saisiecommande>", no_Saisie);
                            LRequestData.Append(@"</infocommande>");
                            LRequestData.Append(@"<paiement>");
                            LRequestData.Append(@"<type>carte</type>");
                            LRequestData.Append(@"</paiement>");
                            LRequestData.Append(@"</control>");
                            LRequestData.Append(@"</stack>");
                        }
                    }
                    finally
                    {
                        // The connection is returned before the HTTP call, so it is not held while
                        // waiting on the mutex or the network.
                        LPool.Delock(LCon);
                    }

                    // Nothing is sent or marked when the request was left empty.
                    if (LRequestData.Length > 0)
                    {
                        ALogs.ChangeStep("Attente dispo. tunnel");
                        SubmitTraitment.CancelableWaitOne(_OneAccessOnly);
                        try
                        {
                            ALogs.ChangeStep("Envoi");
                            StringBuilder LSendMsg = new StringBuilder();

                            // The site id is appended unescaped. The whole XML document travels
                            // URI-escaped in the controlcallback parameter.
                            LSendMsg.Append(GetSACURL());
                            LSendMsg.Append(@"?siteid=");
                            LSendMsg.Append(_FIAnet_SiteId);
                            LSendMsg.Append(@"&controlcallback=");
                            LSendMsg.Append(Uri.EscapeDataString(LRequestData.ToString()));

                            try
                            {
                                LHttp.Encoding = Encoding.Default;

                                string LResponse = LHttp.DownloadString(LSendMsg.ToString());
                                XmlDocument LXmlDoc = new XmlDocument();
                                LXmlDoc.XmlResolver = null;
                                LXmlDoc.LoadXml(LResponse);

                                // An unluck element throws, so the order is not marked, and the
                                // exception leaves the loop before LComptaReseau is set.
                                foreach (XmlNode LXmlItem in LXmlDoc.GetElementsByTagName("unluck"))
                                    throw new Exception(LoadPack.StringFormat("Erreur renvoyée par FIAnet : {0}", LXmlItem.InnerText));
                            }
                            catch { throw; }
                        }
                        finally
                        {
                            _OneAccessOnly.ReleaseMutex();
                        }

                        ALogs.ChangeStep("Attente connexion base");
                        LCon = LPool.GetConnection(SubmitTraitment);

                        try
                        {
                            ALogs.ChangeStep("Marquage commande");

                            // Only the state moves to Encours; fianet_sac_info is not written
                            // here.
                            var LUpdate = new InstructionUpdate("si_entcdecli", new Field[] { new Field("fianet_sac", (int)CtrlState.Encours) }, LNoCde);
                            var LOperation = new Operation(new RepJob(LUpdate));

                            LOperation.TraitementOperation(SubmitTraitment, RepEnv, LCon);
                        }
                        finally
                        {
                            LPool.Delock(LCon);
                        }

                        // Set only after the update succeeds. Process ORs this result across
                        // sites.
                        LComptaReseau = true;
                    }
                }
                finally
                {
                    ALogs.Exit();
                }
            }

            return LComptaReseau;
        }

    }
}
