/*
 * Immutable pair of an Int32 Id and a field name, both fixed by the public constructor.
 */
using System;

namespace RepMetier.Lecteur
{
    internal class Lien
    {
        public readonly Int32 Id;
        public readonly String Champ = "";

        private Lien() { }

        public Lien(Int32 Id, String Champ)
        {
            this.Id = Id;
            this.Champ = Champ;
        }
    }
}
