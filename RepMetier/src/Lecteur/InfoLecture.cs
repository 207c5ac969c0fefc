/*
 * Holds a list of Int64 numbers and a dictionary from Int64 to TClassTable, both created empty.
 */
using System;
using System.Collections.Generic;

namespace RepMetier.Lecteur
{
    internal class InfoLecture
    {
        public readonly List<Int64> ListeNo = new List<Int64>();
        public readonly Dictionary<Int64, TClassTable> DicClassTable = new Dictionary<Int64, TClassTable>();
    }
}
