/*
 * Holds a code, its description and its element strings. Elements cannot be reassigned, but its
 * contents can change.
 */
using System.Collections.Generic;

namespace mellaNia.NextGenEDI.Structure
{
    public class AideSousSegment
    {
        public string Code = "";
        public string Description = "";
        public readonly List<string> Elements = new List<string>();
    }
}
