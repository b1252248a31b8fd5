/*
 * Service response whose payload is a CreateUserResult, beside the inherited Result and Message.
 */
using System;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;
using FENVOZO.Lib.SingleSignOn;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses {  
	[Serializable]
    public class CreateUserServiceResponse : ServiceResponseBase
    {
        #region "Variable Declarations"
        private CreateUserResult m_oData;
        #endregion

        #region "Properties"
        public CreateUserResult Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }
        #endregion

        #region "Constructors / Destructors"
        /// <summary>
        /// Leaves Data at its default of null; the base constructor has already set Result to
        /// Unknown and Message to empty.
        /// </summary>
        public CreateUserServiceResponse()
        {

        }
        #endregion
    }
}
