/*
 * Attribute for enum members that carries a SQL field, a filter name, root tables and label names;
 * ReturnAttribute reads it back from an enum value.
 */
using System;

namespace RepCommon
{
    public class EtiquetteTypeAttribute:Attribute
    {
        public readonly string SQLField;
        public readonly string FilterName;
        public readonly string[] RootTables;
        public readonly string[] EtiqNames;
        public EtiquetteTypeAttribute(string SqlField, string FilterName, string[] RootTables, string[] EtiqNames)
        {
            SQLField = SqlField;
            this.RootTables = RootTables;
            this.FilterName = FilterName;
            this.EtiqNames = EtiqNames;
        }
        /// <summary>
        /// Looks up the enum field named by the value and returns its first EtiquetteTypeAttribute;
        /// an undefined member, a member without the attribute, or null gives null.
        /// </summary>
        public static EtiquetteTypeAttribute ReturnAttribute(object value)
        {
            try
            {
                System.Reflection.FieldInfo info = value.GetType().GetField(Enum.GetName(value.GetType(), value));
                return (EtiquetteTypeAttribute)info.GetCustomAttributes(typeof(EtiquetteTypeAttribute), false)[0];
            }
            catch
            {
                return null;
            }
        }

    }
}
