/*
 * Stores InfoLecture entries by key and in insertion order for the int indexer. Add and Clear hide
 * the base members, so only calls typed as DicInfoLecture update both.
 */
using System;
using System.Collections.Generic;

namespace RepMetier.Lecteur
{
    internal class DicInfoLecture : Dictionary<string, InfoLecture>
    {
        private readonly List<InfoLecture> _List = new List<InfoLecture>();

        public InfoLecture this[int Index]
        {
            get
            {
                 return this._List[Index]; 
            }
        }

        public new void Add(string Key, InfoLecture InfoLecture)
        {
            base.Add(Key, InfoLecture);
            this._List.Add(InfoLecture);
        }

        public new void Clear()
        {
            base.Clear();
            this._List.Clear();
        }
    }
}
