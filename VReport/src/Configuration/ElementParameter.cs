/*
 * Describes one configurable report element and turns its raw data values into display strings. A
 * caller sets Type and the formatting options, then calls Init with a culture, user parameters and
 * a connection pool. ConsolidateData or LoadAllRefs then fills a private key-to-label dictionary
 * from SQL queries; LoadLibs fills it from the enum values for Enum elements. Format and OrderKey
 * later read that dictionary through SearchLibelle, and GetLibelle subscribers may replace the
 * label found. A second query can flag Reference labels as Deleted, and RefPhoto data goes into a
 * temporary photo cache that Dispose releases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.Text;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Drawing.Imaging;
using System.Globalization;

using TemplateObjet;
using TemplateObjet.API;
using ParamsControl = TemplateObjet.ParamsControl;
using LoadResources;
using RepGestionSQL;
using RepCommon;

using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Utilitaires;

using DataSet = VReport.ReportDatas.DataSet;

namespace VReport.Configuration
{
    /// <summary>
    /// Classe abstraite décrivant un paramètre d'un élément d'un rapport
    /// </summary>
    [Serializable()]
    public abstract class ElementParameter : IAutoObject, ICloneable, IComparable
    {
        /// <summary>
        /// Leaves every field at its initializer, so Type stays Texte and a fresh UID is generated
        /// for each new instance.
        /// </summary>
        public ElementParameter()
        {
        }

        /// <summary>
        /// Calls Dispose so the photo cache is released when the object is collected, even if
        /// Dispose was never called explicitly.
        /// </summary>
        ~ElementParameter()
        {
            Dispose();
        }

        /// <summary>
        /// Releases only the photo cache that ConsolidateData creates for RefPhoto elements;
        /// nothing else is freed here.
        /// </summary>
        public void Dispose()
        {
            if (_TmpPhotoData != null)
                _TmpPhotoData.Dispose();
        }

        /// <summary>
        /// Sets only the element type; every other field keeps its initializer, including a newly
        /// generated UID.
        /// </summary>
        public ElementParameter(ElementFieldType Type)
        {
            this.Type = Type;
        }

        /// <summary>
        /// Null until Init assigns it. Format reads Comportement.TailleDecimal from it for numeric
        /// types, SetMoneySymbole uses it for currency digits, and TransformText passes it on for
        /// EncodedPrice, so those paths need Init to have run.
        /// </summary>
        public ParamsControl.ParamsValues UserParams;

        /// <summary>
        /// Mode de traitement des textes
        /// </summary>
        public TextTransformations TextTransformation = TextTransformations.None;

        /// <summary>
        /// The enum that LoadLibs walks for Enum elements. If it is null or not an enum,
        /// Enum.GetValues throws there, and the exception is logged as a warning instead of being
        /// rethrown.
        /// </summary>
        public System.Type EnumType;

        /// <summary>
        /// Culture pour les affichages monétaires
        /// </summary>
        public CultureInfo MoneyCulture;

        /// <summary>
        /// Indique que les données sont différentielles et qu'il faudrait afficher le signe plus devant les  données positives
        /// </summary>
        public bool DataAreDiff;

        /// <summary>
        /// Set by Init and excluded from XML serialization.
        /// </summary>
        [NonClone]
        [XmlIgnore]
        public int DataIndex;

        /// <summary>
        /// Stores the rendering context before calling LoadLibs. The order matters: LoadLibs builds
        /// Enum descriptions in RenderCulture, so the culture has to be assigned first or the
        /// labels would use the previous one.
        /// </summary>
        internal virtual void Init(CultureInfo RenderCulture, ParamsControl.ParamsValues UserParams, ISqlConnectionsPool SQLLink, ProgressTraitment InitTraitment, int DataIndex)
        {
            this.UserParams = UserParams;
            this.DataIndex = DataIndex;
            this.RenderCulture = RenderCulture;

            LoadLibs(UserParams, SQLLink, InitTraitment);
        }

        /// <summary>
        /// Pour les memorisation de plus grande valeur pour les sous rapports, notamment
        /// </summary>
        [NonClone]
        [XmlIgnore]
        public BiggestValueInfo BiggestValue = null;

        /// <summary>
        /// Not serialized to XML; nothing in this class reads or writes it.
        /// </summary>
        [NonClone]
        [XmlIgnore]
        public object Tag;

        /// <summary>
        /// Format reads this flag, not DataAreDiff. When it is true and the value is above zero,
        /// numeric output gets a leading "+". Nothing in this class copies DataAreDiff into it.
        /// </summary>
        [XmlIgnore]
        public bool resolvedDataAreDiff;

        /// <summary>
        /// The base element reports one data value; subclasses may override this.
        /// </summary>
        [XmlIgnore]
        public virtual int NbDataUsed
        {
            get
            {
                return 1;
            }
        }

        #region Title

        /// <summary>
        /// Empty until ResolveTitle fills it with the title in RenderCulture; not serialized.
        /// </summary>
        [NonClone]
        [XmlIgnore]
        public string CompleteLocalizedTitle = "";

        /// <summary>
        /// Référence permanente d'identification de la colonne, particulièrement utile dans les calculs
        /// </summary>
        public string UID = System.Guid.NewGuid().ToString("B");
        /// <summary>
        /// Titre de la colonne
        /// </summary>
        public LoadResources.LocalizableString Title = new LoadResources.LocalizableString();
        /// <summary>
        /// Type de la colonne : date, monteur, quantité...
        /// </summary>
        public ElementFieldType Type = ElementFieldType.Texte;
        /// <summary>
        /// Format d'affichage de la donnée issue d'une database référencée
        /// </summary>
        public ReportLibFormat LibFormat = ReportLibFormat.Longest;
        /// <summary>
        /// La requête pour retrouver les libéllés dans le cas des colonnes à référence
        /// </summary>
        public string LibRequest = "";
        /// <summary>
        /// La requête pour déterminer la marque de quarantaine
        /// </summary>
        public string QuaRequest = "";

        /// <summary>
        /// Returns the value used to sort rows. For Reference it looks up the label, lets
        /// GetLibelle subscribers replace it, and returns its Order, or "" when no label exists.
        /// For example, key 5 with a label whose Order is "B" sorts as "B". Enum data sorts by its
        /// integer value, and every other type sorts by the raw value unchanged.
        /// </summary>
        public virtual object OrderKey(object Data)
        {
            switch (Type)
            {
                case ElementFieldType.Reference:
                ElementLib Lib = SearchLibelle(Data);
                if (GetLibelle != null)
                    GetLibelle(this, Data, ref Lib);
                if (Lib == null)
                    return "";
                return Lib.Order;

            case ElementFieldType.Enum:
                return Convert.ToInt32(Data);
            default:
                    return Data;
            }
        }

        /// <summary>
        /// Defaults to LoadPack.CurrentCulture when the object is built; Init overwrites it.
        /// Format, SetMoneySymbole and ResolveTitle all read it.
        /// </summary>
        [XmlIgnore]
        public CultureInfo RenderCulture = LoadPack.CurrentCulture;

        /// <summary>
        /// The base legend ignores Culture and returns a fixed translated text; subclasses may
        /// override it.
        /// </summary>
        public virtual string GetCompleteLegend(CultureInfo Culture)
        {
            return LoadPack.Translate("Elément d'édition");
        }

        /// <summary>
        /// Returns the element's Title in the given culture. Because the method is static, it can
        /// be called for any element.
        /// </summary>
        public static string ComputeCompleteTitle(CultureInfo renderCulture, ElementParameter element)
        {
            return element.Title[renderCulture];
        }

        /// <summary>
        /// The base version ignores ParentReport and just caches the title in RenderCulture.
        /// </summary>
        public virtual void ResolveTitle(VReport ParentReport)
        {
            CompleteLocalizedTitle = ComputeCompleteTitle(RenderCulture, this);
        }

        #region Iconizations

        /// <summary>
        /// Event pour la résolution des libellés "Reference"
        /// </summary>
        public event GetLibelleHandler GetLibelle;
        /// <summary>
        /// Libelle is passed by ref so that a handler can replace the label SearchLibelle found, or
        /// supply one when it found none (null). Format and OrderKey raise the event after every
        /// lookup.
        /// </summary>
        public delegate void GetLibelleHandler(ElementParameter Source, object Data, ref ElementLib Libelle);

        /// <summary>
        /// One resolved label: Libelle is the display text, Order is the sort key returned by
        /// OrderKey, and Deleted is set by the quarantine query. Format passes Deleted to
        /// PrintableString.
        /// </summary>
        public class ElementLib
        {
            public ElementLib(object Order, string Libelle)
            {
                this.Libelle = Libelle;
                this.Order = Order;
            }

            public ElementLib(object Order, string Libelle, bool Deleted) : this(Order, Libelle)
            {
                this.Deleted = Deleted;
            }

            public string Libelle;
            public object Order;
            public bool Deleted;

            /// <summary>
            /// For example, Libelle "Nord" with Order 3 gives "Nord (3)".
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} ({1})", Libelle, Order);
            }
        }


        #endregion

        #region Formatages

        /// <summary>
        /// Maps a key to its label. ConsolidateData, LoadAllRefs and LoadLibs each replace it with
        /// a new dictionary. Keys use object equality, so a boxed long does not match a boxed int
        /// of the same value. For Enum elements, Format converts the data to int before lookup to
        /// match the int keys LoadLibs stores.
        /// </summary>
        [NonClone]
        [XmlIgnore]
        Dictionary<object, ElementLib> __ReferencesLibs;

        /// <summary>
        /// True only for the five numeric types: Money, UnitPrice, Multiplic, Percentage and
        /// Quantity.
        /// </summary>
        public bool IsDecimal
        {
            get
            {
                switch (Type)
                {
                case ElementFieldType.Money:
                case ElementFieldType.UnitPrice:
                case ElementFieldType.Multiplic:
                case ElementFieldType.Percentage:
                case ElementFieldType.Quantity:
                    return true;
                }

                return false;
            }
        }
        
        /// <summary>
        /// Covers the same five numeric types as IsDecimal.
        /// </summary>
        public bool IsEvolutionComputable
        {
            get
            {
                switch (Type)
                {
                case ElementFieldType.Money:
                case ElementFieldType.UnitPrice:
                case ElementFieldType.Multiplic:
                case ElementFieldType.Percentage:
                case ElementFieldType.Quantity:
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Lists the aggregation modes offered for a type as boxed enum values. Numeric types get
        /// Sum and Average; UnitPrice swaps Sum for List. Types not listed here, such as Heure or
        /// Mois, get only Invariant.
        /// </summary>
        public static object[] GetCompatibleAgregatModes(ElementFieldType Type)
        {
            switch (Type)
            {
                case ElementFieldType.Reference:
                case ElementFieldType.Bool:
                case ElementFieldType.CodeBon:
                case ElementFieldType.Enum:
                    return new object[] { VReportAgregatMode.Invariant, VReportAgregatMode.List };

                case ElementFieldType.Image:
                case ElementFieldType.RefPhoto:
                    return new object[] { VReportAgregatMode.Invariant };

                case ElementFieldType.Date:
                    return new object[] { VReportAgregatMode.Invariant, VReportAgregatMode.List, VReportAgregatMode.Maximum, VReportAgregatMode.Minimum };

                case ElementFieldType.Texte:
                    return new object[] { VReportAgregatMode.Invariant, VReportAgregatMode.List, VReportAgregatMode.Maximum, VReportAgregatMode.Minimum };

                case ElementFieldType.Money:
                case ElementFieldType.Quantity:
                case ElementFieldType.Percentage:
                case ElementFieldType.Multiplic:
                    return new object[] { VReportAgregatMode.Average, VReportAgregatMode.Invariant, VReportAgregatMode.Maximum, VReportAgregatMode.Minimum, VReportAgregatMode.Sum };

                case ElementFieldType.UnitPrice:
                    return new object[] { VReportAgregatMode.Average, VReportAgregatMode.Invariant, VReportAgregatMode.Maximum, VReportAgregatMode.Minimum, VReportAgregatMode.List };

                default:
                    return new object[] { VReportAgregatMode.Invariant };
            }
        }

        /// <summary>
        /// Lists the text transformations offered for a type. The Iconize modes are returned only
        /// when IsColumn is true, EAN13 only for Texte, and EncodedPrice only for the numeric
        /// types; any other type gets None alone.
        /// </summary>
        public static object[] GetCompatibleTextTransformations(ElementFieldType Type, bool IsColumn)
        {
            switch (Type)
            {
                case ElementFieldType.Reference:
                case ElementFieldType.Date:
                    return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords };

                case ElementFieldType.Enum:
                    if (IsColumn)
                        return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords, TextTransformations.Iconize };
                    return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords };

                case ElementFieldType.Bool:
                    if (IsColumn)
                        return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords, TextTransformations.IconizeNo, TextTransformations.IconizeYes, TextTransformations.IconizeYesNo };
                    return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords };

                case ElementFieldType.Texte:
                    return new object[] { TextTransformations.None, TextTransformations.Upper, TextTransformations.Lower, TextTransformations.Capitalize, TextTransformations.CapitalizeAllWords, TextTransformations.EAN13 };

                case ElementFieldType.Money:
                case ElementFieldType.UnitPrice:
                case ElementFieldType.Quantity:
                case ElementFieldType.Percentage:
                case ElementFieldType.Multiplic:
                    return new object[] { TextTransformations.None, TextTransformations.EncodedPrice };

                default:
                    return new object[] { TextTransformations.None };
            }
        }

        /// <summary>
        /// Sets the currency used by Format for Money and UnitPrice. An empty symbol clears
        /// MoneyCulture, so Format falls back to plain number formatting. A symbol equal to the
        /// current one leaves the existing culture as it is. Needs UserParams to be set.
        /// </summary>
        public void SetMoneySymbole(string Symbole)
        {
            if (Symbole == "")
            {
                MoneyCulture = null;
                return;
            }

            if (MoneyCulture != null && MoneyCulture.NumberFormat.CurrencySymbol == Symbole)
                return;

            // Clones RenderCulture to get a writable copy, so setting the symbol and digits does
            // not change the rendering culture itself.
            MoneyCulture = (CultureInfo)RenderCulture.Clone();
            MoneyCulture.NumberFormat.CurrencySymbol = Symbole.Trim();
            MoneyCulture.NumberFormat.CurrencyDecimalDigits = UserParams.Comportement.TailleDecimal;
        }

        /// <summary>
        /// Returns a Monday. The base is the first Monday on or after the first day of the year,
        /// moved back a week when it falls on the fourth day or later, so the base always lies in
        /// the first three days of the year or the last days of the year before. NoSemaine 0 gives
        /// that base and NoSemaine 1 the Monday after.
        /// </summary>
        private DateTime WeekToDate(int Year, int NoSemaine)
        {
            DateTime FDate = new DateTime(Year, 1, 1, 0, 0, 0);

            for (; FDate.DayOfWeek != DayOfWeek.Monday; FDate = FDate.AddDays(1))
            {
            }

            if (FDate.DayOfYear > 3)
                FDate = FDate.AddDays(-7);

            return FDate.AddDays(NoSemaine * 7);
        }

        /// <summary>
        /// Lowercases the whole string, then uppercases the first character; "LUNDI" becomes
        /// "Lundi" and an empty string stays empty. Both case changes use the current culture.
        /// </summary>
        public static string UcFirst(string Donnee)
        {
            string s = Donnee.ToLower();
            if (s.Length > 0)
                s = s[0].ToString().ToUpper() + s.Substring(1);
            return s;
        }

        /// <summary>
        /// Converts one raw value into display text according to Type. Three values are handled
        /// before any cast so they never reach the type branches: null or DBNull gives an empty
        /// string, "¤" gives the translated "Autres", and "-" is returned unchanged.
        /// </summary>
        public virtual PrintableString Format(object Data)
        {
            if (Data == null || Data is DBNull)
                return new PrintableString("");
            else if ((Data is string) && (((string)Data) == "¤"))
                return new PrintableString(LoadPack.Translate(RenderCulture, "Autres"));
            else if ((Data is string) && (((string)Data) == "-"))
                return new PrintableString("-");

            switch (Type)
            {
                // A missing label shows as "?? " followed by the key. The label's Deleted flag is
                // passed through so the output can be marked.
                case ElementFieldType.Reference:
                    ElementLib Lib = SearchLibelle(Data);
                    if (GetLibelle != null)
                        GetLibelle(this, Data, ref Lib);
                    if (Lib == null)
                        return new PrintableString("?? " + Data.ToString());
                    return new PrintableString(TransformText(Lib.Libelle), Lib.Deleted);

                // Converts the value to int first, so an enum member or a long finds the int keys
                // stored by LoadLibs.
                case ElementFieldType.Enum:
                    int vInt = Convert.ToInt32(Data);
                    ElementLib EnumLib = SearchLibelle(vInt);
                    if (GetLibelle != null)
                        GetLibelle(this, vInt, ref EnumLib);
                    if (EnumLib == null)
                        return new PrintableString("?? " + Data.ToString());
                    return new PrintableString(TransformText(EnumLib.Libelle));

                // Splits the number into its low 14 bits and the bits above them, padding the
                // second part to six digits. For example, 16385 gives 16385 & 0x3FFF = 1 and 16385
                // >> 14 = 1, so the text is "1-000001".
                case ElementFieldType.CodeBon:
                    {
                        Int64 no_bon = Convert.ToInt64(Data);
                        return new PrintableString(string.Format("{0}-{1:000000}", no_bon & 0x3FFF, no_bon >> 14));
                    }
                // Returns the value as text without TransformText.
                case ElementFieldType.Image:
                    if (Data is string)
                        return new PrintableString((string)Data);
                    else
                        return new PrintableString(Convert.ToString(Data));
                case ElementFieldType.Texte:
                    if (Data is string)
                        return new PrintableString(TransformText((string)Data));
                    else
                        return new PrintableString(TransformText(Convert.ToString(Data)));
                // Needs a boxed DateTime. Shortest gives the culture's short date. Any other
                // format appends the weekday name with its first letter capitalized through
                // UcFirst, separated by " - ", and TransformText runs on the whole string.
                case ElementFieldType.Date:
                    switch (LibFormat)
                    {
                        case ReportLibFormat.Shortest:
                            return new PrintableString(TransformText(((DateTime)Data).ToString("d", RenderCulture)));
                        default:
                            return new PrintableString(TransformText(((DateTime)Data).ToString("d", RenderCulture) + " - " + UcFirst(((DateTime)Data).ToString("dddd", RenderCulture))));
                    }

                // Non-bool values go through Convert.ToBoolean. IconizeOrTranslate already applies
                // TransformText to text results and returns icon names as they are.
                case ElementFieldType.Bool:
                    if (!(Data is bool))
                        Data = Convert.ToBoolean(Data);

                    return new PrintableString(IconizeOrTranslate((bool)Data));

                // The (decimal)Data cast runs only when resolvedDataAreDiff is true, because of
                // the short-circuit, and it needs a boxed decimal. Without MoneyCulture, Longest
                // shows TailleDecimal decimals and other formats show none; with MoneyCulture, the
                // currency format "c" is used.
                case ElementFieldType.Money:
                case ElementFieldType.UnitPrice:
                    if (!resolvedDataAreDiff || ((decimal)Data <= 0))
                    {
                        if (TextTransformation == TextTransformations.EncodedPrice)
                        {
                            // Builds a writable copy of the culture with no group separator, so
                            // 12345.6 becomes "12346". TransformText then hands that string to
                            // ProcedureFormatage.PrixAchatCode, because TextTransformation is
                            // EncodedPrice in this branch.
                            CultureInfo encodedprices = (CultureInfo)RenderCulture.Clone();
                            encodedprices.NumberFormat.NumberGroupSeparator = "";
                            return new PrintableString(TransformText(string.Format(encodedprices, "{0:n0}", Data)));
                        }
                        else if (MoneyCulture == null)
                        {
                            if (LibFormat == ReportLibFormat.Longest)
                                return new PrintableString(TransformText(string.Format(RenderCulture, "{0:n" + UserParams.Comportement.TailleDecimal + "}", Data)));
                            else
                                return new PrintableString(TransformText(string.Format(RenderCulture, "{0:n0}", Data)));
                        }
                        else
                            return new PrintableString(TransformText(string.Format(MoneyCulture, "{0:c}", Data)));
                    }
                    else
                    {
                        // Same choices as above for a positive difference, with "+" added in
                        // front.
                        if (TextTransformation == TextTransformations.EncodedPrice)
                        {
                            return new PrintableString(TransformText("+" + string.Format(RenderCulture, "{0:n0}", Data)));
                        }
                        else if (MoneyCulture == null)
                        {
                            if (LibFormat == ReportLibFormat.Longest)
                                return new PrintableString("+" + TransformText(string.Format(RenderCulture, "{0:n" + UserParams.Comportement.TailleDecimal + "}", Data)));
                            else
                                return new PrintableString(TransformText("+" + string.Format(RenderCulture, "{0:n0}", Data)));
                        }
                        else
                            return new PrintableString(TransformText("+" + string.Format(MoneyCulture, "{0:c}", Data)));
                    }

                // The "p2" format multiplies by 100 and keeps two decimals, so 0.125 shows as
                // 12.50 with the culture's percent sign.
                case ElementFieldType.Percentage:
                    if (!resolvedDataAreDiff || ((decimal)Data <= 0))
                        return new PrintableString(TransformText(string.Format(RenderCulture, "{0:p2}", Data)));
                    else
                        return new PrintableString(TransformText("+" + string.Format(RenderCulture, "{0:p2}", Data)));

                // The "n0" format rounds to a whole number with group separators, so 12.6 shows as
                // 13.
                case ElementFieldType.Quantity:
                    if (!resolvedDataAreDiff || ((decimal)Data <= 0))
                        return new PrintableString(TransformText(string.Format(RenderCulture, "{0:n0}", Data)));
                    else
                        return new PrintableString(TransformText("+" + string.Format(RenderCulture, "{0:n0}", Data)));

                // Data is an hour. A DateTime at that hour on the first day of the current year is
                // built only to print its time with the culture's short time pattern, so 14 gives
                // "14:00" or "2:00 PM" depending on RenderCulture. An hour outside 0–23 makes the
                // constructor throw, and no catch here handles it.
                case ElementFieldType.Heure:
                    DateTime dtHeure = DateTime.Now;
                    DateTime dtDate = new DateTime(dtHeure.Year, 1, 1, Convert.ToInt32(Data), 0, 0);
                    return new PrintableString(TransformText(dtDate.ToString("t", RenderCulture)));

                // A string is read as a year and a month joined by '-'. Shortest prints them as
                // month/year exactly as written; other formats build the date and print it with
                // the "Y" pattern of the thread's current culture. A number from 1 to 12 gives a
                // translated month name; any other number gives "?", and an exception gives
                // "inconnu".
                case ElementFieldType.Mois:
                    try
                    {
                        if (Data is string)
                        {
                            string[] elts = ((string)Data).Split('-');
                            if (elts.Length > 1)
                            {
                                switch (LibFormat)
                                {
                                    case ReportLibFormat.Shortest:
                                        return new PrintableString(TransformText(elts[1] + "/" + elts[0]));

                                    default:
                                        DateTime tModifDate = new DateTime(Convert.ToInt32(elts[0].Trim()), 1, 1).AddMonths(Convert.ToInt32(elts[1].Trim()) - 1);
                                        return new PrintableString(TransformText(tModifDate.ToString("Y")));
                                }
                            }
                            else
                                return new PrintableString("?");
                        }
                        else
                        {
                            switch (LibFormat)
                            {
                                case ReportLibFormat.Shortest:
                                    switch (Convert.ToInt32(Data))
                                    {
                                        case 1: return new PrintableString(LoadPack.Translate(RenderCulture, "Jan."));
                                        case 2: return new PrintableString(LoadPack.Translate(RenderCulture, "Fév."));
                                        case 3: return new PrintableString(LoadPack.Translate(RenderCulture, "Mar."));
                                        case 4: return new PrintableString(LoadPack.Translate(RenderCulture, "Avr."));
                                        case 5: return new PrintableString(LoadPack.Translate(RenderCulture, "Mai."));
                                        case 6: return new PrintableString(LoadPack.Translate(RenderCulture, "Jui."));
                                        case 7: return new PrintableString(LoadPack.Translate(RenderCulture, "Jul."));
                                        case 8: return new PrintableString(LoadPack.Translate(RenderCulture, "Aoû."));
                                        case 9: return new PrintableString(LoadPack.Translate(RenderCulture, "Sep."));
                                        case 10: return new PrintableString(LoadPack.Translate(RenderCulture, "Oct."));
                                        case 11: return new PrintableString(LoadPack.Translate(RenderCulture, "Nov."));
                                        case 12: return new PrintableString(LoadPack.Translate(RenderCulture, "Déc."));
                                        default:
                                            return new PrintableString("?");
                                    }

                                default:
                                    switch (Convert.ToInt32(Data))
                                    {
                                        case 1: return new PrintableString(LoadPack.Translate(RenderCulture, "Janvier"));
                                        case 2: return new PrintableString(LoadPack.Translate(RenderCulture, "Févier"));
                                        case 3: return new PrintableString(LoadPack.Translate(RenderCulture, "Mars"));
                                        case 4: return new PrintableString(LoadPack.Translate(RenderCulture, "Avril"));
                                        case 5: return new PrintableString(LoadPack.Translate(RenderCulture, "Mai"));
                                        case 6: return new PrintableString(LoadPack.Translate(RenderCulture, "Juin"));
                                        case 7: return new PrintableString(LoadPack.Translate(RenderCulture, "Juillet"));
                                        case 8: return new PrintableString(LoadPack.Translate(RenderCulture, "Août"));
                                        case 9: return new PrintableString(LoadPack.Translate(RenderCulture, "Septembre"));
                                        case 10: return new PrintableString(LoadPack.Translate(RenderCulture, "Octobre"));
                                        case 11: return new PrintableString(LoadPack.Translate(RenderCulture, "Novembre"));
                                        case 12: return new PrintableString(LoadPack.Translate(RenderCulture, "Décembre"));
                                        default:
                                            return new PrintableString("?");
                                    }
                            }
                        }
                    }
                    catch
                    {
                        return new PrintableString("inconnu");
                    }


                // Data must be a string made of a year and a quarter joined by '-'. For quarter 2,
                // the long form starts at month (2-1)*3+1, so it names the months from the fourth
                // to the sixth, printed with the thread's current culture. No try block covers
                // this case, so a malformed string throws to the caller.
                case ElementFieldType.Trimestre:
                    {
                        string[] elts = ((string)Data).Split('-');
                        int trimestre = Convert.ToInt32(elts[1].Trim());

                        switch (LibFormat)
                        {
                            case ReportLibFormat.Shortest:
                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Trime. {0}/{1}", trimestre, elts[0])));

                            default:
                                DateTime tModifDate = new DateTime(Convert.ToInt32(elts[0].Trim()), 1, 1);
                                DateTime trimestredu = tModifDate.AddMonths((trimestre - 1) * 3);

                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Trimestre {0}/{1} : de {2} à {3}", trimestre, elts[0], trimestredu.ToString("MMMM"), trimestredu.AddMonths(2).ToString("MMMM"))));

                        }
                    }
                // The value is a start date in SQL text form. The shown range ends 13 days later,
                // which covers 14 days inclusive. A parse failure gives "inconnu".
                case ElementFieldType.Quinzaine:
                    try
                    {
                        DateTime tModifDate = StringSQL.FromSQLDateTime((string)Data);

                        switch (LibFormat)
                        {
                            case ReportLibFormat.Shortest:
                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Du {0} au {1}", tModifDate.ToString("d", RenderCulture), tModifDate.AddDays(13).ToString("d", RenderCulture))));

                            default:
                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Semaines du {0} au {1}", tModifDate.ToString("d", RenderCulture), tModifDate.AddDays(13).ToString("d", RenderCulture))));
                        }
                    }
                    catch
                    {
                        return new PrintableString("inconnu");
                    }
                // Same as Quinzaine, but the range ends 6 days after the start, which covers one
                // 7-day week inclusive.
                case ElementFieldType.Semaine:
                    try
                    {
                        DateTime tModifDate = StringSQL.FromSQLDateTime((string)Data);

                        switch (LibFormat)
                        {
                            case ReportLibFormat.Shortest:
                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Du {0} au {1}", tModifDate.ToString("d", RenderCulture), tModifDate.AddDays(6).ToString("d", RenderCulture))));

                            default:
                                return new PrintableString(TransformText(LoadPack.StringLangFormat(RenderCulture, "Semaine du {0} au {1}", tModifDate.ToString("d", RenderCulture), tModifDate.AddDays(6).ToString("d", RenderCulture))));
                        }
                    }
                    catch
                    {
                        return new PrintableString("inconnu");
                    }

                // Any type not handled above, such as Multiplic, prints TailleDecimal decimals.
                // The value must be a boxed decimal when resolvedDataAreDiff is true.
                default:
                    if (!resolvedDataAreDiff || ((decimal)Data <= 0))
                        return new PrintableString(TransformText(string.Format(RenderCulture, "{0:n" + UserParams.Comportement.TailleDecimal + "}", Data)));
                    else
                        return new PrintableString(TransformText("+" + string.Format(RenderCulture, "{0:n" + UserParams.Comportement.TailleDecimal + "}", Data)));
            }
        }

        #endregion

        /// <summary>
        /// This is a shallow copy. The clone shares the label dictionary and the GetLibelle
        /// subscribers with the original, but not the photo cache.
        /// </summary>
        public object Clone()
        {
            ElementParameter c = (ElementParameter)MemberwiseClone();
            // Only the original keeps the photo cache, so disposing or finalizing the clone does
            // not release the cache the original still uses.
            c._TmpPhotoData = null;
            return c;
        }

        /// <summary>
        /// Uses the title text, or the UID when the title is empty. The warning messages in this
        /// class identify the element with this string.
        /// </summary>
        public override string ToString()
        {
            string s = Title.ToString();
            if (s == "")
                s = UID;
            return s;
        }

        /// <summary>
        /// Delegates the comparison to AutoObject.StaticCompareTo.
        /// </summary>
        public int CompareTo(object obj)
        {
            return AutoObject.StaticCompareTo(this, obj);
        }

        /// <summary>
        /// Ignores Analyse and returns the same shallow copy as Clone().
        /// </summary>
        public object Clone(Hashtable Analyse)
        {
            return Clone();
        }

        /// <summary>
        /// Passes Analyse on to AutoObject.StaticCompareTo.
        /// </summary>
        public int CompareTo(Hashtable Analyse, object obj)
        {
            return AutoObject.StaticCompareTo(Analyse, this, obj);
        }

        /// <summary>
        /// Consolide les données récupérés dans la base pour certains type d'élément, exemple libellés
        /// </summary>
        /// <param name="ConsolidateTraitment"></param>
        public void ConsolidateData(ProgressTraitment ConsolidateTraitment, ParamsControl.ParamsValues UserParam, ISqlConnectionsPool SQLLink, DataSet Set)
        {
            // Passes a null master column, so the distinct values come from this element's own
            // data in the set.
            ConsolidateData(ConsolidateTraitment, UserParam, SQLLink, Set, (ColumnParameter) null);
        }

        /// <summary>
        /// Loads labels or photos only for the values actually present in Set. It returns at once
        /// after LoadAllRefs has loaded the full label table, so a complete load is never replaced
        /// by a partial one. This early return applies to every type.
        /// </summary>
        public void ConsolidateData(ProgressTraitment ConsolidateTraitment, ParamsControl.ParamsValues UserParam, ISqlConnectionsPool SQLLink, DataSet Set, ColumnParameter MasterColumnForDetail)
        {
            if (_LibsAllLoaded)
            {
                return;
            }

            switch (Type)
            {
                case ElementFieldType.Reference:
                    // Any earlier labels are discarded. With an empty LibRequest the dictionary
                    // stays empty, and Format shows "?? key" for every value.
                    __ReferencesLibs = new Dictionary<object, ElementLib>();
                    if (LibRequest != "")
                    {
                        List<object> distinctsrefs = null;
                        List<object> distincts = null;

                        // With a master column, the keys are taken from that column's detail
                        // values instead of this element's own values.
                        if (MasterColumnForDetail != null)
                            distincts = Set.GetDifferentColumnsDetailsValues(MasterColumnForDetail);
                        else
                            distincts = Set.GetDifferentValues(this);

                        // Nulls and the placeholder texts "", "0", "-" and "¤" are dropped, so
                        // they are never sent as keys to the database. When distincts is null,
                        // distinctsrefs stays null and the whole label table is read.
                        if (distincts != null)
                        {
                            distinctsrefs = new List<object>();
                            foreach (object dist in distincts)
                            {
                                if (dist != null)
                                {
                                    string ds = Convert.ToString(dist);
                                    if (ds != "" && ds != "0" && ds != "-" && ds != "¤")
                                        distinctsrefs.Add(dist);
                                }
                            }
                        }

                        string LibQuery;
                        MethodInfo TransfromProc;

                        LibQuery = LibRequest;
                        // May remove a formatting procedure prefix from LibQuery. Its
                        // NotSupportedException is thrown outside any try here, so it leaves
                        // ConsolidateData.
                        ExtractTranformProc(out TransfromProc, ref LibQuery);

                        SQLQuery[] queries;

                        // Below 10000 keys, the query is limited to those keys. Otherwise, or when
                        // there are no distinct values, the unrestricted query is used.
                        if (distinctsrefs != null && distinctsrefs.Count < 10000)
                        {
                            string SimpleQuery = "";

                            #region generation of following queries will be based on a rule by using the given query lib

                            // Extracts the first selected expression to use as the WHERE key.
                            // After "select distinct", a comma found before any '(' means there is
                            // no parenthesized clause, and the scan restarts just after the
                            // keyword. Otherwise the balanced parentheses are skipped. For
                            // example, "SELECT DISTINCT ON (a.id) a.id, a.nom FROM a" leaves id
                            // just after "(a.id)".
                            int pl = 0;
                            string slc = "select distinct";
                            int id = LibQuery.IndexOf(slc, 0, StringComparison.CurrentCultureIgnoreCase);
                            if (id >= 0)
                            {
                                id += slc.Length;
                                bool isss = false;

                                for (; LibQuery[id] != '(' && id < LibQuery.Length; id++)
                                {
                                    if (LibQuery[id] == ',')
                                    {
                                        id = LibQuery.IndexOf(slc, 0, StringComparison.CurrentCultureIgnoreCase) + slc.Length;
                                        isss = true;
                                        break;
                                    }
                                }

                                if (!isss)
                                {
                                    id++;
                                    for (pl = 1; pl != 0 && id < LibQuery.Length; id++)
                                    {
                                        switch (LibQuery[id])
                                        {
                                            case '(': pl++; break;
                                            case ')': pl--; break;
                                        }
                                    }
                                }
                            }
                            else
                                id = LibQuery.IndexOf("select ", 0, StringComparison.CurrentCultureIgnoreCase) + 7;

                            pl = 0;
                            // Copies characters until the first comma at parenthesis depth zero.
                            // In the example above this yields " a.id"; for "SELECT a.id, a.nom
                            // FROM a" it yields "a.id".
                            for (int or = id; or < LibQuery.Length; or++)
                            {
                                switch (LibQuery[or])
                                {
                                    case ',':
                                        if (pl == 0)
                                            or = LibQuery.Length;
                                        break;
                                    case '(':
                                        pl++;
                                        SimpleQuery += LibQuery[or];
                                        break;
                                    case ')':
                                        pl--;
                                        SimpleQuery += LibQuery[or];
                                        break;
                                    default:
                                        SimpleQuery += LibQuery[or];
                                        break;
                                }

                            }

                            #endregion

                            // The key expression and the filtered values are combined with the
                            // template into one or more queries. An empty array means neither the
                            // label query nor the quarantine query runs.
                            queries = SQLQuery.GetQueriesForWhere(LibQuery + " WHERE {0}", SimpleQuery, distinctsrefs);
                        }
                        else
                        {
                            queries = new SQLQuery[] { new SQLQuery(0, LibQuery) };
                        }

                        if (queries.Length > 0)
                        {
                            try
                            {
                                SQLDirectReader LibReader;
                                LibReader = new SQLDirectReader(SQLLink, queries);

                                // The order of this array must match the indices
                                // LibReader_DatasTraitment reads: the procedure at index 0, the
                                // dictionary at index 1 and the user parameters at index 2.
                                LibReader.ContextData = new object[] { TransfromProc, __ReferencesLibs, UserParam };
                                LibReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LibReader_DatasTraitment);
                                LibReader.Execute(ConsolidateTraitment);
                            }
                            catch (Exception ex)
                            {
                                // Failure is only logged. Rows read before the error stay in the
                                // dictionary.
                                logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des libellés pour «{0}», vous n'aurez aucun libellé !", ToString()), ex));
                            }


                            // Runs after the label query because it only flags keys already in the
                            // dictionary. Set.Report must not be null here.
                            if (!Set.Report.SkipQuarantaine)
                            {
                                try
                                {
                                    string QuarantaineQuery = GetResolvedQuaRequest();

                                    if (QuarantaineQuery != "")
                                    {
                                        SQLDirectReader QuarantaineReader;
                                        QuarantaineReader = new SQLDirectReader(SQLLink, QuarantaineQuery);

                                        QuarantaineReader.ContextData = new object[] { __ReferencesLibs };
                                        QuarantaineReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(QuarantaineReader_DatasTraitment);
                                        QuarantaineReader.Execute(ConsolidateTraitment);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des quarantaines pour «{0}», vous n'aurez aucun marqueur de quarantaine !", ToString()), ex));
                                }
                            }
                        }
                    }
                    break;

                case ElementFieldType.RefPhoto:
                    // Replaces _TmpPhotoData with a new cache on each call.
                    _TmpPhotoData = new TmpPhotosFile(4096);

                    // The {0} placeholder receives the key condition. DISTINCT ON, together with
                    // the ORDER BY, keeps one row per sequence: the one with the lowest index,
                    // then the lowest photo number, among photos that have data.
                    string PhotosQuery = @"SELECT DISTINCT ON (s.no_sequencephoto) s.no_sequencephoto, s.index, p.no_photo, p.data
                        FROM listesequencephoto AS s LEFT JOIN photo AS p ON (p.no_photo = s.no_photo) WHERE p.no_photo > 0 AND p.data IS NOT NULL
                        AND ({0}) ORDER BY s.no_sequencephoto, s.index ASC, p.no_photo ASC";

                    List<object> distincts2 = new List<object>();

                    List<object> LDistincts;

                    if (MasterColumnForDetail != null)
                        LDistincts = Set.GetDifferentColumnsDetailsValues(MasterColumnForDetail);
                    else
                        LDistincts = Set.GetDifferentValues(this);

                    // Nulls and the texts "", "0" and "-" are dropped from the keys.
                    foreach (object dist in LDistincts)
                    {
                        if (dist != null)
                        {
                            string ds = Convert.ToString(dist);
                            if (ds != "" && ds != "0" && ds != "-")
                                distincts2.Add(dist);
                        }
                    }

                    // No size threshold applies here: the photo query is always limited to the
                    // collected keys.
                    SQLQuery[] queries2 = SQLQuery.GetQueriesForWhere(PhotosQuery, "s.no_sequencephoto", distincts2);

                    if (queries2.Length > 0)
                    {
                        try
                        {
                            SQLDirectReader PhotosReader;
                            PhotosReader = new SQLDirectReader(SQLLink, queries2);

                            // The context here is the cache object itself, not an array, and
                            // PhotosReader_DatasTraitment casts it back directly.
                            PhotosReader.ContextData = _TmpPhotoData;
                            PhotosReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(PhotosReader_DatasTraitment);
                            PhotosReader.Execute(ConsolidateTraitment);
                        }
                        catch (Exception ex)
                        {
                            logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des photos pour «{0}», vous n'aurez aucune photo !", ToString()), ex));
                        }
                    }
                    break;
            }
        }

        [NonClone]
        [XmlIgnore]
        protected TmpPhotosFile _TmpPhotoData = null;

        /// <summary>
        /// Each row is stored in the cache under column 0, the sequence number read as text, with
        /// column 3, the photo data string. CancelCheck runs on every row so a cancelled traitment
        /// stops reading.
        /// </summary>
        private void PhotosReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // The cast requires the reader to be a ProgressTraitment in order to reach
            // ContextData.
            TmpPhotosFile CachedData = (TmpPhotosFile)((ProgressTraitment)Reader).ContextData;

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                CachedData.StoreBased64Photo(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(3));
            }
        }

        /// <summary>
        /// Returns the first non-blank trimmed string found from column Pos onward, or "" when
        /// every column is blank. For example, "  " in column 2 and "Nom" in column 3 give "Nom".
        /// </summary>
        public static string GetLibFromQueryResults(IDataReader Reader, int Pos)
        {
            do
            {
                string l = Reader.GetString(Pos);

                if (l != null)
                {
                    l = l.Trim();
                    if (l != "")
                        return l;
                }


                Pos++;
            }
            while (Reader.FieldCount > Pos);

            return "";
        }



        /// <summary>
        /// A request that does not start with "SELECT " is read as a wrapped pair. Its first and
        /// last characters are dropped, and it is split at the first comma into a procedure name
        /// and the query. So "[Proc, SELECT …]" sets LibRequest to "SELECT …" and looks up the
        /// public method Proc on ProcedureFormatage. A request without a comma, or with an unknown
        /// name, throws NotSupportedException.
        /// </summary>
        private void ExtractTranformProc(out MethodInfo TransformProc, ref string LibRequest)
        {
            TransformProc = null;

            // This reads the field LibRequest, not the ref parameter of the same name. Line breaks
            // are replaced by spaces before the prefix test.
            string request = this.LibRequest.Trim().Replace("\n", " ").Replace("\r", " ");
            // Replacing line breaks first lets "SELECT" followed by a newline still count as a
            // plain query. In that case TransformProc stays null and LibRequest is left as the
            // caller passed it.
            string upper = request.ToUpper();


            if (!upper.StartsWith("SELECT "))
            {
                string tProc = "";
                string[] sdv = request.Substring(1, request.Length - 2).Split(new char[] { ',' }, 2);
                if (sdv.Length == 2)
                {
                    tProc = sdv[0].Trim();
                    LibRequest = sdv[1].Trim();
                    TransformProc = typeof(ProcedureFormatage).GetMethod(tProc);
                }

                if (TransformProc == null)
                    throw new NotSupportedException(LoadPack.StringFormat("La procédure de formatage «{0}» n'est pas supportée par cette version !", tProc));
            }
        }

        /// <summary>
        /// Returns "" when there is no quarantine request. Otherwise it joins lines, trims and
        /// lowercases the whole text, literals included. A full select is returned as it is; a bare
        /// table name t becomes "SELECT no_t FROM t WHERE quarantaine &lt;&gt; 0".
        /// </summary>
        public string GetResolvedQuaRequest()
        {
            if (QuaRequest == "" || QuaRequest == null)
                return "";
            string QuaRequestTrimmed = QuaRequest.Replace('\n', ' ').Replace('\r', ' ').Trim().ToLower();

            if (QuaRequestTrimmed.StartsWith("select "))
                return QuaRequestTrimmed;
            else
                return string.Format("SELECT no_{0} FROM {0} WHERE quarantaine <> 0", QuaRequestTrimmed); 
        }

        /// <summary>
        /// For Reference, reads the whole label table with no key filter. _LibsAllLoaded is set
        /// only when Execute returns without throwing, which makes later ConsolidateData calls
        /// return at once. Every other type goes to LoadLibs, which only acts for Enum.
        /// </summary>
        public void LoadAllRefs(ParamsControl.ParamsValues UserParam, ISqlConnectionsPool SQLLink, DataSet Set, ProgressTraitment TraitmentReader)
        {
            switch (Type)
            {
                case ElementFieldType.Reference:
                    __ReferencesLibs = new Dictionary<object, ElementLib>();
                    if (LibRequest != "")
                    {
                        try
                        {
                            MethodInfo TransfromProc;

                            string LibQuery = LibRequest;

                            // Here the extraction runs inside the try, so an unsupported procedure
                            // is logged instead of thrown.
                            ExtractTranformProc(out TransfromProc, ref LibQuery);

                            SQLDirectReader LibReader;
                            LibReader = new SQLDirectReader(SQLLink, LibQuery);

                            LibReader.ContextData = new object[] { TransfromProc, __ReferencesLibs, UserParam };
                            LibReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LibReader_DatasTraitment);
                            LibReader.Execute(TraitmentReader);
                            _LibsAllLoaded = true;
                        }
                        catch (Exception ex)
                        {
                            logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des libellés pour «{0}», vous n'aurez aucun libellé !", ToString()), ex));
                        }


                        if (!Set.Report.SkipQuarantaine)
                        {
                            try
                            {
                                string QuarantaineQuery = GetResolvedQuaRequest();

                                if (QuarantaineQuery != "")
                                {
                                    SQLDirectReader QuarantaineReader;
                                    QuarantaineReader = new SQLDirectReader(SQLLink, QuarantaineQuery);

                                    QuarantaineReader.ContextData = new object[] { __ReferencesLibs };
                                    QuarantaineReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(QuarantaineReader_DatasTraitment);
                                    QuarantaineReader.Execute(TraitmentReader);
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des quarantaines pour «{0}», vous n'aurez aucun marqueur de quarantaine !", ToString()), ex));
                            }
                        }
                    }
                    break;
                default:
                    LoadLibs(UserParam, SQLLink, TraitmentReader);
                    break;
            }

        }

        /// <summary>
        /// Procedure d'injection des données récupérés de la base concernant les référence
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        private void QuarantaineReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Flags the existing labels whose key appears in column 0 as Deleted. Keys with no
            // label are ignored, and a key only matches when its boxed type equals the type
            // returned by the label query.
            Dictionary<object, ElementLib> ReferencesLibs = (Dictionary<object, ElementLib>) ((object[])Reader.ContextDatas)[0];

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                object RefKey = SqlDataResult.DataReader.GetValue(0);

                if (ReferencesLibs.ContainsKey(RefKey))
                    ReferencesLibs[RefKey].Deleted = true;
            }
        }

        /// <summary>
        /// Set only by LoadAllRefs and never reset in this class. Clone copies it, so a clone also
        /// skips ConsolidateData.
        /// </summary>
        [XmlIgnore]
        private bool _LibsAllLoaded = false;

        /// <summary>
        /// Builds labels only for Enum elements, keyed by each value converted to int. When
        /// Iconized is true, the label is the icon name from EnumDescription; otherwise it is the
        /// description in RenderCulture. If two enum names share a value, Add throws; the exception
        /// is logged, and the entries added before it stay.
        /// </summary>
        public void LoadLibs(ParamsControl.ParamsValues UserParam, ISqlConnectionsPool SQLLink, ProgressTraitment TraitmentReader)
        {
            switch (Type)
            {
                case ElementFieldType.Enum:

                    __ReferencesLibs = new Dictionary<object, ElementLib>();
                    try
                    {
                        foreach (object val in Enum.GetValues(EnumType))
                        {
                            ElementLib vLib = null;
                            if (Iconized())
                                vLib = new ElementLib(val, EnumDescription.ReturnIcon(val));
                            else
                                vLib = new ElementLib(val, EnumDescription.ReturnDescription(RenderCulture, val));

                            __ReferencesLibs.Add(Convert.ToInt32(val), vLib);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur lors de la rétribution des libellés pour «{0}», vous n'aurez aucun libellé !", ToString()), ex));
                    }

                    break;
            }
        }

        /// <summary>
        /// Procedure d'injection des données récupérés de la base concernant les référence
        /// </summary>
        /// <param name="Reader"></param>
        /// <param name="SqlDataResult"></param>
        private void LibReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Reads one row per reference. Column 0 is the key, column 1 the order key, and the
            // columns from index 2 onward hold the label. Only the first row for a key is kept.
            MethodInfo ro = (MethodInfo)((object[])Reader.ContextDatas)[0];

            Dictionary<object, ElementLib> ReferencesLibs = (Dictionary<object, ElementLib>) ((object[])Reader.ContextDatas)[1];
            ParamsControl.ParamsValues UserParam = (ParamsControl.ParamsValues) ((object[])Reader.ContextDatas)[2];

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();

                object RefKey = SqlDataResult.DataReader.GetValue(0);
                object OrderKey = SqlDataResult.DataReader.GetValue(1);
                // Computed even when a procedure is set, because it is the fallback order key when
                // column 1 is empty.
                string Lib = GetLibFromQueryResults(SqlDataResult.DataReader, 2);
                
                // For example, the row (7, "", "Dupont") stores key 7 with both the order and the
                // label set to "Dupont".
                if ((OrderKey == null) || ((OrderKey is string) && (((string)OrderKey == ""))))
                    OrderKey = Lib;

                if (ro == null)
                {
                    if (!ReferencesLibs.ContainsKey(RefKey))
                        ReferencesLibs.Add(RefKey, new ElementLib(OrderKey, Lib));
                }
                else
                {
                    // Every column from index 2 onward is passed as an object array to the static
                    // procedure. It is called with the user parameters and that array, and its
                    // string result becomes the label.
                    object[] ro_params = new object[SqlDataResult.DataReader.FieldCount - 2];

                    for (int i = 0; i < ro_params.Length; i++)
                        ro_params[i] = SqlDataResult.DataReader.GetValue(2 + i);

                    if (!ReferencesLibs.ContainsKey(RefKey))
                        ReferencesLibs.Add(RefKey, new ElementLib(OrderKey, (string)ro.Invoke(null, new object[] { UserParam, ro_params })));
                }
            }
        }


        /// <summary>
        /// Returns null when the key is absent. One of the loaders must have created the dictionary
        /// before this is called.
        /// </summary>
        public ElementLib SearchLibelle(object Key)
        {
            if (__ReferencesLibs.ContainsKey(Key))
                return __ReferencesLibs[Key];
            return null;
        }

        #region IconizableImpl
        /// <summary>
        /// True for the four icon modes. LoadLibs uses this to store icon names instead of
        /// descriptions.
        /// </summary>
        public virtual bool Iconized()
        {
            switch (TextTransformation)
            {
                case TextTransformations.Iconize:
                case TextTransformations.IconizeYes:
                case TextTransformations.IconizeNo:
                case TextTransformations.IconizeYesNo:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The icon modes return "Coche16", "Annuler16" or "" without TransformText. Otherwise
        /// LibFormat picks the text: Shortest gives translated O/N, and default gives Oui/Non.
        /// Complete builds a sentence from the lowercased Name of a VisualElementParameter, or from
        /// the Title otherwise, so a Title of "Client" gives the translated form of "Est un(e)
        /// client". All text results pass through TransformText.
        /// </summary>
        public virtual string IconizeOrTranslate(bool Value)
        {
            switch (TextTransformation)
            {
                case TextTransformations.IconizeNo:
                    if (Value)
                        return "";
                    else
                        return "Annuler16";

                case TextTransformations.IconizeYes:
                    if (Value)
                        return "Coche16";
                    else
                        return "";

                case TextTransformations.IconizeYesNo:
                    if (Value)
                        return "Coche16";
                    else
                        return "Annuler16";

                default:
                    switch (LibFormat)
                    {
                        case ReportLibFormat.Shortest:
                            if (Value)
                                return TransformText(LoadPack.Translate(RenderCulture, "O"));
                            else
                                return TransformText(LoadPack.Translate(RenderCulture, "N"));

                        case ReportLibFormat.Complete:
                            string Column;
                            if (this is VisualElementParameter)
                                Column = ((VisualElementParameter)this).Name[RenderCulture].ToLower();
                            else
                                Column = Title[RenderCulture].ToLower();

                            if (Value)
                                return TransformText(LoadPack.StringLangFormat(RenderCulture, "Est un(e) {0}", Column));
                            else
                                return TransformText(LoadPack.StringLangFormat(RenderCulture, "N'est pas un(e) {0}", Column));

                        default:

                            if (Value)
                                return TransformText(LoadPack.Translate(RenderCulture, "Oui"));
                            else
                                return TransformText(LoadPack.Translate(RenderCulture, "Non"));
                    }
            }
        }

        /// <summary>
        /// Applies TextTransformation as the last step of most formatted strings. Upper and Lower
        /// use the current culture. EncodedPrice needs UserParams. The icon modes fall through to
        /// the default case and return the text unchanged.
        /// </summary>
        public virtual string TransformText(string Txt)
        {
            switch (TextTransformation)
            {
                case TextTransformations.None:
                    return Txt;
                case TextTransformations.Capitalize:
                    return FormatString.Style(Txt);
                case TextTransformations.CapitalizeAllWords:
                    return FormatString.StylePrenom(Txt);
                case TextTransformations.EAN13:
                    return Ean13.FormatEan(Txt);
                case TextTransformations.EncodedPrice:
                    return ProcedureFormatage.PrixAchatCode(UserParams, Txt);
                case TextTransformations.Lower:
                    return Txt.ToLower();
                case TextTransformations.Upper:
                    return Txt.ToUpper();
                default:
                    return Txt;
            }
        }

        #endregion IconizableImpl
    }
}
#endregion
