/*
 * View models for the account pages: login, organization selection, registration, lost password
 * and password change. All of them share AccountBaseModel fields. Each class has a parameterless
 * constructor that sets nothing, and a constructor that takes ISystemParams. Only the second fills
 * the version text, the demo and registration flags and the demo credentials, so code that builds
 * a model to display should use it.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using Map.Extensions.Models;
using System;

namespace Map.Extensions.Models
{
    public class AccountBaseModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public string Message { get; set; }
        public string PassRecoveryUrl { get; set; }
        public string Organization { get; set; }
        public string OrganizationMail { get; set; }
        public string InitialUrl { get; set; }
        public int UTCOffset { get; set; }

        public string ReturnUrl { get; set; }

        public string Version { get; set; }

        public bool ShowReg { get; set; }

        public bool ShowDemo { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// This is get-only and assigned only in the ISystemParams constructor when demo mode is
        /// enabled. In every other case it stays null, so check ShowDemo before reading it.
        /// </summary>
        public Tuple<string, string> DemoCredentials { get; }

        public AccountBaseModel() { }

        /// <summary>
        /// sysparams must not be null, because its Demo and Registration sections are read
        /// directly.
        /// </summary>
        public AccountBaseModel(ISystemParams sysparams)
        {
            Version = WebConsts.CurrentVersionText;

            ShowDemo = sysparams.Demo.Enabled;

            if (ShowDemo)
            {
                DemoCredentials = new Tuple<string, string>(sysparams.Demo.Login, sysparams.Demo.Password);
            }

            ShowReg = sysparams.Registration.Enabled;
        }
    }

    public class LoginModel : AccountBaseModel
    {
        public bool MobileView { get; set; }
        public string Token { get; set; }

        public LoginModel() { }
        public LoginModel(ISystemParams sysparams) : base(sysparams)
        {

        }
    }

    public class SelectOrgModel : AccountBaseModel
    {
        public bool MobileView { get; set; }
        /// <summary>
        /// The organizations offered for the user to choose from.
        /// </summary>
        public AllowedOrgItem[] Orgs { get; set; }

        public SelectOrgModel() { }
        public SelectOrgModel(ISystemParams sysparams) : base(sysparams)
        {

        }
    }

    public class RegistrationModel : AccountBaseModel
    {
        /// <summary>
        /// A confirmation of Password, kept as a separate field and not compared with Password
        /// here.
        /// </summary>
        public string ConfirmPassword { get; set; }
        public string Confirm { get; set; }

        public RegistrationModel() { }
        public RegistrationModel(ISystemParams sysparams) : base(sysparams)
        {

        }
    }

    public class LostPasswordModel : AccountBaseModel
    {
        public LostPasswordModel() { }
        public LostPasswordModel(ISystemParams sysparams) : base(sysparams)
        {

        }
    }

    /// <summary>
    /// Inherits ConfirmPassword and Confirm from RegistrationModel and adds the current password.
    /// It takes the same ISystemParams setup through the base chain.
    /// </summary>
    public class ChangePasswordModel : RegistrationModel
    {
        public string OldPassword { get; set; }

        public ChangePasswordModel() { }
        public ChangePasswordModel(ISystemParams sysparams) : base(sysparams)
        {

        }
    }
}
