using RepCommon;
using GestionBase.ClassWrite;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Collection de code de carte.
    /// </summary>
    public class TCodeCartes : TClassWrites<TCodeCarte>
    {
    }
}
