/*
 * Wraps a list of Field entries with lookups by field name that return an empty string or null,
 * instead of throwing, when the field is missing, has no value or the lookup fails. It also has a
 * helper that adds one field per neutral culture for a localized value. Each lookup trims and
 * lowercases the name before calling the inherited ReturnObject.
 */
using System;
using System.Xml.Serialization;
using RepCommon;
using LoadResources;
using System.Globalization;
using System.Data;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// The XmlInclude attributes let XmlSerializer read and write the listed Field subclasses as
    /// members of this list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(AutoIncrementStringField))]
    [XmlInclude(typeof(UField))]
    [XmlInclude(typeof(RefXMLField))]
    [XmlInclude(typeof(MagicField))]
    public class Fields : TChamps<Field>
    {
        /// <summary>
        /// Récupére uniquement la valeur d'un champ si existe.
        /// </summary>
        /// <param name="champ"></param>
        /// <returns></returns>
        public string ValeurChamp(string champ)
        {
             // An empty list answers at once. With a non-empty list a null name throws, because
             // the trim below runs outside the try block.
             if (_ListeH.Count == 0)
             {
                 return "";
             }

             champ = (champ).Trim().ToLower();

            try
            {
                Field o = ReturnObject(champ);

                if (o == null || o.Value == null)
                {
                    return "";
                }
                else
                {
                    return o.Value;
                }
            }
            catch
            {
                // Any lookup failure is reported the same way as a missing field.
                return "";
            }
        }

        /// <summary>
        /// Récupére uniquement la valeur d'un champ si existe.
        /// </summary>
        /// <param name="champ"></param>
        /// <returns></returns>
        public string SafeValueChamp(string champ, RepEnvironment Environment, IDbConnection SqlConnection, bool Condition)
        {
            if (_ListeH.Count == 0)
            {
                return "";
            }

            champ = (champ).Trim().ToLower();

            try
            {
                Field o = ReturnObject(champ);

                if (o == null || o.Value == null)
                {
                    return "";
                }
                else
                {
                    // The text comes from the field's own SafeValue with the given environment,
                    // connection and condition. A null raw Value still gives an empty string
                    // without calling it.
                    return o.SafeValue(Environment, SqlConnection, Condition);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Récupére uniquement la valeur d'un champ si existe, avec nulle si pas de valeur
        /// </summary>
        /// <param name="champ"></param>
        /// <returns></returns>
        public string ValeurChampNull(string champ)
        {
            // Same lookup as ValeurChamp, but every no-value case returns null, so callers can
            // tell an absent field from one holding an empty string.
            if (_ListeH.Count == 0)
            {
                return null;
            }
            champ = (champ).Trim().ToLower();
            try
            {
                Field o = ReturnObject(champ);
                if (o == null || o.Value == null)
                {
                    return null;
                }
                else
                {
                    return o.Value;
                }
            }
            catch
            {
                return null;
            }
        }

        public void AddLocalisableField(string SqlField, LocalizableString Value)
        {
            string f;
            foreach (CultureInfo c in LoadPack.NeutralCultures)
            {
                f = SqlField;
                // French keeps the plain column name, and each other culture gets a name from
                // LangTransformField and its own text from Value. For example, two neutral
                // cultures add two fields.
                if (c.TwoLetterISOLanguageName != "fr")
                {
                    f = StringSQL.LangTransformField(c, SqlField);
                }
                Add(new Field(f, Value[c]));
            }
        }
    }
}
