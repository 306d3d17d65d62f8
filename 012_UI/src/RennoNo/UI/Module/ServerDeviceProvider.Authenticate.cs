using GarraTix;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System.IO;

namespace RennoNo.UI.Module;

/// <summary>
/// The provider's sign-in to a server and its device passwords (in no file; written from their callers and the rest
/// of the class).
/// </summary>
public partial class ServerDeviceProvider
{
	/// <summary>
	/// Signs the user in on the server and builds its kit: the role (where the server has roles), the user's rights,
	/// the devices (one a serial) and the server's version. A refused sign-in queues a credentials request and returns
	/// null. A server that can't be reached, or whose device list fails, gives the kit from the offline data saved at
	/// the last sign-in (a popup tells of it); without that, null and isReauthenticationReceived set, so the caller
	/// tries the server again. The timeout is the wait of each request, in milliseconds.
	/// </summary>
	private EditableServerKit AuthenticateServerUser(Server server, IUserCredentials userCredentials, out bool isReauthenticationReceived, int timeoutMilliseconds)
	{
		isReauthenticationReceived = false;
		try
		{
			IDataLoader dataLoader = _proxyDataLoaderCreator.Create(server, userCredentials, ProxyTarget.ServerItem);
			ServerErrorCode errorCode = dataLoader.Authorization();
			if (errorCode == ServerErrorCode.AuthError && server is ServerWithUsers serverWithUsers)
			{
				RegisterServerCredentials(serverWithUsers, userCredentials, errorCode);
				return null;
			}
			if (errorCode == ServerErrorCode.NoError)
			{
				try
				{
					ManualResetEventSlim dataLoadingCompletedEvent = new ManualResetEventSlim();
					string role = null;
					InheritedUserRight[] userRights = new InheritedUserRight[0];
					IUserManager userManager = dataLoader.GetUserManager();
					if (userManager != null)
					{
						if (server.SupportRoles)
						{
							role = GetRoleByUserName(userManager, userCredentials.Username, dataLoadingCompletedEvent);
						}
						userRights = userManager.GetRights(dataLoadingCompletedEvent) ?? userRights;
					}
					List<Device> devices = GetDistinctDevices(dataLoader, dataLoadingCompletedEvent);
					Version version = null;
					try
					{
						version = dataLoader.GetServerVersion(dataLoadingCompletedEvent);
					}
					catch (Exception)
					{
					}
					return new EditableServerKit(_proxyDataLoaderCreator, server, userCredentials, role, userRights, devices, version);
				}
				catch (Exception)
				{
					// the device list failed: the offline data below
				}
			}
			else if (errorCode != ServerErrorCode.NoConnect)
			{
				isReauthenticationReceived = true;
				return null;
			}
			OfflineData offlineData = LoadOfflineData(server, userCredentials);
			if (offlineData == null)
			{
				isReauthenticationReceived = true;
				return null;
			}
			ShellProvider.ShowPopup(TranslatedModuleName, string.Format(str_LoadingDeviceListError, dataLoader.Host), false);
			// the offline data keeps the serial numbers only: no billing state or password
			List<Device> offlineDevices = (offlineData.SerialNumbers ?? new int[0]).Select((int e) => new Device(e, BillingState.Off)).ToList();
			return new EditableServerKit(_proxyDataLoaderCreator, server, userCredentials, offlineData.Role, offlineData.UserRights ?? new InheritedUserRight[0], offlineDevices, null);
		}
		catch (Exception)
		{
			isReauthenticationReceived = true;
			return null;
		}
	}

	/// <summary>
	/// The password of the device as a kit of the host lists it, or null when no kit of the host lists the serial or
	/// every one gives none.
	/// </summary>
	public string GetDevicePassword(string host, int serialNumber)
	{
		if (!_integerToSelectedDeviceDataCollectionDictionary.TryGetValue(serialNumber, out List<EditableServerKit> serverKits))
		{
			return null;
		}
		foreach (EditableServerKit serverKit in serverKits.Where((EditableServerKit e) => e.Host == host))
		{
			string password = serverKit.Devices.Where((Device d) => d.SerialNumber == serialNumber).Select((Device d) => d.Password).FirstOrDefault();
			if (password != null)
			{
				return password;
			}
		}
		return null;
	}
}
