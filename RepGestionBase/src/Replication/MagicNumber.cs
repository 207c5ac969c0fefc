using TemplateObjet;
using RepCommon;
using RepGestionSQL;
using LoadResources;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Création d'un magic number
	/// </summary>
#if MONOLITHIQUE
	public sealed class MagicNumber
#else
	public sealed class MagicNumber
#endif
	{
		private static uint MaxMagic = 0;
		private static System.Threading.Mutex _Mutex = new System.Threading.Mutex();

		/// <summary>
		/// Indique si c'est le replicateur qui appelle cette fonction
		/// </summary>
		static public bool Replicateur = false;

		/// <summary>
		/// le numero du Magic
		/// </summary>
		public readonly uint Magic;

		private MagicNumber() { }
		internal MagicNumber(uint Magic)
		{
			this.Magic = Magic;
		}

		/// <summary>
		/// créer un magic unique
		/// </summary>
		static public MagicNumber CreateMagic()
		{
			_Mutex.WaitOne();
			try
			{
				MaxMagic++;
				if (MaxMagic >= 0x0FFFFFFF)
				{
					MaxMagic = 1;
				}
				MagicNumber ret = new MagicNumber(MaxMagic + (uint)(Replicateur ? 0x10000000 : 0));
				return ret;
			}
			finally
			{
				_Mutex.ReleaseMutex();
			}
		}
	}
}
