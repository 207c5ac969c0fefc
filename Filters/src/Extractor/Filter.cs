using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.XPath;
using RepCommon;
using LoadResources;

namespace Filters.Extractor {
    /// <summary>
    /// Représente un filtre. Un filtre peut travailler en exclusion ou en inclusion.
    /// </summary>
    public class Filter {
        /// <summary>
        /// Mode de filtrage applicable pour un filtre.
        /// </summary>
        public enum FilterMode {
            /// <summary>
            /// N'inclure que les éléments pour lesquels on a spécifié le mot clé.
            /// </summary>
            Include = 0,
            /// <summary>
            /// N'exclure que les éléments pour lesquels on a spécifié le mot clé.
            /// </summary>
            Exclude = 1,
        }

        /// <summary>
        /// Indique que le filtre doit utiliser la méthode ModeDynamique défini par soi-même.
        /// </summary>
        public bool ModeDynamique = false;
        /// <summary>
        /// Indique que le filtre doit recréer les élements de la variable DataDynamique.
        /// </summary>
        public bool CalculDynamique = false;

        /// <summary>
        /// Mode actuellement sauvegardé dans le filtre.
        /// </summary>
        public FilterMode SaveMode = FilterMode.Exclude;
        /// <summary>
        /// Répertoire des éléments inclus ou exclus du filtre.
        /// </summary>
        public readonly Dictionary<string, FilterMode> Datas = new Dictionary<string, FilterMode>();
        /// <summary>
        /// Répertoire contenant les méthodes dynamiques sauvegardées dans ce filtre.
        /// </summary>
        public readonly TemplateObjet.DictionaryBis<int, Dynamique.DynamiqueSaves> DataDynamique = new TemplateObjet.DictionaryBis<int, Dynamique.DynamiqueSaves>();

        /// <summary>
        /// Préfixe d'identification dans le tag XML des valeurs du filtre qui sont des dates.
        /// </summary>
        public const string TypeDate = "Date.";
        /// <summary>
        /// Préfixe d'identification dans le tag XML des valeurs du filtre qui sont des montant décimaux.
        /// </summary>
        public const string TypeDecimal = "Decimal.";
        /// <summary>
        /// Préfixe d'identification dans le tag XML des valeurs du filtre qui sont des valeurs d'heure.
        /// </summary>
        public const string TypeHeure = "Heure.";

        /// <summary>
        /// Mode d'appartenance selon l'index spécifié.
        /// </summary>
        public virtual FilterMode this[string NoItem] {
            get {
                // An item never seen takes the mode opposite to SaveMode, because only items in
                // SaveMode are written to XML; anything not listed therefore has the other mode.
                if (!Datas.ContainsKey(NoItem)) {
                    if (SaveMode == FilterMode.Include) {
                        return FilterMode.Exclude;
                    }
                    return FilterMode.Include;
                }
                return Datas[NoItem];
            }
            set {
                // The setter adds or overwrites, so setting the same key twice keeps only the last
                // value.
                if (!Datas.ContainsKey(NoItem))
                    Datas.Add(NoItem, value);
                else
                    Datas[NoItem] = value;
            }
        }

        /// <summary>
        /// Exclut tous les éléments.
        /// </summary>
        public virtual void ExcludeAll() {
            // Exclude-all is stored as "include only the listed items" with every known item set
            // to Exclude; nothing is listed, so every item, known or unknown, reads as Exclude.
            this.SaveMode = FilterMode.Include;
            // The keys are copied first because assigning through the indexer while enumerating
            // Keys would invalidate the enumerator.
            string[] Keys = new string[Datas.Keys.Count];
            Datas.Keys.CopyTo(Keys, 0);
            foreach (string KeyName in Keys) {
                Datas[KeyName] = Filter.FilterMode.Exclude;
            }
        }

        /// <summary>
        /// Inclut tous les éléments.
        /// </summary>
        public virtual void IncludeAll() {
            // Mirror of ExcludeAll: an exclusion list with no excluded item, so everything reads
            // as Include.
            this.SaveMode = FilterMode.Exclude;
            string[] Keys = new string[Datas.Keys.Count];
            Datas.Keys.CopyTo(Keys, 0);
            foreach (string KeyName in Keys) {
                Datas[KeyName] = Filter.FilterMode.Include;
            }
        }

        /// <summary>
        /// Ecrit le filtre dans le XML selon les noeuds déjà positionnés dans le write spécifié. 
        /// </summary>
        /// <param name="CategoryID">Nom du noeud de la catégorie.</param>
        /// <param name="Writer">XmlWriter sur lequel écrire.</param>
        public virtual void ToXML(string CategoryID, System.Xml.XmlWriter Writer) {
            Writer.WriteStartElement(CategoryID);
            Writer.WriteAttributeString("mode", System.Convert.ToString(this.SaveMode));
            Writer.WriteAttributeString("MD", System.Convert.ToString(this.ModeDynamique));
            Writer.WriteAttributeString("CD", System.Convert.ToString(this.CalculDynamique));
            // Only entries equal to SaveMode are written; the others are implied by the indexer's
            // default and would be redundant.
            foreach (KeyValuePair<string, FilterMode> i in Datas) {
                if (i.Value == this.SaveMode) {
                    Writer.WriteElementString("i", i.Key);
                }
            }
            Writer.WriteStartElement("DataDynamique");

            foreach (Dynamique.DynamiqueSaves dynamiqueSaves in this.DataDynamique.Values) {
                Writer.WriteStartElement("DynamiqueSaves");
                Writer.WriteAttributeString("mode", System.Convert.ToString(dynamiqueSaves.FilterMode));
                Writer.WriteAttributeString("Name", System.Convert.ToString(dynamiqueSaves.Name));
                Writer.WriteAttributeString("Id", System.Convert.ToString(dynamiqueSaves.Id));
                foreach (Dynamique.DynamiqueSave dynamiqueSave in dynamiqueSaves.Values) {
                    Writer.WriteStartElement("DynamiqueSave");
                    Writer.WriteElementString("Id", dynamiqueSave.Id);
                    Writer.WriteElementString("XMLFilter", dynamiqueSave.XMLFilter);
                    Writer.WriteEndElement();
                }
                Writer.WriteEndElement();
            }
            Writer.WriteEndElement();
            Writer.WriteEndElement();
        }

        /// <summary>
        /// Lit un filtre depuis un noeud XML.
        /// </summary>
        /// <param name="FilterNode">Noeud contenant un filtre.</param>
        public virtual void LoadFromXML(System.Xml.XmlNode FilterNode) {
            // Attributes are read before the children so that SaveMode is already known when the
            // "i" items are added with it.
            foreach (XmlAttribute x in FilterNode.Attributes) {
                switch (x.LocalName) {
                    case "mode":
                        this.SaveMode = (Filter.FilterMode)System.Enum.Parse(typeof(Filter.FilterMode), x.InnerText);
                        break;
                    case "MD":
                        this.ModeDynamique = System.Convert.ToBoolean(x.InnerText);
                        break;
                    case "CD":
                        this.CalculDynamique = System.Convert.ToBoolean(x.InnerText);
                        break;
                }
            }
            foreach (System.Xml.XmlNode childNode in FilterNode) {
                switch (childNode.LocalName) {
                    case "i":
                        // Datas.Add throws on a duplicate key, so loading twice into the same
                        // instance, or a repeated "i" value, raises ArgumentException.
                        Datas.Add(childNode.InnerText, SaveMode);
                        break;

                    case "DataDynamique":
                        foreach (System.Xml.XmlNode xnDynamiqueSaves in childNode) {
                            // A new container is made for every child node, even one that is not
                            // DynamiqueSaves, and every one is added below under its Id.
                            Dynamique.DynamiqueSaves dynamiqueSaves = new Dynamique.DynamiqueSaves();
                            switch (xnDynamiqueSaves.LocalName) {
                                case "DynamiqueSaves":
                                    foreach (System.Xml.XmlAttribute dynamiqueSavesAttributes in xnDynamiqueSaves.Attributes) {
                                        switch (dynamiqueSavesAttributes.LocalName) {
                                            case "mode":
                                                dynamiqueSaves.FilterMode = (Filter.FilterMode)System.Enum.Parse(typeof(Filter.FilterMode), dynamiqueSavesAttributes.InnerText);
                                                break;
                                            case "Name":
                                                dynamiqueSaves.Name = dynamiqueSavesAttributes.InnerText;
                                                break;
                                            case "Id":
                                                dynamiqueSaves.Id = System.Convert.ToInt32(dynamiqueSavesAttributes.InnerText);
                                                break;
                                        }
                                    }
                                    foreach (System.Xml.XmlNode xnDynamiqueSave in xnDynamiqueSaves) {
                                        string dynamiqueId = "";
                                        string dynamiqueFilters = "";
                                        foreach (System.Xml.XmlNode dynamiqueSaveChildrensNode in xnDynamiqueSave) {
                                            switch (dynamiqueSaveChildrensNode.LocalName) {
                                                case "Id":
                                                    dynamiqueId = dynamiqueSaveChildrensNode.InnerText;
                                                    break;
                                                case "XMLFilter":
                                                    dynamiqueFilters = dynamiqueSaveChildrensNode.InnerText;
                                                    break;
                                            }
                                        }
                                        
                                        // A repeated DynamiqueSave Id, or two with no Id (both
                                        // ""), may collide on this key.
                                        dynamiqueSaves.Add(dynamiqueId, new Dynamique.DynamiqueSave(dynamiqueId, dynamiqueFilters));
                                    }
                                    break;
                            }
                            // Saves without an Id attribute keep their default Id and can collide
                            // with one another here.
                            this.DataDynamique.Add(dynamiqueSaves.Id, dynamiqueSaves);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Renvoi le meilleure méthode pour l'écriture de la requête SQL finale.
        /// </summary>
        /// <returns>Méthode la plus optimisée.</returns>
        protected virtual FilterMode GetBestQueryMethod(SQLExtractedCategory Category) {
            FilterMode fm = FilterMode.Include;
            int ItemCount = Category.Category.Count;
            int Count = 0;
            // Reading through the indexer and writing the result back stores the implied mode of
            // every item, so the list can then be written in either mode.
            foreach (ExtractItem ei in Category.Category) {
                if (this[ei.Identifier] == FilterMode.Exclude) {
                    Count++;
                    this[ei.Identifier] = FilterMode.Exclude;
                } else {
                    this[ei.Identifier] = FilterMode.Include;
                }
            }
            // Exclusion is chosen when at most half are excluded, which keeps the IN list the
            // shorter one. Example: 10 items, 4 excluded gives 4 <= 5, so NOT IN with four values.
            // An empty category gives 0 <= 0, so Exclude.
            if (Count <= ItemCount / 2) {
                fm = FilterMode.Exclude;
            }
            return fm;
        }

        /// <summary>
        /// Détermine si un filtre contient des exclusions pour conditionner l'appel
        /// de la méthode SQL.
        /// </summary>
        /// <returns>True si oui, false sinon.</returns>
        public virtual bool HaveActiveFilter() {
            // In dynamic mode the static Datas list is ignored and only the presence of dynamic
            // saves counts.
            if (!ModeDynamique) {
                if (Datas.Count == 0)
                    return false;
                FilterMode fm = SaveMode;
                foreach (FilterMode mode in Datas.Values)
                    if (mode == fm)
                        return true;
            }
            else {
                if (DataDynamique.Count != 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Génère la requête SQL.
        /// </summary>
        /// <param name="SQLBuilder">Stringbuilder permettant de sauvegarder la requête SQL qui sera généré.</param>
        /// <param name="SQLCategory">Catégorie qui doit être filtrée.</param>
        /// <param name="ForceSauvegarde">Indique que le mode choisit par l'utilsateur doit être cohérent avec les permissions de l'utilisateur.</param>
        /// <returns>True si un filtrage est effectif, sinon false.</returns>
        public virtual bool GenerateSQL(StringBuilder SQLBuilder, SQLExtractedCategory SQLCategory, bool ForceSauvegarde) {
            // With ForceSauvegarde the mode the user saved is kept as it is; otherwise the shorter
            // list form is picked, which also rewrites SaveMode and Datas.
            if (SQLCategory.Category.Count > 0 && !ForceSauvegarde) {
                SaveMode = GetBestQueryMethod(SQLCategory);
            }

            StringBuilder QueryPart = new StringBuilder();
            // Each value is quoted as text, e.g. keys A and B give ",'A','B'"; the leading comma
            // is stripped below.
            foreach (KeyValuePair<string, FilterMode> Value in Datas) {
                if (Value.Value == SaveMode) {
                    QueryPart.Append(",");
                    QueryPart.Append("'");
                    QueryPart.Append(RepCommon.StringSQL.AddSlash(Value.Key));
                    QueryPart.Append("'");
                }
            }
            if (QueryPart.Length > 0) {
                QueryPart.Remove(0, 1);
                // COALESCE maps NULL to 0 so that a 0 key in the list can match rows with no
                // value, which a plain IN or NOT IN never does.
                if (SQLCategory.Category.ExtractInfos.Coalesce) {
                    SQLBuilder.Append("COALESCE(");
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                    SQLBuilder.Append(", 0)");
                }
                else {
                    SQLBuilder.Append(SQLCategory.SQLQualifiedName);
                }
                if (SaveMode == FilterMode.Include) {
                    SQLBuilder.Append(" IN (");
                } else {
                    SQLBuilder.Append(" NOT IN (");
                }
                if (SQLCategory.MappedBySubQuery != null && SQLCategory.MappedBySubQuery != "") {
                    // MappedBySubQuery is a format string whose {0} receives the quoted list;
                    // literal braces in it must be doubled or AppendFormat throws.
                    SQLBuilder.AppendFormat(SQLCategory.MappedBySubQuery, QueryPart.ToString());
                } else {
                    SQLBuilder.Append(QueryPart);
                }
                SQLBuilder.Append(")");
                return true;
            }
            // An empty inclusion list matches no row, so a condition that is always false is added.
            if (SaveMode == FilterMode.Include) {
                SQLBuilder.Append("1 = 0");
                return true;
            }
            // An empty exclusion list adds nothing and returns false, so the caller must not emit a dangling
            // AND/OR.
            return false;
        }

        /// <summary>
        /// Retourne une description textuelle du filtre passé.
        /// </summary>
        /// <param name="Culture">Culture à utiliser pour la traduction.</param>
        /// <param name="Category">Catégorie rattachée à ce filtre.</param>
        /// <param name="UserParam">Paramètre de l'utilisateur (pour le processus de formatage bien souvent différent).</param>
        /// <returns>Phrase descriptive.</returns>
        public virtual string GetTextualRepresentation(System.Globalization.CultureInfo Culture, ExtractCategory Category, TemplateObjet.ParamsControl.ParamsValues UserParam) {
            string phrase = "";
            if (Datas.Count > 0) {
                StringBuilder res = new StringBuilder();
                foreach (KeyValuePair<string, FilterMode> Value in Datas) {
                    if (Value.Value == SaveMode) {
                        try {
                            // A key that cannot be looked up is shown as "?" instead of aborting
                            // the whole sentence; a null result is skipped silently.
                            ExtractItem ei = Category[Value.Key];
                            if (ei != null) {
                                res.Append(", ");
                                res.Append(ei.GetTitre(UserParam));
                            }
                        }
                        catch (Exception) {
                            res.Append(", ?");
                        }
                    }
                }
                if (res.Length > 0) {
                    if (SaveMode == FilterMode.Include) {
                        // ToString(2, ...) drops the leading ", " added before the first title.
                        phrase = LoadPack.StringLangFormat(Culture,"que les éléments suivants : {0}", res.ToString(2, res.Length - 2));
                    }
                    else {
                        phrase = LoadPack.StringLangFormat(Culture,"tous les éléments sauf {0}", res.ToString(2, res.Length - 2));
                    }
                }
            }
            return phrase;
        }
    }
}
