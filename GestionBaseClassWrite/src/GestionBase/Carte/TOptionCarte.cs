using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;
using TemplateObjet;

namespace GestionBase.Carte
{
    /// <summary>
    /// Class gérant l'option des cartes
    /// </summary>
    [Serializable]
    public class TOptionCarte
    {
        /// <summary>
        /// Version
        /// </summary>
        protected Decimal _Version = 1;
        /// <summary>
        /// Format des codes à barre
        /// </summary>
        private String _FormatCode = "";
        /// <summary>
        /// Encodage par défaut des code à barre
        /// </summary>
        private bool _EncodageDefaut = true;
        /// <summary>
        /// Action à réaliser
        /// </summary>
        private TypeCarte _ActionCarte;
        /// <summary>
        /// Code des arrondis
        /// </summary>
        private TypeParametre.Arrondi _Arrondi = TypeParametre.Arrondi.Empty();
        /// <summary>
        /// Edition des codes à barre automatiques
        /// </summary>
        private Boolean _AutoEditeEtiq;
        /// <summary>
        /// Gestion de la validité
        /// </summary>
        private Validite _Validite;
        /// <summary>
        /// Nombre de jour de validité
        /// </summary>
        private Int32 _NbJour = 365;
        /// <summary>
        /// Script de la date
        /// </summary>
        private string _ScriptDate = "<EndDay>/12/<Year>";
        /// <summary>
        /// Filtre d'article
        /// </summary>
        private Boolean _Filtre = false;
        /// <summary>
        /// Donnée du filtre
        /// </summary>
        private String _DonneeFiltre = "";

        /// <summary>
        /// Defaults: sold articles are not excluded, discounts are excluded, and articles in error
        /// are allowed.
        /// </summary>
        private Boolean _SansSolde = false;
        private String _MessageFin = "";
        private Boolean _SansRemise = true;
        private Boolean _ArtErr = true;

        /// <summary>
        /// Concerne la validité de la carte
        /// </summary>
        private Boolean _AutoModifValidite;
        private Boolean _GenerationBon;

        /// <summary>
        /// Constructeur
        /// </summary>
        public TOptionCarte()
        {
            // A plain option has no action; the subclasses override it.
            ActionCarte = TypeCarte.Aucune;
        }

        /// <summary>
        /// Retourne ou définie si les bons se génères automatiquement
        /// </summary>
        public Boolean GenerationBon
        {
            get { return _GenerationBon; }
            set { _GenerationBon = value; }
        }

        /// <summary>
        /// Retourne les arrondis
        /// </summary>
        public TypeParametre.Arrondi Arrondi { get { return _Arrondi; } set { _Arrondi = value; } }
        /// <summary>
        /// Retourne le boolean autorisant les articles en erreurs
        /// </summary>
        public bool ArtErr { get { return _ArtErr; } set { _ArtErr = value; } }
        /// <summary>
        /// Retourne le boolean autorisant les articles soldés
        /// </summary>
        public bool SansRemise { get { return _SansRemise; } set { _SansRemise = value; } }
        /// <summary>
        /// Retourne ou définie la version
        /// </summary>
        public decimal Version { get { return _Version; } set { _Version = value; } }
        /// <summary>
        /// Retourne ou définie l'action de la carte
        /// </summary>
        public TypeCarte ActionCarte { get { return _ActionCarte; } set { _ActionCarte = value; } }
        /// <summary>
        /// Retourne ou défini le format des codes à barre
        /// </summary>
        public String FormatCode { get { return _FormatCode; } set { _FormatCode = value; } }
        /// <summary>
        /// Retourne ou défini l'encodage par défaut des code à barre
        /// </summary>
        public Boolean EncodageDefaut { get { return _EncodageDefaut; } set { _EncodageDefaut = value; } }
        /// <summary>
        /// Retourne ou défini l'edition des codes à barre automatiques
        /// </summary>
        public Boolean AutoEditeEtiq { get { return _AutoEditeEtiq; } set { _AutoEditeEtiq = value; } }
        /// <summary>
        /// Retourne ou défini la validité
        /// </summary>
        public Validite Validite { get { return _Validite; } set { _Validite = value; } }
        /// <summary>
        /// Retourne ou défini le nombre de jours de validité
        /// </summary>
        public Int32 NbJour { get { return _NbJour; } set { _NbJour = value; } }
        /// <summary>
        /// Retourne ou défini le script de la date
        /// </summary>
        public string ScriptDate { get { return _ScriptDate; } set { _ScriptDate = value; } }
        /// <summary>
        /// Retourne ou défini si on utilise un filtre sur article
        /// </summary>
        public Boolean Filtre { get { return _Filtre; } set { _Filtre = value; } }
        /// <summary>
        /// Retourne ou défini la donnée du filtre
        /// </summary>
        public String DonneeFiltre { get { return _DonneeFiltre; } set { _DonneeFiltre = value; } }

        public Boolean SansSolde { get { return _SansSolde; } set { _SansSolde = value; } }

        public String MessageFin { get { return _MessageFin; } set { _MessageFin = value; } }

        public Boolean AutoModifValidite { get { return _AutoModifValidite; } set { _AutoModifValidite = value; } }
    }

    /// <summary>
    /// Class gérant l'option et le déclancheur des cartes
    /// </summary>
    [Serializable]
    public class TDeclancheur : TOptionCarte
    {
        /// <summary>
        /// Déclancheur de l'action
        /// </summary>
        private Declancheur _Declancheur;
        private Boolean _Repeat;
        /// <summary>
        /// There is at least one tier by default. NbPalier bounds the tier search in TPoint.
        /// </summary>
        private Int32 _NbPalier = 1;
        private bool _Cadeaux;
        private bool _Cheque;

        /// <summary>
        /// Retourne ou définie le déclancheur
        /// </summary>
        public Declancheur Declancheur { get { return _Declancheur; } set { _Declancheur = value; } }
        public Boolean Repeat { get { return _Repeat; } set { _Repeat = value; } }
        public int NbPalier { get { return _NbPalier; } set { _NbPalier = value; } }
        public bool Cadeau { get { return _Cadeaux; } set { _Cadeaux = value; } }
        public bool Cheque {get{return _Cheque;}set{_Cheque=value;}}
    }

    /// <summary>
    /// Class gérant l'option des cartes de points 
    /// </summary>
    [Serializable]
    public class TPoint : TDeclancheur
    {
        /// <summary>
        /// Valeur en point par défaut
        /// </summary>
        private Int32 _PointDefaut;
        /// <summary>
        /// Paliers
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<decimal>> _Paliers = new System.Collections.Generic.List<System.Collections.Generic.List<decimal>>();
        /// <summary>
        /// Type montant
        /// </summary>
        private Boolean _Montant;
        /// <summary>
        /// Montant
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<decimal>> _ListMontant = new System.Collections.Generic.List<System.Collections.Generic.List<decimal>>();
        /// <summary>
        /// Type pourcentage
        /// </summary>
        private Boolean _Pourcentage;
        /// <summary>
        /// Pourcentage
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<decimal>> _ListPourcentage = new System.Collections.Generic.List<System.Collections.Generic.List<decimal>>();
        private Boolean _Reset;
        private Boolean _ResetPoint;

        /// <summary>
        /// COnstructeur
        /// </summary>
        public TPoint()
        {
            // Point cards always start with the CartePoint action.
            ActionCarte = TypeCarte.CartePoint;
        }

        /// <summary>
        /// Retourne ou défini si on remet à zero le total au changement de palier
        /// </summary>
        public Boolean ResetPoint { get { return _ResetPoint; } set { _ResetPoint = value; } }
        /// <summary>
        /// Retourne ou défini le reset du total cumulé au changement de palier
        /// </summary>
        public Boolean Reset { get { return _Reset; } set { _Reset = value; } }
        /// <summary>
        /// Retourne ou défini si la carte gére des montant
        /// </summary>
        public Boolean Montant { get { return _Montant; } set { _Montant = value; } }
        /// <summary>
        /// Retourne ou défini si la carte gére des pourcentages
        /// </summary>
        public Boolean Pourcentage { get { return _Pourcentage; } set { _Pourcentage = value; } }
        /// <summary>
        /// Retourne les paliers
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<decimal>> Paliers { get { return _Paliers; } }
        /// <summary>
        /// Retourne les montants
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<decimal>> ListMontant { get { return _ListMontant; } }
        /// <summary>
        /// Retourne les pourcentages
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.List<decimal>> ListPourcentage { get { return _ListPourcentage; } }
        /// <summary>
        /// Retourne ou défini les point par défaut
        /// </summary>
        public Int32 PointDefaut { get { return _PointDefaut; } set { _PointDefaut = value; } }

        /// <summary>
        /// Retourne le palier correspondant à la référence monétaire
        /// </summary>
        /// <param name="Ref">Référence monétaire du déclancheur</param>
        /// <returns>Retourne le numéro de palier ou -1</returns>
        public int ReturnPalier(decimal Ref)
        {
            // Searches from the highest tier down and returns the first whose threshold is at most
            // Ref, which assumes the thresholds rise. Example: thresholds 0, 100, 500 with Ref 250
            // give tier 1. Ref below every threshold gives -1. If NbPalier is larger than
            // Paliers.Count, this throws.
            for (int i = NbPalier - 1; i >= 0; i--)
            {
                if (Paliers[i][0] <= Ref)
                    return i;
            }
            return -1;

        }
    }
}
