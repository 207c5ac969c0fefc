/*
 * Plain holder for a database size and operation-queue statistics.
 */
namespace RepGestionBase
{
	public class RepDbStats
	{
		public ulong DBSize;
		public CacheOperationStats OpQueue = new CacheOperationStats();
	}
}
