using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using logger;
using RepCommon;
using RepCommon.Constantes;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;

namespace RepMetier
{
    /// <summary>
    /// Collection de table de type TClassTable
    /// </summary>
    public class TClassTables : TClassTable, IEnumerable<TClassTable>, System.Collections.IEnumerable
    {
        ///<summary>Point d'entrée d'une nouvelle création</summary>
        public delegate void AddNew(TClassTable ClassTable, params object[] Champs);
        /// <summary>
        /// Indique si au moins une table de la collection est modifiée
        /// </summary>
        /// <returns>Retourne vrai si au moins une table doit être modifiée</returns>
        public override bool IsModification
        {
            // True as soon as one child reports a change; an empty collection reports no
            // modification.
            get
            {
                foreach (TClassTable TClassTable in this._ClassTables)
                {
                    if (TClassTable.IsModification) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Retourne l'élèment d'index i d'une collection de TClassTable
        /// </summary>
        public override TClassTable this[int Index]
        {
            get
            {
                return this._ClassTables[Index];
            }
        }
        /// <summary>
        /// Retourne l'élèment possédant le MagicNumber spécifié
        /// </summary>
        public override TClassTable this[MagicNumber MagicNumber]
        {
            get 
            {
                // A magic number not held by this collection yields null rather than throwing.
                if (this._DicClass.ContainsKey(MagicNumber.Magic))
                {
                    return this._DicClass[MagicNumber.Magic] as TClassTable;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Index by magic number; every member is entered here, so a duplicate magic number makes
        /// Add throw.
        /// </summary>
        private Dictionary<Int64, TClassTable> _DicClass = new Dictionary<long, TClassTable>();
        /// <summary>
        /// Index by internal number; only the first table seen with a given number is kept, later
        /// ones with the same number are not indexed.
        /// </summary>
        private Dictionary<Int64, TClassTable> _DicNoClass = new Dictionary<long, TClassTable>();
        
        /// <summary>
        /// Constructeur non accessible
        /// </summary>
        internal TClassTables()
        {
            
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Parent">Parent</param>
        /// <param name="RefTable">Collection de lots</param>
        public TClassTables(TClassTable Parent, TRefTable RefTable)
            : base(Parent, RefTable)
        {

        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="RefTable">Collection de lots</param>
        public TClassTables(TRefTable RefTable)
            : this(null, RefTable)
        {
        }
        /// <summary>
        /// Création d'une classe
        /// </summary>
        public virtual TClassTable NewClassTable()
        {
            // Any failure while building the child is replaced by a UEG_Exception, so the original
            // exception is not passed on.
            try { return new TClassTable(this, this._Parent, this._RefTable); }
            catch { throw new UEG_Exception(16777371); }
        }
        /// <summary>
        /// Création d'une table appartenant à celle-ci
        /// </summary>
        public virtual TClassTable AddNewClassTable(params object[] Champs)
        {
            // The child is added to the collection before the reference table fills it, so it is
            // already indexed when AddNewClassTable runs on it.
            TClassTable ClassTable = this.NewClassTable();
            this.Add(ClassTable);
            this._RefTable.AddNewClassTable(ClassTable, Champs);
            return ClassTable;
        }
        /// <summary>
        /// Création d'une table appartenant à celle-ci
        /// </summary>
        public virtual TClassTable AddNewClassTable()
        {
            TClassTable ClassTable = this.NewClassTable();
            this.Add(ClassTable);
            return ClassTable;
        }
        /// <summary>
        /// Création d'une table appartenant à celle-ci
        /// </summary>
        public virtual TClassTable AddNewClassTable(out MagicNumber MagicNumber)
        {
            TClassTable ClassTable = this.NewClassTable();
            this.Add(ClassTable);
            MagicNumber = ClassTable.MagicNumber;
            return ClassTable;
        }
        /// <summary>
        /// Sets the variant type data.
        /// </summary>
        /// <param name="Champ">Champ.</param>
        /// <param name="Donnee">Donnee.</param>
        public override void SetLecture(string Champ, object Donnee)
        {
            // A field unknown to this table's structure is ignored silently, both here and for the
            // children.
            if (this._Comportement.IsChampExist(Champ))
            {
                base.SetLecture(Champ, Donnee);
                foreach (TClassTable TClassTable in this._ClassTables)
                {
                    TClassTable.SetLecture(Champ, Donnee);
                }
            }
        }
        /// <summary>
        /// Sets the variant type data.
        /// </summary>
        /// <param name="Champs">Champs.</param>
        /// <param name="Donnees">Donnees.</param>
        public override void SetLecture(string[] Champs, object[] Donnees)
        {
            // Fields unknown to the structure are skipped, but the position counter still advances
            // so each name stays paired with its value at the same index.
            base.SetLecture(Champs, Donnees);
            foreach (TClassTable ClassTable in this._ClassTables)
            {
                int PosChampRecue = 0;
                foreach (string Champ in Champs)
                {
                    if (this._Comportement.IsChampExist(Champ))
                        ClassTable._TableDonnee[Champ].Lecture = Donnees[PosChampRecue];

                    PosChampRecue++;
                }
            }
        }
        /// <summary>
        /// Permet d'attribuer un TClassTable à un TClassTable. Cette methode n'a pas d'utilité
        /// </summary>
        /// <param name="Nom"></param>
        /// <param name="TClass"></param>
        public override void SetTable(string Nom, TClassTable TClass)
        {

        }
        /// <summary>
        /// Retour la première instance possédant le no_interne spécifié
        /// </summary>
        /// <param name="Index">No interne</param>
        /// <returns></returns>
        public override TClassTable GetNo(Int64 Index)
        {
            if (this._DicNoClass.ContainsKey(Index))
                return this._DicNoClass[Index];
            else
                return null;
        }
        /// <summary>
        /// Retour la première instance possédant le no_interne spécifié
        /// </summary>
        /// <param name="Index">No interne</param>
        /// <returns></returns>
        public override TClassTable GetNo(String Index)
        {
            // Convert.ToInt64 throws on text that is not a number; it is not treated as a missing
            // key.
            Int64 No_interne = System.Convert.ToInt64(Index);

            if (this._DicNoClass.ContainsKey(No_interne))
                return this._DicNoClass[No_interne];
            else
                return null;
        }
        /// <summary>
        /// Indique que toutes les tables doivent être supprimées de la base de donnée
        /// </summary>
        public override void Delete()
        {
            // Tables never saved are collected first and removed after the loop, because removing
            // them while enumerating this collection would change the list being walked.
            List<TClassTable> ListSuppression = new List<TClassTable>();
            foreach (TClassTable TClassTable in this)
            {
                // Rows already in the database are only flagged for deletion; rows that exist only
                // in memory are dropped from the collection.
                if (TClassTable._TableDonnee._ExistBase)
                    TClassTable.Delete();
                else
                    ListSuppression.Add(TClassTable);
            }
            // On supprime les tables n'ayant jamais été enregistré en base
            this.RemoveRange(ListSuppression);
        }
        /// <summary>
        /// Indique que toutes les tables ne doivent pas être supprimées de la base de donnée
        /// </summary>
        public override void Restore()
        {
            foreach (TClassTable TClassTable in this)
            {
                TClassTable.Restore();
            }
        }
        /// <summary>
        /// Indique que la table possédant le MagicNumber ciblé doit être supprimée de la base de donnée
        /// </summary>
        public override void Delete(MagicNumber MagicNumber)
        {
            if (this._DicClass.ContainsKey(MagicNumber.Magic))
            {
                TClassTable TClassTable = this._DicClass[MagicNumber.Magic];
                // Si la table n'a jamais été enregistré en base elle est supprimée de la collection
                if (!TClassTable._TableDonnee._ExistBase)
                    this.Remove(TClassTable);
                else
                    TClassTable.Delete();
            }
        }
        /// <summary>
        /// Indique que la table possédant le MagicNumber ciblé ne doit pas être supprimée de la base de donnée
        /// </summary>
        public override void Restore(MagicNumber MagicNumber)
        {
            if (this._DicClass.ContainsKey(MagicNumber.Magic))
            {
                TClassTable TClassTable = this._DicClass[MagicNumber.Magic];
                TClassTable.Restore();
            }
        }
        /// <summary>
        /// Permet d'implémanter la TClassTable a partir d'une requête SQL. Concrétément, la fonction
        /// remplie l'ensemble des publiques
        /// </summary>
        /// <param name="Reader">Lecteur SQL</param>
        /// <param name="ContexteDeLecture">Contexte de lecture</param>
        /// <param name="ChampWheres">Informations supplémentaires pour la composition dynamique du where</param>
        public override void Read(SQLDirectReader Reader, ContexteDeLecture ContexteDeLecture, params ChampWhere[] ChampWheres)
        {
            // A collection without the read flag keeps its current content: it is not cleared and
            // no query runs.
            if ((this.TypeRW & TypeRW.Read) != TypeRW.Read) return;
            // Clearing both indexes before loading stops stale magic numbers and internal numbers
            // from the previous read from surviving.
            this.Clear();
            ContexteDeLecture.InitRead();

            // A separate reader runs the query computed for this table on the caller's connection;
            // the caller's reader is passed to Execute as the parent of this progress step.
            SQLDirectReader mDirectReader = new SQLDirectReader(Reader.SQLConnection, this._CalculSql(ChampWheres, ContexteDeLecture));
            mDirectReader.DatasTraitment += delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    ((ProgressTraitment)iReader).CancelCheck();
                    TClassTable ClassTable = this.AddNewClassTable();
                    ClassTable._Implementation(SqlDataResult.DataReader, ContexteDeLecture);
                    // Indexed again after filling, because at creation the internal number was
                    // still empty and AddNewClassTable could not index it.
                    this._AddNo(ClassTable);
                    this.OnEvImplementation(ClassTable);
                }
            };
            ((ProgressTraitment)mDirectReader).Execute((ProgressTraitment)Reader);

            // Runs after this table's own rows are loaded.
            this.LectureMultiple(Reader, ContexteDeLecture, ChampWheres);
        }
        /// <summary>
        /// Retourne la requête permettant de modifier la base de façon permanante avec les
        /// data lues. 
        /// </summary>
        /// <returns></returns>
        public override BlockInstructions Write()
        {
            // A table without the write flag returns null, and the save loop skips it.
            if ((this.TypeRW & TypeRW.Write) != TypeRW.Write) return null;
            BlockInstructions Instructions = new BlockInstructions();
            foreach (TClassTable ClassTable in this)
            {
                // Each child writes into the same block, so one table produces one
                // BlockInstructions for every store in _ListMagasin.
                ClassTable._Write(Instructions, Instructions.RetourEnCours(this._ListMagasin.ToArray()), false);
            }
            OnEvConstructionInstructions(Instructions, null);
            return Instructions;

        }
        //-------------------------------------------------------------------------------
        // Méthodes protégés
        //-------------------------------------------------------------------------------

        internal void _AddNo(TClassTable ClassTable)
        {
            // A row with no internal number yet, for example a new row, is not indexed; it can
            // still be found by magic number.
            object o = ClassTable.GetValue(ClassTable._Comportement._NomNo_Interne);
            if (o != null)
            {
                Int64 index = (Int64)o;
                if (!this._DicNoClass.ContainsKey(index))
                    this._DicNoClass.Add(index, ClassTable);
            }
        }

        /// <summary>
        /// Uses the current internal number; if that field changed after _AddNo ran, the old key
        /// stays in the index.
        /// </summary>
        private void _RemoveNo(TClassTable ClassTable)
        {
            object o = ClassTable.GetValue(ClassTable._Comportement._NomNo_Interne);
            if (o != null)
            {
                Int64 index = (Int64)o;
                if (this._DicNoClass.ContainsKey(index))
                    this._DicNoClass.Remove(index);
            }
        }

        // Méthodes
        //------------------------------------

        /// <summary>
        /// Ajoute une TClassTable a la collection
        /// </summary>
        /// <param name="ClassTable">Table à ajouter</param>
        protected void Add(TClassTable ClassTable)
        {
            // Both indexes are filled before the list; if the magic number is already present, the
            // dictionary Add throws after _AddNo has already run.
            this._AddNo(ClassTable);
            this._DicClass.Add(ClassTable._MagicNumber.Magic, ClassTable);
            this._ClassTables.Add(ClassTable);
        }
        /// <summary>
        /// Ajoute une collection de TClassTable à la collection courante
        /// </summary>
        /// <param name="ClassTables">Tables à ajouter</param>
        protected void AddRange(IEnumerable<TClassTable> ClassTables)
        {
            foreach (TClassTable ClassTable in ClassTables)
            {
                this._AddNo(ClassTable);
                this._DicClass.Add(ClassTable._MagicNumber.Magic, ClassTable);
            }
            // ClassTables is enumerated twice, once here and once in the loop, so it must give the
            // same items both times.
            this._ClassTables.AddRange(ClassTables);
        }
        /// <summary>
        /// Supprime toutes les TClassTable de la collection comparé à la recherche
        /// </summary>
        protected override void Clear()
        {
            this._DicNoClass.Clear();
            this._DicClass.Clear();
            this._ClassTables.Clear();
        }
        /// <summary>
        /// Insert un élément a un index spécifique
        /// </summary>
        /// <param name="Index">Index où l'ADO sera inseré</param>
        /// <param name="ClassTable">Table à insérer</param>
        protected void Insert(int Index, TClassTable ClassTable)
        {
            this._AddNo(ClassTable);
            this._DicClass.Add(ClassTable._MagicNumber.Magic, ClassTable);
            this._ClassTables.Insert(Index, ClassTable);
        }
        /// <summary>
        /// Insert un élément a un index spécifique
        /// </summary>
        /// <param name="Index">Index où l'ADO sera inseré</param>
        /// <param name="ClassTables">Tables à insérer</param>
        protected void InsertRange(int Index, IEnumerable<TClassTable> ClassTables)
        {
            foreach (TClassTable ClassTable in ClassTables)
            {
                this._AddNo(ClassTable);
                this._DicClass.Add(ClassTable._MagicNumber.Magic, ClassTable);
            }
            this._ClassTables.InsertRange(Index, ClassTables);
        }
        /// <summary>
        /// Supprime le premier élèment correspondant a ClassTable
        /// </summary>
        /// <param name="ClassTable">Table à supprimer</param>
        protected void Remove(TClassTable ClassTable)
        {
            this._RemoveNo(ClassTable);
            this._DicClass.Remove(ClassTable._MagicNumber.Magic);
            this._ClassTables.Remove(ClassTable);
        }
        /// <summary>
        /// Supprime un élèment a l'index spéficié
        /// </summary>
        /// <param name="Index">Index où l'ADO sera supprimé</param>
        public void RemoveAt(int Index)
        {
            this._RemoveNo(this._ClassTables[Index]);
            this._DicClass.Remove(this._ClassTables[Index]._MagicNumber.Magic);
            this._ClassTables.RemoveAt(Index);
        }
        /// <summary>
        /// Supprime une plage d'élément
        /// </summary>
        /// <param name="Index">Index où l'ADO sera supprimé</param>
        /// <param name="Count">Nombre d'élément a supprimé</param>
        protected void RemoveRange(int Index, int Count)
        {
            // Both indexes are cleaned up before the list range is removed, while positions Index
            // through Index+Count-1 still point at the same items.
            for (int i = Index; i < Index + Count; i++)
            {
                this._RemoveNo(this._ClassTables[i]);
                this._DicClass.Remove(this._ClassTables[i]._MagicNumber.Magic);
            }
            this._ClassTables.RemoveRange(Index, Count);
        }
        /// <summary>
        /// Supprime une plage d'élèment entourant par un IEnumerable
        /// </summary>
        /// <param name="List">List d'ADO a supprimé</param>
        protected void RemoveRange(IEnumerable<TClassTable> List)
        {
            // Copied first, because the caller may pass this collection itself, and Remove would
            // change it during the loop.
            List<TClassTable> mList = new List<TClassTable>();
            foreach (TClassTable ClassTable in List)
            {
                mList.Add(ClassTable);
            }
            // Si on boucle directement, le ForEach générera une erreur car la collection sera modifiée durant le traitement
            foreach (TClassTable ClassTable in mList)
            {
                this.Remove(ClassTable);
            }
        }
        /// <summary>
        /// Supprimes tous les élèmens qui remplissent une condition
        /// </summary>
        /// <param name="PClassTables">Condition d'élèments à supprimer</param>
        protected void RemoveAll(Predicate<TClassTable> PClassTables)
        {
            List<TClassTable> List = new List<TClassTable>();
            foreach (TClassTable ClassTable in this._ClassTables)
            {
                if (PClassTables(ClassTable))
                {
                    List.Add(ClassTable);
                }
            }
            // Si on boucle directement, le ForEach générera une erreur car la collection sera modifiée durant le traitement
            foreach (TClassTable ClassTable in List)
            {
                this.Remove(ClassTable);
            }
        }
        /// <summary>
        /// Retourne le nombre de table possédé par TClassTables
        /// </summary>
        public override int Count
        {
            get
            {
                return this._ClassTables.Count;
            }
        }
        /// <summary>
        /// Retourne un IEnumerator, permet l'utilisation du For Each
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<TClassTable> GetEnumerator()
        {
            return this._ClassTables.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._ClassTables.GetEnumerator();
        }
        /// <summary>
        /// Tri des champs de la collection au sein de la classe
        /// </summary>
        public override void Sort(params string[] Champs)
        {
            // A null or empty field list leaves the order unchanged.
            if (Champs != null && Champs.Length > 0)
            {
                _ISort ISort = new _ISort(Champs);
                // List.Sort is not stable, so rows whose key fields are all equal may come out in
                // any order.
                this._ClassTables.Sort(ISort);
            }
        }

        private class _ISort : IComparer<TClassTable>
        {
            private string[] _Champs;

            public _ISort(params string[] Champs)
            {
                this._Champs = Champs;
            }

            #region IComparer Members

            /// <summary>
            /// Fields are compared in the order given; the first field that differs decides. Null
            /// or database null values sort before the others.
            /// </summary>
            public int Compare(TClassTable x, TClassTable y)
            {
                foreach (string Champ in this._Champs)
                {
                    IComparable Cont_x = x[Champ] as IComparable;
                    object Val_y = y[Champ] is DBNull ? null : y[Champ];
                    int Cont = Cont_x == null ? (Val_y == null ? 0 : -1) : (Val_y == null ? 1 : Cont_x.CompareTo(Val_y));
                    if (Cont != 0)
                    {
                        return Cont;
                    }
                } 
                return 0;
            }

            #endregion
        }
    }
}
