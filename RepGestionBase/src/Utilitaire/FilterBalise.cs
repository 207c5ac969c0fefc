/*
 * Builds a table that maps tags such as "[(MAG 12)]" to display text, then rewrites text by
 * replacing those tags and turning plugin names into links. The constructor runs ten queries
 * through one SQLDirectReader, and its handler stores each row according to the query UID. It then
 * adds the [(PATH)] tag. Changement does the replacement and, when HyperLiens is set, wraps
 * matching names of launchable, licensed and permitted plugin entries in "/plugins/..." links.
 * GestionHyperLiens takes such a link back and launches the entry.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Threading;

using TemplateObjet;
using TemplateObjet.ParamsControl;

using RepCommon;
using RepGestionSQL;
using JaldaNex;
using LoadResources;
using PlugIns;
using System.Collections;

namespace RepGestionBase.Utilitaire
{
    /// <summary>
    /// Permet le remplacement de tous les numéros internes des fichiers textes
    /// par leur définition
    /// </summary>
    public class FilterBalise
    {
        private Mutex _Mutex = new Mutex();
        private SQLDirectReader _Reader;
        private ParamsValues _ParamsValues;
        private Rights _Rights;

        /// <summary>
        /// Stocke les associations Numéro interne - définition
        /// </summary>
        private Dictionary<string, string> _OFiltres = new Dictionary<string, string>();

        /// <summary>
        /// Permet d'activer ou non la détection d'hyperliens.
        /// </summary>
        public bool HyperLiens = true;
        
        public FilterBalise(ProgressTraitment ReadPrincipal, 
            IDbConnection SQLConnection, ParamsValues ParamsValues, Rights Rights, string Path)
        {
           // Initialisation 
           _ParamsValues = ParamsValues;
           _Rights = Rights;
           // Init du reader
           _Reader = _CreateReader(SQLConnection);
           // The handler must be attached before Execute, or the rows would reach no handler;
           // [(PATH)] is added only after all queries have run.
           _Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(_Reader_DatasTraitment);
           _Reader.Execute(ReadPrincipal);
           Add("[(PATH)]", Path);
        }

        /// <summary>
        /// The given reader serves both as the progress traitment and as the source of the
        /// connection for the new reader.
        /// </summary>
        public FilterBalise(SQLDirectReader ReadPrincipal,
            ParamsValues ParamsValues, Rights Rights, string Path)
            : this(ReadPrincipal, ReadPrincipal.SQLConnection, ParamsValues, Rights, Path) { }
        
        private SQLDirectReader _CreateReader(IDbConnection SQLConnection)
        {
            // Each UID from 1 to 10 selects the matching case in _Reader_DatasTraitment, so column
            // order here must stay in step with the GetXxx calls there. Query 4 takes reglements
            // without flag bit 256. Query 6 takes those with it, cross-joined by the comma with
            // every magasin, so it returns one row per reglement and magasin.
            return new SQLDirectReader(SQLConnection, new SQLQuery[] {
                // Magasin 
                new SQLQuery(1, "SELECT m.code_magasin, m.nom, m.ville, s.nom, m1.symbole, m2.symbole, m.no_magasin"
                + " FROM magasin AS m"
                + " LEFT JOIN societe AS s ON(s.no_societe = m.no_societe)"
                + " LEFT JOIN monnaies AS m1 ON (m1.no_monnaies = m.no_monnaies)"
                + " LEFT JOIN monnaies AS m2 ON(m2.no_monnaies = m.no_double_monnaie)"),
                // Vendeur
                new SQLQuery(2, "SELECT v.code_vendeur, v.nom, v.prenom FROM vendeur AS v"),
                // Sous famille
                new SQLQuery(3, "SELECT sf.code_rfs, sf.libelle FROM sous_famille AS sf"),
                // Reglement
                new SQLQuery(4, string.Format(
                "SELECT r.type_reg, r.libelle FROM reglement AS r WHERE r.flag & {0} = 0", 
                    256)),
                // Double monnaie
                new SQLQuery(5, "SELECT m.nom, m.symbole FROM monnaies AS m"),
                // Reglement double monnaie
                new SQLQuery(6, string.Format(
                "SELECT r.type_reg, m.code_magasin, r.libelle, m2.nom"
                + " FROM magasin AS m"
                + " LEFT JOIN monnaies AS m2 ON(m2.no_monnaies = m.no_double_monnaie),"
                + " reglement AS r WHERE r.flag & {0} <> 0", 256)),
                // Collection
                new SQLQuery(7, string.Format(
                "SELECT no_collection, libelle"
                + " FROM collection")),
                // Fournisseur
                new SQLQuery(8, string.Format(
                "SELECT no_fournisseur, nom"
                + " FROM fournisseur")),
                // Marque
                new SQLQuery(9, string.Format(
                "SELECT no_marque, nom FROM marque")),
                // Profil
                new SQLQuery(10, string.Format(
                "SELECT no_profil, Utilisateur FROM profil"))});
        }

        /// <summary>
        /// Ajoute un enregistrement
        /// </summary>
        private void Add(string Key, string Values)
        {
            // Duplicate keys are ignored, so the first value stored for a key wins.
            if (_OFiltres.ContainsKey(Key) == false) _OFiltres.Add(Key, Values);            
        }

        /// <summary>
        /// Stock les valeurs de remplacement grace au lecteur
        /// </summary>
        private void _Reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            IDataReader Dr = SqlDataResult.DataReader;
            
            while (Dr.Read())
            {
                // Checked on every row, so a cancellation can interrupt the read between rows.
                Reader.CancelCheck();
                int UID = SqlDataResult.Query.UID;

                switch (UID)
                {
                    case 1:
                        // Each magasin is stored under two keys, its code_magasin and its
                        // no_magasin (column 6), with the same formatted text, so a text can refer
                        // to it either way.
                        Add(string.Format("[(MAG {0})]", Dr.GetInt32(0)),
                            ProcedureFormatage.PMagasin(
                                _ParamsValues, Dr.GetInt32(0), Dr.GetString(1), Dr.GetString(2), Dr.GetString(3)));
                        Add(string.Format("[(MAG {0})]", Dr.GetString(6)),
                            ProcedureFormatage.PMagasin(
                                _ParamsValues, Dr.GetInt32(0), Dr.GetString(1), Dr.GetString(2), Dr.GetString(3)));
                        // SYM code-1 holds the magasin currency symbol and SYM code-2 the
                        // double-currency symbol, or "?" when the LEFT JOIN gives NULL.
                        Add(string.Format("[(SYM {0}-1)]", Dr.GetInt32(0)), Dr.GetString(4));
                        if (Dr.IsDBNull(5)) Add(string.Format("[(SYM {0}-2)]", Dr.GetInt32(0)), "?");
                        else Add(string.Format("[(SYM {0}-2)]", Dr.GetInt32(0)), Dr.GetString(5));
                        break;
                    case 2:
                        Add(string.Format("[(VEN {0})]", Dr.GetInt32(0)), 
                            ProcedureFormatage.PVendeur(
                                _ParamsValues, Dr.GetInt32(0), Dr.GetString(1), Dr.GetString(2)));
                        break;
                    case 3:
                        Add(string.Format("[(RFS {0})]", Dr.GetString(0)), 
                            ProcedureFormatage.PSousFamille(
                                _ParamsValues, Dr.GetString(0), Dr.GetString(1)));
                        break;
                    case 4:
                        // The reglement type is upper-cased in the key, and lookups in Changement
                        // are case-sensitive, so tags must use the upper-case type.
                        Add(string.Format("[(REG {0})]", Dr.GetString(0).ToUpper()),
                            Dr.GetString(0).ToUpper() + " - " + TemplateObjet.API.FormatString.Style(Dr.GetString(1)));
                        break;
                    case 5:
                        Add(string.Format("[(SYM {0})]", Dr.GetString(0).ToUpper()), Dr.GetString(1));
                        break;
                    case 6:
                        // The libelle is used as a format string whose {0} receives the
                        // double-currency name, or the translated "Inconne" text when the magasin
                        // has none. The key combines the type with the code_magasin, e.g. [(REG
                        // X-12)].
                        if (Dr.IsDBNull(3))
                        {
                            Add(string.Format("[(REG {0}-{1})]", Dr.GetString(0).ToUpper(), Dr.GetInt32(1)), 
                                string.Format(Dr.GetString(2), LoadPack.Translate("Inconne")));
                        }
                        else
                        {
                            Add(string.Format("[(REG {0}-{1})]",
                                Dr.GetString(0).ToUpper(), Dr.GetInt32(1)),
                                string.Format(TemplateObjet.API.FormatString.Style(Dr.GetString(2)),
                                    Dr.GetString(3)));
                        }
                        break;
                    case 7:
                        Add(string.Format("[(COL {0})]",
                            Dr.GetString(0)),
                            TemplateObjet.API.FormatString.Style(Dr.GetString(1)));
                        break;
                    case 8:
                        Add(string.Format("[(FOURN {0})]",
                            Dr.GetString(0)),
                            TemplateObjet.API.FormatString.StylePrenom(Dr.GetString(1)));
                        break;
                    case 9:
                        Add(string.Format("[(MARQUE {0})]",
                            Dr.GetString(0)),
                            TemplateObjet.API.FormatString.StylePrenom(Dr.GetString(1)));
                        break;
                    case 10:
                        Add(string.Format("[(PROFIL {0})]",
                            Dr.GetString(0)),
                            TemplateObjet.API.FormatString.StylePrenom(Dr.GetString(1)));
                        break;
                }
            }
        }

        /// <summary>
        /// Filtre la chaine de caractère contenant également la clé de licence
        /// </summary>
        public string Changement(string Donnees)
        {
            // Scans left to right for "[(" ... ")]" tags and replaces each with its table value,
            // or with the translated "Inconnu" text when the tag is unknown. Example: in "A [(VEN
            // 4)] B", Begin is 2 and ")]" is at 9, so End is 11 and Key is "[(VEN 4)]". With the
            // value "ABC", the text becomes "A ABC B" and scanning resumes at 5. A "[(" with no
            // later ")]" ends the scan.
            int Pos = 0;
            while (Pos != -1)
            {
                Pos = Donnees.IndexOf("[(", Pos);

                if (Pos >= 0)
                {
                    int Begin = Pos;
                    Pos = Donnees.IndexOf(")]", Pos);
                    if (Pos >= 0)
                    {
                        int End = Pos + 2;//taille du term
                        string Key = Donnees.Substring(Begin, (End - Begin));

                        string NewValue;
                        if (_OFiltres.ContainsKey(Key))
                        {
                            NewValue = _OFiltres[Key];
                        }
                        else
                        {
                            NewValue = LoadPack.Translate("Inconnu");
                        }
                        // Replace works on the whole rest of the text, so later copies of the same
                        // tag are replaced in this pass too, while the part before Begin stays as
                        // it is.
                        Donnees = Donnees.Substring(0, Begin) + Donnees.Substring(Begin).Replace(Key, NewValue);

                        // Pos resumes just after the inserted value. It becomes
                        // -1 when it lies past the new end.
                        Pos = Begin + NewValue.Length;
                        if (Pos > Donnees.Length) Pos = -1;
                    }
                }
            }
            if (HyperLiens)
            {
                // on commence par créer une liste triée de string/Guid des plugins (ordre inversé par Name.Length : string.CompareTo)
                SortedList HyperList = new SortedList(new hyperLinkSort());
                foreach (Plugin p in PluginManager.DefaultManager)
                {
                    foreach (PluginEntry pe in p.PluginEntries)
                    {
                        // Only entries that can be launched directly and that pass the licence and
                        // rights checks become links.
                        if (pe.IsDirectLaunchable() == false) continue;
                        if (pe.ControlLicence(_ParamsValues.Licence) == false) continue;
                        if (pe.ControlRights(_Rights) == false) continue;
                        // les caractères qui ne peuvent pas être dans la liste HyperList :
                        if (pe.Name.EndsWith("-")) continue;
                        
                        string name = "";
                        // on enlève de name tout ce qui se trouve à gauche du dernier '|'
                        int pos = pe.Name.LastIndexOf('|');
                        if (pos > -1) name = pe.Name.Substring(pos + 1);
                        else          name = pe.Name;
                        name = name.Replace("&", "");

                        // on enlève les noms indésirables
                        if (name == "-" || name == "" || HyperList.ContainsKey(name)) continue;
                        
                        // The entry's unique identifier becomes the link target after /plugins/,
                        // which GestionHyperLiens later looks up.
                        HyperList.Add(name, pe.GetUniqueIdentifier());
                    }
                }
                // on travaille avec cette liste pour rechercher les positions des Name dans Donnees
                foreach (object key in HyperList.Keys)
                {                    
                    int index = 0;
                    string hkey = (string)key;
                    
                    // The matched text is wrapped as taken from Donnees, so it keeps its own
                    // casing rather than that of hkey.
                    string prefix = "<a href=\"/plugins/" + (string)HyperList[key]
                        + "\" title=\"Cliquez sur ce lien pour ouvrir la fenêtre\">";
                    string suffix = "</a>";
                    int keyLength = hkey.Length;
                    while (index >= 0)
                    {
                        index++; // on empêche une recherche au même endroit.
                        if (index < Donnees.Length)
                        {
                            // Matching ignores case, and the search begins one character past the
                            // already incremented index.
                            index = Donnees.IndexOf(hkey, index + 1,
                                StringComparison.InvariantCultureIgnoreCase);

                            // on teste si c'est un mot par comparaison avec le caractère suivant
                            if (index >= 0)
                            {
                                int iCheckPos = index + keyLength;
                                // A match counts only if it is followed by the end of the text, a
                                // space, one of , . ; / < > : ! ? or a line break; the character
                                // before the match is not checked.
                                if (Donnees.Length <= iCheckPos || Donnees[iCheckPos] == ' '
                                    || Donnees[iCheckPos] == ','
                                    || Donnees[iCheckPos] == '.'
                                    || Donnees[iCheckPos] == ';'
                                    || Donnees[iCheckPos] == '/'
                                    || Donnees[iCheckPos] == '<'
                                    || Donnees[iCheckPos] == '>'
                                    || Donnees[iCheckPos] == ':'
                                    || Donnees[iCheckPos] == '!'
                                    || Donnees[iCheckPos] == '?'
                                    || Donnees[iCheckPos] == '\n'
                                    || Donnees[iCheckPos] == '\r')
                                {
                                    Donnees = Donnees.Substring(0, index) + prefix
                                    + Donnees.Substring(index, keyLength)
                                    + suffix
                                    + Donnees.Substring(index + keyLength, Donnees.Length - index - keyLength);

                                    // This moves index past the start of the wrapped name, so the
                                    // next search cannot find this same occurrence again.
                                    index = index + prefix.Length + suffix.Length;
                                }
                            }
                        }
                        else
                        {
                            // Once index reaches the end of the text, -1 ends the loop for this
                            // name.
                            index = -1;
                        }
                    }
                }
            }
            return Donnees;
        }

        /// <summary>
        /// For a /plugins/ path, the rest of the path is looked up as a plugin entry and launched.
        /// Returns true only when an entry was found and launched, and false for any other URL.
        /// </summary>
        public bool GestionHyperLiens(Uri URL)
        {
            if (URL.LocalPath.StartsWith("/plugins/"))
            {
                PluginEntry pe = PluginManager.DefaultManager.GetPluginEntry(
                    URL.LocalPath.Replace("/plugins/",""));
                if (pe != null)
                {
                    pe.Launch();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// on paramètre la comparaison des strings contenant d'autres chaines car il faut que les
        /// plus longs soient en premier dans la liste avant d'envoyer la liste.
        /// </summary>
        class hyperLinkSort : IComparer
        {
            /// <summary>
            /// The arguments are swapped so the list sorts in descending order: "Stock X" comes
            /// before "Stock", so a longer name is linked before a shorter name it starts with.
            /// </summary>
            public int Compare(object x, object y)
            {
                return ((string)y).CompareTo((string)x);
            }
        }
    }
}
