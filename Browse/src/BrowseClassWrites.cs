/*
 * Shows the elements of a TClassWrites collection as rows of a list view and keeps a totals row
 * (donneeTotal) for numeric columns. Construction rebuilds every row into a supplied collection,
 * and AddLigne adds one element to both the collection and the visible rows. Both paths apply the
 * same per-row steps. ControleLigneParLigne decides whether an element gets a row, a slot after
 * the last column holds the element, and AppelLigneParLigne fills the cells. An optional
 * quarantine slot can colour the row, and the column values are summed into the totals. Both paths
 * lock on this, and Construction also locks the collection while it runs Action and iterates.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;  
using System.Data.SqlClient;

using Parametre;

using GestionBase;
using GestionBase.ClassWrite;

using Listes;

using LoadResources;


using logger;
using utilitaires;

using Filters;

namespace Browse
{
    public class BrowseClassWrites : ListeAvecBouton
    {
        /// <summary>
        /// Collection the rows are built from; it can be null, in which case Construction builds no
        /// rows.
        /// </summary>
        private TClassWrites _ClassWrites;
        /// <summary>
        /// Minimum number of data slots per row; a row gets at least this many even when the
        /// columns need fewer.
        /// </summary>
        private int _NBColonne;


        /// <summary>
        /// Called once per displayed row, after the element and quarantine slots are set, so the
        /// handler can fill the cells and overwrite the quarantine flag.
        /// </summary>
        public delegate void TAppelLigneParLigne(TClassWrites ClassWrites, TClassWrite ClassWrite, BListViewItem Ligne);
        public TAppelLigneParLigne AppelLigneParLigne;

        /// <summary>
        /// Visibility filter: leaving AfficherLigne true shows the element, setting it false skips
        /// the row, but the element stays in the collection.
        /// </summary>
        public delegate void TControleLigneParLigne(TClassWrites ClassWrites, TClassWrite ClassWrite, ref bool AfficherLigne);
        public TControleLigneParLigne ControleLigneParLigne;

        /// <summary>
        /// Runs once at the start of each Construction, under the collection lock and before any
        /// row is built, so it can prepare or reorder the collection.
        /// </summary>
        public delegate void TAction(TClassWrites ClassWrites);
        public TAction Action;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Category("Browse"),
        Description("Obtient ou définit l'objet ITClassWrites à lister")]
        public TClassWrites ClassWrites
        {
            get { return _ClassWrites; }
            set
            {
                // Takes the same lock as AddLigne and Construction, so the reference is not
                // replaced while either of them holds the lock; the getter does not lock.
                lock (this)
                {
                    _ClassWrites = value;
                }
            }
        }

        [Category("Browse"),
        Browsable(true), 
        DefaultValue(0),
        Description("Retourne ou définit le nombre de colonnes dans la liste. Ce nombre est automatiquement calculé")]
        public int NBColonne
        {
            get { return _NBColonne; }
            set { _NBColonne = value; }
        } 

        public BrowseClassWrites()
            : base()
        {
            // Construction is given to the base class as the row builder through ThreadStart.
            ThreadStart = new ListDelegateOrder(Construction);

            _LongTime = false;
        }

        /// <summary>
        /// Appends: Index -1 adds the element at the end of the collection and of the rows.
        /// </summary>
        public void AddLigne(TClassWrite ClassWrite, bool Select)
        {
            AddLigne(ClassWrite, Select, -1);
        }

        /// <summary>
        /// Ignores a null element; otherwise inserts it into the collection at Index, then adds a
        /// row only if the filter keeps it, and adds the row's numbers onto the existing totals
        /// instead of recomputing them.
        /// </summary>
        public void AddLigne(TClassWrite ClassWrite, bool Select, int Index)
        {
            if (ClassWrite == null)
                return;

            // One slot per column plus one for the element, plus one more with quarantine; e.g. 5
            // columns gives 6 slots, or 7 with quarantine, raised to _NBColonne when that is
            // larger.
            int NbDataItem = Columns.Count + 1;
            if (_Quarantaine) NbDataItem = NbDataItem + 1;

            // Correctif pour permettre l'utilisation d'extensions non documentées par MS dans la liste */
            if (NbDataItem < _NBColonne) NbDataItem = _NBColonne;

            lock (this)
            {
                //-- Sauvegarde des résultats déjà calculés dans le tabgraph[] pour les remettre après le add
                //-- note les totaux globaux sont perdus et doivent être calculés plus tard
                double[] tabgraph = new double[Columns.Count];
                // Seeds the running sums with the current totals so the new row is added onto
                // them; with no totals row or LigneTotal off, sums start at zero. This needs
                // donneeTotal.data to have at least Columns.Count entries.
                if (donneeTotal != null)
                    if (LigneTotal)
                        for (int i = 0; i < tabgraph.Length; i++)
                            tabgraph[i] = (double)donneeTotal.data[i].Double;

                // The element enters the collection before the visibility check, so a filtered-out
                // element is still stored.
                _ClassWrites.AddClassWrite(ClassWrite, Index);

                bool AfficherLigne = true;
                if (ControleLigneParLigne != null)
                    ControleLigneParLigne(this._ClassWrites, ClassWrite, ref AfficherLigne);

                if (AfficherLigne)
                {
                    BListViewItem NewLigne = new BListViewItem(NbDataItem);

                    // A negative Index appends at the end; any other value inserts at the
                    // matching visible position, and the same position is used for the selection below.
                    int RowIndex = IndexVisible(Index);
                    if (Index >= 0)
                        Items.Insert(RowIndex, NewLigne);
                    else
                        Items.Add(NewLigne);

                    // -  Si quarentaine active, on ajoute un champ pour y sauvegarder la valeur
                    if (_Quarantaine)
                        NewLigne.data[Columns.Count + 1].donnee = "0";

                    //Classwrite apres le dernier BColumn pour etre recuperer comme columns.Count dans la methode PaintRows;
                    NewLigne.data[Columns.Count].donnee = ClassWrite;


                    if (AppelLigneParLigne != null)
                        AppelLigneParLigne(this._ClassWrites, ClassWrite, NewLigne);
                    //-- Selection de la ligne 
                    if (Select)
                    {
                        // For an append the new row is the last one, so Items.Count - 1 is its
                        // position.
                        Selected = Index >= 0 ? RowIndex : Items.Count - 1;
                        SelectReference = ClassWrite;
                    }

                    //-- Mise en rouge d'une ligne si quarentaine pas valider.
                    if (Quarantaine)
                        if (NewLigne.data[Columns.Count + 1].donnee.ToString() != "0")
                            for (int i = 0; i < NewLigne.data.Length; i++)
                                NewLigne.data[i].Apparence = 1;

                    //-- Calcul de la ligne total avecau passage	
                    if (LigneTotal)
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            // Numeric formats are converted to double and summed by the column's
                            // Index, date formats and unlisted formats are ignored, and MONNAIE
                            // cells must hold an object[] that AddMonnaies accumulates separately.
                            switch (Columns[i].FormatChamp)
                            {
                                case ColumnCasing.NOT_UPDATE_DATETIME:
                                case ColumnCasing.NOT_UPDATE_TRUEDATETIME: break;
                                case ColumnCasing.DOUBLE:
                                case ColumnCasing.INT64:
                                case ColumnCasing.MONTEUR:
                                case ColumnCasing.REEL:
                                case ColumnCasing.INTEGER:
                                    if (NewLigne.data[Columns[i].Index].donnee != null)
                                        tabgraph[Columns[i].Index] += Convert.ToDouble(NewLigne.data[Columns[i].Index].donnee);
                                    break;
                                case ColumnCasing.MONNAIE:
                                    if (NewLigne.data[Columns[i].Index].donnee != null)
                                        AddMonnaies((object[])(NewLigne.data[Columns[i].Index].donnee), Columns[i].Index);
                                    break;
                            }
                        }



                    if (LigneTotal)
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            BColumnHeader Header = Columns[i];
                            // Only AutoTotal columns get a value in the totals row. INT64 and
                            // INTEGER sums are rounded with Convert.ToInt64, which rounds halves
                            // to even (2.5 gives 2, 3.5 gives 4), and MONNAIE totals are cleared
                            // here.
                            if (Header.AutoTotal)
                                switch (Columns[i].FormatChamp)
                                {
                                    case ColumnCasing.NOT_UPDATE_DATETIME:
                                    case ColumnCasing.NOT_UPDATE_TRUEDATETIME: break;
                                    case ColumnCasing.INT64:
                                    case ColumnCasing.INTEGER:
                                        donneeTotal.data[Header.Index].Donnee = Convert.ToInt64(tabgraph[Header.Index]);
                                        break;
                                    case ColumnCasing.DOUBLE:
                                    case ColumnCasing.MONTEUR:
                                    case ColumnCasing.REEL:
                                        donneeTotal.data[Header.Index].Donnee = tabgraph[Header.Index];
                                        break;
                                    case ColumnCasing.MONNAIE: donneeTotal.data[Header.Index].Donnee = null; break;
                                }
                        }
                    //--

                }

            }

        }

        /// <summary>
        /// Turns a collection index into a row position by counting the filter-visible elements
        /// before it. With a negative Index or no filter every element has a row, so Index is
        /// returned as is. Example: Index 3 with earlier elements visible, hidden, visible gives 2.
        /// The loop stops once Position reaches Index, so the element just inserted there is not
        /// counted.
        /// </summary>
        private int IndexVisible(int Index)
        {
            if (Index < 0 || ControleLigneParLigne == null) return Index;
            int Position = 0, Visible = 0;
            foreach (TClassWrite Element in _ClassWrites)
            {
                if (Position++ >= Index) break;
                bool AfficherLigne = true;
                ControleLigneParLigne(this._ClassWrites, Element, ref AfficherLigne);
                if (AfficherLigne) Visible++;
            }
            return Visible;
        }

        /// <summary>
        /// Rebuilds all rows into ItemsTrie rather than Items, and returns through IndexDeSelection
        /// the row whose element is the same object as _SelectReference. Any exception is logged,
        /// and rows already added to ItemsTrie stay there.
        /// </summary>
        private void Construction(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            try
            {
                int NbDataItem = Columns.Count + 1;
                if (_Quarantaine) NbDataItem = NbDataItem + 1;

                // Correctif pour permettre l'utilisation d'extensions non documentées par MS dans la liste */
                if (NbDataItem < _NBColonne) NbDataItem = _NBColonne;

                lock (this)
                {

                    // The sums start from zero here, unlike AddLigne, because every visible
                    // element is summed again.
                    double[] tabgraph = new double[Columns.Count];
                    for (int i = 0; i < tabgraph.Length; i++)
                        tabgraph[i] = 0;

                    // The totals row is created before the null check on the collection, so it
                    // exists even when no rows are built.
                    if (donneeTotal == null)
                        donneeTotal = new BListViewItem(Columns.Count);

                    if (_ClassWrites == null) return;
                    lock (_ClassWrites)
                    {
                        if (Action != null)
                            Action(_ClassWrites);

                        foreach (TClassWrite ClassWrite in _ClassWrites)
                        {
                            bool AfficherLigne = true;
                            if (ControleLigneParLigne != null)
                                ControleLigneParLigne(this._ClassWrites, ClassWrite, ref AfficherLigne);

                            if (AfficherLigne)
                            {

                                BListViewItem NewLigne = new BListViewItem(NbDataItem);
                                ItemsTrie.Add(NewLigne);

                                // Reference comparison: only the exact selected object, not an
                                // equal copy, restores the selection.
                                if (_SelectReference == ClassWrite)
                                    IndexDeSelection = NewLigne;

                                //Classwrite apres le dernier BColumn pour etre recuperer comme columns.Count dans la methode PaintRows;
                                NewLigne.data[Columns.Count].donnee = ClassWrite;

                                // -  Si quarentaine active, on ajoute un champ pour y sauvegarder la valeur
                                if (_Quarantaine)
                                    NewLigne.data[Columns.Count + 1].donnee = "0";

                                if (AppelLigneParLigne != null)
                                    AppelLigneParLigne(this._ClassWrites, ClassWrite, NewLigne);

                                //Methode pour tester si la quarantaine est a 0
                                if (Quarantaine)
                                    if (NewLigne.data[Columns.Count + 1].donnee.ToString() != "0")
                                        for (int i = 0; i < NewLigne.data.Length; i++)
                                            NewLigne.data[i].Apparence = 1;


                                //-- Calcul de la ligne total avecau passage	
                                if (LigneTotal)
                                    for (int i = 0; i < Columns.Count; i++)
                                    {
                                        switch (Columns[i].FormatChamp)
                                        {
                                            case ColumnCasing.NOT_UPDATE_DATETIME:
                                            case ColumnCasing.NOT_UPDATE_TRUEDATETIME: break;
                                            case ColumnCasing.DOUBLE:
                                            case ColumnCasing.INT64:
                                            case ColumnCasing.MONTEUR:
                                            case ColumnCasing.REEL:
                                            case ColumnCasing.INTEGER:
                                                if (NewLigne.data[Columns[i].Index].donnee != null)
                                                    tabgraph[Columns[i].Index] +=
                                                        Convert.ToDouble(NewLigne.data[Columns[i].Index].donnee);
                                                break;
                                            case ColumnCasing.MONNAIE:
                                                if (NewLigne.data[Columns[i].Index].donnee != null)
                                                    AddMonnaies((object[])(NewLigne.data[Columns[i].Index].donnee), Columns[i].Index);
                                                break;
                                        }
                                    }

                            }
                        }

                        #region ancien foreach
                        // The totals row is written once after all rows are summed, so a failure
                        // here does not lose the rows already built.
                        try
                        {
                            if (LigneTotal)
                                for (int i = 0; i < Columns.Count; i++)
                                {
                                    BColumnHeader Header = Columns[i];
                                    if (Header.AutoTotal)
                                        switch (Columns[i].FormatChamp)
                                        {
                                            case ColumnCasing.NOT_UPDATE_DATETIME:
                                            case ColumnCasing.NOT_UPDATE_TRUEDATETIME: break;
                                            case ColumnCasing.INT64:
                                            case ColumnCasing.INTEGER:
                                                donneeTotal.data[Header.Index].Donnee = Convert.ToInt64(tabgraph[Header.Index]);
                                                break;
                                            case ColumnCasing.DOUBLE:
                                            case ColumnCasing.MONTEUR:
                                            case ColumnCasing.REEL:
                                                donneeTotal.data[Header.Index].Donnee = tabgraph[Header.Index];
                                                break;
                                            case ColumnCasing.MONNAIE:
                                                donneeTotal.data[Header.Index].Donnee = null;
                                                break;
                                        }
                                }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("1");
                            RensarenLogs.logs.AddError(e);
                        }
                        #endregion

                    }


                }//fin du lock

            }
            catch (Exception e)
            {
                RensarenLogs.logs.AddError(e);
            }
        }

    }
}
