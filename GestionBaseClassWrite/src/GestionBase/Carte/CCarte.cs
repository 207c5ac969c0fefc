using Parametre;
using TemplateObjet;
using System.ComponentModel;

namespace GestionBase.Carte
{
    /// <summary>
    /// Validity modes read by LCarte.IsValide. RelativeVente always renews an expired card. Fix and
    /// RelativeCreation renew only with AutoModifValidite. Aucune never renews.
    /// </summary>
    public enum Validite
    {
        [Description("Aucune limite dans le temps")]
        Aucune,
        [Description("Relative à la date de création de vente")]
        RelativeCreation,
        [Description("Prolonger la date de validité à chaque vente")]
        RelativeVente,                              //Modification de la date de validité à chaque vente
        [Description("Date précise dans l'année")]
        Fix,                                        //Date fix sur ans
    }

    public enum Avantage
    {
        [Description("Aucun")]
        Aucun,
        [Description("Editer un message")]
        TypeMessage,
        [Description("Pourcentage de tous les achats")]
        PourcentageTotal,
        [Description("Pourcentage du débit en cours")]
        PourcentageDebit,
        [Description("Montant fixe")]
        Montant,
        [Description("Selon les articles achetés")]
        SelonArticle,
        // Named by 093 Ventes (OVentes: the card's composition filters the taxes).
        [Description("Filtrage de taxe")]
        FiltreTaxe,
        // Named by 093 Ventes (OVentes.cs F3: gifts and a mixed advantage both open the gift
        // dialog on gifts only; Cadeaux is SelonArticle).
        [Description("Mixte")]
        Mixte
    }

    public enum TypeCarte
    {
        [Description("Aucune")]
        Aucune,
        [Description("Carte de fidélité")]
        CarteFidelite,
        [Description("Carte à points")]
        CartePoint,
        [Description("Carte avec une remise automatique en caisse")]
        CarteRemise,
        // Named by 093 Ventes (OVentes: a card whose action changes the member's status).
        [Description("Changement de statut")]
        ChangementStatut
    }

    /// <summary>
    /// Event that triggers a card's benefit, counted per sale or cumulated over sales.
    /// </summary>
    public enum Declancheur
    {
        [Description("Aucun")]
        Aucun,
        [Description("Sur le nombre de passages")]
        Passage,
        [Description("Sur le montant cumulé des débits")]
        MontantCumule,
        [Description("Sur le montant du débit en cours")]
        MontantDebit,
        [Description("Sur le nombre d'articles cumulé des débits")]
        ArticleCumule,
        [Description("Sur le nombre d'articles du débit en cours")]
        ArticleDebit,
        [Description("Gestion extérieure")]
        GestionExterieur
    }

    public enum TypeChAuto
    {
        [Description("Aucun")]
        Aucun,
        [Description("Montant fixe")]
        Montant,
        [Description("Pourcentage du débit en cours")]
        PourcentageDebit,
        [Description("Selon les articles achetés")]
        SelonArticle
    }


    /// <summary>
    /// Whether sale or promotion items count toward automatic voucher calculation.
    /// </summary>
    public enum CalculChAuto
    {
        [Description("Ne pas tenir compte des articles soldés ou en promotions")]
        SansSolde,
        [Description("Tenir compte des articles soldés")]
        AvecSolde,
        [Description("Ne pas tenir compte des articles soldés ou en promotions pour le calcul des bons")]
        SansSoldeMontant
    }
}
