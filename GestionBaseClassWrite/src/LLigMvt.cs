/*
 * Concrete subclass of ALigMvt that adds no members and inherits all of its behaviour.
 */
using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class LLigMvt : ALigMvt
    {

    }
}
