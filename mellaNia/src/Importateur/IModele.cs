/*
 * Imports models from a supplier file in two phases. Import turns each line into a StuctureModele
 * held in _DicListeModele. Lines that share the same key (model code, resolved reference codes and
 * level labels) are merged, and each barcode of the model adds one size with its prices.
 * Enregistrement then retries any reference code still unresolved and hands each valid model to
 * RechercheExistant. RechercheExistant looks for an existing critmod first by barcode, then by
 * model code and brand, and compares it with the stored data through _ControleModification,
 * _CalculPhoto and _ControlGencod. CreationModele picks a size grid compatible with the sub-family
 * and sends the model, critmod, photos and per-store articles to the replicator. Init clears the
 * model dictionary before reading, and Fin sends the mapping instructions gathered in the base
 * class's _Instructions list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;
using TemplateObjet;
using LoadResources;
using mellaNia.Common;
using logger;
using mellaNia.Utilitaire;
using TemplateObjet.ParamsControl;
using RepGestionSQL;
using RepCommon;
using RepGestionBase.Utilitaire.IMessage;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Parametre;
using mellaNia.EDI;
using JaldaNex;
using TemplateObjet.API;
using GestionBase.ClassWrite.StuctureTable;

namespace mellaNia.Importateur
{
    /// <summary>
    /// Extracteur for the model import type. It keeps every model read from the file until
    /// Enregistrement writes it, and it relies on the base class for the option table
    /// _InfoImportation, the column-width helper ALaBonneTaille, the code resolver _CalculNo and
    /// error reporting.
    /// </summary>
    public class IModele : Extracteur
    {
        /// <summary>
        /// One imported picture after resizing and encoding. PhotoBytes is the encoded image and
        /// Md5 is its hex hash; both are compared with the md5 and size columns of the stored photo
        /// sequence.
        /// </summary>
        internal class _Photo
        {
            public System.Byte[] PhotoBytes;
            public String Md5 = "";
        }
        /// <summary>
        /// A model and its critmod as gathered from the file and then completed from the database.
        /// Each No_ field holds a database number. The matching name fields (Sous_Famille, Marque,
        /// Collection and so on) are passed by ref to _CalculNo during reading, and Enregistrement
        /// later uses them as the code in its retry lookups. When a number is still missing, that
        /// code is the only way to find it again.
        /// </summary>
        public class StuctureModele
        {
            /// <summary>
            /// Filled by _CalculPhoto, at most once per model. The list order follows the order of
            /// the names in the photo field, and that order is matched against the stored sequence
            /// index.
            /// </summary>
            internal List<_Photo> Photos = new List<_Photo>();
            /// <summary>
            /// Set only by _ControleModification, and only when the ForceModele option is not 0. It
            /// is true when the code, label, sub-family or any category read from the file differs
            /// from the stored model.
            /// </summary>
            public Boolean ModifModele;

            /// <summary>
            /// Same rule as ModifModele, but for the critmod columns: label, collection, season and
            /// the four level labels.
            /// </summary>
            public Boolean ModifCritmod;

            /// <summary>
            /// Read back from the stored critmod and copied to SCritMod. When it is true,
            /// CreationModele does not fetch stored prices for a store and skips existing articles.
            /// It can also be set on a new critmod when prices differ between sizes.
            /// </summary>
            public Boolean Pm;

            /// <summary>
            /// Set by _ControlGencod when every barcode already exists as expected, and by
            /// CreationModele after a successful send. In graphic mode, Enregistrement drops the
            /// models flagged here.
            /// </summary>
            public Boolean DejaImporter;

            /// <summary>
            /// Set by _CalculPhoto when the imported photos differ from the stored sequence in
            /// count, hash or size, or when there is no critmod to compare with. CreationModele
            /// writes photos only when it is true.
            /// </summary>
            public Boolean ModifPhoto;
            public String Code_Modele = "";

            public String LibelleModele = "";

            public String No_Sous_Famille = "";

            public String No_Marque = "";

            public String No_Categorie1 = "";

            public String No_Categorie2 = "";

            public String No_Categorie3 = "";

            public String No_Categorie4 = "";

            public String No_Saison = "";

            public String No_Collection = "";

            public String No_Magasin = "";

            public String LibelleCritere = "";

            public String N1 = "";

            public String N2 = "";

            public String N3 = "";

            public String N4 = "";

            public String Sous_Famille = "";

            public String Marque = "";

            public String Categorie1 = "";

            public String Categorie2 = "";

            public String Categorie3 = "";

            public String Categorie4 = "";

            public String Saison = "";

            public String Collection = "";

            public String Magasin = "";

            /// <summary>
            /// Sizes keyed by barcode. Import adds a barcode only the first time it appears for a
            /// model; a repeat either updates prices (DoubleLigne) or is reported.
            /// </summary>
            public Dictionary<String, structureTaille> Tailles = new Dictionary<String, structureTaille>();

            /// <summary>
            /// Empty for a model not yet in the database. It is filled by readModele_DatasTraitment
            /// or _ControleModification and passed to SModele.SetNo_Modele.
            /// </summary>
            public String No_Modele = "";

            /// <summary>
            /// Empty until a stored critmod is found. Several steps branch on it: _CalculPhoto
            /// compares photos only when it is set, CreationModele fetches stored prices and sizes
            /// only when it is set, and Pm is raised only when it is empty.
            /// </summary>
            public String No_CritMod = "";

            /// <summary>
            /// Empty for a new model. CreationModele uses an empty value as the sign that a grid
            /// must be chosen, rather than changed.
            /// </summary>
            public String No_Grille_Taille = "";

            /// <summary>
            /// "%nil%" is kept when the stored critmod has no photo sequence. _ControleModification
            /// resets it to this value for a null column, and CreationModele passes it on as the
            /// quarantine sequence number.
            /// </summary>
            public String No_SequencePhoto = "%nil%";

            /// <summary>
            /// Raw text of the photo column, not truncated. _CalculPhoto splits it with the
            /// SeparateurPhoto option and prefixes each name with the CheminPhotos option.
            /// </summary>
            public String CheminDeLaPhoto = "";
        }

        /// <summary>
        /// One size of a candidate grid as read in CreationModele. Libelle is the trimmed,
        /// lower-cased label that also serves as the dictionary key, and No_LibTaille is the number
        /// written on barcodes and articles.
        /// </summary>
        private class _ITaille
        {
            public Int32 Ordre;

            public String No_LibTaille = "";

            public String Libelle = "";

            public String LibelleGrille = "";
        }

        /// <summary>
        /// One barcode of a model with the prices read from the file. PCF is written as the
        /// article's PA_HC and PA_Reel as its PA and average cost, Pv is the default tarification
        /// price, and StockA is written as qsm when the alert stock column is active.
        /// </summary>
        public class structureTaille
        {
            public System.Decimal PCF;

            public System.Decimal PA_Reel;

            public System.Decimal Pv;

            public System.Decimal PARevient;
          
            public Int32 StockA;

            public String Taille = "";

            public String Gencod = "";
        }

        /// <summary>
        /// Keyed by the CleDUnicite string built in Import. Entries are shared by reference with
        /// callers of DicListeModele.
        /// </summary>
        private Dictionary<String, StuctureModele> _DicListeModele = new Dictionary<string, StuctureModele>();

        /// <summary>
        /// Store numbers given to the constructor. They are used whenever a model has no store of
        /// its own, and _ControlGencod takes their count as the expected number of rows per
        /// barcode, so this list must not be null when _ControlGencod runs.
        /// </summary>
        private List<String> _ListMagasin = null;

        /// <summary>
        /// Season number applied by Import when the season column is inactive.
        /// </summary>
        private String _No_Saison = "";

        /// <summary>
        /// Brand number applied by Import when the brand column is inactive. Enregistrement does
        /// not re-query the brand in that case.
        /// </summary>
        private String _No_Marque = "";

        /// <summary>
        /// Returns the live dictionary, not a copy. After Enregistrement in graphic mode it holds
        /// only the models that were not marked as imported.
        /// </summary>
        public Dictionary<String, StuctureModele> DicListeModele
        {
            get
            {
                return _DicListeModele;
            }
        }

        /// <summary>
        /// Wraps the flag that Import passes by ref to _CalculNo for sub-family codes, so a caller
        /// can read or preset it between runs.
        /// </summary>
        public Boolean OpenSous_Famille
        {
            get
            {
                return _OpenSous_Famille;
            }
            set
            {
                _OpenSous_Famille = value;
            }
        }

        /// <summary>
        /// Wraps the flag passed by ref to _CalculNo for collection codes.
        /// </summary>
        public Boolean OpenCollection
        {
            get
            {
                return _OpenCollection;
            }
            set
            {
                _OpenCollection = value;
            }
        }

        /// <summary>
        /// Wraps the flag passed by ref to _CalculNo for store codes.
        /// </summary>
        public Boolean OpenMagasin
        {
            get
            {
                return _OpenMagasin;
            }
            set
            {
                _OpenMagasin = value;
            }
        }

        /// <summary>
        /// Wraps the flag passed by ref to _CalculNo for season codes.
        /// </summary>
        public Boolean OpenSaison
        {
            get
            {
                return _OpenSaison;
            }
            set
            {
                _OpenSaison = value;
            }
        }

        /// <summary>
        /// Wraps the flag passed by ref to _CalculNo for brand codes.
        /// </summary>
        public Boolean OpenMarque
        {
            get
            {
                return _OpenMarque;
            }
            set
            {
                _OpenMarque = value;
            }
        }

        /// <summary>
        /// Wraps the flag passed by ref to _CalculNo for the first category; the next three
        /// properties do the same for categories 2 to 4.
        /// </summary>
        public Boolean OpenCategorie1
        {
            get
            {
                return _OpenCategorie1;
            }
            set
            {
                _OpenCategorie1 = value;
            }
        }

        public Boolean OpenCategorie2
        {
            get
            {
                return _OpenCategorie2;
            }
            set
            {
                _OpenCategorie2 = value;
            }
        }

        public Boolean OpenCategorie3
        {
            get
            {
                return _OpenCategorie3;
            }
            set
            {
                _OpenCategorie3 = value;
            }
        }

        public Boolean OpenCategorie4
        {
            get
            {
                return _OpenCategorie4;
            }
            set
            {
                _OpenCategorie4 = value;
            }
        }

        /// <summary>
        /// Read-only access to the referencier parameter number. Every mapping query of
        /// Enregistrement formats it in as the second argument.
        /// </summary>
        public String No_Param_Referencier
        {
            get
            {
                return _No_Param_Referencier;
            }
        }

        /// <summary>
        /// No_Collection, ForcerMonnaies and No_Monnaies go to the base class. Season, brand and
        /// the store list are kept here as defaults for inactive columns and as the target stores
        /// for articles.
        /// </summary>
        public IModele(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, String No_Param_Referencier, String No_Collection, String No_Marque, String No_Saison, List<String> ListMagasin, Boolean ForcerMonnaies, String No_Monnaies)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, ForcerMonnaies, No_Monnaies)
        {
            // Stored as given; an empty string leaves the season unset when its column is
            // inactive.
            this._No_Saison = No_Saison;
            // Kept by reference, so changes the caller makes to the list are seen at write time.
            this._ListMagasin = ListMagasin;
            this._No_Marque = No_Marque;
        }

        /// <summary>
        /// Identifies this extractor as the model import.
        /// </summary>
        public override TImp TypeImport
        {
            get
            {
                return TImp.Modele;
            }
        }

        /// <summary>
        /// Reads one file line into a model keyed by code, the sub-family, brand and category
        /// codes, the store code and the level labels; lines with the same key add sizes to one
        /// model.
        /// </summary>
        protected override void Import(ProgressTraitment Source, Int32 Cpt, String Ligne)
        {
            // A new structure is built for every line. If the key already exists, it is replaced
            // at the lookup further down by the stored one, so values read from later lines for
            // model-level fields are dropped and only their sizes are merged.
            StuctureModele stModele = new StuctureModele();
            // Collection and season codes go into CleDUnicite2, which is never used, so they do
            // not split models.
            String CleDUnicite = "";
            // Receives the collection and season codes from _CalculNo.
            String CleDUnicite2 = null;

            // Table descriptions are fetched on every line. They are used only for column widths
            // through ALaBonneTaille and for the sub-family length check.
            RepCommon.InfoTable infogAMagasin = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
            RepCommon.InfoTable infogACollection = _IExtracteur.InfoTables.ReturnObject("ref_collection");
            RepCommon.InfoTable infogASaison = _IExtracteur.InfoTables.ReturnObject("ref_saison");
            RepCommon.InfoTable infogASousFamille = _IExtracteur.InfoTables.ReturnObject("ref_sous_famille");
            RepCommon.InfoTable infogAMarque = _IExtracteur.InfoTables.ReturnObject("ref_marque");
            RepCommon.InfoTable infogACategorie1 = _IExtracteur.InfoTables.ReturnObject("ref_categorie1");
            RepCommon.InfoTable infogACategorie2 = _IExtracteur.InfoTables.ReturnObject("ref_categorie2");
            RepCommon.InfoTable infogACategorie3 = _IExtracteur.InfoTables.ReturnObject("ref_categorie3");
            RepCommon.InfoTable infogACategorie4 = _IExtracteur.InfoTables.ReturnObject("ref_categorie4");
            RepCommon.InfoTable infogAModele = _IExtracteur.InfoTables.ReturnObject("modele");
            RepCommon.InfoTable infogACritmod = _IExtracteur.InfoTables.ReturnObject("critmod");
            RepCommon.InfoTable infogAniveau1 = _IExtracteur.InfoTables.ReturnObject("niveau1");
            RepCommon.InfoTable infogAniveau2 = _IExtracteur.InfoTables.ReturnObject("niveau2");
            RepCommon.InfoTable infogAniveau3 = _IExtracteur.InfoTables.ReturnObject("niveau3");
            RepCommon.InfoTable infogAniveau4 = _IExtracteur.InfoTables.ReturnObject("niveau4");
            RepCommon.InfoTable infogAtailles = _IExtracteur.InfoTables.ReturnObject("libtaille");

            // Each DescriptionChamp gives the width a value is cut to. infoSous_Famille.Taille is
            // also the limit for the concatenated group codes.
            RepCommon.DescriptionChamp infoMagasin = infogAMagasin.Champs.ReturnObject("code_magasin");
            RepCommon.DescriptionChamp infoCollection = infogACollection.Champs.ReturnObject("code_collection");
            RepCommon.DescriptionChamp infoSaison = infogASaison.Champs.ReturnObject("code_saison");
            RepCommon.DescriptionChamp infoSous_Famille = infogASousFamille.Champs.ReturnObject("code_sous_famille");
            RepCommon.DescriptionChamp infoMarque = infogAMarque.Champs.ReturnObject("code_marque");
            RepCommon.DescriptionChamp infoCategorie1 = infogACategorie1.Champs.ReturnObject("code_categorie1");
            RepCommon.DescriptionChamp infoCategorie2 = infogACategorie2.Champs.ReturnObject("code_categorie2");
            RepCommon.DescriptionChamp infoCategorie3 = infogACategorie3.Champs.ReturnObject("code_categorie3");
            RepCommon.DescriptionChamp infoCategorie4 = infogACategorie4.Champs.ReturnObject("code_categorie4");
            RepCommon.DescriptionChamp infoModele = infogAModele.Champs.ReturnObject("code_modele");
            RepCommon.DescriptionChamp infoLibelleModele = infogAModele.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoLibelleCrit = infogACritmod.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoliblevel1 = infogAniveau1.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoliblevel2 = infogAniveau2.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoliblevel3 = infogAniveau3.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoliblevel4 = infogAniveau4.Champs.ReturnObject("libelle");
            RepCommon.DescriptionChamp infoTaille = infogAtailles.Champs.ReturnObject("libelle");

            // The model code is the one column that is always required; it also starts the
            // uniqueness key.
            InfoChamp infoChampGTModele = _InfoImportation[ChampDImportation.Code_modele];
            if (infoChampGTModele.Actif)
            {
                
                // The code is cut to the code_modele width before it enters the key. Two supplier
                // codes that differ only beyond that width therefore end up in one model.
                stModele.Code_Modele = ALaBonneTaille(infoChampGTModele.Champ, infoModele);
                CleDUnicite += stModele.Code_Modele;
            }
            else
                throw new UEG_Exception(16777319, LoadPack.Translate("Modèles"));
            
            
            // With RFSRensaren true, only Groupe3 is read and resolved with the
            // _RSousFamilleNormal query. Otherwise the four group columns are concatenated and
            // resolved with _RSousFamille.
            if (_InfoImportation[OptionImportion.RFSRensaren].TBool == TBool.True)
            {
                InfoChamp infoChampGTGroupe3 = _InfoImportation[ChampDImportation.Groupe3];
                if (infoChampGTGroupe3.Actif)
                {
                    // CleDUnicite is passed by ref, so _CalculNo may extend it. This is how
                    // sub-family, brand, category and store codes enter the model key, while
                    // collection and season go to CleDUnicite2.
                    stModele.No_Sous_Famille = _CalculNo(Source, infoChampGTGroupe3.Champ, _ErrSous_Famille,
                               _RSousFamilleNormal, ref _OpenSous_Famille, ref stModele.Sous_Famille,
                               "ref_sous_famille", "code_sous_famille", LoadPack.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref CleDUnicite);
                    
                }
                else
                    throw new UEG_Exception(16777319, LoadPack.Translate("Sous-Famille"));
            }
            else
            {
                // The four group columns are read in a fixed order, from Groupe0 to Groupe3.
                InfoChamp cs1 = _InfoImportation[ChampDImportation.Groupe0];
                InfoChamp cs2 = _InfoImportation[ChampDImportation.Groupe1];
                InfoChamp cs3 = _InfoImportation[ChampDImportation.Groupe2];
                InfoChamp cs4 = _InfoImportation[ChampDImportation.Groupe3];
                // Inactive groups are skipped and empty active ones add nothing. For example,
                // active groups "A1", "B", "" and "C2" give "A1BC2", with no separator between
                // parts.
                String RFSName = "";
                // Counts the active groups whatever their content, so it can tell "no group
                // configured" from "configured but empty".
                Int32 decompteactifsf = 0;
                if (cs1.Actif)
                {
                    RFSName += cs1.Champ;
                    decompteactifsf++;
                }
                if (cs2.Actif)
                {
                    RFSName += cs2.Champ;
                    decompteactifsf++;
                }
                if (cs3.Actif)
                {
                    RFSName += cs3.Champ;
                    decompteactifsf++;
                }
                if (cs4.Actif)
                {
                    RFSName += cs4.Champ;
                    decompteactifsf++;
                }
                // The concatenated group codes must fit the sub-family code column, for example
                // 2+3+2+3 characters need a column of at least 10.
                if (RFSName.Length > infoSous_Famille.Taille)
                {
                    // Raised before any lookup, so an over-long code never reaches the database.
                    throw new UEG_Exception(16777331);
                }
                // An empty result with no active group leaves the sub-family unset; an active
                // group with empty data is an error.
                if (RFSName == "")
                {
                    // An active group with empty data aborts the line through the base class's
                    // error handling.
                    if (decompteactifsf != 0)
                    {
                        throw new UEG_Exception(16777319, LoadPack.Translate("Sous-Famille"));
                    }
                }
                else
                {
                    // The concatenated code is resolved with _RSousFamille, unlike the
                    // single-group branch above.
                    stModele.No_Sous_Famille = _CalculNo(Source, RFSName, _ErrSous_Famille,
                               _RSousFamille, ref _OpenSous_Famille, ref stModele.Sous_Famille,
                               "ref_sous_famille", "code_sous_famille", LoadPack.Translate("Le code RFS fournisseur ({0}) n'est pas défini"), ref CleDUnicite);
                }
            }
            // Brand codes take part in the key. An inactive column gives every model the
            // constructor's brand and leaves Marque empty.
            InfoChamp infoChampChampMarque = _InfoImportation[ChampDImportation.Marque];
            if (infoChampChampMarque.Actif)
            {
                stModele.No_Marque = _CalculNo(Source, ALaBonneTaille(infoChampChampMarque.Champ, infoMarque),
                                           _ErrMarque, _RMarque, ref _OpenMarque, ref stModele.Marque,
                                           "ref_marque", "code_marque", LoadPack.Translate("Le code marque ({0}) n'est pas défini"), ref CleDUnicite);
            }
            else
            {                
                // With an empty constructor value, the model keeps an empty brand number.
                stModele.No_Marque = _No_Marque;               

            }
            // Collection and season codes go to CleDUnicite2, so one model can carry only the
            // first line's collection and season.
            InfoChamp infoChampGTCollection = _InfoImportation[ChampDImportation.Collection];
            if (infoChampGTCollection.Actif)
            {
                stModele.No_Collection = _CalculNo(Source, ALaBonneTaille(infoChampGTCollection.Champ, infoCollection),
                                                   _ErrCollection, _RCollection, ref _OpenCollection,
                                                   ref stModele.Collection, "ref_collection", "code_collection", LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref CleDUnicite2);
            }
            else
            {
                // Falls back to the collection given to the base constructor.
                stModele.No_Collection = _No_Collection;
            }

            InfoChamp infoChampChampSaison = _InfoImportation[ChampDImportation.Saison];
            if (infoChampChampSaison.Actif)
            {
                stModele.No_Saison = _CalculNo(Source, ALaBonneTaille(infoChampChampSaison.Champ, infoSaison),
                                               _ErrSaison, _RSaison, ref _OpenSaison, ref stModele.Saison,
                                               "ref_saison", "code_saison", LoadPack.Translate("Le code saison ({0}) n'est pas défini"), ref CleDUnicite2);
            }
            else
            {
                // Falls back to the season given to the constructor.
                stModele.No_Saison = _No_Saison;
            }



            // Unlike brand, a category is resolved only when its column is active and non-empty;
            // an empty cell is treated like an inactive column.
            InfoChamp infoChampGTCategorie1 = _InfoImportation[ChampDImportation.Categorie1];

            if (infoChampGTCategorie1.Actif && infoChampGTCategorie1.Champ != "")
            {
                stModele.No_Categorie1 = _CalculNo(Source, ALaBonneTaille(infoChampGTCategorie1.Champ, infoCategorie1),
                                                   _ErrCategorie1, _RCat1, ref _OpenCategorie1, ref stModele.Categorie1,
                                                   "ref_categorie1", "code_categorie1", LoadPack.Translate("Le code categorie1 ({0}) n'est pas défini"), ref CleDUnicite);
            }
            else
            {
                // "16384" is used as the default number whenever the category is inactive or
                // empty.
                stModele.No_Categorie1 = "16384";
            }

            // Same rule as the first category, with the _RCat2 query.
            InfoChamp infoChampGTCategorie2 = _InfoImportation[ChampDImportation.Categorie2];

            if (infoChampGTCategorie2.Actif && infoChampGTCategorie2.Champ != "")
            {
                stModele.No_Categorie2 = _CalculNo(Source, ALaBonneTaille(infoChampGTCategorie2.Champ, infoCategorie2),
                                                   _ErrCategorie2, _RCat2, ref _OpenCategorie2, ref stModele.Categorie2,
                                                   "ref_categorie2", "code_categorie2", LoadPack.Translate("Le code categorie2 ({0}) n'est pas défini"), ref CleDUnicite);
            }
            else
            {
                stModele.No_Categorie2 = "16384";
            }

            // Same rule as the first category, with the _RCat3 query.
            InfoChamp infoChampGTCategorie3 = _InfoImportation[ChampDImportation.Categorie3];

            if (infoChampGTCategorie3.Actif && infoChampGTCategorie3.Champ != "")
            {
                stModele.No_Categorie3 = _CalculNo(Source, ALaBonneTaille(infoChampGTCategorie3.Champ, infoCategorie3),
                                                   _ErrCategorie3, _RCat3, ref _OpenCategorie3, ref stModele.Categorie3,
                                                   "ref_categorie3", "code_categorie3", LoadPack.Translate("Le code categorie3 ({0}) n'est pas défini"), ref CleDUnicite);
            }
            else
            {
                stModele.No_Categorie3 = "16384";
            }

            // Same rule as the first category, with the _RCat4 query.
            InfoChamp infoChampGTCategorie4 = _InfoImportation[ChampDImportation.Categorie4];
            if (infoChampGTCategorie4.Actif && infoChampGTCategorie4.Champ != "")
            {
                stModele.No_Categorie4 = _CalculNo(Source, ALaBonneTaille(infoChampGTCategorie4.Champ, infoCategorie4),
                                                   _ErrCategorie4, _RCat4, ref _OpenCategorie4, ref stModele.Categorie4,
                                                   "ref_categorie4", "code_categorie4", LoadPack.Translate("Le code categorie4 ({0}) n'est pas défini"), ref CleDUnicite);
            }
            else
            {
                stModele.No_Categorie4 = "16384";
            }

            // An inactive store column leaves No_Magasin empty. Later steps then use the
            // constructor's store list instead of a single store.
            InfoChamp infoChampGTMagasin = _InfoImportation[ChampDImportation.Magasin];
            if (infoChampGTMagasin.Actif)
            {
                stModele.No_Magasin = _CalculNo(Source, ALaBonneTaille(infoChampGTMagasin.Champ, infoMagasin),
                                                _ErrMagasin, _RMagasin, ref _OpenMagasin,
                                                ref stModele.Magasin, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref CleDUnicite);
            }

            // Labels are not part of the key, so only the first line of a model sets them.
            InfoChamp infoChampChampLibModele = _InfoImportation[ChampDImportation.LibModele];
            if (infoChampChampLibModele.Actif)
            {
                stModele.LibelleModele = ALaBonneTaille(infoChampChampLibModele.Champ, infoLibelleModele);
            }

            // The critmod label is cut to the critmod.libelle width and, like the model label, is
            // kept only from the first line.
            InfoChamp infoChampChampLibCrit = _InfoImportation[ChampDImportation.LibCrit];
            if (infoChampChampLibCrit.Actif)
            {
                stModele.LibelleCritere = ALaBonneTaille(infoChampChampLibCrit.Champ, infoLibelleCrit);
            }


            // Each active level adds a dash and its label to the key, even when the label is
            // empty, so keys keep their position structure. For example, code "AB12" with level 1
            // "RED" and an active, empty level 3 gives "AB12" followed by whatever _CalculNo
            // added, then "-RED-".
            InfoChamp infoChampChampNiveau1 = _InfoImportation[ChampDImportation.Niveau1];
            if (infoChampChampNiveau1.Actif)
            {
                stModele.N1 = ALaBonneTaille(infoChampChampNiveau1.Champ, infoliblevel1);
                CleDUnicite += "-" + stModele.N1;
            }
            InfoChamp infoChampChampNiveau2 = _InfoImportation[ChampDImportation.Niveau2];
            if (infoChampChampNiveau2.Actif)
            {
                stModele.N2 = ALaBonneTaille(infoChampChampNiveau2.Champ, infoliblevel2);
                CleDUnicite += "-" + stModele.N2;
            }

            InfoChamp infoChampChampNiveau3 = _InfoImportation[ChampDImportation.Niveau3];
            if (infoChampChampNiveau3.Actif)
            {
                stModele.N3 = ALaBonneTaille(infoChampChampNiveau3.Champ, infoliblevel3);
                CleDUnicite += "-" + stModele.N3;
            }

            InfoChamp infoChampChampNiveau4 = _InfoImportation[ChampDImportation.Niveau4];
            if (infoChampChampNiveau4.Actif)
            {
                stModele.N4 = ALaBonneTaille(infoChampChampNiveau4.Champ, infoliblevel4);
                CleDUnicite += "-" + stModele.N4;
            }


            // The photo path is taken whole, without width cutting, since it is never stored as
            // is.
            InfoChamp infoChampCheminDePhoto = _InfoImportation[ChampDImportation.Photo];
            if (infoChampCheminDePhoto.Actif)
            {
                stModele.CheminDeLaPhoto = infoChampCheminDePhoto.Champ;
            }


            // The first line of a model registers it. Its model-level fields are the ones that are
            // kept.
            if (!_DicListeModele.ContainsKey(CleDUnicite))
            {
                _DicListeModele.Add(CleDUnicite, stModele);
            }
            else
            {
                stModele = _DicListeModele[CleDUnicite];
            }

            // The barcode comes from the base class's Gencod helper, which reads the raw line.
            String Gencod = this.Gencod(Ligne);
            
            // Lines without a barcode add no size, but the model itself is still registered.
            if (Gencod != "")
            {
                // Only the first occurrence of a barcode in a model creates a size.
                if (!stModele.Tailles.ContainsKey(Gencod))
                {
                    // A new size starts with zero prices and alert stock, so inactive price
                    // columns leave 0.
                    structureTaille _ITaille = new structureTaille();

                    // The size label is cut to the libtaille.libelle width. CreationModele and
                    // _ReturnGrille later look it up as stored here in the grid dictionaries.
                    InfoChamp infoChampGTTaille = _InfoImportation[ChampDImportation.Taille];
                    if (infoChampGTTaille.Actif)
                    {
                        _ITaille.Taille = ALaBonneTaille(infoChampGTTaille.Champ, infoTaille);
                        // An empty size falls back to the translated single-size label "tu".
                        if (_ITaille.Taille == "")
                        {
                            // The fallback label is also cut to the column width.
                            _ITaille.Taille = ALaBonneTaille(LoadPack.Translate("tu"), infoTaille);
                        }
                    }
                    else
                    {
                        _ITaille.Taille = ALaBonneTaille(LoadPack.Translate("tu"), infoTaille);
                    }

                    _ITaille.Gencod = Gencod;

                    // A price that fails to convert is set to 0 and reported, and the line is
                    // still accepted.
                    InfoChamp infoChampChampPrixAchatCatalogue = _InfoImportation[ChampDImportation.PA];
                    if (infoChampChampPrixAchatCatalogue.Actif)
                    {
                        try
                        {
                            _ITaille.PCF = infoChampChampPrixAchatCatalogue.ChampNumeric;
                        }
                        catch
                        {
                            _ITaille.PCF = 0;
                            MessageErr(LoadPack.StringFormat("Pas de prix d'achats catalogue pour le modèle : {0}", stModele.Code_Modele));
                        }
                    }

                    // The real purchase price follows the same rule as the catalogue price.
                    InfoChamp infoChampChampPrixAchatReel = _InfoImportation[ChampDImportation.PA_Reel];
                    if (infoChampChampPrixAchatReel.Actif)
                    {
                        try
                        {
                            _ITaille.PA_Reel = infoChampChampPrixAchatReel.ChampNumeric;
                        }
                        catch
                        {
                            _ITaille.PA_Reel = 0;
                            MessageErr(LoadPack.StringFormat("Pas de prix d'achats réel pour le modèle : {0}", stModele.Code_Modele));
                        }
                    }
                    else
                    {
                        // Without a real purchase price column, the catalogue price is used for
                        // both.
                        _ITaille.PA_Reel = _ITaille.PCF;
                    }

                    // With the selling price column inactive, Pv stays at 0, and CreationModele
                    // reports the size as having a zero price.
                    InfoChamp infoChampChampPrixVente = _InfoImportation[ChampDImportation.PV];
                    if (infoChampChampPrixVente.Actif)
                    {
                        try
                        {
                            _ITaille.Pv = infoChampChampPrixVente.ChampNumeric;
                        }
                        catch
                        {
                            _ITaille.Pv = 0;
                            MessageErr(LoadPack.StringFormat("Pas de prix de ventes pour le modèle : {0}", stModele.Code_Modele));
                        }                        
                    }
                    // With TypeDePrix set, prices are read in hundredths: 1250 becomes 12.50.
                    if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                    {
                        // Applied after all three prices are read, so the real price copied from
                        // PCF is divided only once.
                        _ITaille.PCF = _ITaille.PCF / 100;
                        _ITaille.PA_Reel = _ITaille.PA_Reel / 100;
                        _ITaille.Pv = _ITaille.Pv / 100;
                    }
                    // A bad alert stock value is set to 0 without any message, unlike the prices.
                    InfoChamp infoChampChampStockAlert = _InfoImportation[ChampDImportation.StockAlert];
                    if (infoChampChampStockAlert.Actif)
                    {
                        try
                        {
                            _ITaille.StockA = infoChampChampStockAlert.ChampInt;
                        }
                        catch
                        {
                            _ITaille.StockA = 0;
                        }
                    }
                    // Added only after every field is filled, so a thrown exception above leaves
                    // no half-built size.
                    stModele.Tailles.Add(Gencod, _ITaille);
                }
                else
                {
                    // With DoubleLigne, a repeated barcode carries the purchase price when Cpt is
                    // 0 and the selling price when Cpt is 1; other values change nothing.
                    if ((TBool)_InfoImportation[OptionImportion.DoubleLigne].Donnee == TBool.True)
                    {
                        // Unlike on the first line, the numeric reads here are not inside a try
                        // block, so a bad value leaves Import through an exception.
                        structureTaille _ITaille = stModele.Tailles[Gencod];
                        switch (Cpt)
                        {
                            // The catalogue price overwrites both purchase prices. A real price
                            // read on the first line for this barcode is replaced.
                            case 0:
                                InfoChamp infoChampChampPrixAchatCatalogue = _InfoImportation[ChampDImportation.PA];
                                if (infoChampChampPrixAchatCatalogue.Actif)
                                {
                                    _ITaille.PCF = infoChampChampPrixAchatCatalogue.ChampNumeric;
                                    _ITaille.PA_Reel = infoChampChampPrixAchatCatalogue.ChampNumeric;
                                }
                                if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                                {
                                    _ITaille.PCF = _ITaille.PCF / 100;
                                    _ITaille.PA_Reel = _ITaille.PA_Reel / 100;
                                }
                                break;
                            // Only the selling price changes on this line; purchase prices keep
                            // their earlier values.
                            case 1:
                                InfoChamp infoChampChampPrixVente = _InfoImportation[ChampDImportation.PV];

                                if (infoChampChampPrixVente.Actif)
                                {
                                    _ITaille.Pv = infoChampChampPrixVente.ChampNumeric;
                                }

                                if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                                {
                                    _ITaille.Pv = _ITaille.Pv / 100;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // The first entry for the barcode is kept unchanged.
                        MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", Gencod));
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant d'enregistrer le tout dans la base.
        /// </summary>
        /// <param name="Source"></param>
        public override void Enregistrement(ProgressTraitment Source)
        {

            // The progress total is the number of models, including those that will be skipped.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Importation des modèles"), LoadResources.LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, this._DicListeModele.Values.Count);
            Source.Stats.Invalidate();

            _IExtracteur.Message(LoadResources.LoadPack.Translate("Vérification et importation des modéles"));

            // The column descriptions are fetched once. The loop tests only their Actif flags to
            // know which codes can be re-queried.
            InfoChamp infoChampMagasin = _InfoImportation[ChampDImportation.Magasin];
            InfoChamp infoChampCollection = _InfoImportation[ChampDImportation.Collection];
            InfoChamp infoChampSaison = _InfoImportation[ChampDImportation.Saison];
            InfoChamp infoChampMarque = _InfoImportation[ChampDImportation.Marque];

            // Counts the sub-family sources configured: the four groups when RFSRensaren's numeric
            // value is 0, otherwise only Groupe3. At zero, a missing sub-family is not checked
            // here.
            Int32 decompteactifsf = 0;
            if ((Int32)_InfoImportation[OptionImportion.RFSRensaren].TBool == 0)
            {
                InfoChamp c0 = _InfoImportation[ChampDImportation.Groupe0];
                InfoChamp c1 = _InfoImportation[ChampDImportation.Groupe1];
                InfoChamp c2 = _InfoImportation[ChampDImportation.Groupe2];
                InfoChamp c3 = _InfoImportation[ChampDImportation.Groupe3];
                    if (c0.Actif)
                        decompteactifsf++;
                    if (c1.Actif)
                        decompteactifsf++;
                    if (c2.Actif)
                        decompteactifsf++;
                    if (c3.Actif)
                        decompteactifsf++;
            }
            else
            {
                InfoChamp infoChampGTGroupe3 = _InfoImportation[ChampDImportation.Groupe3];
                if (infoChampGTGroupe3.Actif)
                    decompteactifsf++;
            }

            InfoChamp infoChampGTCategorie1 = _InfoImportation[ChampDImportation.Categorie1];
            InfoChamp infoChampGTCategorie2 = _InfoImportation[ChampDImportation.Categorie2];
            InfoChamp infoChampGTCategorie3 = _InfoImportation[ChampDImportation.Categorie3];
            InfoChamp infoChampGTCategorie4 = _InfoImportation[ChampDImportation.Categorie4];

            // Models are handled one by one. A failure only skips that model, so the others are
            // still written.
            foreach (StuctureModele stModele in this._DicListeModele.Values)
            {
                // Lets the user cancel between models.
                Source.CancelCheck();
                // Collects every missing code of the model before deciding, so one message is
                // written for each unresolved code.
                Boolean failsomething = false;
                // Codes that _CalculNo left unresolved during reading are looked up again here;
                // any failure skips the model.
                if (!_AModifier(stModele.No_Sous_Famille) && decompteactifsf > 0)
                {
                    // Only the concatenated-group mode re-queries the sub-family. In the other
                    // mode a missing number goes straight to the error message.
                    if ((Int32)_InfoImportation[OptionImportion.RFSRensaren].TBool == 0)
                    {
                        // The stored sub-family code is quote-doubled and formatted into
                        // _RSousFamille with the referencier number as the second argument.
                        stModele.No_Sous_Famille = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RSousFamille, stModele.Sous_Famille.Replace("'", "''"), _No_Param_Referencier));
                    }
                    if (!_AModifier(stModele.No_Sous_Famille))
                    {
                        MessageErr(LoadPack.StringFormat("Le code sous-famille ({0}) n'est pas défini pour le modèle {1}", stModele.Sous_Famille.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // A store code is retried only when the column is active. An inactive store column
                // means the constructor's store list is used later.
                if (!_AModifier(stModele.No_Magasin) && infoChampMagasin.Actif)
                {
                    stModele.No_Magasin = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RMagasin, stModele.Magasin.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Magasin))
                    {
                        MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini pour le modèle {1}", stModele.Magasin.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Collection codes are retried with _RCollection in the same way as the store.
                if (!_AModifier(stModele.No_Collection) && infoChampCollection.Actif)
                {
                    stModele.No_Collection = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RCollection, stModele.Collection.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Collection))
                    {
                        MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini pour le modèle {1}", stModele.Collection.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Season codes are retried with _RSaison in the same way.
                if (!_AModifier(stModele.No_Saison) && infoChampSaison.Actif)
                {
                    stModele.No_Saison = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RSaison, stModele.Saison.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Saison))
                    {
                        MessageErr(LoadPack.StringFormat("Le code saison ({0}) n'est pas défini pour le modèle {1}", stModele.Saison.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // The brand is retried only from the file's code. With the column inactive, the
                // constructor's brand is accepted as it is.
                if (!_AModifier(stModele.No_Marque) && infoChampMarque.Actif)
                {
                    stModele.No_Marque = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RMarque, stModele.Marque.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Marque))
                    {
                        MessageErr(LoadPack.StringFormat("Le code marque ({0}) n'est pas défini pour le modèle {1}", stModele.Marque.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Categories set to "16384" during reading are presumably treated as set by
                // _AModifier and not retried here; only an active column triggers the retry.
                if (!_AModifier(stModele.No_Categorie1) && infoChampGTCategorie1.Actif)
                {
                    stModele.No_Categorie1 = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RCat1, stModele.Categorie1.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Categorie1))
                    {
                        MessageErr(LoadPack.StringFormat("Le code categorie1 ({0}) n'est pas défini pour le modèle {1}", stModele.Categorie1.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Second category, same rule as the first.
                if (!_AModifier(stModele.No_Categorie2) && infoChampGTCategorie2.Actif)
                {
                    stModele.No_Categorie2 = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RCat2, stModele.Categorie2.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Categorie2))
                    {
                        MessageErr(LoadPack.StringFormat("Le code categorie2 ({0}) n'est pas défini pour le modèle {1}", stModele.Categorie2.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Third category, same rule.
                if (!_AModifier(stModele.No_Categorie3) && infoChampGTCategorie3.Actif)
                {
                    stModele.No_Categorie3 = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RCat3, stModele.Categorie3.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Categorie3))
                    {
                        MessageErr(LoadPack.StringFormat("Le code categorie3 ({0}) n'est pas défini pour le modèle {1}", stModele.Categorie3.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                // Fourth category, same rule.
                if (!_AModifier(stModele.No_Categorie4) && infoChampGTCategorie4.Actif)
                {
                    stModele.No_Categorie4 = _IExtracteur.DonneeMoiLeNoDe(Source, String.Format(_RCat4, stModele.Categorie4.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(stModele.No_Categorie4))
                    {
                        MessageErr(LoadPack.StringFormat("Le code categorie4 ({0}) n'est pas défini pour le modèle {1}", stModele.Categorie4.ToUpper(), this.CodageModele(stModele)));
                        failsomething = true;
                    }
                }
                if (!failsomething)
                {
                    // Only models whose needed codes all resolved are searched and possibly
                    // written.
                    RechercheExistant(Source, stModele);
                }
                // Skipped models still advance the progress bar, so it ends at the model count.
                Source.Stats.CurrentNbMade++;
            }

            // In graphic mode, models already imported are removed so only the remaining ones stay
            // listed.
            if (_IExtracteur.Graphique)
            {
                // Keys are collected first and removed afterwards, because removing entries from a
                // Dictionary while enumerating it throws.
                List<String> suppr = new List<String>();
                foreach (KeyValuePair<String, IModele.StuctureModele> tstmod in _DicListeModele)
                {
                    if (tstmod.Value.DejaImporter)
                    {
                        suppr.Add(tstmod.Key);
                    }
                }
                foreach (String ts in suppr)
                {
                    _DicListeModele.Remove(ts);
                }
            }

            // Written once every model has been processed, whether or not any failed.
            _IExtracteur.Message(LoadPack.Translate("Traitement des modéles en automatique terminé"));
        }

        /// <summary>
        /// Finds the stored critmod for a model, compares it with the file, and calls
        /// CreationModele unless the model is already fully imported or the search was ambiguous.
        /// On return, stModele may hold stored numbers and values in place of the file's ones.
        /// </summary>
        public void RechercheExistant(ProgressTraitment Source, StuctureModele stModele)
        {
            List<string> codegencods = new List<string>();
            // IndexOf(...) < 1 lets a barcode through when it is absent (-1) or at index 0, so
            // only duplicates of entries after the first are filtered out.
            foreach (structureTaille st in stModele.Tailles.Values)
                if (codegencods.IndexOf(st.Gencod) < 1)
                    codegencods.Add(st.Gencod);


            // Stays null only until one of the two branches below fills it.
            List<String> reservmodele = null;

            // CodeRensaren is tested before CodeBizarre, and CodeDoublon is not tested here, so
            // the barcode search uses the plain code type in that case.
            RepCommon.TTypeDeCode typedecode = RepCommon.TTypeDeCode.Gencod;
            if (_InfoImportation[OptionImportion.CodeRensaren].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.Ean13;
            }
            else if (_InfoImportation[OptionImportion.CodeBizarre].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.CodeBizarre;
            }

            // The lookup by barcode runs only when the RechercheModele option is 0; otherwise the
            // list stays empty and the search falls through to matching by model code and brand.
            if ((Int32)_InfoImportation[OptionImportion.RechercheModele].TBool == 0)
            {
                // One query covers all barcodes of the model. It returns each critmod they belong
                // to, paired with its model's brand.
                SQLDirectReader reader = new SQLDirectReader(this._IExtracteur.SqlConnection,
                    String.Format("SELECT DISTINCT cc.no_critmod, m.no_marque FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) WHERE co.code IN({0}) AND co.type = '{1}'", RepCommon.StringSQL.GenerationINCote(codegencods), (Int32)typedecode));
                reader.DatasTraitment += readmodelegencod_DatasTraitment;
                reader.Execute(Source);
                // The handler stores its list in ContextReturnData, which is read back here.
                reservmodele = (List<String>)reader.ContextReturnData;
            }
            else
            {
                reservmodele = new List<String>();
            }
            
            // Stays false when no stored critmod is found. It is passed to CreationModele as its
            // ModifModele argument.
            Boolean update = false;

            // When alert stock is imported, a model whose articles all exist is still written, so
            // that qsm can be updated.
            InfoChamp infoStockAlert = _InfoImportation[ChampDImportation.StockAlert];

            // Exactly one critmod found by barcode: that critmod is compared with the file data,
            // and the model is skipped when its articles already exist, nothing changed and alert
            // stock is not imported.
            if (reservmodele.Count == 1)
            {
                // Loads the stored values into stModele, or flags the differences, depending on
                // ForceModele.
                update = _ControleModification(reservmodele[0], Source, stModele);
                // _ControlGencod is the first operand, so it always runs and sets DejaImporter
                // even when the model changed.
                if (_ControlGencod(Source, codegencods, stModele) && !update && !infoStockAlert.Actif)
                    return;
                   
            }
            else if (reservmodele.Count > 1)
            {
                // Several critmods for the barcodes of one model cannot be resolved, so nothing is
                // written for it.
                MessageErr(LoadPack.StringFormat("Critère en double sur la lecture par gencod : ({0}) ", this.CodageModele(stModele)));
                return;
            }             
            else
            {
                // Each category or sub-family filter is added only when the number is set and its
                // control option is 0, so a disabled control widens the match.
                String RequeteTrouverModele = String.Format("m.code_modele = '{0}' AND m.no_marque = '{1}'", stModele.Code_Modele.Replace("'", "''"), stModele.No_Marque);
                // For example, code "AB12", brand "57" and category 1 "9" with CrontroleCat1 at 0
                // give "m.code_modele = 'AB12' AND m.no_marque = '57' AND m.no_categorie1 = '9'".
                if (_AModifier(stModele.No_Categorie1) && (Int32)_InfoImportation[OptionImportion.CrontroleCat1].TBool == 0)
                    RequeteTrouverModele += String.Format(" AND m.no_categorie1 = '{0}'", stModele.No_Categorie1);
                if (_AModifier(stModele.No_Categorie2) && (Int32)_InfoImportation[OptionImportion.CrontroleCat2].TBool == 0)
                    RequeteTrouverModele += String.Format(" AND m.no_categorie2 = '{0}'", stModele.No_Categorie2);
                if (_AModifier(stModele.No_Categorie3) && (Int32)_InfoImportation[OptionImportion.CrontroleCat3].TBool == 0)
                    RequeteTrouverModele += String.Format(" AND m.no_categorie3 = '{0}'", stModele.No_Categorie3);
                if (_AModifier(stModele.No_Categorie4) && (Int32)_InfoImportation[OptionImportion.CrontroleCat4].TBool == 0)
                    RequeteTrouverModele += String.Format(" AND m.no_categorie4 = '{0}'", stModele.No_Categorie4);
                if (_AModifier(stModele.No_Sous_Famille) && (Int32)_InfoImportation[OptionImportion.CrontroleRFS].TBool == 0)
                    RequeteTrouverModele += String.Format(" AND m.no_sous_famille = '{0}'", stModele.No_Sous_Famille);

                // stModele is passed to Execute, and the handler reads it back as the first
                // element of ContextDatas to fill stored values.
                SQLDirectReader readModele = new SQLDirectReader(this._IExtracteur.SqlConnection,
                    String.Format("SELECT m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, m.no_sous_famille, m.no_modele, m.libelle, m.no_grille_taille FROM modele AS m WHERE {0}", RequeteTrouverModele));
                readModele.DatasTraitment += readModele_DatasTraitment;
                readModele.Execute(Source, stModele);

                // The handler returns 0, 1 or 2, where 2 stands for "more than one".
                Int32 nbreboucle = (Int32)readModele.ContextReturnData;
                // A single model match leads to a second lookup of its critmod by the level
                // labels; zero matches leaves the model to be created as new.
                if (nbreboucle == 1)
                {
                    // Looks for the critmod of the single matching model. Without a match,
                    // No_CritMod stays empty and a new critmod is built on the stored model.
                    StringBuilder criberreur = new StringBuilder();

                    criberreur.AppendFormat(
                        "SELECT c.no_critmod, c.no_saison, c.no_collection, c.libelle FROM critmod AS c LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) WHERE c.no_modele = '{0}'", stModele.No_Modele);

                    // Each level filter applies only when its control option is 0, and it compares
                    // the level label exactly as imported.
                    if ((Int32)_InfoImportation[OptionImportion.CrontroleNiv1].TBool == 0)
                        criberreur.AppendFormat(" AND n1.libelle = '{0}' ", stModele.N1.Replace("'", "''"));
                    if ((Int32)_InfoImportation[OptionImportion.CrontroleNiv2].TBool == 0)
                        criberreur.AppendFormat(" AND n2.libelle = '{0}' ", stModele.N2.Replace("'", "''"));
                    if ((Int32)_InfoImportation[OptionImportion.CrontroleNiv3].TBool == 0)
                        criberreur.AppendFormat(" AND n3.libelle = '{0}' ", stModele.N3.Replace("'", "''"));
                    if ((Int32)_InfoImportation[OptionImportion.CrontroleNiv4].TBool == 0)
                        criberreur.AppendFormat(" AND n4.libelle = '{0}' ", stModele.N4.Replace("'", "''"));

                    SQLDirectReader readcritreur = new SQLDirectReader(_IExtracteur.SqlConnection,
                          criberreur.ToString());
                    readcritreur.DatasTraitment += readcrit_DatasTraitment;
                    readcritreur.Execute(Source, stModele);

                    // The handler has already copied the last matching critmod number into
                    // stModele.
                    Int32 nbrererrcritmode = (Int32)readcritreur.ContextReturnData;
                    // With exactly one critmod, the check is the same as in the barcode branch,
                    // now using the number just found.
                    if (nbrererrcritmode == 1)
                    {
                        update = _ControleModification(stModele.No_CritMod, Source, stModele);
                        if (_ControlGencod(Source, codegencods, stModele) && !update && !infoStockAlert.Actif)
                            return;
                    }
                    else if (nbrererrcritmode > 1)
                    {
                        // Several critmods match the levels, so the model is reported and skipped.
                        MessageErr(LoadPack.StringFormat("Des modèles de type : ({0}) existent déjà mais il est impossible de déterminer le bon", this.CodageModele(stModele)));
                        return;
                    }
                }
                else if (nbreboucle > 1)
                {
                    // Several stored models match the code, brand and active filters, so the model
                    // is skipped.
                    MessageErr(LoadPack.StringFormat("Des modèles de type : ({0}) existent déjà mais il est impossible de déterminer le bon", this.CodageModele(stModele)));
                    return;
                }
            }


            // Each level marked as required in the user's behaviour settings that still has no
            // number counts as invalid and blocks creation.
            Int32 nbrenonvalide = 0;

            // These requirements come from the global user settings in Parametre, not from the
            // _UserParams given to the constructor.
            if (Parametre.CurrentUser.Params.Comportement.USous_Famille == 1 && !_AModifier(stModele.No_Sous_Famille))
                nbrenonvalide++;
            if (Parametre.CurrentUser.Params.Comportement.UCategorie1 == 1 && !_AModifier(stModele.No_Categorie1))
                nbrenonvalide++;
            if (Parametre.CurrentUser.Params.Comportement.UCategorie2 == 1 && !_AModifier(stModele.No_Categorie2))
                nbrenonvalide++;
            if (Parametre.CurrentUser.Params.Comportement.UCategorie3 == 1 && !_AModifier(stModele.No_Categorie3))
                nbrenonvalide++;
            if (Parametre.CurrentUser.Params.Comportement.UCategorie4 == 1 && !_AModifier(stModele.No_Categorie4))
                nbrenonvalide++;

            // When _ControleModification already loaded photos, this call finds Photos non-empty
            // and does nothing more. For a new model it loads and flags them here.
            _CalculPhoto(Source, stModele);

            // Creation is skipped when any required level is missing or when manual entry is
            // selected; the photo calculation above still runs in both cases.
            if (nbrenonvalide == 0 && (Int32)_InfoImportation[OptionImportion.SaisieManuel].TBool == 0)
                CreationModele(Source, stModele, update);
            
        }


        /// <summary>
        /// Loads one stored critmod with its model and level labels. With ForceModele at 0 it
        /// copies them into stModele; otherwise it compares them and sets ModifModele and
        /// ModifCritmod. It then compares photos and returns true when any of the three flags is
        /// set.
        /// </summary>
        private Boolean _ControleModification(String no_critmod, ProgressTraitment Source, StuctureModele stModele)
        {
            // The handler reads the columns by position from 0 to 18, so their order in this
            // SELECT must not change.
            SQLDirectReader isexist = new SQLDirectReader(this._IExtracteur.SqlConnection,
                String.Format("SELECT c.no_collection, c.no_saison, c.libelle, m.code_modele, m.libelle, m.no_sous_famille, m.no_categorie1, m.no_categorie2, m.no_categorie3, m.no_categorie4, n1.libelle, n2.libelle, n3.libelle, n4.libelle, m.no_grille_taille, c.pm, m.no_modele, c.no_critmod, c.no_sequencephoto FROM critmod AS c LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) WHERE c.no_critmod = '{0}'", no_critmod));
            isexist.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // The WHERE clause is on the critmod number, so at most one row is expected.
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    // With ForceModele at 0 the stored values win and replace the file data;
                    // otherwise the file data is kept and only the differences are flagged for
                    // update.
                    if ((Int32)_InfoImportation[OptionImportion.ForceModele].TBool == 0)
                    {
                        // In this branch ModifModele and ModifCritmod are left as they were, so
                        // changes in the file do not count as updates.
                        stModele.No_Collection = SqlDataResult.DataReader.GetString(0);
                        stModele.No_Saison = SqlDataResult.DataReader.GetString(1);
                        stModele.LibelleCritere = SqlDataResult.DataReader.GetString(2);
                        stModele.Code_Modele = SqlDataResult.DataReader.GetString(3);
                        stModele.LibelleModele = SqlDataResult.DataReader.GetString(4);
                        stModele.No_Sous_Famille = SqlDataResult.DataReader.GetString(5);
                        stModele.No_Categorie1 = SqlDataResult.DataReader.GetString(6);
                        stModele.No_Categorie2 = SqlDataResult.DataReader.GetString(7);
                        stModele.No_Categorie3 = SqlDataResult.DataReader.GetString(8);
                        stModele.No_Categorie4 = SqlDataResult.DataReader.GetString(9);
                        stModele.N1 = SqlDataResult.DataReader.GetString(10);
                        stModele.N2 = SqlDataResult.DataReader.GetString(11);
                        stModele.N3 = SqlDataResult.DataReader.GetString(12);
                        stModele.N4 = SqlDataResult.DataReader.GetString(13);
                        // A stored photo sequence makes the imported photo path be cleared, so
                        // existing photos are not replaced when the stored data wins.
                        if (!SqlDataResult.DataReader.IsDBNull(18))
                        {
                            stModele.CheminDeLaPhoto = "";
                        }
                    }
                    else
                    {
                        // Comparisons are exact string compares. For example, file label "Robe"
                        // against stored "ROBE" counts as a change.
                        stModele.ModifModele = (stModele.Code_Modele != SqlDataResult.DataReader.GetString(3) ||
                                                stModele.LibelleModele != SqlDataResult.DataReader.GetString(4) ||
                                                stModele.No_Sous_Famille != SqlDataResult.DataReader.GetString(5) ||
                                                stModele.No_Categorie1 != SqlDataResult.DataReader.GetString(6) ||
                                                stModele.No_Categorie2 != SqlDataResult.DataReader.GetString(7) ||
                                                stModele.No_Categorie3 != SqlDataResult.DataReader.GetString(8) ||
                                                stModele.No_Categorie4 != SqlDataResult.DataReader.GetString(9));
                        // Collection and season are compared as numbers in text form, as the
                        // file's codes were resolved during reading.
                        stModele.ModifCritmod = (stModele.LibelleCritere != SqlDataResult.DataReader.GetString(2) ||
                                                 stModele.No_Collection != SqlDataResult.DataReader.GetString(0) ||
                                                 stModele.No_Saison != SqlDataResult.DataReader.GetString(1) ||
                                                 stModele.N1 != SqlDataResult.DataReader.GetString(10) ||
                                                 stModele.N2 != SqlDataResult.DataReader.GetString(11) ||
                                                 stModele.N3 != SqlDataResult.DataReader.GetString(12) ||
                                                 stModele.N4 != SqlDataResult.DataReader.GetString(13));

                    }
                    
                    // Read in both branches, so the grid, Pm, model number and critmod number
                    // always come from the database.
                    stModele.No_Grille_Taille = SqlDataResult.DataReader.GetString(14);
                    stModele.Pm = SqlDataResult.DataReader.GetBoolean(15);
                    stModele.No_Modele = SqlDataResult.DataReader.GetString(16);
                    stModele.No_CritMod = SqlDataResult.DataReader.GetString(17);
                    // The photo sequence number is copied even when the stored data wins, and it
                    // is used later as the quarantine sequence.
                    if (!SqlDataResult.DataReader.IsDBNull(18))
                    {
                        stModele.No_SequencePhoto = SqlDataResult.DataReader.GetString(18);
                    }
                    else
                    {
                        stModele.No_SequencePhoto = "%nil%";
                    }
                }
            };
            // The delegate captures stModele directly; the context argument is not needed by it.
            isexist.Execute(Source, stModele);
            // Must run after the query, because _CalculPhoto compares with the stored sequence
            // only when No_CritMod is set.
            _CalculPhoto(Source, stModele);
            // Returns true when the model, the critmod or the photos differ from what is stored.
            return (stModele.ModifModele || stModele.ModifPhoto || stModele.ModifCritmod);
        }

        /// <summary>
        /// Loads each named photo from disk, resizes and encodes it, hashes it, and compares the
        /// result with the critmod's stored photo sequence, setting ModifPhoto on any difference.
        /// It does nothing when the model has no photo path or photos are already loaded.
        /// </summary>
        private void _CalculPhoto(ProgressTraitment Source, StuctureModele stModele)
        {
            // Photos are loaded only once per model; a second call (from _ControleModification and
            // again from RechercheExistant) sees a non-empty Photos list and skips the whole
            // block, including the comparison with the database.
            if (stModele.CheminDeLaPhoto != "" && stModele.Photos.Count == 0)
            {
                // Trailing slashes or backslashes are trimmed and one '/' is appended, so
                // "C:\img\" becomes "C:\img/"; an empty option gives "/" and is reset to "" so the
                // file names are used as given.
                String CheminPhoto = this._InfoImportation[OptionImportion.CheminPhotos].String.TrimEnd('\\', '/') + '/';
                // An option made only of slashes also ends here as "/" and is cleared.
                if (CheminPhoto == "/")
                    CheminPhoto = "";

                // AvSplit cuts the photo field with the separator chosen in the options, giving
                // one file name per entry.
                List<String> stphoto = LecteurFile.AvSplit(stModele.CheminDeLaPhoto,(TSeparateur)_InfoImportation[OptionImportion.SeparateurPhoto].Donnee);

                foreach (String phototemp in stphoto)
                {
                    // For example, "C:\img/" plus "a.jpg" gives "C:\img/a.jpg".
                    String tempchemin = CheminPhoto + phototemp;
                    Image TempPhoto = null;
                    try
                    {
                        // A missing or unreadable file is reported and skipped. The remaining
                        // photos move up, so if the first of three fails, the second becomes index
                        // 0.
                        TempPhoto = Image.FromFile(tempchemin);
                    }
                    catch
                    {
                        MessageErr(LoadPack.StringFormat("Impossible de trouver la photo : {0}", tempchemin));
                        continue;
                    }
                    // The stored picture is the result of RetailImg. TempPhoto is used afterwards
                    // only for its original format.
                    Image PhotoImport = MetierMsgAttachement.RetailImg(TempPhoto,600);

                    MemoryStream temp = new MemoryStream();

                    // JPEG is the default encoding for the saved picture.
                    ImageFormat newformat = ImageFormat.Jpeg;

                    // GIF, PNG and icon images keep their own format; every other source format is
                    // re-encoded as JPEG.
                    if (TempPhoto.RawFormat.Guid == ImageFormat.Gif.Guid || 
                        TempPhoto.RawFormat.Guid == ImageFormat.Png.Guid || 
                        TempPhoto.RawFormat.Guid == ImageFormat.Icon.Guid)
                        newformat = TempPhoto.RawFormat;

                    // The encoded stream, not the source file, is what gets hashed and stored.
                    PhotoImport.Save(temp,newformat);

                    _Photo phtemp = new _Photo();

                    // ToArray copies only the bytes written, so PhotoBytes and the hash and size
                    // derived from it hold the encoded picture alone.
                    phtemp.PhotoBytes = temp.ToArray();
                   	
                    // The hash and the byte length are compared later against the md5 and size
                    // columns of the stored photo sequence to decide whether the photos changed.
                    phtemp.Md5 = Md5Hash.HexaHash(phtemp.PhotoBytes);

                    // Photos keep the order of the names in the field. That order is compared with
                    // the stored index.
                    stModele.Photos.Add(phtemp);
                }

                // A stored sequence can only be found through an existing critmod.
                if (stModele.No_CritMod != "")
                {                    
                    StringBuilder ssReq = new StringBuilder();
                    // md5, size and index of every photo in the critmod's stored sequence, ordered
                    // by index.
                    ssReq.Append("SELECT p.md5, p.size, lsp.index ");
                    ssReq.Append("FROM sequencephoto AS sp ");
                    ssReq.Append("LEFT JOIN listesequencephoto AS lsp ON(lsp.no_sequencephoto = sp.no_sequencephoto) ");
                    ssReq.Append("LEFT JOIN photo AS p ON(lsp.no_photo = p.no_photo) ");                   
                    ssReq.AppendFormat("WHERE sp.no_sequencephoto IN(SELECT no_sequencephoto FROM critmod WHERE no_critmod = '{0}') ", stModele.No_CritMod);
                    ssReq.Append("ORDER BY lsp.index");

                    SQLDirectReader ssPss = new SQLDirectReader(_IExtracteur.SqlConnection, ssReq.ToString());

                    ssPss.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        // isFirst stays true only when the query returns no row at all.
                        Boolean isFirst = true;
                        Int32 nbrestockees = 0;
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            isFirst = false;
                            nbrestockees++;
                            // The stored hash is compared as text with the hex hash computed
                            // above.
                            String md5 = SqlDataResult.DataReader.GetString(0);
                            Int32 size = SqlDataResult.DataReader.GetInt32(1);
                            // rang is used directly as a 0-based position in Photos. For example,
                            // stored indexes 0 and 1 are matched with the first and second
                            // imported photos.
                            Int32 rang = SqlDataResult.DataReader.GetInt32(2);

                            // A stored photo whose index is at or beyond the number of imported
                            // photos means the sequence differs, so the photos are marked as
                            // modified and reading stops.
                            if (rang >= stModele.Photos.Count)
                            {
                                stModele.ModifPhoto = true;
                                break;
                            }

                            // Either a different hash or a different byte length marks the photos
                            // as modified.
                            if (stModele.Photos[rang].Md5 != md5 || stModele.Photos[rang].PhotoBytes.Length != size)
                            {
                                stModele.ModifPhoto = true;
                                break;
                            }
                        }
                        // No row at all means the critmod has no stored photo sequence, so any
                        // imported photo counts as a change; a different number of photos too.
                        if (isFirst || nbrestockees != stModele.Photos.Count)
                        {
                            // nbrestockees counts only the rows read before any break, but
                            // ModifPhoto is already true in that case.
                            stModele.ModifPhoto = true;
                        }
                    };
                    // ModifPhoto is set inside the handler, so it is final once Execute returns.
                    ssPss.Execute(Source);

                }
                else
                {
                    // Without a critmod number there is nothing stored to compare with, so the
                    // photos are always treated as new.
                    stModele.ModifPhoto = true;
                }
            }
        }


        /// <summary>
        /// Collects the critmod numbers found for the barcodes; the query's DISTINCT pairs critmod
        /// with brand, so one critmod can appear more than once if it joins to several brands.
        /// </summary>
        private void readmodelegencod_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<String> reservmodele = new List<string>();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // Column 0 is the critmod number. The brand column is selected but not read.
                reservmodele.Add(SqlDataResult.DataReader.GetString(0));
            }
            // An empty list, when no barcode is known, sends RechercheExistant to the search by
            // code and brand.
            Reader.ContextReturnData = reservmodele;
        }

        /// <summary>
        /// Counts the critmods that match the level labels. It keeps the last one's number in
        /// stModele and, when the stored data wins, also its season, collection and label.
        /// </summary>
        private void readcrit_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // The model comes from the context given to Execute in RechercheExistant.
            StuctureModele stModele = (StuctureModele)((Object[])Reader.ContextDatas)[0];
            Int32 nbrererrcritmode = 0;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                nbrererrcritmode++;
                // Overwritten by every row, so the last row wins. This value is relied on only
                // when the count is 1.
                stModele.No_CritMod = SqlDataResult.DataReader.GetString(0);
                // With ForceModele at 0, stored season, collection and label replace the file's
                // values.
                if ((Int32)_InfoImportation[OptionImportion.ForceModele].TBool == 0)
                {
                    stModele.No_Saison = SqlDataResult.DataReader.GetString(1);
                    stModele.No_Collection = SqlDataResult.DataReader.GetString(2);
                    stModele.LibelleCritere = SqlDataResult.DataReader.GetString(3);
                }
            }
            // More than one critmod matching the level labels is returned as a count, and the
            // caller's "> 1" branch reports the model and skips it.
            Reader.ContextReturnData = nbrererrcritmode;
        }

        /// <summary>
        /// Counts the models that match code, brand and filters. For a single match it copies the
        /// stored numbers into stModele, and it returns the count as ContextReturnData.
        /// </summary>
        private void readModele_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // The model comes from the context given to Execute in RechercheExistant.
            StuctureModele stModele = (StuctureModele)((Object[])Reader.ContextDatas)[0];
            String No_Categorie1 = "";
            String No_Categorie2 = "";
            String No_Categorie3 = "";
            String No_Categorie4 = "";
            String No_Sous_Famille = "";
            String No_Modele = "";
            String Libelle = "";
            String No_Grille = "";
            // Counts rows read, stopping at 2.
            Int32 nbreboucle = 0;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                nbreboucle++;
                // Only the first row is kept; counting stops at 2, which is enough for the caller
                // to tell "one" from "several".
                if (nbreboucle != 1)
                    break;
                No_Categorie1 = SqlDataResult.DataReader.GetString(0);
                No_Categorie2 = SqlDataResult.DataReader.GetString(1);
                No_Categorie3 = SqlDataResult.DataReader.GetString(2);
                No_Categorie4 = SqlDataResult.DataReader.GetString(3);
                No_Sous_Famille = SqlDataResult.DataReader.GetString(4);
                No_Modele = SqlDataResult.DataReader.GetString(5);
                Libelle = SqlDataResult.DataReader.GetString(6);
                No_Grille = SqlDataResult.DataReader.GetString(7);
            }
            // Nothing is copied when there is no match or more than one.
            if (nbreboucle == 1)
            {
                // The stored model number and size grid are always taken; category, sub-family and
                // label are taken only when the stored data wins.
                if ((Int32)_InfoImportation[OptionImportion.ForceModele].TBool == 0)
                {
                    stModele.No_Categorie1 = No_Categorie1;
                    stModele.No_Categorie2 = No_Categorie2;
                    stModele.No_Categorie3 = No_Categorie3;
                    stModele.No_Categorie4 = No_Categorie4;
                    stModele.No_Sous_Famille = No_Sous_Famille;
                    stModele.LibelleModele = Libelle;
                }
                // Copied even when the file's data is forced, so CreationModele updates the stored
                // model instead of creating another.
                stModele.No_Modele = No_Modele;
                stModele.No_Grille_Taille = No_Grille;
            }
            Reader.ContextReturnData = nbreboucle;
        }

        /// <summary>
        /// Returns true when every barcode already exists with the expected size label, an article
        /// in each store and, unless duplicate codes are allowed, on this same critmod.
        /// </summary>
        private Boolean _ControlGencod(ProgressTraitment Source, List<String> listegencod, StuctureModele stModele)
        {
            // Builds the store filter for the article join.
            String mags = "";
            if (stModele.No_Magasin != "")
            {
                // A single store number is used as the IN list as it is; a list goes through
                // GenerationIN.
                mags = stModele.No_Magasin;
            }
            else
            {
                mags = RepCommon.StringSQL.GenerationIN(this._ListMagasin);
            }
            // A model with no store of its own and an empty store list cannot be checked, so the
            // import stops with an error.
            if (mags == "")
                throw new UEG_Exception(16777326);
            // Code type order is CodeRensaren, then CodeBizarre, then CodeDoublon, the same order
            // CreationModele uses.
            RepCommon.TTypeDeCode typedecode = RepCommon.TTypeDeCode.Gencod;
            if (_InfoImportation[OptionImportion.CodeRensaren].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.Ean13;
            }
            else if (_InfoImportation[OptionImportion.CodeBizarre].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.CodeBizarre;
            }
            else if (_InfoImportation[OptionImportion.CodeDoublon].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.Doublon;
            }
            // With duplicate codes allowed, a barcode may belong to another critmod without
            // counting as a mismatch.
            Boolean doublonSupport = (_InfoImportation[OptionImportion.CodeDoublon].TBool == TBool.True);
            // The LEFT JOIN on article, restricted to the stores, gives one row per existing
            // article, or one row with a null article when none exists.
            SQLDirectReader isarticleexist = new SQLDirectReader(this._IExtracteur.SqlConnection,
                        String.Format("SELECT co.code, cc.no_libtaille, lt.libelle, a.no_article, cc.no_critmod FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) LEFT JOIN libtaille AS lt ON(lt.no_libtaille = cc.no_libtaille) LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin IN({2})) WHERE co.code IN({0}) AND co.type = '{1}'", RepCommon.StringSQL.GenerationINCote(listegencod), (Int32)typedecode, mags));
            isarticleexist.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                // Rows are counted per barcode. For example, with two stores and articles in both,
                // a barcode gives 2 rows, which matches a two-store list; if one article is
                // missing, the single row with a null article counts an error.
                Dictionary<String, Int32> dictailleexist = new Dictionary<string, int>();
                Int32 nbreerrcritmogo = 0;
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    // Codes are trimmed before matching the model's barcode keys.
                    String gencodlid = SqlDataResult.DataReader.GetString(0).Trim();
                    if (stModele.Tailles.ContainsKey(gencodlid))
                    {
                        if (!dictailleexist.ContainsKey(gencodlid))
                            dictailleexist.Add(gencodlid, 0);
                        dictailleexist[gencodlid]++;
                        // A null article number means the size has no article in a target store.
                        if (SqlDataResult.DataReader.IsDBNull(3))
                            nbreerrcritmogo++;
                        // The size label stored in the database must equal the imported one
                        // exactly; no case or space normalisation is applied here.
                        if (SqlDataResult.DataReader.GetString(2) != stModele.Tailles[SqlDataResult.DataReader.GetString(0).Trim()].Taille)
                            nbreerrcritmogo++;
                        // Doubles as the check that the barcode still belongs to the critmod found
                        // for this model.
                        if (SqlDataResult.DataReader.GetString(4) != stModele.No_CritMod && !doublonSupport)
                            nbreerrcritmogo++;
                    }
                }
                foreach (int nbre in dictailleexist.Values)
                {
                    // A barcode must return one row per target store; the count is compared with
                    // _ListMagasin even when the model has its own store.
                    if (nbre != _ListMagasin.Count)
                        nbreerrcritmogo++;
                }
                // DejaImporter is set only when every barcode was found and no mismatch was
                // counted.
                stModele.DejaImporter = (dictailleexist.Count == listegencod.Count && nbreerrcritmogo == 0);
            };
            isarticleexist.Execute(Source);
            // DejaImporter is set inside the handler, so it is final once Execute returns.
            if (stModele.DejaImporter)
                return true;
            return false;
        }

        /// <summary>
        /// Builds and sends the whole write for one model: default numbers, a compatible size grid,
        /// tax group and label, photos, barcodes, and one article per size and store with its
        /// prices. ModifModele comes from RechercheExistant and can be raised here when a barcode
        /// is not yet on this critmod.
        /// </summary>
        public void CreationModele(ProgressTraitment Source, StuctureModele stModele, Boolean ModifModele)
        {
            // Collects alert stock updates for existing articles. These are sent whether or not
            // the model itself is rewritten.
            Instructions listinstricrea = new Instructions();

            // Empty or "%nil%" numbers are replaced by the default "16384" before the grid lookup,
            // so the sub-family check below only fails for other values.
            ForceChampsDefaut(ref stModele.No_Sous_Famille);
            // The four categories get the same default as the sub-family.
            ForceChampsDefaut(ref stModele.No_Categorie1);
            ForceChampsDefaut(ref stModele.No_Categorie2);
            ForceChampsDefaut(ref stModele.No_Categorie3);
            ForceChampsDefaut(ref stModele.No_Categorie4);

            // Grid number → trimmed, lower-cased size label → size details.
            Dictionary<String,Dictionary<String, _ITaille>> listGrille = new Dictionary<string, Dictionary<string, _ITaille>>();

            // Unreachable after ForceChampsDefaut, which replaces an empty value.
            if (stModele.No_Sous_Famille == "")
                throw new UEG_Exception(16777319, LoadPack.Translate("Sous-Famille"));
            // Only grids of the same size group as the sub-family's own grid, with neither grid
            // nor size in quarantine, are candidates; labels are trimmed and lower-cased as keys.
            SQLDirectReader readergrille = new SQLDirectReader(this._IExtracteur.SqlConnection,
              String.Format("SELECT lt.libelle, lt.ordre, lt.no_grille_taille, lt.no_libtaille, g.libelle FROM libtaille AS lt LEFT JOIN grille_taille AS g ON(g.no_grille_taille = lt.no_grille_taille) WHERE lt.no_grille_taille IN(SELECT no_grille_taille FROM grille_taille WHERE no_groupe_taille IN(SELECT g.no_groupe_taille FROM sous_famille AS sf LEFT JOIN grille_taille AS g ON(g.no_grille_taille = sf.no_grille_taille) WHERE sf.no_sous_famille = '{0}')) AND g.quarantaine = 0 AND lt.quarantaine = 0 ORDER BY lt.no_grille_taille, lt.ordre", stModele.No_Sous_Famille));
            // Rows arrive ordered by grid and size order, and each grid's dictionary is built as
            // they come.
            readergrille.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    Dictionary<String, _ITaille> Dtaille = null;
                    // The grid entry is created on its first row.
                    String no_grille_taille = SqlDataResult.DataReader.GetString(2);
                    if (listGrille.ContainsKey(no_grille_taille))
                        Dtaille = listGrille[no_grille_taille];
                    else
                    {
                        Dtaille = new Dictionary<string, _ITaille>();
                        listGrille.Add(no_grille_taille, Dtaille);
                    }
                    // When two sizes of one grid share a label after trimming and lower-casing,
                    // the first one by order is kept.
                    String taille = SqlDataResult.DataReader.GetString(0).Trim().ToLower();
                    if (!Dtaille.ContainsKey(taille))
                    {
                        _ITaille temptaille = new _ITaille();
                        temptaille.Libelle = taille;
                        temptaille.Ordre = SqlDataResult.DataReader.GetInt32(1);
                        temptaille.No_LibTaille = SqlDataResult.DataReader.GetString(3);
                        temptaille.LibelleGrille = SqlDataResult.DataReader.GetString(4);
                        Dtaille.Add(taille, temptaille);
                    }
                }
            };
            // listGrille is complete once Execute returns and is not changed afterwards.
            readergrille.Execute(Source);

            // A new model takes the first compatible grid; an existing model keeps its grid when
            // it is still compatible, otherwise it is moved to another grid.
            String newgrid = this._ReturnGrille(stModele, stModele.No_Grille_Taille , listGrille);
            // An empty grid number means a new model, or a stored model without a grid.
            if (stModele.No_Grille_Taille == "")
            {
                // No compatible grid for a new model: creation is abandoned, the message having
                // been written by _ReturnGrille.
                if (newgrid == "")
                    return;
                else
                    stModele.No_Grille_Taille = newgrid;
            }
            else
            {
                // The stored model has no compatible grid, so it is left untouched.
                if (newgrid == "")
                {
                    MessageErr(LoadPack.StringFormat("Le changement de grille de tailles est impossible car aucune autre grille n'est compatible avec le modèle : {0}", this.CodageModele(stModele)));
                    return;
                }
            
                else if(stModele.No_Grille_Taille != newgrid)
                {
                    // The two grid labels are looked up only for the message below.
                    String ancgrid = "";
                    String newgrod = "";
                    // Guards the label lookup below.
                    if(!listGrille.ContainsKey(newgrid))
                    {
                        MessageErr(LoadPack.StringFormat("Le changement de grille de tailles est impossible car la nouvelle grille du modèle n'est plus compatible avec sa sous-famille : {0}", this.CodageModele(stModele)));
                        return;
                    }
                    // Takes the grid label from the first size of the new grid.
                    foreach (_ITaille tai in listGrille[newgrid].Values)
                    {
                        newgrod = tai.LibelleGrille;
                        break;
                    }
                    // If the stored grid is not among the candidates, the change is refused.
                    if(!listGrille.ContainsKey(stModele.No_Grille_Taille))
                    {
                        MessageErr(LoadPack.StringFormat("Le changement de grille de tailles est impossible car la grille du modèle n'est plus compatible avec sa sous-famille : {0}", this.CodageModele(stModele)));
                        return;
                    }
                    // Takes the grid label from the first size of the stored grid.
                    foreach (_ITaille tai in listGrille[stModele.No_Grille_Taille].Values)
                    {
                        ancgrid = tai.LibelleGrille;
                        break;
                    }
                    // Tells the user which grid the model moves from and to, before the update is
                    // sent.
                    this.IExtracteur.Message(LoadPack.StringFormat("Changement de grille de tailles du modèle : {0} de la grille {1} vers la grille {2}",this.CodageModele(stModele),FormatString.Style(ancgrid),FormatString.Style(newgrod)));
                    try
                    {
                        // The model's grid number is changed in memory before the update is sent,
                        // so the articles below use the new grid even if the update fails and the
                        // method returns.
                        stModele.No_Grille_Taille = newgrid;
                        // The grid change is sent on its own, before the model write, and it also
                        // sets decalage to true.
                        Instruction intr = new InstructionUpdate("modele", new Field[] { new Field("no_grille_taille", newgrid), new Field("decalage", true) }, stModele.No_Modele);
                        IExtracteur.SendToReplicateur(Source, intr);
                    }
                    catch(Exception ee)
                    {
                        MessageErr(LoadPack.StringFormat("Changement de grille de : {0}", this.CodageModele(stModele)));
                        IExtracteur.WriteException(ee);
                        return;
                    }
                
                }
            }

            // Both stay empty if the sub-family row is not found.
            String no_etiquette = "";
            String no_taxe = "";

            SQLDirectReader readgrocodeetiq = new SQLDirectReader(this._IExtracteur.SqlConnection,
              String.Format("SELECT no_groupe_taxe, no_etiquette FROM sous_famille WHERE no_sous_famille = '{0}'", stModele.No_Sous_Famille));
            // The last row read wins; a single row is expected for one sub-family number.
            readgrocodeetiq.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    no_taxe = SqlDataResult.DataReader.GetString(0);
                    no_etiquette = SqlDataResult.DataReader.GetString(1);
                }
            };
            readgrocodeetiq.Execute(Source);

            // The user's behaviour settings can replace the sub-family's label and tax group with
            // fixed defaults.
            if (Parametre.CurrentUser.Params.Comportement.ForceEtiquette)
                no_etiquette = Parametre.CurrentUser.Params.Comportement.EtiquetteDefault;
            if (Parametre.CurrentUser.Params.Comportement.ForceTaxe)
                no_taxe = Parametre.CurrentUser.Params.Comportement.TaxeDefault;

            // Used only to round the converted selling price.
            TemplateObjet.ParamsControl.TypeParametre.Arrondi templatearrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)_InfoImportation[OptionImportion.TypeArrondi].Donnee;

            // The model object is filled from stModele, whose values may already come from the
            // database.
            SModele Modele = new SModele();
            Modele.No_Sous_Famille = stModele.No_Sous_Famille;
            Modele.No_Categorie1 = stModele.No_Categorie1;
            Modele.No_Categorie2 = stModele.No_Categorie2;
            Modele.No_Categorie3 = stModele.No_Categorie3;
            Modele.No_Categorie4 = stModele.No_Categorie4;
            Modele.No_Grille_Taille = stModele.No_Grille_Taille;
            Modele.No_Marque = stModele.No_Marque;

            Modele.Libelle = stModele.LibelleModele;
            Modele.Code_Modele = stModele.Code_Modele;
            Modele.No_Groupe_Taxe = no_taxe;

            Modele.No_Etiquette = no_etiquette;

            // An empty number leaves the model to be created.
            Modele.SetNo_Modele(stModele.No_Modele);
            // ForceNew is called when the stored data wins or no model field differs.
            if ((Int32)_InfoImportation[OptionImportion.ForceModele].TBool == 0 || !stModele.ModifModele)
            {
                Modele.ForceNew();
            }


            // The critmod takes the level labels, collection, season and Pm from stModele.
            SCritMod critmod = new SCritMod();


            critmod.Niveau1.Libelle = stModele.N1;
            critmod.Niveau2.Libelle = stModele.N2;
            critmod.Niveau3.Libelle = stModele.N3;
            critmod.Niveau4.Libelle = stModele.N4;


            critmod.Libelle = stModele.LibelleCritere;
            critmod.No_Collection = stModele.No_Collection;
            critmod.No_Saison = stModele.No_Saison;
            critmod.Pm = stModele.Pm;

            // An empty critmod number leaves it to be created with the model.
            critmod.SetNo_Critmod(stModele.No_CritMod);

            // Stays false unless a photo sequence is written or cleared below.
            critmod.SauvePhoto = false;

            // Same rule as for the model, using ModifCritmod.
            if ((Int32)_InfoImportation[OptionImportion.ForceModele].TBool == 0 || !stModele.ModifCritmod)
            {
                critmod.ForceNew();
            }

            

            // With no photo left, for example when every file failed to load while a stored
            // sequence existed, the critmod's sequence is set to "%nil%".
            if (stModele.ModifPhoto)
            {
                if (stModele.Photos.Count == 0)
                {
                    critmod.No_SequencePhoto = "%nil%";
                    critmod.SauvePhoto = true;
                }
                else
                {
                    // The current sequence number, or "%nil%", is passed as the quarantine
                    // sequence of the new one.
                    TSequencePhoto photo = new TSequencePhoto();
                    photo.No_SequencePhotoQuarantaine = stModele.No_SequencePhoto;
                    foreach (_Photo phototemp in stModele.Photos)
                    {
                        TListeSequencePhoto photolist = new TListeSequencePhoto();
                        photolist.Photo.MD5 = phototemp.Md5;
                        photolist.Photo.Size = phototemp.PhotoBytes.Length;
                        // The picture data is sent as Base64 text, with its hash and byte length
                        // alongside.
                        photolist.Photo.Data = Convert.ToBase64String(phototemp.PhotoBytes);
                        photo.ListeSequencePhotos.Add(photolist);
                    }

                    // The photo sequence is sent before the model, so its new number can be set on
                    // the critmod.
                    Instructions inss = photo.InstructionWrite();
                    try
                    {
                        // Count is never negative, so this condition is always true.
                        if(inss.Count >= 0)
                        {
                            NoReturns noretur = IExtracteur.SendToReplicateur(Source, inss);
                            critmod.SauvePhoto = true;
                            // The new sequence number is read from the replicator's result.
                            critmod.No_SequencePhoto = noretur.ReturnNo_Interne("sequencephoto");
                            _IExtracteur.Message(LoadPack.StringFormat("Importation photo de : {0}", stModele.CheminDeLaPhoto));
                        }
                    }
                    catch(Exception e)
                    {
                        // A photo failure does not stop the model write; the critmod keeps
                        // SauvePhoto false.
                        MessageErr(LoadPack.StringFormat("Erreur d'importation photo de : {0}", stModele.CheminDeLaPhoto));
                        IExtracteur.WriteException(e);
                    }
                }
            }

            
            
            
            // -1 marks that no size has been seen yet, so the first size is never compared.
            System.Decimal lastpcf = -1;
            System.Decimal lastredpv = -1;
            System.Decimal lastpa = -1;
            // Barcodes are rebuilt from the file for every write.
            critmod.Gencods = new TGencods();

            // The same code type order as in _ControlGencod.
            RepCommon.TTypeDeCode typedecode = RepCommon.TTypeDeCode.Gencod;
            if (_InfoImportation[OptionImportion.CodeRensaren].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.Ean13;
            }
            else if (_InfoImportation[OptionImportion.CodeBizarre].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.CodeBizarre;
            }
            else if (_InfoImportation[OptionImportion.CodeDoublon].TBool == TBool.True)
            {
                typedecode = RepCommon.TTypeDeCode.Doublon;
            }

            // The grid chosen above is always one of the keys of listGrille, so this lookup finds
            // it.
            Dictionary<String, _ITaille> grilletaille = listGrille[stModele.No_Grille_Taille];
            // Enumerates the sizes as stored in the model's dictionary.
            foreach (structureTaille stailles in stModele.Tailles.Values)
            {
                // Sizes absent from the grid produce no barcode here and are reported in the
                // article loop below.
                if (grilletaille.ContainsKey(stailles.Taille))
                {
                    // Each barcode is tied to the critmod number, which may be empty, and to the
                    // grid size number.
                    GestionBase.ClassWrite.TGencod gencod = new TGencod();
                    gencod.Code = stailles.Gencod;
                    gencod.No_CritMod = stModele.No_CritMod;
                    gencod.No_LibTaille = grilletaille[stailles.Taille].No_LibTaille;
                    gencod.Type = typedecode;

                    critmod.Gencods.Add(gencod);

                    // Only an existing critmod that is not yet marked as changed is checked here.
                    if (!ModifModele && critmod.No_Critmod != "")
                    {
                        // Stays true when no row is found, so a barcode not yet in the database
                        // also triggers a rewrite.
                        Boolean testg = true;
                        SQLDirectReader Chercherso = new SQLDirectReader(this._IExtracteur.SqlConnection,
                            String.Format("SELECT cc.no_critmod FROM code AS c LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) WHERE c.code = '{0}' AND c.type = 1", stailles.Gencod.Replace("'", "''")));
                        Chercherso.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                // Only the first row is compared; a barcode on another critmod
                                // makes testg true.
                                testg = critmod.No_Critmod != SqlDataResult.DataReader.GetString(0);
                                break;
                            }
                        };
                        Chercherso.Execute(Source);
                        if (testg)
                            ModifModele = true;
                    }
                }

                // When prices differ between sizes of a new critmod, Pm is set on it; an existing
                // critmod keeps its stored Pm.
                if (lastpcf != -1)
                {
                    // For example, sizes with PCF 10, 10 and 12 differ at the third, so a new
                    // critmod gets Pm set.
                    if (lastpcf != stailles.PCF || lastredpv != stailles.Pv || lastpa != stailles.PA_Reel)
                    {
                        if (stModele.No_CritMod == "")
                            critmod.Pm = true;
                    }
                }
                lastpcf = stailles.PCF;
                lastredpv = stailles.Pv;
                lastpa = stailles.PA_Reel;
            }

            // Target stores are the model's own store when it has one, otherwise the constructor's
            // list.
            List<String> magasins = null;

            if (stModele.No_Magasin != "")
            {
                magasins = new List<string>();
                magasins.Add(stModele.No_Magasin);
            }
            else
            {
                magasins = this._ListMagasin;
            }

            Boolean introdemodif = false;
            foreach (String smag in magasins)
            {
                // Size number → stored qsm for this store, filled only for an existing critmod.
                Dictionary<String, Int32> dictailleexist = new Dictionary<string, int>();

                decimal r_pa = 0;
                decimal r_pamp = 0;
                decimal r_pv = 0;
                decimal r_pcf = 0;

                // True when a stored article was found for this store. Its prices then apply to
                // every size.
                Boolean r_pmgagne = false;

                // For an existing critmod without Pm, the prices of its first stored article in
                // this store replace the imported ones for every size.
                if (stModele.No_CritMod != "")
                {
                    // A critmod with Pm set keeps per-size prices from the file instead.
                    if(!stModele.Pm)
                    {
                        decimal pcftemp = 0;
                        decimal patemp = 0;
                        decimal pvtemp = 0;
                        decimal pamptemp = 0;

                        // The query reads the prices of the store's articles and the default
                        // tarification price; only the first row is taken.
                        SQLDirectReader getLastPrice = new SQLDirectReader(this._IExtracteur.SqlConnection,
                            String.Format("SELECT a.pa_hc, a.pa, p.pv, a.pamp FROM article AS a LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') WHERE a.no_critmod = '{0}' AND a.no_magasin = '{2}'", stModele.No_CritMod, _UserParams.Comportement.TarificationDefaut, smag));
                        getLastPrice.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                        {
                            while (SqlDataResult.DataReader.Read())
                            {
                                r_pmgagne = true;
                                pcftemp = SqlDataResult.DataReader.GetDecimal(0);
                                patemp = SqlDataResult.DataReader.GetDecimal(1);
                                pvtemp = SqlDataResult.DataReader.GetDecimal(2);
                                pamptemp = SqlDataResult.DataReader.GetDecimal(3);
                                break;
                            }
                        };
                        getLastPrice.Execute(Source);

                        if (r_pmgagne)
                        {
                            r_pcf = pcftemp;
                            r_pa = patemp;
                            r_pv = pvtemp;
                            r_pamp = pamptemp;
                        }
                    }

                    // Lists the sizes that already have an article in this store, with their alert
                    // stock.
                    SQLDirectReader tailleexist = new SQLDirectReader(this._IExtracteur.SqlConnection,
                        String.Format("SELECT DISTINCT a.no_libtaille, a.qsm FROM article AS a WHERE a.no_critmod = '{0}' AND a.no_magasin = '{2}'", stModele.No_CritMod, _UserParams.Comportement.TarificationDefaut, smag));
                    tailleexist.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            // Filled inside the handler and used by the article loop below.
                            dictailleexist.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetInt32(1));
                        }
                    };
                    tailleexist.Execute(Source);
                }

                foreach (structureTaille stailles in stModele.Tailles.Values)
                {
                    // Without stored prices each size uses its own imported prices, and the
                    // average cost takes the real purchase price.
                    if (!r_pmgagne)
                    {
                        // Reset for each size, so sizes without stored prices each keep their own
                        // imported prices.
                        r_pa = stailles.PA_Reel;
                        r_pcf = stailles.PCF;
                        r_pv = stailles.Pv;
                        r_pamp = stailles.PA_Reel;
                    }
                    if (grilletaille.ContainsKey(stailles.Taille))
                    {
                        // An existing article for this size and store can only get an alert stock
                        // update, unless the model is being rewritten.
                        if (dictailleexist.ContainsKey(grilletaille[stailles.Taille].No_LibTaille))
                        {
                            InfoChamp infoStockAlert = _InfoImportation[ChampDImportation.StockAlert];
                            // Alert stock of an existing article is updated on its own only when
                            // the imported value differs from the stored qsm.
                            if (infoStockAlert.Actif && dictailleexist[grilletaille[stailles.Taille].No_LibTaille] != stailles.StockA)
                            {
                                // Matches the article by critmod, size and store, and changes only
                                // qsm.
                                Instruction temp = new InstructionUpdateWithCondition("article",
                                    new Field[] { new Field("qsm", stailles.StockA) },
                                    "no_critmod = {0} AND no_libtaille = {1} AND no_magasin = {2}",
                                        new Field("no_critmod", stModele.No_CritMod),
                                        new Field("no_libtaille", grilletaille[stailles.Taille].No_LibTaille),
                                        new Field("no_magasin", smag));
                                listinstricrea.Add(temp);
                            }
                            // Existing articles are not rewritten when the critmod has Pm set or
                            // nothing in the model changed.
                            if (stModele.Pm || !ModifModele)
                                continue;
                        }
                        // Currency conversion applies only to imported prices; prices read back
                        // from the database are used as they are. Only the selling price is
                        // rounded afterwards.
                        if (this._ForcerMonnaies && !r_pmgagne)
                        {
                            // The store's currency converts from the import currency _Monnaies,
                            // with the user's decimal count.
                            GestionBase.ClassWrite.LMonnaies monnaie = this.RetourMonnaiesMagasin(smag, Source);
                            r_pcf = monnaie.ToConvert(r_pcf, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                            r_pa = monnaie.ToConvert(r_pa, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                            r_pv = templatearrondi.Round(monnaie.ToConvert(r_pv, this._Monnaies, this._UserParams.Comportement.TailleDecimal), this._UserParams.Comportement.TailleDecimal);
                            r_pamp = monnaie.ToConvert(r_pamp, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                        }
                        // For a new critmod the number is empty, and the article is written as
                        // part of the critmod's instructions.
                        RArticle article = new RArticle();
                        article.No_Critmod = stModele.No_CritMod;
                        article.No_Magasin = smag;
                        article.No_LibTaille = grilletaille[stailles.Taille].No_LibTaille;
                        article.PA = r_pa;
                        article.PA_HC = r_pcf;

                        // Alert stock is written only when its column is active; otherwise the
                        // article keeps PasDeQSM as built.
                        InfoChamp infoChampStockAlert = _InfoImportation[ChampDImportation.StockAlert];
                        if (infoChampStockAlert.Actif)
                        {
                            article.QSM = stailles.StockA;
                            article.PasDeQSM = false;
                        }

                        // The selling price goes to the user's default tarification.
                        TPrix_Tarification prixtarif = new TPrix_Tarification();
                        prixtarif.No_Tarification = _UserParams.Comportement.TarificationDefaut;
                        prixtarif.PV = r_pv;
                        article.PrixTarifications.Add(prixtarif);

                        critmod.Articles.Add(article);

                        // Marks that at least one article was added, which is enough to trigger
                        // the model write.
                        introdemodif = true;

                        // A zero selling price is still written; it is only reported.
                        if (r_pv == 0)
                        {
                            MessageErr(LoadPack.StringFormat("La taille ({0}) pour le modèle ({1}) a un prix de vente à 0", stailles.Taille, this.CodageModele(stModele)));
                        }
                    }
                    else
                    {
                        // The message is repeated for each store, since this loop runs once per
                        // store.
                        this.MessageErr(LoadPack.StringFormat("La taille ({0}) n'existe pas pour le modèle ({1})", stailles.Taille, this.CodageModele(stModele)));
                    }
                }
            }
            // The critmod, with its barcodes and articles, is attached to the model before the
            // write is built.
            Modele.CritMods.Add(critmod);

            Instructions listinstr = null;

            // The full model write is built only when something changed or an article was added;
            // alert stock updates are sent in either case.
            if (ModifModele || introdemodif)
            {
                // InstructionWrite gives the model's full write, including its critmod, barcodes
                // and articles.
                listinstr = Modele.InstructionWrite();
            }
            else
            {
                listinstr = new Instructions();
            }

            // Alert stock updates follow the model write in the same send.
            listinstr.Add(listinstricrea);

            try
            {
                // Nothing is sent when there is neither a model write nor a stock update.
                if (listinstr.Count > 0)
                {                   
                	IExtracteur.SendToReplicateur(Source, listinstr);
                    _IExtracteur.Message(LoadPack.StringFormat("Importation de : {0}", this.CodageModele(stModele)));
                }
                // Marked as imported even when there was nothing to send, so graphic mode drops it
                // from the remaining list.
                stModele.DejaImporter = true;
            }
            catch(Exception e)
            {
                // A failed send leaves DejaImporter false, so graphic mode keeps the model listed.
                MessageErr(LoadPack.StringFormat("Erreur d'importation de : {0}", this.CodageModele(stModele)));
                IExtracteur.WriteException(e);
            }
            
        }
        

        /// <summary>
        /// Replaces an empty or "%nil%" number with "16384"; any other value is left as it is.
        /// </summary>
        private void ForceChampsDefaut(ref String No_Interne)
        {
            if (No_Interne == "" || No_Interne == "%nil%")
            {
                No_Interne = "16384";
            }
        }

        /// <summary>
        /// Returns the grid that contains every imported size, preferring the given grid when it
        /// qualifies, else the first in query order; returns "" after reporting the sizes when none
        /// fits.
        /// </summary>
        private String _ReturnGrille(StuctureModele stModele, String no_grille_taille, Dictionary<String, Dictionary<String, _ITaille>> ListGrille)
        {
            
            // Grid numbers whose sizes include every imported size label.
            List<String> ListTempGril = new List<String>();            

            // Each candidate grid is tested against all sizes of the model.
            foreach (KeyValuePair<String, Dictionary<String, _ITaille>> grilletaille in ListGrille)
            {
                Int32 compteur = 0;
                foreach (structureTaille stailles in stModele.Tailles.Values)
                {
                    // Labels are matched exactly against the trimmed, lower-cased grid keys.
                    if(grilletaille.Value.ContainsKey(stailles.Taille))
                    {
                        compteur++;
                    }
                }
                // A model with no sizes counts as fitting every grid, since zero matches equal
                // zero sizes.
                if (compteur == stModele.Tailles.Count)
                {
                    ListTempGril.Add(grilletaille.Key);
                }
            }

            if (ListTempGril.Count > 0)
            {
                if (no_grille_taille != "")
                {
                    // The stored grid is kept whenever it still fits, even if another grid comes
                    // first.
                    if (ListTempGril.IndexOf(no_grille_taille) >= 0)
                    {
                        return no_grille_taille;
                    }
                }

                return ListTempGril[0];
            }
            else
            {
                // For example, sizes "s" and "m" give the list "s m" in the message.
                String listetallts = "";
                foreach (structureTaille stailles in stModele.Tailles.Values)
                {
                    listetallts = listetallts + " " + stailles.Taille;
                }

                MessageErr(LoadPack.StringFormat("Impossible de trouver la bonne grille de taille ({1}) pour le modèle ({0})", this.CodageModele(stModele), listetallts.Trim()));
                return "";
            }
        }
        
        /// <summary>
        /// Resets the progress display and the model dictionary. It must run before lines are read,
        /// or models from a previous run would be written again.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Importation des modèles"), LoadResources.LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();

            IExtracteur.Message(LoadResources.LoadPack.Translate("Traitement des modèles"));
            // Only the models are cleared here.
            _DicListeModele.Clear();
        }
        /// <summary>
        /// Sends the mapping instructions collected during reading. It does not call
        /// Enregistrement.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            if (this._Instructions.Count > 0)
            {
                IExtracteur.Message(LoadResources.LoadPack.Translate("Création des nouveaux mappages"));
            }
            // Instructions are grouped so that each send holds at most 21.
            Instructions inst = new Instructions();
            foreach (Instruction i in _Instructions)
            {
                inst.Add(i);
                // Mapping instructions are sent in batches of 21 to the replicator, with the
                // remainder sent at the end.
                if (inst.Count > 20)
                {
                    IExtracteur.SendToReplicateur(Source, inst);
                    inst = new Instructions();
                }
            }
            // Sends the last batch, which may hold 1 to 20 instructions.
            if (inst.Count > 0)
            {
                IExtracteur.SendToReplicateur(Source, inst);
            }
        }
        /// <summary>
        /// Builds the model label used in messages: upper-case code, a dash, then the non-empty
        /// level labels.
        /// </summary>
        private String CodageModele(StuctureModele StuctureModele)
        {
            // For example, code "ab12" gives "AB12-" followed by the joined level labels.
            return String.Format("{0}-{1}", StuctureModele.Code_Modele.ToUpper(), FormatString.SansChaineVide(StuctureModele.N1, StuctureModele.N2, StuctureModele.N3, StuctureModele.N4));
        }
    }
}
