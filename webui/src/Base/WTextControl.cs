/*
 * Base for text controls that turns TextAlign and FontWeight into an inline CSS fragment.
 * GetTextStyle maps each enum value to its CSS keyword, e.g. Center with Bold gives
 * text-align:center;font-weight:bold;, and throws NotImplementedException with a translated
 * message for any value it does not list.
 */
using System;
using LoadResources;

namespace web_ui.Base
{
    public abstract class WTextControl : WControl
    {
        public WTextAlign TextAlign;
        public FontWeight FontWeight;

        /// <summary>
        /// The result has no spaces and ends with a semicolon, ready to go inside a style attribute
        /// or be followed by more declarations.
        /// </summary>
        protected string GetTextStyle()
        {
            string ret = "text-align:";
            switch (TextAlign)
            {
                case WTextAlign.Left:
                    ret += "left;";
                    break;
                case WTextAlign.Right:
                    ret += "right;";
                    break;
                case WTextAlign.Center:
                    ret += "center;";
                    break;
                case WTextAlign.Justify:
                    ret += "justify;";
                    break;
                case WTextAlign.Inherit:
                    ret += "inherit;";
                    break;
                default:
                    throw new NotImplementedException(LoadPack.Translate("Type d'alignement de texte inconnu !"));
            }

            ret += "font-weight:";
            switch (FontWeight)
            {
                case FontWeight.Normal:
                    ret += "normal;";
                    break;
                case FontWeight.Bold:
                    ret += "bold;";
                    break;
                case FontWeight.Bolder:
                    ret += "bolder;";
                    break;
                case FontWeight.Lighter:
                    ret += "lighter;";
                    break;
                default:
                    throw new NotImplementedException(LoadPack.Translate("Type d'épaisseur de texte inconnu !"));
            }

            return ret;
        }

    }
}
