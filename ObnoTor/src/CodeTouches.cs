/*
 * Maps characters to SendKeys strings; PressKeys sends the mapped string to the focused window and
 * returns false, sending nothing, for unmapped characters.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObnoTor
{
    public class CodeTouches : Dictionary<char, string>
    {
        public bool PressKeys(char Code)
        {
            if (ContainsKey(Code))
            {
                SendKeys.Send(this[Code]);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
