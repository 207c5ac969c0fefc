using System;
using System.Reflection;
using System.ComponentModel;
using LoadResources;
using System.Globalization;
using System.Collections.Generic;

namespace TemplateObjet
{
	/// <summary>
	/// Classe appliquant des attributs aux énumérations
	/// </summary>
	public static class EnumDescription
	{
		/// <summary>
		/// Reads the enum member's Description and translates it. For values without the attribute,
		/// including combined flags that have no name, the value's ToString is returned.
		/// </summary>
		public static string ReturnDescription(object value)
		{
			return ReturnDescription(LoadPack.CurrentCulture, value);
		}

        public static object ReturnAttribute(Type AttributeType, object value)
        {
            object[] Attrs = ReturnAttributes(AttributeType, value);
            if (Attrs != null && Attrs.Length > 0)
                return Attrs[0];
            return null;
        }

        /// <summary>
        /// Returns null, not an empty array, on any failure, such as a non-enum value or a value
        /// without a name.
        /// </summary>
        public static object[] ReturnAttributes(Type AttributeType, object value)
        {
            try
            {
                Type type = value.GetType();
                string name = Enum.GetName(type, value);                                                                    // obtient le nom de la constante
                FieldInfo fieldInfo = type.GetField(name);                                                                  // obtient le membre enum   
                return fieldInfo.GetCustomAttributes(AttributeType, false);                                                     //renvoi la description en utilisant des conditions
            }
            catch
            {
                return null;
            }
        }

		/// <summary>
		/// The Culture argument is not used. Translation always goes through LoadPack.Translate.
		/// </summary>
		static public string ReturnDescription(CultureInfo Culture, object value)
		{
			try
			{
				Type type = value.GetType();
				string name = Enum.GetName(type, value);																	// obtient le nom de la constante
				FieldInfo fieldInfo = type.GetField(name);																	// obtient le membre enum
				DescriptionAttribute attr = 
					(DescriptionAttribute)fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];			// obtient les attributs personnalisée (description)   
				return LoadPack.Translate(attr.Description);
			}	
			catch
			{
				return value.ToString();
			}
		}

		/// <summary>
		/// Same as ReturnDescription, but returns "" instead of the raw name when there is no
		/// description.
		/// </summary>
		static public string ReturnDescriptionIfExists(CultureInfo Culture, object value)
		{
			try
			{
				Type type = value.GetType();
				string name = Enum.GetName(type, value);																	// obtient le nom de la constante
				FieldInfo fieldInfo = type.GetField(name);																	// obtient le membre enum
				DescriptionAttribute attr = 
					(DescriptionAttribute)fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];			// obtient les attributs personnalisée (description)   
				return LoadPack.Translate(attr.Description);
			}	
			catch
			{
				return "";
			}
		}

		static public string ReturnCategory(object value)
		{
			return ReturnCategory(LoadPack.CurrentCulture, value);
		}

		static public string ReturnCategory(CultureInfo Culture, object value)
		{
			try
			{
				Type type = value.GetType();
				string name = Enum.GetName(type, value);																	// obtient le nom de la constante
				FieldInfo fieldInfo = type.GetField(name);																	// obtient le membre enum
				CategoryAttribute attr = 
					(CategoryAttribute)fieldInfo.GetCustomAttributes(typeof(CategoryAttribute), false)[0];					// obtient les attributs personnalisée (description)   
				return LoadPack.Translate(attr.Category);
			}	
			catch
			{
				return "";
			}
		}

		static public string ReturnIcon(object value)
		{
			try
			{
				Type type = value.GetType();
				string name = Enum.GetName(type, value);																	// obtient le nom de la constante
				FieldInfo fieldInfo = type.GetField(name);																	// obtient le membre enum
				IconAttribute attr = 
					(IconAttribute)fieldInfo.GetCustomAttributes(typeof(IconAttribute), false)[0];							// obtient les attributs personnalisée (description)   
				return attr.IconName;
			}	
			catch
			{
				return "";
			}
		}

		static public string[] ReturnDescriptions(Type type)
		{
			return ReturnDescriptions(LoadPack.CurrentCulture, type); 
		}

		static public string[] ReturnDescriptions(CultureInfo Culture, Type type)
		{
			Array values = Enum.GetValues(type);
			List<string> List	= new List<string>();
			foreach(object value in values)
			{
				List.Add(ReturnDescription(Culture, value));
			}
			// Sorted alphabetically by translated text, so the positions do not match the enum's
			// numeric order.
			List.Sort();
			return List.ToArray();
		}
	}

	/// <summary>
	/// Attribut contenant les informations d'icon
	/// </summary>
	public class IconAttribute : Attribute
	{
		public string	IconName					= "";
		
		public IconAttribute(string IconName)
		{
			this.IconName		= IconName;
		}
	}

}
