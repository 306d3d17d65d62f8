/*
 * Declares a watcher whose Dequeue returns the next EventSource.
 */
using GarraTix;

using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;

namespace WebMapRSNET
{
	internal interface IFileWatcher
	{
		EventSource Dequeue();
	}
}
