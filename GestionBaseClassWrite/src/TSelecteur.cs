using System;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepCommon;
using Filters;
using GestionBase.ClassWrite;

#pragma warning disable 1591
namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Cette Classe correspond au éléments qui sont référencés dans la table Selecteur.
    /// Elle implemente la classe TemplateObjet.ClassWrite ce qui permet d'utilisez ses membres.
    /// </summary>
    public class TSelecteur : TClassWrite
    {
        /// <summary>
        /// Filtre de Collecteur de donnees SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille ".
        /// </summary>
        public const string RFiltre = "SELECT m.code_modele, m.libelle, c.libelle, n1.libelle, n2.libelle, n3.libelle, n4.libelle, lt.libelle, a.no_article, {0}, a.no_critmod, a.no_libtaille " +
            " FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)" +
            " LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)" +
            " LEFT JOIN niveau1 AS n1 ON (c.no_niveau1 = n1.no_niveau1)" +
            " LEFT JOIN niveau2 AS n2 ON (c.no_niveau2 = n2.no_niveau2)" +
            " LEFT JOIN niveau3 AS n3 ON (c.no_niveau3 = n3.no_niveau3)" +
            " LEFT JOIN niveau4 AS n4 ON (c.no_niveau4 = n4.no_niveau4)";

        /// <summary>
        /// Filtre de controle d'inventaire et des réapro des filiale SELECT a.no_article, {0}, a.no_critmod, a.no_libtaille ".
        /// </summary>
        public const string ControleFiltre = "SELECT a.no_article, {0}, a.no_critmod, a.no_libtaille" +
            " FROM article AS a LEFT JOIN critmod AS c ON(a.no_critmod = c.no_critmod) LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille)" +
            " LEFT JOIN modele AS m ON(m.no_modele = c.no_modele)";



        /// <summary>
        /// Corespond au Code arrondi
        /// </summary>
        public string Arrondi { get { return _C_Arrondi; } set { if (_C_Arrondi != value) { _C_Arrondi = value; _Modifier = true; } } }

        internal string _C_No_TypeCarte;
        internal string _C_Libelle = "";
        internal string _C_ParamSelecteur = "";
        internal string _C_Arrondi = "";
        /// <summary>
        /// Stored as decimal; how it is read depends on Type.
        /// </summary>
        internal decimal _C_Donnee;
        internal int _C_Type;
        internal int _C_Quarantaine;

        /// <summary>
        /// Parsed lazily from the XML in _C_Arrondi and cached. Changing Arrondi afterwards does
        /// not refresh this cached value.
        /// </summary>
        private TemplateObjet.ParamsControl.TypeParametre.Arrondi _Arrondi;
        /// <summary>
        /// Retourne le code arrondi
        /// </summary>
        public TemplateObjet.ParamsControl.TypeParametre.Arrondi GetArrondi
        {
            get
            {
                if (_Arrondi == null)
                    _Arrondi = TemplateObjet.SerializableXml<TemplateObjet.ParamsControl.TypeParametre.Arrondi>.LoadFromXML(_C_Arrondi);
                return _Arrondi;
            }
        }
        internal string _I_No_Selecteur = "";
        /// <summary>
        /// Retourne ou définie le TypeCarte liée au sélecteur
        /// </summary>
        public string No_TypeCarte { get { return _C_No_TypeCarte; } set { if (_C_No_TypeCarte != value) { _C_No_TypeCarte = value; _Modifier = true; } } }
        /// <summary>
        /// Retourne ou définie le libeller du sélecteur
        /// </summary>
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }
       /// <summary>
        /// Retourne ou definit les de parametre du selecteur
       /// </summary>
        public string ParamSelecteur { get { return _C_ParamSelecteur; } set { if (_C_ParamSelecteur != value) { _C_ParamSelecteur = value; _Modifier = true; } } }
        /// <summary>
        /// Retourne ou definit la donné du sélecteur
        /// </summary>
        public decimal Donnee { get { return _C_Donnee; } set { if (_C_Donnee != value) { _C_Donnee = value; _Modifier = true; } } }
        /// <summary>
        /// Retourne ou definit le type du sélecteur
        /// </summary>
        public RepCommon.TypeSelecteur Type { get { return (RepCommon.TypeSelecteur)_C_Type; } set { if (_C_Type != (int)value) { _C_Type = (int)value; _Modifier = true; } } }

        /// <summary>
        /// Retourne ou definit la quarantaine
        /// </summary>
        public int Quarantaine { get { return _C_Quarantaine; } set { if (_C_Quarantaine != value) { _C_Quarantaine = value; _Modifier = true; } } }

        
    }
}
#pragma warning restore 1591
