/*
 * Service response carrying a UserCollectionResult, the matching users and their count, beside the
 * inherited status fields.
 */
using System;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;
using FENVOZO.Lib.SingleSignOn;
using FENVOZO.Lib.SingleSignOn.Properties;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses {
    [Serializable]
    public class UserCollectionServiceResponse : ServiceResponseBase {
        #region "Variable Declarations"
        private UserCollectionResult m_oData;
        #endregion
        #region "Constructors / Destructors"

        /// <summary>
        /// Starts with no payload; Data is null until a caller assigns a UserCollectionResult.
        /// </summary>
        public UserCollectionServiceResponse()
        {
            Data = null;
        }
        #endregion

        #region "Properties"

        public UserCollectionResult Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }

        #endregion
    }
}
