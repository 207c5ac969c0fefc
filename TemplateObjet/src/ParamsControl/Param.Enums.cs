using System;

using TemplateObjet.API;


#pragma warning disable 1591

namespace TemplateObjet.ParamsControl
{
    /// <summary>
    /// Portée du paramètre
    /// </summary>
    public enum ParamLocation
    {
        /// <summary>
        /// Tous
        /// </summary>
        AllParam = -1,
        /// <summary>
        /// Utilisateur courant
        /// </summary>
        CurrentProfil,
        /// <summary>
        /// Undocumented scope, kept between CurrentProfil and CurrentMachine.
        /// </summary>
        CurrentProfilForThisSite,
        /// <summary>
        /// Machine courante
        /// </summary>
        CurrentMachine,
        /// <summary>
        /// Site courant
        /// </summary>
        CurrentSite,
        /// <summary>
        /// Entreprise courante
        /// </summary>
        CurrentBase,
    }

    /// <summary>
    /// Ressources de type ELocation
    /// </summary>
    public enum ELocation
    {
        /// <summary>
        /// Same names and order as ParamLocation without AllParam. Because AllParam is -1,
        /// CurrentProfil is 0 in both, so the numbers line up up to CurrentBase at 4. Keep both
        /// lists in the same order.
        /// </summary>
        CurrentProfil,
        CurrentProfilForThisSite,
        CurrentMachine,
        CurrentSite,
        CurrentBase,
    }

    /// <summary>
    /// Type de paramètre
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// Numbered from 0 by position. New members go at the end so existing ones keep their
        /// numbers.
        /// </summary>
        Bool,
        Text,
        Password,
        Integer,
        Decimal,
        Date,
        Time,
        Color,
        Font,
        Enum,
        Pays,
        Magasin,
        Monnaie,
        Tarification,
        Collection,
        Societe,
        Depot,
        Repertoire,
        SelectJour,
        Arrondi,
        Memo,
        Caissier,
        MultiList,
        Taxe,
        TypeCarte,
        TypePort,
        TypeClaviers,
        ClaviersTactile,
        Point,
        AutoParametre,
        SortedMultiList,
        EtiquetteClient,
        PlanAchat,
        Afficheur,
        SiteInternet,
        Etiquette,
        GrilleTaille,
        Saison,
        TypePortEltron,
    }
}

#pragma warning restore 1591
