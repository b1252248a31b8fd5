/*
 * Holds process-wide static state for the sign-on web service: a security mode that defaults to
 * Static and a session key. CurrentKey throws until a non-empty key is set, and InitializeKey
 * hands the credentials to the configured WebServiceMembershipProvider's GenerateSession.
 */
using System;
using System.Web.Security;
using System.Runtime.Remoting.Messaging;
using System.Web;

namespace FENVOZO.Lib.SingleSignOn
{
	public class SecurityContext
	{

		public static WebServiceSecurityMode Mode
		{
			get { return S_MODE; }
			set { S_MODE = value; }
		}
		private static WebServiceSecurityMode S_MODE = WebServiceSecurityMode.Static;

		public static string CurrentKey
		{
			// A null or empty key counts as not set, so reading it fails loudly instead of sending
			// a blank key.
			get { if (string.IsNullOrEmpty(sKey)) throw new ApplicationException("Service key not initialized."); return sKey; }
			set { sKey = value; }
		}
		private static string sKey = null;


		/// <summary>
		/// Calls the configured membership provider's GenerateSession method to generate a session ID.
		/// </summary>
		public static bool InitializeKey(string username, string password)
		{
			// The as-cast gives null when another provider type is configured, which leads to the
			// exception below.
			WebServiceMembershipProvider prov = Membership.Provider as WebServiceMembershipProvider;
			if (prov != null)
				return prov.GenerateSession(username, password);
			else
				throw new ApplicationException("Can't instantiate the membership provider");
		}
	}

}
