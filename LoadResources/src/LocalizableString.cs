/*
 * Holds one text per two-letter language code and returns the text that matches the requested or
 * current culture. When no code matches, it returns the first non-empty text in array order, or an
 * empty string if there is none. Reads and the setter lock on the instance and keep the last
 * matched element as a one-entry cache. Because the cache holds a reference to an element of
 * Locales, writing through it changes the array element too. Clone and MakeSame copy every
 * element, and IsSame and Append work code by code through the private string indexer.
 */
using System;
using System.Xml.Serialization;

namespace LoadResources
{
    [Serializable]
    public class LocalizableString : ICloneable
    {
        [Serializable]
        public class LocalizableStringElement : ICloneable
        {
            /// <summary>
            /// C holds a two-letter ISO language code and T the text in that language.
            /// </summary>
            public string C = "";
            public string T = "";

            /// <summary>
            /// This lets an element be created empty, as Clone does and as serializers that need a
            /// parameterless constructor require.
            /// </summary>
            public LocalizableStringElement()
            {
            }

            public LocalizableStringElement(System.Globalization.CultureInfo Culture, string Text)
            {
                C = Culture.TwoLetterISOLanguageName;
                T = Text;
            }

            public object Clone()
            {
                LocalizableString.LocalizableStringElement N = new LocalizableStringElement();
                N.C = C;
                N.T = T;
                return N;
            }
        }
		/// <summary>
		/// Locales is public so it can be serialised and set directly; each code is expected to
		/// appear once, because lookups stop at the first match.
		/// </summary>
		public LocalizableStringElement[] Locales = new LocalizableStringElement[0];

        /// <summary>
        /// The cache starts as an element with no code and no text; a lookup replaces it with the
        /// element it matched.
        /// </summary>
        LocalizableStringElement _Cache = new LocalizableStringElement();
        /// <summary>
        /// An empty CodeCulture means the current culture's language. For example, with Locales fr
        /// "Bonjour" and en "Hello", asking for "de" returns "Bonjour".
        /// </summary>
        string this[string CodeCulture]
        {
            get
            {
                lock (this)
                {
                    if (CodeCulture == "")
                        CodeCulture = global::LoadResources.LoadPack.CurrentCulture.TwoLetterISOLanguageName;
                    if (_Cache.C == CodeCulture)
                        return _Cache.T;
                    string Default = "";
                    foreach (LocalizableStringElement S in Locales)
                    {
                        if (S.C == CodeCulture)
                        {
                            _Cache = S;
                            return S.T;
                        }
                        else if (Default == "")
                        {
                            Default = S.T;
                        }
                    }
                    return Default;
                }
            }
        }

        public string this[System.Globalization.CultureInfo Culture]
        {
            get
            {
                lock (this)
                {
                    if (Culture == null)
                        Culture = global::LoadResources.LoadPack.CurrentCulture;
                    string CodeCulture = Culture.TwoLetterISOLanguageName;

                    if (_Cache.C == CodeCulture)
                        return _Cache.T;
                    string Default = "";
                    foreach (LocalizableStringElement S in Locales)
                    {
                        if (S.C == CodeCulture)
                        {
                            _Cache = S;
                            return S.T;
                        }
                        else if (Default == "")
                        {
                            Default = S.T;
                        }
                    }
                    return Default;
                }
            }
            // An existing element for the language is updated in place. Otherwise the array is
            // copied into one that is longer by one, with the new element at the end; the cache is
            // left as it was, and the next read finds the new element by scanning.
            set
            {
                lock (this)
                {
                    if (Culture == null)
                        Culture = global::LoadResources.LoadPack.CurrentCulture;
                    string CodeCulture = Culture.TwoLetterISOLanguageName;
                    if (_Cache.C == CodeCulture)
                    {
                        _Cache.T = value;
                        return;
                    }

                    foreach (LocalizableStringElement S in Locales)
                    {
                        if (S.C == CodeCulture)
                        {
                            S.T = value;
                            return;
                        }
                    }
                    LocalizableStringElement[] N = new LocalizableStringElement[Locales.Length + 1];
                    for (int i = 0; i < Locales.Length; i++)
                    {
                        N[i] = Locales[i];
                    }
                    N[Locales.Length] = new LocalizableStringElement(Culture, value);
                    Locales = N;
                }
            }
        }

        public override string ToString()
        {
            return this[""];
        }

        /// <summary>
        /// Each element is cloned, so edits to the copy leave this instance alone. The copy starts
        /// with a fresh, empty cache.
        /// </summary>
        public object Clone()
        {
            LocalizableString N = new LocalizableString();
            lock (this)
            {
                N.Locales = new LocalizableStringElement[Locales.Length];
                for (int i = 0; i < Locales.Length; i++)
                {
                    N.Locales[i] = Locales[i].Clone() as LocalizableStringElement;
                }
            }
            return N;
        }

        public LocalizableString()
        {
        }

        public void MakeSame(LocalizableString Other)
        {
            lock (this)
            {
                // The cache is reset because it may point at an element of the array being
                // replaced.
                _Cache = new LocalizableStringElement();
                Locales = new LocalizableStringElement[Other.Locales.Length];
                for (int i = 0; i < Locales.Length; i++)
                {
                    Locales[i] = new LocalizableStringElement();
                    Locales[i].C = Other.Locales[i].C;
                    Locales[i].T = Other.Locales[i].T;
                }
            }
        }

        /// <summary>
        /// Arrays of equal length match when each own text equals Other's text for the same code.
        /// Other's lookup falls back to its first non-empty text, so a code missing from Other can
        /// still compare equal.
        /// </summary>
        public bool IsSame(LocalizableString Other)
        {
            if (Locales.Length != Other.Locales.Length)
            {
                return false;
            }
            else
            {
                foreach (LocalizableStringElement L in Locales)
                {
                    if (Other[L.C] != L.T)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void Append(string BitString)
        {
            foreach (LocalizableStringElement L in Locales)
            {
                L.T += BitString;
            }
        }

        /// <summary>
        /// Each language gets Other's text for the same code. If Other lacks that code it gets
        /// Other's fallback text, so for this fr "Prix " and en "Price " with Other fr "total", the
        /// English text becomes "Price total".
        /// </summary>
        public void Append(LocalizableString BitString)
        {
            foreach (LocalizableStringElement L in Locales)
            {
                L.T += BitString[L.C];
            }
        }
    }
}
