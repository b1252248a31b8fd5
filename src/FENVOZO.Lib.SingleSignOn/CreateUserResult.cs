/*
 * Holds the outcome of a user-creation call: the created user as a MembershipUserProxy, a provider
 * key and a MembershipCreateStatus, carried as the Data of CreateUserServiceResponse.
 */
using System;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;
using FENVOZO.Lib.SingleSignOn.Properties;

namespace FENVOZO.Lib.SingleSignOn {
    [Serializable]
    public class CreateUserResult {
        #region "Variable Declarations"
        public object ProviderUserKey;
        public MembershipUserProxy User;
        public MembershipCreateStatus CreateStatus;

        #endregion

        #region "Properties"

        #endregion

        #region "Constructors / Destructors"
        /// <summary>
        /// An unfilled result reports ProviderError, not Success, and has no user or key.
        /// </summary>
        public CreateUserResult()
        {
            User = null;
            ProviderUserKey = null;
            CreateStatus = MembershipCreateStatus.ProviderError;
        }

        /// <summary>
        /// ProviderUserKey is not set here and stays null.
        /// </summary>
        public CreateUserResult(MembershipUserProxy user, MembershipCreateStatus status)
        {
            User = user;
            CreateStatus = status;
        }
        #endregion
        #region "Methods"
        #endregion
    }
}
