/*
 * Reads the base numeric value back as a string, and stores any assigned value as a decimal in the
 * base control.
 */
using System;
using RenraLix;
using MelnoBex;

namespace PlanAchat
{
    public class AvRControlNumeriqueString :  AvRControlNumerique
    {
        public override object Donnee
        {
            get
            {
                return Convert.ToString(base.Donnee);
            }
            set
            {
                try
                {
                    // Input that Convert.ToDecimal rejects is dropped here, so the previous value
                    // stays in place.
                    base.Donnee = Convert.ToDecimal(value);
               }
                catch
                {}
            }
        }
    }
}
