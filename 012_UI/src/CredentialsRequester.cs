/*
 * Shows the user credentials dialog through SetupUserForm.EditUserCredentials and turns its result
 * into a new CredentialsRequest marked Success, or returns null when the dialog returns null. The
 * base class edits credentials for the one server in the request. The derived class offers a list
 * of servers and gets back the chosen server together with its credentials. Shell and the proxy
 * creator are passed to the form on every call.
 */
using GarraTix.UI;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form;
using ServerProtocol;
using ServerProtocol.Structure;

#nullable disable
/// <summary>Вспомогательный класс, вызывающий диалог ввода учетных данных.</summary>
internal class CredentialsRequester : IRequester
{
  protected readonly IProxyDataLoaderCreator proxyCreator;

  /// <summary>Предоставляет доступ к API Auto-GRAPH.</summary>
  public IZennoDor Shell { get; set; }

  /// <summary>Инициализирует экземпляр класса <see cref="T:CredentialsRequester" />.</summary>
  /// <param name="dataLoaderCreator">Создатель IDataLoader.</param>
  public CredentialsRequester(IProxyDataLoaderCreator dataLoaderCreator)
  {
    this.proxyCreator = dataLoaderCreator;
  }

  public virtual object Request(object request)
  {
    // A request that is not a CredentialsRequest throws InvalidCastException here, and a null
    // request fails at request.Server.
    return this.RequestUserCredentials((CredentialsRequest) request);
  }

  private CredentialsRequest RequestUserCredentials(CredentialsRequest request)
  {
    // The last argument is true only when the previous attempt ended with
    // WrongUserCredentialsError.
    IUserCredentials userCredentials = SetupUserForm.EditUserCredentials(this.Shell, this.proxyCreator, request.Server, request.UserCredentials, request.ErrorCode == ServerErrorCode.WrongUserCredentialsError);
    return userCredentials == null ? null : new CredentialsRequest(request.Server, userCredentials, ServerErrorCode.Success);
  }
}

internal class MultiServerCredentialsRequester : CredentialsRequester
{
  public MultiServerCredentialsRequester(IProxyDataLoaderCreator dataLoaderCreator) : base(dataLoaderCreator)
  {
  }

  public override object Request(object request)
  {
    var credentials = SetupUserForm.EditUserCredentials(this.Shell, this.proxyCreator, ((MultiServerCredentialsRequest) request).Servers);
    // Item1 goes into the server slot and Item2 into the credentials slot, matching the
    // single-server constructor call.
    return credentials == null ? null : new CredentialsRequest(credentials.Item1, credentials.Item2, ServerErrorCode.Success);
  }
}
