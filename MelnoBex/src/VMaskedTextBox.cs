/*
 * Subclasses MaskedTextBox without adding any behaviour.
 */
using System.Windows.Forms;

namespace MelnoBex
{
    public class VMaskedTextBox : MaskedTextBox
    {
        public VMaskedTextBox()
            : base()
        {} 
    }    
}
