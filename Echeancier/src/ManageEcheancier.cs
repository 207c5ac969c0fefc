/*
 * Holds a supplier invoice's payment schedule: its header amounts, its instalments
 * (ManageEcheance) and the receipt and order slips linked to it. LoadFromNoEcheancier fills the
 * slips, the instalments and the header from the database, and derives TotalAPayer.
 * CalculeDateFirstEcheance and CalculEcheances then build or rebalance instalments from that
 * total. SaveEcheancier turns the whole state into one Instruction with nested child instructions.
 * An empty _NoEcheancier marks a schedule that is not stored yet, and it switches both
 * CalculEcheances and SaveEcheancier to their creation paths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using RepGestionSQL;
using System.ComponentModel;
using RepGestionBase.Replication;
using System.Threading;
using RepCommon;
using Parametre;
using TemplateObjet;
using DesignProgress;

namespace Echeancier
{
    /// <summary>
    /// Définition d'un types de délai de paiement pour une date d'échéance
    /// </summary>
    public enum DelaiPaiement
    {
        /// <summary>
        /// In CalculeDateFirstEcheance, Reception and DatePrecise add no delay. The other values
        /// add 1 to 4 calendar months through AddMonths, not a count of days.
        /// </summary>
        [Description("A la réception")]
        Reception,
        [Description("A 30 jours")]
        Trente,
        [Description("A 60 jours")]
        Soixante,
        [Description("A 90 jours")]
        QuatreVingtDix,
        [Description("A 120 jours")]
        CentVingt,
        [Description("A la date du")]
        DatePrecise
    }

    /// <summary>
    /// Définition du jour de l'échéance
    /// </summary>
    public enum JourPaiement
    {
        /// <summary>
        /// DateExacte keeps the invoice date. Every other value builds a day in the current month,
        /// taken from DateTime.Now.
        /// </summary>
        [Description("A la date exacte")]
        DateExacte,
        [Description("Au premier du mois")]
        Premier,
        [Description("Au 10 du mois")]
        Dix,
        [Description("Au 15 du mois")]
        Quinze,
        [Description("Au 20 du mois")]
        Vingt,
        [Description("A la fin du mois")]
        FinMois
    }

    /// <summary>
    /// Définition des montant des valeurs des montant des échéances
    /// </summary>
    public enum TypeMontant
    {
        /// <summary>
        /// These fractions only apply when NbPaiements is 1. With several payments,
        /// CalculMontantParEcheance splits TotalAPayer evenly whatever value is chosen.
        /// </summary>
        [Description("1/4 de la facture")]
        Quart,
        [Description("1/3 de la facture")]
        Tiers,
        [Description("1/2 de la facture")]
        Moitie,
        [Description("2/3 de la facture")]
        DeuxTiers,
        [Description("3/4 de la facture")]
        TroisQuarts,
        [Description("Reste de la facture")]
        ResteFacture,
        [Description("Saisie du montant")]
        SaisieDirecte,
        [Description("En % de la facture")]
        Pourcentage
    } 

    /// <summary>
    /// Mise en forme des valeurs insérées dans les requêtes SQL
    /// </summary>
    internal static class SqlTexte
    {
        /// <summary>
        /// Parses with NumberStyles.Integer, which allows surrounding spaces and a leading sign,
        /// and writes the value back in invariant form. For example, " 42" gives "42" and "abc"
        /// gives NULL. A comparison with NULL in SQL matches no rows.
        /// </summary>
        public static string Nombre(string valeur)
        {
            long nombre;
            if (long.TryParse(valeur, NumberStyles.Integer, CultureInfo.InvariantCulture, out nombre))
                return nombre.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: "l'an"
        /// becomes "l''an". Null gives an empty string.
        /// </summary>
        public static string Chaine(string valeur)
        {
            return valeur == null ? string.Empty : valeur.Replace("'", "''");
        }
    }

    /// <summary>
    /// Classe de gestion d'un échéancier
    /// </summary>
    public class ManageEcheancier
    {
        #region Champs
        /// <summary>
        /// An empty string means a new schedule. Only the constructor and LoadFromNoEcheancier
        /// assign this field.
        /// </summary>
        private string _NoEcheancier = "";

        #region Champs échéances
        // Champs accessibles en lecture 
        private List<ManageEcheance> _Echeances = new List<ManageEcheance>();
        /// <summary>
        /// Both slip dictionaries are keyed by slip number. SaveEcheancier uses those keys as the
        /// row identifiers of entmvt and entcde.
        /// </summary>
        private Dictionary<string, ManageBonsReception> _BonsReception = new Dictionary<string, ManageBonsReception>();
        private Dictionary<string, ManageBonsCommande> _BonsCommandes = new Dictionary<string, ManageBonsCommande>();
        /// <summary>
        /// SaveEcheancier reads these lists only on the update path, where each listed slip is
        /// detached from the schedule.
        /// </summary>
        private List<string> _BonsReceptionDeleted = new List<string>();
        private List<string> _BonsCommandeDeleted = new List<string>();

        // Champs accessible en lecture et écriture
        private string _NoFournisseur;
        /// <summary>
        /// An empty society or store number means the column is left out of the fields sent by
        /// SaveEcheancier.
        /// </summary>
        private string _NoSociete = string.Empty;
        private string _NoMagasin = string.Empty;
        private string _NumFacture;

        private DateTime _DateFacture;
        private decimal _MontantHT;
        private decimal _Frais;
        private decimal _Avoir;
        private bool _TTC;
        /// <summary>
        /// When _TTC is set, TotalAPayer is based on this amount instead of _MontantHT.
        /// </summary>
        private decimal _MontantTTC;

        private bool _UseNoSociete = true;

        private readonly TemplateObjet.ParamsControl.ParamsValues _UserParams;
        #endregion

        // Champs pour éviter les accès concurrentiels 
        private Mutex _Mutex = new Mutex();
        #endregion

        #region Accesseurs
        public string NoEcheancier 
        { 
            get 
            {  
                return _NoEcheancier; 
            } 
        }
        public List<ManageEcheance> Echeances 
        {
            get 
            {
                return _Echeances;
            } 
        }
        public Dictionary<string, ManageBonsReception> BonsReception
        {
            get
            {
                return _BonsReception;
            }
        }
        public Dictionary<string, ManageBonsCommande> BonsCommande
        {
            get
            {
                return _BonsCommandes;
            }
        }
        public List<string> BonsReceptionDeleted
        {
            get
            {
                return _BonsReceptionDeleted;
            }
        }
        public List<string> BonsCommandeDeleted
        {
            get
            {
                return _BonsCommandeDeleted;
            }
        }

        public string NoFournisseur
        {
            get
            {
                return _NoFournisseur;
            }
            set
            {
                _NoFournisseur = value;
            }
        }
        public string NoSociete
        {
            get
            {
                return _NoSociete;
            }
            set
            {
                _NoSociete = value;
            }
        }
        public string NoMagasin
        {
            get
            {
                return _NoMagasin;
            }
            set
            {
                _NoMagasin = value;
            }
        }
        public bool UseNoSociete
        {
            get
            {
                return _UseNoSociete;
            }
            set
            {
                _UseNoSociete = value;
            }
        }

        public DateTime DateFacture
        {
            get
            {
                return _DateFacture;
            }
            set
            {
                _DateFacture = value;
            }
        }
        public string NumFacture
        {
            get
            {
                return _NumFacture;
            }
            set
            {
                _NumFacture = value;
            }
        }
        public decimal MontantHT
        {
            get
            {
                return _MontantHT;
            }
            set
            {
                _MontantHT = value;
            }
        }
        public decimal MontantTTC
        {
            get
            {
                return _MontantTTC;
            }
            set
            {
                _MontantTTC = value;
            }
        }
        public decimal Frais
        {
            get
            {
                return _Frais;
            }
            set
            {
                _Frais = value;
            }
        }
        public decimal Avoir
        {
            get
            {
                return _Avoir;
            }
            set
            {
                _Avoir = value;
            }
        }
        public bool TTC
        {
            get
            {
                return _TTC;
            }
            set
            {
                _TTC = value;
            }
        }

        /// <summary>
        /// Sum of every instalment amount, whatever its status. It is 0 for an empty list.
        /// </summary>
        public decimal MontantTotalDesEcheances
        {
            get
            {
                decimal montantTotalDesEcheances = new decimal(0);
                foreach (ManageEcheance echeance in _Echeances)
                    montantTotalDesEcheances += echeance.Montant;
                return montantTotalDesEcheances;
            }
        }
        /// <summary>
        /// An instalment counts as paid as soon as its status is anything other than NonRéglée.
        /// </summary>
        public decimal MontantDejaPaye
        {
            get
            {
                decimal montantDePaye = new decimal(0);
                foreach (ManageEcheance echeance in _Echeances)
                    if (echeance.StatutPaiement != StatutEcheance.NonRéglée)
                        montantDePaye += echeance.Montant;
                return montantDePaye;
            }
        }
        /// <summary>
        /// Sums only the NonRéglée instalments, so it plus MontantDejaPaye always equals
        /// MontantTotalDesEcheances.
        /// </summary>
        public decimal MontantPasEncorePaye
        {
            get
            {
                decimal montantDePaye = new decimal(0);
                foreach (ManageEcheance echeance in _Echeances)
                    if (echeance.StatutPaiement == StatutEcheance.NonRéglée)
                        montantDePaye += echeance.Montant;
                return montantDePaye;
            }
        }
        /// <summary>
        /// An empty instalment list counts as fully paid.
        /// </summary>
        public bool AllEcheancesPayees
        {
            get
            {
                foreach (ManageEcheance echeance in _Echeances)
                    if (echeance.StatutPaiement == StatutEcheance.NonRéglée)
                        return false;
                return true;
            }
        }
        /// <summary>
        /// Turns negative when the instalments add up to more than the amount due.
        /// </summary>
        public decimal MontantResteFacture
        {
            get
            {
                return TotalAPayer - MontantTotalDesEcheances;
            }
        }
        /// <summary>
        /// Within this class only LoadFromNoEcheancier assigns it. Changing MontantHT, Frais, Avoir
        /// or TTC through their setters leaves it unchanged.
        /// </summary>
        public decimal TotalAPayer;

        /// <summary>
        /// Le nombre de paiement souhaiter pour le règlement des échéances
        /// </summary>
        public int NbPaiements = 1;
        #endregion

        #region Event
        /// <summary>
        /// Evenement appelé lorsque l'échéancier a fini de calculer les échéances
        /// </summary>
        [Browsable(true)]
        [Category("Comportement")]
        [Description("FinishedComputeEcheances")]
        public event EventHandler FinishedComputeEcheances;
        #endregion

        #region Methodes Publiques
        /// <summary>
        /// Constructeur de l'échéancier à partir d'un numéro
        /// </summary>
        /// <param name="noEcheancier"></param>
        /// <param name="userParams"></param>
        public ManageEcheancier(string noEcheancier, TemplateObjet.ParamsControl.ParamsValues userParams)
        {
            _NoEcheancier = noEcheancier; 
            _UserParams = userParams; 
        }

        /// <summary>
        /// Retourne la liste des numéros de bons de réception attachés à cet échéancier
        /// </summary>
        /// <returns></returns>
        public List<string> GetNumerosBonsReception()
        {
            // Copies the keys into a new list, so changes to the result do not touch the
            // dictionary.
            return new List<string>(_BonsReception.Keys);
        }

        /// <summary>
        /// Retourne la liste des numéros de bons de commande attachés à cet échéancier
        /// </summary>
        /// <returns></returns>
        public List<string> GetNumerosBonsCommande()
        {
            return new List<string>(_BonsCommandes.Keys);
        }

        /// <summary>
        /// Permet de charger un échéancier à partir du numéro 
        /// </summary>
        /// <param name="NoEcheancier"></param>
        public void LoadFromNoEcheancier(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoEcheancier)
        {
            // The mutex serialises whole loads, so two calls cannot interleave their writes to the
            // lists and header fields. It is released in finally even when a query throws.
            _Mutex.WaitOne();
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("SELECT e.no_entech AS e_no_entech, e.no_fournisseur AS e_no_fournisseur, e.no_magasin AS e_no_magasin, ");
                sql.Append("e.no_societe AS e_no_societe, e.facture AS e_facture, e.date_facture AS e_date_facture, ");
                sql.Append("e.montant AS e_montant, e.frais AS e_frais, e.avoir AS e_avoir, e.tva AS e_tva, e.montantttc AS e_mttc ");
                sql.Append("FROM entech AS e ");
                // The schedule number is quoted as a string here and in the instalment filter,
                // while the slip filters pass it through SqlTexte.Nombre as a number.
                sql.AppendFormat("WHERE e.no_entech = '{0}'", SqlTexte.Chaine(NoEcheancier));

                // The slips and instalments are loaded before the header query runs, and each call
                // replaces the current list or dictionary outright.
                _BonsCommandes = ManageBonsCommande.GetCommandesForCondition(LoadingTraitment, string.Format("e.no_entech = {0}", SqlTexte.Nombre(NoEcheancier)));
                _BonsReception = ManageBonsReception.GetReceptionsWithCondition(LoadingTraitment, string.Format("e.no_entech = {0}", SqlTexte.Nombre(NoEcheancier)));
                // Instalments whose quarantine state equals TypeQuarantaine.Enable are excluded
                // from the load.
                _Echeances = ManageEcheance.GetEcheancesWithCondition(LoadingTraitment, this, string.Format("l.quarantaine <> {0} AND l.no_entech = '{1}'", (int) TypeQuarantaine.Enable, SqlTexte.Chaine(NoEcheancier)));

                SQLDirectReader SqlReader = new SQLDirectReader(SqlPool, sql.ToString());
                SqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Checked on every row so a cancelled load stops between rows.
                        Reader.CancelCheck();
                        _NoEcheancier = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_entech"));
                        _NoFournisseur = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_fournisseur"));

                        _NoMagasin = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_magasin"));
                        // An empty string stands for no store or society, which keeps
                        // SaveEcheancier from writing these columns.
                        if (_NoMagasin == null)
                            _NoMagasin = string.Empty;
                        _NoSociete = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_no_societe"));
                        if (_NoSociete == null)
                            _NoSociete = string.Empty;


                        _NumFacture = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("e_facture")).Trim();
                        _MontantHT = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_montant"));
                        _Frais = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_frais"));
                        _Avoir = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_avoir"));
                        _DateFacture = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("e_date_facture"));
                        _TTC = SqlDataResult.DataReader.GetBoolean(SqlDataResult.DataReader.GetOrdinal("e_tva"));
                        _MontantTTC = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("e_mttc"));

                        // The amount due is the gross or net amount plus fees minus credit. For
                        // example, a net amount of 1000, fees of 20, a credit of 50 and tva false
                        // give 970. If the query returns several rows the last row wins; with
                        // none, the header and TotalAPayer keep their previous values.
                        if (_TTC)
                            TotalAPayer = _MontantTTC + _Frais - _Avoir;
                        else
                            TotalAPayer = _MontantHT + _Frais - _Avoir;
                    }
                };

                SqlReader.Execute(LoadingTraitment);
            }
            finally
            {
                _Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// The condition is passed through unchanged and the result replaces the whole dictionary,
        /// so BonsReceptionDeleted is not updated.
        /// </summary>
        public void LoadBonsReception(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string condition)
        {
            _BonsReception = ManageBonsReception.GetReceptionsWithCondition(LoadingTraitment, condition);
        }

        public void LoadBonsCommande(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string condition)
        {
            _BonsCommandes = ManageBonsCommande.GetCommandesForCondition(LoadingTraitment, condition);
        }

        /// <summary>
        /// Returns the due date of the first instalment from a day choice and a delay choice.
        /// </summary>
        public DateTime CalculeDateFirstEcheance(DateTime dateFacture, JourPaiement jourPaiement, DelaiPaiement delaiPaiement)
        {
            DateTime dateFirstEch = new DateTime();
            switch (jourPaiement)
            {
                case JourPaiement.DateExacte:
                    dateFirstEch = dateFacture;
                    break;
                case JourPaiement.Premier:
                    // The day-of-month choices use the current year and month, not those of
                    // dateFacture.
                    dateFirstEch = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;
                case JourPaiement.Dix:
                    dateFirstEch = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 10);
                    break;
                case JourPaiement.Quinze:
                    dateFirstEch = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 15);
                    break;
                case JourPaiement.Vingt:
                    dateFirstEch = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 20);
                    break;
                case JourPaiement.FinMois:
                    int nbJourDansMois = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                    dateFirstEch = new DateTime(DateTime.Now.Year, DateTime.Now.Month, nbJourDansMois);
                    break;
            }

            // A chosen day already past this month moves to the next month. For example, Quinze on
            // 18 March gives 15 April, and then Trente gives 15 May.
            if (jourPaiement != JourPaiement.DateExacte)
                if (dateFirstEch < DateTime.Now.Date)
                    dateFirstEch = dateFirstEch.AddMonths(1);

            // AddMonths keeps the day number and clips it to the target month's length. So an
            // end-of-month date of 30 April plus Trente gives 30 May, not 31 May.
            switch (delaiPaiement)
            {
                case DelaiPaiement.Trente:
                    dateFirstEch = dateFirstEch.AddMonths(1);
                    break;
                case DelaiPaiement.Soixante:
                    dateFirstEch = dateFirstEch.AddMonths(2);
                    break;
                case DelaiPaiement.QuatreVingtDix:
                    dateFirstEch = dateFirstEch.AddMonths(3);
                    break;
                case DelaiPaiement.CentVingt:
                    dateFirstEch = dateFirstEch.AddMonths(4);
                    break;
            }

            return dateFirstEch;
        }

        /// <summary>
        /// Amounts are rounded to the user's TailleDecimal. With a TotalAPayer of 1000 and two
        /// decimals, Tiers gives 333.33 and Pourcentage 15 gives 150.
        /// </summary>
        private decimal CalculMontantParEcheance(TypeMontant typeMontant, decimal saisieDirecte)
        {
            decimal montantParEcheance = new decimal(0);

            // With a single payment the type picks a fraction of the total. With several payments
            // the total is split evenly and typeMontant is ignored. An NbPaiements of zero reaches
            // this division and throws DivideByZeroException.
            if (NbPaiements == 1)
            {
                switch (typeMontant)
                {
                    case TypeMontant.Quart:
                        montantParEcheance = Math.Round(TotalAPayer / (decimal)4.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                    case TypeMontant.Tiers:
                        montantParEcheance = Math.Round(TotalAPayer / (decimal)3.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                    case TypeMontant.Moitie:
                        montantParEcheance = Math.Round(TotalAPayer / (decimal)2.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                    case TypeMontant.DeuxTiers:
                        montantParEcheance = Math.Round((TotalAPayer * (decimal)2.0) / (decimal)3.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                    case TypeMontant.TroisQuarts:
                        montantParEcheance = Math.Round((TotalAPayer * (decimal)3.0) / (decimal)4.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                    case TypeMontant.ResteFacture:
                        // CalculEcheances clears _Echeances before calling this method, so on that
                        // path ResteFacture yields the whole TotalAPayer.
                        montantParEcheance = MontantResteFacture;
                        break;
                    case TypeMontant.SaisieDirecte:
                        montantParEcheance = saisieDirecte;
                        break;
                    case TypeMontant.Pourcentage:
                        montantParEcheance = Math.Round((TotalAPayer * saisieDirecte) / (decimal)100.0, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                        break;
                }
            }
            else
                montantParEcheance = Math.Round(TotalAPayer / NbPaiements, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
 
            return montantParEcheance;
        }

        /// <summary>
        /// For a stored schedule, rebalances only the unpaid instalments and leaves dates and
        /// payment settings unchanged. For a new schedule, rebuilds every instalment from the given
        /// first date and settings, then raises FinishedComputeEcheances.
        /// </summary>
        public void CalculEcheances(DateTime dateFirstEch, string noRegl, string libRegl, StatutEcheance statutEch, TypeMontant typeMontant, decimal saisieDirecte, JourPaiement jourPaiement)
        {
            if (_NoEcheancier != "")
            {
                int nbEch = 0;
                // Paid amounts are taken off the total and the unpaid instalments are counted. The
                // remainder is what gets spread over them.
                decimal restePaye = TotalAPayer;
                foreach (ManageEcheance echeance in _Echeances)
                    if (echeance.StatutPaiement != StatutEcheance.NonRéglée)
                        restePaye -= echeance.Montant;
                    else
                        nbEch += 1;

                // With every instalment paid there is nothing to spread, and no event is raised on
                // this path.
                if (nbEch == 0)
                    return;

                // Example: a total of 100, no paid instalment and three unpaid ones give 33.33
                // each for the first two. The last one takes the remaining 33.34, so the sum
                // matches exactly.
                decimal montDef = Math.Round(restePaye / (decimal)nbEch, Parametre.CurrentUser.Params.Comportement.TailleDecimal);
                int i = 1;
                foreach (ManageEcheance echeance in _Echeances)
                {
                    if (echeance.StatutPaiement == StatutEcheance.NonRéglée)
                    {
                        echeance.BModified = true;
                        // The last unpaid instalment in list order absorbs the rounding
                        // difference.
                        if (i == nbEch)
                            echeance.Montant = restePaye;
                        else
                            echeance.Montant = montDef;
                        restePaye -= montDef;
                        i++;
                    }
                }
            }
            else
            {
                // Existing instalments are discarded, so any earlier manual amounts are lost.
                _Echeances.Clear();
                // A total of zero leaves the list empty but still raises the event below.
                if (TotalAPayer != new decimal(0))
                {
                    decimal montantEch = CalculMontantParEcheance(typeMontant, saisieDirecte);
                    decimal ResteAPayer = TotalAPayer;
                    int i = 1;
                    DateTime dateEch = dateFirstEch;
                    for (int j = 0; j < NbPaiements; j++)
                    {
                        ManageEcheance echeance = new ManageEcheance(this, "");
                        echeance.DatePaiement = dateEch;
                        echeance.NoTypeReglement = noRegl;
                        echeance.LibTypeReglement = libRegl;
                        echeance.StatutPaiement = statutEch;
                        if (typeMontant == TypeMontant.Pourcentage)
                            echeance.Pourcentage = saisieDirecte;
                        // With several payments the last one takes what is left after the rounded
                        // shares. For example, 100 over 3 gives 33.33, 33.33 and 33.34. A single
                        // payment keeps the amount computed from typeMontant.
                        if (i == NbPaiements && NbPaiements != 1)
                            echeance.Montant = ResteAPayer;
                        else
                            echeance.Montant = montantEch;
                        _Echeances.Add(echeance);
                        // Each date is computed from dateFirstEch rather than from the previous
                        // date, so clipping in a short month does not carry forward. For example,
                        // 31 January gives 29 or 28 February and then 31 March.
                        dateEch = dateFirstEch.AddMonths(i);
                        // FinMois moves each later date to the last day of its month. The first
                        // date is kept as given.
                        if (jourPaiement == JourPaiement.FinMois)
                        {
                            int nbJourMois = DateTime.DaysInMonth(dateEch.Year, dateEch.Month);
                            dateEch = new DateTime(dateEch.Year, dateEch.Month, nbJourMois);
                        }
                        ResteAPayer -= montantEch;
                        i++;
                    }
                }

                // Raised after the rebuild even when the list is empty. The handler gets null
                // event arguments.
                if (FinishedComputeEcheances != null)
                    FinishedComputeEcheances(this, null);
            }
        }

        /// <summary>
        /// Any state other than "0" gives Disable: the list restores a quarantined schedule.
        /// </summary>
        public static Instruction DeleteEcheancier(string noEcheancier, string etatQuarantaine)
        {
            // A null state also differs from "0" and so gives Disable.
            TypeQuarantaine TypeQuarantaine = TypeQuarantaine.Enable;

            if (etatQuarantaine != "0")
            {
                TypeQuarantaine = TypeQuarantaine.Disable;
            }
            return new InstructionQuarantaine("entech", noEcheancier, TypeQuarantaine);
        }

        /// <summary>
        /// Builds one root instruction (insert or update of entech) and attaches the instalment and
        /// slip updates as its child instructions.
        /// </summary>
        public Instruction SaveEcheancier()
        {
            Instruction requete = null;

            Fields Champs = new Fields();

            Champs.Add(new Field("no_fournisseur", _NoFournisseur));
            // A null society or store number passes this test, since null != "" is true, and is
            // sent as a field value.
            if (_NoSociete != "")
            {
                Champs.Add(new Field("no_societe", _NoSociete));
            }
            if (_NoMagasin != "")
            {
                Champs.Add(new Field("no_magasin", _NoMagasin));
            }
            Champs.Add(new Field("facture", _NumFacture));
            Champs.Add(new Field("date_facture", _DateFacture));
            Champs.Add(new Field("montant", _MontantHT));
            Champs.Add(new Field("montantttc", _MontantTTC));
            Champs.Add(new Field("frais", _Frais));
            Champs.Add(new Field("avoir", _Avoir));
            Champs.Add(new Field("tva", _TTC));

            // New schedule: every instalment is saved. Each linked slip gets an update of
            // no_entech with an empty string as the value.
            if (_NoEcheancier == "")
            {
                requete = new InstructionInsert("entech", Champs);
                foreach (ManageEcheance echeance in _Echeances)
                    requete.Instructions.Add(echeance.SaveEcheance());

                foreach (string NoEntMvt in this.BonsReception.Keys)
                    requete.Instructions.Add(new InstructionUpdate("entmvt", new Field[] { new Field("no_entech", "") }, NoEntMvt));

                foreach (string NoEntCde in this.BonsCommande.Keys)
                    requete.Instructions.Add(new InstructionUpdate("entcde", new Field[] { new Field("no_entech", "") }, NoEntCde));
            }
            else
            {
                // Stored schedule: only instalments flagged BModified are saved, and
                // CalculEcheances sets that flag on each one it rebalances.
                requete = new InstructionUpdate("entech", Champs, _NoEcheancier);
                foreach (ManageEcheance echeance in _Echeances)
                    if (echeance.BModified)
                        requete.Instructions.Add(echeance.SaveEcheance());

                // Detached slips get "%nil%" in no_entech. These updates are added before the
                // attach updates below.
                foreach (string NoEntMvt in this.BonsReceptionDeleted)
                    requete.Instructions.Add(new InstructionUpdate("entmvt", new Field[] { new Field("no_entech", "%nil%") }, NoEntMvt));

                foreach (string NoEntCde in this.BonsCommandeDeleted)
                    requete.Instructions.Add(new InstructionUpdate("entcde", new Field[] { new Field("no_entech", "%nil%") }, NoEntCde));

                // Every slip still in the dictionaries is rewritten with this schedule number,
                // even when it was already linked.
                foreach (string NoEntMvt in this.BonsReception.Keys)
                    requete.Instructions.Add(new InstructionUpdate("entmvt", new Field[] { new Field("no_entech", _NoEcheancier) }, NoEntMvt));

                foreach (string NoEntCde in this.BonsCommande.Keys)
                    requete.Instructions.Add(new InstructionUpdate("entcde", new Field[] { new Field("no_entech", _NoEcheancier) }, NoEntCde));
            }

            return requete;
        } 
        #endregion
    }
}
