/*
 * Holds the HostSetting it was built with: GetServerInfo returns it and EndPoint builds a new
 * HostEndPoint from its host, port and version on every read.
 */
using System;
using System.Threading;
using GarraTix;

internal class ServerLoader : IServerLoader
{
	private readonly HostSetting _host;
	private readonly string _key;
	
	public ServerLoader(HostSetting hostSetting)
	{
		_host = hostSetting;
	}
	
	public HostSetting GetServerInfo()
	{
		return _host;
	}

	public HostEndPoint EndPoint => new HostEndPoint(_host.Host, _host.Port, _host.Version);

	public bool InProgress => false;
	public string Key => _key;

	public void GetDataImmediately()
	{
	}

	public void Start()
	{
	}

	public void Stop(Action<IServerLoader> stopComplete = null)
	{
	}

	private FileWriteDelegate? _onFileWrite;
	public event FileWriteDelegate? OnFileWrite
	{
		// Lock-free subscribe: combine with a snapshot of the field and publish via
		// CompareExchange, retrying if another thread changed it meanwhile, so concurrent add and
		// remove lose no handlers.
		add
		{
			FileWriteDelegate? newLogMessageHandler;
			FileWriteDelegate? comparand;
			do
			{
				comparand = _onFileWrite;
				newLogMessageHandler = (FileWriteDelegate?)Delegate.Combine(comparand, value);
			} while (comparand != Interlocked.CompareExchange(ref _onFileWrite, newLogMessageHandler, comparand));
		}
		// Same compare-and-swap loop, removing instead.
		remove
		{
			FileWriteDelegate? newLogMessageHandler;
			FileWriteDelegate? comparand;
			do
			{
				comparand = _onFileWrite;
				newLogMessageHandler = (FileWriteDelegate?)Delegate.Remove(comparand, value);
			} while (comparand != Interlocked.CompareExchange(ref _onFileWrite, newLogMessageHandler, comparand));
		}
	}

	public void NotifyChanged(object sender)
	{
	}

	public void SetElements(GroupOrElementInfo[] elements)
	{
	}
}
