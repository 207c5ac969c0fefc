/*
 * Holds twelve public colour fields, Colors0 to Colors11, each starting as a named System.Drawing
 * colour.
 */
using System.Drawing;

namespace TemplateObjet.ParamsControl
{
    public class PreParamsGraphs
    {
        #region Couleurs
        /// <summary>
        /// The fields are instance fields, not readonly, so each new instance starts with these
        /// defaults and any holder can replace a colour without affecting other instances.
        /// </summary>
        public System.Drawing.Color Colors0 = Color.RoyalBlue;

        public System.Drawing.Color Colors1 = Color.Red;

        public System.Drawing.Color Colors2 = Color.Green;

        public System.Drawing.Color Colors3 = Color.Orange;

        public System.Drawing.Color Colors4 = Color.Violet;

        public System.Drawing.Color Colors5 = Color.Maroon;

        public System.Drawing.Color Colors6 = Color.Pink;

        public System.Drawing.Color Colors7 = Color.Olive;

        public System.Drawing.Color Colors8 = Color.Purple;

        public System.Drawing.Color Colors9 = Color.Tan;

        public System.Drawing.Color Colors10 = Color.Teal;

        public System.Drawing.Color Colors11 = Color.Yellow;
        #endregion
    }
}
