#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using logger;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;


#endregion

namespace RepMetier
{
    public class Comportement
    {
        #region Consts



        #endregion Consts

        #region Enumerations



        #endregion Enumerations

        #region Variables

        private List<string> _ListAliasChamps;
        private List<string> _ListChamps;

        #endregion Variables

        #region Attributes

        /// <summary>
        /// Collection de la structure des champs composants la table
        /// </summary>
        [NonClone]
        internal Dictionary<String, TClassChampStruct> _ChampsStructure;
        /// <summary>
        /// Nom du champs stockant le numéro interne de la table sur cette application
        /// </summary>
        internal String _NomNo_Interne = "";
        /// <summary>
        /// Nom de l'alias du champs stockant le numéro interne de la table sur cette application
        /// </summary>
        internal String _ChampNo_Interne = "";
        /// <summary>
        /// Alias de la table
        /// </summary>
        internal string _Alias = "";
        /// <summary>
        /// Nom complet de la table
        /// </summary>
        internal string _Table = "";

        /// <summary>
        /// Comportement de la table pour le chargement / la modification. Non Ecriture ==> Lecture seule/ Non Lecture ==> Composition du fichier pour requête (écriture seule)
        /// </summary>
        public TypeRW TypeRW = TypeRW.ReadWrite;
        #endregion Attributes
        //------------------------------------
        // Ado Attributes
        //------------------------------------
        #region AdoAttributes



        #endregion AdoAttributes
        //------------------------------------

        #region Constructors

        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="Table">Table d'origine</param>
        /// <param name="Alias">Alias lors de la lecture</param>
        public Comportement(string Table, string Alias)
        {
            this._SetTable(Table);
            this._SetAlias(Alias);
        }

        private Comportement()
        {

        }
        #endregion Constructors

        #region Internals

        #region Functions

        #region Propriétés Code

        /// <summary>
        /// Nom du champs stockant le numéro interne de la table sur cette application
        /// </summary>
        public string NomNo_Interne
        {
            get { return this._NomNo_Interne; }
        }
        /// <summary>
        /// Nom de l'alias du champs stockant le numéro interne de la table sur cette application
        /// </summary>
        public string ChampNo_Interne { get { return this._ChampNo_Interne; } }
        /// <summary>
        /// Alias de la table
        /// </summary>
        public string Alias { get { return this._Alias; } }
        /// <summary>
        /// Nom complet de la table
        /// </summary>
        public string Table { get { return this._Table; } }
        #endregion

        /// <summary>
        /// Retourne les informations sur un champs
        /// </summary>
        public TClassChampStruct this[string Index] { get { return this._ChampsStructure[Index]; } } 

        /// <summary>
        /// Création des informations structurelles des tables
        /// </summary>
        /// <param name="Table"></param>
        private void _SetTable(string Table)
        {
            this._Table = Table;
            // With no general reference table, _ChampsStructure stays null and every method that
            // reads the structure will throw.
            if (ListeTable.TableRefGeneral != null)
                this._ChampsStructure = ListeTable.TableRefGeneral.CloneChamp(Table);
        }
        /// <summary>
        /// Définition de l'alias de la table
        /// </summary>
        private void _SetAlias(string Alias)
        {
            this._Alias = Alias;
        }

        /// <summary>
        /// Formatage à partir des structures des champs
        /// </summary>
        internal void FormatChampsLecture()
        {
            // Must run before _Implementation, which walks these two lists in step.
            this._ListAliasChamps = new List<string>();
            this._ListChamps = new List<string>();
            foreach (TClassChampStruct TClassChampStruct in this._ChampsStructure.Values)
            {
                if ((TClassChampStruct.TypeChamp & TypeRW.Read) == TypeRW.Read)
                {
                    // With alias "a" and field "code", the column alias is "a_code".
                    string AliasChamp = string.Format("{0}_{1}", this._Alias, TClassChampStruct.Champ);
                    this._ListAliasChamps.Add(AliasChamp);
                    this._ListChamps.Add(TClassChampStruct.Champ);
                }
            }
            // With alias "a" and table "art", the internal-number column is "a_no_art" and the
            // field name is "no_art".
            this._ChampNo_Interne = string.Format("{0}_no_{1}", this._Alias, this._Table);

            this._NomNo_Interne = string.Format("no_{0}", this._Table);
        }
        /// <summary>
        /// Force l'accés en écriture ou lecture pour tous les champs
        /// </summary>
        public void ForceAll(TypeRW TypeRW)
        {
            foreach (TClassChampStruct TClassChampStruct in this._ChampsStructure.Values)
            {
                TClassChampStruct.TypeChamp = TypeRW;
            }
        }
        /// <summary>
        /// Force l'accés en écriture ou lecture
        /// </summary>
        public void Force(TypeRW TypeRW, params string[] Champs)
        {
            foreach (string Champ in Champs)
            {
                try
                {
                    // A missing field makes the indexer throw; that is turned into a UEG_Exception
                    // that names the field.
                    this._ChampsStructure[Champ].TypeChamp = TypeRW;
                }
                catch
                {
                    throw new UEG_Exception(16777379, new object[] { LoadResources.LoadPack.StringFormat("Le champs {0} n'existe pas", Champ) });
                }
            }
        }
        /// <summary>
        /// Ajoute les champs formattés à la requête
        /// </summary>
        /// <param name="Query">Requête</param>
        internal void _AddChamp(StringBuilder Query)
        {
            // Rebuilds the lists in the same order as the selected columns, so index i in both
            // lists matches column i of the query.
            this._ListAliasChamps = new List<string>();
            this._ListChamps = new List<string>();
            foreach (TClassChampStruct TClassChampStruct in this._ChampsStructure.Values)
            {
                if ((TClassChampStruct.TypeChamp & TypeRW.Read) == TypeRW.Read)
                {
                    string AliasChamp = string.Format("{0}_{1}", this._Alias, TClassChampStruct.Champ);
                    // Every column ends with ", ", so the caller must deal with the trailing
                    // comma.
                    Query.AppendFormat("{0}.{1} AS {2}, ", this._Alias, TClassChampStruct.Champ, AliasChamp);
                    this._ListAliasChamps.Add(AliasChamp);
                    this._ListChamps.Add(TClassChampStruct.Champ);
                }
            }
        }

        /// <summary>
        /// Permet l'implémentation des champs
        /// </summary>
        /// <param name="DataReader">Curseur de lecture</param>
        /// <param name="ContexteDeLecture">Info de lecture</param>
        /// <param name="ClassTable">Table à impléplémenter</param>
        internal void _Implementation(IDataReader DataReader, ContexteDeLecture ContexteDeLecture, TClassTable ClassTable)
        {
            // Gestion des champs coeur
            Lecteur.TableDonnee TableDonnee = ClassTable._TableDonnee;
            // A column missing from the result set makes GetOrdinal throw.
            for (int i = 0; i < this._ListChamps.Count; i++)
            {
                object o = DataReader.GetValue(GetOrdinal(DataReader, ContexteDeLecture, this._ListAliasChamps[i]));
                // Setting Lecture also sets Valeur, so a freshly read field is not counted as
                // modified.
                TableDonnee[this._ListChamps[i]].Lecture = o;
            }

            ClassTable._TableDonnee._ExistBase = true;
        }

        /// <summary>
        /// Retourne vrai si un champ existe
        /// </summary>
        /// <param name="Champs">Champ à vérifié</param>
        public bool IsChampExist(string Champs)
        {
            return this._ChampsStructure.ContainsKey(Champs);
        }

        #endregion Functions
        #region Procedures

        //------------------------------------
        // Ado Procedures
        //------------------------------------
        #region AdoProcedures
        #endregion AdoProcedures
        //------------------------------------

        #endregion Procedures
        #endregion Internals
        #region Statics

        #region Functions

        /// <summary>
        /// Retourne l'index d'une colonne, mis en cache dans le contexte de lecture
        /// </summary>
        public static int GetOrdinal(IDataReader DataReader, ContexteDeLecture ContexteDeLecture, string Nom)
        {
            // The cache is keyed by name only, so one context must only be used for result sets
            // whose columns sit at the same positions.
            if (ContexteDeLecture.DicOrdinal.ContainsKey(Nom))
                return ContexteDeLecture.DicOrdinal[Nom];
            else
            {
                int i = DataReader.GetOrdinal(Nom);
                ContexteDeLecture.DicOrdinal.Add(Nom, i);
                return i;
            }
        }
        #endregion Functions

        #region Procedures
        #endregion Procedures
        // Structure des tables
        private static Dictionary<Type, List<FieldInfo>> _DicFieldIClassTable = 
            new Dictionary<Type, List<FieldInfo>>();
        private static Dictionary<Type, List<FieldInfo>> _DicFieldIClassTables =
            new Dictionary<Type, List<FieldInfo>>();
        #endregion Statics
        #region Definition

        //------------------------------------
        // Definition des Attributes
        //------------------------------------
        #region DefinitionAttributes
        #endregion DefinitionAttributes
        //------------------------------------
        // Definition des Constructors
        //------------------------------------
        #region DefinitionConstructors
        #endregion DefinitionConstructors
        //------------------------------------
        // Definition des Properties
        //------------------------------------
        #region DefinitionProperties
        #endregion DefinitionProperties
        //------------------------------------
        // Definition des Functions
        //------------------------------------
        #region DefinitionFunctions
        #endregion DefinitionFunctions
        //------------------------------------
        // Definition des Procedures
        //------------------------------------
        #region DefinitionProcedures
        #endregion DefinitionProcedures

        #endregion Definition
    }
}
