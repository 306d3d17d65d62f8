/*
 * Ties each instance's lifetime to ComReferenceTracker, adding a reference on construction and
 * releasing it on finalization.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace ZennoDor.UI.OleServer
{
	[ComVisible(false)]
	public class ReferenceCountedObject : CriticalFinalizerObject
	{
		public ReferenceCountedObject()
		{
			ComReferenceTracker.AddReference();
		}

		/// <summary>
		/// Runs only when the garbage collector finalizes the object, so the release can come well
		/// after last use.
		/// </summary>
		~ReferenceCountedObject()
		{
			ComReferenceTracker.ReleaseReference();
		}
	}
}
