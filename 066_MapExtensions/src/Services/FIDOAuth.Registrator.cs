// Stand-in: the FIDO (WebAuthn) sign-in's registration, which the web app keeps with the user editor's model
// (UserEditViewModel.Registrator) and which no part holds; a sign-in service that can't be had. Nothing here calls a
// member of it: it holds no state and registers nothing.
namespace FIDOAuth
{
    /// <summary>The FIDO registration the user editor's view model carries (not serialized).</summary>
    public class Registrator
    {
    }
}
