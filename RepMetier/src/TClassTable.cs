/*
 * Holds one row of a table as field values in a TableDonnee, described by a Comportement that
 * every node with the same alias shares across the tree built from one root. Single child rows
 * hang in _DicTable and child lists in _DicTables. Reading builds one SELECT with LEFT JOINs over
 * the readable single children and fills each node from each result row through _Implementation.
 * Numbers of rows that own lists are collected in the ContexteDeLecture, and LectureMultiple then
 * runs one query per list, restricted by an IN over those numbers. Writing walks the same tree,
 * turns each modified writable node into a Fields set, and wraps it in an insert, update or delete
 * instruction. These instructions are appended to the lists of a BlockInstructions, chosen by the
 * magasin numbers of the first node that has them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


using System.Data.SqlClient;
using RepGestionSQL;
using System.Text;
using RepGestionBase.Replication;
using RepCommon;
using System.Data.Common;
using RepGestionBase;
using RepMetier.Lecteur;
using LoadResources;
using TemplateObjet;



namespace RepMetier
{
    /// <summary>
    /// Contient les données d'une table et fournit des fonctionnalitées pour les gèrées
    /// </summary>
    public class TClassTable : IEnumerable<TClassTable>, IEnumerator
    {
        /// <summary>
        /// Assigned by the parameterless constructor, which wraps this instance, and handed out
        /// unchanged by A_Afficher.
        /// </summary>
        protected EnumerableNonQuarantaine _EnumerableNonQuarantaine;
        /// <summary>
        /// Position for the non-generic enumeration: -1 before the first MoveNext, 0 while Current
        /// is valid, and 1 or more once the single item has been passed.
        /// </summary>
        private int _IEnumeratorPos = -1;
        /// <summary>
        /// Référence des champs mémbre de la classe
        /// </summary>
        protected internal readonly TRefTable _RefTable;
        /// <summary>
        /// Comportement de la classe
        /// </summary>
        protected internal readonly Comportement _Comportement;
        /// <summary>
        /// Valeurs des données
        /// </summary>
        internal TableDonnee _TableDonnee;

        /// <summary>
        /// Identification de l'occurence de la classe
        /// </summary>
        internal readonly MagicNumber _MagicNumber;
        /// <summary>
        /// Parent de cette occurence, null s'il n'y en a pas
        /// </summary>
        protected internal readonly TClassTable _Parent;
        /// <summary>
        /// List de référence mais en dictionnaire les Emails:sont à TClassTable les Comptes_email:sont à TClassTables
        /// </summary>
        private Dictionary<string, TClassTable> _DicTable;
        /// <summary>
        /// List children keyed by alias. It stays null until _AddTable receives its first
        /// TClassTables, so every reader of it checks for null first.
        /// </summary>
        private Dictionary<string, TClassTables> _DicTables;
        /// <summary>
        /// Signature for a callback that receives the parent node.
        /// </summary>
        public delegate void Construction(TClassTable Parent);
        /// <summary>
        /// Champs auto-calculés à ajouter lors de l'écriture
        /// </summary>
        protected List<AutoCalCul> _AutoCalCuls;
        /// <summary>
        /// Instruction de création en cours pour pouvoir faire de l'optimisation adéquate
        /// </summary>
        protected Instruction _Instruction;

        /// <summary>
        /// Magasin affiliés à cette occurence
        /// </summary>
        internal List<long> _ListMagasin = new List<long>();

        /// <summary>
        /// Set by Delete and cleared by Restore. ConstructionWrite reads it only in Lien mode,
        /// where a row that already exists and has this flag produces a delete instruction instead
        /// of an update.
        /// </summary>
        protected internal bool _A_Supprimer;

        /// <summary>
        /// Retourne les champs où les données ont été modifié depuis le lancement du progamme
        /// </summary>
        private Fields _AutoFields(BlockInstructions BlockInstructions)
        {
            // A row whose internal number is still null is flagged here. The flag is passed to
            // every field's IsModification, so what counts as changed depends on whether the row
            // already has a number.
            bool issqlput = false;
            if (this[_Comportement.NomNo_Interne] == null)
            {
                issqlput = true;
            }
            Fields fields = new Fields();
            // A field enters the set only if it is writable and is either modified, part of a
            // unique key, or a primary key. As a result, writable key columns are sent even when
            // their values did not change.
            foreach (TClassChampStruct item in _Comportement._ChampsStructure.Values)
            {
                if ((item.TypeChamp & TypeRW.Write) == TypeRW.Write && (_TableDonnee[item.Champ].IsModification(issqlput) || item.UseCleUnique || item.ClePrimaire))
                {
                    Field f = null;
                    // A primary key of a new row (null, empty or "0") is sent as a MagicField that
                    // carries this occurrence's magic number and an empty value. The MagicField is
                    // also stored on the field and registered with the block through SetIDMagic.
                    if (item.ClePrimaire)
                    {
                        if (this.IsNew(item.Champ))
                        {
                            MagicField m = new MagicField(item.Champ, "", MagicNumber.Magic);
                            _TableDonnee[item.Champ]._MagicField = m;
                            f = m;
                            BlockInstructions.SetIDMagic(MagicNumber.Magic, _TableDonnee[item.Champ]);
                        }
                        else
                        {
                                // An existing key is sent as its plain text. Its stored
                                // _MagicField is cleared so that a later pass does not resend an
                                // old magic reference.
                                f = new Field(item.Champ, _TableDonnee[item.Champ].Valeur.ToString());
                                _TableDonnee[item.Champ]._MagicField = null;
                        }
                    }
                    else
                        if (_TableDonnee[item.Champ]._MagicField != null)
                        {
                            // A non-key field that carries a MagicField is sent as that MagicField
                            // rather than as its value. The primary-key branch above is the code
                            // that attaches one.
                            f = _TableDonnee[item.Champ]._MagicField;
                        }
                        else
                            if (_TableDonnee[item.Champ].Valeur == null || _TableDonnee[item.Champ].Valeur == DBNull.Value)
                            {
                                // Null and DBNull both become the %nil% marker. The typed branches
                                // below therefore only ever see a real value.
                                f = new Field(item.Champ, "%nil%");
                            }
                            else
                                if (item.Type ==  TClassChampStruct.TypeDeChamps.String)
                                {
                                    f = new Field(item.Champ, _TableDonnee[item.Champ].Valeur.ToString());
                                }
                                else
                                    if (item.Type == TClassChampStruct.TypeDeChamps.Numeric)
                                    {
                                        // The unboxing cast requires the stored value to be a
                                        // boxed decimal. Any other numeric type throws
                                        // InvalidCastException here.
                                        f = new Field(item.Champ, StringSQL.FormatSQLDecimal((decimal)_TableDonnee[item.Champ].Valeur));
                                    }
                                    else
                                        if (item.Type == TClassChampStruct.TypeDeChamps.Date)
                                        {
                                            // DateTime.MinValue is treated like an empty date and
                                            // sent as the %nil% marker. Every other date is
                                            // formatted by StringSQL.FormatSQLDate.
                                            if ((DateTime)_TableDonnee[item.Champ].Valeur == DateTime.MinValue)
                                            {
                                                f = new Field(item.Champ, "%nil%");
                                            }
                                            else
                                            {
                                                f = new Field(item.Champ, StringSQL.FormatSQLDate((DateTime)_TableDonnee[item.Champ].Valeur));
                                            }
                                            
                                        }
                                        else
                                            if (item.Type == TClassChampStruct.TypeDeChamps.Bool)
                                            {
                                                // A bool's ToString gives "True" or "False".
                                                f = new Field(item.Champ, _TableDonnee[item.Champ].Valeur.ToString());
                                            }
                                            else
                                                if (item.Type == TClassChampStruct.TypeDeChamps.Timestamp)
                                                {
                                                    f = new Field(item.Champ, StringSQL.FormatSQLDateTime((DateTime)_TableDonnee[item.Champ].Valeur));
                                                }
                                                else
                                                     if (_TableDonnee[item.Champ].Valeur is Enum)
                                                    {
                                                        // The enum test comes after the typed branches, so
                                                        // it only applies to fields of the remaining types.
                                                        // The (int) unboxing requires an int-based enum. For
                                                        // example, a value whose number is 3 is sent as "3".
                                                        f = new Field(item.Champ, ((int)_TableDonnee[item.Champ].Valeur).ToString());
                                                    }
                                                    else
                                                        if (item.Type == TClassChampStruct.TypeDeChamps.Double)
                                                        {
                                                            f = new Field(item.Champ, StringSQL.FormatSQLDouble((Double)_TableDonnee[item.Champ].Valeur));
                                                        }
                                                        else
                                                        {
                                                            f = new Field(item.Champ, _TableDonnee[item.Champ].Valeur.ToString());
                                                        }

                    // Exactly one Field is added for each field that passes the test; the else
                    // chain above always assigns f.
                    fields.Add(f);                
                }
            }


            if (_AutoCalCuls != null && _AutoCalCuls.Count >= 0)
            {
                // Each AutoCalCul adds a MagicField under its own column name and IdAuto. It
                // carries the value already in the set for that column, or an empty string when
                // the column was not included.
                foreach (AutoCalCul autocalcul in _AutoCalCuls)
                {
                    Field strauto = fields.ReturnObject(autocalcul.ChampAutoCalcul);
                    string value = "";
                    if (strauto != null)
                    {
                        value = strauto.Value;
                    }
                    fields.Add(new MagicField(autocalcul.ChampAutoCalcul, value, autocalcul.IdAuto));
                }
            }



            return fields;
        }

        
        /// <summary>
        /// Construction des instructions d'écriture dans la liste des instructions
        /// </summary>
        /// <param name="EnCours"></param>
        /// <param name="Segmentation"></param>
        private void _WriteFils(BlockInstructions BlockInstructions, List<Instruction> EnCours, bool Segmentation)
        {
            // The parent's internal number is pushed into each writable child before that child
            // writes. This happens whenever the number is not null, including 0 on a row that
            // IsNew still treats as new.
            object No = this[_Comportement.NomNo_Interne]; 
            
            if (_DicTable != null)
            {
                foreach (TClassTable c in _DicTable.Values)
                {
                    // Only children whose shared Comportement has the Write flag take part.
                    // Read-only children are skipped together with all their descendants.
                    if ((c.TypeRW & RepCommon.TypeRW.Write) == RepCommon.TypeRW.Write)
                    {
                        if (No != null)
                        {
                            c._SetChamp(_Comportement.NomNo_Interne,No);
                        }
                        
                        c._Write(BlockInstructions, EnCours, Segmentation);
                    }
                }
            }
            if (_DicTables != null)
            {
                foreach (TClassTables c in _DicTables.Values)
                {
                    if ((c.TypeRW & RepCommon.TypeRW.Write) == RepCommon.TypeRW.Write)
                    {
                        
                        
                        // Each item of a writable list gets the same number push and writes
                        // itself, in the list's enumeration order.
                        foreach (TClassTable c2 in c)
                        {
                            if (No != null)
                            {
                                c2._SetChamp(_Comportement.NomNo_Interne, No);
                            }
                            c2._Write(BlockInstructions, EnCours, Segmentation);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Retourne un Replication List contenant des instructions pour se disperser et se synchroniser sur chaque magasins où l'occurence a étée affectée
        /// </summary>
        /// <returns></returns>
        public virtual BlockInstructions Write()
        {

            // A node without the Write flag produces no block at all, so callers must handle a
            // null result.
            if ((this.TypeRW & RepCommon.TypeRW.Write) != RepCommon.TypeRW.Write)
            {
                return null;
            }

            BlockInstructions Block = new BlockInstructions();
            // The root starts with the instruction list returned for its own magasin numbers
            // (possibly none) and with Segmentation false, so _Write can still pick a list from a
            // no_magasin field.
            _Write(Block, Block.RetourEnCours(this._ListMagasin.ToArray()),false);
            return Block;
        }
        /// <summary>
        /// Change l'etat des données en base à celle en mémoire sans transformer le but
        /// </summary>
        /// <param name="BlockInstructions"></param>
        /// <param name="EnCours"></param>
        /// <param name="Segmentation"></param>
        protected internal virtual void _Write(BlockInstructions BlockInstructions, List<Instruction> EnCours, bool Segmentation)
        {
            // Reset first so that a node with nothing to write keeps Instruction null. Its
            // children test the parent's Instruction to decide where their own instructions go.
            _Instruction = null;

            // The first node on the path from the root that has magasin numbers, or a no_magasin
            // field, chooses the instruction list, and every descendant keeps it. For example, a
            // row with no SetMagasin call but no_magasin = 12 writes into the list for {12}. A
            // null no_magasin converts to 0.
            if (!Segmentation)
            {
                if (this._ListMagasin.Count > 0)
                {
                    EnCours = BlockInstructions.RetourEnCours(this._ListMagasin.ToArray());
                    Segmentation = true;
                }
                else
                    if (this.Comportement.IsChampExist("no_magasin"))
                    {
                        long no_magasin = Convert.ToInt64(this["no_magasin"]);
                        EnCours = BlockInstructions.RetourEnCours(new long[] { no_magasin });
                        Segmentation = true;
                    }
            }
            Fields Fields = null;

            
            // Only the node's own fields are checked here. A node whose only changes are in its
            // children builds no instruction, yet its children are still written below.
            if (this.IsModificationChamp)
            {
                Fields = _AutoFields(BlockInstructions);
            }
            if (Fields != null && Fields.Count != 0)
            {
                bool ok = true;
                // A new child whose parent already has an instruction, and whose parent table has
                // a column named after the child's internal number, must be written before the
                // parent so that the parent can refer to it.
                if (_Parent != null && this._Parent.Instruction != null && this.IsCreation && _Parent._Comportement.IsChampExist(_Comportement.NomNo_Interne))
                {
                    int pos = EnCours.IndexOf(_Parent.Instruction);
                    if (pos >= 0)
                    {
                        // The child's instruction is inserted just before the parent's. For
                        // example, a list holding [P] becomes [C, P]. The child's key field, the
                        // MagicField when that column is its primary key, is then added to the
                        // parent's InstructionIU fields.
                        EnCours.InsertRange(pos, ConstructionWrite(Fields));
                        InstructionIU q = _Parent.Instruction as InstructionIU;
                        if (q != null)
                        {
                            q.Fields.Add(Fields.ReturnObject(_Comportement.NomNo_Interne));
                        }
                        ok = false;
                    }

                }
                // The parent's instruction may not be in this list, for instance when this node
                // chose another magasin list. In that case, and in every case not hoisted above,
                // the instruction is appended at the end.
                if (ok)
                {
                    EnCours.AddRange(ConstructionWrite(Fields));
                }


            }

            // Children are written after this node, so their instructions follow it unless they
            // are hoisted before it. The event fires only once the whole subtree has been written.
            _WriteFils(BlockInstructions, EnCours, Segmentation);
            OnEvConstructionInstructions(BlockInstructions, EnCours);


            
        }

        
        /// <summary>
        /// Handlers receive the block and the current list, which lets them add their own
        /// instructions after this node's subtree.
        /// </summary>
        protected void OnEvConstructionInstructions(BlockInstructions BlockInstructions, List<Instruction> EnCours)
        {
            if (EvConstructionInstructions != null)
            {
                EvConstructionInstructions(this, new InstructionsEventArgs(BlockInstructions, EnCours));
            }
        }
        #region non défini
        /// <summary>
        /// Raccourci vers la création d'instructions correspondant à l'état en mémoire par rapport à l'état en base de données
        /// </summary>
        /// <param name="Fields">Champs à écrire</param>
        /// <returns></returns>
        protected virtual List<Instruction> ConstructionWrite(Fields Fields)
        {
            // The mode comes from the TRefTable. Each branch stores its instruction in
            // _Instruction, where children read it through Instruction, and the result is always a
            // one-item list. Normal and InsertToUpdate ignore _A_Supprimer. In those modes Delete
            // only reaches the base through the quarantaine value it sets, when that column exists
            // and is writable.
            List<Instruction> L = new List<Instruction>();
            switch (_RefTable.TypeInsWrite)
            {
                case TypeInsWrite.Normal:
                    if (this.IsCreation)
                    {
                        if (_AutoCalCuls == null || _AutoCalCuls.Count == 0)
                        {
                            // A new row becomes an insert. The AutoCalCul array is passed only
                            // when at least one has been added.
                            _Instruction = new InsInsertMagic(_Comportement.Table, Fields);
                        }
                        else
                        {
                            _Instruction = new InsInsertMagic(_Comportement.Table, Fields, _AutoCalCuls.ToArray());
                        }
                    }
                    else
                    {
                        // An existing row becomes an update keyed by the text of its internal
                        // number.
                        _Instruction = new InsUpdateMagic(_Comportement.Table, Fields, Convert.ToString(this[_Comportement.NomNo_Interne]));
                    }
                    break;
                case TypeInsWrite.InsertToUpdate:
                    if (this.IsCreation)
                    {
                        if (_AutoCalCuls == null || _AutoCalCuls.Count == 0)
                        {
                            _Instruction = new InstInsertToUpdateMagic(_Comportement.Table, Fields);
                        }
                        else
                        {
                            // InsertToUpdate cannot carry AutoCalCul entries, so a new row with
                            // any of them throws here instead of losing them.
                            throw new logger.UEG_Exception(16777379, LoadPack.Translate("AutoCalCuls n'est pas pris en charge par InsertToUpdate"));
                        }
                    }
                    else
                    {
                        _Instruction = new InsUpdateMagic(_Comportement.Table, Fields, Convert.ToString(this[_Comportement.NomNo_Interne]));
                    }
                    break;
                // Lien mode is for tables that may have no internal number of their own. In that
                // case update and delete locate the row through _CalCulCondition, using the
                // parent's number and one child's number.
                case TypeInsWrite.Lien:
                    // Creation is tested before _A_Supprimer, so a new row flagged for deletion is
                    // still inserted.
                    if (this.IsCreation)
                    {
                        if (_AutoCalCuls == null || _AutoCalCuls.Count == 0)
                        {
                            if (_Comportement.IsChampExist(_Comportement.NomNo_Interne))
                            {
                                _Instruction = new InsInsertMagic(_Comportement.Table, Fields);
                            }
                            else
                            {
                                // A new row without its own number is inserted from its field
                                // array alone.
                                _Instruction = new InstInsertLienMagic(_Comportement.Table, Fields.ToArray());
                            }
                        }
                        else
                        {
                            if (_Comportement.IsChampExist(_Comportement.NomNo_Interne))
                            {
                                _Instruction = new InsInsertMagic(_Comportement.Table, Fields, _AutoCalCuls.ToArray());
                            }
                            else
                            {
                                throw new logger.UEG_Exception(16777379, LoadPack.Translate("AutoCalCuls n'est pas pris en charge par Lien"));
                            }
                        }
                    }
                    else if (this._A_Supprimer)
                    {
                        if (_Comportement.IsChampExist(_Comportement.NomNo_Interne))
                        {
                            _Instruction = new InstructionDelete(_Comportement.Table, Convert.ToString(this[_Comportement.NomNo_Interne]));
                        }
                        else
                        {
                            string Query = "";
                            List<Field> Fields2 = new List<Field>();
                            _CalCulCondition(ref Query, Fields2);

                            // The condition text and its Field list come from _CalCulCondition,
                            // which throws when the parent or child link cannot be found.
                            _Instruction = new InstructionDeleteWithCondition(_Comportement.Table, Query,Fields2.ToArray(),false);
                        }
                    }
                    else
                    {
                        if (_Comportement.IsChampExist(_Comportement.NomNo_Interne))
                        {
                            _Instruction = new InsUpdateMagic(_Comportement.Table, Fields, Convert.ToString(this[_Comportement.NomNo_Interne]));
                        }
                        else
                        {
                            string Query = "";
                            List<Field> Fields2 = new List<Field>();
                            _CalCulCondition(ref Query, Fields2);
                            _Instruction = new InsUpdateConditionMagic(_Comportement.Table, Fields.ToArray(), Query, Fields2.ToArray(), false);
                        }
                    }
                    break;
                default:
                    // Any other mode throws, with the mode's name in the message.
                    throw new logger.UEG_Exception(16777379, LoadPack.StringFormat("{0} n'est pas pris en charge", _RefTable.TypeInsWrite));
            }
            L.Add(_Instruction);
            return L;
        }

        /// <summary>
        /// Indique que l'élément correspond à une première écriture en base
        /// </summary>
        /// <param name="Nom"></param>
        /// <returns></returns>
        protected bool IsNew(string Nom)
        {
            // A row read from the base is never new. Otherwise null, empty text or "0" means new.
            // For example, an unread row whose number was set by hand to 57 is not new, so it is
            // written as an update.
            if (_TableDonnee._ExistBase)
            {
                return false;

            }
            else
            {
                object value = GetValue(Nom);
                if (value == null)
                {
                    return true;
                }
                else
                {
                    string svalue = value.ToString();
                    if (svalue == "" || svalue == "0")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }


                }
            }
        }
        /// <summary>
        /// precise si ce record doit être géré en Insert ou Update
        /// </summary>
        public bool IsCreation
        {
            get
            {
                // Decides between insert and update in ConstructionWrite and _Write. A row whose
                // internal-number field is missing from TableDonnee reads as null, so it counts as
                // new.
                return IsNew(_Comportement.NomNo_Interne);
            }
        }
        #endregion
        /// <summary>
        /// Builds the WHERE text and its values for Lien rows without their own number. It needs a
        /// non-null _Parent and a non-null _DicTable. For example, parent key no_a = 5 and child
        /// key no_b = 9 give "no_a = {0} AND no_b = {1}" with the fields [no_a:5, no_b:9].
        /// </summary>
        private void _CalCulCondition(ref string Query, List<Field> Fields)
        {
            #region Recherche du parent
            // This table must hold the parent's number column; otherwise the row cannot be located
            // and an error is thrown.
            if (_Comportement.IsChampExist(_Parent.Comportement._NomNo_Interne))
            {
                Query = string.Format("{0} = {1}", this._Parent.Comportement._NomNo_Interne, "{0}");
                Fields.Add(new Field(_Parent.Comportement._NomNo_Interne, this[_Parent.Comportement._NomNo_Interne].ToString()));
            }
            else
            {
                throw new logger.UEG_Exception(16777379, LoadPack.Translate("Le parent est incorrecte impossible de déterminé les liens de update/delete"));
            }


            #endregion
            #region Recherche des liens
            bool Ok = false;
            // Only the first single child whose number column exists in this table is used; the
            // break stops at that match.
            foreach (TClassTable TClassTable in GetTable())
            {
                

                if (_Comportement.IsChampExist(TClassTable.Comportement._NomNo_Interne))
                {
                    Query += string.Format(" AND {0} = {1}", TClassTable.Comportement._NomNo_Interne, "{1}");
                    Fields.Add(new Field(TClassTable.Comportement._NomNo_Interne, this[TClassTable.Comportement._NomNo_Interne].ToString()));
                    Ok = true;
                    break;
                }
            }

            if (!Ok)
            {
                throw new logger.UEG_Exception(16777379, LoadPack.Translate("L'enfant est incorrecte impossible de déterminé les liens de update/delete"));
            }
            #endregion

        }




        /// <summary>
        /// Fills this node and its single children from the current reader row. Within one read,
        /// the ContexteDeLecture maps each table to the instances already filled, keyed by number.
        /// That is how rows repeated by the joins are merged instead of being read again.
        /// </summary>
        internal void _Implementation(IDataReader DataReader, ContexteDeLecture ContexteDeLecture)
        {
            // A node without the Read flag reads nothing. If the same table was already read under
            // the number held in the parent, the parent's child entry takes over that instance's
            // TableDonnee.
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                if (_Parent != null && _Parent._DicTable != null && ContexteDeLecture.DicClassTable.ContainsKey(_Comportement.Table) && _Parent._Comportement.IsChampExist(_Comportement.NomNo_Interne))
                {
                    Dictionary<long, TClassTable> DicClassTable = ContexteDeLecture.DicClassTable[_Comportement.Table];
                    long No = Convert.ToInt64(_Parent[_Comportement.NomNo_Interne]);
                    if (DicClassTable.ContainsKey(No))
                    {
                        TClassTable NewTableDonnee = DicClassTable[No];
                        _Parent._DicTable[_Comportement.Alias]._TableDonnee = NewTableDonnee._TableDonnee;
                    }
                }


                return;
            }
            if (!ContexteDeLecture.DicClassTable.ContainsKey(_Comportement.Table))
            {
                ContexteDeLecture.DicClassTable.Add(_Comportement.Table, new Dictionary<long, TClassTable>());
            }
            // Map for this table, created on first use. It lives for the whole read, so it spans
            // the main query and the list queries.
            Dictionary<long, TClassTable> dicinstance = ContexteDeLecture.DicClassTable[_Comportement.Table];

            long NoKey = 0;

            if (_Comportement.IsChampExist(_Comportement.NomNo_Interne))
            {
                // The internal number is read by its aliased column name. The column must hold a
                // non-null integer, because GetInt64 does not accept DBNull.
                NoKey = DataReader.GetInt64(Comportement.GetOrdinal(DataReader,ContexteDeLecture, _Comportement.ChampNo_Interne));
                if (dicinstance.ContainsKey(NoKey))
                {
                    

                    // The number was already read. The parent's child entry now uses the first
                    // instance's TableDonnee, and the linking number is copied in whichever
                    // direction the columns allow. Then the method returns without reading this
                    // row again.
                    if (_Parent != null && _Parent._DicTable != null)
                    {
                        TClassTable c = dicinstance[NoKey];

                        if (_Comportement.IsChampExist(_Parent._Comportement.NomNo_Interne))
                        {
                            _Parent._TableDonnee[_Parent._Comportement.NomNo_Interne] = c._TableDonnee[_Parent._Comportement.NomNo_Interne];
                        }
                        else
                            if (_Parent._Comportement.IsChampExist(_Comportement.NomNo_Interne))
                            {
                                _Parent._TableDonnee[_Comportement.NomNo_Interne] = c._TableDonnee[_Comportement.NomNo_Interne];
                            }



                        _Parent._DicTable[_Comportement.Alias]._TableDonnee = c._TableDonnee;
                    }


                    
                    return;
                }
                // The first occurrence of a number registers this instance, so later rows with the
                // same number reuse it.
                dicinstance.Add(NoKey, this);
            }
            else if (_DicTable != null && _DicTable.Values.Count > 0)
            {
                // A table without its own number takes as its key the first single child's number
                // found in its columns, read from "<alias>_no_<childtable>". That key is used only
                // for the list bookkeeping below.
                foreach (TClassTable t in _DicTable.Values)
                {
                    if (_Comportement.IsChampExist(t._Comportement._NomNo_Interne))
                    {
                        NoKey = DataReader.GetInt64(Comportement.GetOrdinal(DataReader,ContexteDeLecture, _Comportement._Alias + "_no_" + t._Comportement._Table));
                        break;
                    }
                }
            }


            // The Comportement copies the column values from the reader into this instance.
            _Comportement._Implementation(DataReader, ContexteDeLecture, this);

            // The parent's number is copied down into this row when both tables share that column.
            // Otherwise this row's number is copied up from the parent's data, if the parent holds
            // it.
            if (_Parent != null)
            {
                if (_Comportement.IsChampExist(_Parent._Comportement.NomNo_Interne))
                {
                    _TableDonnee[_Parent._Comportement.NomNo_Interne] = _Parent._TableDonnee[_Parent._Comportement.NomNo_Interne];
                }
                else
                    if (_Parent._Comportement.IsChampExist(_Comportement.NomNo_Interne))
                    {
                        _TableDonnee[_Comportement.NomNo_Interne] = _Parent._TableDonnee[_Comportement.NomNo_Interne];
                    }
            }

            #region TClassTables
            if(_DicTables!=null)
            {
                // Rows that own lists and have a nonzero key are recorded under their alias. Each
                // number is added once, both to ListeNo, which feeds the IN clauses, and to the
                // map that LectureMultiple uses to attach list items.
                if ( _DicTables.Values.Count > 0 && NoKey !=0)
                {
                    if(!ContexteDeLecture.InfoLectures.ContainsKey(_Comportement.Alias))
                    {
                        ContexteDeLecture.InfoLectures.Add(_Comportement.Alias,new InfoLecture());        
                    }

                    InfoLecture info = ContexteDeLecture.InfoLectures[_Comportement.Alias];
                    
                    if(!info.DicClassTable.ContainsKey(NoKey))
                    {
                        info.ListeNo.Add(NoKey);
                        info.DicClassTable.Add(NoKey, this);
                    }
                    
                }
            }
            #endregion
            // Raised after the node's own values are set but before its single children are
            // filled.
            if (EvImplementation != null)
            {
                EvImplementation(this, EventArgs.Empty);
            }
            if (_DicTable != null)
            {
                List<string> ListKeys = new List<string>();
                // The children are visited through a copy of the key list instead of the live
                // dictionary.
                ListKeys.AddRange(_DicTable.Keys);
                foreach (string s in ListKeys)
                {
                    _DicTable[s]._Implementation(DataReader, ContexteDeLecture);
                }
            }
        }


        /// <summary>
        /// Builds the full SELECT for this node and its readable single children. The column list
        /// must be non-empty, because its trailing two characters are cut. For example, ChampWhere
        /// "t.no_t = 1" on alias t yields "t.no_t = 1 AND", and it is trimmed back to "t.no_t = 1".
        /// </summary>
        internal string _CalculSql(ChampWhere[] ChampWheres, ContexteDeLecture ContexteDeLecture)
        {
            StringBuilder Query = new StringBuilder();
            Query.Append("SELECT ");
            //Construction 
            _AddChamp(Query);
            Query.Remove(Query.Length - 2, 2);
            Query.Append(" ");
            _AddFrom(Query);
            StringBuilder sbwhere = new StringBuilder();
            //Construction du where
            _AddWhere(sbwhere, ChampWhere.DicChampWhere(ChampWheres));

            if (sbwhere.Length > 0)
            {
                // Removes the final " AND" that _AddWhere appends after every condition.
                sbwhere.Remove(sbwhere.Length - 4, 4);
                Query.Append("WHERE ");
                Query.Append(sbwhere.ToString());
                // When the parent's alias has numbers collected in the context, which is the case
                // for list queries run from LectureMultiple, the rows are limited to those parents
                // with "alias.no_<parenttable> IN(...)". The IN list is produced by
                // StringSQL.GenerationIN.
                if(this._Parent != null && ContexteDeLecture.InfoLectures.ContainsKey(this._Parent._Comportement.Alias)
                        && ContexteDeLecture.InfoLectures[this._Parent._Comportement.Alias].ListeNo.Count != 0)
                {
                   

                        Query.AppendFormat(" AND {0}.no_{1} IN({2})", _Comportement.Alias, _Parent._Comportement.Table,
                           StringSQL.GenerationIN(ContexteDeLecture.InfoLectures[this._Parent._Comportement.Alias].ListeNo));
                }

            }
            else
            {
                if (this._Parent != null && ContexteDeLecture.InfoLectures.ContainsKey(this._Parent._Comportement.Alias) 
                    && ContexteDeLecture.InfoLectures[this._Parent._Comportement.Alias].ListeNo.Count != 0)
                {
                    
                        // Same restriction when there is no other condition, so here it opens the
                        // WHERE clause itself.
                        Query.AppendFormat("WHERE {0}.no_{1} IN({2})", _Comportement.Alias, _Parent._Comportement.Table,
                            StringSQL.GenerationIN(ContexteDeLecture.InfoLectures[this._Parent._Comportement.Alias].ListeNo));
                }
            }
            return Query.ToString();
        }

        /// <summary>
        /// Construction des champs de la requete sql de sélection Exemple SELECT table.no_table AS table_no_table, table.nom AS table_nom FROM table 
        /// </summary>
        /// <param name="Query"></param>
        private void _AddChamp(StringBuilder Query)
        {
            // The columns of this node and, depth first, of its readable single children. Lists
            // are left out, because they are read by their own queries.
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            _Comportement._AddChamp(Query);
            if (_DicTable != null)
            {
                foreach (TClassTable classtable in _DicTable.Values)
                {
                    if ((classtable.TypeRW & RepCommon.TypeRW.Read) == RepCommon.TypeRW.Read)
                    {
                        classtable._AddChamp(Query);
                    }
                }
            }
        }

        /// <summary>
        /// Construction du champ FROM Exemple SELECT table.no_table AS table_no_table, table.nom AS table_nom FROM table 
        /// </summary>
        /// <param name="Query"></param>
        private void _AddFrom(StringBuilder Query)
        {
            // Checks the same flags as the TypeRW property, which reads them from this
            // Comportement.
            if ((_Comportement.TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            Query.Append("FROM ");
            Query.Append(_Comportement.Table);
            if (_Comportement.Table != _Comportement.Alias)
            {
                Query.AppendFormat(" AS {0}", _Comportement.Alias);
            }
            Query.Append(" ");
            if (_DicTable != null)
            {
                foreach (TClassTable classtable in _DicTable.Values)
                {
                    if ((classtable.TypeRW & RepCommon.TypeRW.Read) == RepCommon.TypeRW.Read)
                    {
                        // Each readable child is joined to this table, passing this table's name
                        // and alias so the child can build its join condition.
                        classtable._AddLeft(Query, _Comportement.Table, _Comportement.Alias);
                    }
                }
            }

        }

        /// <summary>
        /// Joins this node to its parent. If this table has "no_&lt;parenttable&gt;", the join is
        /// this.no_parent = parent.no_parent. Otherwise the parent holds this table's number and
        /// the join is on no_&lt;thistable&gt;. For example, parent client alias c and child
        /// adresse alias a give ON(a.no_client = c.no_client) or ON(a.no_adresse = c.no_adresse).
        /// </summary>
        private void _AddLeft(StringBuilder Query, string table, string Alias)
        {
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            Query.Append("LEFT JOIN ");
            Query.Append(_Comportement.Table);
            if (_Comportement.Table != _Comportement.Alias)
            {
                Query.AppendFormat(" AS {0}", _Comportement.Alias);
            }

            if (_Comportement._ChampsStructure.ContainsKey("no_" + table))
            {
                Query.AppendFormat(" ON({0}.no_{1} = {2}.no_{1}) ", _Comportement.Alias, table, Alias);
            }
            else
            {
                Query.AppendFormat(" ON({0}.no_{1} = {2}.no_{1}) ", _Comportement.Alias, _Comportement.Table, Alias);
            }
            if (_DicTable != null)
            {
                foreach (TClassTable classtable in _DicTable.Values)
                {
                    if ((classtable.TypeRW & RepCommon.TypeRW.Read) == RepCommon.TypeRW.Read)
                    {
                        // Grandchildren are joined to this node, so the joins nest along the tree.
                        classtable._AddLeft(Query, _Comportement.Table, _Comportement.Alias);
                    }
                }
            }
        }

        /// <summary>
        /// Construction du champ WHERE Exemple WHERE table1.no_table=1 AND table2.nom = 'cassoulet'
        /// </summary>
        /// <param name="Query"></param>
        /// <param name="DicMorpionWheres"></param>
        private void _AddWhere(StringBuilder Query, Dictionary<string, ChampWhere> DicMorpionWheres)
        {
            // Conditions are picked by alias. A ChampWhere whose alias matches no readable node
            // adds nothing, and each condition added is followed by " AND" for _CalculSql to trim.
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            if (DicMorpionWheres.ContainsKey(_Comportement.Alias))
            {
                Query.Append(DicMorpionWheres[_Comportement.Alias].Condition);
                Query.Append(" AND");
            }
            if (_DicTable != null)
            {
                foreach (TClassTable classtable in _DicTable.Values)
                {
                    if ((classtable.TypeRW & RepCommon.TypeRW.Read) == RepCommon.TypeRW.Read)
                    {
                        classtable._AddWhere(Query, DicMorpionWheres);
                    }
                }
            }
        }


        /// <summary>
        /// Lis des données à partir du contexte métier
        /// </summary>
        /// <param name="ContexteMetier">Contexte contenant le traitement et le pool de connexions</param>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(RepGestionBase.ContexteMetier ContexteMetier, params ChampWhere[] ChampWheres)
        {
            // A new ContexteDeLecture is created for each call, so numbers seen by an earlier read
            // do not affect this one.
            ContexteDeLecture LContexteDeLecture = new ContexteDeLecture();
            Read(ContexteMetier.ProgressTraitment, ContexteMetier.Pool, LContexteDeLecture, ChampWheres);
        }

        /// <summary>
        /// Lis des données à partir d'un lecteur existant
        /// </summary>
        /// <param name="Reader"></param>
        public virtual void Read(SQLDirectReader Reader, ContexteDeLecture ContexteDeLecture, params ChampWhere[] ChampWheres)
        {
            // Resets the child lists and single children before the query, then reinitialises the
            // context so that the maps from a previous read are not reused.
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            if (_DicTable != null)
            {
                foreach (TClassTable c in _DicTable.Values)
                {
                    c.Clear();
                 
                }
            }
            if (_DicTables != null)
            {
                foreach (TClassTables c in _DicTables.Values)
                {
                    c.Clear();  
                }
            }
            
            ContexteDeLecture.InitRead();

            #region Lecture simple
            // The main query runs on the caller's connection. For each row, a cancel check is made
            // and the row is given to _Implementation on this root, which fills the joined
            // children too.
            SQLDirectReader ExecuteReader = new SQLDirectReader(Reader.SQLConnection, this._CalculSql(ChampWheres,ContexteDeLecture));
            ExecuteReader.DatasTraitment+=delegate(SQLDirectReader iReader,SQLReaderResult SqlDataResult)
            {
                while(SqlDataResult.DataReader.Read())
                {
                    iReader.CancelCheck();
                    _Implementation(SqlDataResult.DataReader, ContexteDeLecture);
                }
            };
            ExecuteReader.Execute(Reader);

            #endregion

            #region Lectures multiples
            // Lists are read only after the main query, because they depend on the numbers it
            // collected.
            LectureMultiple( Reader, ContexteDeLecture, ChampWheres);
            #endregion
        }

        #region LectureMultiple
        // 1 requête multiple par table par liste
        internal void LectureMultiple( SQLDirectReader Reader, ContexteDeLecture ContexteDeLecture, params ChampWhere[] ChampWheres)
        {
            // Count is re-read on every pass, so InfoLecture entries registered while these
            // queries run are visited by later passes. That includes items of a list that own
            // lists themselves.
            for (int i = 0; i < ContexteDeLecture.InfoLectures.Count; i++)
            {

                InfoLecture info = ContexteDeLecture.InfoLectures[i];
                TClassTable IOK = null;
                // Any one recorded instance serves as a template. Every instance of an alias
                // shares the same Comportement, and the template is used only to learn which lists
                // exist and how their queries look.
                foreach (TClassTable m in info.DicClassTable.Values)
                {
                    IOK = m;
                    break;
                }
               
                if (IOK != null)
                {
                    foreach (KeyValuePair<string, TClassTables> kv in IOK._DicTables)
                    {
                        TClassTables ctf = kv.Value;


                        string champ = IOK._Comportement.NomNo_Interne;
                        // A list can be read this way only if its table has the parent's internal
                        // number column. That column, read as "<listalias>_<parentno>", tells
                        // which parent each row belongs to.
                        if (ctf._Comportement.IsChampExist(champ))
                        {
                            string aliaschamp = string.Format("{0}_{1}", ctf._Comportement.Alias, champ);

                            SQLDirectReader ExecuteReader = new SQLDirectReader(Reader.SQLConnection, ctf._CalculSql(ChampWheres, ContexteDeLecture));
                            ExecuteReader.DatasTraitment+=delegate(SQLDirectReader iReader, SQLReaderResult SqlDataResult)
                            {
                                while (SqlDataResult.DataReader.Read())
                                {
                                    iReader.CancelCheck();
                                    long NoAlias = SqlDataResult.DataReader.GetInt64(Comportement.GetOrdinal(SqlDataResult.DataReader, ContexteDeLecture, aliaschamp));
                                    // Rows whose parent number was not recorded are skipped.
                                    // Otherwise a new item is added to that parent's list of the
                                    // same alias, filled from the row, and registered in the list
                                    // by number.
                                    if (info.DicClassTable.ContainsKey(NoAlias))
                                    {
                                        Dictionary<string, TClassTables> dicClassTables = info.DicClassTable[NoAlias]._DicTables;
                                        TClassTables ClassTables = dicClassTables[kv.Key];
                                        TClassTable Class = ClassTables.AddNewClassTable();
                                        Class._Implementation(SqlDataResult.DataReader, ContexteDeLecture);
                                        ClassTables._AddNo(Class);
                                    }
                                }
                            };
                            ExecuteReader.Execute(Reader);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sert à recupérer les données transitant par le serveur dans un Objet Metier
        /// </summary>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(TemplateObjet.ProgressTraitment Traitement, ISqlConnectionsPool Pool, params ChampWhere[] ChampWheres)
        {
            // Same as the context overload, with a new ContexteDeLecture for this call.
            ContexteDeLecture ContexteDeLecture = new ContexteDeLecture();
            Read(Traitement, Pool, ContexteDeLecture, ChampWheres);
        }

        /// <summary>
        /// Sert à recupérer les données transitant par le serveur dans un Objet Metier
        /// </summary>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(TemplateObjet.ProgressTraitment Traitement, IDbConnection SqlConnection, params ChampWhere[] ChampWheres)
        {
            ContexteDeLecture ContexteDeLecture = new ContexteDeLecture();
            Read(Traitement, SqlConnection, ContexteDeLecture, ChampWheres);
        }

        /// <summary>
        /// Sert à recupérer les données transitant par le serveur dans un Objet Metier
        /// </summary>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(SQLDirectReader Reader, params ChampWhere[] ChampWheres)
        {
            ContexteDeLecture ContexteDeLecture = new ContexteDeLecture();
            Read(Reader, ContexteDeLecture, ChampWheres);
        }
        /// <summary>
        /// Sert à recupérer les données transitant par le serveur dans un Objet Metier
        /// </summary>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(TemplateObjet.ProgressTraitment Traitement, ISqlConnectionsPool Pool, ContexteDeLecture ContexteDeLecture, params ChampWhere[] ChampWheres)
        {
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            // The read itself is placed in the RawTraitement handler, so it runs with the reader
            // that Execute(Traitement) works with.
            SQLDirectReader Reader = new SQLDirectReader(Pool);
            Reader.RawTraitement += delegate(SQLDirectReader iReader)
            {
                this.Read(Reader, ContexteDeLecture, ChampWheres);
            };
            Reader.Execute(Traitement);
        }

        /// <summary>
        /// Sert à recupérer les données transitant par le serveur dans un Objet Metier
        /// </summary>
        /// <param name="ChampWheres">Valeurs restrictives</param>
        public void Read(TemplateObjet.ProgressTraitment Traitement, IDbConnection SqlConnection, ContexteDeLecture ContexteDeLecture, params ChampWhere[] ChampWheres)
        {
            if ((TypeRW & RepCommon.TypeRW.Read) != RepCommon.TypeRW.Read)
            {
                return;
            }
            // Same pattern as the pool overload, with a reader built on the given connection.
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection);
            Reader.RawTraitement += delegate(SQLDirectReader iReader) {
                this.Read(Reader, ContexteDeLecture, ChampWheres);

            };
            Reader.Execute(Traitement);
        }


        #region math
        /// <summary>
        /// Retourne l'enumérator
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator<TClassTable> GetEnumerator()
        {
            // A single record enumerates as a one-item sequence made of itself. Each call returns
            // a new enumerator, so loops over the same instance do not share a position.
            return ((IEnumerable<TClassTable>)new TClassTable[] { this }).GetEnumerator();
        }


        /// <summary>
        /// Non-generic enumeration uses this instance as its own enumerator. Its position lives in
        /// _IEnumeratorPos, so Reset must be called before a second pass.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this;
        }

        /// <summary>
        /// Retourne l'élément courant de l'enumérator offre juste une fonction d'énumerator
        /// </summary>
        public object Current
        {
            get
            {
                // Valid only after exactly one successful MoveNext. Before that, or after the end,
                // it throws InvalidOperationException.
                if (_IEnumeratorPos == 0)
                {
                    return this;
                }
                throw new System.InvalidOperationException();
            }
        } // Current

        /// <summary>
        /// passe à la valuer suivante de l'énumerator
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            _IEnumeratorPos++;
            // The first call moves the position to 0 and returns true. Every later call returns
            // false until Reset.
            return _IEnumeratorPos < 1;
        } // MoveNext
        /// <summary>
        /// remet l'énumérator en 0
        /// </summary>
        public void Reset()
        {
            _IEnumeratorPos = -1;
        } // Reset

        /// <summary>
        /// retourne le nombre de valeur que l'enumérator peut renvoyer ici toujours 1
        /// </summary>
        public virtual int Count
        {
            get
            {
                // One row always counts as one item at this level.
                return 1;
            }
        } // Count

        #endregion

        /// <summary>
        /// Initialise la liste d'arrivé
        /// </summary>
        protected virtual void Clear()
        {
            // At this level only the children are cleared; this node's own values are left
            // untouched.
            if (_DicTable != null)
            {
                foreach (TClassTable c in _DicTable.Values)
                {
                    c.Clear();
                }
            }
            if (_DicTables != null)
            {
                foreach (TClassTables c in _DicTables.Values)
                {
                    c.Clear();
                }
            }


        }
        /// <summary>
        /// Force un classement du Datatable pour un affichage dans un certaine odre s'il se peut
        /// </summary>
        /// <param name="Champs"></param>
        public virtual void Sort(params string[] Champs)
        {

        }

        public bool A_Supprimer
        {
            get
            {
                return _A_Supprimer;
            }
        }
        /// <summary>
        /// Raised at the end of _Write, once this node and its whole subtree have added their
        /// instructions.
        /// </summary>
        public event System.EventHandler<InstructionsEventArgs> EvConstructionInstructions;

        /// <summary>
        /// Evenement lancer juste aprés que l'implementation ai eu lieu
        /// </summary>
        public event System.EventHandler EvImplementation;


        /// <summary>
        /// Retourne l'instruction d'écriture de l'occurence
        /// </summary>
        public Instruction Instruction
        {
            get
            {
                // The instruction built by the last write of this node. It stays null when that
                // write found nothing to send.
                return _Instruction;
            }
        }


        /// <summary>
        /// Retourne le type d'écriture de l'occurence
        /// </summary>
        public TypeRW TypeRW
        {
            get
            {
                // Read from the shared Comportement, so changing it on one node changes it for
                // every node of the same alias.
                return _Comportement.TypeRW;
            }
        }

        /// <summary>
        /// Retourne le Magic Id de l'occurence
        /// </summary>
        public MagicNumber MagicNumber
        {
            get
            {
                return _MagicNumber;
            }
        }

        public virtual TClassTable this[int Index]
        {
            get
            {
                // A single row answers only index 0. Any other index gives null instead of
                // throwing.
                if (Index == 0)
                {
                    return this;
                }
                return null;
            }
        }

        public virtual TClassTable this[MagicNumber MagicNumber]
        {
            get
            {
                // Returns this node only when its magic number matches the one given.
                if (this.MagicNumber.Magic == MagicNumber.Magic)
                {
                    return this;
                }
                return null;
            }
        }

        protected internal List<TClassTable> _ClassTables = new List<TClassTable>();

        /// <summary>
        /// Builds the filtered view that A_Afficher returns.
        /// </summary>
        internal TClassTable()
        {
            _EnumerableNonQuarantaine = new EnumerableNonQuarantaine(this);
        }

        public EnumerableNonQuarantaine A_Afficher
        {
            get
            {
                return this._EnumerableNonQuarantaine;
            }
        }

        /// <summary>
        /// Indique si l'occurence ou l'un de ses enfants en écriture a été modifié
        /// </summary>
        public virtual bool IsModification
        {
            get
            {
                // A row not read from the base always counts as modified. Otherwise the check
                // covers its writable fields and then, recursively, its writable single children
                // and lists.
                if (!_TableDonnee._ExistBase)
                {
                    return true;
                }
                foreach (TClassChampStruct item in _Comportement._ChampsStructure.Values)
                {
                    if ((item.TypeChamp & TypeRW.Write) == TypeRW.Write && _TableDonnee[item.Champ].IsModification())
                    {
                        return true;
                    }
                }
                if (_DicTable != null)
                {
                    foreach (TClassTable c in _DicTable.Values)
                    {
                        if ((c.TypeRW & RepCommon.TypeRW.Write) == RepCommon.TypeRW.Write && c.IsModification)
                        {
                            return true;
                        }
                    }
                }
                if (_DicTables != null)
                {
                    foreach (TClassTables c in _DicTables.Values)
                    {
                        if ((c.TypeRW & RepCommon.TypeRW.Write) == RepCommon.TypeRW.Write && c.IsModification)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Indique si un champ de l'occurence a été modifié
        /// </summary>
        public virtual bool IsModificationChamp
        {
            get
            {
                // Same as IsModification without the children. _Write uses it to decide whether
                // this node needs an instruction of its own.
                if (!_TableDonnee._ExistBase)
                {
                    return true;
                }
                foreach (TClassChampStruct item in _Comportement._ChampsStructure.Values)
                {
                    if ((item.TypeChamp & TypeRW.Write) == TypeRW.Write && _TableDonnee[item.Champ].IsModification())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Constructeur de la classe dont le parent est non annonce
        /// </summary>
        ///<param name="ParentList">Liste des TClassTable parent eventuelle dont l'occurence doit s'afficher</param>
        /// <param name="Parent">Occurence parent de cette classe</param>
        /// <param name="RefTable">Reference de la classe</param>
        public TClassTable(TClassTables ParentList, TClassTable Parent, TRefTable RefTable)
        {
            _RefTable = RefTable;
            _Parent = Parent;
            _MagicNumber = MagicNumber.CreateMagic();


            if (Parent == null)
            {
                _DicComportement = new Dictionary<string, Comportement>();
            }
            else
            {
                _DicComportement = Parent._DicComportement;
            }


            if (_DicComportement.ContainsKey(RefTable.Alias))
            {
                _Comportement = _DicComportement[RefTable.Alias];
            }
            else
            {
                _Comportement = new Comportement(RefTable.Table, RefTable.Alias);
                _Comportement.TypeRW = RefTable.TypeRW;
            }
            _TableDonnee = new TableDonnee(_Comportement);
          
            

            // A node built with a parent and no list registers itself in the parent's dictionaries
            // under its alias. A second child with the same alias makes Dictionary.Add throw. List
            // items are not registered here.
            if (Parent != null && ParentList == null)
            {
                _Parent._AddTable(RefTable.Alias, this);
            }
            if (Parent != null)
            {

                // Copies the parent's first primary key field into this row when this row has that
                // column. The break stops after the first primary key found.
                foreach (TClassChampStruct champ in Parent._Comportement._ChampsStructure.Values)
                {
                    if (champ.ClePrimaire)
                    {
                        if (_TableDonnee.ContainsKey(champ.Champ))
                        {
                            // This stores the parent's ChampDonnee object itself, so both rows
                            // then share that field.
                            _TableDonnee[champ.Champ] = Parent._TableDonnee[champ.Champ];
                        }
                        break;
                    }
                }
                // Also shares this row's own first primary key with the parent, when the parent
                // has a column of that name.
                foreach (TClassChampStruct champ in _Comportement._ChampsStructure.Values)
                {

                    if (champ.ClePrimaire)
                    {
                        if (Parent._TableDonnee.ContainsKey(champ.Champ))
                        {
                            _TableDonnee[champ.Champ] = Parent._TableDonnee[champ.Champ];
                        }
                        break;
                    }
                }
            }
            RefTable.Construction(this);

            if (!_DicComportement.ContainsKey(RefTable.Alias))
            {
                _Comportement.FormatChampsLecture();
                _DicComportement.Add(RefTable.Alias, _Comportement);
            }
        }
        /// <summary>
        /// Constructeur de la classe dont le parent est une annonce
        /// </summary>
        /// <param name="Parent">Occurence parent de cette classe</param>
        /// <param name="RefTable">Reference de la classe</param>
        public TClassTable(TClassTable Parent, TRefTable RefTable)
            : this(null, Parent, RefTable)
        { }

        /// <summary>
        /// Constructeur de la classe sans parent
        /// </summary>
        /// <param name="RefTable">Reference de la classe</param>
        public TClassTable(TRefTable RefTable)
            : this(null, null, RefTable)
        { }


        /// <summary>
        /// Comportement de la classe
        /// </summary>
        private Dictionary<string, Comportement> _DicComportement;

        /// <summary>
        /// Checks a field name first, then a single child alias, then a list alias, in the same
        /// order as the string indexer.
        /// </summary>
        protected bool ContainsKey(string Index)
        {
            if (_TableDonnee.ContainsKey(Index))
            {
                return true;
            }
            if (_DicTable != null && _DicTable.ContainsKey(Index))
            {
                return true;
            }
            if (_DicTables != null && _DicTables.ContainsKey(Index))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Met à jour l'état en base sans changer la valuer en mémoire
        /// </summary>
        /// <param name="Champ"></param>
        /// <param name="Donnee"></param>
        public virtual void SetLecture(string Champ, object Donnee)
        {
            // Changes the value recorded as read from the base, not the working value. Names that
            // are not columns are ignored.
            if (_Comportement.IsChampExist(Champ))
            {
                _TableDonnee[Champ].Lecture = Donnee;
            }
        }

        /// <summary>
        /// Used by _WriteFils to push the parent's number into a child. Nothing happens when the
        /// child has no such column.
        /// </summary>
        private void _SetChamp(string Champ,object Donnee)
        {
            if (_Comportement.IsChampExist(Champ))
            {
                _TableDonnee[Champ].Valeur = Donnee;
            }
        }
        /// <summary>
        /// Met à jour l'état en base sans changer la valuer en mémoire
        /// </summary>
        /// <param name="Champs"></param>
        /// <param name="Donnees"></param>
        public virtual void SetLecture(string[] Champs, object[] Donnees)
        {
            // Names and values are paired by position, so Donnees must be at least as long as
            // Champs.
            int iPos = 0;
            foreach (string Champ in Champs)
            {
                if (_Comportement.IsChampExist(Champ))
                {
                    _TableDonnee[Champ].Lecture = Donnees[iPos];
                }
                iPos++;
            }
        }

        /// <summary>
        /// Marks every field as read and flags the row as existing in the base. After that IsNew is
        /// false, and modification depends only on later changes.
        /// </summary>
        public virtual void SetLectureAll()
        {
            foreach (ChampDonnee s in _TableDonnee.Values)
            {
                s.SetLecture();
            }
            _TableDonnee._ExistBase = true;
        }

        /// <summary>
        /// The list is created on first use. Any entry changes the insert built by
        /// ConstructionWrite and adds MagicFields in _AutoFields.
        /// </summary>
        public void AddAutoCalcul(AutoCalCul AutoCalCul)
        {
            if (_AutoCalCuls == null)
            {
                _AutoCalCuls = new List<AutoCalCul>();
            }
            _AutoCalCuls.Add(AutoCalCul);
        }

        private void _AddTable(string Alias, TClassTable ClassTable)
        {
            // The runtime type decides where the child goes: TClassTables into the list
            // dictionary, anything else into the single-child dictionary. Each dictionary is
            // created on first use.
            if (ClassTable is TClassTables)
            {
                if (_DicTables == null)
                {
                    _DicTables = new Dictionary<string, TClassTables>();
                }
                _DicTables.Add(Alias, (TClassTables)ClassTable);
            }
            else
            {
                if (_DicTable == null)
                {
                    _DicTable = new Dictionary<string, TClassTable>();
                }
                _DicTable.Add(Alias, ClassTable);
            }
        }

        /// <summary>
        /// Retourne la valeur vrai si le passage au SQL a eu lieu de nouveau
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public bool GetIsModifDonnee(string Index)
        {
            // The presence test uses the name as given, while the lookup uses its lower-case form.
            // The two agree for lower-case names.
            if (_TableDonnee.ContainsKey(Index))
            {
                return _TableDonnee[Index.ToLower()].IsModification();
            }
            return false;
        }

        /// <summary>
        /// Retourne la valuer correspondant à la cle donnée
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public object GetValue(string Index)
        {
            // Returns null both for an unknown name and for a field whose value is null.
            if (_TableDonnee.ContainsKey(Index))
            {

                return _TableDonnee[Index.ToLower()].Valeur;
            }
            return null;
        }

        /// <summary>
        /// Retourne un élément de type enfant dont l'objet est conforme au logique Index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TClassTable GetTable(string Index)
        {
            if (_DicTable != null && _DicTable.ContainsKey(Index))
            {
                return _DicTable[Index];
            }
            return null;
        }

        /// <summary>
        /// Retourne tout les TClassTable
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TClassTable> GetTable()
        {
            // Needs at least one single child, because _DicTable is only created by _AddTable.
            return _DicTable.Values;
        }

        /// <summary>
        /// Retourne un élément de type enfant de classe fille dont l'objet est conforme au logique Index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public TClassTables GetTables(string Index)
        {
            if (_DicTables != null && _DicTables.ContainsKey(Index))
            {
                return _DicTables[Index];
            }
            return null;
        }

        /// <summary>
        /// Retourne tout les TClassTables
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TClassTables> GetTables()
        {
            // Needs at least one list child, because _DicTables is only created by _AddTable.
            return _DicTables.Values;
        }



        /// <summary>
        /// Détermine si l'occurence est le produit dont le no correspond à longindex
        /// </summary>
        /// <param name="longindex"></param>
        /// <returns></returns>
        public virtual TClassTable GetNo(long Index)
        {
            // The number must be stored as a boxed long, or the cast throws. For example, with no
            // = 42, GetNo(42) returns this node and GetNo(7) returns null.
            object stno = GetValue(_Comportement._NomNo_Interne);
            if (stno != null)
            {
                long no = (long)stno;
                if (no == Index)
                {
                    return this;
                }
            }
            return null;
        }
        /// <summary>
        /// Détermine si l'occurence est le produit dont le no correspond à stindex
        /// </summary>
        /// <param name="stindex"></param>
        /// <returns></returns>
        public virtual TClassTable GetNo(string Index)
        {
            // The text is converted with Convert.ToInt64, so "42" matches 42 and non-numeric text
            // throws FormatException.
            long longno = Convert.ToInt64(Index);

            object stno = GetValue(_Comportement._NomNo_Interne);
            if (stno != null)
            {
                long no = (long)stno;
                if (no == longno)
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// Initialise les valuers de l'enfant et le rends en lecture seul
        /// </summary>
        /// <param name="key"></param>
        /// <param name="obj"></param>
        public virtual void SetTable(string Nom, TClassTable TClass)
        {
            // Only a node whose flags are exactly Read is accepted, and it only replaces an
            // existing entry of that name. Anything else is ignored without error.
            if (TClass._Comportement.TypeRW == RepCommon.TypeRW.Read)
            {
                if (_DicTable != null)
                {
                    if (_DicTable.ContainsKey(Nom))
                    {
                        _DicTable[Nom] = TClass;
                        if (_Comportement.IsChampExist(TClass._Comportement._NomNo_Interne))
                        {
                            // The child's number is read before the swap because the swap replaces
                            // the child's entry. For example, a child with no_x = 15 ends up
                            // sharing this row's no_x field, which then holds 15.
                            long No = (long)TClass._TableDonnee[TClass._Comportement._NomNo_Interne].Valeur;
                            TClass._TableDonnee[TClass._Comportement._NomNo_Interne] = _TableDonnee[TClass._Comportement._NomNo_Interne];
                            this[TClass._Comportement._NomNo_Interne] = No;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Coupe la lecture
        /// </summary>
        public void LectureOFF()
        {
            // Ignore removes this alias from the SELECT, the joins, filling and writing. Because
            // the Comportement is shared, this applies to every node of the alias.
            this.Comportement.TypeRW = RepCommon.TypeRW.Ignore;
        }

        /// <summary>
        /// Active la lecture et l'écriture
        /// </summary>
        public void LectureON()
        {
            // Restores both reading and writing for every node sharing this Comportement.
            this.Comportement.TypeRW = RepCommon.TypeRW.Read | RepCommon.TypeRW.Write;
        }

        /// <summary>
        /// Active la lecture sauf dans le cas archive
        /// </summary>
        public void LectureON(RepCommon.TypeRW TypeRW)
        {
            // Any combination of flags can be set, for example Read alone to keep a node out of
            // Write.
            this.Comportement.TypeRW = TypeRW;
        }

        /// <summary>
        /// Retourne le comportement de la table
        /// </summary>
        public Comportement Comportement
        {
            get
            {
                return _Comportement;
            }
        }

        /// <summary>
        /// Raises the event with the given node as sender rather than this one.
        /// </summary>
        internal void OnEvImplementation(TClassTable ClassTable)
        {
            if (EvImplementation != null)
            {
                EvImplementation(ClassTable, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Retourne et set une valeur de la table correspondante a l'index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public object this[string Index]
        {
            get
            {
                // Field values come first, then single children, then lists, and null when nothing
                // matches.
                if (_TableDonnee.ContainsKey(Index))
                {
                    return _TableDonnee[Index.ToLower()].Valeur;
                }
                else
                     if (_DicTable != null && _DicTable.ContainsKey(Index))
                    {
                        return _DicTable[Index];
                    }
                    else
                        if (_DicTables != null && _DicTables.ContainsKey(Index))
                        {
                            return _DicTables[Index];
                        }
                return null;
            }
            set
            {
                // A field name sets the working value. A TClassTable goes through SetTable and its
                // Read-only rule, and any other value for an unknown name is dropped.
                if (_TableDonnee.ContainsKey(Index))
                {
                    _TableDonnee[Index.ToLower()].Valeur = value;
                }
                else if (value is TClassTable)
                {
                    this.SetTable(Index, (TClassTable)value);
                }


            }
        }

        #region  Fonction d'interprétation des données
        #endregion


        /// <summary>
        /// Replaces the previous numbers. _Write uses them to choose the instruction list for this
        /// node and its subtree.
        /// </summary>
        public void SetMagasin(params long[] No_Magasins)
        {
            this._ListMagasin.Clear();
            this._ListMagasin.AddRange(No_Magasins);
        }

        public void SetMagasin(params string[] No_Magasins)
        {
            this._ListMagasin.Clear();
            foreach (string s in No_Magasins)
            {
                // Each text is converted with Convert.ToInt64, so non-numeric text throws
                // FormatException and a null entry becomes 0.
                this._ListMagasin.Add(Convert.ToInt64(s));
            }
        }
        /// <summary>
        /// A row with a quarantaine column is marked 1 there, so it can be written as a plain
        /// update. The flag also enables the delete branch of Lien mode.
        /// </summary>
        public virtual void Delete()
        {
            if (this._TableDonnee.ContainsKey("quarantaine"))
            {
                this._TableDonnee["quarantaine"].Valeur = 1;
            }
            this._A_Supprimer = true;
        }
        /// <summary>
        /// Undoes Delete: quarantaine goes back to 0 when present, and the deletion flag is
        /// cleared.
        /// </summary>
        public virtual void Restore()
        {
            if (this._TableDonnee.ContainsKey("quarantaine"))
            {
                this._TableDonnee["quarantaine"].Valeur = 0;
            }
            this._A_Supprimer = false;
        }
        public virtual void Delete(MagicNumber MagicNumber)
        {
            // On a single row this acts only when the magic number is its own. Any other value
            // leaves the row unchanged.
            if (this.MagicNumber.Magic == MagicNumber.Magic)
            {
                if (this._TableDonnee.ContainsKey("quarantaine"))
                {
                    this._TableDonnee["quarantaine"].Valeur = 1;
                }
                this._A_Supprimer = true;
            }
        }
        public virtual void Restore(MagicNumber MagicNumber)
        {
            if (this.MagicNumber.Magic == MagicNumber.Magic)
            {
                if (this._TableDonnee.ContainsKey("quarantaine"))
                {
                    this._TableDonnee["quarantaine"].Valeur = 0;
                }
                this._A_Supprimer = false;
            }
        }

        public void Delete(TClassTable ClassTable)
        {
            // Forwards through the virtual MagicNumber overload, so a subclass's lookup by magic
            // number applies here too.
            Delete(ClassTable.MagicNumber);
        }

        public virtual void Restore(TClassTable ClassTable)
        {
            Restore(ClassTable.MagicNumber);
        }
    }
}
