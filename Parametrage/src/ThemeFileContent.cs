using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml;
using LoadResources;




namespace Parametrage
{
    /// <summary>
    /// Implementation de la sauvegarde des thèmes
    /// </summary>
    /// <remarks>
    /// Le rôle de chaque option est déterminé dynamiquement à partir de sa catégorie racine : 
    /// => Les options de la catégorie "theme" sont sauvegardées.
    /// Le format du fichier :
    ///    * fichier XML
    ///    * racine : rensaren_theme
    ///    * noeud : une option, identifiée par son attribut "key"
    ///    * la valeur est convertie avec le convertisseur du type de la valeur par défaut de l'option
    ///</remarks>
    public class ThemeFileContent : TemplateObjet.SerializableXml<ThemeFileContent>
    {
        /// <summary>
        /// Maps option name to its value as text, as produced by the converter of the type of the
        /// option's default value.
        /// </summary>
        public Dictionary<string, string> ThemesValues = new Dictionary<string, string>();


        /// <summary>
        /// Only options whose top root category is named "theme" (compared in lower case) are
        /// captured; a duplicate name would make Add throw.
        /// </summary>
        public static ThemeFileContent CreateWithCurrent()
        {
            ThemeFileContent res = new ThemeFileContent();
            foreach (TemplateObjet.ParamsControl.Param definition in Parametre.Params.Set)
            {
                TemplateObjet.ParamsControl.ParamCategory cat = Parametre.Params.Set.GetTopRootCategory(definition);
                if (cat != null && cat.Name.ToLower() == "theme")
                {
                    // The converter comes from the default value's type, so a null DefaultValue
                    // throws here.
                    TypeConverter conv = TypeDescriptor.GetConverter(definition.DefaultValue.GetType());
                    string val = conv.ConvertToString(Parametre.CurrentUser.Params[definition.Name]);
                    res.ThemesValues.Add(definition.Name, val);
                }
            }
            return res;
        }

        /// <summary>
        /// Each option is applied on its own: one that is unknown or fails to convert is logged as
        /// a warning and the others still apply.
        /// </summary>
        public void ApplyToCurrent()
        {
            foreach (KeyValuePair<string, string> kv in ThemesValues)
            {
                try
                {
                    TemplateObjet.ParamsControl.Param definition = Parametre.Params.Set[kv.Key];
                    TypeConverter conv = TypeDescriptor.GetConverter(definition.DefaultValue.GetType());
                    Parametre.CurrentUser.Params[definition.Name] = conv.ConvertFromString(kv.Value);
                }
                catch (Exception ex)
                {
                    logger.RensarenLogs.logs.AddWarning(
                        new Exception(LoadPack.StringFormat("Erreur lors de la lecture de l'option «{0}» du thème graphique", kv.Key), ex)
                    );
                }
            }
            // Plugins receive the options before the user parameters and theme are applied, so the
            // final application sees every restored value.
            PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
            

            Parametre.CurrentUser.AppliquerParams();
            Parametre.Params.AppliquerTheme();
        }



        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Skips everything up to the first "rensaren_theme" node; a file without one is rejected
        /// with InvalidCastException.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            ThemesValues.Clear();
            bool root = false;
            while (reader.Read())
            {
                if (reader.LocalName == "rensaren_theme")
                {
                    root = true;
                    break;
                }
            }
            if(!root)
                throw new InvalidCastException(LoadPack.Translate("Le fichier n'est pas un fichier de thème !")); 
            do
            {
                switch (reader.LocalName)
                {
                    // From "options" on, the inner loop reads to the end of the document, so every
                    // later "element" with a key is taken, whatever its parent.
                    case "options":
                        do 
                        {
                            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "element")
                            {
                                string key = reader.GetAttribute("key");
                                // Elements with a missing or empty key are ignored.
                                if (key != null && key != "")
                                {
                                    // Moves onto the text node; a self-closed element yields an
                                    // empty value. A key that repeats makes Add
                                    // throw.
                                    if (reader.IsEmptyElement)
                                        ThemesValues.Add(key, "");
                                    else
                                    {
                                        reader.Read();
                                        ThemesValues.Add(key, reader.Value);
                                    }
                                }
                            }
                        } 
                        while (reader.Read());
                    break;
                }
            }
            while (reader.Read());
        }



        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("rensaren_theme");
            writer.WriteStartElement("options");

            // Null values are left out, so reading back gives no entry for those keys.
            foreach (KeyValuePair<string, string> kv in ThemesValues)
                if(kv.Value != null)
                {
                    writer.WriteStartElement("element");
                    writer.WriteAttributeString("key", kv.Key);
                    writer.WriteString(Convert.ToString(kv.Value));
                    writer.WriteEndElement();
                }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

    }
}
