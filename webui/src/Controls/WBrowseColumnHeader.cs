/*
 * Describes one grid column: its header text, the SQL expression it reads, its width, whether it
 * aggregates, and how its values become text. WBrowse uses these to build the colModel, the SELECT
 * and GROUP BY lists and each cell; formatText converts a raw value according to ColumnCasing and
 * wraps any conversion failure in a UEG_Exception.
 */
using System;
using System.Linq;
using web_ui.Base;
using LoadResources;
using TemplateObjet.API;
using logger;
using Listes;

namespace web_ui.Controls
{
    public class WBrowseColumnHeader
    {
        public string Text;
        private string _SQLField;
        /// <summary>
        /// A double quote would end the double-quoted index string WBrowse writes into the grid
        /// script, so it is rejected; a null value also throws because Contains is called on it.
        /// </summary>
        public string SQLField
        {
            get { return _SQLField; }
            set
            {
                if (value.Contains('"'))
                    throw new ArgumentException(LoadPack.Translate("Les guillemets sont interdits dans les champs SQL ! Utiliser plutot des apostrophes !"));
                _SQLField = value;
            }
        }
        /// <summary>
        /// Pixel width written into the grid's colModel; defaults to 80.
        /// </summary>
        public int Width = 80;
        /// <summary>
        /// When true the column is left out of GROUP BY, and its presence makes WBrowse add a GROUP
        /// BY at all.
        /// </summary>
        public bool IsAgregate = false;
        public WColumnCasing ColumnCasing = WColumnCasing.Normal;

        public WBrowseColumnHeader() { }

        public WBrowseColumnHeader(string Text, string SQLField)
        {
            this.Text = Text;
            this.SQLField = SQLField;
        }

        public WBrowseColumnHeader(string Text, string SQLField, int Width)
        {
            this.Text = Text;
            this.SQLField = SQLField;
            this.Width = Width;
        }

        public WBrowseColumnHeader(string Text, string SQLField, WColumnCasing Type)
        {
            this.Text = Text;
            this.SQLField = SQLField;
            ColumnCasing = Type;
        }

        /// <summary>
        /// Null gives an empty string. The Lower, Upper, Style and StylePrenom modes change only
        /// string values, and anything else leaves the result empty. Duree and Boolean convert the
        /// value first, so a value that cannot be converted throws and is rethrown wrapped.
        /// </summary>
        public string formatText(object Donnee)
        {
            string ret = "";
            if (Donnee != null)
            {
                try
                {
                    switch (ColumnCasing)
                    {
                        case WColumnCasing.Lower:
                            if (Donnee is string)
                                ret = (Donnee as string).ToLower();
                            break;
                        case WColumnCasing.Upper:
                            if (Donnee is string)
                                ret = (Donnee as string).ToUpper();
                            break;
                        case WColumnCasing.Style:
                            if (Donnee is string)
                                ret = FormatString.Style(Donnee as string);
                            break;
                        case WColumnCasing.StylePrenom:
                            if (Donnee is string)
                                ret = FormatString.StylePrenom(Donnee as string);
                            break;
                        case WColumnCasing.Duree:
                            ret = LoadPack.FormatDuration(Convert.ToInt32(Donnee));
                            break;
                        case WColumnCasing.Entier:
                            ret = BListView.ReturnEntier(Donnee);
                            break;

                        case WColumnCasing.Numeric:
                            ret = BListView.ReturnDouble(Donnee);
                            break;

                        case WColumnCasing.Entier0:
                            ret = BListView.ReturnEntier0(Donnee);
                            break;

                        case WColumnCasing.Numeric0:
                            ret = BListView.ReturnDouble0(Donnee);
                            break;

                        case WColumnCasing.Monetaire:
                            ret = BListView.ReturnMonetaire(Donnee);
                            break;

                        case WColumnCasing.Pourcentage:
                            ret = BListView.ReturnPourcentage(Donnee);
                            break;

                        case WColumnCasing.SelonType:
                        case WColumnCasing.StringOrdre:
                            ret = BListView.ReturnFormat(Donnee);
                            break;
                        case WColumnCasing.Boolean:
                            // A true value gives the translated Oui, a false one the translated
                            // Non.
                            if (Convert.ToBoolean(Donnee))
                            {
                                ret = LoadPack.Translate("Oui");
                            }
                            else
                            {
                                ret = LoadPack.Translate("Non");
                            }
                            break;
                        default:
                            ret = Donnee.ToString(); ;
                            break;

                    }
                }
                catch (Exception Ex)
                {
                    throw new UEG_Exception(Ex, 16777226);
                }
            }
            return ret;
        }
    }
}
