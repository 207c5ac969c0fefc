using System;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Cette Classe correspond au éléments qui sont référencés dans la table Grille_Qte.
    /// Elle implemente la classe TemplateObjet.ClassWrite ce qui permet d'utilisez ses membres.
    /// </summary>
    public class TGrille_Qte : TClassWrite
    {
        internal string _I_No_Grille_Qte = "";
        internal string _C_No_Groupe_Taille = "";
        internal string _C_Libelle = "";

        private TListe_Grille_Qtes _Liste_Grille_Qtes = new TListe_Grille_Qtes();

        /// <summary>
        /// Retourne le numero de table de la classe
        /// </summary>
        public string No_Grille_Qte { get { return _I_No_Grille_Qte; } }

        /// <summary>
        /// Retourne ou definit le groupe de taille associé a la grille de quantité
        /// </summary>
        public string No_Groupe_Taille { get { return _C_No_Groupe_Taille; } set { if ( _C_No_Groupe_Taille != value) {_C_No_Groupe_Taille = value; _Modifier = true; } } }
        /// <summary>
        /// Retourne ou definit le libeller de la grille de quantité
        /// </summary>
        public string Libelle { get { return _C_Libelle; } set { if (_C_Libelle != value.ToLower()) { _C_Libelle = value.ToLower(); _Modifier = true; } } }

        /// <summary>
        /// Retourne la liste des grilles de quantité
        /// </summary>
        public TListe_Grille_Qtes Liste_Grille_Qtes { get { return _Liste_Grille_Qtes; } }


        /// <summary>
        /// Creer une classe de grille de quantité a partir du Numero de la grille
        /// </summary>
        /// <param name="No_Grille_Qte"></param>
        /// <param name="Source"></param>
        /// <returns></returns>
        public static TGrille_Qte CreateGrille_Qte(string No_Grille_Qte, SQLDirectReader Source)
        {
            TGrille_Qte Ret = new TGrille_Qte();
            Ret.Traitment = Source;
            // Quotes in the number are doubled; a null number produces an empty literal.
            Ret.Read("grille_qte.no_grille_qte = '" + (No_Grille_Qte == null ? null : No_Grille_Qte.Replace("'", "''")) + "'");
            return Ret;
        }
    }
}
