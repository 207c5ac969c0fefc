using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using Microsoft.Win32;
using RepGestionSQL;
using RepCommon;
using TemplateObjet.CommonError;
using VReport;
using RepClient;
using LoadResources;
using logger;

namespace Filters.Extractor
{
        #region Filters of filtering
        /// <summary>
        /// Liste des filtres appliqués sur les datas
        /// </summary>
        public class Filters
            : Dictionary<string, Filter>
        {
            #region Cst
            /// <summary>
            /// Méthode d' exclusion aux données en quarantaines
            /// </summary>
            public enum QuarantineState
            {
                [Description("Exclure les données en quarantaine")]
                No,
                [Description("Inclure les données en quarantaine")]
                Yes,
                [Description("Seulement les données en quarantaine")]
                Only,
            }
            #endregion
            #region Accessors
            /// <summary>
            /// Méthode appliquée pour la gestions des données en quarantaines
            /// </summary>
            public QuarantineState QuarantineMethod;
            #endregion
            #region Filter manipulation
            /// <summary>
            /// Crée un nouveau filtre et l'ajoute à la liste des filtres
            /// </summary>
            /// <param name="CategoryID">Identifiant de la catégorie du filtre</param>
            /// <returns>Retourne le filtre créé</returns>
            public Filter CreateFilter(string CategoryID)
            {
                Filter newFilter = null;

                newFilter = new Filter();
                // The category prefix picks the filter type: "Date.", "Heure." and "Decimal." get
                // their specialised filters, any other id gets a plain Filter. The match is
                // case-sensitive.
                if (CategoryID.StartsWith("Date."))
                {
                    newFilter = new DateFilter();
                }
                else if (CategoryID.StartsWith("Heure."))
                {
                    newFilter = new TimeFilter();
                }
                else if (CategoryID.StartsWith("Decimal."))
                {
                    newFilter = new DecimalFilter();
                }
                else
                {
                    newFilter = new Filter();
                }

                // Dictionary.Add throws ArgumentException if the category already has a filter;
                // use GetOrCreateFilter when it may exist.
                Add(CategoryID, newFilter);
                return newFilter;
            }
            /// <summary>
            /// Retourne le filtre de la catégorie passée, sinon le créé
            /// </summary>
            /// <param name="CategoryID">Identifiant de la catégorie du filtre</param>
            /// <returns>Retourne le filtre recherché</returns>
            public Filter GetOrCreateFilter(string CategoryID)
            {
                // An existing filter is returned as is, so its state and type are kept even if the
                // prefix rules change.
                if (ContainsKey(CategoryID))
                {
                    return this[CategoryID];
                }

                Filter newFilter = null;

                newFilter = new Filter();
                if (CategoryID.StartsWith("Date."))
                {
                    newFilter = new DateFilter();
                }
                else if (CategoryID.StartsWith("Heure."))
                {
                    newFilter = new TimeFilter();
                }
                else if (CategoryID.StartsWith("Decimal."))
                {
                    newFilter = new DecimalFilter();
                }
                else
                {
                    newFilter = new Filter();
                }

                Add(CategoryID, newFilter);
                
                return newFilter;
            }
            /// <summary>
            /// Retourne true si l'item filtré par le filtre de la catégorie est appliqué
            /// </summary>
            /// <param name="categoryID">Identifiant de la catégorie du filtre où chercher</param>
            /// <param name="id">Identifiant de l'item où chercher l'information</param>
            /// <returns>Retourne true si l'item est filtré</returns>
            public bool IsFiltered(string categoryID, string id)
            {
                // pas de filtre...
                if (!ContainsKey(categoryID))
                {
                    // A category with no filter never filters anything.
                    return false;
                }
                // s'il y a un filtre est-il appliqué..?
                Filter cat = this[categoryID];
                // A value of zero counts as not applied. Any nonzero value means the item is
                // filtered in this category.
                if (cat[id] == 0)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Exclut tous les items du filtre de la catégorie
            /// </summary>
            /// <param name="CategoryID">Identifiant de la catégorie du filtre</param>
            public void ExcludeAll(string CategoryID)
            {
                if (!ContainsKey(CategoryID))
                {
                    // A missing category gets a filter before the call, so the exclusion is kept
                    // rather than silently dropped.
                    CreateFilter(CategoryID);
                }
                this[CategoryID].ExcludeAll();
            }
            /// <summary>
            /// Inclut tous les items du filtre de la catégorie
            /// </summary>
            /// <param name="CategoryID">Identifiant de la catégorie du filtre</param>
            public void IncludeAll(string CategoryID)
            {
                if (!ContainsKey(CategoryID))
                {
                    // A missing category is created the same way, so including all is recorded
                    // explicitly.
                    CreateFilter(CategoryID);
                }
                this[CategoryID].IncludeAll();
            }
            #endregion
            #region Filters saving/Loading
            /// <summary>
            /// Retourne une chaine XML représentant les filtres en cours
            /// </summary>
            /// <returns>Retourne une chaine XML représentant les filtres en cours</returns>
            public string ToXML()
            {
                StringBuilder result = new StringBuilder();

                XmlWriter xmlwriter = XmlWriter.Create(result);
                try
                {
                    xmlwriter.WriteStartElement("filters");
                    // The quarantine mode is written by enum name, for example "Only", which
                    // LoadFromXML reads back through Enum.Parse.
                    xmlwriter.WriteAttributeString("quarantine", Convert.ToString(QuarantineMethod));
                    foreach (KeyValuePair<string, Filter> filter in this)
                    {
                        // Each filter writes its own element, named after its category key.
                        // LoadFromXML relies on this to rebuild the key from the element's local
                        // name.
                        filter.Value.ToXML(filter.Key, xmlwriter);
                    }
                    xmlwriter.WriteEndElement();
                }
                finally
                {
                    // Closing the writer flushes it. The StringBuilder is read only after that, so
                    // the returned string is complete.
                    xmlwriter.Close();
                }

                return result.ToString();
            }
            /// <summary>
            /// Charge les données des filtres à partir d'un XML
            /// </summary>
            /// <param name="XML"></param>
            public void LoadFromXML(string XML)
            {
                // Loading replaces the whole state: existing filters are dropped and quarantine
                // goes back to No before anything is parsed.
                Clear();
                QuarantineMethod = QuarantineState.No;
                // An empty string leaves an empty set with quarantine No. A null string is not
                // handled here.
                if (XML == "")
                {
                    return;
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the XML are not
                // fetched.
                doc.XmlResolver = null;
                doc.LoadXml(XML);
                foreach (XmlNode node in doc.ChildNodes)
                {
                    if (node.LocalName == "filters")
                    {
                        foreach (XmlAttribute attr in node.Attributes)
                        {
                            if (attr.LocalName == "quarantine")
                            {
                                // The values "true" and "false" are also accepted and map to Yes
                                // and No. Any other text must be an exact enum name, or Enum.Parse
                                // throws.
                                if (attr.InnerText.ToLower() == "false")
                                {
                                    QuarantineMethod = QuarantineState.No;
                                }
                                else if (attr.InnerText.ToLower() == "true")
                                {
                                    QuarantineMethod = QuarantineState.Yes;
                                }
                                else
                                {
                                    QuarantineMethod = (QuarantineState)Enum.Parse(typeof(QuarantineState), attr.InnerText);
                                }
                            }
                        }

                        foreach (XmlNode nodeselect in node)
                        {
                            // CreateFilter throws on a repeated element name, because each
                            // category may appear only once in the XML.
                            Filter ExtractCategorie = CreateFilter(nodeselect.LocalName);
                            ExtractCategorie.LoadFromXML(nodeselect);
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
}
