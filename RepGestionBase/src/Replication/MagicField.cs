using System;
namespace RepGestionBase.Replication
{
	/// <summary>
	/// Remplace les Field // Non utilise et n'est pas sense l'tre
	/// </summary>
	[Serializable]
	public class MagicField : Field
	{
		/// <summary>
		/// Set either directly or from a MagicNumber; it stays 0 when the two-argument constructors
		/// are used.
		/// </summary>
		public uint MagicID;

		public MagicField()
		: base()
		{
		}

		public MagicField(string champ, string value)
		: base(champ, value)
		{
		}

		public MagicField(string champ, string value, uint MagicID)
		: base(champ, value)
		{
			this.MagicID = MagicID;
		}

		public MagicField(string champ, string value, MagicNumber MagicNumber)
		: base(champ, value)
		{
			this.MagicID = MagicNumber.Magic;
		}
	}
}
