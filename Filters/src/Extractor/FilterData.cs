/*
 * Declares three enums of choices for date, numeric and time filters, each member carrying a
 * French display label through a Description attribute. No member has an explicit value, so each
 * takes its position as its number. When ExtractCategory loads an enum source, it uses each
 * member's integer value as the item identifier and takes its text from the description, leaving
 * out members whose description comes back empty.
 */
using System.ComponentModel;

namespace Filters.Extractor
{
    // Représente les différentes listes de filtres pour les intervalles dates
    public enum FilterDateData
    {
        /// <summary>
        /// NoFilter is 0 in each enum; later members count up, so LastYear is 2 and Next12Months is
        /// 24. Inserting or reordering a member renumbers every member after it.
        /// </summary>
        [Description("Aucun filtre")]
        NoFilter,
        [Description("Intervalle personnalisé")]
        Personalized,
        [Description("L'année dernière")]
        LastYear,
        [Description("Le mois dernier")]
        LastMonth,
        [Description("La semaine dernière")]
        LastWeek,
        [Description("Avant-veille")]
        CurrentDayMinus2,
        [Description("Veille")]
        CurrentDayMinus1,
        [Description("Aujourd'hui")]
        CurrentDay,
        [Description("Cette semaine")]
        CurrentWeek,
        [Description("Ce mois-ci")]
        CurrentMonth,
        [Description("Cette année")]
        CurrentYear,
        [Description("Douze derniers mois")]
        Last12Month,
        [Description("Six derniers mois")]
        Last6Month,
        [Description("Trois derniers mois")]
        Last3Month,
        [Description("Deux derniers mois")]
        Last2Month,
        [Description("30 derniers jours")]
        Last30days,
        [Description("Trois dernières semaines")]
        Last3Week,
        [Description("Deux dernières semaines")]
        Last2Week,
        /// <summary>
        /// The label for LastDay covers two days, yesterday and today, not yesterday alone.
        /// </summary>
        [Description("Hier et aujourd'hui")]
        LastDay,
        [Description("Prochaine semaine")]
        NextWeek,
        [Description("15 prochains jours")]
        NextTwoWeeks,
        [Description("Prochain mois")]
        NextMonth,
        [Description("Trois prochains mois")]
        Next3Months,
        [Description("Six prochains mois")]
        Next6Months,
        [Description("Douze prochains mois")]
        Next12Months,
    }

    // Représente les différentes listes de filtres pour les numériques
    public enum FilterNumData
    {
        [Description("Aucun filtre")]
        NoFilter,
        [Description("Intervalle")]
        Intervalle,
        /// <summary>
        /// The labels make both bounds inclusive: "or equal" for Superieur and Inferieur.
        /// </summary>
        [Description("Supérieur ou égal")]
        Superieur,
        [Description("Inférieur ou égal")]
        Inferieur,
        [Description("Supérieur à zéro")]
        Superieur0,
        [Description("Inférieur à zéro")]
        Inferieur0,
    }

    // Représente les différentes listes de filtres pour les intervalles d'heures
    public enum FilterTimeData
    {
        /// <summary>
        /// Matin is 2 and ApreMidi is 3 here.
        /// </summary>
        [Description("Aucun filtre")]
        NoFilter,
        [Description("Intervalle personnalisé")]
        Personalized,
        [Description("Matinée")]
        Matin,
        [Description("l'après midi")]
        ApreMidi,
    }
}
