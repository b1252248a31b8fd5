/*
 * Service response whose payload is an untyped object array, alongside the Result and Message
 * fields inherited from ServiceResponseBase.
 */
using System;
using FENVOZO.Lib.SingleSignOn;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;

namespace FENVOZO.Lib.SingleSignOn.ServiceResponses {
    [Serializable]
    public class ArrayServiceResponse : ServiceResponseBase {
        #region "Variable Declarations"
        private object[] m_oData;
        #endregion
        #region "Properties"
        public object[] Data
        {
            get { return m_oData; }
            set { m_oData = value; }
        }
        #endregion
        #region "Constructors / Destructors"

        /// <summary>
        /// Starts with no payload; Data stays null until a caller assigns an array.
        /// </summary>
        public ArrayServiceResponse()
        {
            this.Data = null;
        }
        #endregion
    }
}
