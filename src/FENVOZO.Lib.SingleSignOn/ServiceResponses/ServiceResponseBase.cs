/*
 * Supplies the status shared by every service response: an eResult outcome code and a text
 * message, starting at Unknown and empty. The typed responses add their own Data payload to it.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses
{
	[Serializable]
	public class ServiceResponseBase
	{
		#region "Enums"
		/// <summary>
		/// Each member has an explicit number, so the integer values stay fixed if members are
		/// reordered; Unknown is 0, the default of an unset field.
		/// </summary>
		public enum eResult
		{
			Unknown = 0,
			Success = 1,
			Error = 2,
			InvalidSession = 3,
			InvalidLogin = 4
		}

		#endregion
		#region "Variable Declarations"
		private eResult m_Result = eResult.Unknown;
		private string m_Message = "";
		#endregion
		#region "Properties"
		public eResult Result
		{
			get { return m_Result; }
			set { m_Result = value; }
		}
		public string Message
		{
			get { return m_Message; }
			set { m_Message = value; }
		}
		#endregion

		#region "Constructors / Destructors"
		public ServiceResponseBase()
		{
			this.init();
		}
		#endregion
		#region "Methods"
		private void init()
		{
			this.m_Result = eResult.Unknown;
			this.m_Message = "";
		}
		#endregion
	}
}
