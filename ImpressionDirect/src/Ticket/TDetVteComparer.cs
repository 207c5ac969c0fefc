/*
 * Orders sale-detail lines for ticket grouping, using the mode held in _sort. Marque mode compares
 * brand names looked up from the model's brand number, RFS mode compares sub-family labels, and
 * Aucun treats every pair as equal. In the first two modes, a line whose reference data can't be
 * read sorts before a readable one, and two unreadable lines compare equal. The mode can be
 * changed through Sort between two sorts, while the brand map stays the one given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;


namespace ImpressionDirect.Ticket
{
    /// <summary>
    /// comparaison des Détail de Vente
    /// </summary>
    public class TDetVteComparer : IComparer<TDetVte>
    {
        /// <summary>
        /// Grouping mode that picks the switch branch in Compare; any value other than Marque, RFS
        /// or Aucun makes Compare throw.
        /// </summary>
        private TypeRegroupementTicket _sort;
        /// <summary>
        /// Maps a model's No_Marque to the brand name compared in Marque mode; a brand number
        /// missing from the map makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, string> _marques;

        /// <summary>
        /// le type de tri RFF ou Marque
        /// </summary>
        public TypeRegroupementTicket Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        public TDetVteComparer(TypeRegroupementTicket sort, Dictionary<string, string> marques)
        {
            _sort = sort;
            _marques = marques;
        }

        public int Compare(TDetVte det1, TDetVte det2)
        {
            switch (_sort)
            {
                case TypeRegroupementTicket.Marque:
                    // comparer les nom des marques
                    if (det1.Critmod.ReadOk() && det1.Critmod.Modele.ReadOk() && det2.Critmod.ReadOk() && det2.Critmod.Modele.ReadOk())
                    {
                        // Brand names are compared, not brand numbers, so numbers "2" → "Alpha"
                        // and "1" → "Beta" put the "2" line first.
                        return _marques[((AModele)det1.Critmod.Modele).No_Marque].CompareTo(_marques[((AModele)det2.Critmod.Modele).No_Marque]);
                    }
                    else
                    {
                        // Only det1 has a readable model, so returning 1 places it after det2;
                        // lines without a readable model therefore come first.
                        if (det1.Critmod.ReadOk() && det1.Critmod.Modele.ReadOk())
                            return 1;

                        if (det2.Critmod.ReadOk() && det2.Critmod.Modele.ReadOk())
                            return -1;
                        else
                            return 0;
                    }
                case TypeRegroupementTicket.RFS:

                    // comparer les sous-famille

                    if (det1.Sous_Famille.ReadOk() && det2.Sous_Famille.ReadOk())
                    {
                        // Both lines have a readable sub-family, so the labels are compared.
                        return ((ASous_Familles)(det1.Sous_Famille)).Libelle.CompareTo(((ASous_Familles)det2.Sous_Famille).Libelle);
                    }
                    else
                    {
                        // Same rule as for brands: a line with a readable sub-family goes after
                        // one without it.
                        if (det1.Sous_Famille.ReadOk())
                            return 1;

                        if (det2.Sous_Famille.ReadOk())
                            return -1;
                        else
                            return 0;
                    }
                // Every pair compares equal, so no grouping is imposed, and the final order
                // depends on the sort that uses this comparer.
                case TypeRegroupementTicket.Aucun:
                    return 0; //ne pas trier 
                default:
                    throw new NotImplementedException("Type de tri inconnu");
            }

        }
    }
}
