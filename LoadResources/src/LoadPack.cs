/*
 * Central static access point for product metadata, icon images and translated text; every member
 * is static, and the static constructor sets everything up before the first member is used. That
 * constructor reads company, product and version from the executing assembly's attributes. It
 * picks a culture from a "--lang xx-XX" argument or the application culture, loads the "IconPack"
 * assembly, builds the default translation table from a localisation XML file and lists the
 * languages and formatting cultures on offer. Image lookups go through one ResourceManager that
 * LoadIconPack replaces. Translate, StringFormat and FormatDuration look strings up in the table
 * for the current or a given culture, and return the source text whenever no translation exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace LoadResources
{
    public class LoadPack
    {
        public const string TestingReleaseTag = "testing";
        public const string UnstableTag = "unstable";

        public static System.Version PostgreSQL_Conseillee = new System.Version("9.1.5");

        public static readonly string SupportEmail = "support@vendor.example";

        // Minimums memoires pour les systemes hotes
        public static readonly int RepClientMinMemory = 512;
        public static readonly int RepDaemonMinMemory = 512;

        #region Assemblys entries

        /// <summary>
        /// These are empty until the static constructor fills them from the executing assembly's
        /// attributes; being readonly, nothing else can change them afterwards.
        /// </summary>
        public static readonly string PublisherName = "";
        public static readonly string ProductName = "";
        public static readonly string ProductRelease = "";
        public static readonly string ProductTrunk = "";

        #endregion // Assemblys entries

        #region Icon management system

        /// <summary>
        /// Both stay null until LoadIconPack succeeds, and GetAllImages, GetImage and Icons read
        /// IconPackManager without checking it, so they need a pack to have been loaded.
        /// </summary>
        static ResourceManager IconPackManager = null;
        static Assembly IconPackAssembly = null;

        public static string CurrentIconPack
        {
            get { return _CurrentIconPack; }
        }
        /// <summary>
        /// This is assigned only after both the assembly and its ResourceManager have been created,
        /// so a failed load leaves the previous pack name in place.
        /// </summary>
        static string _CurrentIconPack = "";

        #endregion // Icon management system

        #region LangPack management system

        /// <summary>
        /// This maps source text to translated text for one language. DefaultLanguage set to true
        /// means the source strings already are that language, so Translate returns its input
        /// without looking anything up.
        /// </summary>
        private class Localiser : Dictionary<string, string>
        {
            public readonly bool DefaultLanguage = false;

            public Localiser(bool DefaultLanguage)
            {
                this.DefaultLanguage = DefaultLanguage;
            }
        }

        /// <summary>
        /// This is the table Translate(string) uses; it is null while the static constructor runs,
        /// until LoadLangManager returns.
        /// </summary>
        static Localiser DefaultLangPack = null;
        /// <summary>
        /// This caches one table per language, keyed by the three-letter ISO language name, so each
        /// localisation file is parsed at most once.
        /// </summary>
        static Dictionary<string, Localiser> LangPacks = new Dictionary<string, Localiser>();

        /// <summary>
        /// This builds the table for a culture, stores it in LangPacks and returns it. When no file
        /// can be read, it stores and returns DefaultLangPack instead, which is still null during
        /// the static constructor's own call.
        /// </summary>
        private static Localiser LoadLangManager(CultureInfo Culture)
        {
            Localiser Out = null;
            // French needs no file: an empty table marked as the default language makes the source
            // strings pass through unchanged.
            if (Culture.Name == "fr-FR")
            {
                Out = new Localiser(true);
            }
            else
            {
                XmlDocument d = new XmlDocument();
                // A null resolver keeps XmlDocument from fetching external DTDs or entities
                // referenced by the file.
                d.XmlResolver = null;
                try
                {
                    // The path under ../../sources/LangPack is tried first, and the file beside
                    // the executable only if that load throws. If both fail, the outer catch
                    // leaves Out null.
                    try
                    {
                        d.Load(Path.GetDirectoryName(Application.ExecutablePath) + "/../../sources/LangPack/localisations-" + Culture.TwoLetterISOLanguageName + ".xml");
                    }
                    catch
                    {
                        d.Load(Path.GetDirectoryName(Application.ExecutablePath) + "/localisations-" + Culture.TwoLetterISOLanguageName + ".xml");
                    }
                    // Out is created before parsing. A later exception, such as Add meeting a key
                    // that is already present, leaves the entries read up to that point in place
                    // rather than discarding the table.
                    Out = new Localiser(false);
                    foreach (XmlNode nn in d)
                    {
                        foreach (XmlNode n in nn)
                        {
                            // Only the children of top-level nodes are scanned. Each "data"
                            // element needs at least two child nodes: the first node's text is the
                            // key and the second node's text is the translation.
                            if (n.LocalName == "data" && n.ChildNodes.Count > 1)
                            {
                                string c = n.ChildNodes[0].InnerText;
                                string t = n.ChildNodes[1].InnerText;
                                if (t != null)
                                    Out.Add(c, t);
                            }
                        }
                    }
                }
                catch { }
            }
            if (Out == null)
                Out = DefaultLangPack;
            // Dictionary.Add throws if the language is already present, so callers check LangPacks
            // before calling, as Translate(CultureInfo, string) does.
            LangPacks.Add(Culture.ThreeLetterISOLanguageName, Out);
            return Out;
        }

        #endregion

        #region Culture management system

        /// <summary>
        /// The static constructor fills these. NeutralCultures holds the languages offered for the
        /// interface, and FormatCultures holds every specific culture of those languages.
        /// </summary>
        public static CultureInfo[] NeutralCultures = null;
        public static CultureInfo[] FormatCultures = null;

        /// <summary>
        /// This is the neutral culture for CurrentCulture's language, for example "en" when
        /// CurrentCulture is "en-GB".
        /// </summary>
        public static CultureInfo CurrentLangage;
        public static CultureInfo CurrentCulture;

        #endregion

        #region Contructor

        /// <summary>
        /// The steps here run in order: assembly metadata, culture choice, icon pack, default
        /// translation table, then the culture lists. Only the French fallback throws out of the
        /// constructor, which makes the whole type unusable; the other failures are shown in a
        /// message box or ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static LoadPack()
        {
            try
            {
                #region Retrieve Assembly Informations

                // When several attributes are returned, each loop keeps the last one.
                PublisherName = "";
                foreach (System.Attribute Attribut in System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), true))
                {
                    PublisherName = (Attribut as AssemblyCompanyAttribute).Company;
                }
                ProductName = "";
                foreach (System.Attribute Attribut in System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), true))
                {
                    ProductName = (Attribut as AssemblyProductAttribute).Product.Trim();
                }
                ProductRelease = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
                ProductTrunk = "r" + ProductRelease.Split(new char[] { '.' }, 2)[0];

                #endregion // Retrieve Assembly Informations
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
            System.Globalization.CultureInfo culture = Application.CurrentCulture;
            {
                #region Retrieve command line langage
                {
                    try
                    {
                        // Exactly five characters after "--lang " are read, for example "--lang
                        // en-US" gives "en-US". A shorter tail or an unknown culture name leaves
                        // the application culture in use.
                        string tag = "--lang ";
                        int p = System.Environment.CommandLine.IndexOf(tag);
                        if (p >= 0 && System.Environment.CommandLine.Length >= p + tag.Length + 5)
                        {
                            string langcountry = System.Environment.CommandLine.Substring(p + tag.Length, 5);
                            try
                            {
                                culture = System.Globalization.CultureInfo.GetCultureInfo(langcountry);
                            }
                            catch
                            {
                            }
                        }
                        #endregion //Retrieve command line langage
                        // LoadIconPack's error message goes through Translate while
                        // DefaultLangPack is still null. Translate's catch then returns the French
                        // text untranslated.
                        LoadPack.LoadIconPack("IconPack");
                    }
                    catch (System.Exception e)
                    {
                        // Icon pack errors are reported only if a form is already open; otherwise
                        // they are ignored and the image methods stay without a manager.
                        if (Application.OpenForms.Count > 0)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }

                    DefaultLangPack = null;
                    // This returns null only when the culture's file could not be read, since
                    // DefaultLangPack is still null at this point. In that case French becomes
                    // both the culture and the pass-through default table.
                    DefaultLangPack = LoadLangManager(culture);
                    if (DefaultLangPack == null)
                    {
                        try
                        {
                            culture = System.Globalization.CultureInfo.GetCultureInfo("fr-FR");
                        }
                        catch (Exception e)
                        {
                            throw new Exception("Impossible de localiser la culture française sur ce système !", e);
                        }
                        DefaultLangPack = new Localiser(true);
                    }
                    CurrentCulture = culture;
                    // The neutral culture is derived after the fallback, so it matches whichever
                    // culture was finally kept.
                    CurrentLangage = System.Globalization.CultureInfo.GetCultureInfo(CurrentCulture.TwoLetterISOLanguageName);

                    try
                    {
                        List<CultureInfo> Cultures = new List<CultureInfo>();
                        foreach (CultureInfo C in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures))
                        {
                            // A language is offered when a localisation file for it sits beside
                            // the executable (only that folder is checked here), and the current
                            // language is always included even without a file.
                            if (System.IO.File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "/localisations-" + C.TwoLetterISOLanguageName.ToLower() + ".xml") || C.TwoLetterISOLanguageName == CurrentLangage.TwoLetterISOLanguageName)
                                Cultures.Add(C);
                        }
                        // This guarantees at least one entry even if the current language's
                        // neutral culture is not among those the system enumerates.
                        if (Cultures.Count < 1)
                            Cultures.Add(CurrentLangage);
                        NeutralCultures = Cultures.ToArray();
                        Cultures.Clear();

                        // A specific culture is kept when its language matches any offered
                        // language; for example, offering "fr" brings in "fr-FR", "fr-CA" and the
                        // other French variants.
                        foreach (CultureInfo C in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
                        {
                            foreach (CultureInfo N in NeutralCultures)
                            {
                                if (C.TwoLetterISOLanguageName == N.TwoLetterISOLanguageName)
                                {
                                    Cultures.Add(C);
                                    break;
                                }
                            }
                        }
                        FormatCultures = Cultures.ToArray();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
        }

        #endregion // Contructor

        #region IconPacker

        /// <summary>
        /// This returns every Image in the current pack for CurrentCulture, with parent cultures
        /// tried and the resource set created if needed, sorted by resource name. Icons and other
        /// non-Image entries are left out.
        /// </summary>
        public static KeyValuePair<string, Image>[] GetAllImages()
        {
            List<KeyValuePair<string, Image>> K = new List<KeyValuePair<string, Image>>();
            foreach (System.Collections.DictionaryEntry o in IconPackManager.GetResourceSet(CurrentCulture, true, true))
            {
                if (o.Value != null && o.Value is Image)
                    K.Add(new KeyValuePair<string, Image>((string)o.Key, (Image)o.Value));
            }
            K.Sort(new KVP_String_Image());
            return K.ToArray();
        }

        private class KVP_String_Image : IComparer<KeyValuePair<string, Image>>
        {
            public int Compare(KeyValuePair<string, Image> x, KeyValuePair<string, Image> y)
            {
                // string.CompareTo is culture-sensitive, so the order follows the thread's current
                // culture rules and not ordinal byte order.
                return x.Key.CompareTo(y.Key);
            }
        }

        /// <summary>
        /// This loads the named assembly and reads resources with base name "&lt;name&gt;.Icones".
        /// Any failure is rethrown with a translated message and the original exception as inner
        /// exception, and the current pack is left unchanged.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static void LoadIconPack(string IconPackFile)
        {
            try
            {
                IconPackAssembly = System.Reflection.Assembly.Load(IconPackFile);
                IconPackManager = new ResourceManager(IconPackFile + ".Icones", IconPackAssembly);
                _CurrentIconPack = IconPackFile;
            }
            catch (System.Exception e)
            {
                throw new Exception(StringFormat("Impossible de trouver le pack d'icônes «{0}» !", IconPackFile), e);
            }
        }

        /// <summary>
        /// A missing resource makes GetObject return null, which becomes an ArgumentException. A
        /// resource that is not an Image throws from the cast instead.
        /// </summary>
        public static Image GetImage(string Identifier)
        {
            Image I = (Image)IconPackManager.GetObject(Identifier);
            if (I == null)
                throw new ArgumentException(StringFormat("Impossible de charger l'image {0} depuis le pack d'icônes. Votre version d'IconPack.dll n'est visiblement pas la bonne, contactez votre fournisseur pour en obtenir la dernière version.", Identifier));
            return I;
        }

        public static Image Images(string Identifier)
        {
            return Images(Identifier, 64);
        }
        /// <summary>
        /// Size is rounded down to a stored size of 64, 48, 32 or 16, and Identifier plus that
        /// number is requested. On failure the size steps up by 16 until the 64 variant has also
        /// failed. If no variant exists, the plain Identifier is loaded, which throws if it is
        /// missing too. Images larger than Size are scaled to a Size by Size square; smaller ones
        /// are returned at their own size. For example, Size 40 tries "name32", then "name48", then
        /// "name64".
        /// </summary>
        public static Image Images(string Identifier, int Size)
        {
            Image I = null;
            int S = Size;
            while (I == null)
            {
                if (S >= 64)
                {
                    S = 64;
                }
                else if (S >= 48)
                {
                    S = 48;
                }
                else if (S >= 32)
                {
                    S = 32;
                }
                else
                {
                    S = 16;
                }
                try
                {
                    I = LoadPack.GetImage(Identifier + S.ToString());
                }
                catch
                {
                    // S is already a multiple of 16 here, so adding 16 moves to the next stored
                    // size, and the top of the loop snaps it again.
                    if (S < 64)
                        S += 16;
                    else
                        break;
                }
            }
            if (I == null)
            {
                I = LoadPack.GetImage(Identifier);
            }
            // The image is returned unscaled if it fits, even when it is smaller than Size, for
            // example a 32-pixel image for Size 40.
            if (I.Width <= Size && I.Height <= Size)
                return I;
            // The scaling ignores aspect ratio: the whole source is stretched onto a transparent
            // square.
            Bitmap B = new Bitmap(Size, Size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(B))
            {
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.Clear(Color.Transparent);
                g.DrawImage(I, new Rectangle(0, 0, Size, Size), new Rectangle(0, 0, I.Width, I.Height), GraphicsUnit.Pixel);
            }
            return B;
        }

        /// <summary>
        /// As in GetImage, a missing resource raises an ArgumentException, and a resource of
        /// another type fails on the cast to Icon.
        /// </summary>
        public static Icon Icons(string Identifier)
        {
            Icon I = (Icon)IconPackManager.GetObject(Identifier);
            if (I == null)
                throw new ArgumentException(StringFormat("Impossible de charger de l'image {0} depuis le pack d'icônes. Votre version d'IconPack.dll n'est visiblement pas la bonne, contactez votre fournisseur pour en obtenir la dernière version.", Identifier));
            return I;
        }

        #endregion // Iconpacker

        #region utilities

        /// <summary>
        /// These overloads format using LoadPack.CurrentCulture.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider")]
        public static string FormatSize(bool IOSize, long Size)
        {
            return FormatSize(LoadPack.CurrentCulture, IOSize, Size);
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider")]
        public static string FormatSize(bool IOSize, double Size)
        {
            return FormatSize(LoadPack.CurrentCulture, IOSize, Size);
        }
        public static string FormatSize(CultureInfo Culture, bool IOSize, long Size)
        {
            return FormatSize(Culture, IOSize, Convert.ToDouble(Size));
        }
        /// <summary>
        /// IOSize selects steps of 1000 with the "io." suffix, otherwise steps of 1024 with "o.".
        /// Bytes and kilo values have no decimals, and mega, giga and tera values have two.
        /// </summary>
        public static string FormatSize(CultureInfo Culture, bool IOSize, double Size)
        {
            double S = Size;
            double N;
            string A;
            if (IOSize)
            {
                N = 1000;
                A = "io.";
            }
            else
            {
                N = 1024;
                A = "o.";
            }
            // Each step divides only while the quotient is strictly above 1. So 1024 with IOSize
            // false stays "1024 o.", while 3072 becomes 3 and formats as "3 ko.".
            if (S / N > 1)
            {
                S /= N;

                if (S / N > 1)
                {
                    S /= N;

                    if (S / N > 1)
                    {
                        S /= N;

                        // The last step divides once more without storing, and anything larger
                        // stays in tera units. For example, 2,000,000,000,000 with steps of 1000
                        // reaches S = 2000 here and prints "2.00 t" plus "io." (with the culture's
                        // decimal separator).
                        if (S / N > 1)
                        {
                            return string.Format(Culture, "{0:F2} t", S / N) + A;
                        }
                        else
                        {
                            return string.Format(Culture, "{0:F2} g", S) + A;
                        }
                    }
                    else
                    {
                        return string.Format(Culture, "{0:F2} m", S) + A;
                    }
                }
                else
                {
                    return string.Format(Culture, "{0:F0} k", S) + A;
                }
            }
            else
            {
                return string.Format(Culture, "{0:F0} ", S) + A;
            }
        }

        /// <summary>
        /// Only non-zero days, hours, minutes and seconds are written, each followed directly by
        /// its translated unit word and then a space. With the French pass-through table, 90
        /// seconds gives "1mins 30secs".
        /// </summary>
        public static string FormatDuration(TimeSpan Duration)
        {
            string Out = "";
            if (Duration.Days > 0)
            {
                Out += Duration.Days.ToString() + Translate("jours") + " ";
            }
            if (Duration.Hours > 0)
            {
                Out += Duration.Hours.ToString() + Translate("heures") + " ";
            }
            if (Duration.Minutes > 0)
            {
                Out += Duration.Minutes.ToString() + Translate("mins") + " ";
            }
            if (Duration.Seconds > 0)
            {
                Out += Duration.Seconds.ToString() + Translate("secs") + " ";
            }
            // Milliseconds appear only for durations under one second, so zero gives "0ms" and 1.5
            // s gives just "1secs". A negative span adds nothing above and shows only negative
            // milliseconds here.
            if (Duration.TotalSeconds < 1)
            {
                Out += Duration.TotalMilliseconds.ToString() + Translate("ms");
            }
            return Out.Trim();
        }

        /// <summary>
        /// Duration is a number of seconds, which the TimeSpan constructor spreads into minutes,
        /// hours and days.
        /// </summary>
        public static string FormatDuration(int Duration)
        {
            TimeSpan S = new TimeSpan(0, 0, Duration);
            return FormatDuration(S);
        }
        #endregion

        #region Traductions

        /// <summary>
        /// The table for Culture's language is loaded on first use. A missing key, an empty
        /// translation or any exception, including a null table stored after a failed load, returns
        /// the source text unchanged.
        /// </summary>
        public static string Translate(CultureInfo Culture, string value)
        {
            try
            {
                string lang = Culture.ThreeLetterISOLanguageName;
                if (!LangPacks.ContainsKey(lang))
                {
                    LoadLangManager(Culture);
                }
                if (!LangPacks[lang].ContainsKey(value))
                    return value;
                string r = LangPacks[lang][value];
                if (r == "")
                    return value;
                return r;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// This uses the table chosen at start-up. A default-language table, a missing key or an
        /// empty translation returns value as it is, and a null DefaultLangPack lands in the catch
        /// with the same result.
        /// </summary>
        public static string Translate(string value)
        {
            try
            {
                if (DefaultLangPack.DefaultLanguage == true)
                    return value;
                if (!DefaultLangPack.ContainsKey(value))
                    return value;
                string r = DefaultLangPack[value];
                if (r == "")
                    return value;
                return r;
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// Txt goes to string.Format untranslated, so with non-null args it must be a valid format
        /// string for them.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string PseudoTranslate(string Txt, params object[] args)
        {
            // Called with a null args (PseudoTranslate(Txt, null), 077's pushers), the text is
            // given as it is.
            return args == null ? Txt : string.Format(Txt, args);
        }

        /// <summary>
        /// Txt is returned as given; no lookup takes place.
        /// </summary>
        public static string MarkForTranslation(string Txt)
        {
            return Txt;
        }

        /// <summary>
        /// The format string is translated before the arguments are inserted, so each translation
        /// must keep the same {n} placeholders as its source text or string.Format throws.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string StringFormat(string Txt, params object[] args)
        {
            return string.Format(Translate(Txt), args);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string StringFormat(System.Globalization.NumberFormatInfo NumberFormatInfo, string Txt, params object[] args)
        {
            return string.Format(NumberFormatInfo, Translate(Txt), args);
        }

        /// <summary>
        /// This is the same as StringFormat, but the lookup uses Culture's table, loading it on
        /// first use, instead of the default table.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string StringLangFormat(CultureInfo Culture, string Txt, params object[] args)
        {
            return string.Format(Translate(Culture, Txt), args);
        }

        #endregion // Traductions

        /// <summary>
        /// Error message texts; added for 021 SqlPhotosCollection (CollectionSqlPhotos.CreateNew),
        /// which names it and its TransPassive.
        /// </summary>
        public static class ERR_MESSAGE
        {
            /// <summary>The message for a value left empty: "Le nom du diaporama de photos n'a pas été renseigné !".</summary>
            public static string TransPassive(string Sujet, string Complement)
            {
                // The whole sentence is the translation key, and Sujet and Complement are inserted
                // into its placeholders afterwards.
                return StringFormat("Le {0} {1} n'a pas été renseigné !", Sujet, Complement);
            }
        }
    }

}
