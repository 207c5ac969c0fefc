/*
 * Defines the catalogue of columns an import file can be mapped to. Each member has a fixed
 * number, a French display label in a Description attribute, and a TagTImp attribute. That
 * attribute lists the TImp import kinds the member belongs to, joined with bitwise OR. Both
 * attributes can be read by reflection, so a member's meaning is spread across its name, its
 * number and these two attributes. The members come roughly in blocks: article and classification
 * fields, prices, sales and payment fields, order and reception dates, barcode blocks, and then
 * fields for structure, collection, store, department hierarchy, inventory, vouchers and
 * transfers.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace mellaNia.Common
{
    #region CHAMP

    /// <summary>
    /// Every value is given explicitly, so moving a member in the list keeps its number, and a new
    /// member needs a number not yet used; the highest is 84, at the end. The order of the two
    /// attributes differs from member to member, which makes no difference when they are read.
    /// </summary>
    public enum ChampDImportation
    {
        /// <summary>
        /// Aucun, value 0 and the enum's default, carries neither Description nor TagTImp, so any
        /// lookup of those attributes on it finds nothing.
        /// </summary>
        Aucun = 0,
        [Description("Code modèle")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Code_modele = 1,
        [TagTImp(TImp.Modele)]
        [Description("Libellé modèle")]
        LibModele = 2,
        /// <summary>
        /// Groups 0 to 3 share one tag list that also includes Vente, unlike the Categorie and
        /// Niveau members below, so sales imports have the group members but not categories or
        /// levels.
        /// </summary>
        [Description("Groupe 0")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Transfert)]//besoin d'importer les groupes 0,1,2 et 3
        Groupe0 = 3,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Transfert)]//besoin d'importer les groupes 0,1,2 et 3
        [Description("Groupe 1 (code rayon)")]
        Groupe1 = 4,
        [Description("Groupe 2 (code famille)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Transfert)]//besoin d'importer les groupes 0,1,2 et 3
        Groupe2 = 5,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Transfert)]//besoin d'importer les groupes 0,1,2 et 3
        [Description("Groupe 3 (code sous-famille)")]
        Groupe3 = 6,
        [Description("Categorie 1 (<Cat1>)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Categorie1 = 7,
        [Description("Categorie 2 (<Cat2>)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Categorie2 = 8,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Categorie 3 (<Cat3>)")]
        Categorie3 = 9,
        [Description("Categorie 4 (<Cat4>)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Categorie4 = 10,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Niveau 1 (<Niv1>)")]
        Niveau1 = 11,
        [Description("Niveau 2 (<Niv2>)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Niveau2 = 12,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Niveau 3 (<Niv3>)")]
        Niveau3 = 13,
        [Description("Niveau 4 (<Niv4>)")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        Niveau4 = 14,

        /// <summary>
        /// LibCrit, like LibModele, Saison, Etiquette, Photo and StockAlert, is tagged with Modele
        /// alone.
        /// </summary>
        [Description("Libellé critère")]
        [TagTImp(TImp.Modele)]
        LibCrit = 15,

        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Taille")]
        Taille = 16,
        [TagTImp(TImp.Modele)]
        [Description("Saison")]
        Saison = 17,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Collection")]
        Collection = 18,
        [Description("Magasin")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire)]
        Magasin = 19,
        [Description("Etiquette")]
        [TagTImp(TImp.Modele)]
        Etiquette = 20,

        /// <summary>
        /// Gencod and Ean split barcode input between import kinds: Gencod covers the article-side
        /// kinds plus Transfert, while Ean covers only Vente, Inventaire and ChequeCad.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Gencod")]
        Gencod = 21,
        [Description("Code barres programme")]
        [TagTImp(TImp.Vente | TImp.Inventaire | TImp.ChequeCad)]
        Ean = 22,

        /// <summary>
        /// PA is tagged exactly like PA_Reel further down, and PV below is tagged like PA but
        /// without Vente.
        /// </summary>
        [Description("Prix d'achats catalogue")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente)]
        PA = 23,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix)]
        [Description("Prix de ventes")]
        PV = 24,
        /// <summary>
        /// PARevient is tagged with TImp.Aucun rather than with any named import kind.
        /// </summary>
        [TagTImp(TImp.Aucun)]
        [Description("Prix de revient")]
        PARevient = 25,

        /// <summary>
        /// EnteteLigne is the only member tagged with TImp.All.
        /// </summary>
        [Description("Entête de ligne")]
        [TagTImp(TImp.All)]
        EnteteLigne = 26,

        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Transfert)]
        [Description("Marque")]
        Marque = 27,

        [TagTImp(TImp.Commande | TImp.Reception | TImp.RecCde | TImp.Vente | TImp.Inventaire | TImp.Transfert)]
        [Description("Quantités")]
        Qte = 28,

        [Description("Date de livraisons prévisionelle")]
        [TagTImp(TImp.Commande)]
        DateLivPre = 29,

        /// <summary>
        /// Header tags exist per import kind: EnteteCde for Commande and RecCde, EnteteMvt for
        /// Reception and RecCde, TagEnteteInv for Inventaire, EnteteTra for Transfert and
        /// EnteteCdeRensaren for Commande, so a RecCde import is tagged for both the order and the
        /// reception header.
        /// </summary>
        [Description("Tag d'entête de commandes")]
        [TagTImp(TImp.Commande | TImp.RecCde)]
        EnteteCde = 30,

        [TagTImp(TImp.Vente)]
        [Description("Prix de ventes unitaires")]
        PVU = 31,
        [Description("Prix de ventes total")]
        [TagTImp(TImp.Vente)]
        PVT = 32,
        [Description("Date de ventes")]
        [TagTImp(TImp.Vente)]
        DateVte = 33,
         [TagTImp(TImp.Vente)]
        [Description("Numéro de caisses en entête")]
        Caisse = 34,
        [Description("Numéro de débits")]
        [TagTImp(TImp.Vente)]
        Code_debit = 35,

        [TagTImp(TImp.Vente)]
        [Description("Règlement")]
        Rg = 36,
        [Description("Type règlement")]
        [TagTImp(TImp.Vente)]
        TypeRg = 37,
        [Description("Montant du règlement")]
        [TagTImp(TImp.Vente)]
        MontantRg = 38,
        [TagTImp(TImp.Vente)]
        [Description("Devise du règlement")]
        DeviseRg = 39,
        [Description("Date différée")]
        [TagTImp(TImp.Vente)]
        DateRg = 40,

        [TagTImp(TImp.Vente)]
        [Description("Entête de journées de ventes")]
        EntVte = 41,
        [Description("Entête de détails de ventes")]        
        [TagTImp(TImp.Vente)]
        DetVte =42,
        [TagTImp(TImp.Vente)]
        [Description("Entête de règlements de ventes")]
        RegVte = 43,
        [Description("Heure de ventes")]
        [TagTImp(TImp.Vente)]
        Heure = 44,
        [Description("Nom de la devise devise")]
        [TagTImp(TImp.Vente)]
        Devise = 45,
        [TagTImp(TImp.Vente)]
        [Description("Entête de débit de ventes")]
        DebVte = 46,

        /// <summary>
        /// Dates are split by kind: DateCde and DateLivPre above are for Commande only, and DateLiv
        /// is for Reception and RecCde.
        /// </summary>
        [TagTImp(TImp.Commande)]
        [Description("Date de la commande")]
        DateCde = 47,
        [TagTImp(TImp.Reception | TImp.RecCde)]
        [Description("Date de la réception")]
        DateLiv = 48,
        /// <summary>
        /// PAMP is the only price tagged for ChangementPrix alone.
        /// </summary>
        [Description("PAMP")]
        [TagTImp(TImp.ChangementPrix)]
        PAMP = 49,

        /// <summary>
        /// The four barcode blocks carry the broadest explicit tag list, nine kinds including
        /// Inventaire and ChequeCad. The member names count from 1 while their labels count from 0,
        /// so blockArt1 is shown as Bloc codes barres 0.
        /// </summary>
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert)]
        [Description("Bloc codes barres 0")]
        blockArt1 = 50,
        [Description("Bloc codes barres 1")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert)]
        blockArt2 = 51,
        [Description("Bloc codes barres 2")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert)]
        blockArt3 = 52,
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente | TImp.Inventaire | TImp.ChequeCad | TImp.Transfert)]
        [Description("Bloc codes barres 3")]
        blockArt4 = 53,

        /// <summary>
        /// Structure imports can map only the supplier code and the Rensaren code.
        /// </summary>
        [Description("Code fournisseur")]
        [TagTImp(TImp.Structure)]
        Code_Fournisseur = 54,
        /// <summary>
        /// Code_Rensaren is the second of the two Structure-only members described above.
        /// </summary>
        [TagTImp(TImp.Structure)]
        [Description("Code rensaren")]
        Code_Rensaren = 55,

        /// <summary>
        /// From here on, most members belong to a single import kind such as Collection, Magasin,
        /// RFS, Inventaire, ChequeCad or Transfert; the exceptions are CodeClient (Vente and
        /// ChequeCad), EnteteMvt and PA_Reel.
        /// </summary>
        [Description("Date de début de la collection")]
        [TagTImp(TImp.Collection)]
        DateDebutCollection = 56,

        [TagTImp(TImp.Magasin)]
        [Description("Nom du magasin")]
        NomMagasin = 57,
        [Description("Ville du magasin")]
        [TagTImp(TImp.Magasin)]
        VilleMagasin = 58,

        /// <summary>
        /// Code_Rayon, Code_Famille and Code_Sous_Famille, with their three labels, form the RFS
        /// kind, separate from Groupe1 to Groupe3, whose descriptions name the same rayon, famille
        /// and sous-famille codes.
        /// </summary>
        [Description("Code rayon")]
        [TagTImp(TImp.RFS)]
        Code_Rayon = 59,
        [TagTImp(TImp.RFS)]
        [Description("Code Famille")]
        Code_Famille = 60,
        [TagTImp(TImp.RFS)]
        [Description("Code Sous-famille")]
        Code_Sous_Famille = 61,
        [TagTImp(TImp.RFS)]
        [Description("Libellé rayon")]
        LibelleRayon = 62,
        [TagTImp(TImp.RFS)]
        [Description("Libellé famille")]
        LibelleFamille = 63,
        [Description("Libellé sous-famille")]
        [TagTImp(TImp.RFS)]
        LibelleSousFamille = 64,
        [TagTImp(TImp.Modele)]
        [Description("Chemin des photos")]
        Photo = 65,
        [Description("Numéro de caisses sur le débit")]
        [TagTImp(TImp.Vente)]
        CaisseDebit = 66,
        [TagTImp(TImp.Vente |TImp.ChequeCad)]
        [Description("Code clients")]
        CodeClient = 67,
        [TagTImp(TImp.Vente)]
        [Description("Noms clients")]
        NomClient = 68,
        [Description("Prénom clients")]
        [TagTImp(TImp.Vente)]
        PrenomClient = 69,
        [Description("Stock d'alerte")]
        [TagTImp(TImp.Modele)]
        StockAlert = 70,
        [Description("Tag d'entête de réception")]
        [TagTImp(TImp.Reception | TImp.RecCde)]
        EnteteMvt = 71,
        [TagTImp(TImp.Inventaire)]
        [Description("Balise d'entête de l'inventaire")]
        TagEnteteInv = 72,
        [TagTImp(TImp.Inventaire)]
        [Description("Balise de libellé de l'inventaire")]
        TagLibelleInv = 73,
        [TagTImp(TImp.Inventaire)]
        [Description("Date de l'inventaire")]
        DateInv = 74,
        [TagTImp(TImp.Inventaire)]
        [Description("Libellé de l'inventaire")]
        LibelleInv = 75,
        [TagTImp(TImp.ChequeCad)]
        [Description("Date d'émission des bons")]
        DateBonEmis = 76,
        [Description("Date de validité des bons")]
        [TagTImp(TImp.ChequeCad)]
        DateBonValidite = 77,
        [TagTImp(TImp.ChequeCad)]
        [Description("Montant des bons")]
        MontantBon = 78,
        /// <summary>
        /// Transfert uses MagasinE and MagasinR for the sending and receiving stores, while the
        /// plain Magasin member is not tagged for Transfert.
        /// </summary>
        [Description("Magasin émetteur")]
        [TagTImp(TImp.Transfert)]
        MagasinE = 79,
        [Description("Magasin récepteur")]
        [TagTImp(TImp.Transfert)]
        MagasinR = 80,
        [Description("Tag d'entête de transfert")]
        [TagTImp(TImp.Transfert)]
        EnteteTra = 81,
        [Description("Prix d'achats réel")]
        [TagTImp(TImp.Modele | TImp.Commande | TImp.Reception | TImp.RecCde | TImp.ChangementPrix | TImp.Vente)]
        PA_Reel = 82,
        [TagTImp(TImp.Commande)]
        [Description("Tag d'entête de commandes de rensaren")]
        EnteteCdeRensaren = 83,
        /// <summary>
        /// EnteteCdeRensaren and LigCdeRensaren give Commande imports a second pair of header and
        /// line tags besides EnteteCde and EnteteLigne.
        /// </summary>
        [Description("Tag des lignes de commandes de rensaren")]
        [TagTImp(TImp.Commande)]
        LigCdeRensaren = 84,
    }
    #endregion
}
