using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    /// <summary>
    /// The rest of UserManagerClient: where a persistent token is asked for, and how an answer
    /// is matched to the object it is about.
    /// </summary>
    internal partial class UserManagerClient
    {
        private string GetTokenPath(PersistentTokenType tokenType)
        {
            return tokenType == PersistentTokenType.ReadOnlyWeb ? AddReadOnlyWebTokenPath : AddWebTokenPath;
        }

        private sealed partial class GroupsResultHolder
        {
            public bool IsMatch(IMivotixObject obj)
            {
                return obj.Name == Result.Name;
            }
        }

        private sealed partial class RightsResultHolder
        {
            public bool IsMatch(IMivotixObject obj)
            {
                return obj.Name == Result.Name;
            }
        }
    }
}
