/*
 * Lets a property grid show a fraction as a percentage: typed text has its percent signs removed
 * and is divided by 100, and a double is multiplied by 100 and given a " %" suffix, while other
 * values go to DoubleConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TemplateObjet
{
    /// <summary>
    /// Convertit une fraction (0 à 1) en pourcentage affiché "100 %" et inversement.
    /// </summary>
    public class PourcentageConverter : DoubleConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string Texte = ((string)value).Replace("%", "").Trim();
                // For example "12,5 %" in a French culture becomes "12,5", parses to 12.5 and
                // returns 0.125.
                return double.Parse(Texte, culture) / 100d;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is double)
            {
                return ((double)value * 100d).ToString(culture) + " %";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
