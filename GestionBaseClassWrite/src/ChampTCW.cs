/*
 * Holds one column description: a Name, the reflected FieldInfo it maps to and an Upper flag. The
 * three constructors differ only in whether Upper is set; it defaults to false.
 */
using System.Reflection;

using TemplateObjet;

namespace GestionBase.ClassWrite
{
    public class ChampTCW
    {
        [NonClone] public FieldInfo FieldInfo;
        public string Name = "";
        public bool Upper;

        public ChampTCW() { }

        public ChampTCW(string Name, FieldInfo FieldInfo)
        {
            this.Name = Name;
            this.FieldInfo = FieldInfo;
        }

        public ChampTCW(string Name, FieldInfo FieldInfo, bool Upper)
        {
            this.Name = Name;
            this.FieldInfo = FieldInfo;
            this.Upper = Upper;
        }
    }
}
