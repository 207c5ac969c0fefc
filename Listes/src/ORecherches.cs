using System.Collections.Generic;

namespace Listes
{
    /// <summary>
    /// Collection de ORecherche
    /// </summary>
    public class ORecherches : List<ORecherche>
    {
        private BListView _Parent;

        /// <summary>
        /// Constructeur de la collection contenant la référence de la liste
        /// </summary>
        /// <param name="Parent">Référence de la liste ; utilisé pour mettre à jour le champ de saisie lors de l'ajout à la liste</param>
        public ORecherches(BListView Parent)
        {
            // The parent must be non-null: Add writes to it every time.
            _Parent = Parent;
        }

        ///<summary>Ajoute un objet ORecherche à la collection. Le champ de la zone de recherche est automatiquement actualisé</summary>
        /// <param name="item">Objet ORecherche à ajouter</param>
        public new void Add(ORecherche item)
        {
            base.Add(item);
            _Parent.ChampRecherche = "";
        }
    }

    ///<summary>
    ///Cette classe permet de créer un objet de recherche à partir d'une colonne et du sens de tri.<br />
    ///Sert également à contenir le critère de recherche dans le cas où la liste n'est pas visible
    ///</summary>
    public class ORecherche
    {
        private BColumnHeader _ColonneRecherche;
        ///<summary>
        ///Objet contenant la colonne utilisée pour la recherche.
        ///</summary>
        public BColumnHeader ColonneRecherche
        {
            get { return _ColonneRecherche; }
            set { _ColonneRecherche = value; }
        }

        ///<summary>
        ///Indique si l'ordre est croissant ou décroissant.
        ///</summary>
        public bool OrdreCroissant
        {
            get { return _OrdreCroissant; }
            set { _OrdreCroissant = value; }
        }
        /// <summary>
        /// A new search defaults to ascending order.
        /// </summary>
        private bool _OrdreCroissant = true;

        ///<summary>
        ///Constructeur de l'objet ORecherche
        ///</summary>
        public ORecherche()
        { }

        ///<summary>Constructeur de l'objet ORecherche</summary>
        ///<param name="ColonneRecherche">Référence de la colonne</param>
        ///<param name="OrdreCroissant">Sens du tri</param>
        public ORecherche(BColumnHeader ColonneRecherche, bool OrdreCroissant)
        {
            _ColonneRecherche = ColonneRecherche;
            _OrdreCroissant = OrdreCroissant;
        }
    }

}
