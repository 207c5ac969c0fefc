/*
 * TypeConverterXml and RawTypeConverterXml let component-model code turn SerializableXml objects
 * into strings and back. ConvertTo serializes with the instance's ToXml, and ConvertFrom rebuilds
 * through the static LoadFromXML. The two classes differ only in the Base64 wrapping, so each must
 * read strings written by the same class. Raw XML given to the Base64 converter fails in
 * Convert.FromBase64String, because '<' is not a Base64 character.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Globalization;

namespace TemplateObjet.ParamsControl.TypeParametre
{
    /// <summary>
    /// Converts a SerializableXml object to and from a Base64 string of its UTF-8 XML, so it can be
    /// stored as a single-line setting value.
    /// </summary>
    public class TypeConverterXml<T> : TypeConverter where T : TemplateObjet.SerializableXml<T>
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The steps run in reverse of ConvertTo: Base64 text to bytes, UTF-8 bytes to XML
            // text, then LoadFromXML. Input that is not valid Base64 throws a FormatException.
            if (value is string)
                return TemplateObjet.SerializableXml<T>.LoadFromXML(Encoding.UTF8.GetString(Convert.FromBase64String((string)value)));
            else
                return base.ConvertFrom(context, culture, value);
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only the base check runs here. The base TypeConverter already answers true for
            // string, so ConvertTo's string branch is still reported as available.
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                Encoding enc = Encoding.UTF8;
                // A value that is not a T throws InvalidCastException. A null value casts to null,
                // and the ToXml call then throws.
                T t = (T)value;
                return Convert.ToBase64String(enc.GetBytes(t.ToXml()));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
    /// <summary>
    /// Same conversion as above, but with the plain XML text and no Base64 step.
    /// </summary>
    public class RawTypeConverterXml<T> : TypeConverter where T : TemplateObjet.SerializableXml<T>
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The string goes to LoadFromXML unchanged, so it must already be the XML text itself.
            if (value is string)
                return TemplateObjet.SerializableXml<T>.LoadFromXML((string)value);
            else
                return base.ConvertFrom(context, culture, value);
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                T t = (T)value; 
                return t.ToXml(); 
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
