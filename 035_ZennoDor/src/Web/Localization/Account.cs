using GarraTix;

namespace Web.Localization
{
    /// <summary>
    /// The Account section of the web texts (LocalizerContainer): the English defaults, which a
    /// translation replaces.
    /// </summary>
    [Translatable]
    public class Account
    {
        public static readonly Account Default = new Account();
        [Translatable]
        public string UserNotFound = "User not found";
        [Translatable]
        public string InvalidCredentials = "Invalid login or password";
        [Translatable]
        public string UserDisabled = "The user is disabled";
        [Translatable]
        public string ActivityPeriodError = "The user is outside its activity period";
        [Translatable]
        public string PasswordExpired = "The password has expired";
        [Translatable]
        public string IPRestricted = "Access from this IP address is not allowed";
        [Translatable]
        public string ConnectionFailed = "Connection failed";
        [Translatable]
        public string InvalidAuthType = "Invalid authentication type";
        [Translatable]
        public string InvalidField = "Invalid field";
        [Translatable]
        public string InvalidLogin = "Invalid login";
        [Translatable]
        public string AlreadyExist = "Already exists";
        [Translatable]
        public string OnlyWithPassword = "Allowed only with a password";
        [Translatable]
        public string SetPlan = "Set plan";
        [Translatable]
        public string ChangeState = "Change state";
        [Translatable]
        public string SetToParent = "Set to parent";
        [Translatable]
        public string InvalidRightList = "Invalid list of rights";
        [Translatable]
        public string RestrictionsNo = "No restrictions";
        [Translatable]
        public string RestrictionActive = "Restriction active";
        [Translatable]
        public string RestrictionPast = "Restriction ended {0}";
        [Translatable]
        public string RestrictionFuture = "Restriction starts {0}";
        [Translatable]
        public string LimitedSchedule = "Limited schedule";
        [Translatable]
        public string NoOrganizations = "No organizations available";
    }
}
