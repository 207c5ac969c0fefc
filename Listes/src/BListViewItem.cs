/*
 * Holds one row of a BListView: an array of cell modules plus the bookkeeping needed when the list
 * is shown as a tree. The row reaches its list through Parent (the displayed collection) and
 * Parent._ListParent (the view). Opening a branch searches Parent._ListTree for the descendants
 * and inserts them into Parent, and closing a branch removes them from Parent; a negative _Niveau
 * marks a closed branch. A check state is kept in the Tag of the tree column's cell, and changing
 * it adjusts the NBChildCheck counter of the row in Node, which recomputes that row's own
 * tri-state in turn. Cloning and comparison delegate to AutoObject with a Hashtable of objects
 * already visited.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using LoadResources;
using TemplateObjet;

namespace Listes
{
    /// <summary>
    /// Elements de chaque ligne d'un composant BListView
    /// </summary>
    [DesignTimeVisible(false)]
    public class BListViewItem : Component, IAutoObject, ICloneable, IComparable
    {
        /// <summary>
        /// Objet BListViewItemCollection contenant la liste des lignes
        /// </summary>
        [NonClone]
        internal BListViewItemCollection Parent;
        /// <summary>
        /// Reference sur l'objet teaView
        /// </summary>
        [NonClone]
        internal BListViewItem _Node;
        /// <summary>
        /// Reference sur le prochain objet treeview
        /// </summary>
        [NonClone]
        internal BListViewItem _NodeSuivant;
        /// <summary>
        /// bnive de l'arbre (numéro correspondant à l'imbrication de la branche de l'arbre)
        /// </summary>
        internal int _Niveau;
        /// <summary>
        /// Number of children. ForceCheckTree treats a row with zero as a leaf and sets its state
        /// directly.
        /// </summary>
        internal int _NBChild;

        internal int _NBChildCheck = 0;
        internal int _NBChildTotal = 0;

        /// <summary>
        /// Setting either counter recomputes CheckTree through _ControlCheck. That setter then
        /// updates the counter of its own Node, so a change climbs the tree row by row.
        /// </summary>
        internal int NBChildCheck
        {
            get { return _NBChildCheck; }
            set { _NBChildCheck = value; _ControlCheck(); }
        }        
        internal int NBChildTotal
        {
            get { return _NBChildTotal; }
            set { _NBChildTotal = value; _ControlCheck(); }
        }
        /// <summary>
        /// Zero gives Unchecked, a value equal to the total gives Checked, and anything else gives
        /// Indeterminate; for example, check 3 with total 4 gives Indeterminate. The CheckTree
        /// setter feeds this counter in weights (Checked 2, Indeterminate 1, Unchecked 0), so
        /// Checked is reached only when the total is counted in the same units.
        /// </summary>
        internal void _ControlCheck()
        {
            if (_NBChildCheck==0)
                CheckTree = CheckState.Unchecked;
            else if (_NBChildCheck != _NBChildTotal)
                CheckTree = CheckState.Indeterminate;
            else
                CheckTree = CheckState.Checked;
        }

        /// <summary>
        /// The row whose NBChildCheck counter is updated when this row's check changes; when it is
        /// null, the change goes no further up.
        /// </summary>
        public BListViewItem Node
        {
            get { return _Node;}
        }
        
        [Description("Retourne le this._Niveau de l'arbre dans la liste. Ce nombre peut être négatif si la branche de l'arbre n'est pas étendu")]
        [Category("Comportement")]
        [Browsable(true)]
        [DefaultValue(0)]
        public int Niveau
        {
            get { return _Niveau; }
        }
        /// <summary>
        /// Depth without the open/closed sign. The tree walks compare this value, because the sign
        /// of _Niveau only marks a closed branch.
        /// </summary>
        public int NiveauAbs
        {
            get
            {
                return Math.Abs( _Niveau);
            }
        }
        internal int _Height = 20;
        /// <summary>
        /// Retourne ou définit la hauteur (en pixel de) la ligne
        /// </summary>
        [Category("Comportement")]
        [Description("Retourne ou définit la hauteur (en pixel de) la ligne")]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public int Height
        {
            // When the list is in input mode, this row is the selected one and the selected column
            // is editable on it, the height grows to that column's input control minimum. For
            // example, a stored height of 20 with TailleMin 24 gives 24. In every other case the
            // stored value is returned.
            get
            {
                if (Parent != null)
                    if (Parent._ListParent != null)
                        if (Parent._ListParent.SaisieBox)
                            if (Parent._ListParent._ColSelect >= 0 && Parent._ListParent._ColSelect < Parent._ListParent._Columns.Count)
                                if (Parent._ListParent._Columns[Parent._ListParent._ColSelect].GetColonneEdit(Parent._ListParent.Selected))
                                    if (Parent.IndexOf(this) == Parent._ListParent.Selected)
                                    {
                                        int newTailleMin = Parent._ListParent.ControlSaisies[Parent._ListParent._Columns[Parent._ListParent._ColSelect]._TypeSaisie].TailleMin;
                                        if (newTailleMin > _Height)
                                            return newTailleMin;
                                    }
                return _Height;
            }
            set { _Height = value; }
        }
        /// <summary>
        /// Retourne ou définit une description de toutes les cases de la ligne enregistrable par l'éditeur
        /// </summary>
        [Category("Comportement")]
        [Description("Retourne ou définit une description de toutes les cases de la ligne enregistrable par l'éditeur")]
        [Browsable(true)]
        public string Data
        {
            // Each cell becomes its trimmed text, then "§", then Apparence, and the cells are
            // joined with "|". For example, cells "A"/0 and "B"/3 give "A§0|B§3".
            get
            {
                string result = "";
                if (data != null)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (i == data.Length - 1)
                        {
                            result += data[i].Text.Trim() + "§" + data[i].Apparence.ToString();
                        }
                        else
                        {
                            result += data[i].Text.Trim() + "§" + data[i].Apparence.ToString() + "|";
                        }
                    }
                }
                return result;
            }
            // Parses the same format back into a new array, so every earlier cell value and Tag is
            // dropped and each value is stored as a string. A part without "§" keeps Apparence 0,
            // and a non-numeric Apparence part makes Convert.ToInt32 throw.
            set
            {
                string[] cases = value.Split("|".ToCharArray());
                this.data = new BListViewModule[cases.Length];
                for (int i = 0; i < cases.Length; i++)
                {
                    string[] texteEtApparence = cases[i].Split("§".ToCharArray());
                    this.data[i].Text = texteEtApparence[0].Trim();
                    if (texteEtApparence.Length >= 2)
                    {
                        this.data[i].Apparence = Convert.ToInt32(texteEtApparence[1]);
                    }
                }
            }
        }
        /// <summary>
        /// Information stoquées dans la ligne
        /// </summary>
        public BListViewModule[] data;
        public object Tag;
        /// <summary>
        /// Constructeur standard sans paramètre
        /// </summary>
        public BListViewItem()
        {

        }
        /// <summary>
        /// Constructeur par donnée simple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(string donnee)
        {
            data = new BListViewModule[1];
            data[0].Text = donnee;
        }
        /// <summary>
        /// Constructeur par donnée multiple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(string[] donnee)
        {
            data = new BListViewModule[donnee.Length];
            for (int i = 0; i < donnee.Length; i++)
            {
                data[i].Text = donnee[i];
            }
        }

        /// <summary>
        /// Constructeur par donnée simple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(object donnee)
        {
            data = new BListViewModule[1];
            data[0].donnee = donnee;
        }
        /// <summary>
        /// Constructeur par donnée multiple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(params object[] donnee)
        {
            // The number of arguments sets the number of columns, one raw value per cell.
            data = new BListViewModule[donnee.Length];
            for (int i = 0; i < donnee.Length; i++)
            {
                data[i].donnee = donnee[i];
            }
        }

        /// <summary>
        /// Constructeur par donnée simple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(BListViewModule donnee)
        {
            data = new BListViewModule[1];
            data[0] = donnee;
        }
        /// <summary>
        /// Constructeur par donnée multiple
        /// </summary>
        /// <param name="donnee"></param>
        public BListViewItem(params BListViewModule[] donnee)
        {
            // The array passed in becomes the row's storage by reference, so later changes to that
            // array show in the row.
            this.data = donnee;
        }
        /// <summary>
        /// Constructeur sans donnée, avec préindexation d'un nombre de colonnes
        /// </summary>
        /// <param name="NbColonnes"></param>
        public BListViewItem(int NbColonnes)
        {
            // The cells start as default structs, with a null value, Apparence 0 and a null Tag.
            this.data = new BListViewModule[NbColonnes];
        }

        /// <summary>
        /// Permet d'ouvrir une branche de liste (par exemple, une facture si vous affichez des lignes de produit sur une facture)
        /// </summary>
        public void OpenTree()
        {
            // Marks the branch as open, then finds the row twice: in the displayed collection,
            // where the children are inserted, and in _ListTree, where they are searched for.
            _Niveau = NiveauAbs;
            int _Curseur = Parent.IndexOf(this);
            int _Curseur2 = Parent._ListTree.IndexOf(this);
            //on cherche d'abord à savoir combien il a d'enfant
            if (_Curseur2 + 1 < Parent._ListTree.Count)
            {
                int Indice = 1;
                int NIndic = 0;
                //cas où l'un des enfants est marqué n les sous enfants ne s'affiche pas
                int NiveauNonOuvert=2000000000;
                // Walks the rows that follow in _ListTree while they are deeper than this one. A
                // closed descendant records its depth in NiveauNonOuvert, and deeper rows are
                // skipped until a row comes back to that depth. For example, with children A
                // (depth 2, closed), A1 (3) and B (2): A is inserted, A1 is skipped, and B resets
                // the marker and is inserted.
                while (Parent._ListTree[_Curseur2 + Indice].NiveauAbs > NiveauAbs)
                {
                    if (Parent._ListTree[_Curseur2 + Indice].NiveauAbs == NiveauNonOuvert)
                        NiveauNonOuvert = 2000000000;

                    if (Parent._ListTree[_Curseur2 + Indice].NiveauAbs < NiveauNonOuvert)
                    {
                        NIndic++;
                        Parent._AddInterne(_Curseur + NIndic, Parent._ListTree[_Curseur2 + Indice]);
                        if (Parent._ListTree[_Curseur2 + Indice]._Niveau < 0)
                            NiveauNonOuvert = Parent._ListTree[_Curseur2 + Indice].NiveauAbs;
                    }
                    Indice++;
                    
                    if ((_Curseur2 + Indice) >= Parent._ListTree.Count) break;
                }
                // Called once after the whole batch of internal inserts.
                Parent.ApresAdd();
                // A selection below the opened row moves down by the number of rows inserted, so
                // the same row stays selected.
                if (Parent._ListParent != null)
                    if (_Curseur < Parent._ListParent._Selected)
                        Parent._ListParent._Selected += NIndic;
            }
        }
        /// <summary>
        /// Permet de replier la branche de l'arbre
        /// </summary>
        public void CloseTree()
        {
            // Marks the branch as closed, then counts the displayed rows just after this one that
            // are deeper, and removes them as one range.
            _Niveau = - NiveauAbs;
            int _Curseur = Parent.IndexOf(this);
            //on cherche d'abord à savoir combien il a d'enfant
            if (_Curseur + 1 < Parent.Count)
            {
                int NIndic = 0;
                while (Parent[_Curseur + NIndic + 1].NiveauAbs > NiveauAbs)
                {
                    NIndic++;
                    if (_Curseur + NIndic + 1 >= Parent.Count) break;
                }
                Parent.InternalRemoveRange(_Curseur + 1, NIndic);
                
                if (Parent._ListParent != null)
                {
                    // For example, closing the row at 5 removes its 3 descendants at 6 to 8: a
                    // selection of 10 becomes 7, and a selection of 7 goes to 5 through the
                    // Selected property.
                    if (Parent._ListParent._Selected > _Curseur + NIndic)
                        Parent._ListParent._Selected -= NIndic;
                    else if (Parent._ListParent._Selected > _Curseur && Parent._ListParent._Selected <= _Curseur + NIndic)
                        Parent._ListParent.Selected = _Curseur;
                }
            }
        }
        /// <summary>
        /// Permet d'inverser la valeur (fermée/ouverte)  d'une branche de l'arbre
        /// </summary>
        public void InverseTree()
        {
            // A row at level 0 counts as neither open nor closed, so nothing happens.
            if (_Niveau > 0)
                CloseTree();
            else if (_Niveau < 0)
                OpenTree();

        }
        /// <summary>
        /// Only acts when the list has a tree column. A row with children passes the value to every
        /// leaf descendant, stopping at the first row that is not deeper, and the rows between get
        /// their state from the counters. A leaf row takes the value itself.
        /// </summary>
        public CheckState ForceCheckTree
        {
            set
            {
                if (Parent != null && Parent._ListParent != null)
                    if (Parent._ListParent._TreeColumn != null)
                    {
                        
                            if (_NBChild > 0)
                            {


                                int _Curseur2 = Parent._ListTree.IndexOf(this);
                                //on cherche d'abord à savoir combien il a d'enfant
                                if (_Curseur2 + 1 < Parent._ListTree.Count)
                                {
                                    int Indice;
                                    for (Indice = _Curseur2 + 1; Indice < Parent._ListTree.Count; Indice++)
                                    {
                                        if (Parent._ListTree[Indice].NiveauAbs <= NiveauAbs)
                                            return;

                                        if (Parent._ListTree[Indice]._NBChild == 0)
                                        {
                                            Parent._ListTree[Indice].CheckTree = value;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                CheckTree = value;
                            }
                        
                    }
            }
        }
        public CheckState CheckTree
        {
            get
            {
                CheckState result = CheckState.Unchecked;

                if (Parent != null)
                    if (Parent._ListParent != null)
                        if (Parent._ListParent._TreeColumn != null)
                        {
                            // Reads the Check of the tree column's cell, which is its Tag when
                            // that Tag holds a CheckState; without a list or a tree column, the
                            // result is Unchecked.
                            result = data[Parent._ListParent._TreeColumn.Index].Check;
                        }
                return result;
            }
            set
            {

                if (Parent != null)
                    if (Parent._ListParent != null)
                    {
                        if (Parent._ListParent._TreeColumn != null)
                        {

                            int ind = Parent._ListParent._TreeColumn.Index;
                            CheckState oldDonnee = CheckState.Unchecked;
                            if (data[ind].Tag is CheckState)
                            {
                                oldDonnee = (CheckState)data[ind].Tag;
                            }
                            if (oldDonnee != value)
                            {

                                // The change in weight is the new weight minus the old one, for
                                // example Indeterminate to Checked gives -1 + 2 = +1. The state is
                                // stored, and then the parent counter moves by that amount.
                                int conv = 0;
                                switch (oldDonnee)
                                {
                                    case CheckState.Checked:
                                        conv -= 2;
                                        break;
                                    case CheckState.Indeterminate:
                                        conv--;
                                        break;
                                }
                                switch (value)
                                {
                                    case CheckState.Checked:
                                        conv += 2;
                                        break;
                                    case CheckState.Indeterminate:
                                        conv++;
                                        break;
                                }
                                data[ind].Tag = value;
                                if (Node != null)
                                    Node.NBChildCheck += conv;
                            }
                        }
                        // Raised whenever the row belongs to a list, even when the state did not
                        // change or there is no tree column.
                        Parent._ListParent.OnCheckStateChange(this);
                    }
            }
        }
        public object Clone(Hashtable Analyse)
        {   
            return AutoObject.StaticClone(Analyse, this);
        }

        public int CompareTo(Hashtable Analyse, object obj)
        {
            return AutoObject.StaticCompareTo(Analyse, this, obj);
        }

        /// <summary>
        /// Each top-level call starts a fresh Hashtable; the overloads that take one let nested
        /// clones and comparisons share it.
        /// </summary>
        public object Clone()
        {
            //l'anlyse des objets traités
            Hashtable Analyse = new Hashtable();
            return Clone(Analyse);
        }

        public int CompareTo(object obj)
        {
            //l'anlyse des objets traités
            Hashtable Analyse = new Hashtable();
            return CompareTo(Analyse, obj);
        }
    }


    
}
