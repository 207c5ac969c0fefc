using System;
using System.ComponentModel;

namespace MelnoBex.Templates
{
    /// <summary>
    /// Libellé d'une valeur d'énumération ; lu comme une Description (EnumDescription.ReturnDescription)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : DescriptionAttribute
    {
        public EnumDescriptionAttribute(string description)
            : base(description)
        { }
    }
}
