/*
 * Holds the values parsed from one HTTP request of a slot. The internal SetValue stores them, and
 * a case-folding indexer reads them. Helpers cover the Connection and Range headers and URL
 * arguments parsed on first use.
 */
using System;
using System.Collections.Generic;
using LoadResources;

namespace NetworkLayer
{
    namespace Comm
    {
        public class VNWHTTPRequest
        {
            public readonly VNWSlot EndPoint;
            private Dictionary<string,string> _Args = null;
            
            private VNWHTTPArguments _RequestArgs = null;
            public VNWHTTPArguments RequestArgs
            {
                get
                {
                    // Parsed from the "url" value on first use and cached; later SetValue calls do
                    // not refresh it.
                    if (_RequestArgs == null)
                    {
                        _RequestArgs = new VNWHTTPArguments(this["url"]);
                    }
                    return _RequestArgs;
                }
            }

            public string this[string Index]
            {
                get
                {
                    // The index is lower-cased but SetValue stores keys as given, so only keys
                    // stored in lower case can be found, and a missing key gives "". _Args is
                    // created by the first SetValue, which must come before any read.
                    string Idx=Index.ToLower();
                    
                    if (_Args.ContainsKey(Idx)) {
                        return _Args[Idx];
                    }
                    
                    return "";
                }
            }

            public bool KeepAlive {
                get
                {
                    // A missing header reads as "" and gives false.
                    if (this["connection"].ToLower() == "keep-alive") return true;
                    return false;
                }
            }

            /// <summary>
            /// Returns the first byte offset of the Range header: "bytes=500-999" and "bytes=500"
            /// give 500, and "bytes=-500" gives 0. With no header it is 0.
            /// </summary>
            public long Range
            {
                get
                {
                    if (_Args.ContainsKey("range"))
                    {
                        string Beggin = _Args["range"].Substring("bytes=".Length);

                        if (Beggin.Contains("-"))
                        {
                            string[] ExistingRange = Beggin.Split('-');

                            if (ExistingRange.Length>0 && ExistingRange[0]!="")
                            {
                                return long.Parse(ExistingRange[0]);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return long.Parse(Beggin);
                        }
                    }

                    return 0;
                }
            }

            internal VNWHTTPRequest(VNWSlot Slot)
            {
                EndPoint = Slot;
            }

            internal void SetValue(string Key,string Value)
            {
                if (_Args == null) _Args = new Dictionary<string, string>();
                if (_Args.ContainsKey(Key))
                    _Args[Key] = Value;
                else
                    _Args.Add(Key, Value);
            }
        }
    }
}
