/*
 * Service response carrying one user as a MembershipUserProxy, filled from a MembershipUser by
 * SetMembershipUser.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using FENVOZO.Lib.SingleSignOn;
using System.Web.Security;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses
{
	[Serializable]
	public class MembershipUserServiceResponse : ServiceResponseBase
	{
		#region "Variable Declarations"
		private MembershipUserProxy m_oData;
		#endregion

		#region "Properties"
		public MembershipUserProxy Data
		{
			get { return m_oData; }
			set { m_oData = value; }
		}

		#endregion

		#region "Constructors / Destructors"
		public MembershipUserServiceResponse()
		{
			this.Data = null;
		}
		#endregion

		#region "Methods"
		/// <summary>
		/// Replaces Data with a new proxy copied from user; Result and Message are not touched and
		/// must be set separately, and a null user throws inside the proxy constructor.
		/// </summary>
		public void SetMembershipUser(MembershipUser user)
		{
			this.Data = new MembershipUserProxy(user);
		}
		#endregion
	}
}
