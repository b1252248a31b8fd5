/*
 * Converts a MembershipUserCollection into an array of MembershipUserProxy for serialization, and
 * back again. SetUserCollection fills the array and TotalRecords from a collection.
 * GetUserCollection rebuilds a MembershipUserCollection by calling GetMembershipUser on each
 * proxy.
 */
using System;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;
using FENVOZO.Lib.SingleSignOn.Properties;
namespace FENVOZO.Lib.SingleSignOn {
    [Serializable]
    public class UserCollectionResult {
        #region "Variable Declarations"
        /// <summary>
        /// Set by SetUserCollection to the array length; 0 when there are no users.
        /// </summary>
        public int TotalRecords;
        private MembershipUserProxy[] m_oMatchingUsers;
        #endregion

        #region "Properties"
        /// <summary>
        /// Tells XmlSerializer to write each array element as a MembershipUserProxy item.
        /// </summary>
        [XmlArrayItem(typeof (MembershipUserProxy))]
        public MembershipUserProxy[] MatchingUsers
        {
            get { return m_oMatchingUsers; }
            set { m_oMatchingUsers = value; }
        }

        #endregion

        #region "Constructors / Destructors"
        public UserCollectionResult()
        {
            TotalRecords = 0;
            MatchingUsers = null;
        }
        #endregion
        #region "Methods"

        /// <summary>
        /// Returns null, not an empty collection, when MatchingUsers is null, which is what
        /// SetUserCollection leaves for an empty input.
        /// </summary>
        public MembershipUserCollection GetUserCollection()
        {
            if (MatchingUsers != null) {
                MembershipUserCollection collection = new MembershipUserCollection();

                for (int i = 0; i < MatchingUsers.Length; i++) {
                    collection.Add(MatchingUsers[i].GetMembershipUser());
                }
                return collection;
            }
            return null;
        }

        /// <summary>
        /// Resets both fields first, so a null or empty input leaves TotalRecords at 0 and
        /// MatchingUsers null. Example: a collection of 3 users gives a 3-element array in
        /// enumeration order and TotalRecords 3.
        /// </summary>
        public void SetUserCollection(MembershipUserCollection users)
        {
            TotalRecords = 0;
            MatchingUsers = null;

            if (users != null && users.Count > 0) {
                MatchingUsers = new MembershipUserProxy[users.Count];
                int i = 0;
                foreach (MembershipUser user in users) {
                    MatchingUsers[i] = new MembershipUserProxy(user);
                    i++;
                }

                this.TotalRecords = MatchingUsers.Length;
            }
        }
        #endregion
    }
}
