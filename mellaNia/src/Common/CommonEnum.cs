/*
 * Declares the enumerations that the import/export settings are built from. TImp is a bit-flag set
 * of import kinds, and TypeEDIImport lists the EDI message types that TImp values name through
 * TagEdi. Each OptionImportion value carries a TagTImp mask of the kinds it applies to and a
 * TagTParam naming its value kind (TypeParam). Every Bouton-kind option, and only those, also
 * carries a TagBouton. The remaining enums list selectable choices whose Description attributes
 * supply the French display labels.
 */
using System;
using System.ComponentModel;

namespace mellaNia.Common
{
    #region Type d'utilisation pour l'import/export
    /// <summary>
    /// Every named flag is a distinct power of two, so kinds combine with | and are tested with
    /// &amp;. For example, Commande | Reception is 6, and 6 &amp; Reception is 4, which is
    /// non-zero.
    /// </summary>
    [Flags]
    public enum TImp
    {
        /// <summary>
        /// As a flag, zero contains no kind: x &amp; Aucun is always 0. Enum.HasFlag(Aucun) returns
        /// true for any value, though, so a membership test written with HasFlag behaves
        /// differently from one written with &amp; for this member.
        /// </summary>
        Aucun = 0,
        /// <summary>
        /// TagEdi links a kind to the EDI message types in TypeEDIImport. Reception and RecCde
        /// carry the same ORDRSP/DESADV pair, and kinds without messages pass a string instead of
        /// an array.
        /// </summary>
        [Description("Modèles"), TagEdi(new TypeEDIImport[] { TypeEDIImport.PRICAT })]
        Modele = 1,
        [Description("Commandes"), TagEdi(new TypeEDIImport[] { TypeEDIImport.ORDERS, TypeEDIImport.ORDRSP })]
        Commande = 2,
        [Description("Réceptions"), TagEdi(new TypeEDIImport[] { TypeEDIImport.ORDRSP, TypeEDIImport.DESADV })]
        Reception = 4,
        [Description("Réceptions sur commandes"), TagEdi(new TypeEDIImport[] { TypeEDIImport.ORDRSP, TypeEDIImport.DESADV })]
        RecCde = 8,
        [Description("Changements de prix"), TagEdi("")]
        ChangementPrix = 16,
        [Description("Ventes"), TagEdi("")]
        Vente = 32,
        [Description("Categories 1"), TagEdi(new TypeEDIImport[] { TypeEDIImport.PRICAT })]
        Cat1 = 64,
        [Description("Categories 2"), TagEdi(new TypeEDIImport[] { TypeEDIImport.PRICAT })]
        Cat2 = 128,
        [Description("Categories 3"), TagEdi(new TypeEDIImport[] { TypeEDIImport.PRICAT })]
        Cat3 = 256,
        [Description("Categories 4"), TagEdi(new TypeEDIImport[] { TypeEDIImport.PRICAT })]
        Cat4 = 512,
        [Description("Sous-familles"), TagEdi("")]
        RFS = 1024,
        [Description("Marques"), TagEdi("")]
        Marque = 2048,
        [Description("Magasins"), TagEdi("")]
        Magasin = 4096,
        [Description("Collections"), TagEdi("")]
        Collection = 8192,
        [Description("Saisons"), TagEdi("")]
        Saison = 16384,
        [Description("Référenciers"), TagEdi("")]
        Referencier = 32768,
        [Description("Cartes pré-payées"), TagEdi("")]
        CartesPrepayées = 65536,
        [Description("Inventaire par code barres"), TagEdi("")]
        Inventaire = 131072,
        [Description("Chèque cadeaux, Avoir ..."), TagEdi("")]
        ChequeCad = 262144,
        [Description("Transfert"), TagEdi("")]
        Transfert = 524288,
        /// <summary>
        /// int.MaxValue sets bits 0 through 30, so All contains every defined flag (the highest is
        /// 524288, bit 19) plus undefined bits. A new flag stays inside All up to 1 &lt;&lt; 30,
        /// but 1 &lt;&lt; 31 would be negative and fall outside it.
        /// </summary>
        All = int.MaxValue,
        /// <summary>
        /// Composite value: 2 + 4 + 8 + 16 + 524288 = 524318. Vente is not included. Because the
        /// name exactly matches this sum, Enum.ToString on 524318 prints "Bons" rather than listing
        /// the parts.
        /// </summary>
        Bons = Commande | Reception | RecCde | ChangementPrix | Transfert,
        /// <summary>
        /// Bits 6 through 14 are contiguous, so the sum is 32768 - 64 = 32704. Like Bons and All,
        /// this composite has no Description attribute, so anything reading labels finds none on
        /// it.
        /// </summary>
        Structure = Cat1 | Cat2 | Cat3 | Cat4 | RFS | Marque | Magasin | Collection | Saison
    };
    #endregion

    #region Type d'utilisation pour les paramètres
    /// <summary>
    /// Tells which kind of value an option holds. Values after Aucun are implicit (Boolean = 1
    /// through ChequeCad = 9), so inserting a member shifts the number of every later one.
    /// </summary>
    public enum TypeParam
    {
        Aucun = 0,
        Boolean,
        Entier,
        Bouton,
        Separateur,
        String,
        Encoding,
        Date,
        NormeEDI,
        ChequeCad,
    }

    /// <summary>
    /// Numbered implicitly from PRICAT = 0. Each Description repeats its member name.
    /// </summary>
    public enum TypeEDIImport
    {
        [Description("PRICAT")]
        PRICAT,
        [Description("ORDERS")]
        ORDERS,
        [Description("ORDRSP")]
        ORDRSP,
        [Description("DESADV")]
        DESADV,
    }

    /// <summary>
    /// Numbered implicitly from Aucun = 0, so TypeArrondi = 1, Separateur = 2, and so on. Inserting
    /// or reordering members changes the number of every option after that point.
    /// </summary>
    public enum OptionImportion
    {
        Aucun = 0,
        /// <summary>
        /// A TImp.All mask makes the option apply to any import kind, since All contains every flag
        /// bit.
        /// </summary>
        [TagTImp(TImp.All), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Arrondi), Description("Type d'arrondi")]
        TypeArrondi,
        [TagTImp(TImp.All), TagTParam(TypeParam.Separateur), Description("Séparateur de fichier")]
        Separateur,
        /// <summary>
        /// Masks list their kinds explicitly rather than using Bons or Structure. Here 1 + 2 + 4 +
        /// 8 + 16 + 32 + 262144 = 262207.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.ChequeCad), TagTParam(TypeParam.Boolean), Description("Type de prix de ventes en centièmes")]
        TypeDePrix,
        [TagTImp(TImp.All), TagTParam(TypeParam.String), Description("Type d'entête de ligne")]
        EnteteDeLigne,
        [TagTImp(TImp.All), TagTParam(TypeParam.Entier), Description("Nombre de lignes à ignorer")]
        SautLigne,
        [TagTImp(TImp.Modele | TImp.Vente), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Sous_Famille), Description("Mappage sous-familles")]
        RefSous_Famille,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Categorie1), Description("Mappage <Cat1>")]
        RefCategorie1,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Categorie2), Description("Mappage <Cat2>")]
        RefCategorie2,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Categorie3), Description("Mappage <Cat3>")]
        RefCategotie3,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Categorie4), Description("Mappage <Cat4>")]
        RefCategorie4,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Saison), Description("Mappage saisons")]
        RefSaison,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Marque), Description("Mappage marques")]
        RefMarque,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Collection), Description("Mappage collections")]
        RefCollection,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.Transfert), TagTParam(TypeParam.Bouton), TagBouton(TBouton.Ref_Magasin), Description("Mappage magasins")]
        RefMagasin,
        [TagTImp(TImp.All), TagTParam(TypeParam.Encoding), Description("Codage du fichier")]
        Encoding,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Codage de la sous-famille identique")]
        RFSRensaren,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Calculer la clé des codes barres")]
        CalCle,
        /// <summary>
        /// EntVte, DetVte and RegVte have a mask of 0, so a &amp; test against any kind yields 0,
        /// while HasFlag(TImp.Aucun) is true for all of them. Their Description reads "Obselect".
        /// </summary>
        [TagTImp(TImp.Aucun), TagTParam(TypeParam.Boolean), Description("Obselect")]
        EntVte,
        [TagTImp(TImp.Aucun), TagTParam(TypeParam.Boolean), Description("Obselect")]
        DetVte,
        [TagTImp(TImp.Aucun), TagTParam(TypeParam.Boolean), Description("Obselect")]
        RegVte,
        [TagTImp(TImp.Vente), TagTParam(TypeParam.String), Description("Type d'entête de journées de ventes")]
        TypeEntVte,
        [TagTImp(TImp.Vente), TagTParam(TypeParam.String), Description("Type d'entête de détails de ventes")]
        TypeDetVte,
        [TagTImp(TImp.Vente), TagTParam(TypeParam.String), Description("Type d'entête de règlements de ventes")]
        TypeRegVte,
        [TagTImp(TImp.All), TagTParam(TypeParam.Date), Description("Type de date")]
        TypeDate,
        [TagTImp(TImp.Vente), TagTParam(TypeParam.String), Description("Type d'entête de débits de ventes")]
        TypeDebVte,
        [TagTImp(TImp.Vente), TagTParam(TypeParam.Boolean), Description("Numero de débit au format rensaren")]
        DebFormat,
        /// <summary>
        /// Covers Modele through Vente, every Structure kind, and Transfert. It leaves out
        /// Referencier, CartesPrepayées, Inventaire and ChequeCad.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Cat1 | TImp.Cat2 | TImp.Cat3 | TImp.Cat4 | TImp.RFS | TImp.Marque | TImp.Magasin | TImp.Collection | TImp.Saison | TImp.Transfert), TagTParam(TypeParam.NormeEDI), Description("Norme EDI")]
        NormeEDI,
        /// <summary>
        /// This mask and the one on ID_Client are identical. It equals Modele | Commande |
        /// Reception | RecCde | Structure = 15 + 32704 = 32719.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.Cat1 | TImp.Cat2 | TImp.Cat3 | TImp.Cat4 | TImp.RFS | TImp.Marque | TImp.Magasin | TImp.Collection | TImp.Saison), TagTParam(TypeParam.String), Description("Emetteur de l'interchange (ID Fourniseur EDI)")]
        ID_Fourniseur,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.Cat1 | TImp.Cat2 | TImp.Cat3 | TImp.Cat4 | TImp.RFS | TImp.Marque | TImp.Magasin | TImp.Collection | TImp.Saison), TagTParam(TypeParam.String), Description("Destinataire de l'interchange (ID Client EDI)")]
        ID_Client,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Boolean), Description("Forcer le modèle sur la norme du référencier")]
        ForceModele,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Boolean), Description("Forcer la saisie manuel des informations")]
        SaisieManuel,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Codes bizarres")]
        CodeBizarre,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Boolean), Description("Double lignes de prix")]
        DoubleLigne,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Construction codes barres")]
        ConstArt,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert), TagTParam(TypeParam.String), Description("Format de construction codes barres")]
        FormatArt,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Codes rensaren")]
        CodeRensaren,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Recherche par codes modèles")]
        RechercheModele,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Boolean), Description("Support des codes barres en doublons")]
        CodeDoublon,
        /// <summary>
        /// The nine Crontrole options share one mask (Modele, Commande, Reception, RecCde,
        /// ChangementPrix, Transfert). Their labels are phrased as "do not check", so the enabled
        /// state is the one that skips the check.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Cat1>")]
        CrontroleCat1,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Cat2>")]
        CrontroleCat2,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Cat3>")]
        CrontroleCat3,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Cat4>")]
        CrontroleCat4,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Niv1>")]
        CrontroleNiv1,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Niv2>")]
        CrontroleNiv2,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Niv3>")]
        CrontroleNiv3,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé <Niv4>")]
        CrontroleNiv4,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert), TagTParam(TypeParam.Boolean), Description("Ne pas contrôler la clé sous-famille")]
        CrontroleRFS,
        /// <summary>
        /// CalculRFS and ConvertFamille are the only options whose mask is TImp.RFS alone.
        /// </summary>
        [TagTImp(TImp.RFS), TagTParam(TypeParam.Boolean), Description("Calculer le code RFS de rensaren")]
        CalculRFS,
        [TagTImp(TImp.RFS), TagTParam(TypeParam.Boolean), Description("Conversion alpha-numérique de la famille")]
        ConvertFamille,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.String), Description("Chemin des photos")]
        CheminPhotos,
        [TagTImp(TImp.Modele), TagTParam(TypeParam.Separateur), Description("Séparateur de photos")]
        SeparateurPhoto,
        [TagTImp(TImp.All), TagTParam(TypeParam.String), Description("Type d'entête")]
        Entete,
        [TagTImp(TImp.All), TagTParam(TypeParam.Boolean), Description("Fusion d'entête")]
        FusionEntete,
        [TagTImp(TImp.Inventaire), TagTParam(TypeParam.String), Description("Type d'entête de l'inventaire")]
        TagEnteteInv,
        [TagTImp(TImp.Inventaire), TagTParam(TypeParam.String), Description("Type d'entête de libellé d'inventaire")]
        TagLibelleInv,
        [TagTImp(TImp.Inventaire), TagTParam(TypeParam.String), Description("Type d'entête de ligne d'inventaire")]
        TagLigneInv,
        /// <summary>
        /// The only option of kind TypeParam.ChequeCad.
        /// </summary>
        [TagTImp(TImp.ChequeCad), TagTParam(TypeParam.ChequeCad), Description("Type de bons (chèque cadeaux)")]
        TChequeCad,
        /// <summary>
        /// The one Bouton-kind option outside the mapping and rounding group, paired with
        /// TBouton.ParamEDI.
        /// </summary>
        [TagTImp(TImp.All), TagTParam(TypeParam.Bouton), TagBouton(TBouton.ParamEDI), Description("Paramètre EDI")]
        ParametreXMLEdi,
        [TagTImp(TImp.All), TagTParam(TypeParam.String), Description("Type d'Edi par défaut")]
        DefautEDI,
        [TagTImp(TImp.Commande), TagTParam(TypeParam.String), Description("Format du code entête et de ligne au format Rensaren")]
        FormatCodeEnteteCde,
        [TagTImp(TImp.Commande), TagTParam(TypeParam.Boolean), Description("Autoriser la modification de commandes")]
        ModifCde,
        [TagTImp(TImp.Commande), TagTParam(TypeParam.Boolean), Description("Tenir compte de la date de réception prévisionnelle pour rechercher le modèle")]
        CritModCde,
    }
    #endregion

    #region Type d'utilisation pour le bouton dans les paramètres
    /// <summary>
    /// Each member other than Aucun is referenced by exactly one OptionImportion through TagBouton.
    /// Aucun (0) is the default and is not used by any option.
    /// </summary>
    public enum TBouton
    {
        Aucun = 0,
        Arrondi,
        Ref_Marque,
        Ref_Collection,
        Ref_Magasin,
        Ref_Saison,
        Ref_Sous_Famille,
        Ref_Categorie1,
        Ref_Categorie2,
        Ref_Categorie3,
        Ref_Categorie4,
        ParamEDI,
    }
    #endregion

    #region Type d'utilisation pour l'encodage dans les paramètres
    /// <summary>
    /// Member names mirror the static properties of System.Text.Encoding. Default is 0, so an unset
    /// value of this type is Default.
    /// </summary>
    public enum TEncoding
    {
        [Description("Défaut (Code pasge ASCII du systéme actuel)")]
        Default,
        [Description("ASCII")]
        ASCII,
        [Description("BigEndianUnicode")]
        BigEndianUnicode,
        [Description("Unicode")]
        Unicode,
        [Description("UTF32")]
        UTF32,
        [Description("UTF7")]
        UTF7,
        [Description("UTF8")]
        UTF8,
    }
    #endregion

    #region Type d'utilisation pour la gestion de la date dans les paramètres
    /// <summary>
    /// Standard is 0 and so is the default value. The other labels spell the year as AAAA or AA
    /// (for example "AAAAMMDD"), where the member names use YYYY or YY.
    /// </summary>
    public enum TDate
    {
        [Description("Date du systéme")]
        Standard,
        [Description("Format de Date AAAAMMDD")]
        YYYYMMDD,
        [Description("Format de Date AAAA-MM-DD")]
        YYYY_MM_DD,
        [Description("Format de Date AAMMDD")]
        YYMMDD,
    }
    #endregion

    #region Type d'utilisation pour les séparateurs dans les paramètres
    /// <summary>
    /// Aucun is 0, so an unset separator means none. The five real separators run from 1 to 5.
    /// </summary>
    public enum TSeparateur
    {
        [Description("Aucun")]
        Aucun = 0,
        [Description("Virgule")]
        Virgule,
        [Description("Point virgule")]
        PointVirgule,
        [Description("Tabulation")]
        Tabulation,
        [Description("Espace")]
        Espace,
        [Description("Tube")]
        Tube,
    }
    #endregion

    #region Type d'utilisation pour les booléens dans les paramètres
    /// <summary>
    /// False is 0 and True is 1, matching the usual 0/1 boolean encoding. default(TBool) is False.
    /// </summary>
    public enum TBool
    {
        [Description("Désactivé")]
        False,
        [Description("Activé")]
        True,
    }
    #endregion
}
