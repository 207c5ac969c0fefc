using System;

namespace DynamicCodes
{
    /// <summary>
    /// The object on whose behalf a DynamicMathFormula is evaluated (a report column).
    /// </summary>
    public interface IDynamicCaller
    {
    }
}
