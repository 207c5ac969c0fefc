/*
 * Models one customer order held in memory: header values, lines keyed by product, parcels,
 * payments and a queue of customer mails, and turns its changes into replication instructions.
 * Orders are either loaded by CreateFromCondition, which reads headers, then lines and details,
 * then parcels and payments over one pooled connection, or started empty by the public constructor
 * or CreateCommande. Edits go through setters, through quantity methods that mark totals stale,
 * and through ChangeEtatCde, which keeps the status from moving back; several of these steps queue
 * mails through SendMail. Sauvegarde checks required fields, recomputes totals and builds either a
 * full insert tree or an update holding only the fields that differ from the loaded snapshot, and
 * the ContexteMetier overload sends it, stores the returned numbers and flushes the messages and
 * mails. Static helpers format the display number and fill the tags and HTML summary used in mail
 * templates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using EditionsSpec.Facture;
using GestionBase.ClassWrite;
using LoadResources;
using PdfProto = PdfSharp.Pdf;
using pdf = PdfSharp.Drawing;
using sydaZo.GestionFP;
using sydaZo.GestionCdes.Enums;
using sydaZo.Parametrage;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.IMessage;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using InfosReaders;
using TemplateObjet;
using TemplateObjet.API;
using piuSysteme.IMail;
using TemplateObjet.ParamsControl;
using VReport;
using VReport.Formaters;

namespace sydaZo.GestionCdes
{
    /// <summary>
    /// Enumerating an order yields its lines in the order of the internal dictionary, one per
    /// product, and each line in turn yields its size details; GetResumeCde walks the order this
    /// way to build its table.
    /// </summary>
    public class CommandeClient : IEnumerable<LigneCommandeClient>
    {
        #region Structures

        /// <summary>
        /// Header values of an order. Two instances exist: _CurrentData is edited by the setters,
        /// and _OriginData keeps the values as loaded so _Modification can write only the columns
        /// whose values differ. String fields start as "" so the empty-number checks in Sauvegarde
        /// and the comparisons work on a new order without a null test.
        /// </summary>
        private class EnteteCde
        {
            public CdeClientState EtatCde;
            public Decimal TotalHT;
            public Decimal TotalTVA;
            public Decimal TotalRemise;
            public Decimal TotalFraisDePortTTC;
            public Decimal TotalTTC;
            public FIAnet.FIAnet_SAC.CtrlState FIAnetSAC;
            public FlagsCdeCli Flags;

            /// <summary>
            /// Starts true, so the first read of TotalHT, TotalTVA, TotalRemise or TotalTTC runs
            /// CalculTotal. Invalidate sets it again after every quantity or shipping change, and
            /// CalculTotal clears it once the sums are rebuilt.
            /// </summary>
            public bool TotalInvalidated = true;
            public string NoProfil = "";
            public string Texte = "";
            public string NoAdresseFacturation = "";
            public string NoAdresseLivraison = "";
            public string NoMembre = "";
            public string NoSite = "";
            public string NoTransporteur = "";
            public TypeCdeClient CdeClient;
            public string No_Magasin = "";
            public DateTime Date_Annulation = DateTime.MinValue;
            public long Code_Ent = 0;
            public string FIAnetSACInfo = "";
            public string InternauteIP = "";
        }

        /// <summary>
        /// Output of one save: the replication instructions, and the profile messages to send once
        /// those instructions have gone out. Sauvegarde(ContexteMetier) consumes both; a caller
        /// using the lower-level Sauvegarde overload has to send them itself.
        /// </summary>
        public class SaveResults
        {
            public List<MetierMsg> IMsgToSend = new List<MetierMsg>();
            public Instructions Instructions = new Instructions();
        }

        #endregion
        #region Fields

        /// <summary>
        /// Chooses between _Creation and _Modification in Sauvegarde. It is true for a loaded order
        /// that has a number and becomes true after a save whose instructions were sent;
        /// ForceNoCdeCli and PasseEnNewCde set it back to false.
        /// </summary>
        private bool _Exists = false;
        private InfosProfil _CurrentProfil;
        private ParamsValues _UserParams;
        private string _NoCdeClient = "";
        /// <summary>
        /// "0" means no external number: FormatNoCde skips it and falls back to the internal
        /// numbering. _Creation converts this text with Convert.ToInt32, so it must stay a whole
        /// number that fits an int, or the insert throws before any instruction is built.
        /// </summary>
        private string _ExternalNoCdeClient = "0";
        /// <summary>
        /// Key of the delivery-address row that the header points to. _Modification updates that
        /// row through it; for a new order it is read back from the replicator's returned numbers
        /// in Sauvegarde.
        /// </summary>
        private string _NoCdeClientAdrLiv = "";
        /// <summary>
        /// Defaults to the moment the object is built; CreateCommande, SetCommandeClient,
        /// PasseEnNewCde and the DateCde setter replace it. It feeds the dated display format and
        /// the reservation lookup by year in ConvertToReservation.
        /// </summary>
        private DateTime _DateCde = DateTime.Now;

        /// <summary>
        /// The field is readonly but its members are not. CreateCommande's object initialiser only
        /// sets EtatCde on this existing instance, which the language allows for a readonly field.
        /// </summary>
        private readonly EnteteCde _CurrentData = new EnteteCde();
        private readonly EnteteCde _OriginData = new EnteteCde();

        /// <summary>
        /// One line per product, keyed by the product's NoCritmod. Sizes are details inside a line,
        /// so adding a second size of the same product reuses the line. LoadBarCodes builds its IN
        /// list from these keys.
        /// </summary>
        private Dictionary<string, LigneCommandeClient> _LignesCommande = new Dictionary<string, LigneCommandeClient>();
        /// <summary>
        /// _Colis holds the parcels currently on the order. CancelColis moves stored parcels into
        /// _ColisToDelete, which _Modification turns into delete instructions for the parcels not
        /// yet sent.
        /// </summary>
        private readonly List<Colis> _Colis = new List<Colis>();
        private readonly List<Colis> _ColisToDelete = new List<Colis>();
        /// <summary>
        /// Mails queued by SendMail between saves. SendMail and Sauvegarde lock this list when they
        /// add to it or clear it; Sauvegarde(ContexteMetier) enqueues its content and then empties
        /// it.
        /// </summary>
        private readonly List<RepEMail> _Mails = new List<RepEMail>();
        private readonly List<Colis> _ColisToWarn = new List<Colis>();
        /// <summary>
        /// Filled by LoadBarCodes and keyed by the trimmed barcode text; GetInfosBarCode reads it.
        /// Only the first size found for a barcode is kept.
        /// </summary>
        private Dictionary<string, InfosCodeBarres> _CodesBarres = new Dictionary<string, InfosCodeBarres>();
        /// <summary>
        /// The related objects start as Empty instances instead of null, so the setters can read
        /// their numbers for the same-number checks without testing for null.
        /// </summary>
        private InfosClient _InfosClient = InfosClient.Empty;
        private ConfigSiteInternet _SiteInternet = ConfigSiteInternet.Empty;
        private InfosAdresse _AdresseLivraison = InfosAdresse.Empty;
        private InfosAdresse _AdresseFacturation = InfosAdresse.Empty;
        private InfosProfil _ProfilAffecte = InfosProfil.Empty;
        private InfosTransporteur _Transporteur = InfosTransporteur.Empty;
        /// <summary>
        /// Payments of the order. Their sum is TotalReglement, so a negative entry lowers it.
        /// LinkVte copies the ones not yet taken into account onto a till sale line and flags them
        /// so they are copied once.
        /// </summary>
        private List<InfosCdeCliReglement> _Reglements = new List<InfosCdeCliReglement>();
        
        /// <summary>
        /// When true, which is the default, GetMail returns null for a customer with no email and
        /// the mail is just not queued. When false it throws, and the exception leaves SendMail or
        /// MailForColis and reaches whatever state change or save called them.
        /// </summary>
        public bool ByPassEmail = true;

        #endregion
        #region Init Commande Client

        /// <summary>
        /// Starts a new order for a site and a profile. The number stays empty and _Exists false,
        /// so the first save inserts. SetSiteInternet runs after the profile is set and, for web
        /// orders, also copies the site's shop into No_Magasin.
        /// </summary>
        public CommandeClient(ConfigSiteInternet Site, string NoProfil, ParamsValues UserParams)
            : this(UserParams)
        {
            _CurrentData.NoProfil = NoProfil;
            SetSiteInternet(Site);
        }

        /// <summary>
        /// Only stores the user parameters, which GetResumeCde and FillBalise read for the number
        /// of decimals; every other field keeps its initialiser.
        /// </summary>
        private CommandeClient(ParamsValues UserParams)
        {
            _UserParams = UserParams;
        }

        /// <summary>
        /// Builds an order from one header row read by CreateFromCondition. The setters fill
        /// _CurrentData and throw if the member, billing or delivery address has an empty number,
        /// so such a row makes the whole load fail. The loaded values are then copied into
        /// _OriginData as the baseline for later updates.
        /// </summary>
        internal CommandeClient(string NoCde, string ExternalNoCde,
            ConfigSiteInternet Site,
            InfosAdresse AdresseFact,
            InfosClient Membre,
            InfosProfil ProfilAffecte,
            string NoCdeClientAdrLiv, InfosAdresse AdresseLiv,
            DateTime DateCde,
            CdeClientState EtatCde,
            InfosTransporteur Transporteur,
            Decimal Remise,
            Decimal Fdp,
            Decimal TTC,
            string Texte,
            TypeCdeClient CdeClient,
            string No_Magasin,
            DateTime Date_Annulation,
            long Code_Ent,
            int FIANetSAC,
            string FIANetSACInfo,
            string IP,
            FlagsCdeCli Flags,
            ParamsValues UserParams)
            : this(UserParams)
        {
            _NoCdeClient = NoCde;
            // A non-empty number means the order is already stored, so saving will issue an update
            // instead of an insert.
            _Exists = _NoCdeClient != "" && _NoCdeClient != null;
            _ExternalNoCdeClient = ExternalNoCde;
            _DateCde = DateCde;
            _NoCdeClientAdrLiv = NoCdeClientAdrLiv;
            SetClient(Membre);
            SetAdresseFacturation(AdresseFact);
            SetAdresseLivraison(AdresseLiv);
            // The setter also copies the carrier number into _CurrentData, and _OriginData reads
            // it back from the property further down, so both start equal.
            this.Transporteur = Transporteur;
            _ProfilAffecte = ProfilAffecte;
            string No_Site = Site.NoSite;

            // "%nil%" appears to be this code base's marker for an unset reference. Using it for
            // the original site keeps a blank site from comparing equal to an unset one.
            if (Site.NoSite == null || Site.NoSite == "")
                No_Site = "%nil%";

            // A loaded order without site keeps "%nil%" as a new one does (CreateCommande), so saving
            // it does not write a blank site (no_si_site = '') over the unset one.
            _CurrentData.NoSite = No_Site;
            _CurrentData.NoProfil = ProfilAffecte.NoProfil;
            _CurrentData.EtatCde = EtatCde;
            _CurrentData.TotalRemise = Remise;
            _CurrentData.TotalFraisDePortTTC = Fdp;
            _CurrentData.TotalTTC = TTC;
            _CurrentData.Texte = Texte;
            _CurrentData.CdeClient = CdeClient;
            _CurrentData.No_Magasin = No_Magasin;
            _CurrentData.Date_Annulation = Date_Annulation;
            _CurrentData.Code_Ent = Code_Ent;
            // The stored control state is an int cast straight to the enum; a value outside the
            // enum is kept as is rather than rejected, because enum casts in C# do not check
            // range.
            _CurrentData.FIAnetSAC = (FIAnet.FIAnet_SAC.CtrlState)FIANetSAC;
            _CurrentData.FIAnetSACInfo = FIANetSACInfo;
            _CurrentData.InternauteIP = IP;
            _CurrentData.Flags = Flags;

            // _OriginData holds the values as loaded. _Modification writes only the fields that
            // differ from it.
            _OriginData.NoSite = No_Site;
            _OriginData.NoAdresseFacturation = AdresseFact.NoAdresse;
            _OriginData.NoMembre = Membre.NoMembre;
            _OriginData.NoProfil = ProfilAffecte.NoProfil;
            _OriginData.NoAdresseLivraison = AdresseLiv.NoAdresse;
            _OriginData.EtatCde = EtatCde;
            _OriginData.TotalRemise = Remise;
            _OriginData.TotalFraisDePortTTC = Fdp;
            _OriginData.TotalTTC = TTC;
            _OriginData.Texte = Texte;
            _OriginData.NoTransporteur = this.Transporteur.NoTransporteur;
            _OriginData.CdeClient = CdeClient;
            _OriginData.No_Magasin = No_Magasin;
            _OriginData.Date_Annulation = Date_Annulation;
            _OriginData.FIAnetSAC = (FIAnet.FIAnet_SAC.CtrlState)FIANetSAC;
            _OriginData.FIAnetSACInfo = FIANetSACInfo;
            _OriginData.InternauteIP = IP;
            _OriginData.Flags = Flags;

            // Called last, after No_Magasin was loaded. For a web order SetSiteInternet replaces
            // No_Magasin with the site's shop while _OriginData keeps the loaded shop, so any
            // difference between them is written on the next update. An empty site number makes
            // the call return without change.
            SetSiteInternet(Site);
        }

        /// <summary>
        /// The returned order has no number and no member, shop or address yet; those must be set
        /// before Sauvegarde, which throws for an empty member, shop or billing address. Its site
        /// number is "", so saving it as a web order throws until a site is set.
        /// </summary>
        public static CommandeClient CreateCommande(DateTime Date_Cde, ParamsValues UserParams)
        {
            // New orders start in Creation. That lets ChangeEtatCde later move them to Attente
            // even though it ranks before their current state.
            return new CommandeClient(UserParams)
            {
                _CurrentData = { EtatCde = CdeClientState.Nouvelle },
                _DateCde = Date_Cde
            };
        }

        /// <summary>
        /// Fills the header of an order entered in a shop. Only numbers are stored: the address,
        /// member and profile objects behind the properties are not reloaded, so AdresseLivraison,
        /// Client and ProfilAffecte keep their previous values until set otherwise. The status is
        /// assigned directly, bypassing ChangeEtatCde, so it returns to Nouvelle from any state.
        /// </summary>
        public void SetCommandeClient(TypeCdeClient TypeCdeClient,
            string No_Magasin,
            string No_Membre,
            string No_Adresses,
            DateTime Date_Cde,
            string Texte,
            DateTime Date_Annulation,
            string No_Profil)
        {
            _CurrentData.EtatCde = CdeClientState.Nouvelle;
            // Store orders set here have no web site and no carrier, recorded as "%nil%".
            // Sauvegarde only requires a site for Cde orders.
            _CurrentData.NoSite = "%nil%";

            if (No_Profil != null && No_Profil != "")
                _CurrentData.NoProfil = No_Profil;
            else
                _CurrentData.NoProfil = "%nil%";

            // The same address number serves for billing and delivery, so _Creation writes it both
            // on the header and on the delivery-address row.
            _CurrentData.NoAdresseFacturation = No_Adresses;
            _CurrentData.NoAdresseLivraison = No_Adresses;
            _CurrentData.NoMembre = No_Membre;
            _DateCde = Date_Cde;
            // The carrier check in Sauvegarde reads the Transporteur property, which this
            // assignment leaves unchanged.
            _CurrentData.NoTransporteur = "%nil%";
            _CurrentData.Texte = Texte;
            _CurrentData.No_Magasin = No_Magasin;
            _CurrentData.Date_Annulation = Date_Annulation;

            // The order type can only be chosen before the order is first saved.
            if (!_Exists)
                _CurrentData.CdeClient = TypeCdeClient;
        }

        /// <summary>
        /// The number is stored as its decimal text, so 0 restores the "no external number" default
        /// and any other value makes CodeCdeFormated show it instead of the internal numbering.
        /// </summary>
        public void SetExternalNo(int NoCde)
        {
            _ExternalNoCdeClient = NoCde.ToString();
        }

        /// <summary>
        /// The order keeps this number but is treated as new, so the save inserts a row with the
        /// given number.
        /// </summary>
        public void ForceNoCdeCli(string NoCde)
        {
            _NoCdeClient = NoCde;
            _Exists = false;
        }

        /// <summary>
        /// Convert.ToInt64 throws FormatException on non-numeric text and turns null into 0. A
        /// value above 0 makes _Creation write code_ent itself instead of leaving it to the
        /// auto-number, and makes FormatNoCde use the dated format.
        /// </summary>
        public void SetCodeEnt(string CodeEnt)
        {
            _CurrentData.Code_Ent = Convert.ToInt64(CodeEnt);
        }

        /// <summary>
        /// Everything that ties the order to its stored copy is cleared: number, code, parcels,
        /// payments and each line's identity. The next save therefore creates a separate order with
        /// the same lines.
        /// </summary>
        public void PasseEnNewCde(TypeCdeClient TypeClient, string ExternalNoCdeClient, DateTime DateCde, DateTime DateAnnulation)
        {
            _NoCdeClient = "";
            _Exists = false;
            _ExternalNoCdeClient = ExternalNoCdeClient;
            _CurrentData.Code_Ent = 0;
            // Assigned directly instead of through ChangeEtatCde, so even a finished or cancelled
            // order can go back to Nouvelle here.
            _CurrentData.EtatCde = CdeClientState.Nouvelle;
            _CurrentData.CdeClient = TypeClient;
            _DateCde = DateCde;
            _CurrentData.Date_Annulation = DateAnnulation;
            _Colis.Clear();
            _ColisToDelete.Clear();
            // Payments are dropped along with the parcels, so the new order starts with
            // ResteAPayer equal to its whole TotalGeneralTTC.
            _Reglements.Clear();

            // Each line resets its own identity, so the lines are inserted again under the new
            // header on the next save.
            foreach (LigneCommandeClient lcc in _LignesCommande.Values)
                lcc.PasseEnNewLigne();
        }

        #endregion
        #region Static Methods

        /// <summary>
        /// Doubles every single quote so a value can sit between quotes in a SQL literal, e.g.
        /// l'article becomes l''article. Null is returned as null, which string.Format then writes
        /// as an empty value.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the order number shown to people. The external number wins when set; otherwise
        /// the internal number decides, and an empty internal number with no external one gives "".
        /// In the undated format Convert.ToInt64 throws when the internal number is not numeric
        /// text.
        /// </summary>
        public static string FormatNoCde(string No, string No_External, long Code_Ent, DateTime DateCde, TypeCdeClient TypeCdeClient)
        {
            // A non-empty external number other than "0" always wins over the internal numbering.
            // "0" is the default for orders without one.
            if (No_External != null && No_External != "" && No_External != "0")
            {
                return No_External;
            }
            else if (No != "")
            {
                // With no Code_Ent, the internal number packs two values. The low 14 bits are the
                // first part and the rest is zero-padded to six digits. For example, No 16385
                // gives low 1 and high 1, formatted as "1-000001".
                if (Code_Ent == 0)
                {
                    long No_ = Convert.ToInt64(No);
                    long No_1 = No_ & 0x3fff;
                    // Shifting by 14 drops the low part, so the high part counts in steps of
                    // 16384: No 32770 gives low 2 and high 2, shown as "2-000002".
                    long No_2 = No_ >> 14;

                    return String.Format("{0}-{1:000000}", No_1, No_2);
                }
                else
                {
                    // The formatted code is the type digit, then the last two digits of the order
                    // year, then the low 14 bits of Code_Ent on four digits, then the high part on
                    // six digits. For example, type 1 with Code_Ent 16386 gives "1" + YY + "0002"
                    // + "000001".
                    long No_1 = Code_Ent & 0x3fff;
                    long No_2 = Code_Ent >> 14;

                    // Substring(2, 2) takes the third and fourth characters of the year text,
                    // which for a four-digit year are its last two digits.
                    return ((int)TypeCdeClient).ToString() + DateCde.Year.ToString().Substring(2, 2) + String.Format("{0:0000}{1:000000}", (No_1), (No_2));
                }
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Unpacks the progress object, the pool and the user parameters from the context and
        /// forwards to the main loader.
        /// </summary>
        private static CommandeClient[] CreateFromCondition(ContexteMetier ctx, string Condition)
        {
            return CreateFromCondition(ctx.ProgressTraitment, ctx.Pool, Condition, ctx.UserParam);
        }

        /// <summary>
        /// Returns null when no stored order has this number.
        /// </summary>
        public static CommandeClient CreateFromNoCdeClient(ContexteMetier ctx, string NoCdeClient)
        {
            return CreateFromNoCdeClient(ctx.ProgressTraitment, ctx.Pool, ctx.UserParam, NoCdeClient);
        }

        public static CommandeClient CreateFromExternalNoCdeClient(ContexteMetier ctx, string NoExternalCdeClient)
        {
            return CreateFromExternalNoCdeClient(ctx.ProgressTraitment, ctx.Pool, ctx.UserParam, NoExternalCdeClient);
        }

        public static CommandeClient[] CreateFromNoCdesClient(ContexteMetier ctx, params string[] NoCdesClient)
        {
            return CreateFromNoCdesClient(ctx.ProgressTraitment, ctx.Pool, ctx.UserParam, NoCdesClient);
        }

        public static CommandeClient CreateFromNoCdeClient(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParam
            , string NoCdeClient)
        {
            // The number is escaped and quoted before it becomes the condition, since
            // CreateFromCondition pastes the condition into the SQL unchanged.
            CommandeClient[] listCdes = CreateFromCondition(LoadingTraitment, SqlPool, string.Format("e.no_si_entcdecli = '{0}'", EscapeSql(NoCdeClient)), UserParam);
            if (listCdes.Length > 0) return listCdes[0];
            return null;
        }

        public static CommandeClient CreateFromExternalNoCdeClient(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParam
            , string NoExternalCdeClient)
        {
            // Several orders can carry the same external number; only the first element of the
            // array is returned, and that array follows dictionary order rather than SQL order.
            CommandeClient[] listCdes = CreateFromCondition(LoadingTraitment, SqlPool, string.Format("e.no_external = '{0}'", EscapeSql(NoExternalCdeClient)), UserParam);
            if (listCdes.Length > 0) return listCdes[0];
            return null;
        }
        public static CommandeClient[] CreateFromNoCdesClient(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParam
            , params string[] NoCdesClient)
        {
            // GenerationINCote builds the quoted list for the IN clause from the given numbers.
            return CreateFromCondition(LoadingTraitment, SqlPool, String.Format("e.no_si_entcdecli IN ({0})", StringSQL.GenerationINCote(NoCdesClient)), UserParam);
        }

        /// <summary>
        /// Loads full orders for a SQL condition on the header alias e. It locks one connection,
        /// reads the headers into a dictionary keyed by order number, then reads the lines and
        /// their details for those numbers, then parcels and payments, and finally releases the
        /// connection. Each row read calls CancelCheck on the progress object.
        /// </summary>
        private static CommandeClient[] CreateFromCondition(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string Condition, ParamsValues UserParam)
        {
            IDbConnection SqlConnection = SqlPool.GetConnection(LoadingTraitment);
            try
            {
                //Chargement des commandes
                Dictionary<string, CommandeClient> cdesCli = new Dictionary<string, CommandeClient>();
                StringBuilder sqlCommand = new StringBuilder();
                // Columns 0 to 21 are read below by position, so this leading list must keep its
                // order; the blocks appended after it are read by their alias prefixes through the
                // CreateFromDataReader methods.
                sqlCommand.Append("SELECT e.no_si_entcdecli, e.no_si_site, e.no_adresses, e.no_membre, e.no_profil, e.no_si_entcde_adr_liv, UPPER(e.date_cde), e.etat, e.remise_client, e.frais_de_port, e.totalttc, e.texte, a.no_adresses, e.no_external AS e_external, e.typecommande, e.no_magasin, e.date_annulation, e.code_ent, e.fianet_sac, e.fianet_sac_info, ip, e.flags, ");
                sqlCommand.Append(ConfigSiteInternet.GetSqlFields("sic", "sicmag", "sicpays", "sicmon", "sicsoc", "sicsocpays"));
                sqlCommand.Append(", ");
                sqlCommand.Append(InfosClient.GetSqlFields("m"));
                sqlCommand.Append(", ");
                sqlCommand.Append(InfosAdresse.GetSqlFields("adr_l", "pays_l"));
                sqlCommand.Append(", ");
                sqlCommand.Append(InfosAdresse.GetSqlFields("adr_f", "pays_f"));
                sqlCommand.Append(", ");
                sqlCommand.Append(InfosProfil.GetSqlFields("pr"));
                sqlCommand.Append(", ");
                sqlCommand.Append(InfosTransporteur.GetSqlFields("trp"));
                // LEFT JOINs keep a header even when its site, member, profile, carrier or
                // addresses have no matching row; those parts then come back as nulls to the
                // readers.
                sqlCommand.Append(" FROM si_entcdecli AS e LEFT JOIN si_entcde_adr_liv AS a ON (e.no_si_entcde_adr_liv = a.no_si_entcde_adr_liv) ");
                sqlCommand.Append("LEFT JOIN si_site AS sic ON (sic.no_si_site = e.no_si_site) ");
                sqlCommand.Append("LEFT JOIN magasin AS sicmag ON (sicmag.no_magasin = sic.no_magasin) ");
                sqlCommand.Append("LEFT JOIN monnaies AS sicmon ON (sicmon.no_monnaies = sicmag.no_monnaies) ");
                sqlCommand.Append("LEFT JOIN pays AS sicpays ON (sicpays.no_pays = sicmag.no_pays) ");
                sqlCommand.Append("LEFT JOIN societe AS sicsoc ON (sicsoc.no_societe = sicmag.no_societe) ");
                sqlCommand.Append("LEFT JOIN pays AS sicsocpays ON (sicsocpays.no_pays = sicsoc.no_pays) ");
                sqlCommand.Append("LEFT JOIN membre AS m ON (m.no_membre = e.no_membre) ");
                sqlCommand.Append("LEFT JOIN adresses AS adr_f ON (adr_f.no_adresses = e.no_adresses) ");
                sqlCommand.Append("LEFT JOIN adresses AS adr_l ON (adr_l.no_adresses = a.no_adresses) ");
                sqlCommand.Append("LEFT JOIN pays AS pays_f ON (pays_f.no_pays = adr_f.no_pays) ");
                sqlCommand.Append("LEFT JOIN pays AS pays_l ON (pays_l.no_pays = adr_l.no_pays) ");
                sqlCommand.Append("LEFT JOIN profil AS pr ON (pr.no_profil = e.no_profil) ");
                sqlCommand.Append("LEFT JOIN si_transporteur AS trp ON (trp.no_si_transporteur = e.no_si_transporteur) ");
                sqlCommand.Append("WHERE ");
                // The condition is inserted into the SQL as is. Callers must have quoted and
                // escaped any value they put in it.
                sqlCommand.Append(Condition);

                // The handler below runs during Execute and receives the reader itself, which is
                // also the progress object; the dictionary reaches it through ContextData, which
                // is set just before Execute.
                SQLDirectReader readerEntCde = new SQLDirectReader(SqlConnection, sqlCommand.ToString());
                readerEntCde.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    Dictionary<string, CommandeClient> collectionCdeClient = (Dictionary<string, CommandeClient>)((ProgressTraitment)Reader).ContextData;
                    // One helper instance is shared by every row of this query and passed to the
                    // site and address builders.
                    InfosReaders.InfosReaderAntiDoubleInstance reader = new InfosReaders.InfosReaderAntiDoubleInstance();
                    while (SqlDataResult.DataReader.Read())
                    {
                        ((ProgressTraitment)Reader).CancelCheck();
                        DateTime dateannul = DateTime.MinValue;
                        // A null cancellation date is read as DateTime.MinValue, which
                        // _Modification later writes back as "%nil%".
                        if (!SqlDataResult.DataReader.IsDBNull(16))
                            dateannul = SqlDataResult.DataReader.GetDateTime(16);

                        ConfigSiteInternet site = ConfigSiteInternet.Empty;
                        // Without a site the order keeps ConfigSiteInternet.Empty.
                        if (!SqlDataResult.DataReader.IsDBNull(1))
                            site = ConfigSiteInternet.CreateFromDataReader("sic", "sicmag", "sicpays", "sicmon", "sicsoc", "sicsocpays", SqlDataResult.DataReader, reader);

                        long code_ent = 0;
                        if (!SqlDataResult.DataReader.IsDBNull(17))
                            code_ent = SqlDataResult.DataReader.GetInt64(17);

                        // Arguments map to columns by ordinal: 0 number, 5 delivery-address row, 6
                        // date text parsed by FromSQLDateTime, 7 state text parsed by Enum.Parse,
                        // which accepts a name or a numeric string, 8 to 10 discount, shipping and
                        // total, 11 text, 14 order type, 15 shop, 18 to 21 control state, control
                        // info, IP and flags.
                        CommandeClient CdeCli = new CommandeClient(
                            SqlDataResult.DataReader.GetString(0),
                            SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_external")),
                            site,
                            InfosAdresse.CreateFromDataReader("adr_f", "pays_f", SqlDataResult.DataReader, reader),
                            InfosClient.CreateFromDataReader("m", SqlDataResult.DataReader),
                            InfosProfil.CreateFromDataReader("pr", SqlDataResult.DataReader),
                            SqlDataResult.DataReader.GetString(5),
                            InfosAdresse.CreateFromDataReader("adr_l", "pays_l", SqlDataResult.DataReader, reader),
                            StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(6)),
                            (CdeClientState)Enum.Parse(typeof(CdeClientState), SqlDataResult.DataReader.GetString(7)),
                            InfosTransporteur.CreateFromDataReader("trp", SqlDataResult.DataReader),
                            SqlDataResult.DataReader.GetDecimal(8),
                            SqlDataResult.DataReader.GetDecimal(9),
                            SqlDataResult.DataReader.GetDecimal(10),
                            SqlDataResult.DataReader.GetString(11),
                            (TypeCdeClient)SqlDataResult.DataReader.GetInt32(14),
                            SqlDataResult.DataReader.GetString(15),
                            dateannul,
                            code_ent,
                            SqlDataResult.DataReader.GetInt32(18),
                            SqlDataResult.DataReader.GetString(19),
                            SqlDataResult.DataReader.GetString(20),
                            (FlagsCdeCli)SqlDataResult.DataReader.GetInt32(21),
                            UserParam);
                        // The dictionary is keyed by order number, so a duplicate number would
                        // throw here.
                        collectionCdeClient.Add(CdeCli.NoCde, CdeCli);
                    }
                    return;
                };
                readerEntCde.ContextData = cdesCli;
                readerEntCde.Execute(LoadingTraitment);

                //Chargement des lignes com
                //
                string sqlIN = StringSQL.GenerationIN(cdesCli.Keys);
                // An empty key list means no header matched, and building an empty IN clause is
                // avoided.
                if (sqlIN != "")
                {
                    StringBuilder sqlLigneCommandeCommande = new StringBuilder();

                    sqlLigneCommandeCommande.Append("SELECT l.no_si_entcdecli, ");
                    sqlLigneCommandeCommande.Append(LigneCommandeClient.GetSqlFields("l", "c", "m", "n1", "n2", "n3", "n4", "sicrit", "simod"));
                    sqlLigneCommandeCommande.Append(", ");
                    sqlLigneCommandeCommande.Append(DetailLigneCommandeClient.GetSqlFields("d", "lt"));
                    sqlLigneCommandeCommande.Append(" FROM si_ligcdecli AS l LEFT JOIN si_detcdecli AS d ON (l.no_si_ligcdecli = d.no_si_ligcdecli) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN si_entcdecli AS e ON (e.no_si_entcdecli = l.no_si_entcdecli) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN article AS a ON (a.no_article = d.no_article) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN critmod AS c ON (c.no_critmod = l.no_critmod) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN si_critmod AS sicrit ON (sicrit.no_critmod = c.no_critmod AND sicrit.no_si_site = e.no_si_site) ");
                    sqlLigneCommandeCommande.Append(" LEFT JOIN si_modele AS simod ON (simod.no_modele = c.no_modele AND simod.no_si_site = e.no_si_site) ");
                    // Rows are sorted by order so that consecutive rows can reuse the current
                    // order without a dictionary lookup on each row.
                    sqlLigneCommandeCommande.AppendFormat("WHERE l.no_si_entcdecli IN ({0}) ORDER BY l.no_si_entcdecli, l.no_critmod", sqlIN);

                    SQLDirectReader readerLigCom = new SQLDirectReader(SqlConnection, sqlLigneCommandeCommande.ToString());
                    readerLigCom.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        // Restarts as null on each call of the handler, so the first row of a call
                        // always goes through the dictionary.
                        CommandeClient cdeCli = null;
                        while (SqlDataResult.DataReader.Read())
                        {
                            ((ProgressTraitment)Reader).CancelCheck();
                            string nocde = SqlDataResult.DataReader.GetString(0);
                            if (cdeCli == null || cdeCli.NoCde != nocde)
                            {
                                // Rows for an order that the header query did not load are
                                // skipped.
                                if (!cdesCli.ContainsKey(nocde))
                                    continue;

                                cdeCli = cdesCli[nocde];
                            }

                            // A line object is built from every row, then dropped in favour of the
                            // existing line when the product is already present; in that case only
                            // its product number is used.
                            LigneCommandeClient lcc = LigneCommandeClient.CreateFromDataReader(cdeCli, "l", "c", "m", "n1", "n2", "n3", "n4", "sicrit", "simod", SqlDataResult.DataReader);
                            // One line per product (critmod). Each joined detail row for the same
                            // product is attached to the existing line rather than creating a
                            // duplicate.
                            if (cdeCli._LignesCommande.ContainsKey(lcc.Produit.NoCritmod))
                                lcc = cdeCli._LignesCommande[lcc.Produit.NoCritmod];
                            else
                                cdeCli._LignesCommande.Add(lcc.Produit.NoCritmod, lcc);

                            // Each row adds one size detail to its line, so a product that appears
                            // with three sizes ends up as one line holding three details.
                            DetailLigneCommandeClient dlcc = DetailLigneCommandeClient.CreateFromDataReader(lcc, "d", "lt", SqlDataResult.DataReader);
                            lcc.AddDetail(dlcc);
                        }
                        return;
                    };
                    readerLigCom.ContextData = cdesCli;
                    readerLigCom.Execute(LoadingTraitment);
                }
                //Chargement des colis
                //
                if (cdesCli.Count > 0)
                {
                    // Parcels and payments are loaded through the same locked connection, wrapped
                    // for each call, so no second connection is taken from the pool.
                    foreach (Colis UnColis in Colis.CreateFromCde(LoadingTraitment, new SqlDirectConnection(SqlPool, SqlConnection), cdesCli.Values))
                    {
                        // Each parcel is attached to the order whose number it carries; parcels
                        // for any other number are skipped.
                        if (cdesCli.ContainsKey(UnColis.Commande.NoCde))
                            cdesCli[UnColis.Commande.NoCde]._Colis.Add(UnColis);
                    }
                    foreach (CommandeClient cdeCli in cdesCli.Values)
                    {
                        // Payments are read per order, one call each, through the same locked
                        // connection.
                        cdeCli.LoadReglements(LoadingTraitment, new SqlDirectConnection(SqlPool, SqlConnection));
                    }
                    // The result order follows the dictionary, not the SQL order.
                    return new List<CommandeClient>(cdesCli.Values).ToArray();
                }
                else
                    return new CommandeClient[0];
            }
            finally
            {
                // The connection is handed back to the pool on every path, including when a reader
                // is cancelled or throws.
                SqlPool.Delock(SqlConnection);
            }
        }

        /// <summary>
        /// Replaces the payment list with what is stored under the current order number. Clearing
        /// first lets it be called again without doubling entries.
        /// </summary>
        public void LoadReglements(ProgressTraitment LoadRegTraitment, ISqlConnectionsPool SqlPool)
        {
            _Reglements.Clear();
            InfosCdeCliReglement[] lstReg = InfosCdeCliReglement.CreateFromNoCde(LoadRegTraitment, SqlPool, this._NoCdeClient);
            _Reglements.AddRange(lstReg);
        }

        #endregion
        #region Methodes principales

        /// <summary>
        /// Cancellation is sent as a single replicated instruction rather than through Sauvegarde.
        /// Only reservations mail the customer here.
        /// </summary>
        public void AnnulationEtSauvegarde(ContexteMetier ctx)
        {
            if (_SiteInternet != null)
            {
                switch (CdeClient)
                {
                    case TypeCdeClient.Internet:
                        break;
                    case TypeCdeClient.Reservation:
                        SendMail(TypeMailSiteInternet.AnnulationResa);
                        break;
                }
            }

            // GetMailsToSend hands over a copy; the queue itself is not emptied here, unlike in
            // Sauvegarde.
            foreach (RepEMail Mail in GetMailsToSend())
                ctx.EnqueueWork(Mail);

            Instructions instrsCli = new Instructions();
            instrsCli.Add(new InstAnnulationCdeCli(NoCde));
            // The cancellation goes only to the shop's target, at low priority; the order object
            // itself is not changed here, so its in-memory status stays as before.
            ctx.SendToReplicateur(instrsCli, RepCommon.Constantes.RepPriorities.Low, new string[] { No_Magasin });
        }

        /// <summary>
        /// Only reservations get a mail here. The flag that ConvertToReservation sets for an
        /// automatic conversion is then cleared and the order saved through Sauvegarde, which also
        /// sends the queued mail.
        /// </summary>
        public void ConfirmationEtSauvegarde(ContexteMetier ctx)
        {
            if (_SiteInternet != null)
            {
                switch (CdeClient)
                {
                    case TypeCdeClient.Internet:
                        break;
                    case TypeCdeClient.Reservation:
                        SendMail(TypeMailSiteInternet.ConfirmationResa);
                        break;
                }
            }

            // The flag is cleared before saving, so the cleared value is written in the same
            // update.
            Flags &= ~FlagsCdeCli.ConfirmationDemandee;
            Sauvegarde(ctx);
        }

        /// <summary>
        /// Turns an order into a reservation held at the given shop. Nothing is written here: the
        /// next Sauvegarde sees the new type, shop, cancellation date and flags as differences from
        /// the loaded values and updates those columns.
        /// </summary>
        public void ConvertToReservation(ContexteMetier ctx, string no_magasin, int validDays, bool automatic)
        {
            // Orders that already have payments, and reservations, are never converted.
            if (TotalReglement > 0 || CdeClient == TypeCdeClient.Reservation)
                return;

            bool exists = false;
            // The query looks for a reservation that already uses this code in the same year. If
            // one exists the conversion is dropped to avoid a duplicate.
            SQLDirectReader readerResa = new SQLDirectReader(ctx.Pool,
                string.Format("SELECT no_si_entcdecli FROM si_entcdecli WHERE code_ent = {0} AND date_cde_year = {1} AND typecommande = {2}",
                    _CurrentData.Code_Ent, _DateCde.Year, (int)TypeCdeClient.Reservation));
            readerResa.DatasTraitment += delegate(SQLDirectReader reader, SQLReaderResult result)
            {
                while (result.DataReader.Read())
                {
                    exists = true;
                }
            };
            // The user parameters are passed as execution context; the handler only notes whether
            // any row came back.
            readerResa.Execute(new object[] { ctx.UserParam });

            if (exists)
                return;

            _CurrentData.CdeClient = TypeCdeClient.Reservation;
            _CurrentData.No_Magasin = no_magasin;
            // The reservation lapses validDays from now, for example 7 means one week from now.
            _CurrentData.Date_Annulation = DateTime.Now.AddDays(validDays);
            // The flag is set only for an automatic conversion; ConfirmationEtSauvegarde clears it
            // again.
            if (automatic)
                _CurrentData.Flags |= FlagsCdeCli.ConfirmationDemandee;
        }

        /// <summary>
        /// Runs a full save: builds the instructions, sends them to the replicator, stores the
        /// returned numbers for a new order, then sends profile messages and queued mails. It
        /// returns the replicator's numbers, or null when the save produced no instruction.
        /// </summary>
        public NoReturns Sauvegarde(ContexteMetier Context)
        {
            NoReturns nos = null;
            SaveResults saveInstrs = Sauvegarde(Context.ProgressTraitment, Context.UserParam, Context.Pool);

            // A new order with no line, parcel, sale or payment yields no instruction (see
            // _Creation), so nothing is sent, and it keeps _Exists false and its empty number.
            if (saveInstrs.Instructions.Count > 0)
            {
                nos = Context.SendToReplicateur(saveInstrs.Instructions, RepCommon.Constantes.RepPriorities.Low, null);
                // New orders only get their internal number back from the replicator once the
                // instructions have been sent.
                if (_NoCdeClient == "")
                    _NoCdeClient = nos.ReturnNo_Interne("si_entcdecli");
                if (!_Exists)
                {
                    _NoCdeClientAdrLiv = nos.ReturnNo_Interne("si_entcde_adr_liv");
                    _Exists = true;
                }
            }
            // Envoi des notifications aux profils concernés
            if (saveInstrs.IMsgToSend.Count > 0)
            {
                foreach (MetierMsg iMsg in saveInstrs.IMsgToSend)
                    iMsg.Send(Context);
            }

            // Mails queued by state changes since the last save are enqueued, then the queue is
            // emptied so they are not sent again on the next save.
            foreach (RepEMail Mail in GetMailsToSend())
                Context.EnqueueWork(Mail);
            // Cleared under the same lock SendMail takes to add a mail.
            lock (_Mails)
                _Mails.Clear();


            return nos;
        }

        private void FIAnetSACCtrl()
        {
            // The check request is only set once, and only for web orders of sites with the check
            // configured. It happens when the order reaches Attente or Payée and no check has been
            // requested yet.
            if (_CurrentData.CdeClient == TypeCdeClient.Internet)
            {
                if (SiteInternet.ExtendedConfig.FIAnet_Id != "")
                {
                    if (_CurrentData.FIAnetSAC == FIAnet.FIAnet_SAC.CtrlState.Aucun)
                    {
                        if (Etat == CdeClientState.AttentePaiement
                            || Etat == CdeClientState.PaiementComplet)
                        {
                            // Only the request state is set here; it is written by _Creation, or
                            // by _Modification when it differs from the loaded value.
                            _CurrentData.FIAnetSAC = FIAnet.FIAnet_SAC.CtrlState.Demande;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in this order, and the address fallbacks change _CurrentData even when a
        /// later check throws. A store order whose site is "%nil%" passes the site check, since
        /// only "" is refused and only for web orders.
        /// </summary>
        public SaveResults Sauvegarde(ProgressTraitment SaveTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool)
        {
            // A missing billing or delivery address falls back to the other one, so one address is
            // enough for a save.
            if (_CurrentData.NoAdresseFacturation == "")
                _CurrentData.NoAdresseFacturation = _CurrentData.NoAdresseLivraison;
            if (_CurrentData.NoAdresseLivraison == "")
                _CurrentData.NoAdresseLivraison = _CurrentData.NoAdresseFacturation;
            if (_CurrentData.NoSite == "" && _CurrentData.CdeClient == TypeCdeClient.Internet)
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoSite");
            if (_CurrentData.NoMembre == "")
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoMembre");
            if (_CurrentData.No_Magasin == "")
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "No_Magasin");
            if (_CurrentData.NoAdresseFacturation == "")
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoAdresseFacturation");

            // A carrier must belong to the order's site. An empty carrier is accepted.
            if (Transporteur.NoTransporteur != "" && Transporteur.NoSite != SiteInternet.NoSite)
            {
                // Both sides of the test are read from the objects behind Transporteur and
                // SiteInternet, not from the numbers held in _CurrentData, and the throw happens
                // before any instruction is built.
                throw new ArgumentException(LoadPack.Translate("Le transporteur choisi ne livre pas les marchandises provenant du site de la commande !"));
            }

            SaveResults retourInstructions = null;
            // Totals are recomputed before writing so that the stored totalttc matches the current
            // lines.
            CalculTotal();

            // New orders get the full insert tree; stored ones get only the differences from the
            // loaded values.
            if (!_Exists)
                retourInstructions = _Creation(SaveTraitment, UserParams, SqlPool);
            else
                retourInstructions = _Modification(SaveTraitment, UserParams, SqlPool);

            return retourInstructions;
        }

        /// <summary>
        /// Builds the insert tree for a new order: delivery-address row, then header, then lines,
        /// parcels, and for web orders the till sale and payments, all nested so each parent is
        /// written before its children. Every header column is written, whatever its value.
        /// </summary>
        private SaveResults _Creation(ProgressTraitment SaveTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool)
        {
            // An empty carrier is stored as "%nil%", the same value SetCommandeClient uses for
            // orders without a carrier.
            string no_transp = _CurrentData.NoTransporteur;
            if (no_transp == "")
                no_transp = "%nil%";

            Fields EnteteFieldValues = new Fields();
            // The number is only written when ForceNoCdeCli set it; otherwise the replicator
            // assigns one and Sauvegarde reads it back.
            if (_NoCdeClient != "" && _NoCdeClient != null)
                EnteteFieldValues.Add(new Field("no_si_entcdecli", _NoCdeClient));
            // A code set through SetCodeEnt is written as is; with 0 the column is left to the
            // auto-number below.
            if (_CurrentData.Code_Ent > 0)
                EnteteFieldValues.Add(new Field("code_ent", _CurrentData.Code_Ent));

            //FIAnet
            FIAnetSACCtrl();

            // FIAnetSACCtrl runs just before the fields are collected, so a check requested by the
            // current status is part of the insert.
            EnteteFieldValues.Add(new Field("no_si_site", _CurrentData.NoSite));
            EnteteFieldValues.Add(new Field("no_magasin", No_Magasin));
            EnteteFieldValues.Add(new Field("no_adresses", _CurrentData.NoAdresseFacturation));
            EnteteFieldValues.Add(new Field("no_membre", _CurrentData.NoMembre));
            EnteteFieldValues.Add(new Field("no_profil", _CurrentData.NoProfil));
            EnteteFieldValues.Add(new Field("date_cde", StringSQL.FormatSQLDateTime(_DateCde)));
            EnteteFieldValues.Add(new Field("etat", Convert.ToInt32(_CurrentData.EtatCde)));
            EnteteFieldValues.Add(new Field("remise_client", _CurrentData.TotalRemise));
            EnteteFieldValues.Add(new Field("frais_de_port", _CurrentData.TotalFraisDePortTTC));
            // Convert.ToInt32 throws on a non-numeric external number, which stops the save before
            // anything is sent.
            EnteteFieldValues.Add(new Field("no_external", Convert.ToInt32(_ExternalNoCdeClient)));
            EnteteFieldValues.Add(new Field("totalttc", _CurrentData.TotalTTC));
            EnteteFieldValues.Add(new Field("no_si_transporteur", no_transp));
            EnteteFieldValues.Add(new Field("texte", _CurrentData.Texte));
            EnteteFieldValues.Add(new Field("typecommande", (Int32)_CurrentData.CdeClient));
            EnteteFieldValues.Add(new Field("date_annulation", _CurrentData.Date_Annulation));
            //FIAnet
            EnteteFieldValues.Add(new Field("fianet_sac", (Int32)_CurrentData.FIAnetSAC));
            EnteteFieldValues.Add(new Field("fianet_sac_info", _CurrentData.FIAnetSACInfo));
            EnteteFieldValues.Add(new Field("flags", (int)_CurrentData.Flags));
            EnteteFieldValues.Add(new Field("ip", _CurrentData.InternauteIP));

            // The auto-number derives code_ent from the order type and date. This is the value
            // FormatNoCde later shows.
            InstructionInsert instrEnteteCom = new InstructionInsert(
                "si_entcdecli", EnteteFieldValues,
                new AutoNumFacture("code_ent", "typecommande", "date_cde"));

            InstructionInsert instrAdresseLivraison = new InstructionInsert(
                "si_entcde_adr_liv",
                new Field("no_adresses", _CurrentData.NoAdresseLivraison));
            // The header insert is nested under the delivery-address insert, so the address row
            // exists first. Lines, parcels, sale and payments are nested under the header.
            instrAdresseLivraison.Instructions.Add(instrEnteteCom);

            // Each line builds its own instructions for this shop and returns null when it has
            // nothing to write; those nulls are skipped.
            foreach (LigneCommandeClient lgC in this._LignesCommande.Values)
            {
                RepGestionBase.Replication.Instructions instrsLigneCommande = lgC.Sauvegarde(No_Magasin);
                if (instrsLigneCommande != null)
                    instrEnteteCom.Instructions.Add(instrsLigneCommande);
            }

            RepGestionBase.Replication.Instructions instrsColis;
            // Parcels build their instructions with the same progress object, pool and parameters;
            // a null result adds nothing.
            foreach (Colis UnColis in _Colis)
            {
                instrsColis = UnColis.Sauvegarde(SaveTraitment, SqlPool, UserParams);
                if (instrsColis != null) instrEnteteCom.Instructions.Add(instrsColis);
            }
            // Le calcul de la carte et la création du ticket de vente 
            // doit se faire en dernier, sinon ça plante pas mal.
            if (_CurrentData.CdeClient == TypeCdeClient.Internet)
            {
                RepGestionBase.Replication.Instructions insrtVte = LinkVte(SaveTraitment, SqlPool, UserParams);
                if (insrtVte != null) instrEnteteCom.Instructions.Add(insrtVte);

                // LinkVte runs first, so the DejaPrisEnCompte flag it sets on copied payments is
                // already in place when each payment builds its instruction.
                foreach (var reg in _Reglements)
                {
                    var regInstr = reg.GetInstructionSave();
                    if (regInstr != null)
                        instrEnteteCom.Instructions.Add(regInstr);
                }
            }
            SaveResults retourInstructions = new SaveResults();

            // Notifications
            //
            if (_CurrentData.EtatCde != CdeClientState.Nouvelle &&
                _CurrentData.EtatCde != CdeClientState.Annulee &&
                _CurrentData.EtatCde != CdeClientState.PaiementPartiel)
            {
                // The assignment message goes out for a new order already past Nouvelle and not in
                // Annulee or PaiementPartiel, for example one moved to AttentePaiement by Confirme
                // before its first save.
                MetierMsg msgAffectationSite = _AffecteMsg(SaveTraitment, UserParams, SqlPool);
                if (msgAffectationSite != null)
                    retourInstructions.IMsgToSend.Add(msgAffectationSite);
            }
            // The count covers the nested children only, so a header with no line, parcel, sale or
            // payment produces an empty result and nothing is inserted.
            if (instrEnteteCom.Instructions.Count > 0)
            {
                retourInstructions.Instructions.Add(instrAdresseLivraison);
            }
            return retourInstructions;
        }

        /// <summary>
        /// Builds an update holding only what changed since loading: a delivery-address update when
        /// that number changed, then a header update whose field list may be empty, with lines,
        /// parcels, deletions, sale and payments nested under it. It also queues the modification
        /// mail and, on a profile change, the assignment message.
        /// </summary>
        private SaveResults _Modification(ProgressTraitment SaveTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool)
        {
            Instructions retourInstructions = new Instructions();
            // The address update targets the delivery-address row through _NoCdeClientAdrLiv,
            // separately from the header.
            if (_OriginData.NoAdresseLivraison != _CurrentData.NoAdresseLivraison)
                retourInstructions.Add(new InstructionUpdate("si_entcde_adr_liv", new Field[] { new Field("no_adresses", _CurrentData.NoAdresseLivraison) }, _NoCdeClientAdrLiv));
            Fields EnteteFieldValues = new Fields();

            //FIAnet
            FIAnetSACCtrl();

            // Status, like every field below, is compared with the loaded value, so setting a
            // field back to its loaded value writes nothing.
            if (_CurrentData.EtatCde != _OriginData.EtatCde)
                EnteteFieldValues.Add(new Field("etat", Convert.ToInt32(_CurrentData.EtatCde)));

            if (_CurrentData.NoAdresseFacturation != _OriginData.NoAdresseFacturation)
                EnteteFieldValues.Add(new Field("no_adresses", _CurrentData.NoAdresseFacturation));

            if (_CurrentData.NoMembre != _OriginData.NoMembre)
                EnteteFieldValues.Add(new Field("no_membre", _CurrentData.NoMembre));

            if (_CurrentData.NoProfil != _OriginData.NoProfil)
                EnteteFieldValues.Add(new Field("no_profil", _CurrentData.NoProfil));

            if (_CurrentData.NoSite != _OriginData.NoSite)
                EnteteFieldValues.Add(new Field("no_si_site", _CurrentData.NoSite));

            if (_CurrentData.NoTransporteur != _OriginData.NoTransporteur)
                EnteteFieldValues.Add(new Field("no_si_transporteur", _CurrentData.NoTransporteur));

            if (_CurrentData.Texte != _OriginData.Texte)
                EnteteFieldValues.Add(new Field("texte", _CurrentData.Texte));

            if (_CurrentData.TotalFraisDePortTTC != _OriginData.TotalFraisDePortTTC)
                EnteteFieldValues.Add(new Field("frais_de_port", _CurrentData.TotalFraisDePortTTC));

            if (_CurrentData.TotalTTC != _OriginData.TotalTTC)
                EnteteFieldValues.Add(new Field("totalttc", _CurrentData.TotalTTC));

            if (_CurrentData.TotalRemise != _OriginData.TotalRemise)
                EnteteFieldValues.Add(new Field("remise_client", _CurrentData.TotalRemise));
            //FIAnet
            if (_CurrentData.FIAnetSAC != _OriginData.FIAnetSAC)
                EnteteFieldValues.Add(new Field("fianet_sac", (Int32)_CurrentData.FIAnetSAC));
            if (_CurrentData.FIAnetSACInfo != _OriginData.FIAnetSACInfo)
                EnteteFieldValues.Add(new Field("fianet_sac_info", _CurrentData.FIAnetSACInfo));
            if (_CurrentData.InternauteIP != _OriginData.InternauteIP)
                EnteteFieldValues.Add(new Field("ip", _CurrentData.InternauteIP));
            if (_CurrentData.Flags != _OriginData.Flags)
                EnteteFieldValues.Add(new Field("flags", (int)_CurrentData.Flags));
            if (_CurrentData.CdeClient != _OriginData.CdeClient)
                EnteteFieldValues.Add(new Field("typecommande", (Int32)_CurrentData.CdeClient));
            if (_CurrentData.No_Magasin != _OriginData.No_Magasin)
                EnteteFieldValues.Add(new Field("no_magasin", _CurrentData.No_Magasin));
            if (_CurrentData.Date_Annulation != _OriginData.Date_Annulation)
            {
                // DateTime.MinValue means no cancellation date and is written as "%nil%".
                if (_CurrentData.Date_Annulation != DateTime.MinValue)
                    EnteteFieldValues.Add(new Field("date_annulation", _CurrentData.Date_Annulation));
                else
                    EnteteFieldValues.Add(new Field("date_annulation", "%nil%"));
            }

            InstructionUpdate instrEnteteCom = new InstructionUpdate("si_entcdecli", EnteteFieldValues, _NoCdeClient);
            retourInstructions.Add(instrEnteteCom);

            // The modification mail is only sent if the header or a line actually changed. Neither
            // the previous nor the new state may be EnSaisie or Annulée, and only web orders get
            // it.
            bool hasBeenModified = instrEnteteCom.Instructions.Count > 0;

            // Lines are asked to save even when the header did not change, and HasBeenModified is
            // read after the line's own Sauvegarde.
            foreach (LigneCommandeClient lgC in this._LignesCommande.Values)
            {
                RepGestionBase.Replication.Instructions instrsLigneCommande = lgC.Sauvegarde(No_Magasin);
                hasBeenModified |= lgC.HasBeenModified;
                if (instrsLigneCommande != null)
                    instrEnteteCom.Instructions.Add(instrsLigneCommande);
            }

            if (hasBeenModified)
            {
                // For example, cancelling an AttentePaiement web order whose lines changed sends
                // no modification mail, because the current status is then Annulee.
                switch (_OriginData.EtatCde)
                {
                    case CdeClientState.Nouvelle:
                    case CdeClientState.Annulee:
                        break;
                    default:
                        switch (_CurrentData.EtatCde)
                        {
                            case CdeClientState.Nouvelle:
                            case CdeClientState.Annulee:
                                break;
                            default:
                                if (CdeClient == TypeCdeClient.Internet)
                                    SendMail(TypeMailSiteInternet.ModificationCde);
                                break;
                        }
                        break;
                }
            }

            RepGestionBase.Replication.Instructions instrsColis;
            foreach (Colis UnColis in _Colis)
            {
                instrsColis = UnColis.Sauvegarde(SaveTraitment, SqlPool, UserParams);
                if (instrsColis != null) instrEnteteCom.Instructions.Add(instrsColis);
            }

            // Deletions are nested under the header update after the saves of the remaining
            // parcels.
            foreach (Colis UnColis in _ColisToDelete)
            {
                // Parcels already sent are not deleted, even when cancelled.
                if (!UnColis.IsSent)
                    instrEnteteCom.Instructions.Add(new InstructionDelete("si_colis", UnColis.NoColis));
            }
            // Le calcul de la carte et la création du ticket de vente 
            // doit se faire en dernier, sinon ça plante pas mal.
            if (_CurrentData.CdeClient == TypeCdeClient.Internet)
            {
                RepGestionBase.Replication.Instructions insrtVte = LinkVte(SaveTraitment, SqlPool, UserParams);
                if (insrtVte != null)
                    instrEnteteCom.Instructions.Add(insrtVte);

                foreach (var reg in _Reglements)
                {
                    var regInstr = reg.GetInstructionSave();
                    if (regInstr != null)
                        instrEnteteCom.Instructions.Add(regInstr);
                }
            }

            SaveResults finalResults = new SaveResults();
            // "Notifications serveur"
            //
            if (_CurrentData.NoProfil != _OriginData.NoProfil)
            {
                // ForceAffecteCommande and a full payment on a site with a preparer profile blank
                // the loaded profile, which makes the outer test true whenever the current profile
                // is not empty.
                if (_CurrentData.EtatCde != CdeClientState.Nouvelle &&
                _CurrentData.EtatCde != CdeClientState.Annulee &&
                _CurrentData.EtatCde != CdeClientState.PaiementPartiel)
                {
                    MetierMsg msgAffectationSite = _AffecteMsg(SaveTraitment, UserParams, SqlPool);
                    if (msgAffectationSite != null)
                        finalResults.IMsgToSend.Add(msgAffectationSite);
                }
            }

            // The caller receives one collection: the optional address update first, then the
            // header update carrying everything else.
            finalResults.Instructions.Add(retourInstructions);
            return finalResults;
        }
        // Profil / attribution / etre prevenu 
        //
        public MetierMsg _AffecteMsg(ProgressTraitment SaveTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlConnectionPool)
        {
            // Builds the message that tells profiles an order needs handling, with the preparation
            // slip attached as a PDF when it can be rendered. Being public, it can also be built
            // outside a save.
            MetierMsg ret;
            // Stays empty when rendering fails, so the message body then mentions no attachment.
            string htmlExtraForAttachments = "";

            // Web orders notify the single assigned profile, and only if the
            // ParamsSitesAlertProfil setting is on. Reservations notify every profile of the
            // order's shop. When there is no recipient, null is returned.
            switch (CdeClient)
            {
                case TypeCdeClient.Internet:
                    if (!UserParams.GetBool("ParamsSitesAlertProfil")) return null;
                    if (_CurrentData.NoProfil != "" && _CurrentData.NoProfil != null)
                    {
                        ret = new MetierMsg(_SiteInternet.Nom, LoadPack.StringFormat("La commande client n°{0} vient de vous être affectée !", CodeCdeFormated));
                        ret.AddDestinataireNos(new string[] { _CurrentData.NoProfil });

                        // A failure while building the slip is swallowed, so the message still
                        // goes out without the attachment.
                        try
                        {
                            Bons.BonsPreparation BonPrep = new Bons.BonsPreparation(UserParams, new CommandeClient[] { this });
                            VReport.Formaters.PrintableFormater PrintFormater = (VReport.Formaters.PrintableFormater)BonPrep.Build(SqlConnectionPool, SaveTraitment, LoadPack.CurrentCulture);
                            // A temporary file path receives the rendered PDF and is handed to the
                            // attachment together with its display name.
                            string pdfTemp = Path.GetTempFileName();
                            VReport.Renderer.PDF PdfRenderer = new VReport.Renderer.PDF(PrintFormater);
                            BonPrep.OnCreateTraitment(SaveTraitment);
                            PdfRenderer.Render(SaveTraitment, pdfTemp);

                            ret.AddAttachment(
                                MetierMsgAttachement.CreateFromFile(
                                pdfTemp,
                                LoadPack.StringFormat("Bon de préparation - Cde n°{0}", CodeCdeFormated) + ".pdf",
                                true));
                            htmlExtraForAttachments = "<p>" + LoadPack.StringFormat("Le bon de préparation associé à cette commande a été joint à ce message.") + "</p>";
                        }
                        catch
                        {
                        }

                        ret.AppendSalutation(LoadPack.Translate("Bonjour,"));
                        ret.AppendLine(LoadPack.StringFormat("Vous recevez ce message pour vous prévenir que la commande client n°{0} vient de vous être affectée.", CodeCdeFormated));
                        ret.AppendLine(LoadPack.Translate("Vous pouvez vous occuper de cette commande en allant dans la gestion des commandes clients."));
                        ret.Append(htmlExtraForAttachments);
                        ret.AppendSignature(LoadPack.ProductName);
                        return ret;
                    }
                    break;
                case TypeCdeClient.Reservation:
                    List<string> dest = new List<string>();
                    {
                        // The shop number is escaped before being quoted into the query; every
                        // profile row of that shop becomes a recipient.
                        SQLDirectReader readerAffect = new SQLDirectReader(SqlConnectionPool, string.Format(@"SELECT no_profil FROM profil WHERE no_magasin = '{0}'", EscapeSql(No_Magasin)));
                        readerAffect.DatasTraitment += delegate(SQLDirectReader reader, SQLReaderResult result)
                        {
                            while (result.DataReader.Read())
                            {
                                dest.Add(result.DataReader.GetString(0));
                            }
                        };
                        readerAffect.Execute(SaveTraitment);
                    }
                    if (dest.Count > 0)
                    {
                        // Envoi au magasin concerné
                        ret = new MetierMsg(_SiteInternet.Nom, LoadPack.StringFormat("La réservation client n°{0} est à traiter !", CodeCdeFormated));
                        ret.AddDestinataireNos(dest.ToArray());

                        try
                        {
                            Bons.BonsPreparation BonPrep = new Bons.BonsPreparation(UserParams, new CommandeClient[] { this });
                            VReport.Formaters.PrintableFormater PrintFormater = (VReport.Formaters.PrintableFormater)BonPrep.Build(SqlConnectionPool, SaveTraitment, LoadPack.CurrentCulture);
                            string pdfTemp = Path.GetTempFileName();
                            VReport.Renderer.PDF PdfRenderer = new VReport.Renderer.PDF(PrintFormater);
                            BonPrep.OnCreateTraitment(SaveTraitment);
                            PdfRenderer.Render(SaveTraitment, pdfTemp);

                            ret.AddAttachment(
                                MetierMsgAttachement.CreateFromFile(
                                pdfTemp,
                                LoadPack.StringFormat("Bon de préparation - Résa n°{0}", CodeCdeFormated) + ".pdf",
                                true));
                            htmlExtraForAttachments = "<p>" + LoadPack.StringFormat("Le bon de préparation associé à cette réservation a été joint à ce message.") + "</p>";
                        }
                        catch
                        {
                        }

                        ret.AppendSalutation(LoadPack.Translate("Bonjour,"));
                        ret.AppendLine(LoadPack.StringFormat("Vous recevez ce message pour vous prévenir que la réservation client n°{0} doit être traitée.", CodeCdeFormated));
                        ret.Append(htmlExtraForAttachments);
                        ret.Append("<p>");
                        ret.Append(LoadPack.Translate("Merci de préparer les articles réservés et les mettre de côté, puis de confirmer la réservation : "));
                        ret.Append("<ul>");

                        ret.Append("<li>");
                        // The href holds an action command with the order number rather than a web
                        // address. The message reader acts on it directly.
                        ret.Append(LoadPack.StringFormat("<a href=\"action=confirm_reservation|{0}\">les articles sont disponibles</a>, je fais savoir au client qu'il peut venir en boutique les chercher", NoCde));
                        ret.Append("</li>");

                        ret.Append("<li>");
                        ret.Append(LoadPack.StringFormat("<a href=\"action=annul_reservation|{0}\">les articles ne sont plus disponibles</a>, j'annule la réservation et préviens le client.", NoCde));
                        ret.Append("</li>");

                        ret.Append("</ul>");
                        ret.Append("</p>");
                        ret.AppendSignature(LoadPack.ProductName);
                        return ret;
                    }
                    // Reached when the shop has no profile, which returns null just like an
                    // unassigned web order.
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns a snapshot of the queue, so the caller can enumerate it while new mails are
        /// added.
        /// </summary>
        public RepEMail[] GetMailsToSend()
        {
            return _Mails.ToArray();
        }

        /// <summary>
        /// Linear search by stored parcel number; returns the first match, or null when none
        /// matches.
        /// </summary>
        public Colis FindColisByNo(string NoColis)
        {
            foreach (Colis UnColis in _Colis)
                if (UnColis.NoColis == NoColis)
                    return UnColis;

            return null;
        }

        /// <summary>
        /// Finds the given parcel with == rather than by number, which is how parcels that have no
        /// number yet are found.
        /// </summary>
        public Colis FindColis(Colis Colis)
        {
            foreach (Colis UnColis in _Colis)
                if (UnColis == Colis)
                    return UnColis;

            return null;
        }

        /// <summary>
        /// Search by the carrier's parcel identifier, the value used for %COLIS_ID%; returns the
        /// first match or null.
        /// </summary>
        public Colis FindColisById(string IdColis)
        {
            foreach (Colis UnColis in _Colis)
                if (UnColis.IdColis == IdColis)
                    return UnColis;

            return null;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions and removals.
        /// </summary>
        public IEnumerable<Colis> GetColis()
        {
            return _Colis;
        }

        /// <summary>
        /// The status request happens even when the parcel is already on the order; only the list
        /// insertion is skipped for a duplicate.
        /// </summary>
        public void AddColis(Colis colis)
        {
            // Adding a parcel moves the order to EnPrepa, unless it is already further along.
            ChangeEtatCde(CdeClientState.EnPreparation);
            if (FindColis(colis) == null)
                _Colis.Add(colis);
        }

        /// <summary>
        /// Takes parcels back off the order. Each parcel's delivered quantities are reversed first,
        /// then the parcel is removed from the order, either queued for deletion or simply dropped.
        /// </summary>
        public void CancelColis(List<Colis> Colis)
        {
            foreach (Colis MonColis in Colis)
            {
                foreach (DetailColis UnDetailColis in MonColis)
                {
                    // The delivered quantity is taken back out of each detail so it counts again
                    // as still to deliver.
                    UnDetailColis.ChangeQty(-UnDetailColis.QteLiv);
                }

                // A parcel with a number is already stored and is queued for deletion. A parcel
                // without one exists only in memory and is just dropped.
                if (MonColis.NoColis != "")
                {
                    Colis MonColisOrigin = FindColisByNo(MonColis.NoColis);
                    if (MonColisOrigin != null)
                    {
                        _ColisToDelete.Add(MonColisOrigin);
                        _Colis.Remove(MonColisOrigin);
                        // Requested for each stored parcel removed; ChangeEtatCde accepts this
                        // status from any status.
                        ChangeEtatCde(CdeClientState.PartiellementEnvoyee);
                    }
                }
                else
                {
                    Colis MonColisOrigin = FindColis(MonColis);
                    if (MonColisOrigin != null)
                    {
                        _Colis.Remove(MonColisOrigin);
                    }
                }
            }
        }

        /// <summary>
        /// Builds, but does not queue, the customer mail for a sent parcel, with invoice and
        /// delivery note attached when they render. The caller must send the returned mail; null
        /// means mail is disabled for the site, the parcel is not sent, or the customer has no
        /// email while ByPassEmail is set.
        /// </summary>
        public RepEMail MailForColis(ProgressTraitment SendTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool, Colis Colis)
        {
            if ((SiteInternet.Options & FlagsConfigSite.MailEnabled) == FlagsConfigSite.MailEnabled)
            {
                // Mail is only built for parcels already sent. Invoice and delivery-note rendering
                // errors are swallowed, so the mail still goes out with whatever attachments
                // succeeded.
                if (Colis.IsSent)
                {
                    List<RepEMail.Attachment> Attachments = new List<RepEMail.Attachment>();
                    //FActure
                    try
                    {
                        // Any failure while building or rendering the invoice lands in the outer
                        // catch, so the mail is built without it.
                        EditionsSpec.Facture.Factures FacturesCollection = Colis.GetFactures(SendTraitment, UserParams, SqlPool);
                        PrintableFormater PrintFormater = (PrintableFormater)FacturesCollection.Build(SqlPool, SendTraitment, LoadPack.CurrentCulture);
                        // No invoice is attached when the collection holds none; the first
                        // invoice's number names the file.
                        if (FacturesCollection.ListeFactures.Count > 0)
                        {
                            string FacturePdf = Path.GetTempFileName();
                            try
                            {
                                try
                                {
                                    VReport.Renderer.PDF PdfRenderer = new VReport.Renderer.PDF(PrintFormater);
                                    PdfRenderer.Render(SendTraitment, FacturePdf);
                                    Attachments.Add(
                                        new RepEMail.Attachment(
                                            LoadPack.StringFormat("Facture n° {0}.pdf",
                                            FacturesCollection.ListeFactures[0].NoFacture), "application/pdf", FacturePdf)
                                        );
                                }
                                catch (Exception Ex)
                                {
                                    throw new Exception(LoadPack.Translate("Erreur lors du rendu de la facture"), Ex);
                                }
                            }
                            finally
                            {
                                // The temporary PDF is deleted right after being attached. Only
                                // the path is passed to the attachment.
                                File.Delete(FacturePdf);
                            }
                        }
                    }
                    catch
                    {

                    }

                    try
                    {
                        // The delivery note is built from the site's shop and this single parcel.
                        Bons.BonsLivraisonClient Bon = new Bons.BonsLivraisonClient(UserParams, _SiteInternet.Magasin, new Colis[] { Colis });
                        PrintableFormater PrintFormater = (PrintableFormater)Bon.Build(SqlPool, SendTraitment, LoadPack.CurrentCulture);
                        string BonPDF = Path.GetTempFileName();
                        try
                        {
                            try
                            {
                                VReport.Renderer.PDF PdfRenderer = new VReport.Renderer.PDF(PrintFormater);
                                PdfRenderer.Render(SendTraitment, BonPDF);
                                Attachments.Add(
                                    new RepEMail.Attachment(
                                        LoadPack.StringFormat("Bon de Livraison n° {0}.pdf",
                                        Colis.CodeColisFormated), "application/pdf", BonPDF)
                                    );
                            }
                            catch (Exception Ex)
                            {
                                throw new Exception(LoadPack.Translate("Erreur lors du rendu de la facture"), Ex);
                            }
                        }
                        finally
                        {
                            File.Delete(BonPDF);
                        }
                    }
                    catch
                    {

                    }

                    // The choice depends on the whole order, so the last parcel of an order gets
                    // the full-shipment template even if earlier parcels got the partial one.
                    RepEMail newMail = null;
                    // When nothing is left to deliver, the final shipment mail is chosen.
                    // Otherwise the partial one is.
                    if (PlusRienALivrer())
                    {
                        newMail = GetMail(TypeMailSiteInternet.Expedition, Attachments.ToArray());
                    }
                    else
                    {
                        newMail = GetMail(TypeMailSiteInternet.ExpeditionPartielle, Attachments.ToArray());
                    }
                    if (newMail != null)
                    {
                        // Parcel tags are replaced after PrepareEmail already filled the order
                        // tags.
                        PrepareEmailColis(this, Colis, newMail);
                    }
                    return newMail;
                }
            }
            return null;
        }
        /// <summary>
        /// Records that a parcel left and moves the order to Finie when nothing remains, otherwise
        /// to PartiellementEnvoyee. ConfirmationEnvoi runs first so this parcel already counts as
        /// sent inside PlusRienALivrer.
        /// </summary>
        public void ConfirmationEnvoiColis(ProgressTraitment SendTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool, Colis Colis)
        {
            Colis.ConfirmationEnvoi();
            if (PlusRienALivrer())
            {
                ChangeEtatCde(CdeClientState.Finie);
            }
            else
            {
                ChangeEtatCde(CdeClientState.PartiellementEnvoyee);
            }
        }
        /// <summary>
        /// True only when no detail has a remaining quantity and every parcel is sent. An order
        /// with no lines and no parcels counts as fully delivered.
        /// </summary>
        public Boolean PlusRienALivrer()
        {
            foreach (LigneCommandeClient Ligne in _LignesCommande.Values)
            {
                foreach (DetailLigneCommandeClient detail in Ligne)
                {
                    // Any non-zero remaining quantity counts, a negative one included.
                    if (detail.Qte_restante != 0)
                    {
                        return false;
                    }
                }
            }
            foreach (Colis Colis in _Colis)
            {
                if (!Colis.IsSent)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Loads the barcodes of every product on the order into _CodesBarres. The connection is
        /// locked from the pool and released in the finally block; codes already present are kept,
        /// so a second call only adds new ones.
        /// </summary>
        public void LoadBarCodes(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool)
        {
            IDbConnection SqlConnection = SqlPool.GetConnection(LoadingTraitment);

            try
            {
            StringBuilder sqlBarCode = new StringBuilder();
            sqlBarCode.Append("SELECT c.code, cc.no_libtaille, cc.no_critmod FROM code AS c LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
            sqlBarCode.AppendFormat("WHERE cc.no_critmod IN ({0})", StringSQL.GenerationIN(_LignesCommande.Keys));

            SQLDirectReader readerCodesBarres = new SQLDirectReader(SqlConnection, sqlBarCode.ToString());
            readerCodesBarres.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ((ProgressTraitment)Reader).CancelCheck();
                    // Trimmed, so lookups through GetInfosBarCode must use the trimmed code.
                    string Code = SqlDataResult.DataReader.GetString(0).Trim();
                    string No_LibTaille = SqlDataResult.DataReader.GetString(1);
                    string No_CritMod = SqlDataResult.DataReader.GetString(2);
                    // When a barcode maps to several sizes, only the first row read is kept.
                    if (!_CodesBarres.ContainsKey(Code))
                    {
                        // The line lookup cannot miss, because the query only selects products of
                        // this order's lines.
                        DetailLigneCommandeClient dlcc = _LignesCommande[No_CritMod].FindDetailByNoLibTaille(No_LibTaille);
                        // A size that the line does not hold has no detail, and its barcode is
                        // skipped.
                        if (dlcc != null)
                        {
                            _CodesBarres.Add(Code, new InfosCodeBarres(Code, _LignesCommande[No_CritMod].Produit, dlcc.Taille));
                        }
                    }
                }
                return;
            };
            readerCodesBarres.Execute(LoadingTraitment);
            }
            finally
            {
                SqlPool.Delock(SqlConnection);
            }
        }

        /// <summary>
        /// Returns null for an unknown code, and for every code before LoadBarCodes has run.
        /// </summary>
        public InfosCodeBarres GetInfosBarCode(string cb)
        {
            if (_CodesBarres.ContainsKey(cb))
                return _CodesBarres[cb];
            return null;
        }

        /// <summary>
        /// Sets the billing address from the customer's stored billing addresses. It throws without
        /// a customer; the number found by the handler is read back from ContextData after Execute
        /// and loaded into a full address object before SetAdresseFacturation checks it.
        /// </summary>
        public void SetDefaultClientAdresse(ProgressTraitment SetTraitment, ISqlConnectionsPool SqlPool)
        {
            if (_InfosClient.NoMembre == "")
                throw new Exception(LoadPack.Translate("Le client n'a pas été renseigné !"));

            SQLDirectReader readerSetAdrFact = new SQLDirectReader(SqlPool,
                "SELECT no_adresses FROM _view_u_adresses_facturation WHERE no_membre = '" + EscapeSql(_InfosClient.NoMembre) + "' AND no_adresses IS NOT NULL");

            readerSetAdrFact.DatasTraitment += findDefaultAdr_DatasTraitment;
            readerSetAdrFact.Execute(SetTraitment);

            string NoAdresse = (string)readerSetAdrFact.ContextData;
            SetAdresseFacturation(InfosAdresse.CreateFromNo(SetTraitment, SqlPool, NoAdresse));
        }

        /// <summary>
        /// If several addresses match, the last row read wins. With none, ContextData stays unset
        /// and the lookup receives null.
        /// </summary>
        void findDefaultAdr_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                ((ProgressTraitment)Reader).ContextData = SqlDataResult.DataReader.GetString(0);
            }
        }

        /// <summary>
        /// Throws on a missing address or an empty number; only the number goes into the header
        /// data that saving compares.
        /// </summary>
        public void SetAdresseLivraison(InfosAdresse Adresse)
        {
            if (Adresse == null || Adresse.NoAdresse == "")
                throw new ArgumentException(LoadPack.Translate("L'adresse de livraison est inconnue!"), "Adresse");

            // Setting the same address number again leaves the current object and the change
            // tracking untouched. SetAdresseFacturation and SetClient behave the same way.
            if (Adresse.NoAdresse == _AdresseLivraison.NoAdresse)
                return;

            _AdresseLivraison = Adresse;
            _CurrentData.NoAdresseLivraison = Adresse.NoAdresse;
        }

        public void SetAdresseFacturation(InfosAdresse Adresse)
        {
            if (Adresse == null || Adresse.NoAdresse == "")
                throw new ArgumentException(LoadPack.Translate("L'adresse de facturation est inconnue!"), "Adresse");

            if (Adresse.NoAdresse == _AdresseFacturation.NoAdresse)
                return;

            _AdresseFacturation = Adresse;
            _CurrentData.NoAdresseFacturation = Adresse.NoAdresse;
        }

        public void SetClient(InfosClient Client)
        {
            if (Client == null || Client.NoMembre == "")
                throw new ArgumentException(LoadPack.Translate("Le client est inconnu!"), "Client");

            if (Client.NoMembre == _InfosClient.NoMembre)
                return;

            _InfosClient = Client;
            _CurrentData.NoMembre = Client.NoMembre;
        }

        /// <summary>
        /// An empty site number returns quietly, so the order keeps its current site object.
        /// Changing the site of a web order also moves it to that site's shop.
        /// </summary>
        public void SetSiteInternet(ConfigSiteInternet Site)
        {
            if (Site.NoSite == "" || Site.NoSite == null)
                return;
            if (Site == null || Site.NoSite == "")
                throw new ArgumentException(LoadPack.Translate("Le site Internet est inconnu!"), "Site");

            if (Site.NoSite == _SiteInternet.NoSite)
                return;

            _SiteInternet = Site;
            _CurrentData.NoSite = Site.NoSite;
            // Web orders follow the shop of their site. Reservations keep the shop that was chosen
            // for them.
            if (CdeClient == TypeCdeClient.Internet)
                _CurrentData.No_Magasin = Site.Magasin.NoMagasin;
        }

        /// <summary>
        /// Kept only in memory and read back through CurrentProfil; saving does not use it.
        /// </summary>
        public void SetProfilDeTravail(InfosProfil profil)
        {
            _CurrentProfil = profil;
        }

        public void Confirme()
        {
            // Confirmation only applies to orders still being entered. Only web orders get a
            // confirmation mail.
            if (Etat == CdeClientState.Nouvelle)
            {
                ChangeEtatCde(CdeClientState.AttentePaiement);
                switch (CdeClient)
                {
                    case TypeCdeClient.Internet:
                        SendMail(TypeMailSiteInternet.ConfirmationCde);
                        break;
                    case TypeCdeClient.Reservation:
                        break;
                }
            }
        }

        public DetailLigneCommandeClient AddQte(InfosProduit Produit, InfosTaille Taille, int qte, DetailLigneCommandeClient.DetailCommandeClientArgs Args)
        {
            // Lines are keyed by product critmod and created on first use. Every quantity change
            // marks the totals as stale. FixeQte and ChangeQte follow the same rule.
            if (Produit == null || Produit.NoCritmod == "")
                throw new ArgumentException(LoadPack.Translate("Le produit est introuvable !"), "Produit");

            LigneCommandeClient lcc = null;
            if (_LignesCommande.ContainsKey(Produit.NoCritmod))
                lcc = _LignesCommande[Produit.NoCritmod];
            else
            {
                lcc = new LigneCommandeClient(this, Produit);
                _LignesCommande.Add(Produit.NoCritmod, lcc);
            }

            DetailLigneCommandeClient desLigCmd = lcc.AddQte(Taille, qte, Args);

            Invalidate();
            return desLigCmd;
        }

        /// <summary>
        /// Same product lookup and line creation as AddQte; the quantity itself is handled by the
        /// line's FixedQte.
        /// </summary>
        public DetailLigneCommandeClient FixeQte(InfosProduit Produit, InfosTaille Taille, int qte, DetailLigneCommandeClient.DetailCommandeClientArgs Args)
        {
            if (Produit == null || Produit.NoCritmod == "")
                throw new ArgumentException(LoadPack.Translate("Le produit est introuvable !"), "Produit");

            LigneCommandeClient lcc = null;
            if (_LignesCommande.ContainsKey(Produit.NoCritmod))
                lcc = _LignesCommande[Produit.NoCritmod];
            else
            {
                lcc = new LigneCommandeClient(this, Produit);
                _LignesCommande.Add(Produit.NoCritmod, lcc);
            }

            DetailLigneCommandeClient desLigCmd = lcc.FixedQte(Taille, qte, Args);

            Invalidate();
            return desLigCmd;
        }

        /// <summary>
        /// Same product lookup and line creation as AddQte; the line receives the unit price Pv
        /// along with the quantity.
        /// </summary>
        public void ChangeQte(InfosProduit Produit, InfosTaille Taille, int qte, decimal Pv)
        {
            if (Produit == null || Produit.NoCritmod == "")
                throw new ArgumentException(LoadPack.Translate("Le produit est introuvable !"), "Produit");

            LigneCommandeClient lcc = null;
            if (_LignesCommande.ContainsKey(Produit.NoCritmod))
                lcc = _LignesCommande[Produit.NoCritmod];
            else
            {
                lcc = new LigneCommandeClient(this, Produit);
                _LignesCommande.Add(Produit.NoCritmod, lcc);
            }
            lcc.ChangeQte(Taille, qte, Pv);
            Invalidate();
        }

        /// <summary>
        /// Cancels a quantity of one size of one product; the line resolves the size from
        /// NoLibTaille.
        /// </summary>
        public void Annulation(string NoCritmod, string NoLibTaille, int qte_annulation)
        {
            LigneCommandeClient lcc = null;
            // An unknown product is ignored.
            if (_LignesCommande.ContainsKey(NoCritmod))
            {
                lcc = _LignesCommande[NoCritmod];
                lcc.Annulation(NoLibTaille, qte_annulation);
                Invalidate();
            }
        }

        /// <summary>
        /// Cancels the whole order: every line is cancelled, the status is requested as Annulee and
        /// the customer gets the cancellation mail for the order's type. Totals are marked stale
        /// last, so the next read reflects the cancelled lines and the zero shipping.
        /// </summary>
        public void Annulation(ProgressTraitment Traitment, IDbConnection SqlConnection, ParamsValues UserParams)
        {
            // Orders already partly delivered, delivered or cancelled cannot be cancelled.
            if (Etat == CdeClientState.PartiellementEnvoyee || Etat == CdeClientState.Finie || Etat == CdeClientState.Annulee)
                throw new Exception(LoadPack.Translate("Impossible d'annuler cette commande : elle a déjà commencée à être traitée !"));

            // Shipping is dropped so the cancelled order's general total only reflects what
            // remains of the lines.
            _CurrentData.TotalFraisDePortTTC = 0;

            foreach (KeyValuePair<string, LigneCommandeClient> p in _LignesCommande)
                p.Value.Annulation();

            ChangeEtatCde(CdeClientState.Annulee);
            switch (CdeClient)
            {
                case TypeCdeClient.Internet:
                    SendMail(TypeMailSiteInternet.AnnulationCde);
                    break;
                case TypeCdeClient.Reservation:
                    SendMail(TypeMailSiteInternet.AnnulationResa);
                    break;
            }
            Invalidate();
        }

        public void ForceAffecteCommande(InfosProfil Profil)
        {
            // Blanking the original profile makes the next save treat the assignment as new and
            // send the message again, even for the same profile.
            _OriginData.NoProfil = "";
            AffecteCommande(Profil);
        }

        /// <summary>
        /// Only the in-memory profile changes; the assignment message goes out on the next save
        /// when the status qualifies.
        /// </summary>
        public void AffecteCommande(InfosProfil Profil)
        {
            _CurrentData.NoProfil = Profil.NoProfil;
            _ProfilAffecte = Profil;
        }

        /// <summary>
        /// Returns null for a product not on the order.
        /// </summary>
        public LigneCommandeClient FindLigneByNoCritmod(string no_critmod)
        {
            if (_LignesCommande.ContainsKey(no_critmod))
                return _LignesCommande[no_critmod];
            return null;
        }

        /// <summary>
        /// Computes shipping for the current carrier and delivery country without storing it;
        /// TotalFraisDePortTTC is the setter that stores shipping and marks totals stale.
        /// </summary>
        public decimal CalculFraisDePort(ProgressTraitment Traitment, ISqlConnectionsPool SqlPool)
        {
            FraisDePort fraisDePort = null;
            // Shipping is 0 when there is no carrier, no delivery address, or no rate for that
            // carrier and country.
            if (_CurrentData.NoTransporteur != "" && _CurrentData.NoAdresseLivraison != "")
                fraisDePort = FraisDePort.LoadFromBase(Traitment, SqlPool, _CurrentData.NoTransporteur, this.AdresseLivraison.Pays.NoPays);

            if (fraisDePort == null)
                return 0;
            return fraisDePort.CalculFrais(this);
        }

        public decimal CalculAvantages(ProgressTraitment ComputeTraitment, ISqlConnectionsPool SqlPool, string NoPreferedCarte)
        {
            return 0;
        }

        /// <summary>
        /// Prepares invoices for the parcels that carry a debit. The contact comes from the
        /// customer and the billing address, and the options ask for invoices without photos or
        /// translation and without filtering by purchases or balance.
        /// </summary>
        public EditionsSpec.Facture.Factures GetFactures(ProgressTraitment GetTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool, params Colis[] colis)
        {
            Facture.ContactFacture contact = new Facture.ContactFacture();
            contact.Titre = Client.Titre;
            contact.Nom = Client.Nom;
            contact.Prenom = Client.Prenom;
            contact.Adresse1 = AdresseFacturation.Adresse1;
            contact.Adresse2 = AdresseFacturation.Adresse2;
            contact.Adresse3 = AdresseFacturation.Adresse3;
            contact.CP = AdresseFacturation.CodePostal;
            contact.Ville = AdresseFacturation.Ville;
            contact.Tel1 = AdresseFacturation.Telephone;
            contact.Fax = AdresseFacturation.Fax;
            contact.Email = Client.Email;
            contact.Notes = null;
            // The province is joined in front of the country name. With an empty province, Trim
            // removes the leading space.
            contact.Pays = (AdresseFacturation.Pays.Province + " " + AdresseFacturation.Pays.Nom).Trim();

            List<string> noLigVtes = new List<string>();
            // With no parcels given, all of the order's parcels are used. Only parcels with a
            // debit contribute a sale line. With none, the result is null.
            if (colis == null || colis.Length == 0)
                colis = _Colis.ToArray();

            foreach (Colis UnColis in colis)
            {
                if (UnColis.HaveDebit)
                    noLigVtes.Add(UnColis.NoLigVte);
            }

            if (noLigVtes.Count > 0)
            {
                return new EditionsSpec.Facture.Factures(UserParams, noLigVtes.ToArray(), contact, true)
                {
                    OptionsFactures =
                    {
                        TypePhoto = CronArgsFactures.PhotoFacture.None,
                        Traduire = false,
                        SeulementClientAvecAchat = false,
                        SeulementFactureAvecSoldeNonNul = false
                    }
                };
            }
            return null;
        }

        #endregion
        #region Règlements

        /// <summary>
        /// Pays with a voucher. The user parameters and voucher number travel as context data to
        /// the raw handler, which runs on this connection and does all the work; its exceptions
        /// reach the caller.
        /// </summary>
        public void AddReglementBon(ProgressTraitment AddTraitment, IDbConnection SqlConnection, ParamsValues UserParams, string NoBon)
        {
            SQLDirectReader readerBon = new SQLDirectReader(SqlConnection);
            readerBon.RawTraitement += addRegBon_RawTraitement;
            readerBon.Execute(AddTraitment, UserParams, NoBon);
        }

        /// <summary>
        /// Checks a voucher, records it as a payment with the behaviour of its type, and offsets
        /// any excess. Each _AddReglement call reruns the status logic: owing 30 with a 50 voucher,
        /// the first entry leaves -20 to pay and requests PaiementPartiel without mail, then the
        /// -20 entry brings it to 0 and requests PaiementComplet with the preparation mail.
        /// </summary>
        private void addRegBon_RawTraitement(SQLDirectReader Reader)
        {
            object[] contextDatas = (object[])Reader.ContextDatas;
            ParamsValues UserParams = (ParamsValues)contextDatas[0];
            TBon bon = TBon.CreateOnBon((string)contextDatas[1], Reader);
            if (bon == null)
                throw new Exception(LoadPack.Translate("Bon non trouvé !"));
            // A voucher with a return number has already been spent and is rejected before any
            // payment is added.
            if (bon.N_Retour > 0)
                throw new Exception(LoadPack.Translate("Ce bon a déjà été utilisé !"));

            TReglement reglement = null;
            bool rembourseExcedent = true;
            // The excess is the part of the voucher beyond what is still owed, clamped at zero.
            // For example, a 50 voucher against 30 still owed gives an excess of 20. A 20 voucher
            // against 30 owed gives an excess of 0.
            decimal excedent = bon.Montant - ResteAPayer;
            if (excedent < 0)
                excedent = 0;

            switch (bon.Type_Bon)
            {
                case TType_Bon.BonRetour:
                    // Return vouchers and credit notes are both recorded with the Avoir behaviour.
                    reglement = TReglement.CreateOnCR(ComportementReglement.Avoir, ComportementReglement.Positif, DateTime.Now, Reader);
                    break;
                case TType_Bon.Acompte:
                    reglement = TReglement.CreateOnCR(ComportementReglement.Acompte, ComportementReglement.Positif, DateTime.Now, Reader);
                    break;
                case TType_Bon.Avoir:
                    reglement = TReglement.CreateOnCR(ComportementReglement.Avoir, ComportementReglement.Positif, DateTime.Now, Reader);
                    break;
                case TType_Bon.BonReduction:
                    reglement = TReglement.CreateOnCR(ComportementReglement.Remise, ComportementReglement.Positif, DateTime.Now, Reader);
                    // With this type the excess is not refunded, so it is recorded below under a
                    // different payment number with no transaction id.
                    rembourseExcedent = false;
                    break;
                case TType_Bon.ChequeCadeaux:
                    reglement = TReglement.CreateOnCR(ComportementReglement.ChequeCadeaux, ComportementReglement.Positif, DateTime.Now, Reader);
                    rembourseExcedent = false;
                    break;
                default:
                    throw new NotSupportedException(LoadPack.Translate("Ce type de bon n'est pas supporté pour le règlement d'une commande de vente à distance !"));
            }

            // The whole voucher amount is recorded first. Any excess is then added as a negative
            // entry, so the net effect on the balance only covers what was owed.
            _AddReglement(Reader, Reader.SQLConnection, UserParams, reglement.No_Interne, bon.No_Interne, bon.Montant, "", false);

            if (excedent > 0)
            {
                // Refundable vouchers record the excess under the "rmb" transaction id. In the
                // example above that is a -20 entry.
                if (rembourseExcedent)
                    _AddReglement(Reader, Reader.SQLConnection, UserParams, "32768", "", -excedent, "rmb", false);
                else
                    _AddReglement(Reader, Reader.SQLConnection, UserParams, "196608", "", -excedent, "", false);
            }
        }

        /// <summary>
        /// Records a plain payment not yet taken into account by a till sale, so the next save of a
        /// web order copies it onto a sale line.
        /// </summary>
        public void AddReglement(ProgressTraitment AddTraitment, IDbConnection SqlConnection, ParamsValues UserParams, string NoReglement, decimal Montant, string TransacId)
        {
            _AddReglement(AddTraitment, SqlConnection, UserParams, NoReglement, "", Montant, TransacId, false);
        }

        /// <summary>
        /// Like AddReglement, with a voucher, an optional payment mode number and the
        /// DejaPrisEnCompte flag; a payment recorded as already taken into account is skipped by
        /// DoVte_RawTraitement and never reaches a sale line.
        /// </summary>
        public void RecordReglement(ProgressTraitment AddTraitment, IDbConnection SqlConnection, ParamsValues UserParams, string NoSiModReg, string NoReglement, string NoBon, decimal Montant, string TransacId, bool DejaPrisEnCompte)
        {
            InfosCdeCliReglement newReg = new InfosCdeCliReglement(AddTraitment, SqlConnection, NoReglement, _NoCdeClient, NoBon, Montant, TransacId);
            if (NoSiModReg != null && NoSiModReg != "")
                newReg.FixeNoSiModReg(NoSiModReg);
            newReg._DejaPrisEnCompte = DejaPrisEnCompte;
            _AddReglement(AddTraitment, SqlConnection, UserParams, newReg);
        }

        private void _AddReglement(ProgressTraitment AddTraitment, IDbConnection SqlConnection, ParamsValues UserParams, string NoReglement, string NoBon, decimal Montant, string TransacId, bool DejaPrisEnCompte)
        {
            InfosCdeCliReglement newReg = new InfosCdeCliReglement(AddTraitment, SqlConnection, NoReglement, _NoCdeClient, NoBon, Montant, TransacId);
            newReg._DejaPrisEnCompte = DejaPrisEnCompte;
            _AddReglement(AddTraitment, SqlConnection, UserParams, newReg);
        }

        private void _AddReglement(ProgressTraitment AddTraitment, IDbConnection SqlConnection, ParamsValues UserParams, InfosCdeCliReglement newReg)
        {
            // The payment is added before the balance is read, so ResteAPayer already includes it.
            _Reglements.Add(newReg);
            // A non-zero balance means partly paid. A negative balance means overpaid and also
            // lands here, but gets no payment mail because of the check below. Only an exact zero
            // marks the order Payée.
            if (ResteAPayer != 0)
            {
                ChangeEtatCde(CdeClientState.PaiementPartiel);
                if (ResteAPayer >= 0)
                    SendMail(TypeMailSiteInternet.ConfirmationPaiement);
            }
            else
            {
                ChangeEtatCde(CdeClientState.PaiementComplet);
                SendMail(TypeMailSiteInternet.EnPreparation);
                // Blanking the original profile makes _Modification see a profile change on the
                // next save. That triggers the assignment message, which includes the preparation
                // slip.
                if (SiteInternet.No_Profil_Preparateur != null && SiteInternet.No_Profil_Preparateur != "" && SiteInternet.No_Profil_Preparateur != "%nil%")
                    _OriginData.NoProfil = "";
            }
        }

        #endregion
        #region Ventes

        /// <summary>
        /// Builds the instruction for a new sale header dated now, for the site's shop and till,
        /// with no cash-fund fields.
        /// </summary>
        public Instruction CreateEntVte()
        {
            return GestionBase.Add.EntVte(DateTime.Now, SiteInternet.Magasin.NoMagasin, SiteInternet.Caisse, "", new List<GestionBase.ChampsFondCaisse>());
        }

        public string LookForEntVte(ProgressTraitment LookTraitment, IDbConnection SqlConnection)
        {
            // The sale header is looked up per shop, till and the current day.
            SQLDirectReader readerEntVte = new SQLDirectReader(SqlConnection,
                string.Format("SELECT no_entvte FROM entvte WHERE no_magasin = '{0}' AND caisse = '{1}' AND date_vte = '{2}'",
                    EscapeSql(No_Magasin), EscapeSql(SiteInternet.Caisse.ToString()), StringSQL.FormatSQLDate(DateTime.Now)));
            readerEntVte.DatasTraitment += readerEntVte_DatasTraitment;
            readerEntVte.Execute(LookTraitment);
            return (string)readerEntVte.ContextReturnData;
        }

        private void readerEntVte_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            ((ProgressTraitment)Reader).ContextReturnData = null;
            // The result is reset first so a day with no header yields null. If several rows
            // match, the last one read is kept.
            while (SqlDataResult.DataReader.Read())
            {
                ((ProgressTraitment)Reader).CancelCheck();
                ((ProgressTraitment)Reader).ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }

        /// <summary>
        /// Creates a till sale line for the payments not yet taken into account. The raw handler
        /// fills the line on a pooled connection and sets ContextReturnData to true once it copies
        /// a payment; the loyalty card is then checked and computed, and the line is written under
        /// the day's existing sale header or under a new one.
        /// </summary>
        private Instructions LinkVte(ProgressTraitment SaveTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParams)
        {
            TLigVte ligVte = new TLigVte(
                new TLigVte.TInfoEntete(DateTime.Now, SiteInternet.Magasin.NoMagasin, SiteInternet.Caisse, SiteInternet.Magasin.CodeMagasin, SiteInternet.No_Profil_Preparateur),
                new TLigVte.TOptionMaj(UserParams.GetBool("ParamsMajVenteAuto"), UserParams.GetBool("ParamsMajNegatif"), UserParams.GetBool("ParamsRbRemise"), UserParams.GetDate("ParamsRbRemiseDate"), UserParams.GetInt("ParamTailleDecimal")));

            SQLDirectReader readerVte = new SQLDirectReader(SqlPool);
            readerVte.RawTraitement += DoVte_RawTraitement;
            // Starts false so a run that copies no payment can be detected below.
            readerVte.ContextReturnData = false;
            readerVte.Execute(SaveTraitment, UserParams, ligVte);
            // No payment was new, so there is nothing to link to a sale.
            if (!(bool)readerVte.ContextReturnData)
                return null;

            DateTime dateVte = DateTime.Now;
            // Both card steps use the card the handler chose and the same date; they run after the
            // handler, so the payments are already on the line.
            ligVte.ListeControleCarte(SaveTraitment, SqlPool, UserParams, ligVte.Carte, SiteInternet.Magasin.NoMagasin, dateVte, UserParams.Comportement.TarificationDefaut);
            ligVte.CalCulCarte(ligVte.Carte, SiteInternet.Magasin.NoMagasin, dateVte, null, 2);

            // No sale header exists yet today for this shop and till. A new one is created and the
            // line nests under it, so the header is written first.
            if (ligVte.No_EntVte == "" || ligVte.No_EntVte == null)
            {
                ligVte.No_EntVte = "";
                Instruction instrEntVte = CreateEntVte();
                instrEntVte.Instructions.Add(ligVte.InstructionWrite());
                return new Instructions { instrEntVte };
            }
            return ligVte.InstructionWrite();
        }

        /// <summary>
        /// Fills the sale line during the reader's execution: the day's sale header, the seller,
        /// the loyalty card, one payment entry per new order payment, credit vouchers for negative
        /// credit-note payments, and counter-entries that offset deposits and refunds.
        /// </summary>
        private void DoVte_RawTraitement(SQLDirectReader Reader)
        {
            object[] contextDatas = (object[])Reader.ContextDatas;
            ParamsValues UserParams = (ParamsValues)contextDatas[0];
            TLigVte ligVte = (TLigVte)contextDatas[1];
            // Passing the reader as progress object along with its connection keeps the lookup on
            // the same connection.
            ligVte.No_EntVte = LookForEntVte(Reader, Reader.SQLConnection);
            ligVte.VenteInternet = true;
            ligVte.DebitEnAttente = false;
            ligVte.SetVendeur(LVendeur.CreateOnVendeur(SiteInternet.No_Vendeur, Reader));
            // The loyalty card is chosen for the site's shop; any credit voucher created below is
            // attached to this card.
            ligVte.SetCarte(Client.SelectCarteFidelite(Reader, Reader.SQLConnection, SiteInternet.Magasin.NoMagasin, ""));

            decimal totalAcomptes = 0;
            decimal totalRemboursements = 0;

            foreach (InfosCdeCliReglement reg in _Reglements)
            {
                if (!reg.DejaPrisEnCompte)
                {
                    TModReg modReg = new TModReg();
                    modReg.No_LigVte = ligVte.No_Interne;
                    modReg.Date_Reg = reg.DateReg;
                    modReg.Rg = reg.Montant;
                    modReg.ValeurDevise = reg.ValeurDevise;
                    modReg.TransacId = reg.TransacID;
                    if (reg.NoBon != null && reg.NoBon != "")
                    {
                        TBon bonRetour = TBon.CreateOnBon(reg.NoBon, Reader);
                        modReg.SetBonRetour(bonRetour);
                    }
                    modReg.SetReglement(TReglement.CreateOnReglement(reg.NoReglement, reg.DateReg, Reader));
                    // Once a payment is copied onto the sale line it is flagged, so a later save
                    // does not put it on a second till sale.
                    reg._DejaPrisEnCompte = true;
                    ligVte.ModRegs.Add(modReg);
                    ((ProgressTraitment)Reader).ContextReturnData = true;

                    // Negative payments add up as refunds and positive ones as deposits. For
                    // example, entries of 100 and -20 give deposits 100 and refunds 20.
                    if (reg.Montant < 0)
                        totalRemboursements -= reg.Montant;
                    else
                        totalAcomptes += reg.Montant;

                    // A negative credit-note payment is given back to the customer as a new credit
                    // voucher on the loyalty card, for the absolute amount.
                    if ((modReg.Reglement.ComportementReglement & ComportementReglement.Type_Reglement) == ComportementReglement.Avoir && modReg.Rg < 0)
                    {
                        TBon avoir = new TBon();
                        avoir.Quarantaine = TypeQuarantaine.Disable;
                        avoir.Date_Emis = DateTime.Now;
                        // The validity is the configured number of days when that setting is
                        // positive, otherwise one year.
                        if (UserParams.GetInt("ParamsAvoirsJour") > 0)
                            avoir.Date_Validite = DateTime.Now.AddDays(UserParams.GetInt("ParamsAvoirsJour"));
                        else
                            avoir.Date_Validite = DateTime.Now.AddYears(1);
                        avoir.Montant = -modReg.Rg;
                        avoir.SetCarte(ligVte.Carte);
                        avoir.Type_Bon = TType_Bon.Avoir;
                        avoir.Libelle = LoadPack.StringFormat("Avoir commande internet n°{0}", CodeCdeFormated);
                        avoir.No_Monnaies = SiteInternet.Magasin.Monnaie.NoMonnaie;
                        ligVte.Bons.Add(avoir);
                    }
                }
            }

            if (totalAcomptes > 0)
            {
                TModReg modRegAcompte = new TModReg();
                modRegAcompte.No_LigVte = ligVte.No_Interne;
                modRegAcompte.Date_Reg = DateTime.Now;
                // The deposits are offset by one counter-entry of opposite sign. With the example
                // above this line holds -100.
                modRegAcompte.Rg = -totalAcomptes;
                modRegAcompte.SetReglement(TReglement.CreateOnReglement("376832", DateTime.Now, Reader));
                ligVte.ModRegs.Add(modRegAcompte);
                ligVte.Libelle = LoadPack.StringFormat("Acompte commande internet n°{0}", CodeCdeFormated);
            }

            if (totalRemboursements > 0)
            {
                TModReg modRegRemboursement = new TModReg();
                modRegRemboursement.No_LigVte = ligVte.No_Interne;
                modRegRemboursement.Date_Reg = DateTime.Now;
                // Refunds are offset the same way. With the example above this line holds +20.
                modRegRemboursement.Rg = totalRemboursements;
                modRegRemboursement.SetReglement(TReglement.CreateOnReglement("393216", DateTime.Now, Reader));
                ligVte.ModRegs.Add(modRegRemboursement);
                // When both totals are present the refund label overwrites the deposit label.
                ligVte.Libelle = LoadPack.StringFormat("Remboursement commande internet n°{0}", CodeCdeFormated);
            }
        }

        #endregion
        #region Calculs

        /// <summary>
        /// Only marks totals stale; the next total read or save recomputes them.
        /// </summary>
        private void Invalidate()
        {
            _CurrentData.TotalInvalidated = true;
        }

        /// <summary>
        /// Totals come only from the lines. HT is derived as TTC minus VAT, for example 120 TTC
        /// with 20 VAT gives 100 HT. Discount and shipping are kept apart and added in
        /// TotalGeneralTTC.
        /// </summary>
        private void CalculTotal()
        {
            _CurrentData.TotalTTC = 0;
            _CurrentData.TotalTVA = 0;

            foreach (LigneCommandeClient lcc in _LignesCommande.Values)
            {
                _CurrentData.TotalTTC += lcc.TotalGeneralTTC;
                _CurrentData.TotalTVA += lcc.TotalTVA;
            }

            _CurrentData.TotalHT = _CurrentData.TotalTTC - _CurrentData.TotalTVA;
            _CurrentData.TotalInvalidated = false;
        }

        #endregion
        #region Fonctions de parsages d'élements

        /// <summary>
        /// Builds the HTML table inserted for %RESUME_CDE%. For a real order it lists each size
        /// detail with code, size, unit price, quantity, tax rate and amount, then the summary
        /// rows; with null it writes a fixed sample for previewing templates. Amounts use the
        /// TailleDecimal setting, e.g. 2 gives format F2 and 12.5 shows as 12.50.
        /// </summary>
        public static string GetResumeCde(CommandeClient CdeCli)
        {
            StringBuilder liste = new StringBuilder();

            liste.AppendLine("<table class=\"infos_cde\">");
            {
                liste.AppendLine("<thead>");
                liste.AppendLine("<tr>");
                liste.AppendLine("<th>Photo</th>");
                liste.AppendLine("<th>Réf.</th>");
                liste.AppendLine("<th>Libellé</th>");
                liste.AppendLine("<th>Taille</th>");
                liste.AppendLine("<th>P.U.T.T.C.</th>");
                liste.AppendLine("<th>Qté.</th>");
                liste.AppendLine("<th>TVA</th>");
                liste.AppendLine("<th>Montant</th>");
                liste.AppendLine("</tr>");
                liste.AppendLine("</thead>");
                if (CdeCli != null)
                {
                    ParamsValues uparams = CdeCli._UserParams;

                    foreach (LigneCommandeClient ligCom in CdeCli)
                    {
                        foreach (DetailLigneCommandeClient detailLigCom in ligCom)
                        {
                            liste.AppendLine("<tr>");
                            liste.AppendLine("<td class=\"l_photo\">&nbsp;</td>");
                            liste.AppendLine("<td class=\"l_ref\">" + System.Net.WebUtility.HtmlEncode(ligCom.Produit.CodeModele.ToUpper()) + "</td>");
                            liste.AppendLine("<td class=\"l_libelle\">&nbsp;</td>");
                            liste.AppendLine("<td class=\"l_taille\">" + System.Net.WebUtility.HtmlEncode(detailLigCom.Taille.Libelle.ToUpper()) + "</td>");
                            liste.AppendFormat("<td class=\"l_pv\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", detailLigCom.Pvuttc);
                            // The quantity shown is the ordered quantity less the cancelled part.
                            liste.AppendFormat("<td class=\"l_qty\">{0}</td>", detailLigCom.Qte_cde - detailLigCom.Qte_annul);
                            // Taxe1 holds a multiplier, so subtracting 1 gives the rate. For
                            // example, 1.2 is shown as 20.00 %.
                            liste.AppendFormat("<td class=\"l_tva\">{0:P2}</td>", detailLigCom.Taxe1 - 1);
                            liste.AppendFormat("<td class=\"l_total\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", detailLigCom.TotalGeneralTTC);
                            liste.AppendLine("</tr>");
                        }
                    }
                    // The discount row is left out when there is no discount; shipping, general
                    // total, taxes and balance rows always appear, and payments only when their
                    // sum is not zero.
                    if (CdeCli.TotalRemise != 0)
                    {
                        liste.AppendLine("<tr>");
                        liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Remises</td>");
                        liste.AppendFormat("<td class=\"l_remise\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.TotalRemise);
                        liste.AppendLine("</tr>");
                    }
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Frais de port</td>");
                    liste.AppendFormat("<td class=\"l_fdp\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.TotalFraisDePortTTC);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Total général</td>");
                    liste.AppendFormat("<td class=\"l_totalgeneral\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.TotalGeneralTTC);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Dont taxes</td>");
                    liste.AppendFormat("<td class=\"l_taxes\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.TotalTVA);
                    liste.AppendLine("</tr>");
                    if (CdeCli.TotalReglement != 0)
                    {
                        liste.AppendLine("<tr>");
                        liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Règlements</td>");
                        liste.AppendFormat("<td class=\"l_reglements\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.TotalReglement);
                        liste.AppendLine("</tr>");
                    }
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Reste à payer</td>");
                    liste.AppendFormat("<td class=\"l_resteapayer\" colspan=\"7\">{0:F" + uparams.Comportement.TailleDecimal + "}</td>", CdeCli.ResteAPayer);
                    liste.AppendLine("</tr>");
                }
                else
                {
                    // Sample values follow the same arithmetic as a real order, so the preview
                    // stays consistent with itself.
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_photo\">&nbsp;</td>");
                    liste.AppendLine("<td class=\"l_ref\">REFPRODUIT</td>");
                    liste.AppendLine("<td class=\"l_libelle\">Mon produit internet</td>");
                    liste.AppendLine("<td class=\"l_taille\">TU</td>");
                    liste.AppendFormat("<td class=\"l_pv\">{0:F2}</td>", 200);
                    liste.AppendFormat("<td class=\"l_qty\">{0}</td>", 2);
                    liste.AppendFormat("<td class=\"l_tva\">{0:P2}</td>", 0.196);
                    liste.AppendFormat("<td class=\"l_total\">{0:F2}</td>", 400);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Remises</td>");
                    liste.AppendFormat("<td class=\"l_remise\" colspan=\"7\">{0:F2}</td>", 100);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Frais de port</td>");
                    liste.AppendFormat("<td class=\"l_fdp\" colspan=\"7\">{0:F2}</td>", 10);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Total général</td>");
                    liste.AppendFormat("<td class=\"l_totalgeneral\" colspan=\"7\">{0:F2}</td>", 310);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Dont taxes</td>");
                    liste.AppendFormat("<td class=\"l_taxes\" colspan=\"7\">{0:F2}</td>", 50.8);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Règlements</td>");
                    liste.AppendFormat("<td class=\"l_reglements\" colspan=\"7\">{0:F2}</td>", 110);
                    liste.AppendLine("</tr>");
                    liste.AppendLine("<tr>");
                    liste.AppendLine("<td class=\"l_titre\" colspan=\"7\">Reste à payer</td>");
                    liste.AppendFormat("<td class=\"l_resteapayer\" colspan=\"7\">{0:F2}</td>", 200);
                    liste.AppendLine("</tr>");
                }
            }
            liste.AppendLine("</table>");
            return liste.ToString();
        }

        /// <summary>
        /// Adds the template tags for an order. With null it adds a description of every tag,
        /// parcel tags included, for template editing; for a real order the parcel tags are left to
        /// PrepareEmailColis. Dictionary.Add throws if the caller's dictionary already holds one of
        /// these tags.
        /// </summary>
        public static void FillBalise(CommandeClient CdeCli, Dictionary<string, string> Balises)
        {
            if (CdeCli != null)
            {
                // For example, TailleDecimal 3 gives "{0:F3}", so 310 becomes 310.000.
                string DecimalFormat = "{0:F" + CdeCli._UserParams.Comportement.TailleDecimal + "}";
                Balises.Add("%CDE_NO%", CdeCli.CodeCdeFormated);
                // Long and short date strings follow the current culture.
                Balises.Add("%CDE_DATE%", CdeCli.DateCde.ToLongDateString());
                Balises.Add("%CDE_SHORTDATE%", CdeCli.DateCde.ToShortDateString());
                Balises.Add("%CDE_NOTES%", CdeCli.Texte);
                Balises.Add("%CDE_RESTE_A_PAYER%", string.Format(DecimalFormat, CdeCli.ResteAPayer));
                Balises.Add("%CDE_TOTALGENERAL%", string.Format(DecimalFormat, CdeCli.TotalGeneralTTC));
                Balises.Add("%RESUME_CDE%", GetResumeCde(CdeCli));
                Balises.Add("%SITE_NAME%", CdeCli._SiteInternet.Nom);
                Balises.Add("%CLIENT_EMAIL%", CdeCli.Client.Email);
                Balises.Add("%CLIENT_NOM%", CdeCli.Client.Nom.ToUpper());
                Balises.Add("%CLIENT_PRENOM%", FormatString.StylePrenom(CdeCli.Client.Prenom));

                //Information regalement
                InfosCdeCliReglement reg = null;
                // The payment tags describe the most recent payment only. With no payment they are
                // blank.
                if (CdeCli._Reglements.Count > 0)
                    reg = CdeCli._Reglements[CdeCli._Reglements.Count - 1];

                if (reg != null)
                {
                    Balises.Add("%REG_TYPE%", reg.Libelle);
                    Balises.Add("%REG_MONTANT%", string.Format(DecimalFormat, reg.Montant));
                    Balises.Add("%REG_DATE%", reg.DateReg.ToShortDateString());
                }
                else
                {
                    Balises.Add("%REG_TYPE%", "");
                    Balises.Add("%REG_MONTANT%", "");
                    Balises.Add("%REG_DATE%", "");
                }

            }
            else
            {
                Balises.Add("%CDE_NO%", LoadPack.Translate("Référence de la commande"));
                Balises.Add("%CDE_DATE%", LoadPack.Translate("Date de la commande"));
                Balises.Add("%CDE_SHORTDATE%", LoadPack.Translate("Date au format court de la commande"));
                Balises.Add("%CDE_NOTES%", LoadPack.Translate("Notes que l'internaute souhaite faire figurer sur les BL"));
                Balises.Add("%CDE_RESTE_A_PAYER%", LoadPack.Translate("Reste à payer sur la commande"));
                Balises.Add("%CDE_TOTALGENERAL%", LoadPack.Translate("Total général TTC de la commande"));
                Balises.Add("%RESUME_CDE%", LoadPack.Translate("Détail de la commande"));
                Balises.Add("%SITE_NAME%", LoadPack.Translate("Nom du site Internet"));
                Balises.Add("%CLIENT_EMAIL%", LoadPack.Translate("Email du client"));
                Balises.Add("%CLIENT_NOM%", LoadPack.Translate("Nom du client"));
                Balises.Add("%CLIENT_PRENOM%", LoadPack.Translate("Prénom du client"));
                Balises.Add("%REG_TYPE%", LoadPack.Translate("En cas de règlement, type du réglement"));
                Balises.Add("%REG_MONTANT%", LoadPack.Translate("En cas de règlement, montant du réglement"));
                Balises.Add("%REG_DATE%", LoadPack.Translate("En cas de règlement, date du réglement"));
                Balises.Add("%COLIS_ID%", LoadPack.Translate("En cas d'envoi de colis, numéro transporteur de colis"));
                Balises.Add("%COLIS_TRANSPORTEUR%", LoadPack.Translate("En cas d'envoi de colis, nom du transporteur"));
                Balises.Add("%COLIS_DATE_ENVOI%", LoadPack.Translate("En cas d'envoi de colis, date de l'envoi"));
                Balises.Add("%COLIS_ADRESSE_EXPEDITION%", LoadPack.Translate("En cas d'envoi de colis, adresse d'expédition"));
            }
        }

        /// <summary>
        /// Replaces the parcel tags in a mail already prepared from its template: carrier
        /// identifier, carrier name, send date and shipping address. Nothing happens when the order
        /// or the parcel is null.
        /// </summary>
        public static void PrepareEmailColis(CommandeClient CdeCli, Colis Colis, RepEMail MailToPrepare)
        {
            if (CdeCli != null && Colis != null)
            {
                Dictionary<string, string> Balises = new Dictionary<string, string>();
                Balises.Add("%COLIS_ID%", Colis.IdColis);
                Balises.Add("%COLIS_TRANSPORTEUR%", Colis.Transporteur.Nom.ToUpper());
                Balises.Add("%COLIS_DATE_ENVOI%", Colis.DateEnvoi.ToShortDateString());

                StringBuilder adresseExpedition = new StringBuilder();
                // Empty address lines and an empty postal code are skipped; city and country are
                // always written, and the postal code shares the city's line.
                if (Colis.AdresseExpedition.Adresse1 != "")
                {
                    adresseExpedition.AppendLine(System.Net.WebUtility.HtmlEncode(FormatString.StylePrenom(Colis.AdresseExpedition.Adresse1)));
                }
                if (Colis.AdresseExpedition.Adresse2 != "")
                {
                    adresseExpedition.AppendLine(System.Net.WebUtility.HtmlEncode(FormatString.StylePrenom(Colis.AdresseExpedition.Adresse2)));
                }
                if (Colis.AdresseExpedition.Adresse3 != "")
                {
                    adresseExpedition.AppendLine(System.Net.WebUtility.HtmlEncode(FormatString.StylePrenom(Colis.AdresseExpedition.Adresse3)));
                }
                if (Colis.AdresseExpedition.CodePostal != "")
                {
                    adresseExpedition.Append(System.Net.WebUtility.HtmlEncode(Colis.AdresseExpedition.CodePostal.ToUpper()));
                    adresseExpedition.Append(" ");
                }
                adresseExpedition.AppendLine(System.Net.WebUtility.HtmlEncode(Colis.AdresseExpedition.Ville.ToUpper()));
                adresseExpedition.AppendLine(System.Net.WebUtility.HtmlEncode(Colis.AdresseExpedition.Pays.Nom.ToUpper()));

                // Line breaks become <br/> after encoding, which is why this one tag is inserted
                // below without being encoded again.
                adresseExpedition.Replace("\n", "<br/>");

                Balises.Add("%COLIS_ADRESSE_EXPEDITION%", adresseExpedition.ToString());

                foreach (var balise in Balises)
                {
                    MailToPrepare.Subject = MailToPrepare.Subject.Replace(balise.Key, balise.Value);
                    MailToPrepare.MsgBody = MailToPrepare.MsgBody.Replace(balise.Key,
                        balise.Key == "%COLIS_ADRESSE_EXPEDITION%" ? balise.Value : System.Net.WebUtility.HtmlEncode(balise.Value));
                }
            }
        }

        /// <summary>
        /// Loads the template body and subject for this mail type from the site's mail settings,
        /// fills them with the order tags and sets the blind-copy list for that type.
        /// </summary>
        private void PrepareEmail(TypeMailSiteInternet TypeMail, RepEMail MailToPrepare)
        {
            string HtmlPage = _SiteInternet.ParametreMails.GetTemplate(TypeMail);
            string TitlePage = _SiteInternet.ParametreMails.GetSubject(TypeMail);

            Dictionary<string, string> Balises = new Dictionary<string, string>();
            FillBalise(this, Balises);

            foreach (var balise in Balises)
            {
                TitlePage = TitlePage.Replace(balise.Key, balise.Value);
                // The order summary is already HTML, so it goes in as is. Every other value is
                // HTML-encoded before replacing its tag in the body. The subject takes raw values.
                HtmlPage = HtmlPage.Replace(balise.Key,
                    balise.Key == "%RESUME_CDE%" ? balise.Value : System.Net.WebUtility.HtmlEncode(balise.Value));
            }

            MailToPrepare.Bcc = _SiteInternet.ParametreMails.GetBCC(TypeMail);
            MailToPrepare.Subject = TitlePage;
            MailToPrepare.MsgBody = HtmlPage;
        }

        /// <summary>
        /// Builds a mail from the template for this type, addressed to the customer, with the site
        /// name as sender name and the given attachments added last.
        /// </summary>
        private RepEMail GetMail(TypeMailSiteInternet TypeMail, params RepEMail.Attachment[] Attachments)
        {
            // With no customer email, the mail is skipped when ByPassEmail is set, which is the
            // default. Otherwise an exception is thrown.
            if (_InfosClient.Email == "")
            {
                if (ByPassEmail)
                    return null;
                else
                    throw new ArgumentException(LoadPack.Translate("L'adresse email du client n'a pas été renseignée !"), "Client.EMail");
            }

            RepEMail mail = new RepEMail();

            PrepareEmail(TypeMail, mail);

            mail.FromEmail = Client.Email;
            mail.FromName = FormatString.Style(_SiteInternet.Nom);

            mail.ToEmail = Client.Email;
            mail.ToName = FormatString.StylePrenom(Client.Prenom);

            foreach (RepEMail.Attachment Attach in Attachments)
                mail.AddAttachment(Attach);

            return mail;
        }

        private void SendMail(TypeMailSiteInternet Type, params RepEMail.Attachment[] Attachments)
        {
            // Nothing is queued when mail is disabled for the site. The queue is locked because
            // several state changes can add mails to it.
            if ((SiteInternet.Options & FlagsConfigSite.MailEnabled) == FlagsConfigSite.MailEnabled)
            {
                lock (_Mails)
                {
                    RepEMail Mail = GetMail(Type, Attachments);
                    if (Mail != null)
                        _Mails.Add(Mail);
                }
            }
        }

        private void ChangeEtatCde(CdeClientState etatCde)
        {
            // The status only moves forward in enum order, with two exceptions. Partiellelivrée is
            // always accepted, so cancelling a parcel can step a delivered order back. Attente is
            // accepted from EnPrepa or Creation. Any other backward request is silently ignored.
            if (etatCde < Etat && etatCde != CdeClientState.PartiellementEnvoyee)
            {
                // For example, an order in PaiementComplet asked for AttentePaiement keeps its
                // status whenever AttentePaiement ranks lower, because only EnPreparation and
                // Nouvelle allow that step back.
                if (etatCde != CdeClientState.AttentePaiement || (Etat != CdeClientState.EnPreparation && Etat != CdeClientState.Nouvelle))
                    return;
            }
            _CurrentData.EtatCde = etatCde;
        }

        #endregion
        #region Enumération

        /// <summary>
        /// Lines come out in the dictionary's order, not sorted by product or size.
        /// </summary>
        public IEnumerator<LigneCommandeClient> GetEnumerator()
        {
            return _LignesCommande.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _LignesCommande.Values.GetEnumerator();
        }

        #endregion
        #region Propriétés

        #region Champs en lecture

        /// <summary>
        /// Empty for a new order until the first save that sends instructions gets a number back.
        /// </summary>
        public string NoCde
        {
            get { return _NoCdeClient; }
        }

        public string ExternalNoCde
        {
            get { return _ExternalNoCdeClient; }
        }

        /// <summary>
        /// Recomputed on each read from the current numbers, type and date, so it changes once a
        /// new order gets its number or code.
        /// </summary>
        public string CodeCdeFormated
        {
            get { return FormatNoCde(_NoCdeClient, _ExternalNoCdeClient, _CurrentData.Code_Ent, DateCde, CdeClient); }
        }

        /// <summary>
        /// True when any parcel carries a debit, the same test GetFactures uses to pick invoice
        /// lines.
        /// </summary>
        public bool HavingFacture
        {
            get
            {
                foreach (Colis UnColis in _Colis)
                    if (UnColis.HaveDebit)
                        return true;
                return false;
            }
        }

        public InfosClient Client
        {
            get { return _InfosClient; }
        }

        /// <summary>
        /// Setting a carrier copies its number into the header data; a carrier from another site
        /// makes the next Sauvegarde throw.
        /// </summary>
        public InfosTransporteur Transporteur
        {
            get { return _Transporteur; }
            set
            {
                _Transporteur = value;
                _CurrentData.NoTransporteur = _Transporteur.NoTransporteur;
            }
        }

        /// <summary>
        /// A copy, so adding to the returned array does not add a payment.
        /// </summary>
        public InfosCdeCliReglement[] Reglements
        {
            get { return _Reglements.ToArray(); }
        }

        public CdeClientState Etat
        {
            get { return _CurrentData.EtatCde; }
        }

        public decimal TotalHT
        {
            get
            {
                // Reading a total recomputes it when lines or shipping have changed since the last
                // calculation.
                if (_CurrentData.TotalInvalidated)
                    CalculTotal();
                return _CurrentData.TotalHT;
            }
        }

        public decimal TotalTVA
        {
            get
            {
                if (_CurrentData.TotalInvalidated)
                    CalculTotal();
                return _CurrentData.TotalTVA;
            }
        }

        public decimal TotalRemise
        {
            get
            {
                if (_CurrentData.TotalInvalidated)
                    CalculTotal();
                return _CurrentData.TotalRemise;
            }
            // The discount is set directly and is not recomputed from the lines.
            set { _CurrentData.TotalRemise = value; }
        }

        /// <summary>
        /// Changing shipping marks totals stale, so the general total and the balance follow it on
        /// the next read.
        /// </summary>
        public decimal TotalFraisDePortTTC
        {
            get { return _CurrentData.TotalFraisDePortTTC; }
            set
            {
                _CurrentData.TotalFraisDePortTTC = value;
                Invalidate();
            }
        }

        public decimal TotalTTC
        {
            get
            {
                if (_CurrentData.TotalInvalidated)
                    CalculTotal();
                return _CurrentData.TotalTTC;
            }
        }

        public decimal TotalGeneralTTC
        {
            // The general total is the lines total, minus the discount, plus shipping. For
            // example, 400 - 100 + 10 = 310.
            get { return TotalTTC - TotalRemise + TotalFraisDePortTTC; }
        }

        /// <summary>
        /// Plain sum of the payment amounts; refunds and voucher excess entries are negative and
        /// lower it.
        /// </summary>
        public decimal TotalReglement
        {
            get
            {
                decimal total = 0;
                foreach (InfosCdeCliReglement reg in _Reglements)
                    total += reg.Montant;
                return total;
            }
        }

        /// <summary>
        /// Cancelled and finished orders are the ones reported as not modifiable.
        /// </summary>
        public bool IsModifiable
        {
            get { return Etat != CdeClientState.Annulee && Etat != CdeClientState.Finie; }
        }

        public decimal ResteAPayer
        {
            // The amount still owed is the general total minus the sum of payments, refunds
            // included. For example, 310 - 110 = 200. It goes negative when overpaid.
            get { return TotalGeneralTTC - TotalReglement; }
        }

        /// <summary>
        /// Written in full on insert, and on update only when it differs from the loaded text.
        /// </summary>
        public string Texte
        {
            get { return _CurrentData.Texte; }
            set { _CurrentData.Texte = value; }
        }

        public InfosProfil ProfilAffecte
        {
            get { return _ProfilAffecte; }
        }

        public InfosAdresse AdresseFacturation
        {
            get { return _AdresseFacturation; }
        }

        public InfosAdresse AdresseLivraison
        {
            get { return _AdresseLivraison; }
        }

        #endregion
        #region Champs de lecture/écriture

        public ConfigSiteInternet SiteInternet
        {
            get { return _SiteInternet; }
        }

        public DateTime DateCde
        {
            get { return _DateCde; }
            set { _DateCde = value; }
        }

        /// <summary>
        /// Set through SetCommandeClient, ConvertToReservation and PasseEnNewCde; DateTime.MinValue
        /// means no cancellation date.
        /// </summary>
        public DateTime Date_Annulation
        {
            get { return _CurrentData.Date_Annulation; }
        }

        /// <summary>
        /// Set by the loader, SetCommandeClient, ConvertToReservation and, for web orders,
        /// SetSiteInternet; Sauvegarde refuses an empty shop.
        /// </summary>
        public string No_Magasin
        {
            get { return _CurrentData.No_Magasin; }
        }

        public string InternauteIP
        {
            get { return _CurrentData.InternauteIP; }
            set { _CurrentData.InternauteIP = value; }
        }

        /// <summary>
        /// Written in full on insert; on update only when the value differs from the loaded one.
        /// </summary>
        public FlagsCdeCli Flags
        {
            get { return _CurrentData.Flags; }
            set { _CurrentData.Flags = value; }
        }

        #endregion
        #region Info FIAnet SAC
        public string FIANetSACInfo
        {
            get { return _CurrentData.FIAnetSACInfo; }
        }

        /// <summary>
        /// Control state of the order; FIAnetSACCtrl moves it from Aucun to Demande and saving
        /// writes it.
        /// </summary>
        public FIAnet.FIAnet_SAC.CtrlState FIANetSACEval
        {
            get { return _CurrentData.FIAnetSAC; }
        }
        #endregion
        public InfosProfil CurrentProfil
        {
            get { return _CurrentProfil; }
        }


        /// <summary>
        /// For a stored order it changes through ConvertToReservation and PasseEnNewCde;
        /// SetCommandeClient only changes it while _Exists is false.
        /// </summary>
        public TypeCdeClient CdeClient
        {
            get { return _CurrentData.CdeClient; }
        }

        #endregion
    }
}
