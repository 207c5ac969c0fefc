/*
 * Custom attribute that holds a string tag, set either as given or as enum values joined by
 * commas. Return reads the tag attached to a TImp value through AttributeEnum and casts it to
 * string.
 */
using System;
using System.Linq;
using System.Text;
using TemplateObjet;

namespace mellaNia.Common
{
    public class TagEdi : Attribute, IAttributeEnum
    {
        string _Tag = "";
        public TagEdi(string Tag) { _Tag = Tag; }
        /// <summary>
        /// The values are joined with commas in the order given. With two values the tag becomes
        /// their names separated by one comma; an empty array leaves the tag empty.
        /// </summary>
        public TagEdi(params TypeEDIImport[] Tag)
        {
            StringBuilder SB = new StringBuilder();
            foreach (TypeEDIImport TypeEDIImport in Tag)
            {
                if (SB.Length > 0)
                    SB.Append(",");
                SB.Append(TypeEDIImport.ToString());
            }
            _Tag = SB.ToString();
        }
        public TagEdi() { }

        public object Tag { get { return _Tag; } }
        public static string Return(TImp Imp)
        {
            object ObjectReturn = AttributeEnum<TagEdi>.Return(Imp);
            return (string)ObjectReturn;
        }
    }
}
