/*
 * Models one shipping parcel of a customer order, holding per-detail quantities keyed by order
 * detail number, and turns it into database instructions and, once sent, a till sale. Static
 * loaders query parcel rows (joined with carrier, profile and address) and then their detail rows
 * on one pooled connection, attaching each parcel to an already loaded CommandeClient. Edits go
 * into _CurrentData while _OriginData keeps the loaded values. Sauvegarde compares the two to
 * build an insert or a partial update. When a sent parcel is saved without a sale line, LinkVte
 * runs DoVte_RawTraitement to build _Debit with item, shipping, discount and payment lines, and
 * nests the parcel instructions under it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;

using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using LoadResources;
using RepCommon;
using InfosReaders;
using GestionBase.ClassWrite;

namespace sydaZo.GestionCdes
{
    /// <summary>
    /// Parcelle d'une commande client, elle peut rassembler un ou plusieurs détail de commande
    /// </summary>
    public class Colis
        :IEnumerable<DetailColis>
    {
        /// <summary>
        /// Empty until the parcel has a database number; while it is empty Sauvegarde takes the
        /// insert branch and CodeColisFormated returns an empty string.
        /// </summary>
        string _NoColis = "";
        CommandeClient _Commande;
        InfosProfil _ProfilPreparateur;
        InfosAdresse _AdresseExpedition;
        /// <summary>
        /// Starts as InfosTransporteur.Empty, so for a parcel built with the public constructor the
        /// getter returns that object rather than null.
        /// </summary>
        InfosTransporteur _Transporteur = InfosTransporteur.Empty;
        /// <summary>
        /// Sale line built by DoVte_RawTraitement or loaded by LoadDebit; it stays null until one
        /// of them runs, which HaveDebit and _AddVteItem check.
        /// </summary>
        TLigVte _Debit;

        /// <summary>
        /// Copie des données chargées depuis la base de donnée ou commencée à l'enregistrement
        /// </summary>
        readonly ColisData _OriginData = new ColisData();

        /// <summary>
        /// Données actuellement utilisées en cours de saisie ou en lecture
        /// </summary>
        readonly ColisData _CurrentData = new ColisData();

        /// <summary>
        /// Liste des produits formant la parcelle
        /// </summary>
        readonly Dictionary<string, DetailColis> _Details = new Dictionary<string, DetailColis>();

        #region EnregistrementDonnees

        /// <summary>
        /// Copie des données chargées depuis la base de donnée ou commencée à l'enregistrement
        /// </summary>
        class ColisData
        {
            /// <summary>
            /// This default date stands for "not set". IsSent, IsReceived and DateOrNull compare
            /// against the same value, and the constructor and ConfirmationNonReception assign it,
            /// so it must be changed in all those places together.
            /// </summary>
            public DateTime DateEnvoi = new DateTime(2000, 1, 1);
            public DateTime DateReception = new DateTime(2000, 1, 1);
            /// <summary>
            /// Identifier strings default to empty; Sauvegarde writes an empty carrier as "%nil%"
            /// and rejects an empty address or profile number.
            /// </summary>
            public string NoTransporteur = "";
            public string NoAdresseExpedition = "";
            public string NoProfilExpediteur = "";
            public string IdColis = "";
            /// <summary>
            /// Non-empty once the parcel is tied to a sale line; LinkVte checks the loaded value to
            /// avoid building a second sale, and HaveDebit checks the current one.
            /// </summary>
            public string NoLigVte = "";
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Initialize un nouveau Colis rattaché à une commande client.
        /// </summary>
        /// <param name="Commande">Commande client rattachée</param>
        public Colis(CommandeClient Commande)
        {
            // Only the order is set here. Number, profile, address and dates keep their defaults,
            // so Sauvegarde treats the parcel as new and needs AdresseExpedition and
            // ProfilExpediteur to be set before saving.
            _Commande = Commande;
        }

        /// <summary>
        /// Initialize un nouveau Colis rattaché à une commande client.
        /// </summary>
        internal Colis(string NoSiColis, InfosProfil Profil, CommandeClient CdeCli, InfosAdresse AdresseExpedition, string IdColis, string NoLigVte, InfosTransporteur Transporteur, string DateEnvoi, string DateReception)
            : this(CdeCli)
        {
            // Loading constructor used by CreateFromDataReader; Profil, AdresseExpedition and
            // Transporteur are dereferenced below, so none of them may be null.
            _NoColis = NoSiColis;

            _ProfilPreparateur = Profil;
            // The setter writes into the initial _CurrentData, which is replaced at the end of
            // this constructor; that is why each value is also copied into _OriginData explicitly.
            this.AdresseExpedition = AdresseExpedition;

            _OriginData.NoLigVte = NoLigVte;
            _OriginData.NoProfilExpediteur = _ProfilPreparateur.NoProfil;
            _OriginData.NoAdresseExpedition = AdresseExpedition.NoAdresse;
            _OriginData.IdColis = IdColis;

            //Transporteur
            this.Transporteur = Transporteur;
            _OriginData.NoTransporteur = Transporteur.NoTransporteur;

            // A null date string maps to the default "not set" date; otherwise StringSQL parses
            // the text read from the query's upper(...) date column.
            if (DateEnvoi == null)
            {
                _OriginData.DateEnvoi = new DateTime(2000, 1, 1);
            }
            else
            {
                _OriginData.DateEnvoi = StringSQL.FromSQLDateTime(DateEnvoi);
            }

            if (DateReception == null)
            {
                _OriginData.DateReception = new DateTime(2000, 1, 1);
            }
            else
            {
                _OriginData.DateReception = StringSQL.FromSQLDateTime(DateReception);
            }

            // _CurrentData takes what AutoObject.StaticClone returns for _OriginData. Sauvegarde's
            // update branch compares these two objects field by field, so the clone must come only
            // after every _OriginData field is filled.
            _CurrentData = (ColisData)AutoObject.StaticClone(_OriginData);
        }

        #endregion

        #region Static
        
        /// <summary>
        /// Recherche et initialise un objet Colis depuis un numéro de colis
        /// </summary>
        /// <param name="Traitment">Traitement en cours.</param>
        /// <param name="SqlPoolConnection">Pool de connexion vers la base de données.</param>
        /// <param name="UserParams">Paramètres utilisateurs</param>
        /// <param name="NoColis">Numéro de colis</param>
        /// <returns>Colis trouvé</returns>
        public static Colis CreateFromNoColis(ProgressTraitment Traitment, ISqlConnectionsPool SqlPoolConnection, ParamsValues UserParams, string NoColis)
        {
            // Finds the order that owns the number, loads that whole order, then picks the parcel
            // out of it, so the returned Colis is attached to a fully loaded CommandeClient with
            // its lines and sibling parcels.
            List<string> lstNoCde = new List<string>();

            SQLDirectReader reader;
            // The number goes through EscapeSql before being formatted into the SQL text, so a
            // quote in it is doubled instead of ending the literal.
            reader = new SQLDirectReader(SqlPoolConnection, string.Format(
                "SELECT no_si_entcdecli FROM colis WHERE no_colis = '{0}'", EscapeSql(NoColis)));
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.ContextData = lstNoCde;
            reader.Execute(Traitment);

            // No matching row gives null; if several rows match, only the first order number is
            // used.
            if (lstNoCde.Count == 0)
            {
                return null;
            }

            CommandeClient cde = CommandeClient.CreateFromNoCdeClient(Traitment, SqlPoolConnection, UserParams, lstNoCde[0]);
            // FindColisByNo on the loaded order may also find nothing, so callers must handle a
            // null result on both paths.
            return cde.FindColisByNo(NoColis);
        }

        /// <summary>
        /// Recherche et initialise un tableau d'objets Colis depuis des numéros de colis
        /// </summary>
        /// <param name="Traitment">Traitement en cours.</param>
        /// <param name="SqlPoolConnection">Pool de connexion vers la base de données.</param>
        /// <param name="UserParams">Paramètres utilisateurs</param>
        /// <param name="NosColis">Numéros de colis</param>
        /// <returns>Tableau des colis contenant le numéro de colis indiqué</returns>
        public static Colis[] CreateFromNosColis(ProgressTraitment Traitment, ISqlConnectionsPool SqlPoolConnection, ParamsValues UserParams, params string[] NosColis)
        {
            // Batch form of CreateFromNoColis: one query collects the distinct owning order
            // numbers, the orders are loaded together, and each requested number is looked up in
            // each order.
            List<string> lstNoCde = new List<string>();

            SQLDirectReader reader;

            reader = new SQLDirectReader(SqlPoolConnection, string.Format(
                "SELECT DISTINCT no_si_entcdecli FROM colis WHERE no_colis IN ({0})",
                    StringSQL.GenerationINCote(NosColis)));
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
            reader.ContextData = lstNoCde;
            reader.Execute(Traitment);

            // On construit la liste des colis trouvé
            Dictionary<string, Colis> dv = new Dictionary<string, Colis>();

            Colis colis;
            // Every requested number is tried against every loaded order. Numbers not found in an
            // order give null and are skipped, and the dictionary keyed by NoColis keeps a parcel
            // only once even if it was requested twice.
            foreach (CommandeClient cde in CommandeClient.CreateFromNoCdesClient(Traitment, SqlPoolConnection, UserParams, lstNoCde.ToArray()))
            {
                foreach (string noColis in NosColis)
                {
                    colis = cde.FindColisByNo(noColis);
                    if (colis != null && !dv.ContainsKey(colis.NoColis))
                    {
                        dv.Add(colis.NoColis, colis);
                    }
                }
            }

            // Unknown numbers are simply absent, so the array can be shorter than NosColis, and
            // its order follows the dictionary's value enumeration rather than the argument order.
            return new List<Colis>(dv.Values).ToArray();
        }

        /// <summary>
        /// Shared row handler for both lookups above: it appends column 0 of each row, as a string,
        /// to the List&lt;string&gt; placed in ContextData, calling CancelCheck before each row.
        /// </summary>
        static void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<string> dv = (List<string>)Reader.ContextData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                dv.Add(SqlDataResult.DataReader.GetString(0));
            }
        }

        /// <summary>
        /// Génère la partie de requête a utiliser pour le chargement d'un colis
        /// </summary>
        /// <param name="alias_colis"></param>
        /// <param name="alias_profil"></param>
        /// <param name="alias_adresse"></param>
        /// <param name="alias_adresse_pays"></param>
        /// <param name="alias_transporteur"></param>
        /// <returns></returns>
        public static string GetSqlFields(string alias_colis, string alias_profil, string alias_adresse, string alias_adresse_pays, string alias_transporteur)
        {
            // Every column is aliased with the table alias as prefix: alias "c" gives
            // c_no_si_colis, c_id_colis and so on, which is how CreateFromDataReader finds them by
            // name. Order also matters, because readColis_DatasTraitment reads no_si_entcdecli by
            // position 2. The trailing comma joins the address, profile and carrier fields
            // appended after it.
            return string.Format("{0}.no_si_colis AS {0}_no_si_colis, {0}.no_profil AS {0}_no_profil, {0}.no_si_entcdecli AS {0}_no_si_entcdecli, {0}.no_adresses AS {0}_no_adresses, {0}.id_colis AS {0}_id_colis, {0}.no_ligvte AS {0}_no_ligvte, upper({0}.date_envoi) AS {0}_date_envoi, upper({0}.date_recu) AS {0}_date_recu, ",
                alias_colis)
                + InfosAdresse.GetSqlFields(alias_adresse, alias_adresse_pays)
                + ", "
                + InfosProfil.GetSqlFields(alias_profil)
                + ", "
                + InfosTransporteur.GetSqlFields(alias_transporteur);
        }

        /// <summary>
        /// Loads all parcels of the given orders in one pass; the orders themselves are passed on,
        /// so each parcel row is attached to the matching instance instead of reloading it.
        /// </summary>
        public static Colis[] CreateFromCde(ProgressTraitment Traitment, ISqlConnectionsPool SqlPoolConnection, IEnumerable<CommandeClient> Cdes)
        {
            List<string> dv = new List<string>();
            foreach (CommandeClient cde in Cdes)
            {
                dv.Add(cde.NoCde);
            }

            // StringSQL.GenerationIN joins the order numbers into an IN list on alias c, the
            // parcel table alias used by CreateFromCondition's query.
            return CreateFromCondition(Traitment, SqlPoolConnection, Cdes, "c.no_si_entcdecli IN (" + StringSQL.GenerationIN(dv) + ")");
        }

        /// <summary>
        /// Condition is raw SQL appended after WHERE and must use the aliases c, trp, pp, a and pay
        /// of the query below. Both queries share one pooled connection, which the finally block
        /// hands back with Delock even when a read throws.
        /// </summary>
        static Colis[] CreateFromCondition(ProgressTraitment Traitment, ISqlConnectionsPool SqlPoolConnection, IEnumerable<CommandeClient> CommandesClient, string Condition)
        {
            IDbConnection Connection = SqlPoolConnection.GetConnection(Traitment);
            try
            {
                SQLDirectReader reader;

                Dictionary<string, CommandeClient> dc = new Dictionary<string, CommandeClient>();
                // Orders without a number are left out, so their parcel rows can never match; two
                // orders with the same number would make Dictionary.Add throw.
                foreach (CommandeClient cde in CommandesClient)
                {
                    if (cde.NoCde != "")
                    {
                        dc.Add(cde.NoCde, cde);
                    }
                }

                Dictionary<string, Colis> dvCo = new Dictionary<string, Colis>();
                
                // Chargement des colis
                reader = new SQLDirectReader(Connection, "SELECT " + GetSqlFields("c", "pp", "a", "pay", "trp") + " FROM si_colis AS c"
                    + " LEFT JOIN si_transporteur AS trp ON (trp.no_si_transporteur = c.no_si_transporteur)"
                    + " LEFT JOIN profil AS pp ON (pp.no_profil = c.no_profil)"
                    + " LEFT JOIN adresses AS a ON (a.no_adresses = c.no_adresses)"
                    + " LEFT JOIN pays AS pay ON (pay.no_pays = a.no_pays) WHERE " + Condition);
                reader.ContextReturnData = dvCo;
                reader.ContextData = dc;
                reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readColis_DatasTraitment);
                reader.Execute(Traitment);

                // Detail rows are queried only when at least one parcel row matched, which also
                // avoids building an IN list from no keys.
                if (dvCo.Count > 0)
                {
                    // Chargement des détail colis
                    reader = new SQLDirectReader(Connection, "SELECT d.no_si_colisdet, d.no_si_colis, d.no_si_detcdecli, d.qte_liv, " + InfosProfil.GetSqlFields("pp") + " FROM si_colisdet AS d"
                    + " LEFT JOIN profil AS pp ON (pp.no_profil = d.no_profil) WHERE d.no_si_colis IN (" + StringSQL.GenerationIN(dvCo.Keys) + ") ORDER BY no_si_colis");
                    // The detail query is sorted by parcel number, so readDetColis_DatasTraitment
                    // can keep the last parcel it looked up and search the dictionary only when
                    // the number changes.
                    reader.ContextReturnData = dvCo;
                    reader.ContextData = dc;
                    reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readDetColis_DatasTraitment);
                    reader.Execute(Traitment);
                }

                // An empty result is returned as an empty array, never as null.
                if (dvCo.Count > 0)
                {
                    List<Colis> lstRet = new List<Colis>();
                    lstRet.AddRange(dvCo.Values);
                    return lstRet.ToArray();
                }
                else
                {
                    return new Colis[0];
                }
            }
            finally
            {
                SqlPoolConnection.Delock(Connection);
            }
        }

        static void readColis_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // ContextData carries the orders keyed by number and ContextReturnData the parcels
            // being collected; CreateFromCondition sets both before Execute.
            Dictionary<string, CommandeClient> dc = (Dictionary<string, CommandeClient>)Reader.ContextData;
            Dictionary<string, Colis> dvCo = (Dictionary<string, Colis>)Reader.ContextReturnData;
            
            // One adi instance is created per result set and passed to every
            // InfosAdresse.CreateFromDataReader call for its rows.
            InfosReaderAntiDoubleInstance adi = new InfosReaderAntiDoubleInstance();
            
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // Position 2 is no_si_entcdecli in GetSqlFields' column order; rows whose order
                // was not passed in are skipped.
                string no_cde = SqlDataResult.DataReader.GetString(2);
                if (dc.ContainsKey(no_cde))
                {
                    Colis colis = CreateFromDataReader("c", "pp", "a", "pay", "trp", dc[no_cde], SqlDataResult.DataReader, adi);
                    // Add throws an ArgumentException if the same parcel number is read twice.
                    dvCo.Add(colis.NoColis, colis);
                }
            }
        }

        /// <summary>
        /// Créé un nouvel objet ColisExpedition depuis un lecteur de donnéees
        /// </summary>
        /// <param name="alias_colis"></param>
        /// <param name="alias_profil"></param>
        /// <param name="alias_adresse"></param>
        /// <param name="alias_adresse_pays"></param>
        /// <param name="alias_transporteur"></param>
        /// <param name="Cde"></param>
        /// <param name="DataReader"></param>
        /// <param name="adi"></param>
        /// <returns></returns>
        public static Colis CreateFromDataReader(string alias_colis, string alias_profil, string alias_adresse, string alias_adresse_pays, string alias_transporteur, CommandeClient Cde, IDataReader DataReader, InfosReaderAntiDoubleInstance adi)
        {
            // Columns are read by the alias-prefixed names that GetSqlFields builds, so both must
            // be called with matching alias strings. The profile, address and carrier objects are
            // built from the same row.
            Colis retObj = new Colis(
                    DataReader.GetString(DataReader.GetOrdinal(alias_colis + "_no_si_colis")),
                    InfosProfil.CreateFromDataReader(alias_profil, DataReader),
                    Cde,
                    InfosAdresse.CreateFromDataReader(alias_adresse, alias_adresse_pays, DataReader, adi),
                    DataReader.GetString(DataReader.GetOrdinal(alias_colis + "_id_colis")),
                    DataReader.GetString(DataReader.GetOrdinal(alias_colis + "_no_ligvte")),
                    InfosTransporteur.CreateFromDataReader(alias_transporteur, DataReader),
                    DataReader.GetString(DataReader.GetOrdinal(alias_colis + "_date_envoi")),
                    DataReader.GetString(DataReader.GetOrdinal(alias_colis + "_date_recu")));
            return retObj;
        }

        static void readDetColis_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Columns by position: 0 is the detail row number, 1 the parcel number, 2 the order
            // detail number, 3 the delivered quantity, followed by the profile fields.
            Dictionary<string, Colis> dvCo = (Dictionary<string, Colis>)Reader.ContextReturnData;
            Colis lastColis = null;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string noColis = SqlDataResult.DataReader.GetString(1);
                // The cached parcel is reused while consecutive rows carry its number; a row for a
                // parcel not in dvCo is skipped without changing the cache.
                if (lastColis == null || lastColis.NoColis!= noColis)
                {
                    if (!dvCo.ContainsKey(noColis))
                        continue;
                    else
                        lastColis = dvCo[noColis];
                }

                DetailLigneCommandeClient det = null;
                string noDetail = SqlDataResult.DataReader.GetString(2);
                bool found = false;
                // Linear search through every line and detail of the parcel's order for the
                // matching NoDetail; the flag breaks out of both loops at the first match.
                foreach (LigneCommandeClient lcc in lastColis.Commande)
                {
                    foreach (DetailLigneCommandeClient d in lcc)
                    {
                        if (d.NoDetail == noDetail)
                        {
                            det = d;
                            found = true;
                            break;
                        }
                    }
                    if (found)
                        break;
                }

                // A row whose order detail is not found in the loaded order is dropped.
                if (det != null)
                {
                    DetailColis detCo = new DetailColis(lastColis,
                        SqlDataResult.DataReader.GetString(0),
                        det, 
                        InfosProfil.CreateFromDataReader("pp", SqlDataResult.DataReader),
                        SqlDataResult.DataReader.GetInt32(3));

                    // Details are keyed by order detail number, so a second row for the same
                    // detail in one parcel is not added again; its quantity is passed to UnBug on
                    // the entry already stored.
                    if (!lastColis._Details.ContainsKey(detCo.DetailCdeClient.NoDetail))
                    {
                        lastColis._Details.Add(detCo.DetailCdeClient.NoDetail, detCo);
                    }
                    else
                    {
                        lastColis._Details[detCo.DetailCdeClient.NoDetail].UnBug(detCo.QteLiv);
                    }
                }
            }
        }
        #endregion

        #region Private

        string DateOrNull(DateTime date)
        {
            // The default "not set" date becomes the "%nil%" marker, the same marker Sauvegarde
            // writes for an empty carrier; any other date is formatted by
            // StringSQL.FormatSQLDateTime.
            if (date == new DateTime(2000, 1, 1))
            {
                return "%nil%";
            }
            else
            {
                return StringSQL.FormatSQLDateTime(date);
            }
        }

        static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, for
            // example a'b becomes a''b; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        /// <summary>
        /// Numéro du colis
        /// </summary>
        public string NoColis
        {
            get { return _NoColis; }
        }

        /// <summary>
        /// Indique si une sortie de caisse a déjà été établie pour ce colis
        /// </summary>
        public bool HaveDebit
        {
            // True when a sale line object is loaded or when only its number is known, so this can
            // be true before LoadDebit has run.
            get { return _Debit != null || (_CurrentData.NoLigVte != null && _CurrentData.NoLigVte != ""); }
        }

        /// <summary>
        /// Numéro de colis formaté
        /// </summary>
        public string CodeColisFormated
        {
            get
            {
                if (NoColis == "")
                {
                    return "";
                }
                else
                {
                    // Convert.ToInt64 throws a FormatException on a non-numeric number. The low 14
                    // bits (mask 0x3fff) are printed first without padding, and the remaining high
                    // bits come after the dash, padded to six digits. For example, 16385 gives 1
                    // and 1, which prints as "1-000001".
                    Int64 v = Convert.ToInt64(NoColis);
                    return string.Format("{0}-{1:000000}", v & 0x3fff, (v >> 14));
                }
            }
        }

        /// <summary>
        /// Commande rattachée
        /// </summary>
        public CommandeClient Commande
        {
            get { return _Commande; }
        }

        /// <summary>
        /// Identifiant de sortie de caisse rattaché
        /// </summary>
        public string NoLigVte
        {
            get { return _CurrentData.NoLigVte; }
        }

        /// <summary>
        /// Quantité totale dans la parcelle
        /// </summary>
        public int ColisQte
        {
            get
            {
                // Sums QteLiv over every stored detail, including entries whose quantity has been
                // brought to zero.
                int q = 0;
                foreach (DetailColis det in this)
                {
                    q += det.QteLiv;
                }
                return q;
            }
        }

        /// <summary>
        /// Date de l'envoi, null si non envoyé
        /// </summary>
        public DateTime DateEnvoi
        {
            // Returns the default "not set" date, not null, when the parcel has not been sent;
            // IsSent tells the two cases apart.
            get { return _CurrentData.DateEnvoi; }
        }

        /// <summary>
        /// Date de la reception, null si non recu
        /// </summary>
        public DateTime DateReception
        {
            get { return _CurrentData.DateReception; }
        }

        /// <summary>
        /// Indique si le colis a été envoyé
        /// </summary>
        public bool IsSent
        {
            // Sent means the current date differs from the default "not set" date, so this
            // reflects ConfirmationEnvoi at once, before any save.
            get { return _CurrentData.DateEnvoi != new DateTime(2000, 1, 1); }
        }

        /// <summary>
        /// Indique si le colis a été reçu
        /// </summary>
        public bool IsReceived
        {
            get { return _CurrentData.DateReception != new DateTime(2000, 1, 1); }
        }

        /// <summary>
        /// Adresse du transporteur
        /// </summary>
        public InfosTransporteur Transporteur
        {
            get { return _Transporteur; }
            set
            {
                // value is dereferenced for its number, so assigning null throws a
                // NullReferenceException; the number goes into _CurrentData for Sauvegarde to
                // compare.
                _Transporteur = value;
                _CurrentData.NoTransporteur = _Transporteur.NoTransporteur;
            }
        }

        /// <summary>
        /// Adresse selectionnée pour la livraison
        /// </summary>
        public InfosAdresse AdresseExpedition
        {
            get { return _AdresseExpedition; }
            set 
            { 
                // Same pattern as the carrier: the object is kept for reading and its number goes
                // into _CurrentData; null is not accepted.
                _AdresseExpedition = value; 
                _CurrentData.NoAdresseExpedition = value.NoAdresse; 
            }
        }

        /// <summary>
        /// Preparateur de la commande
        /// </summary>
        public InfosProfil ProfilExpediteur
        {
            get { return _ProfilPreparateur; }
            set 
            {
                // The number stored here must not be empty when saving, or Sauvegarde throws an
                // ArgumentException.
                _ProfilPreparateur = value;
                _CurrentData.NoProfilExpediteur = value.NoProfil; 
            }
        }

        /// <summary>
        /// Identifiant à mettre sur l'étiquette d'expédition
        /// </summary>
        public string IdColis
        {
            get { return _CurrentData.IdColis; }
            // Written straight into _CurrentData; Sauvegarde puts id_colis in an update only when
            // it differs from the loaded value.
            set { _CurrentData.IdColis = value; }
        }

        /// <summary>
        /// Charge le debit de vente correspondant (si existant) avec ses proprietés
        /// </summary>
        public void LoadDebit(ProgressTraitment Traitment, ISqlConnectionsPool SqlPool, ParamsValues UserParams)
        {
            // Without a sale line number there is nothing to load, and _Debit is left as it is.
            if (_CurrentData.NoLigVte == null || _CurrentData.NoLigVte == "")
            {
                return ;
            }
            SQLDirectReader reader = new SQLDirectReader(SqlPool);
            // The pool reader supplies a connection; the callback runs the connection overload
            // with the reader itself as the traitment argument.
            reader.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    LoadDebit(Reader, Reader.SQLConnection, UserParams);
                };
            reader.Execute(Traitment);
        }
        
        /// <summary>
        /// Charge le débit de vente correspondant (si existant) avec ses propriétés
        /// </summary>
        public void LoadDebit(ProgressTraitment Traitment, IDbConnection SqlConnection, ParamsValues UserParams)
        {
            // Same guard as the pool overload. The header is built from the order site's store,
            // till and preparer profile, and the update options come from the user parameters
            // named in the call.
            if (_CurrentData.NoLigVte != "" && _CurrentData.NoLigVte != null)
            {
                SQLDirectReader reader = new SQLDirectReader(SqlConnection);
                reader.RawTraitement += delegate(SQLDirectReader Reader)
                    {
                        _Debit = TLigVte.CreateOnLigVte(_CurrentData.NoLigVte, Commande.SiteInternet.Magasin.Pays.NoPays, new TLigVte.TInfoEntete(DateTime.Now, Commande.SiteInternet.Magasin.NoMagasin, Commande.SiteInternet.Caisse, Commande.SiteInternet.Magasin.CodeMagasin, Commande.SiteInternet.No_Profil_Preparateur), new TLigVte.TOptionMaj(UserParams.GetBool("ParamsMajVenteAuto"), UserParams.GetBool("ParamsMajNegatif"), UserParams.GetBool("ParamsRbRemise"), UserParams.GetDate("ParamsRbRemiseDate"), UserParams.GetInt("ParamTailleDecimal")), Reader);
                    };
                reader.Execute(Traitment);
            }
        }

        /// <summary>
        /// Lie, dans un traitement d'instructions, les enregistrementes de mise à jour de colis à la création de sortie de caisse
        /// </summary>
        /// <param name="SaveTraitment"></param>
        /// <param name="SqlPool"></param>
        /// <param name="UserParams"></param>
        /// <param name="InstrColis"></param>
        /// <returns></returns>
        Instructions LinkVte(ProgressTraitment SaveTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParams, Instruction InstrColis)
        {
            // The parcel instruction is always first in the list; in the two early returns it is
            // the only item.
            Instructions insRet = new Instructions();
            insRet.Add(InstrColis);

            // A parcel loaded with a sale line number already has its sale, and an unsent parcel
            // gets none, so in both cases only the parcel instruction is returned.
            if (_OriginData.NoLigVte != "" && _OriginData.NoLigVte != null)
            {
                return insRet;
            }
            if (!IsSent)
            {
                //Si non envoyé, il faut rien faire, on saute
                return insRet;
            }

            SQLDirectReader reader;
            reader = new SQLDirectReader(SqlPool);
            reader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(DoVte_RawTraitement);
            // UserParams is passed as context data, and DoVte_RawTraitement reads it back as
            // element 0 of ContextDatas, so both sides must keep that position. This call fills
            // _Debit, which the lines below dereference.
            reader.Execute(SaveTraitment, UserParams);

            // The parcel instruction list is handed to the sale line; in both branches below it
            // reaches the result only through _Debit.InstructionsToRender, not through insRet
            // directly.
            _Debit.InstructionsToRender = insRet;
            // When the order has no sale header yet, a new header instruction is created and the
            // sale line write is nested under it; otherwise the sale line joins the header found
            // by LookForEntVte.
            if (_Debit.No_EntVte == "" || _Debit.No_EntVte == null)
            {
                _Debit.No_EntVte = "";
                Instruction instrEntete = Commande.CreateEntVte();
                instrEntete.Instructions.Add(_Debit.InstructionWrite());
                return new Instructions() { instrEntete };
            }
            else
            {
                return _Debit.InstructionWrite();
            }
        }

        /// <summary>
        /// Ajoute une ligne de vente correspondant au détail du colis
        /// </summary>
        /// <param name="Reader">Lecteur SQL en cours</param>
        /// <param name="DetailColis">Détail du colis concerné</param>
        /// <param name="UserParams">Paramètres utilisateurs</param>
        /// <returns>Montant TTC de la ligne générée</returns>
        decimal _AddVteItem(SQLDirectReader Reader, DetailColis DetailColis, ParamsValues UserParams)
        {
            // Nothing is added without a sale line or for a zero quantity, and the returned 0
            // leaves the caller's running total unchanged.
            if (_Debit == null || DetailColis.QteLiv == 0)
            {
                return 0;
            }

            SQLDirectReader reader;
            // Fetches the codes of type 0 for this size and model, sorted ascending.
            // ReadScalarDataTraitment leaves the result in ContextReturnData, and the query runs
            // inside the caller's reader.
            reader = new SQLDirectReader(Reader.SQLConnection, string.Format(
                "SELECT c.code FROM critcode AS cc LEFT JOIN code AS c ON (c.no_code = cc.no_code) " +
                "WHERE cc.no_libtaille = '{0}' AND cc.no_critmod = '{1}' AND \"type\" = 0 " +
                "ORDER BY c.code ASC", EscapeSql(DetailColis.DetailCdeClient.Taille.NoLibTaille),
                EscapeSql(DetailColis.DetailCdeClient.LigneCdeClient.Produit.NoCritmod)));
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
            reader.Execute(Reader);

            // Convert.ToString turns a null result into an empty string, so a size without a code
            // gets an empty Code instead of an exception.
            string code = Convert.ToString(reader.ContextReturnData);

            TDetVte det = new TDetVte();
            // The line is added to _Debit before its fields are filled. The article is priced
            // through TarificationArticle first, then the order detail's normal and sold unit
            // prices and taxes are written over the price fields.
            _Debit.DetVtes.Add(det);

            det.SetArticle(TarificationArticle.CreateOnArticle(DetailColis.DetailCdeClient.LigneCdeClient.Produit.NoCritmod, DetailColis.DetailCdeClient.Taille.NoLibTaille, Commande.SiteInternet.Magasin.NoMagasin, UserParams.Comportement.TarificationDefaut, DateTime.Now, Commande.SiteInternet.Magasin.Monnaie.NoMonnaie, Reader));

            det.QT_Vte = DetailColis.QteLiv;
            det.PV = DetailColis.DetailCdeClient.PvuttcNormal;
            det.PVS = DetailColis.DetailCdeClient.Pvuttc;
            det.Code = code;
            det.No_Vendeur = _Debit.Vendeur.No_Interne;
            det.No_Critmod = DetailColis.DetailCdeClient.LigneCdeClient.Produit.NoCritmod;
            det.TypeVente = TTypeVente.Normal;
            det.Heure = DateTime.Now;
            det.Taxe1 = DetailColis.DetailCdeClient.Taxe1;
            det.Taxe2 = DetailColis.DetailCdeClient.Taxe2;
            det.No_LigVte = _Debit.No_Interne;
            // The amount returned is whatever det.PVT gives for the quantity and prices set above;
            // DoVte_RawTraitement adds it to the total to be settled.
            return det.PVT;
        }

        /// <summary>
        /// Ajoute une ligne de vente correspondant aux frais de port au taux spécifé
        /// </summary>
        /// <param name="Reader">Lecteur SQL en cours</param>
        /// <param name="UserParams">Paramètres utilisateurs</param>
        /// <returns>Montant TTC de la ligne générée</returns>
        decimal _AddFraisDePort(SQLDirectReader Reader, ParamsValues UserParams)
        {
            // No shipping line is created when the order has no shipping total or when the carrier
            // has no sub-family to book it under.
            if (Commande.TotalFraisDePortTTC == 0
                || Transporteur == null || Transporteur.NoSousFamille == null || Transporteur.NoSousFamille == "")
            {
                return 0;
            }

            // Shipping is a single unit whose cost, normal price and sold price all equal the
            // order's total shipping amount.
            TDetVte det = new TDetVte();
            _Debit.DetVtes.Add(det);
            VSous_Famille sffp = VSous_Famille.CreateToSousFamille(Transporteur.NoSousFamille, Commande.SiteInternet.Magasin.Pays.NoPays, DateTime.Now, Reader);
            det.SetSousFamille(sffp);
            det.QT_Vte = 1;
            det.PAMP = Commande.TotalFraisDePortTTC;
            det.PV = Commande.TotalFraisDePortTTC;
            det.PVS = Commande.TotalFraisDePortTTC;
            det.No_Vendeur = _Debit.Vendeur.No_Interne;
            det.TypeVente = TTypeVente.Normal;
            det.Heure = DateTime.Now;

            // Both taxes start at 1, and readTaxe_DatasTraitment adds each matching rate to that
            // starting value; with no rate rows both stay at 1.
            det.Taxe1 = 1;
            det.Taxe2 = 1;
            if (_Transporteur != null)
            {
                SQLDirectReader readerTaxe;
                // The rates come from the carrier sub-family's tax group for the store's country.
                // Quarantined rows and rates whose validity does not cover the current date are
                // excluded.
                readerTaxe = new SQLDirectReader(Reader.SQLConnection, string.Format(
                    "SELECT t.ordre, tt.taux FROM sous_famille AS rfs LEFT JOIN taxe AS t ON (t.no_groupe_taxe = rfs.no_groupe_taxe AND t.no_pays = '{1}') LEFT JOIN tauxtaxe AS tt ON (tt.no_taxe = t.no_taxe) " +
                    "WHERE rfs.no_sous_famille = '{0}' AND t.ordre IS NOT NULL AND tt.taux IS NOT NULL AND t.quarantaine = 0 AND tt.quarantaine = 0 AND CURRENT_DATE BETWEEN tt.date_debut AND tt.date_fin", EscapeSql(_Transporteur.NoSousFamille), EscapeSql(_Commande.SiteInternet.Magasin.Pays.NoPays)));
                readerTaxe.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readTaxe_DatasTraitment);
                readerTaxe.ContextReturnData = det;
                readerTaxe.Execute(Reader);
            }

            det.No_LigVte = _Debit.No_Interne;
            // DoVte_RawTraitement does not use this return value; it adds
            // Commande.TotalFraisDePortTTC to its total instead.
            return det.PVT;
        }

        /// <summary>
        /// Adds each rate to Taxe1 when its tax order is 1 and to Taxe2 when it is 2; any other
        /// order is ignored, and several rates of the same order add up.
        /// </summary>
        void readTaxe_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            TDetVte det = (TDetVte)Reader.ContextReturnData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                switch (SqlDataResult.DataReader.GetInt32(0))
                {
                    case 1:
                        det.Taxe1 += SqlDataResult.DataReader.GetDecimal(1);
                        break;
                    case 2:
                        det.Taxe2 += SqlDataResult.DataReader.GetDecimal(1);
                        break;
                }
            }
        }

        /// <summary>
        /// Retourne les factures correspondantes au Colis
        /// </summary>
        /// <param name="GetTraitment"></param>
        /// <param name="UserParams"></param>
        /// <param name="SqlPool"></param>
        /// <returns></returns>
        public EditionsSpec.Facture.Factures GetFactures(ProgressTraitment GetTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool)
        {
            // No invoices without an order or without a sale line as judged by HaveDebit, so a
            // parcel holding only its sale line number still qualifies.
            if (_Commande == null || !this.HaveDebit)
            {
                return null;
            }
            return _Commande.GetFactures(GetTraitment, UserParams, SqlPool, new Colis[] { this });
        }

        /// <summary>
        /// Retourne le mail autmatique d'envoi de colis
        /// </summary>
        /// <param name="GetTraitment"></param>
        /// <param name="UserParams"></param>
        /// <param name="SqlPool"></param>
        /// <returns></returns>
        public RepGestionBase.Utilitaire.RepEMail GetMailEnvoi(ProgressTraitment GetTraitment, ParamsValues UserParams, ISqlConnectionsPool SqlPool)
        {
            // Delegates to the order, which builds the mail for this parcel; no check is made here
            // that _Commande is set.
            return _Commande.MailForColis(GetTraitment, UserParams, SqlPool, this);
        }

        //Gère la phase de création de sortie de caisse
        void DoVte_RawTraitement(SQLDirectReader Reader)
        {
            // Looks for another parcel of the same order that is already sent. If one exists,
            // shipping fees are left out here, so they go only on a parcel saved while no sibling
            // is sent.
            Boolean haveColisEnvoye = false;
            foreach (Colis col in Commande.GetColis())
            {
                if (col != this && col.IsSent)
                {
                    haveColisEnvoye = true;
                    break;
                }
            }

            // UserParams arrives as the first element of the context array passed by LinkVte.
            ParamsValues UserParams = (ParamsValues)((Object[])Reader.ContextDatas)[0];
            // Builds a new sale line with the same header and update options as LoadDebit, then
            // attaches it to the order's existing sale header when LookForEntVte finds one.
            _Debit = new TLigVte(new TLigVte.TInfoEntete(DateTime.Now, Commande.SiteInternet.Magasin.NoMagasin, Commande.SiteInternet.Caisse, Commande.SiteInternet.Magasin.CodeMagasin, Commande.SiteInternet.No_Profil_Preparateur), new TLigVte.TOptionMaj(UserParams.GetBool("ParamsMajVenteAuto"), UserParams.GetBool("ParamsMajNegatif"), UserParams.GetBool("ParamsRbRemise"), UserParams.GetDate("ParamsRbRemiseDate"), UserParams.GetInt("ParamTailleDecimal")));
            _Debit.No_EntVte = Commande.LookForEntVte(Reader, Reader.SQLConnection);
            _Debit.Libelle = LoadResources.LoadPack.StringFormat("Expédition commande internet n°{0}", Commande.CodeCdeFormated);
            _Debit.VenteInternet = true;
            _Debit.DebitEnAttente = false;
            _Debit.SetVendeur(LVendeur.CreateOnVendeur(Commande.SiteInternet.No_Vendeur, Reader));
            // The loyalty card is selected by the order's customer for the site's store; the empty
            // last argument is passed as is.
            _Debit.SetCarte(Commande.Client.SelectCarteFidelite(Reader, Reader.SQLConnection, Commande.SiteInternet.Magasin.NoMagasin, ""));

            decimal montantTotal = 0;

            // Each detail adds its priced line and amount; details with zero quantity add nothing.
            foreach (DetailColis det in this)
            {
                montantTotal += _AddVteItem(Reader, det, UserParams);
            }

            if (!haveColisEnvoye)
            {
                _AddFraisDePort(Reader, UserParams);
                montantTotal += Commande.TotalFraisDePortTTC;
            }

            // The order discount applies only when this is the order's sole parcel: any other
            // parcel, sent or not, sets it to 0.
            decimal montantRemise = Commande.TotalRemise;
            foreach (Colis col in Commande.GetColis())
            {
                if (col != this)
                {
                    montantRemise = 0;
                    break;
                }
            }

            // A positive discount is recorded as its own payment line and taken off the total, so
            // the next payment line covers only the rest. For example, items of 100, shipping of
            // 10 and a discount of 15 give a total of 110, a discount line of 15 and 95 left to
            // settle.
            if (montantRemise > 0)
            {
                TModReg mod = new TModReg();
                mod.No_LigVte = _Debit.No_Interne;
                mod.Date_Reg = System.DateTime.Now;
                mod.Rg = montantRemise;
                mod.SetReglement(TReglement.CreateOnReglement("16384", DateTime.Now, Reader));
                _Debit.ModRegs.Add(mod);

                montantTotal -= montantRemise;
            }

            // The remainder is settled with one payment line whose sign picks the payment type: a
            // positive amount uses one type, a negative amount another, and exactly zero adds no
            // line. With a discount of 120 against 110, the remainder of -10 takes the negative
            // branch.
            if (montantTotal > 0)
            {
                TModReg mod = new TModReg();
                mod.No_LigVte = _Debit.No_Interne;
                mod.Date_Reg = DateTime.Now;
                mod.Rg = montantTotal;
                mod.SetReglement(TReglement.CreateOnReglement("393216", DateTime.Now, Reader));
                _Debit.ModRegs.Add(mod);
            }
            else if (montantTotal < 0)
            {
                TModReg mod = new TModReg();
                mod.No_LigVte = _Debit.No_Interne;
                mod.Date_Reg = DateTime.Now;
                mod.Rg = montantTotal;
                mod.SetReglement(TReglement.CreateOnReglement("376832", DateTime.Now, Reader));
                _Debit.ModRegs.Add(mod);
            }
        }

        /// <summary>
        /// Sauvegarde le colis en base de donnée en créant une sortie de caisse pour ce colis
        /// </summary>
        /// <param name="SaveTraitment">Traitement en cours.</param>
        /// <param name="UserParams">Paramètres utilisateurs.</param>
        /// <returns>
        /// Les instructions de mise à jour permettant de sauvegarder les modifications réalisé.
        /// INSERT ou UPDATE en fonction de l'état de l'instance
        /// </returns>
        public Instructions Sauvegarde(ProgressTraitment SaveTraitment, ISqlConnectionsPool SqlPool, ParamsValues UserParams)
        {
            // The order, the shipping address number and the preparer profile number are required;
            // each missing one raises an ArgumentException naming it before any instruction is
            // built.
            if (this._Commande == null)
            {
                // Valeur inchangée lors de la sauvegarde et ne pouvant pas être nulle
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "Commande");
            }
            if (_CurrentData.NoAdresseExpedition == "")
            {
                // Valeur inchangée lors de la sauvegarde et ne pouvant pas être nulle
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoAdresseExpedition");
            }
            if (_CurrentData.NoProfilExpediteur == "")
            {
                // Valeur inchangée lors de la sauvegarde et ne pouvant pas être nulle
                throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoProfilExpediteur");
            }

            // An empty parcel number means the parcel is not in the database yet, so every column
            // is inserted, with "%nil%" for an empty carrier and for unset dates.
            if (_NoColis == "")
            {
                string no_trans = _CurrentData.NoTransporteur;
                if (no_trans == "") no_trans = "%nil%";
                Instruction instr = new InstructionInsert("si_colis", new Field[] {
                    new Field("no_profil", _CurrentData.NoProfilExpediteur)
                    ,new Field("no_si_entcdecli", _Commande.NoCde)
                    ,new Field("no_adresses", _CurrentData.NoAdresseExpedition)
                    ,new Field("id_colis", _CurrentData.IdColis)
                    ,new Field("no_si_transporteur", no_trans)
                    ,new Field("date_envoi", DateOrNull( _CurrentData.DateEnvoi))
                    ,new Field("date_recu", DateOrNull( _CurrentData.DateReception)) });

                // Ajout des details
                Instruction instrDetC;
                // Each detail that returns an instruction is nested under the insert; details that
                // return null add nothing.
                foreach (DetailColis detCo in _Details.Values)
                {
                    instrDetC = detCo.Sauvegarde();
                    if (instrDetC != null)
                    {
                        instr.Instructions.Add(instrDetC);
                    }
                }

                return this.LinkVte(SaveTraitment, SqlPool, UserParams, instr);
            }
            else
            {
                // For an existing parcel, only columns whose current value differs from the loaded
                // one are updated, and a carrier cleared to empty is written as "%nil%".
                Instruction instrDetC;
                Fields fiChange = new Fields();
                if (_CurrentData.DateEnvoi != _OriginData.DateEnvoi)
                {
                    fiChange.Add(new Field("date_envoi",    DateOrNull(_CurrentData.DateEnvoi)));
                }
                if (_CurrentData.DateReception != _OriginData.DateReception)
                {
                    fiChange.Add(new Field("date_recu",     DateOrNull(_CurrentData.DateReception)));
                }
                if (_CurrentData.NoTransporteur != _OriginData.NoTransporteur)
                {
                    if (_CurrentData.NoTransporteur != "")
                    {
                        fiChange.Add(new Field("no_si_transporteur", _CurrentData.NoTransporteur));
                    }
                    else
                    {
                        fiChange.Add(new Field("no_si_transporteur", "%nil%"));
                    }
                }
                if (_CurrentData.NoAdresseExpedition != _OriginData.NoAdresseExpedition)
                {
                    fiChange.Add(new Field("no_adresses",   _CurrentData.NoAdresseExpedition));
                }
                if (_CurrentData.NoProfilExpediteur!= _OriginData.NoProfilExpediteur)
                {
                    fiChange.Add(new Field("no_profil",     _CurrentData.NoProfilExpediteur));
                }
                if (_CurrentData.IdColis != _OriginData.IdColis)
                {
                    fiChange.Add(new Field("id_colis",      _CurrentData.IdColis));
                }
                
                // The update instruction is built even when no column changed, so detail
                // instructions still have a parent.
                Instruction instrColis = new InstructionUpdate("si_colis", fiChange, _NoColis);
                
                foreach (DetailColis det in _Details.Values)
                {
                    instrDetC = det.Sauvegarde();
                    if (instrDetC != null)
                    {
                        instrColis.Instructions.Add(instrDetC);
                    }
                }
                // Nothing is returned when neither a column nor a detail changed, so callers must
                // accept null; otherwise LinkVte may add the sale line.
                if (instrColis.Instructions.Count > 0 || fiChange.Count > 0)
                {
                    return this.LinkVte(SaveTraitment, SqlPool, UserParams, instrColis);
                }
                return null;
            }
        }

        /// <summary>
        /// Confirme le colis comme expédié
        /// </summary>
        public void ConfirmationEnvoi()
        {
            // Only _CurrentData changes here; the sent date is stored, and the sale line is built,
            // when Sauvegarde runs.
            _CurrentData.DateEnvoi = DateTime.Now;
        }

        /// <summary>
        /// Confirme le colis comme reçu
        /// </summary>
        public void ConfirmationReception()
        {
            _CurrentData.DateReception = DateTime.Now;
        }

        /// <summary>
        /// Confirme le colis comme non reçu
        /// </summary>
        public void ConfirmationNonReception()
        {
            // Resets to the default "not set" date, so IsReceived becomes false and a save writes
            // "%nil%" for date_recu if the loaded date was set.
            _CurrentData.DateReception = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Questionne la quantité d'un détail de commande client dans le colis
        /// </summary>
        /// <param name="Detail">Détail de commande à questionner.</param>
        /// <returns>Quantité pour ce detail dans le colis, 0 si non présent.</returns>
        public int QueryQty(DetailLigneCommandeClient Detail)
        {
            // Looked up by order detail number; a detail never placed in this parcel reports 0.
            if (!_Details.ContainsKey(Detail.NoDetail))
            {
                return 0;
            }
            else
            {
                return _Details[Detail.NoDetail].QteLiv;
            }
        }

        /// <summary>
        /// Change la quantité d'un détail de commande client dans le colis
        /// </summary>
        /// <param name="Detail">Detail de commande pour lequel changer la colis</param>
        /// <param name="Qte">Nouvelle quantité</param>
        public void ChangeQty(DetailLigneCommandeClient Detail, int Qte)
        {
            DetailColis det;

            // A detail not yet in the parcel gets a new DetailColis entry before its quantity
            // changes, so entries are created on demand and never removed here.
            if (!_Details.ContainsKey(Detail.NoDetail))
            {
                det = new DetailColis(this, Detail);
                _Details.Add(Detail.NoDetail, det);
            }
            else
            {
                det = _Details[Detail.NoDetail];
            }
            det.ChangeQty(Qte);
        }

        /// <summary>
        /// Change la quantité d'un détail de commande client dans le colis
        /// </summary>
        /// <param name="no_critmod">Identifiant du modèle</param>
        /// <param name="no_libtaille">Identifiant de taille</param>
        /// <param name="Qte">Nouvelle quantité</param>
        public void ChangeQty(string no_critmod, string no_libtaille, int Qte)
        {
            // Resolves the model and size to the order's detail, throwing when either is not part
            // of the order, then defers to the detail overload.
            LigneCommandeClient lcc = Commande.FindLigneByNoCritmod(no_critmod);
            if (lcc == null)
            {
                throw new Exception(LoadResources.LoadPack.Translate("Ce modèle ne fait pas partie de la commande spécifiée !"));
            }

            DetailLigneCommandeClient det = lcc.FindDetailByNoLibTaille(no_libtaille);
            if (det == null)
            {
                throw new Exception(LoadResources.LoadPack.Translate("Cette taille ne fait pas partie de la commande spécifiée !"));
            }

            ChangeQty(det, Qte);
        }

        /// <summary>
        /// Supprime tous les articles du packing-list
        /// </summary>
        public void Vider()
        {
            // Passes each entry the negation of its current quantity; the entries themselves stay
            // in _Details.
            foreach (DetailColis det in _Details.Values)
            {
                det.ChangeQty(-det.QteLiv);
            }
        }

        #region IEnumerable

        /// <summary>
        /// Retourne l'énumérateur sur les détails du packing-list
        /// </summary>
        /// <returns>Enumérateur</returns>
        public IEnumerator<DetailColis> GetEnumerator()
        {
            // Enumerates the dictionary values, so adding a detail through ChangeQty during
            // enumeration makes the enumerator throw an InvalidOperationException.
            return _Details.Values.GetEnumerator();
        }

        /// <summary>
        /// The non-generic form returns the same enumerator over the detail values.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Details.Values.GetEnumerator();
        }

        #endregion
    }
}
