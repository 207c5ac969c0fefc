/*
 * Declares the SaisiePLan form's SQL select prefix and its private flags and price and quantity
 * fields; no methods appear here.
 */
using System.Windows.Forms;
using TelleLio;
using ObnoTor;
using MelnoBex;
using Filters;
using Browse;
using ExtractionWindow;
using GraphStat;
using MelnoBex.Templates;

namespace PlanAchat {
    public partial class SaisiePLan : VForm{

        #region Constantes
        /// <summary>
        /// Holds only a SELECT list with a trailing space, so FROM and WHERE text must be appended.
        /// It yields 20 columns in fixed order: the two literal zeros and Count(*) last keep
        /// positions, so index-based reads depend on this order.
        /// </summary>
        private const string _Lecture = @"SELECT SUM(dp.qtestodeb), SUM(dp.pastodeb), SUM(dp.qtestofin), SUM(dp.pastofin), SUM(dp.qtecde), SUM(dp.pacde), SUM(dp.qtevte), SUM(dp.pavte), SUM(dp.qtevts), SUM(dp.pavts), 0, 0, SUM(dp.qteencours), SUM(dp.paencours), SUM(dp.qterestcde), SUM(dp.parestcde), SUM(dp.ca), SUM(dp.remise), SUM(dp.solde), Count(*) ";
        #endregion

        #region Variables Globales
        /*Variables de la fiche*/
        private bool _ActiveSaisie = false;
        private bool _SousSaisie = false;
        private decimal _SavPA;
        private int _SavQte;
        private decimal _PA;
        private int _Qte;
        private bool _Create=false;
        private bool _FocusSaisie = false;       
        #endregion
    }
}
