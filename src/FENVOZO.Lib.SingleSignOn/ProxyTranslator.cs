using System.Web.Security;

namespace FENVOZO.Lib.SingleSignOn {
    /// <summary>
    /// Turns the user copies that travel through the web service back into MembershipUser objects,
    /// and users into copies.
    /// </summary>
    public static class ProxyTranslator {
        /// <summary>
        /// A null proxy, such as the user of a failed CreateUser, gives a null user.
        /// </summary>
        public static MembershipUser GetMembershipUser(MembershipUserProxy proxy) {
            if (proxy == null) return null;
            return proxy.GetMembershipUser();
        }

        public static MembershipUserCollection GetUserCollection(MembershipUserProxy[] users) {
            UserCollectionResult result = new UserCollectionResult();
            result.MatchingUsers = users;
            return result.GetUserCollection();
        }

        public static MembershipUserProxy GetUserProxy(MembershipUser user) {
            return new MembershipUserProxy(user);
        }
    }
}
