/*
 * Implements ISCAccessInfo without contacting any server: Authenticate always clears the flag and
 * returns 4.
 */
using GarraTix;

internal sealed class StubAccessInfo : ISCAccessInfo
{
    private bool isAuthenticated;

    bool ISCAccessInfo.IsAuthenticated => isAuthenticated;

    int ISCAccessInfo.Authenticate(string host, int port, string login, string password)
    {
        isAuthenticated = false;
        return 4;
    }
}
