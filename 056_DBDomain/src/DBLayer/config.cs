namespace DBLayer
{
    /// <summary>
    /// Application parameters kept in SysParam beside SysParamType's, by ID.
    /// </summary>
    public static class config
    {
        public enum APP_PARAM
        {
            /// <summary>
            /// Minimum length of logins and passwords; Defaults seeds 4.
            /// </summary>
            MIN_LOGIN_PASS_LENGTH = 68
        }
    }
}
