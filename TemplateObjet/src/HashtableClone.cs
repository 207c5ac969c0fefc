using System.Collections;

namespace TemplateObjet
{
	/// <summary>
	/// Description résumée de HashtableClone.
	/// </summary>
	public class HashTableClone : Hashtable
	{
		public HashTableClone()
		{
		}

		public override object Clone()
		{
			return AutoObject.StaticClone(this);
		}
	}
}
