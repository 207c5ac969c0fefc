using System.Xml.Serialization;
using System.Windows.Forms;
using Port;
using GestionBase.ClassWrite;
using GestionBase;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;
using logger;
using Parametre;
using LienSGBDM;
using System.ComponentModel;

namespace ImpressionDirect
{
    #region TypeImprimante
    /// <summary>
    /// Printer capability type; the numbers are the stored values, so keep them stable.
    /// </summary>
    public enum TypeImprimante
    {
        Aucune = 0,
        EpsonGenerique = 1,
        Epson2Fonctions = 2,
        Epson4Fonctions = 3,
		EpsonTermiqueGenerique = 4,
		EpsonTermique2Focntions = 5,
		EpsonTermique4Focntions = 6,
    }
    #endregion
    
    #region TypeImprimantes

    /// <summary>
    /// Printer model; the Description text is what is shown to the user and the numbers are stored,
    /// so keep them stable.
    /// </summary>
    public enum TypeImprimantes
    {
        [Description("Manuel")]
        NonDefinit = 0,

        [Description("Epson TM-930")]
        Epson930 = 1,

        [Description("Epson TM-950")]
        Epson950 = 2,

        [Description("Epson TM-H6000 I*,II* et III")]
        EpsonH6000 = 3,

        [Description("Epson TM-210 A*,B* et C")]
        EpsonTM210 = 4,

        [Description("Epson TM-675*")]
        EpsonTM675 = 5,

        [Description("Epson IR H3000*")]
        EpsonIRH3000 = 6,

        [Description("Epson TM-210 D*")]
        EpsonTM210D = 7,

        [Description("Epson TM-88 I*,II* et III")]
        EpsonTM88 = 8,

        [Description("Samsung, Bixolon, SRP-350 et SRP-350 Plus")]
        SRP350 = 9,

        [Description("Epson TM-J7000/J7100")]
        EpsonTMJ7000 = 10,
    }
    #endregion

    #region ImpressionArticle
    /// <summary>
    /// Label mode for articles on printed tickets. Values are implicit, 0 to 11, so new members
    /// must go at the end to keep stored settings valid.
    /// </summary>
    public enum ImpressionArticle
    {
        /// <summary>
        /// Libelle principale tel qu'il se trouve dans ART_MOD
        /// </summary>
        [Description("Libellés modèles")]
        LibelleModele,

        /// <summary>
        /// Libelle principale + critère modéle
        /// </summary>
        [Description("Libellés critères")]
        LibelleCritmod,

        /// <summary>
        /// Code EAN de l'article
        /// </summary>
        [Description("Codes barres")]
        Ean,

        /// <summary>
        /// Code modéle de l'article
        /// </summary>
        [Description("Codes modèles")]
        CodeModele,

        /// <summary>
        /// Libelle principale + désignation de la sous-famille : mos.Lib_rfs + mos.Lib++
        /// </summary>
        [Description("Libellé de la sous-famille")]
        RFS,

        /// <summary>
        /// Libelle principale tel qu'il se trouve dans ART_MOD + libellé de la taille
        /// </summary>
        [Description("Libellés modèles + Taille")]
        LibelleModeleTaille,

        /// <summary>
        /// Libelle principale + critère modéle + libellé de la taille
        /// </summary>
        [Description("Libellés critères + Taille")]
        LibelleCritmodTaille,

        /// <summary>
        /// Code EAN de l'article + libellé de la taille
        /// </summary>
        [Description("Codes barres + Taille")]
        EanTaille,

        /// <summary>
        /// Code modéle de l'article + libellé de la taille
        /// </summary>
        [Description("Codes modèles + Taille")]
        CodeModeleTaille,

        /// <summary>
        /// Libelle principale + désignation de la sous-famille : mos.Lib_rfs + mos.Lib++ + libellé de la taille
        /// </summary>
        [Description("Libellé de la sous-famille + Taille")]
        RFSTaille,

		/// <summary>
		/// Code modéle et critères
		/// </summary>
		[Description("Codes modèles, Critères")]
		CodeModeleCrit,

		/// <summary>
		/// Code modéle et critères + Taille
		/// </summary>
		[Description("Codes modèles, Critères + Taille")]
		CodeModeleCritTaille
    }
    #endregion
}
