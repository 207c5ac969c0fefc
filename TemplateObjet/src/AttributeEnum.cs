using System;

namespace TemplateObjet
{
    /// <summary>
    /// Classe générique des attributs d'une liste d'enumérées
    /// </summary>
    /// <typeparam name="T">Attribut Générique</typeparam>
    public class AttributeEnum<T> where T : System.Attribute, IAttributeEnum
    {
        /// <summary>
        /// Récupère l'attribut d'une valeur enumérée
        /// </summary>
        /// <param name="value">Valeur enumérée</param>
        /// <returns>Valeur ou null si pas d'attribut</returns>
        public static object Return( object value ) 
        {
            try
            {
                // A null value, a name that is not a defined member, or a member without a T
                // attribute all end in the catch and return null.
                Type type = value.GetType();
                string name = Enum.GetName(type, value);
                System.Reflection.FieldInfo field = type.GetField(name);
                // Only the first T attribute declared on the field is used.
                T attribut = (T)field.GetCustomAttributes(typeof(T), false)[0];
                return attribut.Tag;
            }
            catch
            {
                return null;
            }
        }
    }
}
