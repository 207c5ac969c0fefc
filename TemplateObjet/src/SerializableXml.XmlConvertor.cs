using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TemplateObjet
{
	/// <summary>
	/// Summary description for SerializableXml.
	/// </summary>
	public class SerializableXml
	{
		/// <summary>
		/// Remplace les \0 par des espaces
		/// </summary>
		/// <param name="ChaineXML"></param>
		/// <returns></returns>
		public static string StringXML(string ChaineXML)
		{
			ChaineXML = ChaineXML.Replace('\0', ' ');
			return ChaineXML;
		}
	}

	/// <summary>
	/// Convertor de class ISerializableXml héritées vers XML et de string vers
	/// ISerialiableXml (se désérialiser automatiquement).
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class XmlConvertor<T> : TypeConverter
	{
		#region Dérivé de TypeConverter

		/// <summary>
		/// Convertit les objet en XML, de ISerializableXml vers string, et de string vers T (via LoadFromXml).
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// A null value becomes an empty string, and ConvertFrom turns that back into null.
			if (value == null) return "";

			if (value is T)
			{
				return SerializableXml<T>.ToXml((T)value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Convertit vers du XML si de type string ou d'héritage de ISerializableXml, et vers T
		/// si string.
		/// </summary>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(T)) return true;
			if (destinationType == typeof(string)) return true;
			return false;
		}

		/// <summary>
		/// Convertit de string vers type XML, de XML vers string, et de type T vers string.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The string cast is done before the type test, so a non-string value that is not null
			// throws InvalidCastException here.
			if (value == null || (string)value == "") return null;
			if (value is string)
			{
				return SerializableXml<T>.LoadFromXMLWithError((string)value);
			}
			return base.ConvertFrom(context, culture, value);
		}


		/// <summary>
		/// Convertir depuis un type XML ou depuis une chaine.
		/// </summary>
		/// <param name="sourceType"></param>
		/// <returns></returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Only subclasses pass; typeof(ISerializableXml) itself does not.
			if (sourceType.IsSubclassOf(typeof(ISerializableXml))) return true;
			if (sourceType == typeof(string)) return true;
			return false;
		}

		#endregion
	}
}
