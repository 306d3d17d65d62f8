/*
 * Combines a MivotixObject base with an IAddingMivotixSettings. The constructor passes
 * mivotixObject to the base, and the Domain, Password, PasswordCompatibleV4, Owner and
 * RootDirectory properties read and write straight through to the held settings object, so every
 * change lands in that object.
 */
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5
{
  internal class AddingMivotix : MivotixObject, IAddingMivotixSettings
  {
    private readonly IAddingMivotixSettings _settings;

    /// <inheritdoc />
    public string Domain { get => _settings.Domain; set => _settings.Domain = value; }

    /// <inheritdoc />
    public string Password { get => _settings.Password; set => _settings.Password = value; }

    /// <inheritdoc />
    public bool PasswordCompatibleV4 { get => _settings.PasswordCompatibleV4; set => _settings.PasswordCompatibleV4 = value; }

    /// <inheritdoc />
    public string Owner { get => _settings.Owner; set => _settings.Owner = value; }

    /// <inheritdoc />
    public string RootDirectory { get => _settings.RootDirectory; set => _settings.RootDirectory = value; }

    public AddingMivotix(IMivotixObject mivotixObject, IAddingMivotixSettings settings) : base(mivotixObject)
    {
      // A null settings argument is replaced with a new AddingMivotixSettings, so the pass-through
      // properties never dereference null.
      _settings = settings ?? new AddingMivotixSettings();
    }
  }
}
