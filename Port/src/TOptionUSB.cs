using System;

namespace Port
{
    /// <summary>
    /// Paramètres d'un port USB, lus et écrits par SerialiseurOption. Sans paramétrage propre :
    /// il se comporte comme TOptionPort et n'imprime rien.
    /// </summary>
    [Serializable]
    public class TOptionUSB : TOptionPort
    {
    }
}
