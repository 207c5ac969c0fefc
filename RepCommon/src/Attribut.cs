/*
 * Two attributes, TagFiltre and TagNInterne, each hold one string tag that IAttributeEnum exposes
 * as object; the parameterless constructors leave it empty. Each static Return passes an
 * ElementDeSaisie value to AttributeEnum<T>.Return with its own attribute type and casts the
 * answer to string.
 */
using System;

namespace RepCommon
{
    public class TagFiltre : System.Attribute, TemplateObjet.IAttributeEnum
    {
        private string _Tag = "";

        public TagFiltre(string Tag)
        {
            this._Tag = Tag;
        }
        public TagFiltre()
        {
        }

        #region IAttributeEnum Membres

        public object Tag
        {
            get { return _Tag; }
        }

        #endregion

        public static string Return(ElementDeSaisie ElementDeSaisie)
        {
            // The cast to string throws InvalidCastException if the helper returns a non-string
            // value; a null result passes through unchanged.
            return (string)TemplateObjet.AttributeEnum<TagFiltre>.Return(ElementDeSaisie);
        }


    }

    public class TagNInterne : System.Attribute, TemplateObjet.IAttributeEnum
    {
        private string _Tag = "";

        public TagNInterne(string Tag)
        {
            this._Tag = Tag;
        }
        public TagNInterne()
        {
        }

        #region IAttributeEnum Membres

        public object Tag
        {
            get { return _Tag; }
        }

        #endregion

        public static string Return(ElementDeSaisie ElementDeSaisie)
        {
            return (string)TemplateObjet.AttributeEnum<TagNInterne>.Return(ElementDeSaisie);
        }


    }







}
