/*
 * Defines an entry type that is never launched directly and that PluginManager indexes by Name. It
 * also defines a type converter that turns a plugin entry into its unique identifier string.
 */
using System;
using JaldaNex;
using PlugIns;

namespace PlugIns
{
public class PluginMAJTraitment : PluginEntry
{
    public override bool IsDirectLaunchable()
    {
        return false;
    }

    public PluginMAJTraitment(string MAJModuleName, Type MAJObjectType, params CSTRights[] Rights)
        : base(MAJModuleName, MAJObjectType, Rights)
    {
    }
}

public class VTextPluginEntryConverter : System.ComponentModel.TypeConverter
{
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }

        return base.CanConvertTo(context, destinationType);
    }

    public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
    {
        if (sourceType == typeof(string))
        {
            return true;
        }
        return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            // The value must be a PluginEntry for this cast to succeed; any other destination type
            // goes to the base converter.
            return ((PluginEntry)value).GetUniqueIdentifier();
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
}
