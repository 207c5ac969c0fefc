/*
 * Attribute holding a field name; Return looks it up through AttributeEnum for a ChampExport
 * value.
 */
using System;

using TemplateObjet;

namespace Mailing.Tag
{
    public class ActionChamp : Attribute, TemplateObjet.IAttributeEnum
    {
        private string _Champ = "";

        public string Champ
        {
            get { return _Champ; }
        }

        /// <summary>
        /// Leaves Champ as the empty string.
        /// </summary>
        public ActionChamp()
        {
        }

        public ActionChamp(string Champ)
        {
            _Champ = Champ;
        }

        #region Implémentation de l'interface IAttributeEnum
        /// <summary>
        /// Returns the same string as Champ, through IAttributeEnum.
        /// </summary>
        public object Tag
        {
            get { return _Champ; }
        }

        /// <summary>
        /// The cast yields null for a null lookup and throws for a non-string one.
        /// </summary>
        public static string Return(ChampExport ChampExport)
        {
            return (string)AttributeEnum<ActionChamp>.Return(ChampExport);
        }
        #endregion
    }
}
