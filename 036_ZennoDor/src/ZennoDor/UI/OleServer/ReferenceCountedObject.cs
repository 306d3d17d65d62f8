using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace ZennoDor.UI.OleServer;

/// <summary>
/// Critical finalization keeps the decrement running even during unloads, so the live-object count
/// can still reach zero.
/// </summary>
[ComVisible(false)]
public class ReferenceCountedObject : CriticalFinalizerObject
{
	public ReferenceCountedObject()
	{
		global::ComLifetimeTracker.IncrementObjectCount();
	}

	~ReferenceCountedObject()
	{
		global::ComLifetimeTracker.DecrementObjectCount();
	}
}
