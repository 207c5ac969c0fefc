/*
 * Holds a set of boolean permissions indexed by CSTRights values, persisted as a string of one
 * character per right. Rights objects are built from a list of rights, a uniform default or a
 * saved string, then checked per right, per table, or against any/all of a list. Rights can be
 * added, revoked or combined with another Rights object. The static ChangeStringRight overloads
 * edit a saved string directly without building an object. NoRightsNeeded is set by both
 * constructors and kept by LogicalAnd and RevokeExcept.
 */
using System;

namespace JaldaNex
{
    public class Rights
    {
        /// <summary>
        /// One slot per enum value: the last value Enum.GetValues returns, plus one; if that value
        /// is 9 the array has 10 slots.
        /// </summary>
        private bool[] _Rights = new bool[(int)Enum.GetValues(typeof(CSTRights)).GetValue(Enum.GetValues(typeof(CSTRights)).Length-1)+1];

        public bool this[CSTRights iRights]
        {
            get { return _Rights[(int)iRights]; }
            set { lock (this) { _Rights[(int)iRights] = value; } }
        }

        public bool this[string Table]
        {
            // Every right that CSTDroitsEcritureFichiers.Get returns for the table must be held;
            // an empty list yields true.
            get
            {
                bool bRes = true;
                foreach(CSTRights right in CSTDroitsEcritureFichiers.Get(Table))
                    if (!_Rights[(int) right])
                    {
                        bRes = false;
                        break;
                    }
                return bRes;
            }        
        }

        public Rights(params CSTRights[] RightsToAdd)
        {
            for (int i = 0; i < _Rights.Length; i++)
                _Rights[i] = false;
            // Set after clearing so every constructed object reports NoRightsNeeded as held.
            _Rights[(int)CSTRights.NoRightsNeeded] = true;
            Add(RightsToAdd);
        }

        public Rights(bool bValue)
        {
            for (int i = 0; i < _Rights.Length; i++)
                _Rights[i] = bValue;
            _Rights[(int)CSTRights.NoRightsNeeded] = true;
        }

        public static Rights FromString(string RightsStr, bool bDefault)
        {
            Rights NewRights =new Rights(bDefault);
            // Character position n of the string is the right whose value is n: 'Y' or 'y' grants
            // it, any other character revokes it, even NoRightsNeeded. Rights past the string's
            // end keep bDefault; with bDefault false, "-Y" grants only value 1 and NoRightsNeeded.
            foreach (CSTRights rights in Enum.GetValues(typeof(CSTRights)))
            {
                if (RightsStr.Length>(int) rights)
                {
                    if (RightsStr[(int) rights]=='Y' || RightsStr[(int) rights]=='y')
                    {
                        NewRights._Rights[(int)rights] = true;
                    }
                    else
                    {
                        NewRights._Rights[(int)rights] = false;
                    }
                }
            }
            return NewRights;
        }

        public static string ChangeStringRight(string RightsStr, CSTRights RightToChange, bool RightValue)
        {
            // The result always has one character per slot: a shorter input is padded with '-', a
            // longer one is cut off. With 4 slots, "YN" becomes "YN--" before the change.
            char[] NewRight = new char[(int)Enum.GetValues(typeof(CSTRights)).GetValue(Enum.GetValues(typeof(CSTRights)).Length-1)+1];
            int i = 0;
            foreach(char car in NewRight)
            {
                if (i<RightsStr.Length)
                {
                    NewRight[i] = RightsStr[i];
                }
                else
                {
                    NewRight[i] = '-';
                }
                i++;
            }
            // Writes 'N' for a revoked right, whereas SaveToString writes '-'; FromString reads
            // both as not granted.
            if (RightValue)
                NewRight[(int)RightToChange] = 'Y';
            else
                NewRight[(int)RightToChange] = 'N';

            return new string( NewRight);
        }

        public static string ChangeStringRight(string RightsStr, bool RightValue, params CSTRights[] RightsToAdd)
        {
            char[] NewRight = new char[(int)Enum.GetValues(typeof(CSTRights)).GetValue(Enum.GetValues(typeof(CSTRights)).Length-1)+1];
            int i = 0;
            foreach(char car in NewRight)
            {
                if (i<RightsStr.Length)
                {
                    NewRight[i] = RightsStr[i];
                }
                else
                {
                    NewRight[i] = '-';
                }
                i++;
            }
            // Each listed right gets the same value; an empty list returns the padded copy
            // unchanged.
            foreach(CSTRights rights in RightsToAdd)
            {
                if (RightValue)
                    NewRight[(int)rights] = 'Y';
                else
                    NewRight[(int)rights] = 'N';
            }
           
            return new string( NewRight);
        }

        public string SaveToString()
        {
            string res = "";
            lock (this) 
            {
                // Produces 'Y' or '-' per slot in value order, the format FromString reads back.
                foreach (bool right in _Rights)
                {
                    if (right)
                        res = res +'Y';
                    else
                        res = res + '-';
                }
            }
            return res;
        }

        public override string ToString()
        {
            return SaveToString();
        }

        public bool ContainsAtLeastOne(params CSTRights[] ControlRights)
        {
            // An empty list counts as satisfied, matching ContainsAll, which also returns true
            // when given nothing.
            if (ControlRights.Length==0)
                return true;
            foreach(CSTRights right in ControlRights)
                if (_Rights[(int)right])
                    return true;
            return false;
        }

        public bool ContainsAll(params CSTRights[] ControlRights)
        {
            foreach(CSTRights right in ControlRights)
                if (!_Rights[(int)right])
                    return false;
            return true;
        }

        public void Add(params CSTRights[] RightsToAdd)
        {
            foreach(CSTRights right in RightsToAdd)
                _Rights[(int)right] = true;
        }

        public void Revoke(params CSTRights[] RightsToRevoke)
        {
            foreach(CSTRights right in RightsToRevoke)
                _Rights[(int)right] = false;
        }

        public void LogicalAnd(Rights OtherRights)
        {
            lock(this)
            {
                lock(OtherRights)
                {
                    // The intersection is built in a separate array and swapped in at the end.
                    // OtherRights must have at least as many slots as this object.
                    bool[] tmpRights = new bool[_Rights.GetLength(0)];
                    for(int i = 0; i<_Rights.GetLength(0); i++)
                    {
                        // NoRightsNeeded survives even if either side lacks it.
                        if (i==(int) CSTRights.NoRightsNeeded ||(_Rights[i] && OtherRights._Rights[i]))
                            tmpRights[i] = true;
                        else
                            tmpRights[i] = false;
                    }
                    _Rights = tmpRights;
                }
            }
        } 

        public void RevokeExcept(params CSTRights[] RightsToGrant)
        {
            // Rights to keep: those listed plus NoRightsNeeded and Connected. This method only
            // clears rights; it never grants any.
            Rights RightsToKeep = new Rights(RightsToGrant);
            RightsToKeep[CSTRights.NoRightsNeeded] = true;
            RightsToKeep[CSTRights.Connected] = true;
            for(int i = 0; i < _Rights.Length; i++)
            {
                if (_Rights[i] == true && !RightsToKeep[(CSTRights) i] )
                    _Rights[i] = false;
            }
        }

        public void LogicalOr(Rights OtherRights)
        {
            // Union of both sets. When the other array is as long or longer, this object takes a
            // copy of it and ORs its old values in, so the array grows to the other's length.
            if (_Rights.GetLength(0) > OtherRights._Rights.GetLength(0))
            {
                for(int i = 0; i < OtherRights._Rights.GetLength(0); i++)
                    _Rights[i] |= OtherRights._Rights[i];
            }
            else
            {
                bool[] OldRights = _Rights;
                _Rights = new bool[OtherRights._Rights.GetLength(0)];
                OtherRights._Rights.CopyTo(_Rights, 0);
                for(int i = 0; i < OldRights.GetLength(0); i++)
                    _Rights[i] |= OldRights[i];
            }
        }

    }
}
