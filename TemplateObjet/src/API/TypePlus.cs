using System;

namespace TemplateObjet.API
{
	/// <summary>
	/// Static helpers only.
	/// </summary>
	public class TypePlus
	{
        /// <summary>
        /// Teste la filiation entre deux types: Type1 hérite de Type2 ?
        /// </summary>
        /// <param name="Type1"></param>
        /// <param name="Type2"></param>
        /// <returns></returns>
        public static bool Herites(Type Type1, Type Type2)
        {
            Type Tcur = Type1;

            do
            {
                // Type1 counts as inheriting from itself; interfaces are never found, because only
                // the BaseType chain is walked.
                if (Tcur.Equals(Type2)) return true;
                Tcur = Tcur.BaseType;
            } while (Tcur != null);

            return false;
        }

    }
}
