using System;
using System.Collections.Generic;

namespace NetworkLayer
{
    namespace Comm
    {
        /// <summary>
        /// Arguments de la chaîne de requête d'une URL HTTP ("/page?a=1&amp;b=2"), décodés. Les clés
        /// sont comparées sans tenir compte de la casse ; une clé absente donne "".
        /// </summary>
        public class VNWHTTPArguments
        {
            private Dictionary<string, string> _Args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public string this[string Key]
            {
                get
                {
                    string Value;
                    if (_Args.TryGetValue(Key, out Value))
                        return Value;
                    return "";
                }
            }

            public VNWHTTPArguments(string Url)
            {
                int QueryStart = Url.IndexOf('?');
                if (QueryStart < 0)
                    return;

                foreach (string Arg in Url.Substring(QueryStart + 1).Split('&'))
                {
                    if (Arg == "")
                        continue;
                    int ValueStart = Arg.IndexOf('=');
                    string Key = ValueStart < 0 ? Arg : Arg.Substring(0, ValueStart);
                    string Value = ValueStart < 0 ? "" : Arg.Substring(ValueStart + 1);
                    _Args[_Decode(Key)] = _Decode(Value);
                }
            }

            private static string _Decode(string Text)
            {
                return Uri.UnescapeDataString(Text.Replace('+', ' '));
            }
        }
    }
}
