/*
 * Typed collection of TCpt_LienComptaRFS, with no behaviour beyond the generic TClassWrites base.
 */
namespace GestionBase.ClassWrite
{
    public sealed class TCpt_LienComptaRFSs : TClassWrites<TCpt_LienComptaRFS>
    {
        public TCpt_LienComptaRFSs()
        {
        }
    }
}
