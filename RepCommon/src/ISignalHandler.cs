/*
 * Contract with Start, which takes a ThreadStart callback named onStop, and a parameterless Stop.
 */
using System.Security.Permissions;
using System.Threading;

namespace RepCommon
{
	public interface ISignalHandler
	{
		void Start(ThreadStart onStop);
		void Stop();
	}
}
