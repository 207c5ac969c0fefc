using System.Globalization;
using System.Text;

namespace web_ui.Base
{
    /// <summary>
    /// Définit une valeur absolue ou relative pour une dimension du document
    /// </summary>
    public struct WebUnits
    {
        /// <summary>
        /// Valeur numérique de la mesure
        /// </summary>
        public double Value;

        /// <summary>
        /// Unité de mesure (prorpe, relative, etc...)
        /// </summary>
        public WMeasureUnit Unit;

        /// <summary>
        /// Initialisation d'une mesure en PIXELS (PX)
        /// </summary>
        /// <param name="Value"></param>
        public WebUnits(int Value)
        {
            this.Value = Value;
            this.Unit = WMeasureUnit.px;
        }

        /// <summary>
        /// Initialisation d'une mesure en l'unité de mesure spécifiée
        /// </summary>
        /// <param name="Value">Valeur de la mesure</param>
        /// <param name="Unit">Unité de la mesure</param>
        public WebUnits(double Value, WMeasureUnit Unit)
        {
            this.Value = Value;
            this.Unit = Unit;
        }

        /// <summary>
        /// Comparaison de l'égalité de deux unité de mesure (doivent être en tout point les mêmes)
        /// </summary>
        /// <param name="A"></param>
        /// <returns></returns>
        public bool IsEqualTo ( WebUnits A )
        {
            // Exact comparison: 1em and 16px count as different.
            if (Unit == A.Unit && Value == A.Value)
                return true;
            return false;
        }

        /// <summary>
        /// Encode la mesure pour une intégration en style 
        /// </summary>
        /// <param name="RenderTo"></param>
        public void EncodeToStyle ( StringBuilder RenderTo )
        {
            // Zero is written as a bare "0" with no unit, which CSS accepts.
            if (this.Value == 0)
            {
                RenderTo.Append(" 0");
                return;
            }

            switch (this.Unit)
            {
                case WMeasureUnit.em:
                    // Two decimals with the invariant culture, for example 0.5 em gives " 0.50em"
                    // on every locale.
                    RenderTo.AppendFormat(CultureInfo.InvariantCulture, " {0:F2}em", this.Value);
                    break;
                case WMeasureUnit.ex:
                    RenderTo.AppendFormat(CultureInfo.InvariantCulture, " {0:F2}ex", this.Value);
                    break;
                case WMeasureUnit.pourcent:
                    RenderTo.AppendFormat(CultureInfo.InvariantCulture, " {0:F2}%", this.Value);
                    break;
                case WMeasureUnit.pt:
                    RenderTo.AppendFormat(CultureInfo.InvariantCulture, " {0:F2}pt", this.Value);
                    break;
                case WMeasureUnit.px:
                    RenderTo.AppendFormat(CultureInfo.InvariantCulture, " {0:F2}px", this.Value);
                    break;
                // Unknown units write nothing, which leaves a gap in the shorthand property.
                default:
                    break;
            }
        }
    }
}
