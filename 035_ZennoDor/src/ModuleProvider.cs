/*
 * Abstract base that stores the host and installed module passed at construction.
 */
namespace ZennoDor
{
	public abstract class ModuleProvider
	{
		internal readonly ax _host;

		internal readonly InstalledModule _parent;

		internal ModuleProvider(ax host, InstalledModule parent)
		{
			_host = host;
			_parent = parent;
		}
	}
}
