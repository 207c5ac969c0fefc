/*
 * Sets up an AvRecherche search box from a single enum value. Assigning TableToUse picks, for the
 * chosen table, the column the selection window shows, the FROM text, the internal reference, the
 * key field name and the title, and passes them to the base class through _Fixe. Each assignment
 * starts from a new BrowseColumnHeader. The header is either filled by hand, with an SQL field and
 * a translated header, or prepared by AutoFormat.ForceFormat for tables whose display follows a
 * format type. Titles and headers are French strings that go through LoadPack.Translate when the
 * property is assigned.
 */
using System.ComponentModel;
using Browse;
using LoadResources;

namespace RenraLix
{
    /// <summary>
    /// AvRecherche on one of the base's reference tables. TableToUse fills in the table, the field
    /// shown, the key that Choix returns and the column of the selection window, so the controls
    /// built on it (AvCollection, AvGT, AvTarification, AvVendeur) only name the table.
    /// </summary>
    public class AvRechFile : AvRecherche
    {
        /// <summary>
        /// Tables que le contrôle sait rechercher.
        /// </summary>
        public enum table
        {
            // Numbered as the first commit's casts read them: 042 ImportManuel (0-4, 13, 18-21,
            // 24, 27), 093 StandardVentes (31, the cashier), 070 CParamPlanAchat (42, the plans).
            Categorie1 = 0, Categorie2 = 1, Categorie3 = 2, Categorie4 = 3,
            Collection = 4,
            Grille_tailles = 5,
            Tarification = 6,
            Vendeur = 7,
            // 007 CronDesigner: owner profile, execution service and stock labels.
            PROFIL = 8,
            REP_REPLICATEUR = 9,
            QuadrilleStock = 10,
            // 009 FicheStock (ParamModeleModif, TabFormChangePrixSolde): product themes and
            // markdown plans.
            Theme = 11,
            Entsol = 12,
            // 004 BaseSetup (record windows): brands, suppliers, tax groups, size groups,
            // customers, customer families, payment methods.
            Marque = 13,
            Fournisseur = 14,
            GroupeTaxe = 15,
            GroupeTaille = 16,
            Membre = 17,
            // 002 LanveTo (AvListeCriteres): the four product levels and the season.
            Niveau1 = 18,
            Niveau2 = 19,
            Niveau3 = 20,
            Niveau4 = 21,
            FamilleClient = 22,
            ModeReglement = 23,
            Saison = 24,
            // 070 Parametrage (settings lookups, VisualRepRecord): stores, store groups,
            // countries, currencies, companies, taxes, postal codes, card types, touch keyboards.
            Magasin = 25,
            GroupeMagasins = 26,
            SousFamille = 27,
            Pays = 28,
            Monnaie = 29,
            Societe = 30,
            Caissier = 31,
            Taxe = 32,
            CodePostal = 33,
            TypeCarte = 34,
            ClaviersTactile = 35,
            // 070 Parametrage: settings lookups; the programmable keyboards also for 004
            // SaisieToucheSequences; the depots' table stands in no SQL of the tree (no search set).
            EtiquetteClient = 36,
            TypeClavier = 37,
            Depot = 38,
            // 045 Echeancier: payment types of the supplier schedules (table regech, 004
            // ParamTypeReglEcheancier).
            TypeReglEcheancier = 39,
            // 034 Clients (ClientsModif): sales sectors.
            SecteurCom = 40,
            // 056 SaisieCodeBarres (inventory count entry): inventories.
            Invent = 41,
            // 070 CParamPlanAchat: the purchase plans (entplan has no label column: no search set).
            PlanAchat = 42,
            // 014 GestionVteBis (ModifCartePaiement): types of internal payment cards.
            CartePaiement,
            // 042 Referencier: the supplier catalogues (param_referencier), and NONE for a
            // mapping screen whose search table is not set yet (no search set).
            ParamReferencier,
            /// <summary>
            /// The members from CartePaiement onward have no explicit value and count on from
            /// PlanAchat = 42. So CartePaiement is 43, ParamReferencier 44, NONE 45, Banque 46,
            /// CompteBanque 47, Alerte 48 and Taille 52. An integer cast to this enum depends on
            /// that order, and a member inserted among them shifts every value after it.
            /// </summary>
            NONE,
            // 019 GestionVte (BRemiseBanque): the banks of the deposit slips; (ParamRemiseBanqueModif)
            // the bank account a deposit is made on.
            Banque, CompteBanque,
            // 087 StockIdeal (AvAlertes): the dynamic stock alerts.
            Alerte,
            // 064 iCatalog: web sites, their templates (canevas), carriers and sizes.
            SiteInternet, Canevas, Transporteur, Taille
        }

        /// <summary>
        /// Choix particuliers (070 Parametrage) : la liste des favoris.
        /// </summary>
        public enum choix
        {
            FAVORIS
        }

        /// <summary>
        /// Backing field of TableToUse. It keeps the last value assigned, even when no case of the
        /// switch set up a search for that value.
        /// </summary>
        private table _TableToUse;

        /// <summary>
        /// The property is shown in the designer under AvRecherche.Data and is not hidden from
        /// serialization. A value picked there is written into the form's designer code and passes
        /// through the setter below when the form is built.
        /// </summary>
        [
          Description("Retourne ou définit la table de recherche"),
          Browsable(true),
          Category("AvRecherche.Data")
        ]
        public table TableToUse
        {
            get { return _TableToUse; }
            // Stores the value first, so the getter reports it even when the switch below changes
            // nothing else.
            set
            {
                _TableToUse = value;
                // A new header is built on each assignment. Once _Fixe clears Columns and adds it,
                // nothing from the previous table's column carries over.
                BrowseColumnHeader Colonne = new BrowseColumnHeader();
                // The switch has no default. For Depot, PlanAchat and NONE, no case matches, so
                // the columns, table, reference, key and title from an earlier assignment stay in
                // place.
                switch (value)
                {
                    // ForceFormat prepares the column for the Collection format type with the
                    // table name as alias. _Fixe then copies Colonne.ChampSQL into Champ, so the
                    // formatting call has to come before _Fixe.
                    case table.Collection:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Collection, "collection");
                        _Fixe(Colonne, "collection", "no_collection", "no_collection", LoadPack.Translate("Sélection d'une collection"));
                        break;
                    case table.Grille_tailles:
                        // Tables without a format type get their shown field and header set
                        // directly. The field is qualified with the table name, which is the same
                        // text passed to _Fixe as the table.
                        Colonne.ChampSQL = "grille_taille.libelle";
                        Colonne.Text = LoadPack.Translate("Grilles de tailles");
                        _Fixe(Colonne, "grille_taille", "no_grille_taille", "no_grille_taille", LoadPack.Translate("Sélection d'une grille de tailles"));
                        break;
                    case table.Tarification:
                        Colonne.ChampSQL = "tarification.libelle";
                        Colonne.Text = LoadPack.Translate("Tarifications");
                        _Fixe(Colonne, "tarification", "no_tarification", "no_tarification", LoadPack.Translate("Sélection d'une tarification"));
                        break;
                    // 070's default cashier setting (ParamType.Caissier, read by the till as a
                    // seller's number): a seller.
                    case table.Caissier:
                    // Caissier has no statements of its own and falls through to this case, so
                    // both values search the seller table. TableToUse still returns whichever
                    // value was assigned.
                    case table.Vendeur:
                        // The seller is shown as the user's settings ask (code, name, first name),
                        // through the same formatting as the lists.
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Vendeur, "v");
                        // ProStyle takes the procStyle that formatting left on the column. Only
                        // the seller and store cases assign it; after a later switch to another
                        // table, the ProStyle they set is not reset.
                        ProStyle = Colonne.procStyle;
                        // The FROM text gives the table the alias v, so the reference is written
                        // v.no_vendeur while the key field name stays bare as no_vendeur.
                        _Fixe(Colonne, "vendeur AS v", "v.no_vendeur", "no_vendeur", LoadPack.Translate("Sélection d'un vendeur"));
                        break;
                    case table.PROFIL:
                        Colonne.ChampSQL = "profil.utilisateur";
                        Colonne.Text = LoadPack.Translate("Profils");
                        _Fixe(Colonne, "profil", "no_profil", "no_profil", LoadPack.Translate("Sélection d'un profil"));
                        break;
                    case table.REP_REPLICATEUR:
                        // Replication services are listed by their url column rather than by a
                        // label.
                        Colonne.ChampSQL = "rep_replicateur.url";
                        Colonne.Text = LoadPack.Translate("Services de réplication");
                        _Fixe(Colonne, "rep_replicateur", "no_rep_replicateur", "no_rep_replicateur", LoadPack.Translate("Sélection d'un service de réplication"));
                        break;
                    case table.QuadrilleStock:
                        // Uses the same etiquette table and libelle field as EtiquetteClient
                        // below. The two cases differ only in whether the reference is qualified
                        // with the table name.
                        Colonne.ChampSQL = "etiquette.libelle";
                        Colonne.Text = LoadPack.Translate("Etiquettes");
                        _Fixe(Colonne, "etiquette", "no_etiquette", "no_etiquette", LoadPack.Translate("Sélection d'une étiquette"));
                        break;
                    case table.Niveau1:
                        // The four product levels share one translated title and differ only in
                        // the format type and table name.
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau1, "niveau1");
                        _Fixe(Colonne, "niveau1", "no_niveau1", "no_niveau1", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau2:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau2, "niveau2");
                        _Fixe(Colonne, "niveau2", "no_niveau2", "no_niveau2", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau3:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau3, "niveau3");
                        _Fixe(Colonne, "niveau3", "no_niveau3", "no_niveau3", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau4:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau4, "niveau4");
                        _Fixe(Colonne, "niveau4", "no_niveau4", "no_niveau4", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Saison:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Saison, "saison");
                        _Fixe(Colonne, "saison", "no_saison", "no_saison", LoadPack.Translate("Sélection d'une saison"));
                        break;
                    case table.Magasin:
                        // As the seller: shown as the user's settings ask, its fields (code first,
                        // read by 093 ModifVente from Donnees[0]) kept with the choice.
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Magasin, "m", "s");
                        ProStyle = Colonne.procStyle;
                        // The LEFT JOIN keeps stores whose no_societe matches no company, so those
                        // stores can still be chosen. ForceFormat was given both aliases, m and s,
                        // that appear in this FROM text.
                        _Fixe(Colonne, "magasin AS m LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)", "m.no_magasin", "no_magasin", LoadPack.Translate("Sélection d'un magasin"));
                        break;
                    case table.GroupeMagasins:
                        Colonne.ChampSQL = "groupe_magasins.libelle";
                        Colonne.Text = LoadPack.Translate("Groupes de magasins");
                        _Fixe(Colonne, "groupe_magasins", "no_groupe_magasins", "no_groupe_magasins", LoadPack.Translate("Sélection d'un groupe de magasins"));
                        break;
                    case table.Pays:
                        Colonne.ChampSQL = "pays.pays";
                        Colonne.Text = LoadPack.Translate("Pays");
                        _Fixe(Colonne, "pays", "no_pays", "no_pays", LoadPack.Translate("Sélection d'un pays"));
                        break;
                    case table.Monnaie:
                        // The table name is plural (monnaies), and the key follows it as
                        // no_monnaies. The shown field is the nom column.
                        Colonne.ChampSQL = "monnaies.nom";
                        Colonne.Text = LoadPack.Translate("Monnaies");
                        _Fixe(Colonne, "monnaies", "no_monnaies", "no_monnaies", LoadPack.Translate("Sélection d'une monnaie"));
                        break;
                    case table.Societe:
                        Colonne.ChampSQL = "societe.nom";
                        Colonne.Text = LoadPack.Translate("Sociétés");
                        _Fixe(Colonne, "societe", "no_societe", "no_societe", LoadPack.Translate("Sélection d'une société"));
                        break;
                    case table.Taxe:
                        Colonne.ChampSQL = "taxe.libelle";
                        Colonne.Text = LoadPack.Translate("Taxes");
                        _Fixe(Colonne, "taxe", "no_taxe", "no_taxe", LoadPack.Translate("Sélection d'une taxe"));
                        break;
                    case table.CodePostal:
                        // Postal codes are listed by town (ville), while the key stays
                        // no_code_postal.
                        Colonne.ChampSQL = "code_postal.ville";
                        Colonne.Text = LoadPack.Translate("Codes postaux");
                        _Fixe(Colonne, "code_postal", "no_code_postal", "no_code_postal", LoadPack.Translate("Sélection d'un code postal"));
                        break;
                    case table.TypeCarte:
                        Colonne.ChampSQL = "typecarte.libelle";
                        Colonne.Text = LoadPack.Translate("Types de cartes");
                        _Fixe(Colonne, "typecarte", "no_typecarte", "no_typecarte", LoadPack.Translate("Sélection d'un type de carte"));
                        break;
                    case table.ClaviersTactile:
                        // The touch keyboards (clavierstactile) and the keyboards (typeclaviers)
                        // are two separate tables, each with its own libelle and key.
                        Colonne.ChampSQL = "clavierstactile.libelle";
                        Colonne.Text = LoadPack.Translate("Claviers tactiles");
                        _Fixe(Colonne, "clavierstactile", "no_clavierstactile", "no_clavierstactile", LoadPack.Translate("Sélection d'un clavier tactile"));
                        break;
                    case table.TypeClavier:
                        Colonne.ChampSQL = "typeclaviers.libelle";
                        Colonne.Text = LoadPack.Translate("Claviers");
                        _Fixe(Colonne, "typeclaviers", "no_typeclaviers", "no_typeclaviers", LoadPack.Translate("Sélection d'un clavier"));
                        break;
                    case table.Marque:
                        // From here on, most references are qualified with the table name
                        // (marque.no_marque) while the key field stays bare. With a single
                        // unaliased table in the FROM text, both forms name the same column.
                        Colonne.ChampSQL = "marque.nom";
                        Colonne.Text = LoadPack.Translate("Marques");
                        _Fixe(Colonne, "marque", "marque.no_marque", "no_marque", LoadPack.Translate("Sélection d'une marque"));
                        break;
                    case table.Fournisseur:
                        Colonne.ChampSQL = "fournisseur.nom";
                        Colonne.Text = LoadPack.Translate("Fournisseurs");
                        _Fixe(Colonne, "fournisseur", "fournisseur.no_fournisseur", "no_fournisseur", LoadPack.Translate("Sélection d'un fournisseur"));
                        break;
                    case table.GroupeTaxe:
                        Colonne.ChampSQL = "groupe_taxe.libelle";
                        Colonne.Text = LoadPack.Translate("Groupes de taxes");
                        _Fixe(Colonne, "groupe_taxe", "groupe_taxe.no_groupe_taxe", "no_groupe_taxe", LoadPack.Translate("Sélection d'un groupe de taxes"));
                        break;
                    case table.GroupeTaille:
                        Colonne.ChampSQL = "groupe_taille.libelle";
                        Colonne.Text = LoadPack.Translate("Groupes de tailles");
                        _Fixe(Colonne, "groupe_taille", "groupe_taille.no_groupe_taille", "no_groupe_taille", LoadPack.Translate("Sélection d'un groupe de tailles"));
                        break;
                    case table.Membre:
                        Colonne.ChampSQL = "membre.nom";
                        Colonne.Text = LoadPack.Translate("Clients");
                        _Fixe(Colonne, "membre", "membre.no_membre", "no_membre", LoadPack.Translate("Sélection d'un client"));
                        break;
                    case table.FamilleClient:
                        // The shown field is the family number itself, the same column as the
                        // reference, so the selection window lists the codes.
                        Colonne.ChampSQL = "familleclient.no_familleclient";
                        Colonne.Text = LoadPack.Translate("Familles de clients");
                        _Fixe(Colonne, "familleclient", "familleclient.no_familleclient", "no_familleclient", LoadPack.Translate("Sélection d'une famille de clients"));
                        break;
                    case table.ModeReglement:
                        Colonne.ChampSQL = "reglement.libelle";
                        Colonne.Text = LoadPack.Translate("Modes de règlement");
                        _Fixe(Colonne, "reglement", "reglement.no_reglement", "no_reglement", LoadPack.Translate("Sélection d'un mode de règlement"));
                        break;
                    case table.EtiquetteClient:
                        // 034 Clients (EtiquetteClient): the label templates (table etiquette of 004).
                        Colonne.ChampSQL = "etiquette.libelle";
                        Colonne.Text = LoadPack.Translate("Etiquettes");
                        _Fixe(Colonne, "etiquette", "etiquette.no_etiquette", "no_etiquette", LoadPack.Translate("Sélection d'une étiquette"));
                        break;
                    case table.SecteurCom:
                        Colonne.ChampSQL = "secteurcom.libelle";
                        Colonne.Text = LoadPack.Translate("Secteurs commerciaux");
                        _Fixe(Colonne, "secteurcom", "secteurcom.no_secteurcom", "no_secteurcom", LoadPack.Translate("Sélection d'un secteur commercial"));
                        break;
                    case table.TypeReglEcheancier:
                        // Supplier-schedule payment types come from regech, listed by libelle with
                        // no_regech as key.
                        Colonne.ChampSQL = "regech.libelle";
                        Colonne.Text = LoadPack.Translate("Types de règlement des échéanciers");
                        _Fixe(Colonne, "regech", "regech.no_regech", "no_regech", LoadPack.Translate("Sélection d'un type de règlement"));
                        break;
                    // The four categories work like the product levels: the format type and table
                    // change, and all four share one translated title.
                    case table.Categorie1:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Categorie1, "categorie1");
                        _Fixe(Colonne, "categorie1", "no_categorie1", "no_categorie1", LoadPack.Translate("Sélection d'une catégorie"));
                        break;
                    case table.Categorie2:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Categorie2, "categorie2");
                        _Fixe(Colonne, "categorie2", "no_categorie2", "no_categorie2", LoadPack.Translate("Sélection d'une catégorie"));
                        break;
                    case table.Categorie3:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Categorie3, "categorie3");
                        _Fixe(Colonne, "categorie3", "no_categorie3", "no_categorie3", LoadPack.Translate("Sélection d'une catégorie"));
                        break;
                    case table.Categorie4:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Categorie4, "categorie4");
                        _Fixe(Colonne, "categorie4", "no_categorie4", "no_categorie4", LoadPack.Translate("Sélection d'une catégorie"));
                        break;
                    case table.Theme:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Theme, "theme");
                        _Fixe(Colonne, "theme", "no_theme", "no_theme", LoadPack.Translate("Sélection d'un thème"));
                        break;
                    case table.SousFamille:
                        // Aliased sf, as the conditions of 009's model record name it.
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Sous_famille, "sf");
                        // As with the seller's v, the alias sf is part of both the FROM text and
                        // the qualified reference, while the key stays no_sous_famille.
                        _Fixe(Colonne, "sous_famille AS sf", "sf.no_sous_famille", "no_sous_famille", LoadPack.Translate("Sélection d'une sous-famille"));
                        break;
                    case table.Entsol:
                        Colonne.ChampSQL = "entsol.libelle";
                        Colonne.Text = LoadPack.Translate("Plans de soldes");
                        _Fixe(Colonne, "entsol", "no_entsol", "no_entsol", LoadPack.Translate("Sélection d'un plan de soldes"));
                        break;
                    case table.Invent:
                        // Inventories are listed by libelle. Like the other unqualified cases, the
                        // reference and the key field are both the bare no_invent.
                        Colonne.ChampSQL = "invent.libelle";
                        Colonne.Text = LoadPack.Translate("Inventaires");
                        _Fixe(Colonne, "invent", "no_invent", "no_invent", LoadPack.Translate("Sélection d'un inventaire"));
                        break;
                    case table.ParamReferencier:
                        Colonne.ChampSQL = "param_referencier.libelle";
                        Colonne.Text = LoadPack.Translate("Référenciers");
                        _Fixe(Colonne, "param_referencier", "param_referencier.no_param_referencier", "no_param_referencier", LoadPack.Translate("Sélection d'un référencier"));
                        break;
                    case table.Banque:
                        // Banks and bank accounts are two tables, each shown by its nom column
                        // with its own qualified reference.
                        Colonne.ChampSQL = "banque.nom";
                        Colonne.Text = LoadPack.Translate("Banques");
                        _Fixe(Colonne, "banque", "banque.no_banque", "no_banque", LoadPack.Translate("Sélection d'une banque"));
                        break;
                    case table.CompteBanque:
                        Colonne.ChampSQL = "comptebanque.nom";
                        Colonne.Text = LoadPack.Translate("Comptes bancaires");
                        _Fixe(Colonne, "comptebanque", "comptebanque.no_comptebanque", "no_comptebanque", LoadPack.Translate("Sélection d'un compte bancaire"));
                        break;
                    case table.CartePaiement:
                        Colonne.ChampSQL = "cp_param.libelle";
                        Colonne.Text = LoadPack.Translate("Types de cartes de paiement");
                        _Fixe(Colonne, "cp_param", "cp_param.no_cp_param", "no_cp_param", LoadPack.Translate("Sélection d'un type de carte de paiement"));
                        break;
                    case table.Alerte:
                        Colonne.ChampSQL = "alerte.libelle";
                        Colonne.Text = LoadPack.Translate("Alertes");
                        _Fixe(Colonne, "alerte", "alerte.no_alerte", "no_alerte", LoadPack.Translate("Sélection d'une alerte"));
                        break;
                    case table.SiteInternet:
                        // The web catalogue tables share the si_ prefix. Transporteur is shown by
                        // nom, and the sizes come from libtaille rather than from an si_ table.
                        Colonne.ChampSQL = "si_site.libelle";
                        Colonne.Text = LoadPack.Translate("Sites Internet");
                        _Fixe(Colonne, "si_site", "si_site.no_si_site", "no_si_site", LoadPack.Translate("Sélection d'un site Internet"));
                        break;
                    case table.Canevas:
                        Colonne.ChampSQL = "si_template.libelle";
                        Colonne.Text = LoadPack.Translate("Canevas");
                        _Fixe(Colonne, "si_template", "si_template.no_si_template", "no_si_template", LoadPack.Translate("Sélection d'un canevas"));
                        break;
                    case table.Transporteur:
                        Colonne.ChampSQL = "si_transporteur.nom";
                        Colonne.Text = LoadPack.Translate("Transporteurs");
                        _Fixe(Colonne, "si_transporteur", "si_transporteur.no_si_transporteur", "no_si_transporteur", LoadPack.Translate("Sélection d'un transporteur"));
                        break;
                    case table.Taille:
                        Colonne.ChampSQL = "libtaille.libelle";
                        Colonne.Text = LoadPack.Translate("Tailles");
                        _Fixe(Colonne, "libtaille", "libtaille.no_libtaille", "no_libtaille", LoadPack.Translate("Sélection d'une taille"));
                        break;
                }
            }
        }

        /// <summary>
        /// Applies one table's settings to the base class. Table and SqlAddTable receive the same
        /// FROM text, including any alias or join. Champ takes the column's SQL field, RefInterne
        /// the possibly qualified reference, and SqlChampDeReference the bare key name. For the
        /// seller, this gives Table "vendeur AS v", RefInterne "v.no_vendeur" and
        /// SqlChampDeReference "no_vendeur".
        /// </summary>
        private void _Fixe(BrowseColumnHeader Colonne, string Table, string Reference, string ChampDeReference, string Titre)
        {
            // Clearing first leaves exactly one column, so repeated assignments of TableToUse
            // never pile up headers.
            Columns.Clear();
            Columns.Add(Colonne);
            this.Table = Table;
            // Read after the case has finished with the column, so Champ matches whatever ChampSQL
            // the case or ForceFormat left on it.
            Champ = Colonne.ChampSQL;
            RefInterne = Reference;
            SqlAddTable = Table;
            SqlChampDeReference = ChampDeReference;
            // The title has already gone through LoadPack.Translate in the case that called this
            // method, so it is stored as passed.
            this.Titre = Titre;
        }
    }
}
