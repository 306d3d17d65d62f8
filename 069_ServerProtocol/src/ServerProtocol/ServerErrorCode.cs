namespace ServerProtocol
{
    /// <summary>
    /// Codes 1 to 0xD are reported by the server. NoConnect (0x64 = 100) is kept apart and marks
    /// that no server reply was obtained.
    /// </summary>
    public enum ServerErrorCode
    {
        /// <summary>
        /// Zero means success, so a default-initialized value reads as NoError.
        /// </summary>
        NoError                 = 0x0,

        InternalServerError     = 0x1,
        RequestCorrupted        = 0x2,
        AuthError               = 0x3,
        AccessDenied            = 0x4,
        RequestInOldFormat      = 0x5,
        RequestTooSlow          = 0x6,
        UnknownRequestType      = 0x7,
        MalformedPacket         = 0x8,
        UnknownError            = 0x9,
        LengthError             = 0xA,
        RequestCountError       = 0xB,
        SerialNumberError       = 0xC,
        UnpackError             = 0xD,

        NoConnect               = 0x64,
        /// <summary>
        /// The asked file or catalog is not on the server (040's .ddd loader skips such a device).
        /// </summary>
        FileNotExists           = 0xE,

        // the same codes under the names the desktop program's logon reads (the authorization's answer)
        Success                 = NoError,
        Auth                    = AuthError,
        InvalidCredentials      = AuthError,
        IncorrectLoginPassword  = AuthError,
        // 012's credentials dialog and requester: no error, and the server's refusal of the user's credentials
        None                    = NoError,
        WrongUserCredentialsError = AuthError,
        // 037's connection manager: the server refuses a client that speaks an older protocol
        ClientNotSupported      = RequestInOldFormat,
        // 012's servers' explorer: the server refused the credentials, or could not be reached
        AuthorizationError      = AuthError,
        ConnectionError         = NoConnect,
    }
}
