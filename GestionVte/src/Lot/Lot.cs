/*
 * Plain data holders for the lot code: quantity entry data per model with its article rows, entry
 * data for a lot line, model data used when adding to a lot, and per-size figures. None of them
 * has behaviour. Most string fields start as empty strings and numbers start at zero.
 */
using System.Collections.Generic;
using GestionVte.Lot.GestionPromo;

namespace GestionVte.Lot {
    public class DonneeSaisieQte {
        public string No_Sous_famille = "";
        public string No_Marque = "";
        public string No_Grille_Taille = "";
        public string No_Categorie1 = "";
        public string No_Categorie2 = "";
        public string No_Categorie3 = "";
        public string No_Categorie4 = "";
        public string LibelleModele = "";
        public string Code_Modele = "";
        public string No_Etiquette = "";
        public string No_Groupe_Taxe = "";
        public string No_Niveau1 = "";
        public string No_Niveau2 = "";
        public string No_Niveau3 = "";
        public string No_Niveau4 = "";
        public string No_Collection = "";
        public string No_Saison = "";
        public string LibelleCrit = "";
        /// <summary>
        /// Unlike the other strings here, No_Tarification has no initializer and starts null.
        /// </summary>
        public string No_Tarification;
        public bool Pm;
        public string No_Magasin = "";
        public int Code_Magasin;
        public string No_LibTaille = "";
        public string NomMagasin = "";
        public string Ville = "";
        public string Societe = "";
        public string Taille = "";
        public int Postaille;
        public string No_Monnaies = "";
        public string Symbole = "";


        /// <summary>
        /// One entry per article row; the list is created empty with each instance, never null.
        /// </summary>
        public List<DonneeArticle> DonneeArticle = new List<DonneeArticle>(); }

    /// <summary>
    /// Its decimal price fields and integer counts all start at zero.
    /// </summary>
    public class DonneeArticle {
        public string No_Article = "";
        public string No_CritMod = "";
        public string No_LibTaille = "";
        public string No_Magasin = "";
        public decimal Pa_HC;
        public decimal Pa;
        public int Cde;
        public int Stock;
        public decimal Pamp;
        public decimal Pv;
        public int Qte; }

    public class DonneeSaisieLot {
        public string No_Lot = "";
        public string No_LotPrix = "";
        /// <summary>
        /// Created empty with each instance, so callers can add to it without a null check.
        /// </summary>
        public Dictionary<string, string> DicNo_LotComposant = new Dictionary<string, string>();
        /// <summary>
        /// Qte, NewQte and QteLot are separate integers, and Pv, NewPv and P100 are separate
        /// decimals; nothing in this class keeps them consistent.
        /// </summary>
        public int Qte;
        public int NewQte;
        public int QteLot;
        public decimal Pv;
        public decimal NewPv;
        public decimal P100;
        /// <summary>
        /// Here too No_Tarification starts null, while the other strings of this class start empty.
        /// </summary>
        public string No_Tarification;


        public decimal Pa_HC;
        public decimal Pamp;
        public string No_Magasin = "";
        public string No_LibTaille = "";
        public string No_Article = "";
        public string No_Critmod = "";
        public string No_Modele = ""; }

    /// <summary>
    /// Internal to the assembly, unlike the other holders in this file.
    /// </summary>
    internal class ModeleAddLot {
        public string Code_Modele = "";
        public string No_Modele = "";
        public string No_CritMod = "";
        public string No_Niveau1 = "";
        public string No_Niveau2 = "";
        public string No_Niveau3 = "";
        public string No_Niveau4 = "";
        public string No_Categorie1 = "";
        public string No_Categorie2 = "";
        public string No_Categorie3 = "";
        public string No_Categorie4 = "";
        public string No_Saison = "";
        public string No_Collection = "";
        public string No_Marque = "";
        public string No_Sous_Famille = "";
        public string No_Grille_Taille = "";
        public string No_Groupe_Taille = "";
        public string No_Etiquette = "";
        public string No_Groupe_Taxe = "";
        /// <summary>
        /// The only field in the file given a non-zero default: a model added to a lot starts with
        /// a quantity of 1.
        /// </summary>
        public int Qte = 1;
        public string LibModele = "";
        public string LibCritmod = "";
        public string LibN1 = "";
        public string LibN2 = "";
        public string LibN3 = "";
        public string LibN4 = "";
        public string LibCat1 = "";
        public string LibCat2 = "";
        public string LibCat3 = "";
        public string LibCat4 = "";
        public string LibSaison = "";
        public string LibCollection = "";
        public string LibMarque = "";
        public string LibRFS = "";
        public string Code_RFS = "";
        public string No_Tarification = "";
        public bool Pm;
        /// <summary>
        /// Three lookups, each created empty per instance: size data by string key, string arrays
        /// by int key, and size data by int position.
        /// </summary>
        public Dictionary<string, DonneTaille> DonneTailles = new Dictionary<string, DonneTaille>();
        public Dictionary<int, string[]> GroupeTaillesSaisie = new Dictionary<int, string[]>();
        public Dictionary<int, DonneTaille> PosTaille = new Dictionary<int, DonneTaille>(); }

    /// <summary>
    /// Per-size, per-store figures; the integer and decimal fields start at zero and the strings
    /// start empty.
    /// </summary>
    public class DonneTaille {
        public string No_LibTaille = "";
        public string No_Magasin = "";
        public string NomMag = "";
        public string Ville = "";
        public string NomSociete = "";
        public string LibTaille = "";
        public string Symbole = "";
        public string No_Monnaies = "";
        public int Stock;
        public decimal Pa;
        public decimal Pamp;
        public decimal Pa_HC;
        public decimal Pv;
        public int Code_Magasin;
        public int Ordre;
        public int Cde;
        public string No_Article = ""; } }
