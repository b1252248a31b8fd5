/*
 * Carries the fields of an ASP.NET MembershipUser in a plain class with a public parameterless
 * constructor and read-write properties, the shape XmlSerializer needs to send a user through a
 * web service. The second constructor copies a MembershipUser in field by field. GetMembershipUser
 * builds one back out, so a user can travel as a proxy and be rebuilt on the other side. The
 * parameterless constructor instead fills every field with empty strings, false or
 * DateTime.MinValue.
 */
using System;
using System.Web.Security;

namespace FENVOZO.Lib.SingleSignOn {
    public class MembershipUserProxy {
        #region "Variable Declarations"
        private string m_Comment;
        private DateTime m_CreationDate;
        private string m_Email;
        private bool m_IsApproved;
        private bool m_IsLockedOut;
        private bool m_IsOnline;
        private DateTime m_LastActivityDate;
        private DateTime m_LastLoginDate;
        private DateTime m_LastPasswordChangedDate;
        private DateTime m_LastLockOutDate;
        private string m_PasswordQuestion;
        private string m_ProviderName;
        private object m_ProviderUserKey;
        private string m_UserName;        
        #endregion
        #region "Properties"
        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }

        public DateTime CreationDate {
            get { return m_CreationDate; }
            set { m_CreationDate = value; }
        }
        public string Email {
            get { return m_Email; }
            set { m_Email = value; }
        }

        public bool IsApproved {
            get { return m_IsApproved; }
            set { m_IsApproved = value; }
        }

        public bool IsLockedOut {
            get { return m_IsLockedOut; }
            set { m_IsLockedOut = value; }
        }

        public bool IsOnline {
            get { return m_IsOnline; }
            set { m_IsOnline = value; }
        }

        public DateTime LastActivityDate {
            get { return m_LastActivityDate; }
            set { m_LastActivityDate = value; }
        }

        public DateTime LastLoginDate {
            get { return m_LastLoginDate; }
            set { m_LastLoginDate = value; }
        }

        public DateTime LastPasswordChangedDate {
            get { return m_LastPasswordChangedDate; }
            set { m_LastPasswordChangedDate = value; }
        }

        public string PasswordQuestion
        {
            get { return m_PasswordQuestion; }
            set { m_PasswordQuestion = value; }
        }

        public string ProviderName {
            get { return m_ProviderName; }
            set { m_ProviderName = value; }
        }

        public Object ProviderUserKey
        {
            get { return m_ProviderUserKey; }
            set { m_ProviderUserKey = value; }
        }

        public string UserName {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public DateTime LastLockOutDate
        {
            get { return m_LastLockOutDate; }
            set { m_LastLockOutDate = value; }
        }

        #endregion
        #region "Constructors / Destructors"
        /// <summary>
        /// Starts from the defaults in init rather than nulls, so string properties read as empty
        /// and dates as DateTime.MinValue.
        /// </summary>
        public MembershipUserProxy()
        {
            init();
        }

        /// <summary>
        /// Copies all fourteen values from user, which must be non-null because every line
        /// dereferences it. The source's LastLockoutDate fills LastLockOutDate.
        /// </summary>
        public MembershipUserProxy(MembershipUser user)
        {
            Comment = user.Comment;
            CreationDate = user.CreationDate;
            Email = user.Email;
            IsApproved = user.IsApproved;
            IsLockedOut = user.IsLockedOut;
            IsOnline = user.IsOnline;
			LastActivityDate = user.LastActivityDate;
			LastLoginDate = user.LastLoginDate;
			LastPasswordChangedDate = user.LastPasswordChangedDate;
			PasswordQuestion = user.PasswordQuestion;
			ProviderName = user.ProviderName;
			ProviderUserKey = user.ProviderUserKey;
			UserName = user.UserName;
            LastLockOutDate = user.LastLockoutDate;
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Gives every field a non-null default; ProviderUserKey becomes an empty string rather
        /// than null.
        /// </summary>
        private void init()
        {
            m_Comment = "";
            m_CreationDate = DateTime.MinValue;
            m_Email = "";
            m_IsApproved = false;
            m_IsLockedOut = false;
            m_IsOnline = false;
            m_LastActivityDate = DateTime.MinValue;
            m_LastLoginDate = DateTime.MinValue;
            m_LastPasswordChangedDate = DateTime.MinValue;
            m_LastLockOutDate = DateTime.MinValue;
            m_PasswordQuestion = "";
            m_ProviderName = "";
            m_ProviderUserKey = "";
            m_UserName = "";
        }

        /// <summary>
        /// Passes the proxy's values in the MembershipUser constructor's parameter order. IsOnline
        /// is not among the arguments, so the proxy's IsOnline value is not carried into the
        /// result. The MembershipUser constructor throws ArgumentException when ProviderName does
        /// not name a configured membership provider, so a proxy left with init's empty
        /// ProviderName cannot be converted.
        /// </summary>
        public MembershipUser GetMembershipUser()
        {
            return new MembershipUser(this.ProviderName, this.UserName, this.ProviderUserKey, this.Email, this.PasswordQuestion, this.Comment, this.IsApproved, this.IsLockedOut, this.CreationDate, this.LastLoginDate, this.LastActivityDate, this.LastPasswordChangedDate, this.LastLockOutDate);
        }
        #endregion
    }
}
