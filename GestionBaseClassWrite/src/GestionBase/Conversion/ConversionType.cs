/*
 * Declares a class with no members beyond an empty parameterless constructor.
 */
namespace GestionBase.Conversion
{
    public class ConversionType
    {
        public ConversionType()
        {
        }
    }
}
