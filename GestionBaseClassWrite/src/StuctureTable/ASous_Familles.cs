/*
 * Abstract sub-family record with a protected constructor, so it is created only through derived
 * types such as TSous_Famille. Nine string columns sit behind setters that store the value
 * verbatim and raise _Modifier only when it differs. Unlike the AContact setters, none lowercases,
 * so null values are accepted and a change of case alone counts as a modification.
 */
using System.Data.SqlClient;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;

namespace GestionBase.ClassWrite.StuctureTable
{
    /// <summary>	
    /// Table SOUS_FAMILLE
    /// </summary>
    public abstract class ASous_Familles : TClassWrite
    {
        // -- Description Objet    
        internal string _I_No_Sous_Famille = ""; // Clée Interne

        internal string _C_No_Famille;
        internal string _C_No_Grille_Taille;
        internal string _C_No_Groupe_Taxe;
        /// <summary>
        /// Libelle is the only column that starts as an empty string; the other eight start as
        /// null.
        /// </summary>
        internal string _C_Libelle = "";
        internal string _C_No_Etiquette;
        internal string _C_No_Gamme_Prix;
        internal string _C_Code_Rfs;
        internal string _C_Code_Sous_Famille;
        internal string _C_No_Saison;

        /// <summary>
        /// Empty constructor; the field defaults above are all of the initialisation.
        /// </summary>
        protected ASous_Familles()
        {
        }

        // -- Acces Informations
        public string No_Famille
        {
            get { return _C_No_Famille; }
            set
            {
                // String == is ordinal and case-sensitive, so setting "A" over "a" sets _Modifier.
                if (_C_No_Famille != value)
                {
                    _C_No_Famille = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Grille_Taille
        {
            get { return _C_No_Grille_Taille; }
            set
            {
                if (_C_No_Grille_Taille != value)
                {
                    _C_No_Grille_Taille = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Groupe_Taxe
        {
            get { return _C_No_Groupe_Taxe; }
            set
            {
                if (_C_No_Groupe_Taxe != value)
                {
                    _C_No_Groupe_Taxe = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Etiquette
        {
            get { return _C_No_Etiquette; }
            set
            {
                if (_C_No_Etiquette != value)
                {
                    _C_No_Etiquette = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Gamme_Prix
        {
            get { return _C_No_Gamme_Prix; }
            set
            {
                if (_C_No_Gamme_Prix != value)
                {
                    _C_No_Gamme_Prix = value;
                    _Modifier = true;
                }
            }
        }
        public string Code_Rfs
        {
            get { return _C_Code_Rfs; }
            set
            {
                if (_C_Code_Rfs != value)
                {
                    _C_Code_Rfs = value;
                    _Modifier = true;
                }
            }
        }
        public string Code_Sous_Famille
        {
            get { return _C_Code_Sous_Famille; }
            set
            {
                if (_C_Code_Sous_Famille != value)
                {
                    // Code_Sous_Famille is stored as given, with no trimming or case change.
                    _C_Code_Sous_Famille = value;
                    _Modifier = true;
                }
            }
        }
        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                if (_C_Libelle != value)
                {
                    // Assigning null to Libelle replaces the empty default and counts as a change,
                    // because "" != null.
                    _C_Libelle = value;
                    _Modifier = true;
                }
            }
        }
        public string No_Saison
        {
            get { return _C_No_Saison; }
            set
            {
                // Unlike AContact.No_Pays, no setter here updates a related object; changing a key
                // only changes the stored string.
                if (_C_No_Saison != value)
                {
                    _C_No_Saison = value;
                    _Modifier = true;
                }
            }
        }
    }
}
