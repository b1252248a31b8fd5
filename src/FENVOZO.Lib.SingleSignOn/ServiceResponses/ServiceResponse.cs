/*
 * Generic service response whose payload is any single object, null until assigned, plus the
 * inherited Result and Message.
 */
using System;
using System.Web.Services;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses
{
	[Serializable]
	public class ServiceResponse : ServiceResponseBase
	{
		#region "Variable Declarations"
		private object m_oData;
		#endregion

		#region "Properties"
		public object Data
		{
			get { return m_oData; }
			set { m_oData = value; }
		}
		#endregion

		#region "Constructors / Destructors"
		public ServiceResponse()
		{

			this.Data = null;
		}
		#endregion
	}
}
