/*
 * Implements the ASP.NET membership provider contract by forwarding each member to a remote
 * MembershipService web service. The current service key goes as the first argument on every call
 * except GenerateSession. Initialize must run first: it stores the service URL and sets
 * SecurityContext.Mode. In static mode it also loads the key from a file through
 * MediumTrustSecurity, while in dynamic mode the key comes later from GenerateSession and is
 * dropped by ExpireKey. Every call builds a fresh proxy, and a non-Success result raises
 * ServiceException with the result name and message.
 */
using System;
using System.Collections.Specialized;
using System.Web.Security;

using FENVOZO.Lib.SingleSignOn.MembershipWebService;

namespace FENVOZO.Lib.SingleSignOn {
    public class WebServiceMembershipProvider : MembershipProvider {
        /// <summary>
        /// Key sent to the service on each call; SecurityContext.CurrentKey is written alongside it
        /// by Initialize, GenerateSession and ExpireKey.
        /// </summary>
        private string sServiceKey;
        /// <summary>
        /// Base address of the service from the ServiceUrl setting; it stays null until Initialize
        /// runs, and GetServiceInstance relies on it being set.
        /// </summary>
        private string sUrl;

        public WebServiceMembershipProvider() { 
            // The key stays empty until Initialize reads it in static mode or GenerateSession gets
            // one in dynamic mode.
            sServiceKey = string.Empty;
        }

        /// <summary>
        /// A new proxy is created per call and nothing is cached, so each provider member costs one
        /// round trip.
        /// </summary>
        private MembershipService GetServiceInstance() {
            MembershipService service = new MembershipService();
            service.Url = sUrl.TrimEnd('/') + "/MembershipService.asmx";
            return service;
        }

        /// <summary>
        /// Reads ServiceMode (default Static), ServiceUrl (required) and ServiceKeyFile (default
        /// '~/sso.xkey') from the provider configuration.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config) {
            base.Initialize(name, config);
            string mode = GetConfigValue(config["ServiceMode"], "Static");
            string url = GetConfigValue(config["ServiceUrl"], string.Empty);
            // This is thrown after base.Initialize has run but before sUrl or the security mode is
            // set.
            if(string.IsNullOrEmpty(url)) throw new ArgumentNullException("Missing ServiceUrl key in membership provider configuration.");
            sUrl = url;

            // The match ignores case and surrounding spaces, so ' dynamic ' selects Dynamic; any
            // other value leaves SecurityContext.Mode as it was and the key empty.
            if (mode.ToUpper().Trim() == "STATIC") {
                SecurityContext.Mode = WebServiceSecurityMode.Static;
                string keyfile = GetConfigValue(config["ServiceKeyFile"], "~/sso.xkey");
                // The name is resolved to a full path and then read; a missing or unreadable file
                // makes ReadKeyFile throw ApplicationException, which escapes Initialize.
                SecurityContext.CurrentKey = MediumTrustSecurity.ReadKeyFile(MediumTrustSecurity.ResolveKeyFile(keyfile));
                // The provider keeps its own copy of the key; only GenerateSession and ExpireKey
                // change it, and other changes to SecurityContext.CurrentKey do not reach sServiceKey.
                sServiceKey = SecurityContext.CurrentKey;
            }
            else if(mode.ToUpper().Trim() == "DYNAMIC") SecurityContext.Mode = WebServiceSecurityMode.Dynamic;
        }

        /// <summary>
        /// Null and empty settings both fall back to the default, so an empty attribute behaves
        /// like a missing one.
        /// </summary>
        private string GetConfigValue(string configValue, string defaultValue) {
            if (string.IsNullOrEmpty(configValue)) return defaultValue;
            return configValue;
        }

        /// <summary>
        /// Both accessors go to the service on every use; the name is never held locally.
        /// </summary>
        public override string ApplicationName {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetApplicationName(sServiceKey);
                if(response.Result == eResult.Success) {
                    return response.Data.ToString();
                }
                // The text joins the result name and the service message, and ServiceException
                // adds its prefix, giving 'Server Error: <result>: <message>'.
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
            set {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.SetApplicationName(sServiceKey, value);
                // The setter has no data to check, so only a non-Success result is reported.
                if (response.Result != eResult.Success) throw new ServiceException(response.Result.ToString() + ": " + response.Message);

            }
        }

        /// <summary>
        /// Pattern shared by the members that return a value: Success with Data gives the value,
        /// while Success without Data and any other result both throw ServiceException.
        /// </summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.ChangePassword(sServiceKey, username, oldPassword, newPassword);
            if (response.Result == eResult.Success) {
                // Data arrives as object and is unboxed to bool, so the service must send a
                // boolean or the cast throws InvalidCastException.
                if(response.Data != null) return (bool)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.ChangePasswordQuestionAndAnswer(sServiceKey, username, password, newPasswordQuestion, newPasswordAnswer);
            if (response.Result == eResult.Success) {
                if(response.Data != null) return (bool)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        /// <summary>
        /// The out status is assigned only on the success path; every other path throws, so callers
        /// never see it unassigned.
        /// </summary>
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) {
            MembershipService service = GetServiceInstance();
            CreateUserServiceResponse response = service.CreateUser(sServiceKey, username, password, email, passwordQuestion, passwordAnswer, isApproved, providerUserKey);
            if (response.Result == eResult.Success) {
                CreateUserResult result = response.Data;
                if (result != null) {
                    // The service's status is cast by its numeric value onto
                    // MembershipCreateStatus, so both enumerations must number their members
                    // alike.
                    status = (MembershipCreateStatus)result.CreateStatus;
                    // ProxyTranslator turns the returned user proxy into a MembershipUser.
                    return ProxyTranslator.GetMembershipUser(result.User);
                }
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override bool DeleteUser(string username, bool deleteAllRelatedData) {
            MembershipService service = GetServiceInstance();
            // deleteAllRelatedData is forwarded unchanged to the service.
            ServiceResponse response = service.DeleteUser(sServiceKey, username, deleteAllRelatedData);
            if (response.Result == eResult.Success) {
                if(response.Data != null) return (bool)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        /// <summary>
        /// Password policy settings are read from the service on each access rather than from this
        /// provider's configuration.
        /// </summary>
        public override bool EnablePasswordReset {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetEnablePasswordReset(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (bool)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override bool EnablePasswordRetrieval {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetEnablePasswordRetrieval(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (bool)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        /// <summary>
        /// Page index and size are forwarded unchanged; totalRecords is taken from the service
        /// result, not counted from the returned collection.
        /// </summary>
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) {
            MembershipService service = GetServiceInstance();
            UserCollectionServiceResponse response = service.FindUsersByEmail1(sServiceKey, emailToMatch, pageIndex, pageSize);
            if (response.Result == eResult.Success) {
                UserCollectionResult result = response.Data;
                if (result != null) {
                    totalRecords = result.TotalRecords;
                    // ProxyTranslator converts the matching users into a MembershipUserCollection.
                    return ProxyTranslator.GetUserCollection(result.MatchingUsers);
                }
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) {
            MembershipService service = GetServiceInstance();
            UserCollectionServiceResponse response = service.FindUsersByName1(sServiceKey, usernameToMatch, pageIndex, pageSize);
            if (response.Result == eResult.Success) {
                UserCollectionResult result = response.Data;
                if (result != null) {
                    totalRecords = result.TotalRecords;
                    return ProxyTranslator.GetUserCollection(result.MatchingUsers);
                }
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        /// <summary>
        /// Same paging and totalRecords handling as the Find methods, but with no filter.
        /// </summary>
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) {
            MembershipService service = GetServiceInstance();
            UserCollectionServiceResponse response = service.GetAllUsers1(sServiceKey, pageIndex, pageSize);
            if (response.Result == eResult.Success) {
                UserCollectionResult result = response.Data;
                if (result != null) {
                    totalRecords = result.TotalRecords;
                    return ProxyTranslator.GetUserCollection(result.MatchingUsers);
                }
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override int  GetNumberOfUsersOnline() {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.GetNumberOfUsersOnline(sServiceKey);
            if (response.Result == eResult.Success) {
                // Unboxed to int, so the service must send an integer value.
                if(response.Data != null) return (int)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override string GetPassword(string username, string answer) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.GetPassword(sServiceKey, username, answer);
            if (response.Result == eResult.Success) {
                // Data is turned into text with ToString, so any non-string value comes back in
                // its string form.
                if(response.Data != null) return response.Data.ToString();
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        /// <summary>
        /// A Success response with no user raises ServiceException rather than returning null.
        /// </summary>
        public override MembershipUser GetUser(string username, bool userIsOnline) {
            MembershipService service = GetServiceInstance();
            MembershipUserServiceResponse response = service.GetUser2(sServiceKey, username, userIsOnline);
            if (response.Result == eResult.Success) {
                MembershipUserProxy result = response.Data;
                if (result != null) return ProxyTranslator.GetMembershipUser(result);
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) {
            MembershipService service = GetServiceInstance();
            // Same handling as the name lookup, but the key object is sent to the service as it
            // is.
            MembershipUserServiceResponse response = service.GetUser4(sServiceKey, providerUserKey, userIsOnline);
            if (response.Result == eResult.Success) {
                MembershipUserProxy result = response.Data;
                if (result != null) return ProxyTranslator.GetMembershipUser(result);
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override string GetUserNameByEmail(string email) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.GetUserNameByEmail(sServiceKey, email);
            if (response.Result == eResult.Success) {
                // An absent name throws rather than returning null or an empty string.
                if (response.Data != null) return response.Data.ToString();
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override int MaxInvalidPasswordAttempts {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetMaxInvalidPasswordAttempts(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (int)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override int MinRequiredNonAlphanumericCharacters {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetMinRequiredNonAlphanumericCharacters(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (int)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override int MinRequiredPasswordLength {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetMinRequiredPasswordLength(sServiceKey);
                if (response.Result == eResult.Success) {
                    // Each read of this and the other password rules makes one service call.
                    if(response.Data != null) return (int)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override int PasswordAttemptWindow {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetPasswordAttemptWindow(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (int)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override MembershipPasswordFormat PasswordFormat {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.PasswordFormat(sServiceKey);
                if (response.Result == eResult.Success) {
                    // Unboxing to the enum needs the boxed value to be that enum or its underlying
                    // int; the numeric value is taken as is.
                    if(response.Data != null) return (MembershipPasswordFormat)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        /// <summary>
        /// The expression is returned as text and is not compiled or checked here.
        /// </summary>
        public override string PasswordStrengthRegularExpression {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetPasswordStrengthRegularExpression(sServiceKey);
                if (response.Result == eResult.Success) {
                    if (response.Data != null) return response.Data.ToString();
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override bool RequiresQuestionAndAnswer {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetRequiresQuestionAndAnswer(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (bool)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override bool RequiresUniqueEmail {
            get {
                MembershipService service = GetServiceInstance();
                ServiceResponse response = service.GetRequiresUniqueEmail(sServiceKey);
                if (response.Result == eResult.Success) {
                    if(response.Data != null) return (bool)response.Data;
                    throw new ServiceException("Response contains no data.");
                }
                throw new ServiceException(response.Result.ToString() + ": " + response.Message);
            }
        }

        public override string ResetPassword(string username, string answer) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.ResetPassword(sServiceKey, username, answer);
            if (response.Result == eResult.Success) {
                // The new password comes back in Data and is returned as a string.
                if (response.Data != null) return response.Data.ToString();
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override bool UnlockUser(string userName) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.UnlockUser(sServiceKey, userName);
            if (response.Result == eResult.Success) {
                // Returns the boolean the service sends for the unlock.
                if(response.Data != null) return (bool)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override void UpdateUser(MembershipUser user) {
            MembershipService service = GetServiceInstance();
            // The user is turned into a service proxy first; nothing is returned, so only the
            // result code is checked.
            ServiceResponse response = service.UpdateUser(sServiceKey, ProxyTranslator.GetUserProxy(user));
            if (response.Result != eResult.Success) throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        public override bool ValidateUser(string username, string password) {
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.ValidateUser(sServiceKey, username, password);
            if (response.Result == eResult.Success) {
                // A false return comes from the service's Data, while any non-Success result
                // throws instead of returning false.
                if(response.Data != null) return (bool)response.Data;
                throw new ServiceException("Response contains no data.");
            }
            throw new ServiceException(response.Result.ToString() + ": " + response.Message);
        }

        // specific functions

        public bool GenerateSession(string username, string password) {
            // Logs in with the given credentials instead of an existing key; this is the one call
            // made without sServiceKey.
            MembershipService service = GetServiceInstance();
            ServiceResponse response = service.GenerateSession(username, password);
            if (response.Result == eResult.Success) {
                // The returned key replaces any earlier one, both in this provider and in
                // SecurityContext.CurrentKey.
                sServiceKey = SecurityContext.CurrentKey = response.Data.ToString();
                return true;
            }
            // InvalidRegistration is the only failure reported as false, and it leaves the
            // previous key in place; other results throw with the service message alone, without
            // the result name.
            if(response.Result == eResult.InvalidRegistration) return false;
            throw new ServiceException(response.Message);
        }

        public void ExpireKey() {
            // Does nothing when no key is held, so a second call sends no request.
            if (!string.IsNullOrEmpty(sServiceKey)) {
                MembershipService service = GetServiceInstance();
                // The response is not examined, so the key is cleared whatever the service
                // reports.
                service.ExpireSession(sServiceKey);
                // Both the provider's key and the shared context key are cleared, so later calls
                // send no key until GenerateSession gets a new one.
                sServiceKey = SecurityContext.CurrentKey = null;
            }
        }

    }
}
