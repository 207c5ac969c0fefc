/*
 * Attribute that tags an enum member with a CSTRights right. Return finds the TagDroit attached to
 * the given ListAction through AttributeEnum and casts its Tag to CSTRights.
 */
using System;
using JaldaNex;
using TemplateObjet;

namespace Ventes.Statistiques
{
    public class TagDroit : Attribute, IAttributeEnum
    {
        private CSTRights _Tag;
        public TagDroit(CSTRights Tag)
        {
            _Tag = Tag;
        }
        public TagDroit()
        {
        }
        public object Tag
        {
            get { return _Tag; }
        }

        public static CSTRights Return(ListAction ListAction)
        {
            object tag = AttributeEnum<TagDroit>.Return(ListAction);
            return (CSTRights)tag;
        }
    }
}
