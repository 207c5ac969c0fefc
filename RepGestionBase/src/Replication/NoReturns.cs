using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Représente la collection de 'NoReturn' renvoyés par le serveur
    /// </summary>
    [Serializable()]
    public class NoReturns : SerializableXml<NoReturns>
    {
        /// <summary>
        /// Classe représentant l'association entre une valeur et une expression magique
        /// </summary>
        public class IDRetour
        {
            /// <summary>
            /// Expression magique (@@nom) par exemple, @@idlogin
            /// </summary>
            public uint IDMagic;
            /// <summary>
            /// Valeur représentée par cette expression magique
            /// </summary>
            public string Valeur;
            /// <summary>
            /// True si la valeur renvoyée est un UInt64
            /// </summary>
            public bool IsInt64;

            /// <summary>
            /// Constructeur un peu plus pratique que les vilains initialiseurs
            /// </summary>
            /// <param name="IDMagic">Expression magique</param>
            /// <param name="Valeur">Valeur associée à l'expression magique</param>
            /// <param name="IsInt64">Si cette valeur est un UInt64</param>
            public IDRetour(uint IDMagic, string Valeur, bool IsInt64)
            {
                this.IDMagic = IDMagic;
                this.Valeur = Valeur;
                this.IsInt64 = IsInt64;
            }

            /// <summary>
            /// Constructeur par défaut, juste pour que la désérialisation soit contente
            /// </summary>
            public IDRetour() { }
        }
        /// <summary>
        /// The two lists are the serialized state; the dictionaries below are caches rebuilt from
        /// _ListReturn.
        /// </summary>
        List<IDRetour> _ListMagic = new List<IDRetour>();
        /// <summary>
        /// La liste de tous les IDRetour contenus dans cet objet NoReturns
        /// </summary>
        public List<IDRetour> ListMagic { get { return _ListMagic; } }

        List<NoReturn> _ListReturn = new List<NoReturn>();
        /// <summary>
        /// La liste de tous les NoReturn contenus dans cet objet NoReturns
        /// </summary>
        public List<NoReturn> ListReturn { get { return _ListReturn; } }

        /// <summary>
        /// Caches excluded from XML; after deserialization they are empty and get rebuilt when
        /// first used.
        /// </summary>
        [XmlIgnore]
        Dictionary<string, List<NoReturn>> _DicReturn = new Dictionary<string, List<NoReturn>>();
        [XmlIgnore]
        Dictionary<uint, NoReturn> _DicIdReturn = new Dictionary<uint, NoReturn>();

        /// <summary>
        /// En interne, met à jour le dictionnaire '_DicReturn', en interne.
        /// Une dictionnaire (ou HashTable) permet une recherche plus rapide des valeurs par le système des 'Hash'
        /// Ne contient que de simples tables, pour les id magiques, voir ControlID
        /// </summary>
        void ControlTable()
        {
            // Rebuild test compares the number of table keys with the number of returns. Two
            // returns for the same table give unequal counts, so the cache is rebuilt on every
            // call; it is still correct, just not cached.
            if (_DicReturn.Count != _ListReturn.Count)
            {
                // Keys use NomTable as stored, while lookups lowercase the argument, so a name
                // stored with capitals is never found.
                _DicReturn.Clear();
                foreach (var returnValue in _ListReturn)
                {
                    if (!_DicReturn.ContainsKey(returnValue.NomTable))
                    {
                        _DicReturn.Add(returnValue.NomTable, new List<NoReturn>());
                    }
                    _DicReturn[returnValue.NomTable].Add(returnValue);
                }
            }
        }

        /// <summary>
        /// En interne, met à jour le dictionnaire '_DicIdReturn', en interne.
        /// Une dictionnaire (ou HashTable) permet une recherche plus rapide des valeurs par le système des 'Hash'.
        /// Contient la totalité des id magiques renvoyés pas le serveur
        /// </summary>
        void ControlID()
        {
            // If two returns share the same IdIns, the rebuild keeps the first one.
            if (_DicIdReturn.Count != _ListReturn.Count)
            {
                _DicIdReturn.Clear();
                foreach (var returnValue in _ListReturn)
                {
                    if (!_DicIdReturn.ContainsKey(returnValue.IdIns))
                    {
                        _DicIdReturn.Add(returnValue.IdIns, returnValue);
                    }
                }
            }
        }

        /// <summary>
        /// Renvoi le 'No_Interne' associé à une table. 
        /// Utile dans le cas ou les NoReturn renvoyés par le serveur ne concernent qu'une seule table pour plus de rapidité. 
        /// Pour avoir tous les NoReturn contenus, préférer l'utilisation de ReturnNoInternes
        /// </summary>
        /// <param name="Table">Nom du SQL à aller cherher</param>
        /// <returns>Le No_Interne associé à la table, string.Empty si pas de NoReturn correspondant</returns>
        /// <seealso cref="ReturnNo_Internes"/>
        public string ReturnNo_Interne(string Table)
        {
            ControlTable();
            // Trim and lowercase so lookups are case-insensitive toward callers. A null Table
            // throws here.
            Table = Table.Trim().ToLower();
            if (_DicReturn.ContainsKey(Table))
            {
                // Only the first return for that table is used; see ReturnNo_Internes for all of
                // them.
                return _DicReturn[Table][0].No_Interne.ToString();
            }
            return "";
        }

        /// <summary>
        /// Renvoi le 'No_Interne' associé à un IdInstruction. 
        /// Une instruction génère un NoRetour et est associée à un NoInterne
        /// </summary>
        /// <param name="IdInstruction"></param>
        /// <returns>No_Interne ou un string.Empty si aucun no retour correspondant</returns>
        public string ReturnNo_Interne(uint IdInstruction)
        {
            ControlID();  
            if (_DicIdReturn.ContainsKey(IdInstruction))
            {
                return _DicIdReturn[IdInstruction].No_Interne.ToString();
            }
            return "";
        }

        /// <summary>
        /// Renvoi une liste contenant les 'No_Interne' associés à une table, lorsqu'il y a plus d'un NoReturn associé
        /// La liste peut être vide si rien n'est associé à la table
        /// </summary>
        /// <param name="Table">Table à aller chercher</param>
        /// <returns>Une liste contenant les 'No_Interne' du NoRetour, une liste vide si rien n'a été trouvé</returns>
        /// <seealso cref="ReturnNo_Interne"/>
        public List<string> ReturnNo_Internes(string Table)
        {
            List<string> listReturn = new List<string>();
            ControlTable();
            Table = Table.Trim().ToLower();
            if (_DicReturn.ContainsKey(Table))
            {
                foreach (var retour in _DicReturn[Table])
                {
                    listReturn.Add(retour.No_Interne.ToString());
                }
            }
            return listReturn;
        }

        /// <summary>
        /// Renvoi la liste des objets NoReturn associés à une table donnée.
        /// </summary>
        /// <param name="Table"></param>
        /// <returns>La liste des NoReturns objets, ou un array vide si aucun objet associé à la table donnée</returns>
        /// <seealso cref="ReturnNo_Interne"/>
        public NoReturn[] ReturnNosReturn(string Table)
        {
            ControlTable();
            Table = Table.Trim().ToLower();
            if (_DicReturn.ContainsKey(Table))
            {
                return _DicReturn[Table].ToArray();
            }
            return new NoReturn[0];
        }

        /// <summary>
        /// Renvoi le premier NoReturn pour une table donnée.
        /// </summary>
        /// <param name="Table">Table renvoyée</param>
        /// <returns>Le premier NoReturn de la liste des NoReturns pour la table donnée, null si rien n'a été trouvé</returns>
        public NoReturn ReturnNoReturn(string Table)
        {
            ControlTable();
            Table = Table.Trim().ToLower();
            if (_DicReturn.ContainsKey(Table))
            {
                return _DicReturn[Table][0];
            }
            return null;
        }

        /// <summary>
        /// Ajoute un NoReturn à cet objet NoReturns, avec vérification, pour service interne.
        /// </summary>
        /// <param name="NoReturn">Le NoRetour à ajouter</param>
        public void Add(NoReturn NoReturn)
        {
            // A return with No_Interne 0 is ignored as carrying no id.
            if (NoReturn.No_Interne != 0)
            {
                // A duplicate IdIns throws on the first Add, so the swallowed exception leaves the
                // lists untouched and the duplicate is dropped.
                try
                {
                    // _DicIdReturn est normalement synchronisé par ControlID();
                    _DicIdReturn.Add(NoReturn.IdIns, NoReturn);
                    if (!_DicReturn.ContainsKey(NoReturn.NomTable))
                    {
                        _DicReturn.Add(NoReturn.NomTable, new List<NoReturn>());
                    }
                    _DicReturn[NoReturn.NomTable].Add(NoReturn);
                    ListReturn.Add(NoReturn);
                }
                catch { }
            }
        }

        /// <summary>
        /// Ajoute une série de NoReturn à cet objet NoReturns
        /// </summary>
        /// <param name="NoReturns">Série de NoReturns à ajouter</param>
        /// <seealso cref="Add(NoReturn)"/>
        public void Add(NoReturns NoReturns)
        {
            // Appends to both lists (returns and magic numbers); the caches catch up on the next
            // lookup through the count checks. Duplicates are not filtered.
            ListReturn.AddRange(NoReturns._ListReturn);
            ListMagic.AddRange(NoReturns._ListMagic);
        }
    }
}
