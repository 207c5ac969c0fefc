using System;
using System.Collections;
using System.Collections.Generic;

namespace Listes
{
    /// <summary>
    /// Comparaisons des lignes : le tri par les colonnes marquées d'une image de tri
    /// (myReverserClass) et la recherche dichotomique du texte tapé dans les colonnes de recherche
    /// (IRecherCheDansUneColonne). Les deux lisent les cases par _ValeurDeTri et comparent par
    /// _CompareValeurs, ce qui garde la recherche d'accord avec le tri.
    /// </summary>
    public partial class BListView
    {
        /// <summary>
        /// Valeur d'une case telle que la recherche la type (voir _TypeSaisie) : un double pour
        /// les colonnes numériques, {double, unité} pour les valeurs avec unité, la date pour les
        /// dates, sinon le texte affiché en majuscules.
        /// </summary>
        internal static object _ValeurDeTri(BListViewModule Case, BColumnHeader Col, ColumnCasing Casing)
        {
            switch (Casing)
            {
                case ColumnCasing.Numeric:
                case ColumnCasing.Entier:
                case ColumnCasing.Monetaire:
                case ColumnCasing.Pourcentage:
                case ColumnCasing.Numeric0:
                case ColumnCasing.Entier0:
                    return ConvertDouble(Case.donnee);
                case ColumnCasing.ProcNumeric:
                case ColumnCasing.ProcMonnaies:
                // {ordre, libellé} (018 ListeGencods : les tailles dans l'ordre de la grille).
                case ColumnCasing.StringOrdre:
                    object[] Valeurs = Case.donnee as object[];
                    if (Valeurs != null && Valeurs.Length > 0)
                        return new object[] { ConvertDouble(Valeurs[0]), Valeurs.Length > 1 ? Convert.ToString(Valeurs[1]) : "" };
                    return new object[] { ConvertDouble(Case.donnee), "" };
                case ColumnCasing.Date:
                case ColumnCasing.DateTime:
                case ColumnCasing.LocalizedDateTime:
                    if (Case.donnee is DateTime)
                        return (DateTime)Case.donnee;
                    return DateTime.MinValue;
                case ColumnCasing.Heure:
                    if (Case.donnee is DateTime)
                        return ((DateTime)Case.donnee).TimeOfDay;
                    return TimeSpan.Zero;
                default:
                    if (Col == null)
                        return Case.Text.ToUpper();
                    return Case.formatText(Col).ToUpper();
            }
        }

        internal static int _CompareValeurs(object a, object b)
        {
            if (a is DateTime && b is TimeSpan)
                a = ((DateTime)a).TimeOfDay;
            if (b is DateTime && a is TimeSpan)
                b = ((DateTime)b).TimeOfDay;
            if (a is double && b is double)
                return ((double)a).CompareTo((double)b);
            if (a is DateTime && b is DateTime)
                return ((DateTime)a).CompareTo((DateTime)b);
            if (a is TimeSpan && b is TimeSpan)
                return ((TimeSpan)a).CompareTo((TimeSpan)b);
            if (a is object[] && b is object[])
            {
                object[] A = (object[])a;
                object[] B = (object[])b;
                int c = _CompareValeurs(A[0], B[0]);
                if (c != 0)
                    return c;
                return _CompareValeurs(A.Length > 1 ? A[1] : "", B.Length > 1 ? B[1] : "");
            }
            return LoadResources.LoadPack.CurrentCulture.CompareInfo.Compare(Convert.ToString(a), Convert.ToString(b));
        }

        /// <summary>
        /// Compare deux lignes par les colonnes qui portent une image de tri (et AutoTrie), dans
        /// l'ordre d'affichage : image 0 croissant, image 1 décroissant.
        /// </summary>
        internal int _CompareLignes(BListViewItem x, BListViewItem y)
        {
            foreach (BColumnHeader Col in _Columns)
            {
                if (Col.ImageIndex != -1 && Col.AutoTrie)
                {
                    int c = _CompareValeurs(_ValeurDeTri(x.data[Col.Index], Col, Col._FormatChamp), _ValeurDeTri(y.data[Col.Index], Col, Col._FormatChamp));
                    if (Col.ImageIndex == 1)
                        c = -c;
                    if (c != 0)
                        return c;
                }
            }
            return 0;
        }

        /// <summary>
        /// Chemin d'une ligne d'arbre, de la racine à la ligne.
        /// </summary>
        internal static List<BListViewItem> _Chemin(BListViewItem Item)
        {
            List<BListViewItem> Chemin = new List<BListViewItem>();
            for (BListViewItem Noeud = Item; Noeud != null; Noeud = Noeud._Node)
                Chemin.Insert(0, Noeud);
            return Chemin;
        }

        /// <summary>
        /// Tri des lignes de la liste (Items.Sort). En arbre, les frères sont triés entre eux et
        /// chaque branche reste sous son noeud ; deux frères égaux gardent leur ordre relatif.
        /// </summary>
        public class myReverserClass : IComparer
        {
            private BListView _Liste;
            private Dictionary<BListViewItem, int> _Positions;

            public myReverserClass(BListView Liste)
            {
                _Liste = Liste;
            }

            public int Compare(object x, object y)
            {
                BListViewItem Ix = (BListViewItem)x;
                BListViewItem Iy = (BListViewItem)y;
                if (_Liste._TreeColumn == null)
                    return _Liste._CompareLignes(Ix, Iy);

                List<BListViewItem> Cx = _Chemin(Ix);
                List<BListViewItem> Cy = _Chemin(Iy);
                for (int i = 0; i < Cx.Count && i < Cy.Count; i++)
                {
                    if (Cx[i] != Cy[i])
                    {
                        int c = _Liste._CompareLignes(Cx[i], Cy[i]);
                        if (c == 0)
                            c = _Position(Cx[i]).CompareTo(_Position(Cy[i]));
                        return c;
                    }
                }
                return Cx.Count.CompareTo(Cy.Count);
            }

            /// <summary>
            /// Place d'un noeud dans l'arbre avant le tri (relevée au premier appel).
            /// </summary>
            private int _Position(BListViewItem Item)
            {
                if (_Positions == null)
                {
                    _Positions = new Dictionary<BListViewItem, int>();
                    IList Tous = _Liste._Items._ListTree != null ? (IList)_Liste._Items._ListTree : (IList)_Liste._Items;
                    for (int i = 0; i < Tous.Count; i++)
                        _Positions[(BListViewItem)Tous[i]] = i;
                }
                int Position;
                if (_Positions.TryGetValue(Item, out Position))
                    return Position;
                return -1;
            }
        }

        /// <summary>
        /// Compare une ligne à la clé de recherche typée par _TypeSaisie (une valeur par colonne
        /// de recherche, ou par niveau d'arbre ; null pour une partie non tapée).
        /// </summary>
        public partial class IRecherCheDansUneColonne
        {
            public int Compare(object x, object y)
            {
                if (!(x is BListViewItem))
                    return -Compare(y, x);
                BListViewItem Item = (BListViewItem)x;
                object[] Cle = (object[])y;
                if (ListInfo.Count == 0)
                    _InfosColonnes(Cle.Length);

                if (liste._TreeColumn != null)
                {
                    List<BListViewItem> Chemin = _Chemin(Item);
                    int Parties = 0;
                    for (int i = 0; i < Cle.Length && i < ListInfo.Count && Cle[i] != null; i++)
                    {
                        if (i >= Chemin.Count)
                            return -1;
                        int c = _CompareValeurs(_ValeurDeTri(Chemin[i].data[liste._TreeColumn.Index], liste._TreeColumn, ListInfo[i].ColumnCasing), Cle[i]);
                        if (!ListInfo[i].OrdreCroissant)
                            c = -c;
                        if (c != 0)
                            return c;
                        Parties++;
                    }
                    if (Chemin.Count > Parties)
                        return 1;
                    return 0;
                }

                for (int i = 0; i < Cle.Length && i < ListInfo.Count && Cle[i] != null; i++)
                {
                    BColumnHeader Col = (BColumnHeader)ListInfo[i].Donnee;
                    int c = _CompareValeurs(_ValeurDeTri(Item.data[Col.Index], Col, ListInfo[i].ColumnCasing), Cle[i]);
                    if (!ListInfo[i].OrdreCroissant)
                        c = -c;
                    if (c != 0)
                        return c;
                }
                return 0;
            }

            /// <summary>
            /// Les réglages de chaque partie de la clé, relevés comme _TypeSaisie les relève.
            /// </summary>
            private void _InfosColonnes(int NbParties)
            {
                if (liste._TreeColumn != null)
                {
                    if (liste._OInfoRecherches.Count > 0)
                    {
                        foreach (OInfoRecherche Info in liste._OInfoRecherches)
                            ListInfo.Add(new OInfoRecherche(null, Info.ColumnCasing, Info.OrdreCroissant));
                    }
                    else
                    {
                        for (int i = 0; i < NbParties; i++)
                            ListInfo.Add(new OInfoRecherche(null, ColumnCasing.Normal, true));
                    }
                }
                else
                {
                    foreach (ORecherche Recherche in liste._ColonnesRecherche)
                    {
                        if (Recherche.ColonneRecherche != null)
                            ListInfo.Add(new OInfoRecherche(Recherche.ColonneRecherche, Recherche.ColonneRecherche.FormatChamp, Recherche.OrdreCroissant));
                    }
                }
            }
        }
    }
}
